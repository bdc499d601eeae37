/*
 * Moves the signing settings between the shared config object and the controls of the
 * configuration form, and holds the form's button, checkbox and caption handlers. LoadSignSettings
 * fills every signing control from config and rebuilds CertList, the in-memory certificate list,
 * from the pipe-separated stored string. SaveSignSettings writes back only the block for the sign
 * type selected in cmbSignType. PINs and the SecureLogic password are stored encrypted and are
 * plain text while in memory. The form-level fields config, CertList, Notary and bHeb are shared
 * by these methods, and SaveSignSettings relies on LoadSignSettings having built CertList first.
 */
using System;
using System.Windows.Forms;
using Common;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;

namespace ConfigSPSPrinter
{
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Fills every signing control from config, whatever the current sign type, and then
        /// enables only the tab for the stored type. Any exception not caught locally ends the load
        /// at the outer handler, so controls after the failing step keep their previous values.
        /// </summary>
        private void LoadSignSettings()
        {
            try
            {
                {
                    // Smart sign values go in as stored; the port is an int in config and is shown
                    // as text, which SaveSignSettings converts back.
                    txtCardName.Text = config._SSCard;
                    txtServerName.Text = config._SSServer;
                    txtSignPort.Text = config._SSPort.ToString();
                }
                {
                    // The form-level Notary flag starts from config; SaveSignSettings can raise it
                    // to 1 but never lowers it.
                    Notary = config._Notary;
                    chkByDemand.Checked = config._ByDemand == 1;
                    // The serial-number checkbox is on only when the stored value equals the
                    // UseCert.SN member; any other number leaves it off.
                    chkSNCert.Checked = config._SNCert == (int)UseCert.SN;
                    // CertList and the combo are rebuilt from scratch, so calling this again does
                    // not stack duplicate entries.
                    CertList = new System.Collections.Generic.List<SignCertificate>();
                    cmbCertName.Items.Clear();

                    // Migration of a single stored certificate: when no list exists yet but
                    // _Certificate is set, a one-entry list is built from the single-certificate
                    // fields and written back into _CertList.
                    if (config._CertList.Length == 0 && config._Certificate.Length > 0)
                    {
                        // If the stored PIN cannot be decrypted the exception is swallowed and the
                        // certificate gets an empty PIN instead.
                        string pin = "";
                        try
                        {
                            pin = CryptUtility.Decrypt(config._PIN, "<crypt-key>");
                        }
                        catch (Exception) { }
                        // The certificate text is passed as both of the first two constructor
                        // arguments, and the last argument is false.
                        SignCertificate c = new SignCertificate(config._Certificate, config._Certificate, pin, config._SerialNumber, false);
                        CertList.Add(c);
                        // The loop has only the one certificate just added, so _CertList ends up
                        // as that single encoded entry.
                        string list = "";
                        foreach (SignCertificate s in CertList)
                        {
                            // A copy is encrypted, so CertList keeps the plain PIN: the block below
                            // skips the stored copy of a name already listed.
                            SignCertificate sc = new SignCertificate(s);
                            sc.PIN = CryptUtility.Encrypt(sc.PIN, "<crypt-key>");
                            list += sc.GetCertString() + "|";
                        }
                        // TrimEnd drops the trailing separator, so one certificate gives "entry"
                        // and not "entry|".
                        config._CertList = list.TrimEnd('|');
                        // The migrated name becomes the first combo item and is selected; a stored
                        // _SignName further down may change the selection.
                        cmbCertName.Items.Add(c.Name);
                        cmbCertName.SelectedIndex = 0;
                    }
                    // Runs after a migration too, because _CertList was just filled; it then finds
                    // only the migrated name and skips it.
                    if (config._CertList.Length > 0)
                    {
                        // Entries are separated by '|'; an empty piece, such as one from a doubled
                        // or trailing separator, is skipped.
                        foreach (string certString in config._CertList.Split('|'))
                        {
                            if (certString.Length == 0)
                                continue;
                            // Each piece is parsed by SignCertificate's string constructor, the
                            // counterpart of GetCertString used when the list is written.
                            SignCertificate cert = new SignCertificate(certString);
                            try
                            {
                                // A PIN that fails to decrypt is left as the stored text rather
                                // than cleared, unlike the migration path, which uses an empty
                                // PIN.
                                cert.PIN = CryptUtility.Decrypt(cert.PIN, "<crypt-key>");
                            }
                            catch { }
                            // Names are kept unique in CertList and in the combo: the first entry
                            // with a name wins and later duplicates are dropped. SaveSignSettings
                            // relies on this when it finds the selected certificate by name.
                            if (!cmbCertName.Items.Contains(cert.Name))
                            {
                                CertList.Add(cert);
                                cmbCertName.Items.Add(cert.Name);
                            }
                        }
                        // A stored name that matches no certificate selects none and leaves the
                        // notary label and the appearance fields as they are.
                        if (config._SignName.Length > 0 && CertList.Exists(x => x.Name == config._SignName))
                        {
                            // Exists has just matched this name, so Find returns a certificate and
                            // c is not null in the code below.
                            SignCertificate c = CertList.Find(x => x.Name == config._SignName);
                            if (c != null)
                            {
                                // The combo holds the same names as CertList, so FindStringExact
                                // gives the index of the matching item.
                                int index = cmbCertName.FindStringExact(c.Name);
                                cmbCertName.SelectedIndex = index;
                            }
                            // bHeb picks the Hebrew or the English label text; both branches test
                            // the same notary flag.
                            if (bHeb)
                            {
                                // Notary is a string on the certificate, and only the exact value
                                // "1" counts as a notary certificate.
                                if (c.Notary == "1")
                                    lblNotary.Text = " חתימת נוטריון מיקום חתימה מומלץ 50\\620" ;
                                else
                                    lblNotary.Text = "אינו חתימת נוטריון";
                            }
                            else
                            {
                                if (c.Notary == "1")
                                    lblNotary.Text = "Notary Signature Recommended location 50/620 ";
                                else
                                    lblNotary.Text = "No notary sign";
                            }
                            // A notary certificate disables every appearance control and hides the
                            // image preview; any other certificate enables them. This runs only
                            // when a stored name matched, so with no match the controls keep their
                            // designer state.
                            txtHeight.Enabled = txtWidth.Enabled = txtBy.Enabled = txtInfo.Enabled = txtLoc.Enabled = txtReason.Enabled = txtImage.Enabled = btnImage.Enabled = picImage.Visible = rdoNoText.Enabled = rdoBG.Enabled = rdoWithText.Enabled = chkVisible.Enabled = chkLabels.Enabled = chkDate.Enabled = chkRTL.Enabled = (c.Notary != "1");
                        }
                    }
                    // The stored flag is inverted: _EmptyPIN 0 means the PIN box is checked, and
                    // SaveSignSettings writes it back the same way.
                    chkPin.Checked = (config._EmptyPIN == 0);
                    chkVisible.Checked = (config._Visible == 1);
                    grSign.Enabled = grImage.Enabled = chkVisible.Checked;
                    txtLeft.Text = config._Left.ToString();
                    txtTop.Text = config._Top.ToString();
                    txtWidth.Text = config._Width.ToString();
                    txtHeight.Text = config._Height.ToString();
                    chkRTL.Checked = (config._RTL == 1);
                    // The page string encodes three modes: "0" for all pages, "-1" for the last
                    // page, and any other text for that page number, which is put in the enabled
                    // page box. For example, "3" checks rdoPage and shows 3.
                    if (config._Page != "0" && config._Page != "-1")
                    {
                        rdoPage.Checked = true;
                        txtPage.Enabled = true;
                        txtPage.Text = config._Page;
                    }
                    else if (config._Page == "-1")
                    {
                        rdoLastPage.Checked = true;
                        txtPage.Enabled = false;
                    }
                    else
                    {
                        rdoAllPages.Checked = true;
                        txtPage.Enabled = false;
                    }
                    // Text fields for the signature appearance are shown as stored.
                    txtReason.Text = config._Reason;
                    txtLoc.Text = config._Location;
                    txtInfo.Text = config._Information;
                    txtBy.Text = config._By;
                    chkDate.Checked = (config._Date == 1);
                    chkLabels.Checked = (config._Labels == 1);
                    txtImage.Text = config._ImagePath;
                    // _ImageView maps 1 to image with text, -1 to image only and 0 to image as
                    // background. Each radio is set from its own test, so any other value unchecks
                    // all three.
                    rdoWithText.Checked = (config._ImageView == 1);
                    rdoNoText.Checked = (config._ImageView == -1);
                    rdoBG.Checked = (config._ImageView == 0);

                    // The preview is loaded only when the path names an existing file; a missing
                    // file leaves the previous picture in place.
                    if (System.IO.File.Exists(config._ImagePath))
                    {
                        Bitmap bmp = new Bitmap(config._ImagePath);
                        picImage.SizeMode = PictureBoxSizeMode.StretchImage;
                        picImage.Image = bmp;
                    }
                    // Image-only settings use the same page encoding as the signature page, tested
                    // in a different order but with the same meaning.
                    txtIOLeft.Text = config._IOLeft.ToString();
                    txtIOTop.Text = config._IOTop.ToString();
                    txtIOWidth.Text = config._IOWidth.ToString();
                    txtIOHeight.Text = config._IOHeight.ToString();
                    if (config._IOPage == "-1")
                    {
                        rdoIOLast.Checked = true;
                        txtIOPage.Enabled = false;
                    }
                    else if (config._IOPage == "0")
                    {
                        rdoIOAll.Checked = true;
                        txtIOPage.Enabled = false;
                    }
                    else
                    {
                        rdoIOPage.Checked = true;
                        txtIOPage.Enabled = true;
                        txtIOPage.Text = config._IOPage;
                    }
                    txtIOImgPath.Text = config._IOImagePath;
                    // As with the signature image, a missing image-only file skips the preview.
                    if (System.IO.File.Exists(config._IOImagePath))
                    {
                        Bitmap bmp = new Bitmap(config._IOImagePath);
                        picIOImg.SizeMode = PictureBoxSizeMode.StretchImage;
                        picIOImg.Image = bmp;
                    }

                    // SecureLogic settings are loaded; the port is kept as a string in config,
                    // unlike the smart sign port.
                    txtSLPrim.Text = config._SLPrimaryURL;
                    txtSLSec.Text = config._SLSecondaryURL;
                    txtSLPort.Text = config._SLPort;
                    txtSLID.Text = config._SLUserID;
                    // Unlike the PIN decrypts, this call is not wrapped locally. If it throws, the
                    // load ends at the outer handler, so the remaining SecureLogic fields and the
                    // tab selection below are not applied.
                    txtSLPass.Text = CryptUtility.Decrypt(config._SLPassword, "<crypt-key>");
                    txtSLLeft.Text = config._SLLeft.ToString();
                    txtSLTop.Text = config._SLTop.ToString();
                    txtSLWidth.Text = config._SLWidth.ToString();
                    txtSLHeight.Text = config._SLHeight.ToString();
                    // Flags are stored as 1 or 0; only 1 checks the box.
                    chkSLRelative.Checked = (config._SLRelative == 1);
                    chkSLLastPage.Checked = (config._SLLastPage == 1);
                    txtSLReason.Text = config._SLReason;
                    txtSLLocation.Text = config._SLLocation;
                    txtSLContact.Text = config._SLContact;
                    txtSLImagePath.Text = config._SLImagePath;
                    chkSLImageOnly.Checked = (config._SLImageOnly == 1);
                    // A missing image file is skipped, as for the two images above.
                    if (System.IO.File.Exists(config._SLImagePath))
                    {
                        // This preview uses Zoom, which keeps the image's aspect ratio, while the
                        // other two previews stretch to fill the box.
                        picSLImage.SizeMode = PictureBoxSizeMode.Zoom;
                        picSLImage.Image = new Bitmap(config._SLImagePath);
                    }
                    // The timeout is an int and is shown as text, converted back on save.
                    txtSLTimeout.Text = config._SLTimeout.ToString();
                }

                // Setting SelectedIndex to a value outside the combo's item range throws, which
                // lands in the outer handler with the tab state unchanged.
                cmbSignType.SelectedIndex = config._SignType;
                // Exactly one tab is enabled for each known type, and type 0 disables all four. A
                // value matched by no branch leaves the tabs as they were.
                if (config._SignType == 0) // sign none
                {
                    tabDirectSign.Enabled = false;
                    tabSmartSign.Enabled = false;
                    tabImageOnly.Enabled = false;
                    tabSecureLogic.Enabled = false;
                }
                else if (config._SignType == (int)SignType.SmartSign) // smart sign
                {
                    tabDirectSign.Enabled = false;
                    tabSmartSign.Enabled = true;
                    tabImageOnly.Enabled = false;
                    tabSecureLogic.Enabled = false;
                }
                else if (config._SignType == (int)SignType.Direct) // direct sign
                {
                    tabDirectSign.Enabled = true;
                    tabSmartSign.Enabled = false;
                    tabImageOnly.Enabled = false;
                    tabSecureLogic.Enabled = false;
                }
                else if (config._SignType == (int)SignType.ImageOnly) // image only
                {
                    tabImageOnly.Enabled = true;
                    tabDirectSign.Enabled = false;
                    tabSmartSign.Enabled = false;
                    tabSecureLogic.Enabled = false;
                }
                else if (config._SignType == 4) // secure logic
                {
                    // Type 4 is compared as a plain number here, while the other types use
                    // SignType members.
                    tabSecureLogic.Enabled = true;
                    tabImageOnly.Enabled = false;
                    tabDirectSign.Enabled = false;
                    tabSmartSign.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported to the user, not rethrown, so the form still opens with
                // whatever controls were filled before the failure.
                MessageBox.Show("ConfigForm::LoadSignSettings Error : " + ex.Message);
            }

        }

        /// <summary>
        /// Writes the controls back into config for the selected sign type only, so settings of
        /// other types keep their stored values. Returns false after showing a message when any
        /// step throws. Fields assigned before the failing step stay changed in config.
        /// </summary>
        private bool SaveSignSettings()
        {
            try
            {
                string temp = config._URL;
                config._URL = temp;
                // The sign type is saved from the combo index; LoadSignSettings later uses it both
                // as the combo index and to choose the tab.
                config._SignType = cmbSignType.SelectedIndex;
                // Index 1 writes the smart sign fields, 2 the certificate list and visible
                // signature, 3 image-only, and 4 SecureLogic. Index 0 writes nothing beyond the
                // type itself.
                if (cmbSignType.SelectedIndex == 1) // Smart Sign
                {
                    config._SSCard = txtCardName.Text;
                    config._SSServer = txtServerName.Text;
                    // Convert.ToInt32 throws on an empty or non-numeric port. At that point card
                    // and server are already written to config.
                    config._SSPort = Convert.ToInt32(txtSignPort.Text);
                }
                else if (cmbSignType.SelectedIndex == 2)
                {
                    // These come first from the combo text and the text boxes. When a listed
                    // certificate is selected, the block below overwrites the name and certificate
                    // with that certificate's values.
                    config._SignName = cmbCertName.Text;
                    config._Certificate = txtCertificate.Text;
                    config._EmptyPIN = chkPin.Checked ? 0 : 1;
                    config._SerialNumber = txtSN.Text;
                    config._SNCert = chkSNCert.Checked ? 1 : 0;
                    config._ByDemand = chkByDemand.Checked ? 1 : 0;

                    // Rebuilds the stored list from CertList, encrypting each PIN on a copy so the
                    // in-memory certificates keep their plain PINs. Entries are joined with '|'
                    // with the trailing separator trimmed, matching the split in LoadSignSettings.
                    string list = "";
                    foreach (SignCertificate s in CertList)
                    {
                        SignCertificate sc = new SignCertificate(s);
                        sc.PIN = CryptUtility.Encrypt(sc.PIN, "<crypt-key>");
                        list += sc.GetCertString() + "|";
                    }
                    config._CertList = list.TrimEnd('|');

                    // Looks up the combo text by name; text typed into the combo that matches no
                    // certificate gives null, and the certificate fields then keep the values
                    // written above.
                    SignCertificate c = CertList.Find(x => x.Name == cmbCertName.Text);
                    if (c != null)
                    {
                        // The selected certificate's PIN is stored encrypted, matching the decrypt
                        // done on load.
                        config._PIN = CryptUtility.Encrypt(c.PIN, "<crypt-key>");
                        config._Certificate = c.Cert;
                        config._SN = c.SN;
                        config._SignName = c.Name;
                        // The notary flag string becomes an int for _NotaryCur, so "1" gives 1; a
                        // non-numeric flag throws and the save fails.
                        config._NotaryCur = Convert.ToInt32(c.Notary);
                        // Notary is raised to 1 when a notary certificate is saved and is never
                        // set back to 0 here. _Notary records whether a notary certificate was
                        // ever saved, while _NotaryCur reflects the current choice.
                        if (c.Notary == "1" && Notary == 0)
                        {
                            Notary = 1;
                        }
                        config._Notary = Notary;

                    }
                    config._EmptyPIN = chkPin.Checked ? 0 : 1;
                    // Checkbox states are stored as 1 or 0, the encoding LoadSignSettings reads
                    // back.
                    if (chkVisible.Checked)
                    {
                        config._Visible = 1;
                    }
                    else
                    {
                        config._Visible = 0;
                    }
                    // Position and size must be whole numbers. For example, "50" stores 50, while
                    // "50.5" or an empty box throws and the save is reported as failed.
                    config._Left = Convert.ToInt32(txtLeft.Text);
                    config._Top = Convert.ToInt32(txtTop.Text);
                    config._Width = Convert.ToInt32(txtWidth.Text);
                    config._Height = Convert.ToInt32(txtHeight.Text);
                    if (chkRTL.Checked)
                    {
                        config._RTL = 1;
                    }
                    else
                    {
                        config._RTL = 0;
                    }
                    // The reverse of the page decoding on load: a page number as typed, "-1" for
                    // the last page, or "0" for all pages. If no radio is checked, _Page keeps its
                    // old value.
                    if (rdoPage.Checked)
                    {
                        // The typed page text is stored without a numeric check.
                        config._Page = txtPage.Text;
                    }
                    else if (rdoLastPage.Checked)
                    {
                        config._Page = "-1";
                    }
                    else if (rdoAllPages.Checked)
                    {
                        config._Page = "0";
                    }
                    config._Reason = txtReason.Text;
                    config._Location = txtLoc.Text;
                    config._Information = txtInfo.Text;
                    config._By = txtBy.Text;
                    if (chkDate.Checked)
                    {
                        config._Date = 1;
                    }
                    else
                    {
                        config._Date = 0;
                    }
                    if (chkLabels.Checked)
                    {
                        config._Labels = 1;
                    }
                    else
                    {
                        config._Labels = 0;
                    }
                    config._ImagePath = txtImage.Text;
                    // Stores 1, -1 or 0 for the three image modes. With none checked, _ImageView
                    // is left unchanged.
                    if (rdoWithText.Checked)
                    {
                        config._ImageView = 1;
                    }
                    else if (rdoNoText.Checked)
                    {
                        config._ImageView = -1;
                    }
                    else if (rdoBG.Checked)
                    {
                        config._ImageView = 0;
                    }
                }
                else if (cmbSignType.SelectedIndex == 3)
                {
                    // Image-only placement has the same integer rules as the signature placement
                    // above.
                    config._IOLeft = Convert.ToInt32(txtIOLeft.Text);
                    config._IOTop = Convert.ToInt32(txtIOTop.Text);
                    config._IOWidth = Convert.ToInt32(txtIOWidth.Text);
                    config._IOHeight = Convert.ToInt32(txtIOHeight.Text);
                    // Same page encoding as the signature page.
                    if (rdoIOPage.Checked)
                    {
                        config._IOPage = txtIOPage.Text;
                    }
                    else if (rdoIOLast.Checked)
                    {
                        config._IOPage = "-1";
                    }
                    else if (rdoIOAll.Checked)
                    {
                        config._IOPage = "0";
                    }
                    config._IOImagePath = txtIOImgPath.Text;
                }
                else if (cmbSignType.SelectedIndex == 4) //SecureLogic
                {
                    config._SLPrimaryURL = txtSLPrim.Text;
                    config._SLSecondaryURL = txtSLSec.Text;
                    config._SLPort = txtSLPort.Text;
                    config._SLUserID = txtSLID.Text;
                    // The password is stored encrypted and decrypted again by LoadSignSettings.
                    config._SLPassword = CryptUtility.Encrypt(txtSLPass.Text, "<crypt-key>");
                    config._SLLeft = Convert.ToInt32(txtSLLeft.Text);
                    config._SLTop = Convert.ToInt32(txtSLTop.Text);
                    config._SLWidth = Convert.ToInt32(txtSLWidth.Text);
                    config._SLHeight = Convert.ToInt32(txtSLHeight.Text);
                    config._SLRelative = chkSLRelative.Checked ? 1 : 0;
                    config._SLLastPage = chkSLLastPage.Checked ? 1 : 0;
                    config._SLReason = txtSLReason.Text;
                    config._SLLocation = txtSLLocation.Text;
                    config._SLContact = txtSLContact.Text;
                    config._SLImagePath = txtSLImagePath.Text;
                    config._SLImageOnly = chkSLImageOnly.Checked ? 1 : 0;
                    // An empty or non-numeric timeout throws here, after every other SecureLogic
                    // field has been written.
                    config._SLTimeout = Convert.ToInt32(txtSLTimeout.Text);
                }
                // Reaching this point means every conversion for the selected type succeeded.
                return true;
            }
            catch (Exception ex)
            {
                // The message carries the exception text, and false tells the caller the save did
                // not complete.
                MessageBox.Show("Failed to Save sign settings : " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Closes the form only when SaveSettings returns true, so a failed save keeps the form
        /// open with the user's entries.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SaveSettings())
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves without closing; the result is ignored because the form stays open either way.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void btnImage_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The checkbox and its group box are both handed to ManageCheckGroupBox.
        /// </summary>
        private void chkMail_CheckedChanged(object sender, EventArgs e)
        {
            ManageCheckGroupBox(chkMail, grMessageOptions);
        }

        /// <summary>
        /// Both body radios run the same two assignments, so whichever one raises the event, the
        /// text box follows the text radio and the HTML box and browse button follow the HTML
        /// radio.
        /// </summary>
        private void rdoBodyText_CheckedChanged_1(object sender, EventArgs e)
        {
            txtBody.Enabled = rdoBodyText.Checked;
            txtHTML.Enabled = btnHTML.Enabled = rdoBodyHtml.Checked;
        }

        private void rdoBodyHtml_CheckedChanged(object sender, EventArgs e)
        {
            txtBody.Enabled = rdoBodyText.Checked;
            txtHTML.Enabled = btnHTML.Enabled = rdoBodyHtml.Checked;
        }

        private void btnHTML_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // The filter holds two description and pattern pairs: one for .htm and .html and one
            // for .mht.
            dlg.Filter = "HTML Files  (*.HTM;*.HTML)|*.htm;*.html|MHT files (*.mht)|*.mht";
            dlg.Title = "Select a HTML File";
            // Cancelling the dialog leaves the current path unchanged.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtHTML.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// One file can be picked at a time, and the chosen path replaces the text box content
        /// rather than being added to it.
        /// </summary>
        private void btnAttach_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "All Files |*.*";
            dlg.Title = "Insert File";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtAttach.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// The signed-files path box and its browse button are enabled only while saving signed
        /// files is checked.
        /// </summary>
        private void chkSaveSigned_CheckedChanged(object sender, EventArgs e)
        {
            txtPathSigned.Enabled = chkSaveSigned.Checked;
            btnSigned.Enabled = chkSaveSigned.Checked;
        }

        /// <summary>
        /// The same rule for the failed-files path box and its button.
        /// </summary>
        private void chkSaveFailed_CheckedChanged(object sender, EventArgs e)
        {
            txtPathFailed.Enabled = chkSaveFailed.Checked;
            btnFailed.Enabled = chkSaveFailed.Checked;
        }

        /// <summary>
        /// Sets the captions of the form's controls to Hebrew when bHeb is true and to English
        /// otherwise. Each branch assigns only the controls it names, so a control added to one
        /// branch and not the other keeps its old caption after a language switch.
        /// </summary>
        private void refreshControls()
        {
            if (bHeb)
            {
                btnApply.Text = "החל";
                btnCancel.Text = "בטל";
                btnOK.Text = "אישור";
                chkDate.Text = "תאריך חתימה";//date
                chkLabels.Text = "הדפס כותרות";//print title
                chkMail.Text = "שלח מסמך באימייל";
                chkRTL.Text = "כיוון טקסט מימין לשמאל";//right to left 
                chkSaveFailed.Text = "שמירת קבצים שגויים";
                chkSubfolder.Text = "צור תת תיקיה לפי שם המשתמש";
                chkSaveSigned.Text = "שמירת קבצים חתומים";
                lblChangeName.Text = "שנה שם לקובץ בעת השמירה לארכיון";
                chkRightClick.Text = "שנה שם ושמור בארכיון בקליק ימני";
                rdoDefaultName.Text = "שם קובץ קבוע לפי כותרת ההדפסה, שם משתמש ותאריך";
                rdoUserName.Text = "הקלד שם קובץ בעת קבלת מסמך חדש לחתימה";
                rdoBasicName.Text = "שם קובץ קבוע + מספר רץ";
                rdoOriginalName.Text = "שם קובץ מקורי + מספר רץ";
                rdoOriginalNameOnly.Text = "שם קובץ מקורי בלבד";
                lblBaseName.Text = "שם קובץ הבסיס";
                lblStart.Text = "מספר רץ התחלתי";
                chkExt.Text = "הפעל תוכנת חיצונית לפני החתימה";
                chkExtAfter.Text = "הפעל תוכנת חיצונית אחרי החתימה";
                lblExt.Text = "נתיב לקובץ הפעלה";
                lblExtAfter.Text = "נתיב לקובץ הפעלה";
                chkVisible.Text = "חתימה גלויה";
                this.Text = "הגדרות";// configure
                grArchiveOptions.Text = "הגדרות ארכיון";//Archive options
                lblAttach.Text = "קבצים נוספים לצירוף:";//Additional attachments
                lblBy.Text = "נחתם על ידי:";//signed by
                lblCardName.Text = "שם כרטיס:";//card name
                lblCertificate.Text = "תעודה:";//certificate
                chkByDemand.Text = "לפי בחירה";//by demand
                lblSignName.Text = "כינוי:";//certificate alias
                lblSN.Text = "מספר סידורי:";//serial number
                chkRelative.Text = "מיקום וגודל החתימה באופן יחסי לגודל דף A4";//signature relative
                lblHeight.Text = "גובה:";//height
                lblImage.Text = "נתיב קובץ תמונה:";//image file path
                lblInfo.Text = "מידע התקשרות:";//contact information
                lblLeft.Text = "משמאל:";//left
                lblLoc.Text = "מקום החתימה:";//signature location
                chkPin.Text = "סיסמה:";//pin
                lblReason.Text = "סיבת החתימה:";//signature reason
                lblServerName.Text = "שם שרת:";//server name
                lblSignPort.Text = "ערוץ:";//port
                lblSubject.Text = "נושא:";//subject
                lblTop.Text = "מלמעלה:";//top
                lblWidth.Text = "רוחב:";//width
                lblIOHeight.Text = "גובה:";//Imgonly height
                lblIOWidth.Text = "רוחב:";//Imgonly width
                lblIOTop.Text = "מלמעלה:";//top
                lblIOLeft.Text = "משמאל:";//Left
                rdoIOAll.Text = "חתימה בכל הדפים";//all pages
                rdoIOLast.Text = "חתימה בעמוד אחרון";//last pages
                rdoIOPage.Text = "חתימה בעמוד:";//signature on Page
                lblIOImgPath.Text = "נתיב קובץ תמונה:";//image path
                mnuAbout.Text = "אודות";
                mnuAdvanced.Text = "הגדרות מתקדמות";//advanced
                mnuArchive.Text = "פתח תיקיית ארכיון קבצים";
                mnuEnglish.Text = "אנגלית";
                mnuError.Text = "פתח תיקיית קבצים שגויים";
                mnuHebrew.Text = "עברית";
                mnuHelp.Text = "עזרה";
                mnuLanguage.Text = "שפה";
                mnuLicense.Text = "רישיון";
                mnuTools.Text = "כלים";
                rdoAllPages.Text = "חתימה בכל הדפים";//all pages
                rdoBG.Text = "תמונה כרקע";//Background
                rdoBodyText.Text = "גוף ההודעה"; //the body
                rdoLastPage.Text = "חתימה בעמוד אחרון";//signed on the last page
                chkReplace.Text = "החלף בנתיב הקובץ בחתימה בשורת פקודה";//replace
                lblWith.Text = "ב:";//with
                lblReplace.Text = "החלף את:";//replace
                lblOffset.Text = "קבע את ההסטה של מיקום החתימה לפי מספר החתימה בשורת פקודה";//signature offset
                lblVert.Text = "אנכי:";
                lblHor.Text = "אופקי:";
                rdoNoText.Text = "תמונה בלבד";//image only
                rdoPage.Text = "חתימה בעמוד:";//signature on page
                rdoWithText.Text = "תמונה וטקסט";//image and text
                tabGeneral.Text = "כללי";//general
                tabArchive.Text = " ארכיון קבצים";//archive
                grCommon.Text = "הגדרות כלליות";
                chkMsg.Text = "הצג הודעה לאחר חתימה מוצלחת";
                chkLog.Text = "כתב ללוג";//write to log
                chkSignature.Text = "הוסף חתימה ברירת מחדל של OUTLOOK";
                chkModal.Text = "הצג את OUTLOOK במצב מודאלי";//show in modal mode
                chkDynamicSign.Text = "חתום במקום משתנה";
                chkMoreDynamicSign.Text = "לאפשר יותר מחתימה אחת";//more than one dynamic signature
                chkPrint.Text = "הדפס מסמך";//print
                rdoSelectedPrinter.Text = "בחר מדפסת";//select printer
                rdoPrintDialog.Text = "הצג חלון בחירת מדפסת";//print dialog
                btnReg.Text = "הכנס לREG הגדרות מקש ימני (כאשר לא מוצג)";
                // The print and mail checkboxes get different widths and positions for each
                // language; the English branch resets them to 99 and 145 wide at Left 20.
                chkPrint.Width = 85;
                chkMail.Width = 127;
                chkPrint.Left = 598;
                chkMail.Left = 557;
                lblSLPrim.Text = "כתובת ראשית:";//primary URL
                lblSLSec.Text = "כתובת משנית:";//secondary URL
                lblSLPort.Text = "יציאה:";//port
                lblSLID.Text = "שם משתמש:";//User ID
                lblSLPass.Text = "סיסמה:";//Password
                lblSLLeft.Text = "X מיקום:";//Left
                lblSLTop.Text = "Y מיקום:";//Top
                lblSLWidth.Text = "רוחב:";//Width
                lblSLHeight.Text = "גובה:";//Height
                chkSLRelative.Text = "מיקום וגודל החתימה באופן יחסי לגודל דף A4";//signature relative
                chkSLLastPage.Text = "השתמש בדף האחרון";//last page
                lblSLReason.Text = "סיבה:";//signature reason
                lblSLLocation.Text = "מיקום:";//signature location
                lblSLContact.Text = "איש קשר:";//contact information
                lblSLImagePath.Text = "חתימה גראפית";//image file path
                chkSLImageOnly.Text = "תמונה בלבד";//image only
                lblSLTimeout.Text = "זמן המתנה(מש):";//timeout (msec)
                gbSLTestSign.Text = "נסיון לחתום";//test sign
                btnSLSign.Text = "תתום";//sign
            }
            else
            {
                // The English captions mirror the Hebrew branch above; keep the two lists in step
                // when adding a control.
                btnApply.Text = "Apply";
                btnCancel.Text = "Cancel";
                btnOK.Text = "OK";
                chkDate.Text = "Sign Date";
                chkLabels.Text = "With Labels";
                chkMail.Text = "Send document to E-Mail";
                chkRTL.Text = "RightToLeft Text Direction:";
                chkSaveFailed.Text = "Save failed documents";
                chkSubfolder.Text = "Subfolder under the User Name";
                chkSaveSigned.Text = "Save signed documents";
                lblChangeName.Text = "Change file name when saving file to archive";
                chkRightClick.Text = "Change file name and save file to archive on Right Click on pdf file";
                rdoDefaultName.Text = "Fixed file name according to the print title, the user name and the date";
                rdoUserName.Text = "Type a file name when you receive a new document for signature";
                rdoBasicName.Text = "Fixed file name + increment number";
                rdoOriginalName.Text = "Original file name + increment number";
                rdoOriginalNameOnly.Text = "Original file name only";
                lblBaseName.Text = "Base file name";
                lblStart.Text = "Start increment number";
                chkExt.Text = "Run an external software before signing is done";
                chkExtAfter.Text = "Run an external software after signing is done";
                lblExt.Text = "External software path:";
                lblExtAfter.Text = "External software path:";
                chkVisible.Text = "Signature is visible";
                this.Text = "Configure";
                grArchiveOptions.Text = "Archive Options";
                lblAttach.Text = "Additional Attachment:";
                lblBy.Text = "Signed By:";
                lblCardName.Text = "Card Name:";
                lblCertificate.Text = "Certificate:";
                chkByDemand.Text = "By Demand";
                lblSignName.Text = "Card Name:";
                lblSN.Text = "SN:";
                chkRelative.Text = "The position and size of the signature relative to the A4 page";
                lblHeight.Text = "Height:";
                lblImage.Text = "Image File Path:";
                lblInfo.Text = "Contact Information:";
                lblLeft.Text = "Left:";
                lblLoc.Text = "Signing Location:";
                chkPin.Text = "Card PIN:";
                lblReason.Text = "Signing Reason:";
                lblServerName.Text = "Server Name:";
                lblSignPort.Text = "Port:";
                lblSubject.Text = "Subject:";
                lblTop.Text = "Top:";
                lblWidth.Text = "Width:";
                mnuAbout.Text = "About";
                mnuAdvanced.Text = "Advanced Settings";
                mnuArchive.Text = "Open Archive Folder";
                mnuEnglish.Text = "English";
                mnuError.Text = "Open Error Folder";
                mnuHebrew.Text = "Hebrew";
                mnuHelp.Text = "Help";
                mnuLanguage.Text = "Language";
                mnuLicense.Text = "License";
                mnuTools.Text = "Tools";
                rdoAllPages.Text = "Signature on All Pages";
                rdoBG.Text = "Image As Background";
                rdoBodyText.Text = "BodyText";
                rdoLastPage.Text = "Signature on Last Page";
                chkReplace.Text = "Replace path of file to be signed in command line";
                lblWith.Text = "With:";
                lblReplace.Text = "Replace:";
                lblOffset.Text = "Offset of signature place according to signature number in command line";
                lblVert.Text = "Vertical:";
                lblHor.Text = "Horizontal:";
                rdoNoText.Text = "Image With No Text";
                rdoPage.Text = "Signature on Page:";
                rdoWithText.Text = "Image And Text";
                tabGeneral.Text = "General";
                tabArchive.Text = "Archive";
                lblIOHeight.Text = "Height:";
                lblIOWidth.Text = "Width:";
                lblIOTop.Text = "Top:";
                lblIOLeft.Text = "Left:";
                rdoIOAll.Text = "Signature on All Pages";
                rdoIOLast.Text = "Signature on Last Page";
                rdoIOPage.Text = "Signature on Page:";
                lblIOImgPath.Text = "Image File Path:";
                grCommon.Text = "Common properties";
                chkMsg.Text = "Show message after successfully sign";
                chkLog.Text = "Write to Log";
                chkSignature.Text = "Add default Outlook signature";
                chkModal.Text = "Show Outlook in Modal mode";
                chkDynamicSign.Text = "Dynamic position sign";
                chkMoreDynamicSign.Text = "More than one dynamic sign";
                chkPrint.Text = "Print Document";
                rdoSelectedPrinter.Text = "Select a Printer";
                rdoPrintDialog.Text = "Show Print Dialog";
                btnReg.Text = "Reset right click menu options";
                // These undo the Hebrew sizes and positions, so switching back from Hebrew
                // restores this layout.
                chkPrint.Width = 99;
                chkMail.Width = 145;
                chkPrint.Left = 20;
                chkMail.Left = 20;
                lblSLPrim.Text = "Primary URL :";
                lblSLSec.Text = "Secondary URL :";
                lblSLPort.Text = "Port :";
                lblSLID.Text = "User ID :";
                lblSLPass.Text = "Password :";
                lblSLLeft.Text = "Left :";
                lblSLTop.Text = "Top :";
                lblSLWidth.Text = "Width :";
                lblSLHeight.Text = "Height :";
                chkSLRelative.Text = "The position and size of the signature relative to the size of an A4 page";//signature relative
                chkSLLastPage.Text = "Signature on Last Page";
                lblSLReason.Text = "Signing Reason :";//signature reason
                lblSLLocation.Text = "Signing Location :";//signature location
                lblSLContact.Text = "Contact Information :";//contact information
                lblSLImagePath.Text = "Image File Path :";//image file path
                chkSLImageOnly.Text = "Image Only";
                lblSLTimeout.Text = "Timeout(msec) :";
                gbSLTestSign.Text = "Test Sign";
                btnSLSign.Text = "Sign";
            }
        }
    }
}
