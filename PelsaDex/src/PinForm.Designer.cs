namespace PelsaDex
{
    partial class PinForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkSave = new System.Windows.Forms.CheckBox();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.lblPin = new System.Windows.Forms.Label();
            this.cmbCertificate = new System.Windows.Forms.ComboBox();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.rdoPerm = new System.Windows.Forms.RadioButton();
            this.rdoTemp = new System.Windows.Forms.RadioButton();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(211, 145);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(292, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkSave
            // 
            this.chkSave.AutoSize = true;
            this.chkSave.Location = new System.Drawing.Point(17, 74);
            this.chkSave.Name = "chkSave";
            this.chkSave.Size = new System.Drawing.Size(109, 17);
            this.chkSave.TabIndex = 16;
            this.chkSave.Text = "Save your choice";
            this.chkSave.UseVisualStyleBackColor = true;
            this.chkSave.CheckedChanged += new System.EventHandler(this.chkSave_CheckedChanged);
            // 
            // txtPin
            // 
            this.txtPin.Location = new System.Drawing.Point(101, 39);
            this.txtPin.Name = "txtPin";
            this.txtPin.PasswordChar = '*';
            this.txtPin.Size = new System.Drawing.Size(266, 20);
            this.txtPin.TabIndex = 15;
            // 
            // lblPin
            // 
            this.lblPin.AutoSize = true;
            this.lblPin.Location = new System.Drawing.Point(14, 42);
            this.lblPin.Name = "lblPin";
            this.lblPin.Size = new System.Drawing.Size(53, 13);
            this.lblPin.TabIndex = 14;
            this.lblPin.Text = "Card PIN:";
            // 
            // cmbCertificate
            // 
            this.cmbCertificate.FormattingEnabled = true;
            this.cmbCertificate.Location = new System.Drawing.Point(101, 12);
            this.cmbCertificate.Name = "cmbCertificate";
            this.cmbCertificate.Size = new System.Drawing.Size(266, 21);
            this.cmbCertificate.TabIndex = 13;
            // 
            // lblCertificate
            // 
            this.lblCertificate.AutoSize = true;
            this.lblCertificate.Location = new System.Drawing.Point(14, 15);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(57, 13);
            this.lblCertificate.TabIndex = 12;
            this.lblCertificate.Text = "Certificate:";
            // 
            // rdoPerm
            // 
            this.rdoPerm.AutoSize = true;
            this.rdoPerm.Location = new System.Drawing.Point(41, 120);
            this.rdoPerm.Name = "rdoPerm";
            this.rdoPerm.Size = new System.Drawing.Size(158, 17);
            this.rdoPerm.TabIndex = 19;
            this.rdoPerm.TabStop = true;
            this.rdoPerm.Text = "Save password permanently";
            this.rdoPerm.UseVisualStyleBackColor = true;
            this.rdoPerm.CheckedChanged += new System.EventHandler(this.rdoPerm_CheckedChanged);
            // 
            // rdoTemp
            // 
            this.rdoTemp.AutoSize = true;
            this.rdoTemp.Checked = true;
            this.rdoTemp.Location = new System.Drawing.Point(41, 97);
            this.rdoTemp.Name = "rdoTemp";
            this.rdoTemp.Size = new System.Drawing.Size(188, 17);
            this.rdoTemp.TabIndex = 20;
            this.rdoTemp.TabStop = true;
            this.rdoTemp.Text = "Save password temporarily (days) :";
            this.rdoTemp.UseVisualStyleBackColor = true;
            this.rdoTemp.CheckedChanged += new System.EventHandler(this.rdoTemp_CheckedChanged);
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(301, 94);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(66, 20);
            this.txtDays.TabIndex = 21;
            this.txtDays.Text = "1";
            // 
            // PinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 182);
            this.ControlBox = false;
            this.Controls.Add(this.txtDays);
            this.Controls.Add(this.rdoTemp);
            this.Controls.Add(this.rdoPerm);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkSave);
            this.Controls.Add(this.txtPin);
            this.Controls.Add(this.lblPin);
            this.Controls.Add(this.cmbCertificate);
            this.Controls.Add(this.lblCertificate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PinForm";
            this.RightToLeftLayout = true;
            this.Text = "Select Certificate";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PinForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkSave;
        private System.Windows.Forms.TextBox txtPin;
        private System.Windows.Forms.Label lblPin;
        private System.Windows.Forms.ComboBox cmbCertificate;
        private System.Windows.Forms.Label lblCertificate;
        private System.Windows.Forms.RadioButton rdoPerm;
        private System.Windows.Forms.RadioButton rdoTemp;
        private System.Windows.Forms.TextBox txtDays;
    }
}
