/*
 * Ties a grid column index to a hidden 16x16 transparent icon and an optional FilterExpression,
 * which stays null until assigned.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    public class FilterItem
    {
        int columnIndex;
        PicBox img;
        FilterExpression expression;

        public FilterItem(int columnIntex, Image image)
        {
            columnIndex = columnIntex;
            // PicBox is used because it accepts the transparent BackColor set below.
            img = new PicBox();
            img.Visible = false;
            img.Size = new Size(16, 16); 
            img.BackColor = Color.Transparent;
            img.Image = image;
        }

        public int ColumnIndex
        {
            get { return columnIndex; }
            set { columnIndex = value; }
        }
        public PicBox Img
        {
            get { return img; }
            set { img = value; }
        }
        public FilterExpression Expression
        {
            get { return expression; }
            set { expression = value; }
        }
    }

}
