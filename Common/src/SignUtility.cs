/*
 * Signs PDF files by one of several routes chosen from settings read out of an INI file: a PKCS#11
 * smart-card signature through SignLib, an image stamped with the Debenu PDF library, a call into
 * a native signing DLL loaded at run time, or an external signer process. Most entry points first
 * call LoadSettings, which refills a large set of static fields that the signing routines then
 * read, so any value a caller wants to override must be set after that call. GetCardCertificate
 * puts the card certificate into the shared static exSignature and a cache file beside the
 * assembly, and the later signing steps read it from there. For notary signing, the certificate's
 * subjectAltName OU is parsed, the license number is checked by a web query in FindLicense, the
 * notary image and text replace the normal appearance, and the signed file may then be uploaded by
 * SendToNormeVia.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using DebenuPDFLibraryDLL1016;
using Json=Newtonsoft.Json;
using Linq = Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Security.Cryptography.X509Certificates;
using SignLib;
using PrinterPlusPlusSDK;
using PelsaDex;
using System.Security.Cryptography;

namespace Common
{

    public class SignUtility
    {
        static string sCertName, sSignName, sPIN, sSerialNumber;
        static string sLeft, sTop, sWidth, sHeight;
        static string sImagePath, sPage, sReason, sLoc;
        static string sInfo, sBy, sRightToLeft, sVisible, sRelative;
        /// <summary>
        /// Nonzero means the current date and time, formatted dd/MM/yyyy HH:mm, is added as the
        /// last line of the visible signature text.
        /// </summary>
        static int nDate;
        /// <summary>
        /// sDate holds the first six characters of a decrypted stored PIN that is longer than six
        /// characters. SignDirect parses it as ddMMyy and asks for a new PIN once that day has
        /// passed. An empty value or "000000" means no expiry.
        /// </summary>
        static string sDate, sLabels, sImageView;

        /// <summary>
        /// nSignType selects the route taken by the Sign overloads. nEmptyPin is 1 when the
        /// configuration holds no PIN for the card, and the signing methods then prompt for one.
        /// </summary>
        static int nSignType, nEmptyPin;
        static string SmartSignHost;
        static uint SmartSignPort;
        static string SmartSignChannel;
        static int SmartSignTimeout;

        /// <summary>
        /// Geometry and page of the image-only stamp, read by the SignImageOnly overloads. When a
        /// notary image is requested, the INotary values are copied over these fields.
        /// </summary>
        static int nIOLeft, nIOTop, nIOWidth, nIOHeight;
        static string sIOImagePath, sIOPage;

        static int nINotaryLeft, nINotaryTop, nINotaryWidth, nINotaryHeight;
        static string sINotaryImagePath, sINotaryPage;

        static bool bNotaryImg;
        /// <summary>
        /// Per-slot shift used when one document gets several stamps: slot n moves by (n-1) times
        /// these values. The relative-size code multiplies them in place, so a scaled value stays
        /// in effect until LoadSettings reads them again.
        /// </summary>
        static double nXOffset, nYOffset;

        /// <summary>
        /// Arguments for the external signer process started by SignSecureLogic. The password is
        /// decrypted when the settings are loaded.
        /// </summary>
        static string sSLPrimURL, sSLSecURL, sSLPort, sSLUserID, sSLPass;
        static int nSLLeft, nSLTop, nSLWidth, nSLHeight, nSLRelative, nSLLastPage;
        static string sSLReason, sSLLocation, sSLContact, sSLImagePath;
        static int nSLImageOnly, nSLTimeout;
        /// <summary>
        /// Rebuilt on every load from the '|'-separated sCertList. An entry whose PIN cannot be
        /// decrypted is left out.
        /// </summary>
        static List<SignCertificate> CertList;
        /// <summary>
        /// bByDemand makes SignDirect show the PIN dialog even when a PIN is stored. bEmptyPin
        /// mirrors the configuration's empty-PIN flag for the Direct type.
        /// </summary>
        static bool bByDemand, bEmptyPin;
        static string sCertList;
        static Configure config;
        /// <summary>
        /// The INI file is looked for next to this assembly, not in the working directory.
        /// FindLicense also reads it again on its own.
        /// </summary>
        static string sIniPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\TORDALORPrinter.ini";
        static bool bNotary;
        static string sNotary;
        static bool bHeb = false;

        /// <summary>
        /// The PKCS#11 signer shared by GetCardCertificate, CheckNotary and the signing methods.
        /// Each successful GetCardCertificate call replaces it, and the signing code reads its
        /// PKCS11SignatureCertificate afterwards.
        /// </summary>
        static ExternalSignature exSignature = null;

        /// <summary>
        /// Cache file for one card certificate. WriteToBinaryFile writes it in DER form and
        /// ReadFromBinaryFile reads it back.
        /// </summary>
        static string sCerPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\cer.txt";
        /// <summary>
        /// Passed to every SignLib PdfSignature constructor. It is separate from sSerialNumber,
        /// which is the smart card's serial.
        /// </summary>
        static string serialNumber = "<signlib-serial-number>";

        /// <summary>
        /// Its field names match the form fields that SendToNormeVia posts.
        /// </summary>
        public class ActionRequest {
            public string USER;
            public string PASS;
            public string ACTION;
            public string FILE_NAME;
            public string PATH;
            public string fileToUpload;
        }

        /// <summary>
        /// JSON shape of a successful upload reply. SendToNormeVia returns message and data joined
        /// by '|'.
        /// </summary>
        public class ActionResponse {
            public string message;
            public string data;
        }

        /// <summary>
        /// JSON shape of an upload error body. When callback_url is present it becomes the address
        /// reported for manual upload.
        /// </summary>
        public class ErrorResponse
        {
            public string message;
            public string data;
            public string callback_url;
        }

        //Import library functions
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// Together with LoadLibrary and FreeLibrary this binds the native signing DLL at run time.
        /// A missing DLL therefore makes CheckConnection and the SmartSign Sign overload return
        /// false instead of failing when the assembly loads.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        #region DLL FunctionDefinition
        /// <summary>
        /// These delegate types must match the native exports' calling convention and string type.
        /// A mismatch would corrupt the call stack or pass garbled text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        delegate bool dCheckConnection(string szHost, uint uPort);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        delegate bool dSign(string szHost, uint uPort, string szDocIn, string szDocOut);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        delegate string dGetErrorString();
        #endregion

        /// <summary>
        /// File name and export names of the native signing DLL. The DLL is loaded from
        /// Application.StartupPath.
        /// </summary>
        const string SmartSignClientDLL = "SmartSignClientDLL.dll";
        const string SmartSignProcCheckConnection = "CheckConnection";
        const string SmartSignProcSign = "Sign";
        const string SmartSignProcGetErrorString = "GetErrorString";

        /// <summary>
        /// Card serial whose certificate is in the cache file. When GetCardCertificate sees the
        /// same serial again, it uses the cached certificate instead of the card's first one.
        /// </summary>
        static string sLastSerialNumber;

        public static void DeleteCurCert() {
        }

        /// <summary>
        /// Only X509Certificate objects are written; any other argument returns without touching
        /// the file. Export(X509ContentType.Cert) gives the DER encoding, which carries no private
        /// key. append defaults to false, so the file is replaced and holds a single certificate,
        /// which is what ReadFromBinaryFile expects.
        /// </summary>
        public static void WriteToBinaryFile<T>(T objectToWrite, bool append = false)
        {
            var certificate = objectToWrite as System.Security.Cryptography.X509Certificates.X509Certificate;
            if (certificate == null)
                return;
            byte[] data = certificate.Export(X509ContentType.Cert);
            using (Stream stream = File.Open(sCerPath, append ? FileMode.Append : FileMode.Create))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Returns default(T) when the file is missing or its bytes do not parse as a certificate.
        /// The cast through object only succeeds when T is X509Certificate2 or one of its base
        /// types; any other T throws InvalidCastException.
        /// </summary>
        public static T ReadFromBinaryFile<T>()
        {
            if (!System.IO.File.Exists(sCerPath))
                return default(T);

            byte[] data = File.ReadAllBytes(sCerPath);
            try
            {
                return (T)(object)new X509Certificate2(data);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return default(T);
            }
        }
        /// <summary>
        /// Opens the given PKCS#11 module with an explicit PIN and card serial, makes the card's
        /// first certificate the signing certificate of the shared exSignature, and caches it to
        /// disk. Unlike the next overload, it never reads the cache and does not update
        /// sLastSerialNumber. Any failure, an empty card included, is rethrown as one Exception
        /// that keeps the original as its inner exception.
        /// </summary>
        public static void GetCardCertificate(string pin, string sn, string sDllPath = @"c:\Windows\System32\asepkcs.dll")
        {
            try
            {
                exSignature = new ExternalSignature(sDllPath, pin, sn);
                var smartCardCertificates = exSignature.GetCertificatesFromSmartCard();

                if (smartCardCertificates.Count == 0)
                    throw new Exception("No certificate was found on the smart card.");

                exSignature.PKCS11SignatureCertificate = smartCardCertificates[0];
                WriteToBinaryFile(smartCardCertificates[0]);
            }
            catch (Exception exp)
            {
                throw new Exception("Failed to get Certificate from SmartCard " + sSerialNumber + " with error: " + exp.Message, exp);
            }
        }
        /// <summary>
        /// Same job using the static sPIN and sSerialNumber. The cache is read only when the serial
        /// equals the one from the previous call. A first call for card A writes A's first
        /// certificate and records A. A second call for A reads that file back and falls back to
        /// the card's first certificate only if the file is missing or unreadable. A different
        /// serial overwrites the cache.
        /// </summary>
        public static void GetCardCertificate(string sDllPath = @"c:\Windows\System32\asepkcs.dll")
        {
            try
            {
                exSignature = new ExternalSignature(sDllPath, sPIN, sSerialNumber);
                var smartCardCertificates = exSignature.GetCertificatesFromSmartCard();

                if (smartCardCertificates.Count == 0)
                    throw new Exception("No certificate was found on the smart card.");

                if (sLastSerialNumber == sSerialNumber)
                {
                    var curCert = ReadFromBinaryFile<X509Certificate2>();
                    if (curCert == null)
                    {
                        exSignature.PKCS11SignatureCertificate = smartCardCertificates[0];
                        WriteToBinaryFile(smartCardCertificates[0]);
                    }
                    else
                    {
                        exSignature.PKCS11SignatureCertificate = curCert;
                    }
                }
                else
                {
                    exSignature.PKCS11SignatureCertificate = smartCardCertificates[0];
                    WriteToBinaryFile(smartCardCertificates[0]);
                    sLastSerialNumber = sSerialNumber;
                }


            }
            catch (Exception exp)
            {
                throw new Exception("Failed to get Certificate from SmartCard " + sSerialNumber + " with error: " + exp.Message, exp);
            }
        }
        /// <summary>
        /// Tries the three PKCS#11 modules in a fixed order and stops at the first one that yields
        /// a certificate. Errors from the first two are swallowed. Only the third module's failure
        /// surfaces, and it always carries the generic no-certificate message.
        /// </summary>
        public static void GetCardCertificate()
        {
            bool OK = false;
            try
            {
                GetCardCertificate(@"c:\Windows\System32\asepkcs.dll");
                OK = true;
            }
            catch (Exception exp) { }
            if (!OK)
            {
                try
                {
                    GetCardCertificate(@"c:\Windows\System32\eTPKCS11.dll");
                    OK = true;
                }
                catch (Exception exp) { }
            }
            if (!OK)
            {
                try
                {
                    // The third module is looked for in an ido folder beside this assembly rather
                    // than in the system folder.
                    string CurrentExedirectoryFullPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    GetCardCertificate(string.Format(@"{0}\ido\idoPKCS.dll", CurrentExedirectoryFullPath));
                    OK = true;
                }
                catch (Exception exp)
                {
                    throw new Exception("No certificate was found on the smart card.");
                }
            }
        }

        /// <summary>
        /// Loads the native DLL, calls its CheckConnection export and unloads the DLL again. It
        /// returns false when the DLL is missing, when the export is missing, and when the export
        /// reports no connection, so a caller cannot tell these cases apart.
        /// </summary>
        public static bool CheckConnection(string host, uint port)
        {
            IntPtr pDll = LoadLibrary(Path.Combine(Application.StartupPath, SmartSignClientDLL));
            if (pDll == IntPtr.Zero)
            {
                return false;
            }
            IntPtr pFunc = GetProcAddress(pDll, SmartSignProcCheckConnection);
            if (pFunc == IntPtr.Zero)
            {

                // The DLL is released before the early return so that a module without the export
                // is not left loaded.
                FreeLibrary(pDll);
                return false;
            }
            // The delegate points into the loaded module, so it is called before FreeLibrary and
            // is not kept afterwards.
            dCheckConnection checkConn = (dCheckConnection)Marshal.GetDelegateForFunctionPointer(pFunc, typeof(dCheckConnection));
            bool bRes = checkConn(host, port);

            FreeLibrary(pDll);
            return bRes;
        }



        /// <summary>
        /// Builds a new Configure from the INI file and copies its values into the static fields.
        /// The Direct branch also decrypts PINs and may query the card for its serial and
        /// certificate name, writing both back into config. Because most entry points call this
        /// first, any field a caller wants to override has to be assigned after the call.
        /// </summary>
        private static void LoadSettings()
        {
            config = new Configure(sIniPath);
            bHeb = config._Language == (int)Language.Hebrew;
            sLeft = config._Left.ToString();
            sTop = config._Top.ToString();

            sWidth = config._Width.ToString();
            sHeight = config._Height.ToString();

            sImagePath = config._ImagePath;
            sPage = config._Page;
            sReason = config._Reason;
            sLoc = config._Location;
            sInfo = config._Information;
            sBy = config._By;
            nDate = config._Date;
            sLabels = config._Labels.ToString();

            sRightToLeft = config._RTL.ToString();
            sRelative = config._Relative.ToString();
            sVisible = config._Visible.ToString();
            sImageView = config._ImageView.ToString();

            nSignType = config._SignType;
            if (nSignType == (int)SignType.Direct)
            {
                bEmptyPin = config._EmptyPIN == 1;
                if (!bEmptyPin)
                {
                    // The stored PIN may carry a six-character ddMMyy prefix. A decrypted value of
                    // ten characters splits into its first six as sDate and its last four as sPIN.
                    // A value of six characters or fewer is taken whole as the PIN and leaves
                    // sDate unchanged.
                    sPIN = CryptUtility.Decrypt(config._PIN, "<crypt-key>");
                    if (sPIN.Length > 6)
                    {
                        sDate = sPIN.Substring(0, 6);
                        sPIN = sPIN.Substring(6);
                    }
                }
                else
                    sPIN = "";

                sCertList = config._CertList;
                sCertName = config._Certificate;
                sSignName = config._SignName;
                nEmptyPin = config._EmptyPIN;
                sSerialNumber = config._SerialNumber;
                bNotary = config._NotaryCur == 1;
                bByDemand = config._ByDemand == 1;
                // sNotary is later split on '|'. Field 1 chooses the notary picture and fields 2
                // to 4 are the lines of notary text, so it must hold at least five fields before a
                // notary signature is made.
                sNotary = CryptUtility.Decrypt(config._NotaryProps, "<crypt-key>");


                // A new list on every load, so entries never pile up across calls.
                CertList = new List<SignCertificate>();
                string[] sCerts = sCertList.Split('|');

                foreach (string sCert in sCerts)
                {
                    // Empty pieces come from leading, trailing or doubled '|' separators.
                    if (sCert.Length == 0)
                        continue;
                    var p = new SignCertificate(sCert);
                    // An entry whose PIN fails to decrypt is skipped rather than stopping the
                    // whole load.
                    try
                    {
                        p.PIN = CryptUtility.Decrypt(p.PIN, "<crypt-key>");
                    }
                    catch
                    {
                        continue;
                    }
                    CertList.Add(p);
                }

                // The card is queried only when a PIN is known. The serial is filled in first so
                // that GetCertificateName can use it. Both values are assigned back to config so
                // later loads find them.
                if (sPIN.Length > 0)
                {
                    if (sSerialNumber.Length == 0)
                    {
                        sSerialNumber = GetSerialNumber(sPIN, sCertName);
                        config._SerialNumber = sSerialNumber;
                    }
                    if (sCertName.Length == 0)
                    {
                        sCertName = GetCertificateName(sPIN, sSerialNumber);
                        config._Certificate = sCertName;
                    }
                }
            }

            SmartSignHost = config._SSServer;
            // Convert.ToUInt32 throws if the configured port does not convert to an unsigned
            // number, which aborts LoadSettings and so every method that calls it.
            SmartSignPort = Convert.ToUInt32(config._SSPort);
            SmartSignChannel = config._SSCard;

            nIOLeft = config._IOLeft;
            nIOTop = config._IOTop;
            nIOWidth = config._IOWidth;
            nIOHeight = config._IOHeight;
            sIOImagePath = config._IOImagePath;
            sIOPage = config._IOPage;


            // The notary image set is read for every sign type. The SignImageOnly overloads copy
            // it over the IO fields when a notary image is asked for.
            nINotaryLeft = config._INotaryLeft;
            nINotaryTop = config._INotaryTop;
            nINotaryWidth = config._INotaryWidth;
            nINotaryHeight = config._INotaryHeight;
            sINotaryImagePath = config._INotaryImagePath;
            sINotaryPage = config._INotaryPage;
            bNotaryImg = config._NotaryImg == 1;

            // This assignment follows the Direct branch, which set bNotary from _NotaryCur, so
            // _Notary decides the notary flag for every sign type.
            bNotary = config._Notary == 1;

            // Base slot offsets. Relative-size signing scales them in place, and this load resets
            // them.
            nXOffset = config._OffsetHorizontal;
            nYOffset = config._OffsetVertical;

            sSLPrimURL = config._SLPrimaryURL;
            sSLSecURL = config._SLSecondaryURL;
            sSLPort = config._SLPort;
            sSLUserID = config._SLUserID;
            // Decrypted with the same key as the PINs. It ends up on the external process's
            // command line.
            sSLPass = CryptUtility.Decrypt(config._SLPassword, "<crypt-key>");
            nSLLeft = config._SLLeft;
            nSLTop = config._SLTop;
            nSLWidth = config._SLWidth;
            nSLHeight = config._SLHeight;
            nSLRelative = config._SLRelative;
            nSLLastPage = config._SLLastPage;
            sSLReason = config._SLReason;
            sSLLocation = config._SLLocation;
            sSLContact = config._SLContact;
            sSLImagePath = config._SLImagePath;
            nSLImageOnly = config._SLImageOnly;
            nSLTimeout = config._SLTimeout;
        }

        /// <summary>
        /// Entry for a caller that already has a certificate name and PIN. A PIN longer than six
        /// characters loses its first six, the same expiry prefix LoadSettings strips. When
        /// nEmptyPin is nonzero, the passed PIN is ignored and the loaded value stays. The error
        /// text from the signing call is discarded.
        /// </summary>
        public static bool SignDirect(string sFilePath, string sCert, string sPin, int nOffset = 1)
        {
            LoadSettings();

            sCertName = sCert;

            if (nEmptyPin == 0)
            {
                if (sPin.Length > 6)
                    sPIN = sPin.Substring(6);
                else
                    sPIN = sPin;
            }
            string sErr = "";
            return SignDirect(sFilePath, ref sErr, nOffset);
        }

        /// <summary>
        /// Places the signature at x,y by overwriting sLeft and sTop after LoadSettings, then
        /// branches on nSignType. nPage only reaches the image-only route, and bDynamic is true
        /// there so these coordinates survive that route's own reload. An unknown sign type returns
        /// true without signing.
        /// </summary>
        public static bool Sign(string sFilePath, int x, int y, int nPage = -1)
        {
            LoadSettings();
            sLeft = x.ToString();
            sTop = y.ToString();
            string sErr = "";
            if (nSignType == (int)SignType.Direct)
                return SignDirect(sFilePath, ref sErr);
            else if (nSignType == (int)SignType.ImageOnly)
                return SignImageOnly(sFilePath, 1, true, nPage.ToString());
            else if (nSignType == (int)SignType.SmartSign)
                return Sign(sFilePath, SmartSignHost, SmartSignPort, SmartSignChannel);
            else
                return true;
        }

        /// <summary>
        /// Like the overload above, but with a certificate name and PIN. It has no image-only
        /// branch, so the ImageOnly type falls through to returning true without stamping anything.
        /// </summary>
        public static bool Sign(string sFilePath, string sCert, string sPin, int x, int y)
        {
            LoadSettings();
            sLeft = x.ToString();
            sTop = y.ToString();

            sCertName = sCert;

            if (nEmptyPin == 0)
            {
                if (sPin.Length > 6)
                    sPIN = sPin.Substring(6);
                else
                    sPIN = sPin;
            }

            if (nSignType == (int)SignType.Direct)
            {
                string sErr = "";
                return SignDirect(sFilePath, ref sErr);
            }
            else if (nSignType == (int)SignType.SmartSign)
                return Sign(sFilePath, SmartSignHost, SmartSignPort, SmartSignChannel);
            else
                return true;
        }
        /// <summary>
        /// Draws the configured image onto pages of unsignedDocument with the Debenu library and
        /// saves the result to signedDocument; no digital signature is made. It does not call
        /// LoadSettings, so it works on whatever the static fields already hold. notaryImg copies
        /// the notary page, image and size over the IO fields, and that change remains for later
        /// calls until the settings are loaded again.
        /// </summary>
        public static bool SignImageOnly(string unsignedDocument, string signedDocument, double x, double y, string nPage = "-1", int nOffset = 1, bool notaryImg = false)
        {
            if (notaryImg)
            {
                sIOPage = sINotaryPage;
                sIOImagePath = sINotaryImagePath;
                nIOHeight = nINotaryHeight;
                nIOWidth = nINotaryWidth;
            }

            // Returns false, leaving the files untouched, when the library DLL cannot be loaded
            // from the start-up folder or the unlock key is not accepted.
            PDFLibrary dbtPDFLibrary = new PDFLibrary(Application.StartupPath + "\\DebenuPDFLibraryDLL1016.dll");

            if (!dbtPDFLibrary.LibraryLoaded())
                return false;

            dbtPDFLibrary.UnlockKey("<debenu-license-key>");
            if (dbtPDFLibrary.Unlocked() == 0)
                return false;

            dbtPDFLibrary.LoadFromFile(unsignedDocument, "");


            int result = dbtPDFLibrary.AddImageFromFile(sIOImagePath, 0);
            int nPageCount = dbtPDFLibrary.PageCount();
            // Sets the loop range as pages sIOPage through nPageCount. With nPage "-1" the
            // configured page is used: "0" draws every page, "-1" draws only the last page, and a
            // list such as "3,5" draws only page 3, because both ends of the range become 3. An
            // nPage of "0" gives the range 1 to 0, so nothing is drawn but the file is still
            // saved. Any other nPage draws only that page, except that a configured "0" then draws
            // from page 1 to the last page.
            if (nPage == "-1")
            {
                if (sIOPage == "0")
                    sIOPage = "1";
                else if (sIOPage == "-1")
                    sIOPage = nPageCount.ToString();
                else
                {
                    sIOPage = sIOPage.Split(',')[0];
                    nPageCount = sIOPage.ToInt();
                }
            }
            else if (nPage == "0")
            {
                sIOPage = "1";
                nPageCount = 0;
            }
            else if (sIOPage == "0")
                sIOPage = "1";
            else
            {
                sIOPage = nPage;
                nPageCount = nPage.ToInt();
            }

            double nHeight = nIOHeight;
            double nWidth = nIOWidth;

            // The scale already applied to the position, size and offsets.
            double nScale = 1;
            // Because proportion is divided by nScale, the scaling builds on the last page drawn
            // instead of starting from the raw values. A first page 1682 high gives a proportion
            // of 2 and nScale of 2. A next page 841 high gives 841/841/2 = 0.5, which brings the
            // values back to their original size.
            for (int i = sIOPage.ToInt(); i <= nPageCount; i++)
            {
                dbtPDFLibrary.SelectPage(i);
                // The two triples give a colour range from 0.9 to 1.0 in each channel, near white,
                // as the mask for the image drawn next.
                dbtPDFLibrary.SetImageMask(0.9, 0.9, 0.9, 1.0, 1.0, 1.0);

                // The page height serves both as the scaling base and to turn y, which is measured
                // from the top of the page, into the PDF coordinate measured from the bottom.
                double height = dbtPDFLibrary.PageHeight();
                double proportion = 1;
                if (sRelative == "1")
                {
                    proportion = height / 841 / nScale;
                    nScale *= proportion;
                    x *= proportion;
                    y *= proportion;
                    nHeight *= proportion;
                    nWidth *= proportion;

                    nYOffset *= proportion;
                    nXOffset *= proportion;
                }
                // nOffset selects the stamp's slot. For n of 1 or more, the image moves (n-1)
                // offsets right in x and (n-1) offsets lower in PDF y: n=3 with offsets 50 and 20
                // lands 100 to the right and 40 lower. A negative n moves |n| offsets left and |n|
                // offsets lower, so n=-1 shifts one offset each way.
                if (nOffset < 0)
                    result = dbtPDFLibrary.DrawImage(x + nOffset * nXOffset, height - y + nOffset * nYOffset, nWidth, nHeight);
                else
                    result = dbtPDFLibrary.DrawImage(x + (nOffset - 1) * nXOffset, height - y - (nOffset - 1) * nYOffset, nWidth, nHeight);
                // A failed draw returns at once without saving, so the output file is not written.
                if (result != 1)
                    return false;
            }
            // The Debenu calls report success as 1, and the method's result follows that.
            result = dbtPDFLibrary.SaveToFile(signedDocument);
            return result == 1;
        }
        /// <summary>
        /// Stamps the image into sFilePath in place. sLeft and sTop are saved before LoadSettings,
        /// so with bDynamic the position set by the caller, for example by Sign(x, y), survives the
        /// reload. Without bDynamic, the configured nIOLeft and nIOTop are used. notaryImg swaps in
        /// the notary image, size and position.
        /// </summary>
        public static bool SignImageOnly(string sFilePath, int nOffset = 1, bool bDynamic = false, string nPage = "-1", bool notaryImg = false)
        {
            string x = sLeft;
            string y = sTop;
            LoadSettings();
            if (notaryImg)
            {
                sIOPage = sINotaryPage;
                sIOImagePath = sINotaryImagePath;
                nIOHeight = nINotaryHeight;
                nIOWidth = nINotaryWidth;
                nIOLeft = nINotaryLeft;
                nIOTop = nINotaryTop;
            }
            if (bDynamic)
            {
                sLeft = x;
                sTop = y;
            }

            PDFLibrary dbtPDFLibrary = new PDFLibrary(Application.StartupPath + "\\DebenuPDFLibraryDLL1016.dll");

            if (!dbtPDFLibrary.LibraryLoaded())
                return false;

            dbtPDFLibrary.UnlockKey("<debenu-license-key>");
            if (dbtPDFLibrary.Unlocked() == 0)
                return false;

            dbtPDFLibrary.LoadFromFile(sFilePath, "");


            int nPageCount = dbtPDFLibrary.PageCount();
            int result = dbtPDFLibrary.AddImageFromFile(sIOImagePath, 0);
            // nPages keeps the raw page list before sIOPage is normalised. Several comma-separated
            // pages go through the list loop, and one entry goes through the single-page loop.
            string[] nPages = (nPage == "-1" ? sIOPage : nPage).Split(',');
            // A configured "-1" becomes the last page number. A configured "0" becomes "1" here,
            // but nPages still holds "0", so the single-page loop below draws on every page.
            if (nPage == "-1")
            {
                if (sIOPage == "0")
                    sIOPage = "1";
                else if (sIOPage == "-1")
                    sIOPage = nPageCount.ToString();
            }
            else
                sIOPage = nPage;

            // The Convert calls parse sLeft and sTop with the current culture.
            double dx = bDynamic ? Convert.ToDouble(sLeft) : nIOLeft;
            double dy = bDynamic ? Convert.ToDouble(sTop) : nIOTop;

            double nHeight = nIOHeight;
            double nWidth = nIOWidth;
            double nScale = 1;
            if (nPages.Length > 1)
            {
                for (int i = 0; i < nPages.Length; i++)
                {
                    // Pages past the end of the document are skipped. Pages are drawn in list
                    // order, and relative scaling builds up from one drawn page to the next.
                    if (nPages[i].ToInt() <= nPageCount)
                    {
                        dbtPDFLibrary.SelectPage(nPages[i].ToInt());
                        dbtPDFLibrary.SetImageMask(0.9, 0.9, 0.9, 1.0, 1.0, 1.0);

                        double height = dbtPDFLibrary.PageHeight();
                        double proportion = 1;
                        if (sRelative == "1")
                        {
                            proportion = height / 841 / nScale;
                            nScale *= proportion;
                            dx *= proportion;
                            dy *= proportion;
                            nHeight *= proportion;
                            nWidth *= proportion;

                            nYOffset *= proportion;
                            nXOffset *= proportion;
                        }
                        if (nOffset < 0)
                            result = dbtPDFLibrary.DrawImage(dx + nOffset * nXOffset, height - dy + nOffset * nYOffset, nWidth, nHeight);
                        else
                            result = dbtPDFLibrary.DrawImage(dx + (nOffset - 1) * nXOffset, height - dy - (nOffset - 1) * nYOffset, nWidth, nHeight);
                        if (result != 1)
                            return false;
                    }
                }
            }
            else
            {
                // Walks every page but draws only on sIOPage, unless the first list entry is "0",
                // which draws on all pages. For example, nPage "-1" with a configured "-1" draws
                // only on the last page.
                for (int i = 1; i <= nPageCount; i++)
                {
                    if (nPages[0] != "0" && i != sIOPage.ToInt())
                        continue;
                    dbtPDFLibrary.SelectPage(i);
                    dbtPDFLibrary.SetImageMask(0.9, 0.9, 0.9, 1.0, 1.0, 1.0);

                    double height = dbtPDFLibrary.PageHeight();
                    double proportion = 1;
                    if (sRelative == "1")
                    {
                        proportion = height / 841 / nScale;
                        nScale *= proportion;
                        dx *= proportion;
                        dy *= proportion;
                        nHeight *= proportion;
                        nWidth *= proportion;

                        nYOffset *= proportion;
                        nXOffset *= proportion;
                    }
                    if (nOffset < 0)
                        result = dbtPDFLibrary.DrawImage(dx + nOffset * nXOffset, height - dy + nOffset * nYOffset, nWidth, nHeight);
                    else
                        result = dbtPDFLibrary.DrawImage(dx + (nOffset - 1) * nXOffset, height - dy - (nOffset - 1) * nYOffset, nWidth, nHeight);
                    if (result != 1)
                        return false;
                }
            }
            // The result overwrites the input file.
            result = dbtPDFLibrary.SaveToFile(sFilePath);
            return result == 1;
        }


        /// <summary>
        /// Branches on the loaded sign type. Direct signing gets nOffset and sErr. SmartSign
        /// ignores both and leaves sErr as it was. The ImageOnly type and unknown types return true
        /// without doing anything.
        /// </summary>
        public static bool Sign(string sFilePath, ref string sErr, int nOffset = 1)
        {
            LoadSettings();

            if (nSignType == (int)SignType.Direct)
                return SignDirect(sFilePath, ref sErr, nOffset);
            else if (nSignType == (int)SignType.SmartSign)
                return Sign(sFilePath, SmartSignHost, SmartSignPort, SmartSignChannel);
            else
                return true;

        }

        /// <summary>
        /// Escapes a value for Windows command-line parsing, which the caller then wraps in double
        /// quotes. A run of backslashes just before a quote is doubled and gets one more backslash
        /// for the quote itself. Backslashes elsewhere pass through unchanged. A trailing run is
        /// doubled so the closing quote stays unescaped. So say "hi" becomes say \"hi\", and
        /// C:\dir\ becomes C:\dir\\. Null or empty input comes back as it was.
        /// </summary>
        static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var sb = new System.Text.StringBuilder();
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                    sb.Append('\\', backslashes * 2 + 1);
                else
                    sb.Append('\\', backslashes);
                sb.Append(ch);
                backslashes = 0;
            }
            sb.Append('\\', backslashes * 2);
            return sb.ToString();
        }

        /// <summary>
        /// Runs the external signer with seventeen quoted arguments in a fixed order: file, user,
        /// password, left, top, width, height, relative flag, last-page flag, reason, location,
        /// contact, image path, image-only flag, timeout, and then the primary and secondary URLs.
        /// The executable reads them by position, so the order must not change. Its standard output
        /// is returned in sErr, and exit code 0 means success.
        /// </summary>
        public static bool SignSecureLogic(string sFilePath, ref string sErr)
        {
            LoadSettings();

            string sParams = "\"" + EscapeArgument(sFilePath) + "\" \"";
            sParams += EscapeArgument(sSLUserID) + "\" \"";
            sParams += EscapeArgument(sSLPass) + "\" \"";

            sParams += nSLLeft.ToString() + "\" \"";
            sParams += nSLTop.ToString() + "\" \"";
            sParams += nSLWidth.ToString() + "\" \"";
            sParams += nSLHeight.ToString() + "\" \"";
            sParams += nSLRelative.ToString() + "\" \"";
            sParams += nSLLastPage.ToString() + "\" \"";
            sParams += EscapeArgument(sSLReason) + "\" \"";
            sParams += EscapeArgument(sSLLocation) + "\" \"";
            sParams += EscapeArgument(sSLContact) + "\" \"";
            sParams += EscapeArgument(sSLImagePath) + "\" \"";
            sParams += nSLImageOnly.ToString() + "\" \"";
            sParams += nSLTimeout.ToString() + "\" \"";
            sParams += EscapeArgument("http://" + sSLPrimURL + ":" + sSLPort + "/") + "\" \"";
            sParams += EscapeArgument("http://" + sSLSecURL + ":" + sSLPort + "/") + "\"";

            Process sl = new Process();
            sl.StartInfo.UseShellExecute = false;
            // With UseShellExecute false and no folder given, the executable is found through the
            // process search order, not in a fixed directory.
            sl.StartInfo.FileName = "SecureLogic.exe";
            sl.StartInfo.Arguments = sParams;
            sl.StartInfo.CreateNoWindow = true;
            sl.StartInfo.RedirectStandardInput = true;
            sl.StartInfo.RedirectStandardOutput = true;
            sl.StartInfo.RedirectStandardError = true;
            sl.Start();
            // Standard error is drained asynchronously while standard output is read to the end on
            // this thread, so the child cannot stall on a full error pipe. No ErrorDataReceived
            // handler is attached, so the error text is discarded.
            sl.BeginErrorReadLine();
            sErr = sl.StandardOutput.ReadToEnd();
            // Waiting after ReadToEnd avoids a deadlock on the output pipe. ExitCode is read
            // before Close because it is not available afterwards.
            sl.WaitForExit();

            int nResult = sl.ExitCode;
            sl.Close();
            return nResult == 0;
        }

        /// <summary>
        /// Collects smart cards from each of the three PKCS#11 modules. A module that fails to load
        /// adds nothing, and its error is swallowed. The lists are joined in module order, and an
        /// empty list comes back when no module works.
        /// </summary>
        public static List<SmartCard> GetCards()
        {
            List<SmartCard> cards1 = new List<SmartCard>();
            try
            {
                ExternalSignature exSignature = new ExternalSignature(@"c:\Windows\System32\asepkcs.dll");
                cards1 = exSignature.GetSmartCards(@"c:\Windows\System32\asepkcs.dll");
            }
            catch (Exception exp) { }
            List<SmartCard> cards2 = new List<SmartCard>();
            try
            {
                ExternalSignature exSignature = new ExternalSignature(@"c:\Windows\System32\eTPKCS11.dll");
                cards2 = exSignature.GetSmartCards(@"c:\Windows\System32\eTPKCS11.dll");
            }
            catch (Exception exp) { }
            List<SmartCard> cards3 = new List<SmartCard>();
            try
            {
                string CurrentExedirectoryFullPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                var exSignature = new ExternalSignature(string.Format(@"{0}\ido\idoPKCS.dll", CurrentExedirectoryFullPath));
                cards3 = exSignature.GetSmartCards(string.Format(@"{0}\ido\idoPKCS.dll", CurrentExedirectoryFullPath));
            }
            catch (Exception exp) { }
            if (cards2.Count > 0)
                cards1.AddRange(cards2);
            if (cards3.Count > 0)
                cards1.AddRange(cards3);
            return cards1;
        }
        /// <summary>
        /// Asks only the first PKCS#11 module for the serial of the card that opens with sPin,
        /// optionally narrowed by certificate name. On error it shows a message box and returns "".
        /// Because LoadSettings calls this, a failing card query can show that message box while
        /// the settings are loading.
        /// </summary>
        public static string GetSerialNumber(string sPin, string sCert = "")
        {
            string sSN = "";
            try
            {
                var exSignature = new ExternalSignature(@"c:\Windows\System32\asepkcs.dll", sPin, "");
                sSN = exSignature.GetSerialNumber(sPin, sCert);

            }
            catch (Exception exp)
            {
                MessageBox.Show("Failed trying to get serial number with error : " + exp.Message);
            }
            return sSN;
        }

        /// <summary>
        /// Returns the name that GetNameInfo(DnsName) gives for the card's first certificate. It
        /// returns "" when the card has no certificate, and also "" after a message box when the
        /// query fails.
        /// </summary>
        public static string GetCertificateName(string sPin, string sSN)
        {
            try
            {
                var exSignature = new ExternalSignature(@"c:\Windows\System32\asepkcs.dll", sPin, sSN);
                var smartCardCertificates = exSignature.GetCertificatesFromSmartCard();

                if (smartCardCertificates.Count == 0)
                    return "";
                return smartCardCertificates[0].GetNameInfo(X509NameType.DnsName, false);
            }
            catch (Exception exp)
            {
                MessageBox.Show("Failed trying to get Certificate Name with error : " + exp.Message);
                return "";
            }
        }


        /// <summary>
        /// Makes a notary signature at a given point. With notaryImg it only stamps the notary
        /// image, through the overload that takes an input and an output path. Otherwise it builds
        /// a SignLib signature in a fixed 105 by 150 box, requires the card certificate's
        /// subjectAltName OU to name a notary whose license FindLicense confirms, fills in the
        /// notary image and text, writes signedDocument and may upload it. It never calls
        /// LoadSettings, so it runs on the static fields left by an earlier call.
        /// </summary>
        public static bool DigitallyNotarySignPDFFileOnPoint(string unsignedDocument, string signedDocument, double x, double y, string nPage, ref string sErr, int nOffset = 1, bool notaryImg = false)
        {
            if (notaryImg)
            {
                return SignImageOnly(unsignedDocument, signedDocument, x, y, nPage, nOffset, notaryImg);
            }
            else
            {
                    //Init the PdfSignature object

                    SignLib.Pdf.PdfSignature signature = new SignLib.Pdf.PdfSignature(serialNumber);

                    try
                    {
                        //Load the document to be signed from the unsigned PDF document
                        signature.LoadPdfDocument(unsignedDocument);
                    }
                    catch (Exception exp)
                    {
                        // Only this HRESULT leads to a password prompt and a second load from the
                        // file's bytes with DocumentProperties.Password set. Any other load error,
                        // or a prompt answered other than OK, rethrows the original exception.
                        if (Marshal.GetHRForException(exp) == -2146232800)
                        {
                            string sPass = "";
                            if (SignUtility.InputBox("SPSDirectSign", "הקלד סיסמה:", ref sPass) == DialogResult.OK)
                            {
                                signature.DocumentProperties.Password = sPass;
                                signature.LoadPdfDocument(File.ReadAllBytes(unsignedDocument));
                            }
                            else
                                throw;
                        }
                        else
                            throw;
                    }

                    //Choose the hash algorithm used for the signature body or the certificate authority default hash algorithm
                    signature.HashAlgorithm = SignLib.HashAlgorithm.Sha256Rsa;

                    //Specify where the signature should appear
                    signature.SignaturePage = nPage.ToInt();


                    // DocumentPageSize supplies the page height, which is used to turn the
                    // top-based position into the bottom-based rectangle given to SignLib.
                    System.Drawing.Point size = signature.DocumentProperties.DocumentPageSize(nPage.ToInt());
                    double d_left = x;
                    double d_top = y;
                    // The fixed notary box size is written into the static sHeight and sWidth, so
                    // other signing paths also see 105 by 150 until the settings are loaded again.
                    sHeight = "150";
                    sWidth = "105";
                    double d_height = Convert.ToDouble(sHeight);
                    double d_width = Convert.ToDouble(sWidth);
                    // In relative mode the position and size are multiplied by the page height,
                    // read through the Debenu library, divided by 841. A page 1190.55 high gives
                    // nBase of about 1.416, so x 100 becomes about 141.6. Offsets are scaled only
                    // when nOffset is not 1, because slot 1 adds no offset.
                    if (sRelative == "1")
                    {
                        PDFLibrary dbtPDFLibrary = new PDFLibrary(Application.StartupPath + "\\DebenuPDFLibraryDLL1016.dll");

                        if (!dbtPDFLibrary.LibraryLoaded())
                            return false;

                        dbtPDFLibrary.UnlockKey("<debenu-license-key>");
                        if (dbtPDFLibrary.Unlocked() == 0)
                            return false;
                        dbtPDFLibrary.LoadFromFile(unsignedDocument, "");
                        dbtPDFLibrary.SelectPage(nPage.ToInt());
                        double height = dbtPDFLibrary.PageHeight();

                        double nBase = height / 841;
                        d_left *= nBase;
                        d_top *= nBase;
                        d_height *= nBase;
                        d_width *= nBase;
                        if (nOffset != 1)
                        {
                            nXOffset *= nBase;
                            nYOffset *= nBase;
                        }
                    }

                    // The rectangle's y is the distance from the bottom of the page to the bottom
                    // edge of the box: page height minus top, minus box height, minus
                    // (nOffset-1)·nYOffset. A page 842 high with top 100, height 150 and slot 1
                    // gives 842-100-150 = 592. Convert.ToInt16 rounds halves to even and throws
                    // OverflowException outside -32768 to 32767.
                    short x_top = Convert.ToInt16(d_left + (nOffset - 1) * nXOffset);
                    short y_top = Convert.ToInt16(size.Y - Convert.ToInt16(d_top) - Convert.ToInt16(d_height) - (nOffset - 1) * nYOffset);
                    short size_v = Convert.ToInt16(d_width);
                    short size_h = Convert.ToInt16(d_height);

                    signature.SignatureAdvancedPosition = new System.Drawing.Rectangle(x_top, y_top, size_v, size_h);
                    // The normal appearance is applied first. For a notary card it is later
                    // replaced by the notary image and text.
                    signature.VisibleSignature = sVisible == "1";
                    if (sVisible == "1")
                    {
                        signature.SigningReason = sReason;
                        signature.SigningLocation = sLoc;
                        if (sImagePath.Length > 0)
                        {
                            if (File.Exists(sImagePath))
                            {
                                signature.SignatureImage = File.ReadAllBytes(sImagePath);
                                // An image view of 1 puts the text to the right of the image and
                                // -1 puts it to the left; any other value uses the image as
                                // background. A value that is not a number makes Convert.ToInt16
                                // throw.
                                switch (Convert.ToInt16(sImageView))
                                {
                                    case 1:
                                        signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextRight;
                                        break;
                                    case -1:
                                        signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextLeft;
                                        break;
                                    default:
                                        signature.SignatureImageType = SignLib.Pdf.SignatureImageType.Background;
                                        break;
                                }
                            }
                        }
                        // Each non-empty field adds one line, and with sLabels "1" each line gets
                        // an English label. With sBy "A", sReason "B" and nDate nonzero, the text
                        // is "Signed by:A", "Signing Reason:B" and "Date:" plus the current time,
                        // each ending in CRLF. sBy assigns rather than appends, but it comes
                        // first, so nothing is lost.
                        string sText = "";
                        if (sLabels == "1")
                        {
                            if (sBy != "")
                                sText = "Signed by:" + sBy + "\r\n";
                            if (sLoc != "")
                                sText += "Signing Location:" + sLoc + "\r\n";
                            if (sInfo != "")
                                sText += "Contact Information:" + sInfo + "\r\n";
                            if (sReason != "")
                                sText += "Signing Reason:" + sReason + "\r\n";
                            if (nDate != 0)
                                sText += "Date:" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";

                        }
                        else
                        {
                            if (sBy != "")
                                sText = sBy + "\r\n";
                            if (sLoc != "")
                                sText += sLoc + "\r\n";
                            if (sInfo != "")
                                sText += sInfo + "\r\n";
                            if (sReason != "")
                                sText += sReason + "\r\n";
                            if (nDate != 0)
                                sText += DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";
                        }
                        signature.SignatureText = sText;

                        if (sRightToLeft == "1")
                            signature.TextDirection = SignLib.Pdf.TextDirection.RightToLeft;
                        else
                            signature.TextDirection = SignLib.Pdf.TextDirection.LeftToRight;

                    }

                    // Prompts for the PIN straight into the static sPIN when the card is marked as
                    // having no stored PIN or none is held. GetCardCertificate reads sPIN next.
                    if (nEmptyPin == 1 || sPIN.Length == 0)
                        InputBox("Digital signature", "הקלד סיסמה: ", ref sPIN, true);

                    IO.Log("Start create external signature");
                    GetCardCertificate();

                    // When bNotary is set, only visibility is forced here, and the notary image
                    // and text are filled in after the license check. Otherwise the appearance
                    // comes from the settings again.
                    if (bNotary)
                    {
                        signature.VisibleSignature = true;
                    }
                    else
                    {
                        signature.VisibleSignature = sVisible == "1";
                        if (sVisible == "1")
                        {
                            signature.SigningReason = sReason;
                            signature.SigningLocation = sLoc;
                            if (sImagePath.Length > 0)
                            {
                                if (File.Exists(sImagePath))
                                {
                                    signature.SignatureImage = File.ReadAllBytes(sImagePath);
                                    switch (Convert.ToInt16(sImageView))
                                    {
                                        case 1:
                                            signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextRight;
                                            break;
                                        case -1:
                                            signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextLeft;
                                            break;
                                        default:
                                            signature.SignatureImageType = SignLib.Pdf.SignatureImageType.Background;
                                            break;
                                    }
                                }
                            }
                            string sText = "";
                            if (sLabels == "1")
                            {
                                if (sBy != "")
                                    sText = "Signed by:" + sBy + "\r\n";
                                if (sLoc != "")
                                    sText += "Signing Location:" + sLoc + "\r\n";
                                if (sInfo != "")
                                    sText += "Contact Information:" + sInfo + "\r\n";
                                if (sReason != "")
                                    sText += "Signing Reason:" + sReason + "\r\n";
                                if (nDate != 0)
                                    sText += "Date:" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";

                            }
                            else
                            {
                                if (sBy != "")
                                    sText = sBy + "\r\n";
                                if (sLoc != "")
                                    sText += sLoc + "\r\n";
                                if (sInfo != "")
                                    sText += sInfo + "\r\n";
                                if (sReason != "")
                                    sText += sReason + "\r\n";
                                if (nDate != 0)
                                    sText += DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";
                            }
                            signature.SignatureText = sText;

                            if (sRightToLeft == "1")
                                signature.TextDirection = SignLib.Pdf.TextDirection.RightToLeft;
                            else
                                signature.TextDirection = SignLib.Pdf.TextDirection.LeftToRight;

                        }
                    }
                    if (nEmptyPin == 1 || sPIN.Length == 0)
                        InputBox("Digital signature", "הקלד סיסמה: ", ref sPIN, true);

                    IO.Log("Start create external signature");

                    // Tries the modules in the same order as GetCardCertificate() and replaces
                    // exSignature with the first certificate found. If all three fail, the method
                    // throws and no file is written.
                    bool OK = false;
                    try
                    {
                        GetCardCertificate(@"c:\Windows\System32\asepkcs.dll");
                        OK = true;
                    }
                    catch (Exception exp) { }
                    if (!OK)
                    {
                        try
                        {
                            GetCardCertificate(@"c:\Windows\System32\eTPKCS11.dll");
                            OK = true;
                        }
                        catch (Exception exp) { }
                    }
                    if (!OK)
                    {
                        try
                        {
                            string CurrentExedirectoryFullPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                            GetCardCertificate(string.Format(@"{0}\ido\idoPKCS.dll", CurrentExedirectoryFullPath));
                            OK = true;
                        }
                        catch (Exception exp)
                        {
                            throw new Exception("No certificate was found on the smart card.");
                        }
                    }

                    bool bNotaryFlag = true;
                    bool bIsNotaryCert = true;
                    // sNotProp indexes 1 to 4 are read below: index 1 chooses the picture, indexes
                    // 2 and 4 are text lines measured with a Hebrew letter, and index 3 is a line
                    // measured with a Latin letter.
                    string[] sNotProp = sNotary.Split('|');
                    bNotaryFlag = false;
                    bIsNotaryCert = false;
                    // A copy of the card certificate, made only to walk its extensions.
                    X509Certificate2 x509cert1 = new X509Certificate2(exSignature.PKCS11SignatureCertificate);
                    X509ExtensionEnumerator enu = x509cert1.Extensions.GetEnumerator();
                    while (enu.MoveNext())
                    {
                        X509Extension ext = enu.Current;
                        AsnEncodedData asndata = new AsnEncodedData(ext.Oid, ext.RawData);
                        if (string.Equals(ext.Oid.FriendlyName, "Subject Alternative Name") || string.Equals(ext.Oid.FriendlyName, "שם חלופי של נושא") || string.Equals(ext.Oid.Value, "2.5.29.17"))
                        {
                            IO.Log(ext.Oid.FriendlyName + " : " + ext.Oid.Value);
                            // FormatAltName gives one entry per line, and the first line
                            // containing "OU" is used. The text after '=' is split on spaces:
                            // index 1 must be the Hebrew word for notary and index 2 is the
                            // license number. So "OU=A B C" gives {"A","B","C"}, where B is
                            // compared and C is the license.
                            string sOU = new List<string>(FormatAltName(asndata).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)).Where(itms => itms.Contains("OU")).FirstOrDefault();
                            IO.Log(sOU);
                            string[] sValues = sOU.Split('=');
                            sValues = sValues[1].Split(' ');
                            if (sValues[1] == "נוטריון")
                            {
                                bIsNotaryCert = true;
                                // A license that FindLicense cannot confirm shows an error and
                                // throws, so no signed file is written.
                                bNotaryFlag = FindLicense(sValues[2]);
                                string sLicense = sValues[2];
                                if (bNotaryFlag == false)
                                {
                                    MessageBox.Show(null, "אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    IO.Log("אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ");
                                    throw new Exception("אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ");
                                }
                                else
                                {
                                    // Takes the notary picture from the entry assembly's embedded
                                    // resources. Only names ending in ".jpeg" qualify: one
                                    // containing "notary1" when sNotProp[1] is "1", and one
                                    // containing "notary2" otherwise. IndexOf > 0 requires the key
                                    // after the start of the name, as in namespace-prefixed
                                    // resource names. Names that are not jpeg are gathered into ss
                                    // for the not-found message.
                                    System.Reflection.Assembly a = System.Reflection.Assembly.GetEntryAssembly();

                                    string[] cc = a.GetManifestResourceNames();

                                    Stream s = null;
                                    if (s == null)
                                    {
                                        string ss = "";
                                        foreach (string c in cc)
                                        {
                                            if (c.Substring(c.Length - 5) != ".jpeg")
                                                ss += c + "\r\n";
                                            else if (sNotProp[1] == "1")
                                            {
                                                if (c.IndexOf("notary1") > 0)
                                                {
                                                    s = a.GetManifestResourceStream(c);
                                                    break;
                                                }
                                            }
                                            else if (c.IndexOf("notary2") > 0)
                                            {
                                                s = a.GetManifestResourceStream(c);
                                                break;
                                            }

                                        }
                                        if (s == null)
                                        {
                                            IO.Log("Not found notary.jpg in list of Resorces:\r\n" + ss);
                                            MessageBox.Show("version 6.1.94 Not found notary.jpg in list of Resorces:\r\n" + ss);
                                        }
                                    }

                                    byte[] data = new byte[s.Length];
                                    s.Read(data, 0, (int)s.Length);


                                    signature.SignatureImage = data;
                                    signature.SignatureImageType = SignLib.Pdf.SignatureImageType.Background;


                                    // The font size of 5 matches the size CalculatedString
                                    // measures with, so its padding lines up with the drawn text.
                                    signature.FontSize = 5;
                                    signature.FontFile = @"c:\windows\fonts\arial.ttf";

                                    sNotProp[2] = CalculatedString(sNotProp[2], false, 5);

                                    string sText2 = sNotProp[2] + "\n\n";

                                    sNotProp[3] = CalculatedString(sNotProp[3], true, 5);

                                    sText2 = sText2 + sNotProp[3] + "\n\n";

                                    if (sNotProp[4].Length > 0)
                                    {
                                        sNotProp[4] = CalculatedString(sNotProp[4], false, 5);
                                        sText2 = sText2 + sNotProp[4] + "\n\n";
                                    }
                                    // Notary text is always right-to-left, whatever the RTL
                                    // setting says.
                                    signature.TextDirection = SignLib.Pdf.TextDirection.RightToLeft;
                                    signature.SignatureText = sText2;
                                }
                            }
                            else
                            {
                                IO.Log("כרטיס חתימה ללא מספר נוטריון");
                                MessageBox.Show(null, "כרטיס חתימה ללא מספר נוטריון", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                throw new Exception("כרטיס חתימה ללא מספר נוטריון");
                            }
                        }
                    }
                    // A certificate without a subjectAltName extension never sets the flag and is
                    // refused here.
                    if (bIsNotaryCert == false)
                    {
                        IO.Log("כרטיס חתימה ללא מספר נוטריון");
                        MessageBox.Show(null, "כרטיס חתימה ללא מספר נוטריון", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw new Exception("כרטיס חתימה ללא מספר נוטריון");
                    }
                    // UseExternalSignatureProvider is a static SignLib setting, so it stays in
                    // effect for every later signature made in the process.
                    signature.DigitalSignatureCertificate = exSignature.PKCS11SignatureCertificate;
                    SignLib.Certificates.DigitalCertificate.UseExternalSignatureProvider = exSignature;

                    // ApplyDigitalSignature returns the complete signed file. signedDocument may
                    // be the same path as unsignedDocument.
                    File.WriteAllBytes(signedDocument, signature.ApplyDigitalSignature());

                    Console.WriteLine("The PDF signature was created." + Environment.NewLine);
                    // Upload only happens in notary mode and when the output path contains
                    // "normevia_". The result string goes back to the caller in sErr, and the
                    // method still returns true, because SendToNormeVia reports failure in its
                    // string instead of throwing.
                    if (bNotary)
                        if (signedDocument.Contains("normevia_"))
                        {
                            IO.Log("Notary checked and Document " + signedDocument + " Send To NormeVia");
                            string FileID = Path.GetFileName(signedDocument);
                            sErr = SendToNormeVia(FileID, signedDocument);
                            IO.Log("SendToNormeVia done with result : " + sErr);
                        }

                    return true;

            }
        }


        /// <summary>
        /// Signs at a caller-given point and page. The ImageOnly type stamps the image. Otherwise
        /// the steps follow DigitallyNotarySignPDFFileOnPoint, except that the box size comes from
        /// settings unless bNotary is set, the notary check runs only when bNotary is set, and
        /// config._SNCert chooses between the card and a certificate looked up by serial.
        /// </summary>
        public static bool DigitallySignPDFFileOnPoint(string unsignedDocument, string signedDocument, double x, double y, string nPage, int nOffset = 1)
        {
            // DocForm signs with the PIN and card that SignDirect already took, so the user is not asked twice.
            string sGivenPin = sPIN, sGivenSN = sSerialNumber;
            LoadSettings();
            // Both values are restored only when a non-empty PIN was held, so a first call with no
            // PIN keeps the configured serial and PIN.
            if (!string.IsNullOrEmpty(sGivenPin))
            {
                sPIN = sGivenPin;
                sSerialNumber = sGivenSN;
            }
            if (nSignType == (int)SignType.ImageOnly)
            {
                return SignImageOnly(unsignedDocument, signedDocument, x, y, nPage, nOffset);
            }
            else
            {
                    //Init the PdfSignature object

                    SignLib.Pdf.PdfSignature signature = new SignLib.Pdf.PdfSignature(serialNumber);

                    try
                    {
                        //Load the document to be signed from the unsigned PDF document
                        signature.LoadPdfDocument(unsignedDocument);
                    }
                    catch (Exception exp)
                    {
                        if (Marshal.GetHRForException(exp) == -2146232800)
                        {
                            string sPass = "";
                            if (SignUtility.InputBox("SPSDirectSign", "הקלד סיסמה:", ref sPass) == DialogResult.OK)
                            {
                                signature.DocumentProperties.Password = sPass;
                                signature.LoadPdfDocument(File.ReadAllBytes(unsignedDocument));
                            }
                            else
                                throw;
                        }
                        else
                            throw;
                    }


                    //Choose the hash algorithm used for the signature body or the certificate authority default hash algorithm
                    signature.HashAlgorithm = SignLib.HashAlgorithm.Sha256Rsa;

                    //Specify where the signature should appear
                    signature.SignaturePage = nPage.ToInt();


                    System.Drawing.Point size = signature.DocumentProperties.DocumentPageSize(nPage.ToInt());
                    double d_left = x;
                    double d_top = y;
                    // Notary mode uses the fixed 105 by 150 box and stores it in the static
                    // fields, as in the notary method.
                    if (bNotary)
                    {
                        sHeight = "150";
                        sWidth = "105";
                    }
                    double d_height = Convert.ToDouble(sHeight);
                    double d_width = Convert.ToDouble(sWidth);
                    // Relative scaling and rectangle arithmetic are the same as in
                    // DigitallyNotarySignPDFFileOnPoint: page height divided by 841, and y
                    // measured to the bottom edge of the box.
                    if (sRelative == "1")
                    {
                        PDFLibrary dbtPDFLibrary = new PDFLibrary(Application.StartupPath + "\\DebenuPDFLibraryDLL1016.dll");

                        if (!dbtPDFLibrary.LibraryLoaded())
                            return false;

                        dbtPDFLibrary.UnlockKey("<debenu-license-key>");
                        if (dbtPDFLibrary.Unlocked() == 0)
                            return false;
                        dbtPDFLibrary.LoadFromFile(unsignedDocument, "");
                        dbtPDFLibrary.SelectPage(nPage.ToInt());
                        double height = dbtPDFLibrary.PageHeight();

                        double nBase = height / 841;
                        d_left *= nBase;
                        d_top *= nBase;
                        d_height *= nBase;
                        d_width *= nBase;
                        if (nOffset != 1)
                        {
                            nXOffset *= nBase;
                            nYOffset *= nBase;
                        }
                    }

                    short x_top = Convert.ToInt16(d_left + (nOffset - 1) * nXOffset);
                    short y_top = Convert.ToInt16(size.Y - Convert.ToInt16(d_top) - Convert.ToInt16(d_height) - (nOffset - 1) * nYOffset);
                    short size_v = Convert.ToInt16(d_width);
                    short size_h = Convert.ToInt16(d_height);

                    signature.SignatureAdvancedPosition = new System.Drawing.Rectangle(x_top, y_top, size_v, size_h);
                    signature.VisibleSignature = sVisible == "1";
                    if (sVisible == "1")
                    {
                        signature.SigningReason = sReason;
                        signature.SigningLocation = sLoc;
                        if (sImagePath.Length > 0)
                        {
                            if (File.Exists(sImagePath))
                            {
                                signature.SignatureImage = File.ReadAllBytes(sImagePath);
                                switch (Convert.ToInt16(sImageView))
                                {
                                    case 1:
                                        signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextRight;
                                        break;
                                    case -1:
                                        signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextLeft;
                                        break;
                                    default:
                                        signature.SignatureImageType = SignLib.Pdf.SignatureImageType.Background;
                                        break;
                                }
                            }
                        }
                        string sText = "";
                        if (sLabels == "1")
                        {
                            if (sBy != "")
                                sText = "Signed by:" + sBy + "\r\n";
                            if (sLoc != "")
                                sText += "Signing Location:" + sLoc + "\r\n";
                            if (sInfo != "")
                                sText += "Contact Information:" + sInfo + "\r\n";
                            if (sReason != "")
                                sText += "Signing Reason:" + sReason + "\r\n";
                            if (nDate != 0)
                                sText += "Date:" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";

                        }
                        else
                        {
                            if (sBy != "")
                                sText = sBy + "\r\n";
                            if (sLoc != "")
                                sText += sLoc + "\r\n";
                            if (sInfo != "")
                                sText += sInfo + "\r\n";
                            if (sReason != "")
                                sText += sReason + "\r\n";
                            if (nDate != 0)
                                sText += DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";
                        }
                        signature.SignatureText = sText;

                        if (sRightToLeft == "1")
                            signature.TextDirection = SignLib.Pdf.TextDirection.RightToLeft;
                        else
                            signature.TextDirection = SignLib.Pdf.TextDirection.LeftToRight;

                    }

                    // PIN prompt before the card is opened. GetCardCertificate() uses the static
                    // sPIN.
                    if (nEmptyPin == 1 || sPIN.Length == 0)
                        InputBox("Digital signature", "הקלד סיסמה: ", ref sPIN, true);

                    IO.Log("Start create external signature");
                    GetCardCertificate();

                    if (bNotary)
                    {
                        signature.VisibleSignature = true;
                    }
                    else
                    {
                        signature.VisibleSignature = sVisible == "1";
                        if (sVisible == "1")
                        {
                            signature.SigningReason = sReason;
                            signature.SigningLocation = sLoc;
                            if (sImagePath.Length > 0)
                            {
                                if (File.Exists(sImagePath))
                                {
                                    signature.SignatureImage = File.ReadAllBytes(sImagePath);
                                    switch (Convert.ToInt16(sImageView))
                                    {
                                        case 1:
                                            signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextRight;
                                            break;
                                        case -1:
                                            signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextLeft;
                                            break;
                                        default:
                                            signature.SignatureImageType = SignLib.Pdf.SignatureImageType.Background;
                                            break;
                                    }
                                }
                            }
                            string sText = "";
                            if (sLabels == "1")
                            {
                                if (sBy != "")
                                    sText = "Signed by:" + sBy + "\r\n";
                                if (sLoc != "")
                                    sText += "Signing Location:" + sLoc + "\r\n";
                                if (sInfo != "")
                                    sText += "Contact Information:" + sInfo + "\r\n";
                                if (sReason != "")
                                    sText += "Signing Reason:" + sReason + "\r\n";
                                if (nDate != 0)
                                    sText += "Date:" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";

                            }
                            else
                            {
                                if (sBy != "")
                                    sText = sBy + "\r\n";
                                if (sLoc != "")
                                    sText += sLoc + "\r\n";
                                if (sInfo != "")
                                    sText += sInfo + "\r\n";
                                if (sReason != "")
                                    sText += sReason + "\r\n";
                                if (nDate != 0)
                                    sText += DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";
                            }
                            signature.SignatureText = sText;

                            if (sRightToLeft == "1")
                                signature.TextDirection = SignLib.Pdf.TextDirection.RightToLeft;
                            else
                                signature.TextDirection = SignLib.Pdf.TextDirection.LeftToRight;

                        }
                    }
                    if (nEmptyPin == 1 || sPIN.Length == 0)
                        InputBox("Digital signature", "הקלד סיסמה: ", ref sPIN, true);



                    IO.Log("Start create external signature");
                    // Here failure of the third module returns false instead of throwing, so the
                    // caller only sees an unsigned result.
                    bool OK = false;
                    try
                    {
                        GetCardCertificate(@"c:\Windows\System32\asepkcs.dll");
                        OK = true;
                    }
                    catch (Exception exp) { }
                    if (!OK)
                    {
                        try
                        {
                            GetCardCertificate(@"c:\Windows\System32\eTPKCS11.dll");
                            OK = true;
                        }
                        catch (Exception exp) { }
                    }
                    if (!OK)
                    {
                        try
                        {
                            string CurrentExedirectoryFullPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                            GetCardCertificate(string.Format(@"{0}\ido\idoPKCS.dll", CurrentExedirectoryFullPath));
                            OK = true;
                        }
                        catch (Exception exp)
                        {
                            return false;
                        }
                    }


                    bool bNotaryFlag = true;
                    bool bIsNotaryCert = true;
                    // The notary check is the same as in DigitallyNotarySignPDFFileOnPoint, but
                    // runs only when bNotary is set. Without it, any card certificate signs.
                    if (bNotary)
                    {
                        string[] sNotProp = sNotary.Split('|');
                        bNotaryFlag = false;
                        bIsNotaryCert = false;
                        X509Certificate2 x509cert1 = new X509Certificate2(exSignature.PKCS11SignatureCertificate);
                        X509ExtensionEnumerator enu = x509cert1.Extensions.GetEnumerator();
                        while (enu.MoveNext())
                        {
                            X509Extension ext = enu.Current;
                            AsnEncodedData asndata = new AsnEncodedData(ext.Oid, ext.RawData);
                            if (string.Equals(ext.Oid.FriendlyName, "Subject Alternative Name") || string.Equals(ext.Oid.FriendlyName, "שם חלופי של נושא") || string.Equals(ext.Oid.Value, "2.5.29.17"))
                            {
                                IO.Log(ext.Oid.FriendlyName + " : " + ext.Oid.Value);
                                string sOU = new List<string>(FormatAltName(asndata).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)).Where(itms => itms.Contains("OU")).FirstOrDefault();
                                IO.Log(sOU);
                                string[] sValues = sOU.Split('=');
                                sValues = sValues[1].Split(' ');
                                if (sValues[1] == "נוטריון")
                                {
                                    bIsNotaryCert = true;
                                    bNotaryFlag = FindLicense(sValues[2]);
                                    string sLicense = sValues[2];
                                    if (bNotaryFlag == false)
                                    {
                                        MessageBox.Show(null, "אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        IO.Log("אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ");
                                        throw new Exception("אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ");
                                    }
                                    else
                                    {
                                        System.Reflection.Assembly a = System.Reflection.Assembly.GetEntryAssembly();

                                        string[] cc = a.GetManifestResourceNames();

                                        Stream s = null;
                                        if (s == null)
                                        {
                                            string ss = "";
                                            foreach (string c in cc)
                                            {
                                                if (c.Substring(c.Length - 5) != ".jpeg")
                                                    ss += c + "\r\n";
                                                else if (sNotProp[1] == "1")
                                                {
                                                    if (c.IndexOf("notary1") > 0)
                                                    {
                                                        s = a.GetManifestResourceStream(c);
                                                        break;
                                                    }
                                                }
                                                else if (c.IndexOf("notary2") > 0)
                                                {
                                                    s = a.GetManifestResourceStream(c);
                                                    break;
                                                }

                                            }
                                            if (s == null)
                                            {
                                                IO.Log("Not found notary.jpg in list of Resorces:\r\n" + ss);
                                                MessageBox.Show("version 6.1.94 Not found notary.jpg in list of Resorces:\r\n" + ss);
                                            }
                                        }

                                        byte[] data = new byte[s.Length];
                                        s.Read(data, 0, (int)s.Length);


                                        signature.SignatureImage = data;
                                        signature.SignatureImageType = SignLib.Pdf.SignatureImageType.Background;


                                        signature.FontSize = 5;
                                        signature.FontFile = @"c:\windows\fonts\arial.ttf";

                                        sNotProp[2] = CalculatedString(sNotProp[2], false, 5);

                                        string sText2 = sNotProp[2] + "\n\n";

                                        sNotProp[3] = CalculatedString(sNotProp[3], true, 5);

                                        sText2 = sText2 + sNotProp[3] + "\n\n";

                                        if (sNotProp[4].Length > 0)
                                        {
                                            sNotProp[4] = CalculatedString(sNotProp[4], false, 5);
                                            sText2 = sText2 + sNotProp[4] + "\n\n";
                                        }
                                        signature.TextDirection = SignLib.Pdf.TextDirection.RightToLeft;
                                        signature.SignatureText = sText2;
                                    }
                                }
                                else
                                {
                                    IO.Log("כרטיס חתימה ללא מספר נוטריון");
                                    MessageBox.Show(null, "כרטיס חתימה ללא מספר נוטריון", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    throw new Exception("כרטיס חתימה ללא מספר נוטריון");
                                }
                            }
                        }
                        if (bIsNotaryCert == false)
                        {
                            IO.Log("כרטיס חתימה ללא מספר נוטריון");
                            MessageBox.Show(null, "כרטיס חתימה ללא מספר נוטריון", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            throw new Exception("כרטיס חתימה ללא מספר נוטריון");
                        }
                    }
                    // With UseCert.SN, SignLib loads the certificate by config._SerialNumber and
                    // gets the PIN directly. In that case exSignature is only used for the notary
                    // check. Otherwise the card certificate and the PKCS#11 provider sign.
                    if (config._SNCert == (int)UseCert.SN)
                    {
                        signature.DigitalSignatureCertificate = SignLib.Certificates.DigitalCertificate.LoadCertificate(false, SignLib.Certificates.DigitalCertificateSearchCriteria.SerialNumber, config._SerialNumber, true);
                        SignLib.Certificates.DigitalCertificate.SmartCardPin = sPIN;
                    }
                    else
                    {
                        signature.DigitalSignatureCertificate = exSignature.PKCS11SignatureCertificate;
                        SignLib.Certificates.DigitalCertificate.UseExternalSignatureProvider = exSignature;
                    }
                    // No upload is made on this path, even in notary mode.
                    File.WriteAllBytes(signedDocument, signature.ApplyDigitalSignature());


                    Console.WriteLine("The PDF signature was created." + Environment.NewLine);
                    return true;

            }
        }
        /// <summary>
        /// Pads sSrc on the left with spaces so that it sits centred in a 100-pixel line. Widths
        /// are measured on a 1 by 1 bitmap with Arial at nFontSize pixels. testDX = 2·w(x) - w(xx)
        /// estimates the fixed padding MeasureString adds around a string, using x = "a" when bInt
        /// and a Hebrew letter otherwise. With textMaxW 98 and text width 40, dXindent is 29, so
        /// spaces are added until the width reaches 69. At least one space is always added.
        /// </summary>
        public static string CalculatedString(string sSrc, bool bInt, int nFontSize)
        {
            using (Font f = new Font("Arial", nFontSize, FontStyle.Regular, GraphicsUnit.Pixel))
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                double test1, test2;
                if (bInt)
                {
                    test1 = g.MeasureString("a", f).Width;
                    test2 = g.MeasureString("aa", f).Width;
                }
                else
                {
                    test1 = g.MeasureString("ל", f).Width;
                    test2 = g.MeasureString("לל", f).Width;
                }
                double testDX = 2 * test1 - test2;
                double textMaxW = 100 - testDX;

                float w = g.MeasureString(sSrc, f).Width;

                double dXindent = (textMaxW - w) / 2;
                // The width is measured before each space is prepended, and the loop stops once
                // that width reaches textMaxW - dXindent, which is the text width plus the indent.
                do
                {
                    w = g.MeasureString(sSrc, f).Width;
                    sSrc = " " + sSrc;
                }
                while (w < (textMaxW - dXindent));

            }
            return sSrc;
        }

        /// <summary>
        /// The signing path that SignDirect uses when placement is not interactive. It does not
        /// call LoadSettings and relies on the static fields the caller loaded. The page comes from
        /// sPage, the position from sLeft and sTop, and the certificate as config._SNCert selects.
        /// The signature is appended, and a notary result may be uploaded.
        /// </summary>
        public static bool DigitallySignPDFFile(string unsignedDocument, string signedDocument, ref string sErr, int nOffset = 1)
        {
            IO.Log("Start preparing to create signature");
            SignLib.Pdf.PdfSignature signature = new SignLib.Pdf.PdfSignature(serialNumber);
            int n_page;
            try
            {
                //Load the document to be signed from the unsigned PDF document
                signature.LoadPdfDocument(unsignedDocument);
            }
            catch (Exception exp)
            {
                // The same password retry as in the point-based methods: only this HRESULT asks
                // for a password, and any other error rethrows.
                if (Marshal.GetHRForException(exp) == -2146232800)
                {
                    string sPass = "";
                    if (SignUtility.InputBox("SPSDirectSign", "הקלד סיסמה:", ref sPass) == DialogResult.OK)
                    {
                        signature.DocumentProperties.Password = sPass;
                        signature.LoadPdfDocument(File.ReadAllBytes(unsignedDocument));
                    }
                    else
                        throw;
                }
                else
                    throw;
            }

            //Choose the hash algorithm used for the signature body or the certificate authority default hash algorithm
            signature.HashAlgorithm = SignLib.HashAlgorithm.Sha256Rsa;

            //Specify where the signature should appear
            n_page = 1;
            // sPage "0" signs every page, with the geometry taken from page 1. "-1" signs the last
            // page. A list keeps only positive pages that exist: several go to SignaturePages with
            // the first used for geometry, none falls back to page 1, and one is used alone. With
            // sPage "2,7,0" on a five-page file, only page 2 remains. int.Parse throws on an entry
            // that is not a number.
            if (sPage == "0")
            {
                signature.SignatureAppearsOnAllPages = true;
                n_page = 1;
            }
            else if (sPage == "-1")
            {
                signature.SignaturePage = signature.DocumentProperties.NumberOfPages;
                n_page = signature.DocumentProperties.NumberOfPages;
            }
            else
            {
                List<int> nPages = sPage.Split(',').Select(int.Parse).ToList();
                List<int> nPages2 = new List<int>();
                if (nPages.Count > 0)
                {
                    foreach (int nPage in nPages)
                    {
                        if (nPage <= signature.DocumentProperties.NumberOfPages && nPage > 0)
                            nPages2.Add(nPage);
                    }
                }
                if (nPages2.Count > 1)
                {
                    n_page = nPages2[0];
                    signature.SignaturePages = nPages2;
                }
                else if (nPages2.Count == 0)
                {
                    n_page = 1;
                    signature.SignaturePage = n_page;
                }
                else if (nPages2.Count == 1)
                {
                    n_page = nPages2[0];
                    signature.SignaturePage = n_page;
                }
            }


            // Every signed page gets one rectangle, worked out from the height of n_page.
            System.Drawing.Point size = signature.DocumentProperties.DocumentPageSize(n_page);
            double d_left = Convert.ToDouble(sLeft);
            double d_top = Convert.ToDouble(sTop);
            // Notary mode forces the 105 by 150 box and stores it in the static size fields.
            if (bNotary)
            {
                sHeight = "150";
                sWidth = "105";
            }
            double d_height = Convert.ToDouble(sHeight);
            double d_width = Convert.ToDouble(sWidth);
            // Relative scaling is as in the point-based methods: multiply by page height divided
            // by 841, and scale the offsets only for a slot other than 1.
            if (sRelative == "1")
            {
                PDFLibrary dbtPDFLibrary = new PDFLibrary(Application.StartupPath + "\\DebenuPDFLibraryDLL1016.dll");

                if (!dbtPDFLibrary.LibraryLoaded())
                    return false;

                dbtPDFLibrary.UnlockKey("<debenu-license-key>");
                if (dbtPDFLibrary.Unlocked() == 0)
                    return false;
                dbtPDFLibrary.LoadFromFile(unsignedDocument, "");
                dbtPDFLibrary.SelectPage(n_page);
                double height = dbtPDFLibrary.PageHeight();

                double nBase = height / 841;
                d_left *= nBase;
                d_top *= nBase;
                d_height *= nBase;
                d_width *= nBase;
                if (nOffset != 1)
                {
                    nXOffset *= nBase;
                    nYOffset *= nBase;
                }
            }
            // Turns the top-based position into the bottom-based rectangle. A page 842 high, top
            // 100, height 150 and slot 2 with nYOffset 20 gives 842-100-150-20 = 572.
            short x_top = Convert.ToInt16(d_left + (nOffset - 1) * nXOffset);
            short y_top = Convert.ToInt16(size.Y - Convert.ToInt16(d_top) - Convert.ToInt16(d_height) - (nOffset - 1) * nYOffset);
            short size_v = Convert.ToInt16(d_width);
            short size_h = Convert.ToInt16(d_height);

            signature.SignatureAdvancedPosition = new System.Drawing.Rectangle(x_top, y_top, size_v, size_h);
            if (bNotary)
            {
                signature.VisibleSignature = true;
            }
            else
            {
                signature.VisibleSignature = sVisible == "1";
                if (sVisible == "1")
                {
                    signature.SigningReason = sReason;
                    signature.SigningLocation = sLoc;
                    if (sImagePath.Length > 0)
                    {
                        if (File.Exists(sImagePath))
                        {
                            signature.SignatureImage = File.ReadAllBytes(sImagePath);
                            switch (Convert.ToInt16(sImageView))
                            {
                                case 1:
                                    signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextRight;
                                    break;
                                case -1:
                                    signature.SignatureImageType = SignLib.Pdf.SignatureImageType.TextLeft;
                                    break;
                                default:
                                    signature.SignatureImageType = SignLib.Pdf.SignatureImageType.Background;
                                    break;
                            }
                        }
                    }
                    string sText = "";
                    if (sLabels == "1")
                    {
                        if (sBy != "")
                            sText = "Signed by:" + sBy + "\r\n";
                        if (sLoc != "")
                            sText += "Signing Location:" + sLoc + "\r\n";
                        if (sInfo != "")
                            sText += "Contact Information:" + sInfo + "\r\n";
                        if (sReason != "")
                            sText += "Signing Reason:" + sReason + "\r\n";
                        if (nDate != 0)
                            sText += "Date:" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";

                    }
                    else
                    {
                        if (sBy != "")
                            sText = sBy + "\r\n";
                        if (sLoc != "")
                            sText += sLoc + "\r\n";
                        if (sInfo != "")
                            sText += sInfo + "\r\n";
                        if (sReason != "")
                            sText += sReason + "\r\n";
                        if (nDate != 0)
                            sText += DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "\r\n";
                    }
                    signature.SignatureText = sText;

                    if (sRightToLeft == "1")
                        signature.TextDirection = SignLib.Pdf.TextDirection.RightToLeft;
                    else
                        signature.TextDirection = SignLib.Pdf.TextDirection.LeftToRight;

                }
            }
            // PIN prompt for a card marked as having no stored PIN, or when none is held. Both
            // certificate routes below read sPIN.
            if (nEmptyPin == 1 || sPIN.Length == 0)
                InputBox("Digital signature", "הקלד סיסמה: ", ref sPIN, true);

            IO.Log("Start create external signature");
            string currentExedirectoryFullPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The card is opened here only for the smart-card route. With UseCert.SN the
            // certificate is looked up by serial further down.
            if (config._SNCert == (int)UseCert.Smart)
            {
                bool OK = false;
                try
                {
                    GetCardCertificate(@"c:\Windows\System32\asepkcs.dll");
                    OK = true;
                }
                catch (Exception exp) { }
                if (!OK)
                {
                    try
                    {
                        GetCardCertificate(@"c:\Windows\System32\eTPKCS11.dll");
                        OK = true;
                    }
                    catch (Exception exp) { }
                }
                if (!OK)
                {
                    try
                    {
                        GetCardCertificate(string.Format(@"{0}\ido\idoPKCS.dll", currentExedirectoryFullPath));

                        OK = true;
                    }
                    catch (Exception exp)
                    {
                        throw new Exception("No certificate was found on the smart card.");
                    }
                }
            }


            bool bNotaryFlag = true;
            bool bIsNotaryCert = true;
            // The notary validation is the same as in DigitallyNotarySignPDFFileOnPoint and runs
            // on exSignature's certificate.
            if (bNotary)
            {
                string[] sNotProp = sNotary.Split('|');
                bNotaryFlag = false;
                bIsNotaryCert = false;
                X509Certificate2 x509cert1 = new X509Certificate2(exSignature.PKCS11SignatureCertificate);
                X509ExtensionEnumerator enu = x509cert1.Extensions.GetEnumerator();
                while (enu.MoveNext())
                {
                    X509Extension ext = enu.Current;
                    AsnEncodedData asndata = new AsnEncodedData(ext.Oid, ext.RawData);
                    if (string.Equals(ext.Oid.FriendlyName, "Subject Alternative Name") || string.Equals(ext.Oid.FriendlyName, "שם חלופי של נושא") || string.Equals(ext.Oid.Value, "2.5.29.17"))
                    {
                        IO.Log(ext.Oid.FriendlyName + " : " + ext.Oid.Value);
                        string sOU = new List<string>(FormatAltName(asndata).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)).Where(itms => itms.Contains("OU")).FirstOrDefault();
                        IO.Log(sOU);
                        string[] sValues = sOU.Split('=');
                        sValues = sValues[1].Split(' ');
                        if (sValues[1] == "נוטריון")
                        {
                            bIsNotaryCert = true;
                            bNotaryFlag = FindLicense(sValues[2]);
                            string sLicense = sValues[2];
                            if (bNotaryFlag == false)
                            {
                                MessageBox.Show(null, "אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                IO.Log("אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ");
                                throw new Exception("אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ");
                            }
                            else
                            {
                                System.Reflection.Assembly a = System.Reflection.Assembly.GetEntryAssembly();

                                string[] cc = a.GetManifestResourceNames();

                                Stream s = null;

                                if (s == null)
                                {
                                    string ss = "";
                                    foreach (string c in cc)
                                    {
                                        if (c.Substring(c.Length - 5) != ".jpeg")
                                            ss += c + "\r\n";
                                        else if (sNotProp[1] == "1")
                                        {
                                            if (c.IndexOf("notary1") > 0)
                                            {
                                                s = a.GetManifestResourceStream(c);
                                                break;
                                            }
                                        }
                                        else if (c.IndexOf("notary2") > 0)
                                        {
                                            s = a.GetManifestResourceStream(c);
                                            break;
                                        }

                                    }
                                    if (s == null)
                                    {
                                        IO.Log("Not found notary.jpg in list of Resorces:\r\n" + ss);
                                        MessageBox.Show("version 6.1.94 Not found notary.jpg in list of Resorces:\r\n" + ss);
                                    }
                                }
                                byte[] data = new byte[s.Length];
                                s.Read(data, 0, (int)s.Length);


                                signature.SignatureImage = data;
                                signature.SignatureImageType = SignLib.Pdf.SignatureImageType.Background;


                                signature.FontSize = 5;
                                signature.FontFile = @"c:\windows\fonts\arial.ttf";

                                sNotProp[2] = CalculatedString(sNotProp[2], false, 5);

                                string sText2 = sNotProp[2] + "\n\n";

                                sNotProp[3] = CalculatedString(sNotProp[3], true, 5);

                                sText2 = sText2 + sNotProp[3] + "\n\n";

                                if (sNotProp[4].Length > 0)
                                {
                                    sNotProp[4] = CalculatedString(sNotProp[4], false, 5);
                                    sText2 = sText2 + sNotProp[4] + "\n\n";
                                }
                                signature.TextDirection = SignLib.Pdf.TextDirection.RightToLeft;
                                signature.SignatureText = sText2;
                            }
                        }
                        else
                        {
                            IO.Log("כרטיס חתימה ללא מספר נוטריון");
                            MessageBox.Show(null, "כרטיס חתימה ללא מספר נוטריון", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            throw new Exception("כרטיס חתימה ללא מספר נוטריון");
                        }
                    }
                }
                if (bIsNotaryCert == false)
                {
                    IO.Log("כרטיס חתימה ללא מספר נוטריון");
                    MessageBox.Show(null, "כרטיס חתימה ללא מספר נוטריון", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    throw new Exception("כרטיס חתימה ללא מספר נוטריון");
                }
            }
            // Serial lookup through SignLib with the PIN passed in, or the card certificate with
            // the PKCS#11 external provider.
            if (config._SNCert == (int)UseCert.SN)
            {
                signature.DigitalSignatureCertificate = SignLib.Certificates.DigitalCertificate.LoadCertificate(false, SignLib.Certificates.DigitalCertificateSearchCriteria.SerialNumber, config._SerialNumber, true);
                SignLib.Certificates.DigitalCertificate.SmartCardPin = sPIN;
            }
            else
            {
                signature.DigitalSignatureCertificate = exSignature.PKCS11SignatureCertificate;
                SignLib.Certificates.DigitalCertificate.UseExternalSignatureProvider = exSignature;
            }

            IO.Log("Start Aligning signature");
            // Set only on this path. The point-based methods leave SignLib's default for
            // AppendSignature.
            signature.AppendSignature = true;

            File.WriteAllBytes(signedDocument, signature.ApplyDigitalSignature());
            IO.Log("Finish signing document with " + sSignName);
            // Upload rule as in the notary method: notary mode plus "normevia_" in the output
            // path, with the result string returned in sErr.
            if (bNotary)
                if (signedDocument.Contains("normevia_"))
                {
                    IO.Log("Notary checked and Document " + signedDocument + " Send To NormeVia");
                    string FileID = Path.GetFileName(signedDocument);
                    sErr = SendToNormeVia(FileID, signedDocument);
                    IO.Log("SendToNormeVia done with result : " + sErr);
                }


            return true;
        }
        /// <summary>
        /// Builds a multipart/form-data POST by hand. The boundary is taken from the current tick
        /// count in hex. Each form value, then each file that exists, is written as its own part
        /// after CRLF--boundary CRLF, and the body ends with CRLF--boundary--CRLF. Missing files
        /// are skipped silently. The reply body is returned as text, and an HTTP error status
        /// surfaces as a WebException from GetResponse.
        /// </summary>
        static string sendHttpRequest(string url, System.Collections.Specialized.NameValueCollection values, System.Collections.Specialized.NameValueCollection files = null)
        {
            string boundary = "----------------------------" + System.DateTime.Now.Ticks.ToString("x");
            byte[] boundarybytes = System.Text.Encoding.UTF8.GetBytes("\r\n--" + boundary + "\r\n");
            byte[] trailer = System.Text.Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");

            System.Net.HttpWebRequest wr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            wr.ContentType = "multipart/form-data; boundary=" + boundary;
            wr.Method = "POST";
            wr.KeepAlive = true;
            // The current Windows user's default credentials are offered to the server.
            wr.Credentials = System.Net.CredentialCache.DefaultCredentials;
            wr.UserAgent = "ZENVIREN";


            System.IO.Stream rs = wr.GetRequestStream();

            string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}";
            foreach (string key in values.Keys)
            {
                byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(string.Format(formdataTemplate, key, values[key]));
                rs.Write(boundarybytes, 0, boundarybytes.Length);
                rs.Write(formitembytes, 0, formitembytes.Length);
            }
            if (files != null)
            {
                foreach (string key in files.Keys)
                {
                    if (File.Exists(files[key]))
                    {
                        int bytesRead = 0;
                        byte[] buffer = new byte[2048];
                        // The filename in the part header is the path exactly as given, here the
                        // full local path.
                        byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", key, files[key]));
                        rs.Write(boundarybytes, 0, boundarybytes.Length);
                        rs.Write(formitembytes, 0, formitembytes.Length);
                        using (FileStream fileStream = new FileStream(files[key], FileMode.Open, FileAccess.Read))
                        {
                            // Copies the file in 2048-byte chunks, so a large file is never held
                            // whole in memory.
                            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                rs.Write(buffer, 0, bytesRead);
                            }
                            fileStream.Close();
                        }
                    }
                }
            }
            // The closing boundary must follow the last part, or the server cannot tell where the
            // body ends.
            rs.Write(trailer, 0, trailer.Length);
            rs.Close();

            using (System.IO.StreamReader sr = new System.IO.StreamReader(wr.GetResponse().GetResponseStream()))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Uploads the signed file, making at most three attempts. Success returns the reply's
        /// message and data joined by '|'. A WebException on the last attempt returns its message
        /// with the error data and a callback address after '|'. Any other exception returns
        /// "unexpected error:" with its message, so the method never throws.
        /// </summary>
        public static string SendToNormeVia(string FileID, string sFilePath)
        {

            try
            {
                string url = config._URL;
                config._URL = url;
                IO.Log("URL = " + url);
                System.Collections.Specialized.NameValueCollection nvcValues = new System.Collections.Specialized.NameValueCollection();
                // Fixed account fields and the assembly version go with every upload. FILE_NAME is
                // the bare file name, while PATH is the full local path.
                nvcValues.Add("USER", "<notary-service-user>");
                nvcValues.Add("PASS", "<notary-service-password>");
                nvcValues.Add("PATH", sFilePath);
                nvcValues.Add("ACTION", "upload");
                nvcValues.Add("VERSION", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                nvcValues.Add("FILE_NAME", Path.GetFileName(sFilePath));


                System.Collections.Specialized.NameValueCollection nvcFiles = new System.Collections.Specialized.NameValueCollection();
                nvcFiles.Add("fileToUpload", sFilePath);
                IO.Log("SendToNormeVia fileToUpload : " + sFilePath);
                int n = 0;
                // Any exception counts as a failed attempt, including a reply that is not valid
                // JSON. There is no pause between attempts, and the third failure is rethrown to
                // the handlers below.
                while (n < 3)
                {
                    try
                    {
                        string sResult = sendHttpRequest(url, nvcValues, nvcFiles);
                        IO.Log("Result of sendHttpRequest : " + sResult);
                        var ar = Json.JsonConvert.DeserializeObject<ActionResponse>(sResult);
                        return ar.message + "|" + ar.data;
                    }
                    catch (Exception exp)
                    {
                        n++;
                        if (n == 3)
                            throw;
                    }
                }
                return "";
            }
            catch(System.Net.WebException exp)
            {
                // The error body is read only when the exception carries a response. A connection
                // failure gives empty text.
                string text = exp.Response != null ? new System.IO.StreamReader(exp.Response.GetResponseStream()).ReadToEnd() : "";
                IO.Log("Error Result of sendHttpRequest : " + text);
                ErrorResponse ar;
                try
                {
                    // DeserializeObject returns null for empty text, which is replaced by an empty
                    // ErrorResponse so the reads below are safe.
                    ar = Json.JsonConvert.DeserializeObject<ErrorResponse>(text) ?? new ErrorResponse();
                }
                catch (Json.JsonException)
                {
                    // An error page that is not JSON names no callback address.
                    ar = new ErrorResponse();
                }
                string callback_url = ar.callback_url ?? "";
                if (callback_url.Length == 0)
                {
                    // Address order: the server's callback_url, then the configured manual upload
                    // path, then a built-in default.
                    if (config._ManualUploadPath.Length > 0)
                        callback_url = config._ManualUploadPath;
                    else
                        callback_url = "https://www.notary-portal.example/digital-signature-manual-upload/";
                }
                else
                {
                    // The first callback address the server sends is kept as the manual upload
                    // path when none is configured yet.
                    if (config._ManualUploadPath.Length == 0)
                    {
                        config._ManualUploadPath = callback_url;
                    }
                }
                // With message "M", data "D" and address "U", the result is "M D|U". A null data
                // part concatenates as empty.
                return exp.Message + " " + ar.data + "|" + callback_url;
            }
            catch (Exception exp)
            {
                IO.Log("SendToNormeVia throw error : " + exp.Message);
                return "unexpected error:" + exp.Message;
            }
        }

        /// <summary>
        /// Checks a card as a notary card without signing anything. It opens the card with the
        /// given PIN and serial through the three modules, then applies the same subjectAltName and
        /// FindLicense checks as the signing paths. It returns false, after a message box where the
        /// signing paths would throw. It returns false silently when no module works, and leaves
        /// exSignature set to the card certificate.
        /// </summary>
        public static bool CheckNotary(string pin, string sn)
        {
            bool bNotaryFlag = false;
            bool bIsNotaryCert = false;
            bool OK=false;
            try
            {
                GetCardCertificate(pin,sn,@"c:\Windows\System32\asepkcs.dll");
                OK = true;
            }
            catch (Exception exp) { }
            if(!OK)
            {
                try
                {
                    GetCardCertificate(pin, sn, @"c:\Windows\System32\eTPKCS11.dll");
                    OK = true;
                }
                catch (Exception exp) { }
            }
            if (!OK)
            {
                try
                {
                    string CurrentExedirectoryFullPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    GetCardCertificate(pin,sn,string.Format(@"{0}\ido\idoPKCS.dll", CurrentExedirectoryFullPath));
                    OK = true;
                }
                catch (Exception exp)
                {
                    return false;
                }
            }

            // The result comes from the first subjectAltName extension found. Any of its checks
            // returns at once.
            X509Certificate2 x509cert1 = new X509Certificate2(exSignature.PKCS11SignatureCertificate);
            X509ExtensionEnumerator enu = x509cert1.Extensions.GetEnumerator();
            while (enu.MoveNext())
            {
                X509Extension ext = enu.Current;
                AsnEncodedData asndata = new AsnEncodedData(ext.Oid, ext.RawData);
                if (string.Equals(ext.Oid.FriendlyName, "Subject Alternative Name") || string.Equals(ext.Oid.FriendlyName, "שם חלופי של נושא") || string.Equals(ext.Oid.Value, "2.5.29.17"))
                {
                    IO.Log(ext.Oid.FriendlyName + " : " + ext.Oid.Value);
                    string sOU = new List<string>(FormatAltName(asndata).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)).Where(itms => itms.Contains("OU")).FirstOrDefault();
                    IO.Log(sOU);
                    string[] sValues = sOU.Split('=');
                    sValues = sValues[1].Split(' ');
                    // An OU value with fewer than three space-separated words returns false
                    // without a message, before the notary word at index 1 and the license at
                    // index 2 are read.
                    if(sValues.Length<3)
                        return false;
                    if (sValues[1] == "נוטריון")
                    {
                        bIsNotaryCert = true;
                        bNotaryFlag = FindLicense(sValues[2]);
                        string sLicense = sValues[2];
                        if (bNotaryFlag == false)
                        {
                            MessageBox.Show(null, "אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            IO.Log("אימות רשיון " + sLicense + " נכשל - אנא בדוק את חיבור כרטיס החתימה או חיבור המחשב לרשת ");
                            return false;
                        }
                    }
                    else
                    {
                        IO.Log("כרטיס חתימה ללא מספר נוטריון");
                        MessageBox.Show(null, "כרטיס חתימה ללא מספר נוטריון", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            if (bIsNotaryCert == false)
            {
                IO.Log("כרטיס חתימה ללא מספר נוטריון");
                MessageBox.Show(null, "כרטיס חתימה ללא מספר נוטריון", "אימות רשיון", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        // The subjectAltName as Windows prints it; Mono prints a directoryName only as hex, so its
        // OUs are decoded and written one "OU=..." line each.
        static string FormatAltName(AsnEncodedData asndata)
        {
            // Format(true) writes one entry per line, the form that the callers split on CRLF.
            string sText = asndata.Format(true);
            if (sText.Contains("OU="))
                return sText;
            List<string> lines = new List<string>();
            // Parses the extension's raw DER as GeneralNames with BouncyCastle. Only directoryName
            // entries contribute, and a name with several OUs gives one line per OU in the order
            // they occur.
            foreach (Org.BouncyCastle.Asn1.X509.GeneralName name in Org.BouncyCastle.Asn1.X509.GeneralNames.GetInstance(Org.BouncyCastle.Asn1.Asn1Object.FromByteArray(asndata.RawData)).GetNames())
            {
                if (name.TagNo == Org.BouncyCastle.Asn1.X509.GeneralName.DirectoryName)
                {
                    foreach (object ou in Org.BouncyCastle.Asn1.X509.X509Name.GetInstance(name.Name).GetValueList(Org.BouncyCastle.Asn1.X509.X509Name.OU))
                        lines.Add("OU=" + ou);
                }
            }
            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Asks the notary server named in a freshly read configuration for records matching the
        /// license. It returns true only when a reply deserialises, success is true and at least
        /// one record comes back. Every other outcome, exceptions included, returns false.
        /// </summary>
        public static bool FindLicense (string license)
        {
            try
            {
                // These ServicePointManager settings are process-wide, so later HTTP calls in the
                // process are also limited to TLS 1.2 and use Expect: 100-continue.
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                var client = new RestSharp.RestClient(new Configure(sIniPath)._NotaryServer);
                if (client == null)
                {
                    IO.Log("client = null");
                    return false;
                }
                var request = new RestSharp.RestRequest(RestSharp.Method.GET);
                if (request == null)
                {
                    IO.Log("request = null");
                    return false;
                }
                request.AddParameter("resource_id", "3ead5fae-3513-46f8-a458-959ea3e035ae");
                // Re-encodes the license by taking its bytes in the system ANSI code page and
                // reading them back as UTF-8. ASCII digits come through unchanged.
                var ascii = System.Text.Encoding.Default.GetBytes(license);
                license = System.Text.Encoding.UTF8.GetString(ascii);
                request.AddParameter("q", license);
                IO.Log("Start execute request");
                NotorionResponse notorionResponse = null;
                int n = 0;
                // Up to three requests, each after a two-second sleep on the calling thread, until
                // the content deserialises to a non-null object. Empty content deserialises to
                // null and leads to another try. A null response object ends with false at once.
                while (notorionResponse == null && n < 3)
                {
                    System.Threading.Thread.Sleep(2000);
                    var response = client.Execute(request);
                    if (response == null)
                    {
                        IO.Log("response=null");
                        return false;
                    }
                    IO.Log("Try Check response " + (++n)); ;
                    notorionResponse = Json.JsonConvert.DeserializeObject<NotorionResponse>(response.Content);
                    IO.Log("Response : " + response.Content);
                }
                if (notorionResponse == null)
                {
                    IO.Log("notorionResponse = null");
                    return false;
                }
                IO.Log("response received");
                if (notorionResponse.success == true && notorionResponse.result.records.Count() > 0)
                    return true;
                IO.Log("Find License response isn't success");
                return false;
            }
            catch (Exception exp)
            {
                IO.Log("Find License failed with error: " + exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Core of the Direct route, and it expects LoadSettings to have run. It gets a PIN, from
        /// the dialog when none is stored or bByDemand is set, and asks again when the stored PIN's
        /// date has passed. It may stamp the notary image first. It then either opens DocForm for
        /// interactive placement or signs the file in place. Every exception becomes false.
        /// </summary>
        public static bool SignDirect(string sFilePath, ref string sErr, int nOffset = 1)
        {
            try
            {
                if (sPIN == "" || bByDemand)
                {
                    // PinForm receives the certificate list and returns the PIN, certificate name,
                    // serial and notary flag. A missing serial is looked up from the card with the
                    // new PIN.
                    PinForm f = new PinForm(sCertList);
                    if (bHeb)
                        f.RightToLeft = RightToLeft.Yes;
                    else
                        f.RightToLeft = RightToLeft.No;
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        sPIN = f.Pass;
                        sSignName = f.Cert;
                        sSerialNumber = f.SN;
                        bNotary = f.Notary;
                        if (sSerialNumber.Length == 0)
                            sSerialNumber = GetSerialNumber(sPIN);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (sPIN.Length > 0)
                {
                    // sDate is ddMMyy. A whole-day difference from today below zero means the date
                    // has passed: yesterday gives -1 and asks again, while today gives 0 and
                    // continues. Empty or "000000" means no expiry.
                    if (!string.IsNullOrEmpty(sDate) && sDate != "000000")
                    {
                        if (Convert.ToInt32((DateTime.ParseExact(sDate, "ddMMyy", System.Globalization.CultureInfo.InvariantCulture) - DateTime.Now.Date).TotalDays) < 0)
                        {
                            // Clears the stored PIN and its save flag on config before asking, so
                            // the expired PIN is dropped.
                            config._PIN = "";
                            config._SavePass = 0;
                            PinForm f = new PinForm(sSignName);
                            if (bHeb)
                                f.RightToLeft = RightToLeft.Yes;
                            else
                                f.RightToLeft = RightToLeft.No;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                sPIN = f.Pass;
                                sSignName = f.Cert;
                                bNotary = f.Notary;
                                int nDays = f.Days;
                                if (sSerialNumber.Length == 0)
                                    sSerialNumber = GetSerialNumber(sPIN);
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }

                // A PIN is required unless the card is configured as having an empty PIN.
                if (nEmptyPin == 0 && sPIN.Length == 0)
                {
                    IO.Log("Missing Pin Code");
                    return false;
                }

                IO.Log("Begin signing");
                // The notary image is stamped as a separate pass only in notary mode, with the
                // image enabled and placement not dynamic. The digital signature that follows then
                // signs the stamped file. In dynamic mode DocForm receives the notary-image flag
                // instead.
                if (bNotary)
                    if (config._NotaryImg == 1)
                    {
                        if (config._DynamicSign == 0)
                        {
                            IO.Log("Start Signing");

                            // SignImageOnly loads the settings again: the card and PIN chosen above stay for the signature.
                            string sGivenPin = sPIN, sGivenName = sSignName, sGivenSN = sSerialNumber;
                            // The dynamic-sign argument is always false inside this branch, so the
                            // configured notary position is used.
                            SignImageOnly(sFilePath, 1, config._DynamicSign == 1, config._INotaryPage, config._NotaryImg == 1);
                            sPIN = sGivenPin;
                            sSignName = sGivenName;
                            sSerialNumber = sGivenSN;
                            // SignImageOnly's reload resets bNotary from _Notary, so it is set
                            // back to true for the signing step.
                            bNotary = true;

                            IO.Log("Finish Signing");
                        }
                    }

                if (config._DynamicSign == 1)
                {
                    // DocForm gets the configured page list with "0" replaced by "1". A Yes result
                    // from the dialog counts as success, and its error text is handed back.
                    string sPages = "1";
                    try
                    {
                        sPages = config._Page;
                    }
                    catch (Exception exp)
                    {
                        sPages = "1";
                    }
                    if (sPages == "0")
                        sPages = "1";
                    DocForm f = new DocForm(sFilePath, sSignName, sPIN, sPages, bNotary, config._NotaryImg == 1);
                    DialogResult d = f.ShowDialog();
                    sErr = f.sErr;
                    return d == DialogResult.Yes;
                }
                else
                {
                    IO.Log("Start Signing");

                    // Input and output are the same path, so the file is signed in place.
                    var res = DigitallySignPDFFile(sFilePath, sFilePath, ref sErr, nOffset);

                    IO.Log("Finish Signing");
                    return res;
                }

            }
            catch (Exception exp)
            {
                IO.Log(String.Format("Signing failed with error : " + exp.Message));
                return false;
            }
        }

        /// <summary>
        /// Builds a modal dialog with a label, a text box that is masked with '*' when bPass is
        /// set, and an OK button that is also the Enter key. The text box content is written back
        /// to value whatever the dialog result, so the caller's variable is always replaced.
        /// </summary>
        private static DialogResult InputBox(string title, string promptText, ref string value, bool bPass = false)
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
            if (bPass)
                textBox.PasswordChar = '*';

            buttonOk.Text = "OK";
            buttonOk.DialogResult = DialogResult.OK;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(309, 85, 75, 23);

            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 130);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk});
            // label.Right is 9 + 372 = 381, so the width becomes 391. The 300 minimum only applies
            // to a narrower label.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.ControlBox = false;

            //Focus the text box
            textBox.Focus();
            textBox.Select();
            textBox.Focus();
            // Focus calls made before the form is shown have no visible effect. ActiveControl is
            // what gives the text box focus once the dialog opens.
            form.ActiveControl = textBox;


            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }
        //For SmartSign service
        public static bool Sign(string DocIn, string host, uint port, string channel)
        {
            try
            {

                // The DLL is loaded on each call and released on every path below.
                IntPtr pDll = LoadLibrary(Path.Combine(Application.StartupPath, SmartSignClientDLL));
                if (pDll == IntPtr.Zero)
                {
                    return false;
                }
                IntPtr pFuncCheckConnection = GetProcAddress(pDll, SmartSignProcCheckConnection);
                IntPtr pFuncSign = GetProcAddress(pDll, SmartSignProcSign);
                // Both exports are needed; if either is missing, the DLL is released and false is
                // returned.
                if (pFuncCheckConnection == IntPtr.Zero || pFuncSign == IntPtr.Zero)
                {
                    FreeLibrary(pDll);
                    return false;
                }

                dCheckConnection checkConnection = (dCheckConnection)Marshal.GetDelegateForFunctionPointer(pFuncCheckConnection, typeof(dCheckConnection));
                dSign doSign = (dSign)Marshal.GetDelegateForFunctionPointer(pFuncSign, typeof(dSign));

                // The connection is checked before signing, and a failed check releases the DLL
                // and returns false.
                if (!checkConnection(host, port))
                {
                    FreeLibrary(pDll);
                    return false;
                }

                bool bRes = false;
                // A channel of "Unknown" counts as no channel. A real channel is appended to the
                // host, so host "srv" with channel "2" becomes "srv:2".
                if (channel == "Unknown")
                    channel = "";

                try
                {
                    // The same path is passed as input and output, so the document is signed in
                    // place.
                    bRes = doSign(host + (channel == string.Empty ? "" : ":" + channel), port, DocIn, DocIn);
                }
                catch {
                    // One retry after one second. An exception from the retry goes on to the outer
                    // handler, and the finally block still releases the DLL after both attempts.
                    System.Threading.Thread.Sleep(1000);
                    bRes = doSign(host + (channel == string.Empty ? "" : ":" + channel), port, DocIn, DocIn);
                }
                finally
                {
                    FreeLibrary(pDll);
                }
                return bRes;
            }
            catch (Exception exp)
            {
                // Any exception is shown to the user in a message box and reported as false.
                MessageBox.Show(exp.Message);
                return false;
            }
        }
    }
}
