/*
 * Maps named program settings onto keys of one INI file, so that reading or setting a property
 * reads or writes one key. Nothing is cached here: each getter calls INIUtility.INIRead with the
 * file path, a section, a key and a literal fallback string, and each setter calls
 * INIUtility.INIWrite at once, so a change is visible to the next read with no separate save step.
 * Keys are grouped under the Sign, Email, Common and URL sections. Integer properties parse the
 * stored text with Convert.ToInt32 and write it back with ToString, so flags, sizes and
 * coordinates live in the file as decimal strings.
 */
using System;

namespace Common
{
    /// <summary>
    /// Holds only the file path and a name used to build default paths. Every other setting lives
    /// in the INI file, so two instances built with the same path read and write the same keys.
    /// </summary>
    public class Configure
    {
        /// <summary>
        /// The path handed to INIUtility on every get and set. Assigning a new value after
        /// construction sends all later reads and writes to that other file.
        /// </summary>
        public string _INIPath { get; set; }
        /// <summary>
        /// Used only inside default path strings. For example, the default of _SignedPath is C:\,
        /// then this value, then \Archive. Changing it moves the defaults for the image, archive
        /// and error paths, but not values already written to the file.
        /// </summary>
        string sVenName = "RalnoDex";
        /// <summary>
        /// Stores the path without opening the file. Nothing is read until a property is accessed.
        /// </summary>
        public Configure(string iniPath)
        {
            _INIPath = iniPath;
        }

