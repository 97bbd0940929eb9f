/*
 * Shows, inside a borderless child panel, the new links recorded for one document. The document's
 * name is shown above a grid with one row per link, holding the link type, the part image, the
 * linked name and a checkbox. Clicking a row opens the linked document through the caller-supplied
 * delegates, and the checkboxes mark links to accept. When the form closes, each ticked link is
 * accepted on the item returned by Global.SpravControl.GetItem(docID, parentID), and
 * CbOnAcceptNewLink is then called. CreateForm builds the controls when the form loads, and
 * ResizePanel rebuilds them for a new container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Client
{
    public class frmUpdatedLinks : Form
    {
        #region External Events
        /// <summary>
        /// Delegates set by the owner; each is checked for null before it is called, so any of them
        /// may be left unset.
        /// </summary>
        public dShowDocView CbShowDocView;
        public dOptimizeThematics CbOptimizeThematics;
        public dVoid CbRefreshRecents;
        public dOnAcceptNewLink CbOnAcceptNewLink;
        #endregion

        #region Fields
        ELButton elButtonClose = new ELButton();
        /// <summary>
        /// Area the form is laid out in; SetSize and the grid's height limit are derived from it.
        /// </summary>
        Rectangle Container = new Rectangle();

        ELLabel ELLHeader = new ELLabel();
        ELGrid ELGridDocName = new ELGrid();
        ELGrid ELGrid1 = new ELGrid();

        /// <summary>
        /// State of the check-all toggle on the checkbox column header; the first header click
        /// ticks every row.
        /// </summary>
        bool toCheckAll = false;
        List<AS.DocLinkItem> Items = new List<Client.AS.DocLinkItem>();
        string docName; 
        int docID;
        int parentID;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;

        #endregion

        #region Props
        /// <summary>
        /// Must be assigned before the form closes, because FormClosed calls Close on it without a
        /// null check.
        /// </summary>
        public TransparentForm Shadow { get; set; }

        #endregion



        #region Construct/Destruct

        /// <summary>
        /// Reads the links once, here; the rows built by FillGrid come from this list.
        /// </summary>
        public frmUpdatedLinks(int parentId, int id, Rectangle container, string docName)
        {
            InitializeComponent();      //windows

            this.SetStyle(ControlStyles.Opaque, true);

            // A non-top-level form can be added as a child control of the host; KeyPreview lets
            // Escape and Return reach frmUpdatedLinks_KeyDown before the focused control.
            TopLevel = false;
            KeyPreview = true;
            this.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            docID = id;
            this.docName = docName;
            parentID = parentId;
            Container = container;
            SetSize();

            Items = Global.SpravControl.GetItem(docID, parentID).NewLinks;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region SetSize/CreateForm

        //устанавливает размер формы по растягиваемой панели и размер отбрасываемой тени
        public void SetSize()
        {
            // For example, a 600x400 container with left and bottom shadow margins of 10 gives a
            // 590x390 form.
            Size = new Size(Container.Width - Global.ShadowMargins.LeftMargin, Container.Height - Global.ShadowMargins.BottomMargin);
        }

        //создает элементы формы
        private void CreateForm()
        {
            #region constants

            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            string thisNamespace = thisExe.EntryPoint.ReflectedType.Namespace;

            #endregion

            #region elButtonClose
            elButtonClose.Size = new Size(75, 26);
            elButtonClose.Text = Localizable.Miscellaneous.OK[Localizable.lang];
            elButtonClose.UseVisualStyleBackColor = true;
            elButtonClose.DialogResult = DialogResult.OK;
            // Places the 75-pixel button 26 pixels from the right edge, on the same top line as
            // the header.
            elButtonClose.Location = new Point(this.Width - elButtonClose.Width - 26, 20);
            elButtonClose.Click += new System.EventHandler(this.elButtonClose_Click);
            // Routes the button's keys to the form handler, so Escape or Return closes the form
            // while the button has focus.
            elButtonClose.KeyDown += new KeyEventHandler(frmUpdatedLinks_KeyDown);
            panel1.Controls.Add(elButtonClose);
            #endregion

            #region LBHeader
            ELLHeader.Font = Global.ELH2Font;
            ELLHeader.ForeColor = Global.ELForeColor;
            ELLHeader.Text = Localizable.frmUppdatedLinks.Amendings[Localizable.lang];
            ELLHeader.Location = new Point(20, 20);
            ELLHeader.Width = this.Width - 40;
            #endregion

            #region ELGridDocName
            FormatGridDocName();
            FillGridDocName();

            ELGridDocName.Location = new Point(ELLHeader.Location.X, ELLHeader.Location.Y + ELLHeader.Height + 20);
            // The height comes from Rows[0], so FillGridDocName must add its single row first.
            ELGridDocName.Size = new Size(this.Width - 40, ELGridDocName.Rows[0].Height);

            panel1.Controls.Add(ELLHeader);
            panel1.Controls.Add(ELGridDocName);
            #endregion

            ELGrid1.Location = new Point(ELGridDocName.Location.X, ELGridDocName.Location.Y + ELGridDocName.Height + 10);
            // Room left for the links grid: from its top down to the container's bottom, minus the
            // shadow margin and a 20-pixel gap.
            int maxGridHeight = Container.Height - Global.ShadowMargins.BottomMargin - ELGrid1.Location.Y - 20;
            #region elGrid1

            ELGrid1.SelectionChanged += new System.EventHandler(this.ELGrid1_SelectionChanged);
            ELGrid1.CellMouseClick += new DataGridViewCellMouseEventHandler(ELGrid1_CellMouseClick);
            ELGrid1.CellMouseLeave += new DataGridViewCellEventHandler(ELGrid1_CellMouseLeave);
            ELGrid1.CellMouseEnter += new DataGridViewCellEventHandler(ELGrid1_CellMouseEnter);
            ELGrid1.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(ELGrid1_CellMouseDoubleClick);
            ELGrid1.KeyDown +=new KeyEventHandler(ELGrid1_KeyDown);
            ELGrid1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(ELGrid1_ColumnHeaderMouseClick);
            ELGrid1.CellMouseMove += new DataGridViewCellMouseEventHandler(ELGrid1_CellMouseMove);

            // The width is set before FormatGrid because AdjustGridColunmWidth sizes the name
            // column from ELGrid1.Width.
            ELGrid1.Width = this.Width - 40;
            FormatGrid();
            FillGrid();
            // The height is computed after FillGrid because it is summed from the filled rows.
            ELGrid1.Height = CalculateGridHeight(maxGridHeight);
            ELGrid1.ScrollBars = ScrollBars.Vertical;
            panel1.Controls.Add(ELGrid1);
            #endregion

            ELGrid1.Focus();
        }

        /// <summary>
        /// If the document cannot be turned into a search result, it is not added to recents and
        /// parentIds stays null, but the recents refresh and the document view still run.
        /// </summary>
        private void OpenDocument(int doc_id)
        {
            this.Cursor = Cursors.WaitCursor;

            int[] parentIds = null;
            AS.SearchResultItem searchResultItem = Tools.DocEntryToSearchResultItem(Global.nc.GetDocument(doc_id, false));

            if (searchResultItem != null)
            {
                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                string thisNamespace = thisExe.EntryPoint.ReflectedType.Namespace;
                // Only when the entry point's namespace is "Client" is a hidden result (Visible 0)
                // made visible before it is stored in recents.
                if (thisNamespace == "Client")
                    if (searchResultItem.Visible == 0)
                        searchResultItem.Visible = 1;

                Global.SpravRecent.Add(searchResultItem);

                if (CbOptimizeThematics != null)
                    parentIds = CbOptimizeThematics(searchResultItem.Thematics);

            }

            //обновить список последних
            if (CbRefreshRecents != null)
                CbRefreshRecents();

            if (CbShowDocView != null)         //отображаем документ
                CbShowDocView(doc_id, parentIds, "", "");
            
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region EventHandlers

        #region FormEvents
        private void elButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Adds the header height to the height of each row and caps the total at maxheight; for
        /// example a 24 header and rows of 30, 30 and 40 give 124, and an empty grid gives 0.
        /// </summary>
        private int CalculateGridHeight(int maxheight)
        {
            int h = (ELGrid1.Rows.Count > 0) ? ELGrid1.ColumnHeadersHeight : 0;
            for (int i = 0; i < ELGrid1.Rows.Count; i++)
                h += ELGrid1.Rows[i].Height;
            if (h > maxheight) h = maxheight;
            return h;
        }
        #endregion
        #region ELGrid1 Events
        /// <summary>
        /// Hovering selects the row under the mouse, so in the click handler SelectedRows[0] is the
        /// hovered row.
        /// </summary>
        void ELGrid1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                ELGrid1.Rows[e.RowIndex].Selected = true;
                ELGrid1.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Column 3 holds the checkboxes. A click elsewhere in a row opens the document whose id is
        /// stored in the row's Tag when the hand cursor is showing; otherwise it only sets the hand
        /// cursor, so the next click opens the document.
        /// </summary>
        void ELGrid1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (ELGrid1.SelectedRows.Count > 0 && e.RowIndex > -1 && e.ColumnIndex != 3)
            {
                if (ELGrid1.Cursor == Cursors.Hand)
                {
                    ELGrid1.Cursor = Cursors.WaitCursor;
                    OpenDocument((int)ELGrid1.SelectedRows[0].Tag);
                    ELGrid1.ClearSelection();
                    ELGrid1.Cursor = Cursors.Default;
                }
                else
                    ELGrid1.Cursor = Cursors.Hand;
            }
            //отработать флаги
            else
                if (e.ColumnIndex == 3 && e.RowIndex > -1)
                    ELGrid1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !((bool)ELGrid1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                else if (e.ColumnIndex == 3 && e.RowIndex == -1)
                {
                    // Every row gets the same new value instead of each being inverted; for
                    // example, mixed ticks all become ticked after the first header click.
                    toCheckAll = !toCheckAll;
                    foreach (DataGridViewRow dgvr in ELGrid1.Rows)
                        dgvr.Cells[e.ColumnIndex].Value = toCheckAll;
                }

        }

        void ELGrid1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking any header clears the hover selection.
            if (ELGrid1.SelectedRows.Count > 0)
                ELGrid1.Rows[ELGrid1.SelectedRows[0].Index].Selected = false;
        }

        void ELGrid1_KeyDown(object sender, KeyEventArgs e)
        {
             if (e.KeyCode == Keys.Return && !e.Control)
            {
                if (ELGrid1.SelectedRows.Count > 0)
                    ELGrid1.Cursor = Cursors.WaitCursor;
                // Marks Return as handled and puts the cursor back to default right away.
                e.Handled = true;
                ELGrid1.Cursor = Cursors.Default;
            }

        }
        void ELGrid1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (ELGrid1.SelectedRows.Count > 0)
                {
                    ELGrid1.Cursor = Cursors.WaitCursor;
                }
            ELGrid1.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Puts the hand cursor back when the mouse enters the row that is still selected.
        /// </summary>
        void ELGrid1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (ELGrid1.SelectedRows.Count > 0)
                if (e.RowIndex == ELGrid1.SelectedRows[0].Index)
                        ELGrid1.Cursor = Cursors.Hand;
        }

        void ELGrid1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving a cell drops the selection and the hand cursor; the next mouse move over a
            // row selects it again.
            ELGrid1.ClearSelection();
            ELGrid1.Cursor = Cursors.Default;
        }

        private void ELGrid1_SelectionChanged(object sender, EventArgs e)
        {
        }

        #endregion

        private void frmUpdatedLinks_Load(object sender, EventArgs e)
        {
            // Builds the controls once the form loads; the size that CreateForm lays out against
            // was already set by the constructor's SetSize.
            CreateForm();

        }

        private void frmUpdatedLinks_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Escape or Return without Ctrl closes the form; Ctrl combinations pass through.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
                if (!e.Control)
                {
                    Close();
                    e.Handled = true;
                }
        }
        #endregion



        #region FormatGrid

        private void FormatGrid()
        {
            #region Style
            ELGrid1.BackgroundColor = Color.White;
            ELGrid1.BorderStyle = BorderStyle.None;
            ELGrid1.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
            ELGrid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ELGrid1.DefaultCellStyle.SelectionBackColor = Global.ELSelectionColor;
            ELGrid1.DefaultCellStyle.SelectionForeColor = Color.Black;
            ELGrid1.DefaultCellStyle.Font = Global.ELTextFont;
            ELGrid1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ELGrid1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ELGrid1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            ELGrid1.ReadOnly = true;

            ELGrid1.AllowUserToAddRows = false;
            ELGrid1.AllowUserToResizeColumns = false;
            ELGrid1.AllowUserToResizeRows = false;
            ELGrid1.MultiSelect = false;
            ELGrid1.ColumnHeadersVisible = true;
            ELGrid1.RowHeadersVisible = false;
            ELGrid1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            ELGrid1.OwnAutoSizeRowsMode = true;
            ELGrid1.DefaultCellStyle.Padding = new Padding(0, 3, 10, 3);
            #endregion

            #region Columns

            // Column order is fixed: type text, part image, name text, checkbox. Index 3 is the
            // one used by the click handlers and by FormClosed.
            ELGrid1.Columns.Add(new DataGridViewTextBoxColumn());
            ELGrid1.Columns.Add(new DataGridViewImageColumn());
            ELGrid1.Columns.Add(new DataGridViewTextBoxColumn()); 
            ELGrid1.Columns.Add(new DataGridViewCheckBoxColumn());
            
            AdjustGridColunmWidth();

            ELGrid1.ScrollBars = ScrollBars.Vertical;
            #endregion
        }

        /// <summary>
        /// A grid that treats Escape as an input key and forwards it to the form's key handler
        /// through Parent.Parent, which requires the grid to sit in a panel inside a
        /// frmUpdatedLinks.
        /// </summary>
        class ELGridEscape : ELGrid
        {
            protected override bool IsInputKey(Keys keyData)
            {
                if (keyData == Keys.Escape)
                    return true;
                else
                    return base.IsInputKey(keyData);

            }
            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (e.KeyData == Keys.Escape)
                    ((frmUpdatedLinks)this.Parent.Parent).frmUpdatedLinks_KeyDown(this, e);
                else
                    base.OnKeyDown(e);
            }
        }

        private void AdjustGridColunmWidth()
        {
            // For a 600-pixel grid the name column gets 600 - 10 - 200 - 60 - 100 = 230.
            ELGrid1.Columns[0].Width = 200;
            ELGrid1.Columns[1].Width = 60;
            ELGrid1.Columns[3].Width = 100;
            ELGrid1.Columns[2].Width = ELGrid1.Width - 10 - ELGrid1.Columns[0].Width - ELGrid1.Columns[1].Width - ELGrid1.Columns[3].Width;
        }

        #endregion
        #region FillGrid
        private void FillGrid()
        {
            #region Header
            // Row colours alternate starting with WhiteSmoke, so rows 1, 3, 5 are WhiteSmoke and
            // rows 2, 4 are White.
            bool toggle = false;
            Color colorBack = Color.WhiteSmoke;
            ELGrid1.Rows.Clear();
            foreach (AS.DocLinkItem item in Items)
            {
                toggle = !toggle;
                colorBack = toggle ? Color.WhiteSmoke : Color.White;
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow.Cells.Add(new DataGridViewTextBoxCell());
                dgvRow.Cells.Add(new DataGridViewImageCell());
                dgvRow.Cells.Add(new System.Windows.Forms.DataGridViewTextBoxCell());
                dgvRow.Cells.Add(new System.Windows.Forms.DataGridViewCheckBoxCell());
                // Each link's Part and LinkType must exist in the reference lists, because the
                // lookup result is dereferenced directly.
                dgvRow.Cells[1].Value = Global.SpravParts.GetItemById(item.Part).Image;
                dgvRow.Cells[0].Value = Global.SpravLinkType.GetItemById(item.LinkType).Name;
                dgvRow.Cells[2].Value = item.Name;
                dgvRow.Cells[3].Value = false;
                // The linked document id is stored in the row's Tag; the click handler and
                // FormClosed read it back as int.
                dgvRow.Tag = item.DocId;

                dgvRow.Cells[0].Style.BackColor = colorBack;
                dgvRow.Cells[1].Style.BackColor = colorBack;
                dgvRow.Cells[2].Style.BackColor = colorBack;
                dgvRow.Cells[3].Style.BackColor = colorBack;

                ELGrid1.Rows.Add(dgvRow);
            }
            ELGrid1.Columns[0].Name = Localizable.frmUpdatedLinks.Type[Localizable.lang];
            ELGrid1.Columns[2].Name = Localizable.frmUpdatedLinks.Name[Localizable.lang];
            ELGrid1.Columns[3].Name = Localizable.frmUpdatedLinks.Check[Localizable.lang];

            ELGrid1.AutoResizeColumnHeadersHeight();
            #endregion

            // Clears the initial selection so no row looks highlighted until the mouse hovers over
            // it.
            if (ELGrid1.Rows.Count > 0)
                ELGrid1.Rows[0].Selected = false;

        }
        #endregion

        #region FormatGridDocName

        /// <summary>
        /// A single-row, single-column grid without headers or scroll bars that shows the document
        /// name; a white selection colour keeps a selected cell looking the same as an unselected
        /// one.
        /// </summary>
        private void FormatGridDocName()
        {
            #region Style
            ELGridDocName.BackgroundColor = Color.White;
            ELGridDocName.BorderStyle = BorderStyle.None;
            ELGridDocName.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
            ELGridDocName.SelectionMode = DataGridViewSelectionMode.CellSelect;
            ELGridDocName.DefaultCellStyle.SelectionBackColor = Color.White;
            ELGridDocName.DefaultCellStyle.SelectionForeColor = Color.Black;
            ELGridDocName.DefaultCellStyle.Font = Global.ELTextFont;
            ELGridDocName.DefaultCellStyle.ForeColor = Global.ELForeColor;
            ELGridDocName.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ELGridDocName.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            ELGridDocName.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            ELGridDocName.EditMode = DataGridViewEditMode.EditProgrammatically;
            ELGridDocName.ReadOnly = true;

            ELGridDocName.AllowUserToAddRows = false;
            ELGridDocName.AllowUserToResizeColumns = false;
            ELGridDocName.AllowUserToResizeRows = false;
            ELGridDocName.MultiSelect = false;
            ELGridDocName.ColumnHeadersVisible = false;
            ELGridDocName.RowHeadersVisible = false;
            ELGridDocName.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            ELGridDocName.OwnAutoSizeRowsMode = true;
            ELGridDocName.DefaultCellStyle.Padding = new Padding(0, 3, 10, 3);
            #endregion

            #region Columns
            ELGridDocName.Columns.Add(new DataGridViewTextBoxColumn());
            ELGridDocName.Columns[0].Width = this.Width - 60;
            ELGridDocName.ScrollBars = ScrollBars.None;
            #endregion
        }

        private void FillGridDocName()
        {
            ELGridDocName.Rows.Clear();
            DataGridViewRow dgvr = new DataGridViewRow();
            dgvr.Cells.Add(new DataGridViewTextBoxCell());

            dgvr.Cells[0].Value = docName;
            ELGridDocName.Rows.Add(dgvr);

        }

        #endregion
        
        protected override void OnDeactivate(EventArgs e)
        {
            if (Disposing)
                Close();
            base.OnDeactivate(e);
        }

        /// <summary>
        /// Closes the shadow and resets the host's minimum size. It then accepts, by its Tag id,
        /// each row whose checkbox value is true, and only after that notifies the owner.
        /// </summary>
        private void frmUpdatedLinks_FormClosed(object sender, FormClosedEventArgs e)
        {
            Shadow.Close();
            // Parent must be non-null here, because the form is closed while still hosted as a
            // child control.
            this.Parent.MinimumSize = new Size(0, 0);

            foreach (DataGridViewRow dgvr in ELGrid1.Rows)
                if ((bool)dgvr.Cells[3].Value)
                    Global.SpravControl.GetItem(docID, parentID).AcceptNewLink((int)dgvr.Tag);

            if (CbOnAcceptNewLink != null)
                CbOnAcceptNewLink();

        }


        /// <summary>
        /// Replaces the button and grids with new instances and calls CreateForm again, so event
        /// handlers and columns are added only once per instance.
        /// </summary>
        public void ResizePanel(Rectangle container)
        {
            // Container and SetSize are updated before CreateForm because the layout reads Width
            // and Container.Height.
            Container = container;
            SetSize();
            elButtonClose.Dispose();
            ELGridDocName.Dispose();
            ELGrid1.Dispose();
            elButtonClose = new ELButton();
            ELGridDocName = new ELGrid();
            ELGrid1 = new ELGrid();
            CreateForm();
        }

        private void frmUpdatedLinks_Activated(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// panel1 fills the form and holds every control CreateForm adds; Load, FormClosed and
        /// KeyDown are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 252);
            this.panel1.TabIndex = 0;
            // 
            // frmUpdatedLinks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(386, 252);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmUpdatedLinks";
            this.Text = "frmUpdatedLinks";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmUpdatedLinks_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUpdatedLinks_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmUpdatedLinks_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
