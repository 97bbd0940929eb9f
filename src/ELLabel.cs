/*
 * A Label that paints its own text: either the plain Text or a series of LabelTextItem runs, each
 * with its own color and bold flag. It can also act as a link that changes its color and font
 * while the pointer is over it. The Link object holds the hover style, OnMouseEnter and
 * OnMouseLeave set the active flag, and OnPaint reads that flag. With AutoSize on, OnPaint writes
 * the measured text size into MinimumSize, and turning AutoSize off clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Client
{
    public class ELLabel : Label
    {
        /// <summary>
        /// Runs that OnPaint draws left to right; when the list is empty, the plain Text is drawn
        /// instead.
        /// </summary>
        private List<LabelTextItem> list;
        private Link link;
        /// <summary>
        /// True while the pointer is over a label whose Link is enabled; OnPaint then uses the link
        /// style.
        /// </summary>
        private bool active;
        private IContainer components;

        public ELLabel()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint, true);
            list = new List<LabelTextItem>();
            link = new Link();
        }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                base.AutoSize = value;
                // Clearing MinimumSize lets the label shrink again after OnPaint has grown it.
                if (!value) this.MinimumSize = new Size();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (link.Enable)
            {
                Cursor = Cursors.Hand;
                active = true;
                // Refresh repaints at once, so the hover style appears without waiting for another
                // paint.
                Refresh();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (link.Enable)
            {
                Cursor = Cursors.Default;
                active = false;
                Refresh();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Resets the hover cursor and state before the base raises Click.
            Cursor = Cursors.Default;
            active = false;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Font font = Font;
            Color color = ForeColor;

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            
            if (list.Count == 0)
            {
                if (active)
                {
                    if (link.Underline)
                        font = new Font(Font, Font.Style | FontStyle.Underline);
                    color = link.ForeColor;
                }
                StringFormat alignment = GetStringFormat(TextAlign);

                if (AutoSize)
                {
                    SizeF sizef = e.Graphics.MeasureString(Text, font);
                    // The width is truncated and grown by 1 pixel, and the height is truncated.
                    this.MinimumSize = new Size((int)sizef.Width + 1, (int)sizef.Height);
                }

                e.Graphics.DrawString(Text, font, new System.Drawing.SolidBrush(color), new RectangleF(new PointF(), this.Size), alignment);
            }
            else
            {
                StringFormat strFormat = new StringFormat();
                // The ellipsis shows only on a run that is clipped at the right edge.
                if (AutoEllipsis) { strFormat.Trimming = StringTrimming.EllipsisCharacter; }

                int minWidth = 0;
                PointF point = new Point();
                SizeF size = new Size();

                // prevSize starts at the first run's size measured in the base Font.
                SizeF prevSize = MeasureCharacterRanges(list[0].Text, Font, e);

                RectangleF shown;
                foreach (LabelTextItem item in list)
                {
                    // While active, each run adds Underline to the font of the run before it and
                    // takes the link color, whatever the run's own settings are.
                    if (active)
                    {
                        font = new Font(font, font.Style | FontStyle.Underline);
                        color = link.ForeColor;
                    }
                    else
                    {
                        if (item.Bold)
                            font = new Font(Font, Font.Style | FontStyle.Bold);
                        else
                            font = new Font(Font, Font.Style);
                        color = item.Color;
                    }
                    size = MeasureCharacterRanges(item.Text, font, e);
                    // A run that would pass the right edge is drawn clipped to the width that
                    // remains, and painting stops. Later runs are not drawn and MinimumSize is not
                    // updated.
                    if (point.X + size.Width > this.Size.Width)
                    {
                        shown = new RectangleF(point, new SizeF(Size.Width - point.X, Size.Height));
                        e.Graphics.DrawString(item.Text, font, new System.Drawing.SolidBrush(color), shown, strFormat);
                        return;
                    }
                    else
                    {
                        e.Graphics.DrawString(item.Text, font, new System.Drawing.SolidBrush(color), point, strFormat);
                    }
                    // minWidth tracks the furthest right edge reached by any run.
                    if (minWidth < point.X + size.Width)
                        minWidth = (int)(point.X + size.Width);

                    // A taller item moves the next one to x 0 below it, e.g. a 16 pixel item at
                    // y 0 moves it to y 16.
                    if (prevSize.Height < size.Height)
                    {
                        point = new PointF(0, point.Y + size.Height);
                        prevSize = size;
                    }
                    else
                    {
                        point.X += size.Width;
                    }
                }
                if (AutoSize)
                    MinimumSize = new Size(minWidth + 2, (int)(point.Y + size.Height));
            }
        }

        /// <summary>
        /// Measures the bounds of the whole string with trailing spaces counted, so a run ending in
        /// a space keeps the gap before the next run. Null or empty text measures as zero.
        /// </summary>
        private SizeF MeasureCharacterRanges(string txt, Font font, PaintEventArgs e)
        {
            if (txt == null || txt == "") return new Size();
            CharacterRange[] ranges = { new CharacterRange(0, txt.Length) };
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            sf.SetMeasurableCharacterRanges(ranges);
            Region[] meanRegion = e.Graphics.MeasureCharacterRanges(txt,
                font, new RectangleF(Location, new SizeF(1000, 1000)), sf);
            return meanRegion[0].GetBounds(e.Graphics).Size;
        }

        /// <summary>
        /// Same mapping of the nine alignments as the grid's, with ellipsis trimming added when
        /// AutoEllipsis is set.
        /// </summary>
        private StringFormat GetStringFormat(ContentAlignment alignment)
        {
            StringFormat sf = new StringFormat();
            if (AutoEllipsis) { sf.Trimming = StringTrimming.EllipsisCharacter; }
            if (alignment == ContentAlignment.BottomLeft)
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Far;
            }
            else if (alignment == ContentAlignment.MiddleLeft)
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
            }
            else if (alignment == ContentAlignment.TopLeft)
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Near;
            }
            else if (alignment == ContentAlignment.BottomCenter)
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Far;
            }
            else if (alignment == ContentAlignment.MiddleCenter)
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
            }
            else if (alignment == ContentAlignment.TopCenter)
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Near;
            }
            else if (alignment == ContentAlignment.BottomRight)
            {
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Far;
            }
            else if (alignment == ContentAlignment.MiddleRight)
            {
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Center;
            }
            else if (alignment == ContentAlignment.TopRight)
            {
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Near;
            }
            return sf;
        }

        public List<LabelTextItem> List
        {
            // Returns the live list; callers add runs to it directly and they appear on the next
            // paint.
            get { return list; }
        }

        public Link Link
        {
            get { return link; }
            set { link = value; }
        }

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
            this.components = new Container();
        }
    }

    /// <summary>
    /// One text run for ELLabel; the constructors that omit them default Bold to false and Color to
    /// black.
    /// </summary>
    public class LabelTextItem
    {
        public string Text;
        public bool Bold;
        public Color Color;

        public LabelTextItem(string text)
        {
            Text = text;
            Bold = false;
            Color = Color.Black;
        }

        public LabelTextItem(string text, bool bold)
        {
            Text = text;
            Bold = bold;
            Color = Color.Black;
        }

        public LabelTextItem(string text, Color color)
        {
            Text = text;
            Bold = false;
            Color = color;
        }

        public LabelTextItem(string text, bool bold, Color color)
        {
            Text = text;
            Bold = bold;
            Color = color;
        }
    }

    /// <summary>
    /// Hover style for ELLabel: disabled by default, blue, and underlined.
    /// </summary>
    public class Link
    {
        private bool enable;
        private Color foreColor = Color.Blue;
        private bool underline = true;

        public Link()
        { }

        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public bool Underline
        {
            get { return underline; }
            set { underline = value; }
        }
    }
}
