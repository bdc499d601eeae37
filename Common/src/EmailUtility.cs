/*
 * Hands email requests to the external SendEmail.exe helper. Each send method refreshes the static
 * settings from TORDALORPrinter.ini, fills an EmailMsg, and serializes it to newemail.xml beside
 * the executing assembly. It then starts the helper and waits for it to exit. Both methods share
 * those static fields and that one file, so concurrent calls overwrite each other's request.
 * ReadSignature works on its own.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace Common
{
    public class EmailUtility
    {
        static string prodName = "TORDALORPrinter";
        static string sSubject;
        static bool bBodyText;
        static string sBody;
        static string sHTML;
        static string sAttach;
        static string sLicenseEmail;
        static bool bSignature;
        static bool bModal;

        /// <summary>
        /// Flags are true only when the stored value is exactly 1, and a body type of 0 means plain
        /// text.
        /// </summary>
        private static void LoadSettings()
        {
            //Get settings
            Configure pref = new Configure(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + "TORDALORPrinter.ini");
            bSignature = pref._Signature == 1;
            bModal = pref._IsModal == 1;
            sSubject  = pref._Subject;
            bBodyText = pref._BodyType == 0;
            // The ini holds line breaks as literal backslash-r backslash-n text; e.g. Hi\r\nBye
            // becomes two lines, Hi and Bye.
            sBody = pref._Body.Replace("\\r\\n", "\r\n");
            sHTML = pref._HtmlPath;
            sAttach = pref._Attachment;
            sLicenseEmail = pref._LicenseEmail;
        }

        /// <summary>
        /// Sends sKey as the body of a license request marked type "0". A negative exit code shows
        /// the helper's error text, or its output if that is empty, and returns false. Any
        /// exception also returns false, and other exit codes return true.
        /// </summary>
        public static bool SendLicense(string sKey, string sName, string sCompany, bool bSMTP)
        {
            try
            {
                LoadSettings();
                string sfilename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + "newemail.xml";
                XmlSerializer sr = new XmlSerializer(typeof(EmailMsg));                
                TextWriter w = new StreamWriter(sfilename);
                EmailMsg ems = new EmailMsg();
                ems.EmailType = "0";
                ems.LicenseEmail = sLicenseEmail;
                ems.Name = sName;
                ems.Company = sCompany;
                ems.IsSMTP = bSMTP;
                ems.Body = sKey;
                ems.IsSignature = bSignature;
                ems.ProdName = prodName;
                sr.Serialize(w, ems);
                w.Close();
                Process p = new Process();                
                // new process info that will be assigned to the process
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.FileName = "SendEmail.exe";
                // Quoted so a path with spaces stays one argument.
                p.StartInfo.Arguments = "\"" + sfilename + "\"";
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.Start();

                // Error is read asynchronously while output is read to the end, so a full error
                // pipe cannot stall the helper while this thread waits on output.
                var errRead = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                string sErr = errRead.Result;
                p.WaitForExit();
                int ExitCode = p.ExitCode;
                p.Close();
                if (ExitCode < 0)
                {
                    if (sErr.Length > 0)
                    {
                        MessageBox.Show(sErr);
                    }
                    else if (output.Length > 0)
                    {
                        MessageBox.Show(output);
                    }

                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {

                MessageBox.Show("Failed to send license code with error : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the first *.htm file that GetFiles lists in the user's Signatures folder, or an
        /// empty string if the folder, file or text is missing. FileShare.ReadWrite allows reading
        /// while another program has the file open for writing.
        /// </summary>
        public static string ReadSignature()
        {
            string sHtmlDir = Environment.GetFolderPath
                (Environment.SpecialFolder.ApplicationData) +
                (@"\Microsoft\Signatures");
            string msg = string.Empty;
            DirectoryInfo dir = new DirectoryInfo(sHtmlDir);
            if (dir.Exists)
            {
                FileInfo[] Htmlfiles = dir.GetFiles("*.htm");
                if (Htmlfiles.Length > 0)
                {
                    using (FileStream fs = new FileStream(Htmlfiles[0].FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader reader = new StreamReader(fs, Encoding.Default))
                    {
                        msg = reader.ReadToEnd();
                        if (!string.IsNullOrEmpty(msg))
                        {
                            // For example, Work.htm gives "Work_files/", and each such reference
                            // becomes the Signatures folder path plus "Work_files/", so images
                            // resolve independently of the current directory.
                            string sHtmlext = Htmlfiles[0].Name.Replace(Htmlfiles[0].Extension, string.Empty) + @"_files/";
                            msg = msg.Replace(sHtmlext, sHtmlDir + @"/" + sHtmlext);
                        }
                    }
                }
            }
            return msg;
        }
        
        /// <summary>
        /// Sends a type "1" request with sFilePath and the configured subject, body, HTML,
        /// attachment and flags. Writing the file sits outside the try, so its exceptions reach the
        /// caller. Helper start failures return false; otherwise the method returns true whatever
        /// the exit code.
        /// </summary>
        public static bool SendEmail(string sFilePath)
        {
            LoadSettings();
            //Write data to file and send to email
            string sfilename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + "newemail.xml";
            XmlSerializer sr = new XmlSerializer(typeof(EmailMsg));
            TextWriter w = new StreamWriter(sfilename);
            EmailMsg ems = new EmailMsg();
            ems.EmailType = "1";
            ems.FilePath = sFilePath;
            ems.Body = sBody;
            ems.Subject = sSubject;
            ems.IsBodyText = bBodyText;
            ems.HTML = sHTML;
            ems.Attach = sAttach;
            ems.IsSignature = bSignature;
            ems.ProdName = prodName;
            ems.IsModal = bModal;
            sr.Serialize(w, ems);
            w.Close();
            try
            {
                Process p = new Process();
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.FileName = "SendEmail.exe";

                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;                
                p.Start();
                // Discards error lines asynchronously while reading output to the end, so neither
                // pipe fills before WaitForExit.
                p.BeginErrorReadLine();
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                p.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to create email in Outlook with error : " + ex.Message);
                return false;
            }
        }
    }
}
