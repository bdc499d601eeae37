/*
 * Shows a dialog for entering a notary's name in Hebrew, in a foreign language and in Arabic, and
 * for choosing between two signature language sets; a preview image follows the chosen set. The
 * constructor sets the reading order, builds the controls and loads any saved record through
 * Configure, where the record is kept encrypted as one pipe-separated string. A complete saved
 * record fills the fields, locks them and marks the card as existing rather than new. On Load the
 * form mirrors its layout for Hebrew and sets its captions; OK validates the input and writes the
 * record back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;


namespace Common
{
    public partial class frmNotary : Form
    {

        static string sVenName = "TORDALOR";

        /// <summary>
        /// Static initializers run in textual order, so sVenName must stay declared above this line
        /// or the path would lose its vendor part.
        /// </summary>
        static string sIniPath = Application.StartupPath + "\\" + sVenName + "Printer.ini";

        bool bHeb = false;

        public string LangType { get; set; }

        public string NameHeb { get; set; }

        public string NameInt { get; set; }

        public string NameArb { get; set; }

        public string NotaryServer { get; set; }


        public bool bNew = true;

        /// <summary>
        /// This is built before the constructor body runs, so LoadSettings can read _NotaryProps
        /// right away.
        /// </summary>
        private Configure config = new Configure(sIniPath);

        public frmNotary(bool heb, bool bnew = true)
        {
            bHeb = heb;
            bNew = bnew;
            // Sets the form's right-to-left reading order before the controls are created; Load
            // mirrors the positions.
            switch_language();
            InitializeComponent();
            LoadSettings();
        }

        private void LoadSettings()
        {
            string[] sProps = null;

            // Clear empties every input and selects rdb1, so an absent or short record leaves an
            // empty form.
            Clear();

            // The stored value decrypts to URL|lang|Hebrew|Foreign|Arab. For example, rdb2 with
            // names A and B and no Arabic name gives "URL|2|A|B|", which still splits into five
            // parts because the trailing empty part is kept.
            if (config._NotaryProps != "")
            {
                sProps = CryptUtility.Decrypt(config._NotaryProps, "<crypt-key>").Split('|');

                if (sProps.Length < 5)
                {
                    bNew = true;
                    txtNotary.Text = "https://data.gov.il/api/3/action/datastore_search";
                    txtNotary.Enabled = false; // not read-only.
                }
                else
                {
                    txtNotary.Text = sProps[0];
                    rdb1.Checked = sProps[1] == "1";
                    rdb2.Checked = sProps[1] == "2";
                    txtHebrew.Text = sProps[2];
                    txtInter.Text = sProps[3];
                    txtArab.Text = sProps[4];
                    // A loaded card is shown for viewing only: the text boxes become read-only and
                    // the radio buttons are disabled.
                    txtNotary.ReadOnly = true;
                    rdb1.Enabled = false;
                    rdb2.Enabled = false;
                    txtHebrew.ReadOnly = true;
                    txtInter.ReadOnly = true;
                    txtArab.ReadOnly = true;

                    bNew = false;

                }
            }

            // This runs on every path, so the endpoint box ends up holding this fixed address and
            // is disabled, whatever the record held.
            txtNotary.Text = "https://data.gov.il/api/3/action/datastore_search";
            txtNotary.Enabled = false; // not read-only.

        }

        private bool   SaveSettings()
        {
            // The Hebrew and foreign names are required, but the Arabic name may be empty. On
            // failure the empty box gets focus and nothing is stored.
            if (txtHebrew.TextLength == 0)
            {
                MessageBox.Show("Missing Hebrew Notary Name");
                txtHebrew.Focus();
                return false;
            }

            if (txtInter.TextLength == 0)
            {
                MessageBox.Show("Missing Foreign Notary Name");
                txtInter.Focus();
                return false;
            }


            // rdb1 maps to "1" and anything else to "2", which matches how LoadSettings reads the
            // second field.
            string sLang = rdb1.Checked ? "1" : "2";
            string sProps = txtNotary.Text + "|" + sLang + "|" + txtHebrew.Text + "|" + txtInter.Text + "|" + txtArab.Text;
            // The key string must match the one LoadSettings decrypts with for a saved card to
            // load again.
            config._NotaryProps = CryptUtility.Encrypt(sProps, "<crypt-key>");
            return true;
        }
        private void frmNotary_Load(object sender, EventArgs e)
        {
            // Mirroring happens here, after InitializeComponent has placed and sized every
            // control.
            if (bHeb)
            {
                SetRTL(bHeb);
            }
            refreshControls();
        }

        private void Clear()
        {
            txtArab.Clear();
            txtHebrew.Clear();
            txtInter.Clear();
            txtNotary.Clear();
            rdb1.Checked = true;
        }

        private void SetRTL(bool setRTL)
        {
            // Only the form's direct children move. Controls inside the two group boxes keep their
            // positions relative to their box.
            foreach (Control c in this.Controls)
            {
                c.Location = CalculateRTL(c.Location, this.Size, c.Size);
                c.RightToLeft = RightToLeft.Yes;
            }

        }

        /// <summary>
        /// Reflects the left offset onto the right side and subtracts 15 more. Example: a parent
        /// 1000 wide and a control 144 wide at X 24 give 1000 - 144 - 24 - 15 = 817, with Y
        /// unchanged.
        /// </summary>
        private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            return new Point(parentSize.Width - currentSize.Width - currentPoint.X - 15, currentPoint.Y);
        }

        private void switch_language()
        {
            try
            {
                if(bHeb)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
                else
                {
                    this.RightToLeft = RightToLeft.No;
                    this.RightToLeftLayout = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }



        }

        private void refreshControls()
        {
            // The title uses bNew, which LoadSettings sets to false for a complete record and to
            // true for a short one.
            if (bHeb)
            {
                if (bNew)
                {
                    this.Text = "הוספת כרטיס נוטריון חדש";
                }
                else
                {
                    this.Text = "כרטיס נוטריון";
                }
                this.btnCancel.Text = "בטל";
                this.btnOK.Text = "אישור";
                this.lblHebrew.Text = "עברית";
                this.lblInter.Text = "לועזית";
                this.lblArab.Text = "ערבית";
                this.rdb1.Text = "עברית,אנגלית וערבית";
                this.rdb2.Text = "עברית, אנגלית וצרפתית";
                this.gbLang.Text = "שפת חתימה לבחירה";
                this.gbName.Text = "שם נוטריון";

            }
            else
            {
                if (bNew)
                {
                    this.Text = "New Notary Card";
                }
                else
                {
                    this.Text = "Notary Card";
                }
                this.btnCancel.Text = "Cancel";
                this.btnOK.Text = "OK";
                this.lblHebrew.Text = "Hebrew";
                this.lblInter.Text = "Foreign";
                this.lblArab.Text = "Arab";
                this.rdb1.Text = "Hebrew, English and Arab";
                this.rdb2.Text = "Hebrew, English and French";
                this.gbLang.Text = "Signature language to choose from";
                this.gbName.Text = "Notary Name";
            }

        }

        /// <summary>
        /// Both radio handlers fire when the selection changes, and each shows the image of the
        /// checked set, so the preview matches whichever button is checked.
        /// </summary>
        private void rdb1_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb1.Checked)
            {
                picNotary.Image = Common.Properties.Resources.notary1;
            }
            else
            {
                picNotary.Image = Common.Properties.Resources.notary2;
            }
        }

        private void rdb2_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb2.Checked)
            {
                picNotary.Image = Common.Properties.Resources.notary2;
            }
            else
            {
                picNotary.Image = Common.Properties.Resources.notary1;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            
            // A failed validation returns here, which keeps the dialog open with DialogResult
            // unchanged.
            if (SaveSettings() == false)
            {
                return;
            }
        
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();

        }


    }
}
