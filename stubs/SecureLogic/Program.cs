// Stand-in for SecureLogic.exe, the SecureLogic signing client and its server, run by
// Common.SignUtility.SignSecureLogic with 17 arguments: file, user id, password, left, top, width,
// height, relative, last page, reason, location, contact, image path, image only, timeout,
// primary address, secondary address. It signs the file in place through the SignLib stand-in with
// the user's certificate and key: the PKCS#12 securelogic-users/<user id>.p12 beside this program,
// opened with the password. Success: exit code 0 and nothing on stdout; a refusal: exit code 1 and
// the reason on stdout.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SignLib.Pdf;

namespace SecureLogic
{
    static class Program
    {
        static readonly string Users = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "securelogic-users");

        static int Main(string[] args)
        {
            if (args.Length != 17)
            {
                Console.WriteLine("SecureLogic: expected 17 arguments, got " + args.Length);
                return 1;
            }
            if (!File.Exists(args[0]))
            {
                Console.WriteLine("SecureLogic: file not found: " + args[0]);
                return 1;
            }
            if (args[1].Trim().Length == 0)
            {
                Console.WriteLine("SecureLogic: empty user id");
                return 1;
            }
            string p12 = Path.Combine(Users, args[1] + ".p12");
            if (!File.Exists(p12))
            {
                Console.WriteLine("SecureLogic: unknown user id " + args[1]);
                return 1;
            }
            X509Certificate2 cert;
            try
            {
                cert = new X509Certificate2(p12, args[2]);
            }
            catch (CryptographicException)
            {
                Console.WriteLine("SecureLogic: wrong password for user " + args[1]);
                return 1;
            }
            // The timeout and the two server addresses (the last three arguments) are the remote
            // service's; this local stand-in does not use them.
            PdfSignature signature = new PdfSignature("");
            signature.LoadPdfDocument(args[0]);
            signature.DigitalSignatureCertificate = cert;
            signature.SigningReason = args[9];
            signature.SigningLocation = args[10];
            signature.SignaturePage = args[8] == "1" ? signature.DocumentProperties.NumberOfPages : 1;
            Point page = signature.DocumentProperties.DocumentPageSize(signature.SignaturePage);
            double left = int.Parse(args[3]), top = int.Parse(args[4]), width = int.Parse(args[5]), height = int.Parse(args[6]);
            if (args[7] == "1")
            {
                // Position and size relative to an A4 page (595 x 842 points).
                left *= page.X / 595.0;
                width *= page.X / 595.0;
                top *= page.Y / 842.0;
                height *= page.Y / 842.0;
            }
            signature.VisibleSignature = width > 0 && height > 0;
            // The top is measured from the page's top; the box's Y is its lower edge from the page's bottom.
            signature.SignatureAdvancedPosition = new Rectangle((int)Math.Round(left), (int)Math.Round(page.Y - top - height), (int)Math.Round(width), (int)Math.Round(height));
            if (args[12].Length > 0)
            {
                signature.SignatureImage = File.ReadAllBytes(args[12]);
            }
            if (args[13] != "1")
            {
                signature.SignatureText = string.Join("\n", new[] { args[9], args[10], args[11] }.Where(s => s.Length > 0));
            }
            File.WriteAllBytes(args[0], signature.ApplyDigitalSignature());
            return 0;
        }
    }
}
