// Stand-in for the outside OdfEditor library: a read-only viewer control for an AODL text
// document. It lays the text of paragraphs and table rows out wrapped to its width and draws it
// with GDI+ (bold, italic and colour only; links blue and underlined), scrolls by pixels, selects
// with the mouse, marks highlighted words, follows link clicks and prints. Positions in the text
// are offsets in one string of all paragraphs, each ended by '\n'.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using AODL.Document.Content;
using AODL.Document.Content.Tables;
using AODL.Document.Content.Text;
using AODL.Document.Styles;
using AODL.Document.TextDocuments;
using OdfEditor.EditorCore.Api;

namespace OdfEditor
{
    public delegate void dXLinkClick(string hRef);

    /// <summary>The editor's scrollbar; Value is the pixel offset of the view.</summary>
    public class EditorScrollBar : VScrollBar
    {
        bool quiet;

        /// <summary>The bar takes no focus: a click on it gives the focus, and so Ctrl+C, to the
        /// editor. Its editor is redrawn from the ValueChanged event too, which Mono raises
        /// without OnValueChanged while the thumb is dragged.</summary>
        public EditorScrollBar()
        {
            SetStyle(ControlStyles.Selectable, false);
            ValueChanged += delegate { if (Parent != null) Parent.Invalidate(); };
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Parent != null)
                Parent.Focus();
            base.OnMouseDown(e);
        }

        /// <summary>Moves the view without raising ValueChanged (to follow another pane).</summary>
        public void SetValue(int value)
        {
            quiet = true;
            Value = Clamp(value);
            quiet = false;
        }

