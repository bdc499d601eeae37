using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Utilities.Encoders;
using Org.BouncyCastle.X509;
using PdfSharp.Pdf;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The two SoftHSM cards of these tests (label, serial number) in slot order, made in a temp
    /// folder before the module loads.
    /// </summary>
    public class CardFixture
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "security-direct-tests");
        public readonly List<string[]> Cards = new List<string[]>();

        public CardFixture()
        {
            string sLabel = null;
            foreach (string sLine in DirectSignTests.Run("bash '" + DirectSignTests.Root + "/stubs/softhsm/make-token.sh' --notary 12345 '" + Dir + "'").Split('\n'))
            {
                Match m = Regex.Match(sLine, @"^(?:# (token label|serial num)\s*: (.*)|export (\w+)=(.*))$");
                if (m.Groups[1].Value == "token label")
                    sLabel = m.Groups[2].Value.Trim();
                else if (m.Groups[1].Value == "serial num")
                    Cards.Add(new[] { sLabel, m.Groups[2].Value.Trim() });
                else if (m.Success)
                    Environment.SetEnvironmentVariable(m.Groups[3].Value, m.Groups[4].Value);
            }
        }
    }

    public class DirectSignTests : IClassFixture<CardFixture>
    {
        internal static readonly string Folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        internal static readonly string Root = Path.GetFullPath(Path.Combine(Folder, "..", ".."));
        static readonly string Ini = Path.Combine(Folder, "TORDALORPrinter.ini");
        readonly CardFixture card;
        readonly string sLabel, sSerial;

        /// <summary>
        /// Signs with the first card: a lost serial number falls back to the last card
        /// (GetSerialNumber), so it shows.
        /// </summary>
        public DirectSignTests(CardFixture fixture)
        {
            card = fixture;
            sLabel = card.Cards[0][0];
            sSerial = card.Cards[0][1];
        }

        [Fact]
        public void PinFromPinFormSignsWithTheCard()
        {
            string sFile = MakePdf("direct.pdf");
            WritePinFormSettings();
            Assert.True(SignWithPinForm(sFile, "1234"));
            AssertSignedByCard(sFile);
        }

        [Fact]
        public void WrongPinFailsAndLeavesTheFileUnsigned()
        {
            string sFile = MakePdf("wrongpin.pdf");
            byte[] before = File.ReadAllBytes(sFile);
            WritePinFormSettings();
            Assert.False(SignWithPinForm(sFile, "9999"));
            Assert.Equal(before, File.ReadAllBytes(sFile));
        }

        [Theory]
        [InlineData("abc")]
        [InlineData("99999999999")]
        public void PinFormStaysOpenOnADayCountThatIsNoNumber(string sDays)
        {
            WritePinFormSettings();
            using (PelsaDex.PinForm f = new PelsaDex.PinForm())
            using (Timer t = new Timer { Interval = 300 })
            {
                // The message about the day count is closed, as the user does.
                t.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x != f && x.Visible).ToList().ForEach(x => x.Close());
                t.Start();
                f.Show();
                ((CheckBox)SettingsTests.Find(f, "chkSave")).Checked = true;
                SettingsTests.Find(f, "txtPin").Text = "1234";
                SettingsTests.Find(f, "txtDays").Text = sDays;
                ((Button)SettingsTests.Find(f, "btnOK")).PerformClick();
                Assert.Equal(DialogResult.None, f.DialogResult);
            }
        }

        [Fact]
        public void PinSavedByTheSettingsProgramIsUsedBySigner()
        {
            // The settings program saves beside itself; in the product that is the signer's folder too.
            string sStartupIni = Path.Combine(Application.StartupPath, "TORDALORPrinter.ini");
            File.WriteAllText(sStartupIni, "[Common]\r\nLanguage=0\r\n[Sign]\r\nSignType=2\r\nBy Demand=0\r\n");
            using (Form f = (Form)Activator.CreateInstance(typeof(ConfigSPSPrinter.ConfigForm)))
            {
                f.Show();
                // As the new-card dialog hands it over: the PIN behind a six-character "no expiry" prefix.
                ((List<SignCertificate>)f.GetType().GetField("CertList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f))
                    .Add(new SignCertificate("Card", sLabel, "0000001234", sSerial));
                ComboBox cmb = (ComboBox)SettingsTests.Find(f, "cmbCertName");
                cmb.SelectedIndex = cmb.Items.Add("Card");
                f.GetType().GetMethod("btnApply_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            }
            File.Copy(sStartupIni, Ini, true);
            string sFile = MakePdf("savedpin.pdf");
            // Asked for the PIN again, the test cancels: the saved one was not read.
            Assert.True(SignWithPinForm(sFile, null));
            AssertSignedByCard(sFile);
        }

        // A saved PIN and certificate name without a serial number: the serial is looked up on the
        // token that holds that certificate, here the second.
        [Fact]
        public void SerialNumberIsLookedUpOnTheTokenHoldingTheCertificate()
        {
            string[] second = card.Cards[1];
            string sName = new X509Certificate2(Path.Combine(card.Dir, "work", second[0] + ".der")).GetNameInfo(X509NameType.DnsName, false);
            File.WriteAllText(Ini, "[Sign]\r\nSignType=2\r\nPIN=" + CryptUtility.Encrypt("0000001234", "<crypt-key>") + "\r\nCertificate=" + sName + "\r\n");
            typeof(SignUtility).GetMethod("LoadSettings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.Equal(second[1], new Configure(Ini)._SerialNumber);
        }

        [Fact]
        public void ExternalSignatureSignsWithTheKeyOfTheChosenCertificate()
        {
            // A second key and certificate under CKA_ID 02 on the card the other tests do not sign with.
            string[] other = card.Cards[1];
            Run("cd '" + card.Dir + "/work' && openssl req -x509 -newkey rsa:2048 -nodes -keyout k2.pem -subj /CN=Second -days 30 -outform DER -out c2.der 2>/dev/null"
                + " && softhsm2-util --import k2.pem --token '" + other[0] + "' --label k2 --id 02 --pin 1234"
                + " && pkcs11-tool --module \"$PKCS11_MODULE\" --token-label '" + other[0] + "' --login --pin 1234 --write-object c2.der --type cert --id 02");
            ExternalSignature ex = new ExternalSignature(@"c:\Windows\System32\asepkcs.dll", "1234", other[1]);
            var certs = ex.GetCertificatesFromSmartCard();
            Assert.Equal(2, certs.Count);
            byte[] data = Encoding.ASCII.GetBytes("signed data");
            foreach (var cert in certs)
            {
                ex.PKCS11SignatureCertificate = cert;
                byte[] sig = ex.ApplySignature(data, new Oid("2.16.840.1.101.3.4.2.1"));
                Assert.True(cert.GetRSAPublicKey().VerifyData(data, sig, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1), cert.Subject);
            }
        }

        /// <summary>SignType Direct, the PIN asked for by PinForm, which lists the card.</summary>
        void WritePinFormSettings()
        {
            File.WriteAllText(Ini, "[Common]\r\nLanguage=0\r\n[Sign]\r\nSignType=2\r\nBy Demand=1\r\nCertificates List=Card," + sLabel + "," + sSerial + "\r\n");
        }

        /// <summary>Signs through SignUtility.Sign; a PinForm that opens gets the PIN, or Cancel when sPin is null.</summary>
        internal static bool SignWithPinForm(string sFile, string sPin)
        {
            using (Timer t = new Timer { Interval = 300 })
            {
                t.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x is PelsaDex.PinForm);
                    if (f == null)
                        return;
                    if (sPin != null)
                    {
                        ((ComboBox)SettingsTests.Find(f, "cmbCertificate")).SelectedIndex = 0;
                        SettingsTests.Find(f, "txtPin").Text = sPin;
                    }
                    ((Button)SettingsTests.Find(f, sPin != null ? "btnOK" : "btnCancel")).PerformClick();
                };
                t.Start();
                string sErr = "";
                return SignUtility.Sign(sFile, ref sErr, 1);
            }
        }

        internal static string MakePdf(string sName)
        {
            string sFile = Path.Combine(Folder, sName);
            using (PdfDocument doc = new PdfDocument())
            {
                doc.AddPage();
                doc.Save(sFile);
            }
            return sFile;
        }

        void AssertSignedByCard(string sFile)
        {
            AssertSignedBy(sFile, Path.Combine(card.Dir, "work", sLabel + ".der"));
        }

        /// <summary>The last signature's CMS verifies with the certificate (DER file) over the byte ranges, which cover the whole file.</summary>
        internal static void AssertSignedBy(string sFile, string sDerFile)
        {
            byte[] pdf = File.ReadAllBytes(sFile);
            string sText = Encoding.GetEncoding(28591).GetString(pdf);
            Match m = Regex.Matches(sText, @"/ByteRange\s*\[\s*(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s*\]").Cast<Match>().Last();
            int[] r = m.Groups.Cast<Group>().Skip(1).Select(g => int.Parse(g.Value)).ToArray();
            Assert.Equal(new[] { 0, pdf.Length }, new[] { r[0], r[2] + r[3] });
            byte[] signedBytes = pdf.Take(r[1]).Concat(pdf.Skip(r[2])).ToArray();
            CmsSignedData cms = new CmsSignedData(new CmsProcessableByteArray(signedBytes), Hex.Decode(sText.Substring(r[1] + 1, r[2] - r[1] - 2)));
            SignerInformation signer = cms.GetSignerInfos().GetSigners().Cast<SignerInformation>().Single();
            byte[] der = File.ReadAllBytes(sDerFile);
            Assert.True(signer.Verify(new X509CertificateParser().ReadCertificate(der)));
            // BouncyCastle also takes a DigestInfo without its NULL parameters, which pdfsig rejects.
            Assert.True(new X509Certificate2(der).GetRSAPublicKey().VerifyData(signer.GetEncodedSignedAttributes(), signer.GetSignature(), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        /// <summary>Runs a bash command (given on its input) and returns what it printed.</summary>
        internal static string Run(string sCommand)
        {
            ProcessStartInfo psi = new ProcessStartInfo("bash") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(sCommand);
                p.StandardInput.Close();
                string sOut = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, sCommand + "\n" + sOut);
                return sOut;
            }
        }
    }
}