        /// <summary>
        /// Read as text and then parsed, so a stored "2" gives 2. An empty or non-numeric value
        /// makes Convert.ToInt32 throw FormatException, and a number beyond Int32 range throws
        /// OverflowException. This holds for every int property in this class.
        /// </summary>
        public int _SignType
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SignType", "2")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SignType", value.ToString()); }
        }

        /// <summary>
        /// Kept as an int, unlike _SLPort, which is returned as a string. A value such as
        /// "99999999999" throws OverflowException on read instead of being truncated.
        /// </summary>
        public int _SSPort
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SmartSign Port", "12345")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SmartSign Port", value.ToString()); }
        }
        /// <summary>
        /// Returned exactly as read. No host name or address validation happens here.
        /// </summary>
        public string _SSServer
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SmartSign Server", "localhost"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SmartSign Server", value); }
        }
        public string _SSCard
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "CardName", "Unknown"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "CardName", value); }
        }
        /// <summary>
        /// _SerialNumber and _LastSerialNumber are separate keys. Setting one does not copy or move
        /// the value into the other; callers must do that themselves.
        /// </summary>
        public string _SerialNumber
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SerialNumber", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SerialNumber", value); }
        }
        public string _LastSerialNumber
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "LastSerialNumber", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "LastSerialNumber", value); }
        }
        /// <summary>
        /// The whole list is one string under one key. Any separator or structure inside it is
        /// built and split by callers, not here.
        /// </summary>
        public string _CertList
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "Certificates List", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Certificates List", value); }
        }
        public string _SignName
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SignName", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SignName", value); }
        }
        public string _Certificate
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "Certificate", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Certificate", value); }
        }
        /// <summary>
        /// Stored under the key "SN From Certificate", which differs from the property name.
        /// Anything that edits the INI file directly must use that key text.
        /// </summary>
        public int _SNCert
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SN From Certificate", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SN From Certificate", value.ToString()); }
        }
        /// <summary>
        /// Defaults to 1, unlike most other Sign flags, which default to 0.
        /// </summary>
        public int _ByDemand
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "By Demand", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "By Demand", value.ToString()); }
        }
        /// <summary>
        /// _Notary, _NotaryCur and _NotaryImg are three independent integer keys. Setting one
        /// leaves the other two as they are in the file.
        /// </summary>
        public int _Notary
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Notary", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Notary", value.ToString()); }
        }
        public int _NotaryCur
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "NotaryCur", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "NotaryCur", value.ToString()); }
        }
        public int _NotaryImg
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "NotaryImg", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "NotaryImg", value.ToString()); }
        }
        /// <summary>
        /// The default points to a public data-store search endpoint. Any value set here replaces
        /// it for all later reads from the same file.
        /// </summary>
        public string _NotaryServer
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "NotaryServer", "https://data.gov.il/api/3/action/datastore_search"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "NotaryServer", value); }
        }
        /// <summary>
        /// Free text under one key. Its inner format is left to the code that uses it.
        /// </summary>
        public string _NotaryProps
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "NotaryProps", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "NotaryProps", value); }
        }

        public int _EmptyPIN
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "EmptyPIN", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "EmptyPIN", value.ToString()); }
        }
        public string _PIN
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "PIN", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "PIN", value); }
        }
        public int _SavePass
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SavePass", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SavePass", value.ToString()); }
        }
        /// <summary>
        /// Kept as text, with a six-character default of zeros. No date parsing happens here, so a
        /// malformed value is returned as-is and only fails wherever a caller interprets it.
        /// </summary>
        public string _PassExpDate
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "PassExpDate", "000000"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "PassExpDate", value); }
        }
        /// <summary>
        /// Stored under the key "Signature Visible". The default of 1 means a missing key reads as
        /// visible when INIRead falls back to the literal.
        /// </summary>
        public int _Visible
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Signature Visible", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Signature Visible", value.ToString()); }
        }
        /// <summary>
        /// _Left and _Top default to 0. Together with _Width and _Height, which default to 50, they
        /// describe a 50 by 50 box at the origin until values are written.
        /// </summary>
        public int _Left
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Left", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Left", value.ToString()); }
        }
        public int _Top
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Top", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Top", value.ToString()); }
        }

        public int _Width
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Width", "50")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Width", value.ToString()); }
        }
        public int _Height
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Height", "50")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Height", value.ToString()); }
        }
        /// <summary>
        /// _RTL and _Relative are plain integer flags. Configure does not apply them to the
        /// coordinates; it only stores them.
        /// </summary>
        public int _RTL
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "RTL", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "RTL", value.ToString()); }
        }
        public int _Relative
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Relative", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Relative", value.ToString()); }
        }
        /// <summary>
        /// A string rather than an int, so it is never parsed here and any text stored under Page
        /// reads back without a conversion error.
        /// </summary>
        public string _Page
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "Page", "1"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Page", value); }
        }
        /// <summary>
        /// Reason, Location, Information and By are four independent free-text keys with empty
        /// defaults. Each is written verbatim by its setter.
        /// </summary>
        public string _Reason
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "Reason", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Reason", value); }
        }
        public string _Location
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "Location", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Location", value); }
        }
        public string _Information
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "Information", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Information", value); }
        }
        public string _By
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "By", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "By", value); }
        }
        /// <summary>
        /// Defaults to 1. Stored as an integer flag like the other int keys.
        /// </summary>
        public int _Labels
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Labels", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Labels", value.ToString()); }
        }
        /// <summary>
        /// Despite the name, this holds an integer, not a date. Values such as 0 or 1 round-trip
        /// through ToString and Convert.ToInt32.
        /// </summary>
        public int _Date
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Date", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "Date", value.ToString()); }
        }
        public string _ManualUploadPath
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "ManualUploadPath", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "ManualUploadPath", value); }
        }
        /// <summary>
        /// The same default path is used by _INotaryImagePath and _IOImagePath. All three point at
        /// one file until one of them is set, after which they diverge.
        /// </summary>
        public string _ImagePath
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "ImagePath", @"C:\" + sVenName + @"\personalid.jpg"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "ImagePath", value); }
        }
        /// <summary>
        /// Defaults to -1. Negative values round-trip, because ToString writes "-1" and
        /// Convert.ToInt32 parses it back to -1.
        /// </summary>
        public int _ImageView
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "ImageView", "-1")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "ImageView", value.ToString()); }
        }

        /// <summary>
        /// The primary and secondary hosts are separate keys. Configure stores both but does not
        /// choose between them or fall back from one to the other.
        /// </summary>
        public string _SLPrimaryURL
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Primary URL", "primary.signserver.example"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Primary URL", value); }
        }
        public string _SLSecondaryURL
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Secondary URL", "secondary.signserver.example"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Secondary URL", value); }
        }
        /// <summary>
        /// A string, so "443" or any other text is returned unparsed. This contrasts with _SSPort,
        /// which must hold a valid integer.
        /// </summary>
        public string _SLPort
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Port", "443"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Port", value); }
        }
        public string _SLUserID
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SecureLogic User ID", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic User ID", value); }
        }
        public string _SLPassword
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Password", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Password", value); }
        }
        /// <summary>
        /// The SL box has its own Left, Top, Width and Height keys, also defaulting to 0, 0, 50 and
        /// 50. Writing these leaves _Left, _Top, _Width and _Height untouched, and the reverse is
        /// also true.
        /// </summary>
        public int _SLLeft
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Left", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Left", value.ToString()); }
        }
        public int _SLTop
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Top", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Top", value.ToString()); }
        }

        public int _SLWidth
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Width", "50")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Width", value.ToString()); }
        }
        public int _SLHeight
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Height", "50")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Height", value.ToString()); }
        }
        public int _SLRelative
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Relative", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Relative", value.ToString()); }
        }
        /// <summary>
        /// An integer flag with default 0. It is independent of _Page, which is a string key.
        /// </summary>
        public int _SLLastPage
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SecureLogic LastPage", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic LastPage", value.ToString()); }
        }
        /// <summary>
        /// SL Reason, Location and Contact Information mirror the plain Reason and Location keys
        /// but are stored separately, so the two sets can hold different text.
        /// </summary>
        public string _SLReason
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Reason", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Reason", value); }
        }
        public string _SLLocation
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Location", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Location", value); }
        }
        public string _SLContact
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Contact Information", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Contact Information", value); }
        }
        /// <summary>
        /// Defaults to 1, unlike most SL flags, which default to 0.
        /// </summary>
        public int _SLImageOnly
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SecureLogic ImageOnly", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic ImageOnly", value.ToString()); }
        }
        public string _SLImagePath
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "SecureLogic ImagePath", ""); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic ImagePath", value); }
        }
        /// <summary>
        /// Defaults to 30000 and is parsed as Int32, so the largest storable value is 2147483647.
        /// Anything larger throws on read.
        /// </summary>
        public int _SLTimeout
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SecureLogic Timeout", "30000")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "SecureLogic Timeout", value.ToString()); }
        }

        /// <summary>
        /// The INotary box defaults to Left 460 and Top 640, with a width and height of 50. These
        /// are the only non-zero position defaults in the class.
        /// </summary>
        public int _INotaryLeft
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "INotaryLeft", "460")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "INotaryLeft", value.ToString()); }
        }
        public int _INotaryTop
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "INotaryTop", "640")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "INotaryTop", value.ToString()); }
        }

        public int _INotaryWidth
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "INotaryWidth", "50")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "INotaryWidth", value.ToString()); }
        }
        public int _INotaryHeight
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "INotaryHeight", "50")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "INotaryHeight", value.ToString()); }
        }
        /// <summary>
        /// Like _Page, this is a string key, so it is returned without parsing.
        /// </summary>
        public string _INotaryPage
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "INotaryPage", "1"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "INotaryPage", value); }
        }
        public string _INotaryImagePath
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "INotaryImagePath", @"C:\" + sVenName + @"\personalid.jpg"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "INotaryImagePath", value); }
        }
        /// <summary>
        /// The IO box has its own four keys, with defaults 0, 0, 50 and 50, stored independently of
        /// the plain, SL and INotary boxes.
        /// </summary>
        public int _IOLeft
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "IOLeft", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "IOLeft", value.ToString()); }
        }
        public int _IOTop
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "IOTop", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "IOTop", value.ToString()); }
        }

        public int _IOWidth
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "IOWidth", "50")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "IOWidth", value.ToString()); }
        }
        public int _IOHeight
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "IOHeight", "50")); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "IOHeight", value.ToString()); }
        }
        public string _IOPage
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "IOPage", "1"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "IOPage", value); }
        }
        public string _IOImagePath
        {
            get { return INIUtility.INIRead(_INIPath, "Sign", "IOImagePath", @"C:\" + sVenName + @"\personalid.jpg"); }
            set { INIUtility.INIWrite(_INIPath, "Sign", "IOImagePath", value); }
        }

        /// <summary>
        /// From here the keys live in the Email section. This property reads the key Email in the
        /// section Email.
        /// </summary>
        public int _Email
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Email", "Email", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Email", "Email", value.ToString()); }
        }
        public string _LicenseEmail
        {
            get { return INIUtility.INIRead(_INIPath, "Email", "LicenseEmail", "support@vendor.example"); }
            set { INIUtility.INIWrite(_INIPath, "Email", "LicenseEmail", value); }
        }
        /// <summary>
        /// The default is a fixed non-English subject line. Any value written replaces it for later
        /// reads.
        /// </summary>
        public string _Subject
        {
            get { return INIUtility.INIRead(_INIPath, "Email", "Subject", "מצורף מסמך ממוחשב חתום דיגיטלית"); }
            set { INIUtility.INIWrite(_INIPath, "Email", "Subject", value); }
        }
        /// <summary>
        /// _BodyType, _Body and _HtmlPath are separate keys. Configure keeps all three and does not
        /// decide which one is used.
        /// </summary>
        public int _BodyType
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Email", "BodyType", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Email", "BodyType", value.ToString()); }
        }
        public string _Body
        {
            get { return INIUtility.INIRead(_INIPath, "Email", "Body", ""); }
            set { INIUtility.INIWrite(_INIPath, "Email", "Body", value); }
        }
        public string _HtmlPath
        {
            get { return INIUtility.INIRead(_INIPath, "Email", "HtmlPath", ""); }
            set { INIUtility.INIWrite(_INIPath, "Email", "HtmlPath", value); }
        }
        public string _Attachment
        {
            get { return INIUtility.INIRead(_INIPath, "Email", "Attachment", ""); }
            set { INIUtility.INIWrite(_INIPath, "Email", "Attachment", value); }
        }
        public int _Signature
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Email", "Signature", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Email", "Signature", value.ToString()); }
        }

        /// <summary>
        /// Stored in the Email section, not in Common. Moving it to another section would make
        /// existing files read the fallback instead of their saved value.
        /// </summary>
        public int _IsModal
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Email", "IsModal", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Email", "IsModal", value.ToString()); }
        }
        /// <summary>
        /// From here the keys live in the Common section and default to 1.
        /// </summary>
        public int _SaveSigned
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "SaveSigned", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "SaveSigned", value.ToString()); }
        }
        public int _RightClickSave
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "RightClickSave", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "RightClickSave", value.ToString()); }
        }
        public int _Language
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Language", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "Language", value.ToString()); }
        }
        /// <summary>
        /// The archive and error folders both default to paths under C:\ built from sVenName.
        /// Configure does not create or check these folders.
        /// </summary>
        public string _SignedPath
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "SignedPath", @"C:\" + sVenName + @"\Archive"); }
            set { INIUtility.INIWrite(_INIPath, "Common", "SignedPath", value); }
        }
        public int _Subfolder
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Subfolder", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "Subfolder", value.ToString()); }
        }
        public int _SaveFailed
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "SaveFailed", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "SaveFailed", value.ToString()); }
        }
        public string _FailedPath
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "FailedPath", @"C:\" + sVenName + @"\Error"); }
            set { INIUtility.INIWrite(_INIPath, "Common", "FailedPath", value); }
        }
        /// <summary>
        /// Two independent integer flags with default 0. Each is read and written on its own.
        /// </summary>
        public int _Warning30days
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Warning30days", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "Warning30days", value.ToString()); }
        }
        public int _Warning14days
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Warning14days", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "Warning14days", value.ToString()); }
        }
        /// <summary>
        /// Stored under the key "Advance", not "Advanced". Existing files must keep that key text,
        /// or this property reads its fallback.
        /// </summary>
        public int _Advanced
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Advance", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "Advance", value.ToString()); }
        }
        /// <summary>
        /// Stored under the key "Message", which differs from the property name.
        /// </summary>
        public int _Msg
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Message", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "Message", value.ToString()); }
        }
        /// <summary>
        /// _DynamicSign and _DynamicMoreSign are separate flags, both with default 0.
        /// </summary>
        public int _DynamicSign
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "DynamicSign", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "DynamicSign", value.ToString()); }
        }
        public int _DynamicMoreSign
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "DynamicMoreSign", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "DynamicMoreSign", value.ToString()); }
        }
        /// <summary>
        /// _Print defaults to 0 and _ShowPrintDialog to 1. They are stored independently, so one
        /// can be set without the other.
        /// </summary>
        public int _Print
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Print", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "Print", value.ToString()); }
        }
        public int _ShowPrintDialog
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "ShowPrintDialog", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "ShowPrintDialog", value.ToString()); }
        }
        /// <summary>
        /// Empty by default. Configure passes any printer name through unchanged.
        /// </summary>
        public string _PrinterName
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "PrinterName", ""); }
            set { INIUtility.INIWrite(_INIPath, "Common", "PrinterName", value); }
        }

        public int _ChangeName
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "ChangeName", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "ChangeName", value.ToString()); }
        }
        /// <summary>
        /// _BaseFileName and _StartIncrementNumber are stored values only. Nothing here increments
        /// the number or builds a file name from them.
        /// </summary>
        public string _BaseFileName
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "BaseFileName", ""); }
            set { INIUtility.INIWrite(_INIPath, "Common", "BaseFileName", value); }
        }
        public int _StartIncrementNumber
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "StartIncrementNumber", "1")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "StartIncrementNumber", value.ToString()); }
        }
        /// <summary>
        /// _ExternalSoft and _ExternalSoftAfter are separate flags, each paired with its own path
        /// key. Setting one path does not affect the other.
        /// </summary>
        public int _ExternalSoft
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "ExternalSoft", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "ExternalSoft", value.ToString()); }
        }
        public string _ExternalSoftPath
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "ExternalSoftPath", ""); }
            set { INIUtility.INIWrite(_INIPath, "Common", "ExternalSoftPath", value); }
        }

        public int _ExternalSoftAfter
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "ExternalSoftAfter", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "ExternalSoftAfter", value.ToString()); }
        }
        /// <summary>
        /// An integer flag with default 0. Configure only stores it.
        /// </summary>
        public int _RunEvenError
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "RunEvenError", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "RunEvenError", value.ToString()); }
        }
        public string _ExternalSoftPathAfter
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "ExternalSoftPathAfter", ""); }
            set { INIUtility.INIWrite(_INIPath, "Common", "ExternalSoftPathAfter", value); }
        }
        /// <summary>
        /// The key SN in Common is distinct from SerialNumber in Sign. The two are read and written
        /// separately.
        /// </summary>
        public string _SN
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "SN", ""); }
            set { INIUtility.INIWrite(_INIPath, "Common", "SN", value); }
        }
        /// <summary>
        /// A string with an empty default. Any text stored is returned unchanged.
        /// </summary>
        public string _Preview
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "Preview", ""); }
            set { INIUtility.INIWrite(_INIPath, "Common", "Preview", value); }
        }
        public int _WriteToLog
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "WriteToLog", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "WriteToLog", value.ToString()); }
        }
        /// <summary>
        /// _Replace is a flag. _ReplaceFrom and _ReplaceTo hold the two strings verbatim, and no
        /// replacement is done in this class.
        /// </summary>
        public int _Replace
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Replace", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "Replace", value.ToString()); }
        }
        public string _ReplaceFrom
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "ReplaceFrom", ""); }
            set { INIUtility.INIWrite(_INIPath, "Common", "ReplaceFrom", value); }
        }
        public string _ReplaceTo
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "ReplaceTo", ""); }
            set { INIUtility.INIWrite(_INIPath, "Common", "ReplaceTo", value); }
        }
        /// <summary>
        /// Integer offsets that may be negative, such as "-10", which parses to -10. Both default
        /// to 0.
        /// </summary>
        public int _OffsetHorizontal
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "OffsetHorizontal", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "OffsetHorizontal", value.ToString()); }
        }
        public int _OffsetVertical
        {
            get { return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "OffsetVertical", "0")); }
            set { INIUtility.INIWrite(_INIPath, "Common", "OffsetVertical", value.ToString()); }
        }
        /// <summary>
        /// A free-text key. Whatever position format is stored inside it is produced and parsed by
        /// callers.
        /// </summary>
        public string _DynamicSignFormPos
        {
            get { return INIUtility.INIRead(_INIPath, "Common", "DynamicSignFormPos", ""); }
            set { INIUtility.INIWrite(_INIPath, "Common", "DynamicSignFormPos", value); }
        }
        /// <summary>
        /// This is the only property in the URL section, and it is stored under the key Path.
        /// </summary>
        public string _URL
        {
            get { return INIUtility.INIRead(_INIPath, "URL", "Path", "https://www.signportal.example/PID/action.php"); }
            set { INIUtility.INIWrite(_INIPath, "URL", "Path", value); }
        }
    }
}
