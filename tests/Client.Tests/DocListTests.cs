/*
 * Drives the document lists and the favorites dialogs of a logged-in main window through their own
 * event handlers. Protected On* methods and WndProc are invoked by reflection, rows are picked by
 * the document id each row's Tag holds, and modal dialogs are operated from a timer while their
 * ShowDialog loop runs. Setup helpers write saved lists, or add folders and watches to
 * Global.SpravFavorite and Global.SpravControl, before the test acts. Assertions then check the
 * grid rows shown, the message texts the window recorded, and the global lists afterwards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Client.Tests
{
    // The document lists (frmDocList) as the main window opens and wires them, after login.
    [Collection("Global state")]
    public class DocListTests
    {
        /// <summary>
        /// Single throws unless exactly one MDI child of that type is open, so a test fails if an
        /// action opened a second window or none.
        /// </summary>
        static T Child<T>(MainWindow window) where T : Form { return window.Main.MdiChildren.OfType<T>().Single(); }
        static ELGrid Grid(frmDocList list) { return FormHelpers.Find<ELGrid>(list); }
        /// <summary>
        /// Each row's Tag holds its document id as an int; the ids come back in display order,
        /// which the recent-list tests rely on.
        /// </summary>
        static int[] Shown(frmDocList list) { return Grid(list).Rows.Cast<DataGridViewRow>().Select(r => (int)r.Tag).ToArray(); }
        static DataGridViewRow Row(frmDocList list, int id) { return Grid(list).Rows.Cast<DataGridViewRow>().Single(r => (int)r.Tag == id); }

        /// <summary>
        /// Setting the current cell in column 1 selects the row. The assert checks that the whole
        /// row, and only that row, is selected, as the keyboard and menu handlers act on the
        /// selected rows.
        /// </summary>
        static DataGridViewRow Select(frmDocList list, int id)
        {
            DataGridViewRow row = Row(list, id);
            Grid(list).CurrentCell = row.Cells[1];
            Assert.Equal(new[] { row }, Grid(list).SelectedRows.Cast<DataGridViewRow>());
            return row;
        }

        // The context menu, as the menu key (WM_CONTEXTMENU) opens it on the control.
        static ToolStripItem[] ContextMenu(Control control)
        {
            // 0x7B is WM_CONTEXTMENU. The wParam is the control's handle and an lParam of -1 marks
            // a menu opened from the keyboard, not at a mouse position.
            Message key = Message.Create(control.Handle, 0x7B, control.Handle, (IntPtr)(-1));
            // WndProc is protected, so it is invoked by reflection to let the control handle the
            // message as if it came from Windows.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { key });
            // The items are read after the message is handled, so any that the menu adds while
            // opening are included.
            return control.ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray();
        }

        static void Raise(Control control, string handler, EventArgs e)
        {
            // The handler is looked up on the control's runtime type among non-public instance
            // methods, which includes protected On* methods it inherits.
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // A search sent from the search form (frmExtSearch's CbShowDocList is the main window's).
        static frmDocList ShowSearch(MainWindow window)
        {
            // Three terms joined by ИЛИ, with up to 50 results; the first test expects documents
            // 2, 3, 5, 8 and 9 from it.
            AS.SearchQuery query = new AS.SearchQuery { Txt = "надзорн ИЛИ Комиссар ИЛИ процентов", Visible = 1, MaxResultNumber = 50 };
            window.Main.ShowSearchDocListForm(Global.nc.FindDocuments(query), query, false);
            // Other document lists may already be open, such as the recent list, so the search
            // list is picked by its DocListType.
            return window.Main.MdiChildren.OfType<frmDocList>().Single(l => l.DocListType == frmDocList.DocListTypes.Search);
        }

        static string EditorText(frmDocView view, string name)
        {
            // Each viewer tab holds two editors, editor1 and editor2. Selecting all and reading
            // Selection.Text returns the whole text, since Text is not capped by
            // Global.Options.MaxCopy as Copy is.
            OdfEditor.EditorCore.Api.Api api = ((OdfEditor.Editor)view.Controls.Find(name, true)[0]).Api;
            api.Selection.SelectAll();
            return api.Selection.Text();
        }

        [Fact]
        public void ClickOnASearchResultOpensItInTheViewer()
        {
            using (MainWindow window = new MainWindow())
            {
                frmDocList list = ShowSearch(window);
                Assert.Equal(new[] { 2, 3, 5, 8, 9 }, Shown(list).OrderBy(i => i));

                // the pointer over the row of document 8 shows the hand; a click opens it
                DataGridViewRow row = Select(list, 8);
                // Cell coordinates (20, 10) inside column 1; the same event data serves for the
                // move and the click.
                MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, 20, 10, 0);
                Raise(Grid(list), "OnCellMouseMove", new DataGridViewCellMouseEventArgs(1, row.Index, 20, 10, at));
                Raise(Grid(list), "OnCellMouseClick", new DataGridViewCellMouseEventArgs(1, row.Index, 20, 10, at));

                frmDocView view = Child<frmDocView>(window);
                TabPage tab = FormHelpers.Find<TabControl>(view).SelectedTab;
                // The tab's Tag holds the id of the document it shows.
                Assert.Equal(8, (int)tab.Tag);
                Assert.Equal("Общий регламент по защите данных (часть 2: статьи 51-99)", tab.Text);
                Assert.Contains("Article 51. Supervisory authority", EditorText(view, "editor1"));
                Assert.Contains("Статья 51. Надзорный орган", EditorText(view, "editor2"));
                // No message box may appear while the document opens.
                Assert.Empty(window.Messages);
            }
        }

        // viewed in an earlier session: document 2 two days ago, document 5 yesterday
        static void ViewedBefore()
        {
            AS.OnLogin info;
            // A separate session logs in only to read the two documents and builds the recent list
            // from them.
            NetCore nc = StandInServer.Connect(out info);
            RecentItems recent = new RecentItems();
            foreach (int id in new[] { 2, 5 })
                recent.Items.Add(new RecentItem(Tools.DocEntryToSearchResultItem(nc.GetDocument(id, false))) { Date = DateTime.Now.AddDays(id == 2 ? -2 : -1) });
            recent.Save(Global.SpravRecentPath);
            // The session is logged out once the list file is written.
            nc.Logout();
        }

        static frmDocList ShowRecent(MainWindow window)
        {
            // A click on the recent-documents label of the start panel opens the recent list.
            Raise(window.Main.frmStart.Controls.Find("ELLLastOpenedDocs", true)[0], "OnClick", EventArgs.Empty);
            return Child<frmDocList>(window);
        }

        [Fact]
        public void RecentListShowsADocumentJustOpenedFirst()
        {
            using (MainWindow window = new MainWindow(ViewedBefore))
            {
                frmDocList recent = ShowRecent(window);
                // Document 5, viewed yesterday, comes before document 2, viewed two days ago.
                Assert.Equal(new[] { 5, 2 }, Shown(recent));

                // document 9 opened from a search list with Enter
                frmDocList search = ShowSearch(window);
                Select(search, 9);
                Raise(Grid(search), "OnKeyDown", new KeyEventArgs(Keys.Return));

                // The document just opened comes first, ahead of the older entries.
                Assert.Equal(new[] { 9, 5, 2 }, Shown(recent));
                Assert.Empty(window.Messages);
            }
        }

        [Fact]
        public void DeleteKeyTakesADocumentOffTheRecentListAfterAskingAndNoRowElsewhere()
        {
            using (MainWindow window = new MainWindow(ViewedBefore))
            {
                frmDocList recent = ShowRecent(window);
                Select(recent, 5);
                // Yes answers the confirmation that Delete asks before removing the entry.
                window.Reply = DialogResult.Yes;
                Raise(Grid(recent), "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { Localizable.ContextMenu.WarningOnDelete[Localizable.lang] }, window.Messages);
                Assert.Equal(new[] { 2 }, Shown(recent));
                // The entry is gone from the global recent list as well as from the grid.
                Assert.Null(Global.SpravRecent.GetItemById(5));

                // in a result list the key removes nothing
                frmDocList search = ShowSearch(window);
                Select(search, 8);
                Raise(Grid(search), "OnKeyDown", new KeyEventArgs(Keys.Delete));
                // All five results remain, and the message count is still one, so Delete asked
                // nothing in this list.
                Assert.Equal(5, Shown(search).Length);
                Assert.Single(window.Messages);
            }
        }

        [Fact]
        public void StartPanelOffersTheDocumentMenuOnlyOnRecentRowsThatHoldADocument()
        {
            using (MainWindow window = new MainWindow(ViewedBefore))
            {
                // two documents viewed: rows 1 and 2 hold them, rows 3 to 5 are empty
                Assert.NotEmpty(ContextMenu(window.Main.frmStart.Controls.Find("elLabel2", true)[0]));
                Assert.Empty(ContextMenu(window.Main.frmStart.Controls.Find("elLabel3", true)[0]));
            }
        }

        [Fact]
        public void QuickSearchListsADocumentFoundByItsTextAndItsNameOnce()
        {
            using (MainWindow window = new MainWindow())
            {
                // The quick search box on the start panel; Enter sends the search.
                Control box = window.Main.frmStart.Controls.Find("textBox1", true)[0];
                box.Text = "налог";
                Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
                frmDocList list = Child<frmDocList>(window);
                // the visible documents with the word in their name, which their text holds too
                Assert.Equal(new[] { 1, 2, 3 }, Shown(list).OrderBy(i => i));
                // Both numbers in the label are 3, matching the three rows, so a document found
                // both by its text and by its name appears and is counted once.
                Assert.Contains(Localizable.frmDocList.searchCount1[Localizable.lang] + 3 + Localizable.frmDocList.searchCount2[Localizable.lang] + 3,
                    list.Controls.Find("elLabel1", true)[0].Text);
            }
        }

        [Fact]
        public void ResultRowsAreTallEnoughForTheirWrappedTitles()
        {
            using (MainWindow window = new MainWindow())
            {
                frmDocList list = ShowSearch(window);
                ELGrid grid = Grid(list);
                // a narrower title column, as a narrower window gives it, wraps the titles again
                foreach (int width in new[] { grid.Columns[1].Width, 150 })
                {
                    // The same check runs at the grid's own width and then at 150 px, where titles
                    // wrap onto more lines.
                    grid.Columns[1].Width = width;
                    using (Graphics g = grid.CreateGraphics())
                        foreach (DataGridViewRow row in grid.Rows)
                        {
                            DataGridViewCellStyle style = row.Cells[1].InheritedStyle;
                            // The title's height is measured with the cell's font at the column
                            // width less the horizontal padding, the width the text actually has.
                            SizeF title = g.MeasureString((string)row.Cells[1].Value, style.Font, width - style.Padding.Horizontal);
                            // The row must hold that height plus the vertical padding; the message
                            // names the row height and title if not.
                            Assert.True(row.Height >= title.Height + style.Padding.Vertical, row.Height + " px for " + row.Cells[1].Value);
                        }
                }
                // document 9's title takes more than two lines there
                Assert.True(Row(list, 9).Height > 2 * Row(list, 9).Cells[1].InheritedStyle.Font.Height + 20);
            }
        }

        [Fact]
        public void FolderMadeInTheFavoritesHoldsTheDocumentAddedToIt()
        {
            using (MainWindow window = new MainWindow())
            {
                // The favorites list is opened first, so its folder tree is on screen when the new
                // folder is made.
                window.Main.ShowFavoriteDocListForm();
                frmDocList favorites = Child<frmDocList>(window);
                frmDocList search = ShowSearch(window);
                Select(search, 5);

                // Add to favorites, from the result's context menu; in the dialog the user makes a
                // folder, names it and presses OK
                InDialog<frmAddToFavorite>(
                    () => ContextMenu(Grid(search)).Single(i => i.Text == Localizable.ContextMenu.AddToFavorites[Localizable.lang]).PerformClick(),
                    dlg =>
                    {
                        ((Button)dlg.Controls.Find("elButton3", true)[0]).PerformClick();
                        // The tree's label edit box holds the new folder's name while it is
                        // edited.
                        ELFavoriteTree tree = FormHelpers.Find<ELFavoriteTree>(dlg);
                        FormHelpers.Find<TextBox>(tree).Text = "Суды";
                        // EndEdit(false) commits the edit; false means not cancelled.
                        tree.SelectedNode.EndEdit(false);
                        ((Button)dlg.Controls.Find("elButton1", true)[0]).PerformClick();
                    });

                // the favorites list, at the new folder
                ELFavoriteTree folders = FormHelpers.Find<ELFavoriteTree>(favorites);
                // Selecting the folder makes the favorites grid show that folder's documents.
                folders.SelectedNode = folders.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Суды");
                Assert.Equal(new[] { 5 }, Shown(favorites));
                Assert.Empty(window.Messages);
            }
        }

        [Fact]
        public void OrganizeFavoritesAsksAboutTheFolderItsDeleteButtonDeletes()
        {
            using (MainWindow window = new MainWindow())
            {
                // A folder is created with its default name, committed, and then deleted with
                // elButton5.
                InDialog<frmAddToFavorite>(() => window.Main.ShowAddToFavoriteForm(null), dlg =>
                {
                    ((Button)dlg.Controls.Find("elButton3", true)[0]).PerformClick();
                    FormHelpers.Find<ELFavoriteTree>(dlg).SelectedNode.EndEdit(false);
                    ((Button)dlg.Controls.Find("elButton5", true)[0]).PerformClick();
                });
                // Deleting a folder asks with the folder-delete text, and nothing else is shown.
                Assert.Equal(new[] { Localizable.frmAddToFavorite.DeleteFolderItem[Localizable.lang] }, window.Messages);
            }
        }

        [Fact]
        public void OrganizeFavoritesDeletesAWatchedDocumentFromItsFolderAndTheWatchList()
        {
            using (MainWindow window = new MainWindow())
            {
                // document 5 in a folder "Налоги" of the favorites, put on control there
                FavoriteItem folder = new FavoriteItem { Name = "Налоги", IsFolder = true, ParentId = Global.SpravFavorite.GetItems()[0].Id };
                Global.SpravFavorite.AddItem(folder);
                folder.SearchResultItems.Add(Tools.DocEntryToSearchResultItem(Global.nc.GetDocument(5, false)));
                // The watch on document 5 is tied to this folder, so removing the document must
                // also remove this entry.
                Global.SpravControl.Items.Add(new OnControlItem(5, folder));

                window.Reply = DialogResult.Yes;
                InDialog<frmAddToFavorite>(() => window.Main.ShowAddToFavoriteForm(null), dlg =>
                {
                    ELFavoriteTree tree = FormHelpers.Find<ELFavoriteTree>(dlg);
                    TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Налоги");
                    node.Expand();
                    // Document nodes carry the string "-" followed by the document id as their
                    // Tag, which identifies document 5 here.
                    tree.SelectedNode = node.Nodes.Cast<TreeNode>().Single(n => "-5".Equals(n.Tag));
                    ((Button)dlg.Controls.Find("elButton5", true)[0]).PerformClick();
                });
                // The document-delete text is asked, not the folder one.
                Assert.Equal(new[] { Localizable.frmAddToFavorite.DeleteDocItem[Localizable.lang] }, window.Messages);
                Assert.Empty(folder.SearchResultItems);
                // The watch for document 5 in that folder is gone together with the document.
                Assert.Null(Global.SpravControl.GetItem(5, folder.Id));
            }
        }

        static FavoriteItem WatchedIn(FavoriteItem folder, params int[] docs)
        {
            // A folder with Id 0 is added to the favorites first; an existing folder, such as the
            // first from GetItems, is not added again.
            if (folder.Id == 0) Global.SpravFavorite.AddItem(folder);
            foreach (int id in docs)
            {
                folder.SearchResultItems.Add(Tools.DocEntryToSearchResultItem(Global.nc.GetDocument(id, false)));
                // Each document added to the folder is also put on the watch list for that folder.
                Global.SpravControl.Items.Add(new OnControlItem(id, folder));
            }
            return folder;
        }

        static void Click(Form dlg, string button) { ((Button)dlg.Controls.Find(button, true)[0]).PerformClick(); }

        [Fact]
        public void OrganizeFavoritesDeletesAFolderMadeAtTheTopAndTheWatchesOfTheFoldersADeletedOneHolds()
        {
            using (MainWindow window = new MainWindow())
            {
                // document 5 watched in the first folder, 6 in "Суды" inside "Налоги"
                FavoriteItem first = WatchedIn(Global.SpravFavorite.GetItems()[0], 5);
                FavoriteItem taxes = WatchedIn(new FavoriteItem { Name = "Налоги", IsFolder = true, ParentId = first.Id });
                FavoriteItem courts = WatchedIn(new FavoriteItem { Name = "Суды", IsFolder = true, ParentId = taxes.Id }, 6);

                window.Reply = DialogResult.Yes;
                InDialog<frmAddToFavorite>(() => window.Main.ShowAddToFavoriteForm(null), dlg =>
                {
                    ELFavoriteTree tree = FormHelpers.Find<ELFavoriteTree>(dlg);
                    // a right click below the folders, then Create folder: a folder at the top,
                    // which Delete deletes
                    Raise(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, tree.ClientSize.Height - 5, 0));
                    Click(dlg, "elButton3");
                    tree.SelectedNode.EndEdit(false);
                    // The new folder sits beside the first one, giving two root nodes; Delete
                    // brings the count back to one.
                    Assert.Equal(2, tree.Nodes.Count);
                    Click(dlg, "elButton5");
                    Assert.Equal(1, tree.Nodes.Count);
                    // Rename on a document starts its edit
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => "-5".Equals(n.Tag));
                    Click(dlg, "elButton4");
                    // EndEdit(true) cancels the rename, so the document keeps its name.
                    tree.SelectedNode.EndEdit(true);
                    // Delete on the first folder keeps it
                    tree.SelectedNode = tree.Nodes[0];
                    Click(dlg, "elButton5");
                    // the Delete key on "Налоги"
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Налоги");
                    // Deleting "Налоги" must also delete "Суды" inside it and the watch that
                    // "Суды" held.
                    Raise(tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                });
                // Three message boxes appear over the whole session in the dialog.
                Assert.Equal(3, window.Messages.Count);
                // The watch on document 5 in the first folder is untouched by these deletes.
                Assert.NotNull(Global.SpravControl.GetItem(5, first.Id));
                Assert.Null(Global.SpravFavorite.GetItemById(courts.Id));
                Assert.Null(Global.SpravControl.GetItem(6, courts.Id));
            }
        }

        // A node dragged to a point of the tree and dropped there.
        static void Drag(ELFavoriteTree tree, TreeNode node, Point to)
        {
            // DragEventArgs carries screen coordinates, so the tree point is converted before the
            // events are raised.
            Point screen = tree.PointToScreen(to);
            DragEventArgs e = new DragEventArgs(new DataObject(node), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
            // DragOver is raised before DragDrop, in the order a real drag raises them, with Move
            // as both the allowed and the chosen effect.
            Raise(tree, "OnDragOver", e);
            Raise(tree, "OnDragDrop", e);
        }

        [Fact]
        public void DraggingInOrganizeFavoritesMovesADocumentWithItsOwnWatchAndAFolderFromTheTop()
        {
            using (MainWindow window = new MainWindow())
            {
                // documents 5 and 6 watched in the first folder; "Налоги" at the top
                FavoriteItem first = WatchedIn(Global.SpravFavorite.GetItems()[0], 5, 6);
                FavoriteItem taxes = WatchedIn(new FavoriteItem { Name = "Налоги", IsFolder = true });

                InDialog<frmAddToFavorite>(() => window.Main.ShowAddToFavoriteForm(null), dlg =>
                {
                    ELFavoriteTree tree = FormHelpers.Find<ELFavoriteTree>(dlg);
                    // "Налоги" was added without a parent, so it is the second root node.
                    TreeNode top = tree.Nodes[1];
                    // dropped on the empty space below the folders, it stays
                    Drag(tree, top, new Point(5, tree.ClientSize.Height - 5));
                    // Dropped where no node is, the folder stays at the same place among the
                    // roots.
                    Assert.Same(top, tree.Nodes[1]);
                    // document 5 into "Налоги", then "Налоги" into the first folder
                    Drag(tree, tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => "-5".Equals(n.Tag)), new Point(top.Bounds.X + 5, top.Bounds.Y + 2));
                    Drag(tree, top, new Point(tree.Nodes[0].Bounds.X + 5, tree.Nodes[0].Bounds.Y + 2));
                    // The folder is now a child of the first folder, no longer a root.
                    Assert.Same(tree.Nodes[0], top.Parent);
                });
                Assert.Equal(first.Id, taxes.ParentId);
                Assert.Equal(5, taxes.SearchResultItems.Single().Id);
                // Document 5's watch moved with it into "Налоги", while document 6's stays in the
                // first folder.
                Assert.NotNull(Global.SpravControl.GetItem(5, taxes.Id));
                Assert.NotNull(Global.SpravControl.GetItem(6, first.Id));
            }
        }

        [Fact]
        public void LinkedDocumentsOfAGroupAreShownInTheSortOrder()
        {
            using (MainWindow window = new MainWindow())
            {
                // document 6 amends document 5 (2001), and here also 1 (2013) and 3 (2019), listed
                // in the order 1, 5, 3
                AS.DocItem doc = Global.nc.GetDocument(6, false).DocItem;
                AS.DocLinkItem five = doc.LinkFrom.Single(l => l.DocId == 5);
                // Document 6 now lists links from documents 1, 5 and 3, in that order, ahead of
                // its other links.
                doc.LinkFrom = new[] {
                    new AS.DocLinkItem { DocId = 1, LinkType = five.LinkType, Name = "Закон о налогах", DateAccept = new DateTime(2013, 7, 23) },
                    five,
                    new AS.DocLinkItem { DocId = 3, LinkType = five.LinkType, Name = "Поправки", DateAccept = new DateTime(2019, 12, 12) } }
                    .Concat(doc.LinkFrom.Where(l => l != five)).ToArray();
                window.Main.ShowLinkedDocsForm(doc);
                frmLinkedDocs links = Child<frmLinkedDocs>(window);
                ELLinkTree tree = FormHelpers.Find<ELLinkTree>(links);
                TreeNode[] groups = tree.Nodes[0].Nodes.Cast<TreeNode>().ToArray();
                // Selecting another group and then this one makes the grid load this group's
                // documents.
                tree.SelectedNode = groups.Single(n => (int)n.Tag != five.LinkType);
                tree.SelectedNode = groups.Single(n => (int)n.Tag == five.LinkType);
                // The documents come back by acceptance date, 2001, 2013 and 2019 (5, 1, 3), not
                // in the 1, 5, 3 order they were listed in.
                Assert.Equal(new[] { 5, 1, 3 }, FormHelpers.Find<ELGrid>(links).Rows.Cast<DataGridViewRow>().Select(r => (int)r.Tag));
            }
        }

        [Fact]
        public void EachWindowMenuEntryActivatesItsOwnWindowWhereCaptionsAreTheSame()
        {
            using (MainWindow window = new MainWindow())
            {
                // the same quick search twice, the second with Ctrl+Enter (a new window)
                AS.SearchQuery query = new AS.SearchQuery { Name = "закон", Visible = 1, MaxResultNumber = 50 };
                window.Main.ShowSearchDocListForm(Global.nc.FindDocuments(query), query, false);
                // The last argument true opens the same search in a second window, which gets the
                // same caption.
                window.Main.ShowSearchDocListForm(Global.nc.FindDocuments(query), query, true);
                Form[] same = window.Main.MdiChildren.OfType<frmDocList>().ToArray();
                same[0].Activate();
                // UpdateMenuWindow is private, so it is called by reflection to rebuild the Window
                // menu.
                typeof(MDIMain).GetMethod("UpdateMenuWindow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window.Main, null);
                ToolStripMenuItem menu = (ToolStripMenuItem)typeof(MDIMain).GetField("msiWindow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window.Main);
                // A menu entry reads as the child's 1-based position in MdiChildren, a space, then
                // the caption; the position tells two windows with the same caption apart.
                string entry = (Array.IndexOf(window.Main.MdiChildren, same[1]) + 1) + " " + same[1].Text;
                menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == entry).PerformClick();
                Assert.Equal(same[0].Text, same[1].Text);
                // The entry for the second window must activate that window, not the first one
                // with the same caption.
                Assert.Same(same[1], window.Main.ActiveMdiChild);
            }
        }

        // Acts in the modal dialog that open() shows, as the user would, and closes it if still up.
        static void InDialog<T>(Action open, Action<T> act) where T : Form
        {
            bool shown = false;
            Exception failed = null;
            // A WinForms Timer ticks on the UI thread, so it keeps running inside the modal loop
            // that open() starts.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The first visible form of type T is the dialog; until it shows, the tick returns
                // and waits for the next one.
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                // The timer is stopped first, so act runs only once, even if it pumps messages
                // itself.
                timer.Stop();
                shown = true;
                // An exception thrown inside the tick would not reach the test, so it is kept and
                // rethrown after open() returns.
                try { act(dlg); }
                catch (Exception ex) { failed = ex; }
                // Closing the dialog if act left it open lets ShowDialog return, so open() does
                // not block the test.
                if (!dlg.IsDisposed && dlg.Visible) dlg.Close();
            };
            timer.Start();
            try { open(); }
            finally { timer.Dispose(); }
            // The failure is raised only after the modal loop has ended.
            if (failed != null) throw failed;
            // If the dialog never appeared, the test fails and names the form type.
            Assert.True(shown, typeof(T).Name + " not shown");
        }

        [Fact]
        public void NewDocumentsAreListedNewestFirst()
        {
            using (MainWindow window = new MainWindow())
            {
                // A click on the new-documents label of the start panel opens the list of new
                // documents.
                Raise(window.Main.frmStart.Controls.Find("ELLNewDocs", true)[0], "OnClick", EventArgs.Empty);
                // the stand-in data's visible documents by the date they entered the system, newest first
                Assert.Equal(new[] { 9, 3, 6, 8, 7, 1, 2, 5 }, Shown(Child<frmDocList>(window)));
                Assert.Empty(window.Messages);
            }
        }
    }
}
