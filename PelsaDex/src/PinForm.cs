/*
 * Lets the user pick a signing certificate, type its PIN and choose whether to save that choice
 * permanently or for a number of days. Loading reads the settings file beside the executable,
 * applies the configured language and fills the list from a '|'-separated certificate string. The
 * OK handler validates the input into fields that the read-only properties expose once the dialog
 * closes with OK. The save checkbox and both radio buttons share one refresh routine.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Common;
namespace PelsaDex
{
    public partial class PinForm : Form
    {
        /// <summary>
        /// Base name of the settings file; PinForm_Load appends ".ini" to it and looks for it in
        /// the executable's folder.
        /// </summary>
        private string sVenName = "TORDALORPrinter";
        private string m_sCert;
        private string m_sPass;
        private bool m_bSave;
        private bool bHeb = true;
        private int m_nDays;
        private Configure config;
        /// <summary>
        /// Certificates parsed on load, one per distinct name and in the same order as the combo
        /// items; SN and Notary search it by name.
        /// </summary>
        private List<SignCertificate> certList = new List<SignCertificate>();
        /// <summary>
        /// sCert is what Cert returns until OK is clicked, when the combo text replaces it.
        /// </summary>
        public PinForm(string sCert)
        {
            m_sCert = sCert;
            InitializeComponent();
        }

        public PinForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// btnOK has DialogResult.OK, so the form closes with OK after this handler unless a check
        /// sets DialogResult to None, which keeps the dialog open and moves focus to the field that
        /// failed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_sCert = cmbCertificate.Text;
            if(txtPin.Text.Length == 0)
            {
                MessageBox.Show("Missing PIN Code");
                txtPin.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            m_sPass = txtPin.Text;
            m_bSave = chkSave.Checked;
            // The days box is disabled whenever saving is off or the permanent option is chosen,
            // so Days is 0 in both cases.
            if(!txtDays.Enabled)
            {
                m_nDays = 0;
                return;
            }
            if (txtDays.Text.Length == 0)
            {
                MessageBox.Show("Missing number of days");
                txtDays.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            // TryParse writes straight into m_nDays, so "7" gives Days 7, while "abc" leaves 0
            // behind and the dialog stays open.
            if (!int.TryParse(txtDays.Text, out m_nDays))
            {
                MessageBox.Show("Invalid number of days");
                txtDays.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
        }

        public int Days
        {
            get { return m_nDays; }
        }
        public string Cert
        {
            get { return m_sCert; }
        }
        public string Pass
        {
            get { return m_sPass; }
        }
        public bool Save
        {
            get { return m_bSave; }
        }

        /// <summary>
        /// The serial number and the notary flag of the certificate chosen in the list; an empty
        /// serial number when the chosen name is not in the list.
        /// </summary>
        public string SN
        {
            get
            {
                // Find returns the first match, and names in the list are unique because the load
                // loop skips repeats.
                SignCertificate c = certList.Find(x => x.Name == m_sCert);
                return c == null ? "" : c.SN;
            }
        }
        public bool Notary
        {
            get
            {
                SignCertificate c = certList.Find(x => x.Name == m_sCert);
                // Only an entry whose Notary text is exactly "1" counts; a name missing from the
                // list yields false.
                return c != null && c.Notary == "1";
            }
        }

        private void PinForm_Load(object sender, EventArgs e)
        {
            cmbCertificate.Items.Clear();
            string sConfig = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini";
            config = new Configure(sConfig);
            // The language flag must be set before switch_language, which picks every label text
            // from it.
            bHeb = (config._Language == (int)Language.Hebrew);
            switch_language();
            SetRTL(bHeb);
            string sList = config._CertList;
            string sDefault = config._Certificate;
            string sSN = config._SerialNumber;
            certList = new List<SignCertificate>();
            // Empty segments, such as the one after a trailing '|', are skipped; an entry whose
            // Name is already in the combo is dropped, so the first entry of each name wins and
            // both collections keep the same order.
            foreach (string item in sList.Split('|'))
            {
                if (item.Length == 0) continue;
                SignCertificate cert = new SignCertificate(item);
                if (!cmbCertificate.Items.Contains(cert.Name))
                {
                    certList.Add(cert);
                    cmbCertificate.Items.Add(cert.Name);
                }
            }
            // Every load starts with saving off and the temporary option preselected, so the days
            // box only becomes usable after the user ticks the checkbox.
            rdoTemp.Checked = true;
            rdoPerm.Enabled = false;
            rdoTemp.Enabled = false;
            txtDays.Enabled = false;
            chkSave.Checked = false;
        }

        private void SetRTL(bool setRTL)
        {

            ApplyRTL(setRTL, this);
        }

        /// <summary>
        /// Walks every descendant, but only direct children of a Panel or GroupBox are moved, each
        /// one mirrored within that container's width.
        /// </summary>
        private void ApplyRTL(bool yes, Control startControl)
        {
            if (startControl is Panel || startControl is GroupBox)
            {
                foreach (Control i in startControl.Controls)
                    i.Location = CalculateRTL(i.Location, startControl.Size, i.Size);
            }

            foreach (Control control in startControl.Controls)
                ApplyRTL(yes, control);

        }

        private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            // Mirrors only the horizontal position: a 50-wide child at X 10 inside a 200-wide
            // parent moves to X 140, and Y is kept.
            return new Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);
        }

        private void switch_language()
        {
            if (bHeb)
            {
                lblCertificate.Text = "תעודה דיגיטלית:";
                lblPin.Text = "קוד התעודה:";
                chkSave.Text = "שמור את הבחירה שלך";
                rdoPerm.Text = "שמור סיסמא באופן קבוע";
                rdoTemp.Text = "שמור סיסמא באופן זמני (ימים)";
                btnOK.Text = "אישור";
                btnCancel.Text = "ביטול";
                this.Text = "בחר תעודה";
            }
            else
            {
                lblCertificate.Text = "Certificate:";
                lblPin.Text = "Card PIN:";
                chkSave.Text = "Save your choice";
                rdoPerm.Text = "Save password permanently";
                rdoTemp.Text = "Save password temporarily (days):";
                btnOK.Text = "OK";
                btnCancel.Text = "Cancel";
                this.Text = "Select Certificate";
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            
        }

        private void chkSave_CheckedChanged(object sender, EventArgs e)
        {
            RefreshSaveControls();
        }

        private void rdoPerm_CheckedChanged(object sender, EventArgs e)
        {
            RefreshSaveControls();
        }

        private void RefreshSaveControls()
        {
            // All three events use this routine: the radios follow the checkbox, and the days box
            // is enabled only when the temporary radio is both enabled and checked.
            rdoPerm.Enabled = chkSave.Checked;
            rdoTemp.Enabled = chkSave.Checked;
            txtDays.Enabled = ((rdoTemp.Enabled) && (rdoTemp.Checked));
        }

        private void rdoTemp_CheckedChanged(object sender, EventArgs e)
        {
            RefreshSaveControls();
        }
    }
}
