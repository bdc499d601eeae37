/*
 * Drives the Configure settings store and the ConfigForm and frmNewCard dialogs directly.
 * Configure objects read and write keys of an ini file. The forms are shown, their private
 * controls are set through Find by reflection, and their private click handlers are run through
 * Call. Fresh rewrites the settings file that ConfigForm loads from Application.StartupPath, and
 * Windows Forms timers close or answer the boxes and card dialog the forms open modally. Tests in
 * the assembly run one at a time, since they share that file and the process PATH.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common;
using ConfigSPSPrinter;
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
            // The file is deleted first, so each value read comes from the writes below. The port
            // is never written, so it shows its default of 12345.
            File.Delete(sIni);
            // Each throwaway Configure writes its property at once, and a later instance on the
            // same path sees the value.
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
            // The section and key differ only in case from the names read, and the SignType under
            // [Other] must not be taken.
            File.WriteAllText(sIni, "[Other]\r\nSignType=4\r\n[sign]\r\nsigntype=1\r\n");
            Assert.Equal(1, new Configure(sIni)._SignType);
            new Configure(sIni)._SignType = 2;
            // Writing into [sign] leaves the other section's line in place.
            Assert.Contains("SignType=4", File.ReadAllText(sIni));
            Assert.Equal(2, new Configure(sIni)._SignType);
        }

        [Fact]
        public void SettingsProgramShowsTheSavedValues()
        {
            // ConfigForm reads its settings from this path, so the values written here are what it
            // should show.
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
            // Controls are private fields of the form, read by name. A wrong name makes GetField
            // return null, and the test then fails with a NullReferenceException.
            return (Control)form.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // ConfigForm's settings file: English, every tab shown, no archive folders to create.
        static Configure Fresh(int nSignType, string sCards = "")
        {
            string sIni = Path.Combine(Application.StartupPath, "TORDALORPrinter.ini");
            File.Delete(sIni);
            Configure c = new Configure(sIni);
            c._Language = 0;
            c._Advanced = 1;
            c._SaveSigned = c._SaveFailed = 0;
            c._SignType = nSignType;
            c._CertList = sCards;
            // Takes the first card's name, for example "A" from "A,Test Signer,SN1,...". An empty
            // list gives an empty name, because splitting an empty string yields one empty piece.
            c._SignName = sCards.Trim('|').Split(',')[0];
            return c;
        }

        static string Pin(string sPin)
        {
            return CryptUtility.Encrypt(sPin, "<crypt-key>");
        }

        static void Call(Form f, string sHandler)
        {
            // Runs a private event handler as a click would, with a null sender.
            f.GetType().GetMethod(sHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        }

        // SmartSign saved, DirectSign chosen: the card list and the SmartSign fields stay; a
        // typed two-line body comes back as two lines and is saved again as it was.
        [Fact]
        public void ApplySavesWhatTheTabsShow()
        {
            // The PIN carries the 000000 prefix, so the card's PIN counts as kept whatever the
            // date.
            Configure c = Fresh(1, "A,Test Signer,SN1," + Pin("0000001234") + ",0");
            c._SSServer = "signer.local";
            using (ConfigForm f = new ConfigForm())
            {
                f.Show();
                ((ComboBox)Find(f, "cmbSignType")).SelectedIndex = 2;
                ((CheckBox)Find(f, "chkMail")).Checked = true;
                Find(f, "txtSubject").Text = "Signed";
                Find(f, "txtBody").Text = "Hello" + Environment.NewLine + "Bye";
                ((RadioButton)Find(f, "rdoBasicName")).Checked = true;
                Find(f, "txtBaseName").Text = "Invoice";
                Find(f, "txtStart").Text = "42";
                Find(f, "txtHor").Text = "12";
                ((CheckBox)Find(f, "chkExtAfter")).Checked = true;
                Find(f, "txtExtAfter").Text = "/bin/true";
                ((RadioButton)Find(f, "rdoSelectedPrinter")).Checked = true;
                Find(f, "cmbPrinters").Text = "PDF";
                // c is read after Apply, so its properties must show what the form wrote to the
                // file.
                Call(f, "btnApply_Click");
            }
            Assert.Equal(2, c._SignType);
            Assert.Equal("A", new SignCertificate(c._CertList).Name);
            Assert.Equal("signer.local", c._SSServer);
            Assert.Equal(1, c._Email);
            Assert.Equal("Signed", c._Subject);
            // The two typed lines are stored on one line, with the newline written as the four
            // characters \r\n.
            Assert.Equal("Hello\\r\\nBye", c._Body);
            // The base-name option maps to rename mode 2, the mode that gives Inv_7-style names in
            // the plug-in tests.
            Assert.Equal(2, c._ChangeName);
            Assert.Equal("Invoice", c._BaseFileName);
            Assert.Equal(42, c._StartIncrementNumber);
            Assert.Equal(12, c._OffsetHorizontal);
            Assert.Equal("/bin/true", c._ExternalSoftPathAfter);
            Assert.Equal(1, c._ExternalSoftAfter);
            // Choosing a named printer turns the print dialog off.
            Assert.Equal(0, c._ShowPrintDialog);
            Assert.Equal("PDF", c._PrinterName);
            // A second form reloads everything from the file and splits the stored body back into
            // its two lines.
            using (ConfigForm f = new ConfigForm())
            {
                f.Show();
                Assert.Equal("signer.local", Find(f, "txtServerName").Text);
                Assert.Equal(new[] { "Hello", "Bye" }, ((TextBox)Find(f, "txtBody")).Lines);
                ((ComboBox)Find(f, "cmbSignType")).SelectedIndex = 4;
                Find(f, "txtSLID").Text = "clerk";
                Find(f, "txtSLPass").Text = "s3cret";
                Find(f, "txtSLTimeout").Text = "9000";
                Call(f, "btnApply_Click");
            }
            Assert.Equal(4, c._SignType);
            Assert.Equal("clerk", c._SLUserID);
            // The SecureLogic password is saved encrypted with the same key as the PINs.
            Assert.Equal("s3cret", CryptUtility.Decrypt(c._SLPassword, "<crypt-key>"));
            Assert.Equal(9000, c._SLTimeout);
            // Saving again keeps the body's single escaping instead of escaping it a second time.
            Assert.Equal("Hello\\r\\nBye", c._Body);
        }

        // Stored type, then the type chosen in the list: only that type's tab is enabled, and
        // dynamic signing only for direct and image-only signing; so too when the stored card
        // name matches no card, or the SecureLogic image was moved (a load error's box is closed).
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(2, "Gone")]
        [InlineData(4, "", "/tmp/moved/sig.png")]
        public void SignTypeEnablesOnlyItsTab(int nType, string sSignName = "", string sSLImage = "")
        {
            // Only rows with a card name get a one-card list, and its PIN is empty. SignName is
            // then overwritten, so "Gone" matches no card in the list.
            Configure c = Fresh(nType, sSignName.Length > 0 ? "A,c1,s1,,0" : "");
            c._SignName = sSignName;
            c._SLImagePath = sSLImage;
            using (Timer t = new Timer { Interval = 300 })
            {
                // Any form other than ConfigForm open at a tick is closed, so a box raised while
                // loading cannot hold up Show.
                t.Tick += (s, e) => { foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => !(x is ConfigForm)).ToArray()) d.Close(); };
                t.Start();
                using (ConfigForm f = new ConfigForm())
                {
                    f.Show();
                    AssertTabs(f, nType);
                    ((ComboBox)Find(f, "cmbSignType")).SelectedIndex = (nType + 1) % 5;
                    AssertTabs(f, (nType + 1) % 5);
                }
            }
        }

        static void AssertTabs(Form f, int n)
        {
            string[] sNames = { "tabSmartSign", "tabDirectSign", "tabImageOnly", "tabSecureLogic", "chkDynamicSign" };
            // Expected flags follow the order of the names. For n = 3 only tabImageOnly and
            // chkDynamicSign are true, and for 0 all are false.
            Assert.Equal(new[] { n == 1, n == 2, n == 3, n == 4, n == 2 || n == 3 }, sNames.Select(s => Find(f, s).Enabled));
        }

        // The stored PIN starts with ddMMyy, the day it is kept until, or 000000 for always; a PIN
        // not saved (expired) is not put in the PIN box.
        [Theory]
        [InlineData("{0:ddMMyy}1234", 5, "PIN saved for 5 days")]
        [InlineData("{0:ddMMyy}1234", 0, "PIN not Saved")]
        [InlineData("0000001234", 0, "PIN permanently saved ")]
        [InlineData("1299991234", 0, "PIN permanently saved ")]
        [InlineData("1234", 0, "PIN permanently saved ")]
        [InlineData("", 0, "PIN not Saved")]
        public void PinDaysPrefixTellsHowLongThePinIsKept(string sStored, int nDays, string sLabel)
        {
            // Rows with {0:ddMMyy} get the date nDays from now. The other rows contain no
            // placeholder and pass through Format unchanged.
            Fresh(2, "A,Test Signer,SN1," + Pin(string.Format(sStored, DateTime.Now.AddDays(nDays))) + ",0");
            using (ConfigForm f = new ConfigForm())
            {
                f.Show();
                Assert.Equal(sLabel, Find(f, "lblSaveSign").Text);
                string sPin = Find(f, "txtPin").Text;
                // A kept PIN only has to end with 1234, and the box's text is shown as the message
                // if the check fails.
                Assert.True(sLabel == "PIN not Saved" ? sPin.Length == 0 : sPin.EndsWith("1234"), sPin);
            }
        }

        // Edit card: the days chosen in the card dialog become the PIN's prefix.
        [Theory]
        [InlineData("0000001234", "5", "{0:ddMMyy}1234", "PIN saved for 5 days")]
        [InlineData("{0:ddMMyy}1234", "", "0000001234", "PIN permanently saved ")]
        public void EditStoresTheDaysChosen(string sStored, string sDays, string sSaved, string sLabel)
        {
            // The day is taken once, so the stored prefix and the expected one use the same date.
            DateTime dt = DateTime.Now.AddDays(5);
            Configure c = Fresh(2, "A,Test Signer,SN1," + Pin(string.Format(sStored, dt)) + ",0");
            using (ConfigForm f = new ConfigForm())
            using (Timer t = new Timer { Interval = 300 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => !(x is ConfigForm)).ToArray())
                    {
                        // Answers the card dialog with rdoTemp and the day count, or with rdoPerm
                        // and empty days, then presses OK; any other box is closed.
                        if (d is frmNewCard)
                        {
                            ((RadioButton)Find(d, sDays.Length > 0 ? "rdoTemp" : "rdoPerm")).Checked = true;
                            Find(d, "txtDays").Text = sDays;
                            Call(d, "btnOK_Click");
                        }
                        else
                            d.Close();
                    }
                };
                // The form is shown before the timer starts. Edit opens the card dialog modally,
                // so the timer answers it while btnEdit_Click waits.
                f.Show();
                t.Start();
                Call(f, "btnEdit_Click");
                Assert.Equal(sLabel, Find(f, "lblSaveSign").Text);
                Call(f, "btnApply_Click");
            }
            // For "5" the saved prefix is the date five days on, which is dt; for a permanent PIN
            // it is 000000.
            Assert.Equal(string.Format(sSaved, dt), CryptUtility.Decrypt(new SignCertificate(c._CertList).PIN, "<crypt-key>"));
        }

        // The card dialog does not offer an expired PIN again, and asks again for days that are not
        // a number, staying open.
        [Fact]
        public void CardDialogDropsAnExpiredPinAndAsksForTheDays()
        {
            // The stored PIN's prefix is yesterday's date, so the PIN has expired.
            using (frmNewCard d = new frmNewCard(false, 0, "A", "Test Signer", DateTime.Now.AddDays(-1).ToString("ddMMyy") + "1234", "SN1"))
            using (Timer t = new Timer { Interval = 300 })
            {
                t.Tick += (s, e) =>
                {
                    // Closes the visible boxes the dialog raises, such as the complaint about the
                    // days, so btnOK_Click can return.
                    foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Visible && !(x is frmNewCard)).ToArray())
                        m.Close();
                };
                d.Show();
                Assert.Equal("", Find(d, "txtPin").Text);
                Find(d, "txtPin").Text = "1234";
                ((RadioButton)Find(d, "rdoTemp")).Checked = true;
                Find(d, "txtDays").Text = "five";
                t.Start();
                Call(d, "btnOK_Click");
                // OK was refused, so the dialog result is not OK.
                Assert.NotEqual(DialogResult.OK, d.DialogResult);
            }
        }

        // The card list: Name,Cert,SN,PIN,Notary per card, cards joined by '|', PINs encrypted;
        // empty pieces are skipped, a name seen before is dropped, and a lone certificate of the
        // older settings becomes a one-card list. Apply writes the list back the same way.
        [Theory]
        [InlineData("A,c1,s1,#,0|B,c2,s2,#,1", "A|B")]
        [InlineData("|A,c1,s1,#,0||B,c2,s2,#,0|", "A|B")]
        [InlineData("A,c1,s1,#,0|A,c9,s9,#,0|B,c2,s2,#,0", "A|B")]
        [InlineData("", "Old")]
        public void CardListHoldsEveryCard(string sList, string sNames)
        {
            // Each "#" becomes an encrypted permanent PIN, so every card in the list carries one.
            Configure c = Fresh(2, sList.Replace("#", Pin("0000001234")));
            // An empty list leaves only the older single-certificate keys, which the form is
            // expected to turn into a card named Old.
            if (sList.Length == 0)
            {
                c._Certificate = "Old";
                c._SerialNumber = "SN0";
                c._PIN = Pin("0000001234");
            }
            using (ConfigForm f = new ConfigForm())
            {
                f.Show();
                // Expected result: empty pieces skipped, the second A dropped, and the remaining
                // cards kept in order.
                Assert.Equal(sNames, string.Join("|", ((ComboBox)Find(f, "cmbCertName")).Items.Cast<string>()));
                Call(f, "btnApply_Click");
            }
            string[] sCards = c._CertList.Split('|');
            Assert.Equal(sNames, string.Join("|", sCards.Select(s => new SignCertificate(s).Name)));
            // Every card written back keeps a PIN that decrypts to the same value.
            Assert.All(sCards, s => Assert.Equal("0000001234", CryptUtility.Decrypt(new SignCertificate(s).PIN, "<crypt-key>")));
        }
    }
}
