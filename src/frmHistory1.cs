/*
 * Shows the saved search history from Global.SpravHistory in a grid, either grouped under
 * collapsible period headers (Today through Earlier) or as a flat list, and lets the user rerun,
 * inspect or delete entries. Each fill method rebuilds the grid from the history list and records
 * header row positions in headerRowIndices. indexModifier then maps a grid row back to its list
 * item by subtracting the headers above it, which works because rows are added in the same order
 * as the sorted list. Period bounds live in periods, built once in the constructor and refreshed
 * in place on each grouped fill, so collapse state survives refills. Actions reach the host
 * through the Cb delegates, and a timer keeps the toolbar buttons in step with the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Client.Properties;
using System.Runtime.InteropServices;
using Client.AS;
using System.Reflection;
using System.Drawing.Text;

namespace Client
{
	public class frmHistory1 : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private ELGrid elGrid1;
		/// <summary>
		/// Enabled in the designer; its Tick polls the grid selection to enable or disable the
		/// toolbar buttons.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.HelpProvider helpProvider1;

		/// <summary>
		/// Reads a key's state from user32; used to learn whether Ctrl is held when a query is
		/// sent.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int GetKeyState(int VirtKey);

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the grid fills the area below the tool strip, and the form's Load,
		/// Resize, Deactivate and HelpRequested handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.elGrid1 = new Client.ELGrid();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.elGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(786, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// elGrid1
			// 
			this.elGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.elGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.elGrid1.Filters = null;
			this.elGrid1.Location = new System.Drawing.Point(0, 25);
			this.elGrid1.MouseWheelStep = 1;
			this.elGrid1.Name = "elGrid1";
			this.elGrid1.OwnAutoSizeRowsMode = false;
			this.elGrid1.Size = new System.Drawing.Size(786, 468);
			this.elGrid1.TabIndex = 1;
			this.elGrid1.UseFilter = false;
			this.elGrid1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.elGrid1_CellContentClick);
			// 
			// frmHistory1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(786, 493);
			this.Controls.Add(this.elGrid1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "frmHistory1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmHistory1";
			this.Deactivate += new System.EventHandler(this.frmHistory1_Deactivate);
			this.Load += new System.EventHandler(this.frmHistory1_Load);
			this.Resize += new System.EventHandler(this.frmHistory1_Resize);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmHistory1_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.elGrid1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Period kinds, newest first; CreatePeriods adds them to periods in this order, so
		/// RefreshPeriods can address them by position 0 to 5.
		/// </summary>
		private enum PeriodTitle { Today,Yesterday,ThisWeek,LastWeek,ThisMonth,Earlier}
		/// <summary>
		/// Delegates set by the host. The form invokes them directly, so each must be assigned
		/// before the action that uses it can run.
		/// </summary>
		public dShowQueryInExtendedSearchsForm CbShowQueryInExtendedSearchsForm;
		public dShowDocList CbShowDocList;
		public dOnDeactivateChildForm CbOnDeactivateChildForm;
		public dVoid CbShowMenu;
		public dVoid CbOnPrevious;
		public dVoid CbOnNext;

		/// <summary>
		/// One date group in the grouped view. FillPeriod treats Begin as exclusive and End as
		/// inclusive.
		/// </summary>
		private class PeriodDates
		{
			public DateTime Begin = new DateTime();
			public DateTime End = new DateTime();
			/// <summary>
			/// Kept across refills, so a group the user collapsed stays collapsed after the grid is
			/// rebuilt.
			/// </summary>
			public bool IsCollapsed;
			/// <summary>
			/// Grid index of this period's header row from the most recent grouped fill;
			/// ChangeExpandState looks the period up by it.
			/// </summary>
			public int HeaderIndex;
			public PeriodTitle Title;

			public PeriodDates(DateTime d1, DateTime d2,PeriodTitle t)
			{
				Begin = d1;
				End = d2;
				Title = t;
			}
			public void Refresh(DateTime d1, DateTime d2)
			{
				Begin = d1;
				End = d2;
			}
		}

		/// <summary>
		/// Sign picks the date sort: -1 descending, positive ascending. It is static, so it is
		/// shared by all instances of the form.
		/// </summary>
		static int dateSortOrderModifier = -1;
		/// <summary>
		/// Same convention as dateSortOrderModifier, but for the total-docs column.
		/// </summary>
		static int totalDocsSortOrderModifier = 1;
		/// <summary>
		/// Grid indices of the period header rows, in ascending order because they are added as the
		/// grid fills. It is empty in the ungrouped view, where indexModifier returns 0.
		/// </summary>
		List<int> headerRowIndices = new List<int>();
		/// <summary>
		/// Copy of the row whose query was last sent; RefreshGrid compares rows against it. A new
		/// row has Index -1, which isEqualToSelected treats as no selection.
		/// </summary>
		DataGridViewRow SelectedRow = new DataGridViewRow();
		List<PeriodDates> periods = new List<PeriodDates>();
		private bool isSmallFont;
		/// <summary>
		/// Ctrl state captured when an action starts; passed to CbShowDocList and then reset.
		/// </summary>
		private bool KeyCtrl;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripButton tsbClearAll;
		private ToolStripButton tsbRemove;
		private ToolStripButton tsbSendQuery;
		private ToolStripButton tsbShowInSearch;
		static int GridMode = 0; //  0 == grouped, 1==ungrouped

		/// <summary>
		/// CreatePeriods must run here, before Load, because every grouped fill calls
		/// RefreshPeriods, which indexes periods[0] to periods[5] directly.
		/// </summary>
		public frmHistory1()
		{
			InitializeComponent();
			InitializeToolStrip();
			Assembly thisExe = Assembly.GetExecutingAssembly();
			string appName = thisExe.EntryPoint.ReflectedType.Namespace;
			this.Icon = new Icon(thisExe.GetManifestResourceStream(appName + ".Resources.clock16x16.ico"));

			CreatePeriods();
		}

		/// <summary>
		/// Builds the four toolbar buttons with localized text and 24x24 images loaded from
		/// embedded resources under the entry point's namespace. ImageScaling None keeps the images
		/// at their own size, and each hover handler sets the help topic that F1 will open.
		/// </summary>
		private void InitializeToolStrip()
		{
			Assembly thisExe = Assembly.GetExecutingAssembly();
			string appName = thisExe.EntryPoint.ReflectedType.Namespace;
			toolStrip1.ImageScalingSize = new Size(24, 24);
			toolStrip1.SuspendLayout();
			SuspendLayout();
			this.tsbClearAll = new ToolStripButton(
				Client.Localizable.frmHistory.ClearAll[Localizable.lang],
				Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.broom24x24.png")),
				this.OnClearAll);
			this.tsbClearAll.ImageScaling = ToolStripItemImageScaling.None;
			this.tsbClearAll.MouseHover += new EventHandler(tsbClearAll_MouseHover);
			this.tsbRemove = new ToolStripButton(
				Client.Localizable.frmHistory.Remove[Localizable.lang],
				Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.Delete_24x24.png")),
				this.OnRemove);
			this.tsbRemove.ImageScaling = ToolStripItemImageScaling.None;
			this.tsbRemove.MouseHover += new EventHandler(tsbRemove_MouseHover);
			this.tsbSendQuery = new ToolStripButton(
				Client.Localizable.frmHistory.Send[Localizable.lang],
				Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.forwd_24.png")),
				this.OnSend);
			this.tsbSendQuery.ImageScaling = ToolStripItemImageScaling.None;
			this.tsbSendQuery.MouseHover += new EventHandler(tsbSendQuery_MouseHover);
			this.tsbShowInSearch = new ToolStripButton(
				Client.Localizable.frmHistory.Show[Localizable.lang],
				Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.showInForm_24x24.png")),
				this.OnShowQuery);
			this.tsbShowInSearch.ImageScaling = ToolStripItemImageScaling.None;
			this.tsbShowInSearch.MouseHover += new EventHandler(tsbShowInSearch_MouseHover);

			this.toolStrip1.Items.AddRange(new ToolStripItem[] { tsbSendQuery, tsbShowInSearch, tsbRemove, tsbClearAll });
			toolStrip1.ResumeLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		void tsbShowInSearch_MouseHover(object sender, EventArgs e)
		{
			Global.HelpTopic = @"buttonHistoryShowInSearch.html";
		}

		void tsbSendQuery_MouseHover(object sender, EventArgs e)
		{
			Global.HelpTopic = @"buttonHistoryRepeatQuery.html";
		}

		void tsbRemove_MouseHover(object sender, EventArgs e)
		{
			Global.HelpTopic = @"buttonHistoryRemoveQuery.html";
		}

		void tsbClearAll_MouseHover(object sender, EventArgs e)
		{
			Global.HelpTopic = @"buttonHistoryClearAll.html";
		}

		
		/// <summary>
		/// Rebuilds the menu items on every opening. A row's menu opens only for query rows, since
		/// FillPeriod gives query rows this menu and PeriodString gives headers none.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			Assembly thisExe = Assembly.GetExecutingAssembly();
			Control c = contextMenuStrip1.SourceControl;
			contextMenuStrip1.Items.Clear();
			if (c != null)
			{
				contextMenuStrip1.Items.Add(new ToolStripMenuItem(Client.Localizable.frmHistory.ShowResultInSameForm[Localizable.lang],Image.FromStream(thisExe.GetManifestResourceStream("Client.Resources.forward.png")),this.OnSend));
				contextMenuStrip1.Items.Add(new ToolStripMenuItem(Client.Localizable.frmHistory.ShowResultInNewForm[Localizable.lang],Image.FromStream(thisExe.GetManifestResourceStream("Client.Resources.forward.png")),this.OnShowResultInNewForm));
				contextMenuStrip1.Items.Add(new ToolStripSeparator());
				contextMenuStrip1.Items.Add(new ToolStripMenuItem(Client.Localizable.frmHistory.Show[Localizable.lang], Image.FromStream(thisExe.GetManifestResourceStream("Client.Resources.search16x16.png")), this.OnShowQuery));
				contextMenuStrip1.Items.Add("-");									
				contextMenuStrip1.Items.Add(new ToolStripMenuItem(Client.Localizable.frmHistory.Remove[Localizable.lang], Image.FromStream(thisExe.GetManifestResourceStream("Client.Resources.Delete_16x16.png")), this.OnRemove));
				contextMenuStrip1.Items.Add(new ToolStripMenuItem(Client.Localizable.frmHistory.ClearAll[Localizable.lang], Image.FromStream(thisExe.GetManifestResourceStream("Client.Resources.broom.png")), this.OnClearAll));				
			}
			e.Cancel = false;
		}

		/// <summary>
		/// Builds the six periods back to back, each ending where the newer one begins, so together
		/// they cover everything up to now. ThisWeek starts on Monday: the switch steps back the
		/// number of days since Monday, for example 2 days on a Wednesday.
		/// </summary>
		private void CreatePeriods()
		{
			periods.Clear();
			periods.Add(new PeriodDates(DateTime.Today, DateTime.Now,PeriodTitle.Today));
			periods.Add(new PeriodDates(DateTime.Today.AddDays(-1), DateTime.Today,PeriodTitle.Yesterday));
			switch (DateTime.Today.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					periods.Add(new PeriodDates(DateTime.Today.AddDays(-6), periods[periods.Count - 1].Begin,PeriodTitle.ThisWeek));
					break;
				case DayOfWeek.Monday:
					periods.Add(new PeriodDates(DateTime.Today.AddDays(0), periods[periods.Count - 1].Begin,PeriodTitle.ThisWeek));
					break;
				case DayOfWeek.Tuesday:
					periods.Add(new PeriodDates(DateTime.Today.AddDays(-1), periods[periods.Count - 1].Begin,PeriodTitle.ThisWeek));
					break;
				case DayOfWeek.Wednesday:
					periods.Add(new PeriodDates(DateTime.Today.AddDays(-2), periods[periods.Count - 1].Begin,PeriodTitle.ThisWeek));
					break;
				case DayOfWeek.Thursday:
					periods.Add(new PeriodDates(DateTime.Today.AddDays(-3), periods[periods.Count - 1].Begin,PeriodTitle.ThisWeek));
					break;
				case DayOfWeek.Friday:
					periods.Add(new PeriodDates(DateTime.Today.AddDays(-4), periods[periods.Count - 1].Begin,PeriodTitle.ThisWeek));
					break;
				case DayOfWeek.Saturday:
					periods.Add(new PeriodDates(DateTime.Today.AddDays(-5), periods[periods.Count - 1].Begin,PeriodTitle.ThisWeek));
					break;
			}
			// LastWeek is the seven days before ThisWeek begins, that is, from the previous
			// Monday.
			periods.Add(new PeriodDates(periods[periods.Count - 1].Begin.AddDays(-7), periods[periods.Count - 1].Begin,PeriodTitle.LastWeek));
			// ThisMonth begins on day 1 of the current month. Example: on the 18th, AddDays(1 -
			// 18) goes back 17 days. Early in a month that day can be later than LastWeek's
			// start: the period then begins where it ends, and is empty.
			periods.Add(new PeriodDates(MonthBegin(periods[periods.Count - 1].Begin), periods[periods.Count - 1].Begin,PeriodTitle.ThisMonth));
			periods.Add(new PeriodDates(DateTime.MinValue, periods[periods.Count - 1].Begin,PeriodTitle.Earlier));
		}

		/// <summary>
		/// Updates the same six objects in place, so IsCollapsed and HeaderIndex are kept. On a
		/// Monday, Yesterday becomes (Today, Today] and holds nothing, and ThisWeek is empty as
		/// well. Sunday's items then fall into LastWeek, which ends at today.
		/// </summary>
		private void RefreshPeriods()
		{
			periods[0].Refresh(DateTime.Today, DateTime.Now);
			if (DateTime.Today.DayOfWeek == DayOfWeek.Monday) periods[1].Refresh(DateTime.Today, DateTime.Today);
			else periods[1].Refresh(DateTime.Today.AddDays(-1), DateTime.Today);

			switch (DateTime.Today.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					periods[2].Refresh(DateTime.Today.AddDays(-6), periods[1].Begin);
					break;
				case DayOfWeek.Monday:
					periods[2].Refresh(DateTime.Today.AddDays(0), periods[1].Begin);
					break;
				case DayOfWeek.Tuesday:
					periods[2].Refresh(DateTime.Today.AddDays(-1), periods[1].Begin);
					break;
				case DayOfWeek.Wednesday:
					periods[2].Refresh(DateTime.Today.AddDays(-2), periods[1].Begin);
					break;
				case DayOfWeek.Thursday:
					periods[2].Refresh(DateTime.Today.AddDays(-3), periods[1].Begin);
					break;
				case DayOfWeek.Friday:
					periods[2].Refresh(DateTime.Today.AddDays(-4), periods[1].Begin);
					break;
				case DayOfWeek.Saturday:
					periods[2].Refresh(DateTime.Today.AddDays(-5), periods[1].Begin);
					break;
			}
			// Positions are fixed: 0 Today, 1 Yesterday, 2 ThisWeek, 3 LastWeek, 4 ThisMonth, 5
			// Earlier.
			periods[3].Refresh(periods[2].Begin.AddDays(-7), periods[2].Begin);
			periods[4].Refresh(MonthBegin(periods[3].Begin), periods[3].Begin);
			periods[5].Refresh(DateTime.MinValue, periods[4].Begin);
		}

		/// <summary>
		/// Day 1 of the current month, or lastWeekBegin when that is earlier, so that Earlier
		/// never reaches into last week.
		/// </summary>
		static DateTime MonthBegin(DateTime lastWeekBegin)
		{
			// Example: on the 18th, AddDays(1 - 18) gives the 1st.
			DateTime first = DateTime.Today.AddDays(1 - DateTime.Today.Day);
			return first < lastWeekBegin ? first : lastWeekBegin;
		}

		private void SetLocal()
		{
			Text = Client.Localizable.frmHistory.Title[Localizable.lang];
		}

		private void elGrid1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// The context menu must exist before FillGridDateSort, because FillPeriod attaches it to
		/// each query row. The list is sorted newest first before the grouped fill.
		/// </summary>
		private void frmHistory1_Load(object sender, EventArgs e)
		{
			contextMenuStrip1 = new ContextMenuStrip();
			contextMenuStrip1.Opening+=new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);
			SetLocal();
			SetHelp();
			FormatGrid();
			
			Global.SpravHistory.SortByDate(SortOrder.Descending);
			FillGridDateSort(true);
			AdjustGrigColunmWidth();
			elGrid1.CellMouseClick += new DataGridViewCellMouseEventHandler(elGrid1_CellMouseClick);
			elGrid1.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(elGrid1_CellMouseDoubleClick);
			elGrid1.CellMouseDown += new DataGridViewCellMouseEventHandler(elGrid1_CellMouseDown);
			elGrid1.KeyDown+=new KeyEventHandler(elGrid1_KeyDown);
			elGrid1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(elGrid1_ColumnHeaderMouseClick);
			elGrid1.MouseHover += new EventHandler(elGrid1_MouseHover);
		}

		void elGrid1_MouseHover(object sender, EventArgs e)
		{
			Global.HelpTopic = "history_details.html";
		}

		/// <summary>
		/// Right-clicking a query row selects it, so the context-menu actions, which read
		/// SelectedRows, act on the clicked row. Headers are never selected this way.
		/// </summary>
		void elGrid1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && e.RowIndex > -1 && !isPeriodTitleRow(e.RowIndex))
			{
				elGrid1.Rows[e.RowIndex].Selected = true;
			}
	    }

		/// <summary>
		/// Column 1 (date) switches to the grouped view or flips its order. Column 3 (total docs)
		/// switches to the flat view or flips its order. On entering a mode the order starts
		/// descending. Each path sorts the shared list before refilling, so row order and list
		/// order agree.
		/// </summary>
		void elGrid1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			bool keepLayout = true;
			switch (e.Button)
			{
				case MouseButtons.Left: 
					{
						if (e.ColumnIndex == 1)
						{
							if (GridMode > 0)
							{
								dateSortOrderModifier = -1;//next click will be ascending
								GridMode = 0;
								keepLayout = true;
							}
							else
								dateSortOrderModifier = -1 * dateSortOrderModifier;

							this.SuspendLayout();
							headerRowIndices.Clear();
							if (dateSortOrderModifier > 0)
								Global.SpravHistory.SortByDate(SortOrder.Ascending);
							else
								Global.SpravHistory.SortByDate(SortOrder.Descending);
							FillGridDateSort(keepLayout);
							this.ResumeLayout();
							this.PerformLayout();
						}
						if (e.ColumnIndex == 3)
						{
							if (GridMode == 0)
							{
								GridMode = 1;
								totalDocsSortOrderModifier = -1;//next click will be ascending
							}
							else
								totalDocsSortOrderModifier = -1 * totalDocsSortOrderModifier;

							this.SuspendLayout();
							headerRowIndices.Clear();
							if (totalDocsSortOrderModifier > 0)
								Global.SpravHistory.SortByTotalDocs(SortOrder.Ascending);
							else
								Global.SpravHistory.SortByTotalDocs(SortOrder.Descending);
							FillUngroupedGrid();
							this.ResumeLayout();
							this.PerformLayout();
						}

					} break;
			}
		}

		void elGrid1_KeyDown(object sender, KeyEventArgs e)
		{
			// The key state is read here because Ctrl is part of the Enter press. Bit 0x8000 of
			// the result means the key is down.
			KeyCtrl = ((GetKeyState((int)Keys.ControlKey) & 0x8000) == 0x8000);
			if (e.KeyCode == Keys.Return)
			{
				SendQuery();
			}
		}

		/// <summary>
		/// Hands the query of the selected row to the host's search form. It maps the grid index to
		/// the list index with indexModifier.
		/// </summary>
		void ShowQueryInSearchForm()
		{
			if (!isPeriodTitleRow(elGrid1.SelectedRows[0].Index))
			{
				if (elGrid1.SelectedRows.Count > 0 && !isPeriodTitleRow(elGrid1.SelectedRows[0].Index))
				{
					this.Cursor = Cursors.WaitCursor;
					CbShowQueryInExtendedSearchsForm.Invoke(Global.SpravHistory.Items[elGrid1.SelectedRows[0].Index - indexModifier(elGrid1.SelectedRows[0].Index)].Query);					
				}
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Double-clicking a header toggles its group. Double-clicking a query row reruns it; Ctrl
		/// is read at that moment so a held Ctrl is passed on to the host.
		/// </summary>
		void elGrid1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left: 
					{
						if (isPeriodTitleRow(e.RowIndex))
						{
							ExpandRow(e.RowIndex);
						}
						else
						{
							if (elGrid1.SelectedRows.Count > 0 && !isPeriodTitleRow(e.RowIndex) && e.RowIndex>-1)
							{
								int selectedRowIndex = elGrid1.SelectedRows[0].Index;
								int im = indexModifier(elGrid1.SelectedRows[0].Index);
								KeyCtrl = ((GetKeyState((int)Keys.ControlKey) & 0x8000) == 0x8000);
								SendQuery();
							}
						}
					} break;
			}
		}

		/// <summary>
		/// Counts the header rows at or above a grid index, which is the amount to subtract to
		/// reach the list index. Example: headers at [0, 3, 5] and grid row 4 give 2, because 4
		/// &lt; 5 is the first hit, so the row maps to item 2.
		/// </summary>
		int indexModifier(int index)
		{
			for (int i = 0; i < headerRowIndices.Count; i++)
				if (index < headerRowIndices[i])
					return i;
			return headerRowIndices.Count;
		}

		/// <summary>
		/// Linear scan of the header positions; true only for a row that is a period title.
		/// </summary>
		bool isPeriodTitleRow(int index)
		{
			for (int i = 0; i < headerRowIndices.Count; i++)
				if (index == headerRowIndices[i])
					return true;
			return false;
		}

		/// <summary>
		/// Only clicks on the image column of a header row toggle it; query rows carry the tag
		/// "shown" or "hidden" and are ignored.
		/// </summary>
		void elGrid1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex > -1 && e.ColumnIndex == 0)
			{
				if (elGrid1.Rows[e.RowIndex].Tag.ToString() == "expanded" || elGrid1.Rows[e.RowIndex].Tag.ToString() == "collapsed")
				{
					ExpandRow(e.RowIndex);
				}
			}
		}

		/// <summary>
		/// Finds the period whose header sits at this grid index and flips its stored state, so the
		/// next refill draws the group the same way. It relies on HeaderIndex having been set by
		/// the last grouped fill.
		/// </summary>
		void ChangeExpandState(int index)
		{
			int i = 0;
			for (i = 0; i <= 5; i++)
			{
				if (periods[i].HeaderIndex == index)
					break;
			}
			periods[i].IsCollapsed = !periods[i].IsCollapsed;

		}

		/// <summary>
		/// Swaps the header icon and tag, then walks the rows below it while they carry the
		/// opposite row tag. The walk stops at the next header, whose tag is "expanded" or
		/// "collapsed".
		/// </summary>
		void ExpandRow(int index)
		{
			Assembly thisExe = Assembly.GetExecutingAssembly();
			string appName = thisExe.EntryPoint.ReflectedType.Namespace;
			if (elGrid1.Rows[index].Tag.ToString() == "expanded")
			{
				elGrid1.Rows[index].Cells[0].Value = Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.plus.png"));
				elGrid1.Rows[index].Tag = "collapsed";
				for (int i = index + 1; i < elGrid1.Rows.Count && (elGrid1.Rows[i].Tag.ToString() == "shown"); i++)
				{
					elGrid1.Rows[i].Visible = false;
					elGrid1.Rows[i].Tag = "hidden";
				}
			}
			else
			{
				elGrid1.Rows[index].Cells[0].Value = Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.minus.png"));
				elGrid1.Rows[index].Tag = "expanded";
				for (int i = index + 1; i < elGrid1.Rows.Count && (elGrid1.Rows[i].Tag.ToString() == "hidden"); i++)
				{
					elGrid1.Rows[i].Visible = true;
					elGrid1.Rows[i].Tag = "shown";
				}
			}
			ChangeExpandState(index);
		}

		/// <summary>
		/// Adds the four columns: expander image, date, query text and total docs. Only the date
		/// and total-docs columns are set to programmatic sorting, matching the header-click
		/// handler.
		/// </summary>
		void FormatGrid()
		{
			elGrid1.BackgroundColor = Color.White;
			elGrid1.BorderStyle = BorderStyle.None;
			elGrid1.AdvancedRowHeadersBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Outset;
			elGrid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			elGrid1.DefaultCellStyle.SelectionBackColor = Global.ELSelectionColor;
			elGrid1.DefaultCellStyle.SelectionForeColor = Color.Black;
			elGrid1.ColumnHeadersDefaultCellStyle.Padding = new Padding(3, 10, 3, 10);

			if (isSmallFont)
			{
				elGrid1.DefaultCellStyle.Font = elGrid1.ColumnHeadersDefaultCellStyle.Font = Global.ELTextFontSmall;
				elGrid1.DefaultCellStyle.Padding = new Padding(5, 10, 20, 10);
			}
			else
			{
				elGrid1.DefaultCellStyle.Font = elGrid1.ColumnHeadersDefaultCellStyle.Font = Global.ELTextFont;
				elGrid1.DefaultCellStyle.Padding = new Padding(5, 10, 5, 10);
			}

			elGrid1.ColumnHeadersDefaultCellStyle.ForeColor = Global.ELForeColor;
			elGrid1.ColumnHeadersVisible = true;
			elGrid1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			elGrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			elGrid1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			elGrid1.ReadOnly = true;
			elGrid1.AllowUserToAddRows = false;
			elGrid1.AllowUserToResizeColumns = false;
			elGrid1.AllowUserToResizeRows = false;
			elGrid1.MultiSelect = true;
			elGrid1.ColumnHeadersVisible = true;
			elGrid1.RowHeadersVisible = false;
			elGrid1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			elGrid1.OwnAutoSizeRowsMode = true;

			elGrid1.Columns.Add(new DataGridViewImageColumn());
			elGrid1.Columns.Add(new DataGridViewTextBoxColumn());
			elGrid1.Columns.Add(new DataGridViewTextBoxColumn());
			elGrid1.Columns.Add(new DataGridViewTextBoxColumn());
			elGrid1.Columns[0].Name = null;
			elGrid1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
			elGrid1.Columns[1].Name = Client.Localizable.frmHistory.Date[Localizable.lang];
			elGrid1.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
			elGrid1.Columns[2].Name = Client.Localizable.frmHistory.QueryName[Localizable.lang];
			elGrid1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
			elGrid1.Columns[3].Name = Client.Localizable.frmHistory.TotalDocs[Localizable.lang];
			elGrid1.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;
		}

		/// <summary>
		/// Rebuilds the grouped view. Periods are walked newest first for a descending sort and
		/// oldest first for an ascending one, so rows come out in the same order as the sorted
		/// list, which indexModifier depends on.
		/// </summary>
		void FillGridDateSort(bool keepLayout)
		{
			elGrid1.Rows.Clear();
			headerRowIndices.Clear();
			RefreshPeriods();
			SortOrder sortOrder = (dateSortOrderModifier > 0) ? SortOrder.Ascending : SortOrder.Descending;
			if (sortOrder == SortOrder.Descending)
				for (int i = 0; i <= periods.Count - 1; i++)
				{
					PeriodString(i);
					FillPeriod(i, keepLayout);
				}
			else
				for (int i = periods.Count - 1; i >= 0; i--)
				{
					PeriodString(i);
					FillPeriod(i, keepLayout);
				}
			// Row 0 is always a header here, so it is left unselected.
			if (elGrid1.Rows.Count > 0) elGrid1.Rows[0].Selected = false;
		}

		/// <summary>
		/// Adds, in list order, every item whose date falls in (Begin, End]. When keepLayout is
		/// true, rows follow the period's collapsed state.
		/// </summary>
		void FillPeriod(int index, bool keepLayout)
		{
			int i = 0;
			int rowCountBeforeFill = elGrid1.Rows.Count;
			for (i = 0; i < Global.SpravHistory.Items.Count; i++)
			{
				if (Global.SpravHistory.Items[i].Date > periods[index].Begin && Global.SpravHistory.Items[i].Date <= periods[index].End)//fill only items that belong to period
				{
					DataGridViewRow row = FillRow(i);
					row.ContextMenuStrip = contextMenuStrip1;
					if (keepLayout)
					{
						row.Visible = !(periods[index].IsCollapsed);
						row.Tag = periods[index].IsCollapsed ? "hidden" : "shown";
					}
					elGrid1.Rows.Add(row);
				}
			}
			// If no rows were added, the last row is the header PeriodString just added, so an
			// empty period's header is hidden. It stays listed in headerRowIndices, so index
			// mapping is unchanged.
			if (rowCountBeforeFill == elGrid1.Rows.Count) elGrid1.Rows[rowCountBeforeFill - 1].Visible = false;//hide empty period
		}

		/// <summary>
		/// Builds a detached row for list item i with a blank image in the expander column.
		/// SendQuery also uses it to copy the selected row's values.
		/// </summary>
		static DataGridViewRow FillRow(int i)
		{
			Assembly thisExe = Assembly.GetExecutingAssembly();
			string appName = thisExe.EntryPoint.ReflectedType.Namespace;
			DataGridViewRow row = new DataGridViewRow();
			row.Cells.Add(new DataGridViewImageCell());
			row.Cells.Add(new DataGridViewTextBoxCell());
			row.Cells.Add(new DataGridViewTextBoxCell());
			row.Cells.Add(new DataGridViewTextBoxCell());
			row.Cells[0].Value = Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.transparent.png"));
			// Takes the second of the culture's general short date-time formats.
			row.Cells[1].Value = Global.SpravHistory.Items[i].Date.GetDateTimeFormats('g')[1];
			row.Cells[2].Value = Global.SpravHistory.Items[i].FormatStringForGrid();
			row.Cells[3].Value = Global.SpravHistory.Items[i].TotalDocs;
			row.Tag = "shown";
			row.Visible = true;
			return row;
		}

		/// <summary>
		/// Adds the header row for a period, showing plus when the period is collapsed and minus
		/// when it is expanded.
		/// </summary>
		void PeriodString(int index)
		{
			Assembly thisExe = Assembly.GetExecutingAssembly();
			string appName = thisExe.EntryPoint.ReflectedType.Namespace;
			DataGridViewRow header = new DataGridViewRow();
			header.Cells.Add(new DataGridViewImageCell());
			header.Cells.Add(new DataGridViewTextBoxCell());
			header.Cells.Add(new DataGridViewTextBoxCell());
			header.Cells.Add(new DataGridViewTextBoxCell());
			if (periods[index].IsCollapsed)
			{
				header.Tag = "collapsed";
				header.Cells[0].Value = Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.plus.png"));
			}
			else
			{
				header.Tag = "expanded";
				header.Cells[0].Value = Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.minus.png"));
			}
			// Both HeaderIndex and headerRowIndices take the row count before the header is added,
			// which is the index the header will get.
			periods[index].HeaderIndex = elGrid1.Rows.Count;
			switch (periods[index].Title)
			{
				case PeriodTitle.Today:
					header.Cells[1].Value = Client.Localizable.frmHistory.Today[Localizable.lang];
					break;
				case PeriodTitle.Yesterday:
					header.Cells[1].Value = Client.Localizable.frmHistory.Yesterday[Localizable.lang];
					break;
				case PeriodTitle.ThisWeek:
					header.Cells[1].Value = Client.Localizable.frmHistory.ThisWeek[Localizable.lang];
					break;
				case PeriodTitle.LastWeek:
					header.Cells[1].Value = Client.Localizable.frmHistory.LastWeek[Localizable.lang];
					break;
				case PeriodTitle.ThisMonth:
					header.Cells[1].Value = Client.Localizable.frmHistory.ThisMonth[Localizable.lang];
					break;
				case PeriodTitle.Earlier:
					header.Cells[1].Value = Client.Localizable.frmHistory.Earlier[Localizable.lang];
					break;


			}
			header.Cells[2].Value = null;
			header.Cells[3].Value = null;
			header.DefaultCellStyle.BackColor = Color.WhiteSmoke;
			header.DefaultCellStyle.ForeColor = Global.ELForeColor;
			header.DefaultCellStyle.Padding = new Padding(5, 10, 0, 10);
			headerRowIndices.Add(elGrid1.Rows.Count);
			header.ContextMenuStrip = null;
			elGrid1.Rows.Add(header);
		}

		/// <summary>
		/// Rebuilds a flat list with no headers. It sorts by date or by total docs according to
		/// GridMode, and clears headerRowIndices so indexModifier returns 0 and grid index equals
		/// list index.
		/// </summary>
		void FillUngroupedGrid()
		{
			Assembly thisExe = Assembly.GetExecutingAssembly();
			string appName = thisExe.EntryPoint.ReflectedType.Namespace;
			SortOrder dateSortOrder = (dateSortOrderModifier > 0) ? SortOrder.Ascending : SortOrder.Descending;
			SortOrder totalDocsSortOrder = (totalDocsSortOrderModifier > 0) ? SortOrder.Ascending : SortOrder.Descending;
			switch (GridMode)
			{
				case 0: Global.SpravHistory.SortByDate(dateSortOrder); break;
				case 1: Global.SpravHistory.SortByTotalDocs(totalDocsSortOrder); break;
			}
			this.SuspendLayout();
			headerRowIndices.Clear();
			elGrid1.Rows.Clear();
			foreach (HistoryItem itm in Global.SpravHistory.Items)
			{
				DataGridViewRow row = new DataGridViewRow();
				row.Cells.Add(new DataGridViewImageCell());
				row.Cells.Add(new DataGridViewTextBoxCell());
				row.Cells.Add(new DataGridViewTextBoxCell());
				row.Cells.Add(new DataGridViewTextBoxCell());
				row.Cells[0].Value = Image.FromStream(thisExe.GetManifestResourceStream(appName + ".Resources.transparent.png"));
				row.Cells[1].Value = itm.Date.GetDateTimeFormats('g')[1];
				row.Cells[2].Value = itm.FormatStringForGrid();
				row.Cells[3].Value = itm.TotalDocs;
				row.Tag = "shown";
				elGrid1.Rows.Add(row);
			}
			this.ResumeLayout();
			this.PerformLayout();
		}

		/// <summary>
		/// Columns 0, 1 and 3 have fixed widths, and the query column takes the rest. Example: a
		/// client width of 786 gives 786 - 255 = 531.
		/// </summary>
		void AdjustGrigColunmWidth()
		{
			if (elGrid1.ColumnCount > 0)
			{
				elGrid1.Columns[0].Width = 30;
				elGrid1.Columns[1].Width = 120;
				elGrid1.Columns[3].Width = 90;
				elGrid1.Columns[2].Width = this.ClientSize.Width - 255;

			}
		}

		/// <summary>
		/// Re-sorts and refills in the current mode, then selects the first row whose date, text
		/// and count cells match SelectedRow.
		/// </summary>
		public void RefreshGrid()
		{
			headerRowIndices.Clear();
			this.SuspendLayout();
			if (GridMode == 0)
			{
				if (dateSortOrderModifier > 0)
					Global.SpravHistory.SortByDate(SortOrder.Ascending);
				else
					Global.SpravHistory.SortByDate(SortOrder.Descending);
				FillGridDateSort(true);
			}
			else
			{
				if (totalDocsSortOrderModifier > 0)
					Global.SpravHistory.SortByTotalDocs(SortOrder.Ascending);
				else
					Global.SpravHistory.SortByTotalDocs(SortOrder.Descending);
				FillUngroupedGrid();
			}
			this.ResumeLayout();
			this.PerformLayout();
			foreach (DataGridViewRow row in elGrid1.Rows)
			{
				if (isEqualToSelected(row))
				{
					row.Selected = true;
					return;
				}
			}
		}

		/// <summary>
		/// Compares the string forms of the date, text and count cells. It returns false whenever
		/// SelectedRow's Index is -1.
		/// </summary>
		bool isEqualToSelected(DataGridViewRow row)
		{
			if (SelectedRow != null && SelectedRow.Index != -1)	
			{
				if (row.Cells[1].Value.ToString() != SelectedRow.Cells[1].Value.ToString())
					return false;
				if (row.Cells[2].Value.ToString() != SelectedRow.Cells[2].Value.ToString())
					return false;
				if (row.Cells[3].Value.ToString() != SelectedRow.Cells[3].Value.ToString())
					return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Routes the mouse side buttons: XButton1 calls CbOnNext and XButton2 calls CbOnPrevious.
		/// </summary>
		void XButtonsHandler(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.XButton1) CbOnNext.Invoke();
			if (e.Button == MouseButtons.XButton2) CbOnPrevious.Invoke();
		}

		private void frmHistory_MouseDown(object sender, MouseEventArgs e)
		{
			XButtonsHandler(e);
		}

		private void elLabelHistory_MouseDown(object sender, MouseEventArgs e)
		{
			XButtonsHandler(e);
		}

		private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
		{
			XButtonsHandler(e);
		}

		private void elButtonClearAll_MouseDown(object sender, MouseEventArgs e)
		{
			XButtonsHandler(e);
		}

		private void elButtonRemove_MouseDown(object sender, MouseEventArgs e)
		{
			XButtonsHandler(e);
		}

		private void elButtonSend_MouseDown(object sender, MouseEventArgs e)
		{
			XButtonsHandler(e);
		}

		private void elGrid1_MouseDown(object sender, MouseEventArgs e)
		{
			XButtonsHandler(e);
		}

		private void elLabelDetails_MouseDown(object sender, MouseEventArgs e)
		{
			XButtonsHandler(e);
		}

		private void elButtonShow_MouseDown(object sender, MouseEventArgs e)
		{
			XButtonsHandler(e);
		}

		void OnSend(object sender, EventArgs e)
		{			
			KeyCtrl = ((GetKeyState((int)Keys.ControlKey) & 0x8000) == 0x8000);
			SendQuery();
		}

		/// <summary>
		/// The "new form" menu item forces KeyCtrl, so the host is told to show the results as if
		/// Ctrl were held.
		/// </summary>
		void OnShowResultInNewForm(object sender, EventArgs e)
		{			
			KeyCtrl=true;
			SendQuery();
		}

		/// <summary>
		/// Reruns the selected query. The stored query is set to sort by name ascending and capped
		/// at the configured result count, then sent through Global.nc. If the user is not
		/// connected, the connection message is shown and nothing else happens. Otherwise the host
		/// shows the results, the query is recorded again and the grid is refilled.
		/// </summary>
		void SendQuery()
		{
			this.Cursor = Cursors.WaitCursor;
			if (elGrid1.SelectedRows.Count > 0 && !isPeriodTitleRow(elGrid1.SelectedRows[0].Index))
			{
				// The row is copied before AddItem and RefreshGrid change the list and the grid.
				SelectedRow = FillRow(elGrid1.SelectedRows[0].Index - indexModifier(elGrid1.SelectedRows[0].Index));
				this.Cursor = Cursors.WaitCursor;
				int sel = elGrid1.SelectedRows[0].Index - indexModifier(elGrid1.SelectedRows[0].Index);
				Global.SpravHistory.Items[sel].Query.SortAscend = true;
				Global.SpravHistory.Items[sel].Query.SortBy = Client.AS.SortBy.Name;
				Global.SpravHistory.Items[sel].Query.MaxResultNumber = Global.Options.MaxResultNumber;
				SearchResult sr = Global.nc.FindDocuments(Global.SpravHistory.Items[sel].Query);
				if (!sr.UserStatus.Connected)
				{
					MessageBox.Show(Global.nc.ConnectionState.Message);
					return;
				}
				CbShowDocList.Invoke(sr, Global.SpravHistory.Items[sel].Query, KeyCtrl);
				KeyCtrl = false;
				// Rerunning a query records it in the history again, with the new result's count.
				Global.SpravHistory.AddItem(Global.SpravHistory.Items[sel].Query, sr.TotalDocs);
				RefreshGrid();
			}
			this.Cursor = Cursors.Default;
		}

		void OnRemove(object sender, EventArgs e)
		{
			OnRemove();
		}

		/// <summary>
		/// Each selected row other than a period title is mapped to its item by its grid index,
		/// and the items are removed once all are mapped.
		/// </summary>
		void OnRemove()
		{
			List<HistoryItem> selected = new List<HistoryItem>();
			foreach (DataGridViewRow row in elGrid1.SelectedRows)
				if (!isPeriodTitleRow(row.Index))
					selected.Add(Global.SpravHistory.Items[row.Index - indexModifier(row.Index)]);
			if (selected.Count > 0 && DialogResult.Yes == MessageBox.Show(
				Client.Localizable.frmHistory.WarningMessageRemove[Localizable.lang],
				Client.Localizable.LMDIMain.MDIMainTitle[Localizable.lang],
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
			{
				// Items are removed only after all rows are mapped, since each removal would shift
				// the list indices that later grid rows map to.
				foreach (HistoryItem item in selected)
					Global.SpravHistory.Items.Remove(item);
				switch (GridMode)
				{
					case 0: FillGridDateSort(true); break;
					case 1: FillUngroupedGrid(); break;
				}

				this.ResumeLayout();
				this.PerformLayout();
			}
		}

		/// <summary>
		/// After confirmation, empties the whole history. FillUngroupedGrid then clears the grid
		/// and headerRowIndices.
		/// </summary>
		void OnClearAll(object sender, EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(
				Client.Localizable.frmHistory.WarningMessageClearAll[Localizable.lang],
				Client.Localizable.LMDIMain.MDIMainTitle[Localizable.lang],
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
			{
				Global.SpravHistory.Items.Clear();
				this.SuspendLayout();
				FillUngroupedGrid();
				this.ResumeLayout();
				this.PerformLayout();
			}
		}

		/// <summary>
		/// Same mapping as ShowQueryInSearchForm, used by the toolbar and the context menu.
		/// </summary>
		void OnShowQuery(object sender, EventArgs e)
		{
			if (!isPeriodTitleRow(elGrid1.SelectedRows[0].Index))
			{
				if (elGrid1.SelectedRows.Count > 0)
				{
					this.Cursor = Cursors.WaitCursor;
					CbShowQueryInExtendedSearchsForm.Invoke(Global.SpravHistory.Items[elGrid1.SelectedRows[0].Index - indexModifier(elGrid1.SelectedRows[0].Index)].Query);				
				}
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Send and Show act on SelectedRows[0], so they are enabled only when that row is a query
		/// row.
		/// </summary>
		void timer1_Tick(object sender, EventArgs e)
		{
			if (elGrid1.SelectedRows.Count == 0 || isPeriodTitleRow(elGrid1.SelectedRows[0].Index))
			{
				tsbRemove.Enabled = false;
				tsbSendQuery.Enabled = false;
				tsbShowInSearch.Enabled = false;
				
			}
			else
			{
				tsbRemove.Enabled = true;
				tsbSendQuery.Enabled = true;
				tsbShowInSearch.Enabled = true;
			}
			// Remove acts on every selected query row, so any one of them enables it.
			foreach (DataGridViewRow row in elGrid1.SelectedRows)
				if (!isPeriodTitleRow(row.Index)) tsbRemove.Enabled = true;
		}

		/// <summary>
		/// Disposing is true while the form is being disposed; the host is told of it. When the
		/// last MDI child is closing, the host's menu is shown again.
		/// </summary>
		private void frmHistory1_Deactivate(object sender, EventArgs e)
		{
			CbOnDeactivateChildForm.Invoke(Disposing);
			if (Disposing && MdiParent.MdiChildren.Length == 1)
			{
				CbShowMenu.Invoke();
			}
		}

		private void frmHistory1_Resize(object sender, EventArgs e)
		{
			this.SuspendLayout();
			this.AdjustGrigColunmWidth();
			this.ResumeLayout();
			this.PerformLayout();
		}

		/// <summary>
		/// Global.HelpTopic is updated by the hover handlers, so F1 opens the topic for whatever
		/// was last hovered.
		/// </summary>
		private void frmHistory1_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
		}

		/// <summary>
		/// Sets the help file and topic navigation, and starts with the form's general topic.
		/// </summary>
		private void SetHelp()
		{
			helpProvider1.HelpNamespace = Global.HelpNamespace;
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			Global.HelpTopic = "history.html";
		}
	}
}
