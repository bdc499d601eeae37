/*
 * Dialog that lists the smart cards returned by SignUtility.GetCards, one tab per card holding a
 * two-column property list. Each tab's Tag packs the card's token serial, subject name and serial
 * number joined by '|'. OK unpacks the selected tab's Tag into the three public fields, which the
 * caller reads after the form closes. The designer's placeholder tabs are removed on load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Common 
{
    public partial class frmAddCard : Form
    {
        /// <summary>
        /// These stay empty strings when no tab is selected or the dialog is cancelled.
        /// </summary>
        public string SerialNumber="";
        public string Certificate="";
        public string SNCert = "";

        public frmAddCard()
        {
            InitializeComponent();
        }
        public frmAddCard(string[] args) : this()
        {
        }

        private void frmAddCard_Load(object sender, EventArgs e)
        {
            TabPage t;
            try
            {
                // Clears the designer's placeholder pages before one page per card is added.
                tabCards.TabPages.Clear();
                List<SmartCard> sc = SignUtility.GetCards();

                foreach (SmartCard card in sc)
                {
                    t = new TabPage(card.ManufacturerID + "\n" + card.Model + " Key " + card.SlotDescription);
                    t.Tag = card.TokenSerial + "|" + card.SubjectName+"|"+card.SerialNumber;
                    // The page is added to the tab control before CreateListView reads its Width
                    // and Height, so the list is sized to the control's page area.
                    tabCards.TabPages.Add(t);
                    t.Controls.Add(CreateListView(card, t));
                                        
                }
                // Tab captions contain a line break between manufacturer and model, and a 42-pixel
                // header height leaves room for both lines.
                tabCards.ItemSize = new Size(tabCards.ItemSize.Width, 42);
                
            }
            catch (Exception err)
            {
                // On failure the error is logged and shown; pages already added remain, and the
                // form still opens.
                Global.Write2Log("Load Faled with error : " + err.Message,false);
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Builds the property list for one card, inset 10 pixels from the page's top-left corner
        /// and 20 pixels narrower and 45 pixels shorter than the page.
        /// </summary>
        private ListView CreateListView(SmartCard card, TabPage t)
        {
            ListView lstView = new ListView();
            lstView.Bounds = new Rectangle(new Point(10, 10), new Size(t.Width - 20, t.Height-45));
            lstView.View = View.Details;
            // Sets or returns a value indicating whether items appear with gridlines in Detail view.
            lstView.GridLines = true;
            // add columns for the listview
            lstView.Columns.Add("", (lstView.Width - 5) / 2);
            // Each column takes half of the width minus 5; e.g. a 936-pixel list gives (936 - 5) /
            // 2 = 465 pixels per column.
            lstView.Columns.Add("", (lstView.Width - 5) / 2);

            // add items to the list view            
            ListViewItem lstViewItem = new ListViewItem(new string[] { "Card Name", card.Model });
            lstView.Items.Add(lstViewItem);

            lstViewItem = new ListViewItem(new string[] { "Card Label", card.TokenLabel });
            lstView.Items.Add(lstViewItem);
            
            lstViewItem = new ListViewItem(new string[] { "Card Serial Number", card.TokenSerial });
            lstView.Items.Add(lstViewItem);

            lstViewItem = new ListViewItem(new string[] { "Issuer Name", card.IssuerName});
            lstView.Items.Add(lstViewItem);

            lstViewItem = new ListViewItem(new string[] { "Issuer Organization", card.IssuerOrganization });
            lstView.Items.Add(lstViewItem);

            lstViewItem = new ListViewItem(new string[] { "Serial Number", card.SerialNumber });
            lstView.Items.Add(lstViewItem);

            

            lstViewItem = new ListViewItem(new string[] { "Subject Name", card.SubjectName });
            lstView.Items.Add(lstViewItem);

            lstViewItem = new ListViewItem(new string[] { "Subject Organization", card.SubjectOrganization });
            lstView.Items.Add(lstViewItem);
            
            lstViewItem = new ListViewItem(new string[] { "Valid From", card.ValidFrom });
            lstView.Items.Add(lstViewItem);

            lstViewItem = new ListViewItem(new string[] { "Valid To", card.ValidTo });
            lstView.Items.Add(lstViewItem);

            return lstView;  
        }
        
        /// <summary>
        /// Fills the selected tab's header with the window color and the others with the control
        /// color, then draws the caption 2 pixels right and 4 pixels down from the header's corner.
        /// </summary>
        private void tabCards_DrawItem(object sender, DrawItemEventArgs e)
        {
            // This event handler sets the background color of each tab.
            // It also sets the foreground color of the tab depending on
            // whether the tab is selected or not.
            if (e.Index == this.tabCards.SelectedIndex)
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
            }

            // Use TabPage's Text property to draw string. 
            TabPage tp = this.tabCards.TabPages[e.Index];
            Point p = new Point(e.Bounds.X + 2, e.Bounds.Y + 4);

            e.Graphics.DrawString(tp.Text, this.tabCards.Font, SystemBrushes.ControlText, p);
            e.DrawFocusRectangle();
        }

        private void lstProperties_DrawItem(object sender, DrawItemEventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no tab selected the form closes and leaves the fields empty.
            if (tabCards.SelectedTab == null)
            {
                Close();
                return;
            }
            // Tag order is token serial, subject name, serial number, as packed in
            // frmAddCard_Load.
            string[] tag=tabCards.SelectedTab.Tag.ToString().Split('|');
            this.SerialNumber = tag[0];
            Certificate = tag[1];
            SNCert = tag[2];
            Console.WriteLine(SerialNumber + ":" + SNCert);
            Close();   
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
