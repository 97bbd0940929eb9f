#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client.AS;

#endregion

namespace Client
{
    /// <summary>
    /// MDI child listing documents in one of four modes: the recent documents, a favourites folder
    /// chosen in the tree beside the list, the result of a search, or the documents newly added to
    /// the system. Every row's Tag holds the document Id, and the item itself is looked up in
    /// SearchResponse, which holds the list shown in every mode.
    /// </summary>
    public class frmDocList : Form
    {
        #region Initialization

        public enum DocListTypes { Recent, Favorite, Search, New }

        /// <summary>
        /// Sort key of the recent list by the time a document was viewed. AS.SortBy has no such
        /// key, so it takes a value the enum does not use.
        /// </summary>
        private const SortBy RecentDate = (SortBy)(-1);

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
        /// Set by the owner when a search has just been assigned; the next RefreshData then takes
        /// the sort shown in the list from the query.
        /// </summary>
        public bool isNewSearch;

        private ContextMenuStrip contextMenuStrip1;
        private IContainer components;
        private ELSplitCont ELSplitCont1;
        private Panel panel1;
        private ELGrid elGrid1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private ELComboBox comboBox1;
        private ELComboBox comboBox2;
        private ELLabel labelSort;
        private ELLabel elLabel1;
        private ELLabel labelShow1;
        private ELLabel labelShow2;
        private PictureBox pictureBox1;
        private ELFavoriteTree elFavorite;

        private DocListTypes docListType;
        private SearchQuery searchQuery;
        private SortOrder sortOrder = SortOrder.Ascending;
        private SortBy sortBy = SortBy.Name;

