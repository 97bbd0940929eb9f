/*
 * Lets the user pick one organization from Global.SpravOrgs in an owner-drawn list; SetResult
 * preselects an id and GetResult reads it back, with 0 meaning nothing selected.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Client
{
    public partial class frmIssuedOrg : frmSearchModal
    {
        public frmIssuedOrg()
        {
            InitializeComponent();
            // Fixed-height owner draw means elListBox1_DrawItem paints every row.
            elListBox1.DrawMode = DrawMode.OwnerDrawFixed;
            elListBox1.DrawItem += new DrawItemEventHandler(elListBox1_DrawItem);
        }

        void elListBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 means there is no item to draw.
            if (e.Index == -1)
                return;

            // A selected row is redrawn with the Selected flag cleared and Global.ELSelectionColor
            // as back color, so DrawBackground fills it with that color instead of the system
            // highlight; text stays black either way.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                e = new DrawItemEventArgs(e.Graphics,
                                          Global.ELTextFont,
                                          e.Bounds,
                                          e.Index,
                                          e.State ^ DrawItemState.Selected,
                                          e.ForeColor,
                                          Global.ELSelectionColor);

            e.DrawBackground();

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            e.Graphics.DrawString(
                elListBox1.Items[e.Index].ToString(),
                Global.ELTextFont, Brushes.Black,
                e.Bounds,
                StringFormat.GenericDefault);

            e.DrawFocusRectangle();
        }

        private void frmIssuedOrg_Load(object sender, EventArgs e)
        {
            SetFont();

            // The title is the localized organization label cut before its colon, e.g.
            // "Organization:" becomes "Organization".
            this.Text = Localizable.frmDocList.Org[Localizable.lang].Substring(0, Localizable.frmDocList.Org[Localizable.lang].IndexOf(":"));


            Populate();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearSelection();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
           
        }

        private void SetFont()
        {
            elListBox1.Font = Global.ELTextFont;
        }

        private void Populate()
        {
            // Filling only an empty list avoids duplicating items if the form loads again; Sorted
            // set before adding keeps entries alphabetical, and blank names are skipped.
            if (elListBox1.Items.Count == 0)
            {
                elListBox1.Sorted = true;
                elListBox1.BeginUpdate();

                foreach (AS.OrgsItem item in Global.SpravOrgs.Items)
                {
                    if (item.Name != "")
                        elListBox1.Items.Add(new ELListBoxItem(item.Name, item.Id));
                }

                elListBox1.EndUpdate();
            }
        }

        public override void ClearSelection()
        {
            elListBox1.ClearSelected();
        }

        //for Edit
        public void SetResult(int selected)
        {
            elListBox1.SelectedItems.Clear();
            // Ids of 0 or less leave nothing selected, matching GetResult's 0 for no selection.
            if (selected > 0)
                elListBox1.SelectedItem = elListBox1.GetItemById(selected);
        }

        public int GetResult()
        {
            if (elListBox1.SelectedItem != null)
                return ((ELListBoxItem)elListBox1.SelectedItem).Id;

            return 0;
        }
    }
}
