// Stand-in for SendEmail.exe, the Outlook mailer program: reads the EmailMsg XML written by
// Common.EmailUtility (the file named by the argument, else newemail.xml beside this program) and
// writes the message as an .eml file (MIME) into the folder outbox beside this program.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace SendEmail
{
    // The fields of Common.EmailMsg that the mailer reads, under the same XML names.
    [XmlRoot("EmailMsg")]
    public class EmailMsg
    {
        public string EmailType;
        public string Subject;
        public string FilePath;
        public bool IsBodyText;
        public string Body;
        public string HTML;
        public string Attach;
        public string LicenseEmail;
        public string Name;
        public string Company;
        public string ProdName;
    }

    static class Program
    {
        static int Main(string[] args)
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            try
            {
                string xml = args.Length > 0 ? args[0] : Path.Combine(dir, "newemail.xml");
                EmailMsg m;
                using (var r = File.OpenRead(xml))
                {
                    m = (EmailMsg)new XmlSerializer(typeof(EmailMsg)).Deserialize(r);
                }
                var sb = new StringBuilder();
                string boundary = "=_" + Guid.NewGuid().ToString("N");
                var now = DateTimeOffset.Now;
                sb.Append("From: " + Environment.UserName + "@" + Environment.MachineName + "\r\n");
                string subject, body, type = "text/plain";
                if (m.EmailType == "0")
                {
                    sb.Append("To: " + m.LicenseEmail + "\r\n");
                    subject = m.ProdName + " license request";
                    body = "Name: " + m.Name + "\r\nCompany: " + m.Company + "\r\nKey: " + m.Body + "\r\n";
                }
                else if (m.EmailType == "1")
                {
                    subject = m.Subject;
                    body = m.Body ?? "";
                    if (!m.IsBodyText)
                    {
                        body = File.ReadAllText(m.HTML);
                        type = "text/html";
                    }
                }
                else
                {
                    Console.Error.WriteLine("SendEmail: unknown EmailType '" + m.EmailType + "'");
                    return -2;
                }
                sb.Append("Subject: " + Encode(subject) + "\r\n");
                sb.Append("Date: " + now.ToString("ddd, dd MMM yyyy HH:mm:ss ", CultureInfo.InvariantCulture) + now.ToString("zzz").Replace(":", "") + "\r\n");
                sb.Append("MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
                sb.Append("--" + boundary + "\r\nContent-Type: " + type + "; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n");
                sb.Append(Base64(Encoding.UTF8.GetBytes(body)));
                if (m.EmailType == "1")
                {
                    // The signed documents, then the extra file set in the settings (Attach).
                    string files = (m.FilePath ?? "") + "," + (m.Attach ?? "");
                    foreach (string f in files.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        byte[] data = File.ReadAllBytes(f.Trim());
                        string name = Encode(Path.GetFileName(f.Trim().Replace('\\', '/')));
                        sb.Append("--" + boundary + "\r\nContent-Type: application/octet-stream; name=\"" + name + "\"\r\n");
                        sb.Append("Content-Disposition: attachment; filename=\"" + name + "\"\r\nContent-Transfer-Encoding: base64\r\n\r\n");
                        sb.Append(Base64(data));
                    }
                }
                sb.Append("--" + boundary + "--\r\n");
                string outbox = Path.Combine(dir, "outbox");
                Directory.CreateDirectory(outbox);
                string eml = Path.Combine(outbox, now.ToString("yyyyMMddHHmmssfff") + ".eml");
                File.WriteAllText(eml, sb.ToString(), new UTF8Encoding(false));
                Console.WriteLine(eml);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SendEmail: " + ex.Message);
                return -1;
            }
        }

        // RFC 2047 encoded word when the text is not plain ASCII.
        static string Encode(string s)
        {
            s = s ?? "";
            foreach (char c in s)
            {
                if (c > 126 || c < 32)
                {
                    return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(s)) + "?=";
                }
            }
            return s;
        }

        static string Base64(byte[] data)
        {
            return Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks) + "\r\n";
        }
    }
}
