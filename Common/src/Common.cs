/*
 * Holds shared helpers for a Windows Forms app. Global writes timestamped log lines next to the
 * assembly, converts objects to and from bytes with BinaryFormatter, and runs an external program
 * with a file path and a flag. It also runs a license check that reads a key and a preview flag
 * through Configure from license.ini, may create a temporary key, counts the days left and shows
 * frmLicense. The [Serializable] classes describe a Pad holding Docs, each holding Sign
 * rectangles, so they can travel through ObjectToByteArray. INIUtility wraps the kernel32
 * profile-string calls.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Management;
using SignLib;
using RestSharp;
using Newtonsoft.Json;

namespace Common
{
    public class Global
    {
        /// <summary>
        /// Base name for both the .ini settings file and the default .log file in the assembly's
        /// folder.
        /// </summary>
        private static string appName = "TORDALORPrinter";
        /// <summary>
        /// Serializes log writes between threads of this process so lines from concurrent callers
        /// do not interleave.
        /// </summary>
        private static Object lockObj = new Object();

        /// <summary>
        /// Builds a new Configure on every call, so a change to _WriteToLog takes effect without a
        /// restart. bExt sends the line to External.log instead of the app log. Every I/O exception
        /// is swallowed, so logging never throws to the caller.
        /// </summary>
        public static void Write2Log(string msg, bool bExt = false)
        {
            Configure cf = new Configure(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + appName + ".ini");
            if (cf._WriteToLog == 0)
            {
                return;
            }

            lock (lockObj)
            {
                try
                {
                    DateTime timeStamp = DateTime.Now;
                    // Prefixes the local time in the current culture's default format.
                    msg = timeStamp.ToString() + " " + msg;
                    string main = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                    string path = bExt ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + "External.log" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + appName + ".log";

                    // A missing file is created; an existing one is opened for writing and
                    // positioned at its end.
                    if (!File.Exists(path))
                    {
                        using (StreamWriter sw = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write)))
                        {
                            sw.WriteLine(msg);
                        }

                    }
                    else
                    {
                        using (StreamWriter tw = new StreamWriter(new FileStream(path, FileMode.Open, FileAccess.Write)))
                        {
                            // FileMode.Open starts at position 0, so without this seek each
                            // message would overwrite the start of the log instead of appending.
                            tw.BaseStream.Seek(0, SeekOrigin.End);
                            tw.WriteLine(msg);
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Null input returns null instead of throwing. The object graph must be serializable or
        /// BinaryFormatter throws; ByteArrayToObject reverses this.
        /// </summary>
        public static byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, obj);
            return ms.ToArray();
        }

        /// <summary>
        /// offset skips a leading prefix: for a 10-byte array and offset 4, bytes 4 to 9 are copied
        /// and deserialized. A null array throws on arrBytes.Length.
        /// </summary>
        public static object ByteArrayToObject(byte[] arrBytes, int offset = 0)
        {
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter binForm = new BinaryFormatter();
            memStream.Write(arrBytes, offset, arrBytes.Length - offset);
            // Write leaves the position at the end and Deserialize reads from the current
            // position, so the stream must be rewound first.
            memStream.Seek(0, SeekOrigin.Begin);
            object obj = binForm.Deserialize(memStream);
            return obj;
        }

        /// <summary>
        /// Measures the serialized byte length, not the in-memory size, and returns 0 when
        /// serialization throws, for example for a non-serializable type.
        /// </summary>
        public static long SizeOf(object obj)
        {
            //Measure the size of the object
            long size = 0;
            try
            {
                using (MemoryStream s = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(s, obj);
                    size = s.Length;
                }
            }
            catch (Exception ex)
            {
            }
            return size;
        }

        /// <summary>
        /// Normalizes a null or missing key to "" so callers need only compare with the empty
        /// string.
        /// </summary>
        static private string GetCurrentLicenseKey()
        {
            Configure cf = new Configure(Application.StartupPath + @"\" + "license.ini");
            string ret = cf._SN;
            if (ret == null || ret == "")
            {
                return "";
            }
            return ret;
        }


        static void SetCurrentLicenseKey(string val)
        {
            Configure cf = new Configure(Application.StartupPath + @"\" + "license.ini");
            cf._SN = val;
        }

        /// <summary>
        /// An empty preview value is replaced by "0" through Configure; a null value passes through
        /// unchanged, which CheckLicense handles itself.
        /// </summary>
        static string GetPreview()
        {
            Configure cf = new Configure(Application.StartupPath + @"\" + "license.ini");

            if (cf._Preview == "")
            {
                cf._Preview = "0";
            }
            return cf._Preview;
        }

        static void SetPreview(string val)
        {
            Configure cf = new Configure(Application.StartupPath + @"\" + "license.ini");
            cf._Preview = val;
        }

        static public string GetOSSerial()
        {
            // "=@" addresses the single instance of the WMI Win32_OperatingSystem class.
            ManagementObject os = new ManagementObject("Win32_OperatingSystem=@");
            return (string)os["SerialNumber"];
        }

        /// <summary>
        /// Returns true when the app may run. A missing key yields false, as does a preview flag of
        /// "1", which is set once a license has expired. A dated key may warn at 30, 14 and 7 days.
        /// Whenever the form is shown, any result other than Cancel turns the outcome into true.
        /// Any exception logs and returns false.
        /// </summary>
        static public bool CheckLicense()
        {
            bool ret = true;
            try
            {

                Configure cf = new Configure(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + appName + ".ini");


                string licesneKey = GetCurrentLicenseKey();
                Global.Write2Log("CheckLicense:CurrentLicenseKey : " + (string.IsNullOrEmpty(licesneKey) ? "(empty)" : "(set)"));
                LicenseUtility ld = new LicenseUtility();
                string preview = GetPreview();
                // _Language == 1 only switches the license form to right-to-left layout.
                Boolean showDialog = cf._Language == 1;

                if (preview == null || preview == "")
                {
                    SetPreview("0");
                }

                // A temporary key is generated only when no key is stored and preview is not "1".
                // The first 25 characters are kept; a shorter result makes Substring throw, which
                // ends in the catch and returns false.
                if (licesneKey == null || licesneKey == "")
                {
                    if (preview == "0" || preview == "" || preview == null)
                    {
                        Global.Write2Log("CheckLicense:LicenseKey is Empty");
                        ld = LicenseUtility.GenerateTemporary();
                        if (ld != null)
                        {
                            licesneKey = ld.Generate();

                            if (licesneKey != "")
                            {

                                licesneKey = licesneKey.Substring(0, 25);
                                SetCurrentLicenseKey(licesneKey);
                            }
                        }
                        else
                        {
                            Global.Write2Log("CheckLicense GenerateTemporay returned null");
                        }
                    }
                }




                Boolean popup = false;
                if (preview == null || preview == "")
                {
                    SetPreview("0");
                }
                // With no key, or after an earlier expiry set preview to "1", the license is
                // treated as invalid and the form is shown.
                if (licesneKey == null || licesneKey == "" || preview == "1")
                {
                    popup = true;
                    ret = false;

                }
                else
                {
                    ld.Load(licesneKey);
                    // A key with the UnlimitedTime expiry skips every day-count check.
                    if (ld.ExpiredDate != LicenseUtility.UnlimitedTime)
                    {
                        // Counts whole calendar days by comparing dates only; a key expiring on
                        // the 20th checked on the 1st gives 19.
                        int remainDays = Convert.ToInt32((ld.ExpiredDate.Date - DateTime.Now.Date).TotalDays);


                        // The 30- and 14-day warnings fire once each via their flags; the 7-day
                        // warning fires on every run. With 10 days left on a first run, both flags
                        // are set and the form is shown once. A later run with 10 days shows
                        // nothing, because 10 is above 7 and both flags are already set.
                        if (remainDays <= 30 && cf._Warning30days == 0)
                        {
                            if (preview == "0")
                            {

                                popup = true;
                                cf._Warning30days = 1;
                                ret = true;
                            }
                        }

                        if (remainDays <= 14 && cf._Warning14days == 0)
                        {
                            if (preview == "0")
                            {
                                popup = true;
                                cf._Warning14days = 1;
                                ret = true;
                            }
                        }

                        if (remainDays <= 7)
                        {
                            if (preview == "0")
                            {
                                popup = true;
                                ret = true;
                            }
                        }

                        // At zero or fewer days, preview becomes "1", so later runs take the
                        // no-license branch above.
                        if (remainDays <= 0)
                        {

                            if (preview == "0")
                            {
                                popup = true;
                                SetPreview("1");
                                ret = false;
                            }
                        }
                    }
                }

                if (popup == true)
                {
                    frmLicense lc = new frmLicense();
                    if (showDialog == true)
                        lc.RightToLeft = RightToLeft.Yes;
                    else
                        lc.RightToLeft = RightToLeft.No;

                    lc.WindowState = FormWindowState.Normal;
                    lc.BringToFront();
                    lc.TopMost = true;
                    lc.Focus();

                    // Cancel keeps ret as computed; any other result forces true, even after
                    // expiry.
                    if (DialogResult.Cancel != lc.ShowDialog())
                    {
                        ret = true;
                    }
                }

            }
            catch (Exception e)
            {
                // Covers failures from configuration, key generation, Load and the form alike.
                Global.Write2Log("Failed to check license : " + e.Message);
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Passes the signed file path and "1" or "0" for bErr, each quoted; for bErr true and C:\a
        /// b.pdf the arguments are "C:\a b.pdf" "1". Blocks until the process exits. Returns true
        /// whenever Start succeeds; the exit code is only logged. An exception from Start
        /// propagates to the caller.
        /// </summary>
        static public bool ExecuteExternalSoft(string sExePath, string sSignedFile, bool bErr = false)
        {
            Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = sExePath;
            p.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\"", sSignedFile, bErr ? 1 : 0);

            // The extension comparison is case-sensitive, so ".BAT" takes the redirected branch.
            if (Path.GetExtension(sExePath) == ".bat")
            {
                // Redirection requires UseShellExecute to be false, so batch files run through the
                // shell with no captured output.
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.CreateNoWindow = true;
            }
            else
            {
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
            }
            Global.Write2Log("ExecuteExternalSoft : Start" + Path.GetExtension(sExePath), true);

            p.Start();
            if (Path.GetExtension(sExePath) != ".bat")
            {
                // Stderr is drained asynchronously while stdout is read to the end, so neither
                // pipe can fill and block the child before WaitForExit.
                p.BeginErrorReadLine();
                p.StandardOutput.ReadToEnd();
            }
            p.WaitForExit();
            int exitCode = p.ExitCode;

            Global.Write2Log("ExecuteExternalSoft : exitcode = " + exitCode.ToString(), true);

            p.Close();

            Global.Write2Log("ExecuteExternalSoft : process closed", true);

            return true;
        }

        /// <summary>
        /// Returns the text between the first two double quotes, so "C:\x\p.exe" %1 gives
        /// C:\x\p.exe. It returns "" when there is no quote, no closing quote, or a '}' inside the
        /// quoted part.
        /// </summary>
        static string GetEXEPathFromCmdLine(string sCmd)
        {
            string p = "";
            int i = sCmd.IndexOf('"');
            int j = 0;
            if (i >= 0)
            {
                j = sCmd.IndexOf('"', i + 1);
                if (j > 0)
                {
                    if (sCmd.IndexOf('}', i, j - i) >= 0)
                        return "";
                    p = sCmd.Substring(i + 1, j - i - 1);
                }
            }
            return p;
        }

        /// <summary>
        /// Creates or truncates the file. On any failure, including a null array, it closes the
        /// stream, prints the exception to the console and returns false instead of throwing.
        /// </summary>
        static public bool ByteArrayToFile(string FileName, byte[] ByteArray)
        {
            System.IO.FileStream postSource = null;
            try
            {
                // Open file for writing
                postSource = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                // Writes a block of bytes to this stream using data from
                // a byte array.
                postSource.Write(ByteArray, 0, ByteArray.Length);

                // close file stream
                postSource.Close();

                return true;
            }

            catch (Exception Exp)
            {
                if (postSource != null)
                    postSource.Close();
                Console.WriteLine("Exception caught in process: {0}", Exp.ToString());
            }

            return false;
        }
    }
    /// <summary>
    /// Serializable so it can pass through ObjectToByteArray and ByteArrayToObject.
    /// </summary>
    [Serializable]
    public class FileMetaData
    {
        public String FileName = "";
        public int FileNameLen = 0;
        public int FileSize = 0;
        public List<Sign> Signs { get; set; }
    }

    [Serializable]
    public class FileNameData
    {
        public int FileNameLen { get; set; }
        public string FileName { get; set; }

        public FileNameData()
        {
            FileNameLen = 0;
            FileName = "";
        }

        public FileNameData(String fileName, int fileNameLen)
        {
            FileNameLen = fileNameLen;
            FileName = fileName;
        }
    }


    [Serializable]
    public class SignedFile
    {
        public int FileLen { get; set; }
        public byte[] Data;
    }

    [Serializable]
    public class FileData
    {
        public String Data = "";
    }

    /// <summary>
    /// Serializable header carrying a message type and a document ID.
    /// </summary>
    [Serializable]
    public class HeaderData
    {
        public MessageType MsgType { get; set; }
        public Int64 DocID { get; set; }
    }

    /// <summary>
    /// Groups documents by DocID under an IP address and port; only one Doc per ID is kept.
    /// </summary>
    [Serializable]
    public class Pad
    {
        public string PadIP { get; set; }
        public int Port { get; set; }

        /// <summary>
        /// Private, but BinaryFormatter serializes fields regardless of access, so the documents
        /// travel with the Pad.
        /// </summary>
        List<Doc> _docs = new List<Doc>();

        public Pad(string padIP, int port)
        {
            PadIP = padIP;
            Port = port;
        }

        /// <summary>
        /// Replaces any existing Doc with the same ID, discarding its Signs and State; the new Doc
        /// starts with an empty Signs list.
        /// </summary>
        public void AddDoc(Int64 docID, string docPath)
        {
            Doc doc = GetDocByID(docID);

            if (doc != null)
            {
                _docs.Remove(doc);
            }
            doc = new Doc(docID, docPath);
            _docs.Add(doc);
        }

        /// <summary>
        /// Linear search that returns the first match, or null when the ID is absent.
        /// </summary>
        public Doc GetDocByID(Int64 docID)
        {
            foreach (Doc doc in _docs)
            {
                if (doc.DocID == docID)
                {
                    return doc;
                }
            }
            return null;
        }
    }

    [Serializable]
    public class Doc
    {
        public Int64 DocID { get; set; }
        public string DocPath { get; set; }
        public List<Sign> Signs { get; set; }
        public int State { get; set; }

        public Doc(Int64 docID, string docPath)
        {
            DocID = docID;
            DocPath = docPath;
            Signs = new List<Sign>();
        }

        /// <summary>
        /// Appends without checking bounds, page number or duplicates.
        /// </summary>
        public void AddSignature(int left, int top, int width, int height, int page, bool mandatory)
        {
            Sign signDesc = new Sign(left, top, width, height, page, mandatory);
            Signs.Add(signDesc);
        }
    }

    [Serializable]
    public class Sign
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Mandatory { get; set; }
        public int Page { get; set; }

        public Sign(int left, int top, int width, int height, int page, bool mandatory)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
            Page = page;
            Mandatory = mandatory;
        }
    }

    /// <summary>
    /// The file name stored by the constructor is not read by the static methods, which take the
    /// path on each call.
    /// </summary>
    class INIUtility
    {
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPrivateProfileString(string lpAppName
                                                        , string lpKeyName
                                                        , string lpDefault
                                                        , string lpReturnString
                                                        , int nSize
                                                        , string lpFilename);

        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int WritePrivateProfileString(string lpAppName
                                                        , string lpKeyName
                                                        , string lpString
                                                        , string lpFilename);

        private string m_sINIFileName = "";

        public INIUtility(string sINIFileName)
        {
            m_sINIFileName = sINIFileName;
        }
        /// <summary>
        /// Read the value of a specified section and key 
        /// in an INI file
        /// </summary>
        /// <param name="INIPath">The path of the INI file</param>
        /// <param name="SectionName">The name of the section to which the string will be copied</param>
        /// <param name="KeyName">The name of the key whose associated string is to be retrieved</param>
        /// <param name="DefaultValue">The default string to associate with the specific key</param>
        /// <returns>The retrieved string value</returns>
        public static string INIRead(string INIPath, string SectionName, string KeyName, string DefaultValue)
        {
            try
            {
                // The API writes into this 1024-character buffer; longer values come back
                // truncated. A missing key copies DefaultValue, so Count is above zero unless the
                // default is empty too.
                string RetVal = new string(' ', 1024);
                int Count = GetPrivateProfileString(SectionName, KeyName, DefaultValue, RetVal, 1024, INIPath);

                // Count excludes the terminating null, so the substring drops the unused padding.
                if (Count > 0)
                {
                    return RetVal.Substring(0, Count);
                }
                else
                    return "";
            }
            catch (Exception )
            {
                return "";
            }
        }

        /// <summary>
        /// Write the value of a specified section and key 
        /// in an INI file
        /// </summary>
        /// <param name="sINIPath">The path of the INI file</param>
        /// <param name="sSectionName">The section name which to write the string</param>
        /// <param name="sKeyName">The key of the value</param>
        /// <param name="sValue">The string to write</param>
        public static void INIWrite(string sINIPath, string sSectionName, string sKeyName, string sValue)
        {
            // The return value is ignored, so a failed write goes unreported. A null value deletes
            // the key, and a null key deletes the whole section.
            WritePrivateProfileString(sSectionName,sKeyName,sValue,sINIPath);
        }

    }
}
