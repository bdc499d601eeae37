using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    public class SettingsTests
    {
        static string Folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        [Fact]
        public void ValueWrittenByOneConfigureIsReadByAnother()
        {
            string sIni = Path.Combine(Folder, "store.ini");
            File.Delete(sIni);
            new Configure(sIni)._SSServer = "signer.local";
            new Configure(sIni)._SignType = 3;
            Configure c = new Configure(sIni);
            Assert.Equal("signer.local", c._SSServer);
            Assert.Equal(3, c._SignType);
            Assert.Equal(12345, c._SSPort);
        }

        [Fact]
        public void SectionsKeepTheirKeysApart()
        {
            string sIni = Path.Combine(Folder, "sections.ini");
            File.WriteAllText(sIni, "[Other]\r\nSignType=4\r\n[sign]\r\nsigntype=1\r\n");
            Assert.Equal(1, new Configure(sIni)._SignType);
            new Configure(sIni)._SignType = 2;
            Assert.Contains("SignType=4", File.ReadAllText(sIni));
            Assert.Equal(2, new Configure(sIni)._SignType);
        }

        [Fact]
        public void SettingsProgramShowsTheSavedValues()
        {
            string sIni = Path.Combine(Application.StartupPath, "TORDALORPrinter.ini");
            File.Delete(sIni);
            Configure c = new Configure(sIni);
            c._Language = 0;
            c._SignType = 1;
            c._SSServer = "signer.local";
            c._SSCard = "Channel7";
            using (Form f = (Form)System.Activator.CreateInstance(typeof(ConfigSPSPrinter.ConfigForm)))
            {
                f.Show();
                Assert.Equal("signer.local", Find(f, "txtServerName").Text);
                Assert.Equal("Channel7", Find(f, "txtCardName").Text);
            }
        }

        internal static Control Find(Control form, string sName)
        {
            return (Control)form.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
