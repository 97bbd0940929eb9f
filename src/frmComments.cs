/*
 * Shows a byte array as a document in an Editor inside a borderless, non-top-level form that is
 * hosted in a parent control and sized from a container rectangle minus shadow margins. The
 * constructor stores the content and the container and sets the size. The form's Load handler
 * picks a help topic and builds the close button and the editor. The editor's own Load then opens
 * the content and sets api, which the context menu and its commands depend on. Return or Escape
 * without Ctrl closes the form, and closing also closes Shadow. Link clicks open web addresses,
 * jump to bookmarks in this document, or pass other documents to CbShowDocView.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;

using OdfEditor;
using OdfEditor.EditorCore.Api;

namespace Client
{
    /// <summary>
    /// Класс формы отображения комментариев
    /// </summary>
    public class frmComments : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private HelpProvider helpProvider1;

        /// <summary>
        /// Created once with the form and reused by every CreateForm call, so the controls and
        /// their handlers are not recreated on resize.
        /// </summary>
        private ELButton elButtonClose = new ELButton();
        private Editor editor = new Editor();

        /// <summary>
        /// Size source for the form; the form is always smaller by the shadow margins, and
        /// ResizePanel replaces this rectangle.
        /// </summary>
        private Rectangle Container = new Rectangle();

        /// <summary>
        /// Делегат на обработчик события при работе с ссылками на текст
        /// </summary>
        public dShowDocView CbShowDocView;

        /// <summary>
        /// Set only when editor_Load opens non-empty content; while it is null the context menu
        /// gets no items.
        /// </summary>
        private Api api;

        /// <summary>
        /// Raw document bytes, opened through a MemoryStream when the editor loads.
        /// </summary>
        private byte[] Content;

        private ContextMenuStrip contextMenuStrip1;

        #region Код, созданный конструктором форм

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
            panel1 = new Panel();
            helpProvider1 = new HelpProvider();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(5);
            panel1.Size = new Size(397, 235);
            panel1.TabIndex = 0;
            // 
            // frmComments
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            ClientSize = new Size(397, 235);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmComments";
            Text = "Form1";
            Load += new EventHandler(frmComments_Load);
            FormClosed += new FormClosedEventHandler(frmComments_FormClosed);
            HelpRequested += new HelpEventHandler(frmComments_HelpRequested);
            KeyDown += new KeyEventHandler(frmComments_KeyDown);
            ResumeLayout(false);
        }

        #endregion

        #region Конструкторы
        public frmComments()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TopLevel false lets the form sit inside another control, and KeyPreview lets
        /// frmComments_KeyDown see Return and Escape before child controls do; the context menu is
        /// assigned here but filled only when it opens.
        /// </summary>
        public frmComments(byte[] content, Rectangle container)
        {
            InitializeComponent();
            TopLevel = false;
            KeyPreview = true;
            Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Content = content;
            Container = container;
            SetSize();
            contextMenuStrip1 = new ContextMenuStrip();
            contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);
            editor.ContextMenuStrip = contextMenuStrip1;
        }

        #endregion

        public void SetSize()
        {
            // Example: a 400x300 container with a LeftMargin of 5 and a BottomMargin of 5 gives a
            // 395x295 form.
            Size = new Size(Container.Width - Global.ShadowMargins.LeftMargin, Container.Height - Global.ShadowMargins.BottomMargin);
        }

        /// <summary>
        /// Runs on Load and again on every ResizePanel, so each handler is removed before it is
        /// added to keep exactly one subscription; the close button is placed 10 px from the top
        /// and right edges of the current width.
        /// </summary>
        private void CreateForm()
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource name is built from the namespace of the entry point's type; with
            // namespace Client this becomes Client.Resources.Close16x16.png.
            string baseDomainResource = thisExe.EntryPoint.ReflectedType.Namespace;
            elButtonClose.Size = new Size(16, 16);
            elButtonClose.Image = Image.FromStream(thisExe.GetManifestResourceStream(baseDomainResource + ".Resources.Close16x16.png"));
            elButtonClose.Location = new Point(this.Width - elButtonClose.Width - 10, 10);
            elButtonClose.Click -= new EventHandler(elButtonClose_Click);
            elButtonClose.Click += new EventHandler(elButtonClose_Click);
            panel1.Controls.Add(elButtonClose);
            //сам эдитор
            editor.Size = new Size(Width - Global.ShadowMargins.CloseButtonMargins, Height - 50);
            // The editor starts 36 px down to leave room for the close button row.
            editor.Location = new Point(0, 36);
            editor.Load -= new EventHandler(editor_Load);
            editor.Load += new EventHandler(editor_Load);
            editor.KeyDown -= new KeyEventHandler(editor_KeyDown);
            editor.KeyDown += new KeyEventHandler(editor_KeyDown);
            editor.XLinkClick -= new dXLinkClick(editor_XLinkClick);
            editor.XLinkClick += new dXLinkClick(editor_XLinkClick);
            //устанавливаем цвет подсветки выбранного в эдиторе
            OdfEditor.Global.Options.SelectionColor = Global.ELSelectionEditorColor;
            panel1.Controls.Add(editor);
        }

        /// <summary>
        /// Items are cleared and rebuilt on every opening, and they are added only when the source
        /// control is known and a document is loaded, so nothing can act on a null api.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            Control c = contextMenuStrip1.SourceControl;
            contextMenuStrip1.Items.Clear();
            if (c != null && api != null)
            {
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.SelectAll[Localizable.lang], null, this.OnSelectAll));
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.ClearSelection[Localizable.lang], null, this.OnClearSelection));
                // Unlike the close button, the Copy icon uses a fixed Client prefix for its
                // resource name.
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Copy[Localizable.lang], Image.FromStream(thisExe.GetManifestResourceStream("Client.Resources.Copy_16x16.png")), this.OnCopy));
            }
            e.Cancel = false;
        }
        // выделить все
        private void OnSelectAll(object sender, EventArgs e)
        {
            api.Selection.SelectAll();
        }
        // очистить выделение
        private void OnClearSelection(object sender, EventArgs e)
        {
            api.Selection.Unselect();
        }
        // копировать
        private void OnCopy(object sender, EventArgs e)
        {
            int count = api.Selection.GetMarkedParagraphCount();
            api.Selection.Copy();
        }

        #region События компонентов

        private void editor_KeyDown(object sender, KeyEventArgs e)
        {
            // Plain Return or Escape closes the form; with Ctrl held, the key passes on to the
            // editor.
            if ((e.KeyCode == Keys.Return && !e.Control) || (e.KeyCode == Keys.Escape && !e.Control))
            {
                Close();
                e.Handled = true;
            }
        }

        private void elButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// An empty document is always opened first; only non-empty Content replaces it from a
        /// memory stream and sets api, and only then is the document made visible.
        /// </summary>
        private void editor_Load(object sender, EventArgs e)
        {
            //  открываем документ
            api = null;
            editor.Api.Document.OpenDoc("");
            MemoryStream s = null;
            if ((Content != null) && Content.Length > 0)
            {
                s = new MemoryStream(Content);
                api = editor.Api;
                api.Document.OpenDoc(s);
            }
            if (api != null) api.Document.Visible = true;
            // Focuses the editor so that key presses reach editor_KeyDown straight away.
            ActiveControl = panel1.Controls[panel1.Controls.IndexOf(editor)];
        }
        #endregion

        /// <summary>
        /// Shadow
        /// </summary>
        public TransparentForm Shadow { get; set; }

        /// <summary>
        /// Expects Shadow and Parent to be set by the host before the form closes; it closes the
        /// shadow form together with this one and sets the parent's minimum size back to zero.
        /// </summary>
        private void frmComments_FormClosed(object sender, FormClosedEventArgs e)
        {
            Shadow.Close();
            Parent.MinimumSize = new Size(0, 0);
        }

        private void frmComments_Load(object sender, EventArgs e)
        {
            helpProvider1.HelpNamespace = Global.HelpNamespace;
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            // Example: a parent whose type is named Panel or SplitterPanel gets the comments help
            // topic; any other parent gets the table of contents topic.
            if (Parent.GetType().Name.IndexOf("Panel") > -1 )
                Global.HelpTopic = "infoWin_comments.html";
            else
                Global.HelpTopic = "infoWin_tableOfContents.html";
            // Built here rather than in the constructor, so the layout uses the size set from the
            // container.
            CreateForm();
        }

        private void frmComments_KeyDown(object sender, KeyEventArgs e)
        {
            // Applies the same Return and Escape rule at form level through KeyPreview.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                if (!e.Control)
                {
                    Close();
                    e.Handled = true;
                }
            }
        }

        private void frmComments_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Uses the topic chosen in frmComments_Load.
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }

        private void editor_XLinkClick(String hRef)
        {
            // Editor link clicks are always handled with trans set to false.
            XLinkClick(hRef, false);
        }

        /// <summary>
        /// XLinkAction parses hRef into a link type. Internet links are opened with Process.Start,
        /// and any exception is swallowed. Document links with DocumentHRef 0 jump to a bookmark in
        /// this editor. Links to other documents go to CbShowDocView with an empty int array and an
        /// empty string.
        /// </summary>
        private void XLinkClick(String hRef, Boolean trans)
        {
            XLinkAction xa = new XLinkAction(hRef);

            switch (xa.Type)
            {
                case XLinkType.Internet:
                    try
                    {
                        if (!xa.InternetHRef.Contains("http"))
                            xa.InternetHRef = "http://" + xa.InternetHRef;
                        System.Diagnostics.Process.Start(xa.InternetHRef);
                    }
                    catch
                    {
                    };
                    break;
                case XLinkType.Document:
                    if (xa.DocumentHRef == 0)
                    {
                        if (!trans)
                            editor.Api.Document.GotoBookmark(xa.BookmarkHRef);
                        else
                            editor.Api.Document.GotoBookmark(xa.BookmarkHRef);
                    }
                    else
                    {
                        // Links to other documents are ignored when the host has not assigned the
                        // callback.
                        if (CbShowDocView != null)
                            CbShowDocView(xa.DocumentHRef, new int[]{}, "", xa.BookmarkHRef);
                    }
                    break;
            }
        }

        /// <summary>
        /// изменение размера панели
        /// </summary>
        /// <param name="container">панель контейнер</param>
        public void ResizePanel(Rectangle container)
        {
            // Stores the new rectangle, resizes the form, and then reruns CreateForm to reposition
            // the existing close button and editor.
            Container = container;
            SetSize();
            CreateForm();
        }
    }
}
