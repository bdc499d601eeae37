/*
 * Runs the notary checks and the upload to the notary service against a local HTTP process started
 * once per class, with a smart-card fixture supplying the notary card. Each test's constructor
 * rewrites TORDALORPrinter.ini and calls SignUtility's private LoadSettings, so the static
 * settings read by FindLicense, CheckNotary and SendToNormeVia point at that server. A test that
 * changes the file again reloads the same way. One test starts the signer as a separate process
 * and drives its certificate dialog with xdotool, and another opens the notary image settings form
 * directly.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Xunit;

namespace Security.Tests
{
    /// <summary>The notary registry and NotaryNet stand-in (stubs/NotaryServer) on a free loopback port.</summary>
    public class NotaryServerFixture : IDisposable
    {
        /// <summary>
        /// Base address, port included, from which every service URL in the tests is built.
        /// </summary>
        public readonly string Url;
        readonly Process server;

        public NotaryServerFixture()
        {
            // A port found free just before the server is told to listen on it.
            int nPort = SmartSignTests.FreePort();
            Url = "http://127.0.0.1:" + nPort;
            // Standard output is redirected only so the constructor can block on its first line.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(DirectSignTests.Folder, "NotaryServer.exe") + "\" " + nPort)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The first line is written once the service listens.
            server.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Kill ends the server when the class's tests are done, and Dispose then frees the
            // process handle.
            server.Kill();
            server.Dispose();
        }
    }

    /// <summary>
    /// xUnit creates each class fixture once for all tests here and passes it to a fresh instance
    /// for every test, so the constructor runs per test.
    /// </summary>
    public class NotaryTests : IClassFixture<NotaryServerFixture>, IClassFixture<CardFixture>
    {
        static readonly string Ini = Path.Combine(DirectSignTests.Folder, "TORDALORPrinter.ini");
        readonly string sUrl;
        readonly CardFixture card;

        public NotaryTests(NotaryServerFixture fixture, CardFixture cards)
        {
            sUrl = fixture.Url;
            card = cards;
            // ManualUploadPath starts empty so the refused-upload test can see the signer store
            // the address it was given.
            File.WriteAllText(Ini, "[Sign]\r\nNotaryServer=" + sUrl + "/api/3/action/datastore_search\r\nManualUploadPath=\r\n[URL]\r\nPath=" + sUrl + "/PID/action.php\r\n");
            // SendToNormeVia works with the settings the signer loaded before signing.
            typeof(SignUtility).GetMethod("LoadSettings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Theory]
        [InlineData("23456", true)]
        [InlineData("99999", false)]
        public void LicenceIsFoundOnlyWhenTheRegistryListsIt(string sLicence, bool bListed)
        {
            // In the records the server serves by default, 23456 is listed and 99999 is not.
            Assert.Equal(bListed, SignUtility.FindLicense(sLicence));
        }

        // The notary card's OU reads "כרטיס נוטריון 12345": it passes while the registry's records
        // list that licence, and gives the licence failure with a records file that does not.
        [Theory]
        [InlineData("12345", true)]
        [InlineData("23456", false)]
        public void NotaryCardPassesOnlyWhenTheRegistryListsItsLicence(string sListed, bool bPass)
        {
            string sRecords = Path.Combine(DirectSignTests.Folder, "notaries.json");
            string sServed = File.ReadAllText(sRecords);
            string sLog = Path.Combine(DirectSignTests.Folder, "PrinterPlusPlus.log");
            // Emptied so the log check sees only this call's lines.
            File.WriteAllText(sLog, "");
            // The server is given a records file listing only sListed, and the original text is
            // kept in sServed to put back.
            File.WriteAllText(sRecords, "{ \"resource_id\": \"3ead5fae-3513-46f8-a458-959ea3e035ae\", \"records\": [ { \"license\": \"" + sListed + "\" } ] }");
            bool bRes;
            // A Windows Forms timer ticks only while messages are pumped, so it fires inside any
            // modal dialog CheckNotary opens. There it closes every visible form so the call can
            // return.
            using (Timer t = new Timer { Interval = 300 })
            {
                t.Tick += (o, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                        f.Close();
                };
                t.Start();
                // 1234 is the card PIN, the same one typed in the end-to-end test, and the card is
                // picked by its label.
                bRes = SignUtility.CheckNotary("1234", card.Cards.Single(c => c[0] == "Security Notary Card")[1]);
                // Restored before the asserts so a failing case does not leave the changed records
                // for later tests.
                File.WriteAllText(sRecords, sServed);
            }
            Assert.Equal(bPass, bRes);
            // The failure log line must appear exactly when the check fails.
            Assert.Equal(!bPass, File.ReadAllText(sLog).Contains("אימות רשיון 12345 נכשל"));
        }

        // The notary card chosen in PinForm, its image stamped before the signature (not dynamic):
        // the stamp loads the settings again, and the signature is still the chosen card's.
        [Fact]
        public void NotaryCardChosenInPinFormStampsAndSigns()
        {
            string sFile = DirectSignTests.MakePdf("notary.pdf");
            string sImage = Path.Combine(DirectSignTests.Folder, "notary-stamp.png");
            // Red so ImageOnlyTests.Stamp can find it on the rendered page.
            using (Bitmap bmp = new Bitmap(60, 30))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.Red);
                bmp.Save(sImage, ImageFormat.Png);
            }
            string[] notary = card.Cards.Single(c => c[0] == "Security Notary Card");
            // SignType 2 with By Demand and the notary card as the certificate entry.
            // DynamicSign=0 places the image from INotaryPage and the INotary box rather than by a
            // click, and NotaryProps is stored encrypted with CryptUtility.
            File.WriteAllText(Ini, "[Common]\r\nLanguage=0\r\nWarning30days=1\r\nWarning14days=1\r\nWarning7days=1\r\nDynamicSign=0\r\nSignedPath=" + DirectSignTests.Folder + "/signed\r\n[Sign]\r\nSignType=2\r\nBy Demand=1\r\nCertificates List=Notary," + notary[0] + "," + notary[1] + ",,1"
                + "\r\nNotaryServer=" + sUrl + "/api/3/action/datastore_search\r\nNotaryProps=" + CryptUtility.Encrypt("Haifa|1|Dana Levi|Dana Levi|", "<crypt-key>")
                + "\r\nNotaryImg=1\r\nINotaryPage=1\r\nINotaryLeft=100\r\nINotaryTop=200\r\nINotaryWidth=60\r\nINotaryHeight=30\r\nINotaryImagePath=" + sImage + "\r\n");
            // The signer as its user starts it; the notary stamp texts come from its own resources.
            using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(DirectSignTests.Folder, "PelsaDex.exe") + "\" -s \"" + sFile + "\"") { UseShellExecute = false }))
            {
                // Waits up to 60 s for the Select Certificate window and moves down one entry. It
                // then tabs to the PIN box, types 1234, and presses Return after three more tabs.
                DirectSignTests.Run("timeout 60 xdotool search --sync --name '^Select Certificate$' windowfocus --sync %1 && sleep 1 && xdotool key Down Tab && xdotool type 1234 && xdotool key Tab Tab Tab Return");
                // A /ByteRange entry belongs to a PDF signature dictionary, so its appearance
                // means the signature is being written. The file is polled for up to 30 s.
                for (int i = 0; i < 60 && !File.ReadAllText(sFile).Contains("/ByteRange"); i++)
                    System.Threading.Thread.Sleep(500);
                // A further half second lets the file be finished before the signer is killed.
                System.Threading.Thread.Sleep(500);
                p.Kill();
            }
            // The signature must verify against the notary card's exported certificate, not
            // another card's.
            DirectSignTests.AssertSignedBy(sFile, Path.Combine(card.Dir, "work", notary[0] + ".der"));
            Assert.Equal(new Rectangle(100, 200, 60, 30), ImageOnlyTests.Stamp(sFile, 1));
        }

        [Fact]
        public void UploadAcceptedAnswersSuccessAndItsData()
        {
            string sFile = Path.Combine(DirectSignTests.Folder, "normevia_upload.pdf");
            File.WriteAllText(sFile, "%PDF-1.4 signed");
            // The reply is fields joined by '|'. On success the second field is the name of the
            // stored file under uploads.
            string[] reply = SignUtility.SendToNormeVia("normevia_upload.pdf", sFile).Split('|');
            Assert.Equal("success", reply[0]);
            Assert.Equal("%PDF-1.4 signed", File.ReadAllText(Path.Combine(DirectSignTests.Folder, "uploads", reply[1])));
        }

        [Fact]
        public void UploadRefusedAnswersTheCallbackUrlAndKeepsIt()
        {
            // Without the file the service refuses the upload (400) and names the manual upload page.
            string[] reply = SignUtility.SendToNormeVia("normevia_missing.pdf", Path.Combine(DirectSignTests.Folder, "normevia_missing.pdf")).Split('|');
            // On refusal the first field carries the HTTP status and the second the manual upload
            // address, which is also written to ManualUploadPath.
            Assert.Contains("400", reply[0]);
            Assert.Equal(sUrl + "/PID/action.php", reply[1]);
            Assert.Equal(sUrl + "/PID/action.php", new Configure(Ini)._ManualUploadPath);
        }

        [Fact]
        public void UploadRefusedWithAnHtmlPageAnswersTheManualUploadAddress()
        {
            // A proxy in the way answers 502 with its own HTML page.
            string sProxy = "http://127.0.0.1:" + SmartSignTests.FreePort() + "/";
            using (HttpListener proxy = new HttpListener())
            {
                proxy.Prefixes.Add(sProxy);
                proxy.Start();
                // The upload is tried three times.
                System.Threading.Tasks.Task.Run(() =>
                {
                    // Three requests are answered, one for each upload attempt.
                    for (int i = 0; i < 3; i++)
                    {
                        HttpListenerContext ctx = proxy.GetContext();
                        byte[] page = System.Text.Encoding.ASCII.GetBytes("<html><body>Bad Gateway</body></html>");
                        ctx.Response.StatusCode = 502;
                        ctx.Response.OutputStream.Write(page, 0, page.Length);
                        ctx.Response.Close();
                    }
                });
                // URL Path now points at the proxy and ManualUploadPath holds a set address, and
                // reloading makes SendToNormeVia use them.
                File.WriteAllText(Ini, "[Sign]\r\nManualUploadPath=" + sUrl + "/manual\r\n[URL]\r\nPath=" + sProxy + "\r\n");
                typeof(SignUtility).GetMethod("LoadSettings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                string sFile = Path.Combine(DirectSignTests.Folder, "normevia_proxy.pdf");
                File.WriteAllText(sFile, "%PDF-1.4 signed");
                string[] reply = SignUtility.SendToNormeVia("normevia_proxy.pdf", sFile).Split('|');
                Assert.Contains("502", reply[0]);
                // The HTML body names no address, so the configured manual upload path is
                // returned.
                Assert.Equal(sUrl + "/manual", reply[1]);
            }
        }

        // Saved for all pages, then "Signature on Page" chosen: the page box opens for typing.
        [Fact]
        public void NotaryImageSettingsChoosingAPageOpensThePageBox()
        {
            // INotaryPage=0 is the all-pages setting as saved.
            File.WriteAllText(Path.Combine(Application.StartupPath, "TORDALORPrinter.ini"), "[Common]\r\nLanguage=0\r\n[Sign]\r\nINotaryPage=0\r\n");
            using (frmNotaryImgConfig f = new frmNotaryImgConfig())
            {
                // Show raises the form's Load event before its controls are inspected.
                f.Show();
                // With all pages saved, the page box starts disabled.
                Assert.False(SettingsTests.Find(f, "txtIOPage").Enabled);
                ((RadioButton)SettingsTests.Find(f, "rdoIOPage")).Checked = true;
                Assert.True(SettingsTests.Find(f, "txtIOPage").Enabled);
            }
        }
    }
}
