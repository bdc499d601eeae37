/*
 * Event handlers of the printer configuration form. They move values between the form's controls
 * and state the partial class shares, such as bHeb, config, CertList and Notary, and they call
 * SignUtility to run test signatures on PDF files the user picks. The language menu items flip
 * bHeb, save the settings and restart the process. The sign-type combo and the advanced menu
 * decide which signing tabs are enabled or present, and the owner-drawn captions together with the
 * Selecting handler make disabled tabs look grey and refuse to open. The card handlers keep
 * CertList and the certificate combo in step, and RefreshMenu renames a shell verb under the
 * registry ProgID that handles .pdf files.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Win32;
using PrinterPlusPlusSetupCustomAction;
using Common;

namespace ConfigSPSPrinter
{
    /// <summary>
    /// Printer configuration form.
    /// </summary>
    public partial class ConfigForm : Form
	{
        #region Add new menus
        /// <summary>
        /// Renames the shell verb oldKey to newKey for the ProgID registered for .pdf and keeps its
        /// command line. It reads the default value of HKCR\.pdf, resolves CurVer, then works under
        /// HKLM Software\Classes\&lt;ProgID&gt;\Shell. The command is read before the old verb is
        /// deleted, so the existing command moves to the new verb. When the old verb has no command
        /// key, a default is built instead. Any registry failure, such as a missing key, ends in a
        /// message box rather than an exception.
        /// </summary>
        private void RefreshMenu(string oldKey, string newKey, string action)
        {
            try
            {
                // The default (unnamed) value of the .pdf extension key holds the ProgID whose
                // shell verbs are edited below.
                RegistryKey rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".pdf");
                string sProgId = rk.GetValue("").ToString();
                rk.Close();

                // When the PDF ProgID has a CurVer subkey, its default value names the ProgID that
                // is actually in use. The shell verbs must be written under that one, so sProgId is
                // replaced before Shell is opened.
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Classes\\" + sProgId + "\\CurVer", true);
                if (rk != null)
                {
                    sProgId = rk.GetValue("").ToString();
                    rk.Close();
                }

                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Classes\\" + sProgId + "\\Shell", true);

                RegistryKey rkCommand = rk.OpenSubKey(oldKey + "\\command", true);
                string sCommand;
                if (rkCommand == null)
                {
                    // Default command line when the old verb has none: the PrinterAction
                    // executable beside this program, the action word, then "%1", which the shell
                    // replaces with the clicked file's path, kept in quotes so paths with spaces
                    // stay one argument.
                    sCommand = Application.StartupPath + "\\" + sVenName + "PrinterAction.exe " + action + " \"%1\"";
                }
                else
                {
                    // An existing command is reused as it is, so a verb that was customised keeps
                    // its command line after being renamed.
                    sCommand = rkCommand.GetValue("").ToString();
                    rkCommand.Close();
                }
                rk.Close();

                using (rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Classes\\" + sProgId + "\\Shell", true))
                {
                    // The whole old verb tree is deleted only when it exists. If oldKey equals
                    // newKey, the verb is deleted here and recreated below with the saved command.
                    if (rk.OpenSubKey(oldKey) != null)
                    {
                        rk.DeleteSubKeyTree(oldKey);
                    }
                }
                using (rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Classes\\" + sProgId + "\\Shell", true))
                {
                    // Creates newKey\command under Shell and sets its default value to the
                    // command. CreateSubKey opens the keys if they are already present.
                    rk.CreateSubKey(newKey, RegistryKeyPermissionCheck.ReadWriteSubTree).CreateSubKey("command", RegistryKeyPermissionCheck.ReadWriteSubTree).SetValue("", sCommand, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Refresh Menu failed with errror : " + ex.Message);
            }
        }
        #endregion

        #region Lang
        /// <summary>
        /// Switches the interface to English only when Hebrew is active. The new setting is saved
        /// first, and the application restarts so the form is rebuilt in the new language.
        /// </summary>
        private void mnuEnglish_Click(object sender, System.EventArgs e)
        {
            if (!bHeb) return;
            bHeb = false;
            if (SaveSettings())
            {
                // Application.Restart starts a new instance, and Environment.Exit then ends this
                // process at once. Both happen only when SaveSettings reports success.
                Application.Restart();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Mirror of the English handler: switches to Hebrew only when English is active, then
        /// saves and restarts on success.
        /// </summary>
        private void mnuHebrew_Click(object sender, System.EventArgs e)
        {
            if (bHeb) return;
            bHeb = true;
            if (SaveSettings())
            {
                Application.Restart();
                Environment.Exit(0);
            }
        }
        #endregion

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
        
        /// <summary>
        /// Shows the about box modally, with no owner window passed.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
        }

        /// <summary>
        /// Clean Sign fields
        /// </summary>
        private void CleanSignFields()
        {
            txtPin.Text = "";
            txtSN.Text = "";
            txtCertificate.Text = "";
            lblNotary.Text = "";
        }

        #region licence
        /// <summary>
        /// Opens the licence dialog modally, owned by this form, with its reading direction
        /// matching the current language flag.
        /// </summary>
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new Common.frmLicense();
            if (bHeb)
            {
                frm.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                frm.RightToLeft = RightToLeft.No;
            }
            frm.ShowDialog(this);
        }
        #endregion

        /// <summary>
        /// The image and signature groups are usable only while a visible signature is checked.
        /// Unchecking greys out both groups together.
        /// </summary>
        private void chkVisible_CheckedChanged(object sender, EventArgs e)
        {
            grImage.Enabled = grSign.Enabled = chkVisible.Checked;
        }

        /// <summary>
        /// Open Explorer for search PDF file for Test Direct sign
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event arguments</param>
        private void btnTestDirectBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "PDF Files|*.pdf";
            ofd.Title = "Select a PDF File";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtTestDirectSign.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Open Explorer for search PDF file for Test Smart sign
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event arguments</param>
        private void btnTestSmartBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "PDF Files|*.pdf";
            ofd.Title = "Select a PDF File";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtTestSmartSign.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// This function perform button test direct sign event.
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event arguments</param>
        private void btnTestDirectSign_Click(object sender, EventArgs e)
        {
            try
            {
                //First check pin or token number
                if (chkPin.Checked && txtPin.Text.Length == 0)
                {
                    MessageBox.Show("Missing Pin Number");
                    return;
                }
                bool bRes = false;
                string sResult = "";
                // The third argument is passed as 1. sResult is filled by reference and read right
                // after.
                bRes = SignUtility.Sign(txtTestDirectSign.Text, ref sResult, 1);
                // Sign settings are reloaded from storage after signing, so the form shows
                // whatever the signing call left behind. This happens on every path that does not
                // throw, before any message box.
                LoadSignSettings();
                // When sResult holds text, it is shown and the method returns, whether bRes is
                // true or false.
                if (sResult.Length > 0)
                {
                    MessageBox.Show("Result of sending document to NotaryNet : " + sResult);
                    return;
                }
                if (bRes)
                {
                    // Hebrew messages use MessageBoxOptions.RtlReading so the text and layout read
                    // right-to-left. The English branch omits it.
                    if (bHeb)
                        MessageBox.Show("!המסמך נחתם בהצלחה", sVenName + " Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("The document signed successfully!", sVenName + " Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if (bHeb)
                        MessageBox.Show("שגיאה בתהליך החתימה", sVenName + " Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("An error occurred during the signing process.", sVenName + " Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Marshal.GetHRForException turns the caught exception into an HRESULT. That code
                // alone picks which message is shown.
                int res = Marshal.GetHRForException(ex);
                if (res == -2146434965)
                {
                    // The settings file is named from sVenName plus "Printer.ini" and sits in the
                    // same folder as the running assembly.
                    string sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + "Printer.ini";
                    Configure cfgF = new Configure(sPath);
                    // In the wrong-PIN branch, the PIN value is cleared on a Configure object
                    // built for that file.
                    cfgF._PIN = "";
                    if (bHeb)
                        MessageBox.Show("לא ניתן לבצע חתימה מכיוון שסיסמת הכרטיס שגויה", sVenName + " Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("The card cannot be accessed because the wrong PIN was presented", sVenName + " Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (res == -2146232800)
                {
                    if (bHeb)
                        MessageBox.Show("לא ניתן לבצע חתימה מכיוון שהקובץ שנבחר הוא מוגן בסיסמא", sVenName + " Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("The selected file is password protected and cannot be signed", sVenName + " Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This function perform button test smart sign event.
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event arguments</param>
        private void btnTestSmartSign_Click(object sender, EventArgs e)
        {
            SaveSettings();
            string sResult = "";
            bool bRes = SignUtility.Sign(txtTestSmartSign.Text, ref sResult, 1);
            if (bRes)
            {
                MessageBox.Show("The document signed successfully!");
            }
            else
            {
                MessageBox.Show("An error occurred during the signing process.");
            }
        }

        /// <summary>
        /// Draw tab captions, grayed out for disabled tabs
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event arguments</param>
        private void tabConfig_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPage page = tabConfig.TabPages[e.Index];
            if (!page.Enabled)
            {
                using (SolidBrush brush = new SolidBrush(SystemColors.GrayText))
                {
                    if (bHeb)
                    {
                        // In Hebrew the tabs run right to left, so the x position is mirrored
                        // across the control. For example, with a control 400 wide and a tab at
                        // Left 10 and Width 80, x = 400 - 10 - 80 + 5 = 315.
                        e.Graphics.DrawString(page.Text, page.Font, brush, new Point(tabConfig.Width - e.Bounds.Left - e.Bounds.Width + 5, e.Bounds.Top + 5));
                    }
                    else
                    {
                        e.Graphics.DrawString(page.Text, page.Font, brush, new Point(e.Bounds.Left + 5, e.Bounds.Top + 5));
                    }
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(page.ForeColor))
                {
                    if (bHeb)
                    {
                        e.Graphics.DrawString(page.Text, page.Font, brush, new Point(tabConfig.Width - e.Bounds.Left - e.Bounds.Width + 5, e.Bounds.Top + 5));
                    }
                    else
                    {
                        e.Graphics.DrawString(page.Text, page.Font, brush, new Point(e.Bounds.Left + 5, e.Bounds.Top + 5));
                    }
                }
            }
        }

        /// <summary>
        /// This function perform tab changed event, in case tab is disabled, we don't allow to get inside.
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event arguments</param>
        private void tabConfig_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == null)
                return;

            if (!e.TabPage.Enabled)
                e.Cancel = true;
        }

        /// <summary>
        /// Picks the visible signature image and previews it scaled to fit. The path is written to
        /// txtImage only after the bitmap loads. A file that cannot be read as an image ends in a
        /// message box, and the previous image and path stay in place.
        /// </summary>
        private void btnImage_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Open Sign Image browse prompt
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Open Image";
                dlg.Filter = "";
                // Add all of the most popular formats
                dlg.Filter =
                    string.Format("JPEG Files ({0})|{0}|BMP Files ({1})|{1}|GIF Files ({2})|{2}|TIFF Files ({3})|{3}|PNG Files ({4})|{4}|All Files (*.*)|*.*",
                    "*.JPG;*.JPEG;*.JPE;*.JFIF",
                    "*.BMP;*.DIB;*.RLE",
                    "*.GIF",
                    "*.TIF;*.TIFF",
                    "*.PNG");

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    picImage.SizeMode = PictureBoxSizeMode.Zoom;
                    // A Bitmap built from a file keeps that file locked while the image is alive,
                    // so the image shown before is disposed once it is replaced.
                    Image oldImage = picImage.Image;
                    picImage.Image = new Bitmap(dlg.FileName);
                    if (oldImage != null)
                        oldImage.Dispose();
                    txtImage.Text = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Chooses the folder for signed documents. Only a confirmed selection replaces
        /// txtPathSigned.
        /// </summary>
        private void btnSigned_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog ofd = new FolderBrowserDialog();
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtPathSigned.Text = ofd.SelectedPath;
            }
        }

        /// <summary>
        /// Chooses the folder for failed documents. Only a confirmed selection replaces
        /// txtPathFailed.
        /// </summary>
        private void btnFailed_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog ofd = new FolderBrowserDialog();
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtPathFailed.Text = ofd.SelectedPath;
            }
        }

        /// <summary>
        /// Opens the archive folder from the saved configuration, not from the text box. An empty
        /// path stops with a message, and a missing folder is created first.
        /// </summary>
        private void mnuArchive_Click(object sender, EventArgs e)
        {
            if (config._SignedPath.Length == 0)
            {
                MessageBox.Show("Missing Archive Folder");
                return;
            }
            else
            {
                if (!Directory.Exists(config._SignedPath))
                    Directory.CreateDirectory(config._SignedPath);
            }
            // With Subfolder set to 1, Explorer opens the subfolder named after the current
            // Windows user inside the archive folder. Only the parent folder is created above.
            if (config._Subfolder == 1)
            {
                System.Diagnostics.Process.Start("explorer.exe", Path.Combine(config._SignedPath, Environment.UserName));
            }
            else
            {
                System.Diagnostics.Process.Start("explorer.exe", config._SignedPath);
            }
        }

        /// <summary>
        /// Opens the error folder from the saved configuration, with the same empty-path check and
        /// folder creation as the archive item.
        /// </summary>
        private void mnuError_Click(object sender, EventArgs e)
        {
            if (config._FailedPath.Length == 0)
            {
                MessageBox.Show("Missing Error Folder");
                return;
            }
            else
            {
                if (!Directory.Exists(config._FailedPath))
                    Directory.CreateDirectory(config._FailedPath);
            }
            // As for the archive, the per-user subfolder is opened only with Subfolder set to 1.
            System.Diagnostics.Process.Start("explorer.exe", config._Subfolder == 1 ? Path.Combine(config._FailedPath, Environment.UserName) : config._FailedPath);
        }

        private void chkSave_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rdoTemp_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rdoPerm_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void CheckSave(bool bCheck)
        {

        }
        /// <summary>
        /// Shows or hides the sign-type label and combo, and calls Show or Hide on the three
        /// advanced tab pages, following the advanced menu's checked state.
        /// </summary>
        private void mnuAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            lblSignType.Visible = mnuAdvanced.Checked;
            cmbSignType.Visible = mnuAdvanced.Checked;
            if (mnuAdvanced.Checked)
            {
                tabSmartSign.Show();
                tabImageOnly.Show();
                tabSecureLogic.Show();
            }
            else
            {
                tabSmartSign.Hide();
                tabImageOnly.Hide();
                tabSecureLogic.Hide();
            }
        }

        /// <summary>
        /// Toggles the advanced mode, then removes or re-adds the three advanced tab pages.
        /// Re-added pages always go at the end, in this order: SmartSign, ImageOnly, SecureLogic.
        /// Refresh repaints the owner-drawn captions.
        /// </summary>
        private void mnuAdvanced_Click(object sender, EventArgs e)
        {
            mnuAdvanced.Checked = !mnuAdvanced.Checked;
            if (!mnuAdvanced.Checked)
            {
                tabConfig.TabPages.Remove(tabSmartSign);
                tabConfig.TabPages.Remove(tabImageOnly);
                tabConfig.TabPages.Remove(tabSecureLogic);
            }
            else
            {
                tabConfig.TabPages.Add(tabSmartSign);
                tabConfig.TabPages.Add(tabImageOnly);
                tabConfig.TabPages.Add(tabSecureLogic);
            }
            tabConfig.Refresh();
        }

        #region Edit Main Defaults

        /// <summary>
        /// The printer list is enabled only while a specific printer is chosen. Both radio handlers
        /// run the same line, so the state is right whichever button raises the event.
        /// </summary>
        private void rdoSelectedPrinter_CheckedChanged(object sender, EventArgs e)
        {
            cmbPrinters.Enabled = rdoSelectedPrinter.Checked;
        }

        private void rdoPrintDialog_CheckedChanged(object sender, EventArgs e)
        {
            cmbPrinters.Enabled = rdoSelectedPrinter.Checked;
        }

        /// <summary>
        /// Ties the print options group to chkPrint through ManageCheckGroupBox.
        /// </summary>
        private void chkPrint_CheckedChanged(object sender, EventArgs e)
        {
            ManageCheckGroupBox(chkPrint, grPrint);
        }

        /// <summary>
        /// Keeps the check box usable while its group is disabled. The first time, the box is moved
        /// out of the group into the group's parent, and adding it to the new parent's Controls
        /// removes it from the group. From then on, only the group's Enabled state changes.
        /// </summary>
        private void ManageCheckGroupBox(CheckBox chk, GroupBox grp)
        {
            if (chk.Parent == grp)
            {
                grp.Parent.Controls.Add(chk);
                // Converts the box's location from group-relative to parent-relative. For example,
                // a box at (6, 0) in a group at (12, 100) ends up at (18, 100). BringToFront keeps
                // it drawn above the group's border.
                chk.Location = new Point(chk.Left + grp.Left, chk.Top + grp.Top);
                chk.BringToFront();
            }
            grp.Enabled = chk.Checked;
        }

        private void chkPin_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The base-name field is used only with the basic naming option. The start number applies
        /// to both the basic and the original-name options. rdoOriginalName_CheckedChanged repeats
        /// the second rule.
        /// </summary>
        private void rdoBasicName_CheckedChanged(object sender, EventArgs e)
        {
            txtBaseName.Enabled = rdoBasicName.Checked;
            lblBaseName.Enabled = rdoBasicName.Checked;
            txtStart.Enabled = (rdoBasicName.Checked || rdoOriginalName.Checked);
            lblStart.Enabled = (rdoBasicName.Checked || rdoOriginalName.Checked);
        }
        #endregion

        #region Smart Sign

        private void btnSigned_Click_1(object sender, EventArgs e)
        {

        }

        private void btnFailed_Click_1(object sender, EventArgs e)
        {

        }

        private void chkSaveSigned_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void chkSaveFailed_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void chkReplace_CheckedChanged(object sender, EventArgs e)
        {
            // Each toggle of chkReplace hands off to RefreshReplace.
            RefreshReplace();
        }

        private void txtImage_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        private void btnReg_Click(object sender, EventArgs e)
        {
            // Adds the PDF context-menu entries through AutorunHelper. Nothing here shows the
            // result or catches errors.
            AutorunHelper.AddPdfMenuEntries();
        }

        #region image only

        /// <summary>
        /// Picks the image for image-only signing. It uses the same filter, preview and dispose
        /// order as the visible signature image, and fills txtIOImgPath only after a successful
        /// load.
        /// </summary>
        private void btnIOImgPath_Click(object sender, EventArgs e)
        {
            try
            {
                // Open Sign Image browse prompt
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Open Image";
                dlg.Filter = "";
                // Add all of the most popular formats
                dlg.Filter =
                    string.Format("JPEG Files ({0})|{0}|BMP Files ({1})|{1}|GIF Files ({2})|{2}|TIFF Files ({3})|{3}|PNG Files ({4})|{4}|All Files (*.*)|*.*",
                    "*.JPG;*.JPEG;*.JPE;*.JFIF",
                    "*.BMP;*.DIB;*.RLE",
                    "*.GIF",
                    "*.TIF;*.TIFF",
                    "*.PNG");

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    picIOImg.SizeMode = PictureBoxSizeMode.Zoom;
                    // A Bitmap built from a file keeps that file locked while the image is alive,
                    // so the image shown before is disposed once it is replaced.
                    Image oldImage = picIOImg.Image;
                    picIOImg.Image = new Bitmap(dlg.FileName);
                    if (oldImage != null)
                        oldImage.Dispose();
                    txtIOImgPath.Text = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Picks the PDF to test image-only signing on. Cancelling keeps the current path.
        /// </summary>
        private void btnIOPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "PDF Files|*.pdf";
            ofd.Title = "Select a PDF File";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtIOPath.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Saves the settings, with the result ignored, then runs an image-only sign of txtIOPath
        /// with fixed arguments. It shows only a plain success or failure box and catches no
        /// exceptions.
        /// </summary>
        private void btnIOSign_Click(object sender, EventArgs e)
        {
            SaveSettings();
            bool bRes = SignUtility.SignImageOnly(txtIOPath.Text, 1, false, "-1", false);
            if (bRes)
            {
                MessageBox.Show("The document signed successfully!");
            }
            else
            {
                MessageBox.Show("An error occurred during the signing process.");
            }
        }

        /// <summary>
        /// The page-number box is enabled only while the specific-page option is selected. The
        /// image-only tab has its own page box and handler just below.
        /// </summary>
        private void rdoPage_CheckedChanged(object sender, EventArgs e)
        {
            txtPage.Enabled = rdoPage.Checked;
        }

        private void rdoIOPage_CheckedChanged(object sender, EventArgs e)
        {
            txtIOPage.Enabled = rdoIOPage.Checked;
        }
        #endregion

        #region Secure Logic
        private void btnSLSign_Click(object sender, EventArgs e)
        {
            string sResult = "";
            try
            {
                //First check userid or password
                if (txtSLID.Text.Length == 0)
                {
                    MessageBox.Show("Missing UserID");
                    return;
                }
                if (txtSLPass.Text.Length == 0)
                {
                    MessageBox.Show("Missing Password");
                    return;
                }

                bool bRes = false;
                // With dynamic signing enabled in the saved configuration, signing goes through
                // DocForm, and success means the dialog returned Yes. Otherwise
                // SignUtility.SignSecureLogic is called and can fill sResult.
                if (config._DynamicSign == 1)
                {
                    string sPage = txtPage.Text;
                    // A page value of "0" is passed to DocForm as "1". Any other text, empty
                    // included, is passed unchanged.
                    if (sPage == "0")
                        sPage = "1";
                    DocForm frm = new DocForm(txtSLTest.Text, txtSLID.Text, txtSLPass.Text, sPage, false, false);
                    bRes = (frm.ShowDialog() == DialogResult.Yes);
                }
                else
                    bRes = SignUtility.SignSecureLogic(txtSLTest.Text, ref sResult);
                if (bRes)
                {
                    if (bHeb)
                        MessageBox.Show("!המסמך נחתם בהצלחה", "SecureLogic Sign", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("The document signed successfully!", "SecureLogic Sign", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // On failure, sResult is appended to the message. On the DocForm path it is
                    // still empty, so only the generic text shows.
                    if (bHeb)
                        MessageBox.Show("שגיאה בתהליך החתימה : " + sResult, "SecureLogic Sign", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("An error occurred during the signing process: " + sResult, "SecureLogic Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are handled as in the direct-sign test. The same two HRESULT values
                // choose the wrong-PIN or protected-file message, but the dialog caption is fixed
                // to "SecureLogic Sign".
                int res = Marshal.GetHRForException(ex);
                if (res == -2146434965)
                {
                    string sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + "Printer.ini";
                    Configure cfgF = new Configure(sPath);
                    cfgF._PIN = "";
                    if (bHeb)
                        MessageBox.Show("לא ניתן לבצע חתימה מכיוון שסיסמת הכרטיס שגויה", "SecureLogic Sign", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("The card cannot be accessed because the wrong PIN was presented", "SecureLogic Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (res == -2146232800)
                {
                    if (bHeb)
                        MessageBox.Show("לא ניתן לבצע חתימה מכיוון שהקובץ שנבחר הוא מוגן בסיסמא", "SecureLogic Sign", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("The selected file is password protected and cannot be signed", "SecureLogic Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Open Explorer for search PDF file for Secure Logic sign
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event arguments</param>
        private void btnSLBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "PDF Files|*.pdf";
            ofd.Title = "Select a PDF File";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtSLTest.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Only the tab for the chosen sign type is enabled: index 1 SmartSign, 2 DirectSign, 3
        /// ImageOnly, 4 SecureLogic. Index 0 or no selection enables none of them.
        /// </summary>
        private void cmbSignType_SelectedIndexChanged(object sender, EventArgs e)
        {
            tabDirectSign.Enabled = cmbSignType.SelectedIndex == 2;
            tabSmartSign.Enabled = cmbSignType.SelectedIndex == 1;
            tabImageOnly.Enabled = cmbSignType.SelectedIndex == 3;
            tabSecureLogic.Enabled = cmbSignType.SelectedIndex == 4;
            // Dynamic signing is offered only for indexes 2 and 3. Any other type unchecks it and
            // disables both dynamic check boxes.
            if (cmbSignType.SelectedIndex == 2 || cmbSignType.SelectedIndex == 3)
            {
                chkDynamicSign.Enabled = true;
            }
            else
            {
                chkDynamicSign.Checked = false;
                chkMoreDynamicSign.Enabled = false;
                chkDynamicSign.Enabled = false;
            }
            // Repaints the tabs so tabConfig_DrawItem redraws the captions grey or normal to match
            // the new Enabled states.
            tabConfig.Refresh();
        }

        /// <summary>
        /// Open Explorer for search image file for Secure Logic sign
        /// </summary>
        /// <param name="sender">Object that triggered the event</param>
        /// <param name="e">Event arguments</param>
        private void btnSLImagePath_Click(object sender, EventArgs e)
        {
            try
            {
                // Open Sign Image browse prompt
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Open Image";
                dlg.Filter = "";
                // Add all of the most popular formats
                dlg.Filter =
                    string.Format("JPEG Files ({0})|{0}|BMP Files ({1})|{1}|GIF Files ({2})|{2}|TIFF Files ({3})|{3}|PNG Files ({4})|{4}|All Files (*.*)|*.*",
                    "*.JPG;*.JPEG;*.JPE;*.JFIF",
                    "*.BMP;*.DIB;*.RLE",
                    "*.GIF",
                    "*.TIF;*.TIFF",
                    "*.PNG");

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    picSLImage.SizeMode = PictureBoxSizeMode.Zoom;
                    // A Bitmap built from a file keeps that file locked while the image is alive,
                    // so the image shown before is disposed once it is replaced.
                    Image oldImage = picSLImage.Image;
                    picSLImage.Image = new Bitmap(dlg.FileName);
                    if (oldImage != null)
                        oldImage.Dispose();
                    txtSLImagePath.Text = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Externals
        /// <summary>
        /// Picks an external program to run. The filter lists executables first, then all files.
        /// Since the format string has no placeholders, string.Format returns it unchanged.
        /// </summary>
        private void btnExt_Click(object sender, EventArgs e)
        {
            try
            {
                // Open external software browse prompt
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Open External software";
                dlg.Filter = "";
                dlg.Filter =
                    string.Format("EXE Files (*.exe)|*.exe|All Files (*.*)|*.*");

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtExt.Text = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The external program's path box, label and browse button are enabled or disabled
        /// together by chkExt.
        /// </summary>
        private void chkExt_CheckedChanged(object sender, EventArgs e)
        {
            txtExt.Enabled = chkExt.Checked;
            lblExt.Enabled = chkExt.Checked;
            btnExt.Enabled = chkExt.Checked;
        }
        #endregion

        private void rdoOriginalName_CheckedChanged(object sender, EventArgs e)
        {
            txtStart.Enabled = (rdoBasicName.Checked || rdoOriginalName.Checked);
            lblStart.Enabled = (rdoBasicName.Checked || rdoOriginalName.Checked);
        }

        private void grArchiveOptions_Enter(object sender, EventArgs e)
        {

        }

        private void rdoIOLast_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Decrypts the stored notary properties and returns true only when the decrypted text is
        /// empty.
        /// </summary>
        private bool CheckNotaryNew()
        {
            bool res = false;
            string val = CryptUtility.Decrypt(config._NotaryProps, "<crypt-key>");
            if (val.Length == 0)
            {
                res = true;
            }
            else
            {
                res = false;
            }
            return res;
        }

        private void btnNewCard_Click(object sender, EventArgs e)
        {
            // The new card dialog checks the card for notary use only while no notary card has been
            // added (Notary is 0).
            bool bNewNotary = Notary == 0;
            
            bool bSNCert = chkSNCert.Checked;
            var frmCard = new frmNewCard(bNewNotary, config._Language,true, bSNCert);
            frmCard.ShowDialog(this);
            string pin = "";
            // The card is used only when the dialog closes with OK. Cancelling leaves CertList,
            // the combo and Notary untouched.
            if (frmCard.DialogResult == DialogResult.OK)
            {
                int days = frmCard.Days;
                pin = frmCard.PIN;
                // The PIN is stored with a six-character prefix. If Days is positive, the prefix
                // is the expiry date (today plus Days) formatted as ddMMyy. Otherwise it is six
                // zeros, so PIN "1234" becomes "0000001234".
                if (days > 0)
                {
                    DateTime dt = DateTime.Now.AddDays(Convert.ToInt32(days));
                    pin = string.Format("{0:ddMMyy}{1}", dt, pin);
                }
                else
                    pin = "000000"+pin;
                SignCertificate cert = new SignCertificate(frmCard.CardName, frmCard.Cert, pin, frmCard.SN, frmCard.Notary);
                // Card names must be unique. A new name is added to both CertList and the combo
                // and becomes the selected item. A duplicate only shows a message, and nothing is
                // added.
                if (CertList.Find(x => x.Name == cert.Name) == null)
                {
                    CertList.Add(cert);
                    cmbCertName.Items.Add(cert.Name);
                    cmbCertName.SelectedIndex = cmbCertName.Items.Count - 1;
                }
                else
                    MessageBox.Show("The card with the same name already exists");
                
                // Once a notary card has been added, Notary stays 1. Later cards then open the
                // dialog without the notary check.
                if (frmCard.Notary)
                {
                    // The Notary flag is set and the fields are updated even when the card was
                    // rejected as a duplicate.
                    Notary = 1;
                }
                // For a notary certificate, the specific-page option is selected, and all listed
                // appearance fields and controls are disabled or hidden. Otherwise they are
                // enabled and shown again.
                bool isNotary = cert.Notary == "1";
                if (isNotary)
                    rdoPage.Checked = true;
                txtHeight.Enabled = txtWidth.Enabled = txtBy.Enabled = txtInfo.Enabled = txtLoc.Enabled = txtReason.Enabled = txtImage.Enabled = btnImage.Enabled = picImage.Visible = rdoNoText.Enabled = rdoBG.Enabled = rdoWithText.Enabled = chkVisible.Enabled = chkLabels.Enabled = chkDate.Enabled = chkRTL.Enabled = rdoLastPage.Enabled = !isNotary;
             }
        }

        /// <summary>
        /// Deletes the card named in the combo from CertList and from the combo, then selects the
        /// last remaining entry.
        /// </summary>
        private void btnDelCard_Click(object sender, EventArgs e)
        {
            SignCertificate cert = CertList.Find(x => x.Name == cmbCertName.Text);
            CertList.Remove(cert);
            cmbCertName.Items.Remove(cmbCertName.Text);
            // With no items left, Count - 1 is -1, which clears the selection. The sign fields are
            // then emptied.
            cmbCertName.SelectedIndex = cmbCertName.Items.Count - 1;
            if (cmbCertName.Items.Count == 0)
                CleanSignFields();
        }
    }
}
