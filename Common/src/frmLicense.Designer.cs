using System;
using System.Windows.Forms;

namespace Common
{
	#region Class frmLicense
	public partial class frmLicense : System.Windows.Forms.Form
	{
		#region Release Resources
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Initialization
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblOrigCode;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtOrigCode;
		private System.Windows.Forms.Button btnLicense;
		private System.Windows.Forms.Label lblNewCode;
		private System.Windows.Forms.TextBox txtNewCode;

		private System.Windows.Forms.Button btnSend;
		
		private void InitializeComponent()
		{
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblOrigCode = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtOrigCode = new System.Windows.Forms.TextBox();
			this.btnLicense = new System.Windows.Forms.Button();
			this.lblNewCode = new System.Windows.Forms.Label();
			this.txtNewCode = new System.Windows.Forms.TextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 9);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(334, 81);
			this.lblDescription.TabIndex = 14;
			this.lblDescription.Text = "label1";
			// 
			// lblOrigCode
			// 
			this.lblOrigCode.AutoSize = true;
			this.lblOrigCode.Location = new System.Drawing.Point(7, 104);
			this.lblOrigCode.Name = "lblOrigCode";
			this.lblOrigCode.Size = new System.Drawing.Size(73, 13);
			this.lblOrigCode.TabIndex = 8;
			this.lblOrigCode.Text = "Original Code:";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(176, 163);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// txtOrigCode
			// 
			this.txtOrigCode.Location = new System.Drawing.Point(106, 101);
			this.txtOrigCode.Name = "txtOrigCode";
			this.txtOrigCode.Size = new System.Drawing.Size(241, 20);
			this.txtOrigCode.TabIndex = 9;
			// 
			// btnLicense
			// 
			this.btnLicense.Location = new System.Drawing.Point(257, 163);
			this.btnLicense.Name = "btnLicense";
			this.btnLicense.Size = new System.Drawing.Size(90, 23);
			this.btnLicense.TabIndex = 12;
			this.btnLicense.Text = "License New";
			this.btnLicense.UseVisualStyleBackColor = true;
			this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click_1);
			// 
			// lblNewCode
			// 
			this.lblNewCode.AutoSize = true;
			this.lblNewCode.Location = new System.Drawing.Point(7, 130);
			this.lblNewCode.Name = "lblNewCode";
			this.lblNewCode.Size = new System.Drawing.Size(60, 13);
			this.lblNewCode.TabIndex = 10;
			this.lblNewCode.Text = "New Code:";
			// 
			// txtNewCode
			// 
			this.txtNewCode.Location = new System.Drawing.Point(106, 127);
			this.txtNewCode.Name = "txtNewCode";
			this.txtNewCode.Size = new System.Drawing.Size(241, 20);
			this.txtNewCode.TabIndex = 11;
			// 
			// btnSend
			// 
			this.btnSend.Location = new System.Drawing.Point(10, 163);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(129, 23);
			this.btnSend.TabIndex = 15;
			this.btnSend.Text = "Send license by EMail";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// frmLicense
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(359, 201);
			this.ControlBox = false;
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblOrigCode);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtOrigCode);
			this.Controls.Add(this.btnLicense);
			this.Controls.Add(this.lblNewCode);
			this.Controls.Add(this.txtNewCode);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmLicense";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.RightToLeftLayout = true;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Enter License Key";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmLicense_Load);
			this.Shown += new System.EventHandler(this.frmLicense_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
	#endregion
}
