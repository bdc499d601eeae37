/*
 * Builds the settings file and a blank three-page PDF for image-only signing, then runs the signer
 * either in-process through its Main or through SignUtility.SignImageOnly. It finds where a red
 * stamp landed by rasterising one page with pdftoppm and scanning its pixels. Prepare rewrites
 * both the settings and three.pdf at fixed paths shared by all tests, so it must come before every
 * signing call. Stamp reuses one output file on each call. SetPlace is where a stamp with no
 * scaling or offset is expected.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using Common;
using PdfSharp.Pdf;
using Xunit;

namespace Security.Tests
{
    public class ImageOnlyTests
    {
        static string Folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        internal static string Dir = Path.Combine(Path.GetTempPath(), "imageonly-tests");
        /// <summary>
        /// Matches IOLeft, IOTop, IOWidth and IOHeight written by Prepare.
        /// </summary>
        static Rectangle SetPlace = new Rectangle(100, 200, 60, 30);

        // Image-only settings (a 60x30 red image at 100, 200 on sPage), a blank 3-page A4 PDF; returns its path.
        internal static string Prepare(string sPage, string sImage = null, string sMore = "")
        {
            Directory.CreateDirectory(Dir);
            string sPng = Path.Combine(Dir, "stamp.png");
            using (Bitmap bmp = new Bitmap(60, 30))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.Red);
                bmp.Save(sPng, ImageFormat.Png);
            }
            // sMore is appended after SignedPath, so any keys it holds fall in the [Common]
            // section. OffsetHorizontal 50 and OffsetVertical 40 are the shift that the offset run
            // expects.
            File.WriteAllText(Path.Combine(Folder, "TORDALORPrinter.ini"), "[Sign]\nSignType=3\nIOLeft=100\nIOTop=200\nIOWidth=60\nIOHeight=30\nIOPage=" + sPage
                + "\nIOImagePath=" + (sImage ?? sPng) + "\n[Common]\nMessage=0\nLanguage=0\nWarning30days=1\nWarning14days=1\nSubfolder=0\nOffsetHorizontal=50\nOffsetVertical=40\nSignedPath="
                + Path.Combine(Dir, "signed") + "\n" + sMore);
            string sPdf = Path.Combine(Dir, "three.pdf");
            // PdfSharp pages default to A4, whose 841-point height the relative test halves.
            PdfDocument doc = new PdfDocument();
            for (int i = 0; i < 3; i++)
                doc.AddPage();
            doc.Save(sPdf);
            return sPdf;
        }

        // The red area of page nPage rendered at 72 DPI, in points from the top left (the renderer
        // covers one pixel more right and below); empty when none.
        internal static Rectangle Stamp(string sPdf, int nPage)
        {
            string sOut = Path.Combine(Dir, "page");
            // At 72 DPI one pixel is one point. -singlefile writes sOut.ppm without a page-number
            // suffix, so the same file is overwritten on every call.
            Process.Start(new ProcessStartInfo("pdftoppm", $"-r 72 -f {nPage} -l {nPage} -singlefile \"{sPdf}\" \"{sOut}\"") { UseShellExecute = false }).WaitForExit();
            byte[] ppm = File.ReadAllBytes(sOut + ".ppm");
            // A binary PPM starts with its magic, width, height and maxval. Splitting into at most
            // five parts keeps the pixel bytes in the last part, so only the first three fields
            // are parsed.
            string[] head = System.Text.Encoding.ASCII.GetString(ppm, 0, 20).Split(new[] { ' ', '\n' }, 5);
            // Pixel data is taken as the final w*h*3 bytes, which avoids measuring the header but
            // assumes one byte per channel.
            int w = int.Parse(head[1]), h = int.Parse(head[2]), o = ppm.Length - w * h * 3;
            // Left and top start past the far edge and right and bottom at -1, so the first red
            // pixel sets all four. A value of r < 0 afterwards means no red was found.
            int l = w, t = h, r = -1, b = -1;
            for (int i = 0; i < w * h; i++)
                if (ppm[o + 3 * i] > 200 && ppm[o + 3 * i + 1] < 80)
                {
                    l = Math.Min(l, i % w); r = Math.Max(r, i % w);
                    t = Math.Min(t, i / w); b = Math.Max(b, i / w);
                }
            // FromLTRB takes the last red pixel's column and row. With the renderer's extra pixel,
            // a 60-point stamp at 100 spans columns 100 to 160 and comes back 60 wide.
            return r < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r, b);
        }

        /// <summary>
        /// Loads the signer assembly and calls its non-public static Main with the arguments in
        /// this process, blocking until Main returns.
        /// </summary>
        static void Signer(params string[] args)
        {
            Assembly.Load("PelsaDex").GetType("PelsaDex.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        [Fact]
        public void SignerStampsTheSignedCopyAndTheOffsetFormOneStepFurther()
        {
            string sPdf = Prepare("-1");
            string sSigned = Path.Combine(Dir, "signed", "three.pdf");
            // A signed copy left over from an earlier run would satisfy the check, so the folder
            // is removed first.
            if (Directory.Exists(Path.GetDirectoryName(sSigned)))
                Directory.Delete(Path.GetDirectoryName(sSigned), true);
            Signer("-s", sPdf);
            // IOPage -1 puts the stamp on the last page, here page 3.
            Assert.Equal(SetPlace, Stamp(sSigned, 3));

            // Prepare rewrites three.pdf unsigned, and the second form then works on that file in
            // place.
            sPdf = Prepare("-1");
            Signer(sPdf, "2");
            // 150 = 100 + OffsetHorizontal 50 and 240 = 200 + OffsetVertical 40; the size is
            // unchanged.
            Assert.Equal(new Rectangle(150, 240, 60, 30), Stamp(sPdf, 3));
        }

        // "0" all pages, "-1" the last, a page, a list; pages past the end are skipped.
        [Theory]
        [InlineData("0", "1,2,3")]
        [InlineData("-1", "3")]
        [InlineData("2", "2")]
        [InlineData("1,3", "1,3")]
        [InlineData("1,5", "1")]
        [InlineData("5", "")]
        public void ImageIsDrawnOnExactlyTheNamedPages(string sPage, string sStamped)
        {
            string sPdf = Prepare(sPage);
            // The call returns true even when no named page exists, as the "5" case shows.
            Assert.True(SignUtility.SignImageOnly(sPdf, 1, false, "-1", false));
            for (int n = 1; n <= 3; n++)
                Assert.Equal(sStamped.Split(',').Contains(n.ToString()) ? SetPlace : Rectangle.Empty, Stamp(sPdf, n));
        }

        // Relative places scale with the page height (841 for A4): on pages half as high, every page
        // gets the place and size halved once.
        [Fact]
        public void RelativePlaceIsScaledOnceOnEveryPage()
        {
            string sPdf = Prepare("0");
            string sIni = Path.Combine(Folder, "TORDALORPrinter.ini");
            // Relative=1 goes straight after the section header so it lands in [Sign].
            File.WriteAllText(sIni, File.ReadAllText(sIni).Replace("[Sign]\n", "[Sign]\nRelative=1\n"));
            PdfDocument doc = new PdfDocument();
            for (int i = 0; i < 3; i++)
                doc.AddPage().Height = PdfSharp.Drawing.XUnit.FromPoint(420.5);
            doc.Save(sPdf);
            Assert.True(SignUtility.SignImageOnly(sPdf, 1, false, "-1", false));
            for (int n = 1; n <= 3; n++)
                Assert.Equal(new Rectangle(50, 100, 30, 15), Stamp(sPdf, n));
        }

        [Fact]
        public void MissingImageFailsWithoutWritingTheFile()
        {
            string sPdf = Prepare("0", Path.Combine(Dir, "missing.png"));
            byte[] before = File.ReadAllBytes(sPdf);
            Assert.False(SignUtility.SignImageOnly(sPdf, 1, false, "-1", false));
            // The unchanged bytes show the failure comes before anything is written.
            Assert.Equal(before, File.ReadAllBytes(sPdf));
        }
    }
}
