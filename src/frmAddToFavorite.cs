/*
 * Lets the user pick a folder in the shared favorites tree and file a search-result document into
 * it, and also create, rename and delete folders there. The constructor stores the document and
 * picks the window title. Load applies that title, localizes the buttons, builds the tree icons
 * from embedded PNG resources and binds the tree to Global.SpravFavorite. OK reads the selected
 * node's Tag to find the target folder id and checks for duplicates before adding. Delete and
 * rename consult Global.SpravControl when a folder holds control items, and IsActive follows the
 * form's activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

using Client.AS;

namespace Client
{
    public partial class frmAddToFavorite : Form
    {
        // Заголовок справочника
        string title = "";

        /// <summary>
        /// Document to add; it is null when the parameterless constructor is used or null is
        /// passed, and then OK only closes the form.
        /// </summary>
        SearchResultItem DocEntry;
        /// <summary>
        /// Set true on Load and Activated and false on Deactivate, so other code can read whether
        /// this dialog is the active window.
        /// </summary>
        public bool IsActive;

        #region Конструкторы и загрузка формы
        public frmAddToFavorite()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A non-null document selects Title1 (adding a document); a null one selects Title2, and
        /// the form is then used only to manage folders.
        /// </summary>
        public frmAddToFavorite(SearchResultItem docEntry)
        {
            InitializeComponent();
            DocEntry = docEntry;

            if (docEntry == null)
            {
                title = Localizable.frmAddToFavorite.Title2[Localizable.lang];
            }
            else
            {
                title = Localizable.frmAddToFavorite.Title1[Localizable.lang];
            }
        }
        private void frmAddToFavorite_Load(object sender, EventArgs e)
        {
            // The parameterless constructor leaves title as "", so the caption is empty in that
            // case.
            Text = title;

            IsActive = true;

            SetLocal();

            #region Image List
            //Создать Images для дерева избранного
            ImageList imgListFavorite = new ImageList();
            // 32-bit depth keeps the alpha channel of the PNG icons.
            imgListFavorite.ColorDepth = ColorDepth.Depth32Bit;

            //Вытащить из ресурсов сборки folder_vertical_open.png и page_text.png
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            // Resource names are built from the entry assembly's namespace plus ".Resources.". The
            // folder icon is added first and the page icon second, giving them indexes 0 and 1.
            string nameSpace = myAssembly.EntryPoint.ReflectedType.Namespace;
            Image img = Image.FromStream(myAssembly.GetManifestResourceStream(nameSpace + ".Resources.folder_vertical_open.png"));
            imgListFavorite.Images.Add(img);
            img = Image.FromStream(myAssembly.GetManifestResourceStream(nameSpace + ".Resources.page_text.png"));
            imgListFavorite.Images.Add(img);
            #endregion

            //Настроить дерево избранного
            elFavorite.Font = Global.ELTextFont;
            elFavorite.ImageList = imgListFavorite;
            elFavorite.HotTracking = true;
            elFavorite.ForeColor = Color.Black;
            // Replaces the empty list set by InitializeComponent with the shared favorites list;
            // RefreshData follows so the tree shows it.
            elFavorite.List = Global.SpravFavorite;
            elFavorite.RefreshData();
            elFavorite.Focus();
        }

        /// <summary>
        /// Локализация
        /// </summary>
        private void SetLocal()
        {
            elButton5.Text = Localizable.frmAddToFavorite.Delete[Localizable.lang];
            elButton4.Text = Localizable.frmAddToFavorite.Rename[Localizable.lang];
            elButton3.Text = Localizable.frmAddToFavorite.CreateFolder[Localizable.lang];
        }
        #endregion

        private void elFavorite_MouseEnter(object sender, EventArgs e)
        {
            // While a node label is being edited, focus is left alone so the edit is not
            // disturbed.
            if (elFavorite.SelectedNode != null && elFavorite.SelectedNode.IsEditing)
            {
                return;
            }
            elFavorite.Focus();
        }

        /// <summary>
        /// Добавить документ в избранное
        /// Отфильтровать по файлам
        /// </summary>
        private void elButton1_Click(object sender, EventArgs e)
        {
            // Without a document, OK only closes the form.
            if (DocEntry != null)
            {
                int id = 0;
                //Выделен файл : выбрать его папку
                if (elFavorite.SelectedNode.Tag.ToString().Substring(0, 1) == "-")
                {
                    // Document tags are strings starting with "-", and folder tags are boxed ints.
                    // For a document tag "-12" under a folder tagged 3, the document goes into
                    // folder 3.
                    id = (int)elFavorite.SelectedNode.Parent.Tag;
                }
                else //Выделена папка : выбрать её
                {
                    id = (int)elFavorite.SelectedNode.Tag;
                }

                // msg stays "" unless a duplicate is found, and so serves as the flag for the
                // plain add below.
                string msg = "";

                //Проверить существования записи
                foreach (SearchResultItem item in Global.SpravFavorite.GetItemById(id).SearchResultItems)
                {
                    // Duplicates are matched by Id. If the user answers Yes, the document is added
                    // a second time; if No, nothing is added. Either way msg is no longer "", so
                    // the add below is skipped.
                    if (item.Id == DocEntry.Id)
                    {
                        msg = Localizable.frmAddToFavorite.WarningOnAddPart1[Localizable.lang] + "«" + DocEntry.Name + "»," + Localizable.frmAddToFavorite.WarningOnAddPart2[Localizable.lang];
                        if (DialogResult.Yes != MessageBox.Show(msg, Localizable.LMDIMain.MDIMainTitle[Localizable.lang], MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                        {
                            break;
                        }
                        else
                        {
                            Global.SpravFavorite.GetItemById(id).SearchResultItems.Add(DocEntry);
                        }
                        break;
                    }
                }

                //Добавить в список, если нет совпадающих записей
                if (msg == "")
                {
                    Global.SpravFavorite.GetItemById(id).SearchResultItems.Add(DocEntry);
                }
            }
            Close();
        }
        #region Кнопки управления
        /// <summary>
        /// Hot tracking is turned off while the new folder is named and is not turned back on here.
        /// BeginEdit relies on AddFolder leaving the new folder as the selected node.
        /// </summary>
        private void elButton3_Click(object sender, EventArgs e)
        {
            elFavorite.HotTracking = false;
            elFavorite.AddFolder();
            elFavorite.Focus();
            elFavorite.SelectedNode.BeginEdit();
        }
        private void elButton5_Click(object sender, EventArgs e)
        {
            string msg = elFavorite.IsSelectedNodeIsFolder() ? Localizable.frmAddToFavorite.DeleteFolderItem[Localizable.lang] : Localizable.frmAddToFavorite.DeleteDocItem[Localizable.lang];
            if (MessageBox.Show(msg, Localizable.frmAddToFavorite.Warning[Localizable.lang], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // For a folder, control items are notified while the folder can still be found,
                // before DeleteFolder removes it. DeleteFolder itself handles a document entry and
                // keeps the first folder.
                if (elFavorite.IsSelectedNodeIsFolder() && elFavorite.SelectedNode != elFavorite.Nodes[0] && Global.SpravControl.isContainingControlItem(Global.SpravFavorite.GetItemById((int)elFavorite.SelectedNode.Tag)))
                {
                    Global.SpravControl.OnParentDelete(Global.SpravFavorite.GetItemById((int)elFavorite.SelectedNode.Tag));
                }
                elFavorite.DeleteFolder();
                elFavorite.Focus();
            }
        }
        /// <summary>
        /// The Delete key asks for the same confirmation as the delete button, but it calls
        /// DeleteFolder without first notifying Global.SpravControl.
        /// </summary>
        private void elFavorite_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && elFavorite.SelectedNode != null)
            {
                string msg = "";
                if (elFavorite.IsSelectedNodeIsFolder())
                {
                    msg = Localizable.frmAddToFavorite.DeleteFolderItem[Localizable.lang];
                }
                else
                {
                    msg = Localizable.frmAddToFavorite.DeleteDocItem[Localizable.lang];
                }
                if (MessageBox.Show(msg, Localizable.frmAddToFavorite.Warning[Localizable.lang], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    elFavorite.DeleteFolder();
                    elFavorite.Focus();
                }
            }
        }
        private void elButton4_Click(object sender, EventArgs e)
        {
            // The id comes from the Tag: a document tag "-12" parses to 12, and a folder tag is
            // cast directly.
            int izScr = 0;

            if (elFavorite.SelectedNode.Tag.ToString().Substring(0, 1) == "-")
            {
                izScr = int.Parse(elFavorite.SelectedNode.Tag.ToString().Substring(1));
            }
            else
            {
                izScr = (int)elFavorite.SelectedNode.Tag;
            }

            FavoriteItem OldFav = null;

            //Узнать с чем связана - Индексная карта папка или Файла
            if (elFavorite.IsSelectedNodeIsFolder() && Global.SpravControl.isContainingControlItem(Global.SpravFavorite.GetItemById(izScr)))
            {
                OldFav = Global.SpravFavorite.GetItemById(izScr);
            }

            // BeginEdit returns as soon as editing starts, so OnParentChange below runs before the
            // user has typed the new name.
            elFavorite.SelectedNode.BeginEdit();

            if (OldFav != null)
            {
                // Passes the item captured before editing together with the item currently found
                // under the same id.
                Global.SpravControl.OnParentChange(OldFav, Global.SpravFavorite.GetItemById(izScr));
            }
        }
        #endregion

        /// <summary>
        /// Focusing the tree on activation lets keyboard input, including Delete, reach it
        /// directly.
        /// </summary>
        private void frmAddToFavorite_Activated(object sender, EventArgs e)
        {
            elFavorite.Focus();
            IsActive = true;
        }

        private void frmAddToFavorite_Deactivate(object sender, EventArgs e)
        {
            IsActive = false;
        }
    }
}
