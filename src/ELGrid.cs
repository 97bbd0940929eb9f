/*
 * A DataGridView that paints its own text cells, sizes each row to the wrapped height of its text,
 * turns the mouse wheel into arrow-key moves and adds per-column value filters shown as icons in
 * the column headers. GetRowHeight recomputes row heights when rows are added, when values change,
 * when the grid resizes and when a column width changes, measuring with the Graphics g made in the
 * constructor. Filtering starts at a header icon click (Filter_MouseClick, wired by UseFilter)
 * that opens a CheckedListBox of the column's values. Its ItemCheck handler edits that
 * FilterItem's Expression and calls UpdateFilter to show or hide rows. filterColumns mirrors the
 * column order so filters stay aligned with columns when columns are inserted or removed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;

namespace Client
{
    public partial class ELGrid : DataGridView
    {
        /// <summary>
        /// Graphics tied to the control's window handle, made once in the constructor and used by
        /// GetRowHeight to measure cell text.
        /// </summary>
        Graphics g;

        public ELGrid()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint, true);
            ResizeRedraw = true;
            DoubleBuffered = true;
            // Reading Handle creates the window handle if it does not exist yet, so g is ready
            // before the first row is measured.
            g = Graphics.FromHwnd(Handle);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Column widths follow the grid's width, so every row is measured again.
            foreach (DataGridViewRow row in Rows)
            {
                row.Height = GetRowHeight(row);
            }
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            // Covers exactly the rows just added; e.g. RowIndex 5 with RowCount 3 measures rows 5,
            // 6 and 7.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                Rows[i].Height = GetRowHeight(Rows[i]);
            }
            // Heights are set before the base raises RowsAdded, so handlers of that event see
            // measured rows.
            base.OnRowsAdded(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // Rows.Add(values) sets the values after OnRowsAdded, so the row is measured again.
            if (e.RowIndex >= 0)
            {
                // RowIndex is -1 for a header cell, which has no row to measure.
                Rows[e.RowIndex].Height = GetRowHeight(Rows[e.RowIndex]);
            }
            base.OnCellValueChanged(e);
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            // filterColumns keeps the same order as Columns, so a column's position in it is its
            // display index while it exists.
            filterColumns.Insert(e.Column.Index, e.Column);
            if (useFilter)
            {
                // UseFilter's setter creates filters when it turns filtering on.
                filters.AddFilter(e.Column.Index);
            }
        }

        private List<DataGridViewColumn> filterColumns = new List<DataGridViewColumn>();

        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            // The column's index is already -1 here, so its former position is taken from the
            // list kept in OnColumnAdded.
            int removedIndex = filterColumns.IndexOf(e.Column);
            // IndexOf gives -1 for a column the list does not hold, and then neither the list nor
            // the filters change.
            if (removedIndex >= 0)
                filterColumns.RemoveAt(removedIndex);
            if (useFilter && removedIndex >= 0)
            {
                filters.DeleteFilter(removedIndex);
            }
            base.OnColumnRemoved(e);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            // A new width wraps the text differently, so every row is measured again.
            foreach (DataGridViewRow row in Rows)
            {
                row.Height = GetRowHeight(row);
            }
            if (useFilter)
            {
                // Filters are updated only after all rows have been measured at the new width.
                filters.HilightFilters();
            }
        }

        /// <summary>
        /// Public entry point so other controls can forward their wheel events into this grid's
        /// wheel handling.
        /// </summary>
        public void MouseWheels(MouseEventArgs e)
        {
            OnMouseWheel(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Only wheel events with no button held move the selection. The base handler is never
            // called, so the grid's default wheel scrolling does not happen.
            if (e.Button == MouseButtons.None)
            {
                // A MouseWheelStep below 1 is raised to 1, so each notch moves at least one row;
                // e.g. step 3 with a negative Delta sends Down three times.
                if (wheelStep < 1) wheelStep = 1;

                for (int i = 0; i < wheelStep; i++)
                {
                    if (e.Delta < 0)
                        OnKeyDown(new KeyEventArgs(Keys.Down));
                    else
                        OnKeyDown(new KeyEventArgs(Keys.Up));
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Home or End without Ctrl is replayed as Ctrl+Home or Ctrl+End, and the original
            // event is marked handled before the base sees it.
            if (e.KeyCode == Keys.Home && !e.Control)
            {
                e.Handled = true;
                OnKeyDown(new KeyEventArgs(Keys.Home | Keys.Control));
            }
            if (e.KeyCode == Keys.End && !e.Control)
            {
                e.Handled = true;
                OnKeyDown(new KeyEventArgs(Keys.End | Keys.Control));
            }
            base.OnKeyDown(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Row headers, column headers and text box cells are drawn here; every other cell type
            // is left to the base painter.
            if (e.ColumnIndex == -1 || e.RowIndex == -1 || this[e.ColumnIndex, e.RowIndex] is DataGridViewTextBoxCell)
            {
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                // Uses the same StringFormat as GetRowHeight, so text wraps at the same width that
                // set the row height.
                StringFormat f = GetStringFormat(e.CellStyle);
                e.PaintBackground(e.CellBounds, true);

                // The text area is the cell bounds less the padding; e.g. a cell 100 pixels wide
                // with padding 2 left and 3 right gives a 95 pixel area starting 2 pixels in.
                Rectangle rect = new Rectangle(e.CellBounds.X + e.CellStyle.Padding.Left,
                                               e.CellBounds.Y + e.CellStyle.Padding.Top,
                                               e.CellBounds.Width - e.CellStyle.Padding.Horizontal,
                                               e.CellBounds.Height - e.CellStyle.Padding.Vertical);
                e.Graphics.DrawString((string)e.FormattedValue, e.CellStyle.Font, new SolidBrush(e.CellStyle.ForeColor), rect, f);
                // Marking the event handled stops the base from painting over the custom text.
                e.Handled = true;
            }
            else
                base.OnCellPainting(e);
        }
        
        #region Filters
        private bool useFilter;
        private FilterItems filters;
        /// <summary>
        /// The FilterItem whose header icon is shown because the pointer is over its column header.
        /// </summary>
        private FilterItem hotFilter;

        /// <summary>
        /// State for the grid's own column resize drag: the column being sized (-1 for the row
        /// headers), the mouse X at the press and the width at the press.
        /// </summary>
        private bool ColumnResizing;
        private int ColumnResized;
        private int ColumnOffset;
        private int ColumnWidth;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A drag starts only when the cursor is already the horizontal resize cursor that the
            // grid shows over a header border.
            if (Cursor.Current == Cursors.SizeWE)
            {
                HitTestInfo hti = HitTest(e.X, e.Y);
                ColumnResized = hti.ColumnIndex;
                // A press within 8 pixels of a column's left edge resizes the column to its left.
                // For example, if column 2 starts at x 200, a press at x 205 sizes column 1; from
                // column 0 the index becomes -1, which means the row headers.
                if (e.X < GetCellDisplayRectangle(ColumnResized, -1, false).Left + 8)
                    ColumnResized--;
                ColumnOffset = e.X;
                if (ColumnResized >= 0)
                    ColumnWidth = Columns[ColumnResized].Width;
                else
                    ColumnWidth = RowHeadersWidth;
                ColumnResizing = true;
            }
            base.OnMouseDown(e);
        }
        
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (ColumnResizing)
            {
                // The new width is the width at the press plus the distance moved; e.g. a press at
                // x 300 on an 80 pixel column, dragged to x 320, gives 100.
                if (e.X > ColumnOffset)
                {
                    if (ColumnResized >= 0)
                        Columns[ColumnResized].Width = ColumnWidth + (e.X - ColumnOffset);
                    else
                        RowHeadersWidth = ColumnWidth + (e.X - ColumnOffset);
                }
                else
                {
                    // Shrinking stops at the column's MinimumWidth, or at 4 pixels for the row
                    // headers.
                    if (ColumnResized >= 0)
                        Columns[ColumnResized].Width = Math.Max(Columns[ColumnResized].MinimumWidth, ColumnWidth - (ColumnOffset - e.X));
                    else
                        RowHeadersWidth = Math.Max(4, ColumnWidth - (ColumnOffset - e.X));
                }
            }
            
            if(useFilter)
            {
                // No icons are shown while the grid has no rows or while a filter list is open.
                if (Rows.Count == 0) return;
                if (clb != null && !clb.IsDisposed) return;
                
                HitTestInfo hti = HitTest(e.X, e.Y);
                if (hti.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    FilterItem actItem = filters.GetFilterByIndex(hti.ColumnIndex);
                    int width = Columns[hti.ColumnIndex].Width;
                    // The icon sits 19 pixels left of the header's right edge and 4 pixels from
                    // its top; e.g. ColumnX 100 and width 80 put it at x 161.
                    Point point = new Point(hti.ColumnX + width - 19, 4);
                    actItem.Img.Location = point;
                    actItem.Img.Visible = true;
                    // The previous hover icon is hidden unless its filter has an Expression, so
                    // the icons of active filters stay visible.
                    if (hotFilter != null && hotFilter != actItem && hotFilter.Expression == null)
                        hotFilter.Img.Visible = false;
                    hotFilter = actItem;                    
                }
                else
                {
                    if (hotFilter != null)
                    {
                        if(hotFilter.Expression == null)
                            hotFilter.Img.Visible = false;
                        hotFilter = null;
                    }
                }
            }
            base.OnMouseMove(e);
        }

        public void UpdateFilter(FilterItem item)
        {
            // isUpdateFilter keeps OnRowStateChanged from passing on state changes while row
            // visibility is toggled.
            isUpdateFilter = true;

            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow) continue;
                bool isOk = true;
                
                foreach (DataGridViewCell cell in row.Cells)
                {
                    FilterExpression ex = filters.GetFilterByIndex(cell.ColumnIndex).Expression;
                    // An AllowedItems list takes precedence over StartWith. A cell passes only if
                    // its formatted text is in that list, and the first failing column hides the
                    // row.
                    if (ex != null && ex.AllowedItems.Count > 0)
                    {
                        string strValue = (string)cell.FormattedValue;
                        isOk = ex.AllowedItems.Contains(strValue);
                        if (isOk) continue;
                        else break;
                    }
                    else if (ex != null && ex.Condition1 == FilterExpression.Condition.StartWith)
                    {    
                        string strValue = (string)cell.FormattedValue;
                        // StartWith passes when Value1 is found at position 0; e.g. Value1 "Mos"
                        // passes "Moscow" but not "Tomsk".
                        if (strValue.IndexOf(ex.Value1) == 0)
                        { isOk = true; }
                        else
                        { isOk = false; break; }
                    }
                }
                row.Visible = isOk;
            }

            isUpdateFilter = false;

            // Changing Width runs OnResize, which measures every row again. Alternating +1 and -1
            // keeps the grid within one pixel of its starting width.
            sizeUp = !sizeUp;
            this.Width += sizeUp ? 1 : -1;
        }

        protected override void OnRowStateChanged(int rowIndex, DataGridViewRowStateChangedEventArgs e)
        {
            // While UpdateFilter runs, the base is not called, so no RowStateChanged events are
            // raised for the visibility changes.
            if (!isUpdateFilter)
                base.OnRowStateChanged(rowIndex, e);
        }

        /// <summary>
        /// The open filter list; a new one is made on each open and disposed on the next icon click
        /// or cell click.
        /// </summary>
        private CheckedListBox clb;

        private void Filter_MouseClick(FilterItem item)
        {
            if (item == null) return;

            // A click while a list is open closes it, and a second click on the same filter only
            // closes it.
            if (clb != null && !clb.IsDisposed)
            {
                clb.Dispose();

                if (prevFilter == item)
                    return;
            }
            prevFilter = item;

            clb = new CheckedListBox();
            clb.Visible = false;
            Controls.Add(clb);
            
            clb.ItemCheck += new ItemCheckEventHandler(clb_ItemCheck);
            clb.CheckOnClick = true;
            clb.HorizontalScrollbar = true;
            clb.Width = 300;
            clb.Height = 400;

            // The list's right edge lines up with the icon's right edge, clamped at 0 on the left;
            // e.g. an icon at x 161 that is 16 wide gives 177 - 300 = -123, so the list is placed
            // at 0.
            int filterLeft = item.Img.Location.X + item.Img.Width - clb.Width;
            if (filterLeft < 0) filterLeft = 0;
            int filterTop = item.Img.Location.Y + item.Img.Height + 5;
            clb.Location = new Point(filterLeft, filterTop);
            clb.BeginUpdate();

            // Index 0 is the "all" entry and index 1 is a fixed entry. clb_ItemCheck depends on
            // these two positions.
            clb.Items.Add(Localizable.ELGridLoc.All[Localizable.lang]);
            clb.Items.Add(Localizable.ELGridLoc.Choice[Localizable.lang]);
                
            // One entry per distinct formatted value, checked when the current Expression already
            // allows it.
            foreach (DataGridViewRow row in Rows)
            {
                string strValue = (string)row.Cells[item.ColumnIndex].FormattedValue;
                if (!clb.Items.Contains(strValue))
                {
                    if (item.Expression != null && item.Expression.AllowedItems.Contains(strValue))
                        clb.Items.Add(strValue, true);
                    else
                        clb.Items.Add(strValue, false);
                }
            }
            clb.EndUpdate();
            clb.Visible = true;
            clb.Focus();
        }

        /// <summary>
        /// The filter whose list is open; clb_ItemCheck edits this filter's Expression.
        /// </summary>
        private FilterItem prevFilter;

        private void clb_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Set while this handler unchecks entry 0 itself, so that nested ItemCheck call is
            // ignored.
            if (isInItemCheckEvent) return;

            // Entry 1 can never become checked.
            if (e.Index == 1)
            {
                e.NewValue = CheckState.Unchecked;
            }
            else
            {
                if (e.Index == 0)
                {
                    // Checking "all" unchecks the other checked entries one by one, starting from
                    // the last, then drops the Expression so the column no longer filters.
                    for (int i = clb.CheckedIndices.Count, j = 0; j < i; j++)
                    {
                        int findIndex = clb.CheckedIndices[clb.CheckedIndices.Count - 1];
                        if (findIndex != 0)
                            clb.SetItemChecked(findIndex, false);
                    }
                    e.NewValue = CheckState.Checked;

                    prevFilter.Expression = null;
                    UpdateFilter(prevFilter);
                }
                else
                {
                    // Checking or unchecking a value always unchecks "all".
                    isInItemCheckEvent = true;
                    clb.SetItemChecked(0, false);
                    isInItemCheckEvent = false;

                    if (prevFilter.Expression == null)
                        prevFilter.Expression = new FilterExpression();

                    string val = ((CheckedListBox)sender).Items[e.Index].ToString();

                    // e.NewValue is the state being applied. Unchecking the last allowed value
                    // drops the Expression, so the column stops filtering instead of hiding every
                    // row.
                    if (e.NewValue == CheckState.Unchecked)
                    {
                        prevFilter.Expression.AllowedItems.Remove(val);
                        if (prevFilter.Expression.AllowedItems.Count == 0)
                            prevFilter.Expression = null;
                    }
                    else
                    {
                        // A value is added only once, even if it is checked again.
                        if (!prevFilter.Expression.AllowedItems.Contains(val))
                            prevFilter.Expression.AllowedItems.Add(val);
                    }
                    UpdateFilter(prevFilter);
                }
            }
        }

        private bool isInItemCheckEvent;
        private bool isUpdateFilter;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The drag ends on release only if the cursor still shows the resize shape.
            if (Cursor.Current == Cursors.SizeWE)
                ColumnResizing = false;
            base.OnMouseUp(e);
        }

        private bool sizeUp;

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            // Clicking any cell closes an open filter list.
            if (clb != null && !clb.IsDisposed)
                clb.Dispose();
        }

        /// <summary>
        /// When true, GetRowHeight measures rows even if AutoSizeRowsMode is not AllCells, and
        /// GetStringFormat lets text wrap whatever the cell's WrapMode says.
        /// </summary>
        public bool OwnAutoSizeRowsMode
        {
            get { return autoRowSize; }
            set {autoRowSize = value; }
        }

        /// <summary>
        /// Rows moved per wheel notch; values below 1 act as 1.
        /// </summary>
        public int MouseWheelStep
        {
            get { return wheelStep; }
            set { wheelStep = value; }
        }

        public FilterItems Filters
        {
            get { return filters; }
            set { filters = value; }
        }
        #endregion

        #region Private members
        private bool autoRowSize;
        /// <summary>
        /// Extra pixels GetRowHeight adds to each measured cell height.
        /// </summary>
        private int addHeight;

        /// <summary>
        /// The height the row's text cells need, measured with g in the column width less the
        /// padding and wrapped as GetStringFormat says, plus the vertical padding and addHeight.
        /// A grid sized neither by AllCells nor by OwnAutoSizeRowsMode keeps the current height.
        /// </summary>
        private int GetRowHeight(DataGridViewRow row)
        {
            if (AutoSizeRowsMode != DataGridViewAutoSizeRowsMode.AllCells && !OwnAutoSizeRowsMode)
                return row.Height;

            // Starts at MinimumHeight and keeps the tallest cell. For example, with MinimumHeight
            // 22, a text height of 31.2 and vertical padding 4, Ceiling gives 32 and the row
            // becomes 36 plus addHeight.
            int height = row.MinimumHeight;
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (!(cell is DataGridViewTextBoxCell) || !cell.OwningColumn.Visible) continue;
                DataGridViewCellStyle style = cell.InheritedStyle;
                // Math.Max keeps the layout width at least 1 when the padding is wider than the
                // column.
                SizeF size = g.MeasureString(Convert.ToString(cell.FormattedValue), style.Font,
                                             Math.Max(1, cell.OwningColumn.Width - style.Padding.Horizontal),
                                             GetStringFormat(style));
                height = Math.Max(height, (int)Math.Ceiling(size.Height) + style.Padding.Vertical + addHeight);
            }
            return height;
        }

        /// <summary>
        /// Maps each of the nine content alignments to a horizontal Alignment and a vertical
        /// LineAlignment. Any other value, such as NotSet, keeps the StringFormat defaults.
        /// </summary>
        private StringFormat GetStringFormat(DataGridViewCellStyle style)
        {
            StringFormat sf = new StringFormat();
            if (style.Alignment == DataGridViewContentAlignment.BottomLeft)
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Far;
            }
            else if (style.Alignment == DataGridViewContentAlignment.MiddleLeft)
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
            }
            else if (style.Alignment == DataGridViewContentAlignment.TopLeft)
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Near;
            }
            else if (style.Alignment == DataGridViewContentAlignment.BottomCenter)
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Far;
            }
            else if (style.Alignment == DataGridViewContentAlignment.MiddleCenter)
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
            }
            else if (style.Alignment == DataGridViewContentAlignment.TopCenter)
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Near;
            }
            else if (style.Alignment == DataGridViewContentAlignment.BottomRight)
            {
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Far;
            }
            else if (style.Alignment == DataGridViewContentAlignment.MiddleRight)
            {
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Center;
            }
            else if (style.Alignment == DataGridViewContentAlignment.TopRight)
            {
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Near;
            }
            // Without OwnAutoSizeRowsMode, text wraps only when WrapMode is True; with it, text
            // always wraps.
            if (!OwnAutoSizeRowsMode)
                if (style.WrapMode != DataGridViewTriState.True)
                    sf.FormatFlags |= StringFormatFlags.NoWrap;
            return sf;
        }
        #endregion
    }
}
