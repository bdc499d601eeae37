using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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

    public class NotaryTests : IClassFixture<NotaryServerFixture>
    {
        static readonly string Ini = Path.Combine(DirectSignTests.Folder, "TORDALORPrinter.ini");
        readonly string sUrl;

        public NotaryTests(NotaryServerFixture fixture)
        {
            sUrl = fixture.Url;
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
