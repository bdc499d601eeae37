using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Asks for the name and the company and sends the licence request by e-mail (opened by
    /// frmLicense's send button, which hands on the current key).
    /// </summary>
    public class frmDetails : Form
    {
        public string sLicenseKey = "";
        private TextBox txtName = new TextBox();
        private TextBox txtCompany = new TextBox();
        private CheckBox chkSMTP = new CheckBox();
        private Button btnSend = new Button();
        private Button btnCancel = new Button();
        private Label lblName = new Label();
        private Label lblCompany = new Label();

        public frmDetails()
        {
            lblName.SetBounds(12, 15, 90, 20);
            txtName.SetBounds(105, 12, 200, 20);
            lblCompany.SetBounds(12, 45, 90, 20);
            txtCompany.SetBounds(105, 42, 200, 20);
            chkSMTP.SetBounds(105, 72, 200, 20);
            btnSend.SetBounds(105, 102, 95, 25);
            btnCancel.SetBounds(210, 102, 95, 25);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnSend.Click += btnSend_Click;
            Controls.AddRange(new Control[] { lblName, txtName, lblCompany, txtCompany, chkSMTP, btnSend, btnCancel });
            ClientSize = new Size(320, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnSend;
            CancelButton = btnCancel;
            Load += frmDetails_Load;
        }

        private void frmDetails_Load(object sender, EventArgs e)
        {
            bool bHeb = RightToLeft == RightToLeft.Yes;
            Text = bHeb ? "שליחת בקשה לרישיון" : "Send license request";
            lblName.Text = bHeb ? "שם:" : "Name:";
            lblCompany.Text = bHeb ? "חברה:" : "Company:";
            chkSMTP.Text = bHeb ? "שליחה דרך SMTP" : "Send by SMTP";
            btnSend.Text = bHeb ? "שלח" : "Send";
            btnCancel.Text = bHeb ? "ביטול" : "Cancel";
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Length == 0)
            {
                txtName.Focus();
                return;
            }
            if (EmailUtility.SendLicense(sLicenseKey, txtName.Text, txtCompany.Text, chkSMTP.Checked))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