        internal int Clamp(int value)
        {
            return Math.Max(Minimum, Math.Min(value, Maximum - LargeChange + 1));
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (Parent != null)
                Parent.Invalidate();
            if (!quiet)
                base.OnValueChanged(e);
        }
    }

    public class Editor : UserControl
    {
        class Run { public int Pos, Len; public FontStyle Style; public Color Color; public string Href; }
        class Para { public int Pos, Len, X, W, Y, H; public List<Run> Runs = new List<Run>(); }
        class Box { public int Pos, Len; public float X, W; public Run Run; }
        class Line { public Para P; public int Pos, Y; public List<Box> Boxes = new List<Box>(); }
        class TRow { public Row Row; public int Forced; public List<List<object>> Cells = new List<List<object>>(); }

        const int Mg = 6, Pad = 4, Gap = 4; // page margin, cell padding, space after a paragraph
        static readonly Graphics screen = Graphics.FromImage(new Bitmap(1, 1));
        static readonly StringFormat fmt = (StringFormat)StringFormat.GenericTypographic.Clone();

        public readonly EditorScrollBar vScroll1 = new EditorScrollBar();
        public event dXLinkClick XLinkClick;
        /// <summary>Called on Ctrl+C instead of copying, when set.</summary>
        public EventHandler CheckCopy;
        public string PrintFooter { get; set; }
        public Api Api { get; private set; }

        internal TextDocument doc = new TextDocument();
        internal string text = "";
        internal int selA, selB;
        internal bool show = true;
        internal List<string> terms;
        internal readonly Dictionary<string, int> marks = new Dictionary<string, int>();
        bool[] lit = new bool[0]; // highlighted characters
        readonly List<Para> paras = new List<Para>();
        readonly List<Line> lines = new List<Line>();
        readonly List<Rectangle> rules = new List<Rectangle>(); // line under each table row
        List<object> blocks = new List<object>(); // Para, or List<TRow> for a table
        readonly Font baseFont = new Font(FontFamily.GenericSansSerif, 10f);
        readonly Dictionary<FontStyle, Font> fonts = new Dictionary<FontStyle, Font>();
        readonly Dictionary<string, float> widths = new Dictionary<string, float>();
        Graphics mg = screen; // measures; the printer's while printing
        bool printing, dragging;
        int lineH;

        static Editor()
        {
            fmt.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
        }

        public Editor()
        {
            Api = new Api(this);
            PrintFooter = "";
            BackColor = SystemColors.Window;
            DoubleBuffered = true;
            vScroll1.Dock = DockStyle.Right;
            Controls.Add(vScroll1);
        }

        internal void SetDoc(TextDocument d)
        {
            doc = d;
            terms = null;
            selA = selB = 0;
            Build();
            vScroll1.SetValue(0);
        }

        /// <summary>Rebuilds the view from the document, keeping marks, selection and scroll.</summary>
        internal void Build()
        {
            StringBuilder sb = new StringBuilder();
            paras.Clear();
            marks.Clear();
            blocks = Flatten(doc.Content, sb);
            text = sb.ToString();
            selA = Math.Min(selA, text.Length);
            selB = Math.Min(selB, text.Length);
            Mark();
            Relayout();
        }

        List<object> Flatten(ContentCollection content, StringBuilder sb)
        {
            List<object> list = new List<object>();
            foreach (IContent c in content)
            {
                Paragraph p = c as Paragraph;
                Table t = c as Table;
                if (p != null)
                {
                    Para para = new Para();
                    para.Pos = sb.Length;
                    FontStyle fs = p is Header ? FontStyle.Bold : FontStyle.Regular;
                    Color col = ForeColor;
                    Apply(p.Style, ref fs, ref col);
                    AddText(p.TextContent, fs, col, null, para, sb);
                    para.Len = sb.Length - para.Pos;
                    sb.Append('\n');
                    paras.Add(para);
                    list.Add(para);
                }
                else if (t != null)
                {
                    List<TRow> rows = new List<TRow>();
                    foreach (Row r in t.Rows)
                    {
                        TRow tr = new TRow();
                        tr.Row = r;
                        tr.Forced = r.GlobalRowHeight; // used by this view only
                        r.GlobalRowHeight = 0;
                        foreach (Cell cell in r.Cells)
                            tr.Cells.Add(Flatten(cell.Content, sb));
                        rows.Add(tr);
                    }
                    list.Add(rows);
                }
            }
            return list;
        }

        void AddText(ITextCollection content, FontStyle fs, Color col, string href, Para p, StringBuilder sb)
        {
            foreach (IText t in content)
            {
                SimpleText st = t as SimpleText;
                FormatedText f = t as FormatedText;
                XLink a = t as XLink;
                Bookmark b = t as Bookmark;
                if (st != null && st.Text.Length > 0)
                {
                    Run r = new Run();
                    r.Pos = sb.Length;
                    r.Len = st.Text.Length;
                    r.Style = fs;
                    r.Color = col;
                    r.Href = href;
                    p.Runs.Add(r);
                    sb.Append(st.Text);
                }
                else if (f != null)
                {
                    FontStyle fs2 = fs;
                    Color col2 = col;
                    Apply(f.Style, ref fs2, ref col2);
                    AddText(f.TextContent, fs2, col2, href, p, sb);
                }
                else if (a != null)
                    AddText(a.TextContent, fs | FontStyle.Underline, Color.Blue, a.Href, p, sb);
                else if (b != null && b.Name != null)
                    marks[b.Name] = sb.Length;
            }
        }

        static void Apply(IStyle style, ref FontStyle fs, ref Color col)
        {
            if (style == null)
                return;
            string bold = style.TextProperties.Bold, italic = style.TextProperties.Italic;
            int weight;
            if (bold != null)
                fs = bold == "bold" || int.TryParse(bold, out weight) && weight >= 600 ? fs | FontStyle.Bold : fs & ~FontStyle.Bold;
            if (italic != null)
                fs = italic == "italic" || italic == "oblique" ? fs | FontStyle.Italic : fs & ~FontStyle.Italic;
            try
            {
                if (style.TextProperties.FontColor != null)
                    col = ColorTranslator.FromHtml(style.TextProperties.FontColor);
            }
            catch (Exception) { }
        }

        internal void Mark()
        {
            lit = new bool[text.Length];
            if (terms != null)
                foreach (string t in terms)
                    if (!string.IsNullOrEmpty(t))
                        for (int i = text.IndexOf(t, StringComparison.OrdinalIgnoreCase); i >= 0;
                             i = text.IndexOf(t, i + t.Length, StringComparison.OrdinalIgnoreCase))
                            for (int j = i; j < i + t.Length; j++)
                                lit[j] = true;
            Invalidate();
        }

        // ---- layout ----

        Font FontOf(FontStyle fs)
        {
            Font f;
            if (!fonts.TryGetValue(fs, out f))
                fonts[fs] = f = new Font(baseFont, fs);
            return f;
        }

        float Measure(int pos, int len, FontStyle fs)
        {
            if (len <= 0)
                return 0;
            string s = text.Substring(pos, len).Replace("\t", "    ");
            string key = (char)fs + s;
            float w;
            if (!widths.TryGetValue(key, out w))
                widths[key] = w = mg.MeasureString(s, FontOf(fs), PointF.Empty, fmt).Width;
            return w;
        }

        void Relayout()
        {
            int height = LayoutAll(Mg, ClientSize.Width - vScroll1.Width - 2 * Mg) + Mg;
            vScroll1.Maximum = height;
            vScroll1.LargeChange = Math.Max(1, ClientSize.Height);
            vScroll1.SmallChange = lineH;
            vScroll1.SetValue(vScroll1.Value);
            Invalidate();
        }

        int LayoutAll(int x, int w)
        {
            lines.Clear();
            rules.Clear();
            lineH = (int)Math.Ceiling(FontOf(FontStyle.Regular).GetHeight(mg));
            return LayoutBlocks(blocks, x, w, printing ? 0 : Mg);
        }

        int LayoutBlocks(List<object> list, int x, int w, int y)
        {
            foreach (object o in list)
            {
                Para p = o as Para;
                if (p != null)
                {
                    y = LayoutPara(p, x, Math.Max(w, 20), y) + Gap;
                    continue;
                }
                foreach (TRow r in (List<TRow>)o)
                {
                    int cw = w / Math.Max(1, r.Cells.Count), bottom = y;
                    for (int i = 0; i < r.Cells.Count; i++)
                        bottom = Math.Max(bottom, LayoutBlocks(r.Cells[i], x + i * cw + Pad, cw - 2 * Pad, y + Pad) + Pad);
                    r.Row.FrmHeight = bottom - y;
                    y = Math.Max(bottom, printing ? 0 : y + r.Forced);
                    rules.Add(new Rectangle(x, y - 1, w, 0));
                }
            }
            return y;
        }

        int LayoutPara(Para p, int x, int w, int y)
        {
            p.X = x;
            p.W = w;
            p.Y = y;
            Line line = NewLine(p, p.Pos, y);
            float cx = 0;
            foreach (Run r in p.Runs)
                for (int i = r.Pos, end = r.Pos + r.Len; i < end; )
                {
                    if (text[i] == '\n')
                    {
                        line = NewLine(p, ++i, line.Y + lineH);
                        cx = 0;
                        continue;
                    }
                    int j = i, k;
                    while (j < end && text[j] != ' ' && text[j] != '\t' && text[j] != '\n')
                        j++;
                    for (k = j; k < end && (text[k] == ' ' || text[k] == '\t'); k++) { }
                    if (cx > 0 && cx + Measure(i, j - i, r.Style) > w)
                    {
                        line = NewLine(p, i, line.Y + lineH);
                        cx = 0;
                    }
                    Box b = new Box();
                    b.Pos = i;
                    b.Len = k - i;
                    b.X = x + cx;
                    b.W = Measure(i, k - i, r.Style);
                    b.Run = r;
                    line.Boxes.Add(b);
                    cx += b.W;
                    i = k;
                }
            p.H = line.Y + lineH - y;
            return y + p.H;
        }

        Line NewLine(Para p, int pos, int y)
        {
            Line l = new Line();
            l.P = p;
            l.Pos = pos;
            l.Y = y;
            lines.Add(l);
            return l;
        }

        // ---- drawing ----

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Relayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (show)
                Draw(e.Graphics, vScroll1.Value, ClientSize.Height, 0);
        }

        /// <summary>Draws the document from y = top, h high, at dy on g.</summary>
        void Draw(Graphics g, int top, int h, int dy)
        {
            int s = Math.Min(selA, selB), e = Math.Max(selA, selB);
            foreach (Rectangle r in rules)
                if (r.Y >= top && r.Y < top + h)
                    g.DrawLine(Pens.Gainsboro, r.X, r.Y - top + dy, r.Right, r.Y - top + dy);
            foreach (Line l in lines)
            {
                if (l.Y + lineH <= top || l.Y >= top + h)
                    continue;
                float y = l.Y - top + dy;
                foreach (Box b in l.Boxes)
                {
                    for (int i = b.Pos, from = -1; i <= b.Pos + b.Len; i++)
                        if (i < b.Pos + b.Len && lit[i])
                            from = from < 0 ? i : from;
                        else if (from >= 0)
                        {
                            Back(g, b, from, i, y, Color.Yellow);
                            from = -1;
                        }
                    if (!printing)
                        Back(g, b, s, e, y, Global.Options.SelectionColor);
                    using (Brush br = new SolidBrush(b.Run.Color))
                        g.DrawString(text.Substring(b.Pos, b.Len).Replace("\t", "    "), FontOf(b.Run.Style), br, b.X, y, fmt);
                }
            }
        }

        void Back(Graphics g, Box b, int s, int e, float y, Color c)
        {
            s = Math.Max(s, b.Pos);
            e = Math.Min(e, b.Pos + b.Len);
            if (s >= e)
                return;
            float x = b.X + Measure(b.Pos, s - b.Pos, b.Run.Style);
            using (Brush br = new SolidBrush(c))
                g.FillRectangle(br, x, y, b.X + Measure(b.Pos, e - b.Pos, b.Run.Style) - x, lineH);
        }

        // ---- positions, scrolling, selection ----

        /// <summary>The text position at a point of the control; over is the text box under it, if any.</summary>
        int Hit(Point pt, out Box over)
        {
            over = null;
            int y = pt.Y + vScroll1.Value;
            Line best = null;
            foreach (Line l in lines)
                if (pt.X >= l.P.X - Pad && pt.X < l.P.X + l.P.W + Pad && l.Y <= y && (best == null || l.Y >= best.Y))
                    best = l;
            if (best == null)
                return 0;
            foreach (Box b in best.Boxes)
                if (pt.X < b.X + b.W)
                {
                    if (pt.X >= b.X && y < best.Y + lineH)
                        over = b;
                    for (int i = 1; i <= b.Len; i++)
                        if (b.X + (Measure(b.Pos, i - 1, b.Run.Style) + Measure(b.Pos, i, b.Run.Style)) / 2 > pt.X)
                            return b.Pos + i - 1;
                    return b.Pos + b.Len;
                }
            Box last = best.Boxes.Count > 0 ? best.Boxes[best.Boxes.Count - 1] : null;
            return last != null ? last.Pos + last.Len : best.Pos;
        }

        internal void ScrollTo(int y)
        {
            vScroll1.Value = vScroll1.Clamp(y);
        }

        /// <summary>Scrolls the line of pos to the top, or (top false) into view if it is not.</summary>
        internal void ShowPos(int pos, bool top)
        {
            Line line = null;
            foreach (Line l in lines)
                if (l.Pos <= pos)
                    line = l;
            if (line == null)
                return;
            int v = vScroll1.Value, h = ClientSize.Height;
            if (top)
                ScrollTo(line.Y - Pad);
            else if (line.Y < v || line.Y + lineH > v + h)
                ScrollTo(line.Y - h / 3);
            Invalidate();
        }

        internal int FirstVisible()
        {
            for (int i = 0; i < paras.Count; i++)
                if (paras[i].Y + paras[i].H > vScroll1.Value)
                    return i;
            return -1;
        }

        internal void SetPosition(int n)
        {
            if (n >= 0 && n < paras.Count)
                ScrollTo(paras[n].Y);
        }

        internal void SetSel(int a, int b)
        {
            selA = a;
            selB = b;
            Invalidate();
        }

        /// <summary>The selected text with "\r\n" line ends, cut after maxParas paragraphs.</summary>
        internal string SelText(int maxParas)
        {
            int s = Math.Min(selA, selB), e = Math.Max(selA, selB), n = 0;
            foreach (Para p in paras)
                if (p.Pos < e && p.Pos + p.Len >= s && ++n == maxParas)
                    e = Math.Min(e, p.Pos + p.Len);
            return text.Substring(s, e - s).Replace("\n", "\r\n");
        }

        internal int MarkedParagraphs()
        {
            int s = Math.Min(selA, selB), e = Math.Max(selA, selB), n = 0;
            foreach (Para p in paras)
                if (p.Pos < e && p.Pos + p.Len >= s)
                    n++;
            return n;
        }

        internal bool Find(FindQuery q)
        {
            if (string.IsNullOrEmpty(q.Text))
                return false;
            StringComparison cmp = q.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int s = Math.Min(selA, selB), e = Math.Max(selA, selB), i;
            if (q.Forward)
                i = text.IndexOf(q.Text, q.SearchAtStart ? 0 : e, cmp);
            else
            {
                int from = q.SearchAtStart ? text.Length : s;
                i = from == 0 ? -1 : text.LastIndexOf(q.Text, from - 1, cmp);
            }
            if (i < 0)
                return false;
            SetSel(i, i + q.Text.Length);
            ShowPos(i, false);
            return true;
        }

        // ---- mouse and keyboard ----

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                Box over;
                int pos = Hit(e.Location, out over);
                SetSel(pos, pos);
                dragging = true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Box over;
            int pos = Hit(e.Location, out over);
            Cursor c = over != null && over.Run.Href != null ? Cursors.Hand : Cursors.IBeam;
            if (Cursor != c)
                Cursor = c;
            if (dragging && pos != selB)
                SetSel(selA, pos);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Box over;
            Hit(e.Location, out over);
            bool click = dragging && selA == selB;
            dragging = false;
            base.OnMouseUp(e);
            if (click && over != null && over.Run.Href != null && XLinkClick != null)
                XLinkClick(over.Run.Href);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            ScrollTo(vScroll1.Value - e.Delta / 120 * 3 * lineH);
            base.OnMouseWheel(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.Control && e.KeyCode == Keys.C)
            {
                if (CheckCopy != null)
                    CheckCopy(this, EventArgs.Empty);
                else
                    Api.Selection.Copy();
            }
        }

        // ---- printing ----

        /// <summary>Prints, or shows a preview that asks request before it prints.</summary>
        internal void Print(string name, PageSettings ps, PrintRequestHandler request, bool preview)
        {
            PrintDocument pd = PrintDoc(name, ps, request, preview);
            try
            {
                if (!preview)
                    pd.Print();
                else
                    using (PrintPreviewDialog d = new PrintPreviewDialog())
                    {
                        d.Document = pd;
                        d.ShowDialog(FindForm());
                    }
            }
            finally
            {
                EndPrint();
            }
        }

        PrintDocument PrintDoc(string name, PageSettings ps, PrintRequestHandler request, bool preview)
        {
            PrintDocument pd = new PrintDocument();
            pd.DocumentName = name;
            if (ps != null)
            {
                pd.DefaultPageSettings = ps;
                pd.PrinterSettings = ps.PrinterSettings;
            }
            List<int> breaks = new List<int>(); // document y of each page top
            int page = 0;
            pd.BeginPrint += delegate(object s, PrintEventArgs e)
            {
                e.Cancel = preview && request != null && !pd.PrintController.IsPreview && !request(this);
                page = 0;
            };
            pd.PrintPage += delegate(object s, PrintPageEventArgs e)
            {
                Rectangle m = e.MarginBounds;
                mg = e.Graphics;
                if (page == 0)
                {
                    widths.Clear();
                    printing = true;
                    LayoutAll(m.Left, m.Width);
                    breaks.Clear();
                    breaks.Add(0);
                    foreach (Line l in lines)
                        if (l.Y + lineH > breaks[breaks.Count - 1] + m.Height && l.Y > breaks[breaks.Count - 1])
                            breaks.Add(l.Y);
                }
                int top = breaks[page], next = page + 1 < breaks.Count ? breaks[page + 1] : int.MaxValue;
                e.Graphics.SetClip(new Rectangle(m.Left, m.Top, m.Width, Math.Min(m.Height, next - top)));
                Draw(e.Graphics, top, m.Height, m.Top);
                e.Graphics.ResetClip();
                e.Graphics.DrawString(PrintFooter ?? "", FontOf(FontStyle.Regular), Brushes.Gray, m.Left, m.Bottom + lineH / 2);
                e.HasMorePages = ++page < breaks.Count;
            };
            pd.EndPrint += delegate { EndPrint(); };
            return pd;
        }

        void EndPrint()
        {
            mg = screen;
            widths.Clear();
            printing = false;
            Relayout();
        }
    }
}
