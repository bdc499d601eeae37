using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Xunit;

namespace Security.Tests
{
    // SmartSign (SignType 1) through SmartSignClientDLL.dll and the server; SecureLogic (SignType 4) through SecureLogic.exe.
    // Both sign with the cards' certificates, as PKCS#12 files beside the tokens.
    public class SmartSignTests : IClassFixture<CardFixture>
    {
        static string Folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        readonly string sDir;

        public SmartSignTests(CardFixture fixture)
        {
            sDir = fixture.Dir;
        }

        // Settings beside Common.dll, as SignUtility reads them; the client DLL in Application.StartupPath, where SignUtility loads it.
        static string Setup(int nSignType, int nPort, string sChannel, string sUser, string sPassword)
        {
            File.WriteAllText(Path.Combine(Folder, "TORDALORPrinter.ini"), "[Sign]\r\nSignType=" + nSignType + "\r\nSmartSign Server=127.0.0.1\r\nSmartSign Port=" + nPort
                + "\r\nCardName=" + sChannel + "\r\nSecureLogic User ID=" + sUser + "\r\nSecureLogic Password=" + CryptUtility.Encrypt(sPassword, "<crypt-key>")
                + "\r\nSecureLogic Primary URL=127.0.0.1\r\nSecureLogic Port=8443\r\n");
            string sDll = Path.Combine(Application.StartupPath, "SmartSignClientDLL.dll");
            File.Delete(sDll);
            File.Copy(Path.Combine(Folder, "SmartSignClientDLL.dll"), sDll);
            string sFile = DirectSignTests.MakePdf("smartsign.pdf");
            File.SetLastWriteTimeUtc(sFile, new DateTime(2020, 1, 1));
            return sFile;
        }

        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int nPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return nPort;
        }

        // Channel Chan1 signs with the test card's certificate, Chan2 with the notary card's.
        Process StartServer(int nPort)
        {
            string sArgs = "\"" + Path.Combine(Folder, "SmartSignServer.exe") + "\" " + nPort + " \"Chan1=" + sDir + "/card.p12:1234\" \"Chan2=" + sDir + "/notary.p12:1234\"";
            var p = Process.Start(new ProcessStartInfo("mono", sArgs) { UseShellExecute = false, RedirectStandardOutput = true });
            // The first line is written once the server listens.
            p.StandardOutput.ReadLine();
            return p;
        }

        // The named channel's certificate signs; the settings' default channel "Unknown" is the server's first.
        [Theory]
        [InlineData("Chan2", "Security Notary Card")]
        [InlineData("Unknown", "Security Test Card")]
        public void SmartSignSendsTheFileToTheServerAndKeepsWhatCameBack(string sChannel, string sCard)
        {
            int nPort = FreePort();
            string sFile = Setup(1, nPort, sChannel, "", "");
            Process server = StartServer(nPort);
            string sErr = "";
            bool bRes;
            try
            {
                bRes = SignUtility.Sign(sFile, ref sErr, 1);
            }
            finally
            {
                server.Kill();
            }
            Assert.True(bRes);
            DirectSignTests.AssertSignedBy(sFile, Path.Combine(sDir, "work", sCard + ".der"));
        }

        // No server at the address, or a channel the server refuses: false, and the file is not touched.
        [Theory]
        [InlineData(false, "Chan1")]
        [InlineData(true, "Other")]
        public void SmartSignFailureLeavesTheFile(bool bServer, string sChannel)
        {
            int nPort = FreePort();
            string sFile = Setup(1, nPort, sChannel, "", "");
            Process server = bServer ? StartServer(nPort) : null;
            string sErr = "";
            bool bRes;
            try
            {
                bRes = SignUtility.Sign(sFile, ref sErr, 1);
            }
            finally
            {
                server?.Kill();
            }
            Assert.False(bRes);
            Assert.Equal(new DateTime(2020, 1, 1), File.GetLastWriteTimeUtc(sFile));
        }

        // The user's PKCS#12 in securelogic-users beside SecureLogic.exe. Signed: no reply, which
        // the signer would read as the remote service's; a wrong password: the reason, the file as it was.
        [Theory]
        [InlineData("1234", true)]
        [InlineData("9999", false)]
        public void SecureLogicRunsTheProgramAndReturnsItsReply(string sPassword, bool bOk)
        {
            string sFile = Setup(4, 0, "", "alice", sPassword);
            byte[] before = File.ReadAllBytes(sFile);
            Directory.CreateDirectory(Path.Combine(Folder, "securelogic-users"));
            File.Copy(Path.Combine(sDir, "card.p12"), Path.Combine(Folder, "securelogic-users", "alice.p12"), true);
            // SecureLogic.exe is started by name: the program folder goes on PATH, as installed.
            Environment.SetEnvironmentVariable("PATH", Folder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            string sErr = "";
            Assert.Equal(bOk, SignUtility.SignSecureLogic(sFile, ref sErr));
            if (bOk)
            {
                Assert.Equal("", sErr);
                DirectSignTests.AssertSignedBy(sFile, Path.Combine(sDir, "work", "Security Test Card.der"));
            }
            else
            {
                Assert.Contains("wrong password", sErr);
                Assert.Equal(before, File.ReadAllBytes(sFile));
            }
        }
    }
}
