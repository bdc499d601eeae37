/*
 * Shows a modal license dialog that reports the stored license state, accepts a replacement key
 * and blocks closing while no usable license exists. On Load the language flag is read from the
 * product ini beside the assembly, then switch_language fills the labels and calls
 * GetLicenseMessage, which loads the key from license.ini in the startup folder and sets the
 * description text. The Cancel handler re-checks the key and the preview flag and may keep the
 * dialog open. The License handler validates and stores a new key through SaveNewLicenseKey,
 * clears the preview flag and closes with OK. The two ini files are read through separate
 * Configure instances on each call.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Common;

namespace Common
{
    public partial class frmLicense : Form
    {
        /// <summary>
        /// Starts true and is replaced in frmLicense_Load, so any text built before Load uses the
        /// Hebrew branches.
        /// </summary>
        private bool bHeb = true;
        /// <summary>
        /// Assigned only by GetLicenseMessage; other handlers create their own LicenseUtility
        /// instead of reusing this one.
        /// </summary>
        private LicenseUtility tmpLicense;
        private string prodName = "TORDALORPrinter";
        /// <summary>
        /// Declared here rather than in the designer part; Dispose checks it for null because
        /// nothing in the form assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Win32 call used by the Shown handler to bring the dialog's window to the front.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(IntPtr hwnd);

        void frmLicense_Load(object sender, EventArgs e)
        {
            // The language setting comes from an ini named after prodName in the assembly's
            // folder, not from license.ini in Application.StartupPath.
            Configure c = new Configure(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + prodName + ".ini");
            // Only a value of 1 selects Hebrew; every other value gives English.
            bHeb = c._Language == 1;
            // Must follow the bHeb assignment, because switch_language and the GetLicenseMessage
            // call inside it pick their text from it.
            switch_language();

            SetRTL(bHeb);
        }

        /// <summary>
        /// Returns the stored key, or an empty string when the key is missing or reading
        /// license.ini throws; both cases are logged and callers only test for empty.
        /// </summary>
        public string GetCurrentLicenseKey()
        {
            try
            {
                Configure c = new Configure(Application.StartupPath + "\\license.ini");
                string sLicenseKey = c._SN;
                if (sLicenseKey == null || sLicenseKey == "")
                {
                    Global.Write2Log(@"frmLicense.GetCurrentLicenseKey : License Key is empty", false);
                    return "";
                }
                return sLicenseKey;
            }

            catch (Exception ex)
            {
                Global.Write2Log(@"frmLicense.GetCurrentLicenseKey : " + ex.Message, false);
                return "";
            }
        }

        public frmLicense()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Builds the description text and, as side effects, shows the stored key in txtOrigCode
        /// and replaces tmpLicense. Cases in order: no key or preview "1" gives the expired text; a
        /// loaded key past its date gives expired; a limited date still ahead gives days left;
        /// UnlimitedTime gives licensed.
        /// </summary>
        private string GetLicenseMessage()
        {
            try
            {
                string sLicenseKey = GetCurrentLicenseKey();
                txtOrigCode.Text = sLicenseKey;
                tmpLicense = new LicenseUtility();

                string msg = "";

                Configure c = new Configure(Application.StartupPath + "\\license.ini");
                string sPreview = c._Preview;
                // An empty preview value counts as "0" here but is not written back;
                // btnCancel_Click is what persists the default.
                if (sPreview == null || sPreview == "")
                {
                    sPreview = "0";
                }
                // Preview "1" is treated exactly like having no key at all, even when a valid key
                // is stored.
                if (sLicenseKey == null || sLicenseKey == "" || sPreview == "1")
                {
                    if (bHeb == true) { msg = "רישיון פג תוקף. על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה"; }
                    else { msg = "License expired." + Environment.NewLine + "Please contact you " + prodName + " vendor to purchase a license."; }
                }
                else
                {
                    // The return value of Load is not checked here, so ExpiredDate below comes
                    // from whatever state LicenseUtility holds after a failed load.
                    tmpLicense.Load(sLicenseKey);
                    if (tmpLicense.ExpiredDate != LicenseUtility.UnlimitedTime && tmpLicense.ExpiredDate < DateTime.Now)
                    {
                        if (bHeb == true) { msg = "רישיון פג תוקף. על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה"; }
                        else { msg = "License expired. Please contact you " + prodName + " vendor to purchase a license."; }
                    }
                    else if (tmpLicense.ExpiredDate != LicenseUtility.UnlimitedTime)
                    {
                        // Uses dates only, so the time of day does not matter: expiry on the 10th
                        // checked on the 3rd gives 7 days. On the expiry day itself this gives 0,
                        // since the date is not yet earlier than now.
                        int iDaysLeft = Convert.ToInt32((tmpLicense.ExpiredDate.Date - System.DateTime.Now.Date).TotalDays);
                        if (bHeb == true) { msg = "נותרו לך " + iDaysLeft.ToString() + " ימים בתקופת ההערכה שלך. " + Environment.NewLine + "על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה"; }
                        else { msg = "You have " + iDaysLeft.ToString() + " days left in your evaluation period." + Environment.NewLine + "During evaluation period, all modules are available." + Environment.NewLine + "To purchase a permanent license, please contact your " + prodName + " vendor."; }
                    }
                    else if (tmpLicense.ExpiredDate == LicenseUtility.UnlimitedTime)
                    {
                        if (bHeb == true) { msg = "תוכנת " + prodName + " מורשית לשימוש"; }
                        else { msg = "The " + prodName + " is licensed"; }
                    }
                }
                return msg;
            }
            catch (Exception ex)
            {
                // The exception text is returned as the message and ends up displayed in
                // lblDescription.
                return "frmLicense.GetLicenseMessage : " + ex.Message;
            }
        }


        private void SetRTL(bool setRTL)
        {
            ApplyRTL(setRTL, this);
        }

        /// <summary>
        /// Recurses through the whole control tree. Only children of a Panel or GroupBox are
        /// mirrored and get RightToLeft set; the form itself is neither, so its direct controls
        /// keep their positions and are only descended into.
        /// </summary>
        private void ApplyRTL(bool yes, Control startControl)
        {
            try
            {
                if (startControl is Panel || startControl is GroupBox)
                {
                    foreach (Control c in startControl.Controls)
                    {
                        // Mirroring changes Location, so applying it twice to the same container
                        // puts the controls back where they started.
                        c.Location = CalculateRTL(c.Location, startControl.Size, c.Size);
                        if (yes) c.RightToLeft = RightToLeft.Yes;
                        else c.RightToLeft = RightToLeft.No;
                    }
                }

                // for all controls which are taken care of in the main form, check for more if they have childs to apply to those to
                foreach (Control c in startControl.Controls)
                {
                    ApplyRTL(yes, c);
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Mirrors the horizontal position inside the parent and keeps Y: a parent 300 wide, a
        /// child 75 wide at X 10 gives X 300 - 75 - 10 = 215.
        /// </summary>
        private System.Drawing.Point CalculateRTL(System.Drawing.Point currentPoint, System.Drawing.Size parentSize, System.Drawing.Size currentSize)
        {
            // calculate the new position in the panel according to the xPosition = newParentWidth - currentWidth - currentxPosition
            System.Drawing.Point newPoint = new System.Drawing.Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);

            return newPoint;
        }

        private void switch_language()
        {
            // Runs the full license check each time the language is applied, so this also
            // refreshes txtOrigCode and tmpLicense.
            lblDescription.Text = GetLicenseMessage();
            // In the English branch the caption is overwritten again below, so only Hebrew keeps
            // prodName as the title.
            Text = prodName;

            if (bHeb == true)
            {
                lblOrigCode.RightToLeft = RightToLeft.Yes;
                lblNewCode.RightToLeft = RightToLeft.Yes;
                btnLicense.RightToLeft = RightToLeft.Yes;
                btnCancel.RightToLeft = RightToLeft.Yes;
                lblOrigCode.Text = "קוד מקורי";
                lblNewCode.Text = "קוד חדש";
                btnLicense.Text = "רישיון חדש";
                btnCancel.Text = "סגור";

                // btnSend gets new text here but, unlike the other buttons, its RightToLeft is
                // left unchanged.
                btnSend.Text = "שלח רישיון באימייל";
            }
            else
            {
                lblOrigCode.RightToLeft = RightToLeft.No;
                lblNewCode.RightToLeft = RightToLeft.No;
                btnLicense.RightToLeft = RightToLeft.No;
                btnCancel.RightToLeft = RightToLeft.No;

                Text = "Enter License key";
                lblOrigCode.Text = "Original Code:";
                lblNewCode.Text = "New Code:";
                btnLicense.Text = "License New";
                btnCancel.Text = "Close";
                btnSend.Text = "Send license by EMail";
            }
        }

        #region AssemblyInfo

        public string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Version of the executing assembly, which is the one containing this form rather than
        /// necessarily the host program.
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        /// <summary>
        /// Returns the device count of a usable key, or 0 when the key fails to load, has expired
        /// or an exception occurs. A key that loads with zero devices is indistinguishable from a
        /// failure for callers.
        /// </summary>
        public int SaveNewLicenseKey(string sLicenseKey)
        {
            try
            {
                LicenseUtility lu = new LicenseUtility();
                if (lu.Load(sLicenseKey) == false)// wrong license key
                    return 0;
                Configure c = new Configure(Application.StartupPath + "\\license.ini");
                // The key is written to license.ini as soon as it loads, before the expiry test,
                // so an expired key is stored even though 0 is returned.
                c._SN = sLicenseKey;
                if (lu.ExpiredDate != LicenseUtility.UnlimitedTime && lu.ExpiredDate < DateTime.Now)
                    return 0;
                return lu.Devices;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the preview flag from license.ini; the result may be null or empty, which callers
        /// map to "0".
        /// </summary>
        private string GetPreview()
        {
            Configure c = new Configure(Application.StartupPath + "\\license.ini");
            string sPreview = c._Preview;
            return sPreview;
        }
        private void SetPreview(string val)
        {
            Configure c = new Configure(Application.StartupPath + "\\license.ini");
            // Assigning the Configure property is what stores the value; the local copy is not
            // used afterwards.
            string sPreview = c._Preview = val;
        }

        /// <summary>
        /// btnCancel has DialogResult.Cancel and is the form's CancelButton, so a click or Esc
        /// closes the dialog unless this handler sets DialogResult to None. With ControlBox off,
        /// this and the License button are the only ways out.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Configure ConfigForm = new Configure(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + prodName + ".ini");
            string sLicenseKey = GetCurrentLicenseKey();
            LicenseUtility lu = new LicenseUtility();
            string sPreview = GetPreview();
            if (sPreview == null || sPreview == "")
            {
                sPreview = "0";
                // Persists the default so that later reads of license.ini find "0" instead of an
                // empty value.
                SetPreview("0");
            }
            // Shadows the field and re-reads the language, so the messages here follow the ini
            // even if the form's flag differs.
            bool bHeb = (ConfigForm._Language == 1);
            if (sLicenseKey == null || sLicenseKey == "" || sPreview == "1")
            {
                DialogResult res;
                if (bHeb == true)
                {
                    // MessageBoxOptions.DefaultDesktopOnly shows the box on the active desktop;
                    // RtlReading is added only for the Hebrew text.
                    res = MessageBox.Show("לקוח יקר, התוכנה נחסמה לשימוש, יש להקליד קוד רישיון חוקי על מנת להשתמש בתוכנה", prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                }
                else
                {
                    res = MessageBox.Show("Dear customer, the application you use is blocked. Please insert a valid license code to continue use.", prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
                // Cancel in the message box lets the dialog close with Cancel; OK keeps the dialog
                // open so the user can enter a key.
                if (res == DialogResult.Cancel)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else
                {
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                // When the key is still valid or unlimited, no branch below runs and the dialog
                // closes with the button's Cancel result.
                lu.Load(sLicenseKey);
                if (lu.ExpiredDate != LicenseUtility.UnlimitedTime && lu.ExpiredDate < DateTime.Now)
                {
                    DialogResult res;
                    if (bHeb == true)
                    {
                        res = MessageBox.Show("לקוח יקר, התוכנה נחסמה לשימוש, יש להקליד קוד רישיון חוקי על מנת להשתמש בתוכנה", prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                    }
                    else
                    {
                        res = MessageBox.Show("Dear customer, the application you use is blocked. Please insert a valid license code to continue use.", prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                    if (res == DialogResult.Cancel)
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                    else
                    {
                        DialogResult = DialogResult.None;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the typed key, stores it, clears the preview flag and the warning counters,
        /// refreshes the description and closes with OK. Every failure keeps the dialog open.
        /// </summary>
        private void btnLicense_Click_1(object sender, EventArgs e)
        {
            LicenseUtility lu = new LicenseUtility();
            string sLicenseKey = txtNewCode.Text;
            if (sLicenseKey.Length == 0)
            {
                MessageBox.Show("Missing License Key");
                txtNewCode.Focus();
                return;
            }
            // Any zero result, including a key that does not load at all, is reported as expired.
            int iDevices = SaveNewLicenseKey(sLicenseKey);
            if (iDevices == 0)
            {
                MessageBox.Show("License expired!");
                return;
            }

            // Clearing preview is needed, since GetLicenseMessage and btnCancel_Click treat
            // preview "1" as no license even when a key is stored.
            SetPreview("0");
            txtOrigCode.Text = sLicenseKey;

            Configure ConfigForm = new Configure(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + prodName + ".ini");
            // Both counters live in the product ini beside the assembly, not in license.ini, and
            // are reset to 0 only after a key is accepted.
            ConfigForm._Warning14days = 0;
            ConfigForm._Warning30days = 0;

            // Re-reads license.ini, which now holds the new key, so the description matches the
            // stored state before the dialog closes.
            lblDescription.Text = GetLicenseMessage();
            MessageBox.Show("License successfully entered! Please restart " + prodName);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Passes the key already stored in license.ini, not the text in txtNewCode, to frmDetails
        /// and mirrors the current language direction onto it.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            string sLicenseKey = GetCurrentLicenseKey();
            frmDetails fr = new frmDetails();
            fr.sLicenseKey = sLicenseKey;
            if (bHeb==true)
            {
                fr.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                fr.RightToLeft = RightToLeft.No;
            }

            // Shown modally with this form as owner, so the license dialog stays blocked until
            // frmDetails closes.
            fr.ShowDialog(this);
        }

        /// <summary>
        /// Runs after the window handle exists and the form is visible; together with TopMost it
        /// pushes the dialog in front of other windows.
        /// </summary>
        private void frmLicense_Shown(object sender, EventArgs e)
        {
            SetForegroundWindow(this.Handle);
        }
    }
}
