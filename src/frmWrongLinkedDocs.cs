/*
 * Lists the documents that one document links to, in a WinForms MDI child window, and acts on
 * whichever linked document is selected. FillGrid takes each DocLinkItem in the stored document's
 * LinkTo array, runs a search on its DocId, and turns the first hit into a grid row whose Tag
 * holds that hit's Id. A change of selection passes that Tag to FillPassport, which fills the
 * link-type box and the passport labels from the LinkTo entry with the same DocId. Clicks, Enter
 * and the context menu fetch the full document by the Tag through Global.nc.GetDocument to open
 * it, copy its fields or show pop-up windows. Opening a document and moving back or forward are
 * handed to the owner through public delegate fields, each checked for null before it is invoked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Client.AS;

namespace Client
{
	/// <summary>
	/// Holds one DocItem, set by the constructor and read by Load, RefreshData and FillPassport.
	/// Each grid row stands for one linked document, and every row action reads the Tag of the
	/// first selected row. The form has no collection of its own.
	/// </summary>
	public class frmWrongLinkedDocs : System.Windows.Forms.Form
	{
		#region Module Variables
		/// <summary>
		/// Standard Win32 message and command codes. WndProc compares the message id against
		/// WM_SYSCOMMAND and then compares WParam against the SC_ values.
		/// </summary>
		private const int WM_SYSCOMMAND = 0x112;
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_MAXIMIZE = 0xF030;
		private const int SC_RESTORE = 0xF120;

		private IContainer components;
		private HelpProvider helpProvider1;
		private Panel panel1;
		private GroupBox groupBox4;
		private PictureBox pictureBox1;
		private ELLabel labelSort;
		/// <summary>
		/// Starts as Descending. SwapPicture takes it at load and on every hover change, so the
		/// arrow icon shows the downward pair while it stays Descending.
		/// </summary>
		private SortOrder sortOrder = SortOrder.Descending;
		private ELComboBox comboBox1;
		/// <summary>
		/// Holds the default enum value until the combo box changes it. FillSortList uses it to
		/// pick the item to preselect through GetItemById.
		/// </summary>
		private SortBy sortBy;
		/// <summary>
		/// FillGrid reuses this one SearchQuery for every link. Each pass overwrites
		/// MaxResultNumber, Id and Visible before searching, so no value carries over from the
		/// previous link.
		/// </summary>
		private SearchQuery query = new SearchQuery();
		public bool isParent = false;
		private ELLabel labelID;
		private ELLabel labelRevision;
		private ELLabel labelPart;
		private ELLabel labelStatus;
		private ELGrid elGrid1;
		private ELSplitCont ELSplitCont1;
		private GroupBox groupBox2;
		private GroupBox groupBox1;
		private ELLabel labelDocType;
		private ELLabel labelDataEntry;
		private ELLabel labelDataAccept;
		private ELLabel labelNumber;
		private ELLabel elLabel1;
		/// <summary>
		/// Passed as the keyword argument of CbShowDocView when OpenDocument opens a document. It
		/// is initialized to an empty string.
		/// </summary>
		private string keywords = "";
		/// <summary>
		/// Built here rather than in the designer. FillPassport sizes it to groupBox2 and adds it
		/// there when a link is shown, so groupBox2 stays empty until a row has been selected.
		/// </summary>
		private TextBox textBox1 = new TextBox();
		private ContextMenuStrip contextMenuStrip1;
		/// <summary>
		/// Set to true by WndProc when the window is restored or maximized through a system
		/// command. It is never reset here.
		/// </summary>
		private bool isStateChanged = false;
		/// <summary>
		/// Replaced by the constructor's argument. Its LinkTo array supplies every grid row and all
		/// passport values, and its Id and Name go into the window title.
		/// </summary>
		private DocItem doc = new DocItem();
		#endregion

		#region Локальные классы
		/// <summary>
		/// Wraps a list of DocLinkItem with one comparer per sort key. SortBy picks the comparer
		/// from a SortBy value, sorts Items in place, and reverses the result for descending order.
		/// </summary>
		private class LinkList
		{

			public class AcceptDateComparer : IComparer < DocLinkItem >
			{
				#region IComparer Members

				/// <summary>
				/// Delegates the date ordering, including any handling of empty dates, to
				/// Tools.CompareDates on the two DateAccept values.
				/// </summary>
				public int Compare(DocLinkItem x, DocLinkItem y)
				{
					return Tools.CompareDates(x.DateAccept, y.DateAccept);
				}

				#endregion

			}

			public class NameComparer : IComparer < DocLinkItem >
			{
				#region IComparer Members

				public int Compare(DocLinkItem x, DocLinkItem y)
				{
					return Tools.CompareStrings(x.Name, y.Name);
				}


				#endregion

			}

			public class DocNumberComparer : IComparer < DocLinkItem >
			{
				#region IComparer Members

				public int Compare(DocLinkItem x, DocLinkItem y)
				{
					return Tools.CompareStrings(x.DocNumber, y.DocNumber);
				}

				#endregion
			}

			public class DocTypeComparer : IComparer < DocLinkItem >
			{
				#region IComparer Members

				/// <summary>
				/// Compares display names rather than ids. Each DocType id is resolved through
				/// Global.SpravDocTypes, and an id missing from that directory counts as an empty
				/// name. All unknown types therefore sort together at the place
				/// Tools.CompareStrings gives to empty text.
				/// </summary>
				public int Compare(DocLinkItem x, DocLinkItem y)
				{
					DocTypesItem item1, item2;
					item1 = Global.SpravDocTypes.GetItemById(x.DocType);
					item2 = Global.SpravDocTypes.GetItemById(y.DocType);
					string str1=(item1 == null) ? "" : item1.Name;
					string str2=(item2 == null) ? "" : item2.Name;
					return Tools.CompareStrings(str1, str2);
				}

				#endregion
			}

			public class StatusComparer : IComparer < DocLinkItem >
			{
				#region IComparer Members

				/// <summary>
				/// Works like DocTypeComparer but resolves status names through Global.SpravStatus.
				/// An unknown status counts as an empty string.
				/// </summary>
				public int Compare(DocLinkItem x, DocLinkItem y)
				{
					StatusItem item1, item2;
					item1 = Global.SpravStatus.GetItemById(x.Status);
					item2 = Global.SpravStatus.GetItemById(y.Status);
					string str1 = (item1 == null) ? "" : item1.Name;
					string str2 = (item2 == null) ? "" : item2.Name;
					return Tools.CompareStrings(str1, str2);
				}

				#endregion
			}

			public class PartComparer : IComparer < DocLinkItem >
			{
				#region IComparer Members

				/// <summary>
				/// Works like DocTypeComparer but resolves names through Global.SpravParts. An
				/// unknown part compares as an empty string.
				/// </summary>
				public int Compare(DocLinkItem x, DocLinkItem y)
				{
					PartsItem item1, item2;
					item1 = Global.SpravParts.GetItemById(x.Part);
					item2 = Global.SpravParts.GetItemById(y.Part);
					string str1 = (item1 == null) ? "" : item1.Name;
					string str2 = (item2 == null) ? "" : item2.Name;
					return Tools.CompareStrings(str1, str2);
				}

				#endregion
			}

			public class IDComparer : IComparer < DocLinkItem >
			{
				#region IComparer Members

				/// <summary>
				/// Compares the decimal text of the two DocIds rather than the numbers. For
				/// example, 10 and 9 are compared as "10" and "9", so the order follows
				/// Tools.CompareStrings on text and not numeric size.
				/// </summary>
				public int Compare(DocLinkItem x, DocLinkItem y)
				{
					int id;
					id = x.DocId;
					return Tools.CompareStrings(id.ToString(), y.DocId.ToString());
				}

				#endregion			
			}

			public List < DocLinkItem > Items = new List < DocLinkItem > ();

			/// <summary>
			/// Sorts Items in place with the comparer for the requested key. Keys with no case
			/// here, such as DateEntry, leave the current order untouched, but the descending
			/// reversal still applies to them.
			/// </summary>
			public void SortBy(SortBy sortby, SortOrder sortOrder)
			{
				switch (sortby)
				{
					case Client.AS.SortBy.Name:
						Items.Sort(new NameComparer());
						break;
					case Client.AS.SortBy.DocNumber:
						Items.Sort(new DocNumberComparer());
						break;
					case Client.AS.SortBy.DateAccept:
						Items.Sort(new AcceptDateComparer());
						break;
					case Client.AS.SortBy.DocType:
						Items.Sort(new DocTypeComparer());
						break;
					case Client.AS.SortBy.Status:
						Items.Sort(new StatusComparer());
						break;
					case Client.AS.SortBy.Part:
						Items.Sort(new PartComparer());
						break;
					case Client.AS.SortBy.Id:
						Items.Sort(new IDComparer());
						break;
				}
				// Descending order is made by reversing the ascending sort. Items that compare
				// equal also end up in reverse of their ascending order.
				if (sortOrder == SortOrder.Descending) Items.Reverse();
			}

		}
		#endregion

		#region Events

		/// <summary>
		/// Delegates filled in by the owner. CbShowDocView opens a document and is also handed on
		/// to the pop-up and link windows this form creates. The other delegates are checked for
		/// null before each call.
		/// </summary>
		public dShowDocView CbShowDocView;
		public dOnDeactivateChildForm CbOnDeactivateChildForm;
		public dOptimizeThematics CbOptimizeThematics;
		public dVoid CbRefreshRecents = null;
		public dVoid CbShowMenu = null;
		public dVoid CbOnPrevious = null;
		public dVoid CbOnNext = null;
		#endregion

		/// <summary>
		/// The most recent pop-up window and its shadow form. Each new pop-up overwrites both, and
		/// SetInfoWindowZIndex uses them to restack the two.
		/// </summary>
		private Form infoWindow = null;
		private TransparentForm tform;

		#region Windows Form Designer generated code
		/// <summary>
		/// Disposes the designer component container when one exists, then lets the base Form
		/// release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ELSplitCont1 fills the form. Its left panel holds groupBox2 for the link type above
		/// groupBox1 with the passport labels. Its right panel holds a top strip with the count
		/// label, sort label, combo box and arrow picture, and the grid below it. The grid's mouse
		/// and selection events and the form's Load event are wired here.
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
            Link link10 = new Link();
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
            this.elLabel1 = new Client.ELLabel();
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
            this.ELSplitCont1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ELSplitCont1.Name = "ELSplitCont1";
            // 
            // ELSplitCont1.Panel1
            // 
            this.ELSplitCont1.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.ELSplitCont1.Panel1.Controls.Add(this.groupBox2);
            this.ELSplitCont1.Panel1.Controls.Add(this.groupBox1);
            this.ELSplitCont1.Panel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            // 
            // ELSplitCont1.Panel2
            // 
            this.ELSplitCont1.Panel2.Controls.Add(this.elGrid1);
            this.ELSplitCont1.Panel2.Controls.Add(this.panel1);
            this.ELSplitCont1.Size = new System.Drawing.Size(869, 547);
            this.ELSplitCont1.SplitterDistance = 326;
            this.ELSplitCont1.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(10, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(304, 306);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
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
            this.groupBox1.Location = new System.Drawing.Point(10, 316);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 219);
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
            this.labelID.Size = new System.Drawing.Size(291, 15);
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
            this.labelRevision.Size = new System.Drawing.Size(291, 15);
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
            this.labelPart.Size = new System.Drawing.Size(291, 15);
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
            this.labelStatus.Size = new System.Drawing.Size(291, 15);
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
            this.labelDocType.Size = new System.Drawing.Size(291, 15);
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
            this.labelDataEntry.Size = new System.Drawing.Size(291, 15);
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
            this.labelDataAccept.Size = new System.Drawing.Size(291, 15);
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
            this.labelNumber.Size = new System.Drawing.Size(291, 15);
            this.labelNumber.TabIndex = 1;
            this.labelNumber.Text = "Номер документа: ";
            // 
            // elGrid1
            // 
            this.elGrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.elGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.elGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elGrid1.Filters = null;
            this.elGrid1.Location = new System.Drawing.Point(0, 82);
            this.elGrid1.MouseWheelStep = 1;
            this.elGrid1.Name = "elGrid1";
            this.elGrid1.OwnAutoSizeRowsMode = false;
            this.elGrid1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Red;
            this.elGrid1.Size = new System.Drawing.Size(537, 463);
            this.elGrid1.TabIndex = 2;
            this.elGrid1.UseFilter = false;
            this.elGrid1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.elGrid1_CellMouseClick);
            this.elGrid1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.elGrid1_CellMouseLeave);
            this.elGrid1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.elGrid1_CellMouseDown);
            this.elGrid1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.elGrid1_CellMouseEnter);
            this.elGrid1.SelectionChanged += new System.EventHandler(this.elGrid1_SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.panel1.Size = new System.Drawing.Size(537, 82);
            this.panel1.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.elLabel1);
            this.groupBox4.Controls.Add(this.pictureBox1);
            this.groupBox4.Controls.Add(this.labelSort);
            this.groupBox4.Controls.Add(this.comboBox1);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(10, 10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(517, 62);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(495, 34);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // labelSort
            // 
            this.labelSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSort.Font = new System.Drawing.Font("Tahoma", 8.75F);
            link9.Enable = false;
            link9.ForeColor = System.Drawing.Color.Blue;
            link9.Underline = true;
            this.labelSort.Link = link9;
            this.labelSort.Location = new System.Drawing.Point(264, 7);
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
            this.comboBox1.Location = new System.Drawing.Point(267, 31);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(222, 21);
            this.comboBox1.TabIndex = 1;
            // 
            // elLabel1
            // 
            this.elLabel1.AutoSize = true;
            link10.Enable = false;
            link10.ForeColor = System.Drawing.Color.Blue;
            link10.Underline = true;
            this.elLabel1.Link = link10;
            this.elLabel1.Location = new System.Drawing.Point(7, 20);
            this.elLabel1.MinimumSize = new System.Drawing.Size(43, 13);
            this.elLabel1.Name = "elLabel1";
            this.elLabel1.Size = new System.Drawing.Size(44, 13);
            this.elLabel1.TabIndex = 4;
            this.elLabel1.Text = "Связей";
            // 
            // frmWrongLinkedDocs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 547);
            this.Controls.Add(this.ELSplitCont1);
            this.Name = "frmWrongLinkedDocs";
            this.Text = "Обратные связи документа ";
            this.Load += new System.EventHandler(this.frmWrongLinkedDocs_Load);
            this.ELSplitCont1.Panel1.ResumeLayout(false);
            this.ELSplitCont1.Panel2.ResumeLayout(false);
            this.ELSplitCont1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.elGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Builds the controls first, because SetLocal and the context-menu setup both use them.
        /// The document is stored last, since nothing before Load reads it.
        /// </summary>
        public frmWrongLinkedDocs(DocItem doc)
		{
			InitializeComponent();
			// Opaque stops the form background from being painted. The other flags send all
			// painting through WM_PAINT into an off-screen buffer.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque  | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// Overwrites the designer's fixed Russian captions of groupBox1 and labelSort with
			// text in the current Localizable.lang.
			SetLocal();
			// One menu is shared by the grid and the passport box. Its Opening handler clears it
			// and rebuilds its items for whichever control it opened on.
			contextMenuStrip1=new ContextMenuStrip();
			
			
			contextMenuStrip1.Opening+=new CancelEventHandler(contextMenuStrip1_Opening);
			elGrid1.ContextMenuStrip = contextMenuStrip1;
			groupBox1.ContextMenuStrip = contextMenuStrip1;
            this.doc = doc;
		}


        /// <summary>
        /// Rebuilds the menu on every opening. A grid with a selected row gets open, table of
        /// contents, links, comments, properties and a copy submenu. The passport box gets
        /// whole-passport copy and details. Any other source leaves the menu empty.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // Resource names are formed as the entry assembly's namespace plus ".Resources." plus
            // the file name. The images must be embedded under that namespace or
            // GetManifestResourceStream finds nothing.
            string app_namespace=asm.EntryPoint.ReflectedType.Namespace;
            Control sourceControl = contextMenuStrip1.SourceControl;
            // Clearing first keeps items from piling up, since the same strip is reused for every
            // opening.
            contextMenuStrip1.Items.Clear();
            if (sourceControl != null)
            {
                // Every grid command reads SelectedRows[0]. The grid branch is therefore built
                // only when a row is selected, which a right-click ensures through
                // elGrid1_CellMouseDown.
                if (sourceControl == elGrid1 && elGrid1.SelectedRows.Count > 0)
                {
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Open[Localizable.lang], null, new EventHandler(OnOpen)));
                    contextMenuStrip1.Items.Add("-");

                    // The table-of-contents submenu offers two versions: the translated table
                    // (OOgl) through OnTableOfContents and the original table (Ogl) through
                    // OnTableOfContentsOrig.
                    ToolStripMenuItem item1 = new ToolStripMenuItem(Localizable.ContextMenu.Translation[Localizable.lang], null, new EventHandler(OnTableOfContents));
                    ToolStripMenuItem item2 = new ToolStripMenuItem(Localizable.ContextMenu.Original[Localizable.lang], null, new EventHandler(OnTableOfContentsOrig));
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocView.TableOfContents[Localizable.lang], System.Drawing.Image.FromStream(asm.GetManifestResourceStream(app_namespace + ".Resources.TableOfContents_16x16.png")), new ToolStripItem[] { item1, item2 }));
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.Links.LinksHeader[Localizable.lang], System.Drawing.Image.FromStream(asm.GetManifestResourceStream(app_namespace + ".Resources.links16x16.png")), new EventHandler(OnLinks)));
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocView.Comments[Localizable.lang], System.Drawing.Image.FromStream(asm.GetManifestResourceStream(app_namespace + ".Resources.comments16x16.png")), new EventHandler(OnComments)));
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocList.Properties[Localizable.lang], System.Drawing.Image.FromStream(asm.GetManifestResourceStream(app_namespace + ".Resources.Properties_16x16.png")), new EventHandler(OnProperties)));
                    ToolStripMenuItem copyItem1, copyItem2, copyItem3, copyItem4, copyItem5, copyItem6, copyItem7, copyItem8, copyItem9, copyItem10, copyItem11, copyItem12, copyItem13, copyItem14, copyItem15, copyItem16;
                    ToolStripSeparator separator1;

                    copyItem1 = new ToolStripMenuItem(Localizable.ContextMenu.All[Localizable.lang], null, new EventHandler(OnCopyPassport));
                    separator1 = new ToolStripSeparator();
                    // Each localized label must contain a colon. The caption is the text before
                    // the first colon, so a label such as "Status: " gives the menu text "Status".
                    copyItem2 = new ToolStripMenuItem(Localizable.frmDocList.Name[Localizable.lang].Substring(0, Localizable.frmDocList.Name[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyName));
                    copyItem3 = new ToolStripMenuItem(Localizable.frmDocList.OName[Localizable.lang].Substring(0, Localizable.frmDocList.OName[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyOName));
                    copyItem4 = new ToolStripMenuItem(Localizable.frmDocList.DocId[Localizable.lang].Substring(0, Localizable.frmDocList.DocId[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyID));
                    copyItem5 = new ToolStripMenuItem(Localizable.frmDocList.DocNumber[Localizable.lang].Substring(0, Localizable.frmDocList.DocNumber[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyDocNum));
                    copyItem6 = new ToolStripMenuItem(Localizable.frmDocList.DocType[Localizable.lang].Substring(0, Localizable.frmDocList.DocType[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyDocType));
                    copyItem7 = new ToolStripMenuItem(Localizable.frmDocList.DateAccept[Localizable.lang].Substring(0, Localizable.frmDocList.DateAccept[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyAcceptDate));
                    copyItem8 = new ToolStripMenuItem(Localizable.frmDocList.DateEntry[Localizable.lang].Substring(0, Localizable.frmDocList.DateEntry[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyEntryDate));
                    copyItem9 = new ToolStripMenuItem(Localizable.frmDocList.Revision[Localizable.lang].Substring(0, Localizable.frmDocList.Revision[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyRevision));
                    copyItem10 = new ToolStripMenuItem(Localizable.frmDocList.Status[Localizable.lang].Substring(0, Localizable.frmDocList.Status[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyStatus));
                    copyItem11 = new ToolStripMenuItem(Localizable.frmDocList.Part[Localizable.lang].Substring(0, Localizable.frmDocList.Part[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyJurisdiction));
                    copyItem12 = new ToolStripMenuItem(Localizable.frmDocList.Org[Localizable.lang].Substring(0, Localizable.frmDocList.Org[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyIssuedOrg));
                    copyItem13 = new ToolStripMenuItem(Localizable.frmDocList.Regulator[Localizable.lang].Substring(0, Localizable.frmDocList.Regulator[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyRegulator));
                    copyItem14 = new ToolStripMenuItem(Localizable.frmDocList.Publisher[Localizable.lang].Substring(0, Localizable.frmDocList.Publisher[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyPublisher));
                    copyItem15 = new ToolStripMenuItem(Localizable.frmDocList.Thematics[Localizable.lang].Substring(0, Localizable.frmDocList.Thematics[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyThematics));
                    copyItem16 = new ToolStripMenuItem(Localizable.frmDocList.Lang[Localizable.lang].Substring(0, Localizable.frmDocList.Lang[Localizable.lang].IndexOf(":")), null, new EventHandler(OnCopyLang));
                    // The copy submenu has the whole-passport entry, a separator, then one entry
                    // per field in the same order as the lines OnCopyPassport writes.
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.CopyPassport[Localizable.lang], System.Drawing.Image.FromStream(asm.GetManifestResourceStream(app_namespace + ".Resources.Copy_16x16.png")), new ToolStripItem[] { copyItem1, separator1, copyItem2, copyItem3, copyItem4, copyItem5, copyItem6, copyItem7, copyItem8, copyItem9, copyItem10, copyItem11, copyItem12, copyItem13, copyItem14, copyItem15, copyItem16 }));

                }
                else if (sourceControl == groupBox1)
                {
                    // These handlers still read elGrid1.SelectedRows[0], so in the passport box
                    // they act on the selected grid row, which is the document whose passport is
                    // shown.
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.CopyPassport[Localizable.lang], null, new EventHandler(OnCopyPassport)));
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Details[Localizable.lang], null, new EventHandler(OnProperties)));
                }
            }
            // The opening is always allowed, whichever branch built the items.
            e.Cancel = false;
        }

        /// <summary>
        /// Opens the selected row's document. The row Tag is the search hit's Id set by FillGrid.
        /// </summary>
        private void OnOpen(object sender, EventArgs e)
        {
            OpenDocument((int)elGrid1.SelectedRows[0].Tag);
        }

        /// <summary>
        /// Fetches the selected document and shows its translated table of contents, OOgl, in a
        /// frmComments pop-up with a shadow. When OOgl is null it shows an information message and
        /// opens nothing.
        /// </summary>
        private void OnTableOfContents(object sender, EventArgs e)
        {
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                if (de.DocItem.OOgl == null)
                {
                    MessageBox.Show(Localizable.Messages.NoTableOfContents[Localizable.lang], Localizable.LMDIMain.MDIMainTitle[Localizable.lang], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The pop-up is placed using this form's client rectangle, and gets CbShowDocView
                // so it can open documents itself.
                infoWindow = new frmComments(de.DocItem.OOgl, this.ClientRectangle);
                ((frmComments)infoWindow).CbShowDocView = CbShowDocView;
                // The TransparentForm is sized to the pop-up and acts as its shadow. The pop-up
                // keeps a reference to it through Shadow, and DisplayInfoWindow shows the pair.
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height,this);
                ((frmComments)infoWindow).Shadow = tform;
                tform.DisplayInfoWindow(infoWindow,true);
                // The form cannot be shrunk below the shadow plus a margin. For example, a 400×300
                // shadow gives a minimum size of 435×350.
                this.MinimumSize = new Size(tform.Width + 35, tform.Height + 50);
            }
        }

        /// <summary>
        /// Shows the original table of contents, Ogl, in the same shadowed frmComments window as
        /// OnTableOfContents, with the same minimum-size rule.
        /// </summary>
        private void OnTableOfContentsOrig(object sender, EventArgs e)
        {
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                infoWindow = new frmComments(de.DocItem.Ogl, this.ClientRectangle);
                ((frmComments)infoWindow).CbShowDocView = CbShowDocView;
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                ((frmComments)infoWindow).Shadow = tform;
                tform.DisplayInfoWindow(infoWindow,true);
                this.MinimumSize = new Size(tform.Width + 35, tform.Height + 50);
            }
        }

        /// <summary>
        /// Builds one "label value" line per passport field and puts the text on the clipboard. A
        /// missing value is written as an em dash. An id that is set but not found in its directory
        /// gives an empty value. Nothing is copied when the document can't be fetched.
        /// </summary>
        private void OnCopyPassport(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            s = Localizable.frmDocList.Name[Localizable.lang] + " ";
            // Null and empty strings are treated alike. Both produce the dash line.
            if (item.Name == null || item.Name == "")
            {
                s += "—\r\n";
            }
            else { s += item.Name + "\r\n"; }

            s += Localizable.frmDocList.OName[Localizable.lang] + " ";
            if (item.OName == null || item.OName == "")
            {
                s += "—\r\n";
            }
            else { s += item.OName + "\r\n"; }

            s += Localizable.frmDocList.DocId[Localizable.lang] + " ";
            if (item.Id == 0)
            {
                s += "—\r\n";
            }
            else { s += item.Id.ToString() + "\r\n"; }

            s += Localizable.frmDocList.DocNumber[Localizable.lang] + " ";
            // A missing number is written as the localized NN text rather than a dash, which
            // matches what FillPassport shows.
            if (item.DocNumber == null || item.DocNumber == "")
            {
                s += Localizable.frmDocList.NN[Localizable.lang] + "\r\n";
            }
            else { s += item.DocNumber + "\r\n"; }

            s += Localizable.frmDocList.DateAccept[Localizable.lang] + " ";
            if (item.DateAccept == DateTime.MinValue)
            {
                s += "—\r\n";
            }
            else { s += item.DateAccept.ToLongDateString() + "\r\n"; }

            s += Localizable.frmDocList.DateEntry[Localizable.lang] + " ";
            if (item.DateEntry == DateTime.MinValue)
            {
                s += "—\r\n";
            }
            else { s += item.DateEntry.ToLongDateString() + "\r\n"; }

            s += Localizable.frmDocList.Revision[Localizable.lang] + " ";
            if (item.Revision == DateTime.MinValue)
            {
                s += "—\r\n";
            }
            else { s+= item.Revision.ToLongDateString() + "\r\n"; }

            s += Localizable.frmDocList.DocType[Localizable.lang] + " ";
            // Three cases: zero means unset and gives a dash, a known id gives the directory name,
            // and an unknown non-zero id gives just a line break after the label.
            if (item.DocType == 0)
            {
                s += "—\r\n";
            }
            else if (Global.SpravDocTypes.GetItemById(item.DocType) != null)
            {
                s += Global.SpravDocTypes.GetItemById(item.DocType).Name + "\r\n";
            }
            else
            {
                s += "\r\n";
            }

            s += Localizable.frmDocList.Status[Localizable.lang] + " ";
            if (item.Status == 0)
            {
                s += "—\r\n";
            }
            else if (Global.SpravStatus.GetItemById(item.Status) != null)
            {
                s += Global.SpravStatus.GetItemById(item.Status).Name + "\r\n";
            }
            else
            {
                s += "\r\n";
            }

            s += Localizable.frmDocList.Part[Localizable.lang] + " ";
            if (item.Part == 0)
            {
                s += "—\r\n";
            }
            else if (Global.SpravParts.GetItemById(item.Part) != null)
            {
                s += Global.SpravParts.GetItemById(item.Part).Name + "\r\n";
            }
            else
            {
                s += "\r\n";
            }

            s += Localizable.frmDocList.Org[Localizable.lang] + " ";
            if (item.Org == 0)
            {
                s += "—\r\n";
            }
            else if (Global.SpravOrgs.GetItemById(item.Org) != null)
            {
                s += Global.SpravOrgs.GetItemById(item.Org).Name + "\r\n";
            }
            else
            {
                s += "\r\n";
            }

            s += Localizable.frmDocList.Regulator[Localizable.lang] + " ";
            if (item.OrgReg == 0)
            {
                s += "—\r\n";
            }
            else if (Global.SpravOrgsReg.GetItemById(item.OrgReg) != null)
            {
                s += Global.SpravOrgsReg.GetItemById(item.OrgReg).Name + "\r\n";
            }
            else
            {
                s += "\r\n";
            }

            s += Localizable.frmDocList.Publisher[Localizable.lang] + " ";
            if (item.Press == 0)
            {
                s += "—\r\n";
            }
            else if (Global.SpravPress.GetItemById(item.Press) != null)
            {
                s += Global.SpravPress.GetItemById(item.Press).Name + "\r\n";
            }
            else
            {
                s += "\r\n";
            }

            s += Localizable.frmDocList.Thematics[Localizable.lang] + " ";
            // Thematics are listed only when the array is non-empty and its first id exists in
            // Global.SpravRazdel. The names from Tools.ThematicsToShow are joined with commas, so
            // ["A","B"] becomes "A, B". That list must hold at least one item.
            if (item.Thematics != null && item.Thematics.Length > 0 && Global.SpravRazdel.GetItemById(item.Thematics[0]) != null)
            {
                if (item.Thematics != null && item.Thematics.Length > 0 && Global.SpravRazdel.GetItemById(item.Thematics[0]) != null)
                {
                    List<string> thems;
                    thems = Tools.ThematicsToShow(item.Thematics);
                    s += thems[0];
                    for (int i = 1; i < thems.Count; i++)
                    {
                        s += ", " + thems[i];
                    }
                }
            }
            else
            {
                s += "—";
            }
            s += "\r\n";

            s += Localizable.frmDocList.Lang[Localizable.lang] + " ";
            // Language is the last line. A found name is written without a trailing line break,
            // while an unset or unknown language ends with one.
            if (item.Lang == 0)
            {
                s += "—\r\n";
            }
            else if (Global.SpravLangs.GetItemById(item.Lang) != null)
            {
                s += Global.SpravLangs.GetItemById(item.Lang).Name;
            }
            else
            {
                s += "\r\n";
            }
            // Encodes the text as UTF-8, converts it to Encoding.Default and decodes it again. The
            // clipboard text therefore keeps only characters that Encoding.Default can represent;
            // others become that encoding's fallback character.
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        /// <summary>
        /// Each single-field copy handler follows the same pattern: fetch the selected document,
        /// stop if it can't be loaded, put the field's text or an empty string into s, then copy
        /// through the same Encoding.Default round trip as OnCopyPassport.
        /// </summary>
        private void OnCopyName(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.Name != null)
            {
                s = item.Name;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyOName(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.OName != null)
            {
                s = item.OName;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        /// <summary>
        /// An id of zero counts as unset, so an empty string is copied instead of "0".
        /// </summary>
        private void OnCopyID(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.Id != 0)
            {
                s = item.Id.ToString();
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyDocNum(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.DocNumber != null)
            {
                s = item.DocNumber;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyDocType(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            // The name is copied only when the id is non-zero and Global.SpravDocTypes knows it.
            // Otherwise an empty string is copied.
            if (item.DocType != 0 && Global.SpravDocTypes.GetItemById(item.DocType) != null)
            {
                s = Global.SpravDocTypes.GetItemById(item.DocType).Name;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyAcceptDate(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            // DateTime.MinValue marks an unset date and copies as empty text. Any other date is
            // copied in the long date format of the current culture.
            if (item.DateAccept!=DateTime.MinValue)
            {
                s = item.DateAccept.ToLongDateString();
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyEntryDate(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.DateEntry != DateTime.MinValue)
            {
                s = item.DateEntry.ToLongDateString();
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyRevision(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.Revision != DateTime.MinValue)
            {
                s = item.Revision.ToLongDateString();
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyStatus(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.Status != 0 && Global.SpravStatus.GetItemById(item.Status) != null)
            {
                s = Global.SpravStatus.GetItemById(item.Status).Name;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyJurisdiction(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.Part != 0 && Global.SpravParts.GetItemById(item.Part) != null)
            {
                s = Global.SpravParts.GetItemById(item.Part).Name;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyIssuedOrg(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.Org != 0 && Global.SpravOrgs.GetItemById(item.Org) != null)
            {
                s = Global.SpravOrgs.GetItemById(item.Org).Name;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyRegulator(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.OrgReg != 0 && Global.SpravOrgsReg.GetItemById(item.OrgReg) != null)
            {
                s = Global.SpravOrgsReg.GetItemById(item.OrgReg).Name;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyPublisher(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.Press != 0 && Global.SpravPress.GetItemById(item.Press) != null)
            {
                s = Global.SpravPress.GetItemById(item.Press).Name;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyThematics(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
             // Uses the same conditions and comma joining as the thematics line of OnCopyPassport,
             // but copies no label and no dash when there are no thematics.
             if (item.Thematics != null && item.Thematics.Length > 0 && Global.SpravRazdel.GetItemById(item.Thematics[0])!=null)
             {
                    List<string> thems;
                    thems = Tools.ThematicsToShow(item.Thematics);
                    s += thems[0];
                    for (int i = 1; i < thems.Count; i++)
                    {
                        s += ", " + thems[i];
                    }
             }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));
        }

        private void OnCopyLang(object sender, EventArgs e)
        {
            string s = "";
            DocItem item = null;
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                item = de.DocItem;
            }
            if (item == null) return;
            if (item.Lang != 0 && Global.SpravLangs.GetItemById(item.Lang) != null)
            {
                s = Global.SpravLangs.GetItemById(item.Lang).Name;
            }
            byte[] utfBytes = Encoding.UTF8.GetBytes(s);
            Clipboard.SetData(DataFormats.Text, Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, utfBytes)));

        }

        /// <summary>
        /// Shows the selected document in a frmInform pop-up with a shadow. The false argument is
        /// the only thing that sets it apart from OnComments.
        /// </summary>
        private void OnProperties(object sender, EventArgs e)
        {
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                infoWindow = new frmInform(de.DocItem,false, this.ClientRectangle);
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height,this);
                ((frmInform)infoWindow).Shadow = tform;
                tform.DisplayInfoWindow(infoWindow,true);
                this.MinimumSize = new Size(tform.Width + 35, tform.Height + 50);
            }
        }

        /// <summary>
        /// Same as OnProperties but passes true to frmInform. The window stacking and minimum-size
        /// rule are the same.
        /// </summary>
        private void OnComments(object sender, EventArgs e)
        {
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            if (de != null)
            {
                infoWindow = new frmInform(de.DocItem,true, this.ClientRectangle);
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height,this);
                ((frmInform)infoWindow).Shadow = tform;
                tform.DisplayInfoWindow(infoWindow,true);
                this.MinimumSize = new Size(tform.Width + 35, tform.Height + 50);
            }
        }

        /// <summary>
        /// Checks the selected document's links with Tools.areAnyLinks. Absent shows a message.
        /// Correct and Incorrect both open frmLinkedDocs for that document as another child of this
        /// form's MDI parent. Any other result does nothing.
        /// </summary>
        private void OnLinks(object sender, EventArgs e)
        {
            DocEntry de = Global.nc.GetDocument((int)elGrid1.SelectedRows[0].Tag, false);
            Tools.DocLinksCorrectness val = Tools.areAnyLinks(de.DocItem);
            switch (val)
            {
                case Tools.DocLinksCorrectness.Absent:
                    MessageBox.Show(Localizable.Messages.NoLinks[Localizable.lang], Localizable.LMDIMain.MDIMainTitle[Localizable.lang], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case Tools.DocLinksCorrectness.Correct:
                    frmLinkedDocs frmUnLinkedDocs;
                    frmUnLinkedDocs = new frmLinkedDocs(de.DocItem);
                    frmUnLinkedDocs.MdiParent = this.MdiParent;
                    frmUnLinkedDocs.CbShowDocView = CbShowDocView;
                    frmUnLinkedDocs.Show();
                    break;
                case Tools.DocLinksCorrectness.Incorrect:
                     frmUnLinkedDocs = new frmLinkedDocs(de.DocItem);
                    frmUnLinkedDocs.MdiParent = this.MdiParent;
                    frmUnLinkedDocs.CbShowDocView = CbShowDocView;
                    frmUnLinkedDocs.Show();
                    break;

            }
        }

		#region Локальные методы
		/// <summary>
		/// The order matters: colours and icon come first, then the title and link count from doc,
		/// then the grid, the sort list, the arrow image and the help settings.
		/// </summary>
		private void frmWrongLinkedDocs_Load(object sender, System.EventArgs e)
		{
            labelSort.Font = Global.ELTextFontSmall;
            labelSort.ForeColor = Global.ELForeColor;
            groupBox1.ForeColor = Global.ELForeColor;
			System.Reflection.Assembly asm=System.Reflection.Assembly.GetExecutingAssembly();
			string app_namespace=asm.EntryPoint.ReflectedType.Namespace;
			this.Icon = new System.Drawing.Icon(asm.GetManifestResourceStream(app_namespace + ".Resources.links.ico"));
			// Appends the id and the quoted name to the designer title, for example "...ID:  42
			// «Name»".
			this.Text += "ID:  " + doc.Id + " «" + doc.Name + "»";
			// The count label shows the length of LinkTo. That is the number of links, not the
			// number of rows, since links whose search finds nothing add no row.
			this.elLabel1.Text += " " + doc.LinkTo.Length;
			RefreshData();
			FillSortList();
			SwapPicture(sortOrder, false);
			SetHelp();
		}

		/// <summary>
		/// GeneralHelpTopic must run before SetHelpKeyword, because the keyword is read from
		/// Global.HelpTopic, which it sets.
		/// </summary>
		private void SetHelp()
		{
			this.helpProvider1.HelpNamespace=Global.HelpNamespace;
			this.helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);
			GeneralHelpTopic();
			this.helpProvider1.SetHelpKeyword(this,Global.HelpTopic);
		}

		private void GeneralHelpTopic()
		{
				// Global.HelpTopic is shared state. The hover handlers below change it, and
				// frmDocList_HelpRequested reads it.
				Global.HelpTopic = @"linkedDocs.html";
		}

		/// <summary>
		/// When a pop-up is still open, activation restacks the shadow and pop-up above the form.
		/// Otherwise the grid gets focus.
		/// </summary>
		private void frmDocList_Activated(object sender, EventArgs e)
		{		
            if (infoWindow != null && !infoWindow.IsDisposed)
            {
                SetInfoWindowZIndex();                
            } else elGrid1.Focus();
		}

        /// <summary>
        /// While the grid has focus, the base handling, which raises the form's MouseWheel event,
        /// is skipped.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (elGrid1.Focused) return;
            base.OnMouseWheel(e);
        }

		private void SetLocal()
		{
			groupBox1.Text=Localizable.frmDocList.Properties[Localizable.lang];
			labelSort.Text = Localizable.frmDocList.Sort[Localizable.lang];
		}

		/// <summary>
		/// Layout is suspended while the passport is cleared and the grid rebuilt. Resuming and
		/// then calling PerformLayout applies the new sizes in one pass.
		/// </summary>
		public void RefreshData()
		{
			this.SuspendLayout();
            ClearPassport();
            FormatGrid();
            FillGrid();
			AdjustGrigColunmWidth();
			this.ResumeLayout();
			this.PerformLayout();		
		}

		/// <summary>
		/// Sets the grid's look and behaviour: read-only, one full row selected at a time, no
		/// headers, and rows that size to their wrapped text.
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
			elGrid1.ReadOnly=true;
			elGrid1.AllowUserToAddRows = false;
			elGrid1.AllowUserToResizeColumns = false;
			elGrid1.AllowUserToResizeRows = false;
			elGrid1.MultiSelect = false;
			elGrid1.ColumnHeadersVisible = false;
			elGrid1.RowHeadersVisible = false;
			elGrid1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			elGrid1.DefaultCellStyle.Padding = new Padding(0, 10, 0, 10);

			// Columns are added only when none exist yet, so repeated RefreshData calls don't
			// stack extra columns. The order is image, name, then size.
			if (elGrid1.Columns.Count == 0)
			{
				elGrid1.Columns.Add(new DataGridViewImageColumn());
				elGrid1.Columns.Add(new DataGridViewTextBoxColumn());
				elGrid1.Columns.Add(new DataGridViewTextBoxColumn());

			}
			// Called here before any rows exist, then again in RefreshData after FillGrid, so the
			// auto-sized size column is measured against the real content.
			AdjustGrigColunmWidth();
		}

		/// <summary>
		/// Makes one row per link that the search finds, with rows in LinkTo order. The first row
		/// is selected at the end, which raises SelectionChanged and fills the passport.
		/// </summary>
		private void FillGrid()
		{
			elGrid1.Rows.Clear();
            // A null or empty LinkTo leaves the grid with no rows and no selection.
            if (doc.LinkTo == null || doc.LinkTo.Length == 0)
            {
                return;
            }
            bool change = false;
            System.Drawing.Color color = Color.WhiteSmoke;
            foreach(DocLinkItem ditem in doc.LinkTo)
            {
                // The colour flips before the search, so a link that finds nothing still uses up a
                // colour. If A is found, B is not and C is found, both A and C are Bisque.
                change = !change;
                color=change? Color.Bisque : Color.SeaShell;
                DataGridViewRow row = new DataGridViewRow();
                row.Cells.Add(new DataGridViewImageCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                Color color1 = Color.Black;
                query.MaxResultNumber = Global.Options.MaxResultNumber;
                query.Id = ditem.DocId;
                query.Visible = 4;
                SearchResult result = Global.nc.FindDocuments(query);
                // Links whose search returns no items are skipped without a row.
                if (result.Items == null || result.Items.Length == 0) continue;
                row.Cells[0].Style.BackColor = color;
                row.Cells[1].Style.BackColor = color;
                row.Cells[2].Style.BackColor = color;
                row.Cells[0].Style.ForeColor = color1;
                row.Cells[1].Style.ForeColor = color1;
                row.Cells[2].Style.ForeColor = color1;
                // Only the first search hit is used, and a query that returns no items adds no row;
                // the row's tag is that hit's Id, not the link's DocId.
                PartsItem part = Global.SpravParts.GetItemById(result.Items[0].Part);
                if (part != null)
                {
                    row.Cells[0].Value = part.Image;
                }
                // The displayed name comes from the search hit, but is blanked when the link's own
                // Name is null or empty.
                string nname = result.Items[0].Name;
                if (ditem.Name == null || ditem.Name == "")
                {
                    nname = "";
                }
                row.Cells[1].Value = nname;
                // The size column shows the two sizes divided by 1024, joined by a slash and
                // followed by the localized Kb text. For example, OSize 2048 and Size 4096 give
                // "2/4" and then the Kb text.
                row.Cells[2].Value = ditem.OSize / 1024 + "/" + ditem.Size / 1024 + Localizable.Miscellaneous.Kb[Localizable.lang];
                row.Tag = result.Items[0].Id;
                elGrid1.Rows.Add(row);
            }
            // Selecting the first row makes SelectionChanged fill the passport right away.
            if (elGrid1.Rows.Count > 0)
            {
                elGrid1.Rows[0].Selected = true;
            }

		}

        /// <summary>
        /// Offers seven sort keys, each stored by its SortBy value as the item Id. With one link or
        /// fewer, sorting is disabled and the label is greyed.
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
            if (doc.LinkTo.Length > 1)
            {
                comboBox1.Enabled = true;
                pictureBox1.Enabled = true;
                this.comboBox1.SelectedItem = comboBox1.GetItemById((int)sortBy);
            } else {
                comboBox1.Enabled = false;
                pictureBox1.Enabled = false;
                this.labelSort.ForeColor = Color.Gray;
            }
		}

		/// <summary>
		/// Stores the chosen key, rebuilds the grid only when there are at least two links, then
		/// returns focus to the grid.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
            sortBy = (SortBy)(((ELComboBoxItem)this.comboBox1.SelectedItem).Id);
            if (doc.LinkTo.Length > 1)
            {
                RefreshData();
            }
            this.elGrid1.Select();
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Ascending shows the up-arrow images. Any other order shows the down arrows. isHover
		/// picks the hover version of either.
		/// </summary>
		private void SwapPicture(SortOrder sortOrder, bool isHover)
		{
			System.Reflection.Assembly asm=System.Reflection.Assembly.GetExecutingAssembly();
			string app_namespace=asm.EntryPoint.ReflectedType.Namespace;
			if (sortOrder == System.Windows.Forms.SortOrder.Ascending)
			{
				this.pictureBox1.Image = isHover? System.Drawing.Image.FromStream(asm.GetManifestResourceStream(app_namespace + ".Resources.triangleUpHover.png")) : System.Drawing.Image.FromStream(asm.GetManifestResourceStream(app_namespace + ".Resources.triangleUp.png"));
			}
			else
			{
				this.pictureBox1.Image = isHover ? System.Drawing.Image.FromStream(asm.GetManifestResourceStream(app_namespace + ".Resources.triangleDownHover.png")) : System.Drawing.Image.FromStream(asm.GetManifestResourceStream(app_namespace + ".Resources.triangleDown.png"));
			}
		}

		/// <summary>
		/// Needs all three columns to exist. Column 0 is fixed at 50, column 2 fits its content,
		/// and column 1 takes what is left of Panel2 minus 20.
		/// </summary>
		private void AdjustGrigColunmWidth()
		{
			if (this.elGrid1.ColumnCount >= 3)
			{
				this.elGrid1.Columns[0].Width=50;
				this.elGrid1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				// For example, a Panel2 width of 537 and a size column of 80 give the name column
				// 537 − 50 − 80 − 20 = 387.
				this.elGrid1.Columns[1].Width = this.ELSplitCont1.Panel2.Width-this.elGrid1.Columns[0].Width-this.elGrid1.Columns[2].Width-20;
			}
		}
        /// <summary>
        /// Fills the passport from the LinkTo entry whose DocId equals id, stopping at the first
        /// match. When no entry matches, the labels and link-type text stay as they were.
        /// </summary>
        private void FillPassport(int id)
        {
            foreach (DocLinkItem ditem in doc.LinkTo)
            {
                if (ditem.DocId == id)
                {
                    // The text box is resized to groupBox2 on every call, so it follows the box
                    // after the splitter or window has changed size.
                    this.textBox1.Width = groupBox2.Width - 10;
                    this.textBox1.Height = groupBox2.Height - 30;
                    this.textBox1.Location = new Point(7, 20);
                    this.textBox1.Multiline = true;
                    this.textBox1.BorderStyle = BorderStyle.None;
                    this.textBox1.Font = Global.ELTextFontSmall;
                    this.textBox1.ForeColor = Color.Black;
                    // LinkType values 1 to 8 pick a localized description. Any other value leaves
                    // the previous text in place.
                    switch (ditem.LinkType)
                    {
                        case 1:
                            textBox1.Text = Localizable.Links.OtherParts[Localizable.lang];
                            break;
                        case 2:
                            textBox1.Text = Localizable.Links.AmendmentTo[Localizable.lang];
                            break;
                        case 3:
                            textBox1.Text = Localizable.Links.Repeals[Localizable.lang];
                            break;
                        case 4:
                            textBox1.Text = Localizable.Links.PreviousRevision[Localizable.lang];
                            break;
                        case 5:
                            textBox1.Text = Localizable.Links.RefersTo[Localizable.lang];
                            break;
                        case 6:
                            textBox1.Text = Localizable.Links.Interprets[Localizable.lang];
                            break;
                        case 7:
                            textBox1.Text = Localizable.Links.SupplementaryTo[Localizable.lang];
                            break;
                        case 8:
                            textBox1.Text = Localizable.Links.CourtPractice[Localizable.lang];
                            break;

                    }
                    this.groupBox2.Text = Localizable.Links.LinkType[Localizable.lang];
                    this.groupBox2.ForeColor = Global.ELForeColor;
                    this.groupBox2.Controls.Add(textBox1);
                    //adding info
                    this.labelNumber.List.Clear();
                    this.labelNumber.List.Add(new LabelTextItem(Localizable.frmDocList.DocNumber[Localizable.lang], false, Global.ELForeColor));
                    // Each label is rebuilt as a coloured caption item followed by a black value
                    // item. An empty DocNumber shows the localized NN text.
                    if (ditem.DocNumber != "")
                    {
                        this.labelNumber.List.Add(new LabelTextItem(ditem.DocNumber, false, Color.Black));
                    }
                    else
                    {
                        this.labelNumber.List.Add(new LabelTextItem(Localizable.frmDocList.NN[Localizable.lang], false, Color.Black));
                    }
                    this.labelNumber.Refresh();
                    this.labelDataAccept.List.Clear();
                    this.labelDataAccept.List.Add(new LabelTextItem(Localizable.frmDocList.DateAccept[Localizable.lang], false, Global.ELForeColor));
                    // DateTime.MinValue marks an unset date and is shown as a double dash.
                    if (ditem.DateAccept == DateTime.MinValue)
                    {
                        this.labelDataAccept.List.Add(new LabelTextItem("——" , false, Color.Black));
                    }
                    else
                    {
                        
                        this.labelDataAccept.List.Add(new LabelTextItem(ditem.DateAccept.ToLongDateString(), false, Color.Black));
                    }
                    this.labelDataAccept.Refresh();
                    this.labelDataEntry.List.Clear();
                    this.labelDataEntry.List.Add(new LabelTextItem(Localizable.frmDocList.DateEntry[Localizable.lang], false, Global.ELForeColor));
                    if (ditem.DateEntry == DateTime.MinValue)
                    {
                        this.labelDataEntry.List.Add(new LabelTextItem("——", false, Color.Black));
                    } else
                    {   
                        this.labelDataEntry.List.Add(new LabelTextItem(ditem.DateEntry.ToLongDateString(), false, Color.Black));
                    }
                    this.labelDataEntry.Refresh();
                    this.labelRevision.List.Clear();
                    this.labelRevision.List.Add(new LabelTextItem(Localizable.frmDocList.Revision[Localizable.lang], false, Global.ELForeColor));
                    if (ditem.Revision == DateTime.MinValue)
                    {
                        this.labelRevision.List.Add(new LabelTextItem("——", false, Color.Black));
                    } else
                    {
                        this.labelRevision.List.Add(new LabelTextItem(ditem.Revision.ToLongDateString(), false, Color.Black));
                    }
                    this.labelRevision.Refresh();
                    this.labelDocType.List.Clear();
                    this.labelDocType.List.Add(new LabelTextItem(Localizable.frmDocList.DocType[Localizable.lang], false, Global.ELForeColor));
                    // Zero or negative ids show a double dash. A positive id missing from its
                    // directory shows an empty item.
                    if (ditem.DocType > 0)
                    {
                        if (Global.SpravDocTypes.GetItemById(ditem.DocType) != null)
                        {
                            this.labelDocType.List.Add(new LabelTextItem(Global.SpravDocTypes.GetItemById(ditem.DocType).Name, false, Color.Black));
                        } else {
                            this.labelDocType.List.Add(new LabelTextItem(""));
                        }
                    }
                    else
                    {
                        this.labelDocType.List.Add(new LabelTextItem("——", false, Color.Black));
                    }
                    this.labelDocType.Refresh();
                    this.labelStatus.List.Clear();
                    this.labelStatus.List.Add(new LabelTextItem(Localizable.frmDocList.Status[Localizable.lang], false, Global.ELForeColor));
                    if (ditem.Status > 0)
                    {
                        if (Global.SpravStatus.GetItemById(ditem.Status)!=null)
                        {
                            this.labelStatus.List.Add(new LabelTextItem(Global.SpravStatus.GetItemById(ditem.Status).Name, false, Color.Black));
                        } else {
                            this.labelStatus.List.Add(new LabelTextItem(""));
                        }
                    }
                    else
                    {
                        this.labelStatus.List.Add(new LabelTextItem("——", false, Color.Black));
                    }
                    this.labelStatus.Refresh();
                    this.labelPart.List.Clear();
                    this.labelPart.List.Add(new LabelTextItem(Localizable.frmDocList.Part[Localizable.lang], false, Global.ELForeColor));
                    if (ditem.Part > 0)
                    {
                        if (Global.SpravParts.GetItemById(ditem.Part) != null)
                        {
                            this.labelPart.List.Add(new LabelTextItem(Global.SpravParts.GetItemById(ditem.Part).Name, false, Color.Black));
                        } else {
                            this.labelPart.List.Add(new LabelTextItem(""));
                             }
                    }
                    else
                    {
                        this.labelPart.List.Add(new LabelTextItem("——", false, Color.Black));
                    }
                    this.labelPart.Refresh();
                    this.labelID.List.Clear();
                    this.labelID.List.Add(new LabelTextItem(Localizable.frmDocList.DocId[Localizable.lang], false, Global.ELForeColor));
                    // The id is shown as is, with no directory lookup and no unset check.
                    this.labelID.List.Add(new LabelTextItem(ditem.DocId.ToString(), false, Color.Black));
                    this.labelID.Refresh();
                    break;
                }
            }
        }

        /// <summary>
        /// Empties the eight passport labels and repaints them. The link-type text box in groupBox2
        /// is left untouched.
        /// </summary>
        private void ClearPassport()
        {
            this.labelNumber.List.Clear();
            this.labelNumber.Refresh();
            this.labelDataAccept.List.Clear();
            this.labelDataAccept.Refresh();
            this.labelDataEntry.List.Clear();
            this.labelDataEntry.Refresh();
            this.labelRevision.List.Clear();
            this.labelRevision.Refresh();
            this.labelDocType.List.Clear();
            this.labelDocType.Refresh();
            this.labelStatus.List.Clear();
            this.labelStatus.Refresh();
            this.labelPart.List.Clear();
            this.labelPart.Refresh();
            this.labelID.List.Clear();
            this.labelID.Refresh();
        }

		/// <summary>
		/// When the document can be fetched, a SearchResultItem copy of it is added to
		/// Global.SpravRecent and its thematics are optimized. The recent list is refreshed and the
		/// document opened through the owner in every case, with null thematics when the fetch or
		/// the callback is missing.
		/// </summary>
		private void OpenDocument(int doc_id)
		{
			int[] themats = null;
            DocItem de = null;
            DocEntry de1 = Global.nc.GetDocument(doc_id, false);
            if (de1 != null)
            {
                de = de1.DocItem;
            }
            if (de!=null)
            {
                // Copies the document's fields into a search-result item, because that is the type
                // the recent list stores.
                SearchResultItem item = new SearchResultItem();
                item.Thematics = de.Thematics;
                item.DateAccept = de.DateAccept;
                item.DateCreate = de.DateCreate;
                item.DateEntry = de.DateEntry;
                item.DocNumber = de.DocNumber;
                item.Revision = de.Revision;
                item.DocType = de.DocType;
                item.Id = de.Id;
                item.Lang = de.Lang;
                item.Name = de.Name;
                item.OName = de.OName;
                item.Org = de.Org;
                item.OrgReg = de.OrgReg;
                // Sizes are the content lengths, and stay at their defaults when the content is
                // null.
                if (de.OContent != null) item.OSize = de.OContent.Length;
                if (de.Content != null) item.Size = de.Content.Length;
                item.Part = de.Part;
                item.Press = de.Press;
                item.Status = de.Status;
                item.Visible = de.Visible;
                System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                string app_namespace = asm.EntryPoint.ReflectedType.Namespace;
                // When the entry assembly's namespace is "Client", a Visible of 0 is stored as 1
                // in the recent item. The document itself is not changed.
                if (app_namespace == "Client" && item.Visible == 0) item.Visible = 1;
                Global.SpravRecent.Add(item);
                if (CbOptimizeThematics != null)
                {
                    // Hands the thematics to the owner, and the returned array is what
                    // CbShowDocView receives.
                    themats = CbOptimizeThematics.Invoke(item.Thematics);
                }
            }
			if (CbRefreshRecents != null)
			{
				CbRefreshRecents.Invoke();
			}
			if (CbShowDocView != null)
			{
                CbShowDocView.Invoke(doc_id, themats, keywords,"");
			}
		}

		#region Event handling
		private void elGrid1_Resize(object sender, EventArgs e)
		{
			AdjustGrigColunmWidth();
		}

		/// <summary>
		/// Passes the selected row's Tag, which is the search hit's Id, to FillPassport, which then
		/// looks for a link with that DocId.
		/// </summary>
		private void elGrid1_SelectionChanged(object sender, EventArgs e)
		{
            if (elGrid1.SelectedRows.Count>0)
            {
                FillPassport((int)(elGrid1.SelectedRows[0].Tag));
            }
		}

		/// <summary>
		/// Opening needs the hand cursor. A click while the cursor is normal only switches it to
		/// the hand, so a second click opens the selected row's document.
		/// </summary>
		private void elGrid1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (elGrid1.Cursor==Cursors.Hand)
			{
				OpenDocument((int)elGrid1.SelectedRows[0].Tag);
			}		
			else
				elGrid1.Cursor=Cursors.Hand;
		}

		/// <summary>
		/// Together with the leave handler, the hand cursor appears only over the selected row. A
		/// click there opens the document at once.
		/// </summary>
		private void elGrid1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			if ((elGrid1.SelectedRows.Count>0)&&(e.RowIndex==elGrid1.SelectedRows[0].Index))
			{
				elGrid1.Cursor=Cursors.Hand;
			}
		}

		private void elGrid1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if ((elGrid1.SelectedRows.Count>0)&&(e.RowIndex==elGrid1.SelectedRows[0].Index))
			{
				elGrid1.Cursor=Cursors.Default;
			}
		}

		/// <summary>
		/// Enter without Ctrl opens the selected document. The key is marked handled even when no
		/// row is selected.
		/// </summary>
		private void elGrid1_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Return) && (!e.Control))
			{
				if (elGrid1.SelectedRows.Count>0)
					OpenDocument((int)elGrid1.SelectedRows[0].Tag);
				e.Handled = true;
			}
		}


		private void elGrid1_MouseEnter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A right-click selects the row under the mouse first, so the context menu and its
		/// handlers act on that row.
		/// </summary>
		private void elGrid1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
            if (e.Button == MouseButtons.Right)
			{
				elGrid1.Rows[e.RowIndex].Selected=true;
			}
		}

		/// <summary>
		/// Tells the owner about deactivation, passing whether the form is being disposed. When it
		/// is, and it is the last MDI child, CbShowMenu is called.
		/// </summary>
		private void frmDocList_Deactivate(object sender, EventArgs e)
		{
            if (CbOnDeactivateChildForm != null) CbOnDeactivateChildForm.Invoke(this.Disposing);
            if (this.Disposing)
            {
                if (this.MdiParent.MdiChildren.Length == 1 && CbShowMenu != null)
                {
                    CbShowMenu.Invoke();
                }
            }
        }

        /// <summary>
        /// The mouse back button (XButton1) calls CbOnPrevious and the forward button (XButton2)
        /// calls CbOnNext. The MouseDown handlers below all forward here.
        /// </summary>
        private void XButtonsHandler(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.XButton1)
            {
                if (CbOnPrevious!=null) CbOnPrevious.Invoke();  
            }
            if (e.Button == MouseButtons.XButton2)
            {
                if (CbOnNext != null) CbOnNext.Invoke();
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

		/// <summary>
		/// Switches the arrow to its hover image for the current sort order. The leave handler
		/// switches it back.
		/// </summary>
		private void pictureBox1_MouseEnter(object sender, EventArgs e)
		{
			SwapPicture(sortOrder, true);
		}

		private void pictureBox1_MouseLeave(object sender, EventArgs e)
		{
			SwapPicture(sortOrder, false);
		}

		/// <summary>
		/// Opens the selected row's document. Since the first click of a double click selects the
		/// row, SelectedRows[0] is the clicked row.
		/// </summary>
		private void elGrid1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			OpenDocument((int)elGrid1.SelectedRows[0].Tag);
		}

		/// <summary>
		/// Help uses whatever topic Global.HelpTopic holds at that moment. That is the last topic
		/// set by a hover handler or by GeneralHelpTopic.
		/// </summary>
		private void frmDocList_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
		}

		/// <summary>
		/// Hovering changes the shared help topic, so a later help request opens the details page.
		/// </summary>
		private void groupBox3_MouseHover(object sender, EventArgs e)
		{
			Global.HelpTopic = @"infoPanel_details.html";

		}

		private void panel1_MouseHover(object sender, EventArgs e)
		{
			Global.HelpTopic = @"docList_details.html";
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

		/// <summary>
		/// The shadow is raised and the area it covers repainted at once, then the pop-up is raised
		/// above it. Reversing the order would leave the shadow covering the pop-up.
		/// </summary>
		private void SetInfoWindowZIndex()
		{
			       tform.BringToFront();
				   this.Invalidate(tform.Bounds,true);
				   this.Update();
				   infoWindow.BringToFront();		
		}


        /// <summary>
        /// Only notes restore and maximize commands in isStateChanged. base.WndProc is called
        /// afterwards for every message, so normal handling goes on either way.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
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
            catch { }
            base.WndProc(ref m);
        }

        private void frmDocList_KeyDown(object sender, KeyEventArgs e)
        {
          
        }

        /// <summary>
        /// Same two-click behaviour as elGrid1_CellMouseClick: the first click shows the hand
        /// cursor, and a click with the hand cursor opens the selected row.
        /// </summary>
        private void elGrid1_CellMouseClick_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (elGrid1.Cursor == Cursors.Hand)
            {
                OpenDocument((int)elGrid1.SelectedRows[0].Tag);
            }
            else
                elGrid1.Cursor = Cursors.Hand;
        }
		#endregion
		#endregion
	}
}
