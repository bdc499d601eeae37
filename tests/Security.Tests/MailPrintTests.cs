/*
 * Checks three outward steps after signing: mailing signed files as attachments, running a user
 * program after signing, and printing to a named printer. Each is judged by the file it leaves
 * behind. Mail depends on the test folder being first on PATH and on an outbox folder there, and
 * printing watches HOME/PDF for a new file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common;
using Xunit;

namespace Security.Tests
{
    public class MailPrintTests
    {
        static string Folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        [Fact]
        public void MailCarriesBothSignedFiles()
        {
            // Putting the test folder first on PATH makes any program that the mail code starts by
            // name resolve there before the system ones.
            Environment.SetEnvironmentVariable("PATH", Folder + ":" + Environment.GetEnvironmentVariable("PATH"));
            string sOutbox = Path.Combine(Folder, "outbox");
            if (Directory.Exists(sOutbox))
                Directory.Delete(sOutbox, true);
            string a = Path.Combine(Folder, "mail-a.pdf"), b = Path.Combine(Folder, "mail-b.pdf");
            File.WriteAllText(a, "first");
            File.WriteAllText(b, "second");
            // Both paths go in one comma-separated string. Exactly one .eml must result, with each
            // file attached under its name and carrying its base64 body.
            Assert.True(EmailUtility.SendEmail(a + "," + b));
            string sEml = File.ReadAllText(Directory.GetFiles(sOutbox, "*.eml").Single());
            Assert.Contains("filename=\"mail-a.pdf\"", sEml);
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("first")), sEml);
            Assert.Contains("filename=\"mail-b.pdf\"", sEml);
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("second")), sEml);
        }

        // A program run after signing that writes much to both its outputs is waited for to its end.
        [Fact]
        public void ProgramAfterSigningWithLongOutputRunsToItsEnd()
        {
            string sScript = Path.Combine(Folder, "after-signing.sh");
            // 300000 bytes on each stream is more than a pipe buffer holds. The last line, which
            // records both arguments, runs only if both outputs are drained or left unredirected.
            File.WriteAllText(sScript, "#!/bin/sh\nhead -c 300000 /dev/zero\nhead -c 300000 /dev/zero >&2\necho \"$1 $2\" > \"$0.ran\"\n");
            Process.Start("chmod", "+x \"" + sScript + "\"").WaitForExit();
            File.Delete(sScript + ".ran");
            // Running on another task lets a hang fail the 30-second wait instead of blocking the
            // whole test run.
            System.Threading.Tasks.Task<bool> run = System.Threading.Tasks.Task.Run(() => Global.ExecuteExternalSoft(sScript, "signed.pdf"));
            Assert.True(run.Wait(30000));
            // The program receives the signed file name first and 0 as its second argument.
            Assert.Equal("signed.pdf 0\n", File.ReadAllText(sScript + ".ran"));
        }

        [Fact]
        public void PrintToNamedPrinterLandsInItsQueue()
        {
            string sPdf = Path.Combine(Folder, "print.pdf");
            Process.Start("gs", "-q -sDEVICE=pdfwrite -o \"" + sPdf + "\" -c showpage").WaitForExit();
            string sOut = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // Files already in the folder are noted so only a new one counts.
            string[] before = Directory.Exists(sOut) ? Directory.GetFiles(sOut) : new string[0];
            Assert.True(PrintUtility.PrintDocument(sPdf, "PDF"));
            // Polls up to 60 times 500 ms, 30 seconds in all, for the printed file to appear.
            for (int i = 0; i < 60 && !(Directory.Exists(sOut) && Directory.GetFiles(sOut).Except(before).Any()); i++)
                Thread.Sleep(500);
            Assert.NotEmpty(Directory.GetFiles(sOut).Except(before));
        }
    }
}