        private Form infoWindow;
        string keywords = "";
        TransparentForm tform;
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
        /// One shared context menu serves the grid, the properties group and the favourites tree;
        /// its items are rebuilt on every opening.
        /// </summary>
        public frmDocList()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            contextMenuStrip1 = new ContextMenuStrip();
            contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);
            this.elGrid1.ContextMenuStrip = this.contextMenuStrip1;
            this.groupBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.elFavorite.ContextMenuStrip = this.contextMenuStrip1;
        }

        public DocListTypes DocListType
        {
            get { return docListType; }
            set { docListType = value; }
        }

        /// <summary>
        /// The documents shown. Search and New get it from the owner and again from the server
        /// when the sort or the count changes; Recent and Favorite rebuild it on every refresh.
        /// </summary>
        public SearchResult SearchResponse { get; set; }

        /// <summary>
        /// The query of the New list. Setting it marks the list as a new search, as the owner does
        /// for Search after AssignQuery.
        /// </summary>
        public SearchQuery SearchQuery
        {
            get { return searchQuery; }
            set
            {
                searchQuery = value;
                isNewSearch = true;
            }
        }

        /// <summary>
        /// Keeps the query of a search (not a copy: a new sort or count is written into it) and
        /// its keywords, which an opened document highlights.
        /// </summary>
        public void AssignQuery(SearchQuery query)
        {
            searchQuery = query;
            keywords = query.Txt != null ? query.Txt : (query.OTxt != null ? query.OTxt : "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ELSplitCont1 = new Client.ELSplitCont();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.elFavorite = new Client.ELFavoriteTree();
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
            this.elLabel1 = new Client.ELLabel();
            this.labelShow1 = new Client.ELLabel();
            this.comboBox2 = new Client.ELComboBox();
            this.labelShow2 = new Client.ELLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelSort = new Client.ELLabel();
            this.comboBox1 = new Client.ELComboBox();
            this.ELSplitCont1.Panel1.SuspendLayout();
            this.ELSplitCont1.Panel2.SuspendLayout();
            this.ELSplitCont1.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.groupBox2.Controls.Add(this.elFavorite);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(10, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(318, 299);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            // 
            // elFavorite
            // 
            this.elFavorite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elFavorite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elFavorite.ForeColorEntryCount = System.Drawing.Color.DodgerBlue;
            this.elFavorite.ForeColorSelection = System.Drawing.Color.Black;
            this.elFavorite.Location = new System.Drawing.Point(3, 16);
            this.elFavorite.Name = "elFavorite";
            this.elFavorite.ShowEntryCount = true;
            this.elFavorite.Size = new System.Drawing.Size(312, 280);
            this.elFavorite.TabIndex = 0;
            this.elFavorite.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.elFavorite_AfterSelect);
            this.elFavorite.MouseDown += new System.Windows.Forms.MouseEventHandler(this.elFavorite_MouseDown);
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
            this.groupBox1.Text = "Реквизиты документа";
            // 
            // labelID
            // 
            this.labelID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelID.AutoEllipsis = true;
            this.labelID.Location = new System.Drawing.Point(7, 195);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(305, 15);
            this.labelID.TabIndex = 11;
            // 
            // labelRevision
            // 
            this.labelRevision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRevision.AutoEllipsis = true;
            this.labelRevision.Location = new System.Drawing.Point(7, 99);
            this.labelRevision.Name = "labelRevision";
            this.labelRevision.Size = new System.Drawing.Size(305, 15);
            this.labelRevision.TabIndex = 10;
            // 
            // labelPart
            // 
            this.labelPart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPart.AutoEllipsis = true;
            this.labelPart.Location = new System.Drawing.Point(7, 171);
            this.labelPart.Name = "labelPart";
            this.labelPart.Size = new System.Drawing.Size(305, 15);
            this.labelPart.TabIndex = 6;
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.AutoEllipsis = true;
            this.labelStatus.Location = new System.Drawing.Point(7, 147);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(305, 15);
            this.labelStatus.TabIndex = 5;
            // 
            // labelDocType
            // 
            this.labelDocType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDocType.AutoEllipsis = true;
            this.labelDocType.Location = new System.Drawing.Point(7, 123);
            this.labelDocType.Name = "labelDocType";
            this.labelDocType.Size = new System.Drawing.Size(305, 15);
            this.labelDocType.TabIndex = 4;
            // 
            // labelDataEntry
            // 
            this.labelDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDataEntry.AutoEllipsis = true;
            this.labelDataEntry.Location = new System.Drawing.Point(7, 75);
            this.labelDataEntry.Name = "labelDataEntry";
            this.labelDataEntry.Size = new System.Drawing.Size(305, 15);
            this.labelDataEntry.TabIndex = 3;
            // 
            // labelDataAccept
            // 
            this.labelDataAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDataAccept.AutoEllipsis = true;
            this.labelDataAccept.Location = new System.Drawing.Point(7, 51);
            this.labelDataAccept.Name = "labelDataAccept";
            this.labelDataAccept.Size = new System.Drawing.Size(305, 15);
            this.labelDataAccept.TabIndex = 2;
            // 
            // labelNumber
            // 
            this.labelNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumber.AutoEllipsis = true;
            this.labelNumber.Location = new System.Drawing.Point(7, 27);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(305, 15);
            this.labelNumber.TabIndex = 1;
            // 
            // elGrid1
            // 
            this.elGrid1.AllowUserToAddRows = false;
            this.elGrid1.AllowUserToDeleteRows = false;
            this.elGrid1.AllowUserToResizeColumns = false;
            this.elGrid1.AllowUserToResizeRows = false;
            this.elGrid1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.elGrid1.BackgroundColor = System.Drawing.Color.White;
            this.elGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elGrid1.ColumnHeadersVisible = false;
            this.elGrid1.Columns.Add(new System.Windows.Forms.DataGridViewImageColumn());
            this.elGrid1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn());
            this.elGrid1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn());
            this.elGrid1.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.elGrid1.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.elGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elGrid1.Location = new System.Drawing.Point(0, 82);
            this.elGrid1.MouseWheelStep = 1;
            this.elGrid1.MultiSelect = false;
            this.elGrid1.Name = "elGrid1";
            this.elGrid1.ReadOnly = true;
            this.elGrid1.RowHeadersVisible = false;
            this.elGrid1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.elGrid1.Size = new System.Drawing.Size(558, 456);
            this.elGrid1.TabIndex = 2;
            this.elGrid1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.elGrid1_CellMouseClick);
            this.elGrid1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.elGrid1_CellMouseLeave);
            this.elGrid1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.elGrid1_CellMouseDown);
            this.elGrid1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.elGrid1_CellMouseMove);
            this.elGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.elGrid1_KeyDown);
            this.elGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.elGrid1_MouseDown);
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
            this.panel1.Size = new System.Drawing.Size(558, 82);
            this.panel1.TabIndex = 1;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.elLabel1);
            this.groupBox4.Controls.Add(this.labelShow1);
            this.groupBox4.Controls.Add(this.comboBox2);
            this.groupBox4.Controls.Add(this.labelShow2);
            this.groupBox4.Controls.Add(this.pictureBox1);
            this.groupBox4.Controls.Add(this.labelSort);
            this.groupBox4.Controls.Add(this.comboBox1);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(10, 10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(538, 62);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            // 
            // elLabel1
            // 
            this.elLabel1.AutoSize = true;
            this.elLabel1.Location = new System.Drawing.Point(7, 12);
            this.elLabel1.MinimumSize = new System.Drawing.Size(43, 13);
            this.elLabel1.Name = "elLabel1";
            this.elLabel1.Size = new System.Drawing.Size(44, 13);
            this.elLabel1.TabIndex = 4;
            // 
            // labelShow1
            // 
            this.labelShow1.AutoSize = true;
            this.labelShow1.Location = new System.Drawing.Point(7, 37);
            this.labelShow1.Name = "labelShow1";
            this.labelShow1.Size = new System.Drawing.Size(70, 13);
            this.labelShow1.TabIndex = 5;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(80, 33);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(55, 21);
            this.comboBox2.TabIndex = 6;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // labelShow2
            // 
            this.labelShow2.AutoSize = true;
            this.labelShow2.Location = new System.Drawing.Point(140, 37);
            this.labelShow2.Name = "labelShow2";
            this.labelShow2.Size = new System.Drawing.Size(120, 13);
            this.labelShow2.TabIndex = 7;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(516, 36);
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
            this.labelSort.Location = new System.Drawing.Point(285, 9);
            this.labelSort.Name = "labelSort";
            this.labelSort.Size = new System.Drawing.Size(96, 21);
            this.labelSort.TabIndex = 2;
            this.labelSort.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(288, 33);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(222, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // frmDocList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(904, 540);
            this.Controls.Add(this.ELSplitCont1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "frmDocList";
            this.helpProvider1.SetShowHelp(this, false);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.frmDocList_Activated);
            this.Deactivate += new System.EventHandler(this.frmDocList_Deactivate);
            this.Load += new System.EventHandler(this.frmDocList_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDocList_HelpRequested);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmDocList_MouseDown);
            this.ELSplitCont1.Panel1.ResumeLayout(false);
            this.ELSplitCont1.Panel2.ResumeLayout(false);
            this.ELSplitCont1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.elGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Context Menu

        /// <summary>
        /// The grid gets the document commands when a row is selected, and the commands of its
        /// mode: Delete for the recent list, the watch list and Organize favorites for the
        /// favourites. The properties group gets copy and details, as in frmLinkedDocs, and the
        /// favourites tree gets Organize favorites. A menu left empty is not opened.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Control sourceControl = contextMenuStrip1.SourceControl;
            contextMenuStrip1.Items.Clear();
            if (sourceControl == elGrid1 && elGrid1.SelectedRows.Count > 0)
            {
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Open[Localizable.lang], null, new EventHandler(OnOpen)));
                contextMenuStrip1.Items.Add("-");
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocView.TableOfContents[Localizable.lang],
                    ResourceImage("TableOfContents_16x16.png"),
                    new ToolStripMenuItem(Localizable.ContextMenu.Translation[Localizable.lang], null, new EventHandler(OnTableOfContents)),
                    new ToolStripMenuItem(Localizable.ContextMenu.Original[Localizable.lang], null, new EventHandler(OnTableOfContentsOrig))
                    )
                );
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.Links.LinksHeader[Localizable.lang],
                    ResourceImage("links16x16.png"), new EventHandler(OnLinks)));
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocView.Comments[Localizable.lang],
                    ResourceImage("comments16x16.png"), new EventHandler(OnComments)));
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocList.Properties[Localizable.lang],
                    ResourceImage("Properties_16x16.png"), new EventHandler(OnProperties)));
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.CopyTitle[Localizable.lang],
                    ResourceImage("Copy_16x16.png"), new EventHandler(OnCopyName)));
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.CopyPassport[Localizable.lang],
                    null, new EventHandler(OnCopyPassport)));
                contextMenuStrip1.Items.Add(new ToolStripSeparator());
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.AddToFavorites[Localizable.lang],
                    ResourceImage("AddToFavorites16x16.png"), new EventHandler(OnAddToFavorites)));
                if (docListType == DocListTypes.Recent)
                {
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Delete[Localizable.lang],
                        ResourceImage("Delete_16x16.png"), new EventHandler(OnDelete)));
                }
                // A right click on the empty part of the tree leaves no folder selected.
                if (docListType == DocListTypes.Favorite && elFavorite.SelectedNode != null)
                {
                    contextMenuStrip1.Items.Add(new ToolStripSeparator());
                    // A document is watched in the folder it is listed in, so the same document
                    // can be watched in two folders.
                    OnControlItem control = Global.SpravControl.GetItem((int)elGrid1.SelectedRows[0].Tag, SelectedFolder().Id);
                    if (control == null)
                    {
                        contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.AddToControlList[Localizable.lang], null, new EventHandler(OnAddToControlList)));
                    }
                    else
                    {
                        contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.RemoveFromControlList[Localizable.lang], null, new EventHandler(OnRemoveFromControlList)));
                        if (control.NewLinks.Count > 0)
                        {
                            contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.ShowChanges[Localizable.lang], null, new EventHandler(OnShowChanges)));
                            contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Accept[Localizable.lang], null, new EventHandler(OnAccept)));
                        }
                    }
                }
            }
            else if (sourceControl == groupBox1 && elGrid1.SelectedRows.Count > 0)
            {
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.CopyPassport[Localizable.lang],
                    null, new EventHandler(OnCopyPassport)));
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Details[Localizable.lang], null, new EventHandler(OnProperties)));
            }
            if (docListType == DocListTypes.Favorite && (sourceControl == elGrid1 || sourceControl == elFavorite))
            {
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.OrganizeFavorites[Localizable.lang],
                    ResourceImage("OpenFavorites16x16.png"), new EventHandler(OnOrganizeFavorites)));
            }
            e.Cancel = contextMenuStrip1.Items.Count == 0;
        }

        /// <summary>
        /// Resource names are built from the namespace of the entry point's type, as in the other
        /// forms.
        /// </summary>
        private static Image ResourceImage(string name)
        {
            System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            string Namespace = thisExe.EntryPoint.ReflectedType.Namespace;
            return Image.FromStream(thisExe.GetManifestResourceStream(Namespace + ".Resources." + name));
        }

        private void OnOpen(object sender, EventArgs e)
        {
            OpenDocument((int)this.elGrid1.SelectedRows[0].Tag);
        }

        /// <summary>
        /// The translated contents (OOgl) may be missing, which gives a message instead; the
        /// original (Ogl) is shown as it is, as in frmLinkedDocs.
        /// </summary>
        private void OnTableOfContents(object sender, EventArgs e)
        {
            ShowTableOfContents(true);
        }
        private void OnTableOfContentsOrig(object sender, EventArgs e)
        {
            ShowTableOfContents(false);
        }
        private void ShowTableOfContents(bool translation)
        {
            this.Cursor = Cursors.WaitCursor;
            DocEntry doc = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (doc != null)
            {
                if (translation && doc.DocItem.OOgl == null)
                {
                    MessageBox.Show(Localizable.Messages.NoTableOfContents[Localizable.lang], Localizable.LMDIMain.MDIMainTitle[Localizable.lang],
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    frmComments comments = new frmComments(translation ? doc.DocItem.OOgl : doc.DocItem.Ogl, this.ClientRectangle);
                    comments.CbShowDocView = this.CbShowDocView;
                    comments.Shadow = tform = new TransparentForm(comments.Width, comments.Height, this);
                    DisplayInfoWindow(comments);
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Comments and properties are two views of frmInform; the second argument picks the
        /// comments.
        /// </summary>
        private void OnProperties(object sender, EventArgs e)
        {
            ShowInform(false);
        }
        private void OnComments(object sender, EventArgs e)
        {
            ShowInform(true);
        }
        private void ShowInform(bool comments)
        {
            this.Cursor = Cursors.WaitCursor;
            DocEntry doc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (doc != null)
            {
                frmInform inform = new frmInform(doc.DocItem, comments, this.ClientRectangle);
                inform.Shadow = tform = new TransparentForm(inform.Width, inform.Height, this);
                DisplayInfoWindow(inform);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows an info window over the list, its shadow (tform) behind it. The window must
        /// already hold the shadow, since it closes it. The form's minimum size grows to fit the
        /// overlay, as in frmLinkedDocs, and the info window sets it back when it closes.
        /// </summary>
        private void DisplayInfoWindow(Form window)
        {
            infoWindow = window;
            tform.DisplayInfoWindow(infoWindow, true);
            this.MinimumSize = new System.Drawing.Size(tform.Width + 35, tform.Height + 50);
        }

        private void OnLinks(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Client.AS.DocEntry doc = Global.nc.GetDocument((int)this.elGrid1.SelectedRows[0].Tag, false);
            if (doc != null && CbShowLinkedDocsForm != null)
            {
                CbShowLinkedDocsForm(doc.DocItem);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The list item itself goes to the favourites, as the start form does with its recent
        /// items.
        /// </summary>
        private void OnAddToFavorites(object sender, EventArgs e)
        {
            if (CbShowAddToFavoriteForm != null)
            {
                CbShowAddToFavoriteForm(SelectedItem());
            }
        }

        /// <summary>
        /// The owner opens the favourites dialog without a document, which only organizes them,
        /// and then refreshes this list at the selected folder.
        /// </summary>
        private void OnOrganizeFavorites(object sender, EventArgs e)
        {
            if (CbShowAddToFavoriteForm != null)
            {
                CbShowAddToFavoriteForm(null);
            }
        }

        private void OnDelete(object sender, EventArgs e)
        {
            if (MessageBox.Show(Localizable.ContextMenu.WarningOnDelete[Localizable.lang], Localizable.LMDIMain.MDIMainTitle[Localizable.lang],
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Global.SpravRecent.Items.Remove(Global.SpravRecent.GetItemById((int)this.elGrid1.SelectedRows[0].Tag));
                RefreshData();
            }
        }

        /// <summary>
        /// Copies the document's title, or nothing when it has none.
        /// </summary>
        private void OnCopyName(object sender, EventArgs e)
        {
            string name = SelectedItem().Name;
            Clipboard.SetData(DataFormats.UnicodeText, name == null ? "" : name);
        }

        /// <summary>
        /// Copies every property as a "caption value" line, in the order and with the dashes of
        /// PassportFields.
        /// </summary>
        private void OnCopyPassport(object sender, EventArgs e)
        {
            string passport = "";
            foreach (string[] field in PassportFields(SelectedItem()))
            {
                passport += field[0] + ' ' + field[1] + System.Environment.NewLine;
            }
            Clipboard.SetData(DataFormats.UnicodeText, passport);
        }

        #endregion

        #region Watch list

        /// <summary>
        /// The links the document has now are accepted at once, so only links added later count
        /// as changes (MDIMain.CheckControlItems collects them after login). Link types that are
        /// not watched are left out by NeedsToUpdate.
        /// </summary>
        private void OnAddToControlList(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            int id = (int)this.elGrid1.SelectedRows[0].Tag;
            DocEntry doc = Global.nc.GetDocument(id, false);
            if (doc != null)
            {
                OnControlItem item = new OnControlItem(id, SelectedFolder());
                foreach (DocLinkItem link in doc.DocItem.LinkTo)
                {
                    if (item.NeedsToUpdate(link))
                        item.NewLinks.Add(link);
                }
                item.AcceptAllNewLinks();
                Global.SpravControl.Items.Add(item);
            }
            this.Cursor = Cursors.Default;
        }

        private void OnRemoveFromControlList(object sender, EventArgs e)
        {
            Global.SpravControl.Items.Remove(Global.SpravControl.GetItem((int)this.elGrid1.SelectedRows[0].Tag, SelectedFolder().Id));
            RefreshData();
        }

        private void OnAccept(object sender, EventArgs e)
        {
            Global.SpravControl.GetItem((int)this.elGrid1.SelectedRows[0].Tag, SelectedFolder().Id).AcceptAllNewLinks();
            RefreshData();
        }

        /// <summary>
        /// frmUpdatedLinks accepts the ticked links when it closes and then calls back, so the
        /// list shows what is left.
        /// </summary>
        private void OnShowChanges(object sender, EventArgs e)
        {
            int id = (int)this.elGrid1.SelectedRows[0].Tag;
            frmUpdatedLinks changes = new frmUpdatedLinks(SelectedFolder().Id, id, this.ClientRectangle, SelectedItem().Name);
            changes.CbShowDocView = this.CbShowDocView;
            changes.CbOptimizeThematics = this.CbOptimizeThematics;
            changes.CbRefreshRecents = this.CbRefreshRecents;
            changes.CbOnAcceptNewLink = this.RefreshData;
            changes.Shadow = tform = new TransparentForm(changes.Width, changes.Height, this);
            DisplayInfoWindow(changes);
        }

        #endregion

        #region Favorites

        /// <summary>
        /// The tree shows folders only; the documents of the selected folder are the list. The
        /// image indexes are fixed by the add order: 0 is the folder, 1 the page.
        /// </summary>
        private void SetELFavoriteTreeProperties()
        {
            ImageList imgListFavorite = new ImageList();
            imgListFavorite.ColorDepth = ColorDepth.Depth32Bit;
            imgListFavorite.Images.Add(ResourceImage("folder_vertical_open.png"));
            imgListFavorite.Images.Add(ResourceImage("page_text.png"));

            elFavorite.Font = Global.ELTextFont;
            elFavorite.ImageList = imgListFavorite;
            elFavorite.ForeColor = Color.Black;
            elFavorite.List = Global.SpravFavorite;
            elFavorite.RefreshData();
            elFavorite.SelectedNode = elFavorite.Nodes[0];
        }

        /// <summary>
        /// ELFavoriteTree.SetSelectedNode finds a folder below the first one and takes null for
        /// the first one itself, so the first folder is returned as null.
        /// </summary>
        public TreeNode CurrentSelectedNode()
        {
            return elFavorite.SelectedNode == elFavorite.Nodes[0] ? null : elFavorite.SelectedNode;
        }

        /// <summary>
        /// Rebuilds the tree after the favourites were changed elsewhere and selects the given
        /// folder again. A folder deleted meanwhile leaves no selection and an empty list.
        /// </summary>
        public void RefreshFavorites(TreeNode node)
        {
            elFavorite.RefreshData();
            elFavorite.SetSelectedNode(node);
            RefreshData();
        }

        private FavoriteItem SelectedFolder()
        {
            return Global.SpravFavorite.GetItemById((int)elFavorite.SelectedNode.Tag);
        }

        private void elFavorite_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshData();
        }

        #endregion

        #region Help system

        private void SetHelp()
        {
            helpProvider1.HelpNamespace = Global.HelpNamespace;
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            GeneralHelpTopic();
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }

        private void GeneralHelpTopic()
        {
            switch (docListType)
            {
                case DocListTypes.Recent: Global.HelpTopic = "listRecent.html"; break;
                case DocListTypes.Favorite: Global.HelpTopic = "listFavorites.html"; break;
                case DocListTypes.New: Global.HelpTopic = "listNewDocs.html"; break;
                default: Global.HelpTopic = "docList_details.html"; break;
            }
        }

        private void frmDocList_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }

        #endregion

        #region Electron local

        /// <summary>
        /// The owner sets the title of a search list itself; the other modes take theirs here.
        /// </summary>
        private void SetLocal()
        {
            switch (docListType)
            {
                case DocListTypes.Recent: Text = Localizable.frmDocList.RecentTitle[Localizable.lang]; break;
                case DocListTypes.Favorite: Text = Localizable.frmDocList.FavoriteTitle[Localizable.lang]; break;
                case DocListTypes.New: Text = Localizable.frmDocList.NewTitle[Localizable.lang]; break;
            }
            groupBox1.Text = Localizable.frmDocList.Properties[Localizable.lang];
            labelSort.Text = Localizable.frmDocList.Sort[Localizable.lang];
            labelShow1.Text = Localizable.frmDocList.ShowResultCount1[Localizable.lang];
            labelShow2.Text = Localizable.frmDocList.ShowResultCount2[Localizable.lang];
        }

        /// <summary>
        /// The mode is known here, not in the constructor. The favourites tree is shown only for
        /// Favorite, and the count line and the count choice only for the server lists.
        /// </summary>
        private void frmDocList_Load(object sender, EventArgs e)
        {
            labelSort.Font = Global.ELTextFontSmall;
            labelSort.ForeColor = Global.ELForeColor;
            groupBox1.ForeColor = Global.ELForeColor;
            elGrid1.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
            elGrid1.DefaultCellStyle.SelectionBackColor = Global.ELSelectionColor;
            elGrid1.DefaultCellStyle.Font = Global.ELTextFont;
            System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            string Namespace = thisExe.EntryPoint.ReflectedType.Namespace;
            Icon = new Icon(thisExe.GetManifestResourceStream(Namespace + ".Resources.iconApp.ico"));
            SetLocal();
            bool isServerList = docListType == DocListTypes.Search || docListType == DocListTypes.New;
            elLabel1.Visible = labelShow1.Visible = comboBox2.Visible = labelShow2.Visible = isServerList;
            if (docListType == DocListTypes.Favorite)
            {
                SetELFavoriteTreeProperties();
            }
            else
            {
                groupBox2.Visible = false;
                groupBox1.Dock = DockStyle.Top;
            }
            FillSortList();
            SwapPicture(sortOrder, false);
            SetHelp();
        }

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
        /// The shadow is brought up and repainted before the info window, so the window ends up
        /// above its shadow.
        /// </summary>
        private void SetInfoWindowZIndex()
        {
            tform.BringToFront();
            Invalidate(tform.Bounds, true);
            Update();
            infoWindow.BringToFront();
        }

        #endregion

        #region Grid

        /// <summary>
        /// Recent and Favorite read their list again, sorted as chosen; Search and New show the
        /// server's list, which the server has sorted. The passport is cleared first because it is
        /// filled again only when a row is selected.
        /// </summary>
        public void RefreshData()
        {
            SuspendLayout();
            ClearPassport();
            if (isNewSearch)
            {
                sortBy = searchQuery.SortBy;
                sortOrder = searchQuery.SortAscend ? SortOrder.Ascending : SortOrder.Descending;
                SwapPicture(sortOrder, false);
                isNewSearch = false;
            }
            if (docListType == DocListTypes.Recent)
            {
                if (sortBy == RecentDate)
                    Global.SpravRecent.SortBy(sortOrder);
                else
                    Global.SpravRecent.SortBy(sortBy, sortOrder);
                SearchResponse = Global.SpravRecent.GetSortedList();
            }
            if (docListType == DocListTypes.Favorite)
            {
                // A RecentItems of the folder's documents lends its sorting, so the folder keeps
                // its own order.
                RecentItems folder = new RecentItems();
                if (elFavorite.SelectedNode != null)
                {
                    foreach (SearchResultItem item in SelectedFolder().SearchResultItems)
                        folder.Items.Add(new RecentItem(item));
                }
                folder.SortBy(sortBy, sortOrder);
                SearchResponse = folder.GetSortedList();
            }
            FillGrid();
            AdjustGridColumnWidth();
            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// Recent sorts by the view date, newest first. The owner calls RefreshData next, which
        /// sorts the list.
        /// </summary>
        public void SortRecent()
        {
            sortBy = RecentDate;
            sortOrder = SortOrder.Descending;
            SwapPicture(sortOrder, false);
        }

        /// <summary>
        /// Rows as in frmLinkedDocs: jurisdiction icon, name, and sizes in whole kilobytes as
        /// "original/translated", the background alternating and the text coloured by status. In
        /// the favourites a watched document with new links shows them under its name, in the
        /// highlight colour.
        /// </summary>
        private void FillGrid()
        {
            elGrid1.Rows.Clear();
            if (SearchResponse == null || SearchResponse.Items == null)
            {
                return;
            }
            if (docListType == DocListTypes.Search || docListType == DocListTypes.New)
            {
                elLabel1.Text = Localizable.frmDocList.searchCount1[Localizable.lang] + SearchResponse.TotalDocs +
                                Localizable.frmDocList.searchCount2[Localizable.lang] + SearchResponse.Items.Length;
                comboBox2.SelectedItem = comboBox2.GetItemById(searchQuery.MaxResultNumber);
            }
            bool isGreyRow = false;
            DataGridViewRow row;
            PartsItem part;
            OnControlItem control;
            foreach (SearchResultItem item in SearchResponse.Items)
            {
                isGreyRow = !isGreyRow;
                row = new DataGridViewRow();
                row.Cells.Add(new DataGridViewImageCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.DefaultCellStyle.BackColor = isGreyRow ? Color.WhiteSmoke : Color.White;
                row.DefaultCellStyle.ForeColor = StatusColor(item.Status);
                part = Global.SpravParts.GetItemById(item.Part);
                if (part != null)
                {
                    row.Cells[0].Value = part.Image;
                }
                row.Cells[1].Value = item.Name == null ? "" : item.Name;
                if (docListType == DocListTypes.Favorite)
                {
                    control = Global.SpravControl.GetItem(item.Id, SelectedFolder().Id);
                    if (control != null && control.NewLinks.Count > 0)
                    {
                        row.Cells[1].Value += "\r\n" + control.GetText();
                        row.DefaultCellStyle.ForeColor = Global.ELHighLightEditorColor;
                    }
                }
                row.Cells[2].Value = (item.OSize / 1024) + "/" + (item.Size / 1024) + Localizable.Miscellaneous.Kb[Localizable.lang];
                row.Tag = item.Id;
                elGrid1.Rows.Add(row);
            }
            if (elGrid1.Rows.Count > 0)
            {
                // Selecting the first row raises SelectionChanged, which fills the passport.
                elGrid1.Rows[0].Selected = true;
            }
            // Sorting is offered only when there is something to reorder. The combo is brought
            // in line with the list; its handler sees the sort unchanged and does nothing.
            comboBox1.Enabled = pictureBox1.Enabled = elGrid1.Rows.Count > 1;
            labelSort.ForeColor = elGrid1.Rows.Count > 1 ? Global.ELForeColor : Color.Gray;
            comboBox1.SelectedItem = comboBox1.GetItemById((int)sortBy);
        }

        /// <summary>
        /// Status ids 3, 4 and 5 have their own text colours; any other id is black.
        /// </summary>
        private static Color StatusColor(int status)
        {
            switch (status)
            {
                case 3: return Color.DarkGreen;
                case 4: return Color.Maroon;
                case 5: return Color.SlateGray;
                default: return Color.Black;
            }
        }

        /// <summary>
        /// The keys offered depend on the mode: the view date for Recent, and for the server
        /// lists the date a document entered the system and its ID, which only the server sorts
        /// by. The count choice lists how many found documents the server returns.
        /// </summary>
        private void FillSortList()
        {
            if (docListType == DocListTypes.Recent)
                comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.RecentDate[Localizable.lang], (int)RecentDate));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.Name[Localizable.lang], (int)SortBy.Name));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.DateAccept[Localizable.lang], (int)SortBy.DateAccept));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.DateEntry[Localizable.lang], (int)SortBy.DateEntry));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.DocType[Localizable.lang], (int)SortBy.DocType));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.Status[Localizable.lang], (int)SortBy.Status));
            comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.Part[Localizable.lang], (int)SortBy.Part));
            if (docListType == DocListTypes.Search || docListType == DocListTypes.New)
            {
                comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.Id2[Localizable.lang], (int)SortBy.DateCreate));
                comboBox1.Items.Add(new ELComboBoxItem(Localizable.frmDocList.Id1[Localizable.lang], (int)SortBy.Id));
                foreach (int count in new int[] { 50, 100, 200, 500 })
                    comboBox2.Items.Add(new ELComboBoxItem(count.ToString(), count));
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ELComboBoxItem selected = (ELComboBoxItem)this.comboBox1.SelectedItem;
            if (selected == null || (SortBy)selected.Id == sortBy)
            {
                return;
            }
            sortBy = (SortBy)selected.Id;
            SortList();
            elGrid1.Select();
        }

        /// <summary>
        /// Flips the order and sorts the whole list again, rather than just reversing the rows.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            sortOrder = sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            SwapPicture(sortOrder, false);
            SortList();
        }

        /// <summary>
        /// A server list is asked for again, sorted by the server; the query keeps the sort.
        /// </summary>
        private void SortList()
        {
            if (docListType == DocListTypes.Search || docListType == DocListTypes.New)
            {
                searchQuery.SortBy = sortBy;
                searchQuery.SortAscend = sortOrder == SortOrder.Ascending;
                FindDocuments();
            }
            RefreshData();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ELComboBoxItem selected = (ELComboBoxItem)this.comboBox2.SelectedItem;
            if (selected == null || selected.Id == searchQuery.MaxResultNumber)
            {
                return;
            }
            searchQuery.MaxResultNumber = selected.Id;
            FindDocuments();
            RefreshData();
        }

        /// <summary>
        /// On a failed request the list keeps what it showed, and the connection message is
        /// shown, as the start form does.
        /// </summary>
        private void FindDocuments()
        {
            Cursor = Cursors.WaitCursor;
            SearchResult result = Global.nc.FindDocuments(searchQuery);
            Cursor = Cursors.Default;
            if (!result.UserStatus.Connected)
            {
                MessageBox.Show(Global.nc.ConnectionState.Message);
                return;
            }
            SearchResponse = result;
        }

        private void SwapPicture(SortOrder sortOrder, bool isHover)
        {
            if (sortOrder == SortOrder.Ascending)
            {
                pictureBox1.Image = ResourceImage(isHover ? "triangleUpHover.png" : "triangleUp.png");
            }
            else
            {
                pictureBox1.Image = ResourceImage(isHover ? "triangleDownHover.png" : "triangleDown.png");
            }
        }

        /// <summary>
        /// The name column takes the width left after the 50 px icon column, the auto-sized size
        /// column and 20 px for the scrollbar.
        /// </summary>
        private void AdjustGridColumnWidth()
        {
            elGrid1.Columns[0].Width = 50;
            elGrid1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            elGrid1.Columns[1].Width = Math.Max(ELSplitCont1.Panel2.Width - elGrid1.Columns[0].Width -
                                       elGrid1.Columns[2].Width - 20, 10);
        }

        /// <summary>
        /// The first list item with the Id of the selected row.
        /// </summary>
        private SearchResultItem SelectedItem()
        {
            int id = (int)elGrid1.SelectedRows[0].Tag;
            foreach (SearchResultItem item in SearchResponse.Items)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        #endregion

        #region Passport

        /// <summary>
        /// Captions and values of a document's properties, in the order of the copied passport.
        /// An empty value, a zero id and an unset date show a dash, an empty number shows the
        /// localized "no number", and an id its reference list does not know shows nothing.
        /// </summary>
        private static string[][] PassportFields(SearchResultItem doc)
        {
            DocTypesItem docType = Global.SpravDocTypes.GetItemById(doc.DocType);
            StatusItem status = Global.SpravStatus.GetItemById(doc.Status);
            PartsItem part = Global.SpravParts.GetItemById(doc.Part);
            OrgsItem org = Global.SpravOrgs.GetItemById(doc.Org);
            OrgsRegItem orgReg = Global.SpravOrgsReg.GetItemById(doc.OrgReg);
            PressItem press = Global.SpravPress.GetItemById(doc.Press);
            LangItem lang = Global.SpravLangs.GetItemById(doc.Lang);
            // Thematics are shown only when the first id resolves, as in the other forms.
            bool hasThematics = doc.Thematics != null && doc.Thematics.Length > 0 && Global.SpravRazdel.GetItemById(doc.Thematics[0]) != null;
            return new string[][] {
                new string[] { Localizable.frmDocList.Name[Localizable.lang], Dash(doc.Name) },
                new string[] { Localizable.frmDocList.OName[Localizable.lang], Dash(doc.OName) },
                new string[] { Localizable.frmDocList.DocId[Localizable.lang], doc.Id.ToString() },
                new string[] { Localizable.frmDocList.DocNumber[Localizable.lang], doc.DocNumber == null || doc.DocNumber == "" ? Localizable.frmDocList.NN[Localizable.lang] : doc.DocNumber },
                new string[] { Localizable.frmDocList.DateAccept[Localizable.lang], Dash(doc.DateAccept) },
                new string[] { Localizable.frmDocList.DateEntry[Localizable.lang], Dash(doc.DateEntry) },
                new string[] { Localizable.frmDocList.Revision[Localizable.lang], Dash(doc.Revision) },
                new string[] { Localizable.frmDocList.DocType[Localizable.lang], doc.DocType == 0 ? "—" : docType == null ? "" : docType.Name },
                new string[] { Localizable.frmDocList.Status[Localizable.lang], doc.Status == 0 ? "—" : status == null ? "" : status.Name },
                new string[] { Localizable.frmDocList.Part[Localizable.lang], doc.Part == 0 ? "—" : part == null ? "" : part.Name },
                new string[] { Localizable.frmDocList.Org[Localizable.lang], doc.Org == 0 ? "—" : org == null ? "" : org.Name },
                new string[] { Localizable.frmDocList.Regulator[Localizable.lang], doc.OrgReg == 0 ? "—" : orgReg == null ? "" : orgReg.Name },
                new string[] { Localizable.frmDocList.Publisher[Localizable.lang], doc.Press == 0 ? "—" : press == null ? "" : press.Name },
                new string[] { Localizable.frmDocList.Thematics[Localizable.lang], hasThematics ? string.Join(", ", Tools.ThematicsToShow(doc.Thematics)) : "—" },
                new string[] { Localizable.frmDocList.Lang[Localizable.lang], doc.Lang == 0 ? "—" : lang == null ? "" : lang.Name }
            };
        }

        private static string Dash(string value)
        {
            return value == null || value == "" ? "—" : value;
        }

        private static string Dash(DateTime date)
        {
            return date == DateTime.MinValue ? "—" : date.ToLongDateString();
        }

        /// <summary>
        /// The panel shows the number, the dates, the type, status, jurisdiction and ID, each
        /// taken from PassportFields by its place there.
        /// </summary>
        private void FillPassport(SearchResultItem item)
        {
            string[][] fields = PassportFields(item);
            FillPassportLabel(labelNumber, fields[3]);
            FillPassportLabel(labelDataAccept, fields[4]);
            FillPassportLabel(labelDataEntry, fields[5]);
            FillPassportLabel(labelRevision, fields[6]);
            FillPassportLabel(labelDocType, fields[7]);
            FillPassportLabel(labelStatus, fields[8]);
            FillPassportLabel(labelPart, fields[9]);
            FillPassportLabel(labelID, fields[2]);
        }

        private static void FillPassportLabel(ELLabel label, string[] field)
        {
            label.List.Clear();
            label.List.Add(new LabelTextItem(field[0], false, Global.ELForeColor));
            label.List.Add(new LabelTextItem(field[1], false, Color.Black));
            label.Refresh();
        }

        private void ClearPassport()
        {
            foreach (ELLabel label in groupBox1.Controls)
            {
                label.List.Clear();
                label.Refresh();
            }
        }

        #endregion

        #region Grid.EventHandlers

        /// <summary>
        /// Records the document in recents and asks the owner to show it, as frmLinkedDocs does;
        /// a search list passes its keywords for highlighting.
        /// </summary>
        private void OpenDocument(int doc_id)
        {
            Cursor = Cursors.WaitCursor;
            int[] thema = null;
            SearchResultItem data = Tools.DocEntryToSearchResultItem(Global.nc.GetDocument(doc_id, false));
            if (data != null)
            {
                System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                // When the entry assembly's namespace is exactly "Client", a Visible value of 0 is
                // forced to 1 before the item is stored in recents.
                if (thisExe.EntryPoint.ReflectedType.Namespace == "Client" && data.Visible == 0)
                {
                    data.Visible = 1;
                }
                Global.SpravRecent.Add(data);
                if (CbOptimizeThematics != null)
                {
                    thema = CbOptimizeThematics(data.Thematics);
                }
            }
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

        private void elGrid1_Resize(object sender, EventArgs e)
        {
            AdjustGridColumnWidth();
        }

        private void elGrid1_SelectionChanged(object sender, EventArgs e)
        {
            if (elGrid1.SelectedRows.Count > 0)
            {
                FillPassport(SelectedItem());
            }
        }

        /// <summary>
        /// A click opens the document only while the cursor is already the hand, which it becomes
        /// over the selected row; the first click on another row just selects it.
        /// </summary>
        private void elGrid1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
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
        /// The hand is set on every move over the selected row, not only on entering it, because
        /// Mono's grid puts its own cursor back on each mouse move.
        /// </summary>
        private void elGrid1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (elGrid1.SelectedRows.Count > 0 && e.RowIndex == elGrid1.SelectedRows[0].Index)
            {
                elGrid1.Cursor = Cursors.Hand;
            }
        }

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
            else if (e.KeyCode == Keys.Delete && docListType == DocListTypes.Recent && elGrid1.SelectedRows.Count > 0)
            {
                OnDelete(sender, e);
            }
        }

        /// <summary>
        /// A right click selects the row under the pointer, so the context menu acts on it.
        /// </summary>
        private void elGrid1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                elGrid1.Rows[e.RowIndex].Selected = true;
        }

        #endregion

        #region Form.EvenHandlers

        /// <summary>
        /// Tells the owner this child lost activation and whether it is being disposed. If this was
        /// the last MDI child and it is closing, the owner shows its menu again.
        /// </summary>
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

        /// <summary>
        /// Mouse back and forward buttons go to the owner's previous and next navigation.
        /// </summary>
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

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void elGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            SwapPicture(sortOrder, true);
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            SwapPicture(sortOrder, false);
        }

        #endregion
    }
}
