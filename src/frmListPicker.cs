/*
 * Shows a multi-select list of reference items for a search filter and converts between the
 * selected items and their integer ids. A subclass passes a localized caption array and the items.
 * The constructor builds the designer controls, switches the list to owner drawing and fills it
 * once. SetResult and GetResult, overrides from frmSearchModal, load and read lists of ids. The
 * Clear button goes through ClearSelection and deselects every item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Dialog for choosing several items of one reference list for a search (document types,
    /// statuses, languages), made like frmJurisdiction.
    /// </summary>
    public class frmListPicker : Client.frmSearchModal
    {
        private IContainer components = null;
        private ELListBox elListBox1;
        // the field label of the list ("Тип документа:"); the title is its text before the colon
        private String[] caption;
        /// <summary>
        /// Copied into the list box once by Populate in the constructor and not read after that.
        /// </summary>
        private List<ELListBoxItem> items;

        protected frmListPicker(String[] caption, List<ELListBoxItem> items)
        {
            this.caption = caption;
            this.items = items;
            InitializeComponent();

            // With fixed owner drawing, elListBox1_DrawItem paints every row at the 18-pixel
            // ItemHeight.
            elListBox1.DrawMode = DrawMode.OwnerDrawFixed;
            elListBox1.DrawItem += new DrawItemEventHandler(elListBox1_DrawItem);

            Populate();
        }

        void elListBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 arrives when there is no item to paint, for example in an empty list.
            if (e.Index == -1) return;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The Selected bit is known to be set, so XOR clears it. DrawBackground then fills
                // the row with ELSelectionColor instead of the system highlight, and the text
                // below stays black.
                e = new DrawItemEventArgs(e.Graphics,
                    Global.ELTextFont,
                    e.Bounds,
                    e.Index,
                    e.State ^ DrawItemState.Selected,
                    e.ForeColor,
                    Global.ELSelectionColor);
            }
            e.DrawBackground();

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.DrawString(elListBox1.Items[e.Index].ToString(),
                            Global.ELTextFont,
                            Brushes.Black,
                            e.Bounds,
                            StringFormat.GenericDefault);

            e.DrawFocusRectangle();
        }

        private void frmListPicker_Load(object sender, EventArgs e)
        {
            elListBox1.Font = Global.ELTextFont;
            // The caption must contain a colon. IndexOf returns -1 otherwise, and Substring
            // throws.
            Text = caption[Localizable.lang].Substring(0, caption[Localizable.lang].IndexOf(":"));
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearSelection();
        }

        //
        // Заполняет список
        //
        private void Populate()
        {
            elListBox1.Items.Clear();
            // Begin/EndUpdate suppress repainting while the items are added one by one.
            elListBox1.BeginUpdate();

            foreach (ELListBoxItem it in items)
            {
                elListBox1.Items.Add(it);
            }

            elListBox1.EndUpdate();
        }

        public override void ClearSelection()
        {
            elListBox1.ClearSelected();
        }

        //
        // Выставляет результаты в контрол
        //
        public override void SetResult(List<int> selected)
        {
            // In MultiSimple mode, assigning SelectedItem adds to the selection instead of
            // replacing it, so after the loop every id that matches an item is selected.
            elListBox1.SelectedItems.Clear();
            foreach (int id in selected)
            {
                elListBox1.SelectedItem = elListBox1.GetItemById(id);
            }
        }

        //
        // Возвращает результаты контрола
        //
        public override List<int> GetResult()
        {
            List<int> result = new List<int>();
            // SelectedItems follows list order, not the order of clicking. An empty selection
            // yields an empty list.
            foreach (ELListBoxItem item in elListBox1.SelectedItems)
            {
                result.Add(item.Id);
            }

            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            elListBox1 = new Client.ELListBox();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonAdd
            // 
            buttonAdd.Location = new System.Drawing.Point(272, 392);
            // 
            // panel1
            // 
            panel1.Controls.Add(elListBox1);
            panel1.Size = new System.Drawing.Size(463, 357);
            // 
            // buttonClear
            // 
            buttonClear.Location = new System.Drawing.Point(12, 392);
            buttonClear.Click += new System.EventHandler(buttonClear_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new System.Drawing.Point(381, 392);
            // 
            // elListBox1
            // 
            elListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            elListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            elListBox1.FormattingEnabled = true;
            elListBox1.ItemHeight = 18;
            elListBox1.Location = new System.Drawing.Point(0, 0);
            elListBox1.Name = "elListBox1";
            elListBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            elListBox1.Size = new System.Drawing.Size(463, 344);
            elListBox1.TabIndex = 0;
            // 
            // frmListPicker
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(487, 430);
            Name = "frmListPicker";
            Load += new System.EventHandler(frmListPicker_Load);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
