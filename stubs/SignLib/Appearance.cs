// Stand-in for the commercial SignLib library: the visible signature (text, image) and the fonts
// it uses, drawn with PDFsharp.
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;

namespace SignLib.Pdf
{
    /// <summary>Font family names are TrueType file paths.</summary>
    class FileFontResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return File.Exists(familyName) ? new FontResolverInfo(familyName) : null;
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }

        public static string Find(string fontFile)
        {
            string[] files = { fontFile, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"),
                "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf" };
            foreach (string f in files)
            {
                if (!string.IsNullOrEmpty(f) && File.Exists(f))
                {
                    return f;
                }
            }
            throw new FileNotFoundException("No TrueType font for the signature text.", fontFile);
        }
    }

    class SignatureAppearance : IAnnotationAppearanceHandler
    {
        readonly string[] lines;
        readonly bool rtl;
        readonly string font;
        readonly double fontSize;
        readonly byte[] image;
        readonly SignatureImageType imageType;

        public SignatureAppearance(string text, bool rtl, string font, double fontSize, byte[] image, SignatureImageType imageType)
        {
            lines = string.IsNullOrEmpty(text) ? new string[0] : text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            this.rtl = rtl;
            this.font = font;
            this.fontSize = fontSize;
            this.image = image;
            this.imageType = imageType;
        }

        public void DrawAppearance(XGraphics gfx, XRect rect)
        {
            Draw(gfx, new XRect(0, 0, rect.Width, rect.Height));
        }

        /// <summary>An image PDFsharp refuses (GIF, TIFF, some PNGs) is handed over as a 32-bit PNG made with System.Drawing.</summary>
        static XImage Image(byte[] data)
        {
            try
            {
                return XImage.FromStream(new MemoryStream(data));
            }
            catch (Exception)
            {
                MemoryStream png = new MemoryStream();
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(new MemoryStream(data)))
                using (System.Drawing.Bitmap argb = new System.Drawing.Bitmap(bmp))
                {
                    argb.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                }
                png.Position = 0;
                return XImage.FromStream(png);
            }
        }

        /// <summary>Background: the image fills the box under the text. TextLeft/TextRight: text on that half, image on the other.</summary>
        public void Draw(XGraphics gfx, XRect box)
        {
            XRect text = box;
            if (image != null && image.Length > 0)
            {
                XImage img = Image(image);
                if (imageType == SignatureImageType.Background)
                {
                    gfx.DrawImage(img, box);
                }
                else
                {
                    double half = box.Width / 2;
                    XRect area = new XRect(imageType == SignatureImageType.TextLeft ? box.X + half : box.X, box.Y, half, box.Height);
                    text = new XRect(imageType == SignatureImageType.TextLeft ? box.X : box.X + half, box.Y, half, box.Height);
                    double scale = Math.Min(area.Width / img.PointWidth, area.Height / img.PointHeight);
                    double w = img.PointWidth * scale, h = img.PointHeight * scale;
                    gfx.DrawImage(img, area.X + (area.Width - w) / 2, area.Y + (area.Height - h) / 2, w, h);
                }
            }
            if (lines.Length == 0)
            {
                return;
            }
            XPdfFontOptions unicode = new XPdfFontOptions(PdfFontEncoding.Unicode);
            double size = fontSize;
            if (size <= 0)
            {
                double start = Math.Min(10, text.Height / lines.Length / 1.2);
                XFont probe = new XFont(font, start, XFontStyleEx.Regular, unicode);
                size = start;
                foreach (string line in lines)
                {
                    double width = gfx.MeasureString(line, probe).Width;
                    if (width > text.Width)
                    {
                        size = Math.Min(size, start * text.Width / width);
                    }
                }
            }
            XFont f = new XFont(font, size, XFontStyleEx.Regular, unicode);
            double y = text.Y;
            foreach (string line in lines)
            {
                gfx.DrawString(Visual(line, rtl), f, XBrushes.Black, new XRect(text.X, y, text.Width, f.GetHeight()),
                    rtl ? XStringFormats.TopRight : XStringFormats.TopLeft);
                y += f.GetHeight();
            }
        }

        static bool IsRtl(char c)
        {
            return c >= '\u0590' && c <= '\u08FF' || c >= '\uFB1D' && c <= '\uFDFF' || c >= '\uFE70' && c <= '\uFEFF';
        }

        static bool IsLtr(char c)
        {
            return char.IsLetterOrDigit(c) && !IsRtl(c);
        }

        static bool IsNumberPart(char c)
        {
            return char.IsDigit(c) || c == '.' || c == ',' || c == ':' || c == '/' || c == '-';
        }

        /// <summary>
        /// Reorders a line from logical to visual order (a small form of the Unicode bidi rules):
        /// right-to-left runs are reversed, numbers and Latin text inside them keep their order.
        /// </summary>
        static string Visual(string line, bool rtl)
        {
            char[] a = line.ToCharArray();
            if (rtl)
            {
                Reverse(a, 0, a.Length);
                Flip(a, 0, a.Length, IsLtr, IsRtl, false);
            }
            else
            {
                Flip(a, 0, a.Length, IsRtl, c => IsLtr(c) && !char.IsDigit(c), true);
            }
            return new string(a);
        }

        /// <summary>Reverses each run that starts and ends with a strong character and holds no stop character.</summary>
        static void Flip(char[] a, int from, int to, Func<char, bool> strong, Func<char, bool> stop, bool numbers)
        {
            for (int i = from; i < to; i++)
            {
                if (!strong(a[i]))
                {
                    continue;
                }
                int end = i;
                for (int j = i + 1; j < to && !stop(a[j]); j++)
                {
                    if (strong(a[j]))
                    {
                        end = j;
                    }
                }
                Reverse(a, i, end + 1 - i);
                if (numbers)
                {
                    Flip(a, i, end + 1, char.IsDigit, c => !IsNumberPart(c), false);
                }
                i = end;
            }
        }

        /// <summary>Reverses and mirrors brackets (a character reversed twice is back as it was).</summary>
        static void Reverse(char[] a, int start, int length)
        {
            Array.Reverse(a, start, length);
            for (int i = start; i < start + length; i++)
            {
                int k = "()[]{}<>".IndexOf(a[i]);
                if (k >= 0)
                {
                    a[i] = ")(][}{><"[k];
                }
            }
        }
    }
}
