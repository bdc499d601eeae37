/*
 * A modal dialog that lets the user pick one signing certificate from a '|'-separated list and
 * returns its card name, PIN, serial number and certificate text through public properties. The
 * constructor parses the list into CertList and fills the combo box with the names. The OK handler
 * looks the chosen name up in CertList and copies its fields out before closing with
 * DialogResult.OK. A Hebrew flag switches the form to right-to-left layout and Hebrew captions.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;

namespace Common
{
    public class frmSelectCard : Form
    {
        public string CardName { get; set; }
        public string PIN { get; set; }
        public string SN { get; set; }
        public string Cert { get; set; }

        #region Hebrew Related
        bool bHeb = false;
        /// <summary>
        /// Runs after InitializeComponent, so the Hebrew captions written here replace the
        /// designer's English text.
        /// </summary>
        private void frmSelectCard_Load(object sender, EventArgs e)
        {
            if (bHeb)
            {
                SetRTL(bHeb);
                refreshControls();
            }
        }
        private void SetRTL(bool setRTL)
        {
            // Only direct children of the form are changed, and the setRTL argument is not read.
            foreach (Control c in this.Controls)
            {
                c.RightToLeft = RightToLeft.Yes;
            }
        }

        private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            // Mirrors X across the parent's width; for example, a 79-wide control at X=303 in a
            // 399-wide parent moves to X=17.
            return new Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);
        }
        private void switch_language()
        {
            try
            {
                if (bHeb)
                {
                    this.RightToLeft = RightToLeft.Yes;
                    RightToLeftLayout = true;
                }
                else
                {
                    this.RightToLeft = RightToLeft.No;
                    RightToLeftLayout = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void refreshControls()
        {
            if (bHeb)
            {
                this.Text = "בחירת תעודה לביצוע חתימה";
                btnCancel.Text="בטל";
                btnOK.Text="אישור";
                lblCertificate.Text = "תעודה:";
            }
            else
            {
                this.Text = "Select Card";
                btnCancel.Text="Cancel";
                btnOK.Text="OK";
                lblCertificate.Text = "Certificate:";
            }
        }
        #endregion

        public frmSelectCard(string sCert,bool heb)
        {
            bHeb = heb;
            // Called before InitializeComponent, so it sets only form-level direction; the child
            // controls are switched later in the Load handler.
            switch_language();
            InitializeComponent();
            CertList = new List<SignCertificate>();
            string[] sCerts = sCert.Split('|');
            foreach (string item in sCerts)
            {
                // Empty entries are skipped, so a leading, trailing or doubled '|' adds no item.
                if (item.Length == 0) { continue; }
                SignCertificate cert = new SignCertificate(item);
                // Duplicate names keep only the first certificate, so CertList and the combo items
                // hold the same names in the same order.
                if (!cmbCert.Items.Contains(cert.Name))
                {
                    CertList.Add(cert);
                    cmbCert.Items.Add(cert.Name);
                }
            }
        }

        List<SignCertificate> CertList;

        private void btnOK_Click(object sender, EventArgs e)
        {
            CardName = cmbCert.Text;
            // The combo text can be typed as well as picked, so no match is possible. In that case
            // the dialog stays open and only CardName has changed.
            SignCertificate selectCert = CertList.Find(x => x.Name == CardName);
            if (selectCert == null) { return; }
            PIN = selectCert.PIN;
            SN = selectCert.SN;
            Cert = selectCert.Cert;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also sets DialogResult.Cancel in the designer, so this assignment repeats
            // that value.
            this.DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblCertificate;
        private System.Windows.Forms.ComboBox cmbCert;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.cmbCert = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(218, 38);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 23);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(303, 38);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(79, 23);
            this.btnOK.TabIndex = 48;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblCertificate
            // 
            this.lblCertificate.Location = new System.Drawing.Point(12, 15);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(71, 13);
            this.lblCertificate.TabIndex = 41;
            this.lblCertificate.Text = "Certificate:";
            // 
            // cmbCert
            // 
            this.cmbCert.FormattingEnabled = true;
            this.cmbCert.Location = new System.Drawing.Point(89, 12);
            this.cmbCert.Name = "cmbCert";
            this.cmbCert.Size = new System.Drawing.Size(293, 21);
            this.cmbCert.TabIndex = 51;
            // 
            // frmSelectCard
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(399, 69);
            this.Controls.Add(this.cmbCert);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblCertificate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectCard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Card";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmSelectCard_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
