using System.Drawing.Printing;
using System.Windows.Forms;
using DebenuPDFLibraryDLL1016;

namespace Common
{
    /// <summary>
    /// Prints a PDF file through the PDF library: to the printer chosen in the print dialog, or to
    /// a named printer.
    /// </summary>
    public class PrintUtility
    {
        public static bool PrintDocument(string sFile)
        {
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.AllowSomePages = true;
                dlg.PrinterSettings = new PrinterSettings();
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                PrinterSettings ps = dlg.PrinterSettings;
                if (ps.PrintRange == PrintRange.SomePages)
                    return Print(sFile, ps.PrinterName, ps.FromPage, ps.ToPage);
                return Print(sFile, ps.PrinterName, 1, 0);
            }
        }

        public static bool PrintDocument(string sFile, string sPrinterName)
        {
            return Print(sFile, sPrinterName, 1, 0);
        }

        /// <summary>
        /// Prints the pages nFrom to nTo; nTo 0 is the last page.
        /// </summary>
        private static bool Print(string sFile, string sPrinterName, int nFrom, int nTo)
        {
            PDFLibrary dbtPDFLibrary = new PDFLibrary(Application.StartupPath + "\\DebenuPDFLibraryDLL1016.dll");
            if (!dbtPDFLibrary.LibraryLoaded())
                return false;
            dbtPDFLibrary.UnlockKey("<debenu-license-key>");
            if (dbtPDFLibrary.Unlocked() == 0 || dbtPDFLibrary.LoadFromFile(sFile, "") == 0)
                return false;
            if (nTo == 0)
                nTo = dbtPDFLibrary.PageCount();
            Global.Write2Log("PrintDocument : " + sFile + " to " + sPrinterName);
            return dbtPDFLibrary.PrintDocument(sPrinterName, nFrom, nTo, 0) == 1;
        }
    }
}
