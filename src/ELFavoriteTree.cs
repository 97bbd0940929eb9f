/*
 * Owner-drawn tree of favorites. Folders are FavoriteItem records from the List collection, and
 * each folder node's Tag holds its positive int id. When ShowEntry is on, a folder's
 * SearchResultItems appear as child entry nodes, and each entry's Tag is the string "-" plus its
 * id, which ToInt turns into a negative number. RefreshData rebuilds the nodes from List, while
 * AddFolder, RenameFolder, DeleteFolder, label editing and drag and drop change the nodes and the
 * FavoriteItem data together; deletions and entry moves also update the matching links in
 * Global.SpravControl. OnDrawNode paints icons, dotted connector lines, expand glyphs, selection
 * and a per-folder entry count, and it shares the insertBetween flag with the drag handlers to
 * show a drop marker. Mouse wheel messages are turned into Up and Down key presses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Client
{

    public class ELFavoriteTree : TreeView
    {
        /// <summary>
        /// Sends messages to this control's own window handle. WndProc uses it to turn wheel turns
        /// into arrow key presses.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        #region АТРИБУТЫ
        /// <summary>
        /// Список избранного.
        /// </summary>
        private FavoriteItems list = new FavoriteItems();
        /// <summary>
        /// Цвет выделения.
        /// </summary>
        private Color backColorSelection = Color.DodgerBlue;
        /// <summary>
        /// Цвет границы выделения.
        /// </summary>
        private Color foreColorSelection = Color.Black;
        /// <summary>
        /// Цвет линии вставки.
        /// </summary>
        private Color foreColorInsertLine = Color.Red;
        /// <summary>
        /// Цвет выводимого кол-ва.
        /// </summary>
        private Color foreColorEntryCount = Global.ELForeColor;
        /// <summary>
        /// Выводить кол-во.
        /// </summary>
        private bool showEntryCount = true;
        /// <summary>
        /// Выводить вложенные записи.
        /// </summary>
        private bool showEntry;
        #endregion

        # region ФУНКЦИИ (PROPERTIES)

        /// <summary>
        /// Replacing the collection does not rebuild the nodes, so RefreshData has to be called
        /// afterwards. Every other method reads and writes folder data through whichever collection
        /// is set here.
        /// </summary>
        public FavoriteItems List
        {
            set
            {
                list = value;
            }
            get
            {
                return list;
            }
        }
        /// <summary>
        /// The colour setters below do not repaint. OnDrawNode reads the fields on the next redraw.
        /// </summary>
        public Color BackColorSelection
        {
            set
            {
                backColorSelection = value;
            }
            get
            {
                return backColorSelection;
            }
        }
        public Color ForeColorSelection
        {
            set
            {
                foreColorSelection = value;
            }
            get
            {
                return foreColorSelection;
            }
        }
        public Color ForeColorInsertLine
        {
            set
            {
                foreColorInsertLine = value;
            }
            get
            {
                return foreColorInsertLine;
            }
        }
        public Color ForeColorEntryCount
        {
            set
            {
                foreColorEntryCount = value;
            }
            get
            {
                return foreColorEntryCount;
            }
        }
        /// <summary>
        /// This value is read on each draw, so a change shows after the next repaint.
        /// </summary>
        public bool ShowEntryCount
        {
            set
            {
                showEntryCount = value;
            }
            get
            {
                return showEntryCount;
            }
        }
        /// <summary>
        /// This value is read only when AddNode builds a folder node. A change therefore takes
        /// effect after RefreshData, or for folders added later.
        /// </summary>
        public bool ShowEntry
        {
            set
            {
                showEntry = value;
            }
            get
            {
                return showEntry;
            }
        }
        #endregion

        # region КОНСТРУКТОРЫ

        /// <summary>
        /// InitializeComponent must run first, because OnDrawNode takes its expand and collapse
        /// glyphs from imageList1. OwnerDrawAll hands the painting of every node to OnDrawNode.
        /// LabelEdit and AllowDrop turn on the rename and drag paths handled below.
        /// </summary>
        public ELFavoriteTree()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.LabelEdit = true;
            this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.AllowDrop = true;
            this.BackColorSelection = Global.ELSelectionColor;
            // A right-click selects the node under the pointer, or clears the selection over empty
            // space, so that commands act on that node.
            this.MouseDown += ELFavoriteTree_MouseDown;
        }
        #endregion

        #region ФУНКЦИИ (FUNCTIONS)
        /// <summary>
        /// WndProc sends this message with a Keys value as wParam, which moves the selection like
        /// an arrow key.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// OnDragDrop sorts each drop into one of these. Reorder places the dragged node next to
        /// the target, Move places it inside the target folder, and None refuses a folder dropped
        /// on an entry.
        /// </summary>
        private enum DragType { ReorderFolder, ReorderDoc, MoveFolder, MoveDoc, None };
        /// <summary>
        /// Pixel gap between a node's icon and its text. Both OnDrawNode and GetStartX use it.
        /// </summary>
        private int imagePadding = 3;
        /// <summary>
        /// Height in pixels of the band along a folder's bottom edge. A folder dropped in this band
        /// is placed next to the target folder rather than inside it.
        /// </summary>
        private int InsertLimit = 4;

        #region -> нажатие
        void ELFavoriteTree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SelectedNode = GetNodeAt(e.X, e.Y);
            }
        }
        #endregion

        #region -> обновление данных
        /// <summary>
        /// Обновить данные.
        /// </summary>
        public void RefreshData()
        {
            //очистим список
            Nodes.Clear();

            List<FavoriteItem> itemsAll = new List<FavoriteItem>();
            foreach (FavoriteItem item in list.GetItems())
            {
                itemsAll.Add(item);
            }
            // Each pass tries every pending item. The loop ends when nothing is left or when a
            // pass removes nothing, so an item whose parent never reaches the tree cannot loop
            // forever. Example: a child listed before its parent fails in pass one, the parent is
            // placed later in the same pass, and the child is placed in pass two.
            int previousCount = -1;
            while (itemsAll.Count > 0 && itemsAll.Count != previousCount)
            {
                previousCount = itemsAll.Count;
                for (int i = 0; i < itemsAll.Count; i++)
                {
                    FavoriteItem item = itemsAll[i];
                    // AddNode selects every node it places, so the last node placed ends up
                    // selected.
                    TreeNode node = AddNode(item);
                    // An item whose parent exists but is not yet on the tree stays for the next
                    // pass. Items in a parent cycle are left out once a pass places nothing.
                    if (node != null || list.GetItemById(item.ParentId) == null)
                    {
                        itemsAll.Remove(item);
                        // Steps back after the removal so that the item which moved into this
                        // index is not skipped.
                        i--;
                        continue;
                    }
                }
            }
        }
        #endregion

        #region -> добавить папку
        /// <summary>
        /// Добавить папку.
        /// </summary>
        public void AddFolder()
        {
            // Uses the folder name from a per-language table, indexed by Localizable.lang.
            AddFolder(Localizable.frmAddToFavorite.AddFolder[Localizable.lang]);
        }
        /// <summary>
        /// Добавить папку.
        /// </summary>
        public void AddFolder(string name)
        {
            //если имя плохое выходим
            if ((name == null) || (name == ""))
            {
                return;
            }

            //получим параметры
            FavoriteItem item = new FavoriteItem();
            item.IsFolder = true;
            item.Name = name;
            item.Order = 0;
            // With a folder selected, the new folder goes inside it with Order 0, which
            // GetPositionForInsert turns into the end of the list. With an entry selected, the
            // entry's folder becomes the parent and Order 1 places the new folder right after the
            // last child whose Order is 1, or first if no child has Order 1. A selected node with
            // a non-positive Tag and no parent adds nothing.
            if (SelectedNode != null)
            {
                int parentId = ToInt(SelectedNode.Tag);
                if (parentId <= 0)
                {
                    if (SelectedNode.Parent != null)
                    {
                        parentId = ToInt(SelectedNode.Parent.Tag);
                        item.Order = 1;
                    }
                    else
                    {
                        return;
                    }
                }
                // The parent is looked up in the collection, so the id must belong to a
                // FavoriteItem there.
                item.ParentId = list.GetItemById(parentId).Id;
            }
            else
            {
                // With no selection, the folder goes to the top level, appended after the existing
                // top-level nodes.
                item.ParentId = 0;
            }

            //добавим папку в список
            list.AddItem(item);

            //добавим узел на дерево
            AddNode(item);
        }
        #endregion

        #region -> переименовать папку
        /// <summary>
        /// Переименовать папку.
        /// </summary>
        /// <param name="text"></param>
        public void RenameFolder(string text)
        {
            //если имя плохое выходим
            if ((text == null) || (text == ""))
            {
                return;
            }

            //получим параметры
            if (SelectedNode != null && Nodes[0] != SelectedNode)
            {
                // The first top-level node is never renamed. The selected node's Tag is used as a
                // folder id, and both the FavoriteItem name and the node text are changed here
                // directly.
                int id = ToInt(SelectedNode.Tag);
                list.GetItemById(id).Name = text;
                SelectedNode.Text = text;
            }
        }
        #endregion

        #region -> удалить папку
        /// <summary>
        /// Удалить папку.
        /// </summary>
        public void DeleteFolder()
        {
            // The first folder is never deleted, so its entries keep their SpravControl links.
            if (SelectedNode != null && Nodes[0] != SelectedNode)
            {
                // A document entry (Tag "-id") takes only its own SpravControl link, in its parent
                // folder, with it.
                if (!IsSelectedNodeIsFolder())
                {
                    // The entry's own id is the negated Tag, and its folder id is the parent
                    // node's Tag.
                    Global.SpravControl.Items.Remove(Global.SpravControl.GetItem(-ToInt(SelectedNode.Tag), ToInt(SelectedNode.Parent.Tag)));
                    DeleteNode(SelectedNode);
                    return;
                }
                //проверим есть ли связь с контролем
                Client.AS.SearchResult sr = new Client.AS.SearchResult();
                // Removes the SpravControl links for every entry of the folder before the nodes
                // are deleted.
                sr.Items = Global.SpravFavorite.GetItemById(((int)SelectedNode.Tag)).SearchResultItems.ToArray();
                // Each entry's link is looked up by the entry id and the folder id. Entries
                // without a link are skipped.
                foreach (Client.AS.SearchResultItem item in sr.Items)
                {
                    if (Global.SpravControl.GetItem(item.Id, Global.SpravFavorite.GetItemById(((int)SelectedNode.Tag)).Id) != null)
                    {
                        Global.SpravControl.Items.Remove(
                            Global.SpravControl.GetItem(item.Id,
                            Global.SpravFavorite.GetItemById(((int)SelectedNode.Tag)).Id));
                    }
                }

                if (Nodes[0] != SelectedNode)
                {
                    DeleteNode(SelectedNode);
                }
            }
        }
        #endregion

        #region -> выделенный узел папка
        /// <summary>
        /// Выделенный узел является папкой.
        /// </summary>
        /// <returns></returns>
        public bool IsSelectedNodeIsFolder()
        {
            // An entry's Tag converts to a negative number, while folder ids are positive. With
            // nothing selected, this still returns true.
            if (SelectedNode != null)
            {
                if (ToInt(SelectedNode.Tag) < 0) return false;
                return true;
            }
            return true;
        }
        #endregion

        #region -> добавить узел на дерево + востановить
        /// <summary>
        /// Добавить узел на дерево.
        /// </summary>
        /// <param name="item"></param>
        private TreeNode AddNode(FavoriteItem item)
        {
            //создаем новый узел с параметрами item
            TreeNode node = new TreeNode();
            node.Text = item.Name;
            // Folders keep the int id as their Tag. GetNodeById, DeleteNode and OnDrawNode read it
            // back through ToInt.
            node.Tag = item.Id;
            node.ImageIndex = 0;

            //родитель - это корневой узел
            if (item.ParentId == 0)
            {
                // Top-level folders are placed by their Order among the top-level nodes.
                int pos = GetPositionForInsert(Nodes, item.Order);
                Nodes.Insert(pos, node);
            }
            else
            {
                //вытаскиваем родительский узел
                TreeNode parentNode = GetNodeById(Nodes, item.ParentId);
                // Returns null when the parent folder is not on the tree yet. RefreshData uses
                // this to retry the item in a later pass.
                if (parentNode != null)
                {
                    int pos = GetPositionForInsert(parentNode.Nodes, item.Order);
                    parentNode.Nodes.Insert(pos, node);
                    // Expanding the parent keeps the new node visible.
                    parentNode.Expand();
                }
                else return null;
            }

            // Each added node becomes the selection.
            SelectedNode = node;

            if (showEntry)
            {
                foreach (Client.AS.SearchResultItem item2 in item.SearchResultItems)
                {
                    TreeNode child = new TreeNode();
                    child.Text = item2.Name;
                    // The leading minus sign makes ToInt return the negated id, which marks the
                    // node as an entry everywhere else. ImageIndex 1 gives entries their own icon.
                    child.Tag = "-" + item2.Id;
                    child.ImageIndex = 1;
                    node.Nodes.Add(child);
                }
            }
            
            return node;
        }
        #endregion

        #region -> удалить узел
        /// <summary>
        /// Удалить узел с данными.
        /// </summary>
        /// <param name="node"></param>
        private void DeleteNode(TreeNode node)
        {
            //выносим все вложения
            if (node.Nodes.Count > 0)
            {
                // Children are removed first, from the last index down. Each recursive call
                // removes its node from this collection, which would shift the indexes of the
                // later nodes.
                for (int i = node.Nodes.Count - 1; i >= 0; i--)
                {
                    DeleteNode(node.Nodes[i]);
                }
            }

            // Entries need their folder id so that RemoveSearchResultItemById can find them. A
            // folder added at the top level has no parent node.
            int parentId = node.Parent == null ? 0 : ToInt(node.Parent.Tag);
            int id = ToInt(node.Tag);

            //удаляем данный узел
            // The node may sit below a folder, not in the tree's top-level Nodes.
            node.Remove();
            // Positive ids are folders. Entries carry a negative id and are removed from their
            // parent folder's list.
            if (id > 0)
            {
                // The folder's SpravControl links go with it, also those of a subfolder.
                Global.SpravControl.OnParentDelete(list.GetItemById(id));
                list.RemoveItemById(id);
            }
            else
            {
                list.RemoveSearchResultItemById(parentId, id);
            }
        }
        #endregion

        #region -> работать с узлами
        /// <summary>
        /// Получить узел по id.
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private TreeNode GetNodeById(TreeNodeCollection rootNode, int id)
        {
            // Searches depth first in tree order, and the first node whose Tag converts to id
            // wins. Returns null when no node in the collection or its descendants matches.
            foreach (TreeNode node in rootNode)
            {
                if (ToInt(node.Tag) == id)
                {
                    return node;
                }
                else
                {
                    if (node.Nodes.Count > 0)
                    {
                        TreeNode node1 = GetNodeById(node.Nodes, id);
                        if ((node1 != null) && (ToInt(node1.Tag) == id))
                        {
                            return node1;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Сделать выделенным текущий узел.
        /// </summary>
        /// <param name="selectedNode"></param>
        public void SetSelectedNode(TreeNode selectedNode)
        {
            if (selectedNode != null)
            {
                // Only nodes below the first top-level node are searched. The match is made on the
                // argument's Tag rather than on the node object, and without a match the selection
                // becomes null.
                SelectedNode = GetNodeById(Nodes[0].Nodes, (int)selectedNode.Tag);
            }
            else
            {
                // A null argument selects the first top-level node.
                SelectedNode = Nodes[0];
            }
        }
        /// <summary>
        /// Попытка получить int из объект, при ошибке = 0.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private int ToInt(object o)
        {
            // Convert.ToInt32 accepts the int ids of folders and the numeric strings of entries,
            // and it returns 0 for null. A value it cannot convert also gives 0 through the catch.
            int i = 0;
            try
            {
                i = Convert.ToInt32(o);
            }
            catch (Exception)
            {
                return 0;
            }
            return i;
        }
        /// <summary>
        /// Определить позицию для размещения.
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private int GetPositionForInsert(TreeNodeCollection rootNode, int order)
        {
            // Order 0 means the node is appended at the end.
            if (order == 0)
            {
                return rootNode.Count;
            }

            // Any other order gives the slot after the last child whose stored Order is between 1
            // and order. Children with no item or with Order 0 are ignored. Example: children with
            // Orders 1, 2 and 4 and an order of 3 give position 2, between Orders 2 and 4. With no
            // qualifying child, the result is 0, the front.
            int pos = 0;

            for (int i = 0; i < rootNode.Count; i++)
            {
                TreeNode child = rootNode[i];
                FavoriteItem item = list.GetItemById(ToInt(child.Tag));
                int childOrder = 0;
                if (item != null)
                {
                    childOrder = item.Order;
                }

                if ((childOrder > 0) && (childOrder <= order))
                {
                    pos = i + 1;
                }
            }

            return pos;
        }
        /// <summary>
        /// Перенумеруем заказы для элементов.
        /// </summary>
        /// <param name="rootNode"></param>
        private void RenumberOrders(TreeNodeCollection rootNode)
        {
            // Each child that maps to an item gets its 1-based index as its Order, so Orders
            // follow the current node order. Indexes of nodes without an item are skipped, which
            // can leave gaps.
            for (int i = 0; i < rootNode.Count; i++)
            {
                TreeNode child = rootNode[i];
                FavoriteItem item = list.GetItemById(ToInt(child.Tag));
                if (item != null)
                {
                    item.Order = i + 1;
                }
            }
        }
        /// <summary>
        /// Получить позицию отрисовки.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="img"></param>
        /// <returns></returns>
        private int GetStartX(TreeNode node, Image img)
        {
            // Returns the x of the vertical connector for node. Without images, it lies halfway
            // between the parent's left edge and the node's left edge. With an image, it is the
            // centre of the parent's icon, which OnDrawNode places img.Width plus imagePadding to
            // the left of the parent's text. Example: a parent at x 40 with a 16-pixel icon and
            // padding 3 gives 40 - (8 + 3) = 29. A top-level node at x 40 gives (40 - 16 - 3) / 2
            // = 10.
            if (img == null)
            {
                if (node.Parent != null)
                {
                    Rectangle parent = node.Parent.Bounds;
                    return parent.X + (node.Bounds.X - node.Parent.Bounds.X) / 2;
                }
                else
                {
                    return node.Bounds.X / 2 + 1;
                }
            }
            else
            {
                if (node.Parent != null)
                {
                    Rectangle parent = node.Parent.Bounds;
                    return parent.X - (img.Width / 2 + imagePadding);
                }
                else
                {
                    return (node.Bounds.X - img.Width - imagePadding) / 2;
                }
            }
        }
        #endregion

        #region -> пририсовать
        /// <summary>
        /// Прорисовать узел.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // While the label is being edited, the default drawing is used.
            if (e.Node.IsEditing)
            {
                base.OnDrawNode(e);
                return;
            }

            // Nodes with empty bounds are not on screen, and nothing is drawn for an empty tree.
            if (e.Node.Bounds.Width == 0 || e.Node.Bounds.Height == 0 || Nodes.Count == 0) return;

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            //растянем на все дерево
            Rectangle rect = new Rectangle(0, e.Bounds.Y, e.Bounds.Right, e.Bounds.Height);
            // The row is filled from x 0, so the lines and glyphs in the indent are erased across
            // the whole row.
            e.Graphics.FillRectangle(new SolidBrush(BackColor), rect);

            Image img = null;
            if (ImageList != null)
            {
                if (ImageList.Images.Count > e.Node.ImageIndex && e.Node.ImageIndex >= 0)
                {
                    img = ImageList.Images[e.Node.ImageIndex];
                }
                else
                {
                    // An ImageIndex outside the list draws a blank bitmap of ImageSize, so
                    // connector positions stay the same as for nodes with icons.
                    img = new Bitmap(ImageList.ImageSize.Width, ImageList.ImageSize.Height);
                }
                Point location = e.Node.Bounds.Location;
                // The icon sits directly to the left of the text bounds, separated by
                // imagePadding.
                location.Offset(-(img.Width + imagePadding), 0);
                e.Graphics.DrawImage(img, location);
            }

            //отступ для узла, если узел не корневой
            float startX = GetStartX(e.Node, img);
            // startY is the vertical middle of the row, where the horizontal connector runs.
            float startY = e.Node.Bounds.Y + e.Node.Bounds.Height / 2 + 1;
            Pen pen = new Pen(Brushes.Black);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // param makes the horizontal connector stop at the icon's left edge instead of running
            // to the text.
            int param = 0;
            if (img != null)
            {
                param = img.Width + imagePadding;
            }
            //рисуем горизонтальную линию к узлу, если картинка большая сделаем отступ
            e.Graphics.DrawLine(pen, startX, startY, e.Node.Bounds.X - param, startY);

            //вертикальные и диагональные линии
            if (e.Node != Nodes[0] || e.Node.NextNode != null)
            {
                // This draws the vertical segment for this row. It is skipped for a first
                // top-level node with no siblings. The last node of a branch draws from the top to
                // the middle, the first top-level node with siblings draws from the middle down,
                // and any other node draws the full row height.
                if (e.Node.NextNode == null)
                { //если последний узел в ветви
                    e.Graphics.DrawLine(pen, startX, e.Node.Bounds.Y, startX, startY);
                }
                else if (e.Node.PrevNode == null && e.Node.Parent == null)
                {  //если первый узел только
                    e.Graphics.DrawLine(pen, startX, startY, startX, e.Node.Bounds.Bottom);
                }
                else
                {  //если просто узел
                    e.Graphics.DrawLine(pen, startX, e.Node.Bounds.Y, startX, e.Node.Bounds.Bottom);
                }
            }

            //линии родителей, у которых есть следующий узел
            for (TreeNode node = e.Node.Parent; node != null; node = node.Parent)
            {
                // Each ancestor with a following sibling needs its vertical line continued through
                // this row, at that ancestor's own connector x.
                if (node.NextNode != null)
                {
                    startX = GetStartX(node, img);
                    e.Graphics.DrawLine(pen, startX, e.Node.Bounds.Y, startX, e.Node.Bounds.Bottom);
                }
            }

            //свернутость дочерней ветви
            if (e.Node.Nodes.Count > 0)
            {
                // The plus or minus glyph from imageList1 is centred on the node's connector x at
                // the middle of the row. Index 1 is used when the node is expanded, and index 0
                // when it is collapsed.
                startX = GetStartX(e.Node, img);
                if (e.Node.IsExpanded)  //если ветвь развернутая
                {
                    img = imageList1.Images[1];
                }
                else     //если ветвь свернутая
                {
                    img = imageList1.Images[0];
                }

                e.Graphics.DrawImage(img, new PointF(startX - img.Width / 2, startY - img.Width / 2));
            }

            #region -> работаем со стилями отрисовки
            if (SelectedNode == e.Node)
            {
                Rectangle rectSelect = new Rectangle(e.Node.Bounds.Location, new Size(e.Node.Bounds.Width - 1, e.Bounds.Height - 1));
                // During a drag, OnDragOver selects the hovered node and sets insertBetween. The
                // selection is then shown as a dotted line along the node's bottom edge, marking a
                // drop next to the node rather than into it.
                if (!insertBetween)
                {
                    e.Graphics.FillRectangle(new SolidBrush(backColorSelection), e.Node.Bounds);
                    pen = new Pen(new SolidBrush(foreColorSelection));
                    e.Graphics.DrawRectangle(pen, rectSelect);
                }
                else
                {
                    pen = new Pen(new SolidBrush(foreColorInsertLine), 2);
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    e.Graphics.DrawLine(pen, new Point(e.Node.Bounds.X, e.Node.Bounds.Bottom),
                        new Point(e.Node.Bounds.Right, e.Node.Bounds.Bottom));
                }
            }
            #endregion

            Font font = null;
            if (e.Node.NodeFont != null)
            {
                font = e.Node.NodeFont;
            }
            else
            {
                font = Font;
            }

            string text = e.Node.Text;
            int key = ToInt(e.Node.Tag);
            float widthName = 0;
            FavoriteItem item = list.GetItemById(ToInt(e.Node.Tag));
            if (key > 0 && item != null)
            {
                // The measured range covers the name plus the following space and bracket, so
                // widthName is the x offset where the count digits start. MeasureTrailingSpaces
                // keeps the space inside the measured width.
                CharacterRange[] ranges = { new CharacterRange(0, text.Length + 2) };
                StringFormat format = new StringFormat();
                format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
                format.SetMeasurableCharacterRanges(ranges);
                Region[] regions = e.Graphics.MeasureCharacterRanges(text + " (" + item.SearchResultItems.Count,
                    font, e.Bounds, format);
                widthName = regions[0].GetBounds(e.Graphics).Width;
            }
            // The full "name (count)" string is drawn in ForeColor first. The count is then drawn
            // again on top, in its own colour, starting at widthName.
            if (showEntryCount && key > 0 && item != null) text = text + " (" + item.SearchResultItems.Count + ")";

            #region -> продолжаем отрисовку
            // Hot is the state of the node under the pointer. Its text uses a vertical gradient
            // from ForeColor to the same colour at alpha 100.
            if (e.State == TreeNodeStates.Hot)
            {
                //hot режим - чел над ним наводит
                Color grayMyColor = Color.FromArgb(100, ForeColor);
                System.Drawing.Drawing2D.LinearGradientBrush gBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                e.Bounds,
                ForeColor,
                grayMyColor,
                90);

                e.Graphics.DrawString(text, font, gBrush, e.Node.Bounds.Location);
            }
            else
            {
                //normal режим - нормальное состояние
                e.Graphics.DrawString(text, font,
                    new SolidBrush(ForeColor), e.Node.Bounds.Location);
            }

            if (showEntryCount && key > 0 && item != null)
            {
                // Overdraws the digits so that only the count takes foreColorEntryCount. Entries,
                // and folders without an item, never show a count.
                e.Graphics.DrawString(item.SearchResultItems.Count.ToString(), font, new SolidBrush(foreColorEntryCount),
                    e.Node.Bounds.Location.X + widthName, e.Node.Bounds.Location.Y);
            }
            #endregion
        }
        #endregion

        #region -> обработка событий
        /// <summary>
        /// перед началом редактирования
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            // The first top-level node can never be renamed.
            if (Nodes[0] == e.Node)
            {
                e.CancelEdit = true;
            }
            base.OnBeforeLabelEdit(e);
        }
        /// <summary>
        /// после конца редактирования
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            // A null label, which comes from a cancelled edit, or an empty label is rejected. The
            // old text and data stay unchanged.
            if ((e.Label == null) || (e.Label == ""))
            {
                e.CancelEdit = true;
            }
            else
            {
                //получим параметры
                int key = ToInt(e.Node.Tag);
                // Folders rename their FavoriteItem. Entries rename the SearchResultItem found by
                // the parent folder id and the entry's negative id.
                if (key > 0)
                {
                    list.GetItemById(key).Name = e.Label;
                }
                else
                {
                    int parentId = ToInt(e.Node.Parent.Tag);
                    list.GetSearchResultItemById(parentId, key).Name = e.Label;
                }
            }
            base.OnAfterLabelEdit(e);
        }
        #endregion

        #region -> методы перетаскивания
        /// <summary>
        /// Вставка между узлами.
        /// </summary>
        private Boolean insertBetween = false;
        /// <summary>
        /// Старт перетаскивания.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // Only left-button drags start. The TreeNode itself is the drag data, which OnDragOver
            // and OnDragDrop read back.
            if (e.Button == MouseButtons.Left && e.Item is TreeNode)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
            base.OnItemDrag(e);
        }
        /// <summary>
        /// Вход в заданную область.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragEnter(DragEventArgs e)
        {
            // Whatever effect the source allows is accepted. OnDragDrop still acts only on Move.
            e.Effect = e.AllowedEffect;
            base.OnDragEnter(e);
        }
        /// <summary>
        /// Движение.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragOver(DragEventArgs e)
        {
            Boolean redraw = false;

            Point point = PointToClient(new Point(e.X, e.Y));
            TreeNode nodeAtDrop = GetNodeAt(point);
            TreeNode nodeAtDrag = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // Empty space below the last node counts as the dragged node itself, where nothing
            // moves.
            if (nodeAtDrop == null) nodeAtDrop = nodeAtDrag;
            // Selecting the hovered node lets OnDrawNode paint it as the drop target.
            SelectedNode = nodeAtDrop;

            //всегда > 0 (всегда есть родитель)
            Boolean isFolder1 = ToInt(nodeAtDrop.Tag) >= 0;
            // A Tag of 0 or more counts as a folder, and a negative one as an entry.
            Boolean isFolder2 = ToInt(nodeAtDrag.Tag) >= 0;

            // Uses the same rules as OnDragDrop. Folder on folder shows the insertion line only
            // within InsertLimit pixels of the target's bottom edge. Entry on entry always shows
            // it. Entry on folder and folder on entry show the normal selection.
            if ((isFolder1 == true) && (isFolder2 == true))
            {
                // Example: for a target row whose bottom is at y 120, the line shows while the
                // pointer is at y 116 to 119.
                if (nodeAtDrop.Bounds.Bottom - point.Y <= InsertLimit)
                {
                    /*нижняя еще линия*/
                    if (insertBetween == false) redraw = true; insertBetween = true;
                }
                else
                {
                    /*остальная часть узла*/
                    if (insertBetween == true) redraw = true;
                    insertBetween = false;
                }
            }
            else
                if ((isFolder1 == false) && (isFolder2 == false))
                {
                    if (insertBetween == false) redraw = true;
                    insertBetween = true;
                }
                else
                    if ((isFolder1 == true) && (isFolder2 == false))
                    {
                        if (insertBetween == true) redraw = true;
                        insertBetween = false;
                    }
                    else
                        if (isFolder1 == false)
                        {
                            if (isFolder2 == true)
                            {
                                if (insertBetween == true) redraw = true;
                                insertBetween = false;
                            }
                        }

            // Only a change of the flag causes a repaint, and only of the target's bounds.
            if (redraw == true) this.Invalidate(nodeAtDrop.Bounds);
            base.OnDragOver(e);
        }
        /// <summary>
        /// Получение обратной связи.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = true;
            base.OnGiveFeedback(e);
        }
        /// <summary>
        /// Отпускание.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragDrop(DragEventArgs e)
        {
            Point point = PointToClient(new Point(e.X, e.Y));
            TreeNode nodeAtDrop = GetNodeAt(point);
            TreeNode nodeAtDrag = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // Empty space below the last node counts as the dragged node itself, where nothing
            // moves.
            if (nodeAtDrop == null) nodeAtDrop = nodeAtDrag;

            //всегда > 0 (всегда есть родитель)
            Boolean isFolder1 = ToInt(nodeAtDrop.Tag) >= 0;
            Boolean isFolder2 = ToInt(nodeAtDrag.Tag) >= 0;

            DragType dragType = DragType.MoveFolder;

            // Uses the same rules as OnDragOver. A folder on a folder's bottom band is reordered,
            // and elsewhere on a folder it moves inside. An entry on an entry is reordered, and an
            // entry on a folder moves into that folder. A folder on an entry is refused.
            if ((isFolder1 == true) && (isFolder2 == true))
            {
                if (nodeAtDrop.Bounds.Bottom - point.Y <= InsertLimit)
                {
                    /*нижняя еще линия*/
                    dragType = DragType.ReorderFolder;
                }
                else
                {
                    /*остальная часть узла*/
                    dragType = DragType.MoveFolder;
                }
            }
            else
                if ((isFolder1 == false) && (isFolder2 == false))
                {
                    dragType = DragType.ReorderDoc;
                }
                else
                    if ((isFolder1 == true) && (isFolder2 == false))
                    {
                        dragType = DragType.MoveDoc;
                    }
                    else
                        if (isFolder1 == false)
                        {
                            if (isFolder2 == true)
                            {
                                dragType = DragType.None;
                            }
                        }

            // A refused drop restores the dragged node as the selection and clears the insertion
            // marker.
            if (dragType == DragType.None)
            {
                insertBetween = false;
                this.SelectedNode = nodeAtDrag;
                base.OnDragDrop(e);
                return;
            }

            int nodeId = ToInt(nodeAtDrag.Tag);

            // Dropping a node on itself or on one of its own descendants changes nothing, so a
            // folder cannot be moved under itself. Such a drop still ends with the selection and
            // repaint at the bottom.
            if ((!nodeAtDrag.Equals(nodeAtDrop)) && (!ContainsNode(nodeAtDrag, nodeAtDrop)))
            {
                if (e.Effect == DragDropEffects.Move)
                {
                    // The dragged folder is taken out, the target's siblings are renumbered, and
                    // the dragged item takes the target's Order. Into an expanded target with
                    // children, it becomes the first child; otherwise GetPositionForInsert puts it
                    // right after the target. Example: siblings A, B, C have Orders 1, 2, 3, and a
                    // folder is dropped on B's band. The folder gets Order 2, position 2 follows
                    // B, and renumbering gives A 1, B 2, dragged 3, C 4.
                    if (dragType == DragType.ReorderFolder)
                    {  //папка МЕЖДУ
                        nodeAtDrag.Remove();
                        TreeNodeCollection parentNodes;
                        if (nodeAtDrop.Parent == null)
                        {
                            parentNodes = Nodes;
                        }
                        else
                        {
                            parentNodes = nodeAtDrop.Parent.Nodes;
                        }
                        RenumberOrders(parentNodes);

                        FavoriteItem item = list.GetItemById(ToInt(nodeAtDrag.Tag));
                        FavoriteItem itemAtDrop = list.GetItemById(ToInt(nodeAtDrop.Tag));

                        item.Order = itemAtDrop.Order;

                        if ((nodeAtDrop.Nodes.Count > 0) && (nodeAtDrop.IsExpanded == true))
                        {
                            // ParentId changes along with the node, so that RefreshData rebuilds
                            // it in the same place.
                            item.ParentId = itemAtDrop.Id;
                            nodeAtDrop.Nodes.Insert(0, nodeAtDrag);
                            RenumberOrders(nodeAtDrop.Nodes);
                        }
                        else
                        {
                            item.ParentId = itemAtDrop.ParentId;
                            int pos = GetPositionForInsert(parentNodes, itemAtDrop.Order);
                            parentNodes.Insert(pos, nodeAtDrag);
                            RenumberOrders(parentNodes);
                        }
                    }
                    else
                        if (dragType == DragType.ReorderDoc)
                        {   //док МЕЖДУ
                            // Folder ids come from the parents' Tags, with 0 when a node has no
                            // parent. The entry node is placed directly after the target among the
                            // target's siblings.
                            int newParentId = 0;
                            int oldParentId = 0;
                            TreeNodeCollection parentNodes;
                            if (nodeAtDrop.Parent == null)
                            {
                                parentNodes = Nodes;
                            }
                            else
                            {
                                parentNodes = nodeAtDrop.Parent.Nodes;
                                newParentId = ToInt(nodeAtDrop.Parent.Tag);
                            }
                            if (nodeAtDrag.Parent != null)
                            {
                                oldParentId = ToInt(nodeAtDrag.Parent.Tag);
                            }
                            nodeAtDrag.Remove();
                            for (int i = 0; i < parentNodes.Count; i++)
                            {
                                if (parentNodes[i] == nodeAtDrop)
                                {
                                    parentNodes.Insert(i + 1, nodeAtDrag);
                                    break;
                                }
                            }

                            // Both entries are looked up by their folder id and by the negative
                            // entry id from their Tags, which the node move does not change.
                            Client.AS.SearchResultItem itemFrom = list.GetSearchResultItemById(oldParentId, ToInt(nodeAtDrag.Tag));
                            Client.AS.SearchResultItem itemTo = list.GetSearchResultItemById(newParentId, ToInt(nodeAtDrop.Tag));

                            FavoriteItem ff = list.GetItemById(oldParentId);
                            FavoriteItem tf = list.GetItemById(newParentId);

                            // Only the moved document's own SpravControl link follows it, before the
                            // lists are edited.
                            OnControlItem control = Global.SpravControl.GetItem(itemFrom.Id, ff.Id);
                            if (control != null) control.ChangeParentFolder(tf);

                            // itemFrom is removed before IndexOf runs, so for a move within one
                            // folder pos + 1 lands directly after the target. Example: with
                            // entries P, Q, R and P dropped on R, removing P gives Q, R. R is then
                            // at index 1, and P is inserted at 2.
                            ff.SearchResultItems.Remove(itemFrom);
                            int pos = tf.SearchResultItems.IndexOf(itemTo);
                            tf.SearchResultItems.Insert(pos + 1, itemFrom);
                        }
                        else
                        {

                            // The source folder id is read before Remove clears the node's parent.
                            // The dragged node becomes the last child of the target folder.
                            int folderFrom = nodeAtDrag.Parent == null ? 0 : ToInt(nodeAtDrag.Parent.Tag);
                            nodeAtDrag.Remove();
                            nodeAtDrop.Nodes.Add(nodeAtDrag);

                            if (dragType == DragType.MoveFolder)
                            {
                                // The moved folder's ParentId follows the node. Its Order of 0 is
                                // replaced by RenumberOrders below.
                                FavoriteItem item = list.GetItemById(nodeId);
                                item.ParentId = ToInt(nodeAtDrop.Tag);
                                item.Order = 0;
                            }
                            if (dragType == DragType.MoveDoc)
                            {


                                FavoriteItem ff = list.GetItemById(folderFrom);

                                // tf keeps the source folder, because the SpravControl link is
                                // looked up with the entry's old folder id. ff is then reused for
                                // the target folder.
                                FavoriteItem tf = ff;
                                Client.AS.SearchResultItem item = list.GetSearchResultItemById(folderFrom, nodeId);
                                ff.SearchResultItems.Remove(item);

                                folderFrom = ToInt(nodeAtDrop.Tag);
                                ff = list.GetItemById(folderFrom);

                                ff.SearchResultItems.Add(item);

                                // Only the moved document's own SpravControl link follows it.
                                OnControlItem control = Global.SpravControl.GetItem(item.Id, tf.Id);
                                if (control != null) control.ChangeParentFolder(ff);
                            }

                            nodeAtDrop.Expand();
                            // Renumbering gives each child of the target that has an item an Order
                            // matching its new position.
                            RenumberOrders(nodeAtDrop.Nodes);
                        }
                }
            }

            // Every accepted drop ends with the dragged node selected, the insertion marker off
            // and the whole control repainted, since several branches may have changed.
            this.SelectedNode = nodeAtDrag;
            insertBetween = false;
            base.OnDragDrop(e);
            this.Invalidate();
        }
        /// <summary>
        /// Проверка на принадлежность.
        /// </summary>
        /// <param name="node1"></param>
        /// <param name="node2"></param>
        /// <returns></returns>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            // Walks up node2's ancestors and returns true when node1 is one of them. A node does
            // not count as its own ancestor here.
            if (node2.Parent == null) return false;
            if (node2.Parent.Equals(node1)) return true;

            return ContainsNode(node1, node2.Parent);
        }
        #endregion

        #region -> перехват функций класса (доработки)
        /// <summary>
        /// Прокрутка.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            const int WM_MOUSEWHEEL = 0x020A;
            int msgWheelDir;
            switch (m.Msg)
            {
                case WM_MOUSEWHEEL:
                    //отменяем редактирование имени
                    if ((SelectedNode != null) && (SelectedNode.IsEditing == true))
                    {
                        // EndEdit(true) cancels the rename before the selection moves.
                        SelectedNode.EndEdit(true);
                    }
                    //обработка прокрутки колесиком
                    msgWheelDir = (short)((m.WParam.ToInt64() >> 16) & 0xFFFF) < 0 ? -1 : 1;
                    // The signed wheel delta sits in the high word of WParam. A positive delta
                    // sends Up, and a zero or negative one sends Down. Each wheel message moves
                    // the selection by one node whatever the delta's size, and base.WndProc never
                    // sees the message, so the default scrolling does not happen.
                    if (msgWheelDir > 0)
                    {
                        SendMessage(this.Handle, WM_KEYDOWN, new IntPtr((int)Keys.Up), IntPtr.Zero);
                    }
                    else
                    {
                        SendMessage(this.Handle, WM_KEYDOWN, new IntPtr((int)Keys.Down), IntPtr.Zero);
                    }
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion

        #region -> компоненты
        /// <summary>
        /// Holds the expand and collapse glyphs, with plus at index 0 and minus at index 1, as
        /// OnDrawNode expects.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELFavoriteTree));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "plus.png");
            this.imageList1.Images.SetKeyName(1, "minus.png");
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Disposing components also disposes imageList1, which was created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
