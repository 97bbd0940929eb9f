/*
 * Shows the links of one document as a tree with up to three root groups, built from the
 * document's LinkTo and LinkFrom arrays. RefreshLinks sorts those items into the LinkType buckets
 * of reverseLinks, directLinks and otherParts. It then builds root nodes tagged -1, 0 and -2, with
 * child nodes tagged by link type number. OnDrawNode paints every node itself and looks the
 * buckets up by those tags to show entry counts, so the counts it draws are those left by the last
 * RefreshLinks. WndProc turns the mouse wheel into Up and Down key presses, so the wheel moves the
 * selection instead of scrolling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client.AS;
using System.Reflection;

namespace Client
{
    public class ELLinkTree : TreeView
    {
        #region основное

        /// <summary>
        /// Fill color of the selected node's row in OnDrawNode; the constructor replaces this
        /// default with Global.ELSelectionColor.
        /// </summary>
        private Color backColorSelection = Color.DodgerBlue;

        public Color BackColorSelection
        {
            get { return backColorSelection; }
            set { backColorSelection = value; }
        }
        private Color foreColorSelection = Color.Black;

        public Color ForeColorSelection
        {
            get
            {
                return foreColorSelection;
            }
            set
            {
                foreColorSelection = value;
            }
        }

        /// <summary>
        /// Color of the count that OnDrawNode draws a second time over the number in parentheses on
        /// link type nodes.
        /// </summary>
        private Color foreColorEntryCount = Color.DodgerBlue;

        public Color ForeColorEntryCount
        {
            get
            {
                return foreColorEntryCount;
            }
            set
            {
                foreColorEntryCount = value;
            }
        }

        /// <summary>
        /// When false, link type children show no count, but the other-parts root still shows its
        /// count.
        /// </summary>
        private bool showEntryCount = true;

        public bool ShowEntryCount
        {
            get { return showEntryCount; }
            set { showEntryCount = value; }
        }

        private bool showEntry = false;

        public bool ShowEntry
        {
            get { return showEntry; }
            set { showEntry = value; }
        }

        /// <summary>
        /// Used by WndProc to send key messages to the tree's own window handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Windows message ids: 256 is WM_KEYDOWN (0x0100) and 522 is WM_MOUSEWHEEL (0x020A).
        /// </summary>
        private const int WM_KEYDOWN = 256;
        private const int WM_MOUSEWHEEL = 522;

        #endregion основное

        /// <summary>
        /// The document whose LinkTo and LinkFrom arrays RefreshLinks reads; the constructor
        /// replaces this default instance with its argument.
        /// </summary>
        private Client.AS.DocItem doc = new Client.AS.DocItem();

        /// <summary>
        /// Each Links holds one bucket per link type. RefreshLinks clears and refills their
        /// DocLinkItems, and OnDrawNode finds a bucket through the child node's tag.
        /// </summary>
        public Links reverseLinks = new Links(LinkDirection.Reverse);
        public Links directLinks = new Links(LinkDirection.Direct);
        public Links otherParts = new Links(LinkDirection.None);

        /// <summary>
        /// Node remembered by BeforeCollapse and put back as the selection by AfterExpand.
        /// </summary>
        private TreeNode selected;

        #region конструкторы

        /// <summary>
        /// OwnerDrawAll hands all painting, including expand glyphs, to OnDrawNode, and HotTracking
        /// produces the Hot state it checks. No nodes are built here; RefreshLinks has to be called
        /// to fill the tree.
        /// </summary>
        public ELLinkTree(Client.AS.DocItem doc)
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.LabelEdit = false;
            this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.AllowDrop = false;
            this.BackColorSelection = Global.ELSelectionColor;
            this.ForeColor = Global.ELForeColor;
            this.HotTracking = true;

            this.doc = doc;

            this.BeforeCollapse += new TreeViewCancelEventHandler(ELLinkTree_BeforeCollapse);
            this.AfterExpand += new TreeViewEventHandler(ELLinkTree_AfterExpand);
        }

        /// <summary>
        /// Restores the node saved at the last collapse; if nothing was ever collapsed, the
        /// selection is left unchanged.
        /// </summary>
        void ELLinkTree_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (selected != null)
            {
                this.SelectedNode = selected;
            }
        }

        /// <summary>
        /// Collapsing a node above the selection moves the selection onto that node, so the old
        /// selection is kept here for AfterExpand to restore.
        /// </summary>
        void ELLinkTree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            selected = this.SelectedNode;
        }

        #endregion конструкторы

        #region функции дерева

        /// <summary>
        /// Rebuilds the tree from scratch. Roots come in a fixed order: the LinkTo group first when
        /// present, then the LinkFrom group, then other parts. So Nodes[0] is whichever link group
        /// exists first.
        /// </summary>
        public void RefreshLinks()
        {
            this.Nodes.Clear();
            // Items[0] is the single type 1 bucket that LinkDirection.None creates.
            otherParts.Items[0].DocLinkItems.Clear();
            foreach (LinkType lt in reverseLinks.Items) lt.DocLinkItems.Clear();
            foreach (LinkType lt in directLinks.Items) lt.DocLinkItems.Clear();
            int numPartsTo = 0;
            int numPartsFrom = 0;

            if (doc.LinkTo.Length > 0)
            {
                foreach (DocLinkItem dli in doc.LinkTo)
                {
                    // Type 1 items go only to the other-parts bucket. No reverse or direct type
                    // has Number 1, so they never appear under a link type node.
                    if (dli.LinkType == 1) otherParts.Items[0].DocLinkItems.Add(dli);
                }

                numPartsTo = otherParts.Items[0].DocLinkItems.Count;
                // The LinkTo root is created only if some item is not type 1. For example, 3 items
                // that are all type 1 give no root.
                if (otherParts.Items[0].DocLinkItems.Count < doc.LinkTo.Length)
                {
                    foreach (LinkType lt in reverseLinks.Items)
                    {
                        foreach (DocLinkItem dli in doc.LinkTo)
                        {
                            if (dli.LinkType == lt.Number) lt.DocLinkItems.Add(dli);
                        }
                    }

                    this.Nodes.Add(Localizable.Links.LinksFrom[Localizable.lang]);
                    // OnDrawNode checks a parent's tag of -1 to choose reverseLinks over
                    // directLinks.
                    this.Nodes[0].Tag = -1; // нод с обратными ссылками

                    foreach (LinkType lt in reverseLinks.Items)
                    {
                        // Only types with at least one item get a child, in Items order from 2 to
                        // 8.
                        if (lt.DocLinkItems.Count > 0) AddNode(0, lt);
                    }

                    this.Nodes[0].Expand();
                }
            }
            if (doc.LinkFrom.Length > 0)
            {
                // Drops the type 1 items collected from LinkTo; from here on the bucket holds the
                // LinkFrom ones.
                otherParts.Items[0].DocLinkItems.Clear();
                foreach (DocLinkItem dli in doc.LinkFrom)
                {
                    if (dli.LinkType == 1) otherParts.Items[0].DocLinkItems.Add(dli);
                }

                numPartsFrom = otherParts.Items[0].DocLinkItems.Count;
                if (otherParts.Items[0].DocLinkItems.Count < doc.LinkFrom.Length)
                {
                    foreach (LinkType lt in directLinks.Items)
                    {
                        foreach (DocLinkItem dli in doc.LinkFrom)
                        {
                            if (dli.LinkType == lt.Number) lt.DocLinkItems.Add(dli);
                        }
                    }

                    this.Nodes.Add(Localizable.Links.LinksTo[Localizable.lang]);
                    // Indexed from the end because the LinkTo root may or may not come before it.
                    this.Nodes[this.Nodes.Count - 1].Tag = 0; // нод с прямыми ссылками

                    foreach (LinkType lt in directLinks.Items)
                    {
                        if (lt.DocLinkItems.Count > 0) AddNode(this.Nodes.Count - 1, lt);
                    }
                    this.Nodes[this.Nodes.Count - 1].Expand();
                }
            }
            // Other parts survive only when both directions hold the same number of type 1 items.
            // With 2 and 2, the two LinkFrom items stay. With 2 in LinkTo and an empty LinkFrom,
            // the counts are 2 and 0, so the bucket is cleared.
            if (numPartsFrom != numPartsTo)
            {
                otherParts.Items[0].DocLinkItems.Clear();
            }
            
            if (otherParts.Items[0].DocLinkItems.Count > 0)
            {
                this.Nodes.Add(Localizable.Links.OtherParts[Localizable.lang]);
                this.Nodes[this.Nodes.Count - 1].Tag = -2; // нод c Прочими частями
                this.Nodes[this.Nodes.Count - 1].Expand();
            }
            if (this.Nodes.Count > 0)
            {
                // A tag above -2 means Nodes[0] is a link group. If a node is selected, the
                // selection goes to that group's first child; otherwise it goes to the first root.
                if (SelectedNode != null && (int)this.Nodes[0].Tag > -2)
                {
                    SelectedNode = this.Nodes[0].Nodes[0];
                }
                else
                {
                    SelectedNode = this.Nodes[0];
                }
            }
        }

        /// <summary>
        /// The child's Tag is the type number, which OnDrawNode later passes to GetItemById to find
        /// the bucket whose count it shows.
        /// </summary>
        private TreeNode AddNode(int ind, LinkType item)
        {
            TreeNode node = new TreeNode();
            node.Text = item.Name;
            node.Tag = item.Number;
            this.Nodes[ind].Nodes.Add(node);

            return node;
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first match or null. Type numbers 2 to 8
        /// occur under both link roots, so an id such as 5 finds the child under the first root. Id
        /// 0 matches the LinkFrom root and any node whose tag ToInt cannot convert.
        /// </summary>
        private TreeNode GetNodeById(TreeNodeCollection rootNode, int id)
        {
            foreach (TreeNode node in rootNode)
            {
                if (ToInt(node.Tag) == id)
                    return node;

                if (node.Nodes.Count > 0)
                {
                    TreeNode toReturn = GetNodeById(node.Nodes, id);
                    if (toReturn != null && ToInt(toReturn.Tag) == id) return toReturn;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Возвращает целочисленное представление объекта.
        /// В случае ошибки конвертации возвращает 0
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private int ToInt(object o)
        {
            try
            {
                return Convert.ToInt32(o);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #endregion функции дерева

        /// <summary>
        /// Gap in pixels between a node's image and its text; OnDrawNode and GetStartX subtract it
        /// when placing images and glyphs.
        /// </summary>
        private int imagePadding;

        /// <summary>
        /// Returns the x center of a node's expand glyph. Without an image, a child sits midway
        /// between its parent's X and its own: 19 and 38 give 19 + 19/2 = 28. A root gets X/2 + 1,
        /// so 38 gives 20. With a 16-pixel image, no padding and a root X of 40, it is (40 - 16 -
        /// 0) / 2 = 12.
        /// </summary>
        private int GetStartX(TreeNode node, Image img)
        {
            if (img == null)
            {
                if (node.Parent != null)
                {
                    return node.Parent.Bounds.X + (node.Bounds.X - node.Parent.Bounds.X) / 2;
                }
                else
                {
                    return node.Bounds.X / 2 + 1;
                }

            }
            if (node.Parent != null)
            {
                return node.Parent.Bounds.X - (img.Width / 2 + imagePadding);
            }
            else
            {
                return (node.Bounds.X - img.Width - this.imagePadding) / 2;
            }
        }

        /// <summary>
        /// Переопределение фунции рисования вершин дерева модальной формы.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            Assembly currentAssembly =
                Assembly.GetExecutingAssembly();
            string nameSpace =
                currentAssembly.EntryPoint.ReflectedType.Namespace;

            // A node whose label is being edited is drawn by the default routine.
            if (e.Node.IsEditing)
            {
                base.OnDrawNode(e);
                return;
            }

            // Nodes with empty bounds are not painted at all.
            if (e.Node.Bounds.Width == 0 || e.Node.Bounds.Height == 0)
            {
                return;
            }

            if (this.Nodes.Count == 0)
            {
                return;
            }

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Clears the whole row from the left edge so earlier paint of glyphs and images left
            // of the node is wiped.
            Rectangle rect = new Rectangle(0, e.Bounds.Y, e.Bounds.Right, e.Bounds.Height);
            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), rect);

            // Определение изображения вершины и его рисование
            Image img = null;
            // An ImageIndex out of range gets a blank bitmap of ImageList size, so the text offset
            // stays the same for every node.
            if (this.ImageList != null)
            {
                if (this.ImageList.Images.Count > e.Node.ImageIndex && e.Node.ImageIndex >= 0)
                {
                    img = this.ImageList.Images[e.Node.ImageIndex];
                }
                else
                {
                    img = new Bitmap(this.ImageList.ImageSize.Width, this.ImageList.ImageSize.Height);
                }

                Point imgCoord = e.Node.Bounds.Location;
                imgCoord.Offset(- (img.Width + imagePadding), 0);
                e.Graphics.DrawImage(img, imgCoord);
            }

            // задание переменных для рисования
            Point point = new Point(e.Node.Bounds.Location.X - 10,
                e.Node.Bounds.Location.Y + 5);
            float startX = GetStartX(e.Node, img);
            // Vertical middle of the node plus 1: Y 40 and height 18 give 50.
            float centerY = e.Node.Bounds.Y + e.Node.Bounds.Height / 2 + 1;

            // Images[1] marks an expanded node and Images[0] a collapsed one. The glyph is
            // centered on (startX, centerY) using half the image width on both axes.
            if (e.Node.Nodes.Count > 0)
            {
                startX = GetStartX(e.Node, img);
                if (e.Node.IsExpanded)
                {
                    img = this.ImageList.Images[1];
                }
                else
                {
                    img = this.ImageList.Images[0];
                }
                e.Graphics.DrawImage(img, new PointF(startX - img.Width / 2, centerY - img.Width / 2));
            }

            // The highlight starts at point, 10 pixels left of and 5 below the node's corner,
            // matching where the text is drawn.
            if (this.SelectedNode == e.Node)
            {
                Rectangle selectedRect = new Rectangle(point,
                new Size(e.Node.Bounds.Width - 1, e.Bounds.Height - 1));
                e.Graphics.FillRectangle(new SolidBrush(backColorSelection), selectedRect);
            }
                
            Font font;
            string text;
            int tag;

            if (e.Node.Parent == null) // корневой элемент
            {
                font = Global.ELBoldTextFontSmall;
            }
            else
            {
                font = Global.ELTextFontSmall;
            }

            text = e.Node.Text;
            tag = ToInt(e.Node.Tag);

            float textWidth = 0;
            // Starts as an empty LinkType, so roots other than -2 keep a non-null lt. Their tag is
            // never above 0, so no count is drawn for them.
            LinkType lt = new LinkType();
            if (e.Node.Parent != null) // дочервий элемент
            {
                // A parent tag of -1 selects the LinkTo buckets; any other parent tag selects the
                // LinkFrom ones.
                if (ToInt(e.Node.Parent.Tag) == -1)
                {
                    lt = reverseLinks.GetItemById(ToInt(e.Node.Tag));
                }
                else
                {
                    lt = directLinks.GetItemById(ToInt(e.Node.Tag));
                }

                // The measured range covers text.Length + 2 characters of text + " (" + count, so
                // textWidth ends just after the opening parenthesis. "Repeals" (7 chars) measures
                // the 9 chars "Repeals (".
                if (tag > 0 && lt != null)
                {
                    CharacterRange[] r1 = { new CharacterRange(0, text.Length + 2) };
                    StringFormat sf1 = new StringFormat();
                    sf1.FormatFlags = System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
                    sf1.SetMeasurableCharacterRanges(r1);
                    Region[] reg1 = e.Graphics.MeasureCharacterRanges(
                                    text + " (" + lt.DocLinkItems.Count,
                                    font,
                                    e.Bounds,
                                    sf1);

                    RectangleF boundRect = reg1[0].GetBounds(e.Graphics);
                    textWidth = boundRect.Width;
                }

                // The count in parentheses is drawn in ForeColor first. The same number is then
                // drawn again at textWidth in ForeColorEntryCount, right over it.
                if (showEntryCount && tag > 0 && lt != null)
                {
                    text += " (" + lt.DocLinkItems.Count + ")";
                }
            }
            else if (ToInt(e.Node.Tag) == -2) // Другие части
            {
                // The count is always appended here. The colored overlay at the end needs a tag
                // above 0, so this root shows its count only in ForeColor.
                lt = otherParts.Items[0];
                CharacterRange[] r2 = { new CharacterRange(0, text.Length + 2) };
                StringFormat sf2 = new StringFormat();
                sf2.FormatFlags = System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
                sf2.SetMeasurableCharacterRanges(r2);
                Region[] reg2 = e.Graphics.MeasureCharacterRanges(
                                text + " (" + lt.DocLinkItems.Count,
                                font,
                                e.Bounds,
                                sf2);

                RectangleF boundRect = reg2[0].GetBounds(e.Graphics);
                textWidth = boundRect.Width;

                text += " (" + lt.DocLinkItems.Count + ")";
            }

            // Applies only when Hot is the sole state flag. The gradient runs at 90 degrees from
            // ForeColor down to the same color at alpha 100.
            if (e.State == TreeNodeStates.Hot)
            {
                Color colorHot = Color.FromArgb(100, this.ForeColor);
                System.Drawing.Drawing2D.LinearGradientBrush hotBrush =
                    new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, this.ForeColor, colorHot, 90);
                e.Graphics.DrawString(text, font, hotBrush, point);
            }
            else
            {
                e.Graphics.DrawString(text, font, new SolidBrush(this.ForeColor), point);
            }
            
            if (showEntryCount && tag > 0 && lt != null)
            {
                e.Graphics.DrawString(lt.DocLinkItems.Count.ToString(), font,
                    new SolidBrush(foreColorEntryCount),
                    point.X + textWidth, point.Y);
            }
        }

        /// <summary>
        /// определяет наличие node1 среди родителей любого уровня node2
        /// </summary>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            // Only ancestors count: node2 itself does not match, and the recursion ends with false
            // once it reaches a root.
            if (node2.Parent == null)
            {
                return false;
            }
            if (node2.Parent.Equals(node1))
            {
                return true;
            }
            return ContainsNode(node1, node2.Parent);
        }

        protected override void WndProc(ref Message m)
        {
            // Wheel messages never reach the base class, so each one moves the selection one node.
            // A delta of 120 has a positive high word and sends Up; -120 is 0xFF88, read as a
            // short it is -120 and sends Down. Any label edit is ended first.
            if (m.Msg == WM_MOUSEWHEEL)
            {
                if (this.SelectedNode != null && this.SelectedNode.IsEditing)
                {
                    this.SelectedNode.EndEdit(true);
                }

                // The direction is taken from the sign of the wheel delta in WParam's high word.
                int num = (short)((m.WParam.ToInt64() >> 16) & 0xFFFF) < 0 ? -1 : 1;
                if (num > 0)
                {
                    // A forward turn sends Up and a backward one Down.
                    SendMessage(this.Handle, WM_KEYDOWN, (IntPtr)Keys.Up, IntPtr.Zero);
                }
                else
                {
                    SendMessage(this.Handle, WM_KEYDOWN, (IntPtr)Keys.Down, IntPtr.Zero);
                }
            }
            else
            {
                base.WndProc (ref m);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LinkTree
            // 
            this.LineColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
