/*
 * A modal picker that lists registry organizations by name so the caller can preset and read back
 * one selected organization Id. The constructor switches the list to owner drawing so selected
 * rows use the shared selection colour and font. Loading sets the font and title, then fills the
 * list once. SetResult and GetResult exchange the chosen Id, with 0 meaning nothing selected.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Client
{
    public partial class frmRegulator : frmSearchModal
    {
        public frmRegulator()
        {
            InitializeComponent();

            // Owner drawing must be set before the handler is hooked, or the list paints itself
            // and DrawItem is never raised.
            this.elListBox1.DrawMode = DrawMode.OwnerDrawFixed;
            this.elListBox1.DrawItem += new DrawItemEventHandler(this.elListBox1_DrawItem);
        }

        private void elListBox1_DrawItem(Object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the list is empty or nothing is being drawn, so there is no item to
            // paint.
            if (e.Index == -1) return;

            // The Selected flag is cleared with XOR, so DrawBackground fills with
            // Global.ELSelectionColor instead of the system highlight.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e = new DrawItemEventArgs(e.Graphics,
                                          Global.ELTextFont,
                                          e.Bounds,
                                          e.Index,
                                          e.State ^ DrawItemState.Selected,
                                          e.ForeColor,
                                          Global.ELSelectionColor);
            }

            e.DrawBackground();
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // Text is always black, whether or not the row is selected.
            e.Graphics.DrawString(this.elListBox1.Items[e.Index].ToString(),
                                  Global.ELTextFont,
                                  Brushes.Black,
                                  e.Bounds,
                                  StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        private void frmRegulator_Load(Object sender, EventArgs e)
        {
            SetFont();
            // The title is the localized Regulator string up to its first colon, so that string
            // must contain a colon.
            this.Text = Localizable.frmDocList.Regulator[Localizable.lang]
                                              .Substring(0, Localizable.frmDocList.Regulator[Localizable.lang].IndexOf(":"));
            Populate();
        }

        private void buttonClear_Click(Object sender, EventArgs e)
        {
            ClearSelection();
        }

        private void buttonAdd_Click(Object sender, EventArgs e)
        {
        }

        private void SetFont()
        {
            this.elListBox1.Font = Global.ELTextFont;
        }

        private void Populate()
        {
            // The list is filled only while empty, so loading the form again does not duplicate
            // entries.
            if (elListBox1.Items.Count == 0)
            {
                // Sorting is turned on before items are added, so each item is inserted in order
                // by name. BeginUpdate holds off repainting until EndUpdate.
                elListBox1.Sorted = true;
                elListBox1.BeginUpdate();

                foreach (AS.OrgsRegItem item in Global.SpravOrgsReg.Items)
                {
                    // Organizations with an empty name are skipped, so their Ids can never be
                    // selected.
                    if (item.Name != "")
                    {
                        elListBox1.Items.Add(new ELListBoxItem(item.Name, item.Id));
                    }
                }

                elListBox1.EndUpdate();
            }
        }

        public override void ClearSelection()
        {
            elListBox1.ClearSelected();
        }

        public void SetResult(Int32 selected)
        {
            elListBox1.SelectedItems.Clear();

            // Ids of 0 or below leave the list with no selection.
            if (selected > 0)
            {
                elListBox1.SelectedItem = elListBox1.GetItemById(selected);
            }
        }

        public Int32 GetResult()
        {
            if (elListBox1.SelectedItem != null)
            {
                return ((ELListBoxItem)elListBox1.SelectedItem).Id;
            }
            else
            {
                // 0 is returned when nothing is selected, matching what SetResult treats as no
                // selection.
                return 0;
            }
        }
    }
}
