/*
 * Main MDI window of a document client. On load it builds the menu and toolbar, creates the
 * network core and logs the user in. After that it opens child windows and reuses them: a start
 * panel, document lists, a document viewer, search, history, glossary, analytics and
 * linked-document windows. Each child gets delegates that call back into this form. A half-second
 * timer polls the connection state and the active viewer to enable or hide commands. Back/forward
 * navigation keeps its own sequence of MdiChildren indices in an Order object, which the
 * activation and deactivation handlers must keep aligned with MdiChildren. Login fills per-user
 * lists and licence data in Global, and closing saves those lists and logs out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Client.AS;
using Client.Properties;

namespace Client
{
    /// <summary>
    /// MDI container form. Most child window types have a single field here; a Show method creates
    /// a new instance only when that field is null or disposed and otherwise brings the existing
    /// window forward. Search results and linked documents are the exceptions and are held in
    /// lists.
    /// </summary>
    public class MDIMain : Form
    {
        
        #region Fields (32) 

        /// <summary>
        /// Designer container. The tooltip, image list and timer are registered with it, so Dispose
        /// releases them together with the form.
        /// </summary>
        private IContainer components;
        private ELMenuStrip menuStrip;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolTip toolTip;

        #region Menu items declarations

        /// <summary>
        /// The menu items are not built by InitializeComponent but by CreateMainMenu, which
        /// MDIMain_Load calls. The indentation below mirrors the drop-down nesting that
        /// CreateMainMenu produces.
        /// </summary>
        private ToolStripMenuItem msiFile;
            private ToolStripMenuItem msiConnect;
            private ToolStripMenuItem msiStart;
            private ToolStripMenuItem msiOpenFavorites;
            private ToolStripMenuItem msiOrganizeFavorites;
            private ToolStripMenuItem msiPrint;
            private ToolStripMenuItem msiPageSetup;
            private ToolStripMenuItem msiPreview;
            private ToolStripMenuItem msiExit;
        private ToolStripMenuItem msiEdit;
            private ToolStripMenuItem msiSelectAll;
            private ToolStripMenuItem msiClearSelection;
            private ToolStripMenuItem msiCopy;
            private ToolStripMenuItem msiFind;
        private ToolStripMenuItem msiDocument;
            private ToolStripMenuItem msiAddToFavorites;
            private ToolStripMenuItem msiProperties;
            private ToolStripMenuItem msiTableOfContents;
            private ToolStripMenuItem msiLinks;
            private ToolStripMenuItem msiComments;
        private ToolStripMenuItem msiGlossary;
        private ToolStripMenuItem msiService;
            private ToolStripMenuItem msiUpdate;
            private ToolStripMenuItem msiSettings;
            /// <summary>
            /// Holds msiRussian and msiEnglish. On each timer tick MenuWatcher ticks whichever of
            /// the two matches Localizable.lang.
            /// </summary>
            private ToolStripMenuItem msiLang;
                private ToolStripMenuItem msiRussian;
                private ToolStripMenuItem msiEnglish;
        private ToolStripMenuItem msiWindow;
            private ToolStripMenuItem msiCascade;
            private ToolStripMenuItem msiTileVertical;
            private ToolStripMenuItem msiTileHorizontal;
            private ToolStripMenuItem msiCloseAll;
        private ToolStripMenuItem msiHelp;
            private ToolStripMenuItem msiInfo;
            private ToolStripMenuItem msiUserLicence;
            private ToolStripMenuItem msiSupport;
            private ToolStripMenuItem msiAbout;

        #endregion Menu items declarations

        #region ToolStrip items declarations

        /// <summary>
        /// Filled from the form's resources in InitializeComponent. The toolbar buttons set their
        /// images directly from manifest resources in InitializeToolStrip instead.
        /// </summary>
        private ImageList ilToolStrip;
        private ToolStripButton tsbStart;
        private ToolStripButton tsbPrevious;
        private ToolStripButton tsbNext;
        private ToolStripButton tsbTest;
        private ToolStripButton tsbSearch;
        private ToolStripButton tsbOpenFavorites;
        private ToolStripButton tsbHistory;
        private ToolStripButton tsbGlossary;
        private ToolStripButton tsbAnalytics;
        private ToolStripButton tsbDigest;
        /// <summary>
        /// Toolbar built in InitializeToolStrip. MenuWatcher enables or disables the whole strip as
        /// the connection comes and goes.
        /// </summary>
        private ELToolStrip toolStrip;

        #endregion ToolStrip items declarations

        /// <summary>
        /// Ticks every 500 ms once enabled in InitializeComponent, and each tick runs MenuWatcher.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        
        /// <summary>
        /// Its namespace comes from Global.HelpNamespace in SetHelp. Its keyword for this form is
        /// rewritten from Global.HelpTopic on strip hovers and when help is requested.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider1;

        /// <summary>
        /// Start panel. It is an owned form rather than an MDI child. Most Show methods close it
        /// before showing their own window, which disposes it, so ShowMenuForm builds a fresh one
        /// and reassigns its callbacks.
        /// </summary>
        public frmStart frmStart;
        /// <summary>
        /// Three single-instance document lists for recent, favourite and new documents, each given
        /// its own DocListType when created.
        /// </summary>
        private frmDocList frmRecentDocList;
        private frmDocList frmFavoriteDocList;
        private frmDocList frmNewDocList;
        private frmDocView frmDocView;
        private frmExtSearch frmExtSearch;
        private frmAnalytics frmAnalytics;
        private frmSupport frmSupport;
        private frmHistory1 frmHistory;
        private frmAddToFavorite frmAddToFavorite;
        private frmGlossary frmGlossary;
        private frmAbout frmAbout;
        private frmUserLicence frmUserLicence;
        /// <summary>
        /// Search result windows. The last element is the one that ShowSearchDocListForm fills, and
        /// disposed entries are pruned at the start of each call.
        /// </summary>
        private List<frmDocList> frmSearchDocList;
        /// <summary>
        /// A new window is appended for each ShowLinkedDocsForm call. OnDeactivateChildForm removes
        /// the disposed ones.
        /// </summary>
        private List<frmLinkedDocs> frmLinkedDocs;

        string loginNameFile;

        /// <summary>
        /// Navigation sequence of MdiChildren indices that the back and forward buttons walk. It is
        /// changed in MDIMain_MdiChildActivate and OnDeactivateChildForm.
        /// </summary>
        private Order order = new Order();
        /// <summary>
        /// next is the MdiChildren index of the child last activated, set in
        /// MDIMain_MdiChildActivate. prev is the index of the child that was current before, set in
        /// OnDeactivateChildForm, and new entries are inserted after prev's place in order.
        /// </summary>
        private int next;
        private int prev;

        private List<ToolStripMenuItem> msiOpened = new List<ToolStripMenuItem>();
        /// <summary>
        /// MenuWatcher acts only when these differ from the current state. Both start true, so with
        /// no connection and no viewer the first tick takes the disconnected and not-visible
        /// branches and disables or hides the related items.
        /// </summary>
        private bool prevConnected = true;
        private bool prevDocViewVisible = true;
        // Set once a login has loaded the recent, favorite, history and control lists.
        private bool listsLoaded;
        /// <summary>
        /// One settings object shared by page setup, preview and print, so choices made in the page
        /// setup dialog carry over to every later print.
        /// </summary>
        public PageSettings pageSettings;

        #endregion Fields 

        #region Constructors (1) 

        public MDIMain()
        {
            // Designer setup runs first so that components and the strips exist before anything
            // else is configured.
            InitializeComponent();

            // The icon resource name is the entry point's namespace followed by
            // ".Resources.iconApp.ico". GetManifestResourceStream returns null when no resource
            // has that exact name.
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            string namespacee = a.EntryPoint.ReflectedType.Namespace;
            Icon = new System.Drawing.Icon(a.GetManifestResourceStream(namespacee + ".Resources.iconApp.ico"));

            pageSettings = new PageSettings();
            // PageSettings margins are in hundredths of an inch, so 50 gives half an inch on each
            // side; top and bottom keep the printer defaults.
            pageSettings.Margins.Left = 50;
            pageSettings.Margins.Right = 50;

            PaperSize ps = null;
            // Searches the default printer's paper sizes for A4. When none is A4, ps stays null
            // and the printer's default paper size is kept.
            foreach (var p in pageSettings.PrinterSettings.PaperSizes)
            {
                if (((PaperSize)p).Kind == PaperKind.A4)
                {
                    ps = (PaperSize)p;
                    break;
                }
            }
            if (ps != null) pageSettings.PaperSize = ps;
        }

        #endregion Constructors 

        #region Methods (64) 

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran. The standard designer
            // dispose pattern then passes on to the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Private Methods (63) 

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIMain));
            menuStrip = new ELMenuStrip();
            statusStrip = new StatusStrip();
            toolStripStatusLabel = new ToolStripStatusLabel();
            toolTip = new ToolTip(components);
            ilToolStrip = new ImageList(components);
            toolStrip = new ELToolStrip();
            timer1 = new System.Windows.Forms.Timer(components);
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            SuspendLayout();
            // 
            // menuStrip
            // 
            menuStrip.Location = new System.Drawing.Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.RenderMode = ToolStripRenderMode.Professional;
            menuStrip.Size = new System.Drawing.Size(917, 24);
            menuStrip.TabIndex = 0;
            menuStrip.Text = "MenuStrip";
            // 
            // statusStrip
            // 
            statusStrip.Location = new System.Drawing.Point(0, 550);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new System.Drawing.Size(917, 22);
            statusStrip.TabIndex = 2;
            statusStrip.Text = "StatusStrip";
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new System.Drawing.Size(66, 17);
            toolStripStatusLabel.Text = "Состояние";
            // 
            // ilToolStrip
            // 
            ilToolStrip.ImageStream = (ImageListStreamer)resources.GetObject("ilToolStrip.ImageStream");
            ilToolStrip.TransparentColor = System.Drawing.Color.Transparent;
            ilToolStrip.Images.SetKeyName(0, "logo.png");
            ilToolStrip.Images.SetKeyName(1, "Previous_24x24.png");
            ilToolStrip.Images.SetKeyName(2, "Next_24x24.png");
            ilToolStrip.Images.SetKeyName(3, "search24x24.png");
            ilToolStrip.Images.SetKeyName(4, "book (2).png");
            ilToolStrip.Images.SetKeyName(5, "glossary.png");
            ilToolStrip.Images.SetKeyName(6, "glass24x24.png");
            ilToolStrip.Images.SetKeyName(7, "news.png");
            // 
            // toolStrip
            // 
            toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            toolStrip.Location = new System.Drawing.Point(0, 24);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new System.Drawing.Size(917, 25);
            toolStrip.TabIndex = 1;
            toolStrip.Text = "ToolStrip";
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Interval = 500;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // helpProvider1
            // 
            helpProvider1.HelpNamespace = "";
            // 
            // MDIMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(917, 572);
            Controls.Add(statusStrip);
            Controls.Add(toolStrip);
            Controls.Add(menuStrip);
            IsMdiContainer = true;
            MainMenuStrip = menuStrip;
            Name = "MDIMain";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(MDIMain_Load);
            Activated += new EventHandler(MDIMain_Activated);
            MdiChildActivate += new EventHandler(MDIMain_MdiChildActivate);
            Move += new EventHandler(MDIMain_Move);
            FormClosing += new FormClosingEventHandler(MDIMain_FormClosing);
            HelpRequested += new HelpEventHandler(MDIMain_HelpRequested);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Builds the six top-level menus in order: File, Edit, Document, Service, Window and Help.
        /// Captions are read from Localizable tables indexed by the current Localizable.lang, so a
        /// language change appears only once this runs again, which is why the language handlers
        /// ask for a restart. Icons come from manifest resources under "Client.Resources.".
        /// </summary>
        private void CreateMainMenu()
        {
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();

            #region File Menu Description

            #region msiFile Ниспадающее N 'Файл'

            // File menu: connect, start panel, favourites, page setup, preview, print and exit,
            // split into groups by separators.
            msiFile = new ToolStripMenuItem(Localizable.MenuItems.File[Localizable.lang]);
                #region Коннект ALT+C
                msiConnect = new ToolStripMenuItem(Localizable.MenuItems.Connect[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.connect16x16.png")), 
                    new EventHandler(OnConnect));
                #endregion Коннект ALT+C
                #region Панель управления ALT+P
                msiStart = new ToolStripMenuItem(Localizable.MenuItems.Start[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.logo16x16.png")), 
                    new EventHandler(OnControlPanel));
                #endregion Панель управления ALT+P
                #region Открыть избранное
                msiOpenFavorites = new ToolStripMenuItem(Localizable.MenuItems.OpenFavorites[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.OpenFavorites16x16.png")),
                    new EventHandler(OnOpenFavorites));
                #endregion Открыть избранное
                #region Управление избранным
                msiOrganizeFavorites = new ToolStripMenuItem(Localizable.MenuItems.OrganizeFavorites[Localizable.lang], 
                    null, new EventHandler(OrganizeFavorites));
                #endregion Управление избранным
                #region Параметры страницы CTRL+SHIFT+P
                msiPageSetup = new ToolStripMenuItem(Localizable.MenuItems.PageSetup[Localizable.lang],
                     Image.FromStream(a.GetManifestResourceStream("Client.Resources.tools.png")),
                     new EventHandler(OnPageSetup));
                #endregion Параметры страницы CTRL+SHIFT+P
                #region Предварительный просмотр CTRL+ALT+V
                msiPreview = new ToolStripMenuItem(Localizable.MenuItems.Preview[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.Preview_16x16.png")),
                    new EventHandler(OnPreview));
                #endregion Предварительный просмотр CTRL+ALT+V
                #region Печать CTRL+P
                msiPrint = new ToolStripMenuItem(Localizable.MenuItems.Print[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.print_16.png")),
                    new EventHandler(OnPrint));
                #endregion Печать CTRL+P
                #region Выход ALT+X
                msiExit = new ToolStripMenuItem(Localizable.MenuItems.Exit[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.Log Out_16x16.png")),
                    new EventHandler(OnExit));
                #endregion Выход ALT+X

                // Adding the text "-" to a ToolStripItemCollection creates a separator rather than
                // a menu item.
                msiFile.DropDownItems.Add(msiConnect);
                msiFile.DropDownItems.Add("-");
                msiFile.DropDownItems.Add(msiStart);
                msiFile.DropDownItems.Add(msiOpenFavorites);
                msiFile.DropDownItems.Add(msiOrganizeFavorites);
                msiFile.DropDownItems.Add("-");
                msiFile.DropDownItems.Add(msiPageSetup);
                msiFile.DropDownItems.Add(msiPreview);
                msiFile.DropDownItems.Add(msiPrint);
                msiFile.DropDownItems.Add("-");
                msiFile.DropDownItems.Add(msiExit);

                #endregion

            #endregion File Menu Description

            #region Edit Menu Description

            #region Edit Ниспадающее N 'Правка'

            // Edit menu. Of all the items built in this method, only Select All (Ctrl+A) and Find
            // (Ctrl+F) receive shortcut keys.
            msiEdit = new ToolStripMenuItem(Localizable.MenuItems.Edit[Localizable.lang]);
                #region Выбрать все CTRL+A
                msiSelectAll = new ToolStripMenuItem(Localizable.MenuItems.SelectAll[Localizable.lang],
                    null, new EventHandler(OnSelectAll), Keys.A | Keys.Control);
                #endregion Выбрать все CTRL+A
                #region Снять выделение
                msiClearSelection = new ToolStripMenuItem(Localizable.MenuItems.ClearSelection[Localizable.lang],
                    null, new EventHandler(OnClearSelection));
                #endregion Снять выделение
                #region Копировать CTRL+C
                msiCopy = new ToolStripMenuItem(Localizable.MenuItems.Copy[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.Copy_16x16.png")),
                    new EventHandler(OnCopy)); 
                #endregion Копировать CTRL+C
                #region Найти текст CTRL+F
                msiFind = new ToolStripMenuItem(Localizable.MenuItems.Find[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.Find_16x16.png")),
                    new EventHandler(OnFind), Keys.F | Keys.Control); 
                #endregion Найти текст CTRL+F

                msiEdit.DropDownItems.Add(msiSelectAll);
                msiEdit.DropDownItems.Add(msiClearSelection);
                msiEdit.DropDownItems.Add(msiCopy);
                msiEdit.DropDownItems.Add("-");
                msiEdit.DropDownItems.Add(msiFind);

                #endregion

            #endregion Edit Menu Description

            #region Document Menu Description

            #region msiDocument Ниспадающее N 'Документ'

            // Document menu. Its commands act on the document viewer, and each handler checks
            // IsDocViewVisible first. MenuWatcher hides the whole menu while the viewer is not
            // active or the client is offline.
            msiDocument = new ToolStripMenuItem(Localizable.MenuItems.Document[Localizable.lang]);
                #region В избранное CTRL+ALT+I
                msiAddToFavorites = new ToolStripMenuItem(Localizable.MenuItems.Favorites[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.AddToFavorites16x16.png")),
                    new EventHandler(OnAddToFavorites));
                #endregion В избранное CTRL+ALT+I
                #region Просмотр параметров документа CTRL+ALT+Z
                msiProperties = new ToolStripMenuItem(Localizable.MenuItems.Properties[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.Properties_16x16.png")),
                    new EventHandler(OnDocumentProperties));
                #endregion Просмотр параметров документа CTRL+ALT+Z
                #region Оглавление документа CTRL+ALT+O
                // The table-of-contents item opens a submenu with two entries, one for the
                // translation and one for the original, each routed to its own viewer method.
                ToolStripMenuItem msiTTOC = new ToolStripMenuItem(Localizable.ContextMenu.Translation[Localizable.lang],
                    null, new EventHandler(OnDocumentTableOfContents));
                ToolStripMenuItem msiOTOC = new ToolStripMenuItem(Localizable.ContextMenu.Original[Localizable.lang],
                    null, new EventHandler(OnDocumentTableOfContentsOrig));
                msiTableOfContents = new ToolStripMenuItem(Localizable.frmDocView.TableOfContents[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.TableOfContents_16x16.png")),
                    new ToolStripMenuItem[] { msiTTOC, msiOTOC });
                msiTableOfContents.Name = "msiTableOfContents";
                #endregion Оглавление документа CTRL+ALT+O
                #region Связи документа CTRL+ALT+L
                msiLinks = new ToolStripMenuItem(Localizable.MenuItems.Links[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.links16x16.png")),
                    new EventHandler(OnDocumentLinks));
                #endregion Связи документа CTRL+ALT+L
                #region Other Menu Item

                msiComments = new ToolStripMenuItem(Localizable.frmDocView.Comments[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.comments16x16.png")),
                    new EventHandler(OnDocumentComments));
                #endregion Other Menu Item


                msiDocument.DropDownItems.Add(msiAddToFavorites);
            msiDocument.DropDownItems.Add("-");
            msiDocument.DropDownItems.AddRange(new ToolStripMenuItem[] 
                { msiProperties, msiTableOfContents, msiLinks, msiComments });

            #endregion

            #endregion Document Menu Description

            #region msiGlossary Отдельный пункт 'Глоссарий' CTRL+SHIFT+G
            // Glossary item. It is not added to the menu strip as a top-level entry; it becomes
            // the first entry of the Service menu.
            msiGlossary = new ToolStripMenuItem(Localizable.MenuItems.Glossary[Localizable.lang],
                Image.FromStream(a.GetManifestResourceStream("Client.Resources.glossary16x16.png")),
                new EventHandler(OnGlossary)); 
            #endregion msiGlossary Отдельный пункт 'Глоссарий' CTRL+SHIFT+G

            #region Service Menu Description

            #region Service Ниспадающее N 'Сервис'

            // Service menu: glossary, reference-list update, language choice and network settings.
            msiService = new ToolStripMenuItem(Localizable.MenuItems.Service[Localizable.lang]);

                #region msiUpdate Обновление списков справочников
                msiUpdate = new ToolStripMenuItem(Localizable.MenuItems.Update[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.Refresh_16x16.png")),
                    new EventHandler(OnUpdate)); 
                #endregion msiUpdate Обновление списков справочников
                
                #region msiSettings Ниспадающее N 'Изменить параметры'
                msiSettings = new ToolStripMenuItem(Localizable.MenuItems.Settings[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.Settings_16x16.png")),
                    new EventHandler(OnSettings));
                #endregion msiSettings Ниспадающее N 'Изменить параметры'

                #region msiLang Ниспадающее N 'Язык'
                msiLang = new ToolStripMenuItem(Localizable.MenuItems.LangMenu[Localizable.lang]);
                    #region msiRussian Русский
                    msiRussian = new ToolStripMenuItem(Localizable.MenuItems.LangRussian[Localizable.lang],
                        null, new EventHandler(OnLangRussian));
                    #endregion msiRussian Русский
                    #region msiEnglish Английский
                    msiEnglish = new ToolStripMenuItem(Localizable.MenuItems.LangEnglish[Localizable.lang],
                        null, new EventHandler(OnLangEnglish));
                    #endregion msiEnglish Английский

                    msiLang.DropDownItems.Add(msiRussian);
                    msiLang.DropDownItems.Add(msiEnglish);
                #endregion msiLang Ниспадающее N 'Язык'

            msiService.DropDownItems.Add(msiGlossary);
            msiService.DropDownItems.Add("-");
            msiService.DropDownItems.AddRange(new ToolStripMenuItem[] { msiUpdate, msiLang, msiSettings });

            #endregion

            #endregion Service Menu Description

            #region Window Menu Description

            #region MenuItem 'Окно' CTRL+SHIFT+W
            // Window menu. The first five entries are fixed: three layout commands, a separator
            // and Close All. UpdateMenuWindow later rebuilds the menu as those five plus a
            // separator and one entry per child, so n open children give 6 + n entries, and
            // MenuWatcher compares against that count.
            msiWindow = new ToolStripMenuItem(Localizable.MenuItems.Window[Localizable.lang]);
            msiCascade = new ToolStripMenuItem(Localizable.MenuItems.Cascade[Localizable.lang],
                Image.FromStream(a.GetManifestResourceStream("Client.Resources.application_double.png")),
                new EventHandler(OnCascade));
            msiTileVertical = new ToolStripMenuItem(Localizable.MenuItems.Vertical[Localizable.lang],
                Image.FromStream(a.GetManifestResourceStream("Client.Resources.application_tile_horizontal.png")),
                new EventHandler(OnTileVertical));
            msiTileHorizontal = new ToolStripMenuItem(Localizable.MenuItems.Horizontal[Localizable.lang],
                Image.FromStream(a.GetManifestResourceStream("Client.Resources.application_tile_vertical.png")),
                new EventHandler(OnTileHorizontal));
            msiCloseAll = new ToolStripMenuItem(Localizable.MenuItems.CloseAll[Localizable.lang],
                null, new EventHandler(OnCloseAll));
            msiWindow.DropDownItems.AddRange(new ToolStripMenuItem[] { msiCascade, msiTileVertical, msiTileHorizontal });
            msiWindow.DropDownItems.Add("-");
            msiWindow.DropDownItems.Add(msiCloseAll);
            #endregion MenuItem 'Окно' CTRL+SHIFT+W

            #endregion Window Menu Description

            #region Help Menu Description

            #region MenuItem 'Помощь'
            // Help menu: help file, licence, support request and, after a separator, About.
            msiHelp = new ToolStripMenuItem(Localizable.MenuItems.Help[Localizable.lang]);

                #region msiInfo Ниспадающее N 'Справка'
                msiInfo = new ToolStripMenuItem(Localizable.MenuItems.Info[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.Help_16x16.png")),
                    new EventHandler(OnInfo)); 
                #endregion msiInfo Ниспадающее N 'Справка'

                #region msiUserLicence Ниспадающее N 'Лицензия'
                msiUserLicence = new ToolStripMenuItem(Localizable.MenuItems.Title[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.licence.png")),
                    new EventHandler(OnUserLicence));
                #endregion msiUserLicence Ниспадающее N 'Лицензия'

                #region msiSupport Ниспадающее N 'Запрос в техническую поддержку'
                msiSupport = new ToolStripMenuItem(Localizable.MenuItems.Support[Localizable.lang],
                    Image.FromStream(a.GetManifestResourceStream("Client.Resources.phone.png")),
                    new EventHandler(OnSupport));
                #endregion msiSupport Ниспадающее N 'Запрос в техническую поддержку'

                #region msiAbout Ниспадающее N 'О программе'
                msiAbout = new ToolStripMenuItem(Localizable.MenuItems.About[Localizable.lang],
                    null, new EventHandler(OnAbout));
                #endregion msiAbout Ниспадающее N 'О программе'

            msiHelp.DropDownItems.AddRange(new ToolStripMenuItem[] { msiInfo, msiUserLicence, msiSupport });
            msiHelp.DropDownItems.Add("-");
            msiHelp.DropDownItems.AddRange(new ToolStripMenuItem[] { msiAbout });

            #endregion

            #endregion Help Menu Description

            #region Set Menu

            // Only these six become top-level items; msiGlossary is reached through Service.
            menuStrip.Items.AddRange(new ToolStripMenuItem[] { msiFile, msiEdit, msiDocument, msiService, msiWindow, msiHelp });

            #endregion
        }

        private void OnConnect(object sender, EventArgs e)
        {
            // Login returns at once when already connected, so this item does nothing while
            // online; MenuWatcher also disables it then.
            Login();
        }
        private void OnControlPanel(object sender, EventArgs e)
        {
            ShowMenuForm();
        }
        private void OnOpenFavorites(object sender, EventArgs e)
        {
            ShowFavoriteDocListForm();
        }
        private void OrganizeFavorites(object sender, EventArgs e) 
        {
            ShowAddToFavoriteForm(null);
        }
        /// <summary>
        /// Resets the navigation indices and closes every child, then reopens the start panel.
        /// MdiChildren returns an array, so closing forms inside the loop does not disturb the
        /// enumeration.
        /// </summary>
        private void OnCloseAll(object sender, EventArgs e)
        {
            next = 0;
            prev = 0;
            foreach (Form f in MdiChildren) f.Close();
            ShowMenuForm();
        }
        private void OnPageSetup(object sender, EventArgs e)
        {
            // EnableMetric shows margins in millimetres. The dialog edits the shared pageSettings
            // object, and on OK the field is set to the dialog's PageSettings.
            PageSetupDialog psd = new PageSetupDialog();
            psd.EnableMetric = true;
            psd.PageSettings = pageSettings;
            // Minimum top and bottom margins of 100 hundredths of an inch, which is one inch.
            psd.MinMargins.Top = 100;
            psd.MinMargins.Bottom = 100;
            if (psd.ShowDialog()== DialogResult.OK) 
            {
                pageSettings = psd.PageSettings;
            }
        }
        /// <summary>
        /// Works only while the viewer is active. When both texts exist the user chooses: Yes
        /// previews the translation, No the original, Cancel nothing. With only one text present no
        /// question is asked. The original is used when it exists, and otherwise the translation
        /// call is made.
        /// </summary>
        private void OnPreview(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
            {
                if (frmDocView.IsOriginalDocExist() && frmDocView.IsTranslateDocExist())
                {
                    DialogResult choice = MessageBox.Show(
                        Localizable.LMDIMain.MsgOnPrint[Localizable.lang],
                        Localizable.LMDIMain.Print[Localizable.lang],
                        MessageBoxButtons.YesNoCancel);
                    if (choice == DialogResult.Cancel) return;
                    else if (choice == DialogResult.Yes) frmDocView.PrintPreviewTranslate(pageSettings);
                    else frmDocView.PrintPreviewOriginal(pageSettings);
                }
                else if (frmDocView.IsOriginalDocExist()) frmDocView.PrintPreviewOriginal(pageSettings);
                else frmDocView.PrintPreviewTranslate(pageSettings);
            }
        }
        /// <summary>
        /// Same choice rules as OnPreview: Yes prints the translation, No the original, Cancel
        /// aborts. Without both texts it prints the original if present and otherwise the
        /// translation.
        /// </summary>
        private void OnPrint(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
            {
                if (frmDocView.IsOriginalDocExist() && frmDocView.IsTranslateDocExist())
                {
                    DialogResult choice = MessageBox.Show(
                        Localizable.LMDIMain.MsgOnPrint[Localizable.lang],
                        Localizable.LMDIMain.Print[Localizable.lang],
                        MessageBoxButtons.YesNoCancel);
                    if (choice == DialogResult.Cancel) return;
                    else if (choice == DialogResult.Yes) frmDocView.PrintTranslate(pageSettings);
                    else frmDocView.PrintOriginal(pageSettings);
                }
                else if (frmDocView.IsOriginalDocExist()) frmDocView.PrintOriginal(pageSettings);
                else frmDocView.PrintTranslate(pageSettings);
            }

        }
        /// <summary>
        /// Close raises FormClosing, where the user confirms and the lists are saved before logout.
        /// </summary>
        private void OnExit(object sender, EventArgs e)
        {
            Close();
        }
        private void OnSelectAll(object sender, EventArgs e)
        {
            // The viewer method is called with both values of its flag, so neither side is left
            // out.
            if (IsDocViewVisible()) 
            {
                frmDocView.SelectAll(true);              
                frmDocView.SelectAll(false);
            }
        }
        private void OnClearSelection(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
            {
                frmDocView.ClearSelection(true);
                frmDocView.ClearSelection(false);
            }
        }
        /// <summary>
        /// Chooses what to copy. With both texts present and both selected, the user picks: Yes
        /// copies the translation, No the original. With both present but only the original
        /// selected, the original is copied; with only the translation selected, or neither, the
        /// translation is copied. With one text present, the original is copied if it exists and
        /// otherwise the translation.
        /// </summary>
        private void OnCopy(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
            {
                if (frmDocView.IsOriginalDocExist() && frmDocView.IsTranslateDocExist())
                {
                    if (frmDocView.IsOriginalDocMarked() && frmDocView.IsTranslateDocMarked())
                    {
                        DialogResult choice = MessageBox.Show(
                            Localizable.LMDIMain.MsgOnCopy[Localizable.lang],
                            Localizable.LMDIMain.Copy[Localizable.lang],
                            MessageBoxButtons.YesNoCancel);
                        if (choice == DialogResult.Cancel)
                            return;
                        else if (choice == DialogResult.Yes)
                            frmDocView.OnCopyClick(this, new EventArgs());
                        else
                            frmDocView.OnCopyOrigClick(this, new EventArgs());
                    }
                    else if (frmDocView.IsOriginalDocMarked())
                        frmDocView.OnCopyOrigClick(this, new EventArgs());
                    else
                        frmDocView.OnCopyClick(this, new EventArgs());
                }
                else if (frmDocView.IsOriginalDocExist())
                    frmDocView.OnCopyOrigClick(this, new EventArgs());
                else
                    frmDocView.OnCopyClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// When both texts exist, Yes opens the find form on the translation (flag false) and No on
        /// the original (flag true). With one text, the flag is true exactly when the original
        /// exists.
        /// </summary>
        private void OnFind(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
            {
                if (frmDocView.IsOriginalDocExist() && frmDocView.IsTranslateDocExist())
                {
                    DialogResult choice = MessageBox.Show(
                        Localizable.LMDIMain.MsgOnFind[Localizable.lang],
                        Localizable.LMDIMain.Find[Localizable.lang],
                        MessageBoxButtons.YesNoCancel);
                    if (choice == DialogResult.Cancel)
                        return;
                    else if (choice == DialogResult.Yes)
                        frmDocView.ShowFindTextForm(false);
                    else
                        frmDocView.ShowFindTextForm(true);
                }
                else if (frmDocView.IsOriginalDocExist())
                    frmDocView.ShowFindTextForm(true);
                else
                    frmDocView.ShowFindTextForm(false);
            }
        }

        private void OnBookmarks(object sender, EventArgs e)
        {
        }

        private void OnComments(object sender, EventArgs e)
        {
        }
        private void OnHideComments(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The Document-menu commands below all forward to the viewer's own handlers with this form
        /// as sender, and only while the viewer is active.
        /// </summary>
        private void OnAddToFavorites(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
                frmDocView.OnAddToFavoritesClick(this, new EventArgs());
        }
        private void OnDocumentProperties(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
                frmDocView.OnPropertiesClick(this,new EventArgs());
        }
        private void OnDocumentTableOfContents(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
                frmDocView.OnTableOfContents(this, new EventArgs());
        }
        private void OnDocumentTableOfContentsOrig(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
                frmDocView.OnTableOfContentsOrig(this, new EventArgs());
        }
        private void OnDocumentComments(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
                frmDocView.OnComments(this, new EventArgs());
        }
        private void OnDocumentLinks(object sender, EventArgs e)
        {
            if (IsDocViewVisible())
                frmDocView.OnLinksClick(this, new EventArgs());
        }
        /// <summary>
        /// Unlike the other document commands, this checks only that the viewer exists and is not
        /// disposed, not that it is active. A selection in a background viewer therefore still
        /// becomes the glossary filter. The toolbar glossary button is also wired here.
        /// </summary>
        private void OnGlossary(object sender, EventArgs e)
        {
            string filter = "";
            if (frmDocView != null && !frmDocView.IsDisposed)
                filter = frmDocView.GetSelectionText();
            ShowGlossaryForm(filter);
        }
        private void OnStatistics(object sender, EventArgs e) { }

        private void OnUpdate(object sender, EventArgs e)
        {
            // Passes true, unlike the check made after login, which calls the same method with no
            // argument.
            UpdateApp ua = new UpdateApp();
            ua.CheckNewVersionOnServer(true);
        }
        private void OnSettings(object sender, EventArgs e)
        {
            // Modal network settings dialog; its result is not examined here.
            frmNetConfig frmNetConfig1 = new frmNetConfig();
            frmNetConfig1.ShowDialog();
        }
        private void OnLangRussian(object sender, EventArgs e)
        {
            // Choosing the language already in use does nothing.
            if (Localizable.lang == Lang.Russia) return;
            // The new language is stored and written to the config file at once. The warning is
            // then shown in the new language, because lang is changed first. Menus keep their old
            // captions until restart, but MenuWatcher moves the check mark on its next tick.
            Localizable.lang = Lang.Russia;
            Tools.WriteConfig(Global.ConfigFilePath);
            MessageBox.Show(Localizable.MenuItems.MustRestart[Localizable.lang],
                Localizable.Messages.Warning[Localizable.lang]);
        }
        private void OnLangEnglish(object sender, EventArgs e)
        {
            // Same steps as OnLangRussian, for English.
            if (Localizable.lang == Lang.English) return;
            Localizable.lang = Lang.English;
            Tools.WriteConfig(Global.ConfigFilePath);
            MessageBox.Show(Localizable.MenuItems.MustRestart[Localizable.lang],
                Localizable.Messages.Warning[Localizable.lang]);
        }
        private void OnCascade(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }
        private void OnTileVertical(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }
        private void OnTileHorizontal(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }
        private void OnInfo(object sender, EventArgs e)
        {
            // Opens the compiled help file by relative name with no topic; toolbar and menu hovers
            // choose topics through helpProvider1 instead.
            Help.ShowHelp(this, "HelpClient.chm");
        }
        private void OnSupport(object sender, EventArgs e)
        {
            ShowSupportForm();
        }
        private void OnAbout(object sender, EventArgs e)
        {
            ShowAboutForm();
        }
        private void OnUserLicence(object sender, EventArgs e)
        {
            ShowUserLicenceForm();
        }
        /// <summary>
        /// Инициализная кнопок ToolStrip
        /// </summary>
        private void InitializeToolStrip()
        {
            // Creates the toolbar buttons and adds them in groups: start | previous, next |
            // search, favourites, history | glossary | analytics, digest. Each hover handler
            // stores a help topic in Global.HelpTopic, so help shows the topic of the last item
            // hovered. Next shares the Previous hover handler, and Digest shares the Analytics
            // one.
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            tsbStart = new ToolStripButton();
            tsbPrevious = new ToolStripButton();
            tsbNext = new ToolStripButton();
            tsbTest = new ToolStripButton();
            tsbSearch = new ToolStripButton();
            tsbOpenFavorites = new ToolStripButton();
            tsbHistory = new ToolStripButton();
            tsbGlossary = new ToolStripButton();
            tsbAnalytics = new ToolStripButton();
            tsbDigest = new ToolStripButton();

            // Layout is suspended on the strip and the form while the buttons are added, and
            // resumed at the end of the method.
            toolStrip.SuspendLayout();
            SuspendLayout();
            // 
            // tsbStart кнопка 'Окно приложения'
            // 
            tsbStart.Image = Image.FromStream(a.GetManifestResourceStream("Client.Resources.logo24x24.png"));
            // ImageScaling None keeps the 24-pixel images at their own size instead of scaling
            // them to the strip.
            tsbStart.ImageScaling = ToolStripItemImageScaling.None;
            tsbStart.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsbStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsbStart.Name = "tsbStart";
            tsbStart.Text = Localizable.MenuItems.Start[Localizable.lang];
            tsbStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbStart.Click += new EventHandler(OnControlPanel);
            tsbStart.MouseHover += new EventHandler(tsbStart_MouseHover);

            // 
            // tsbPrevious кнопка 'Предыдущая страница'
            // 
            tsbPrevious.Image = Image.FromStream(a.GetManifestResourceStream("Client.Resources.Previous_24x24.png"));
            tsbPrevious.ImageScaling = ToolStripItemImageScaling.None;
            // Previous and Next show only an image. A ToolStripButton uses its Text as a tooltip
            // by default, so the localized text still appears on hover.
            tsbPrevious.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPrevious.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsbPrevious.Name = "tsbPrevious";
            tsbPrevious.Text = Localizable.MDIMainTooplStripItems.tsbPrevious[Localizable.lang];
            tsbPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbPrevious.Click += new EventHandler(tsbPrevious_Click);
            tsbPrevious.MouseHover += new EventHandler(tsbPrevious_MouseHover);
            // 
            // tsbNext кнопка 'Следующая страница'
            // 
            tsbNext.Image = Image.FromStream(a.GetManifestResourceStream("Client.Resources.next_24x24.png"));
            tsbNext.ImageScaling = ToolStripItemImageScaling.None;
            tsbNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsbNext.Name = "tsbNext";
            tsbNext.Text = Localizable.MDIMainTooplStripItems.tsbNext[Localizable.lang];
            tsbNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbNext.Click += new EventHandler(tsbNext_Click);
            tsbNext.MouseHover += new EventHandler(tsbPrevious_MouseHover);

            // 
            // tsbOpenFavorites
            // 
            tsbOpenFavorites.Image = Image.FromStream(a.GetManifestResourceStream("Client.Resources.OpenFavorites24x24.png"));
            tsbOpenFavorites.ImageScaling = ToolStripItemImageScaling.None;
            tsbOpenFavorites.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsbOpenFavorites.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsbOpenFavorites.Name = "tsbOpenFavorites";
            tsbOpenFavorites.Text = Localizable.MDIMainTooplStripItems.OpenFavorites[Localizable.lang];
            tsbOpenFavorites.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbOpenFavorites.Click += new EventHandler(tsbOpenFavoritesClick);
            tsbOpenFavorites.MouseHover += new EventHandler(tsbOpenFavorites_MouseHover);

            // 
            // tsbSearch кнопка 'Расширенный поиск'
            // 
            tsbSearch.Image = Image.FromStream(a.GetManifestResourceStream("Client.Resources.search24x24.png"));
            tsbSearch.ImageScaling = ToolStripItemImageScaling.None;
            tsbSearch.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsbSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsbSearch.Name = "tsbSearch";
            tsbSearch.Text = Localizable.MDIMainTooplStripItems.Search[Localizable.lang];
            tsbSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbSearch.Click += new EventHandler(tsbSearch_Click);
            tsbSearch.MouseHover += new EventHandler(tsbSearch_MouseHover);

            // 
            // tsbHistory кнопка 'История запросов'
            // 
            tsbHistory.Image = Image.FromStream(a.GetManifestResourceStream("Client.Resources.clock24x24.png"));
            tsbHistory.ImageScaling = ToolStripItemImageScaling.None;
            tsbHistory.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsbHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsbHistory.Text = Localizable.MDIMainTooplStripItems.History[Localizable.lang];
            tsbHistory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbHistory.Click += new EventHandler(tsbHistory_Click);
            tsbHistory.MouseHover += new EventHandler(tsbHistory_MouseHover);

            // 
            // tsbGlossary кнопка 'Глоссарий'
            // 
            tsbGlossary.Image = Image.FromStream(a.GetManifestResourceStream("Client.Resources.glossary24x24.png"));
            tsbGlossary.ImageScaling = ToolStripItemImageScaling.None;
            tsbGlossary.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsbGlossary.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsbGlossary.Name = "tsbStart";
            tsbGlossary.Text = Localizable.MDIMainTooplStripItems.Glossary[Localizable.lang];
            tsbGlossary.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbGlossary.Click += new EventHandler(OnGlossary);
            tsbGlossary.MouseHover += new EventHandler(tsbDictionary_MouseHover);

            // 
            // tsbAnalytics кнопка 'Аналитика'
            // 
            tsbAnalytics.Image = Image.FromStream(a.GetManifestResourceStream("Client.Resources.glass24x24.png"));
            tsbAnalytics.ImageScaling = ToolStripItemImageScaling.None;
            tsbAnalytics.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsbAnalytics.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsbAnalytics.Name = "tsbStart";
            tsbAnalytics.Text = Localizable.frmStart.Analytics[Localizable.lang];
            tsbAnalytics.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbAnalytics.Click += new EventHandler(tsbAnalytics_Click);
            tsbAnalytics.MouseHover += new EventHandler(tsbAnalytics_MouseHover);
            // 
            // tsbDigest кнопка 'Обзор'
            // 
            tsbDigest.Image = Image.FromStream(a.GetManifestResourceStream("Client.Resources.digest.png"));
            tsbDigest.ImageScaling = ToolStripItemImageScaling.None;
            tsbDigest.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsbDigest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsbDigest.Name = "tsbStart";
            tsbDigest.Text = Localizable.frmStart.Digest[Localizable.lang];
            tsbDigest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsbDigest.Click += new EventHandler(tsbDigest_Click);
            tsbDigest.MouseHover += new EventHandler(tsbAnalytics_MouseHover);

            // 
            // toolStrip
            // 
            // Кнопки ТулСтрип
            toolStrip.Items.Add(tsbStart);
            // Adding "-" creates a separator between the button groups.
            toolStrip.Items.Add("-");
            toolStrip.Items.AddRange(new ToolStripItem[] { tsbPrevious, tsbNext });
            toolStrip.Items.Add("-");
            toolStrip.Items.AddRange(new ToolStripItem[] { tsbSearch, tsbOpenFavorites, tsbHistory });
            toolStrip.Items.Add("-");
            toolStrip.Items.AddRange(new ToolStripItem[] { tsbGlossary });
            toolStrip.Items.Add("-");
            toolStrip.Items.AddRange(new ToolStripItem[] { tsbAnalytics, tsbDigest });
            toolStrip.ResumeLayout(false);

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The hover handlers only record a topic. MDIMain_HelpRequested copies it into the help
        /// keyword when help is asked for.
        /// </summary>
        private void tsbAnalytics_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "analytics-n-digestButtons.html";
        }
        private void tsbDictionary_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "dict-n-glossButtons.html";
        }
        private void tsbHistory_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "historyButton.html";
        }
        private void tsbSearch_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "extSearchButton.html";
        }
        private void tsbOpenFavorites_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "openFavoritesButton.html";
        }        
        private void tsbPrevious_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "back-forward_buttons.html";
        }
        private void OnMouseLeave(object sender, EventArgs e)
        {
            
        }
        private void tsbStart_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "startButton.html";
        }
        private void tsbNext_Click(object sender, EventArgs e)
        {
            // The toolbar button and child forms share the same logic through OnNext.
            OnNext();
        }
        /// <summary>
        /// Public so that child forms can call it through their CbOnNext delegate.
        /// </summary>
        public void OnNext()
        {
            // Looks up the active child's place in order and, unless it is already last or
            // missing, activates the child stored in the next slot. Example: with order.Items
            // [2,0,1] and child 0 active, the place is 1, so MdiChildren[1] is shown. Previous is
            // enabled afterwards in every case, until the next MenuWatcher tick recomputes it.
            int nextPos = FindPositionInOrder(ActiveMdiChild);
            if (nextPos < order.Items.Count - 1 && nextPos != -1)
            {
                MdiChildren[order.Items[nextPos + 1]].Show();
                MdiChildren[order.Items[nextPos + 1]].Activate();
            }         
            tsbPrevious.Enabled = true;
        }

        private void tsbPrevious_Click(object sender, EventArgs e)
        {
            OnPrevious();
        }
        public void OnPrevious()
        {
            // A place of 0 (already first) or -1 (not in order) leaves everything unchanged.
            // Otherwise the child stored in the previous slot is activated and Next is enabled.
            int prevPos = FindPositionInOrder(ActiveMdiChild);
            if (prevPos > 0)
            {
                MdiChildren[order.Items[prevPos - 1]].Show();
                MdiChildren[order.Items[prevPos - 1]].Activate();
                tsbNext.Enabled = true;
            }
        }

        private void tsbSearch_Click(object sender, EventArgs e)
        {
            ShowExtendedSearchsForm();
        }
        private void tsbOpenFavoritesClick(object sender, EventArgs e)
        {
            ShowFavoriteDocListForm();
        }
        private void tsbHistory_Click(object sender, EventArgs e)
        {
            ShowHistoryForm();
        }
        private void tsbGlossary_Click(object sender, EventArgs e)
        {
            ShowGlossaryForm("");
        }
        private void tsbAnalytics_Click(object sender, EventArgs e)
        {
            // Both analytics buttons open the same single form; the flag selects the digest mode.
            ShowAnalyticsForm(false);
        }
        private void tsbDigest_Click(object sender, EventArgs e)
        {
            ShowAnalyticsForm(true);
        }

        // Обработчик для загрузки формы
        private void MDIMain_Load(object sender, EventArgs e)
        {
            // The menu and toolbar are built before anything reads their items. The timer's
            // MenuWatcher and SetHelp both use these strips.
            CreateMainMenu();
            InitializeToolStrip();

            SetLocal();
            SetHelp();

            // The network core must exist before Login, which reads Global.nc.ConnectionState
            // first thing.
            Global.nc = new NetCore(this);

            Login();
        }
        private void SetHelp(){
            // The help provider uses Topic navigation for this form. The hover handlers below then
            // change only the keyword, which is the topic file name.
            helpProvider1.HelpNamespace = Global.HelpNamespace;
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            
            // Default topic until a strip or button is hovered.
            Global.HelpTopic = "mainWindow.html";
            this.menuStrip.MouseHover += new EventHandler(menuStrip_MouseHover);
            this.toolStrip.MouseHover += new EventHandler(toolStrip_MouseHover);
        }
        private void toolStrip_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "mainToolbar.html";
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }
        private void menuStrip_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "mainMenu.html";
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }

        // Методы для показа форм (вызывается в mdi-родителе)
        public void ShowMenuForm()
        {
            if (frmStart == null || frmStart.IsDisposed)
            {
                frmStart = new frmStart();
                // The panel is owned by this form rather than made an MDI child, so it is not
                // counted in MdiChildren or in the navigation order.
                this.AddOwnedForm(frmStart);
                frmStart.CbRefreshRecents = this.RefreshRecents;
                frmStart.CbShowDocView = this.ShowDocViewForm;
                frmStart.CbShowRecentDoc = this.ShowRecentDocListForm;
                frmStart.CbShowExtendedSearchs = this.ShowExtendedSearchsForm;
                frmStart.CbShowFavoriteDocList = this.ShowFavoriteDocListForm;
                frmStart.CbShowAnalyticsForm = this.ShowAnalyticsForm;
                frmStart.CbShowNewDocList = this.ShowNewDocListForm;
                frmStart.CbShowDocList = this.ShowSearchDocListForm;
                frmStart.CbShowHistory = this.ShowHistoryForm;
                frmStart.CbActiveMdiChild = this.GetActiveMdiChild;
                frmStart.CbLogin = this.Login;
                frmStart.CbShowLinkedDocsForm = this.ShowLinkedDocsForm;
                frmStart.CbShowAddToFavoriteForm = this.ShowAddToFavoriteForm;
                frmStart.CbIsActiveAddToFavoriteForm = this.isActiveAddToFavoriteForm;
            }
            frmStart.RefreshRecent();
            frmStart.Show();
            frmStart.Activate();
        }
        /// <summary>
        /// For every item in the control list it fetches the document and collects into
        /// item.NewLinks the links that the item says need an update. It then builds a single
        /// message listing each distinct parent name once. Example: items under parents X, X and Y
        /// that all have new links give the Amendments text followed by "X\r\n" and "Y\r\n".
        /// Nothing is shown when no item has new links. One GetDocument call is made per item.
        /// </summary>
        private void CheckControlItems()
        {
            string message = null;
            List<string> spravName = new List<string>();
            Client.AS.DocEntry d;
            foreach (OnControlItem item in Global.SpravControl.Items)
            {
                // The false argument is passed through to the network core unchanged. The returned
                // entry's DocItem is used directly.
                d = Global.nc.GetDocument(item.docID,false);
                foreach (Client.AS.DocLinkItem link in d.DocItem.LinkTo)
                {
                    if (item.NeedsToUpdate(link))
                        item.NewLinks.Add(link);
                }
                if (item.NewLinks.Count > 0)
                {
                    if (message == null) message = Localizable.Messages.Amendments[Localizable.lang];
                    // Both branches come down to adding the parent name only if it is not in
                    // spravName yet. The loop leaves i equal to Count exactly when no earlier name
                    // matched.
                    if (spravName.Count < 1)
                    {
                        spravName.Add(item.Parent.Name);
                        message += spravName[spravName.Count - 1] + "\r\n";
                    }
                    else
                    {
                        int i = 0;
                        foreach (string s in spravName)
                        {
                            if (s.Equals(item.Parent.Name))
                                break;
                            i++;
                        }
                        if (i == spravName.Count)
                        {
                            spravName.Add(item.Parent.Name);
                            message += spravName[spravName.Count - 1] + "\r\n";
                        }
                    }
                }
            }
            if (message != null) 
                MessageBox.Show(message, Localizable.LMDIMain.MDIMainTitle[Localizable.lang],
                                       MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public bool isActiveAddToFavoriteForm()
        {
            // Used by the start panel to tell whether the favourites dialog currently has focus;
            // false when that dialog was never opened or has been disposed.
            return frmAddToFavorite != null && !frmAddToFavorite.IsDisposed
                   && frmAddToFavorite.IsActive;
        }
        public void ShowRecentDocListForm()
        {            
            // Closing the modeless start panel disposes it, which is why ShowMenuForm checks
            // IsDisposed.
            frmStart.Close();
            if (frmRecentDocList == null || frmRecentDocList.IsDisposed)
            {
                // Delegates are assigned only when the window is created; a reused window keeps
                // the ones it was given then.
                frmRecentDocList = new frmDocList();
                frmRecentDocList.DocListType = frmDocList.DocListTypes.Recent;
                frmRecentDocList.MdiParent = this;
                frmRecentDocList.CbShowAddToFavoriteForm = this.ShowAddToFavoriteForm;
                frmRecentDocList.CbShowDocView = this.ShowDocViewForm;
                frmRecentDocList.CbOptimizeThematics = this.OptimizeThematics;
                frmRecentDocList.CbRefreshRecents = this.RefreshRecents;
                frmRecentDocList.CbOnDeactivateChildForm = this.OnDeactivateChildForm;
                frmRecentDocList.CbShowMenu = this.ShowMenuForm;
                frmRecentDocList.CbOnPrevious = this.OnPrevious;
                frmRecentDocList.CbOnNext = this.OnNext;
                frmRecentDocList.CbShowLinkedDocsForm = this.ShowLinkedDocsForm;
            }
            frmRecentDocList.Show();
            frmRecentDocList.Activate();
            // The list is sorted before RefreshData so the refreshed view shows recent documents
            // in sorted order each time it is shown.
            frmRecentDocList.SortRecent();
            frmRecentDocList.RefreshData();
        }
        public void RefreshRecents()
        {            
            // Refreshes the recent list only when that window already exists; it is shown and
            // activated again in the process. Nothing is created otherwise.
            if (frmRecentDocList != null && !frmRecentDocList.IsDisposed)
                this.ShowRecentDocListForm();
            if (frmStart != null && !frmStart.IsDisposed) return;
        }
        public void ShowFavoriteDocListForm()
        {
            // Single favourites window; RefreshData runs on every call so that changes made
            // elsewhere show up.
            frmStart.Close();
            if (frmFavoriteDocList == null || frmFavoriteDocList.IsDisposed)
            {
                frmFavoriteDocList = new frmDocList();
                frmFavoriteDocList.DocListType = frmDocList.DocListTypes.Favorite;
                frmFavoriteDocList.MdiParent = this;
                frmFavoriteDocList.CbShowAddToFavoriteForm = this.ShowAddToFavoriteForm;
                frmFavoriteDocList.CbShowDocView = this.ShowDocViewForm;
                frmFavoriteDocList.CbOptimizeThematics = this.OptimizeThematics;
                frmFavoriteDocList.CbRefreshRecents = this.RefreshRecents;
                frmFavoriteDocList.CbOnDeactivateChildForm = this.OnDeactivateChildForm;
                frmFavoriteDocList.CbShowMenu = this.ShowMenuForm;
                frmFavoriteDocList.CbOnPrevious = this.OnPrevious;
                frmFavoriteDocList.CbOnNext = this.OnNext;
                frmFavoriteDocList.CbShowLinkedDocsForm = this.ShowLinkedDocsForm;
            }
            frmFavoriteDocList.Show();
            frmFavoriteDocList.Activate();           
            frmFavoriteDocList.RefreshData();
        }
        /// <summary>
        /// Opens a new modal dialog each time. A null entry, as sent by the Organize Favorites menu
        /// item, opens it without a document. After the dialog closes, an open favourites window is
        /// refreshed at its currently selected node.
        /// </summary>
        public void ShowAddToFavoriteForm(SearchResultItem docEntry)
        {
            frmAddToFavorite = new frmAddToFavorite(docEntry);
            frmAddToFavorite.ShowDialog();
            if (frmFavoriteDocList != null && !frmFavoriteDocList.IsDisposed)
                frmFavoriteDocList.RefreshFavorites(frmFavoriteDocList.CurrentSelectedNode());
        }
        public void ShowSearchDocListForm(SearchResult SearchResponse,SearchQuery query,bool toShowInNewForm)
        {
            frmStart.Close();
            // Disposed search windows are dropped first, so the last element is always a live
            // window when the list is non-empty.
            if (frmSearchDocList != null)
                frmSearchDocList.RemoveAll(isDisposedForm);
            if (frmSearchDocList == null) frmSearchDocList = new List<frmDocList>();
            // A new window is added when the caller asks for one or when none is left; otherwise
            // the last window is reused and its results are replaced. Example: two windows, the
            // second one disposed, and toShowInNewForm false: pruning leaves one, and that one
            // receives the new results.
            if (toShowInNewForm || (!toShowInNewForm && frmSearchDocList.Count < 1))
                frmSearchDocList.Add(new frmDocList());

            // All settings below go to the last window, whether new or reused, and delegates are
            // reassigned even on reuse.
            frmSearchDocList[frmSearchDocList.Count - 1].DocListType = frmDocList.DocListTypes.Search;
            frmSearchDocList[frmSearchDocList.Count - 1].MdiParent = this;
            // The caption is the localized prefix followed by the criteria summary that
            // SearchTitle builds.
            frmSearchDocList[frmSearchDocList.Count - 1].Text = Localizable.frmDocList.SearchTitle[Localizable.lang] + SearchTitle(query);
            frmSearchDocList[frmSearchDocList.Count - 1].CbShowAddToFavoriteForm = this.ShowAddToFavoriteForm;
            frmSearchDocList[frmSearchDocList.Count - 1].CbShowDocView = this.ShowDocViewForm;
            frmSearchDocList[frmSearchDocList.Count - 1].CbOptimizeThematics = this.OptimizeThematics;
            frmSearchDocList[frmSearchDocList.Count - 1].CbRefreshRecents = this.RefreshRecents;
            frmSearchDocList[frmSearchDocList.Count - 1].CbOnDeactivateChildForm = this.OnDeactivateChildForm;
            frmSearchDocList[frmSearchDocList.Count - 1].CbShowMenu = this.ShowMenuForm;
            frmSearchDocList[frmSearchDocList.Count - 1].CbOnPrevious = this.OnPrevious;
            frmSearchDocList[frmSearchDocList.Count - 1].CbOnNext = this.OnNext;
            frmSearchDocList[frmSearchDocList.Count - 1].CbShowLinkedDocsForm = this.ShowLinkedDocsForm;
            frmSearchDocList[frmSearchDocList.Count - 1].SearchResponse = SearchResponse;
            frmSearchDocList[frmSearchDocList.Count - 1].AssignQuery(query);
            frmSearchDocList[frmSearchDocList.Count - 1].isNewSearch = true;
            frmSearchDocList[frmSearchDocList.Count - 1].Show();
            frmSearchDocList[frmSearchDocList.Count - 1].Activate();
            frmSearchDocList[frmSearchDocList.Count - 1].RefreshData();
            // An open history window has its grid refreshed after a search list has been shown.
            if (frmHistory != null && !frmHistory.IsDisposed)
                frmHistory.RefreshGrid();
        }
        /// <summary>
        /// Single window for new documents; the response and query replace whatever it showed
        /// before. The toShowInNewForm flag is not read here.
        /// </summary>
        public void ShowNewDocListForm(SearchResult SearchResponse, SearchQuery query, bool toShowInNewForm)
        {
            frmStart.Close();
            if (frmNewDocList == null || frmNewDocList.IsDisposed)
            {
                frmNewDocList = new frmDocList();
                frmNewDocList.DocListType = frmDocList.DocListTypes.New;
                frmNewDocList.MdiParent = this;
                frmNewDocList.CbShowAddToFavoriteForm = this.ShowAddToFavoriteForm;
                frmNewDocList.CbShowDocView = this.ShowDocViewForm;
                frmNewDocList.CbOptimizeThematics = this.OptimizeThematics;
                frmNewDocList.CbRefreshRecents = this.RefreshRecents;
                frmNewDocList.CbOnDeactivateChildForm = this.OnDeactivateChildForm;
                frmNewDocList.CbShowMenu = this.ShowMenuForm;
                frmNewDocList.CbOnPrevious = this.OnPrevious;
                frmNewDocList.CbOnNext = this.OnNext;
                frmNewDocList.CbShowLinkedDocsForm = this.ShowLinkedDocsForm;
            }
            frmNewDocList.SearchResponse = SearchResponse;
            frmNewDocList.SearchQuery = query;
            frmNewDocList.Show();
            frmNewDocList.Activate();
            frmNewDocList.RefreshData();
        }
        /// <summary>
        /// One viewer serves every document. Each call loads the given document into the same
        /// window after showing and activating it.
        /// </summary>
        public void ShowDocViewForm(int doc_id, int[] thematics,string keywords,string bookmark)
        {
            frmStart.Close();
            if (frmDocView == null || frmDocView.IsDisposed)
            {
                frmDocView = new frmDocView();
                frmDocView.MdiParent = this;
                frmDocView.CbShowDocView = this.ShowDocViewForm;
                frmDocView.CbLogin = this.Login;
                frmDocView.CbShowLinkedDocsForm = this.ShowLinkedDocsForm;
            }
            frmDocView.Show();
            frmDocView.Activate();
            frmDocView.LoadDocumentFromDB(doc_id, thematics,keywords,bookmark);
        }
        /// <summary>
        /// Single extended search window, with delegates for showing result lists, returning to the
        /// menu and logging in.
        /// </summary>
        public void ShowExtendedSearchsForm()
        {
            frmStart.Close();
            if (frmExtSearch == null || frmExtSearch.IsDisposed)
            {
                frmExtSearch = new frmExtSearch();
                frmExtSearch.MdiParent = this;
                frmExtSearch.CbShowDocList = this.ShowSearchDocListForm;
                frmExtSearch.CbOnDeactivateChildForm = this.OnDeactivateChildForm;
                frmExtSearch.CbShowMenu = this.ShowMenuForm;
                frmExtSearch.CbLogin = this.Login;
            }
            frmExtSearch.Show();
            frmExtSearch.Activate();
        }
        /// <summary>
        /// Always creates a new window and appends it before checking the document's links. When
        /// links are absent, only a message is shown and the new window is not shown. For correct
        /// or incorrect links the window is shown and activated.
        /// </summary>
        public void ShowLinkedDocsForm(DocItem doc)
        {
            if (frmLinkedDocs == null) frmLinkedDocs = new List<frmLinkedDocs>();
            frmLinkedDocs.Add(new frmLinkedDocs(doc));
            frmLinkedDocs[frmLinkedDocs.Count - 1].MdiParent = this;
            frmLinkedDocs[frmLinkedDocs.Count - 1].CbShowAddToFavoriteForm = this.ShowAddToFavoriteForm;
            frmLinkedDocs[frmLinkedDocs.Count - 1].CbShowDocView = this.ShowDocViewForm;
            frmLinkedDocs[frmLinkedDocs.Count - 1].CbOptimizeThematics = this.OptimizeThematics;
            frmLinkedDocs[frmLinkedDocs.Count - 1].CbRefreshRecents = this.RefreshRecents;
            frmLinkedDocs[frmLinkedDocs.Count - 1].CbOnDeactivateChildForm = this.OnDeactivateChildForm;
            frmLinkedDocs[frmLinkedDocs.Count - 1].CbShowMenu = this.ShowMenuForm;
            frmLinkedDocs[frmLinkedDocs.Count - 1].CbOnPrevious = this.OnPrevious;
            frmLinkedDocs[frmLinkedDocs.Count - 1].CbOnNext = this.OnNext;
            frmLinkedDocs[frmLinkedDocs.Count - 1].CbShowLinkedDocsForm = this.ShowLinkedDocsForm;            
            switch (Tools.areAnyLinks(doc))
            {
                case Tools.DocLinksCorrectness.Absent:
                    MessageBox.Show(Localizable.Messages.NoLinks[Localizable.lang],
                                    Localizable.LMDIMain.MDIMainTitle[Localizable.lang],
                                    MessageBoxButtons.OK,MessageBoxIcon.Information);
                    break;
                case Tools.DocLinksCorrectness.Correct:
                case Tools.DocLinksCorrectness.Incorrect:
                    frmLinkedDocs[frmLinkedDocs.Count - 1].Show();
                    frmLinkedDocs[frmLinkedDocs.Count - 1].Activate();
                    break;
            }
        }
        /// <summary>
        /// Used through the history window's delegate. It reuses or creates the search window and
        /// then loads the given query into it. The start panel is not closed on this path.
        /// </summary>
        public void ShowQueryInExtendedSearchsForm(SearchQuery query)
        {
            if (frmExtSearch == null || frmExtSearch.IsDisposed)
            {
                frmExtSearch = new frmExtSearch();
                frmExtSearch.MdiParent = this;
                frmExtSearch.CbShowDocList = this.ShowSearchDocListForm;
                frmExtSearch.CbOnDeactivateChildForm = this.OnDeactivateChildForm;
                frmExtSearch.CbShowMenu = this.ShowMenuForm;
            }
            frmExtSearch.Show();
            frmExtSearch.Activate();
            frmExtSearch.ShowQuery(query);
        }
        /// <summary>
        /// Single history window; it can send a stored query back to the search form or open a
        /// result list.
        /// </summary>
        public void ShowHistoryForm()
        {
            frmStart.Close();
            if (frmHistory == null || frmHistory.IsDisposed)
            {
                frmHistory = new frmHistory1();
                frmHistory.MdiParent = this;
                frmHistory.CbShowQueryInExtendedSearchsForm = this.ShowQueryInExtendedSearchsForm;
                frmHistory.CbShowDocList = this.ShowSearchDocListForm;
                frmHistory.CbOnDeactivateChildForm = this.OnDeactivateChildForm;
                frmHistory.CbShowMenu = this.ShowMenuForm;
                frmHistory.CbOnPrevious = this.OnPrevious;
                frmHistory.CbOnNext = this.OnNext;
            }
            frmHistory.Show();
            frmHistory.Activate();            
        }
        public void ShowGlossaryForm(string filter)
        {
            // Unlike most Show methods, this checks for null before closing the start panel, so it
            // works before the panel has ever been created.
            if (frmStart != null)
                frmStart.Close();
            if (frmGlossary == null || frmGlossary.IsDisposed)
            {
                // The active child is handed to the glossary only when the glossary window is
                // first created. A reused glossary keeps the child it was given, and only its
                // filter changes on later calls.
                if (ActiveMdiChild == null || ActiveMdiChild.IsDisposed)
                    frmGlossary = new frmGlossary(null);
                else
                    frmGlossary = new frmGlossary(ActiveMdiChild);
                frmGlossary.MdiParent = this;
                frmGlossary.CbOnDeactivateChildForm = this.OnDeactivateChildForm;
                frmGlossary.CbShowMenu = this.ShowMenuForm;
                frmGlossary.CbOnPrevious = this.OnPrevious;
                frmGlossary.CbOnNext = this.OnNext;
            }
            frmGlossary.Show();
            frmGlossary.Activate();
            frmGlossary.SetFilter(filter);
        }
        public void ShowAnalyticsForm(bool digest)
        {
            frmStart.Close();
            if (frmAnalytics == null || frmAnalytics.IsDisposed)
            {
                frmAnalytics = new frmAnalytics();
                frmAnalytics.MdiParent = this;
                frmAnalytics.CbOnDeactivateChildForm = this.OnDeactivateChildForm;
                frmAnalytics.CbShowMenu = this.ShowMenuForm;
                frmAnalytics.CbOnPrevious = this.OnPrevious;
                frmAnalytics.CbOnNext = this.OnNext;
            }
            // The mode is set on every call, so the same window switches between analytics and
            // digest.
            frmAnalytics.Digest = digest;
            frmAnalytics.Show();
            frmAnalytics.Activate();
            // The Window menu is rebuilt at once rather than waiting for MenuWatcher's count
            // check.
            UpdateMenuWindow();
        }
        /// <summary>
        /// Single support window with no callbacks wired; like the glossary, it guards against an
        /// absent start panel.
        /// </summary>
        public void ShowSupportForm()
        {
            if (frmStart != null)
                frmStart.Close();
            if (frmSupport == null || frmSupport.IsDisposed)
            {
                frmSupport = new frmSupport();
                frmSupport.MdiParent = this;
            }
            frmSupport.Show();
            frmSupport.Activate();
        }
        public void ShowAboutForm()
        {
            // A new modal About dialog is created each time.
            frmAbout = new frmAbout();
            this.AddOwnedForm(frmStart);
            frmAbout.ShowDialog();
            frmAbout.Activate();
        }
        public void ShowUserLicenceForm()
        {
            // A new modal licence dialog is created each time.
            frmUserLicence = new frmUserLicence();
            this.AddOwnedForm(frmStart);
            frmUserLicence.ShowDialog();
            frmUserLicence.Activate();
        }
        /// <summary>
        /// Given to the start panel as CbActiveMdiChild so it can read the active child.
        /// </summary>
        public Form GetActiveMdiChild()
        {
            return ActiveMdiChild;
        }
        /// <summary>
        /// Returns at once if already connected. Otherwise it shows the login dialog, prefilled
        /// from login.txt, and on Cancel returns with no connection. On failure it shows the error
        /// and calls itself, so the dialog reappears until a login succeeds or the user cancels. On
        /// success it saves the login name, sets the database choice, loads lists and licence data
        /// and opens the start panel.
        /// </summary>
        private void Login()
        {
            if (Global.nc.ConnectionState.Connected) return;
            frmLogin f = new frmLogin();
            f.Owner = this;
            // Only the first line of login.txt in the data folder is read, as the user name to
            // prefill.
            loginNameFile = Global.DataFolderPath + "\\login.txt";
            if (System.IO.File.Exists(loginNameFile))
            {
                System.IO.StreamReader si = new System.IO.StreamReader(loginNameFile);
                f.Login = si.ReadLine();
                si.Close();
            }
            DialogResult dr = f.ShowDialog();
            if (dr == DialogResult.Cancel)
                return;

            // The Windows user name is hashed and sent together with the hardware key held in
            // Global.HWKey.
            string pcHash = Tools.GetHash(System.Environment.UserName);
            // The login is lower-cased before sending. The unmodified text is what gets written
            // back to login.txt.
            OnLogin adInfo = Global.nc.Login(f.Login.ToLower(), f.Password, Global.HWKey, pcHash);
            // After a failed attempt the recursive call handles any retry. When it returns, this
            // call ends too, because the success branch is skipped.
            if (!Global.nc.ConnectionState.Connected)
            {
                MessageBox.Show(Global.nc.ConnectionState.Message, Localizable.Messages.Error[Localizable.lang],
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Login();
            }
            else
            {
                // FileMode.Create replaces any earlier login.txt, so it always holds only the last
                // successful login as typed.
                System.IO.FileStream fs = new System.IO.FileStream(loginNameFile, System.IO.FileMode.Create);
                System.IO.StreamWriter so = new System.IO.StreamWriter(fs);
                so.WriteLine(f.Login);
                so.Close();
                fs.Close();

                // The lists loaded by an earlier login in this run are written under their own
                // prefix before it changes.
                SaveLists();

                // A login ending in "_en" selects database index 1 and the "_en" prefix. Any other
                // login selects index 0 and no prefix. The check is case-insensitive, as the login
                // sent is.
                if (f.Login.ToLower().EndsWith("_en")){
                    Global.Options.dbIndex = 1;
                    Global.Options.dbPref = "_en";
                }else{ 
                    Global.Options.dbIndex = 0;
                    Global.Options.dbPref="";
                }

                // When the server info reports outdated reference lists, the update dialog opens,
                // and the config is written only if the user finishes with OK.
                int needUpdateSprav = Tools.GetInvalidSpravCount(adInfo);
                if (needUpdateSprav > 0)
                {  
                    frmUpdateSprav fupdsp = new frmUpdateSprav(adInfo, needUpdateSprav, Global.nc);
                    DialogResult tr = fupdsp.ShowDialog();
                    if (tr == DialogResult.OK)
                        Tools.WriteConfig(Global.ConfigFilePath);
                }
                // Loaded after dbIndex and dbPref are set above, so these read the files of the
                // prefix chosen by this login. listsLoaded then allows SaveLists to write them
                // back later.
                Global.SpravRecent.Load(Global.SpravRecentPath);
                Global.SpravFavorite.Load(Global.SpravFavoritePath);
                Global.SpravHistory.Load(Global.SpravHistoryPath);
                Global.SpravControl.Load(Global.SpravToControlPath);
                listsLoaded = true;

                Tools.ReadSprav();

                // Service addresses come from the server's login reply and replace any earlier
                // values.
                Global.OnlineURL = adInfo.OnlineURL;
                Global.SupportURL = adInfo.SupportURL;
                Global.UpdateURL = adInfo.UpdateURL;

                // Runs the version check with no argument, unlike the Update menu item, which
                // passes true.
                UpdateApp ua = new UpdateApp();
                ua.CheckNewVersionOnServer();

                // Licence limits and permissions from the login reply are copied into
                // Global.UserLicence field by field.
                Global.UserLicence.AllowCopy = adInfo.UserLicence.AllowCopy;
                Global.UserLicence.AllowPrint = adInfo.UserLicence.AllowPrint;
                Global.UserLicence.DateExpiration = adInfo.UserLicence.DataExpiration;
                Global.UserLicence.MaxOpenDocs = adInfo.UserLicence.MaxOpenDoc;
                Global.UserLicence.MaxSessions = adInfo.UserLicence.MaxSession;
                Global.UserLicence.Jurisdictions = adInfo.UserLicence.PartList;
                Global.UserLicence.Thematics = adInfo.UserLicence.TypeList;
                Global.UserLicence.AllowAllOriginalParts = adInfo.UserLicence.AllowAllOriginalParts;
                Global.UserLicence.AllowAllOriginalTypes = adInfo.UserLicence.AllowAllOriginalTypes;
                // The demo check uses the login stored in the connection credential, compared
                // case-insensitively. Analytics and digest are disabled for a demo login and
                // enabled again for any other.
                if (Global.nc.ConnectionState.Credential.Login.ToLower() == "demo")
                {
                    Global.IsDemo = true;
                    tsbAnalytics.Enabled = false;
                    tsbDigest.Enabled = false;
                    frmDemoInform fdi = new frmDemoInform();
                    fdi.Owner = this;

                    if (fdi.ShowDialog() == DialogResult.OK)
                        fdi.Close();
                }
                else
                {
                    Global.IsDemo = false;
                    tsbAnalytics.Enabled = true;
                    tsbDigest.Enabled = true;
                }
                // The start panel opens before CheckControlItems, so any amendment notice appears
                // over it.
                ShowMenuForm();
                CheckControlItems();
            }
        }
        /// <summary>
        /// Writes the four lists to the files of the current prefix. A run with no login has not
        /// loaded them, so it leaves the files as they are.
        /// </summary>
        private void SaveLists()
        {
            if (!listsLoaded) return;
            Global.SpravRecent.Save(Global.SpravRecentPath);
            Global.SpravFavorite.Save(Global.SpravFavoritePath);
            Global.SpravHistory.Save(Global.SpravHistoryPath);
            Global.SpravControl.Save(Global.SpravToControlPath);
        }
        private void Logout()
        {
            // Called only while closing, after the lists have been saved.
            Global.nc.Logout();
        }
        private void SetLocal()
        {
            // Only the window title is localized here; menu and button captions come from the
            // Localizable tables as they are built.
            this.Text = Localizable.LMDIMain.MDIMainTitle[Localizable.lang];
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Every tick brings the menus, buttons and Window list in line with the current
            // connection, active viewer and child list.
            MenuWatcher();
        }
        /// <summary>
        /// The lists are saved as they are, empty or not, when a login loaded them.
        /// </summary>
        private void MDIMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No cancels the close, and neither SaveLists nor Logout runs.
            if (MessageBox.Show(Localizable.LMDIMain.MDIMainClosing[Localizable.lang], 
                                Localizable.Messages.Warning[Localizable.lang], 
                                MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }

            //сохранение последних просмотренных и избранных документов
            SaveLists();

            // Logout follows SaveLists, so the lists are written before the session ends.
            Logout();
        }

        /// <summary>
        /// Runs every 500 ms. The connection and viewer blocks act only when their state changed
        /// since the last tick. Close All, the language check marks, the Window list count and the
        /// navigation buttons are recomputed on every tick. Example: when the connection drops, the
        /// next tick disables the toolbar and most File items, hides Edit, Document and Window, and
        /// enables Connect.
        /// </summary>
        private void MenuWatcher()
        {
            // The previous connection value is stored first, so each change is handled exactly
            // once.
            if (prevConnected != Global.nc.ConnectionState.Connected)
            {
                prevConnected = Global.nc.ConnectionState.Connected;
                if (Global.nc.ConnectionState.Connected)
                {
                    toolStrip.Enabled = true;
                    msiConnect.Enabled = false;
                    msiStart.Enabled = true;
                    msiOpenFavorites.Enabled = true;
                    msiOrganizeFavorites.Enabled = true;
                    msiPageSetup.Enabled = true;
                    // When the connection returns, print and preview are enabled only if the
                    // viewer is active at that moment. Otherwise the viewer block below takes care
                    // of them once the viewer becomes active.
                    if (IsDocViewVisible())
                    {
                        msiPrint.Enabled = true;
                        msiPreview.Enabled = true;
                        msiEdit.Visible = true;
                        msiDocument.Visible = true;
                    }
                    msiUpdate.Enabled = true;
                    msiWindow.Visible = true;
                }
                else
                {
                    toolStrip.Enabled = false;
                    msiConnect.Enabled = true;
                    msiStart.Enabled = false;
                    msiOpenFavorites.Enabled = false;
                    msiOrganizeFavorites.Enabled = false;
                    msiPageSetup.Enabled = false;
                    msiPrint.Enabled = false;
                    msiPreview.Enabled = false;
                    msiEdit.Visible = false;
                    msiDocument.Visible = false;
                    msiUpdate.Enabled = false;
                    msiWindow.Visible = false;
                }
            }
            // Print, preview, Edit and Document follow the active viewer, but only while
            // connected. Going offline with the viewer active takes the else branch and hides
            // them.
            if (prevDocViewVisible != IsDocViewVisible())
            {
                prevDocViewVisible = IsDocViewVisible();
                if (prevDocViewVisible && Global.nc.ConnectionState.Connected)
                {
                    msiPrint.Enabled = true;
                    msiPreview.Enabled = true;
                    msiEdit.Visible = true;
                    msiDocument.Visible = true;
                }
                else
                {
                    msiPrint.Enabled = false;
                    msiPreview.Enabled = false;
                    msiEdit.Visible = false;
                    msiDocument.Visible = false;
                }
            }
            // Close All is available only while at least one child is open.
            if (MdiChildren.Length < 1)
            {
                msiCloseAll.Enabled = false;
                tsbPrevious.Enabled = false;
                tsbNext.Enabled = false;
            }
            else
            {
                msiCloseAll.Enabled = true;
            }
            if (Localizable.lang == Lang.Russia)
            {
                msiRussian.Checked = true;
                msiEnglish.Checked = false;
            }
            else
            {
                msiRussian.Checked = false;
                msiEnglish.Checked = true;
            }
            // Rebuilds the Window list when its size no longer matches 6 + the number of children.
            // Example: with 3 children the menu has 9 entries; after one closes, 9 - 6 = 3 differs
            // from 2, so it is rebuilt. A menu of just the 5 fixed entries is never rebuilt by
            // this check.
            if (msiWindow.DropDown.Items.Count > 5
                && msiWindow.DropDown.Items.Count - 6 != MdiChildren.Length)
                UpdateMenuWindow();
            // Runs on every tick, so within half a second it replaces whatever OnNext, OnPrevious
            // and OnDeactivateChildForm set on the navigation buttons.
            ChangeNavigationButtonsState();
        }

        private bool IsDocViewVisible()
        {
            // True only when the viewer exists, is not disposed and its IsActive reports true. An
            // open viewer behind another child does not count.
            if (frmDocView != null && !frmDocView.IsDisposed && frmDocView.IsActive)
                return true;
            return false;
        }
        public int MenuAndToolStripsHeight()
        {
            // Combined height in pixels of the menu strip and toolbar at the top of the client
            // area.
            return menuStrip.Height + toolStrip.Height;
        }

        /// <summary>
        /// возвращает позицию переданной формы в MdiChildren 
        /// (возвращает -1 если форма не задана)
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        private int GetPosition(Form form)
        {
            // A form that is not among the children ends the loop with index equal to
            // MdiChildren.Length, and that value is returned instead of -1. Example: with 3
            // children and an unknown form, the result is 3.
            if (form != null)
            {
                int index = 0;
                while (index < MdiChildren.Length)
                {
                    if (MdiChildren[index] == form)
                        break;
                    index++;
                }
                return index;
            }
            return -1;
        }
        /// <summary>
        /// возвращает позицию переданной формы в переменной order(возвращает -1 если формы там нет)
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        private int FindPositionInOrder(Form form)
        {
            // Converts the form to its MdiChildren index first. A null form gives -1; order holds
            // only indices taken from a non-null active child, so no slot matches -1 and the
            // result is -1.
            int pos = GetPosition(form);
            for (int i = 0; i < order.Items.Count; i++)
            {
                if (pos == order.Items[i])
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Same search by a raw MdiChildren index; used with prev to find where new entries are
        /// inserted.
        /// </summary>
        private int FindPositionInOrder(int index)
        {
            for (int i = 0; i < order.Items.Count; i++)
            {
                if (index == order.Items[i])
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Вызов при смене активной формы
        /// </summary>
        private void MDIMain_MdiChildActivate(object sender, EventArgs e)
        {
            //Обновление содержимого переменной order - она нужна чтобы свичтиться между формами
            //при нажатии стрелочек на TS
            if (ActiveMdiChild != null && !order.isModified)
            {
                // next takes the active child's MdiChildren index. If that index is not in order
                // yet, it is inserted just after prev's slot. If it is already there but not next
                // to prev's slot, it is moved to just after prev. When isModified was set by
                // OnDeactivateChildForm, this whole update is skipped once and the flag is
                // cleared.
                next = GetPosition(ActiveMdiChild);
                if (FindPositionInOrder(ActiveMdiChild) == -1)
                {
                    // If prev is not in order its slot is -1, which is below Count - 1 whenever
                    // order is non-empty, so the new index goes to the front. Example: order
                    // [0,1,2] with prev 0 and new child 3 gives [0,3,1,2]. With a single child, or
                    // prev in the last slot, the index is appended.
                    if (FindPositionInOrder(prev) < order.Items.Count - 1 && MdiChildren.Length > 1)
                    {
                        order.Items.Insert(FindPositionInOrder(prev) + 1, next);
                    }
                    else
                        order.Items.Add(GetPosition(ActiveMdiChild));
                }
                else if ((FindPositionInOrder(MdiChildren[next]) - FindPositionInOrder(MdiChildren[prev]) > 1 ||
                    FindPositionInOrder(MdiChildren[next]) - FindPositionInOrder(MdiChildren[prev]) < -1))
                {
                    tsbPrevious.Enabled = true;
                    int item = order.Items[FindPositionInOrder(ActiveMdiChild)];
                    order.Items.RemoveAt(FindPositionInOrder(ActiveMdiChild));
                    if (FindPositionInOrder(prev)<order.Items.Count-1)
                        order.Items.Insert(FindPositionInOrder(prev) + 1, item);
                    else
                        order.Items.Add(item);
                }
            }
            else
             order.isModified = false;
            // The Window list is rebuilt on every activation so the check mark follows the active
            // child.
            UpdateMenuWindow();
        }
        /// <summary>
        /// Корректирует доступность кнопок перемещения "Назад-вперед"
        /// </summary>
        private void ChangeNavigationButtonsState()
        {
            // Both buttons start enabled and are disabled only at the ends of order. Example: with
            // 3 entries and the active child in the last slot, only Next is disabled. With a
            // single child in slot 0, both are disabled. An active child missing from order (slot
            // -1) leaves both enabled.
            tsbPrevious.Enabled = true;
            tsbNext.Enabled = true;
            int activeIndex = FindPositionInOrder(ActiveMdiChild);
            if (activeIndex == 0)
            {
                tsbPrevious.Enabled = false;
                if (MdiChildren.Length < 2)
                    tsbNext.Enabled = false;
            }
            else if (activeIndex == order.Items.Count - 1)
            {
                tsbNext.Enabled = false;
                if (MdiChildren.Length < 2)
                    tsbPrevious.Enabled = false;
            }
        }

        /// <summary>
        /// обновление списка открытых  с в пункте меню 'Окно' главного меню
        /// </summary>
        private void UpdateMenuWindow()
        {
            // Clears the menu and re-adds the five fixed entries, then, when children exist, a
            // separator and one entry per child. Entries are numbered from 1 in MdiChildren order,
            // not navigation order, and the active child gets the checkmark image. This gives the
            // 6 + n entries that MenuWatcher expects.
            msiWindow.DropDownItems.Clear();
            msiWindow.DropDownItems.AddRange(new ToolStripMenuItem[] { msiCascade, msiTileVertical, msiTileHorizontal });
            msiWindow.DropDownItems.Add("-");
            msiWindow.DropDownItems.Add(msiCloseAll);
            if (MdiChildren.Length > 0)
            {
                msiWindow.DropDownItems.Add("-");
                for (int i = 0; i < MdiChildren.Length; i++)
                {
                    if (MdiChildren[i] == ActiveMdiChild)
                        msiWindow.DropDownItems.Add(new ToolStripMenuItem(
                            (i + 1).ToString() + " " + MdiChildren[i].Text, Resources.checkmark,
                            new EventHandler(OnSelectWindow)));
                    else
                        msiWindow.DropDownItems.Add(new ToolStripMenuItem(
                            (i + 1).ToString() + " " + MdiChildren[i].Text, null,
                            new EventHandler(OnSelectWindow)));
                }
            }
        }

        /// <summary>
        /// открывает вбранную форму
        /// </summary>
        private void OnSelectWindow(object sender, EventArgs e)
        {
            // The 1-based position before the first space picks the child, so children with
            // identical captions each have their own entry.
            string title = sender.ToString();
            // ToolStripItem.ToString returns the item's Text, so the number parsed here is the one
            // UpdateMenuWindow wrote. It matches the child only while MdiChildren is unchanged
            // since that rebuild.
            Form f = MdiChildren[int.Parse(title.Substring(0, title.IndexOf(' '))) - 1];
            f.Show();
            f.Activate();
        }
        /// <summary>
        /// обработчик вызывается, когда деактивируется дочерняя форма (формы, которые создонны
        /// в mdi-родителе)
        /// isDisposing - закрывается или исчезает с экрана функцией Hide()
        /// </summary>
        public void OnDeactivateChildForm(bool isDisposing)
        {
            //запоминаем позицию дочерней формы в коллекции order до деактивации
            int posInOrder = FindPositionInOrder(ActiveMdiChild);
            if (posInOrder >= 0)
            {
                if (isDisposing)
                {
                    //если order не пустая, значит нужно удалить форму из неё
                    if (order.Items.Count > 0)
                    {
                        //теперь нужно сохранить соответствие дочерних форм в коллекции order и в MdiChildren
                        for (int i = 0; i < order.Items.Count; i++)
                        {
                            // Example: order [0,3,1,2] and child 1 closing from slot 2. Indices 3
                            // and 2 drop to 2 and 1, giving [0,2,1,1]. prev becomes the slot-1
                            // value, 2, and removing slot 2 leaves [0,2,1]. isModified is set only
                            // when some index actually dropped.
                            if (order.Items[i] > GetPosition(ActiveMdiChild))
                            {
                                order.Items[i]--;
                                order.isModified = true;
                            }
                        }
                        // When the closing child sits in the first slot, prev takes the value in
                        // that first slot.
                        if (posInOrder == 0)
                        {
                            prev = order.Items[0];
                        }
                        else
                            prev = order.Items[posInOrder - 1];
                        order.Items.RemoveAt(posInOrder);
                    }
                }
                else
                    prev = GetPosition(ActiveMdiChild);
            }
            else
            {
                order.Items.Clear();
            }
            // With exactly two entries left, one navigation button is disabled from the active
            // child's index. MenuWatcher recomputes both buttons on its next tick.
            if (order.Items.Count == 2)
            {
                if (GetPosition(ActiveMdiChild) == 0)
                    tsbPrevious.Enabled = false;
                else
                    tsbNext.Enabled = false;
            }
            // Disposed linked-document windows are dropped so the list holds only live windows.
            if (frmLinkedDocs != null && frmLinkedDocs.Count > 0)
                frmLinkedDocs.RemoveAll(isDisposedForm);
        }
        /// <summary>
        /// Predicates passed to List.RemoveAll for the two window lists.
        /// </summary>
        private static bool isDisposedForm(frmLinkedDocs form)
        {
            return form.IsDisposed;
        }
        private static bool isDisposedForm(frmDocList form)
        {
            return form.IsDisposed;
        }
        /// <summary>
        /// возвращает переданный список тематик без изменений
        /// </summary>
        /// <param name="thematics"></param>
        public int[] OptimizeThematics(int[] thematics)
        {
            // Passed to the document lists and linked-document windows as CbOptimizeThematics.
            return thematics;
        }

        private void MDIMain_Move(object sender, EventArgs e)
        {
        }
        private void MDIMain_Activated(object sender, EventArgs e)
        {
        }
        private void MDIMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Sets this form's help keyword to the topic last stored by a hover handler, so help
            // opens that topic.
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }
        /// <summary>
        /// Builds the search window caption from the criteria that are set, in a fixed order,
        /// joined by " | ". Example: Name "tax" and DocNumber "12" give the Name label, " tax", " |
        /// ", the DocNumber label and " 12". Id lists are turned into names through the reference
        /// lists, and ids not found there are skipped. An empty query gives an empty string.
        /// </summary>
        private string SearchTitle(SearchQuery query)
        {
            string title = "";
            if (query.Name != null && query.Name != "")
            {
                if (title != "") title += " | ";
                title += Localizable.frmDocList.Name[Localizable.lang] + " " + query.Name;
            }
            if (query.OName != null && query.OName != "")
            {
                if (title != "") title += " | ";
                title += Localizable.frmDocList.OName[Localizable.lang] + " " + query.OName;
            }
            // Only null is treated as unset here, so an empty text still adds the keywords part
            // with the translation marker.
            if (query.Txt != null)
            {
                if (title != "") title += " | ";
                Tools.Keywords k = new Tools.Keywords(query.Txt);
                title += Localizable.frmExtendedSearch.Keywords[Localizable.lang] +
                    Localizable.Miscellaneous.AddInTransl[Localizable.lang] + k.GetStringToDisplay();
            }
            if (query.OTxt != null)
            {
                if (title != "") title += " | ";
                Tools.Keywords k = new Tools.Keywords(query.OTxt);
                title += Localizable.frmExtendedSearch.Keywords[Localizable.lang] +
                    Localizable.Miscellaneous.AddInOrig[Localizable.lang] + k.GetStringToDisplay();
            }
            // A space is added before the part names. Each id is looked up in the parts list, and
            // the names after the first are joined with ", ".
            if (query.Part != null && query.Part.Length > 0)
            {
                if (title != "") title += " | ";
                title += " ";
                if (Global.SpravParts.GetItemById(query.Part[0]) != null)
                    title += Global.SpravParts.GetItemById(query.Part[0]).Name;
                for (int i = 1; i < query.Part.Length; i++)
                {
                    if (Global.SpravParts.GetItemById(query.Part[i]) != null)
                        title += ", " + Global.SpravParts.GetItemById(query.Part[i]).Name;
                }
            }
            if (query.DocNumber != null && query.DocNumber != "")
            {
                if (title != "") title += " | ";
                title += Localizable.frmDocList.DocNumber[Localizable.lang] + " " + query.DocNumber;
            }
            if (query.DocType != null && query.DocType.Length > 0)
            {
                if (title != "") title += " | ";
                title += " ";
                if (Global.SpravDocTypes.GetItemById(query.DocType[0]) != null)
                    title += Global.SpravDocTypes.GetItemById(query.DocType[0]).Name;
                for (int i = 1; i < query.DocType.Length; i++)
                {
                    if (Global.SpravDocTypes.GetItemById(query.DocType[i]) != null)
                        title += ", " + Global.SpravDocTypes.GetItemById(query.DocType[i]).Name;
                }
            }
            // DateTime.MinValue means an unset date. With only the first date set, a single date
            // is shown; with both set, the range reads with the localized from and to words.
            if (query.DateAccept1 != DateTime.MinValue)
            {
                if (title != "") title += " | ";
                if (query.DateAccept2 == DateTime.MinValue)
                    title += Localizable.frmDocList.DateAccept[Localizable.lang] + " " +
                        query.DateAccept1.ToShortDateString();
                else
                    title += Localizable.frmDocList.DateAccept[Localizable.lang] + " " +
                        Localizable.Inform.From[Localizable.lang] + ' ' + query.DateAccept1.ToShortDateString()
                        + ' ' + Localizable.Inform.To[Localizable.lang] + ' ' +
                        query.DateAccept2.ToShortDateString();
            }
            if (query.DateEntry1 != DateTime.MinValue)
            {
                if (title != "") title += " | ";
                if (query.DateEntry2 == DateTime.MinValue)
                    title += Localizable.frmDocList.DateEntry[Localizable.lang] + " " + query.DateEntry1.ToShortDateString();
                else
                    title += Localizable.frmDocList.DateEntry[Localizable.lang] + " " +
                        Localizable.Inform.From[Localizable.lang] + ' ' + query.DateEntry1.ToShortDateString()
                        + ' ' + Localizable.Inform.To[Localizable.lang] + ' ' +
                        query.DateEntry2.ToShortDateString();
            }
            if (query.Status != null && query.Status.Length > 0)
            {
                if (title != "") title += " | ";
                title += " ";
                if (Global.SpravStatus.GetItemById(query.Status[0]) != null)
                    title += Global.SpravStatus.GetItemById(query.Status[0]).Name;
                for (int i = 1; i < query.Status.Length; i++)
                {
                    if (Global.SpravStatus.GetItemById(query.Status[i]) != null)
                        title += ", " + Global.SpravStatus.GetItemById(query.Status[i]).Name;
                }
            }
            // Organization, regulator and publisher ids count as set only when above zero. A name
            // that is null adds nothing after the label.
            if (query.Organization > 0)
            {
                if (title != "") title += " | ";
                title += Localizable.frmDocList.Org[Localizable.lang] + " ";
                if (Global.SpravOrgs.GetItemById(query.Organization) != null)
                    title += Global.SpravOrgs.GetItemById(query.Organization).Name ?? "";
            }
            if (query.OrgRegulator > 0)
            {
                if (title != "") title += " | ";
                title += Localizable.frmDocList.Regulator[Localizable.lang] + " ";
                if (Global.SpravOrgsReg.GetItemById(query.OrgRegulator) != null)
                    title += Global.SpravOrgsReg.GetItemById(query.OrgRegulator).Name ?? "";
            }
            if (query.Press > 0)
            {
                if (title != "") title += " | ";
                title += Localizable.frmDocList.Publisher[Localizable.lang] + " ";
                if (Global.SpravPress.GetItemById(query.Press) != null)
                    title += Global.SpravPress.GetItemById(query.Press).Name ?? "";
            }
            if (query.Types != null && query.Types.Length > 0)
            {
                if (title != "") title += " | ";
                title += " ";
                // When ThematicsToShow returns null, only the leading space is added.
                List<string> typestr = Tools.ThematicsToShow(query.Types);
                if (typestr != null)
                {
                    title += typestr[0];
                    for (int i = 1; i < typestr.Count; i++)
                        title += ", " + typestr[i];
                }
            }
            if (query.Lang != null && query.Lang.Length > 0)
            {
                if (title != "") title += " | ";
                title += " ";
                if (Global.SpravLangs.GetItemById(query.Lang[0]) != null)
                    title += Global.SpravLangs.GetItemById(query.Lang[0]).Name;
                for (int i = 1; i < query.Lang.Length; i++)
                {
                    if (Global.SpravLangs.GetItemById(query.Lang[i]) != null)
                        title += ", " + Global.SpravLangs.GetItemById(query.Lang[i]).Name;
                }
            }
            // A positive document id is shown last, after its localized label.
            if (query.Id > 0)
            {
                if (title != "") title += " | ";
                title += Localizable.frmDocList.DocId[Localizable.lang] + " " + query.Id;
            }
            return title;
        }
        /// <summary>
        /// Navigation state for the back and forward buttons. Items holds MdiChildren indices in
        /// the order the user moved through the windows. isModified is set by OnDeactivateChildForm
        /// after it shifts indices for a closing child, and the next MDIMain_MdiChildActivate
        /// clears it instead of changing Items.
        /// </summary>
        private class Order
        {
            #region Fields

            public bool isModified;
            public List<int> Items = new List<int>();

            #endregion Fields
       }

        #endregion Methods 
    }
}
