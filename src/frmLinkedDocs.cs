/*
 * Shows the documents linked to one document. A tree on the left groups the links, a grid on the
 * right lists the documents of the chosen group, and a details box under the tree shows the fields
 * of the selected row. Selecting a tree node replaces ListItems with that group's DocLinkItems and
 * sorts it with the current sortBy and sortOrder. RefreshData then clears the details, rebuilds
 * the grid and selects row 0, whose SelectionChanged fills the details. The sort combo and the
 * arrow picture change that shared sort state and run the same sort-then-refresh path. Menu
 * commands and grid clicks read the DocId kept in the selected row's Tag, fetch the full document
 * through Global.nc.GetDocument, and copy fields, open an overlay window or call the owner's Cb
 * callbacks.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web.Services;
using System.Windows.Forms;
using OdfEditor;
using Client.AS;

#endregion

namespace Client
{
    public class frmLinkedDocs : Form
    {
        #region Initialization

        /// <summary>
        /// Win32 message that carries window-menu commands such as restore and maximize; WndProc
        /// watches for it.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;

        private const int SC_MINIMIZE = 0xF020;

        /// <summary>
        /// System-command codes compared against the message's WParam in WndProc.
        /// </summary>
        private const int SC_MAXIMIZE = 0xF030;

        private const int SC_RESTORE = 0xF120;
        
        /// <summary>
        /// Callbacks supplied by the hosting window. Every place this form calls one checks it for
        /// null first, so any of them may be left unset and the matching action is then skipped.
        /// </summary>
        public dShowDocView CbShowDocView;
        public dShowAddToFavoriteForm CbShowAddToFavoriteForm;
        public dOnDeactivateChildForm CbOnDeactivateChildForm;
        public dOptimizeThematics CbOptimizeThematics;
        public dVoid CbRefreshRecents;
        public dVoid CbShowMenu;
        public dVoid CbOnPrevious;
        public dVoid CbOnNext;
        public dShowLinkedDocsForm CbShowLinkedDocsForm;
        
        
        /// <summary>
        /// Created in the constructor rather than by InitializeComponent, and shared by the grid
        /// and the details group; its Opening handler rebuilds the items for whichever of the two
        /// was clicked.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private IContainer components;
        private ELSplitCont ELSplitCont1;
        private Panel panel1;
        private ELGrid elGrid1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private ELComboBox comboBox1;
        private ELLabel labelSort;
        private PictureBox pictureBox1;

        /// <summary>
        /// Current sort state, applied each time ListItems is sorted. The defaults are Name and
        /// ascending, but Load calls FillSortList, which selects DateAccept in the combo; its
        /// SelectedIndexChanged handler then switches sortBy to DateAccept before the user does
        /// anything.
        /// </summary>
        private SortOrder sortOrder = SortOrder.Ascending;
        private SortBy sortBy = SortBy.Name;
        private bool isStateChanged;

        /// <summary>
        /// Source of the grid rows. It starts empty, so the first RefreshData in Load shows no
        /// rows, and it is replaced on each tree selection. FillGrid and FillPassport both read it,
        /// so the rows and the details come from the same list.
        /// </summary>
        private LinkList ListItems = new LinkList();
        /// <summary>
        /// Overlay opened by the last table-of-contents, properties or comments command, paired
        /// with tform as its shadow form. Each new command overwrites both fields.
        /// </summary>
        private Form infoWindow;

        /// <summary>
        /// Passed to CbShowDocView when a document is opened. Nothing in this form assigns it, so
        /// the empty string set here is what is passed.
        /// </summary>
        string keywords = "";
        TransparentForm tform;
        public bool isParent;
        /// <summary>
        /// The document whose links are shown. The constructor replaces this default instance with
        /// the argument, gives it to ELLinkTree, and Load appends its Name to the window title.
        /// </summary>
        DocItem doc = new DocItem();
        private HelpProvider helpProvider1;
        private ELLabel labelID;
        private ELLabel labelRevision;
        private ELLabel labelPart;
        private ELLabel labelStatus;
        private ELLabel labelDocType;
        private ELLabel labelDataEntry;
        private ELLabel labelDataAccept;
        private ELLabel labelNumber;
        /// <summary>
        /// Built in the constructor from doc, not by the designer, and docked to fill groupBox2
        /// above the details box.
        /// </summary>
        private ELLinkTree elLinkTree;
        /// <summary>
        /// InitializeComponent must run first, because SetLocal, the context-menu wiring and the
        /// tree insertion all use controls it creates. The grid stays empty until a tree node is
        /// selected, since elLinkTree_AfterSelect is what loads rows.
        /// </summary>
        public frmLinkedDocs(DocItem doc)
        {
            InitializeComponent();
            // The form paints itself with double buffering; Opaque tells WinForms not to erase the
            // background first.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            SetLocal();
            contextMenuStrip1 = new ContextMenuStrip();
            contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);
            this.elGrid1.ContextMenuStrip = this.contextMenuStrip1;
            this.groupBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.doc = doc;
            // The tree takes the document at construction. Its AfterSelect event is the only path,
            // besides sorting, that changes ListItems after Load.
            this.elLinkTree = new ELLinkTree(this.doc);
            this.elLinkTree.AfterSelect += new TreeViewEventHandler(elLinkTree_AfterSelect);
            elLinkTree.Dock = DockStyle.Fill;
            groupBox2.Controls.Add(elLinkTree);
            // SetHelp runs here and again at the end of Load; each time GeneralHelpTopic resets
            // Global.HelpTopic before the keyword is set from it.
            SetHelp();
        }
        
        /// <summary>
        /// Chooses the grid rows from the selected node's integer Tag and its parent's Tag. Every
        /// Tag is cast to int, so every node of ELLinkTree has to carry a boxed int.
        /// </summary>
        private void elLinkTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A fresh list on every selection, so rows from the previously selected node are never
            // mixed in.
            ListItems = new LinkList();
            // Root nodes with a Tag above -2 have no rows of their own; for them the method stops
            // here, without sorting or calling RefreshData.
            if (elLinkTree.SelectedNode.Parent == null && (int) elLinkTree.SelectedNode.Tag > -2)
            {
                return;
            }
            // A node tagged -2 takes the rows of the first entry of otherParts, whether or not it
            // has a parent.
            if ((int) elLinkTree.SelectedNode.Tag == -2)
            {
                ListItems.Items = elLinkTree.otherParts.Items[0].DocLinkItems;
                ListItems.SortBy(this.sortBy, this.sortOrder);
                RefreshData();
                return;
            }
            // For other child nodes the parent's Tag picks the source: 0 means the child's Tag is
            // looked up in directLinks, any other value in reverseLinks. Example: a child tagged
            // 17 under a parent tagged 0 loads directLinks.GetItemById(17).DocLinkItems.
            if ((int) elLinkTree.SelectedNode.Parent.Tag == 0)
            {
                ListItems.Items = elLinkTree.directLinks.GetItemById((int) elLinkTree.SelectedNode.Tag).DocLinkItems;
            }
            else
            {
                ListItems.Items = elLinkTree.reverseLinks.GetItemById((int) elLinkTree.SelectedNode.Tag).DocLinkItems;
            }
            // Sorting comes before RefreshData because FillGrid writes rows in list order and then
            // selects row 0, which decides what the details show.
            ListItems.SortBy(this.sortBy, this.sortOrder);
            RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The split container holds, on the left, the tree host groupBox2 (fill)
        /// above the details box groupBox1 (bottom) with its eight labels. On the right it holds
        /// the sort bar panel1 (top) with label, combo and arrow picture, and the grid elGrid1
        /// (fill). The label links are created disabled. The grid, picture, combo and form events
        /// wired here are the handlers this form actually responds to; the designer's captions are
        /// overwritten afterwards by SetLocal.
        /// </summary>
        private void InitializeComponent()
        {
            Link link1 = new Link();
            Link link2 = new Link();
            Link link3 = new Link();
            Link link4 = new Link();
            Link link5 = new Link();
            Link link6 = new Link();
            Link link7 = new Link();
            Link link8 = new Link();
            Link link9 = new Link();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ELSplitCont1 = new Client.ELSplitCont();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelID = new Client.ELLabel();
            this.labelRevision = new Client.ELLabel();
            this.labelPart = new Client.ELLabel();
            this.labelStatus = new Client.ELLabel();
            this.labelDocType = new Client.ELLabel();
            this.labelDataEntry = new Client.ELLabel();
            this.labelDataAccept = new Client.ELLabel();
            this.labelNumber = new Client.ELLabel();
            this.elGrid1 = new Client.ELGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelSort = new Client.ELLabel();
            this.comboBox1 = new Client.ELComboBox();
            this.ELSplitCont1.Panel1.SuspendLayout();
            this.ELSplitCont1.Panel2.SuspendLayout();
            this.ELSplitCont1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ELSplitCont1
            // 
            this.ELSplitCont1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.ELSplitCont1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ELSplitCont1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ELSplitCont1.Location = new System.Drawing.Point(0, 0);
            this.ELSplitCont1.Margin = new System.Windows.Forms.Padding(2);
            this.ELSplitCont1.Name = "ELSplitCont1";
            // 
            // ELSplitCont1.Panel1
            // 
            this.ELSplitCont1.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.ELSplitCont1.Panel1.Controls.Add(this.groupBox2);
            this.ELSplitCont1.Panel1.Controls.Add(this.groupBox1);
            this.ELSplitCont1.Panel1.Padding = new System.Windows.Forms.Padding(10);
            // 
            // ELSplitCont1.Panel2
            // 
            this.ELSplitCont1.Panel2.Controls.Add(this.elGrid1);
            this.ELSplitCont1.Panel2.Controls.Add(this.panel1);
            this.ELSplitCont1.Size = new System.Drawing.Size(904, 540);
            this.ELSplitCont1.SplitterDistance = 340;
            this.ELSplitCont1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(10, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(318, 299);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.MouseHover += new System.EventHandler(this.groupBox2_MouseHover);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelID);
            this.groupBox1.Controls.Add(this.labelRevision);
            this.groupBox1.Controls.Add(this.labelPart);
            this.groupBox1.Controls.Add(this.labelStatus);
            this.groupBox1.Controls.Add(this.labelDocType);
            this.groupBox1.Controls.Add(this.labelDataEntry);
            this.groupBox1.Controls.Add(this.labelDataAccept);
            this.groupBox1.Controls.Add(this.labelNumber);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(10, 309);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 219);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Паспорт документа:";
            // 
            // labelID
            // 
            this.labelID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelID.AutoEllipsis = true;
            link1.Enable = false;
            link1.ForeColor = System.Drawing.Color.Blue;
            link1.Underline = true;
            this.labelID.Link = link1;
            this.labelID.Location = new System.Drawing.Point(7, 195);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(305, 15);
            this.labelID.TabIndex = 11;
            this.labelID.Text = "Код документа в системе: ";
            // 
            // labelRevision
            // 
            this.labelRevision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRevision.AutoEllipsis = true;
            link2.Enable = false;
            link2.ForeColor = System.Drawing.Color.Blue;
            link2.Underline = true;
            this.labelRevision.Link = link2;
            this.labelRevision.Location = new System.Drawing.Point(7, 99);
            this.labelRevision.Name = "labelRevision";
            this.labelRevision.Size = new System.Drawing.Size(305, 15);
            this.labelRevision.TabIndex = 10;
            this.labelRevision.Text = "Редакция:";
            // 
            // labelPart
            // 
            this.labelPart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPart.AutoEllipsis = true;
            link3.Enable = false;
            link3.ForeColor = System.Drawing.Color.Blue;
            link3.Underline = true;
            this.labelPart.Link = link3;
            this.labelPart.Location = new System.Drawing.Point(7, 171);
            this.labelPart.Name = "labelPart";
            this.labelPart.Size = new System.Drawing.Size(305, 15);
            this.labelPart.TabIndex = 6;
            this.labelPart.Text = "Юрисдикция: ";
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.AutoEllipsis = true;
            link4.Enable = false;
            link4.ForeColor = System.Drawing.Color.Blue;
            link4.Underline = true;
            this.labelStatus.Link = link4;
            this.labelStatus.Location = new System.Drawing.Point(7, 147);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(305, 15);
            this.labelStatus.TabIndex = 5;
            this.labelStatus.Text = "Статус документа: ";
            // 
            // labelDocType
            // 
            this.labelDocType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDocType.AutoEllipsis = true;
            link5.Enable = false;
            link5.ForeColor = System.Drawing.Color.Blue;
            link5.Underline = true;
            this.labelDocType.Link = link5;
            this.labelDocType.Location = new System.Drawing.Point(7, 123);
            this.labelDocType.Name = "labelDocType";
            this.labelDocType.Size = new System.Drawing.Size(305, 15);
            this.labelDocType.TabIndex = 4;
            this.labelDocType.Text = "Тип документа: ";
            // 
            // labelDataEntry
            // 
            this.labelDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDataEntry.AutoEllipsis = true;
            link6.Enable = false;
            link6.ForeColor = System.Drawing.Color.Blue;
            link6.Underline = true;
            this.labelDataEntry.Link = link6;
            this.labelDataEntry.Location = new System.Drawing.Point(7, 75);
            this.labelDataEntry.Name = "labelDataEntry";
            this.labelDataEntry.Size = new System.Drawing.Size(305, 15);
            this.labelDataEntry.TabIndex = 3;
            this.labelDataEntry.Text = "Дата вступления документа в силу: ";
            // 
            // labelDataAccept
            // 
            this.labelDataAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDataAccept.AutoEllipsis = true;
            link7.Enable = false;
            link7.ForeColor = System.Drawing.Color.Blue;
            link7.Underline = true;
            this.labelDataAccept.Link = link7;
            this.labelDataAccept.Location = new System.Drawing.Point(7, 51);
            this.labelDataAccept.Name = "labelDataAccept";
            this.labelDataAccept.Size = new System.Drawing.Size(305, 15);
            this.labelDataAccept.TabIndex = 2;
            this.labelDataAccept.Text = "Дата принятия документа: ";
            // 
            // labelNumber
            // 
            this.labelNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumber.AutoEllipsis = true;
            link8.Enable = false;
            link8.ForeColor = System.Drawing.Color.Blue;
            link8.Underline = true;
            this.labelNumber.Link = link8;
            this.labelNumber.Location = new System.Drawing.Point(7, 27);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(305, 15);
            this.labelNumber.TabIndex = 1;
            this.labelNumber.Text = "Номер документа: ";
            // 
            // elGrid1
            // 
            this.elGrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.elGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.elGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elGrid1.Filters = null;
            this.elGrid1.Location = new System.Drawing.Point(0, 60);
            this.elGrid1.MouseWheelStep = 1;
            this.elGrid1.Name = "elGrid1";
            this.elGrid1.OwnAutoSizeRowsMode = false;
            this.elGrid1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Red;
            this.elGrid1.Size = new System.Drawing.Size(558, 478);
            this.elGrid1.TabIndex = 2;
            this.elGrid1.UseFilter = false;
            this.elGrid1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.elGrid1_CellMouseClick_1);
            this.elGrid1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.elGrid1_CellMouseLeave);
            this.elGrid1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.elGrid1_CellMouseDown);
            this.elGrid1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.elGrid1_CellMouseMove);
            this.elGrid1.Resize += new System.EventHandler(this.elGrid1_Resize);
            this.elGrid1.SelectionChanged += new System.EventHandler(this.elGrid1_SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(558, 60);
            this.panel1.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pictureBox1);
            this.groupBox4.Controls.Add(this.labelSort);
            this.groupBox4.Controls.Add(this.comboBox1);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(10, 10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(538, 40);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(516, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            // 
            // labelSort
            // 
            this.labelSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSort.Font = new System.Drawing.Font("Tahoma", 8.75F);
            link9.Enable = false;
            link9.ForeColor = System.Drawing.Color.Blue;
            link9.Underline = true;
            this.labelSort.Link = link9;
            this.labelSort.Location = new System.Drawing.Point(186, 10);
            this.labelSort.Name = "labelSort";
            this.labelSort.Size = new System.Drawing.Size(96, 21);
            this.labelSort.TabIndex = 2;
            this.labelSort.Text = "Сортировка:";
            this.labelSort.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(288, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(222, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // frmLinkedDocs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(904, 540);
            this.Controls.Add(this.ELSplitCont1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "frmLinkedDocs";
            this.helpProvider1.SetShowHelp(this, false);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Deactivate += new System.EventHandler(this.frmLinkedDocs_Deactivate);
            this.Load += new System.EventHandler(this.frmLinkedDocs_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLinkedDocs_HelpRequested);
            this.ELSplitCont1.Panel1.ResumeLayout(false);
            this.ELSplitCont1.Panel2.ResumeLayout(false);
            this.ELSplitCont1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.elGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Context Menu

        /// <summary>
        /// Holds the rows of the currently chosen tree group and sorts them in place. Items is
        /// replaced, not cleared, each time a tree node is selected, and sorted again then.
        /// </summary>
        private class LinkList
        {
            public List<DocLinkItem> Items = new List<DocLinkItem>();
            /// <summary>
            /// Sorts Items in place by one key in ascending order, then reverses the whole list
            /// when Descending is asked for. A SortBy value not handled by the switch leaves the
            /// order as it is but still reverses it. Example: names C, A, B become A, B, C, and
            /// with Descending C, B, A. DocNumber is handled here although FillSortList does not
            /// offer it.
            /// </summary>
            public void SortBy (SortBy sortby, SortOrder sortOrder)
            {
                switch (sortby)
                {
                    case Client.AS.SortBy.Name:
                        {
                            Items.Sort(new NameComparer());
                        } break;
                    case Client.AS.SortBy.DocNumber:
                        {
                            Items.Sort(new DocNumberComparer());
                        } break;
                    case Client.AS.SortBy.DateAccept:
                        {
                            Items.Sort(new AcceptDateComparer());
                        } break;
                    case Client.AS.SortBy.DateEntry:
                        {
                            Items.Sort(new EntryDateComparer());
                        } break;
                    case Client.AS.SortBy.DocType:
                        {
                            Items.Sort(new DocTypeComparer());
                        } break;
                    case Client.AS.SortBy.Status:
                        {
                            Items.Sort(new StatusComparer());
                        } break;
                    case Client.AS.SortBy.Part:
                        {
                            Items.Sort(new PartComparer());
                        } break;
                    case Client.AS.SortBy.Id:
                        {
                            Items.Sort(new IDComparer());
                        } break;
                }
                if (sortOrder == SortOrder.Descending)
                {
                    Items.Reverse();
                }
            }
            /// <summary>
            /// Both date comparers hand the dates to Tools.CompareDates. Where DateTime.MinValue,
            /// which this form treats as no date, ends up is decided there.
            /// </summary>
            public class AcceptDateComparer : IComparer<DocLinkItem>
            {
                public int Compare(DocLinkItem x, DocLinkItem y)
                {
                    return Tools.CompareDates(x.DateAccept, y.DateAccept);
                }
            }
            public class EntryDateComparer : IComparer<DocLinkItem>
            {
                public int Compare(DocLinkItem x, DocLinkItem y)
                {
                    return Tools.CompareDates(x.DateEntry, y.DateEntry);
                }
            }
            /// <summary>
            /// Name and number comparers pass the raw strings to Tools.CompareStrings, so null or
            /// empty values are ordered by its rules.
            /// </summary>
            public class NameComparer : IComparer<DocLinkItem>
            {
                public int Compare(DocLinkItem x, DocLinkItem y)
                {
                    return Tools.CompareStrings(x.Name, y.Name);
                }
            }
            public class DocNumberComparer : IComparer<DocLinkItem>
            {
                public int Compare(DocLinkItem x, DocLinkItem y)
                {
                    return Tools.CompareStrings(x.DocNumber, y.DocNumber);
                }
            }
            /// <summary>
            /// Orders by the type's display name from Global.SpravDocTypes, not by the numeric id.
            /// An id with no entry compares as an empty name, so all such rows fall together.
            /// </summary>
            public class DocTypeComparer : IComparer<DocLinkItem>
            {
                public int Compare(DocLinkItem x, DocLinkItem y)
                {
                    DocTypesItem itemx = Global.SpravDocTypes.GetItemById(x.DocType);
                    DocTypesItem itemy = Global.SpravDocTypes.GetItemById(y.DocType);

                    string namex = itemx == null ? "" : itemx.Name;
                    string namey = itemy == null ? "" : itemy.Name;

                    return Tools.CompareStrings(namex, namey);
                }
            }

            /// <summary>
            /// Same name-based ordering as DocTypeComparer, using Global.SpravStatus; unknown
            /// status ids compare as an empty name.
            /// </summary>
            public class StatusComparer : IComparer<DocLinkItem>
            {
                public int Compare(DocLinkItem x, DocLinkItem y)
                {
                    StatusItem itemx = Global.SpravStatus.GetItemById(x.Status);
                    StatusItem itemy = Global.SpravStatus.GetItemById(y.Status);

                    string namex = itemx == null ? "" : itemx.Name;
                    string namey = itemy == null ? "" : itemy.Name;

                    return Tools.CompareStrings(namex, namey);
                }
            }


            /// <summary>
            /// Same name-based ordering, using Global.SpravParts; unknown part ids compare as an
            /// empty name.
            /// </summary>
            public class PartComparer : IComparer<DocLinkItem>
            {
                public int Compare(DocLinkItem x, DocLinkItem y)
                {
                    PartsItem itemx = Global.SpravParts.GetItemById(x.Part);
                    PartsItem itemy = Global.SpravParts.GetItemById(y.Part);

                    string namex = itemx == null ? "" : itemx.Name;
                    string namey = itemy == null ? "" : itemy.Name;

                    return Tools.CompareStrings(namex, namey);
                }
            }

            /// <summary>
            /// Ids are compared as text through Tools.CompareStrings, so the order follows that
            /// string comparison rather than numeric value.
            /// </summary>
            public class IDComparer : IComparer<DocLinkItem>
            {
                public int Compare(DocLinkItem x, DocLinkItem y)
                {
                    return Tools.CompareStrings(x.DocId.ToString(), y.DocId.ToString());
                }
            }
        }
        /// <summary>
        /// The menu is rebuilt from scratch on each opening, according to which control was
        /// right-clicked. The grid gets the full set of commands while a row is selected. The
        /// details group gets only copy-all and details. Any other source gets an empty menu, and
        /// opening is never cancelled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Resource names are built from the namespace of the entry point's type. A namespace
            // of Client, for example, gives Client.Resources.links16x16.png.
            System.Reflection.Assembly thisExe =
            System.Reflection.Assembly.GetExecutingAssembly();
            string Namespace = thisExe.EntryPoint.ReflectedType.Namespace;
            Control sourceControl = contextMenuStrip1.SourceControl;
            // Emptied on every opening, so items built for the other source control never carry
            // over.
            contextMenuStrip1.Items.Clear();
            if (sourceControl != null)
            {
                // All grid commands act on SelectedRows[0], so they are offered only while a row
                // is selected. A right-click selects its row first in elGrid1_CellMouseDown.
                if (sourceControl == elGrid1 && elGrid1.SelectedRows.Count > 0)
                {
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Open[Localizable.lang], null, new EventHandler(OnOpen)));
                    contextMenuStrip1.Items.Add("-");
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocView.TableOfContents[Localizable.lang],
                        System.Drawing.Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.TableOfContents_16x16.png")),
                        new ToolStripMenuItem(Localizable.ContextMenu.Translation[Localizable.lang], null, new EventHandler(OnTableOfContents)),
                        new ToolStripMenuItem(Localizable.ContextMenu.Original[Localizable.lang], null, new EventHandler(OnTableOfContentsOrig))
                        )
                    );
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.Links.LinksHeader[Localizable.lang],
                        System.Drawing.Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.links16x16.png")), new EventHandler(OnLinks)));
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocView.Comments[Localizable.lang],
                        System.Drawing.Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.comments16x16.png")), new EventHandler(OnComments)));
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocList.Properties[Localizable.lang],
                        System.Drawing.Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.Properties_16x16.png")), new EventHandler(OnProperties)));
                    // Each sub-item caption is the localized field label cut before its first
                    // colon, so a label reading 'Name:' gives 'Name'. A label with no colon makes
                    // IndexOf return -1, and Substring then throws.
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.CopyPassport[Localizable.lang],
                        System.Drawing.Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.Copy_16x16.png")),
                        new ToolStripMenuItem(Localizable.ContextMenu.All[Localizable.lang],
                            null, new EventHandler(OnCopyPassport)),
                        new ToolStripSeparator(),

                        new ToolStripMenuItem(Localizable.frmDocList.Name[Localizable.lang].Substring(0,Localizable.frmDocList.Name[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyName)),
                        new ToolStripMenuItem(Localizable.frmDocList.OName[Localizable.lang].Substring(0, Localizable.frmDocList.OName[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyOName)),
                        new ToolStripMenuItem(Localizable.frmDocList.DocId[Localizable.lang].Substring(0, Localizable.frmDocList.DocId[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyID)),
                        new ToolStripMenuItem(Localizable.frmDocList.DocNumber[Localizable.lang].Substring(0, Localizable.frmDocList.DocNumber[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyDocNum)),
                        new ToolStripMenuItem(Localizable.frmDocList.DocType[Localizable.lang].Substring(0, Localizable.frmDocList.DocType[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyDocType)),
                        new ToolStripMenuItem(Localizable.frmDocList.DateAccept[Localizable.lang].Substring(0, Localizable.frmDocList.DateAccept[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyAcceptDate)),
                        new ToolStripMenuItem(Localizable.frmDocList.DateEntry[Localizable.lang].Substring(0, Localizable.frmDocList.DateEntry[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyEntryDate)),
                        new ToolStripMenuItem(Localizable.frmDocList.Revision[Localizable.lang].Substring(0, Localizable.frmDocList.Revision[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyRevision)),
                        new ToolStripMenuItem(Localizable.frmDocList.Status[Localizable.lang].Substring(0, Localizable.frmDocList.Status[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyStatus)),
                        new ToolStripMenuItem(Localizable.frmDocList.Part[Localizable.lang].Substring(0, Localizable.frmDocList.Part[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyJurisdiction)),
                        new ToolStripMenuItem(Localizable.frmDocList.Org[Localizable.lang].Substring(0, Localizable.frmDocList.Org[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyIssuedOrg)),
                        new ToolStripMenuItem(Localizable.frmDocList.Regulator[Localizable.lang].Substring(0, Localizable.frmDocList.Regulator[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyRegulator)),
                        new ToolStripMenuItem(Localizable.frmDocList.Publisher[Localizable.lang].Substring(0, Localizable.frmDocList.Publisher[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyPublisher)),
                        new ToolStripMenuItem(Localizable.frmDocList.Thematics[Localizable.lang].Substring(0, Localizable.frmDocList.Thematics[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyThematics)),
                        new ToolStripMenuItem(Localizable.frmDocList.Lang[Localizable.lang].Substring(0, Localizable.frmDocList.Lang[Localizable.lang].IndexOf(":")),
                            null, new EventHandler(OnCopyLang))
                        )
                    );
                    contextMenuStrip1.Items.Add(new ToolStripSeparator());
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.AddToFavorites[Localizable.lang],
                        System.Drawing.Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.AddToFavorites16x16.png")),
                        new EventHandler(OnAddToFavorites)));
                }
                else if (sourceControl == groupBox1)
                {
                    // Both commands offered on the details box still read the grid's selected row,
                    // which is the document the details describe.
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.CopyPassport[Localizable.lang],
                        null, new EventHandler(OnCopyPassport)));
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Details[Localizable.lang], null, new EventHandler(OnProperties)));
                }
            }
            e.Cancel = false;
        }

        /// <summary>
        /// The wait cursor covers OpenDocument, which sets and resets the cursor itself as well.
        /// </summary>
        private void OnOpen(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            OpenDocument((int)this.elGrid1.SelectedRows[0].Tag);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Fetches the full DocEntry, because a grid row holds only DocLinkItem fields. A document
        /// whose OOgl is null gets a message box instead of an empty window.
        /// </summary>
        private void OnTableOfContents(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            DocEntry doc = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (doc != null)
            {
                if (doc.DocItem.OOgl == null)
                {
                    MessageBox.Show(Localizable.Messages.NoTableOfContents[Localizable.lang], Localizable.LMDIMain.MDIMainTitle[Localizable.lang],
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                }
                else
                {
                    // The overlay is sized against this form's ClientRectangle and paired with a
                    // TransparentForm shadow. Both are kept in fields, so opening another overlay
                    // replaces them.
                    infoWindow = new frmComments(doc.DocItem.OOgl, this.ClientRectangle);
                    ((frmComments)infoWindow).CbShowDocView = this.CbShowDocView;
                    tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                    ((frmComments)infoWindow).Shadow = tform;
                    tform.DisplayInfoWindow(infoWindow, true);
                    // MinimumSize is raised so the form cannot shrink below the overlay. A 400 by
                    // 300 shadow, for example, gives a minimum of 435 by 350.
                    this.MinimumSize = new System.Drawing.Size(tform.Width + 35, tform.Height + 50);
                }
            }
            this.Cursor = Cursors.Default;

        }
        /// <summary>
        /// Same sequence as OnTableOfContents, but it shows the document's Ogl contents.
        /// </summary>
        private void OnTableOfContentsOrig(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            DocEntry doc = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (doc != null)
            {
                    infoWindow = new frmComments(doc.DocItem.Ogl, this.ClientRectangle);
                    ((frmComments)infoWindow).CbShowDocView = this.CbShowDocView;
                    tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                    ((frmComments)infoWindow).Shadow = tform;
                    tform.DisplayInfoWindow(infoWindow, true);
                    this.MinimumSize = new System.Drawing.Size(tform.Width + 35, tform.Height + 50);
                
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds one 'label value' line per field from the full DocItem, in a fixed order from
        /// name to language, and puts the text on the clipboard. Missing values follow set rules.
        /// An empty string, a zero id or DateTime.MinValue gives '—'. An empty number gives the
        /// localized NN text. An id with no dictionary entry leaves the value empty.
        /// </summary>
        private void OnCopyPassport(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            // The document is fetched again by the row's DocId. A null entry ends the command and
            // leaves the clipboard untouched.
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            passport += (Localizable.frmDocList.Name[Localizable.lang] + ' ');
            if (doc.Name == null || doc.Name == "")
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else
            {
                passport += (doc.Name + System.Environment.NewLine);
            }
            passport += (Localizable.frmDocList.OName[Localizable.lang] + ' ');
            if (doc.OName == null || doc.OName == "")
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else
            {
                passport += (doc.OName + System.Environment.NewLine);
            }
            passport += (Localizable.frmDocList.DocId[Localizable.lang] + ' ');
            // An Id of 0 is treated as no id and written as a dash.
            if (doc.Id == 0)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else
            {
                passport += (doc.Id.ToString() + System.Environment.NewLine);
            }
            passport += (Localizable.frmDocList.DocNumber[Localizable.lang] +' ');
            if (doc.DocNumber == null || doc.DocNumber == "")
            {
                passport += (Localizable.frmDocList.NN[Localizable.lang] + System.Environment.NewLine);
            }
            else
            {
                passport += (doc.DocNumber+ System.Environment.NewLine);
            }
            passport += (Localizable.frmDocList.DateAccept[Localizable.lang] + ' ');
            if (doc.DateAccept == DateTime.MinValue)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else
            {
                passport += (doc.DateAccept.ToLongDateString() + System.Environment.NewLine);
            }
            passport += (Localizable.frmDocList.DateEntry[Localizable.lang] + ' ');
            if (doc.DateEntry == DateTime.MinValue)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else
            {
                passport += (doc.DateEntry.ToLongDateString() + System.Environment.NewLine);
            }
            passport += (Localizable.frmDocList.Revision[Localizable.lang] + ' ');
            if (doc.Revision == DateTime.MinValue)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else
            {
                passport += (doc.Revision.ToLongDateString() + System.Environment.NewLine);
            }
            passport += (Localizable.frmDocList.DocType[Localizable.lang] + ' ');
            // Dictionary fields all follow one pattern: 0 means unset, otherwise the id is looked
            // up in its Global.Sprav table to get the display name.
            if (doc.DocType == 0)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else if (Global.SpravDocTypes.GetItemById(doc.DocType) != null)
            {
                passport += (Global.SpravDocTypes.GetItemById(doc.DocType).Name + System.Environment.NewLine);
            }
            else
            {
                passport += System.Environment.NewLine;
            }
            passport += (Localizable.frmDocList.Status[Localizable.lang] + ' ');
            if (doc.Status == 0)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else if (Global.SpravStatus.GetItemById(doc.Status) != null)
            {
                passport += (Global.SpravStatus.GetItemById(doc.Status).Name + System.Environment.NewLine);
            }
            else
            {
                passport += System.Environment.NewLine;
            }
            passport += (Localizable.frmDocList.Part[Localizable.lang] + ' ');
            if (doc.Part == 0)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else if (Global.SpravParts.GetItemById(doc.Part) != null)
            {
                passport += (Global.SpravParts.GetItemById(doc.Part).Name + System.Environment.NewLine);
            }
            else
            {
                passport += System.Environment.NewLine;
            }
            passport += (Localizable.frmDocList.Org[Localizable.lang] + ' ');
            if (doc.Org == 0)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else if (Global.SpravOrgs.GetItemById(doc.Org) != null)
            {
                passport += (Global.SpravOrgs.GetItemById(doc.Org).Name + System.Environment.NewLine);
            }
            else
            {
                passport += System.Environment.NewLine;
            }
            passport += (Localizable.frmDocList.Regulator[Localizable.lang] + ' ');
            if (doc.OrgReg == 0)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else if (Global.SpravOrgsReg.GetItemById(doc.OrgReg) != null)
            {
                passport += (Global.SpravOrgsReg.GetItemById(doc.OrgReg).Name + System.Environment.NewLine);
            }
            else
            {
                passport += System.Environment.NewLine;
            }
            passport += (Localizable.frmDocList.Publisher[Localizable.lang] + ' ');
            if (doc.Press == 0)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else if (Global.SpravPress.GetItemById(doc.Press) != null)
            {
                passport += (Global.SpravPress.GetItemById(doc.Press).Name + System.Environment.NewLine);
            }
            else
            {
                passport += System.Environment.NewLine;
            }
            
            passport += (Localizable.frmDocList.Thematics[Localizable.lang] + ' ');
            // Thematics are written only when the first id resolves in SpravRazdel.
            // Tools.ThematicsToShow turns the ids into display strings, joined with a comma and
            // space, so two strings A and B give 'A, B'.
            if (doc.Thematics != null && doc.Thematics.Length>0 && Global.SpravRazdel.GetItemById(doc.Thematics[0]) != null)
            {
                 if (doc.Thematics != null && doc.Thematics.Length > 0 && Global.SpravRazdel.GetItemById(doc.Thematics[0]) != null)
                 {
                    List<string> s = Tools.ThematicsToShow(doc.Thematics);
                    passport += s[0];
                    for (int i = 1; i < s.Count; i++)
                    {
                        passport += ", " + s[i];
                    }
                 }
            }
            else
            {
                passport += ("—");
            }
            // The line break comes after the thematics block for both branches, so the language
            // line always starts on its own line.
            passport += System.Environment.NewLine;
            
            passport += (Localizable.frmDocList.Lang[Localizable.lang] + ' ');
            if (doc.Lang == 0)
            {
                passport += ("—" + System.Environment.NewLine);
            }
            else if (Global.SpravLangs.GetItemById(doc.Lang) != null)
            {
                passport+=Global.SpravLangs.GetItemById(doc.Lang).Name;
            }
            else
            {
                passport += System.Environment.NewLine;
            }

            // The text goes from string to UTF-8 bytes, is converted to Encoding.Default and
            // decoded back before it reaches the clipboard. The result is limited to characters
            // the default encoding holds, and any others are replaced by its fallback.
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        /// <summary>
        /// The single-field copy commands share one shape. Each fetches the document and puts one
        /// value on the clipboard. When that value is null, 0, DateTime.MinValue or missing from
        /// its dictionary, an empty string is put instead.
        /// </summary>
        private void OnCopyName(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.Name != null)
            {
                passport = doc.Name;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyOName(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.OName != null)
            {
                passport = doc.OName;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        /// <summary>
        /// An Id of 0 copies an empty string rather than '0'.
        /// </summary>
        private void OnCopyID(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.Id != 0)
            {
                passport = doc.Id.ToString();
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyDocNum(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.DocNumber != null)
            {
                passport = doc.DocNumber;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        /// <summary>
        /// Only a non-zero type id found in SpravDocTypes yields text; the copied value is the
        /// type's name, not its id.
        /// </summary>
        private void OnCopyDocType(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.DocType != 0 && Global.SpravDocTypes.GetItemById(doc.DocType) != null)
            {
                passport = Global.SpravDocTypes.GetItemById(doc.DocType).Name;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyAcceptDate(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            // The date is copied in the long date format of the current culture, the same format
            // used in the details box.
            if (doc.DateAccept != DateTime.MinValue)
            {
                passport = doc.DateAccept.ToLongDateString();
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyEntryDate(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.DateEntry != DateTime.MinValue)
            {
                passport = doc.DateEntry.ToLongDateString();
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyRevision(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.Revision != DateTime.MinValue)
            {
                passport = doc.Revision.ToLongDateString();
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyStatus(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.Status != 0 && Global.SpravStatus.GetItemById(doc.Status) != null)
            {
                passport = Global.SpravStatus.GetItemById(doc.Status).Name;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyJurisdiction(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.Part != 0 && Global.SpravParts.GetItemById(doc.Part) != null)
            {
                passport = Global.SpravParts.GetItemById(doc.Part).Name;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyIssuedOrg(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.Org != 0 && Global.SpravOrgs.GetItemById(doc.Org) != null)
            {
                passport = Global.SpravOrgs.GetItemById(doc.Org).Name;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyRegulator(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.OrgReg != 0 && Global.SpravOrgsReg.GetItemById(doc.OrgReg) != null)
            {
                passport = Global.SpravOrgsReg.GetItemById(doc.OrgReg).Name;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyPublisher(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.Press != 0 && Global.SpravPress.GetItemById(doc.Press) != null)
            {
                passport = Global.SpravPress.GetItemById(doc.Press).Name;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyThematics(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            // Same rule as in OnCopyPassport: thematics are copied only when the first id
            // resolves, joined with a comma and space.
            if (doc.Thematics != null && doc.Thematics.Length > 0 && Global.SpravRazdel.GetItemById(doc.Thematics[0]) != null)
            {
                List<string> s = Tools.ThematicsToShow(doc.Thematics);
                passport+=s[0];
                for (int i = 1; i < s.Count; i++)
                {
                    passport += ", " + s[i];
                }
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        private void OnCopyLang(object sender, EventArgs e)
        {
            string passport = "";
            DocItem doc = null;
            Client.AS.DocEntry dc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (dc != null)
            {
                doc = dc.DocItem;
            }
            if (doc == null) return;
            if (doc.Lang != 0 && Global.SpravLangs.GetItemById(doc.Lang) != null)
            {
                passport = Global.SpravLangs.GetItemById(doc.Lang).Name;
            }
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passport);
            Clipboard.SetData(System.Windows.Forms.DataFormats.Text, System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8,
                System.Text.Encoding.Default, strBytes)));
        }

        /// <summary>
        /// Opens frmInform over this form with its second argument false. OnComments opens the same
        /// window with true; both keep the overlay and shadow in infoWindow and tform.
        /// </summary>
        private void OnProperties(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            DocEntry doc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            
            if (doc != null)
            {
                infoWindow = new frmInform(doc.DocItem, false, this.ClientRectangle);
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                ((frmInform)infoWindow).Shadow = tform;
                tform.DisplayInfoWindow(infoWindow, true);
                // The same size rule as the table-of-contents overlay: the form's minimum is the
                // shadow size plus 35 by 50.
                this.MinimumSize = new System.Drawing.Size(tform.Width + 35, tform.Height + 50);
            }
            this.Cursor = Cursors.Default;
        }
        private void OnComments(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            DocEntry doc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (doc != null)
            {
                infoWindow = new frmInform(doc.DocItem, true, this.ClientRectangle);
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                ((frmInform)infoWindow).Shadow = tform;
                tform.DisplayInfoWindow(infoWindow, true);
                this.MinimumSize = new System.Drawing.Size(tform.Width + 35, tform.Height + 50);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Hands the selected document's DocItem to CbShowLinkedDocsForm. Nothing happens when the
        /// fetch returns null or no handler is set.
        /// </summary>
        private void OnLinks(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Client.AS.DocEntry doc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (doc != null && CbShowLinkedDocsForm!=null)
            {
                CbShowLinkedDocsForm(doc.DocItem);
            }
            this.Cursor = Cursors.Default;
        }
        private void OnAddToFavorites(object sender, EventArgs e)
        {
            // Tools.DocEntryToSearchResultItem turns the fetched entry into the record the
            // favorites callback takes. A null result or a missing callback skips the call.
            SearchResultItem data = Tools.DocEntryToSearchResultItem(Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false));

            if (data != null && CbShowAddToFavoriteForm != null)
            {
                CbShowAddToFavoriteForm(data);
            }
        }
        /// <summary>
        /// Order matters here. The tree is styled and filled before the grid is first formatted,
        /// and FillSortList runs after that first RefreshData. Its selection then triggers a second
        /// sort and refresh with DateAccept.
        /// </summary>
        private void frmLinkedDocs_Load(object sender, EventArgs e)
        {
            labelSort.Font = Global.ELTextFontSmall;
            labelSort.ForeColor = Global.ELForeColor;
            groupBox1.ForeColor = Global.ELForeColor;
            System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            string Namespace = thisExe.EntryPoint.ReflectedType.Namespace;
            // The window icon is read from the same namespace-based resource names used for the
            // menu images.
            Icon = new Icon(thisExe.GetManifestResourceStream(Namespace + ".Resources.links.ico"));
            // SetLocal has already set the localized title; the document name is appended in
            // guillemets, giving a title such as 'Title «Name»'.
            Text = Text + " «" + doc.Name + "»";
            SetELLinkTreeProperties();
            // RefreshLinks fills the tree nodes; the grid gets rows only later, from
            // elLinkTree_AfterSelect.
            elLinkTree.RefreshLinks();
            elLinkTree.Focus();
            // ListItems is still the empty initial list here, so this pass only sets up the grid
            // columns and clears the details.
            ListItems.SortBy(this.sortBy, this.sortOrder);
            RefreshData();
            // Selecting DateAccept inside FillSortList raises comboBox1_SelectedIndexChanged. That
            // handler changes sortBy from its Name default and refreshes again.
            FillSortList();
            SwapPicture(this.sortOrder, false);
            SetHelp();
        }

        /// <summary>
        /// Builds a 9 by 9 pixel image list for the tree: index 0 is plus.png and index 1 is
        /// minus.png, added in that order.
        /// </summary>
        private void SetELLinkTreeProperties()
        {
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new System.Drawing.Size(9, 9);
            imageList.TransparentColor = Color.Transparent;

            System.Reflection.Assembly thisExe =
            System.Reflection.Assembly.GetExecutingAssembly();
            string Namespace = thisExe.EntryPoint.ReflectedType.Namespace;
            Image image = Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.plus.png"));
            imageList.Images.Add(image);
            image = Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.minus.png"));
            imageList.Images.Add(image);

            elLinkTree.Font = Global.ELTextFont;
            elLinkTree.ImageList = imageList;
            elLinkTree.BorderStyle = BorderStyle.None;
            elLinkTree.ShowNodeToolTips = false;
            
            
        }
        #endregion

        #region Help system
        /// <summary>
        /// GeneralHelpTopic has to run before SetHelpKeyword, because the keyword is read from
        /// Global.HelpTopic, a static value other code can also change.
        /// </summary>
        private void SetHelp()
        {
            helpProvider1.HelpNamespace = Global.HelpNamespace;
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            GeneralHelpTopic();
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }

        private void GeneralHelpTopic()
        {
            Global.HelpTopic = "infoWin_docLinks.html";
        }
        #endregion

        #region Electron local
        private void frmDocList_Activated(object sender, EventArgs e)
        {
            if (infoWindow != null && !infoWindow.IsDisposed)
            {
                SetInfoWindowZIndex();
            }
            else
            {
                elGrid1.Focus();
            }
        }
        /// <summary>
        /// While the grid has focus, the form skips its own wheel handling and leaves scrolling to
        /// the grid.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (elGrid1.Focused) { return; }
            base.OnMouseWheel(e);
        }
        /// <summary>
        /// Replaces the designer's fixed captions with strings for Localizable.lang. It runs in the
        /// constructor, before Load appends the document name to the title.
        /// </summary>
        private void SetLocal()
        {
            Text = Localizable.frmDocList.LinkedDocs[Localizable.lang];
            groupBox1.Text = Localizable.frmDocList.Properties[Localizable.lang];
            labelSort.Text = Localizable.frmDocList.Sort[Localizable.lang];
        }
        #endregion

        #region Grid

        /// <summary>
        /// Layout is suspended while the grid is rebuilt. ClearPassport runs first, so an empty
        /// list leaves the details blank, because no row selection will follow to fill them. The
        /// column widths are set again after FillGrid, since column 2 auto-sizes to the new cell
        /// text.
        /// </summary>
        public void RefreshData()
        {
            SuspendLayout();
            ClearPassport();
            FormatGrid();
            FillGrid();
            AdjustGrigColunmWidth();
            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// Resets the grid's look and behaviour on every refresh. The three columns (part image,
        /// name, size) are added only when none exist, so repeated refreshes never duplicate them.
        /// </summary>
        private void FormatGrid()
        {
            elGrid1.Rows.Clear();
            elGrid1.BackgroundColor = Color.White;
            elGrid1.BorderStyle = BorderStyle.None;
            elGrid1.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
            elGrid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            elGrid1.DefaultCellStyle.SelectionBackColor = Global.ELSelectionColor;
            elGrid1.DefaultCellStyle.Font = Global.ELTextFont;
            elGrid1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            elGrid1.ReadOnly = true;
            elGrid1.AllowUserToAddRows = false;
            elGrid1.AllowUserToResizeColumns = false;
            elGrid1.AllowUserToResizeRows = false;
            elGrid1.MultiSelect = false;
            elGrid1.ColumnHeadersVisible = false;
            elGrid1.RowHeadersVisible = false;
            elGrid1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            // Vertical cell padding of 10 above and below, together with AllCells row sizing and
            // wrapping, makes each row grow to fit a long name.
            elGrid1.DefaultCellStyle.Padding = new Padding(0, 10, 0, 10);

            if (elGrid1.Columns.Count == 0)
            {
                elGrid1.Columns.Add(new DataGridViewImageColumn());
                elGrid1.Columns.Add(new DataGridViewTextBoxColumn());
                elGrid1.Columns.Add(new DataGridViewTextBoxColumn());
            }
            // This first width pass runs before any rows exist; RefreshData repeats it once the
            // rows are in.
            AdjustGrigColunmWidth();
        }

        /// <summary>
        /// Writes one row per DocLinkItem in list order: part image, name, and original and current
        /// size. It then selects row 0 and enables the sort controls only when there is something
        /// to sort.
        /// </summary>
        private void FillGrid()
        {
            elGrid1.Rows.Clear();
            if (ListItems == null || ListItems.Items == null)
            {
                return;
            }
            bool isGreyRow = false;
            Color gray = Color.WhiteSmoke;
            DataGridViewRow row;
            Color foreColor;
            PartsItem part;
            string name;
            foreach (DocLinkItem item in ListItems.Items)
            {
                // Toggled before use, so row 0 gets WhiteSmoke, row 1 White, row 2 WhiteSmoke, and
                // so on.
                isGreyRow = !isGreyRow;
                gray = isGreyRow ? Color.WhiteSmoke : Color.White;
                row = new DataGridViewRow();
                row.Cells.Add(new DataGridViewImageCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                foreColor = Color.Black;
                // Only statuses 3, 4 and 5 get their own text colour; every other value keeps
                // black.
                switch (item.Status)
                {
                    case 3:
                        {
                            foreColor = Color.DarkGreen;
                        } break;
                    case 4:
                        {
                            foreColor = Color.Maroon;
                        } break;
                    case 5:
                        {
                            foreColor = Color.SlateGray;
                        } break;
                    default:
                        break;
                }
                row.Cells[0].Style.BackColor = gray;
                row.Cells[1].Style.BackColor = gray;
                row.Cells[2].Style.BackColor = gray;
                row.Cells[0].Style.ForeColor = foreColor;
                row.Cells[1].Style.ForeColor = foreColor;
                row.Cells[2].Style.ForeColor = foreColor;
                // Column 0 shows the image of the row's part. A part id missing from SpravParts
                // leaves the cell empty.
                part = Global.SpravParts.GetItemById(item.Part);
                if (part != null)
                {
                    row.Cells[0].Value = part.Image;
                }
                name = item.Name;
                if (item.Name == null || item.Name == "")
                {
                    name = "";
                }
                row.Cells[1].Value = name;
                // Integer division by 1024 truncates. OSize 5000 and Size 1536, for example, show
                // as '4/1' followed by the localized Kb text, and any size under 1024 shows as 0.
                row.Cells[2].Value =( item.OSize/ 1024) + "/" + (item.Size/ 1024) + Localizable.Miscellaneous.Kb[Localizable.lang];
                // The DocId stored in the row's Tag is the key every handler casts back to int to
                // find the document again.
                row.Tag = item.DocId;
                elGrid1.Rows.Add(row);
            }
            if (elGrid1.Rows.Count > 0)
            {
                // Selecting row 0 raises SelectionChanged, which fills the details for that row.
                elGrid1.Rows[0].Selected = true;
            }
            // The sort combo and arrow are enabled only for two or more rows; with zero or one row
            // they are disabled and the label greyed.
            if (elGrid1.Rows.Count > 1)
            {
                comboBox1.Enabled = true;
                pictureBox1.Enabled = true;
                // Keeps the combo showing the current sortBy after each refresh.
                comboBox1.SelectedItem = comboBox1.GetItemById((int)sortBy);
                labelSort.ForeColor = Global.ELForeColor;
            }
            else
            {
                comboBox1.Enabled = false;
                pictureBox1.Enabled = false;
                labelSort.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Adds seven sort keys, each item's Id being the SortBy value cast to int, which
        /// comboBox1_SelectedIndexChanged casts back. Items are added without clearing, and Load is
        /// the only caller.
        /// </summary>
        private void FillSortList()
        {
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.Name[Localizable.lang], (int)SortBy.Name));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.DateAccept[Localizable.lang], (int)SortBy.DateAccept));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.DateEntry[Localizable.lang], (int)SortBy.DateEntry));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.DocType[Localizable.lang], (int)SortBy.DocType));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.Status[Localizable.lang], (int)SortBy.Status));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.Part[Localizable.lang], (int)SortBy.Part));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.Id2[Localizable.lang], (int)SortBy.Id));
            comboBox1.SelectedItem = comboBox1.GetItemById((int)SortBy.DateAccept);
        }

        /// <summary>
        /// Takes the sort key from the selected item's Id. Sorting is skipped for lists of zero or
        /// one item, but RefreshData still rebuilds the grid, and Select then returns focus to it.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            sortBy = (Client.AS.SortBy)((ELComboBoxItem)this.comboBox1.SelectedItem).Id;
            if (ListItems != null && ListItems.Items.Count > 1)
            {
                ListItems.SortBy(this.sortBy, this.sortOrder);
            }
            RefreshData();
            elGrid1.Select();
        }

        /// <summary>
        /// Flips between ascending and descending, updates the arrow, re-sorts with the current key
        /// and rebuilds the grid.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            sortOrder = sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            SwapPicture(sortOrder, false);
            ListItems.SortBy(sortBy, this.sortOrder);
            RefreshData();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Picks one of four embedded triangle images: up for ascending, down for descending, each
        /// with a hover variant. A new Image is loaded from the resource stream on every call.
        /// </summary>
        private void SwapPicture(SortOrder sortOrder, bool isHover)
        {
            System.Reflection.Assembly thisExe =
            System.Reflection.Assembly.GetExecutingAssembly();
            string Namespace = thisExe.EntryPoint.ReflectedType.Namespace;

            if (sortOrder == SortOrder.Ascending)
            {
                pictureBox1.Image = isHover ? Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.triangleUpHover.png")) :
                    Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.triangleUp.png"));
            }
            else
            {
                pictureBox1.Image = isHover ? Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.triangleDownHover.png")) :
                    Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources.triangleDown.png"));
            }
        }

        /// <summary>
        /// Fixes column 0 at 50 pixels, lets column 2 size to its contents, and gives column 1 the
        /// rest of the right panel, less 20. With a 558-pixel panel and an 88-pixel size column,
        /// the name column gets 558 - 50 - 88 - 20 = 400.
        /// </summary>
        private void AdjustGrigColunmWidth()
        {
            // Guard for Resize events that arrive before FormatGrid has added the three columns.
            if (elGrid1.ColumnCount >= 3)
            {
                elGrid1.Columns[0].Width = 50;
                elGrid1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                elGrid1.Columns[1].Width = ELSplitCont1.Panel2.Width - elGrid1.Columns[0].Width -
                                           elGrid1.Columns[2].Width - 20;
            }
        }

        #endregion

        #region Passport
        /// <summary>
        /// Fills the eight detail labels from the ListItems entry whose DocId matches the selected
        /// row. Each label gets a heading in ELForeColor and a value in black; an id not found
        /// leaves the labels as they were.
        /// </summary>
        private void FillPassport(int id)
        {
            foreach (DocLinkItem item in ListItems.Items)
            {
                if (item.DocId == id)
                {
                    #region Number

                    labelNumber.List.Clear();
                    labelNumber.List.Add(new LabelTextItem(Localizable.frmDocList.DocNumber[Localizable.lang], false, Global.ELForeColor));
                    // An empty document number shows the localized NN text instead.
                    if (item.DocNumber != "")
                    {
                        labelNumber.List.Add(new LabelTextItem(item.DocNumber, false, Color.Black));
                    }
                    else
                        labelNumber.List.Add(new LabelTextItem(Localizable.frmDocList.NN[Localizable.lang], false, Color.Black));
                    labelNumber.Refresh();
                    #endregion

                    #region Accept

                    labelDataAccept.List.Clear();
                    labelDataAccept.List.Add(new LabelTextItem(Localizable.frmDocList.DateAccept[Localizable.lang], false, Global.ELForeColor));
                    // DateTime.MinValue stands for no date and is shown as '——'; the same rule
                    // applies to the entry and revision dates below.
                    if (item.DateAccept == DateTime.MinValue)
                    {
                        labelDataAccept.List.Add(new LabelTextItem("——", false, Color.Black));
                    }
                    else
                    {
                        labelDataAccept.List.Add(new LabelTextItem(item.DateAccept.ToLongDateString(), false,
                                                                   Color.Black));
                    }
                    labelDataAccept.Refresh();

                    #endregion

                    #region Entry

                    labelDataEntry.List.Clear();
                    labelDataEntry.List.Add(new LabelTextItem(Localizable.frmDocList.DateEntry[Localizable.lang], false, Global.ELForeColor));
                    if (item.DateEntry == DateTime.MinValue)
                    {
                        labelDataEntry.List.Add(new LabelTextItem("——", false, Color.Black));
                    }
                    else
                    {
                        labelDataEntry.List.Add(new LabelTextItem(item.DateEntry.ToLongDateString(), false,
                                                                  Color.Black));
                    }
                    labelDataEntry.Refresh();

                    #endregion

                    #region Revision

                    labelRevision.List.Clear();
                    labelRevision.List.Add(new LabelTextItem(Localizable.frmDocList.Revision[Localizable.lang], false, Global.ELForeColor));
                    if (item.Revision == DateTime.MinValue)
                    {
                        labelRevision.List.Add(new LabelTextItem("——", false, Color.Black));
                    }
                    else
                    {
                        labelRevision.List.Add(new LabelTextItem(item.Revision.ToLongDateString(), false,
                                                                 Color.Black));
                    }
                    labelRevision.Refresh();

                    #endregion

                    #region DocType

                    labelDocType.List.Clear();
                    labelDocType.List.Add(new LabelTextItem(Localizable.frmDocList.DocType[Localizable.lang], false, Global.ELForeColor));
                    // An id of 0 or below shows '——'. A positive id that is not in its dictionary
                    // gets an empty item; the same rule holds for status and part.
                    if (item.DocType > 0)
                    {
                        if (Global.SpravDocTypes.GetItemById(item.DocType) != null)
                        {
                            labelDocType.List.Add(new LabelTextItem(Global.SpravDocTypes.GetItemById(item.DocType).Name, false, Color.Black));
                        }
                        else
                        {
                            labelDocType.List.Add(new LabelTextItem(""));
                        }
                    }
                    else
                    {
                        labelDocType.List.Add(new LabelTextItem("——", false, Color.Black));
                    }
                    labelDocType.Refresh();

                    #endregion

                    #region Status

                    labelStatus.List.Clear();
                    labelStatus.List.Add(new LabelTextItem(Localizable.frmDocList.Status[Localizable.lang], false, Global.ELForeColor));
                    if (item.Status > 0)
                    {
                        if (Global.SpravStatus.GetItemById(item.Status) != null)
                        {
                            labelStatus.List.Add(new LabelTextItem(Global.SpravStatus.GetItemById(item.Status).Name, false, Color.Black));
                        }
                        else
                        {
                            labelStatus.List.Add(new LabelTextItem(""));
                        }
                    }
                    else
                    {
                        labelStatus.List.Add(new LabelTextItem("——", false, Color.Black));
                    }
                    labelStatus.Refresh();

                    #endregion

                    #region Jurisdiction

                    labelPart.List.Clear();
                    labelPart.List.Add(new LabelTextItem(Localizable.frmDocList.Part[Localizable.lang], false, Global.ELForeColor));
                    if (item.Part > 0)
                    {
                        if (Global.SpravParts.GetItemById(item.Part) != null)
                        {
                            labelPart.List.Add(new LabelTextItem(Global.SpravParts.GetItemById(item.Part).Name, false, Color.Black));
                        }
                        else
                        {
                            labelPart.List.Add(new LabelTextItem(""));
                        }
                    }
                    else
                    {
                        labelPart.List.Add(new LabelTextItem("——", false, Color.Black));
                    }
                    labelPart.Refresh();

                    #endregion

                    #region ID
                    labelID.List.Clear();
                    labelID.List.Add(new LabelTextItem(Localizable.frmDocList.DocId[Localizable.lang], false, Global.ELForeColor));
                    // The document id is always shown as it is; it has no missing-value case.
                    labelID.List.Add(new LabelTextItem(item.DocId.ToString(), false, Color.Black));
                    
                    labelID.Refresh();
                    #endregion
                    // Stops at the first item with this id, so only that one is shown.
                    break;
                }
            }
        }

        /// <summary>
        /// Empties every detail label and repaints it. RefreshData calls this first, so the details
        /// never show a document from a list that has just been replaced.
        /// </summary>
        private void ClearPassport()
        {
            labelNumber.List.Clear();
            labelNumber.Refresh();
            labelDataAccept.List.Clear();
            labelDataAccept.Refresh();
            labelDataEntry.List.Clear();
            labelDataEntry.Refresh();
            labelRevision.List.Clear();
            labelRevision.Refresh();
            labelDocType.List.Clear();
            labelDocType.Refresh();
            labelStatus.List.Clear();
            labelStatus.Refresh();
            labelPart.List.Clear();
            labelPart.Refresh();
            labelID.List.Clear();
            labelID.Refresh();
        }

        #endregion

        #region Grid.EventHandlers
        /// <summary>
        /// Opens a document by id. It fetches the entry, adds it to Global.SpravRecent, optionally
        /// narrows its thematics through CbOptimizeThematics, lets the owner refresh its recent
        /// list, and asks CbShowDocView to show the document.
        /// </summary>
        private void OpenDocument(int doc_id)
        {
            Cursor = Cursors.WaitCursor;
            int[] thema = null;
            SearchResultItem data = Tools.DocEntryToSearchResultItem(Global.nc.GetDocument(doc_id, false));
            if (data != null)
            {
                System.Reflection.Assembly thisExe =
                    System.Reflection.Assembly.GetExecutingAssembly();
                string nameSpace = thisExe.EntryPoint.ReflectedType.Namespace;
                // Visible is set to 1 only when the entry point's namespace is exactly 'Client'
                // and the flag was 0; this happens before the item is added to SpravRecent.
                if (nameSpace == "Client" && data.Visible == 0)
                {
                    data.Visible = 1;
                }

                Global.SpravRecent.Add(data);

                if (CbOptimizeThematics != null)
                {
                    // thema stays null when the fetch returns nothing or no optimizer is set.
                    thema = CbOptimizeThematics(data.Thematics);
                }
            }
            // These two callbacks run even when the fetch returned nothing; CbShowDocView then
            // gets the id with null thematics and an empty keyword string.
            if (CbRefreshRecents != null)
            {
                CbRefreshRecents();
            }
            if (CbShowDocView != null)
            {
                CbShowDocView(doc_id, thema, keywords, "");
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Re-fits the name column whenever the grid changes size, including when the splitter
        /// moves.
        /// </summary>
        private void elGrid1_Resize(object sender, EventArgs e)
        {
            AdjustGrigColunmWidth();
        }

        /// <summary>
        /// The guard is needed because Rows.Clear at the start of FillGrid can raise
        /// SelectionChanged with no row selected.
        /// </summary>
        private void elGrid1_SelectionChanged(object sender, EventArgs e)
        {
            if (elGrid1.SelectedRows.Count > 0)
            {
                FillPassport((int)elGrid1.SelectedRows[0].Tag);
            }
        }

        private void elGrid1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (elGrid1.Cursor == Cursors.Hand)
            {
                OpenDocument((int)elGrid1.SelectedRows[0].Tag);
            }
            else
            {
                elGrid1.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// The hand cursor appears only over the selected row. This is what tells the click handler
        /// the row can be opened. It is set on every move, because Mono's grid puts its own cursor
        /// back on each mouse move.
        /// </summary>
        private void elGrid1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (elGrid1.SelectedRows.Count > 0 && e.RowIndex == elGrid1.SelectedRows[0].Index)
            {
                elGrid1.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Leaving the selected row restores the default cursor. The next click on another row then
        /// only selects it, and a second click opens it.
        /// </summary>
        private void elGrid1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (elGrid1.SelectedRows.Count > 0 && e.RowIndex == elGrid1.SelectedRows[0].Index)
            {
                elGrid1.Cursor = Cursors.Default;
            }
        }

        private void elGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !e.Control)
            {
                if (elGrid1.SelectedRows.Count > 0)
                {
                    OpenDocument((int)elGrid1.SelectedRows[0].Tag);
                }
                e.Handled = true;
            }
        }

        #endregion

        #region Form.EvenHandlers

        private void elFavorite_MouseEnter(object sender, EventArgs e)
        {
            if (elLinkTree.SelectedNode != null && elLinkTree.SelectedNode.IsEditing)
            {
                return;
            }
            if (this == MdiParent.ActiveMdiChild && !isParent && MdiParent.OwnedForms.Length <= 1)
            {
                elLinkTree.Focus();
            }
        }
        /// <summary>
        /// A right button press selects the row under the pointer before the context menu opens, so
        /// the menu's commands act on that row.
        /// </summary>
        private void elGrid1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                elGrid1.Rows[e.RowIndex].Selected = true;
        }

        private void frmDocList_Deactivate(object sender, EventArgs e)
        {
            if (CbOnDeactivateChildForm != null)
            {
                CbOnDeactivateChildForm(this.Disposing);
            }
            if (this.Disposing && MdiParent.MdiChildren.Length == 1 && CbShowMenu != null)
            {
                CbShowMenu();
            }
        }

        private void XButtonsHandler(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.XButton1 && CbOnPrevious != null)
            {
                CbOnPrevious();
            }
            if (e.Button == MouseButtons.XButton2 && CbOnNext != null)
            {
                CbOnNext();
            }
        }
        private void frmDocList_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void elFavorite_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void ELSplitCont1_Panel1_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void elLabel1_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void elGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void labelNumber_MouseDown(object sender, MouseEventArgs e)
        {
           
        }

        private void labelDataAccept_MouseDown(object sender, MouseEventArgs e)
        {
         
        }

        private void labelDataEntry_MouseDown(object sender, MouseEventArgs e)
        {
           
        }

        private void labelDocType_MouseDown(object sender, MouseEventArgs e)
        {
           
        }

        private void labelStatus_MouseDown(object sender, MouseEventArgs e)
        {
         
        }

        private void labelPart_MouseDown(object sender, MouseEventArgs e)
        {
         
        }
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            SwapPicture(sortOrder, true);
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            SwapPicture(sortOrder, false);
        }
        private void elGrid1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
             OpenDocument((int)elGrid1.SelectedRows[0].Tag);
        }
        private void frmDocList_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }

        private void groupBox3_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "infoPanel_details.html";
        }

        private void panel1_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "docList_details.html";
        }

        private void labelNumber_MouseHover(object sender, EventArgs e)
        {
         
        }

        private void labelDataAccept_MouseHover(object sender, EventArgs e)
        {
           
        }

        private void labelDataEntry_MouseHover(object sender, EventArgs e)
        {
           
        }

        private void labelDocType_MouseHover(object sender, EventArgs e)
        {
          
        }

        private void labelStatus_MouseHover(object sender, EventArgs e)
        {
           
        }

        private void labelPart_MouseHover(object sender, EventArgs e)
        {

        }

        #endregion

        private void SetInfoWindowZIndex()
        {
            tform.BringToFront();
            Invalidate(tform.Bounds, true);
            Update();
            infoWindow.BringToFront();
        }


        /// <summary>
        /// Watches system commands before passing every message on. A restore or maximize request
        /// sets isStateChanged, and base.WndProc runs after the try block, so every message still
        /// gets normal handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_SYSCOMMAND)
                {
                    if ((int)m.WParam == SC_RESTORE)
                    {
                        isStateChanged = true;
                    }

                    if ((int)m.WParam == SC_MAXIMIZE)
                    {
                        isStateChanged = true;
                    }
                }
            }
            catch
            { }
            base.WndProc(ref m);
        }

       

        private void frmDocList_KeyDown(object sender, KeyEventArgs e)
        {
         
        }

        /// <summary>
        /// Opening takes the hand cursor, which CellMouseMove sets only over the selected row.
        /// Example: the pointer leaves the selected row, so the cursor resets. A click on another
        /// row selects it and sets the hand, and a second click then opens it.
        /// </summary>
        private void elGrid1_CellMouseClick_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (elGrid1.Cursor == Cursors.Hand)
            {
                OpenDocument((int)elGrid1.SelectedRows[0].Tag);
            }
            else
            {
                elGrid1.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Tells the owner whether the form is disposing when it loses activation. If it is
        /// disposing and is the MDI parent's only child, CbShowMenu is also called.
        /// </summary>
        private void frmLinkedDocs_Deactivate(object sender, EventArgs e)
        {
            if (CbOnDeactivateChildForm != null)
            {
                CbOnDeactivateChildForm(this.Disposing);
            }
            if (this.Disposing && MdiParent.MdiChildren.Length == 1 && CbShowMenu != null)
            {
                CbShowMenu();
            }
        }

        private void groupBox2_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Re-reads Global.HelpTopic when help is requested, since that static topic can change
        /// after SetHelp ran.
        /// </summary>
        private void frmLinkedDocs_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }

    }
}
