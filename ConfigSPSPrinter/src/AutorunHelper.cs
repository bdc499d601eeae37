using System.Windows.Forms;
using Microsoft.Win32;

namespace PrinterPlusPlusSetupCustomAction
{
    /// <summary>
    /// Writes the right-click menu entries of PDF files again (the settings program's "Reset right
    /// click menu options" button): each entry runs the signer on the clicked file, "-s" to sign
    /// and "-m" to sign and mail, for the current user.
    /// </summary>
    public static class AutorunHelper
    {
        public static void AddPdfMenuEntries()
        {
            string sSigner = "\"" + Application.StartupPath + "\\PelsaDex.exe\" ";
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Classes\\SystemFileAssociations\\.pdf\\shell"))
            {
                rk.CreateSubKey("Sign\\command").SetValue("", sSigner + "-s \"%1\"");
                rk.CreateSubKey("Sign and mail\\command").SetValue("", sSigner + "-m \"%1\"");
            }
        }
    }
}
