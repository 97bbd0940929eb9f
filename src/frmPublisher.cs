/*
 * A modal picker that lists publishers from Global.SpravPress in a sorted, owner-drawn list box.
 * On Load it sets the font, takes the title from the localized text before its colon, and fills
 * the list once. Callers preselect an id with SetResult and read the chosen id back with
 * GetResult, where 0 means nothing is selected.
 */
using System;
using System.Net.Sockets;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Windows.Forms;

using Client.AS;

namespace Client
{
    /// <summary>
    /// Класс формы выпуска издания
    /// </summary>
    public class frmPublisher : frmSearchModal
    {
        private System.ComponentModel.IContainer components;
        private ELListBox elListBox1;

        #region Код, созданный конструктором форм

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            elListBox1 = new ELListBox();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonAdd
            // 
            buttonAdd.Location = new Point(465, 486);
            buttonAdd.Text = "Добавить в запрос";
            buttonAdd.Click += new EventHandler(buttonAdd_Click);
            // 
            // panel1
            // 
            panel1.Controls.Add(elListBox1);
            panel1.Size = new Size(656, 448);
            // 
            // buttonClear
            // 
            buttonClear.Location = new Point(12, 486);
            buttonClear.Text = "Очистить";
            buttonClear.Click += new EventHandler(buttonClear_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(574, 486);
            buttonCancel.Text = "Отменить";
            // 
            // elListBox1
            // 
            elListBox1.BorderStyle = BorderStyle.FixedSingle;
            elListBox1.Dock = DockStyle.Fill;
            elListBox1.Font = new Font("Verdana", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            elListBox1.FormattingEnabled = true;
            elListBox1.ItemHeight = 18;
            elListBox1.Location = new Point(0, 0);
            elListBox1.Name = "elListBox1";
            elListBox1.Size = new Size(656, 434);
            elListBox1.TabIndex = 1;
            // 
            // frmPublisher
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(680, 524);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmPublisher";
            Load += new EventHandler(frmPublisher_Load);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Конструктор

        public frmPublisher()
        {
            InitializeComponent();            
            // Owner-drawn fixed mode makes elListBox1_DrawItem paint every row at the set item
            // height.
            elListBox1.DrawMode = DrawMode.OwnerDrawFixed;            
            elListBox1.DrawItem += new DrawItemEventHandler(elListBox1_DrawItem);
        }

        #endregion

        #region Методы, перегружаемые из основного класса
        //рисование элементов
        private void elListBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 comes in when there is no item to draw.
            if (e.Index == -1) return;
            // Selected rows are redrawn with the Selected flag cleared by XOR and with
            // Global.ELSelectionColor as the back color, so DrawBackground paints that color
            // instead of the system highlight.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                e = new DrawItemEventArgs(e.Graphics, Global.ELTextFont, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Global.ELSelectionColor);
            e.DrawBackground();
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.DrawString(elListBox1.Items[e.Index].ToString(), Global.ELTextFont, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        private void frmPublisher_Load(object sender, EventArgs e)
        {
            SetFont();
            // Uses the localized text up to its first colon; a text such as Publisher: gives the
            // title Publisher.
            Text = Localizable.frmDocList.Publisher[Localizable.lang].Substring(0, Localizable.frmDocList.Publisher[Localizable.lang].IndexOf(":"));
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
            // Fills the list only while it is empty, so a repeated Load does not add duplicates.
            if (elListBox1.Items.Count == 0)
            {
                // Sorted is set before adding so that items go in alphabetically by display name;
                // BeginUpdate and EndUpdate hold back redraws, and entries with empty names are
                // skipped.
                elListBox1.Sorted = true;
                elListBox1.BeginUpdate();
                foreach (PressItem pi in Global.SpravPress.Items)
                {
                    if (pi.Name != "") 
                        elListBox1.Items.Add(new ELListBoxItem(pi.Name, pi.Id));
                }
                elListBox1.EndUpdate();
            }
        }

        public override void ClearSelection()
        {
            elListBox1.ClearSelected();
        }

        #endregion

        #region Методы, доступные из вне

        public void SetResult(int selected)
        {
            // Always clears the selection first; an id of 0 or less leaves nothing selected.
            elListBox1.SelectedItems.Clear();
            if (selected > 0)
                elListBox1.SelectedItem = elListBox1.GetItemById(selected);
        }

        public int GetResult()
        {
            // Returns the Id stored in the selected ELListBoxItem, or 0 when nothing is selected.
            if (elListBox1.SelectedItem != null)
                return ((ELListBoxItem)elListBox1.SelectedItem).Id;
            else
                return 0;
        }

        #endregion
    }
}
