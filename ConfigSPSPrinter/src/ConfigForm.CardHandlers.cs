/*
 * Event handlers of ConfigForm that manage the signing cards held in CertList and shown in
 * cmbCertName. A stored card PIN begins with a six-character prefix, either a ddMMyy expiry date
 * or "000000" for no expiry, followed by the PIN itself. Selecting a card decodes that prefix,
 * reports whether the PIN is kept and for how long, fills the certificate, PIN and serial boxes,
 * and locks the signature-appearance controls for notary cards. Editing a card replaces both its
 * list entry and its combo item with a rebuilt card that carries a freshly encoded PIN, then
 * reselects it so the selection handler redisplays it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using Common;

namespace ConfigSPSPrinter
{
    public partial class ConfigForm : Form
    {
        private void cmbCertName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs before the lookup, so it happens even when no card matches and the handler
            // returns early.
            SignUtility.DeleteCurCert();
            // No card matches while the selected card is being removed (Edit, Delete): Mono raises
            // this event then, Windows does not.
            SignCertificate c = CertList.Find(x => x.Name == cmbCertName.Text);
            if (c == null)
                return;
            string sPin = c.PIN;
            // An empty PIN skips all decoding and only reports that no PIN is saved.
            if (sPin.Length > 0)
            {
                string pass = sPin;
                {
                    // Only a value longer than six characters is read as a prefix plus a PIN. A
                    // shorter value is treated as a bare PIN and shown with "000000" in front.
                    if (pass.Length > 6)
                    {
                        sPin = pass.Substring(6);
                        pass = pass.Substring(0, 6);
                        if (pass != "000000")
                        {
                            try
                            {
                                // The prefix is read as a date and compared with today. For
                                // example, a prefix ten days ahead gives days = 10 and "saved for
                                // 10 days", while today or any earlier date gives 0 or less and
                                // counts as expired.
                                double days = (DateTime.ParseExact(pass, "ddMMyy", System.Globalization.CultureInfo.InvariantCulture) - DateTime.Now.Date).TotalDays;
                                int activeDays = Convert.ToInt32(days);
                                if (activeDays <= 0)
                                {
                                    if (bHeb)
                                        lblSaveSign.Text = "סיסמה לא נשמרה" ;
                                    else
                                        lblSaveSign.Text = "PIN not Saved" ;
                                    // An expired PIN is also cleared from config._PIN and kept
                                    // out of the PIN box and the serial number, not only reported.
                                    config._PIN = "";
                                    sPin = "";
                                }
                                else if (bHeb)
                                    lblSaveSign.Text = "סיסמה שמורה ל-" + activeDays.ToString() + " ימים";
                                else
                                    lblSaveSign.Text = "PIN saved for " + activeDays.ToString() + " days";
                            }
                            catch (Exception )
                            {
                                // A prefix that is not a valid ddMMyy date is treated as
                                // permanent. The whole stored value, including that prefix, is
                                // then kept after a new "000000".
                                if (bHeb)
                                    lblSaveSign.Text = "סיסמה נשמרה קבוע " ;
                                else
                                    lblSaveSign.Text = "PIN permanently saved " ;
                                pass = "000000";
                                sPin = pass + c.PIN;
                            }
                         }
                         else
                         {
                             if (bHeb)
                                 lblSaveSign.Text = "סיסמה נשמרה קבוע " ;
                             else
                                 lblSaveSign.Text = "PIN permanently saved " ;
                         }
                        
                    }
                    else
                    {
                        if (bHeb)
                            lblSaveSign.Text = "סיסמה נשמרה קבוע ";
                        else
                            lblSaveSign.Text = "PIN permanently saved ";
                        pass = "000000";
                        sPin = pass + c.PIN;
                    }
                  }
            }
            else
            {
                if (bHeb)
                    lblSaveSign.Text = "סיסמה לא נשמרה" ;
                else
                    lblSaveSign.Text = "PIN not Saved";
            }
            string sn = c.SN ;
            txtCertificate.Text = c.Cert;
            if (bHeb)
                lblNotary.Text = (c.Notary == "1") ? " חתימת נוטריון מיקום חתימה מומלץ 50\\620" : "אינו חתימת נוטריון";
            else
                lblNotary.Text = (c.Notary == "1") ? "Notary Signature Recommended location 50/620 " : "No notary sign";

            // A serial number is derived from the decoded PIN only when the card has none stored.
            if (sn.Length == 0 && sPin.Length > 0)
                sn = SignUtility.GetSerialNumber(sPin, "");
            
            txtPin.Text = sPin;
            txtSN.Text = sn;
            
            // A notary card forces the page option and disables every appearance control listed
            // below. Any other card enables them all again.
            bool bNotary = (c.Notary == "1");
            if (bNotary)
                rdoPage.Checked = true;
            txtHeight.Enabled = txtWidth.Enabled = txtBy.Enabled = txtInfo.Enabled = txtLoc.Enabled = txtReason.Enabled = txtImage.Enabled = btnImage.Enabled =
               picImage.Visible =  rdoNoText.Enabled = rdoBG.Enabled = rdoWithText.Enabled = chkVisible.Enabled = chkLabels.Enabled = chkDate.Enabled = chkRTL.Enabled = rdoLastPage.Enabled =
                    !bNotary;
        }

        private void chkExtAfter_CheckedChanged(object sender, EventArgs e)
        {
            // The path box, its label and the browse button follow the checkbox together.
            txtExtAfter.Enabled = chkExtAfter.Checked;
            lblExtAfter.Enabled = chkExtAfter.Checked;
            btnExtAfter.Enabled = chkExtAfter.Checked;
        }

        private void btnExtAfter_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = "Open External software";
                fileDialog.Filter = "";
                // The filter offers executables first and then all files. It replaces the empty
                // filter set on the line above.
                fileDialog.Filter = String.Format("EXE Files (*.exe)|*.exe|All Files (*.*)|*.*");
                if (fileDialog.ShowDialog() == DialogResult.OK)
                    txtExtAfter.Text = fileDialog.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // A Notary value of zero is passed to the edit dialog as true.
            bool bNewNotary = (Notary == 0);
            if (cmbCertName.Text.Length == 0)
                return;
             // The card is not checked for null, so this relies on the combo text matching a card
             // in CertList. The stored PIN is passed with its prefix.
             SignCertificate c = CertList.Find(x => x.Name == cmbCertName.Text);
             frmNewCard newCard = new frmNewCard(bNewNotary, config._Language, cmbCertName.Text, txtCertificate.Text, c.PIN, txtSN.Text, (c.Notary == "1"), (config._NotaryImg == 1) , false);
             newCard.ShowDialog(this);
             if (newCard.DialogResult == DialogResult.OK)
             {
                 config._NotaryImg = (newCard.NotaryImg ? 1 : 0);
                 // The old card is removed before the name check, so keeping the same name does
                 // not count as a duplicate. On a clash it is added back, and the combo item stays
                 // untouched because it is removed only after the check.
                 CertList.Remove(c);
 
                 if (CertList.Find(x => x.Name == newCard.CardName) != null)
                 {
                     MessageBox.Show("Card with same name already exists");
                     CertList.Add(c);
                     return;
                 }
                 cmbCertName.Items.Remove(cmbCertName.Text);
                 
                 int days = newCard.Days;
                 string sPin = newCard.PIN;
                 if (days > 0)
                 {
                     // For example, Days = 30 encodes the date thirty days from now as ddMMyy in
                     // front of the PIN. This is the form the selection handler parses.
                     DateTime endDate = DateTime.Now.AddDays(Convert.ToInt32(days));
                     sPin =  string.Format("{0:ddMMyy}{1}", endDate, sPin);
                 }
                 else
                     sPin = "000000" + sPin;

                 c = new SignCertificate(newCard.CardName, newCard.Cert, sPin, newCard.SN, newCard.Notary );
                 CertList.Add(c);
                 cmbCertName.Items.Add(c.Name);
                 // Selecting the newly appended item raises SelectedIndexChanged, which decodes
                 // and redisplays the edited card.
                 cmbCertName.SelectedIndex = cmbCertName.Items.Count - 1;
             }
         }

        private void chkDynamicSign_CheckedChanged(object sender, EventArgs e)
        {
            chkMoreDynamicSign.Enabled = chkDynamicSign.Checked;
        }

       
        
        private void txtPin_TextChanged(object sender, EventArgs e)
        {

        }

        private void chkNotary_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkSNCert_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
 

}
