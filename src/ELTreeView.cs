/*
 * Shows the visible items of a RazdelItems source as a tree of checkable sections and reports
 * which section ids the user has checked. RefreshData builds the nodes and stores each item id in
 * the node's Tag, which ToInt reads back for every lookup. Clicking a node's label toggles its
 * check mark, and AfterCheck passes that state up to the parent and down to the children. Nodes
 * whose id is not in the licence's thematics list are grayed and cannot be toggled by clicking.
 * GetResult collects the checked ids, while Restore and ClearAll reset the check marks from
 * outside.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Client;

namespace Client
{
    public class ELTreeView : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// Left-button double-click message that WndProc intercepts.
        /// </summary>
        private const int WM_LBUTTONDBLCLK = 0x0203;
        /// <summary>
        /// Set while AfterCheck clears a checked parent, so the AfterCheck raised for that parent
        /// skips the downward cascade that would uncheck all its children.
        /// </summary>
        private bool uncheckParent;
        private ImageList imageList1;
        private RazdelItems list = null;
        private string sectionName;

        public List<int> request
        {
             get;
             set;
        }
        public List<string> requestString
        {
            get;
            set;
        }

        /// <summary>
        /// While false, BeforeSelect cancels every selection attempt; each node click sets it back
        /// to false.
        /// </summary>
        public Boolean toSelect
        {
            get;
            set;
        }

        List<String> results = new List<String>();

        private Color SelectionBackColor = Color.BlanchedAlmond;

        
        /// <summary>
        /// The source and image list are kept by reference, and the tree stays empty until
        /// RefreshData is called.
        /// </summary>
        public ELTreeView(RazdelItems src, ImageList imglist)
        {
            SetStyle(ControlStyles.StandardDoubleClick, false);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);

            list = src;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Font = Global.ELTextFont;
            this.HideSelection = true;
            this.ImageIndex = 0;
            this.ImageList = imglist;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "subjectsTreeView";
            this.SelectedImageIndex = 0;
            this.Size = new System.Drawing.Size(842, 460);
            this.TabIndex = 1;
            this.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.BeforeSelect += new TreeViewCancelEventHandler(ELTreeView_BeforeSelect);
            this.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCollapse);
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);
            toSelect = false;
        }

        /// <summary>
        /// Paints the selected node's background: the highlight color when asked, otherwise the
        /// checked or unchecked colors that OnCheckNode uses; does nothing without a selected node.
        /// </summary>
        public void ManageSelection(Boolean toSelectNode)
        {
            if (this.SelectedNode != null)
            { 
                if (toSelectNode)
                    this.SelectedNode.BackColor = SelectionBackColor;
                else
                    this.SelectedNode.BackColor = SelectedNode.Checked ? Global.ELSelectionColor : Color.White;
            }
        }

        private void ELTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (!toSelect)
                e.Cancel = true;
        }
        public void SetImageList(ImageList imglist)
        {
            imageList1 = imglist;
        }

        /// <summary>
        /// Rebuilds every node in passes, because a child can only be attached once its parent node
        /// exists. Example: with child 7 listed before its root parent 3, the first pass keeps 7
        /// and attaches 3, and the second pass attaches 7 under 3.
        /// </summary>
        public void RefreshData()
        {
            Nodes.Clear();
            List<RazdelItem> sections = new List<RazdelItem>();
            foreach (RazdelItem item in list.Items)
            {
                if (!item.Hide)
                    sections.Add(item);
            }

            int previousCount = -1;
            // Ends when all items are placed or a pass removes nothing, so items that can never
            // attach cannot loop forever.
            while (sections.Count > 0 && sections.Count != previousCount)
            {
                previousCount = sections.Count;
                for (int i = 0; i < sections.Count; i++)
                {
                    RazdelItem item = sections[i];
                    TreeNode res = AddNode(item);
                    // An item whose parent id is unknown is dropped. One whose parent exists but
                    // is not yet in the tree stays for the next pass. Items with a hidden parent or
                    // in a parent cycle are left out once a pass attaches nothing.
                    if (res != null || list.GetItemById(item.ParentId) == null)
                    {
                        // Nodes outside the licensed thematics are grayed with image 2 as they are
                        // built.
                        if (res != null && !isAllowedThematics(item.Id))
                        {
                            res.ForeColor = Color.Gray;
                            res.ImageIndex = 2;
                        }
                        // Removing shifts the later items left, so the index steps back to visit
                        // the one that moved into this slot.
                        sections.Remove(item);
                        i--;
                    }     
                }
            }
        }

        /// <summary>
        /// Inserts a new node by order, either at the root when ParentId is 0 or under the parent
        /// node found by id, which it then expands. Returns null and leaves the tree unchanged when
        /// that parent node is not in the tree yet.
        /// </summary>
        TreeNode AddNode(RazdelItem item)
        {
            TreeNode node = new TreeNode();
            // The localized text in ToRemoveFromNodeText is stripped from every displayed name.
            node.Text = item.Name.Replace(Localizable.frmExtendedSearch.ToRemoveFromNodeText[Localizable.lang], "");
            node.Tag = item.Id;
            node.ImageIndex = 0;
            if (item.ParentId == 0)
            {
                int position = GetPositionForInsert(Nodes, item.Order);
                Nodes.Insert(position, node);
            }
            else
            {
                TreeNode parent = GetNodeById(Nodes, item.ParentId);
                if (parent != null)
                {
                    int position = GetPositionForInsert(parent.Nodes, item.Order);
                    parent.Nodes.Insert(position, node);
                    parent.Expand();
                }
                else
                    return null;
            }
            return node;
        }

        /// <summary>
        /// Depth-first search of the collection and all its descendants; returns the first node
        /// whose Tag converts to the id, or null.
        /// </summary>
        TreeNode GetNodeById(TreeNodeCollection rootNode, Int32 id)
        {
            foreach (TreeNode node in rootNode)
            {
                if (ToInt(node.Tag) == id)
                    return node;
                if (node.Nodes.Count > 0)
                {
                    TreeNode n = GetNodeById(node.Nodes, id);
                    if (n != null && ToInt(n.Tag) == id)
                        return n;
                }
            }
            return null;
        }
        /// <summary>
        /// Any conversion failure yields 0 instead of throwing.
        /// </summary>
        int ToInt(object o)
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

        /// <summary>
        /// Order 0 appends the node at the end. Any other order places it after the last sibling
        /// whose order is positive and no greater. Example: sibling orders 1, 3, 0, 5 and order 4
        /// give position 2, right after the 3.
        /// </summary>
        int GetPositionForInsert(TreeNodeCollection rootNode, Int32 order)
        {
            if (order == 0)
                return rootNode.Count;
            int res = 0;
            for (int i = 0; i < rootNode.Count; i++)
            {
                TreeNode n = rootNode[i];
                RazdelItem item = list.GetItemById(ToInt(n.Tag));
                int itemOrder = 0;
                if (item != null)
                    itemOrder = item.Order;
                if (itemOrder > 0 && itemOrder <= order)
                {
                    res = i + 1;
                }
            }
            return res;
        }

       

        /// <summary>
        /// Setting Checked on another node raises AfterCheck again, so the changes made here
        /// cascade recursively through the tree. Nodes outside the licensed thematics are ignored.
        /// </summary>
        void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (isAllowedThematics(ToInt(e.Node.Tag)))
            {
                if (e.Node.Parent != null && e.Node.Parent.Checked && !e.Node.Checked)
                {
                    uncheckParent = true;
                    e.Node.Parent.Checked = false;
                    uncheckParent = false;
                }
                if (!uncheckParent)
                {
                    // If this node completes its siblings' check marks, the unchecked parent
                    // becomes checked. Otherwise the node's own state, checked or unchecked, is
                    // copied to all its children.
                    if (allChildrenChecked(e.Node) && e.Node.Parent != null)
                    {
                        e.Node.Parent.Checked = true;
                    }
                    else
                    {
                        CheckAllSubnodes(e.Node);
                    }
                }
                OnCheckNode(e.Node);
            }
        }

        void treeView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
        }

        void treeView_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// A double click reaches this handler too, through WndProc, so it behaves like a single
        /// click.
        /// </summary>
        void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            toSelect = false;
            Point p = e.Location;
            // Only a click whose X lies within the node's label bounds toggles it, so clicks to
            // its left, such as on the expand glyph, do not.
            if (p.X >= e.Node.Bounds.Left
                && e.Location.X <= e.Node.Bounds.Right
                && isAllowedThematics(ToInt(e.Node.Tag)))
            {
                e.Node.Checked = !e.Node.Checked;
                OnCheckNode(e.Node);
            }
            else if (!isAllowedThematics(ToInt(e.Node.Tag)))
            {
                e.Node.Checked = false;
                e.Node.ForeColor = Color.Gray;
                e.Node.ImageIndex = 2;
                e.Node.SelectedImageIndex = 2;
            }
            SelectedNode = null;
        }

        void CheckAllSubnodes(TreeNode treeNode)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = treeNode.Checked;
                OnCheckNode(node);
            }
        }

        /// <summary>
        /// True only when the node has an unchecked parent and every sibling, the node included, is
        /// checked.
        /// </summary>
        Boolean allChildrenChecked(TreeNode node)
        {
            Boolean allChecked = false;
            if (node.Parent != null && !node.Parent.Checked)
            {
                allChecked = true;
                foreach (TreeNode n in node.Parent.Nodes)
                {
                    if (!n.Checked)
                    {
                        allChecked = false;
                        break;
                    }
                }
            }
            return allChecked;
        }

        Boolean isAllChildrenUnchecked(TreeNode node)
        {
            Boolean allUnchecked = false;
            if (node.Parent != null && node.Parent.Checked)
            {
                allUnchecked = true;
                foreach (TreeNode n in node.Parent.Nodes)
                {
                    if (n.Checked)
                    {
                        allUnchecked = false;
                        break;
                    }
                }
            }
            return allUnchecked;
        }
        /// <summary>
        /// Image 1 marks checked nodes and image 0 unchecked ones. It also clears uncheckParent
        /// once the nested AfterCheck for a parent has finished.
        /// </summary>
        void OnCheckNode(TreeNode node)
        {
            node.BackColor = node.Checked ? Global.ELSelectionColor : Color.White;
            node.ImageIndex = node.Checked ? 1 : 0;
            node.SelectedImageIndex = node.Checked ? 1 : 0;
            uncheckParent = false;
        }
        private Boolean isName(RazdelItem section)
        {
            return section.Name == sectionName;
        }

        /// <summary>
        /// Pre-order walk that appends every checked node, parents before their children.
        /// </summary>
        void GetCheckedNodes(TreeNodeCollection rootNode, List<TreeNode> res)
        {
            foreach (TreeNode node in rootNode)
            {
                if (node.Checked)
                    res.Add(node);
                if (node.Nodes.Count > 0)
                {
                    GetCheckedNodes(node.Nodes, res);
                    
                }
            }
        }

        /// <summary>
        /// Ids of the checked nodes in tree order; a parent and its checked children are all
        /// listed.
        /// </summary>
        public List<int> GetResult()
        {
            List<int> res = new List<int>();
            List<TreeNode> nodes = new List<TreeNode>();
            GetCheckedNodes(Nodes, nodes);
            foreach (TreeNode node in nodes)
            {
                res.Add(ToInt(node.Tag));
            }
            return res;
        }

        /// <summary>
        /// Climbs the ancestors and stops at the first one that is already expanded.
        /// </summary>
        void ExpandAllParents(TreeNode node)
        {
            for (TreeNode tn = node; tn.Parent != null && !tn.Parent.IsExpanded; tn = tn.Parent)
            {
                tn.Parent.Expand();
            }
        }

        public void ClearAll()
        {
            UnCheckNodes(Nodes);
        }

        /// <summary>
        /// Each uncheck raises AfterCheck, which also resets the node's colors and image.
        /// </summary>
        void UnCheckNodes(TreeNodeCollection rootNode)
        {
            foreach (TreeNode node in rootNode)
            {
                node.Checked = false;
                if (node.Nodes.Count > 0)
                {
                    UnCheckNodes(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Clears every check, then checks each id found in the tree and reveals it by expanding
        /// its ancestors; unknown ids are skipped. Each check runs through AfterCheck, so it can
        /// cascade to children or the parent.
        /// </summary>
        public void Restore(List<int> ids)
        {
            UnCheckNodes(Nodes);
            foreach (int id in ids)
            {
                TreeNode node = GetNodeById(Nodes, id);
                if (node != null)
                {
                    node.Checked = true;
                    ExpandAllParents(node);
                }
            }
        }

        /// <summary>
        /// The double-click message never reaches the base control. Instead it becomes one
        /// NodeMouseClick at the cursor position, so a double click toggles a node once instead of
        /// running the default double-click handling. Clicks off any node are dropped.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if(m.Msg == WM_LBUTTONDBLCLK)
            {
                Point p = this.PointToClient(System.Windows.Forms.Cursor.Position); 
                TreeNode clickedNode = this.GetNodeAt(p.X, p.Y);
                if (clickedNode != null)
                    OnNodeMouseClick(new TreeNodeMouseClickEventArgs(clickedNode, MouseButtons.Left, 1, p.X, p.Y));
            }
            else
                base.WndProc(ref m);
        }
        /// <summary>
        /// An empty licence list allows every id; otherwise the id must appear in it.
        /// </summary>
        Boolean isAllowedThematics(int id)
        {
            if (Global.UserLicence.Thematics.Length == 0)
                return true;
            foreach (int tid in Global.UserLicence.Thematics)
                if (id == tid)
                    return true;
            return false;
        }
    }
}
