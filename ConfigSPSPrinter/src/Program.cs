/*
 * Starts the settings program by turning on visual styles and running ConfigForm as the main
 * window until it closes.
 */
using System;
using System.Windows.Forms;

namespace ConfigSPSPrinter
{
    static class Program
    {
        /// <summary>
        /// The settings program: runs ConfigForm.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ConfigForm());
        }
    }
}
