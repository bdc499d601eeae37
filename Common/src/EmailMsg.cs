/*
 * Plain data carrier for one email request; XmlSerializer writes its public fields into the
 * request file that the SendEmail.exe helper is started to handle.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Common
{
    public class EmailMsg
    {
        public string EmailType;
        public string Subject;
        public string FilePath;
        public bool IsBodyText;
        public string Body;
        public string HTML;
        public string Attach;
        public bool IsSignature;
        public string LicenseEmail;
        public string Name;
        public string Company;
        public bool IsSMTP;
        public string ProdName;
        public bool IsModal;
    }
}
