/*
 * Offers a multi-select list of jurisdictions from Global.SpravParts inside the frmSearchModal
 * frame. Populate lists names that start with a Cyrillic letter first and the rest after, each
 * group sorted through JurComparer. The owner-draw handler grays items the licence does not allow
 * or that Tools.isOrigTxt flags, and paints the selection in Global.ELSelectionColor. SetResult
 * and GetResult exchange the selection with the caller as item ids.
 */
using System;
using Client.AS;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


namespace Client
{
    public class frmJurisdiction : Client.frmSearchModal
    {
        private IContainer components = null;
        private ELListBox elListBox1;

        /// <summary>
        /// Compares display text only and ignores ids. List.Sort is not stable, so items with equal
        /// names may come out in either order.
        /// </summary>
        public class JurComparer : IComparer<ELListBoxItem>
        {
            public int Compare(ELListBoxItem x, ELListBoxItem y)
            {
                string xx = x.Text;
                string yy = y.Text;

                return Tools.CompareStrings(xx, yy);
            }
        }

        public frmJurisdiction()
        {
            InitializeComponent();

            // OwnerDrawFixed makes every row go through the handler below at the list's
            // ItemHeight.
            elListBox1.DrawMode = DrawMode.OwnerDrawFixed;
            elListBox1.DrawItem += 
                new DrawItemEventHandler(ELLJurisdictions_DrawItem);

            Populate();
        }

        void ELLJurisdictions_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 comes with an empty list, so there is no item to draw.
            if (e.Index == -1) return;

            // Removing Selected with XOR and passing ELSelectionColor as the back color makes
            // DrawBackground fill the row with that color instead of the system highlight.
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

            Brush brush = Brushes.Black;
            // Grayed items stay selectable; only the text brush changes.
            if (!isAllowedJurisdiction(((ELListBoxItem)elListBox1.Items[e.Index]).Id)
                || Tools.isOrigTxt(((ELListBoxItem)elListBox1.Items[e.Index]).Text))
            {
                brush = Brushes.SlateGray;
            }
            else
            {
                brush = Brushes.Black;
            }

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.DrawString(elListBox1.Items[e.Index].ToString(),
                            Global.ELTextFont,
                            brush,
                            e.Bounds,
                            StringFormat.GenericDefault);

            e.DrawFocusRectangle();
        }

        private void frmJurisdiction_Load(object sender, EventArgs e)
        {
            SetFont();
            // The title is the localized Part text up to its first colon.
            Text = Localizable.frmDocList.Part[Localizable.lang].
                Substring(0, Localizable.frmDocList.Part[Localizable.lang].
                IndexOf(":"));
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearSelection();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
        }

        //
        // Выставляет переменные с учётом текущих настроек пользователя
        //
        private void SetFont()
        {
            elListBox1.Font = Global.ELTextFont;
        }

        //
        // Заполняет список юрисдикций
        //
        private void Populate()
        {
            // Populate rebuilds the list from scratch; BeginUpdate and EndUpdate hold back
            // repainting while items are added.
            elListBox1.Items.Clear();
            elListBox1.BeginUpdate();

            List<ELListBoxItem> jur1 = new List<ELListBoxItem>();
            List<ELListBoxItem> jur2 = new List<ELListBoxItem>();

            foreach (PartsItem it in Global.SpravParts.Items)
            {
                char beginName = it.Name[0];
                // 1024 to 1279 is U+0400 to U+04FF, the Cyrillic block. Names starting there go
                // into jur2, which is listed first.
                if (beginName >= 1024 && beginName <= 1279)
                {
                    jur2.Add(new ELListBoxItem(it.Name, it.Id));
                }
                else
                {
                    jur1.Add(new ELListBoxItem(it.Name, it.Id));
                }
            }

            jur2.Sort(new JurComparer());
            jur1.Sort(new JurComparer());

            foreach (ELListBoxItem it in jur2)
            {
                elListBox1.Items.Add(it);
            }

            foreach (ELListBoxItem it in jur1)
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
            // The selection is cleared first, so only the given ids end up selected. In
            // MultiSimple mode each SelectedItem assignment adds to the selection rather than
            // replacing it.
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
            // Ids come out in the list's display order, not in the order they were selected.
            foreach (ELListBoxItem id in elListBox1.SelectedItems)
            {
                result.Add(id.Id);
            }

            return result;
        }

        private void lbJurisdictions_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private bool isAllowedJurisdiction(int id)
        {
            // An empty licence list means no restriction, so every jurisdiction is drawn in black.
            if (Global.UserLicence.Jurisdictions.Length == 0)
            {
                return true;
            }

            foreach (int idAllowed in Global.UserLicence.Jurisdictions)
            {
                if (id == idAllowed)
                {
                    return true;
                }
            }

            return false;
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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(frmJurisdiction));
            elListBox1 = new Client.ELListBox();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonAdd
            // 
            buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            buttonAdd.Location = new System.Drawing.Point(272, 392);
            buttonAdd.Text = "Добавить в запрос";
            buttonAdd.Click += new System.EventHandler(buttonAdd_Click);
            // 
            // panel1
            // 
            panel1.Controls.Add(elListBox1);
            panel1.Size = new System.Drawing.Size(463, 357);
            // 
            // buttonClear
            // 
            buttonClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonClear.Image")));
            buttonClear.Location = new System.Drawing.Point(12, 392);
            buttonClear.Text = "Очистить";
            buttonClear.Click += new System.EventHandler(buttonClear_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            buttonCancel.Location = new System.Drawing.Point(381, 392);
            buttonCancel.Text = "Отменить";
            // 
            // elListBox1
            // 
            elListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            elListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            elListBox1.Font = new System.Drawing.Font(
                "Verdana",
                11.25F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                ((byte)(204)));
            elListBox1.FormattingEnabled = true;
            elListBox1.ItemHeight = 18;
            elListBox1.Location = new System.Drawing.Point(0, 0);
            elListBox1.Name = "elListBox1";
            elListBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            elListBox1.Size = new System.Drawing.Size(463, 344);
            elListBox1.TabIndex = 6;
            elListBox1.SelectedIndexChanged += new System.EventHandler(lbJurisdictions_SelectedIndexChanged);
            // 
            // frmJurisdiction
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(487, 430);
            Name = "frmJurisdiction";
            Load += new System.EventHandler(frmJurisdiction_Load);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
