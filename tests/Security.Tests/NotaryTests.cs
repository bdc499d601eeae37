using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
        public readonly string Url;
        readonly Process server;

        public NotaryServerFixture()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int nPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Url = "http://127.0.0.1:" + nPort;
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
            server.Kill();
            server.Dispose();
        }
    }

    public class NotaryTests : IClassFixture<NotaryServerFixture>, IClassFixture<CardFixture>
    {
        static readonly string Ini = Path.Combine(DirectSignTests.Folder, "TORDALORPrinter.ini");
        readonly string sUrl;
        readonly CardFixture card;

        public NotaryTests(NotaryServerFixture fixture, CardFixture cards)
        {
            sUrl = fixture.Url;
            card = cards;
            File.WriteAllText(Ini, "[Sign]\r\nNotaryServer=" + sUrl + "/api/3/action/datastore_search\r\nManualUploadPath=\r\n[URL]\r\nPath=" + sUrl + "/PID/action.php\r\n");
            // SendToNormeVia works with the settings the signer loaded before signing.
            typeof(SignUtility).GetMethod("LoadSettings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Theory]
        [InlineData("23456", true)]
        [InlineData("99999", false)]
        public void LicenceIsFoundOnlyWhenTheRegistryListsIt(string sLicence, bool bListed)
        {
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
            File.WriteAllText(sLog, "");
            File.WriteAllText(sRecords, "{ \"resource_id\": \"3ead5fae-3513-46f8-a458-959ea3e035ae\", \"records\": [ { \"license\": \"" + sListed + "\" } ] }");
            bool bRes;
            using (Timer t = new Timer { Interval = 300 })
            {
                t.Tick += (o, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                        f.Close();
                };
                t.Start();
                bRes = SignUtility.CheckNotary("1234", card.Cards.Single(c => c[0] == "Security Notary Card")[1]);
                File.WriteAllText(sRecords, sServed);
            }
            Assert.Equal(bPass, bRes);
            Assert.Equal(!bPass, File.ReadAllText(sLog).Contains("אימות רשיון 12345 נכשל"));
        }

        [Fact]
        public void UploadAcceptedAnswersSuccessAndItsData()
        {
            string sFile = Path.Combine(DirectSignTests.Folder, "normevia_upload.pdf");
            File.WriteAllText(sFile, "%PDF-1.4 signed");
            string[] reply = SignUtility.SendToNormeVia("normevia_upload.pdf", sFile).Split('|');
            Assert.Equal("success", reply[0]);
            Assert.Equal("%PDF-1.4 signed", File.ReadAllText(Path.Combine(DirectSignTests.Folder, "uploads", reply[1])));
        }

        [Fact]
        public void UploadRefusedAnswersTheCallbackUrlAndKeepsIt()
        {
            // Without the file the service refuses the upload (400) and names the manual upload page.
            string[] reply = SignUtility.SendToNormeVia("normevia_missing.pdf", Path.Combine(DirectSignTests.Folder, "normevia_missing.pdf")).Split('|');
            Assert.Contains("400", reply[0]);
            Assert.Equal(sUrl + "/PID/action.php", reply[1]);
            Assert.Equal(sUrl + "/PID/action.php", new Configure(Ini)._ManualUploadPath);
        }
    }
}
