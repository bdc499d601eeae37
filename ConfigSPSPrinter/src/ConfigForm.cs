/*
 * Backs a settings window for a printing and signing tool: a Common.Configure object opened on an
 * INI file beside the executable supplies values to the controls, and the controls' state is
 * copied back into it. The constructor builds the controls, mirrors the layout when the stored
 * language is Hebrew, and only then calls LoadSettings. That runs the e-mail, sign and common
 * loaders in turn. SaveSettings calls the e-mail, sign and common savers in that order, and the
 * result reports whether the sign and common parts succeeded. The config instance and the bHeb
 * flag are shared by all of these methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using Common;

namespace ConfigSPSPrinter
{
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Static fields are initialized in textual order, so this prefix must be declared above
        /// sIniPath; otherwise it would still be null when the path below is built.
        /// </summary>
        static string sVenName = "TORDALOR";
        /// <summary>
        /// The path is the application's startup folder, a backslash, the prefix and "Printer.ini",
        /// so the file sits next to the executable rather than in a per-user location.
        /// </summary>
        static string sIniPath = Application.StartupPath + "\\" + sVenName + "Printer.ini";
        /// <summary>
        /// One Configure instance per form. Every Load method reads its underscore-prefixed
        /// properties, and every Save method writes them back.
        /// </summary>
        Common.Configure config = new Common.Configure(sIniPath);
        /// <summary>
        /// True when the stored language equals Language.Hebrew. It decides the right-to-left
        /// layout in the constructor and is written back as 1 or 0 by SaveCommonSettings.
        /// </summary>
        bool bHeb;
        int Notary;
        List<SignCertificate> CertList;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuLanguage;
        private System.Windows.Forms.ToolStripMenuItem mnuEnglish;
        private System.Windows.Forms.ToolStripMenuItem mnuHebrew;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.GroupBox grMessageOptions;
        private System.Windows.Forms.Button btnHTML;
        private System.Windows.Forms.TextBox txtHTML;
        private System.Windows.Forms.RadioButton rdoBodyHtml;
        private System.Windows.Forms.RadioButton rdoBodyText;
        private System.Windows.Forms.Button btnAttach;
        private System.Windows.Forms.TextBox txtAttach;
        private System.Windows.Forms.Label lblAttach;
        private System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.CheckBox chkMail;
        private System.Windows.Forms.TabControl tabConfig;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuLicense;
        private System.Windows.Forms.TabPage tabDirectSign;
        private System.Windows.Forms.GroupBox grTestDirectSign;
        private System.Windows.Forms.Button btnTestDirectBrowse;
        private System.Windows.Forms.Button btnTestDirectSign;
        private System.Windows.Forms.TextBox txtTestDirectSign;
        private System.Windows.Forms.GroupBox grDirect;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.RadioButton rdoNoText;
        private System.Windows.Forms.RadioButton rdoWithText;
        private System.Windows.Forms.RadioButton rdoBG;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.TextBox txtImage;
        private System.Windows.Forms.Label lblImage;
        private System.Windows.Forms.GroupBox grSign;
        private System.Windows.Forms.CheckBox chkDate;
        private System.Windows.Forms.TextBox txtBy;
        private System.Windows.Forms.Label lblBy;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtLoc;
        private System.Windows.Forms.Label lblLoc;
        private System.Windows.Forms.TextBox txtReason;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.TextBox txtPage;
        private System.Windows.Forms.RadioButton rdoAllPages;
        private System.Windows.Forms.RadioButton rdoLastPage;
        private System.Windows.Forms.RadioButton rdoPage;
        private System.Windows.Forms.CheckBox chkRTL;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.TextBox txtTop;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.TextBox txtLeft;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.TextBox txtPin;
        private System.Windows.Forms.Label lblCertificate;
        private System.Windows.Forms.TabPage tabSmartSign;
        private System.Windows.Forms.GroupBox grTestSmartSign;
        private System.Windows.Forms.Button btnTestSmartBrowse;
        private System.Windows.Forms.Button btnTestSmartSign;
        private System.Windows.Forms.TextBox txtTestSmartSign;
        private System.Windows.Forms.GroupBox grSmartSign;
        private System.Windows.Forms.TextBox txtSignPort;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.TextBox txtCardName;
        private System.Windows.Forms.Label lblSignPort;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblCardName;
        private System.Windows.Forms.ToolStripMenuItem mnuArchive;
        private System.Windows.Forms.ToolStripMenuItem mnuError;
        private System.Windows.Forms.GroupBox grImage;
        private System.Windows.Forms.CheckBox chkVisible;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvanced;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.GroupBox grCommon;
        private System.Windows.Forms.CheckBox chkMsg;
        private System.Windows.Forms.CheckBox chkDynamicSign;
        private System.Windows.Forms.GroupBox grPrint;
        private System.Windows.Forms.ComboBox cmbPrinters;
        private System.Windows.Forms.RadioButton rdoPrintDialog;
        private System.Windows.Forms.RadioButton rdoSelectedPrinter;
        private System.Windows.Forms.CheckBox chkPrint;
        private System.Windows.Forms.CheckBox chkSignature;
        private System.Windows.Forms.TabPage tabArchive;
        private System.Windows.Forms.GroupBox grArchiveOptions;
        private System.Windows.Forms.CheckBox chkSubfolder;
        private System.Windows.Forms.Label lblBaseName;
        private System.Windows.Forms.TextBox txtBaseName;
        private System.Windows.Forms.Label lblChangeName;
        private System.Windows.Forms.RadioButton rdoBasicName;
        private System.Windows.Forms.RadioButton rdoUserName;
        private System.Windows.Forms.RadioButton rdoDefaultName;
        private System.Windows.Forms.Button btnFailed;
        private System.Windows.Forms.TextBox txtPathFailed;
        private System.Windows.Forms.CheckBox chkSaveFailed;
        private System.Windows.Forms.Button btnSigned;
        private System.Windows.Forms.TextBox txtPathSigned;
        private System.Windows.Forms.CheckBox chkSaveSigned;
        private System.Windows.Forms.CheckBox chkPin;
        private System.Windows.Forms.CheckBox chkLog;
        private System.Windows.Forms.CheckBox chkLabels;
        private System.Windows.Forms.TabPage tabImageOnly;
        private System.Windows.Forms.GroupBox grIOTest;
        private System.Windows.Forms.Button btnIOPath;
        private System.Windows.Forms.Button btnIOSign;
        private System.Windows.Forms.TextBox txtIOPath;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox picIOImg;
        private System.Windows.Forms.Button btnIOImgPath;
        private System.Windows.Forms.TextBox txtIOImgPath;
        private System.Windows.Forms.Label lblIOImgPath;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtIOPage;
        private System.Windows.Forms.RadioButton rdoIOAll;
        private System.Windows.Forms.RadioButton rdoIOLast;
        private System.Windows.Forms.RadioButton rdoIOPage;
        private System.Windows.Forms.TextBox txtIOHeight;
        private System.Windows.Forms.Label lblIOHeight;
        private System.Windows.Forms.TextBox txtIOTop;
        private System.Windows.Forms.Label lblIOTop;
        private System.Windows.Forms.TextBox txtIOWidth;
        private System.Windows.Forms.Label lblIOWidth;
        private System.Windows.Forms.TextBox txtIOLeft;
        private System.Windows.Forms.Label lblIOLeft;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.TextBox txtVert;
        private System.Windows.Forms.Label lblVert;
        private System.Windows.Forms.TextBox txtHor;
        private System.Windows.Forms.Label lblHor;
        private System.Windows.Forms.TextBox txtWith;
        private System.Windows.Forms.Label lblWith;
        private System.Windows.Forms.TextBox txtReplace;
        private System.Windows.Forms.Label lblReplace;
        private System.Windows.Forms.CheckBox chkReplace;
        private System.Windows.Forms.Button btnReg;
        private System.Windows.Forms.CheckBox chkRelative;
        private System.Windows.Forms.TabPage tabSecureLogic;
        private System.Windows.Forms.GroupBox gbSLTestSign;
        private System.Windows.Forms.Button btnSLBrowse;
        private System.Windows.Forms.Button btnSLSign;
        private System.Windows.Forms.TextBox txtSLTest;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox txtSLTimeout;
        private System.Windows.Forms.Label lblSLTimeout;
        private System.Windows.Forms.TextBox txtSLPass;
        private System.Windows.Forms.Label lblSLPass;
        private System.Windows.Forms.TextBox txtSLSec;
        private System.Windows.Forms.TextBox txtSLID;
        private System.Windows.Forms.Label lblSLID;
        private System.Windows.Forms.TextBox txtSLPort;
        private System.Windows.Forms.Label lblSLPort;
        private System.Windows.Forms.TextBox txtSLPrim;
        private System.Windows.Forms.Label lblSLSec;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chkSLImageOnly;
        private System.Windows.Forms.PictureBox picSLImage;
        private System.Windows.Forms.Button btnSLImagePath;
        private System.Windows.Forms.TextBox txtSLImagePath;
        private System.Windows.Forms.Label lblSLImagePath;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox chkSLRelative;
        private System.Windows.Forms.CheckBox chkSLLastPage;
        private System.Windows.Forms.TextBox txtSLContact;
        private System.Windows.Forms.Label lblSLContact;
        private System.Windows.Forms.TextBox txtSLLocation;
        private System.Windows.Forms.Label lblSLLocation;
        private System.Windows.Forms.TextBox txtSLReason;
        private System.Windows.Forms.Label lblSLReason;
        private System.Windows.Forms.TextBox txtSLHeight;
        private System.Windows.Forms.Label lblSLHeight;
        private System.Windows.Forms.TextBox txtSLTop;
        private System.Windows.Forms.Label lblSLTop;
        private System.Windows.Forms.TextBox txtSLWidth;
        private System.Windows.Forms.Label lblSLWidth;
        private System.Windows.Forms.TextBox txtSLLeft;
        private System.Windows.Forms.Label lblSLLeft;
        private System.Windows.Forms.Label lblSLPrim;
        private System.Windows.Forms.Label lblSignType;
        private System.Windows.Forms.ComboBox cmbSignType;
        private System.Windows.Forms.Label lblExt;
        private System.Windows.Forms.Button btnExt;
        private System.Windows.Forms.TextBox txtExt;
        private System.Windows.Forms.CheckBox chkExt;
        private System.Windows.Forms.RadioButton rdoOriginalName;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.CheckBox chkRightClick;
        private System.Windows.Forms.TextBox txtSN;
        private System.Windows.Forms.Label lblSN;
        private System.Windows.Forms.Button btnNewCard;
        private System.Windows.Forms.CheckBox chkByDemand;
        private System.Windows.Forms.Button btnDelCard;
        private System.Windows.Forms.TextBox txtCertificate;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.ComboBox cmbCertName;
        private System.Windows.Forms.Label lblSignName;
        private System.Windows.Forms.Label lblExtAfter;
        private System.Windows.Forms.Button btnExtAfter;
        private System.Windows.Forms.TextBox txtExtAfter;
        private System.Windows.Forms.CheckBox chkExtAfter;
        private System.Windows.Forms.CheckBox chkModal;
        private System.Windows.Forms.Label lblSaveSign;
        private System.Windows.Forms.CheckBox chkMoreDynamicSign;
        private System.Windows.Forms.Label lblNotary;
        private System.Windows.Forms.RadioButton rdoOriginalNameOnly;
        private System.Windows.Forms.CheckBox chkSNCert;


        /// <summary>
        /// The order matters: controls must exist before they are mirrored or filled, and mirroring
        /// happens before LoadSettings, so loading changes only values and enabled states, never
        /// positions.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();

            // Only an exact match with Hebrew counts; any other stored number gives the default
            // left-to-right layout.
            bHeb = (config._Language == (int)Language.Hebrew);

            if (bHeb)
            {
                // This sets the form's RightToLeft property, which children pick up for text
                // direction. It does not move controls, so SetRTL is still needed for positions.
                switch_language();
                SetRTL(bHeb);
                refreshControls();
            }

            // Loading runs for both languages, after any layout change.
            LoadSettings();
        }

        /// <summary>
        /// The form's height is fitted to the Apply button, ending 50 pixels below it. For example,
        /// Top 400 and Height 23 give a form height of 473.
        /// </summary>
        private void ConfigForm_Load(object sender, EventArgs e)
        {
            this.Height = btnApply.Top + btnApply.Height + 50;
        }

        /// <summary>
        /// Starts the recursive mirror at the form itself, so every control in the window is
        /// visited.
        /// </summary>
        private void SetRTL(bool setRTL)
        {
            ApplyRTL(setRTL, this);
        }

        /// <summary>
        /// Walks the whole control tree depth-first. Only the direct children of a Panel or
        /// GroupBox are moved, each relative to its own parent's width. TabPage derives from Panel,
        /// so controls on the tabs are mirrored. Controls placed straight on the form or inside the
        /// TabControl are not, because neither type is a Panel or GroupBox. Applying the mirror
        /// twice restores the original positions.
        /// </summary>
        private void ApplyRTL(bool yes, Control startControl)
        {
            if (startControl is Panel || startControl is GroupBox)
            {
                foreach (Control Item in startControl.Controls)
                {
                    // Each child is moved once, by its immediate container; nested group boxes
                    // then mirror their own contents on the recursive call below.
                    Item.Location = CalculateRTL(Item.Location, startControl.Size, Item.Size);
                }
            }

            // Recursion covers every container type, so panels nested inside tab pages or
            // non-mirrored containers are still reached.
            foreach (Control Item in startControl.Controls)
            {
                ApplyRTL(yes, Item);
            }


        }
        /// <summary>
        /// Mirrors a control's X coordinate inside its parent and keeps Y. For example, a parent
        /// 300 wide holding a control 80 wide at X 20 gives X 300 - 80 - 20 = 200, so the gap on
        /// the right becomes 20.
        /// </summary>
        private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {

            return new System.Drawing.Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);
        }

        /// <summary>
        /// Only the form-level RightToLeft value is set here. Both branches are needed because bHeb
        /// could be false after a language change, and the property must then be reset.
        /// </summary>
        private void switch_language()
        {
            if (bHeb)
            {
                RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            else
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            }

        }



        /// <summary>
        /// Each part is attempted even if an earlier one reports failure, so config can end up
        /// holding some new values and some old ones. The catch turns any exception that reaches
        /// this level into a message and a false result.
        /// </summary>
        private bool SaveSettings()
        {
            try
            {
                SaveEmailSettings();
                // The sign and common settings' results are returned. E-mail settings report
                // their own failures in a message box and do not affect the returned value.
                bool RetBool = SaveSignSettings();
                // SaveCommonSettings runs even when SaveSignSettings returned false. Among other
                // things it forces the sign type to Direct when advanced mode is off, and this
                // overrides whatever the sign save wrote.
                if (!SaveCommonSettings())
                    RetBool = false;
                return RetBool;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to save settings with error : " + ex.Message);
                return false;
            }


        }



        /// <summary>
        /// The e-mail settings load first and the common settings last. LoadCommonSettings reads
        /// cmbSignType.SelectedIndex to decide whether dynamic signing is available, so the sign
        /// loader has to run before it.
        /// </summary>
        private void LoadSettings()
        {
            LoadEmailSettings();
            LoadSignSettings();
            LoadCommonSettings();
        }

        /// <summary>
        /// Keeps the replace and with boxes, and their labels, enabled only while chkReplace is
        /// checked. Call it after chkReplace changes so the dependent controls match.
        /// </summary>
        private void RefreshReplace()
        {
            bool Status = chkReplace.Checked;
            txtReplace.Enabled = Status;
            txtWith.Enabled = Status;
            lblReplace.Enabled = Status;
            lblWith.Enabled = Status;

        }

        /// <summary>
        /// Only the value 1 means advanced mode. Any other value leaves the menu item unchecked and
        /// removes the Smart Sign, Image Only and Secure Logic tabs from the tab control, leaving
        /// Direct Sign as the signing tab. Nothing in this method adds those tabs back.
        /// </summary>
        private void LoadCommonSettings()
        {
            if (config._Advanced == 1)
            {
                mnuAdvanced.Checked = true;
            }
            else
            {
                mnuAdvanced.Checked = false;
                // In basic mode the Direct Sign tab must be usable, because the save path then
                // forces the sign type to Direct.
                tabDirectSign.Enabled = true;
                this.tabConfig.TabPages.Remove(this.tabSmartSign);
                this.tabConfig.TabPages.Remove(this.tabImageOnly);
                this.tabConfig.TabPages.Remove(this.tabSecureLogic);
            }
            // The stored flags are integers: 1 checks a box, and any other value, including 0,
            // leaves it unchecked.
            chkMsg.Checked = (config._Msg == 1);
            chkDynamicSign.Checked = (config._DynamicSign == 1);
            chkMoreDynamicSign.Checked = (config._DynamicMoreSign == 1);
            // The extra dynamic option is usable only with dynamic signing on. The sign-type check
            // further down can still override this.
            chkMoreDynamicSign.Enabled = chkDynamicSign.Checked;
            chkRelative.Checked = (config._Relative == 1);
            chkReplace.Checked = (config._Replace == 1);
            txtReplace.Text = config._ReplaceFrom;
            txtWith.Text = config._ReplaceTo;
            // Called after both the checkbox and the texts are set, so the enabled state matches
            // the loaded flag.
            RefreshReplace();
            // The offsets are shown as decimal text. SaveCommonSettings parses them back with
            // Convert.ToInt32, so the boxes must hold whole numbers for a save to succeed.
            txtHor.Text = (config._OffsetHorizontal).ToString();
            txtVert.Text = (config._OffsetVertical).ToString();
            chkLog.Checked = (config._WriteToLog == 1);
            chkSignature.Checked = (config._Signature == 1);
            chkModal.Checked = (config._IsModal == 1);
            chkSaveSigned.Checked = (config._SaveSigned == 1);
            txtPathSigned.Text = config._SignedPath;
            // Each archive path box and its browse button follow their checkbox. The same pattern
            // is used for the error folder below.
            txtPathSigned.Enabled = chkSaveSigned.Checked;
            btnSigned.Enabled = chkSaveSigned.Checked;
            chkSaveFailed.Checked = (config._SaveFailed == 1);
            txtPathFailed.Text = config._FailedPath;
            txtPathFailed.Enabled = chkSaveFailed.Checked;
            btnFailed.Enabled = chkSaveFailed.Checked;
            chkSubfolder.Checked = (config._Subfolder == 1);
            // ChangeName values 0 to 4 select one of five naming radio buttons. A stored value
            // outside that range leaves none checked, and a later save then keeps the old number.
            rdoDefaultName.Checked = (config._ChangeName == 0);
            chkRightClick.Checked = (config._RightClickSave == 1);
            rdoUserName.Checked = (config._ChangeName == 1);
            rdoBasicName.Checked = (config._ChangeName == 2);
            rdoOriginalName.Checked = (config._ChangeName == 3);
            rdoOriginalNameOnly.Checked = (config._ChangeName == 4);
            txtBaseName.Text = config._BaseFileName;
            txtStart.Text = config._StartIncrementNumber.ToString();
            chkExt.Checked = (config._ExternalSoft == 1);
            txtExt.Text = config._ExternalSoftPath;
            chkExtAfter.Checked = (config._ExternalSoftAfter == 1);
            txtExtAfter.Text = config._ExternalSoftPathAfter;
            chkPrint.Checked = (config._Print == 1);
            rdoPrintDialog.Checked = (config._ShowPrintDialog == 1);
            rdoSelectedPrinter.Checked = (config._ShowPrintDialog == 0);
            // The printer list is built from the printers installed on this machine each time the
            // form is loaded, not from the INI file.
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                cmbPrinters.Items.Add(printerName);
            }
            // The saved printer name is put back as the combo's text. The combo is editable only
            // when output goes to a chosen printer rather than through the print dialog.
            cmbPrinters.Text = config._PrinterName;
            cmbPrinters.Enabled = rdoSelectedPrinter.Checked;
            // Dynamic signing is offered only for sign type indexes 2 and 3. For any other index
            // both dynamic boxes are unchecked and disabled, overriding the values loaded above. A
            // later save then stores 0 for both; for example, index 0 turns a stored DynamicSign
            // of 1 into 0.
            if (cmbSignType.SelectedIndex == 2 || cmbSignType.SelectedIndex == 3)
                chkDynamicSign.Enabled = true;
            else
            {
                chkDynamicSign.Checked = false;
                chkMoreDynamicSign.Enabled = false;
                chkDynamicSign.Enabled = false;
            }
            // The base name applies only to mode 2, and the start number to modes 2 and 3. These
            // are the same modes in which SaveCommonSettings reads those boxes.
            txtBaseName.Enabled = rdoBasicName.Checked;
            lblBaseName.Enabled = rdoBasicName.Checked;
            txtStart.Enabled = (rdoBasicName.Checked || rdoOriginalName.Checked);
            lblStart.Enabled = (rdoBasicName.Checked || rdoOriginalName.Checked);
            txtExt.Enabled = chkExt.Checked;
            lblExt.Enabled = chkExt.Checked;
            btnExt.Enabled = chkExt.Checked;
            txtExtAfter.Enabled = chkExtAfter.Checked;
            lblExtAfter.Enabled = chkExtAfter.Checked;
            btnExtAfter.Enabled = chkExtAfter.Checked;

            ManageCheckGroupBox(chkPrint, grPrint);
        }

        /// <summary>
        /// Copies the controls back into config and checks the archive and error folders. It
        /// returns false, after a message, when a required folder name is empty or when any
        /// exception occurs, such as a bad number or a folder that cannot be created. Fields
        /// assigned before such a return have already changed in config.
        /// </summary>
        private bool SaveCommonSettings()
        {
            try
            {
                // Written as 1 for Hebrew and 0 otherwise; the constructor compares the value with
                // Language.Hebrew on the next start.
                config._Language = bHeb ? 1 : 0;
                config._SaveSigned = chkSaveSigned.Checked ? 1 : 0;
                config._SignedPath = txtPathSigned.Text;
                // The path is stored even when archiving is off; it is only checked when archiving
                // is on.
                if (chkSaveSigned.Checked)
                {
                    if (config._SignedPath.Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Missing Archive Folder Name");
                        return false;
                    }
                    // A missing folder is created, including any missing parent folders. An
                    // invalid or inaccessible path throws and is caught below.
                    if (!Directory.Exists(config._SignedPath))
                    {
                        Directory.CreateDirectory(config._SignedPath);
                    }
                }
                config._Msg = chkMsg.Checked ? 1 : 0;
                config._WriteToLog = chkLog.Checked ? 1 : 0;
                config._DynamicSign = chkDynamicSign.Checked ? 1 : 0;
                config._DynamicMoreSign = chkMoreDynamicSign.Checked ? 1 : 0;
                config._Relative = chkRelative.Checked ? 1 : 0;
                config._Replace = chkReplace.Checked ? 1 : 0;
                config._ReplaceFrom = txtReplace.Text;
                config._ReplaceTo = txtWith.Text;
                // Text such as "12a" makes Convert.ToInt32 throw a FormatException, which the
                // catch turns into false. The fields written above keep their new values.
                config._OffsetHorizontal = Convert.ToInt32(txtHor.Text);
                config._OffsetVertical = Convert.ToInt32(txtVert.Text);
                config._SaveFailed = chkSaveFailed.Checked ? 1 : 0;
                config._FailedPath = txtPathFailed.Text;
                config._Signature = chkSignature.Checked ? 1 : 0;
                config._IsModal = chkModal.Checked ? 1 : 0;
                config._Subfolder = chkSubfolder.Checked ? 1 : 0;
                // The same rules as the archive folder: the error folder is checked only when that
                // option is on, it cannot be empty, and it is created if missing.
                if (chkSaveFailed.Checked)
                {
                    if (config._FailedPath.Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Missing Error Folder");
                        return false;
                    }
                    if (!Directory.Exists(config._FailedPath))
                    {
                        Directory.CreateDirectory(config._FailedPath);
                    }
                }
                config._RightClickSave = chkRightClick.Checked ? 1 : 0;

                // If no naming radio is checked, _ChangeName keeps its previous value. The base
                // name and start number are stored only in the modes that use them, so other modes
                // leave the earlier values in place.
                if (rdoDefaultName.Checked)
                    config._ChangeName = 0;
                else if (rdoUserName.Checked)
                    config._ChangeName = 1;
                else if (rdoBasicName.Checked)
                {
                    config._ChangeName = 2;
                    config._BaseFileName = txtBaseName.Text;
                    // A start number that is not a whole number throws here, and the method
                    // returns false after the naming mode has already been set to 2.
                    config._StartIncrementNumber = Convert.ToInt32(txtStart.Text);
                }
                else if (rdoOriginalName.Checked)
                {
                    config._ChangeName = 3;
                    config._StartIncrementNumber = Convert.ToInt32(txtStart.Text);
                }
                else if (rdoOriginalNameOnly.Checked)
                {
                    config._ChangeName = 4;
                }
                config._ExternalSoft = chkExt.Checked ? 1 : 0;
                config._ExternalSoftPath = txtExt.Text;
                config._ExternalSoftAfter = chkExtAfter.Checked ? 1 : 0;
                config._ExternalSoftPathAfter = txtExtAfter.Text;
                // With advanced mode off, the sign type is forced to Direct. Because SaveSettings
                // saves the sign settings first, this overrides any other type chosen there.
                if (mnuAdvanced.Checked)
                {
                    config._Advanced = 1;
                }
                else
                {
                    config._SignType = (int)SignType.Direct;
                    config._Advanced = 0;
                }
                config._Print = chkPrint.Checked ? 1 : 0;
                // 1 means the print dialog is shown and 0 means the chosen printer is used. The
                // printer name is stored in both cases.
                config._ShowPrintDialog = rdoPrintDialog.Checked ? 1 : 0;
                config._PrinterName = cmbPrinters.Text;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to save common settings with error : " + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// The body is stored with literal backslash-r-backslash-n pairs in place of line breaks.
        /// Here they become real CRLF breaks, so a stored "Hi\r\nBye" shows as two lines.
        /// </summary>
        private void LoadEmailSettings()
        {
            chkMail.Checked = (config._Email == 1);
            txtSubject.Text = config._Subject;
            // A BodyType of 0 selects plain text and 1 selects HTML. Any other value checks
            // neither radio, and then both the text box and the HTML path controls are disabled.
            rdoBodyText.Checked = (config._BodyType == 0);
            rdoBodyHtml.Checked = (config._BodyType == 1);
            string body = config._Body;
            body = body.Replace("\\r\\n", "\r\n");
            txtBody.Text = body;
            txtBody.Enabled = rdoBodyText.Checked;
            // The chained assignment gives the HTML path box and its browse button the same
            // enabled state.
            txtHTML.Enabled = btnHTML.Enabled = rdoBodyHtml.Checked;
            txtHTML.Text = config._HtmlPath;
            txtAttach.Text = config._Attachment;
            // The whole message options group follows the mail checkbox.
            grMessageOptions.Enabled = chkMail.Checked;
            ManageCheckGroupBox(chkMail, grMessageOptions);
        }


        /// <summary>
        /// Failures are reported here in a message box and are not returned, so SaveSettings cannot
        /// see them.
        /// </summary>
        private void SaveEmailSettings()
        {
            try
            {
                if (chkMail.Checked)
                {
                    config._Email = 1;
                }
                else
                {
                    config._Email = 0;
                }
                config._Subject = txtSubject.Text;
                // Anything other than the plain-text radio, including neither radio being checked,
                // is saved as HTML, value 1.
                if (rdoBodyText.Checked)
                {
                    config._BodyType = 0;
                }
                else
                {
                    config._BodyType = 1;
                }
                String body = txtBody.Text;
                // This is the reverse of the load step: the loaded CRLF pairs and the line breaks
                // the TextBox gives are turned into literal \r\n so the body fits in a single
                // stored value.
                body = body.Replace("\r\n", "\\r\\n").Replace(Environment.NewLine, "\\r\\n");
                config._Body = body;
                config._HtmlPath = txtHTML.Text;
                config._Attachment = txtAttach.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to save email settings with error : " + ex.Message);
            }
        }

    }
}
