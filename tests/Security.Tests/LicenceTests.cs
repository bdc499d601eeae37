using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Xunit;

namespace Security.Tests
{
    public class LicenceTests : IDisposable
    {
        static string Folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        // CheckLicense reads license.ini from Application.StartupPath, its warning flags beside Common.dll.
        static string LicenceIni = Path.Combine(Application.StartupPath, "license.ini");

        // Leaves no blocked licence behind: the next run makes its own trial.
        public void Dispose()
        {
            File.Delete(LicenceIni);
            File.Delete(Path.Combine(Folder, "license.ini"));
        }

        // CheckLicense, the licence dialog it shows closed by the test; sShown is the dialog's text, null when none.
        static bool Check(out string sShown)
        {
            string s = null;
            using (Timer t = new Timer { Interval = 300 })
            {
                t.Tick += (o, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f is frmLicense)
                        {
                            s = SettingsTests.Find(f, "lblDescription").Text;
                            f.Close();
                            break;
                        }
                    }
                };
                t.Start();
                bool b = Global.CheckLicense();
                sShown = s;
                return b;
            }
        }

        [Fact]
        public void FirstRunMakesTrialAndWarnsOnce()
        {
            File.Delete(LicenceIni);
            new Configure(Path.Combine(Folder, "TORDALORPrinter.ini"))._Warning30days = 0;
            string sShown;
            Assert.True(Check(out sShown));
            Assert.Contains("30", sShown);
            Configure c = new Configure(LicenceIni);
            LicenseUtility lu = new LicenseUtility();
            Assert.True(lu.Load(c._SN));
            Assert.Equal(DateTime.Now.Date.AddDays(30), lu.ExpiredDate);
            Assert.Equal("0", c._Preview);
            Assert.True(Check(out sShown));
            Assert.Null(sShown);
        }

        [Fact]
        public void PreviewOneBlocks()
        {
            File.WriteAllText(LicenceIni, "[Common]\r\nPreview=1\r\nSN=" + LicenseUtility.GenerateTemporary().Generate() + "\r\n");
            string sShown;
            Assert.False(Check(out sShown));
            Assert.NotNull(sShown);
            Assert.Equal("1", new Configure(LicenceIni)._Preview);
        }

        [Theory]
        [InlineData(3, false)]  // a digit of the expiry date mistyped
        [InlineData(24, true)]  // the last character left out
        public void MistypedKeyIsRefused(int nPos, bool bDrop)
        {
            string sKey = LicenseUtility.GenerateTemporary().Generate();
            string sBad = sKey.Remove(nPos, 1);
            if (!bDrop)
                sBad = sBad.Insert(nPos, sKey[nPos] == '9' ? "8" : "9");
            Assert.False(new LicenseUtility().Load(sBad));
            File.WriteAllText(LicenceIni, "[Common]\r\nPreview=0\r\nSN=" + sKey + "\r\n");
            Assert.Equal(0, new frmLicense().SaveNewLicenseKey(sBad));
            Assert.Equal(sKey, new Configure(LicenceIni)._SN);
        }

        [Fact]
        public void ExpiredTrialBlocksTheSigner()
        {
            // The signer of this folder run by faketime 31 days after its trial began. Without a
            // display the licence dialog cannot open and CheckLicense returns false; Preview=1 in
            // license.ini shows the expiry itself was seen, and keeps the signer blocked.
            string sIni = Path.Combine(Folder, "license.ini");
            File.WriteAllText(sIni, "[Common]\r\nPreview=0\r\nSN=" + LicenseUtility.GenerateTemporary().Generate() + "\r\n");
            ProcessStartInfo psi = new ProcessStartInfo("faketime", "-f +31d mono PelsaDex.exe -s none.pdf") { WorkingDirectory = Folder, UseShellExecute = false };
            psi.EnvironmentVariables.Remove("DISPLAY");
            using (Process p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(60000));
            }
            Assert.Equal("1", new Configure(sIni)._Preview);
        }
    }
}
