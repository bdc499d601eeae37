/*
 * Converts a spooled PostScript file to a PDF. Depending on settings read from an ini file beside
 * the assembly, it then signs, prints, renames, files and emails that PDF. Process drives the
 * whole path: ConvertPsToPdf first, then a license check, then SignDoc, then the optional print,
 * the naming and folder moves, and finally the email step. Name clashes in the target folders are
 * settled either by IncrementFileName's numeric suffix or by asking the user through
 * GetNewFileName and InputBox. The static bHeb flag is set by Process and read later by SignDoc's
 * dialogs. ProcessTextFile and ExtractedValue separately pull a few labelled values out of a
 * plain-text file.
 */
using Common;
using PrinterPlusPlusSDK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObtaVel
{
    /// <summary>
    /// Implements the SDK's processor contract. Its only state is the two static fields, so every
    /// instance shares the language flag and the ini base name.
    /// </summary>
    class Processor : IProcessor
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// Native converter entry point that takes the whole command line as one string.
        /// ConvertPsToPdf treats a return of 0 as failure and any other value as success.
        /// </summary>
        [DllImport("ps2pdfsdk.dll", EntryPoint = "VeryPDF_PSToPDF")]
        internal static extern int VeryPDF_PSToPDF(string strCommandLine);

        /// <summary>
        /// Message-language flag shared across calls. Process overwrites it from the ini file on
        /// every run, and SignDoc's error dialogs read whatever value the latest Process left, so
        /// SignDoc depends on Process having run first.
        /// </summary>
        private static bool bHeb = true;
        /// <summary>
        /// Serves as the ini file's base name, resolved in the executing assembly's folder, and
        /// also appears inside some user-facing messages. Changing it changes which configuration
        /// file all three loaders read.
        /// </summary>
        private static string sVenName = "TORDALORPrinter";
        /// <summary>
        /// Runs the full pipeline for one spooled file and always returns an empty ProcessResult,
        /// both when it finishes and when it stops early. The local bConverted is reused as the
        /// status of each stage in turn: conversion, license, signing, then email. When no signing
        /// is configured it keeps the true left by the license check, so the later steps treat the
        /// file as signed.
        /// </summary>
        public ProcessResult Process(string key, string psFilename)
        {
            // A fresh Configure is built on each call from <assembly folder>\<sVenName>.ini.
            // SignDoc and ConvertPsToPdf each build their own from the same path.
            Configure oConfig = new Configure(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini");
            bHeb = oConfig._Language == (int)Language.Hebrew;

            // By default the output sits next to the spool file with the extension swapped, e.g.
            // C:\spool\job1.ps becomes C:\spool\job1.pdf.
            string pdfFilename = Path.GetDirectoryName(psFilename) + "\\" + Path.GetFileNameWithoutExtension(psFilename) + ".pdf";

            // Mode 4 keeps a name that already carries .pdf. The path is cut right after the first
            // ".pdf", so C:\spool\report.pdf.ps becomes C:\spool\report.pdf. Without such a
            // substring the default from above stays.
            if (oConfig._ChangeName == 4)
            {
                var nIndex = psFilename.IndexOf(".pdf");
                if (nIndex >= 0)
                {
                    // nIndex + 4 is the length of the text up to and including ".pdf", so the cut
                    // keeps the extension and drops what follows it.
                    pdfFilename = psFilename.Substring(0, nIndex + 4);
                }
            }

            //convert postscript to pdf
            IO.Log("File " + psFilename + " try convert to file " + pdfFilename);

            // Conversion runs before the license check, so a failed conversion is reported even
            // when no valid license exists.
            bool bConverted = ConvertPsToPdf(psFilename, pdfFilename);
            if (bConverted == true)
            {
                IO.Log("File " + psFilename + " successfully converted to file " + pdfFilename);

            }
            else
            {
                // On failure ConvertPsToPdf has already moved the PostScript file to the failed
                // folder. This box is shown on the active desktop, and the run ends with no PDF to
                // work on.
                MessageBox.Show("Failed to convert File " + psFilename + " to file " + pdfFilename,
                                "",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                return new ProcessResult();
            }

            //Stop if license is not valid
            bConverted = Global.CheckLicense();
            // From here on bConverted holds the license result. An invalid license stops the run
            // after the PDF has already been written next to the spool file.
            if (bConverted == false)
            {
                return new ProcessResult();
            }

            // Filled by SignDoc through ref. For direct signing it carries a status text split on
            // '|'. In the failure messages further down it is appended as the error detail.
            string sErr = "";
            // Any sign type above zero turns on signing. With zero the whole block is skipped and
            // bConverted stays true from the license check.
            if (oConfig._SignType > 0)
            {
                // The pre-signing external program gets the unsigned PDF path. Its last argument
                // is false here, as it is for the after-signing call on success.
                if (bConverted == true && oConfig._ExternalSoft == 1)
                {
                    Global.ExecuteExternalSoft(oConfig._ExternalSoftPath, pdfFilename, false);
                }
                // bConverted now reflects the signing outcome. That outcome decides the print,
                // folder and message branches further down.
                bConverted = SignDoc(pdfFilename, ref sErr);
                // Only a successful direct signing that returned a non-empty status text takes
                // this early-return path. A direct signing with an empty sErr falls through to the
                // else block, like the other sign types.
                if (bConverted == true && oConfig._SignType == (int)SignType.Direct && sErr.Length > 0)
                {
                    // The status text is read as fields separated by '|': the first holds the
                    // status wording and an optional second holds a link.
                    string[] arr = sErr.Split('|');
                    // A first field containing "success" (case-sensitive) means the document was
                    // sent. The local PDF is then deleted and the method returns, skipping print,
                    // renaming and email.
                    if (arr[0].Contains("success"))
                    {
                        File.Delete(pdfFilename);
                        Global.Write2Log("File " + pdfFilename + " successfully sent to NotaryNet");
                        if (oConfig._Msg == 1)
                        {
                            MessageBox.Show("File " + pdfFilename + " successfully sent to NotaryNet");
                        }
                        return new ProcessResult();
                    }
                    //else move to Signed folder
                    else
                    {
                        // Any other status keeps the signed PDF in the signed folder, in a
                        // per-user subfolder when _Subfolder is 1. This path also returns early.
                        if (!Directory.Exists(oConfig._SignedPath))
                            Directory.CreateDirectory(oConfig._SignedPath);
                        var sShortFilename = Path.GetFileName(pdfFilename);
                        var signedFileName = pdfFilename;
                        if (oConfig._Subfolder == 1)
                            signedFileName = Path.Combine(oConfig._SignedPath, Environment.UserName, sShortFilename);
                        else
                            signedFileName = Path.Combine(oConfig._SignedPath, sShortFilename);
                        // The per-user subfolder may not exist even when the signed folder does,
                        // so its parent is created separately.
                        if (!Directory.Exists(Path.GetDirectoryName(signedFileName)))
                            Directory.CreateDirectory(Path.GetDirectoryName(signedFileName));
                        // An existing file is never overwritten here. The timestamp is inserted
                        // before the extension, so doc.pdf becomes doc followed by 14 or 15 digits
                        // and then .pdf: year to seconds, plus a tenths digit that the F specifier
                        // drops when it is zero.
                        if (File.Exists(signedFileName))
                        {
                            signedFileName = Path.Combine(Path.GetDirectoryName(signedFileName), Path.GetFileNameWithoutExtension(signedFileName) + (DateTime.Now.ToString("yyyyMMddHHmmssF")) + Path.GetExtension(signedFileName));
                        }
                        // The PDF leaves the spool folder before any message is shown, so the
                        // Explorer selection below points at the moved file.
                        File.Move(pdfFilename, signedFileName);

                        // The first field is shown whatever it says. The fuller handling below
                        // runs only when the whole text contains "400" anywhere.
                        MessageBox.Show(arr[0]);
                        if (sErr.Contains("400"))
                        {
                            Global.Write2Log("Result of sending document to NotaryNet : " + sErr);
                            MessageBox.Show("Result of sending document to NotaryNet : " + sErr);
                            Uri resultUri;
                            // The second field is opened only if it parses as an absolute http or
                            // https URI. Anything else, including a missing field, is ignored.
                            if (arr.Length > 1
                                && Uri.TryCreate(arr[1].Trim(), UriKind.Absolute, out resultUri)
                                && (resultUri.Scheme == Uri.UriSchemeHttp || resultUri.Scheme == Uri.UriSchemeHttps))
                            {
                                System.Diagnostics.Process.Start(resultUri.AbsoluteUri);
                            }
                            // Opens Explorer with the moved file selected; the quotes keep paths
                            // with spaces intact as one argument.
                            string argument = "/select, \"" + signedFileName + "\"";
                            System.Diagnostics.Process.Start("explorer.exe", argument);
                        }
                        return new ProcessResult();
                    }//End else move to Signed folder
                }//End if bConverted == true && oConfig._SignType == (int)SignType.Direct
                else
                {
                    // Reached for every sign type except the direct early-return case. The
                    // after-signing program runs with the PDF still in place; its third argument
                    // is true on failure and false on success.
                    if (bConverted == true)
                    {
                        if (oConfig._ExternalSoftAfter == 1)
                        {
                            Global.Write2Log("File " + pdfFilename + " successfully signed and " + oConfig._ExternalSoftPathAfter + " was launched", true);
                            Global.ExecuteExternalSoft(oConfig._ExternalSoftPathAfter, pdfFilename, false);
                        }
                    }
                    else
                    {
                        if (oConfig._ExternalSoftAfter == 1)
                        {
                            Global.Write2Log("Failed sign file " + pdfFilename + " and " + oConfig._ExternalSoftPathAfter + " was launched", true);
                            Global.ExecuteExternalSoft(oConfig._ExternalSoftPathAfter, pdfFilename, true);
                        }
                    }
                }
            }

            // These flags decide whether the PDF is moved out of its spool folder after a failed
            // or a successful signing.
            var bSaveFailed = oConfig._SaveFailed == 1;
            var bSaveSigned = oConfig._SaveSigned == 1;
            //print
            if (bConverted == true && oConfig._Print == 1)
            {
                // Printing uses the PDF at its spool-folder path, before any rename or move below.
                // With the dialog option the overload without a printer name is called; otherwise
                // the configured printer name is passed.
                if (oConfig._ShowPrintDialog == 1)
                {
                    PrintUtility.PrintDocument(pdfFilename);
                }
                else
                {
                    PrintUtility.PrintDocument(pdfFilename, oConfig._PrinterName);

                }
            }
            // shortFilename is only the name used in the target folders; the PDF itself is not
            // renamed in place.
            string shortFilename = Path.GetFileName(pdfFilename);
            // Mode 1 asks the user for a name, and an empty answer keeps the current one. Leading
            // backslashes are trimmed because Path.Combine would treat such a name as rooted and
            // drop the folder part.
            if (oConfig._ChangeName == 1)
            {
                var newFileName = GetNewFileName(shortFilename);
                newFileName = newFileName.TrimStart('\\');
                if (newFileName.Length > 0)
                    shortFilename = newFileName;
            }
            else if (oConfig._ChangeName == 2)
            {
                // Mode 2 replaces the name entirely, e.g. base Scan with start number 5 gives
                // Scan_5.pdf.
                shortFilename = oConfig._BaseFileName + "_" + oConfig._StartIncrementNumber.ToString() + ".pdf";
            }
            else if (oConfig._ChangeName == 3)
            {
                // Mode 3 keeps the name up to its first ".pdf" and appends the number. For
                // example, job1.pdf with 5 gives job1_5.pdf, and a.pdf.pdf with 5 gives a_5.pdf.
                int nIndex = shortFilename.IndexOf(".pdf");
                shortFilename = shortFilename.Substring(0, nIndex);
                shortFilename = shortFilename + "_" + oConfig._StartIncrementNumber.ToString() + ".pdf";
            }
            // This is the default when no move happens, so the email step still gets the PDF's
            // real location.
            string outputFilename = pdfFilename;
            //outlook email
            if (oConfig._Email == 0)
            {
                // bConverted here is the signing outcome, or true when signing is off, not the
                // conversion result.
                if (bConverted == false)
                {
                    // Without the save-failed option the failed PDF stays in the spool folder, and
                    // only the message and the log entry follow.
                    if (bSaveFailed == true)
                    {
                        if (!Directory.Exists(oConfig._FailedPath))
                        {
                            Directory.CreateDirectory(oConfig._FailedPath);
                        }
                        if (oConfig._Subfolder == 1)
                            outputFilename = Path.Combine(oConfig._FailedPath, Environment.UserName, shortFilename);
                        else
                            outputFilename = Path.Combine(oConfig._FailedPath, shortFilename);

                        // Loops until a free name is found. Modes 2 and 3 bump the numeric suffix
                        // through IncrementFileName, e.g. Scan_5.pdf to Scan_6.pdf. Other modes
                        // warn the user and ask for a new name, rebuilding the path each time.
                        while (File.Exists(outputFilename))
                        {
                            if (oConfig._ChangeName == 2 || oConfig._ChangeName == 3)
                                outputFilename = IncrementFileName(outputFilename);
                            else
                            {
                                // The warning text is fixed and shown right-to-left whatever bHeb
                                // says.
                                MessageBox.Show("שם הקובץ כבר קיים, יש להקליד שם קובץ חדש",
                                    "",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                                // Keeping the same name in the prompt makes the loop test the same
                                // path again and show the prompt once more.
                                var newFileName = GetNewFileName(shortFilename);
                                newFileName = newFileName.TrimStart('\\');
                                if (newFileName.Length > 0)
                                    shortFilename = newFileName;
                                if (oConfig._Subfolder == 1)
                                    outputFilename = Path.Combine(oConfig._FailedPath, Environment.UserName, shortFilename);
                                else
                                    outputFilename = Path.Combine(oConfig._FailedPath, shortFilename);
                            }
                        }

                        // The failed folder was created above, but the per-user subfolder is made
                        // only here, after the name is settled.
                        if (!Directory.Exists(Path.GetDirectoryName(outputFilename)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(outputFilename));
                        }

                        // From here the file lives under outputFilename, while the messages below
                        // still name its spool-folder path.
                        File.Move(pdfFilename, outputFilename);
                    }
                    if (oConfig._Msg == 1)
                    {
                        if (bHeb)
                            MessageBox.Show(pdfFilename + sVenName + " לא הצליח לחתום את הקובץ " + sErr, "חתימה דיגיטלית",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                        else
                            MessageBox.Show("Failed sign file " + pdfFilename + " " + sErr, "Sign file",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                    }
                    // The failure is logged whether or not messages are enabled.
                    Global.Write2Log("Failed sign file " + pdfFilename + " - " + sErr);
                }//End if (bConverted == false)
                else
                {
                    // With the save-signed option the signed PDF leaves the spool folder; without
                    // it, the PDF stays where conversion put it.
                    if (bSaveSigned == true)
                    {
                        if (!Directory.Exists(oConfig._SignedPath))
                        {
                            Directory.CreateDirectory(oConfig._SignedPath);
                        }
                        if (oConfig._Subfolder == 1)
                            outputFilename = Path.Combine(oConfig._SignedPath, Environment.UserName, shortFilename);
                        else
                            outputFilename = Path.Combine(oConfig._SignedPath, shortFilename);
                        // In this branch the per-user folder is created before the clash loop.
                        // File.Exists only checks files, so the loop behaves the same either way.
                        if (!Directory.Exists(Path.GetDirectoryName(outputFilename)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(outputFilename));
                        }


                        // Same clash rule as the failed branch, applied within the signed folder.
                        while (File.Exists(outputFilename))
                        {
                            if (oConfig._ChangeName == 2 || oConfig._ChangeName == 3)
                                outputFilename = IncrementFileName(outputFilename);
                            else
                            {
                                MessageBox.Show("שם הקובץ כבר קיים, יש להקליד שם קובץ חדש",
                                    "",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                                var newFileName = GetNewFileName(shortFilename);
                                newFileName = newFileName.TrimStart('\\');
                                if (newFileName.Length > 0)
                                    shortFilename = newFileName;
                                if (oConfig._Subfolder == 1)
                                    outputFilename = Path.Combine(oConfig._SignedPath, Environment.UserName, shortFilename);
                                else
                                    outputFilename = Path.Combine(oConfig._SignedPath, shortFilename);
                            }
                        }

                        // Moves the PDF under the settled name; the success message below is shown
                        // whether or not this move happened.
                        File.Move(pdfFilename, outputFilename);

                    }//End if (bSaveSigned == true)
                    //MessageBox - File succ signed
                    if (oConfig._Msg == 1)
                    {
                        if (bHeb)
                            MessageBox.Show("נחתם בהצלחה " + pdfFilename + " הקובץ ", "חתימה דיגיטלית",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                        else
                            MessageBox.Show("File " + pdfFilename + " successfully signed", "Sign file",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                    }
                    //End MessageBox - File succ signed
                }
            }//End if oConfig._Email == 0
            else//if oConfig._Email > 0
            {
                // Same failed/signed filing as above, followed by sending whichever path
                // outputFilename ends up holding.
                if (bConverted == false)
                {
                    if (bSaveFailed == true)
                    {
                        if (!Directory.Exists(oConfig._FailedPath))
                        {
                            Directory.CreateDirectory(oConfig._FailedPath);
                        }
                        if (oConfig._Subfolder == 1)
                            outputFilename = Path.Combine(oConfig._FailedPath, Environment.UserName, shortFilename);
                        else
                            outputFilename = Path.Combine(oConfig._FailedPath, shortFilename);

                        if (!Directory.Exists(Path.GetDirectoryName(outputFilename)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(outputFilename));
                        }


                        // Same clash handling as above, using the failed folder.
                        while (File.Exists(outputFilename))
                        {
                            if (oConfig._ChangeName == 2 || oConfig._ChangeName == 3)
                                outputFilename = IncrementFileName(outputFilename);
                            else
                            {
                                MessageBox.Show("שם הקובץ כבר קיים, יש להקליד שם קובץ חדש",
                                    "",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                                var newFileName = GetNewFileName(shortFilename);
                                newFileName = newFileName.TrimStart('\\');
                                if (newFileName.Length > 0)
                                    shortFilename = newFileName;
                                if (oConfig._Subfolder == 1)
                                    outputFilename = Path.Combine(oConfig._FailedPath, Environment.UserName, shortFilename);
                                else
                                    outputFilename = Path.Combine(oConfig._FailedPath, shortFilename);
                            }
                        }//End while File.Exists(outputFilename) 

                        File.Move(pdfFilename, outputFilename);
                    }
                    if (oConfig._Msg == 1)
                    {
                        if (bHeb)
                            MessageBox.Show(pdfFilename + sVenName + " לא הצליח לחתום את הקובץ " + sErr, "חתימה דיגיטלית",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                        else
                            MessageBox.Show("Failed sign file " + pdfFilename + " " + sErr, "Sign file",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                    }
                    // The failure is logged before the email is attempted, so the log also covers
                    // failed documents that are still mailed.
                    Global.Write2Log("Failed sign file " + pdfFilename + " - " + sErr);
                }
                else
                {
                    // With email enabled, the success message appears only when the file was moved
                    // to the signed folder, unlike the branch without email.
                    if (bSaveSigned == true)
                    {
                        if (!Directory.Exists(oConfig._SignedPath))
                        {
                            Directory.CreateDirectory(oConfig._SignedPath);
                        }
                        if (oConfig._Subfolder == 1)
                            outputFilename = Path.Combine(oConfig._SignedPath, Environment.UserName, shortFilename);
                        else
                            outputFilename = Path.Combine(oConfig._SignedPath, shortFilename);
                        if (!Directory.Exists(Path.GetDirectoryName(outputFilename)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(outputFilename));
                        }


                        while (File.Exists(outputFilename))
                        {
                            if (oConfig._ChangeName == 2 || oConfig._ChangeName == 3)
                                outputFilename = IncrementFileName(outputFilename);
                            else
                            {
                                MessageBox.Show("שם הקובץ כבר קיים, יש להקליד שם קובץ חדש",
                                    "",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                                var newFileName = GetNewFileName(shortFilename);
                                newFileName = newFileName.TrimStart('\\');
                                if (newFileName.Length > 0)
                                    shortFilename = newFileName;
                                if (oConfig._Subfolder == 1)
                                    outputFilename = Path.Combine(oConfig._SignedPath, Environment.UserName, shortFilename);
                                else
                                    outputFilename = Path.Combine(oConfig._SignedPath, shortFilename);
                            }
                        }//End while File.Exists(outputFilename) 

                        File.Move(pdfFilename, outputFilename);
                        if (oConfig._Msg == 1)
                        {
                            if (bHeb)
                                MessageBox.Show("נחתם בהצלחה " + pdfFilename + " הקובץ ", "חתימה דיגיטלית",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                            else
                                MessageBox.Show("File " + pdfFilename + " successfully signed", "Sign file",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.DefaultDesktopOnly);
                        }//End if (oConfig._Msg == 1)
                    }//End if (bSaveSigned == true)                    

                }//End else  if (bConverted == false)
                // The mail is sent with outputFilename: the moved file when the matching
                // save-failed or save-signed option moved it, else the PDF where it is.
                bConverted = EmailUtility.SendEmail(outputFilename);
                // bConverted now holds the email result. It only drives the log line and the error
                // box; the return value is the same either way.
                if (bConverted == true)
                {
                    Global.Write2Log("File " + pdfFilename + " successfully sent to outlook");
                }
                else
                {
                    Global.Write2Log("Failed sent file " + pdfFilename + " to outlook");
                    if (bHeb)
                        MessageBox.Show(" לאאוטלוק" + pdfFilename + sVenName + " לא הצליח לשלוח את הקובץ", "שליחה לאאוטלוק",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("Failed sent file " + pdfFilename, "Send file to Outlook",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly);
                }
            }//End if oConfig._Email > 0

            // Reached on every path that did not return early; the result object carries no data
            // set here.
            return new ProcessResult();
        }//End function Process

        /// <summary>
        /// Bumps the trailing number after the last underscore and forces a .pdf extension. For
        /// example, C:\Signed\invoice_7.pdf gives C:\Signed\invoice_8.pdf, and report_9.PDF gives
        /// report_10.pdf. A name without an underscore, or with a non-numeric tail, throws inside;
        /// the message is shown to the user and the result is an empty string.
        /// </summary>
        private static string IncrementFileName(string sFileName)
        {
            try
            {
                var dir = Path.GetDirectoryName(sFileName);
                var shortFileName = Path.GetFileNameWithoutExtension(sFileName);
                var tmpInd = shortFileName.LastIndexOf('_');
                // Everything before the last underscore is kept, so a_b_3 keeps a_b and only the 3
                // is incremented.
                var sNewName = shortFileName.Substring(0, tmpInd);
                var inc = Convert.ToInt32(shortFileName.Substring(tmpInd + 1));
                inc++;
                sNewName = sNewName + "_" + inc.ToString() + ".pdf";
                return Path.Combine(dir, sNewName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Prompts with the old name prefilled. On OK, every listed character is removed from the
        /// answer, and .pdf is appended unless the answer already ends in .pdf in any case:
        /// my:file? becomes myfile.pdf and Report.PDF stays as is. Any other dialog result returns
        /// the typed text unfiltered.
        /// </summary>
        private static string GetNewFileName(string sOldName)
        {
            string value = sOldName;
            if (InputBox("New File Name", "Choose new file name", ref value) == DialogResult.OK)
            {
                // Hyphens and apostrophes are removed too, so a-b.pdf becomes ab.pdf. Backslash is
                // not in the list, which is why the callers trim leading backslashes themselves.
                var sInvalid = new string[] { "*", ";", "|", "@", "?", ":", "!", "/", "<", ">", "'", "-", "\"", "\t" };

                // Splitting with RemoveEmptyEntries and joining with an empty separator simply
                // deletes each listed character wherever it occurs.
                string[] words = value.Split(sInvalid, System.StringSplitOptions.RemoveEmptyEntries);
                value = string.Join("", words);
                // The extension test is done on upper-cased text, so .pdf, .PDF and .Pdf all count
                // as already present.
                if (System.IO.Path.GetExtension(value).ToUpper() != ".pdf".ToUpper())
                {
                    value = value + ".pdf";
                }
                return value;
            }
            else
                return value;
        }
        /// <summary>
        /// Builds a modal single-line prompt with only an OK button and no control box. The typed
        /// text is handed back through value, whatever the dialog result.
        /// </summary>
        private static DialogResult InputBox(string title, string promptText, ref string value)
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
            
            form.ClientSize = new System.Drawing.Size(396, 130);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk });
            // The width is first set to 396, then replaced by max(300, label.Right + 10). The
            // label starts at x 9 with width 372, so label.Right is 381 and the width becomes 391,
            // while the height stays 130.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.ControlBox = false;

            // This hidden top-most form is the owner passed to ShowDialog. Both forms are disposed
            // once the text has been read.
            var parent = new Form { TopMost = true, Visible = false };
            textBox.Focus();
            form.WindowState = FormWindowState.Normal;
            form.BringToFront();
            form.TopMost = true;
            form.Focus();
            textBox.Select();
            textBox.Focus();
            // ActiveControl makes the text box the focused control when the form opens, so typing
            // goes straight into the name.
            form.ActiveControl = textBox;
            // value is written after ShowDialog returns, so callers receive the text even for a
            // non-OK result.
            DialogResult dialogResult = form.ShowDialog(parent);
            value = textBox.Text;
            form.Dispose();
            parent.Dispose();
            return dialogResult;
        }
        /// <summary>
        /// Variant of InputBox with a Cancel button. Enter maps to OK through AcceptButton and Esc
        /// maps to Cancel through CancelButton; in both cases the text is still returned through
        /// value. OK sits at x 228 and Cancel at x 309, on the same row.
        /// </summary>
        private static DialogResult InputFileNameBox(string title, string promptText, ref string value)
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
            
            form.ClientSize = new System.Drawing.Size(396, 130);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.ControlBox = false;
            form.CancelButton = buttonCancel;
            var parent = new Form { TopMost = true, Visible = false };
            textBox.Focus();
            form.WindowState = FormWindowState.Normal;
            form.BringToFront();
            form.TopMost = true;
            form.Focus();
            textBox.Focus();
            textBox.Select();
            form.ActiveControl = textBox;
            DialogResult dialogResult = form.ShowDialog(parent);
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        ///     Signs the document.
        /// </summary>
        /// <param name="pdfFilename">The PDF filename.</param>
        /// <param name="sErr">The result or error message returned by the signing.</param>
        /// <returns></returns>
        private static bool SignDoc(string pdfFilename, ref string sErr)
        {
            try
            {
                // ret starts true, so a sign type matched by none of the branches below returns
                // success without calling any signing routine.
                bool ret = true;
                // Configuration is read again here, separately from the caller's copy.
                Configure oConfig = new Configure(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini");

                // Direct and SmartSign make the same call; they differ only in how Process treats
                // the result afterwards.
                if (oConfig._SignType == (int)SignType.Direct)
                {
                    ret = SignUtility.Sign(pdfFilename, ref sErr, 1);
                }
                else if (oConfig._SignType == (int)SignType.SmartSign)
                {
                    ret = SignUtility.Sign(pdfFilename, ref sErr, 1);
                }
                else if (oConfig._SignType == (int)SignType.ImageOnly)
                {
                    // With dynamic signing the user decides in DocForm: only a Yes result counts
                    // as signed, and any other close is a failure.
                    if (oConfig._DynamicSign == 1)
                    {
                        DocForm f = new DocForm(pdfFilename, "", "", oConfig._IOPage, false, false);
                        ret = f.ShowDialog() == DialogResult.Yes;
                    }
                    else
                    {
                        // The non-dynamic image-only call takes no sErr, so the caller's empty
                        // string stays unchanged on this path.
                        ret = SignUtility.SignImageOnly(pdfFilename, 1, false, "-1", false);
                    }
                }
                else if (oConfig._SignType == 4)
                {
                    // Along with the two Sign calls, this is the only routine here that can write
                    // sErr.
                    ret = SignUtility.SignSecureLogic(pdfFilename, ref sErr);
                }
                return ret;
            }
            catch (Exception ex)
            {
                // Errors are classified by HRESULT. The first code is reported as a wrong card PIN
                // and clears the cached PIN. The second is reported as a password-protected PDF.
                // Retry in any of the messages signs again.
                int hr = Marshal.GetHRForException(ex);
                // A separate Configure is built here because the try block's copy is out of scope
                // in the catch.
                Configure oConfig = new Configure(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini");
                DialogResult res = DialogResult.Cancel;
                if (hr == -2146434965)
                {
                    oConfig._PIN = "";
                    // With messages turned off there is no retry: the case is only logged and
                    // SignDoc returns false.
                    if (oConfig._Msg == 1)
                    {
                        if (bHeb == true)
                            res = MessageBox.Show("לא ניתן לבצע חתימה מכיוון שסיסמת הכרטיס שגויה", "TORDALOR Direct Sign",
                                MessageBoxButtons.RetryCancel,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                        else
                            res = MessageBox.Show("The card cannot be accessed because the wrong PIN was presented", "TORDALOR Direct Sign",
                                MessageBoxButtons.RetryCancel,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                        // Each Retry nests one more SignDoc call, until a call succeeds or the
                        // user cancels.
                        if (res == DialogResult.Retry)
                            return SignDoc(pdfFilename, ref sErr);
                    }
                    Global.Write2Log("The card cannot be accessed because the wrong PIN was presented");
                }
                else if (hr == -2146232800)
                {
                    if (oConfig._Msg == 1)
                    {
                        if (bHeb == true)
                            res = MessageBox.Show("לא ניתן לבצע חתימה מכיוון שהקובץ שנבחר הוא מוגן בסיסמא", "TORDALOR Direct Sign",
                                MessageBoxButtons.RetryCancel,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                        else
                            res = MessageBox.Show("The selected file is password protected and cannot be signed", "TORDALOR Direct Sign",
                                MessageBoxButtons.RetryCancel,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                        if (res == DialogResult.Retry)
                            return SignDoc(pdfFilename, ref sErr);
                    }
                    Global.Write2Log("The selected file is password protected and cannot be signed");
                    return false;
                }
                else
                {
                    // Any other exception shows its own message text with the same Retry/Cancel
                    // choice.
                    if (oConfig._Msg == 1)
                    {
                        if (MessageBox.Show(ex.Message, "",
                                        MessageBoxButtons.RetryCancel,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1,
                                        MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Retry)
                            return SignDoc(pdfFilename, ref sErr);
                    }
                    Global.Write2Log(ex.Message);
                }
                return false;
            }
        }//End Fucntion SignDoc

        /// <summary>
        /// Runs ps2pdf.exe on the given files.
        /// </summary>
        /// <param name="psFilename">The ps filename.</param>
        /// <param name="txtFilename">The output filename.</param>
        /// <returns></returns>
        public static string ConvertPsToTxt(string psFilename, string txtFilename)
        {
            // Runs an external executable at a path relative to the current working directory,
            // passing both file names in quotes. It returns whatever Shell.ExecuteShellCommand
            // returns; stdOut is filled by reference but not passed back.
            string exePath = string.Empty;
            string stdOut = string.Empty;

            exePath = @"..\bin\ps2pdf.exe";
            var args = string.Format(@" ""{0}"" ""{1}""", psFilename, txtFilename);

            string result = Shell.ExecuteShellCommand(exePath, args, ref stdOut);

            return result;
        }

        /// <summary>
        /// This method converts a PostScript file to a PDF file.
        /// First, it renames the original .ps file to a .ps file
        /// with a timestamp name (this is to resolve an issue with long pathnames),
        /// then converts it via the VeryPDF ps2pdf library, and then finally deletes the timestamped .ps
        /// file and renames the new .pdf file to the requested pdf filename.
        /// If the conversion fails, the .ps file is moved to the failed folder.
        /// </summary>
        /// <param name="psFilename">The ps filename.</param>
        /// <param name="pdfFilename">The PDF filename.</param>
        /// <returns>True if the conversion is successfully completed, false otherwise</returns>
        public bool ConvertPsToPdf(string psFilename, string pdfFilename)
        {
            // The failed-folder target is worked out before anything moves, so both failure paths
            // below can use it.
            Configure oConfig = new Configure(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini");

            // One timestamp names both intermediates, so the converter's output <stamp>.pdf sits
            // beside the renamed <stamp>.ps in the spool folder.
            string timeStamp = DateTime.Now.ToString("yyyyMMddHHmmssF");
            string timestampedPs = Path.Combine(Path.GetDirectoryName(psFilename), timeStamp + ".ps");
            string timestampedPdf = Path.Combine(Path.GetDirectoryName(psFilename), timeStamp + ".pdf");
            // A name already in the failed folder gets the timestamp before its extension.
            string failedPs = Path.Combine(oConfig._FailedPath, Path.GetFileName(psFilename));
            if (File.Exists(failedPs))
                failedPs = Path.Combine(oConfig._FailedPath, Path.GetFileNameWithoutExtension(psFilename) + timeStamp + Path.GetExtension(psFilename));

            //first rename original ps file to a .ps file with a timestamp
            try
            {
                File.Move(psFilename, timestampedPs);

                // A return of 0 from the converter means failure. In that case the renamed PS is
                // put in the failed folder under its original name, or that name with the timestamp.
                if (VeryPDF_PSToPDF(@"ps2pdf -$ YOUR_VERYPDF_LICENSE_KEY """ + timestampedPs + @""" """ + timestampedPdf + @""" ") == 0)
                {
                    if (!Directory.Exists(oConfig._FailedPath))
                    {
                        Directory.CreateDirectory(oConfig._FailedPath);
                    }
                    // The failed folder keeps the PostScript file under its spool name, not its
                    // timestamp name, so it can be recognised later.
                    File.Move(timestampedPs, failedPs);
                    return false;
                }
                else
                {
                    //now set timestamped pdf file as original pdf file name
                    File.Move(timestampedPdf, pdfFilename);
                    //finally delete the timestamped postscript file
                    File.Delete(timestampedPs);
                    return true;

                }
            }
            catch (Exception)
            {
                // Also reached when moving the converted PDF onto pdfFilename throws, for example
                // because a file of that name already exists. In that case the PS file is filed as
                // failed even though the converter reported success.
                if (!Directory.Exists(oConfig._FailedPath))
                {
                    Directory.CreateDirectory(oConfig._FailedPath);
                }
                File.Move(timestampedPs, failedPs);
                return false;
            }
        }

        /// <summary>
        /// Reads a text file line by line, trimmed, ignoring blank lines, until it meets a line
        /// equal to "farming" in any case. The non-blank lines after it fill the fields in order:
        /// Title, UpdatedDateTime (skipping any "right now" line), the temperature, then Forecast,
        /// after which reading stops. Fields not reached stay null or 0.
        /// </summary>
        public ExtractedValue ProcessTextFile(string txtFilename)
        {
            ExtractedValue result = new ExtractedValue();
            bool process = false;

            using (StreamReader textReader = File.OpenText(txtFilename))
            {
                while (textReader.Peek() > -1)
                {
                    string line = textReader.ReadLine().Trim();
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        // The marker test comes after this block, so the "farming" line itself
                        // never becomes a field.
                        if (process == true)
                        {
                            if (string.IsNullOrWhiteSpace(result.Title))
                            {
                                result.Title = line;
                                continue;
                            }

                            // "right now" lines are skipped only once the title is set; before
                            // that, such a line would become the title.
                            if (line.ToLower() == "right now")
                                continue;

                            if (string.IsNullOrWhiteSpace(result.UpdatedDateTime))
                            {
                                result.UpdatedDateTime = line;
                                continue;
                            }

                            // 0.0 doubles as "not read yet", so a line parsed as exactly 0 leaves
                            // the slot open, and the next line is parsed as temperature again.
                            if (result.TemperatureFahrenheit == 0.0)
                            {
                                // The last two characters are dropped as the unit: 72°F gives 72,
                                // and (72 - 32) / 1.8 gives about 22.2 Celsius. Parsing follows
                                // the current culture's number format, and text that is not
                                // numeric throws out of the method.
                                result.TemperatureFahrenheit = Convert.ToDouble(line.Substring(0, line.Length - 2));
                                result.TemperatureCelcius = (result.TemperatureFahrenheit - 32) / 1.8;
                                continue;
                            }

                            if (string.IsNullOrWhiteSpace(result.Forecast))
                            {
                                result.Forecast = line;
                                // Forecast is the last field: break ends the read, and the using
                                // block disposes the reader.
                                break;
                            }
                        }

                        if (line.ToLower() == "farming")
                        {
                            // Once set, the flag is never cleared, so every later non-blank line
                            // is considered.
                            process = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Holds the values ProcessTextFile extracts. TemperatureCelcius is computed from
        /// TemperatureFahrenheit there; the class itself does not keep the two in step.
        /// </summary>
        public class ExtractedValue
        {
            public string Title { get; set; }
            public string UpdatedDateTime { get; set; }
            public double TemperatureFahrenheit { get; set; }
            public double TemperatureCelcius { get; set; }
            public string Forecast { get; set; }
        }
    }
}
