using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DebenuPDFLibraryDLL1016;

namespace Common
{
    /// <summary>
    /// Dynamic signing: shows the first page of sPages; a click on it signs the file in place at
    /// that point. ShowDialog returns Yes only when the file was signed. The card signing uses the
    /// certificate and PIN that SignUtility already holds from SignDirect (sCert, sPin).
    /// </summary>
    public class DocForm : Form
    {
        public string sErr = "";
        private string m_sFilePath, m_sPage;
        private bool m_bNotary, m_bNotaryImg;
        private const int nDPI = 96;
        private Panel pnlPage = new Panel();
        private PictureBox picPage = new PictureBox();

        public DocForm(string sFilePath, string sCert, string sPin, string sPages, bool bNotary, bool bNotaryImg)
        {
            m_sFilePath = sFilePath;
            m_sPage = sPages.Split(',')[0];
            m_bNotary = bNotary;
            m_bNotaryImg = bNotaryImg;

            Text = Path.GetFileName(sFilePath);
            pnlPage.Dock = DockStyle.Fill;
            pnlPage.AutoScroll = true;
            picPage.SizeMode = PictureBoxSizeMode.AutoSize;
            picPage.Cursor = Cursors.Cross;
            picPage.MouseClick += picPage_MouseClick;
            pnlPage.Controls.Add(picPage);
            Controls.Add(pnlPage);
            ClientSize = new Size(850, 900);
            StartPosition = FormStartPosition.CenterScreen;
            Load += DocForm_Load;
        }

        private void DocForm_Load(object sender, EventArgs e)
        {
            string sImage = Path.GetTempFileName();
            PDFLibrary dbtPDFLibrary = new PDFLibrary(Application.StartupPath + "\\DebenuPDFLibraryDLL1016.dll");
            dbtPDFLibrary.UnlockKey("<debenu-license-key>");
            // The pages setting may say "0" (all pages: the first is shown) or "-1" (the last page).
            bool bLoaded = dbtPDFLibrary.LoadFromFile(m_sFilePath, "") == 1;
            if (m_sPage == "0")
                m_sPage = "1";
            else if (m_sPage == "-1")
                m_sPage = dbtPDFLibrary.PageCount().ToString();
            if (!bLoaded || dbtPDFLibrary.RenderPageToFile(nDPI, m_sPage.ToInt(), 0, sImage) == 0)
            {
                sErr = "Failed to show " + m_sFilePath;
                Global.Write2Log("DocForm : " + sErr);
                DialogResult = DialogResult.No;
                return;
            }
            using (Image img = Image.FromFile(sImage))
            {
                picPage.Image = new Bitmap(img);
            }
            File.Delete(sImage);
        }

        private void picPage_MouseClick(object sender, MouseEventArgs e)
        {
            SignOnPoint(e.X * 72.0 / nDPI, e.Y * 72.0 / nDPI);
        }

        /// <summary>
        /// Signs at x, y in PDF points from the page's top left and closes the form.
        /// </summary>
        public void SignOnPoint(double x, double y)
        {
            bool bRes = false;
            try
            {
                if (m_bNotary)
                    bRes = SignUtility.DigitallyNotarySignPDFFileOnPoint(m_sFilePath, m_sFilePath, x, y, m_sPage, ref sErr, 1, m_bNotaryImg);
                else
                    bRes = SignUtility.DigitallySignPDFFileOnPoint(m_sFilePath, m_sFilePath, x, y, m_sPage);
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                Global.Write2Log("DocForm : signing failed : " + ex.Message);
            }
            DialogResult = bRes ? DialogResult.Yes : DialogResult.No;
            Close();
        }
    }
}
