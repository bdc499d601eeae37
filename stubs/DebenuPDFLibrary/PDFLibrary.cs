// Stand-in for the commercial library DebenuPDFLibraryDLL1016 (class PDFLibrary):
// the members the project calls, done with PDFsharp; pages are rendered by Ghostscript (gs)
// and printed through CUPS (lp). Results are 1 for success, 0 for failure.
using System;
using System.Diagnostics;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace DebenuPDFLibraryDLL1016
{
    public class PDFLibrary
    {
        PdfDocument doc;
        PdfPage page;
        string password;
        int current;
        XImage image;
        double[] mask;
        bool unlocked;

        // The real wrapper loads its native DLL from dllPath; here the library is this assembly.
        public PDFLibrary(string dllPath)
        {
        }

        /// <summary>
        /// Always true in this stub, whereas the real wrapper reports whether its native library
        /// could be loaded from the given path.
        /// </summary>
        public bool LibraryLoaded()
        {
            return true;
        }

        // Any key unlocks: the stand-in keeps no licence logic.
        public int UnlockKey(string licenseKey)
        {
            unlocked = true;
            return 1;
        }

        public int Unlocked()
        {
            return unlocked ? 1 : 0;
        }

        public int LoadFromFile(string fileName, string password)
        {
            doc = null;
            page = null;
            try
            {
                this.password = password;
                current = 0;
                Open(File.ReadAllBytes(fileName));
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        void Open(byte[] pdf)
        {
            doc = PdfReader.Open(new MemoryStream(pdf), password, PdfDocumentOpenMode.Modify);
            page = doc.PageCount > current ? doc.Pages[current] : null;
        }

        // PDFsharp writes a document only once: write it and reopen the written copy.
        byte[] Snapshot()
        {
            MemoryStream ms = new MemoryStream();
            doc.Save(ms);
            byte[] pdf = ms.ToArray();
            Open(pdf);
            return pdf;
        }

        public int PageCount()
        {
            return doc == null ? 0 : doc.PageCount;
        }

        public int SelectPage(int pageNumber)
        {
            if (pageNumber < 1 || pageNumber > PageCount())
                return 0;
            current = pageNumber - 1;
            page = doc.Pages[current];
            return 1;
        }

        public double PageHeight()
        {
            return page == null ? 0 : page.Height.Point;
        }

        public double PageWidth()
        {
            return page == null ? 0 : page.Width.Point;
        }

        public int AddImageFromFile(string fileName, int options)
        {
            try
            {
                try
                {
                    image = XImage.FromFile(fileName);
                }
                catch (Exception)
                {
                    // An image PDFsharp refuses (GIF, TIFF, some PNGs) goes over as a 32-bit PNG made with System.Drawing.
                    MemoryStream png = new MemoryStream();
                    using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(fileName))
                    using (System.Drawing.Bitmap argb = new System.Drawing.Bitmap(bmp))
                    {
                        argb.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    png.Position = 0;
                    image = XImage.FromStream(png);
                }
                return 1;
            }
            catch (Exception)
            {
                image = null;
                return 0;
            }
        }

        // Colours with every component in [low, high] (0..1) are not drawn.
        public int SetImageMask(double red1, double green1, double blue1, double red2, double green2, double blue2)
        {
            mask = new double[] { red1, red2, green1, green2, blue1, blue2 };
            return 1;
        }

        // (left, top) is the image's top-left corner in points from the page's bottom left.
        public int DrawImage(double left, double top, double width, double height)
        {
            if (page == null || image == null)
                return 0;
            try
            {
                using (XGraphics gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                {
                    gfx.DrawImage(image, left, page.Height.Point - top, width, height);
                }
                if (mask != null)
                    ApplyMask();
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        // Sets a colour-key /Mask on the images this library placed on the page.
        void ApplyMask()
        {
            PdfDictionary xobjects = page.Elements.GetDictionary("/Resources").Elements.GetDictionary("/XObject");
            foreach (PdfItem item in xobjects.Elements.Values)
            {
                PdfImage img = (item is PdfReference r ? r.Value : item) as PdfImage;
                if (img == null || img.Elements.ContainsKey("/SMask"))
                    continue;
                string cs = img.Elements["/ColorSpace"] is PdfName name ? name.Value : "";
                int n = cs == "/DeviceRGB" ? 6 : cs == "/DeviceGray" ? 2 : 0;
                int max = (1 << img.Elements.GetInteger("/BitsPerComponent")) - 1;
                PdfArray a = new PdfArray(doc);
                for (int i = 0; i < n; i++)
                    a.Elements.Add(new PdfInteger((int)(i % 2 == 0 ? Math.Floor(mask[i] * max) : Math.Ceiling(mask[i] * max))));
                if (n > 0)
                    img.Elements["/Mask"] = a;
            }
        }

        public int SaveToFile(string fileName)
        {
            if (doc == null)
                return 0;
            try
            {
                File.WriteAllBytes(fileName, Snapshot());
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        // Renders page Page (1-based) to a PNG file at DPI with Ghostscript.
        public int RenderPageToFile(int DPI, int Page, int Options, string FileName)
        {
            // Options is ignored here and the output is always a PNG, whereas the real library
            // picks the image format from Options.
            if (Page < 1 || Page > PageCount())
                return 0;
            string png = FileName.Replace('\\', Path.DirectorySeparatorChar);
            File.Delete(png);
            string pdf = SaveTemp();
            int rc = Run("gs", "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=png16m -r" + DPI + " -dFirstPage=" + Page + " -dLastPage=" + Page
                + " \"-sOutputFile=" + png + "\" \"" + pdf + "\"");
            File.Delete(pdf);
            return rc == 0 && File.Exists(png) ? 1 : 0;
        }

        // Hands pages StartPage..EndPage to the printing system (CUPS lp).
        public int PrintDocument(string PrinterName, int StartPage, int EndPage, int Options)
        {
            if (StartPage < 1 || StartPage > EndPage || EndPage > PageCount())
                return 0;
            string pdf = SaveTemp();
            int rc = Run("lp", "-d \"" + PrinterName + "\" -P " + StartPage + "-" + EndPage + " \"" + pdf + "\"");
            File.Delete(pdf);
            return rc == 0 ? 1 : 0;
        }

        string SaveTemp()
        {
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(pdf, Snapshot());
            return pdf;
        }

        static int Run(string program, string arguments)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(program, arguments);
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit();
                    return p.ExitCode;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
