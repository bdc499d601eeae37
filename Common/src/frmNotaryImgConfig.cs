/*
 * Lets the user set where and on which pages the notary signature image is placed, and which image
 * file is used. Each dialog creates one Configure instance from a fixed ini path. The constructor
 * builds the controls. For Hebrew it then sets right-to-left, mirrors positions inside each group
 * box and swaps in translated texts, and it always finishes by copying the config values into the
 * boxes. OK and Apply both go through SaveSettings, which parses the four numbers and encodes the
 * page choice back into config. OK closes the dialog only when that save succeeds.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Common
{
    /// <summary>
    /// Dialog for where the notary signature image is stamped: position, size, which pages and
    /// which image file. Values are read from and written to the Configure object for the ini file
    /// beside the executable.
    /// </summary>
    public class frmNotaryImgConfig : Form
    {
        /// <summary>
        /// Supplies the name prefix of the ini file, which becomes the startup folder, a backslash,
        /// this value and "Printer.ini".
        /// </summary>
        static string sVenName = "TORDALOR";
        private bool bHeb = false;
        /// <summary>
        /// Static initializers run in text order, so sVenName must stay above this line. Otherwise
        /// it would still be null when this path is built.
        /// </summary>
        private static string sIniPath = Application.StartupPath + "\\" + sVenName + "Printer.ini";
        /// <summary>
        /// Instance field initializers run after static ones, so sIniPath is already set here.
        /// LoadSignSettings and SaveSignSettings both work on this one object.
        /// </summary>
        private Configure config = new Configure(sIniPath);

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent runs first because every later step reads or writes the controls it
        /// creates.
        /// </summary>
        public frmNotaryImgConfig()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Language code 1 selects Hebrew. Any other value keeps the designer's English layout
            // and texts.
            bHeb = config._Language == (int)Language.Hebrew;
            if (bHeb)
            {
                // The order here is direction, then mirrored positions, then translated texts.
                // Settings load last in either language.
                switch_language();
                SetRTL(bHeb);
                refreshControls();
            }
            LoadSettings();
        }

        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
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
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnOK;
        
        /// <summary>
        /// disposing is true for an explicit Dispose call, when owned components may be released.
        /// base.Dispose must run in either case.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // InitializeComponent here never assigns components, so this check is what keeps
                // Dispose from throwing.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// rdoIOPage.Checked is set before its CheckedChanged handler is attached, so no handler
        /// runs while the controls are built. The three radio buttons share groupBox3 and so
        /// uncheck one another.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIOImg)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Location = new System.Drawing.Point(15, 14);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Size = new System.Drawing.Size(1023, 424);
            this.groupBox1.TabIndex = 36;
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
            this.txtIOHeight.Location = new System.Drawing.Point(444, 72);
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
            this.lblIOHeight.Size = new System.Drawing.Size(133, 21);
            this.lblIOHeight.TabIndex = 10;
            this.lblIOHeight.Text = "Height:";
            // 
            // txtIOTop
            // 
            this.txtIOTop.Location = new System.Drawing.Point(444, 34);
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
            this.lblIOTop.Size = new System.Drawing.Size(136, 22);
            this.lblIOTop.TabIndex = 8;
            this.lblIOTop.Text = "Top:";
            // 
            // txtIOWidth
            // 
            this.txtIOWidth.Location = new System.Drawing.Point(165, 72);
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
            this.lblIOWidth.Size = new System.Drawing.Size(131, 26);
            this.lblIOWidth.TabIndex = 6;
            this.lblIOWidth.Text = "Width:";
            // 
            // txtIOLeft
            // 
            this.txtIOLeft.Location = new System.Drawing.Point(165, 34);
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
            this.lblIOLeft.Size = new System.Drawing.Size(131, 22);
            this.lblIOLeft.TabIndex = 4;
            this.lblIOLeft.Text = "Left:";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(805, 448);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 35);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(926, 448);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(112, 35);
            this.btnApply.TabIndex = 38;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(685, 448);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 35);
            this.btnOK.TabIndex = 39;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmNotaryImgConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1069, 500);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNotaryImgConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmNotaryImgConfig";
            this.Load += new System.EventHandler(this.frmNotaryImgConfig_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIOImg)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Nothing runs here, because every setup step has already happened in the constructor
        /// before Load is raised.
        /// </summary>
        private void frmNotaryImgConfig_Load(object sender, System.EventArgs e)
        {

        }

        private void SetRTL(bool setRTL)
        {
            ApplyRTL(setRTL, this);
        }

        /// <summary>
        /// Mirrors the children of each Panel or GroupBox and then recurses into every child. The
        /// form's own direct children are never moved, because the form is neither type. Running
        /// this twice puts every control back where it was.
        /// </summary>
        private void ApplyRTL(bool yes, Control startControl)
        {
            if (startControl is Panel || startControl is GroupBox)
            {
                // The children are copied into an array before their locations are changed.
                Control[] controlArray = startControl.Controls.Cast<Control>().ToArray();
                for (int i = 0; i < controlArray.Length; i++)
                {
                    Control control = controlArray[i];
                    // At the top level this swaps the two inner groups inside the 1023-wide
                    // groupBox1: groupBox3 at X 16, width 555, moves to 452, and groupBox2 at X
                    // 580, width 435, moves to 8.
                    control.Location = CalculateRTL(control.Location, startControl.Size, control.Size);
                }
            }
            // Recursion runs after this level is moved, so each inner group box is placed first
            // and then has its own children mirrored within its unchanged size.
            foreach (Control child in startControl.Controls)
            {
                ApplyRTL(yes, child);
            }
        }

        private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            // Mirrors X inside the parent and keeps Y. For a 68-wide box at X 165 in a 555-wide
            // group, the result is 555 - 68 - 165 = 322.
            return new Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);
        }

        private void switch_language()
        {
            if (bHeb)
            {
                // Child controls inherit RightToLeft by default, so this flips text direction
                // throughout. Positions do not move; ApplyRTL does that.
                this.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                this.RightToLeft = RightToLeft.No;
            }
        }

        /// <summary>
        /// Returns true only when SaveSignSettings does. btnOK_Click uses the result to decide
        /// whether to close.
        /// </summary>
        private bool SaveSettings()
        {
            try
            {
                return SaveSignSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to save settings with error : " + ex.Message);
                return false;
            }
        }

        private void LoadSettings()
        {
            LoadSignSettings();
        }
        private void LoadSignSettings()
        {
            try
            {
                // Each box receives the stored integer as text so SaveSignSettings can parse it
                // back, for example 460 becomes "460" and then 460 again.
                txtIOLeft.Text = config._INotaryLeft.ToString();
                txtIOTop.Text = config._INotaryTop.ToString();
                txtIOWidth.Text = config._INotaryWidth.ToString();
                txtIOHeight.Text = config._INotaryHeight.ToString();
                string sPage = config._INotaryPage;

                // Page encoding: "0" means all pages, "-1" means the last page, and any other text
                // is a page number. An empty value falls through to the page-number branch.
                if (sPage == "0")
                {
                    rdoIOAll.Checked = true;
                    // Checking rdoIOAll unchecks rdoIOPage, which fires rdoIOPage_CheckedChanged
                    // and disables the box. This explicit assignment also covers the case where no
                    // check change occurs.
                    txtIOPage.Enabled = false;
                }
                else if (sPage == "-1")
                {
                    rdoIOLast.Checked = true;
                    txtIOPage.Enabled = false;
                }
                else
                {
                    rdoIOPage.Checked = true;
                    txtIOPage.Enabled = true;
                    txtIOPage.Text = sPage;
                }

                txtIOImgPath.Text = config._INotaryImagePath;
                // The preview is shown only when the saved file exists. A missing file leaves the
                // picture empty without a message.
                if (System.IO.File.Exists(config._INotaryImagePath))
                {
                    // A Bitmap created from a path keeps that file open for as long as the Bitmap
                    // lives. This one stays in picIOImg until btnIOImgPath_Click replaces it.
                    Bitmap image = new Bitmap(config._INotaryImagePath);
                    // StretchImage fills the 294 by 269 box, so the saved image can look
                    // distorted, unlike the Zoom mode used after picking a file.
                    picIOImg.SizeMode = PictureBoxSizeMode.StretchImage;
                    picIOImg.Image = image;
                }
            }
            catch (Exception ex)
            {
                // Boxes filled before the failing step keep their new text.
                MessageBox.Show("ConfigForm::LoadSignSettings Error : " + ex.Message);
            }
        }

        private void refreshControls()
        {
            if (bHeb)
            {
                this.Text = "הגדרות תמונת חתימת נוטריון";

                lblIOHeight.Text = "גובה:"; lblIOWidth.Text = "רוחב:";
                lblIOTop.Text = "מלמעלה(640):"; lblIOLeft.Text = "משמאל(460):";
                rdoIOAll.Text = "חתימה בכל הדפים";
                rdoIOLast.Text = "חתימה בעמוד אחרון";
                rdoIOPage.Text = "חתימה בעמוד:";
                lblIOImgPath.Text = "נתיב קובץ תמונה:";

                btnApply.Text = "החל";
                btnCancel.Text = "בטל";
                btnOK.Text = "אשר";
            }
            else
            {
                this.Text = "Configure Notary Sign Image";

                lblIOHeight.Text = "Height:"; lblIOWidth.Text = "Width:";
                lblIOTop.Text = "Top(640):"; lblIOLeft.Text = "Left(460):";
                rdoIOAll.Text = "Signature on All Pages";
                rdoIOLast.Text = "Signature on Last Page";
                rdoIOPage.Text = "Signature on Page:";
                lblIOImgPath.Text = "Image File Path:";

                btnApply.Text = "Apply";
                btnCancel.Text = "Cancel";
                btnOK.Text = "OK";
            }
        }

        /// <summary>
        /// Convert.ToInt32 throws on empty or non-numeric text. When a later box fails, the earlier
        /// properties have already been assigned to config. The page text is stored exactly as
        /// typed.
        /// </summary>
        private bool SaveSignSettings()
        {
            try
            {
                // Any Int32 text is accepted, negatives included, with no range check. "12.5" or
                // "" throws FormatException and "99999999999" throws OverflowException, and both
                // are caught below.
                config._INotaryLeft = Convert.ToInt32(txtIOLeft.Text);
                config._INotaryTop = Convert.ToInt32(txtIOTop.Text);
                config._INotaryWidth = Convert.ToInt32(txtIOWidth.Text);
                config._INotaryHeight = Convert.ToInt32(txtIOHeight.Text);
                if (rdoIOPage.Checked)
                {
                    // The typed text is not checked. Typing "0" or "-1" here therefore reads back
                    // on the next load as the all-pages or last-page option.
                    config._INotaryPage = txtIOPage.Text;
                }
                else if (rdoIOLast.Checked)
                {
                    config._INotaryPage = "-1";
                }
                else if (rdoIOAll.Checked)
                {
                    config._INotaryPage = "0";
                }
                // The path is stored whether or not the file exists, and LoadSignSettings then
                // shows no preview for a missing file.
                config._INotaryImagePath = txtIOImgPath.Text;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to Save sign settings : " + ex.Message);
                return false;
            }
        }
        #region Click OK button event handler

        private void btnOK_Click(object sender, System.EventArgs e)
        {

            // On failure the dialog stays open so the values can be corrected.
            if (!SaveSettings())
            {
                return;
            }

            // When the form is shown with ShowDialog, setting DialogResult already ends the modal
            // loop. Close also ends a form opened with Show.
            this.DialogResult = DialogResult.OK;
            this.Close();

        }
        #endregion

        #region Click Cancel button event handler
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Values that an earlier Apply assigned to config are not reverted; Cancel only
            // closes.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Click Apply button event handler

        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // Apply saves without closing. Any failure has already been reported by a message box.
            SaveSettings();

        }

        #endregion

        #region signature image settings

        /// <summary>
        /// This fires both when rdoIOPage gains its check and when it loses it, so the box is
        /// enabled exactly while the page-number option is chosen.
        /// </summary>
        private void rdoIOPage_CheckedChanged(object sender, EventArgs e)
        {
            txtIOPage.Enabled = rdoIOPage.Checked;
        }

        /// <summary>
        /// The path box is updated only after the Bitmap loads. An unreadable file shows the error
        /// and keeps the previous path. Zoom keeps the picked image's aspect ratio.
        /// </summary>
        private void btnIOImgPath_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fDialog = new OpenFileDialog();
                fDialog.Title = "Open Image";
                fDialog.Filter = "";
                // String.Format with no arguments returns the text as is. Entries are description
                // and pattern pairs, and the JPEG entry, being first, is the one selected when the
                // dialog opens.
                fDialog.Filter = String.Format("JPEG Files (*.JPG;*.JPEG;*.JPE;*.JFIF)|*.JPG;*.JPEG;*.JPE;*.JFIF|" + "BMP Files (*.BMP;*.DIB;*.RLE)|*.BMP;*.DIB;*.RLE|" + "GIF Files (*.GIF)|*.GIF|" + "TIFF Files (*.TIF;*.TIFF)|*.TIF;*.TIFF|" + "PNG Files (*.PNG)|*.PNG|" + "All Files (*.*)|*.*");
                if (fDialog.ShowDialog() == DialogResult.OK)
                {
                    picIOImg.SizeMode = PictureBoxSizeMode.Zoom;
                    // The old image is disposed only after the new one is assigned, so the picture
                    // box never holds a disposed image and the previous file is released.
                    Image oldImage = picIOImg.Image;
                    picIOImg.Image = new Bitmap(fDialog.FileName);
                    if (oldImage != null)
                        oldImage.Dispose();
                    txtIOImgPath.Text = fDialog.FileName;
                }
                fDialog.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
