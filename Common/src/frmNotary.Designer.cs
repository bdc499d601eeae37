namespace Common
{
    partial class frmNotary
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbLang = new System.Windows.Forms.GroupBox();
            this.rdb2 = new System.Windows.Forms.RadioButton();
            this.rdb1 = new System.Windows.Forms.RadioButton();
            this.gbName = new System.Windows.Forms.GroupBox();
            this.txtArab = new System.Windows.Forms.TextBox();
            this.lblArab = new System.Windows.Forms.Label();
            this.txtInter = new System.Windows.Forms.TextBox();
            this.lblInter = new System.Windows.Forms.Label();
            this.txtHebrew = new System.Windows.Forms.TextBox();
            this.lblHebrew = new System.Windows.Forms.Label();
            this.picNotary = new System.Windows.Forms.PictureBox();
            this.txtNotary = new System.Windows.Forms.TextBox();
            this.gbLang.SuspendLayout();
            this.gbName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotary)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(24, 492);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(144, 41);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "בטל";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(191, 492);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(144, 41);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "אשר";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbLang
            // 
            this.gbLang.Controls.Add(this.rdb2);
            this.gbLang.Controls.Add(this.rdb1);
            this.gbLang.Location = new System.Drawing.Point(25, 72);
            this.gbLang.Name = "gbLang";
            this.gbLang.Size = new System.Drawing.Size(369, 128);
            this.gbLang.TabIndex = 10;
            this.gbLang.TabStop = false;
            this.gbLang.Text = "שפת חתימה לבחירה";
            // 
            // rdb2
            // 
            this.rdb2.Location = new System.Drawing.Point(19, 70);
            this.rdb2.Name = "rdb2";
            this.rdb2.Size = new System.Drawing.Size(325, 24);
            this.rdb2.TabIndex = 5;
            this.rdb2.Text = "עברית, אנגלית וצרפתית";
            this.rdb2.UseVisualStyleBackColor = true;
            this.rdb2.CheckedChanged += new System.EventHandler(this.rdb2_CheckedChanged);
            // 
            // rdb1
            // 
            this.rdb1.Checked = true;
            this.rdb1.Location = new System.Drawing.Point(19, 40);
            this.rdb1.Name = "rdb1";
            this.rdb1.Size = new System.Drawing.Size(327, 24);
            this.rdb1.TabIndex = 4;
            this.rdb1.TabStop = true;
            this.rdb1.Text = "עברית,אנגלית וערבית";
            this.rdb1.UseVisualStyleBackColor = true;
            this.rdb1.CheckedChanged += new System.EventHandler(this.rdb1_CheckedChanged);
            // 
            // gbName
            // 
            this.gbName.Controls.Add(this.txtArab);
            this.gbName.Controls.Add(this.lblArab);
            this.gbName.Controls.Add(this.txtInter);
            this.gbName.Controls.Add(this.lblInter);
            this.gbName.Controls.Add(this.txtHebrew);
            this.gbName.Controls.Add(this.lblHebrew);
            this.gbName.Location = new System.Drawing.Point(24, 231);
            this.gbName.Name = "gbName";
            this.gbName.Size = new System.Drawing.Size(369, 246);
            this.gbName.TabIndex = 11;
            this.gbName.TabStop = false;
            this.gbName.Text = "שם נוטריון";
            // 
            // txtArab
            // 
            this.txtArab.Location = new System.Drawing.Point(20, 195);
            this.txtArab.Name = "txtArab";
            this.txtArab.Size = new System.Drawing.Size(327, 26);
            this.txtArab.TabIndex = 13;
            // 
            // lblArab
            // 
            this.lblArab.Location = new System.Drawing.Point(20, 172);
            this.lblArab.Name = "lblArab";
            this.lblArab.Size = new System.Drawing.Size(325, 20);
            this.lblArab.TabIndex = 12;
            this.lblArab.Text = "ערבית";
            // 
            // txtInter
            // 
            this.txtInter.Location = new System.Drawing.Point(20, 122);
            this.txtInter.Name = "txtInter";
            this.txtInter.Size = new System.Drawing.Size(327, 26);
            this.txtInter.TabIndex = 11;
            // 
            // lblInter
            // 
            this.lblInter.Location = new System.Drawing.Point(20, 99);
            this.lblInter.Name = "lblInter";
            this.lblInter.Size = new System.Drawing.Size(327, 20);
            this.lblInter.TabIndex = 10;
            this.lblInter.Text = "לועזית";
            // 
            // txtHebrew
            // 
            this.txtHebrew.Location = new System.Drawing.Point(20, 45);
            this.txtHebrew.Name = "txtHebrew";
            this.txtHebrew.Size = new System.Drawing.Size(327, 26);
            this.txtHebrew.TabIndex = 9;
            // 
            // lblHebrew
            // 
            this.lblHebrew.Location = new System.Drawing.Point(20, 22);
            this.lblHebrew.Name = "lblHebrew";
            this.lblHebrew.Size = new System.Drawing.Size(327, 20);
            this.lblHebrew.TabIndex = 8;
            this.lblHebrew.Text = "עברית";
            // 
            // picNotary
            // 
            this.picNotary.BackColor = System.Drawing.Color.White;
            this.picNotary.Image = global::Common.Properties.Resources.notary1;
            this.picNotary.Location = new System.Drawing.Point(424, 16);
            this.picNotary.Name = "picNotary";
            this.picNotary.Size = new System.Drawing.Size(525, 517);
            this.picNotary.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picNotary.TabIndex = 3;
            this.picNotary.TabStop = false;
            // 
            // txtNotary
            // 
            this.txtNotary.Location = new System.Drawing.Point(24, 16);
            this.txtNotary.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtNotary.Name = "txtNotary";
            this.txtNotary.Size = new System.Drawing.Size(370, 26);
            this.txtNotary.TabIndex = 41;
            // 
            // frmNotary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(979, 558);
            this.Controls.Add(this.txtNotary);
            this.Controls.Add(this.gbName);
            this.Controls.Add(this.gbLang);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.picNotary);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNotary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "בניית חתימת נוטריון";
            this.Load += new System.EventHandler(this.frmNotary_Load);
            this.gbLang.ResumeLayout(false);
            this.gbName.ResumeLayout(false);
            this.gbName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox picNotary;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox gbLang;
        private System.Windows.Forms.RadioButton rdb2;
        private System.Windows.Forms.RadioButton rdb1;
        private System.Windows.Forms.GroupBox gbName;
        private System.Windows.Forms.TextBox txtInter;
        private System.Windows.Forms.Label lblInter;
        private System.Windows.Forms.TextBox txtHebrew;
        private System.Windows.Forms.Label lblHebrew;
        private System.Windows.Forms.TextBox txtArab;
        private System.Windows.Forms.Label lblArab;
        private System.Windows.Forms.TextBox txtNotary;
    }
}
