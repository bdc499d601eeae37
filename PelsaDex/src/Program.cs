/*
 * Signs each file named on the command line according to the settings file beside the executable,
 * then acts on the result. Main parses the arguments into a mode flag, a file path and a page
 * offset and checks the license. For each file it calls SignDoc, which picks a signing routine by
 * the configured sign type. After a successful signature it may run an external program, move or
 * copy the file into the signed folder, print it and collect its path; with "-m" the collected
 * paths are emailed together at the end. Any failure on one file is reported and logged, and it
 * ends the whole run.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Common;
using System.Diagnostics;
using System.Reflection;
namespace PelsaDex
{
    static class Program
    {
        private static string sVenName = "TORDALORPrinter";
        /// <summary>
        /// Main sets this from the language setting, and SignDoc's error messages read it, so it
        /// must be assigned before the first SignDoc call.
        /// </summary>
        private static bool bHeb = true;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string sConfig = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini";
            Configure cfg = new Configure(sConfig);
            string sFileName = "";
            bool bAppUsed = false;
            try
            {
                string sType = String.Empty;
                string sFilePath = String.Empty;
                int nOffset = 1;
                bool bCopies = false;
                string szErr = "";
                // Two arguments with a numeric second one mean a single file plus a page offset.
                // Leading backslashes are normalised, so \\\srv\doc.pdf\ becomes \\srv\doc.pdf, a
                // path starting with two backslashes stays as given, and a single leading
                // backslash is dropped along with any trailing ones. A first argument shorter than
                // three characters throws here, and the outer catch only logs it.
                if (args.Length == 2)
                {
                    if (int.TryParse(args[1], out nOffset))
                    {
                        sType = "-s";
                        if (args[0].Substring(0, 3) == @"\\\")
                            sFilePath = args[0].Substring(1).TrimEnd('\\');
                        else if (args[0].Substring(0, 2) == @"\\")
                            sFilePath = args[0];
                        else if (args[0].Substring(0, 1) == @"\")
                            sFilePath = args[0].Substring(1).TrimEnd('\\');
                        else
                            sFilePath = args[0];
                        // bCopies stops the loop from replacing this path with args[1], and later
                        // it skips the copy into the signed folder.
                        bCopies = true;
                    }
                    // A failed TryParse above has already set nOffset to 0, so the explicit
                    // "-s"/"-m" form resets it to 1 and takes args[1] as the file.
                    if ((args[0] == "-s") || (args[0] == "-m"))
                    {
                        sType = args[0];
                        sFilePath = args[1];
                        nOffset = 1;
                    }
                }
                else if (args.Length > 2)
                {
                    // With more than two arguments the first one is the mode and the rest are
                    // files; a lone argument gives no files, because the loop starts at index 1.
                    sType = args[0];
                }
                bool bSucceeded = true;
                bool bSaveFailed = (cfg._SaveFailed == 1);
                bool bSaveSigned = (cfg._SaveSigned == 1);
                bHeb = (cfg._Language == (int)Language.Hebrew);
                // The license check comes after the settings are read but before any file is
                // touched; if it fails, the run ends without a message.
                if (!Global.CheckLicense()) return;

                List<string> sPaths = new List<string>();

                // Index 0 holds the mode flag or, in offset mode, the path, so files start at 1;
                // in offset mode the loop runs exactly once.
                for (int i = 1; i < args.Length; i++)
                {
                    if (!bCopies)
                        sFilePath = args[i];
                    // Reset for each file so the catch below can tell whether the after-program
                    // has already run for this file.
                    bAppUsed = false;
                    string sSrcFile = Path.GetFileName(sFilePath);
                    // sFileName starts as the source path and is what gets printed and collected,
                    // unless a copy in the signed folder replaces it.
                    sFileName = sFilePath;
                    try
                    {
                        // With a sign type of zero or less no signing happens, bSucceeded stays
                        // true, and the file still goes on to printing and collection.
                        if (cfg._SignType > 0)
                        {
                            // External software before signing
                            if (cfg._ExternalSoft == 1)
                                Global.ExecuteExternalSoft(cfg._ExternalSoftPath, sFilePath, false);
                            bSucceeded = SignDoc(sFilePath, ref szErr, nOffset);
                            if (!bSucceeded)
                            {
                                if (cfg._Msg == 1)
                                {
                                    if (bHeb)
                                        MessageBox.Show(sFilePath + " לא הצליח לחתום את הקובץ " + szErr, "חתימה דיגיטלית", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading | MessageBoxOptions.DefaultDesktopOnly);
                                    else
                                        MessageBox.Show("Failed sign file " + sFilePath + " " + szErr, "Sign file", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                }
                                // A failed signature ends the whole run after logging, so files
                                // later in the argument list are not processed; the after-program
                                // gets the original path with its flag set to true.
                                Global.Write2Log("Failed sign file " + sFilePath + " - " + szErr, true);
                                if (cfg._ExternalSoftAfter == 1)
                                {
                                    // External software after signing failed
                                    Global.ExecuteExternalSoft(cfg._ExternalSoftPathAfter, sFileName, true);
                                    bAppUsed = true;
                                }
                                return;
                            }
                            else
                            {
                                Global.Write2Log("File " + sFilePath + " successfully signed", true);
                                // A non-empty message after a success is read as '|'-separated
                                // parts. If the first part contains "success", the source is
                                // deleted and the run ends. Otherwise the file is moved into the
                                // signed folder, the first part is shown and the run ends. Neither
                                // branch prints or collects the file.
                                if (szErr.Length > 0)
                                {
                                    string[] szErrArr = szErr.Split('|');
                                    if (szErrArr[0].Contains("success"))
                                    {
                                        File.Delete(sFilePath);
                                        Global.Write2Log("The Document " + sFilePath + " successfully send to NotaryNet", false);
                                        return;
                                    }
                                    else
                                    {
                                        if (!Directory.Exists(cfg._SignedPath))
                                        {
                                            Directory.CreateDirectory(cfg._SignedPath);
                                        }
                                        if (cfg._Subfolder == 1)
                                            sFileName = Path.Combine(cfg._SignedPath, Environment.UserName, sSrcFile);
                                        else
                                            sFileName = Path.Combine(cfg._SignedPath, sSrcFile);
                                        if (!Directory.Exists(Path.GetDirectoryName(sFileName)))
                                        {
                                            Directory.CreateDirectory(Path.GetDirectoryName(sFileName));
                                        }
                                        if (File.Exists(sFileName))
                                        {
                                            // A target that already exists gets a stamp from year
                                            // down to second, plus one tenths digit that is left
                                            // out when zero, inserted before the extension, so
                                            // a.pdf becomes a<stamp>.pdf.
                                            sFileName = Path.Combine(Path.GetDirectoryName(sFileName), Path.GetFileNameWithoutExtension(sFileName) + DateTime.Now.ToString("yyyyMMddHHmmssF") + Path.GetExtension(sFileName));
                                        }
                                        File.Move(sFilePath, sFileName);
                                        // When the message contains "400", the second part is
                                        // passed to Process.Start and Explorer opens with the
                                        // moved file selected.
                                        if (szErr.Contains("400"))
                                        {
                                            Global.Write2Log("Result of sending document to NotaryNet : " + szErr, false);
                                            System.Diagnostics.Process.Start(szErrArr[1]);
                                            string argument = "/select, \"" + sFileName + "\"";
                                            System.Diagnostics.Process.Start("explorer.exe", argument);
                                        }
                                        MessageBox.Show(szErrArr[0]);
                                        return;
                                    }
                                }
                                // The after-program sees the signed source path with its flag
                                // false, before any copy is made.
                                if (cfg._ExternalSoftAfter == 1)
                                {
                                    Global.Write2Log("File " + sFilePath + " signed and used for external application", false);
                                    Global.ExecuteExternalSoft(cfg._ExternalSoftPathAfter, sFilePath, false);
                                    bAppUsed = true;
                                }
                                // Saved copies are made only outside offset mode; the source stays
                                // where it is, and sFileName now points at the copy.
                                if (bSaveSigned && !bCopies)
                                {
                                    if (!Directory.Exists(cfg._SignedPath))
                                    {
                                        Directory.CreateDirectory(cfg._SignedPath);
                                    }
                                    // With renaming on, the user is prompted, then warned and
                                    // prompted again for as long as the chosen name already
                                    // exists. A leading backslash is trimmed because Path.Combine
                                    // would otherwise drop the folder part for a rooted name.
                                    if (cfg._ChangeName == 1)
                                    {
                                        // Get new name for file
                                        string sNewName = GetNewFileName(sSrcFile);
                                        sNewName = sNewName.TrimStart('\\');
                                        if (sNewName.Length > 0)
                                            sSrcFile = sNewName;

                                        if (cfg._Subfolder == 1)
                                            sFileName = Path.Combine(cfg._SignedPath, Environment.UserName, sSrcFile);
                                        else
                                            sFileName = Path.Combine(cfg._SignedPath, sSrcFile);
                                        while(File.Exists(sFileName))
                                        {
                                            MessageBox.Show("שם הקובץ כבר קיים, יש להקליד שם קובץ חדש", "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading | MessageBoxOptions.DefaultDesktopOnly);
                                            // Get new name for file
                                            sNewName = GetNewFileName(sSrcFile);
                                            sNewName = sNewName.TrimStart('\\');
                                            if (sNewName.Length > 0)
                                                sSrcFile = sNewName;

                                            if (cfg._Subfolder == 1)
                                                sFileName = Path.Combine(cfg._SignedPath, Environment.UserName, sSrcFile);
                                            else
                                                sFileName = Path.Combine(cfg._SignedPath, sSrcFile);
                                        }
                                    }
                                    // Recomputes the target for both branches; after renaming it
                                    // equals the name just checked, so the timestamp suffix below
                                    // only applies when no prompt was shown.
                                    if (cfg._Subfolder == 1)
                                        sFileName = Path.Combine(cfg._SignedPath, Environment.UserName, sSrcFile);
                                    else
                                        sFileName = Path.Combine(cfg._SignedPath, sSrcFile);
                                    if (!Directory.Exists(Path.GetDirectoryName(sFileName)))
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(sFileName));
                                    }
                                    if (File.Exists(sFileName))
                                    {
                                        sFileName = Path.Combine(Path.GetDirectoryName(sFileName), Path.GetFileNameWithoutExtension(sFileName) + DateTime.Now.ToString("yyyyMMddHHmmssF") + Path.GetExtension(sFileName));
                                    }
                                    File.Copy(sFilePath, sFileName);
                                }
                                // The success box appears only in "-s" mode, which includes offset
                                // mode, and only when messages are enabled.
                                if ((sType == "-s") && (cfg._Msg == 1))
                                {
                                    if (bHeb)
                                        MessageBox.Show("נחתם בהצלחה " + sFilePath + " הקובץ ", "חתימה דיגיטלית", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading | MessageBoxOptions.DefaultDesktopOnly);
                                    else
                                        MessageBox.Show("File " + sFilePath + " successfully signed", "Sign file", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                }
                            }
                        }
                        // Prints whatever sFileName points at: the saved copy when one was made,
                        // otherwise the source; the dialog setting decides between the print
                        // dialog and the configured printer.
                        if (bSucceeded && (cfg._Print == 1))
                        {
                            if (cfg._ShowPrintDialog == 1)
                                PrintUtility.PrintDocument(sFileName);
                            else
                                PrintUtility.PrintDocument(sFileName, cfg._PrinterName);
                        }
                        // Collected for the "-m" email step; a path is added only when no earlier
                        // return has ended the loop.
                        sPaths.Add(sFileName);
                    }
                    catch (Exception exp)
                    {
                        if (cfg._Msg == 1)
                        {
                            if (bHeb)
                                MessageBox.Show(sFilePath + " לא הצליח לחתום את הקובץ " + exp.Message, "חתימה דיגיטלית", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading | MessageBoxOptions.DefaultDesktopOnly);
                            else
                                MessageBox.Show("Failed sign file " + sFilePath + " " + exp.Message, "Sign file", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        }
                        Global.Write2Log("Failed sign file " + sFilePath + " " + exp.Message, true);
                        if ((cfg._ExternalSoftAfter == 1) && (!bAppUsed))
                        {
                            // External software after signing failed
                            Global.ExecuteExternalSoft(cfg._ExternalSoftPathAfter, sFileName, true);
                        }
                        return;
                    }
                }
                // Only "-m" sends mail: all collected paths are joined with commas into one call,
                // so a.pdf and b.pdf give "a.pdf,b.pdf"; the failure message names only the last
                // file processed.
                if (sType == "-m")
                {
                    // Send files to outlook
                    bSucceeded = EmailUtility.SendEmail(string.Join(",", sPaths));
                    if ((!bSucceeded) && (cfg._Msg == 1))
                    {
                        if (bHeb)
                            MessageBox.Show(" לאאוטלוק" + sFilePath + " לא הצליח לשלוח את הקובץ", "שליחה לאאוטלוק", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading | MessageBoxOptions.DefaultDesktopOnly);
                        else
                            MessageBox.Show("Failed sent file " + sFilePath, "Send file to Outlook", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                    }
                }

            }
            catch(Exception exp)
            {
                // Errors outside the per-file catch, argument parsing among them, are only logged
                // and never shown.
                Global.Write2Log("Failed sign file - " + exp.Message, false);
            }
        }

        /// <summary>
        /// Offers the stem of sOldName for editing. On OK the listed characters are cut out, and
        /// .pdf is appended unless the extension already matches it case-insensitively, so
        /// "Report-2" becomes "Report2.pdf" and "a.b" becomes "a.b.pdf". Any other result returns
        /// the typed text unchanged.
        /// </summary>
        static string GetNewFileName(string sOldName)
        {
            string sNewName = Path.GetFileNameWithoutExtension(sOldName);
            DialogResult result = InputBox("New File Name", "Choose new file name", ref sNewName);
            if(result == DialogResult.OK)
            {
                string[] sInvalid = new string[] { "*", ";", "|", "@", "?", ":", "!", "/", "<", ">", "'", "-", "\"", "\t" };
                string[] words = sNewName.Split(sInvalid, StringSplitOptions.RemoveEmptyEntries);
                sNewName = string.Join("", words);
                if (Path.GetExtension(sNewName).ToUpper() != ".pdf".ToUpper())
                    sNewName += ".pdf";
            }
            return sNewName;            
        }
        /// <summary>
        /// Same prompt as InputBox with an added Cancel button, shown with a hidden topmost form as
        /// its owner; the width works out to Math.Max(300, 381 + 10) = 391.
        /// </summary>
        static DialogResult InputFileNameBox(string title, string promptText, ref string value)
        {
            Form form = new Form();
            form.TopMost = true;
            form.TopLevel = true;
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;


            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 85, 75, 23);
            buttonCancel.SetBounds(309, 85, 75, 23);

            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 130);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.ControlBox = false;
            form.CancelButton = buttonCancel;

            Form tempTopMost = new Form()
            {
                TopMost = true,
                Visible = false
            };
            textBox.Focus();
            form.WindowState = FormWindowState.Normal;
            form.BringToFront();
            form.TopMost = true;
            form.Focus();
            textBox.Focus();
            textBox.Select();
            form.ActiveControl = textBox;
            DialogResult dialogResult = form.ShowDialog(tempTopMost);
            // The typed text is written back to value whichever button closed the dialog.
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Single-button prompt with no control box and no Cancel button; its only button is OK,
        /// which AcceptButton also binds to Enter.
        /// </summary>
        static DialogResult InputBox(string title, string promptText, ref string value)
        {
            Form form = new Form();
            form.TopMost = true;
            form.TopLevel = true;
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonOk.DialogResult = DialogResult.OK;


            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(309, 85, 75, 23);

            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 130);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk});
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.ControlBox = false;
            textBox.Focus();

            form.WindowState = FormWindowState.Normal; 
            form.BringToFront();
            form.TopMost = true;
            form.Focus();
            textBox.Select();
            textBox.Focus();
            form.ActiveControl = textBox;
            DialogResult dialogResult = form.ShowDialog();
            // The text must be read before Dispose releases the controls.
            value = textBox.Text;
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Reads the settings again on each call and picks a routine by sign type. Direct and
        /// SmartSign use the same call. ImageOnly either opens DocForm, succeeding only when it
        /// returns Yes, or stamps the file without a dialog. Type 4 has its own routine, and any
        /// other type returns true without signing.
        /// </summary>
        private static bool SignDoc(string pdfFilename, ref string sErr, int nOffset = 1)
        {
            try
            {
                bool bRet = true;
                Configure cfg = new Configure(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini");
                if (cfg._SignType == (int)SignType.Direct)
                {
                    bRet = SignUtility.Sign(pdfFilename, ref sErr, nOffset);
                }
                else if (cfg._SignType == (int)SignType.SmartSign)
                {
                    bRet = SignUtility.Sign(pdfFilename, ref sErr, nOffset);
                }
                else if (cfg._SignType == (int)SignType.ImageOnly)
                {
                    if (cfg._DynamicSign == 1)
                    {
                        DocForm dlg = new DocForm(pdfFilename, "", "", cfg._IOPage, false, false);
                        bRet = dlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes;
                    }
                    else
                    {
                        bRet = SignUtility.SignImageOnly(pdfFilename, nOffset, false, "-1", false);
                    }
                }
                else if (cfg._SignType == 4)
                {
                    bRet = SignUtility.SignSecureLogic(pdfFilename, ref sErr);
                }
                return bRet;
            }
            catch (Exception exp)
            {
                // Exceptions are sorted by their HRESULT. The first code clears the saved PIN and
                // reports a wrong PIN, the second reports a password-protected file, and anything
                // else shows the exception text. Every branch logs and returns false, and the
                // message boxes appear only when _Msg is 1.
                int code = System.Runtime.InteropServices.Marshal.GetHRForException(exp);
                Configure cfg = new Configure(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini");
                if (code == -2146434965)
                {
                    cfg._PIN = "";
                    if (cfg._Msg == 1)
                    {
                        if (bHeb)
                            MessageBox.Show("לא ניתן לבצע חתימה מכיוון שסיסמת הכרטיס שגויה", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading | MessageBoxOptions.DefaultDesktopOnly);
                        else
                            MessageBox.Show("The card cannot be accessed because the wrong PIN was presented", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                    Global.Write2Log("The card cannot be accessed because the wrong PIN was presented", false);
                }
                else if (code == -2146232800)
                {
                    if (cfg._Msg == 1)
                    {
                        if (bHeb)
                            MessageBox.Show("לא ניתן לבצע חתימה מכיוון שהקובץ שנבחר הוא מוגן בסיסמא", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading | MessageBoxOptions.DefaultDesktopOnly);
                        else
                            MessageBox.Show("The selected file is password protected and cannot be signed", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                    Global.Write2Log("The selected file is password protected and cannot be signed", false);
                    return false;
                }
                else
                {
                    if (cfg._Msg == 1)
                    {
                        MessageBox.Show(exp.Message, "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                    Global.Write2Log(exp.Message, false);
                }
                return false;
            }
        }

    }
}
