/*
 * Shows a modal dialog for adding or editing a card record: name, certificate, serial number, PIN,
 * whether the PIN is kept temporarily or permanently, and notary flags. One constructor opens an
 * empty dialog; the other takes stored values and decodes an optional six-character expiry prefix
 * on the PIN. On Load the form mirrors its layout for Hebrew, sets control texts, then clears or
 * fills the controls. OK validates the input, writes it back to the public properties and returns
 * DialogResult.OK for the caller to read. Notary Check asks SignUtility.CheckNotary whether the
 * entered PIN and serial number allow notary signing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Common
{
    /// <summary>
    /// Displays a Form that lets the user enter a New Pki Card.
    /// </summary>
    public class frmNewCard : Form
    {
        /// <summary>
        /// Set when the language code equals Language.Hebrew; it selects right-to-left layout and
        /// the Hebrew control texts.
        /// </summary>
        bool bHeb;
        System.ComponentModel.IContainer components;

        /// <summary>
        /// When set, the notary checkbox is enabled only if SignUtility.CheckNotary passes;
        /// otherwise the stored Notary flag is shown read-only.
        /// </summary>
        bool bNewNotary;


        private Button btnRefresh;
        private TextBox txtCertificate;
        private Label lblSN;
        private TextBox txtSN;
        private TextBox txtPin;
        private Label lblCertificate;
        private Button btnOK;
        private Button btnClear;
        private Button btnCancel;
        private Label lblPIN;
        private TextBox txtName;
        private Label lblName;
        private TextBox txtDays;
        private RadioButton rdoTemp;
        private RadioButton rdoPerm;
        private CheckBox chkNotary;
        private Button btnNotary;
        private Button btnApply;
        private Button btnImage;
        private CheckBox chkImage;
        /// <summary>
        /// Read only in btnRefresh_Click, where it picks frmAddCard.SNCert over
        /// frmAddCard.SerialNumber.
        /// </summary>
        private bool bSNCert; //use certification serial number and NOT the card serial number

        /// <summary>
        /// The Name of the Card.
        /// </summary>
        public string CardName { get; set; }

        /// <summary>
        /// The PIN of the card
        /// </summary>
        public string PIN { get; set; }
        /// <summary>
        /// The Serial Number of the card
        /// </summary>
        public string SN { get; set; }
        /// <summary>
        /// The Certificate of the card
        /// </summary>
        public string Cert { get; set; }
        /// <summary>
        /// The number of days to hold password
        /// </summary>
        public int Days { get; set; }
        /// <summary>
        /// Notary
        /// </summary>
        public bool Notary { get; set; }
        /// <summary>
        /// Notary Image
        /// </summary>
        public bool NotaryImg { get; set; }
        /// <summary>
        /// Selects the window title and whether Load clears the controls or fills them from the
        /// properties.
        /// </summary>
        public bool bNew = true;
        private bool bManual = true;
        /// <summary>
        /// Creates a new instance of PKICard.
        /// </summary>
        /// <param name="newNotary">enable 5.4 notary functionality</param>
        /// <param name="nLang">Language code for Hebrew /English language</param>
        /// <param name="bnew">Is it new Card or editing a Card</param>
        /// <param name="bCert">use certificate serial number</param>
        public frmNewCard(bool newNotary, int nLang, bool bnew = true, bool bCert = false)
        {
            // switch_language runs before InitializeComponent, so it only sets form-level
            // right-to-left properties and does not touch child controls.
            bNew = bnew;
            bHeb = nLang == (int)Language.Hebrew;
            bNewNotary = newNotary;
            bSNCert = bCert;
            switch_language();
            InitializeComponent();
        }
        /// <summary>
        /// Creates a new instance of PKICard.
        /// </summary>
        /// <param name="newNotary">enable 5.4 notary functionality</param>
        /// <param name="cardName">Card Name</param>
        /// <param name="cert">Certificate</param>
        /// <param name="pin">PIN</param>
        /// <param name="sn">Serial Number</param>
        /// <param name="nLang">Language code for Hebrew /English language</param>
        /// <param name="notary">Is certificate have Notary extensions</param>
        /// <param name="notaryImg">Is certificate have Notary sign Image extensions</param>
        /// <param name="bCert">use certificate serial number</param>
        public frmNewCard(bool newNotary, int nLang, string cardName, string cert, string pin, string sn, bool notary = false, bool notaryImg = false, bool bCert = false)
        {
            // Properties are assigned after InitializeComponent because the PIN decoding below
            // writes to rdoTemp, rdoPerm, txtDays and txtPin, which exist only once it has run.
            bNew = false;
            Notary = notary;
            NotaryImg = notaryImg;
            bNewNotary = newNotary;
            bHeb = nLang == (int)Language.Hebrew;
            switch_language();
            InitializeComponent();
            CardName = cardName;
            Cert = cert;
            SN = sn;
            bSNCert = bCert;
            // pin must not be null, since Length is read directly.
            if (pin.Length > 0)
            {
                // A PIN longer than six characters carries a ddMMyy expiry prefix, and PIN keeps
                // the rest; for example "000000" followed by "1234" leaves PIN as "1234" and
                // selects permanent storage.
                string s = pin;
                if (s.Length > 6)
                {
                    PIN = s.Substring(6);
                    s = s.Substring(0, 6);
                    if (s != "000000")
                    {
                        rdoTemp.Checked = true;
                        try
                        {
                            // Subtracting today's date at midnight gives whole days, so an expiry
                            // five days after today yields 5 and an expiry of tomorrow yields 1.
                            int days = Convert.ToInt32((DateTime.ParseExact(s,"ddMMyy", CultureInfo.InvariantCulture) - DateTime.Now.Date).TotalDays);                            
                            if (days > 0)
                            {
                                rdoPerm.Checked = false;
                                rdoTemp.Checked = true;
                                txtDays.Text = days.ToString();
                                Days = days;
                            }
                            else
                            {
                                // An expiry of today or earlier falls back to the default of one
                                // day, and the expired PIN is not offered again.
                                txtPin.Text = "";
                                PIN = "";
                                txtDays.Text = "1";
                                Days = 1;
                            }
                        }
                        catch (Exception)
                        {
                            // The prefix is not a valid ddMMyy date, so the whole string, prefix
                            // included, is kept as the PIN and storage is permanent.
                            PIN = pin;
                            txtDays.Text = "";
                            rdoTemp.Checked = false;
                            rdoPerm.Checked = true;
                            Days = -1;
                        }
                    }
                    else
                    {
                        // A prefix of "000000" marks permanent storage; PIN already holds the
                        // characters after it.
                        txtDays.Text = "";
                        Days = -1;
                        rdoTemp.Checked = false;
                        rdoPerm.Checked = true;
                    }
                }
                else
                {
                    // Six characters or fewer carry no prefix, so the whole string is the PIN and
                    // storage is permanent.
                    PIN = pin;
                    txtDays.Text = "";
                    Days = -1;
                    txtDays.Enabled = false;
                    rdoPerm.Enabled = true;
                    rdoTemp.Enabled = true;
                    rdoPerm.Checked = true;
                }
            }
            else
            {
                // An empty PIN selects permanent storage, while the days box still gets the
                // default of 1 for a later switch to temporary.
                txtDays.Text = "1";
                Days = 1;
                rdoTemp.Enabled = true;
                rdoPerm.Enabled = true;
                rdoPerm.Checked = true;
                txtPin.Text = "";
                PIN = "";
            }
        }

        /// <summary>
        /// Mirroring comes first, then texts, then values; in edit mode the card selector is
        /// disabled so the certificate and serial number passed in stay unchanged.
        /// </summary>
        private void frmNewCard_Load(object sender, EventArgs e)
        {
            if (bHeb)
            {
                SetRTL(bHeb);
            }
            refreshControls();
            if (bNew)
                Clear();
            else
            {
                Fill();
                btnRefresh.Enabled = false;
            }
        }

        /// <summary>
        /// Moves every top-level control to its mirrored X position and sets it right-to-left; Y
        /// positions are kept.
        /// </summary>
        private void SetRTL(bool setRTL)
        {
            foreach (Control controlItem in Controls)
            {
                controlItem.Location = CalculateRTL(controlItem.Location, Size, controlItem.Size);
                controlItem.RightToLeft = RightToLeft.Yes;
            }
        }


        /// <summary>
        /// bManual is cleared while stored values are copied into the controls and is set again at
        /// the end.
        /// </summary>
        private void Fill()
        {
            txtName.Text = CardName;
            txtCertificate.Text = Cert;
            txtPin.Text = PIN;
            txtSN.Text = SN;
            bManual = false;

            if (bNewNotary)
            {
                // With bNewNotary set, the notary box is offered only when the check with the
                // entered PIN and serial number passes. Otherwise it is forced off.
                if (SignUtility.CheckNotary(txtPin.Text, txtSN.Text)) //to refresh 
                {
                    chkNotary.Enabled = true;
                    chkNotary.Checked = Notary;
                }
                else
                {
                    chkNotary.Checked = false;
                    chkNotary.Enabled = false;
                }
            }
            else
            {
                // Without bNewNotary, the stored flag is shown but cannot be changed.
                chkNotary.Checked = Notary;
                chkNotary.Enabled = false;
            }
            // The image option depends on the notary option, and its properties button is enabled
            // only when both are checked.
            chkImage.Enabled = chkNotary.Checked; 
            chkImage.Checked = NotaryImg;
            if (chkImage.Enabled && chkImage.Checked)
                btnImage.Enabled = true;
            bManual = true;
        }

        Point
    CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            // Reflects the control across the form width: with a form width of 622, a control at X
            // 141 with width 431 moves to 622 - 431 - 141 - 15 = 35.
            return new Point(parentSize.Width - currentSize.Width - currentPoint.X - 15, currentPoint.Y);
        }

        /// <summary>
        /// Any exception from setting the right-to-left properties is shown to the user instead of
        /// stopping construction.
        /// </summary>
        private void switch_language()
        {
            try
            {
                if (bHeb)
                {
                    //change the Form to RTL
                    RightToLeft = RightToLeft.Yes;
                }
                else
                {
                    RightToLeft = RightToLeft.No;
                    RightToLeftLayout = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Set the texts of the controls by language
        /// </summary>
        private void refreshControls()
        {
            // Called from Load after InitializeComponent, so the designer texts are replaced here.
            if (bHeb)
            {
                if (bNew)
                    this.Text = "הוספת כרטיס חדש";
                else
                    this.Text = "עריכת כרטיס";
                btnCancel.Text = "בטל";
                btnOK.Text = "אישור";
                btnApply.Text = "בדיקת נוטריון";
                btnNotary.Text = "הגדרות חתימת נוטריון";
                btnRefresh.Text = "בחר כרטיס";
                btnClear.Text = "נקה";
                lblCertificate.Text = "תעודה:";
                lblSN.Text = "מספר סידורי:";
                lblPIN.Text = "סיסמה:";
                lblName.Text = "כינוי:";
                chkNotary.Text = "נוטריון";
                chkImage.Text = "תמונת חתימת נוטריון";
                btnImage.Text = "הגדרות תמונת חתימת נוטריון";
            }
            else
            {
                if (bNew)
                    this.Text = "New Card";
                else
                    this.Text = "Edit Card";
                btnCancel.Text = "Cancel";
                btnOK.Text = "OK";
                btnRefresh.Text = "Select Card";
                btnClear.Text = "Clear";
                btnApply.Text = "Notary Check";
                btnNotary.Text = "Notary Sign Properties";
                lblCertificate.Text = "Certificate:";
                lblSN.Text = "SN:";
                lblPIN.Text = "Card PIN:";
                lblName.Text = "Name";
                chkNotary.Text = "Notary";
                chkImage.Text = "Notary sign image";
                btnImage.Text = "Notary sign image properties";
            }
        }

        /// <summary>
        /// Resets the text boxes and selects permanent storage; the days box and image checkbox
        /// keep their values.
        /// </summary>
        private void Clear()
        {
            txtCertificate.Clear();
            txtPin.Clear();
            txtSN.Clear();
            txtName.Clear();
            rdoPerm.Checked = true;
            chkNotary.Checked = false;
            chkNotary.Enabled = false;
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Opens frmAddCard and, on OK, takes its certificate and one of its two serial numbers.
        /// The form is disposed explicitly because a form shown with ShowDialog is not disposed
        /// when it closes.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            frmAddCard myForm = new frmAddCard();

            if (myForm.ShowDialog(this) == DialogResult.OK)
            {
                txtCertificate.Text = myForm.Certificate;
                if (bSNCert)
                    txtSN.Text = myForm.SNCert;
                else
                    txtSN.Text = myForm.SerialNumber;
            }
            myForm.Dispose();
        }

        /// <summary>
        /// The checks run in order (name, PIN, then days for temporary storage), and the first
        /// failure focuses its field and returns without closing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Length == 0)
            {
                MessageBox.Show("Enter Card Name first please");
                txtName.Focus();
                return;
            }

            if (txtPin.Text.Length == 0)
            {
                MessageBox.Show("Enter Pin Number first please");
                txtPin.Focus();
                return;
            }

            int nDays;
            if (rdoTemp.Checked == true && !int.TryParse(txtDays.Text, out nDays))
            {
                MessageBox.Show("Enter Number of Days please");
                txtDays.Focus();
                return;
            }

            // Reached only after validation, so Convert.ToInt32 below cannot fail: TryParse has
            // already accepted txtDays for temporary storage.
            PIN = txtPin.Text;
            CardName = txtName.Text;
            SN = txtSN.Text;
            Cert = txtCertificate.Text;
            // Days is read for temporary storage; permanent storage is -1, the value the
            // constructor uses. Zero or negative becomes -1.
            if (rdoTemp.Checked == true)
            {
                Days = Convert.ToInt32(txtDays.Text);
                if (Days <= 0)
                    Days = -1;
            }
            else
                Days = -1;
            Notary = chkNotary.Checked;
            NotaryImg = chkImage.Checked;
            // Setting DialogResult on a modal form ends ShowDialog with OK, and the caller then
            // reads the properties.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void rdoTemp_CheckedChanged(object sender, EventArgs e)
        {
            // The days box is editable only while temporary storage is selected.
            txtDays.Enabled = rdoTemp.Checked;
        }


        private void txtPin_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the PIN box acts like the card-selection button.
            if (e.KeyCode == Keys.Enter)
            {
                btnRefresh.PerformClick();
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            
        }  
        

        private void chkNotary_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking notary disables the image option but leaves its checked state as it is.
            chkImage.Enabled = chkNotary.Checked;
        }

        private void btnNotary_Click(object sender, EventArgs e)
        {
            frmNotary myForm = new frmNotary(bHeb, true);
            myForm.ShowDialog(this);
        }

        private void chkNotary_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Runs the same validation as OK and copies the input into the properties without closing
        /// the dialog. Unlike OK, Days is left unchanged when permanent storage is selected.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Length == 0)
            {
                MessageBox.Show("Enter Card Name first please");
                txtName.Focus();
                return;
            }

            if (txtPin.Text.Length == 0)
            {
                MessageBox.Show("Enter Pin Number first please");
                txtPin.Focus();
                return;
            }

            int nDays;
            if (rdoTemp.Checked == true && !int.TryParse(txtDays.Text, out nDays))
            {
                MessageBox.Show("Enter Number of Days please");
                txtDays.Focus();
                return;
            }

            PIN = txtPin.Text;
            CardName = txtName.Text;
            SN = txtSN.Text;
            Cert = txtCertificate.Text;
            if (rdoTemp.Checked == true)
            {
                Days = Convert.ToInt32(txtDays.Text);
                if (Days <= 0)
                    Days = -1;
            }

            if (bNewNotary)
            {
                // The wait cursor covers the CheckNotary call, whose result both checks and
                // enables the notary box, or clears and disables it.
                Cursor.Current = Cursors.WaitCursor;
                if (!SignUtility.CheckNotary(txtPin.Text, txtSN.Text))
                {
                    chkNotary.Checked = false;
                    chkNotary.Enabled = false;
                }
                else
                {
                    chkNotary.Checked = true;
                    chkNotary.Enabled = true;
                }
                Cursor.Current = Cursors.Default;                
            }
            else
            {
                // Without bNewNotary the stored flag is shown again and stays read-only.
                chkNotary.Checked = Notary;
                chkNotary.Enabled = false;
            }

        }

        private void chkImage_CheckedChanged(object sender, EventArgs e)
        {
            // The image properties button follows the image checkbox.
            btnImage.Enabled = chkImage.Checked;
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            frmNotaryImgConfig myForm = new frmNotaryImgConfig();
            myForm.ShowDialog(this);
        }

        #region Windows Form Designer generated code 
        /// <summary> 
        /// Clean up any resources being used. 
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: temporary storage starts selected with 1 day, the image controls start
        /// disabled, and btnCancel is the CancelButton, so Escape closes the dialog with
        /// DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRefresh = new System.Windows.Forms.Button();
            this.txtCertificate = new System.Windows.Forms.TextBox();
            this.lblSN = new System.Windows.Forms.Label();
            this.txtSN = new System.Windows.Forms.TextBox();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPIN = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.rdoTemp = new System.Windows.Forms.RadioButton();
            this.rdoPerm = new System.Windows.Forms.RadioButton();
            this.chkNotary = new System.Windows.Forms.CheckBox();
            this.btnNotary = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnImage = new System.Windows.Forms.Button();
            this.chkImage = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(141, 76);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(431, 35);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Select SmartCard";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // txtCertificate
            // 
            this.txtCertificate.Location = new System.Drawing.Point(141, 121);
            this.txtCertificate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCertificate.Name = "txtCertificate";
            this.txtCertificate.ReadOnly = true;
            this.txtCertificate.Size = new System.Drawing.Size(432, 26);
            this.txtCertificate.TabIndex = 2;
            // 
            // lblSN
            // 
            this.lblSN.Location = new System.Drawing.Point(20, 165);
            this.lblSN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(106, 20);
            this.lblSN.TabIndex = 35;
            this.lblSN.Text = "SN:";
            // 
            // txtSN
            // 
            this.txtSN.Location = new System.Drawing.Point(141, 162);
            this.txtSN.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSN.Name = "txtSN";
            this.txtSN.Size = new System.Drawing.Size(432, 26);
            this.txtSN.TabIndex = 3;
            // 
            // txtPin
            // 
            this.txtPin.Location = new System.Drawing.Point(142, 214);
            this.txtPin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPin.Name = "txtPin";
            this.txtPin.PasswordChar = '*';
            this.txtPin.Size = new System.Drawing.Size(430, 26);
            this.txtPin.TabIndex = 4;
            this.txtPin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPin_KeyDown);
            // 
            // lblCertificate
            // 
            this.lblCertificate.Location = new System.Drawing.Point(20, 124);
            this.lblCertificate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(106, 20);
            this.lblCertificate.TabIndex = 31;
            this.lblCertificate.Text = "Certificate:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(454, 441);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 35);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(150, 441);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(118, 35);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(24, 441);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 35);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPIN
            // 
            this.lblPIN.Location = new System.Drawing.Point(19, 217);
            this.lblPIN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPIN.Name = "lblPIN";
            this.lblPIN.Size = new System.Drawing.Size(106, 20);
            this.lblPIN.TabIndex = 41;
            this.lblPIN.Text = "Card PIN:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(141, 29);
            this.txtName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(432, 26);
            this.txtName.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(20, 32);
            this.lblName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(106, 20);
            this.lblName.TabIndex = 43;
            this.lblName.Text = "Name :";
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(476, 266);
            this.txtDays.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(97, 26);
            this.txtDays.TabIndex = 6;
            this.txtDays.Text = "1";
            // 
            // rdoTemp
            // 
            this.rdoTemp.AutoSize = true;
            this.rdoTemp.Checked = true;
            this.rdoTemp.Location = new System.Drawing.Point(24, 270);
            this.rdoTemp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoTemp.Name = "rdoTemp";
            this.rdoTemp.Size = new System.Drawing.Size(278, 24);
            this.rdoTemp.TabIndex = 47;
            this.rdoTemp.TabStop = true;
            this.rdoTemp.Text = "Save password temporarily (days) :";
            this.rdoTemp.UseVisualStyleBackColor = true;
            this.rdoTemp.CheckedChanged += new System.EventHandler(this.rdoTemp_CheckedChanged);
            // 
            // rdoPerm
            // 
            this.rdoPerm.AutoSize = true;
            this.rdoPerm.Location = new System.Drawing.Point(24, 306);
            this.rdoPerm.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoPerm.Name = "rdoPerm";
            this.rdoPerm.Size = new System.Drawing.Size(233, 24);
            this.rdoPerm.TabIndex = 46;
            this.rdoPerm.TabStop = true;
            this.rdoPerm.Text = "Save password permanently";
            this.rdoPerm.UseVisualStyleBackColor = true;
            // 
            // chkNotary
            // 
            this.chkNotary.Location = new System.Drawing.Point(24, 348);
            this.chkNotary.Name = "chkNotary";
            this.chkNotary.Size = new System.Drawing.Size(233, 24);
            this.chkNotary.TabIndex = 48;
            this.chkNotary.Text = "Notary";
            this.chkNotary.UseVisualStyleBackColor = true;
            this.chkNotary.CheckedChanged += new System.EventHandler(this.chkNotary_CheckedChanged);
            this.chkNotary.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chkNotary_MouseDown);
            // 
            // btnNotary
            // 
            this.btnNotary.Location = new System.Drawing.Point(277, 342);
            this.btnNotary.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnNotary.Name = "btnNotary";
            this.btnNotary.Size = new System.Drawing.Size(295, 30);
            this.btnNotary.TabIndex = 49;
            this.btnNotary.Text = "Notary Sign Properties";
            this.btnNotary.UseVisualStyleBackColor = true;
            this.btnNotary.Click += new System.EventHandler(this.btnNotary_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(277, 441);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(169, 35);
            this.btnApply.TabIndex = 50;
            this.btnApply.Text = "Notary Check";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnImage
            // 
            this.btnImage.Enabled = false;
            this.btnImage.Location = new System.Drawing.Point(277, 391);
            this.btnImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(295, 30);
            this.btnImage.TabIndex = 52;
            this.btnImage.Text = "Image Properties";
            this.btnImage.UseVisualStyleBackColor = true;
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // chkImage
            // 
            this.chkImage.Enabled = false;
            this.chkImage.Location = new System.Drawing.Point(24, 397);
            this.chkImage.Name = "chkImage";
            this.chkImage.Size = new System.Drawing.Size(233, 24);
            this.chkImage.TabIndex = 51;
            this.chkImage.Text = "Image";
            this.chkImage.UseVisualStyleBackColor = true;
            this.chkImage.CheckedChanged += new System.EventHandler(this.chkImage_CheckedChanged);
            // 
            // frmNewCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(606, 502);
            this.Controls.Add(this.btnImage);
            this.Controls.Add(this.chkImage);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnNotary);
            this.Controls.Add(this.chkNotary);
            this.Controls.Add(this.txtDays);
            this.Controls.Add(this.rdoTemp);
            this.Controls.Add(this.rdoPerm);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblPIN);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.txtCertificate);
            this.Controls.Add(this.lblSN);
            this.Controls.Add(this.txtSN);
            this.Controls.Add(this.txtPin);
            this.Controls.Add(this.lblCertificate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewCard";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Card";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmNewCard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
