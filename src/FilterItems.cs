/*
 * Manages the filter icons of one DataGridView. AddFilter puts a hidden icon for a column among
 * the grid's controls. A click on any icon is mapped back to a column by hit-testing the cursor,
 * and the matching FilterItem goes to the Filter_MouseClick delegate.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    public class FilterItems
    {
        private List<FilterItem> items = new List<FilterItem>();
        DataGridView grid;
        ImageList il;

        public dMouseClick Filter_MouseClick;

        public FilterItems(DataGridView grid, ImageList il)
        {
            this.grid = grid;
            this.il = il;
        }

        public void AddFilter(int columnIndex)
        {
            // Takes the first image of the ImageList, so the list needs at least one image.
            // Nothing stops two filters on the same column; if that happens, lookup and deletion
            // find only the first one added.
            FilterItem fi = new FilterItem(columnIndex, il.Images[0]);
            grid.Controls.Add(fi.Img);
            items.Add(fi);
            fi.Img.MouseClick += new MouseEventHandler(MouseClick);
        }

        private void MouseClick(object sender, MouseEventArgs e)
        {
            if (Filter_MouseClick != null)
            {
                FilterItem fi;
                // The column comes from the cursor position over the grid, not from the sender. A
                // point that falls on a column with no filter raises nothing.
                Point at = grid.PointToClient(Control.MousePosition);
                DataGridView.HitTestInfo hInfo = grid.HitTest(at.X, at.Y);
                fi = GetFilterByIndex(hInfo.ColumnIndex);
                if (fi != null)
                    Filter_MouseClick(fi);
            }
        }
        public void DeleteFilter(int columnIndex)
        {
            foreach (FilterItem fi in items)
            {
                if (fi.ColumnIndex == columnIndex)
                {
                    grid.Controls.Remove(fi.Img);
                    fi.Img.Visible = false;
                    // Returning right after Remove matters, because continuing the foreach over a
                    // list that was just changed would throw.
                    items.Remove(fi);
                    return;
                }
            }
        }
        public FilterItem GetFilterByIndex(int columnIndex)
        {
            foreach (FilterItem fi in items)
            {
                if (fi.ColumnIndex == columnIndex)
                    return fi;
            }
            return null;
        }
        public void HilightFilters()
        {
            foreach (FilterItem fi in items)
            {
                Point fp = Point.Empty;
                if (fp == Point.Empty)
                {
                    fi.Img.Visible = false;
                }
                else
                {
                    fi.Img.Location = fp;
                    fi.Img.Visible = true;
                }
            }
        }
    }
}
