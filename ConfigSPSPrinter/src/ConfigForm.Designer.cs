namespace ConfigSPSPrinter
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Class ConfigForm
    /// </summary>
    public partial class ConfigForm : Form
    {
        #region Initializations...

        #region InitializeComponent

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHebrew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuError = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArchive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.lblSignType = new System.Windows.Forms.Label();
            this.cmbSignType = new System.Windows.Forms.ComboBox();
            this.btnReg = new System.Windows.Forms.Button();
            this.chkLog = new System.Windows.Forms.CheckBox();
            this.grPrint = new System.Windows.Forms.GroupBox();
            this.chkPrint = new System.Windows.Forms.CheckBox();
            this.cmbPrinters = new System.Windows.Forms.ComboBox();
            this.rdoPrintDialog = new System.Windows.Forms.RadioButton();
            this.rdoSelectedPrinter = new System.Windows.Forms.RadioButton();
            this.grCommon = new System.Windows.Forms.GroupBox();
            this.chkMoreDynamicSign = new System.Windows.Forms.CheckBox();
            this.chkRelative = new System.Windows.Forms.CheckBox();
            this.lblOffset = new System.Windows.Forms.Label();
            this.txtVert = new System.Windows.Forms.TextBox();
            this.lblVert = new System.Windows.Forms.Label();
            this.txtHor = new System.Windows.Forms.TextBox();
            this.lblHor = new System.Windows.Forms.Label();
            this.txtWith = new System.Windows.Forms.TextBox();
            this.lblWith = new System.Windows.Forms.Label();
            this.txtReplace = new System.Windows.Forms.TextBox();
            this.lblReplace = new System.Windows.Forms.Label();
            this.chkReplace = new System.Windows.Forms.CheckBox();
            this.chkDynamicSign = new System.Windows.Forms.CheckBox();
            this.chkMsg = new System.Windows.Forms.CheckBox();
            this.grMessageOptions = new System.Windows.Forms.GroupBox();
            this.chkModal = new System.Windows.Forms.CheckBox();
            this.chkSignature = new System.Windows.Forms.CheckBox();
            this.btnHTML = new System.Windows.Forms.Button();
            this.txtHTML = new System.Windows.Forms.TextBox();
            this.rdoBodyHtml = new System.Windows.Forms.RadioButton();
            this.rdoBodyText = new System.Windows.Forms.RadioButton();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.btnAttach = new System.Windows.Forms.Button();
            this.txtAttach = new System.Windows.Forms.TextBox();
            this.lblAttach = new System.Windows.Forms.Label();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.tabConfig = new System.Windows.Forms.TabControl();
            this.tabArchive = new System.Windows.Forms.TabPage();
            this.grArchiveOptions = new System.Windows.Forms.GroupBox();
            this.rdoOriginalNameOnly = new System.Windows.Forms.RadioButton();
            this.lblExtAfter = new System.Windows.Forms.Label();
            this.btnExtAfter = new System.Windows.Forms.Button();
            this.txtExtAfter = new System.Windows.Forms.TextBox();
            this.chkExtAfter = new System.Windows.Forms.CheckBox();
            this.chkRightClick = new System.Windows.Forms.CheckBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.rdoOriginalName = new System.Windows.Forms.RadioButton();
            this.lblExt = new System.Windows.Forms.Label();
            this.btnExt = new System.Windows.Forms.Button();
            this.txtExt = new System.Windows.Forms.TextBox();
            this.chkExt = new System.Windows.Forms.CheckBox();
            this.chkSubfolder = new System.Windows.Forms.CheckBox();
            this.lblBaseName = new System.Windows.Forms.Label();
            this.txtBaseName = new System.Windows.Forms.TextBox();
            this.lblChangeName = new System.Windows.Forms.Label();
            this.rdoBasicName = new System.Windows.Forms.RadioButton();
            this.rdoUserName = new System.Windows.Forms.RadioButton();
            this.rdoDefaultName = new System.Windows.Forms.RadioButton();
            this.btnFailed = new System.Windows.Forms.Button();
            this.txtPathFailed = new System.Windows.Forms.TextBox();
            this.chkSaveFailed = new System.Windows.Forms.CheckBox();
            this.btnSigned = new System.Windows.Forms.Button();
            this.txtPathSigned = new System.Windows.Forms.TextBox();
            this.chkSaveSigned = new System.Windows.Forms.CheckBox();
            this.tabDirectSign = new System.Windows.Forms.TabPage();
            this.grTestDirectSign = new System.Windows.Forms.GroupBox();
            this.btnTestDirectBrowse = new System.Windows.Forms.Button();
            this.btnTestDirectSign = new System.Windows.Forms.Button();
            this.txtTestDirectSign = new System.Windows.Forms.TextBox();
            this.grDirect = new System.Windows.Forms.GroupBox();
            this.chkSNCert = new System.Windows.Forms.CheckBox();
            this.lblNotary = new System.Windows.Forms.Label();
            this.lblSaveSign = new System.Windows.Forms.Label();
            this.txtCertificate = new System.Windows.Forms.TextBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.cmbCertName = new System.Windows.Forms.ComboBox();
            this.lblSignName = new System.Windows.Forms.Label();
            this.btnDelCard = new System.Windows.Forms.Button();
            this.chkByDemand = new System.Windows.Forms.CheckBox();
            this.btnNewCard = new System.Windows.Forms.Button();
            this.lblSN = new System.Windows.Forms.Label();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.chkLabels = new System.Windows.Forms.CheckBox();
            this.txtSN = new System.Windows.Forms.TextBox();
            this.chkPin = new System.Windows.Forms.CheckBox();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.grImage = new System.Windows.Forms.GroupBox();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.rdoNoText = new System.Windows.Forms.RadioButton();
            this.rdoWithText = new System.Windows.Forms.RadioButton();
            this.rdoBG = new System.Windows.Forms.RadioButton();
            this.btnImage = new System.Windows.Forms.Button();
            this.txtImage = new System.Windows.Forms.TextBox();
            this.lblImage = new System.Windows.Forms.Label();
            this.grSign = new System.Windows.Forms.GroupBox();
            this.txtBy = new System.Windows.Forms.TextBox();
            this.lblBy = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtLoc = new System.Windows.Forms.TextBox();
            this.lblLoc = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.lblReason = new System.Windows.Forms.Label();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.rdoAllPages = new System.Windows.Forms.RadioButton();
            this.rdoLastPage = new System.Windows.Forms.RadioButton();
            this.rdoPage = new System.Windows.Forms.RadioButton();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.txtTop = new System.Windows.Forms.TextBox();
            this.lblTop = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.txtLeft = new System.Windows.Forms.TextBox();
            this.lblLeft = new System.Windows.Forms.Label();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.chkRTL = new System.Windows.Forms.CheckBox();
            this.tabSmartSign = new System.Windows.Forms.TabPage();
            this.grTestSmartSign = new System.Windows.Forms.GroupBox();
            this.btnTestSmartBrowse = new System.Windows.Forms.Button();
            this.btnTestSmartSign = new System.Windows.Forms.Button();
            this.txtTestSmartSign = new System.Windows.Forms.TextBox();
            this.grSmartSign = new System.Windows.Forms.GroupBox();
            this.txtSignPort = new System.Windows.Forms.TextBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.txtCardName = new System.Windows.Forms.TextBox();
            this.lblSignPort = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblCardName = new System.Windows.Forms.Label();
            this.tabImageOnly = new System.Windows.Forms.TabPage();
            this.grIOTest = new System.Windows.Forms.GroupBox();
            this.btnIOPath = new System.Windows.Forms.Button();
            this.btnIOSign = new System.Windows.Forms.Button();
            this.txtIOPath = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picIOImg = new System.Windows.Forms.PictureBox();
            this.btnIOImgPath = new System.Windows.Forms.Button();
            this.txtIOImgPath = new System.Windows.Forms.TextBox();
            this.lblIOImgPath = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtIOPage = new System.Windows.Forms.TextBox();
            this.rdoIOAll = new System.Windows.Forms.RadioButton();
            this.rdoIOLast = new System.Windows.Forms.RadioButton();
            this.rdoIOPage = new System.Windows.Forms.RadioButton();
            this.txtIOHeight = new System.Windows.Forms.TextBox();
            this.lblIOHeight = new System.Windows.Forms.Label();
            this.txtIOTop = new System.Windows.Forms.TextBox();
            this.lblIOTop = new System.Windows.Forms.Label();
            this.txtIOWidth = new System.Windows.Forms.TextBox();
            this.lblIOWidth = new System.Windows.Forms.Label();
            this.txtIOLeft = new System.Windows.Forms.TextBox();
            this.lblIOLeft = new System.Windows.Forms.Label();
            this.tabSecureLogic = new System.Windows.Forms.TabPage();
            this.gbSLTestSign = new System.Windows.Forms.GroupBox();
            this.btnSLBrowse = new System.Windows.Forms.Button();
            this.btnSLSign = new System.Windows.Forms.Button();
            this.txtSLTest = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtSLTimeout = new System.Windows.Forms.TextBox();
            this.lblSLTimeout = new System.Windows.Forms.Label();
            this.txtSLPass = new System.Windows.Forms.TextBox();
            this.lblSLPass = new System.Windows.Forms.Label();
            this.txtSLSec = new System.Windows.Forms.TextBox();
            this.txtSLID = new System.Windows.Forms.TextBox();
            this.lblSLID = new System.Windows.Forms.Label();
            this.lblSLPrim = new System.Windows.Forms.Label();
            this.txtSLPort = new System.Windows.Forms.TextBox();
            this.lblSLSec = new System.Windows.Forms.Label();
            this.lblSLPort = new System.Windows.Forms.Label();
            this.txtSLPrim = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkSLImageOnly = new System.Windows.Forms.CheckBox();
            this.picSLImage = new System.Windows.Forms.PictureBox();
            this.btnSLImagePath = new System.Windows.Forms.Button();
            this.txtSLImagePath = new System.Windows.Forms.TextBox();
            this.lblSLImagePath = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkSLRelative = new System.Windows.Forms.CheckBox();
            this.chkSLLastPage = new System.Windows.Forms.CheckBox();
            this.txtSLContact = new System.Windows.Forms.TextBox();
            this.lblSLContact = new System.Windows.Forms.Label();
            this.txtSLLocation = new System.Windows.Forms.TextBox();
            this.txtSLTop = new System.Windows.Forms.TextBox();
            this.lblSLTop = new System.Windows.Forms.Label();
            this.lblSLLocation = new System.Windows.Forms.Label();
            this.txtSLReason = new System.Windows.Forms.TextBox();
            this.lblSLReason = new System.Windows.Forms.Label();
            this.txtSLHeight = new System.Windows.Forms.TextBox();
            this.lblSLHeight = new System.Windows.Forms.Label();
            this.txtSLWidth = new System.Windows.Forms.TextBox();
            this.lblSLWidth = new System.Windows.Forms.Label();
            this.txtSLLeft = new System.Windows.Forms.TextBox();
            this.lblSLLeft = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grPrint.SuspendLayout();
            this.grCommon.SuspendLayout();
            this.grMessageOptions.SuspendLayout();
            this.tabConfig.SuspendLayout();
            this.tabArchive.SuspendLayout();
            this.grArchiveOptions.SuspendLayout();
            this.tabDirectSign.SuspendLayout();
            this.grTestDirectSign.SuspendLayout();
            this.grDirect.SuspendLayout();
            this.grImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.grSign.SuspendLayout();
            this.tabSmartSign.SuspendLayout();
            this.grTestSmartSign.SuspendLayout();
            this.grSmartSign.SuspendLayout();
            this.tabImageOnly.SuspendLayout();
            this.grIOTest.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIOImg)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tabSecureLogic.SuspendLayout();
            this.gbSLTestSign.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSLImage)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(729, 827);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 35);
            this.btnOK.TabIndex = 23;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(850, 827);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 35);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(971, 827);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(112, 35);
            this.btnApply.TabIndex = 22;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLanguage,
            this.mnuTools,
            this.mnuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1101, 33);
            this.menuStrip1.TabIndex = 13;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // mnuLanguage
            // 
            this.mnuLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEnglish,
            this.mnuHebrew});
            this.mnuLanguage.Name = "mnuLanguage";
            this.mnuLanguage.Size = new System.Drawing.Size(105, 29);
            this.mnuLanguage.Text = "Language";
            // 
            // mnuEnglish
            // 
            this.mnuEnglish.Name = "mnuEnglish";
            this.mnuEnglish.Size = new System.Drawing.Size(175, 34);
            this.mnuEnglish.Text = "English";
            this.mnuEnglish.Click += new System.EventHandler(this.mnuEnglish_Click);
            // 
            // mnuHebrew
            // 
            this.mnuHebrew.Name = "mnuHebrew";
            this.mnuHebrew.Size = new System.Drawing.Size(175, 34);
            this.mnuHebrew.Text = "Hebrew";
            this.mnuHebrew.Click += new System.EventHandler(this.mnuHebrew_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuError,
            this.mnuArchive,
            this.toolStripSeparator1,
            this.mnuAdvanced,
            this.toolStripSeparator2,
            this.mnuLicense});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(69, 29);
            this.mnuTools.Text = "Tools";
            // 
            // mnuError
            // 
            this.mnuError.Name = "mnuError";
            this.mnuError.Size = new System.Drawing.Size(276, 34);
            this.mnuError.Text = "Open Error Folder";
            this.mnuError.Click += new System.EventHandler(this.mnuError_Click);
            // 
            // mnuArchive
            // 
            this.mnuArchive.Name = "mnuArchive";
            this.mnuArchive.Size = new System.Drawing.Size(276, 34);
            this.mnuArchive.Text = "Open Archive Folder";
            this.mnuArchive.Click += new System.EventHandler(this.mnuArchive_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(273, 6);
            // 
            // mnuAdvanced
            // 
            this.mnuAdvanced.Checked = true;
            this.mnuAdvanced.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuAdvanced.Name = "mnuAdvanced";
            this.mnuAdvanced.Size = new System.Drawing.Size(276, 34);
            this.mnuAdvanced.Text = "Advanced settings";
            this.mnuAdvanced.CheckedChanged += new System.EventHandler(this.mnuAdvanced_CheckedChanged);
            this.mnuAdvanced.Click += new System.EventHandler(this.mnuAdvanced_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(273, 6);
            // 
            // mnuLicense
            // 
            this.mnuLicense.Name = "mnuLicense";
            this.mnuLicense.Size = new System.Drawing.Size(276, 34);
            this.mnuLicense.Text = "License";
            this.mnuLicense.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(65, 29);
            this.mnuHelp.Text = "Help";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(164, 34);
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.lblSignType);
            this.tabGeneral.Controls.Add(this.cmbSignType);
            this.tabGeneral.Controls.Add(this.btnReg);
            this.tabGeneral.Controls.Add(this.chkLog);
            this.tabGeneral.Controls.Add(this.grPrint);
            this.tabGeneral.Controls.Add(this.grCommon);
            this.tabGeneral.Controls.Add(this.grMessageOptions);
            this.tabGeneral.Location = new System.Drawing.Point(4, 29);
            this.tabGeneral.Margin = new System.Windows.Forms.Padding(15);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(15);
            this.tabGeneral.Size = new System.Drawing.Size(1057, 732);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General   ";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // lblSignType
            // 
            this.lblSignType.AutoSize = true;
            this.lblSignType.Location = new System.Drawing.Point(38, 615);
            this.lblSignType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSignType.Name = "lblSignType";
            this.lblSignType.Size = new System.Drawing.Size(93, 20);
            this.lblSignType.TabIndex = 39;
            this.lblSignType.Text = "Digital Sign:";
            // 
            // cmbSignType
            // 
            this.cmbSignType.FormattingEnabled = true;
            this.cmbSignType.Items.AddRange(new object[] {
            "None",
            "SmartSign",
            "DirectSign",
            "ImageOnly",
            "SecureLogic"});
            this.cmbSignType.Location = new System.Drawing.Point(153, 611);
            this.cmbSignType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbSignType.Name = "cmbSignType";
            this.cmbSignType.Size = new System.Drawing.Size(484, 28);
            this.cmbSignType.TabIndex = 4;
            this.cmbSignType.SelectedIndexChanged += new System.EventHandler(this.cmbSignType_SelectedIndexChanged);
            // 
            // btnReg
            // 
            this.btnReg.Location = new System.Drawing.Point(567, 672);
            this.btnReg.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(470, 35);
            this.btnReg.TabIndex = 38;
            this.btnReg.Text = "Reset right click menu options";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // chkLog
            // 
            this.chkLog.AutoSize = true;
            this.chkLog.Location = new System.Drawing.Point(14, 678);
            this.chkLog.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkLog.Name = "chkLog";
            this.chkLog.Size = new System.Drawing.Size(121, 24);
            this.chkLog.TabIndex = 37;
            this.chkLog.Text = "Write to Log";
            this.chkLog.UseVisualStyleBackColor = true;
            // 
            // grPrint
            // 
            this.grPrint.Controls.Add(this.chkPrint);
            this.grPrint.Controls.Add(this.cmbPrinters);
            this.grPrint.Controls.Add(this.rdoPrintDialog);
            this.grPrint.Controls.Add(this.rdoSelectedPrinter);
            this.grPrint.Location = new System.Drawing.Point(14, 522);
            this.grPrint.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grPrint.Name = "grPrint";
            this.grPrint.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grPrint.Size = new System.Drawing.Size(1023, 72);
            this.grPrint.TabIndex = 36;
            this.grPrint.TabStop = false;
            // 
            // chkPrint
            // 
            this.chkPrint.BackColor = System.Drawing.Color.Transparent;
            this.chkPrint.Location = new System.Drawing.Point(9, -8);
            this.chkPrint.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(148, 37);
            this.chkPrint.TabIndex = 37;
            this.chkPrint.Text = "Print Document";
            this.chkPrint.UseVisualStyleBackColor = false;
            this.chkPrint.CheckedChanged += new System.EventHandler(this.chkPrint_CheckedChanged);
            // 
            // cmbPrinters
            // 
            this.cmbPrinters.FormattingEnabled = true;
            this.cmbPrinters.Location = new System.Drawing.Point(554, 25);
            this.cmbPrinters.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbPrinters.Name = "cmbPrinters";
            this.cmbPrinters.Size = new System.Drawing.Size(436, 28);
            this.cmbPrinters.TabIndex = 6;
            // 
            // rdoPrintDialog
            // 
            this.rdoPrintDialog.Checked = true;
            this.rdoPrintDialog.Location = new System.Drawing.Point(26, 31);
            this.rdoPrintDialog.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoPrintDialog.Name = "rdoPrintDialog";
            this.rdoPrintDialog.Size = new System.Drawing.Size(228, 26);
            this.rdoPrintDialog.TabIndex = 2;
            this.rdoPrintDialog.TabStop = true;
            this.rdoPrintDialog.Text = "Show Print Dialog";
            this.rdoPrintDialog.UseVisualStyleBackColor = true;
            this.rdoPrintDialog.CheckedChanged += new System.EventHandler(this.rdoPrintDialog_CheckedChanged);
            // 
            // rdoSelectedPrinter
            // 
            this.rdoSelectedPrinter.Location = new System.Drawing.Point(280, 31);
            this.rdoSelectedPrinter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoSelectedPrinter.Name = "rdoSelectedPrinter";
            this.rdoSelectedPrinter.Size = new System.Drawing.Size(172, 26);
            this.rdoSelectedPrinter.TabIndex = 1;
            this.rdoSelectedPrinter.Text = "Selected Printer";
            this.rdoSelectedPrinter.UseVisualStyleBackColor = true;
            this.rdoSelectedPrinter.CheckedChanged += new System.EventHandler(this.rdoSelectedPrinter_CheckedChanged);
            // 
            // grCommon
            // 
            this.grCommon.Controls.Add(this.chkMoreDynamicSign);
            this.grCommon.Controls.Add(this.chkRelative);
            this.grCommon.Controls.Add(this.lblOffset);
            this.grCommon.Controls.Add(this.txtVert);
            this.grCommon.Controls.Add(this.lblVert);
            this.grCommon.Controls.Add(this.txtHor);
            this.grCommon.Controls.Add(this.lblHor);
            this.grCommon.Controls.Add(this.txtWith);
            this.grCommon.Controls.Add(this.lblWith);
            this.grCommon.Controls.Add(this.txtReplace);
            this.grCommon.Controls.Add(this.lblReplace);
            this.grCommon.Controls.Add(this.chkReplace);
            this.grCommon.Controls.Add(this.chkDynamicSign);
            this.grCommon.Controls.Add(this.chkMsg);
            this.grCommon.Location = new System.Drawing.Point(14, 292);
            this.grCommon.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grCommon.Name = "grCommon";
            this.grCommon.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grCommon.Size = new System.Drawing.Size(1020, 220);
            this.grCommon.TabIndex = 35;
            this.grCommon.TabStop = false;
            this.grCommon.Text = "Common Options";
            // 
            // chkMoreDynamicSign
            // 
            this.chkMoreDynamicSign.Location = new System.Drawing.Point(674, 15);
            this.chkMoreDynamicSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkMoreDynamicSign.Name = "chkMoreDynamicSign";
            this.chkMoreDynamicSign.Size = new System.Drawing.Size(304, 37);
            this.chkMoreDynamicSign.TabIndex = 13;
            this.chkMoreDynamicSign.Text = "More than one signature";
            this.chkMoreDynamicSign.UseVisualStyleBackColor = true;
            // 
            // chkRelative
            // 
            this.chkRelative.Location = new System.Drawing.Point(30, 177);
            this.chkRelative.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkRelative.Name = "chkRelative";
            this.chkRelative.Size = new System.Drawing.Size(540, 26);
            this.chkRelative.TabIndex = 12;
            this.chkRelative.Text = "The position and size of the signature relative to the size of an A4 page";
            this.chkRelative.UseVisualStyleBackColor = true;
            // 
            // lblOffset
            // 
            this.lblOffset.Location = new System.Drawing.Point(30, 98);
            this.lblOffset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(520, 20);
            this.lblOffset.TabIndex = 11;
            this.lblOffset.Text = "Offset of signature place according to signature number in command line";
            // 
            // txtVert
            // 
            this.txtVert.Location = new System.Drawing.Point(482, 129);
            this.txtVert.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtVert.Name = "txtVert";
            this.txtVert.Size = new System.Drawing.Size(148, 26);
            this.txtVert.TabIndex = 10;
            // 
            // lblVert
            // 
            this.lblVert.AutoSize = true;
            this.lblVert.Location = new System.Drawing.Point(398, 134);
            this.lblVert.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVert.Name = "lblVert";
            this.lblVert.Size = new System.Drawing.Size(66, 20);
            this.lblVert.TabIndex = 9;
            this.lblVert.Text = "Vertical:";
            // 
            // txtHor
            // 
            this.txtHor.Location = new System.Drawing.Point(142, 129);
            this.txtHor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtHor.Name = "txtHor";
            this.txtHor.Size = new System.Drawing.Size(148, 26);
            this.txtHor.TabIndex = 8;
            // 
            // lblHor
            // 
            this.lblHor.AutoSize = true;
            this.lblHor.Location = new System.Drawing.Point(58, 134);
            this.lblHor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHor.Name = "lblHor";
            this.lblHor.Size = new System.Drawing.Size(85, 20);
            this.lblHor.TabIndex = 7;
            this.lblHor.Text = "Horizontal:";
            // 
            // txtWith
            // 
            this.txtWith.Location = new System.Drawing.Point(830, 57);
            this.txtWith.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtWith.Name = "txtWith";
            this.txtWith.Size = new System.Drawing.Size(148, 26);
            this.txtWith.TabIndex = 6;
            // 
            // lblWith
            // 
            this.lblWith.AutoSize = true;
            this.lblWith.Location = new System.Drawing.Point(746, 62);
            this.lblWith.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWith.Name = "lblWith";
            this.lblWith.Size = new System.Drawing.Size(45, 20);
            this.lblWith.TabIndex = 5;
            this.lblWith.Text = "With:";
            // 
            // txtReplace
            // 
            this.txtReplace.Location = new System.Drawing.Point(574, 57);
            this.txtReplace.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(148, 26);
            this.txtReplace.TabIndex = 4;
            // 
            // lblReplace
            // 
            this.lblReplace.AutoSize = true;
            this.lblReplace.Location = new System.Drawing.Point(490, 62);
            this.lblReplace.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReplace.Name = "lblReplace";
            this.lblReplace.Size = new System.Drawing.Size(72, 20);
            this.lblReplace.TabIndex = 3;
            this.lblReplace.Text = "Replace:";
            // 
            // chkReplace
            // 
            this.chkReplace.Location = new System.Drawing.Point(30, 62);
            this.chkReplace.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Size = new System.Drawing.Size(387, 26);
            this.chkReplace.TabIndex = 2;
            this.chkReplace.Text = "Replace path of file to be signed in command line";
            this.chkReplace.UseVisualStyleBackColor = true;
            this.chkReplace.CheckedChanged += new System.EventHandler(this.chkReplace_CheckedChanged);
            // 
            // chkDynamicSign
            // 
            this.chkDynamicSign.Location = new System.Drawing.Point(342, 15);
            this.chkDynamicSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkDynamicSign.Name = "chkDynamicSign";
            this.chkDynamicSign.Size = new System.Drawing.Size(304, 37);
            this.chkDynamicSign.TabIndex = 1;
            this.chkDynamicSign.Text = "Dynamic position sign";
            this.chkDynamicSign.UseVisualStyleBackColor = true;
            this.chkDynamicSign.CheckedChanged += new System.EventHandler(this.chkDynamicSign_CheckedChanged);
            // 
            // chkMsg
            // 
            this.chkMsg.Location = new System.Drawing.Point(30, 15);
            this.chkMsg.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkMsg.Name = "chkMsg";
            this.chkMsg.Size = new System.Drawing.Size(304, 37);
            this.chkMsg.TabIndex = 0;
            this.chkMsg.Text = "Message after successfully sign";
            this.chkMsg.UseVisualStyleBackColor = true;
            // 
            // grMessageOptions
            // 
            this.grMessageOptions.Controls.Add(this.chkModal);
            this.grMessageOptions.Controls.Add(this.chkSignature);
            this.grMessageOptions.Controls.Add(this.btnHTML);
            this.grMessageOptions.Controls.Add(this.txtHTML);
            this.grMessageOptions.Controls.Add(this.rdoBodyHtml);
            this.grMessageOptions.Controls.Add(this.rdoBodyText);
            this.grMessageOptions.Controls.Add(this.chkMail);
            this.grMessageOptions.Controls.Add(this.btnAttach);
            this.grMessageOptions.Controls.Add(this.txtAttach);
            this.grMessageOptions.Controls.Add(this.lblAttach);
            this.grMessageOptions.Controls.Add(this.txtBody);
            this.grMessageOptions.Controls.Add(this.txtSubject);
            this.grMessageOptions.Controls.Add(this.lblSubject);
            this.grMessageOptions.Location = new System.Drawing.Point(16, 6);
            this.grMessageOptions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grMessageOptions.Name = "grMessageOptions";
            this.grMessageOptions.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grMessageOptions.Size = new System.Drawing.Size(1020, 277);
            this.grMessageOptions.TabIndex = 5;
            this.grMessageOptions.TabStop = false;
            // 
            // chkModal
            // 
            this.chkModal.Location = new System.Drawing.Point(450, 231);
            this.chkModal.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkModal.Name = "chkModal";
            this.chkModal.Size = new System.Drawing.Size(538, 37);
            this.chkModal.TabIndex = 21;
            this.chkModal.Text = "Show Outlook in Modal mode";
            this.chkModal.UseVisualStyleBackColor = true;
            // 
            // chkSignature
            // 
            this.chkSignature.Location = new System.Drawing.Point(26, 231);
            this.chkSignature.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSignature.Name = "chkSignature";
            this.chkSignature.Size = new System.Drawing.Size(306, 37);
            this.chkSignature.TabIndex = 20;
            this.chkSignature.Text = "Add default Outlook signature";
            this.chkSignature.UseVisualStyleBackColor = true;
            // 
            // btnHTML
            // 
            this.btnHTML.Location = new System.Drawing.Point(954, 148);
            this.btnHTML.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnHTML.Name = "btnHTML";
            this.btnHTML.Size = new System.Drawing.Size(38, 35);
            this.btnHTML.TabIndex = 11;
            this.btnHTML.Text = "...";
            this.btnHTML.UseVisualStyleBackColor = true;
            this.btnHTML.Click += new System.EventHandler(this.btnHTML_Click);
            // 
            // txtHTML
            // 
            this.txtHTML.Location = new System.Drawing.Point(284, 151);
            this.txtHTML.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtHTML.Name = "txtHTML";
            this.txtHTML.Size = new System.Drawing.Size(660, 26);
            this.txtHTML.TabIndex = 10;
            // 
            // rdoBodyHtml
            // 
            this.rdoBodyHtml.Location = new System.Drawing.Point(26, 152);
            this.rdoBodyHtml.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoBodyHtml.Name = "rdoBodyHtml";
            this.rdoBodyHtml.Size = new System.Drawing.Size(232, 26);
            this.rdoBodyHtml.TabIndex = 8;
            this.rdoBodyHtml.TabStop = true;
            this.rdoBodyHtml.Text = "Body HTML File";
            this.rdoBodyHtml.UseVisualStyleBackColor = true;
            this.rdoBodyHtml.CheckedChanged += new System.EventHandler(this.rdoBodyHtml_CheckedChanged);
            // 
            // rdoBodyText
            // 
            this.rdoBodyText.Location = new System.Drawing.Point(26, 72);
            this.rdoBodyText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoBodyText.Name = "rdoBodyText";
            this.rdoBodyText.Size = new System.Drawing.Size(156, 26);
            this.rdoBodyText.TabIndex = 7;
            this.rdoBodyText.TabStop = true;
            this.rdoBodyText.Text = "Body Text";
            this.rdoBodyText.UseVisualStyleBackColor = true;
            // 
            // chkMail
            // 
            this.chkMail.Location = new System.Drawing.Point(9, 2);
            this.chkMail.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkMail.Name = "chkMail";
            this.chkMail.Size = new System.Drawing.Size(218, 26);
            this.chkMail.TabIndex = 4;
            this.chkMail.Text = "Send document to E-Mail";
            this.chkMail.UseVisualStyleBackColor = true;
            this.chkMail.CheckedChanged += new System.EventHandler(this.chkMail_CheckedChanged);
            // 
            // btnAttach
            // 
            this.btnAttach.Location = new System.Drawing.Point(954, 188);
            this.btnAttach.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Size = new System.Drawing.Size(38, 35);
            this.btnAttach.TabIndex = 6;
            this.btnAttach.Text = "...";
            this.btnAttach.UseVisualStyleBackColor = true;
            this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
            // 
            // txtAttach
            // 
            this.txtAttach.Location = new System.Drawing.Point(284, 191);
            this.txtAttach.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtAttach.Name = "txtAttach";
            this.txtAttach.Size = new System.Drawing.Size(660, 26);
            this.txtAttach.TabIndex = 5;
            // 
            // lblAttach
            // 
            this.lblAttach.Location = new System.Drawing.Point(26, 195);
            this.lblAttach.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(249, 20);
            this.lblAttach.TabIndex = 4;
            this.lblAttach.Text = "Additional Attachment:";
            // 
            // txtBody
            // 
            this.txtBody.Location = new System.Drawing.Point(284, 69);
            this.txtBody.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.Size = new System.Drawing.Size(706, 67);
            this.txtBody.TabIndex = 3;
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(284, 29);
            this.txtSubject.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(706, 26);
            this.txtSubject.TabIndex = 1;
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(21, 34);
            this.lblSubject.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(87, 20);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Text = "Subject:";
            // 
            // tabConfig
            // 
            this.tabConfig.Controls.Add(this.tabGeneral);
            this.tabConfig.Controls.Add(this.tabArchive);
            this.tabConfig.Controls.Add(this.tabDirectSign);
            this.tabConfig.Controls.Add(this.tabSmartSign);
            this.tabConfig.Controls.Add(this.tabImageOnly);
            this.tabConfig.Controls.Add(this.tabSecureLogic);
            this.tabConfig.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabConfig.Location = new System.Drawing.Point(18, 42);
            this.tabConfig.Margin = new System.Windows.Forms.Padding(15);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.RightToLeftLayout = true;
            this.tabConfig.SelectedIndex = 0;
            this.tabConfig.Size = new System.Drawing.Size(1065, 765);
            this.tabConfig.TabIndex = 7;
            this.tabConfig.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabConfig_DrawItem);
            this.tabConfig.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabConfig_Selecting);
            // 
            // tabArchive
            // 
            this.tabArchive.Controls.Add(this.grArchiveOptions);
            this.tabArchive.Location = new System.Drawing.Point(4, 29);
            this.tabArchive.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabArchive.Name = "tabArchive";
            this.tabArchive.Size = new System.Drawing.Size(1057, 732);
            this.tabArchive.TabIndex = 5;
            this.tabArchive.Text = "Files Archive";
            this.tabArchive.UseVisualStyleBackColor = true;
            // 
            // grArchiveOptions
            // 
            this.grArchiveOptions.Controls.Add(this.rdoOriginalNameOnly);
            this.grArchiveOptions.Controls.Add(this.lblExtAfter);
            this.grArchiveOptions.Controls.Add(this.btnExtAfter);
            this.grArchiveOptions.Controls.Add(this.txtExtAfter);
            this.grArchiveOptions.Controls.Add(this.chkExtAfter);
            this.grArchiveOptions.Controls.Add(this.chkRightClick);
            this.grArchiveOptions.Controls.Add(this.lblStart);
            this.grArchiveOptions.Controls.Add(this.txtStart);
            this.grArchiveOptions.Controls.Add(this.rdoOriginalName);
            this.grArchiveOptions.Controls.Add(this.lblExt);
            this.grArchiveOptions.Controls.Add(this.btnExt);
            this.grArchiveOptions.Controls.Add(this.txtExt);
            this.grArchiveOptions.Controls.Add(this.chkExt);
            this.grArchiveOptions.Controls.Add(this.chkSubfolder);
            this.grArchiveOptions.Controls.Add(this.lblBaseName);
            this.grArchiveOptions.Controls.Add(this.txtBaseName);
            this.grArchiveOptions.Controls.Add(this.lblChangeName);
            this.grArchiveOptions.Controls.Add(this.rdoBasicName);
            this.grArchiveOptions.Controls.Add(this.rdoUserName);
            this.grArchiveOptions.Controls.Add(this.rdoDefaultName);
            this.grArchiveOptions.Controls.Add(this.btnFailed);
            this.grArchiveOptions.Controls.Add(this.txtPathFailed);
            this.grArchiveOptions.Controls.Add(this.chkSaveFailed);
            this.grArchiveOptions.Controls.Add(this.btnSigned);
            this.grArchiveOptions.Controls.Add(this.txtPathSigned);
            this.grArchiveOptions.Controls.Add(this.chkSaveSigned);
            this.grArchiveOptions.Location = new System.Drawing.Point(16, 22);
            this.grArchiveOptions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grArchiveOptions.Name = "grArchiveOptions";
            this.grArchiveOptions.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grArchiveOptions.Size = new System.Drawing.Size(1020, 678);
            this.grArchiveOptions.TabIndex = 7;
            this.grArchiveOptions.TabStop = false;
            this.grArchiveOptions.Text = "Archive Options";
            this.grArchiveOptions.Enter += new System.EventHandler(this.grArchiveOptions_Enter);
            // 
            // rdoOriginalNameOnly
            // 
            this.rdoOriginalNameOnly.Location = new System.Drawing.Point(388, 368);
            this.rdoOriginalNameOnly.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoOriginalNameOnly.Name = "rdoOriginalNameOnly";
            this.rdoOriginalNameOnly.Size = new System.Drawing.Size(530, 26);
            this.rdoOriginalNameOnly.TabIndex = 39;
            this.rdoOriginalNameOnly.TabStop = true;
            this.rdoOriginalNameOnly.Text = "Original file name only";
            this.rdoOriginalNameOnly.UseVisualStyleBackColor = true;
            // 
            // lblExtAfter
            // 
            this.lblExtAfter.AutoSize = true;
            this.lblExtAfter.Location = new System.Drawing.Point(52, 588);
            this.lblExtAfter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblExtAfter.Name = "lblExtAfter";
            this.lblExtAfter.Size = new System.Drawing.Size(172, 20);
            this.lblExtAfter.TabIndex = 38;
            this.lblExtAfter.Text = "External software path:";
            // 
            // btnExtAfter
            // 
            this.btnExtAfter.Location = new System.Drawing.Point(954, 577);
            this.btnExtAfter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnExtAfter.Name = "btnExtAfter";
            this.btnExtAfter.Size = new System.Drawing.Size(38, 35);
            this.btnExtAfter.TabIndex = 37;
            this.btnExtAfter.Text = "...";
            this.btnExtAfter.UseVisualStyleBackColor = true;
            this.btnExtAfter.Click += new System.EventHandler(this.btnExtAfter_Click);
            // 
            // txtExtAfter
            // 
            this.txtExtAfter.Location = new System.Drawing.Point(280, 582);
            this.txtExtAfter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtExtAfter.Name = "txtExtAfter";
            this.txtExtAfter.Size = new System.Drawing.Size(662, 26);
            this.txtExtAfter.TabIndex = 36;
            // 
            // chkExtAfter
            // 
            this.chkExtAfter.Location = new System.Drawing.Point(27, 547);
            this.chkExtAfter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkExtAfter.Name = "chkExtAfter";
            this.chkExtAfter.Size = new System.Drawing.Size(496, 24);
            this.chkExtAfter.TabIndex = 35;
            this.chkExtAfter.Text = "Run an external software after signing is done";
            this.chkExtAfter.UseVisualStyleBackColor = true;
            this.chkExtAfter.CheckedChanged += new System.EventHandler(this.chkExtAfter_CheckedChanged);
            // 
            // chkRightClick
            // 
            this.chkRightClick.AutoSize = true;
            this.chkRightClick.Location = new System.Drawing.Point(26, 430);
            this.chkRightClick.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkRightClick.Name = "chkRightClick";
            this.chkRightClick.Size = new System.Drawing.Size(497, 24);
            this.chkRightClick.TabIndex = 34;
            this.chkRightClick.Text = "Change file name and save file to archive on Right Click on pdf file";
            this.chkRightClick.UseVisualStyleBackColor = true;
            this.chkRightClick.Visible = false;
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(384, 337);
            this.lblStart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(180, 20);
            this.lblStart.TabIndex = 33;
            this.lblStart.Text = "Start increment number:";
            // 
            // txtStart
            // 
            this.txtStart.Location = new System.Drawing.Point(572, 332);
            this.txtStart.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(372, 26);
            this.txtStart.TabIndex = 32;
            // 
            // rdoOriginalName
            // 
            this.rdoOriginalName.Location = new System.Drawing.Point(388, 297);
            this.rdoOriginalName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoOriginalName.Name = "rdoOriginalName";
            this.rdoOriginalName.Size = new System.Drawing.Size(556, 26);
            this.rdoOriginalName.TabIndex = 31;
            this.rdoOriginalName.TabStop = true;
            this.rdoOriginalName.Text = "Original file name + increment number";
            this.rdoOriginalName.UseVisualStyleBackColor = true;
            this.rdoOriginalName.CheckedChanged += new System.EventHandler(this.rdoOriginalName_CheckedChanged);
            // 
            // lblExt
            // 
            this.lblExt.AutoSize = true;
            this.lblExt.Location = new System.Drawing.Point(52, 507);
            this.lblExt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblExt.Name = "lblExt";
            this.lblExt.Size = new System.Drawing.Size(172, 20);
            this.lblExt.TabIndex = 30;
            this.lblExt.Text = "External software path:";
            // 
            // btnExt
            // 
            this.btnExt.Location = new System.Drawing.Point(954, 502);
            this.btnExt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnExt.Name = "btnExt";
            this.btnExt.Size = new System.Drawing.Size(38, 35);
            this.btnExt.TabIndex = 29;
            this.btnExt.Text = "...";
            this.btnExt.UseVisualStyleBackColor = true;
            this.btnExt.Click += new System.EventHandler(this.btnExt_Click);
            // 
            // txtExt
            // 
            this.txtExt.Location = new System.Drawing.Point(280, 507);
            this.txtExt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtExt.Name = "txtExt";
            this.txtExt.Size = new System.Drawing.Size(662, 26);
            this.txtExt.TabIndex = 28;
            // 
            // chkExt
            // 
            this.chkExt.Location = new System.Drawing.Point(27, 471);
            this.chkExt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkExt.Name = "chkExt";
            this.chkExt.Size = new System.Drawing.Size(485, 24);
            this.chkExt.TabIndex = 27;
            this.chkExt.Text = "Run an external software before signing is done";
            this.chkExt.UseVisualStyleBackColor = true;
            this.chkExt.CheckedChanged += new System.EventHandler(this.chkExt_CheckedChanged);
            // 
            // chkSubfolder
            // 
            this.chkSubfolder.Location = new System.Drawing.Point(26, 111);
            this.chkSubfolder.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSubfolder.Name = "chkSubfolder";
            this.chkSubfolder.Size = new System.Drawing.Size(262, 26);
            this.chkSubfolder.TabIndex = 26;
            this.chkSubfolder.Text = "Subfolder under the User Name";
            this.chkSubfolder.UseVisualStyleBackColor = true;
            // 
            // lblBaseName
            // 
            this.lblBaseName.AutoSize = true;
            this.lblBaseName.Location = new System.Drawing.Point(440, 262);
            this.lblBaseName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBaseName.Name = "lblBaseName";
            this.lblBaseName.Size = new System.Drawing.Size(118, 20);
            this.lblBaseName.TabIndex = 25;
            this.lblBaseName.Text = "Base file name:";
            // 
            // txtBaseName
            // 
            this.txtBaseName.Location = new System.Drawing.Point(568, 257);
            this.txtBaseName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtBaseName.Name = "txtBaseName";
            this.txtBaseName.Size = new System.Drawing.Size(374, 26);
            this.txtBaseName.TabIndex = 24;
            // 
            // lblChangeName
            // 
            this.lblChangeName.Location = new System.Drawing.Point(22, 151);
            this.lblChangeName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblChangeName.Name = "lblChangeName";
            this.lblChangeName.Size = new System.Drawing.Size(327, 20);
            this.lblChangeName.TabIndex = 23;
            this.lblChangeName.Text = "Change file name when saving file to archive";
            // 
            // rdoBasicName
            // 
            this.rdoBasicName.Location = new System.Drawing.Point(388, 215);
            this.rdoBasicName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoBasicName.Name = "rdoBasicName";
            this.rdoBasicName.Size = new System.Drawing.Size(556, 26);
            this.rdoBasicName.TabIndex = 22;
            this.rdoBasicName.TabStop = true;
            this.rdoBasicName.Text = "Fixed file name + increment number";
            this.rdoBasicName.UseVisualStyleBackColor = true;
            this.rdoBasicName.CheckedChanged += new System.EventHandler(this.rdoBasicName_CheckedChanged);
            // 
            // rdoUserName
            // 
            this.rdoUserName.Location = new System.Drawing.Point(388, 180);
            this.rdoUserName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoUserName.Name = "rdoUserName";
            this.rdoUserName.Size = new System.Drawing.Size(500, 26);
            this.rdoUserName.TabIndex = 21;
            this.rdoUserName.TabStop = true;
            this.rdoUserName.Text = "Type a file name when you receive a new document for signature";
            this.rdoUserName.UseVisualStyleBackColor = true;
            // 
            // rdoDefaultName
            // 
            this.rdoDefaultName.Location = new System.Drawing.Point(388, 145);
            this.rdoDefaultName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoDefaultName.Name = "rdoDefaultName";
            this.rdoDefaultName.Size = new System.Drawing.Size(530, 26);
            this.rdoDefaultName.TabIndex = 20;
            this.rdoDefaultName.TabStop = true;
            this.rdoDefaultName.Text = "Fixed file name according to the print title, the user name and the date";
            this.rdoDefaultName.UseVisualStyleBackColor = true;
            // 
            // btnFailed
            // 
            this.btnFailed.Location = new System.Drawing.Point(954, 65);
            this.btnFailed.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnFailed.Name = "btnFailed";
            this.btnFailed.Size = new System.Drawing.Size(38, 35);
            this.btnFailed.TabIndex = 18;
            this.btnFailed.Text = "...";
            this.btnFailed.UseVisualStyleBackColor = true;
            this.btnFailed.Click += new System.EventHandler(this.btnFailed_Click);
            // 
            // txtPathFailed
            // 
            this.txtPathFailed.Location = new System.Drawing.Point(280, 69);
            this.txtPathFailed.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPathFailed.Name = "txtPathFailed";
            this.txtPathFailed.Size = new System.Drawing.Size(662, 26);
            this.txtPathFailed.TabIndex = 17;
            // 
            // chkSaveFailed
            // 
            this.chkSaveFailed.Location = new System.Drawing.Point(26, 74);
            this.chkSaveFailed.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSaveFailed.Name = "chkSaveFailed";
            this.chkSaveFailed.Size = new System.Drawing.Size(246, 26);
            this.chkSaveFailed.TabIndex = 15;
            this.chkSaveFailed.Text = "Save failed documents";
            this.chkSaveFailed.UseVisualStyleBackColor = true;
            this.chkSaveFailed.CheckedChanged += new System.EventHandler(this.chkSaveFailed_CheckedChanged);
            // 
            // btnSigned
            // 
            this.btnSigned.Location = new System.Drawing.Point(954, 25);
            this.btnSigned.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSigned.Name = "btnSigned";
            this.btnSigned.Size = new System.Drawing.Size(38, 35);
            this.btnSigned.TabIndex = 14;
            this.btnSigned.Text = "...";
            this.btnSigned.UseVisualStyleBackColor = true;
            this.btnSigned.Click += new System.EventHandler(this.btnSigned_Click);
            // 
            // txtPathSigned
            // 
            this.txtPathSigned.Location = new System.Drawing.Point(280, 29);
            this.txtPathSigned.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPathSigned.Name = "txtPathSigned";
            this.txtPathSigned.Size = new System.Drawing.Size(662, 26);
            this.txtPathSigned.TabIndex = 13;
            // 
            // chkSaveSigned
            // 
            this.chkSaveSigned.Location = new System.Drawing.Point(26, 26);
            this.chkSaveSigned.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSaveSigned.Name = "chkSaveSigned";
            this.chkSaveSigned.Size = new System.Drawing.Size(246, 37);
            this.chkSaveSigned.TabIndex = 0;
            this.chkSaveSigned.Text = "Save signed documents";
            this.chkSaveSigned.UseVisualStyleBackColor = true;
            this.chkSaveSigned.CheckedChanged += new System.EventHandler(this.chkSaveSigned_CheckedChanged);
            // 
            // tabDirectSign
            // 
            this.tabDirectSign.Controls.Add(this.grTestDirectSign);
            this.tabDirectSign.Controls.Add(this.grDirect);
            this.tabDirectSign.Location = new System.Drawing.Point(4, 29);
            this.tabDirectSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabDirectSign.Name = "tabDirectSign";
            this.tabDirectSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabDirectSign.Size = new System.Drawing.Size(1057, 732);
            this.tabDirectSign.TabIndex = 3;
            this.tabDirectSign.Text = "DirectSign     ";
            this.tabDirectSign.UseVisualStyleBackColor = true;
            // 
            // grTestDirectSign
            // 
            this.grTestDirectSign.Controls.Add(this.btnTestDirectBrowse);
            this.grTestDirectSign.Controls.Add(this.btnTestDirectSign);
            this.grTestDirectSign.Controls.Add(this.txtTestDirectSign);
            this.grTestDirectSign.Location = new System.Drawing.Point(16, 643);
            this.grTestDirectSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grTestDirectSign.Name = "grTestDirectSign";
            this.grTestDirectSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grTestDirectSign.Size = new System.Drawing.Size(1023, 72);
            this.grTestDirectSign.TabIndex = 34;
            this.grTestDirectSign.TabStop = false;
            this.grTestDirectSign.Text = "Test Sign";
            // 
            // btnTestDirectBrowse
            // 
            this.btnTestDirectBrowse.Location = new System.Drawing.Point(843, 26);
            this.btnTestDirectBrowse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTestDirectBrowse.Name = "btnTestDirectBrowse";
            this.btnTestDirectBrowse.Size = new System.Drawing.Size(50, 35);
            this.btnTestDirectBrowse.TabIndex = 31;
            this.btnTestDirectBrowse.Text = "...";
            this.btnTestDirectBrowse.UseVisualStyleBackColor = true;
            this.btnTestDirectBrowse.Click += new System.EventHandler(this.btnTestDirectBrowse_Click);
            // 
            // btnTestDirectSign
            // 
            this.btnTestDirectSign.Location = new System.Drawing.Point(902, 26);
            this.btnTestDirectSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTestDirectSign.Name = "btnTestDirectSign";
            this.btnTestDirectSign.Size = new System.Drawing.Size(112, 35);
            this.btnTestDirectSign.TabIndex = 30;
            this.btnTestDirectSign.Text = "Sign";
            this.btnTestDirectSign.UseVisualStyleBackColor = true;
            this.btnTestDirectSign.Click += new System.EventHandler(this.btnTestDirectSign_Click);
            // 
            // txtTestDirectSign
            // 
            this.txtTestDirectSign.Location = new System.Drawing.Point(24, 26);
            this.txtTestDirectSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtTestDirectSign.Name = "txtTestDirectSign";
            this.txtTestDirectSign.Size = new System.Drawing.Size(808, 26);
            this.txtTestDirectSign.TabIndex = 30;
            // 
            // grDirect
            // 
            this.grDirect.Controls.Add(this.chkSNCert);
            this.grDirect.Controls.Add(this.lblNotary);
            this.grDirect.Controls.Add(this.lblSaveSign);
            this.grDirect.Controls.Add(this.txtCertificate);
            this.grDirect.Controls.Add(this.btnEdit);
            this.grDirect.Controls.Add(this.cmbCertName);
            this.grDirect.Controls.Add(this.lblSignName);
            this.grDirect.Controls.Add(this.btnDelCard);
            this.grDirect.Controls.Add(this.chkByDemand);
            this.grDirect.Controls.Add(this.btnNewCard);
            this.grDirect.Controls.Add(this.lblSN);
            this.grDirect.Controls.Add(this.chkDate);
            this.grDirect.Controls.Add(this.chkLabels);
            this.grDirect.Controls.Add(this.txtSN);
            this.grDirect.Controls.Add(this.chkPin);
            this.grDirect.Controls.Add(this.chkVisible);
            this.grDirect.Controls.Add(this.grImage);
            this.grDirect.Controls.Add(this.grSign);
            this.grDirect.Controls.Add(this.txtPin);
            this.grDirect.Controls.Add(this.lblCertificate);
            this.grDirect.Controls.Add(this.chkRTL);
            this.grDirect.Location = new System.Drawing.Point(16, 9);
            this.grDirect.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grDirect.Name = "grDirect";
            this.grDirect.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grDirect.Size = new System.Drawing.Size(1023, 625);
            this.grDirect.TabIndex = 3;
            this.grDirect.TabStop = false;
            // 
            // chkSNCert
            // 
            this.chkSNCert.Location = new System.Drawing.Point(22, 16);
            this.chkSNCert.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSNCert.Name = "chkSNCert";
            this.chkSNCert.Size = new System.Drawing.Size(548, 26);
            this.chkSNCert.TabIndex = 43;
            this.chkSNCert.Text = "SN from certificate";
            this.chkSNCert.UseVisualStyleBackColor = true;
            this.chkSNCert.CheckedChanged += new System.EventHandler(this.chkSNCert_CheckedChanged);
            // 
            // lblNotary
            // 
            this.lblNotary.Location = new System.Drawing.Point(20, 228);
            this.lblNotary.Name = "lblNotary";
            this.lblNotary.Size = new System.Drawing.Size(550, 26);
            this.lblNotary.TabIndex = 42;
            // 
            // lblSaveSign
            // 
            this.lblSaveSign.Location = new System.Drawing.Point(20, 198);
            this.lblSaveSign.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSaveSign.Name = "lblSaveSign";
            this.lblSaveSign.Size = new System.Drawing.Size(552, 27);
            this.lblSaveSign.TabIndex = 39;
            this.lblSaveSign.Text = "PIN saved permanently";
            // 
            // txtCertificate
            // 
            this.txtCertificate.Location = new System.Drawing.Point(170, 89);
            this.txtCertificate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCertificate.Name = "txtCertificate";
            this.txtCertificate.ReadOnly = true;
            this.txtCertificate.Size = new System.Drawing.Size(400, 26);
            this.txtCertificate.TabIndex = 38;
            // 
            // btnEdit
            // 
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.Location = new System.Drawing.Point(585, 15);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(51, 52);
            this.btnEdit.TabIndex = 37;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // cmbCertName
            // 
            this.cmbCertName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCertName.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.cmbCertName.FormattingEnabled = true;
            this.cmbCertName.Location = new System.Drawing.Point(170, 50);
            this.cmbCertName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbCertName.Name = "cmbCertName";
            this.cmbCertName.Size = new System.Drawing.Size(400, 28);
            this.cmbCertName.TabIndex = 36;
            this.cmbCertName.SelectedIndexChanged += new System.EventHandler(this.cmbCertName_SelectedIndexChanged);
            // 
            // lblSignName
            // 
            this.lblSignName.Location = new System.Drawing.Point(16, 55);
            this.lblSignName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSignName.Name = "lblSignName";
            this.lblSignName.Size = new System.Drawing.Size(144, 20);
            this.lblSignName.TabIndex = 35;
            this.lblSignName.Text = "Name:";
            // 
            // btnDelCard
            // 
            this.btnDelCard.Image = ((System.Drawing.Image)(resources.GetObject("btnDelCard.Image")));
            this.btnDelCard.Location = new System.Drawing.Point(705, 15);
            this.btnDelCard.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnDelCard.Name = "btnDelCard";
            this.btnDelCard.Size = new System.Drawing.Size(51, 52);
            this.btnDelCard.TabIndex = 34;
            this.btnDelCard.UseVisualStyleBackColor = true;
            this.btnDelCard.Click += new System.EventHandler(this.btnDelCard_Click);
            // 
            // chkByDemand
            // 
            this.chkByDemand.Location = new System.Drawing.Point(876, 31);
            this.chkByDemand.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkByDemand.Name = "chkByDemand";
            this.chkByDemand.Size = new System.Drawing.Size(140, 26);
            this.chkByDemand.TabIndex = 33;
            this.chkByDemand.Text = "By Demand";
            this.chkByDemand.UseVisualStyleBackColor = true;
            // 
            // btnNewCard
            // 
            this.btnNewCard.Image = ((System.Drawing.Image)(resources.GetObject("btnNewCard.Image")));
            this.btnNewCard.Location = new System.Drawing.Point(645, 14);
            this.btnNewCard.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnNewCard.Name = "btnNewCard";
            this.btnNewCard.Size = new System.Drawing.Size(51, 52);
            this.btnNewCard.TabIndex = 32;
            this.btnNewCard.UseVisualStyleBackColor = true;
            this.btnNewCard.Click += new System.EventHandler(this.btnNewCard_Click);
            // 
            // lblSN
            // 
            this.lblSN.Location = new System.Drawing.Point(16, 133);
            this.lblSN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(144, 20);
            this.lblSN.TabIndex = 28;
            this.lblSN.Text = "SN:";
            // 
            // chkDate
            // 
            this.chkDate.Location = new System.Drawing.Point(586, 585);
            this.chkDate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(112, 26);
            this.chkDate.TabIndex = 25;
            this.chkDate.Text = "Sign Date";
            this.chkDate.UseVisualStyleBackColor = true;
            // 
            // chkLabels
            // 
            this.chkLabels.Location = new System.Drawing.Point(788, 549);
            this.chkLabels.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkLabels.Name = "chkLabels";
            this.chkLabels.Size = new System.Drawing.Size(138, 26);
            this.chkLabels.TabIndex = 26;
            this.chkLabels.Text = "With labels";
            this.chkLabels.UseVisualStyleBackColor = true;
            // 
            // txtSN
            // 
            this.txtSN.Location = new System.Drawing.Point(170, 126);
            this.txtSN.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSN.Name = "txtSN";
            this.txtSN.ReadOnly = true;
            this.txtSN.Size = new System.Drawing.Size(400, 26);
            this.txtSN.TabIndex = 27;
            // 
            // chkPin
            // 
            this.chkPin.Location = new System.Drawing.Point(24, 166);
            this.chkPin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkPin.Name = "chkPin";
            this.chkPin.Size = new System.Drawing.Size(140, 26);
            this.chkPin.TabIndex = 26;
            this.chkPin.Text = "Card PIN:";
            this.chkPin.UseVisualStyleBackColor = true;
            this.chkPin.CheckedChanged += new System.EventHandler(this.chkPin_CheckedChanged);
            // 
            // chkVisible
            // 
            this.chkVisible.Location = new System.Drawing.Point(586, 549);
            this.chkVisible.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.Size = new System.Drawing.Size(170, 26);
            this.chkVisible.TabIndex = 25;
            this.chkVisible.Text = "Signature is visible";
            this.chkVisible.UseVisualStyleBackColor = true;
            this.chkVisible.CheckedChanged += new System.EventHandler(this.chkVisible_CheckedChanged);
            // 
            // grImage
            // 
            this.grImage.Controls.Add(this.picImage);
            this.grImage.Controls.Add(this.rdoNoText);
            this.grImage.Controls.Add(this.rdoWithText);
            this.grImage.Controls.Add(this.rdoBG);
            this.grImage.Controls.Add(this.btnImage);
            this.grImage.Controls.Add(this.txtImage);
            this.grImage.Controls.Add(this.lblImage);
            this.grImage.Location = new System.Drawing.Point(580, 58);
            this.grImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grImage.Name = "grImage";
            this.grImage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grImage.Size = new System.Drawing.Size(435, 482);
            this.grImage.TabIndex = 24;
            this.grImage.TabStop = false;
            // 
            // picImage
            // 
            this.picImage.Location = new System.Drawing.Point(14, 100);
            this.picImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(294, 269);
            this.picImage.TabIndex = 9;
            this.picImage.TabStop = false;
            // 
            // rdoNoText
            // 
            this.rdoNoText.Checked = true;
            this.rdoNoText.Location = new System.Drawing.Point(12, 411);
            this.rdoNoText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoNoText.Name = "rdoNoText";
            this.rdoNoText.Size = new System.Drawing.Size(206, 26);
            this.rdoNoText.TabIndex = 18;
            this.rdoNoText.TabStop = true;
            this.rdoNoText.Text = "Image With No Text";
            this.rdoNoText.UseVisualStyleBackColor = true;
            // 
            // rdoWithText
            // 
            this.rdoWithText.Location = new System.Drawing.Point(12, 378);
            this.rdoWithText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoWithText.Name = "rdoWithText";
            this.rdoWithText.Size = new System.Drawing.Size(190, 26);
            this.rdoWithText.TabIndex = 17;
            this.rdoWithText.Text = "Image And Text";
            this.rdoWithText.UseVisualStyleBackColor = true;
            // 
            // rdoBG
            // 
            this.rdoBG.Location = new System.Drawing.Point(12, 442);
            this.rdoBG.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoBG.Name = "rdoBG";
            this.rdoBG.Size = new System.Drawing.Size(220, 26);
            this.rdoBG.TabIndex = 16;
            this.rdoBG.Text = "Image As Background";
            this.rdoBG.UseVisualStyleBackColor = true;
            // 
            // btnImage
            // 
            this.btnImage.Location = new System.Drawing.Point(388, 55);
            this.btnImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(39, 35);
            this.btnImage.TabIndex = 8;
            this.btnImage.Text = "...";
            this.btnImage.UseVisualStyleBackColor = true;
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click_1);
            // 
            // txtImage
            // 
            this.txtImage.Location = new System.Drawing.Point(12, 60);
            this.txtImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtImage.Name = "txtImage";
            this.txtImage.Size = new System.Drawing.Size(366, 26);
            this.txtImage.TabIndex = 7;
            this.txtImage.TextChanged += new System.EventHandler(this.txtImage_TextChanged);
            // 
            // lblImage
            // 
            this.lblImage.Location = new System.Drawing.Point(9, 28);
            this.lblImage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(147, 20);
            this.lblImage.TabIndex = 6;
            this.lblImage.Text = "Image File Path:";
            // 
            // grSign
            // 
            this.grSign.Controls.Add(this.txtBy);
            this.grSign.Controls.Add(this.lblBy);
            this.grSign.Controls.Add(this.txtInfo);
            this.grSign.Controls.Add(this.lblInfo);
            this.grSign.Controls.Add(this.txtLoc);
            this.grSign.Controls.Add(this.lblLoc);
            this.grSign.Controls.Add(this.txtReason);
            this.grSign.Controls.Add(this.lblReason);
            this.grSign.Controls.Add(this.txtPage);
            this.grSign.Controls.Add(this.rdoAllPages);
            this.grSign.Controls.Add(this.rdoLastPage);
            this.grSign.Controls.Add(this.rdoPage);
            this.grSign.Controls.Add(this.txtHeight);
            this.grSign.Controls.Add(this.lblHeight);
            this.grSign.Controls.Add(this.txtTop);
            this.grSign.Controls.Add(this.lblTop);
            this.grSign.Controls.Add(this.txtWidth);
            this.grSign.Controls.Add(this.lblWidth);
            this.grSign.Controls.Add(this.txtLeft);
            this.grSign.Controls.Add(this.lblLeft);
            this.grSign.Location = new System.Drawing.Point(16, 257);
            this.grSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSign.Name = "grSign";
            this.grSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSign.Size = new System.Drawing.Size(555, 352);
            this.grSign.TabIndex = 5;
            this.grSign.TabStop = false;
            // 
            // txtBy
            // 
            this.txtBy.Location = new System.Drawing.Point(230, 308);
            this.txtBy.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtBy.Name = "txtBy";
            this.txtBy.Size = new System.Drawing.Size(300, 26);
            this.txtBy.TabIndex = 24;
            // 
            // lblBy
            // 
            this.lblBy.Location = new System.Drawing.Point(24, 312);
            this.lblBy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBy.Name = "lblBy";
            this.lblBy.Size = new System.Drawing.Size(196, 20);
            this.lblBy.TabIndex = 23;
            this.lblBy.Text = "Signed By:";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(230, 269);
            this.txtInfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(300, 26);
            this.txtInfo.TabIndex = 22;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(24, 274);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(196, 20);
            this.lblInfo.TabIndex = 21;
            this.lblInfo.Text = "Contact Information:";
            // 
            // txtLoc
            // 
            this.txtLoc.Location = new System.Drawing.Point(230, 231);
            this.txtLoc.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtLoc.Name = "txtLoc";
            this.txtLoc.Size = new System.Drawing.Size(300, 26);
            this.txtLoc.TabIndex = 20;
            // 
            // lblLoc
            // 
            this.lblLoc.Location = new System.Drawing.Point(24, 235);
            this.lblLoc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLoc.Name = "lblLoc";
            this.lblLoc.Size = new System.Drawing.Size(196, 20);
            this.lblLoc.TabIndex = 19;
            this.lblLoc.Text = "Signing Location:";
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(230, 192);
            this.txtReason.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(300, 26);
            this.txtReason.TabIndex = 18;
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(24, 197);
            this.lblReason.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(196, 20);
            this.lblReason.TabIndex = 17;
            this.lblReason.Text = "Signing Reason:";
            // 
            // txtPage
            // 
            this.txtPage.Location = new System.Drawing.Point(230, 108);
            this.txtPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(86, 26);
            this.txtPage.TabIndex = 16;
            // 
            // rdoAllPages
            // 
            this.rdoAllPages.Location = new System.Drawing.Point(244, 154);
            this.rdoAllPages.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoAllPages.Name = "rdoAllPages";
            this.rdoAllPages.Size = new System.Drawing.Size(226, 26);
            this.rdoAllPages.TabIndex = 15;
            this.rdoAllPages.TabStop = true;
            this.rdoAllPages.Text = "Signature on All Pages";
            this.rdoAllPages.UseVisualStyleBackColor = true;
            // 
            // rdoLastPage
            // 
            this.rdoLastPage.Location = new System.Drawing.Point(24, 154);
            this.rdoLastPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoLastPage.Name = "rdoLastPage";
            this.rdoLastPage.Size = new System.Drawing.Size(226, 26);
            this.rdoLastPage.TabIndex = 14;
            this.rdoLastPage.TabStop = true;
            this.rdoLastPage.Text = "Signature on Last Page";
            this.rdoLastPage.UseVisualStyleBackColor = true;
            // 
            // rdoPage
            // 
            this.rdoPage.Checked = true;
            this.rdoPage.Location = new System.Drawing.Point(24, 112);
            this.rdoPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoPage.Name = "rdoPage";
            this.rdoPage.Size = new System.Drawing.Size(226, 26);
            this.rdoPage.TabIndex = 13;
            this.rdoPage.TabStop = true;
            this.rdoPage.Text = "Signature on Page";
            this.rdoPage.UseVisualStyleBackColor = true;
            this.rdoPage.CheckedChanged += new System.EventHandler(this.rdoPage_CheckedChanged);
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(400, 65);
            this.txtHeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(68, 26);
            this.txtHeight.TabIndex = 11;
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point(298, 71);
            this.lblHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(90, 20);
            this.lblHeight.TabIndex = 10;
            this.lblHeight.Text = "Height:";
            // 
            // txtTop
            // 
            this.txtTop.Location = new System.Drawing.Point(400, 26);
            this.txtTop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtTop.Name = "txtTop";
            this.txtTop.Size = new System.Drawing.Size(68, 26);
            this.txtTop.TabIndex = 9;
            // 
            // lblTop
            // 
            this.lblTop.Location = new System.Drawing.Point(298, 32);
            this.lblTop.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(93, 20);
            this.lblTop.TabIndex = 8;
            this.lblTop.Text = "Top:";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(122, 65);
            this.txtWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(68, 26);
            this.txtWidth.TabIndex = 7;
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(24, 69);
            this.lblWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(81, 26);
            this.lblWidth.TabIndex = 6;
            this.lblWidth.Text = "Width:";
            // 
            // txtLeft
            // 
            this.txtLeft.Location = new System.Drawing.Point(122, 26);
            this.txtLeft.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtLeft.Name = "txtLeft";
            this.txtLeft.Size = new System.Drawing.Size(68, 26);
            this.txtLeft.TabIndex = 5;
            // 
            // lblLeft
            // 
            this.lblLeft.Location = new System.Drawing.Point(24, 31);
            this.lblLeft.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(81, 20);
            this.lblLeft.TabIndex = 4;
            this.lblLeft.Text = "Left:";
            // 
            // txtPin
            // 
            this.txtPin.Enabled = false;
            this.txtPin.Location = new System.Drawing.Point(170, 163);
            this.txtPin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPin.Name = "txtPin";
            this.txtPin.PasswordChar = '*';
            this.txtPin.Size = new System.Drawing.Size(218, 26);
            this.txtPin.TabIndex = 3;
            this.txtPin.TextChanged += new System.EventHandler(this.txtPin_TextChanged);
            // 
            // lblCertificate
            // 
            this.lblCertificate.Location = new System.Drawing.Point(16, 94);
            this.lblCertificate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(144, 20);
            this.lblCertificate.TabIndex = 0;
            this.lblCertificate.Text = "Certificate:";
            // 
            // chkRTL
            // 
            this.chkRTL.Location = new System.Drawing.Point(788, 585);
            this.chkRTL.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkRTL.Name = "chkRTL";
            this.chkRTL.Size = new System.Drawing.Size(226, 26);
            this.chkRTL.TabIndex = 12;
            this.chkRTL.Text = "RightToLeft Text Direction";
            this.chkRTL.UseVisualStyleBackColor = true;
            // 
            // tabSmartSign
            // 
            this.tabSmartSign.Controls.Add(this.grTestSmartSign);
            this.tabSmartSign.Controls.Add(this.grSmartSign);
            this.tabSmartSign.Location = new System.Drawing.Point(4, 29);
            this.tabSmartSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabSmartSign.Name = "tabSmartSign";
            this.tabSmartSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabSmartSign.Size = new System.Drawing.Size(1057, 732);
            this.tabSmartSign.TabIndex = 4;
            this.tabSmartSign.Text = "SmartSign     ";
            this.tabSmartSign.UseVisualStyleBackColor = true;
            // 
            // grTestSmartSign
            // 
            this.grTestSmartSign.Controls.Add(this.btnTestSmartBrowse);
            this.grTestSmartSign.Controls.Add(this.btnTestSmartSign);
            this.grTestSmartSign.Controls.Add(this.txtTestSmartSign);
            this.grTestSmartSign.Location = new System.Drawing.Point(12, 129);
            this.grTestSmartSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grTestSmartSign.Name = "grTestSmartSign";
            this.grTestSmartSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grTestSmartSign.Size = new System.Drawing.Size(1023, 100);
            this.grTestSmartSign.TabIndex = 33;
            this.grTestSmartSign.TabStop = false;
            this.grTestSmartSign.Text = "Test Sign";
            // 
            // btnTestSmartBrowse
            // 
            this.btnTestSmartBrowse.Location = new System.Drawing.Point(819, 37);
            this.btnTestSmartBrowse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTestSmartBrowse.Name = "btnTestSmartBrowse";
            this.btnTestSmartBrowse.Size = new System.Drawing.Size(50, 35);
            this.btnTestSmartBrowse.TabIndex = 31;
            this.btnTestSmartBrowse.Text = "...";
            this.btnTestSmartBrowse.UseVisualStyleBackColor = true;
            this.btnTestSmartBrowse.Click += new System.EventHandler(this.btnTestSmartBrowse_Click);
            // 
            // btnTestSmartSign
            // 
            this.btnTestSmartSign.Location = new System.Drawing.Point(888, 37);
            this.btnTestSmartSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTestSmartSign.Name = "btnTestSmartSign";
            this.btnTestSmartSign.Size = new System.Drawing.Size(112, 35);
            this.btnTestSmartSign.TabIndex = 30;
            this.btnTestSmartSign.Text = "Sign";
            this.btnTestSmartSign.UseVisualStyleBackColor = true;
            this.btnTestSmartSign.Click += new System.EventHandler(this.btnTestSmartSign_Click);
            // 
            // txtTestSmartSign
            // 
            this.txtTestSmartSign.Location = new System.Drawing.Point(24, 37);
            this.txtTestSmartSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtTestSmartSign.Name = "txtTestSmartSign";
            this.txtTestSmartSign.Size = new System.Drawing.Size(784, 26);
            this.txtTestSmartSign.TabIndex = 30;
            // 
            // grSmartSign
            // 
            this.grSmartSign.Controls.Add(this.txtSignPort);
            this.grSmartSign.Controls.Add(this.txtServerName);
            this.grSmartSign.Controls.Add(this.txtCardName);
            this.grSmartSign.Controls.Add(this.lblSignPort);
            this.grSmartSign.Controls.Add(this.lblServerName);
            this.grSmartSign.Controls.Add(this.lblCardName);
            this.grSmartSign.Location = new System.Drawing.Point(12, 26);
            this.grSmartSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSmartSign.Name = "grSmartSign";
            this.grSmartSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSmartSign.Size = new System.Drawing.Size(1023, 94);
            this.grSmartSign.TabIndex = 2;
            this.grSmartSign.TabStop = false;
            // 
            // txtSignPort
            // 
            this.txtSignPort.Location = new System.Drawing.Point(819, 35);
            this.txtSignPort.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSignPort.Name = "txtSignPort";
            this.txtSignPort.Size = new System.Drawing.Size(180, 26);
            this.txtSignPort.TabIndex = 5;
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(442, 35);
            this.txtServerName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(276, 26);
            this.txtServerName.TabIndex = 4;
            // 
            // txtCardName
            // 
            this.txtCardName.Location = new System.Drawing.Point(122, 35);
            this.txtCardName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Size = new System.Drawing.Size(152, 26);
            this.txtCardName.TabIndex = 3;
            // 
            // lblSignPort
            // 
            this.lblSignPort.AutoSize = true;
            this.lblSignPort.Location = new System.Drawing.Point(766, 40);
            this.lblSignPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSignPort.Name = "lblSignPort";
            this.lblSignPort.Size = new System.Drawing.Size(42, 20);
            this.lblSignPort.TabIndex = 2;
            this.lblSignPort.Text = "Port:";
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(326, 40);
            this.lblServerName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(105, 20);
            this.lblServerName.TabIndex = 1;
            this.lblServerName.Text = "Server Name:";
            // 
            // lblCardName
            // 
            this.lblCardName.AutoSize = true;
            this.lblCardName.Location = new System.Drawing.Point(16, 42);
            this.lblCardName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new System.Drawing.Size(93, 20);
            this.lblCardName.TabIndex = 0;
            this.lblCardName.Text = "Card Name:";
            // 
            // tabImageOnly
            // 
            this.tabImageOnly.Controls.Add(this.grIOTest);
            this.tabImageOnly.Controls.Add(this.groupBox1);
            this.tabImageOnly.Location = new System.Drawing.Point(4, 29);
            this.tabImageOnly.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabImageOnly.Name = "tabImageOnly";
            this.tabImageOnly.Size = new System.Drawing.Size(1057, 732);
            this.tabImageOnly.TabIndex = 6;
            this.tabImageOnly.Text = "Image Only";
            this.tabImageOnly.UseVisualStyleBackColor = true;
            // 
            // grIOTest
            // 
            this.grIOTest.Controls.Add(this.btnIOPath);
            this.grIOTest.Controls.Add(this.btnIOSign);
            this.grIOTest.Controls.Add(this.txtIOPath);
            this.grIOTest.Location = new System.Drawing.Point(42, 435);
            this.grIOTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grIOTest.Name = "grIOTest";
            this.grIOTest.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grIOTest.Size = new System.Drawing.Size(999, 78);
            this.grIOTest.TabIndex = 35;
            this.grIOTest.TabStop = false;
            this.grIOTest.Text = "Test Sign";
            // 
            // btnIOPath
            // 
            this.btnIOPath.Location = new System.Drawing.Point(819, 28);
            this.btnIOPath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnIOPath.Name = "btnIOPath";
            this.btnIOPath.Size = new System.Drawing.Size(50, 35);
            this.btnIOPath.TabIndex = 31;
            this.btnIOPath.Text = "...";
            this.btnIOPath.UseVisualStyleBackColor = true;
            this.btnIOPath.Click += new System.EventHandler(this.btnIOPath_Click);
            // 
            // btnIOSign
            // 
            this.btnIOSign.Location = new System.Drawing.Point(878, 28);
            this.btnIOSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnIOSign.Name = "btnIOSign";
            this.btnIOSign.Size = new System.Drawing.Size(112, 35);
            this.btnIOSign.TabIndex = 30;
            this.btnIOSign.Text = "Sign";
            this.btnIOSign.UseVisualStyleBackColor = true;
            this.btnIOSign.Click += new System.EventHandler(this.btnIOSign_Click);
            // 
            // txtIOPath
            // 
            this.txtIOPath.Location = new System.Drawing.Point(26, 28);
            this.txtIOPath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIOPath.Name = "txtIOPath";
            this.txtIOPath.Size = new System.Drawing.Size(782, 26);
            this.txtIOPath.TabIndex = 30;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Location = new System.Drawing.Point(26, 20);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Size = new System.Drawing.Size(1023, 512);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.picIOImg);
            this.groupBox2.Controls.Add(this.btnIOImgPath);
            this.groupBox2.Controls.Add(this.txtIOImgPath);
            this.groupBox2.Controls.Add(this.lblIOImgPath);
            this.groupBox2.Location = new System.Drawing.Point(580, 14);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox2.Size = new System.Drawing.Size(435, 392);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            // 
            // picIOImg
            // 
            this.picIOImg.Location = new System.Drawing.Point(12, 100);
            this.picIOImg.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picIOImg.Name = "picIOImg";
            this.picIOImg.Size = new System.Drawing.Size(294, 269);
            this.picIOImg.TabIndex = 9;
            this.picIOImg.TabStop = false;
            // 
            // btnIOImgPath
            // 
            this.btnIOImgPath.Location = new System.Drawing.Point(388, 55);
            this.btnIOImgPath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnIOImgPath.Name = "btnIOImgPath";
            this.btnIOImgPath.Size = new System.Drawing.Size(39, 35);
            this.btnIOImgPath.TabIndex = 8;
            this.btnIOImgPath.Text = "...";
            this.btnIOImgPath.UseVisualStyleBackColor = true;
            this.btnIOImgPath.Click += new System.EventHandler(this.btnIOImgPath_Click);
            // 
            // txtIOImgPath
            // 
            this.txtIOImgPath.Location = new System.Drawing.Point(12, 60);
            this.txtIOImgPath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIOImgPath.Name = "txtIOImgPath";
            this.txtIOImgPath.Size = new System.Drawing.Size(366, 26);
            this.txtIOImgPath.TabIndex = 7;
            // 
            // lblIOImgPath
            // 
            this.lblIOImgPath.Location = new System.Drawing.Point(9, 28);
            this.lblIOImgPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIOImgPath.Name = "lblIOImgPath";
            this.lblIOImgPath.Size = new System.Drawing.Size(147, 20);
            this.lblIOImgPath.TabIndex = 6;
            this.lblIOImgPath.Text = "Image File Path:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtIOPage);
            this.groupBox3.Controls.Add(this.rdoIOAll);
            this.groupBox3.Controls.Add(this.rdoIOLast);
            this.groupBox3.Controls.Add(this.rdoIOPage);
            this.groupBox3.Controls.Add(this.txtIOHeight);
            this.groupBox3.Controls.Add(this.lblIOHeight);
            this.groupBox3.Controls.Add(this.txtIOTop);
            this.groupBox3.Controls.Add(this.lblIOTop);
            this.groupBox3.Controls.Add(this.txtIOWidth);
            this.groupBox3.Controls.Add(this.lblIOWidth);
            this.groupBox3.Controls.Add(this.txtIOLeft);
            this.groupBox3.Controls.Add(this.lblIOLeft);
            this.groupBox3.Location = new System.Drawing.Point(16, 14);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox3.Size = new System.Drawing.Size(555, 392);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            // 
            // txtIOPage
            // 
            this.txtIOPage.Location = new System.Drawing.Point(280, 114);
            this.txtIOPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIOPage.Name = "txtIOPage";
            this.txtIOPage.Size = new System.Drawing.Size(86, 26);
            this.txtIOPage.TabIndex = 16;
            // 
            // rdoIOAll
            // 
            this.rdoIOAll.Location = new System.Drawing.Point(246, 149);
            this.rdoIOAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoIOAll.Name = "rdoIOAll";
            this.rdoIOAll.Size = new System.Drawing.Size(226, 26);
            this.rdoIOAll.TabIndex = 15;
            this.rdoIOAll.TabStop = true;
            this.rdoIOAll.Text = "Signature on All Pages";
            this.rdoIOAll.UseVisualStyleBackColor = true;
            // 
            // rdoIOLast
            // 
            this.rdoIOLast.Location = new System.Drawing.Point(26, 149);
            this.rdoIOLast.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoIOLast.Name = "rdoIOLast";
            this.rdoIOLast.Size = new System.Drawing.Size(226, 26);
            this.rdoIOLast.TabIndex = 14;
            this.rdoIOLast.TabStop = true;
            this.rdoIOLast.Text = "Signature on Last Page";
            this.rdoIOLast.UseVisualStyleBackColor = true;
            this.rdoIOLast.CheckedChanged += new System.EventHandler(this.rdoIOLast_CheckedChanged);
            // 
            // rdoIOPage
            // 
            this.rdoIOPage.Checked = true;
            this.rdoIOPage.Location = new System.Drawing.Point(26, 115);
            this.rdoIOPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoIOPage.Name = "rdoIOPage";
            this.rdoIOPage.Size = new System.Drawing.Size(226, 26);
            this.rdoIOPage.TabIndex = 13;
            this.rdoIOPage.TabStop = true;
            this.rdoIOPage.Text = "Signature on Page";
            this.rdoIOPage.UseVisualStyleBackColor = true;
            this.rdoIOPage.CheckedChanged += new System.EventHandler(this.rdoIOPage_CheckedChanged);
            // 
            // txtIOHeight
            // 
            this.txtIOHeight.Location = new System.Drawing.Point(402, 72);
            this.txtIOHeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIOHeight.Name = "txtIOHeight";
            this.txtIOHeight.Size = new System.Drawing.Size(68, 26);
            this.txtIOHeight.TabIndex = 11;
            // 
            // lblIOHeight
            // 
            this.lblIOHeight.Location = new System.Drawing.Point(303, 77);
            this.lblIOHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIOHeight.Name = "lblIOHeight";
            this.lblIOHeight.Size = new System.Drawing.Size(90, 20);
            this.lblIOHeight.TabIndex = 10;
            this.lblIOHeight.Text = "Height:";
            // 
            // txtIOTop
            // 
            this.txtIOTop.Location = new System.Drawing.Point(402, 34);
            this.txtIOTop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIOTop.Name = "txtIOTop";
            this.txtIOTop.Size = new System.Drawing.Size(68, 26);
            this.txtIOTop.TabIndex = 9;
            // 
            // lblIOTop
            // 
            this.lblIOTop.Location = new System.Drawing.Point(300, 38);
            this.lblIOTop.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIOTop.Name = "lblIOTop";
            this.lblIOTop.Size = new System.Drawing.Size(93, 20);
            this.lblIOTop.TabIndex = 8;
            this.lblIOTop.Text = "Top:";
            // 
            // txtIOWidth
            // 
            this.txtIOWidth.Location = new System.Drawing.Point(123, 72);
            this.txtIOWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIOWidth.Name = "txtIOWidth";
            this.txtIOWidth.Size = new System.Drawing.Size(68, 26);
            this.txtIOWidth.TabIndex = 7;
            // 
            // lblIOWidth
            // 
            this.lblIOWidth.Location = new System.Drawing.Point(26, 85);
            this.lblIOWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIOWidth.Name = "lblIOWidth";
            this.lblIOWidth.Size = new System.Drawing.Size(81, 26);
            this.lblIOWidth.TabIndex = 6;
            this.lblIOWidth.Text = "Width:";
            // 
            // txtIOLeft
            // 
            this.txtIOLeft.Location = new System.Drawing.Point(123, 34);
            this.txtIOLeft.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIOLeft.Name = "txtIOLeft";
            this.txtIOLeft.Size = new System.Drawing.Size(68, 26);
            this.txtIOLeft.TabIndex = 5;
            // 
            // lblIOLeft
            // 
            this.lblIOLeft.Location = new System.Drawing.Point(26, 38);
            this.lblIOLeft.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIOLeft.Name = "lblIOLeft";
            this.lblIOLeft.Size = new System.Drawing.Size(81, 20);
            this.lblIOLeft.TabIndex = 4;
            this.lblIOLeft.Text = "Left:";
            // 
            // tabSecureLogic
            // 
            this.tabSecureLogic.Controls.Add(this.gbSLTestSign);
            this.tabSecureLogic.Controls.Add(this.groupBox5);
            this.tabSecureLogic.Location = new System.Drawing.Point(4, 29);
            this.tabSecureLogic.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabSecureLogic.Name = "tabSecureLogic";
            this.tabSecureLogic.Size = new System.Drawing.Size(1057, 732);
            this.tabSecureLogic.TabIndex = 7;
            this.tabSecureLogic.Text = "SecureLogic";
            this.tabSecureLogic.UseVisualStyleBackColor = true;
            // 
            // gbSLTestSign
            // 
            this.gbSLTestSign.Controls.Add(this.btnSLBrowse);
            this.gbSLTestSign.Controls.Add(this.btnSLSign);
            this.gbSLTestSign.Controls.Add(this.txtSLTest);
            this.gbSLTestSign.Location = new System.Drawing.Point(15, 628);
            this.gbSLTestSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbSLTestSign.Name = "gbSLTestSign";
            this.gbSLTestSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbSLTestSign.Size = new System.Drawing.Size(1023, 72);
            this.gbSLTestSign.TabIndex = 36;
            this.gbSLTestSign.TabStop = false;
            this.gbSLTestSign.Text = "Test Sign";
            // 
            // btnSLBrowse
            // 
            this.btnSLBrowse.Location = new System.Drawing.Point(843, 26);
            this.btnSLBrowse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSLBrowse.Name = "btnSLBrowse";
            this.btnSLBrowse.Size = new System.Drawing.Size(50, 35);
            this.btnSLBrowse.TabIndex = 20;
            this.btnSLBrowse.Text = "...";
            this.btnSLBrowse.UseVisualStyleBackColor = true;
            this.btnSLBrowse.Click += new System.EventHandler(this.btnSLBrowse_Click);
            // 
            // btnSLSign
            // 
            this.btnSLSign.Location = new System.Drawing.Point(902, 26);
            this.btnSLSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSLSign.Name = "btnSLSign";
            this.btnSLSign.Size = new System.Drawing.Size(112, 35);
            this.btnSLSign.TabIndex = 21;
            this.btnSLSign.Text = "Sign";
            this.btnSLSign.UseVisualStyleBackColor = true;
            this.btnSLSign.Click += new System.EventHandler(this.btnSLSign_Click);
            // 
            // txtSLTest
            // 
            this.txtSLTest.Location = new System.Drawing.Point(24, 26);
            this.txtSLTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLTest.Name = "txtSLTest";
            this.txtSLTest.Size = new System.Drawing.Size(808, 26);
            this.txtSLTest.TabIndex = 19;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtSLTimeout);
            this.groupBox5.Controls.Add(this.lblSLTimeout);
            this.groupBox5.Controls.Add(this.txtSLPass);
            this.groupBox5.Controls.Add(this.lblSLPass);
            this.groupBox5.Controls.Add(this.txtSLSec);
            this.groupBox5.Controls.Add(this.txtSLID);
            this.groupBox5.Controls.Add(this.lblSLID);
            this.groupBox5.Controls.Add(this.lblSLPrim);
            this.groupBox5.Controls.Add(this.txtSLPort);
            this.groupBox5.Controls.Add(this.lblSLSec);
            this.groupBox5.Controls.Add(this.lblSLPort);
            this.groupBox5.Controls.Add(this.txtSLPrim);
            this.groupBox5.Controls.Add(this.groupBox6);
            this.groupBox5.Controls.Add(this.groupBox7);
            this.groupBox5.Location = new System.Drawing.Point(15, 25);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox5.Size = new System.Drawing.Size(1023, 594);
            this.groupBox5.TabIndex = 35;
            this.groupBox5.TabStop = false;
            // 
            // txtSLTimeout
            // 
            this.txtSLTimeout.Location = new System.Drawing.Point(686, 538);
            this.txtSLTimeout.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLTimeout.Name = "txtSLTimeout";
            this.txtSLTimeout.Size = new System.Drawing.Size(68, 26);
            this.txtSLTimeout.TabIndex = 18;
            // 
            // lblSLTimeout
            // 
            this.lblSLTimeout.Location = new System.Drawing.Point(588, 543);
            this.lblSLTimeout.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLTimeout.Name = "lblSLTimeout";
            this.lblSLTimeout.Size = new System.Drawing.Size(81, 26);
            this.lblSLTimeout.TabIndex = 35;
            this.lblSLTimeout.Text = "Timeout:";
            // 
            // txtSLPass
            // 
            this.txtSLPass.Location = new System.Drawing.Point(183, 72);
            this.txtSLPass.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLPass.Name = "txtSLPass";
            this.txtSLPass.PasswordChar = '*';
            this.txtSLPass.Size = new System.Drawing.Size(388, 26);
            this.txtSLPass.TabIndex = 2;
            // 
            // lblSLPass
            // 
            this.lblSLPass.Location = new System.Drawing.Point(15, 77);
            this.lblSLPass.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLPass.Name = "lblSLPass";
            this.lblSLPass.Size = new System.Drawing.Size(159, 20);
            this.lblSLPass.TabIndex = 33;
            this.lblSLPass.Text = "Password:";
            // 
            // txtSLSec
            // 
            this.txtSLSec.Location = new System.Drawing.Point(182, 157);
            this.txtSLSec.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLSec.Name = "txtSLSec";
            this.txtSLSec.Size = new System.Drawing.Size(388, 26);
            this.txtSLSec.TabIndex = 4;
            // 
            // txtSLID
            // 
            this.txtSLID.Location = new System.Drawing.Point(182, 32);
            this.txtSLID.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLID.Name = "txtSLID";
            this.txtSLID.Size = new System.Drawing.Size(388, 26);
            this.txtSLID.TabIndex = 1;
            // 
            // lblSLID
            // 
            this.lblSLID.Location = new System.Drawing.Point(14, 37);
            this.lblSLID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLID.Name = "lblSLID";
            this.lblSLID.Size = new System.Drawing.Size(159, 20);
            this.lblSLID.TabIndex = 30;
            this.lblSLID.Text = "User ID:";
            // 
            // lblSLPrim
            // 
            this.lblSLPrim.Location = new System.Drawing.Point(14, 118);
            this.lblSLPrim.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLPrim.Name = "lblSLPrim";
            this.lblSLPrim.Size = new System.Drawing.Size(159, 20);
            this.lblSLPrim.TabIndex = 0;
            this.lblSLPrim.Text = "Primary URL:";
            // 
            // txtSLPort
            // 
            this.txtSLPort.Location = new System.Drawing.Point(183, 198);
            this.txtSLPort.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLPort.Name = "txtSLPort";
            this.txtSLPort.Size = new System.Drawing.Size(388, 26);
            this.txtSLPort.TabIndex = 5;
            // 
            // lblSLSec
            // 
            this.lblSLSec.Location = new System.Drawing.Point(14, 162);
            this.lblSLSec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLSec.Name = "lblSLSec";
            this.lblSLSec.Size = new System.Drawing.Size(159, 20);
            this.lblSLSec.TabIndex = 26;
            this.lblSLSec.Text = "Secondary URL:";
            // 
            // lblSLPort
            // 
            this.lblSLPort.Location = new System.Drawing.Point(15, 203);
            this.lblSLPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLPort.Name = "lblSLPort";
            this.lblSLPort.Size = new System.Drawing.Size(159, 20);
            this.lblSLPort.TabIndex = 28;
            this.lblSLPort.Text = "Port:";
            // 
            // txtSLPrim
            // 
            this.txtSLPrim.Location = new System.Drawing.Point(182, 114);
            this.txtSLPrim.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLPrim.Name = "txtSLPrim";
            this.txtSLPrim.Size = new System.Drawing.Size(388, 26);
            this.txtSLPrim.TabIndex = 3;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.chkSLImageOnly);
            this.groupBox6.Controls.Add(this.picSLImage);
            this.groupBox6.Controls.Add(this.btnSLImagePath);
            this.groupBox6.Controls.Add(this.txtSLImagePath);
            this.groupBox6.Controls.Add(this.lblSLImagePath);
            this.groupBox6.Location = new System.Drawing.Point(580, 14);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox6.Size = new System.Drawing.Size(435, 482);
            this.groupBox6.TabIndex = 41;
            this.groupBox6.TabStop = false;
            // 
            // chkSLImageOnly
            // 
            this.chkSLImageOnly.AutoSize = true;
            this.chkSLImageOnly.Location = new System.Drawing.Point(14, 442);
            this.chkSLImageOnly.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSLImageOnly.Name = "chkSLImageOnly";
            this.chkSLImageOnly.Size = new System.Drawing.Size(115, 24);
            this.chkSLImageOnly.TabIndex = 17;
            this.chkSLImageOnly.Text = "Image Only";
            this.chkSLImageOnly.UseVisualStyleBackColor = true;
            // 
            // picSLImage
            // 
            this.picSLImage.Location = new System.Drawing.Point(12, 100);
            this.picSLImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picSLImage.Name = "picSLImage";
            this.picSLImage.Size = new System.Drawing.Size(368, 329);
            this.picSLImage.TabIndex = 9;
            this.picSLImage.TabStop = false;
            // 
            // btnSLImagePath
            // 
            this.btnSLImagePath.Location = new System.Drawing.Point(388, 55);
            this.btnSLImagePath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSLImagePath.Name = "btnSLImagePath";
            this.btnSLImagePath.Size = new System.Drawing.Size(39, 35);
            this.btnSLImagePath.TabIndex = 16;
            this.btnSLImagePath.Text = "...";
            this.btnSLImagePath.UseVisualStyleBackColor = true;
            this.btnSLImagePath.Click += new System.EventHandler(this.btnSLImagePath_Click);
            // 
            // txtSLImagePath
            // 
            this.txtSLImagePath.Location = new System.Drawing.Point(12, 60);
            this.txtSLImagePath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLImagePath.Name = "txtSLImagePath";
            this.txtSLImagePath.Size = new System.Drawing.Size(366, 26);
            this.txtSLImagePath.TabIndex = 15;
            // 
            // lblSLImagePath
            // 
            this.lblSLImagePath.Location = new System.Drawing.Point(9, 28);
            this.lblSLImagePath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLImagePath.Name = "lblSLImagePath";
            this.lblSLImagePath.Size = new System.Drawing.Size(147, 20);
            this.lblSLImagePath.TabIndex = 6;
            this.lblSLImagePath.Text = "Image File Path:";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.chkSLRelative);
            this.groupBox7.Controls.Add(this.chkSLLastPage);
            this.groupBox7.Controls.Add(this.txtSLContact);
            this.groupBox7.Controls.Add(this.lblSLContact);
            this.groupBox7.Controls.Add(this.txtSLLocation);
            this.groupBox7.Controls.Add(this.txtSLTop);
            this.groupBox7.Controls.Add(this.lblSLTop);
            this.groupBox7.Controls.Add(this.lblSLLocation);
            this.groupBox7.Controls.Add(this.txtSLReason);
            this.groupBox7.Controls.Add(this.lblSLReason);
            this.groupBox7.Controls.Add(this.txtSLHeight);
            this.groupBox7.Controls.Add(this.lblSLHeight);
            this.groupBox7.Controls.Add(this.txtSLWidth);
            this.groupBox7.Controls.Add(this.lblSLWidth);
            this.groupBox7.Controls.Add(this.txtSLLeft);
            this.groupBox7.Controls.Add(this.lblSLLeft);
            this.groupBox7.Location = new System.Drawing.Point(18, 235);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox7.Size = new System.Drawing.Size(555, 334);
            this.groupBox7.TabIndex = 32;
            this.groupBox7.TabStop = false;
            // 
            // chkSLRelative
            // 
            this.chkSLRelative.Location = new System.Drawing.Point(28, 106);
            this.chkSLRelative.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSLRelative.Name = "chkSLRelative";
            this.chkSLRelative.Size = new System.Drawing.Size(498, 55);
            this.chkSLRelative.TabIndex = 10;
            this.chkSLRelative.Text = "The position and size of the signature relative to the size of an A4 page";
            this.chkSLRelative.UseVisualStyleBackColor = true;
            // 
            // chkSLLastPage
            // 
            this.chkSLLastPage.AutoSize = true;
            this.chkSLLastPage.Location = new System.Drawing.Point(28, 171);
            this.chkSLLastPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSLLastPage.Name = "chkSLLastPage";
            this.chkSLLastPage.Size = new System.Drawing.Size(202, 24);
            this.chkSLLastPage.TabIndex = 11;
            this.chkSLLastPage.Text = "Signature on Last Page";
            this.chkSLLastPage.UseVisualStyleBackColor = true;
            // 
            // txtSLContact
            // 
            this.txtSLContact.Location = new System.Drawing.Point(230, 285);
            this.txtSLContact.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLContact.Name = "txtSLContact";
            this.txtSLContact.Size = new System.Drawing.Size(272, 26);
            this.txtSLContact.TabIndex = 14;
            // 
            // lblSLContact
            // 
            this.lblSLContact.Location = new System.Drawing.Point(24, 289);
            this.lblSLContact.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLContact.Name = "lblSLContact";
            this.lblSLContact.Size = new System.Drawing.Size(196, 20);
            this.lblSLContact.TabIndex = 21;
            this.lblSLContact.Text = "Contact Information:";
            // 
            // txtSLLocation
            // 
            this.txtSLLocation.Location = new System.Drawing.Point(230, 246);
            this.txtSLLocation.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLLocation.Name = "txtSLLocation";
            this.txtSLLocation.Size = new System.Drawing.Size(272, 26);
            this.txtSLLocation.TabIndex = 13;
            // 
            // txtSLTop
            // 
            this.txtSLTop.Location = new System.Drawing.Point(122, 68);
            this.txtSLTop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLTop.Name = "txtSLTop";
            this.txtSLTop.Size = new System.Drawing.Size(68, 26);
            this.txtSLTop.TabIndex = 7;
            // 
            // lblSLTop
            // 
            this.lblSLTop.Location = new System.Drawing.Point(20, 72);
            this.lblSLTop.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLTop.Name = "lblSLTop";
            this.lblSLTop.Size = new System.Drawing.Size(93, 20);
            this.lblSLTop.TabIndex = 8;
            this.lblSLTop.Text = "Top:";
            // 
            // lblSLLocation
            // 
            this.lblSLLocation.Location = new System.Drawing.Point(24, 251);
            this.lblSLLocation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLLocation.Name = "lblSLLocation";
            this.lblSLLocation.Size = new System.Drawing.Size(196, 20);
            this.lblSLLocation.TabIndex = 19;
            this.lblSLLocation.Text = "Signing Location:";
            // 
            // txtSLReason
            // 
            this.txtSLReason.Location = new System.Drawing.Point(230, 208);
            this.txtSLReason.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLReason.Name = "txtSLReason";
            this.txtSLReason.Size = new System.Drawing.Size(272, 26);
            this.txtSLReason.TabIndex = 12;
            // 
            // lblSLReason
            // 
            this.lblSLReason.Location = new System.Drawing.Point(24, 212);
            this.lblSLReason.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLReason.Name = "lblSLReason";
            this.lblSLReason.Size = new System.Drawing.Size(196, 20);
            this.lblSLReason.TabIndex = 17;
            this.lblSLReason.Text = "Signing Reason:";
            // 
            // txtSLHeight
            // 
            this.txtSLHeight.Location = new System.Drawing.Point(434, 29);
            this.txtSLHeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLHeight.Name = "txtSLHeight";
            this.txtSLHeight.Size = new System.Drawing.Size(68, 26);
            this.txtSLHeight.TabIndex = 8;
            // 
            // lblSLHeight
            // 
            this.lblSLHeight.Location = new System.Drawing.Point(332, 34);
            this.lblSLHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLHeight.Name = "lblSLHeight";
            this.lblSLHeight.Size = new System.Drawing.Size(90, 20);
            this.lblSLHeight.TabIndex = 10;
            this.lblSLHeight.Text = "Height:";
            // 
            // txtSLWidth
            // 
            this.txtSLWidth.Location = new System.Drawing.Point(434, 69);
            this.txtSLWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLWidth.Name = "txtSLWidth";
            this.txtSLWidth.Size = new System.Drawing.Size(68, 26);
            this.txtSLWidth.TabIndex = 9;
            // 
            // lblSLWidth
            // 
            this.lblSLWidth.Location = new System.Drawing.Point(336, 74);
            this.lblSLWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLWidth.Name = "lblSLWidth";
            this.lblSLWidth.Size = new System.Drawing.Size(81, 26);
            this.lblSLWidth.TabIndex = 6;
            this.lblSLWidth.Text = "Width:";
            // 
            // txtSLLeft
            // 
            this.txtSLLeft.Location = new System.Drawing.Point(122, 28);
            this.txtSLLeft.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSLLeft.Name = "txtSLLeft";
            this.txtSLLeft.Size = new System.Drawing.Size(68, 26);
            this.txtSLLeft.TabIndex = 6;
            // 
            // lblSLLeft
            // 
            this.lblSLLeft.Location = new System.Drawing.Point(24, 32);
            this.lblSLLeft.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSLLeft.Name = "lblSLLeft";
            this.lblSLLeft.Size = new System.Drawing.Size(81, 20);
            this.lblSLLeft.TabIndex = 4;
            this.lblSLLeft.Text = "Left:";
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1101, 884);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabConfig);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.grPrint.ResumeLayout(false);
            this.grCommon.ResumeLayout(false);
            this.grCommon.PerformLayout();
            this.grMessageOptions.ResumeLayout(false);
            this.grMessageOptions.PerformLayout();
            this.tabConfig.ResumeLayout(false);
            this.tabArchive.ResumeLayout(false);
            this.grArchiveOptions.ResumeLayout(false);
            this.grArchiveOptions.PerformLayout();
            this.tabDirectSign.ResumeLayout(false);
            this.grTestDirectSign.ResumeLayout(false);
            this.grTestDirectSign.PerformLayout();
            this.grDirect.ResumeLayout(false);
            this.grDirect.PerformLayout();
            this.grImage.ResumeLayout(false);
            this.grImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.grSign.ResumeLayout(false);
            this.grSign.PerformLayout();
            this.tabSmartSign.ResumeLayout(false);
            this.grTestSmartSign.ResumeLayout(false);
            this.grTestSmartSign.PerformLayout();
            this.grSmartSign.ResumeLayout(false);
            this.grSmartSign.PerformLayout();
            this.tabImageOnly.ResumeLayout(false);
            this.grIOTest.ResumeLayout(false);
            this.grIOTest.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIOImg)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabSecureLogic.ResumeLayout(false);
            this.gbSLTestSign.ResumeLayout(false);
            this.gbSLTestSign.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSLImage)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
