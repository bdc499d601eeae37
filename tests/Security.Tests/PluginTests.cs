/*
 * Runs the printing host end to end in this process. Print writes the plug-in settings file beside
 * the test assembly, writes a one-page PostScript job into a temp folder, and calls the host's
 * private Main on it. While Main runs, a UI timer answers or closes whatever dialogs the host
 * opens. Each test then checks the Signed, Failed or outbox folders. The constructor clears the
 * job folder and the licence file before every test.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Security.Tests
{
    // The virtual-printer job: a PostScript file handed to ObtaVel.dll through the host (PrinterHost).
    public class PluginTests
    {
        static string Folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        static string Jobs = Path.Combine(Path.GetTempPath(), "plugintests");
        /// <summary>
        /// Signed jobs are expected in a subfolder of SignedPath named after the current user.
        /// </summary>
        static string Signed = Path.Combine(Jobs, "Signed", Environment.UserName);
        /// <summary>
        /// Counts the names typed into the new-name box; the reset in Print makes each job's first
        /// answer Asked:0.
        /// </summary>
        static int nAnswer;

        // Writes the plug-in's settings, makes the spool file and runs the host on it; dialogs are
        // answered: the new-name box with "Asked:<n>", any other (licence warning, messages) closed.
        static int Print(int nSignType, int nChangeName, string sPs, string sText = "(Job) show", int nEmail = 0, int nSaveSigned = 1)
        {
            // A blank 40×20 PNG is the signature image the settings point at.
            string sImage = Path.Combine(Jobs, "sig.png");
            using (Bitmap b = new Bitmap(40, 20))
            {
                b.Save(sImage, ImageFormat.Png);
            }
            // The settings file is overwritten before every job, so each call runs with exactly
            // these keys and with the Signed and Failed folders inside the temp folder.
            File.WriteAllText(Path.Combine(Folder, "TORDALORPrinter.ini"), "[Sign]\nSignType=" + nSignType + "\nIOImagePath=" + sImage
                + "\n[Common]\nMessage=0\nChangeName=" + nChangeName + "\nBaseFileName=Inv\nStartIncrementNumber=7\nSignedPath=" + Path.Combine(Jobs, "Signed")
                + "\nFailedPath=" + Path.Combine(Jobs, "Failed") + "\nSaveSigned=" + nSaveSigned + "\n[Email]\nEmail=" + nEmail + "\n");
            sPs = Path.Combine(Jobs, sPs);
            File.WriteAllText(sPs, "%!PS\n/Helvetica findfont 20 scalefont setfont 72 700 moveto " + sText + " showpage\n");
            nAnswer = 0;
            // A Windows Forms timer ticks on this thread's message loop, and the host's modal
            // dialogs keep that loop running, so the timer reaches them while Invoke is blocked
            // inside Main.
            using (Timer t = new Timer { Interval = 300 })
            {
                t.Tick += (o, e) =>
                {
                    // ToArray takes a snapshot of the open forms, because closing one changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                    {
                        if (f.Text == "New File Name")
                        {
                            f.Controls.OfType<TextBox>().First().Text = "Asked:" + nAnswer++;
                            // Setting DialogResult ends the modal ShowDialog with OK, and the host
                            // takes the typed name.
                            f.DialogResult = DialogResult.OK;
                        }
                        else
                            f.Close();
                    }
                };
                t.Start();
                // Main is static and non-public, so it is found by reflection. Its single argument
                // is the string array holding just the spool file, and its int return is the exit
                // code.
                MethodInfo main = Assembly.Load("PrinterHost").GetType("PrinterHost.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                return (int)main.Invoke(null, new object[] { new[] { sPs } });
            }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty job folder
        /// and no licence file.
        /// </summary>
        public PluginTests()
        {
            if (Directory.Exists(Jobs))
                Directory.Delete(Jobs, true);
            Directory.CreateDirectory(Jobs);
            File.Delete(Path.Combine(Application.StartupPath, "license.ini")); // the first run makes the trial licence
        }

        [Fact]
        public void PrintJobIsConvertedStampedAndFiled()
        {
            // Sign type 3 with rename mode 0 should exit with 0 and give a PDF with the spool
            // file's name. The /XObject shows the image was placed, and the spool file should be
            // gone.
            Assert.Equal(0, Print(3, 0, "job.ps"));
            string sPdf = File.ReadAllText(Path.Combine(Signed, "job.pdf"));
            Assert.StartsWith("%PDF", sPdf);
            Assert.Contains("/XObject", sPdf);
            Assert.False(File.Exists(Path.Combine(Jobs, "job.ps")));
        }

        [Theory]
        [InlineData(1, "job.ps", "Asked0.pdf", "Asked1.pdf")]
        [InlineData(2, "job.ps", "Inv_7.pdf", "Inv_8.pdf")]
        [InlineData(3, "inv.ps", "inv_7.pdf", "inv_8.pdf")]
        [InlineData(4, "rep.pdf - Notepad.ps", "rep.pdf", "Asked0.pdf")]
        public void RenameModeNamesTheFileAndASecondJobGetsANewName(int nChangeName, string sPs, string sFirst, string sSecond)
        {
            Print(0, nChangeName, sPs);
            Print(0, nChangeName, sPs);
            // Sorting by length and then by text lists the first job's file first, for example
            // rep.pdf (7 characters) before Asked0.pdf (10). In mode 4 the name is expected from
            // the title before " - Notepad", and once that file exists the second job asks for a
            // name.
            Assert.Equal(new[] { sFirst, sSecond }, Directory.GetFiles(Signed).Select(Path.GetFileName).OrderBy(s => s.Length).ThenBy(s => s));
        }

        [Fact]
        public void MailCarriesThePdfWhereItIsWhenItIsNotSaved()
        {
            // Puts the test folder first on PATH so a mail program there is found; the mail is
            // then read from the outbox folder beside it.
            Environment.SetEnvironmentVariable("PATH", Folder + ":" + Environment.GetEnvironmentVariable("PATH"));
            string sOutbox = Path.Combine(Folder, "outbox");
            // Files already in the outbox are recorded, so Except leaves only this job's mail, and
            // Single fails unless there is exactly one.
            string[] before = Directory.Exists(sOutbox) ? Directory.GetFiles(sOutbox) : new string[0];
            Print(3, 0, "job.ps", nEmail: 1, nSaveSigned: 0);
            string sEml = File.ReadAllText(Directory.GetFiles(sOutbox, "*.eml").Except(before).Single());
            Assert.Contains("filename=\"job.pdf\"", sEml);
            // With SaveSigned=0 the PDF stays in the job folder, and the attachment must hold that
            // file's bytes as line-broken Base64.
            Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(Path.Combine(Jobs, "job.pdf")), Base64FormattingOptions.InsertLineBreaks), sEml);
        }

        [Fact]
        public void BrokenPostScriptGoesToTheFailedFolder()
        {
            // The unclosed string makes the PostScript invalid. The spool file should end up in
            // Failed, and no Signed folder should be created.
            Print(3, 0, "bad.ps", "(unclosed {");
            Assert.True(File.Exists(Path.Combine(Jobs, "Failed", "bad.ps")));
            Assert.False(Directory.Exists(Path.Combine(Jobs, "Signed")));
            // A second broken job of the same name goes there too, beside the first.
            Assert.Equal(0, Print(3, 0, "bad.ps", "(unclosed {"));
            // Both copies match bad*.ps, so the second job was stored under another name rather
            // than replacing the first.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(Jobs, "Failed"), "bad*.ps").Length);
        }
    }
}
