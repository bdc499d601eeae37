using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Common;
using Xunit;

namespace Security.Tests
{
    // SmartSign (SignType 1) through SmartSignClientDLL.dll and the server; SecureLogic (SignType 4) through SecureLogic.exe.
    public class SmartSignTests
    {
        static string Folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        // Settings beside Common.dll, as SignUtility reads them; the client DLL in Application.StartupPath, where SignUtility loads it.
        static string Setup(int nSignType, int nPort, string sChannel, string sUser)
        {
            File.WriteAllText(Path.Combine(Folder, "TORDALORPrinter.ini"), "[Sign]\r\nSignType=" + nSignType + "\r\nSmartSign Server=127.0.0.1\r\nSmartSign Port=" + nPort
                + "\r\nCardName=" + sChannel + "\r\nSecureLogic User ID=" + sUser + "\r\nSecureLogic Primary URL=127.0.0.1\r\nSecureLogic Port=8443\r\n");
            string sDll = Path.Combine(Application.StartupPath, "SmartSignClientDLL.dll");
            File.Delete(sDll);
            File.Copy(Path.Combine(Folder, "SmartSignClientDLL.dll"), sDll);
            string sFile = Path.Combine(Folder, "smartsign.pdf");
            File.WriteAllText(sFile, "%PDF-1.4 test");
            File.SetLastWriteTimeUtc(sFile, new DateTime(2020, 1, 1));
            return sFile;
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int nPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return nPort;
        }

        static Process StartServer(int nPort)
        {
            var p = new Process { StartInfo = new ProcessStartInfo(Path.Combine(Folder, "smartsign-server"), nPort + " Chan1") { UseShellExecute = false, RedirectStandardError = true } };
            p.Start();
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", nPort).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            return p;
        }

        [Fact]
        public void SmartSignSendsTheFileToTheServerAndKeepsWhatCameBack()
        {
            int nPort = FreePort();
            string sFile = Setup(1, nPort, "Chan1", "");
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
            Assert.Equal("%PDF-1.4 test", File.ReadAllText(sFile));
            Assert.NotEqual(new DateTime(2020, 1, 1), File.GetLastWriteTimeUtc(sFile));
            Assert.Contains("channel 'Chan1'", server.StandardError.ReadToEnd());
        }

        // No server at the address, or a channel the server refuses: false, and the file is not touched.
        [Theory]
        [InlineData(false, "Chan1")]
        [InlineData(true, "Other")]
        public void SmartSignFailureLeavesTheFile(bool bServer, string sChannel)
        {
            int nPort = FreePort();
            string sFile = Setup(1, nPort, sChannel, "");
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

        [Theory]
        [InlineData("alice", true, "accepted for user alice by http://127.0.0.1:8443/")]
        [InlineData("", false, "empty user id")]
        public void SecureLogicRunsTheProgramAndReturnsItsReply(string sUser, bool bOk, string sReply)
        {
            string sFile = Setup(4, 0, "", sUser);
            // SecureLogic.exe is started by name: the program folder goes on PATH, as installed.
            Environment.SetEnvironmentVariable("PATH", Folder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            string sErr = "";
            Assert.Equal(bOk, SignUtility.SignSecureLogic(sFile, ref sErr));
            Assert.Contains(sReply, sErr);
            if (bOk)
                Assert.Contains(sFile, sErr);
        }
    }
}
