/*
 * Drives the signer's page-choosing form for image-only signing. The settings and blank PDF come
 * from ImageOnlyTests.Prepare, the form is shown modally, work is done from its Shown event, and
 * afterwards ImageOnlyTests.Stamp reads the red stamp back from each page.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Xunit;

namespace Security.Tests
{
    public class DocFormTests
    {
        // As the signer opens it for image-only (the pages are the IOPage setting): a click at
        // 400, 300 pixels of the A4 page shown at 96 DPI stamps the image at 300, 225 points.
        [Theory]
        [InlineData("2", "2")]
        [InlineData("-1", "3")]
        [InlineData("0", "1,2,3")]
        public void ClickStampsTheImageThereAndReturnsYes(string sPages, string sStamped)
        {
            string sPdf = ImageOnlyTests.Prepare(sPages, null, "DynamicSign=1\n");
            DocForm f = new DocForm(sPdf, "", "", sPages, false, false);
            // The click handler is private, so reflection finds it and the test invokes it
            // directly with a synthetic left click.
            MethodInfo click = typeof(DocForm).GetMethod("picPage_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            PictureBox pic = (PictureBox)SettingsTests.Find(f, "picPage");
            Size shown = Size.Empty;
            // Shown fires once the modal loop is running and the page image is loaded, so the
            // click can end the dialog with its result.
            f.Shown += (s, e) =>
            {
                shown = pic.Image.Size;
                click.Invoke(f, new object[] { pic, new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0) });
            };
            Assert.Equal(DialogResult.Yes, f.ShowDialog());
            // An A4 page of 595 x 842 points times 96/72 is about 793 x 1123 pixels. The click
            // maps back as 400 x 72/96 = 300 and 300 x 72/96 = 225.
            Assert.Equal(new Size(793, 1123), shown);
            for (int n = 1; n <= 3; n++)
                Assert.Equal(sStamped.Split(',').Contains(n.ToString()) ? new Rectangle(300, 225, 60, 30) : Rectangle.Empty, ImageOnlyTests.Stamp(sPdf, n));
        }

        [Fact]
        public void ClosedFormLeavesTheFileUntouched()
        {
            string sPdf = ImageOnlyTests.Prepare("1");
            byte[] before = File.ReadAllBytes(sPdf);
            DocForm f = new DocForm(sPdf, "", "", "1", false, false);
            // Closing from Shown ends the modal loop without the Yes result, and comparing the
            // bytes afterwards shows nothing was written.
            f.Shown += (s, e) => f.Close();
            Assert.NotEqual(DialogResult.Yes, f.ShowDialog());
            Assert.Equal(before, File.ReadAllBytes(sPdf));
        }
    }
}
