/*
 * Shows server documents in a tabbed MDI child window, with the original text in editor1 and the
 * translation in editor2, side by side. LoadDocumentFromDB fetches a document, adds a tab whose
 * Tag is the document id and a matching DocItem in docList, and ShowDocumentOnForm refills both
 * editors from that DocItem. A single panel1 holding the editors is moved from tab to tab on
 * Deselecting and Selecting. api1 and api2 are set only for a side that has content, and the
 * toolbar, menu, copy, find and print actions check them to tell whether that side exists. Scroll
 * positions are saved per tab and put back after AdjustRowsHeight lines up the rows of the two
 * first tables. Copy and print first ask Global.nc for permission and stop when it refuses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AODL.Document.Content.Tables;
using Client.AS;
using OdfEditor.EditorCore.Api;

namespace Client
{
    public partial class frmDocView : Form
    {
        #region WinAPI
        /// <summary>
        /// Window message and command codes checked in WndProc, which reacts only to restore and
        /// maximize requests.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MINIMIZE = 0x0000F020;
        private const int SC_MAXIMIZE = 0xF030;
        private const int SC_RESTORE = 0xF120;
       
         
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        #endregion

        #region Делегаты

        /// <summary>
        /// Called by XLinkClick for a link to another document, with the target id, no thematics,
        /// no keywords and the link's bookmark; ShowTableOfContents also hands it to the contents
        /// window.
        /// </summary>
        public dShowDocView CbShowDocView;

        /// <summary>
        /// Called from LoadDocumentFromDB once the network check fails; when it is null, that path
        /// goes on to the generic error message instead.
        /// </summary>
        public dVoid CbLogin;

        /// <summary>
        /// Invoked by OnLinksClick with the DocItem freshly fetched for the selected tab; when it
        /// is null the links command does nothing.
        /// </summary>
        public dShowLinkedDocsForm CbShowLinkedDocsForm;

        #endregion

        /// <summary>
        /// One open tab: the document, the first visible paragraph of each side and the words to
        /// highlight.
        /// </summary>
        public class DocItem
        {
            /// <summary>
            /// Item is the document as received from the server; Id links it to its tab's Tag.
            /// </summary>
            public AS.DocItem Item;
            /// <summary>
            /// Position1 and Position2 are paragraph numbers of the first visible paragraph in
            /// editor1 and editor2, written by StoreDocPosition and applied by RestoreDocPosition;
            /// a new tab starts both at 0.
            /// </summary>
            public int Position1;
            public int Position2;
            /// <summary>
            /// Words from GenerateHilightList; isHighLighted decides whether ShowDocumentOnForm
            /// reapplies them when the tab is shown again, and HighLightActiveDoc flips it.
            /// </summary>
            public List<string> HilightList;
            public bool isHighLighted;

            public DocItem(AS.DocItem item, int position1, int position2, List<string> hilightList)
            {
                Item = item;
                Position1 = position1;
                Position2 = position2;
                HilightList = hilightList;
                // a document opened from a keyword search shows its keywords marked
                isHighLighted = true;
            }
        }

        #region Переменные

        /// <summary>
        /// One entry per open tab, matched by Item.Id against the tab's Tag; FindDoc returns the
        /// first match, and elTab1_OnClose removes the entry together with its tab.
        /// </summary>
        private List<DocItem> docList = new List<DocItem>();
        
        /// <summary>
        /// Null means that side has no content for the selected document. ShowDocumentOnForm resets
        /// both to null and sets each one to its editor's Api only when that side has bytes.
        /// </summary>
        private Api api1;
        private Api api2;

        /// <summary>
        /// At most one find window is kept; ShowFindTextForm closes the previous one before making
        /// a new one.
        /// </summary>
        private frmFindText frmFindText;
        
        /// <summary>
        /// Cleared while printing or previewing, so a StoreDocPosition call in that span, such as
        /// timer1's, cannot overwrite the position saved just before the print.
        /// </summary>
        private bool allowStorePos = true;

        /// <summary>
        /// Set true by frmDocView_Activated unless an info window is open, and false by
        /// frmDocView_Deactivate.
        /// </summary>
        public bool IsActive = false; 

        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// The one open info window (properties, comments or contents) and the TransparentForm
        /// sized to match it and set as its Shadow; opening another closes the previous one, and
        /// SetInfoWindowZIndex restacks the pair.
        /// </summary>
        private Form infoWindow;
        private TransparentForm tform;

        /// <summary>
        /// All toolbar items below are created by InitializeToolStrip during Load, so they are null
        /// before that. Items ending in Orig or O sit on toolStripOrig for the original side; the
        /// others sit on toolStrip for the translation.
        /// </summary>
        private ToolStripButton tsbFwdOrig;
        private ToolStripButton tsbBackOrig;
        private ToolStripButton tsbAddToFavoritesOrig;
        private ToolStripButton tsbCopyOrig;
        private ToolStripButton tsbFindOrig;
        private ToolStripButton tsbPreviewOrig;
        private ToolStripButton tsbPrintOrig;
        private ToolStripDropDownButton ddbInfoOrig;
        private ToolStripDropDownButton ddbInfo;
        private ToolStripButton tsbContents;
        private ToolStripButton tsbOContents;
        private ToolStripButton tsbLinks;
        private ToolStripButton tsbOLinks;
        private ToolStripButton tsbFwdTranslate;
        private ToolStripButton tsbBackTranslate;
        private ToolStripButton tsbAddToFavorites;
        private ToolStripButton tsbCopyTranslate;
        private ToolStripButton tsbFindTranslate;
        private ToolStripButton tsbPreviewTranslate;
        private ToolStripButton tsbPrintTranslate;
        private ToolStripButton tsbHideOrig;
        private ToolStripButton tsbTwoSidesO;
        private ToolStripButton tsbTwoSidesT;
        private ToolStripButton tsbHideTranslation;
        #endregion

        #region Инициализация формы
        /// <summary>
        /// Builds the designer controls, then one context menu shared by both editors, whose items
        /// are rebuilt each time it opens.
        /// </summary>
        public frmDocView()
        {
            InitializeComponent();

            // The form paints itself: background erasing is skipped and all drawing happens in the
            // paint message with double buffering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint |ControlStyles.OptimizedDoubleBuffer, true);

            contextMenuStrip1 = new ContextMenuStrip();
            contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);

            // Both editors share one menu; contextMenuStrip1_Opening tells them apart through
            // SourceControl.
            editor1.ContextMenuStrip = contextMenuStrip1;
            editor2.ContextMenuStrip = contextMenuStrip1;

            // Each editor gets the copy handler of its own side, the same one its toolbar button
            // and context menu item call, so every copy path goes through the Global.nc.Copy
            // check.
            editor1.CheckCopy = OnCopyOrigClick;
            editor2.CheckCopy = OnCopyClick;

            // Print footers are built from the current year and localized rights text, so they
            // change with the clock and the UI language.
            editor1.PrintFooter = 
                "2010 - " + DateTime.Now.Year + ". " + Localizable.Miscellaneous.RightHolder[Localizable.lang] + ".";
            editor2.PrintFooter = 
                "© 2010 - " + DateTime.Now.Year + Localizable.Miscellaneous.AllRightsReserved[Localizable.lang];

            // Raises the status banner above the other controls in editor1's panel so it is drawn
            // over the text.
            elSemiTransparentPanel1.BringToFront();

            // Demo banners get their colours and text here; SetDemoMessagesVisibility later hides
            // them unless the login is the demo account.
            demoMessagePanelTrans.PanelColor = demoMessagePanelOrig.PanelColor = Global.ELSemiTransparentDemo;
            demoMessagePanelTrans.BorderColor = demoMessagePanelOrig.BorderColor = 
            demoMessagePanelTrans.ForeColor = demoMessagePanelOrig.ForeColor = Color.SaddleBrown;
            demoMessagePanelTrans.Text = demoMessagePanelOrig.Text = Localizable.Messages.Demo[Localizable.lang]; 
            demoMessagePanelTrans.Visible = demoMessagePanelOrig.Visible = true;

        }

        /// <summary>
        /// Clears and refills the shared menu on each opening, so its items always match the editor
        /// clicked, its current selection and the active tab's highlight state.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            Control ctrl = contextMenuStrip1.SourceControl;

            contextMenuStrip1.Items.Clear();

            // Items are added only when the source control is an Editor; for any other source the
            // menu stays empty after the Clear.
            if (ctrl != null && ctrl.GetType().Name == "Editor")
            {
                // editor1 holds the original, so its Copy goes through OnCopyOrigClick; any other
                // editor gets the translation handler.
                if (ctrl.Name == "editor1")
                {
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Copy[Localizable.lang],
                        Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Copy_16x16.png")), OnCopyOrigClick));
                    // The Copy item just added is the last one, so Count - 1 points to it; it is
                    // disabled when that side has no document or the selection text is empty.
                    if (api1 == null || api1.Selection == null || api1.Selection.Text() == "")
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Enabled = false;
                }
                else
                {
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.Copy[Localizable.lang],
                        Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Copy_16x16.png")), OnCopyClick));
                    if (api2 == null || api2.Selection == null || api2.Selection.Text() == "")
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Enabled = false;
                }
                contextMenuStrip1.Items.Add(new ToolStripSeparator());

                // Find in text opens the find window for the clicked side; the glossary lookup is
                // offered only on the original side and only when text is selected.
                if (ctrl.Name == "editor1")
                {
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.FindInText[Localizable.lang],
                        Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Find_16x16.png")), tsbFindOrig_Click));

                    if (api1 != null && api1.Selection != null && api1.Selection.Text() != "")
                        contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.FindInGlossary[Localizable.lang],
                            Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.glossary16x16.png")), OnGlossaryClick));

                }

                else
                {
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.FindInText[Localizable.lang],
                        Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Find_16x16.png")), tsbFindTranslate_Click));

                }
                contextMenuStrip1.Items.Add(new ToolStripSeparator());

                // The highlight switch appears only when the active document has keywords, and its
                // label shows the opposite of the current state: HighLightsOff while highlighted,
                // HighLightsOn otherwise.
                DocItem docItem = FindActiveDoc();
                if (docItem.HilightList !=null && docItem.HilightList.Count>0)
                {
                    if (docItem.isHighLighted)
                    {
                        contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.HighLightsOff[Localizable.lang], null, HighLightsOff));
                    }
                    else
                    {
                        contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.HighLightsOn[Localizable.lang], null, HighLightsOn));
                    }
                    contextMenuStrip1.Items.Add(new ToolStripSeparator());
                }
                // The original side's contents item reads the Ogl bytes and the translation side's
                // reads OOgl, through OnTableOfContentsOrig and OnTableOfContents.
                if (ctrl.Name == "editor1")
                {
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocView.TableOfContents[Localizable.lang],
                    Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.TableOfContents_16x16.png")), OnTableOfContentsOrig));
                }
                else
                {
                    contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocView.TableOfContents[Localizable.lang],
                    Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.TableOfContents_16x16.png")), OnTableOfContents));
                }
                // The remaining items act on the selected tab's document, whichever editor was
                // clicked.
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.Links.LinksHeader[Localizable.lang],
                        Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.links16x16.png")), OnLinksClick));
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocView.Comments[Localizable.lang],
                        Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.comments16x16.png")), OnComments));
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.frmDocList.Properties[Localizable.lang],
                Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Properties_16x16.png")), OnPropertiesClick));
                contextMenuStrip1.Items.Add(new ToolStripSeparator());
                contextMenuStrip1.Items.Add(new ToolStripMenuItem(Localizable.ContextMenu.AddToFavorites[Localizable.lang],
                        Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.AddToFavorites16x16.png")), OnAddToFavoritesClick));
            }
            // Leaves the menu open even when its item list is empty.
            e.Cancel = false;
        }

        /// <summary>
        /// Runs once from frmDocDetails_Load and builds both toolbars in code, because the designer
        /// leaves them empty. It must run before ShowDocumentOnForm, whose MenuWatcher reads the
        /// copy buttons.
        /// </summary>
        void InitializeToolStrip()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            // Mouse presses on the strips go to XButtonsHandler for the back and forward mouse
            // buttons; hovering sets the help topic.
            toolStripOrig.MouseDown += new MouseEventHandler(toolStripOrig_MouseDown);
            toolStripOrig.ImageScalingSize = new Size(24,24);
            toolStripOrig.MouseHover += new EventHandler(toolStrip_MouseHover);

            // Layout is suspended while dozens of items are created and resumed once at the end.
            toolStripOrig.SuspendLayout();
            SuspendLayout();
           
            // The back and forward buttons are built and wired here but are never added to either
            // strip.
            tsbBackOrig = new ToolStripButton();
            tsbBackOrig.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.arrowBack24x24.png"));
            // ImageScaling.None keeps the 24x24 resource images at their own size instead of
            // scaling them to the strip's ImageScalingSize.
            tsbBackOrig.ImageScaling = ToolStripItemImageScaling.None;
            tsbBackOrig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbBackOrig.ImageAlign = ContentAlignment.MiddleLeft;
            tsbBackOrig.Name = "tsbBackOrig";
            tsbBackOrig.Text = Localizable.MDIMainTooplStripItems.tsbPrevious[Localizable.lang];
            tsbBackOrig.TextAlign = ContentAlignment.MiddleRight;
            tsbBackOrig.Click += new EventHandler(OnBackOrig);
            tsbBackOrig.MouseHover += new EventHandler(tsbBackOrig_MouseHover);
           
            tsbFwdOrig = new ToolStripButton();
            tsbFwdOrig.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.arrowFwd24x24.png"));
            tsbFwdOrig.ImageScaling = ToolStripItemImageScaling.None;
            tsbFwdOrig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbFwdOrig.ImageAlign = ContentAlignment.MiddleLeft;
            tsbFwdOrig.Name = "tsbFwdOrig";
            tsbFwdOrig.Text = Localizable.MDIMainTooplStripItems.tsbNext[Localizable.lang];
            tsbFwdOrig.TextAlign = ContentAlignment.MiddleRight;
            tsbFwdOrig.Click += new EventHandler(OnFwdOrig);
            tsbFwdOrig.MouseHover += new EventHandler(tsbFwdOrig_MouseHover);

            tsbAddToFavoritesOrig = new ToolStripButton();
            tsbAddToFavoritesOrig.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.AddToFavorites24x24.png"));
            tsbAddToFavoritesOrig.ImageScaling = ToolStripItemImageScaling.None;
            tsbAddToFavoritesOrig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbAddToFavoritesOrig.ImageAlign = ContentAlignment.MiddleLeft;
            tsbAddToFavoritesOrig.Name = "tsbAddToFavoritesOrig";
            tsbAddToFavoritesOrig.Text = Localizable.TooplStripItems.AddToFavorites[Localizable.lang];
            tsbAddToFavoritesOrig.TextAlign = ContentAlignment.MiddleRight;
            tsbAddToFavoritesOrig.Click += new EventHandler(OnAddToFavoritesClick);
            tsbAddToFavoritesOrig.MouseHover += new EventHandler(tsbAddToFavoritesOrig_MouseHover);

            tsbCopyOrig = new ToolStripButton();
            tsbCopyOrig.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Copy_24x24.png"));
            tsbCopyOrig.ImageScaling = ToolStripItemImageScaling.None;
            tsbCopyOrig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbCopyOrig.ImageAlign = ContentAlignment.MiddleLeft;
            tsbCopyOrig.Name = "tsbCopyOrig";
            tsbCopyOrig.Text = Localizable.TooplStripItems.Copy[Localizable.lang];
            tsbCopyOrig.TextAlign = ContentAlignment.MiddleRight;
            tsbCopyOrig.Click += new EventHandler(OnCopyOrigClick);
            tsbCopyOrig.MouseHover += new EventHandler(tsbCopyOrig_MouseHover);

            tsbFindOrig = new ToolStripButton();
            tsbFindOrig.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.find_in_document.png"));
            tsbFindOrig.ImageScaling = ToolStripItemImageScaling.None;
            tsbFindOrig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbFindOrig.ImageAlign = ContentAlignment.MiddleLeft;
            tsbFindOrig.Name = "tsbFindOrig";
            tsbFindOrig.Text = Localizable.TooplStripItems.Find[Localizable.lang];
            tsbFindOrig.TextAlign = ContentAlignment.MiddleRight;
            tsbFindOrig.Click += new EventHandler(tsbFindOrig_Click);
            tsbFindOrig.MouseHover += new EventHandler(tsbFindOrig_MouseHover);

            tsbPreviewOrig = new ToolStripButton();
            tsbPreviewOrig.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Preview_24x24.png"));
            tsbPreviewOrig.ImageScaling = ToolStripItemImageScaling.None;
            tsbPreviewOrig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPreviewOrig.ImageAlign = ContentAlignment.MiddleLeft;
            tsbPreviewOrig.Name = "tsbPreviewOrig";
            tsbPreviewOrig.Text = Localizable.TooplStripItems.Preview[Localizable.lang];
            tsbPreviewOrig.TextAlign = ContentAlignment.MiddleRight;
            tsbPreviewOrig.Click += new EventHandler(OnPreviewOrigClick);
            tsbPreviewOrig.MouseHover += new EventHandler(tsbPreviewOrig_MouseHover);

            tsbPrintOrig = new ToolStripButton();
            tsbPrintOrig.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.print_24.png"));
            tsbPrintOrig.ImageScaling = ToolStripItemImageScaling.None;
            tsbPrintOrig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPrintOrig.ImageAlign = ContentAlignment.MiddleLeft;
            tsbPrintOrig.Name = "tsbPrintOrig";
            tsbPrintOrig.Text = Localizable.TooplStripItems.Print[Localizable.lang];
            tsbPrintOrig.TextAlign = ContentAlignment.MiddleRight;
            tsbPrintOrig.Click += new EventHandler(OnPrintOrigClick);
            tsbPrintOrig.MouseHover += new EventHandler(tsbPrintOrig_MouseHover);

            // These constructor overloads set text, image and click handler in one call;
            // DisplayStyle Image then hides the text, which still serves as the tooltip.
            tsbOContents = new ToolStripButton(Localizable.frmDocView.TableOfContents[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.contents24x24.png")), OnTableOfContentsOrig);
            tsbOContents.ImageScaling = ToolStripItemImageScaling.None;
            tsbOContents.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbOLinks = new ToolStripButton(Localizable.TooplStripItems.Links[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.linkedDocs24x24.png")), OnLinksClick);
            tsbOLinks.ImageScaling = ToolStripItemImageScaling.None;
            tsbOLinks.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // Properties and Comments go into the Info drop-down on the original strip.
            ToolStripMenuItem prop = new ToolStripMenuItem(Localizable.frmDocList.Properties[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Properties_16x16.png")), OnPropertiesClick);
            prop.ImageScaling = ToolStripItemImageScaling.None;            
            ToolStripMenuItem comment = new ToolStripMenuItem(Localizable.frmDocView.Comments[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.comments16x16.png")), OnComments);
            comment.ImageScaling = ToolStripItemImageScaling.None;
            

            // Both drop-down items act on the selected tab, the same as on the translation strip.
            ddbInfoOrig = new ToolStripDropDownButton(Localizable.frmDocView.bInform[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Information_24x24.png")));
            ddbInfoOrig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ddbInfoOrig.DropDownItems.AddRange(new ToolStripItem[] { comment, prop });
            ddbInfoOrig.ImageScaling = ToolStripItemImageScaling.None;
            ddbInfoOrig.MouseHover += new EventHandler(ddbInfoOrig_MouseHover);

            // Sits on the original strip and collapses the translation side; Alignment Left keeps
            // it in the normal item flow.
            tsbHideTranslation = new ToolStripButton();
            tsbHideTranslation.Alignment = ToolStripItemAlignment.Left;
            tsbHideTranslation.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.side_contract_right24x24.png"));
            tsbHideTranslation.ImageScaling = ToolStripItemImageScaling.None;
            tsbHideTranslation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbHideTranslation.ImageAlign = ContentAlignment.MiddleLeft;
            tsbHideTranslation.Text = Localizable.TooplStripItems.CloseTranslation[Localizable.lang];
            tsbHideTranslation.TextAlign = ContentAlignment.MiddleRight;
            tsbHideTranslation.Click += new EventHandler(OnHideTranslationClick);
            tsbHideTranslation.MouseHover += new EventHandler(tsbHideTranslation_MouseHover);

            // Restore button for two sides, hidden and disabled until a side is collapsed;
            // OnHideTranslationClick shows it and OnTwoSidesClick hides it again.
            tsbTwoSidesO = new ToolStripButton();

            tsbTwoSidesO.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.tile_horizontal24x24.png"));
            tsbTwoSidesO.ImageScaling = ToolStripItemImageScaling.None;
            tsbTwoSidesO.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbTwoSidesO.ImageAlign = ContentAlignment.MiddleLeft;
            tsbTwoSidesO.Name = "tsbClose";
            tsbTwoSidesO.Text = Localizable.TooplStripItems.TwoSides[Localizable.lang];
            tsbTwoSidesO.TextAlign = ContentAlignment.MiddleRight;
            tsbTwoSidesO.Enabled = false;
            tsbTwoSidesO.Visible = false;
            tsbTwoSidesO.Click += new EventHandler(OnTwoSidesClick);
            tsbTwoSidesO.MouseHover += new EventHandler(tsbHideTranslation_MouseHover);
            //---Формирование панели инструментов оригинала---
            toolStripOrig.Items.AddRange(new ToolStripItem[] {
            new ToolStripSeparator(),tsbAddToFavoritesOrig,tsbCopyOrig,tsbFindOrig, 
            
            new ToolStripSeparator(),tsbPreviewOrig,tsbPrintOrig,new ToolStripSeparator(),tsbOContents,tsbOLinks,ddbInfoOrig,new ToolStripSeparator(),tsbHideTranslation,tsbTwoSidesO});


            //===Панель инструментов перевода===

            toolStrip.MouseDown += new MouseEventHandler(toolStrip_MouseDown);
            // Only the translation strip gets hover and mouse-down handlers here; the original
            // strip got them at the top.
            toolStrip.MouseHover += new EventHandler(toolStrip_MouseHover);

            // The translation back and forward buttons are likewise built but left out of
            // toolStrip's item list.
            tsbBackTranslate = new ToolStripButton();
            tsbBackTranslate.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.arrowBack24x24.png"));
            tsbBackTranslate.ImageScaling = ToolStripItemImageScaling.None;
            tsbBackTranslate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbBackTranslate.ImageAlign = ContentAlignment.MiddleLeft;
            tsbBackTranslate.Name = "tsbBackTranslate";
            tsbBackTranslate.Text = Localizable.MDIMainTooplStripItems.tsbPrevious[Localizable.lang];
            tsbBackTranslate.TextAlign = ContentAlignment.MiddleRight;
            tsbBackTranslate.Click += new EventHandler(OnBackTranslate);
            tsbBackTranslate.MouseHover += new EventHandler(tsbBackTranslate_MouseHover);

            tsbFwdTranslate = new ToolStripButton();
            tsbFwdTranslate.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.arrowFwd24x24.png"));
            tsbFwdTranslate.ImageScaling = ToolStripItemImageScaling.None;
            tsbFwdTranslate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbFwdTranslate.ImageAlign = ContentAlignment.MiddleLeft;
            tsbFwdTranslate.Name = "tsbFwdTranslate";
            tsbFwdTranslate.Text = Localizable.MDIMainTooplStripItems.tsbNext[Localizable.lang];
            tsbFwdTranslate.TextAlign = ContentAlignment.MiddleRight;
            tsbFwdTranslate.Click += new EventHandler(OnFwdTranslate);
            tsbFwdTranslate.MouseHover += new EventHandler(tsbFwdTranslate_MouseHover);

            // The translation strip reuses the original's hover handlers, so matching buttons on
            // both sides show the same help topic.
            tsbAddToFavorites = new ToolStripButton();
            tsbAddToFavorites.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.AddToFavorites24x24.png"));
            tsbAddToFavorites.ImageScaling = ToolStripItemImageScaling.None;
            tsbAddToFavorites.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbAddToFavorites.ImageAlign = ContentAlignment.MiddleLeft;
            tsbAddToFavorites.Name = "tsbAddToFavorites";
            tsbAddToFavorites.Text = Localizable.TooplStripItems.AddToFavorites[Localizable.lang];
            tsbAddToFavorites.TextAlign = ContentAlignment.MiddleRight;
            tsbAddToFavorites.Click += new EventHandler(OnAddToFavoritesClick);
            tsbAddToFavorites.MouseHover += new EventHandler(tsbAddToFavoritesOrig_MouseHover);

            tsbCopyTranslate = new ToolStripButton();
            tsbCopyTranslate.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Copy_24x24.png"));
            tsbCopyTranslate.ImageScaling = ToolStripItemImageScaling.None;
            tsbCopyTranslate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbCopyTranslate.ImageAlign = ContentAlignment.MiddleLeft;
            tsbCopyTranslate.Name = "tsbCopy";
            tsbCopyTranslate.Text = Localizable.TooplStripItems.Copy[Localizable.lang];
            tsbCopyTranslate.TextAlign = ContentAlignment.MiddleRight;
            tsbCopyTranslate.Click += new EventHandler(OnCopyClick);
            tsbCopyTranslate.MouseHover += new EventHandler(tsbCopyOrig_MouseHover);

            tsbFindTranslate = new ToolStripButton();
            tsbFindTranslate.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.find_in_document.png"));
            tsbFindTranslate.ImageScaling = ToolStripItemImageScaling.None;
            tsbFindTranslate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbFindTranslate.ImageAlign = ContentAlignment.MiddleLeft;
            tsbFindTranslate.Name = "tsbFind";
            tsbFindTranslate.Text = Localizable.TooplStripItems.Find[Localizable.lang];
            tsbFindTranslate.TextAlign = ContentAlignment.MiddleRight;
            tsbFindTranslate.Click += new EventHandler(tsbFindTranslate_Click);
            tsbFindTranslate.MouseHover += new EventHandler(tsbFindOrig_MouseHover);

            tsbPreviewTranslate = new ToolStripButton();
            tsbPreviewTranslate.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Preview_24x24.png"));
            tsbPreviewTranslate.ImageScaling = ToolStripItemImageScaling.None;
            tsbPreviewTranslate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPreviewTranslate.ImageAlign = ContentAlignment.MiddleLeft;
            tsbPreviewTranslate.Name = "tsbPreview";
            tsbPreviewTranslate.Text = Localizable.TooplStripItems.Preview[Localizable.lang];
            tsbPreviewTranslate.TextAlign = ContentAlignment.MiddleRight;
            tsbPreviewTranslate.Click += new EventHandler(OnPreviewClick);
            tsbPreviewTranslate.MouseHover += new EventHandler(tsbPreviewOrig_MouseHover);

            tsbPrintTranslate = new ToolStripButton();
            tsbPrintTranslate.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.print_24.png"));
            tsbPrintTranslate.ImageScaling = ToolStripItemImageScaling.None;
            tsbPrintTranslate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPrintTranslate.ImageAlign = ContentAlignment.MiddleLeft;
            tsbPrintTranslate.Name = "tsbPrint";
            tsbPrintTranslate.Text = Localizable.TooplStripItems.Print[Localizable.lang];
            tsbPrintTranslate.TextAlign = ContentAlignment.MiddleRight;
            tsbPrintTranslate.Click += new EventHandler(OnPrintClick);
            tsbPrintTranslate.MouseHover += new EventHandler(tsbPrintOrig_MouseHover);

            // Contents on the translation strip opens the OOgl bytes through OnTableOfContents.
            tsbContents = new ToolStripButton(Localizable.frmDocView.TableOfContents[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.contents24x24.png")), OnTableOfContents);
            tsbContents.ImageScaling = ToolStripItemImageScaling.None;
            tsbContents.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbLinks = new ToolStripButton(Localizable.TooplStripItems.Links[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.linkedDocs24x24.png")), OnLinksClick);
            tsbLinks.ImageScaling = ToolStripItemImageScaling.None;
            tsbLinks.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // Of the menu items built here, only commentItem and PropItem go into the drop-down.
            ToolStripMenuItem PropItem = new ToolStripMenuItem(Localizable.frmDocList.Properties[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Properties_16x16.png")), OnPropertiesClick);
            PropItem.ImageScaling = ToolStripItemImageScaling.None;
            PropItem.Name = "tsbProperties";
            ToolStripMenuItem TocItem = new ToolStripMenuItem(Localizable.frmDocView.TableOfContents[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.TableOfContents_16x16.png")), OnTableOfContents);
            TocItem.ImageScaling = ToolStripItemImageScaling.None;
            TocItem.Name = "tsbTableOfContents";
            ToolStripMenuItem LinksItem = new ToolStripMenuItem(Localizable.TooplStripItems.Links[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.links16x16.png")), OnLinksClick);
            LinksItem.ImageScaling = ToolStripItemImageScaling.None;            
            ToolStripMenuItem commentItem = new ToolStripMenuItem(Localizable.frmDocView.Comments[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.comments16x16.png")), OnComments);
            commentItem.ImageScaling = ToolStripItemImageScaling.None;
            commentItem.Name = "tsbComments";


            // Information drop-down for the translation strip, holding the same two commands as
            // the original's.
            ddbInfo = new ToolStripDropDownButton(Localizable.frmDocView.bInform[Localizable.lang],
                System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.Information_24x24.png")));
            
                ddbInfo.DropDownItems.AddRange(new ToolStripItem[] { commentItem, PropItem });
            ddbInfo.ImageScaling = ToolStripItemImageScaling.None;
            ddbInfo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ddbInfo.MouseHover += new EventHandler(ddbInfoOrig_MouseHover);

            // Sits on the translation strip and collapses the original side, the mirror of
            // tsbHideTranslation.
            tsbHideOrig = new ToolStripButton();
            tsbHideOrig.Alignment = ToolStripItemAlignment.Left;
            tsbHideOrig.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.side_contract_left24x24.png"));
            tsbHideOrig.ImageScaling = ToolStripItemImageScaling.None;
            tsbHideOrig.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbHideOrig.ImageAlign = ContentAlignment.MiddleLeft;
            tsbHideOrig.Text = Localizable.TooplStripItems.CloseOrig[Localizable.lang];
            tsbHideOrig.TextAlign = ContentAlignment.MiddleRight;
            tsbHideOrig.Click += new EventHandler(OnHideOrigClick);
            tsbHideOrig.MouseHover += new EventHandler(tsbHideTranslation_MouseHover);

            // Restore button on the translation strip, shown only after OnHideOrigClick.
            tsbTwoSidesT = new ToolStripButton();

            tsbTwoSidesT.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("Client.Resources.tile_horizontal24x24.png"));
            tsbTwoSidesT.ImageScaling = ToolStripItemImageScaling.None;
            tsbTwoSidesT.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbTwoSidesT.ImageAlign = ContentAlignment.MiddleLeft;
            tsbTwoSidesT.Text = Localizable.TooplStripItems.TwoSides[Localizable.lang];
            tsbTwoSidesT.TextAlign = ContentAlignment.MiddleRight;
            tsbTwoSidesT.Enabled = false;
            tsbTwoSidesT.Visible = false;
            tsbTwoSidesT.Click += new EventHandler(OnTwoSidesClick);
            tsbTwoSidesT.MouseHover += new EventHandler(tsbHideTranslation_MouseHover);

            toolStrip.Items.AddRange(new ToolStripItem[] { 
            tsbAddToFavorites, tsbCopyTranslate, tsbFindTranslate, new ToolStripSeparator(),tsbPreviewTranslate, tsbPrintTranslate, 
            new ToolStripSeparator(), tsbContents, tsbLinks, ddbInfo, new ToolStripSeparator(), tsbHideOrig, tsbTwoSidesT });

            // Lays out both strips and the form again now that all items are in place.
            toolStrip.ResumeLayout(false);
            toolStripOrig.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Mouse presses on either strip go through the same back and forward handling as the
        /// editors and tabs.
        /// </summary>
        private void toolStrip_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void toolStripOrig_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        /// <summary>
        /// Opens the find window for the translation only when that side is loaded; otherwise the
        /// click does nothing.
        /// </summary>
        void tsbFindTranslate_Click(object sender, EventArgs e)
        {
            if (IsTranslateDocExist())
                ShowFindTextForm(false);
        }

        public void OnBackOrig(object sender, EventArgs e)
        {

        }

        public void OnFwdOrig(object sender, EventArgs e)
        {
        }

        public void OnBackTranslate(object sender, EventArgs e)
        {
        }

        public void OnFwdTranslate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The same for the original side, through ShowFindTextForm(true).
        /// </summary>
        private void tsbFindOrig_Click(object sender, EventArgs e)
        {
            if (IsOriginalDocExist())
                ShowFindTextForm(true);
        }

        /// <summary>
        /// Asks the server for permission first, passing the document id, the number of marked
        /// paragraphs and true for the original side. When it refuses, a warning is shown and the
        /// clipboard is left unchanged.
        /// </summary>
        public void OnCopyOrigClick(object sender, EventArgs e)
        {
            if (IsOriginalDocExist())
            {
                DocItem docItem = FindActiveDoc();

                int marked = api1.Selection.GetMarkedParagraphCount();

                if (!Global.nc.Copy(docItem.Item.Id, marked, true))
                {
                    MessageBox.Show(Localizable.frmDocView.noCopy[Localizable.lang], Localizable.Messages.Warning[Localizable.lang]);
                    return;
                }
                // Only after permission is the selection copied to the clipboard.
                api1.Selection.Copy();
            }
        }

        /// <summary>
        /// Sends the selected original text to the MDI parent's glossary form; the cast assumes
        /// this window's MDI parent is an MDIMain.
        /// </summary>
        public void OnGlossaryClick(object sender, EventArgs e)
        {
            if (IsOriginalDocExist())
            {
                ((MDIMain)MdiParent).ShowGlossaryForm(api1.Selection.Text());
            }
        }

        /// <summary>
        /// Preview and print use the MDI parent's shared pageSettings, so a printer chosen in one
        /// document window becomes the default for the next.
        /// </summary>
        private void OnPreviewOrigClick(object sender, EventArgs e)
        {
            PrintPreviewOriginal(((MDIMain)MdiParent).pageSettings);

        }

        private void OnPrintOrigClick(object sender, EventArgs e)
        {
            PrintOriginal(((MDIMain)MdiParent).pageSettings);
        }

        /// <summary>
        /// Collapses the original editor together with the original toolbar half, so the toolbars
        /// stay aligned with the editors. The translation strip then swaps its hide button for the
        /// two-sides button, and the demo banners are recomputed for the new layout.
        /// </summary>
        private void OnHideOrigClick(object sender, EventArgs e)
        {
            elSplitCont1.Panel1Collapsed = true;
            elSplitCont2.Panel1Collapsed = true;
            elSemiTransparentPanel2.Visible = true;
            demoMessagePanelTrans.Visible = true;

            tsbHideOrig.Enabled = false;
            tsbHideOrig.Visible = false;
            tsbTwoSidesT.Enabled = true;
            tsbTwoSidesT.Visible = true;

            SetDemoMessagesVisibility();

        }

        /// <summary>
        /// Mirror of OnHideOrigClick for the translation side: collapses editor2 and toolStrip, and
        /// shows the restore button on the original strip.
        /// </summary>
        private void OnHideTranslationClick(object sender, EventArgs e)
        {
            elSplitCont1.Panel2Collapsed = true;
            elSplitCont2.Panel2Collapsed = true;
            elSemiTransparentPanel1.Visible = true;
            demoMessagePanelOrig.Visible = true;

            tsbHideTranslation.Enabled = false;
            tsbHideTranslation.Visible = false;
            tsbTwoSidesO.Enabled = true;
            tsbTwoSidesO.Visible = true;

            SetDemoMessagesVisibility();
        }

        /// <summary>
        /// Shows both halves of both split containers again and puts both hide buttons back in
        /// place of both restore buttons.
        /// </summary>
        private void OnTwoSidesClick(object sender, EventArgs e)
        {
            elSplitCont1.Panel1Collapsed = false;
            elSplitCont1.Panel2Collapsed = false;
            elSplitCont2.Panel1Collapsed = false;
            elSplitCont2.Panel2Collapsed = false;

            tsbHideOrig.Enabled = true;
            tsbHideOrig.Visible = true;
            tsbHideTranslation.Enabled = true;
            tsbHideTranslation.Visible = true;
            tsbTwoSidesO.Enabled = false;
            tsbTwoSidesO.Visible = false;
            tsbTwoSidesT.Enabled = false;
            tsbTwoSidesT.Visible = false;

            SetDemoMessagesVisibility();
        }

        /// <summary>
        /// Builds a search-result record from the selected tab's DocItem for the add-to-favourites
        /// form; it returns silently when the tab has no Tag or no matching DocItem.
        /// </summary>
        public void OnAddToFavoritesClick(object sender, EventArgs e)
        {
            DocItem selItem = null;
            if (elTab1.SelectedTab.Tag != null)
                selItem = FindDoc((int)elTab1.SelectedTab.Tag);

            if (selItem == null)
                return;

            SearchResultItem searchItem = new SearchResultItem();
            searchItem.DateAccept = selItem.Item.DateAccept;
            searchItem.DateEntry = selItem.Item.DateEntry;
            searchItem.DocNumber = selItem.Item.DocNumber;
            searchItem.DocType = selItem.Item.DocType;
            searchItem.Id = selItem.Item.Id;
            searchItem.Lang = selItem.Item.Lang;
            searchItem.Name = selItem.Item.Name;
            // OSize and Size are the byte lengths of the original and translation content, and 0
            // when that side has no bytes.
            if (selItem.Item.OContent == null)
                searchItem.OSize = 0;
            else
                searchItem.OSize = selItem.Item.OContent.Length;

            if (selItem.Item.Content == null)
                searchItem.Size = 0;
            else
                searchItem.Size = selItem.Item.Content.Length;
            searchItem.Part = selItem.Item.Part;
            searchItem.Status = selItem.Item.Status;
            searchItem.OrgReg = selItem.Item.OrgReg;
            searchItem.Press = selItem.Item.Press;
            searchItem.Org = selItem.Item.Org;

            ((MDIMain)MdiParent).ShowAddToFavoriteForm(searchItem);
        }

        /// <summary>
        /// Translation-side copy: the marked paragraph count sent to the server is capped at the
        /// editor's MaxCopy option; with MaxCopy 50 and 120 marked paragraphs, 50 is sent. A
        /// refusal shows a warning and nothing is copied.
        /// </summary>
        public void OnCopyClick(object sender, EventArgs e)
        {
            if (IsTranslateDocExist())
            {
                DocItem docItem = FindActiveDoc();

                int marked = api2.Selection.GetMarkedParagraphCount();
                if (marked > OdfEditor.Global.Options.MaxCopy)
                    marked = OdfEditor.Global.Options.MaxCopy;

                if (!Global.nc.Copy(docItem.Item.Id, marked, false))
                {
                    MessageBox.Show(Localizable.frmDocView.noCopy[Localizable.lang], Localizable.Messages.Warning[Localizable.lang]);
                    return;
                }
                api2.Selection.Copy();
            }
        }

        /// <summary>
        /// Preview and print of the translation use the same shared page settings as the original
        /// side.
        /// </summary>
        private void OnPreviewClick(object sender, EventArgs e)
        {
            PrintPreviewTranslate(((MDIMain)MdiParent).pageSettings);
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            PrintTranslate(((MDIMain)MdiParent).pageSettings);
        }

        /// <summary>
        /// Opens document properties in an info window over the editors, closing any open one
        /// first. frmInform gets false here and true in OnComments; the shadow form gets the same
        /// size and is placed 23 pixels from the right edge and 20 pixels below the toolbar.
        /// </summary>
        public void OnPropertiesClick(object sender, EventArgs e)
        {
            if (elTab1.SelectedTab != null)
            {
                if (infoWindow != null && !infoWindow.IsDisposed)
                    infoWindow.Close();

                infoWindow = new frmInform(FindDoc((int)elTab1.SelectedTab.Tag).Item, false, panel1.ClientRectangle);
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                // Raises the minimum form size so the shadow and its margins always fit: a 300x200
                // shadow with a 25-pixel toolbar gives a minimum of 335x275.
                this.MinimumSize = new Size(tform.Width + 35, tform.Height + toolStrip.Height + 50);
                ((frmInform)infoWindow).Shadow = tform;
                tform.Location = new Point(ClientRectangle.Right - 23 - tform.Width, ClientRectangle.Top + toolStrip.Height + 20);
                tform.DisplayInfoWindow(infoWindow, false);
                SetInfoWindowZIndex();
            }
        }

        /// <summary>
        /// Contents for the translation side, taken from the selected document's OOgl bytes.
        /// </summary>
        public void OnTableOfContents(object sender, EventArgs e)
        {
            ShowTableOfContents(FindDoc((int)elTab1.SelectedTab.Tag).Item.OOgl);
        }

        /// <summary>
        /// Contents for the original side, taken from the Ogl bytes.
        /// </summary>
        public void OnTableOfContentsOrig(object sender, EventArgs e)
        {
            ShowTableOfContents(FindDoc((int)elTab1.SelectedTab.Tag).Item.Ogl);
        }

        /// <summary>
        /// Shows a contents window built from the given bytes, in the same slot as the other info
        /// windows. It gets CbShowDocView so one of its entries can open a document through this
        /// window's owner.
        /// </summary>
        void ShowTableOfContents(byte[] content)
        {
            if (infoWindow != null && !infoWindow.IsDisposed)
                infoWindow.Close();

            infoWindow = new frmComments(content, panel1.ClientRectangle);
            tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
            ((frmComments)infoWindow).CbShowDocView = CbShowDocView;
            ((frmComments)infoWindow).Shadow = tform;
            tform.Location = new Point(ClientRectangle.Right - 23 - tform.Width, ClientRectangle.Top + toolStrip.Height + 20);
            tform.DisplayInfoWindow(infoWindow, false);
            this.MinimumSize = new Size(tform.Width + 35, tform.Height + toolStrip.Height + 50);
            SetInfoWindowZIndex();
        }

        /// <summary>
        /// Same as OnPropertiesClick but opens frmInform in comments mode; it does not check for a
        /// selected tab before reading its Tag.
        /// </summary>
        public void OnComments(object sender, EventArgs e)
        {
            if (infoWindow != null && !infoWindow.IsDisposed)
                infoWindow.Close();
            infoWindow = new frmInform(FindDoc((int)elTab1.SelectedTab.Tag).Item, true, panel1.ClientRectangle);
            tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
            ((frmInform)infoWindow).Shadow = tform;
            tform.Location = new Point(ClientRectangle.Right - 23 - tform.Width, ClientRectangle.Top + toolStrip.Height + 20);
            tform.DisplayInfoWindow(infoWindow, false);
            this.MinimumSize = new Size(tform.Width + 35, tform.Height + toolStrip.Height + 50);
            SetInfoWindowZIndex();
        }

        /// <summary>
        /// Fetches the selected document from the server again (the false argument is passed as is)
        /// and hands its DocItem to the linked-documents callback; a null result does nothing.
        /// </summary>
        public void OnLinksClick(object sender, EventArgs e)
        {
            if (elTab1.SelectedTab != null)
            {
                DocEntry Doc = Global.nc.GetDocument((int)elTab1.SelectedTab.Tag, false);
                if (Doc != null)
                    if (CbShowLinkedDocsForm != null)
                        CbShowLinkedDocsForm(Doc.DocItem);

            }
        }

        /// <summary>
        /// Context-menu command; see ClearHighlight.
        /// </summary>
        private void HighLightsOff(object sender, EventArgs e)
        {
            ClearHighlight();
        }
        /// <summary>
        /// Applies the stored keywords to each loaded side again and marks the document
        /// highlighted, so ShowDocumentOnForm keeps doing so on later tab switches. Each editor
        /// gets its own copy of the list.
        /// </summary>
        private void HighLightsOn(object sender, EventArgs e)
        {
            DocItem docItem = FindActiveDoc();
            if (api1 != null)
                api1.Document.HilightText(new List<string>(docItem.HilightList));
            if (api2 != null)
                api2.Document.HilightText(new List<string>(docItem.HilightList));
            HighLightActiveDoc(true);
        }

        /// <summary>
        /// Replaces the active document's keyword list, applies it to both loaded sides and marks
        /// the document highlighted.
        /// </summary>
        public void SetNewHighlightList(List<string> newHighlightList)
        {
            DocItem docItem = FindActiveDoc();
            docItem.HilightList = newHighlightList;
            if (api1 != null)
                api1.Document.HilightText(new List<string>(docItem.HilightList));
            if (api2 != null)
                api2.Document.HilightText(new List<string>(docItem.HilightList));
            HighLightActiveDoc(true);
        }
        
        /// <summary>
        /// Removes highlighting in both editors and clears the flag, so returning to this tab does
        /// not bring it back.
        /// </summary>
        public void ClearHighlight()
        {
            if (api1 != null)
                api1.Document.ClearHilight();
            if (api2 != null)
                api2.Document.ClearHilight();
            HighLightActiveDoc(false);
        }

        /// <summary>
        /// The hover handlers only set Global.HelpTopic; frmDocView_HelpRequested later passes that
        /// topic to helpProvider1, so F1 opens help for the last item hovered.
        /// </summary>
        private void tsbHideTranslation_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "buttonHidePanel.html";
        }
        
        void ddbInfoOrig_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "buttonInform.html";
        }
        void tsbPrintOrig_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "buttonPrint.html";
        }
        void tsbPreviewOrig_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "buttonPreview.html";
        }
        void tsbFindOrig_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "buttonFind.html";
        }
        void tsbCopyOrig_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "buttonCopy.html";
        }
        void tsbAddToFavoritesOrig_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "buttonAddToFavorites.html";
        }
        void tsbBackOrig_MouseHover(object sender, EventArgs e)
        {
        }

        void tsbFwdOrig_MouseHover(object sender, EventArgs e)
        {
        }

        void tsbBackTranslate_MouseHover(object sender, EventArgs e)
        {
        }

        void tsbFwdTranslate_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hovering an empty part of either strip selects the general toolbar topic.
        /// </summary>
        void toolStrip_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "toolStrip_view.html";
        }

        /// <summary>
        /// The order matters: toolbars must exist before anything calls MenuWatcher. Clearing
        /// TabPages removes the designer's tabPage1 and with it panel1's parent, so panel1 belongs
        /// to no tab until LoadDocumentFromDB attaches it to the first real one.
        /// </summary>
        private void frmDocDetails_Load(object sender, EventArgs e)
        {

            InitializeToolStrip();
            SetLocal();
            SetHelp();

            // Tabs get a fixed width of 200 pixels with the application's text font family at size
            // 8.
            elTab1.Font = new Font(Global.ELTextFont.FontFamily, 8);
            elTab1.SizeMode = TabSizeMode.Fixed;
            elTab1.ItemSize = new Size(200, elTab1.ItemSize.Height);
            elTab1.TabPages.Clear();

            OdfEditor.Global.Options.SelectionColor = Global.ELSelectionEditorColor;

            // Each editor's vertical scrollbar drives the other one; see the scroll
            // synchronisation handlers below.
            editor1.vScroll1.ValueChanged += new EventHandler(editor1_Scroll_ValueChanged);
            editor2.vScroll1.ValueChanged += new EventHandler(editor2_Scroll_ValueChanged);

            // Clicking in either editor closes any open info window.
            editor1.MouseDown += new MouseEventHandler(editor1_MouseDown);
            editor2.MouseDown += new MouseEventHandler(editor2_MouseDown);

            SetDemoMessagesVisibility();
        }

        /// <summary>
        /// Demo banners appear only when the login matches "demo" case-insensitively, and then only
        /// on sides whose editor panel is not collapsed; for any other login both are hidden.
        /// </summary>
        private void SetDemoMessagesVisibility()
        {
            if (Global.nc.ConnectionState.Credential.Login.ToLower() == "demo")
            {
                demoMessagePanelOrig.Visible = !elSplitCont1.Panel1Collapsed;
                demoMessagePanelTrans.Visible = !elSplitCont1.Panel2Collapsed;
            }
            else
                demoMessagePanelOrig.Visible = demoMessagePanelTrans.Visible = false;
        }

        /// <summary>
        /// A press in an editor handles the mouse back and forward buttons, then closes the info
        /// window.
        /// </summary>
        private void editor2_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
            if (infoWindow != null && !infoWindow.IsDisposed)
                infoWindow.Close();
        }

        private void editor1_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
            if (infoWindow != null && !infoWindow.IsDisposed)
                infoWindow.Close();
        }

        private void SetLocal()
        {
            Text = Localizable.frmDocView.DocViewTitle[Localizable.lang];
        }

        /// <summary>
        /// Saves the leaving tab's scroll position and takes the shared panel1 off that tab so the
        /// next tab can host it.
        /// </summary>
        private void elTab1_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (elTab1.SelectedTab != null)
            {
                StoreDocPosition(); //запоминаем позицию документа
                elTab1.SelectedTab.Controls.Remove(panel1);
            }
        }

        /// <summary>
        /// Moves panel1 onto the tab now selected and reloads both editors from that tab's DocItem,
        /// with no bookmark.
        /// </summary>
        private void elTab1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (elTab1.SelectedTab != null)
            {
                elTab1.SelectedTab.Controls.Add(panel1);
                
                ShowDocumentOnForm((int)elTab1.SelectedTab.Tag,"");
            }
        }

        /// <summary>
        /// Keeps the editor splitter at half the width (979 pixels gives 489) and realigns rows,
        /// since a new width can change row heights. Any failure, such as SplitterDistance
        /// rejecting a value outside the panel minimum sizes on a very narrow control, is ignored.
        /// </summary>
        private void elSplitCont1_Resize(object sender, EventArgs e)
        {
            try
            {
                elSplitCont1.SplitterDistance = elSplitCont1.ClientRectangle.Width / 2;
                AdjustRowsHeight();
            }
            catch { }
        }

        /// <summary>
        /// Opens a document in a tab, or brings its tab forward when it is already open. doc_id of
        /// 0 or less skips loading and ends in the error message; cancelling the load dialog
        /// returns quietly.
        /// </summary>
        public void LoadDocumentFromDB(int doc_id, int[] thematics, string keywords, string bookmark)
        {
            foreach (TabPage page in elTab1.TabPages)
            {
                // An already open document is not fetched again; selecting its tab reloads it
                // through elTab1_Selecting, then both sides jump to the bookmark if one is given.
                if ((int)page.Tag == doc_id)
                {
                    elTab1.SelectedTab = page;
                    if (bookmark != "")
                    {
                        editor1.Api.Document.GotoBookmark(bookmark);
                        editor2.Api.Document.GotoBookmark(bookmark);

                    }
                    return;
                }
            }

            DocEntry doc = null;
            if (doc_id > 0)
                try
                {
                    // Loads the document through a modal dialog; only DialogResult.OK yields a
                    // DocEntry.
                    frmLoadDoc frm = new frmLoadDoc(doc_id);
                    if (frm.ShowDialog() == DialogResult.OK)
                        doc = frm.DocEntry;
                    else
                        return;
                }
                catch (Exception)
                {
                    //Скорее всего связь по сети прервана

                    if (!Tools.PingServer("ya.ru"))
                    {
                        // When the server check fails, the connection is marked down and the user
                        // is told. The window closes if it shows no documents, then the login
                        // callback runs.
                        Global.nc.ConnectionState.Connected = false;
                        if (CbLogin != null)
                        {
                            MessageBox.Show(Localizable.NetMessage.UserDisconect[Localizable.lang]);
                            if (docList.Count == 0)
                                Close();
                            CbLogin();
                            return;
                        }
                    }
                }
            
            // A new tab is created only with a document and a live connection; otherwise the
            // connection's message is shown as an error.
            TabPage newPage;
            if (doc != null && Global.nc.ConnectionState.Connected)
            {
                // The caller's thematics are kept on the received DocItem.
                doc.DocItem.Thematics = thematics;
                newPage = new TabPage();
                newPage.Tag = doc_id;
                newPage.Text = doc.DocItem.Name;
                newPage.ToolTipText = newPage.Text;
                elTab1.TabPages.Add(newPage);
                // Should this raise Selecting, ShowDocumentOnForm finds no DocItem yet, because it
                // is added on the next line, and returns early; the explicit call below does the
                // real load.
                elTab1.SelectedTab = newPage;
                docList.Add(new DocItem(doc.DocItem,0,0,GenerateHilightList(keywords)));
                // Only the first tab needs panel1 attached here, since after Load cleared the
                // designer tab panel1 has no host; later tabs get it through elTab1_Selecting.
                if (elTab1.TabPages.Count == 1)
                    elTab1.SelectedTab.Controls.Add(panel1);
                
                ShowDocumentOnForm(doc_id,bookmark);
            }
            else 
                MessageBox.Show(Global.nc.ConnectionState.Message, Localizable.Messages.Error[Localizable.lang],
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Refills both editors for the given document id. It closes the info window, clears both
        /// sides, loads whichever contents exist, aligns rows and restores the scroll position,
        /// reapplies highlighting, jumps to the bookmark, sets the status banner and updates the
        /// toolbars.
        /// </summary>
        private void ShowDocumentOnForm(int doc_id, string bookmark)
        {
            if (infoWindow != null && !infoWindow.IsDisposed)
                infoWindow.Close();
            
            DocItem docItem = FindDoc(doc_id);

            if (docItem == null)
                return;

            // Both sides count as absent until their content is found below, so a side without
            // bytes keeps a null api.
            api1 = api2 = null;

            // Opening an empty document clears each editor, so a side with no content shows
            // nothing rather than the previous tab's text.
            editor1.Api.Document.OpenDoc("");
            editor2.Api.Document.OpenDoc("");
                
            System.IO.MemoryStream mO = null;
            if (docItem.Item.OContent != null && docItem.Item.OContent.Length > 0)
            {
                mO = new System.IO.MemoryStream(docItem.Item.OContent);
                api1 = editor1.Api;
                // A failure to open is only logged; api1 stays assigned, so the side still counts
                // as loaded.
                try
                {
                    api1.Document.OpenDoc(mO);
                }
                catch (Exception ex)
                {
                    Tools.WriteLog("Error", "Error OpenDoc # " + doc_id + "; - " + ex.Message);
                }
            }

            System.IO.MemoryStream m = null;
            if (docItem.Item.Content != null && docItem.Item.Content.Length > 0)
            {
                m = new System.IO.MemoryStream(docItem.Item.Content);
                api2 = editor2.Api;

                try
                {
                    api2.Document.OpenDoc(m);
                }
                catch (Exception ex)
                {
                    Tools.WriteLog("Error", "Error OpenDoc # " + doc_id + "; - " + ex.Message);
                }
            }

            // Also restores the stored position, even when only one side is loaded.
            AdjustRowsHeight();

            
            if (api1 != null)
            {
                if (docItem.isHighLighted)
                    api1.Document.HilightText(new List<string>(docItem.HilightList));
                api1.Document.Visible = true;
            }
            
            if (api2 != null)
            {
                if (docItem.isHighLighted)
                    api2.Document.HilightText(new List<string>(docItem.HilightList));
                api2.Document.Visible = true;
            }
            

            // The bookmark is applied after the position restore, so it decides where the view
            // ends up.
            if (bookmark != "")
            {
                editor1.Api.Document.GotoBookmark(bookmark);
                editor2.Api.Document.GotoBookmark(bookmark);
            }

            Assembly ass = Assembly.GetExecutingAssembly();
            string name = ass.EntryPoint.ReflectedType.Namespace;

            // Status 1 and any unlisted status hide both banners; 3 shows the green NotInForce
            // text, 4 the maroon Repealed text and 5 the gray Lapsed text, always the same on both
            // sides.
            switch (docItem.Item.Status)
            {
                case 1:
                    elSemiTransparentPanel1.Visible = elSemiTransparentPanel2.Visible = false;
            
                    break;
                case 3://не вступил в силу
                    elSemiTransparentPanel1.PanelColor = elSemiTransparentPanel2.PanelColor = Global.ELSemiTransparentGreen;
                    elSemiTransparentPanel1.BorderColor = elSemiTransparentPanel2.BorderColor =
                    elSemiTransparentPanel1.ForeColor = elSemiTransparentPanel2.ForeColor = Color.ForestGreen;
                    elSemiTransparentPanel1.Text = elSemiTransparentPanel2.Text = Localizable.frmDocView.NotInForce[Localizable.lang];
                    elSemiTransparentPanel1.Visible = elSemiTransparentPanel2.Visible = true;
                    break;
                case 4:// утратил силу
                    elSemiTransparentPanel1.PanelColor = elSemiTransparentPanel2.PanelColor = Global.ELSemiTransparentRed;
                    elSemiTransparentPanel1.BorderColor = elSemiTransparentPanel2.BorderColor =
                    elSemiTransparentPanel1.ForeColor = elSemiTransparentPanel2.ForeColor = Color.Maroon;
                    elSemiTransparentPanel1.Text = elSemiTransparentPanel2.Text = Localizable.frmDocView.Repealed[Localizable.lang];
                    elSemiTransparentPanel1.Visible = elSemiTransparentPanel2.Visible = true;
                    break;
                
                case 5:
                    elSemiTransparentPanel1.PanelColor =elSemiTransparentPanel2.PanelColor = Global.ELSemiTransparentGray;
                    elSemiTransparentPanel1.BorderColor = elSemiTransparentPanel2.BorderColor =
                    elSemiTransparentPanel1.ForeColor = elSemiTransparentPanel2.ForeColor = Color.Gray;
                    elSemiTransparentPanel1.Text = elSemiTransparentPanel2.Text = Localizable.frmDocView.Lapsed[Localizable.lang];
                    elSemiTransparentPanel1.Visible = elSemiTransparentPanel2.Visible = true;
                    break;
                default:
                    elSemiTransparentPanel1.Visible = elSemiTransparentPanel2.Visible = false;
                    break;
            }
            // Enables or disables each toolbar according to which sides are loaded.
            MenuWatcher();
        }

        /// <summary>
        /// Linear search of docList for the first entry with this id; returns null when none
        /// matches.
        /// </summary>
        DocItem FindDoc(int doc_id)
        {
            foreach (DocItem item in docList)
                if (item.Item.Id == doc_id)
                    return item;
            return null;
        }

        /// <summary>
        /// The DocItem of the selected tab, or null when there is no tab, the tab has no Tag, or no
        /// entry matches.
        /// </summary>
        DocItem FindActiveDoc()
        {
            DocItem docItem = null;
            if (elTab1.SelectedTab == null)
                return null;
            if (elTab1.SelectedTab.Tag == null)
                return null;
            docItem = FindDoc((int)elTab1.SelectedTab.Tag);
            return docItem;
        }

        /// <summary>
        /// Sets the highlight flag on the first DocItem whose id matches the selected tab; it does
        /// nothing when no tab or Tag is present.
        /// </summary>
        public void HighLightActiveDoc(bool toHighLight)
        {
            if (elTab1.SelectedTab == null)
                return ;
            if (elTab1.SelectedTab.Tag == null)
                return ;
            int active_doc_id=(int)elTab1.SelectedTab.Tag;

            foreach (DocItem item in docList)               
                if (item.Item.Id == active_doc_id)
                    {
                        item.isHighLighted = toHighLight;
                        break;
                    }
           
        }

        /// <summary>
        /// Turns the search keywords into highlight words, dropping entries shorter than 3
        /// characters and then trimming double quotes at both ends. The length check runs before
        /// trimming: "ab" is dropped, but "\"a\"" has length 3 and is kept as "a".
        /// </summary>
        List<string> GenerateHilightList(string keywords)
        {
            List<string> hilightList = new List<string>();
            Tools.Keywords kw = new Tools.Keywords(keywords);
            List<string> kws=kw.GetKeywordsToHilight();
            foreach (string s in kws)
            {
                if (s.Length >= 3)
                    hilightList.Add(s.Trim('\"'));
            }
            return hilightList;
        }
        /// <summary>
        /// Lines up the rows of the first table in each side so matching rows start at the same
        /// height. It works only when both sides and both tables exist; every path ends with
        /// RestoreDocPosition.
        /// </summary>
        private void AdjustRowsHeight()
        {
            if (api1 == null || api2 == null)
            {
                RestoreDocPosition();
                return;
            }

            Table t0 = api1.Document.GetFirstTable();
            Table t1 = api2.Document.GetFirstTable();

            if (t0 == null || t1 == null)
            {
                RestoreDocPosition();
                return;
            }

            // Only rows present in both tables are paired; extra rows in the longer table keep
            // their height.
            int cnt = t0.Rows.Count < t1.Rows.Count ? t0.Rows.Count : t1.Rows.Count;

            for (int i = 0; i < cnt; i++)
            {
                // The lower row of each pair takes the taller height: with 40 in the original and
                // 55 in the translation, the original row is set to 55.
                int h0 = t0.Rows[i].GetRowFrmHeight();
                int h1 = t1.Rows[i].GetRowFrmHeight();

                if (h0 > h1)
                    t1.Rows[i].GlobalRowHeight =  h0;
                else
                    t0.Rows[i].GlobalRowHeight =  h1;

            }

            // Views are rebuilt so the new heights take effect, then the stored positions are
            // applied again.
            api1.Document.CreateView();
            api2.Document.CreateView();

            RestoreDocPosition();
        }

        /// <summary>
        /// Saves the first visible paragraph of each loaded side into the selected tab's DocItem.
        /// It is skipped while allowStorePos is false or no DocItem matches, and -1 from the editor
        /// leaves the old value in place.
        /// </summary>
        void StoreDocPosition()
        {
            if (!allowStorePos)
                return ;

            if (elTab1.SelectedTab == null)
                return;

            DocItem selItem = null;
            if (elTab1.SelectedTab.Tag != null)
                selItem = FindDoc((int)elTab1.SelectedTab.Tag);

            if (selItem == null)
                return;

            if (api1 != null && api1.Document.FirstVisibleParagraphNumber != -1)
                selItem.Position1 = api1.Document.FirstVisibleParagraphNumber;
            if (api2 != null && api2.Document.FirstVisibleParagraphNumber != -1)
                selItem.Position2 = api2.Document.FirstVisibleParagraphNumber;
        }

        /// <summary>
        /// Scrolls each loaded side back to its paragraph stored in the selected tab's DocItem.
        /// </summary>
        void RestoreDocPosition()
        {
            DocItem selItem = null;
            if (elTab1.SelectedTab.Tag != null)
                selItem = FindDoc((int)elTab1.SelectedTab.Tag);

            if (selItem == null)
                return;

            if (api1 != null)
                api1.Document.SetPosition(selItem.Position1);
            if (api2 != null)
                api2.Document.SetPosition(selItem.Position2);
        }

        /// <summary>
        /// Notes restore and maximize system commands so timer3 can restack the info window after
        /// the resize; the message always reaches base.WndProc whatever happens here.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_SYSCOMMAND)
                {
                    if (m.WParam == (IntPtr)SC_RESTORE)
                    {
                        isStateChanged = true;
                    }
                    if (m.WParam == (IntPtr)SC_MAXIMIZE)
                    {
                        isStateChanged = true;
                    }
                }
            }
            catch { }
            base.WndProc(ref m);
        }
        #endregion

        #region Синхронизация скроллирования окон

        /// <summary>
        /// Scrolling the original moves the translation to the same scrollbar value, but only when
        /// both sides are loaded. The original side's overlays are then refreshed after the text
        /// under them moves.
        /// </summary>
        void editor1_Scroll_ValueChanged(object sender, EventArgs e)
        {
            if (api1 != null && api2 != null)
            {
                    editor2.vScroll1.SetValue(editor1.vScroll1.Value);
            }
            elSemiTransparentPanel1.Refresh();
            demoMessagePanelOrig.Refresh();
        }

        /// <summary>
        /// Mirror of editor1_Scroll_ValueChanged: translation scrolling drives the original and
        /// refreshes the translation overlays.
        /// </summary>
        void editor2_Scroll_ValueChanged(object sender, EventArgs e)
        {
            if (api1 != null && api2 != null)
            {
                    editor1.vScroll1.SetValue(editor2.vScroll1.Value);                
            }
            elSemiTransparentPanel2.Refresh();
            demoMessagePanelTrans.Refresh();
        }
        #endregion

        #region Сохранения позиции и сторожевые таймеры

        /// <summary>
        /// Every 1000 ms the selected tab's scroll position is saved, so switching tabs or printing
        /// can come back to it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            StoreDocPosition();
        }

        /// <summary>
        /// Every 500 ms the copy buttons follow whether each side has a selection.
        /// </summary>
        void timer2_Tick(object sender, EventArgs e)
        {
            CopyWatcher();
        }
        #endregion

        #region Управление формой
        /// <summary>
        /// While an info window is open, activation only restacks it and returns, leaving IsActive
        /// and the toolbar splitter alone. Otherwise the toolbar splitter moves to half width when
        /// that exceeds Panel1MinSize.
        /// </summary>
        private void frmDocView_Activated(object sender, EventArgs e)
        {
            if (infoWindow != null && !infoWindow.IsDisposed)
            {
                SetInfoWindowZIndex();
                return;
            }
            IsActive = true;
            int halfWidth = elSplitCont2.ClientRectangle.Width / 2;
            if (halfWidth > elSplitCont2.Panel1MinSize)
                elSplitCont2.SplitterDistance = halfWidth;
        }

        /// <summary>
        /// Tells the MDI parent about the deactivation with the disposing flag, and shows the menu
        /// form when this window is disposing and is the only MDI child left.
        /// </summary>
        private void frmDocView_Deactivate(object sender, EventArgs e)
        {
            IsActive = false;
            ((MDIMain)MdiParent).OnDeactivateChildForm(Disposing);
            if (Disposing && MdiParent.MdiChildren.Length == 1)
                ((MDIMain)MdiParent).ShowMenuForm();
        }

        /// <summary>
        /// A side exists exactly when its api was set by ShowDocumentOnForm.
        /// </summary>
        public bool IsOriginalDocExist()
        {
            if (api1 != null)
                return true;
            return false;
        }
        public bool IsTranslateDocExist()
        {
            if (api2 != null)
                return true;
            return false;
        }

        /// <summary>
        /// True only when the original is loaded and has a marked selection; the &amp;&amp; skips
        /// IsMarked when api1 is null.
        /// </summary>
        public bool IsOriginalDocMarked()
        {
            return IsOriginalDocExist() && api1.Selection.IsMarked();
        }
        public bool IsTranslateDocMarked()
        {
            return IsTranslateDocExist() && api2.Selection.IsMarked();
        }

        
        /// <summary>
        /// Searches the original and, when nothing is found, hands over to NotFind.
        /// </summary>
        public void FindTextInOriginal(FindQuery query)
        {
            if (IsOriginalDocExist())
            {
                NotFind(api1, query, api1.Document.Find(query));
            }
        }

        /// <summary>
        /// After a search reaches the end without a hit, asks whether to start over. On Yes it
        /// searches once more from the start and reports the query text if that also fails;
        /// SearchAtStart is then reset, so later searches continue from the current spot.
        /// </summary>
        void NotFind(Api api, FindQuery query, bool isFound)
        {
            if (!isFound)
            {
                string mess1 = Localizable.frmDocView.EndDocumentMessage[Localizable.lang];
                string mess2 = Localizable.frmDocView.NotFoundMessage[Localizable.lang] + "\r\n\r\n" + query.Text;
                DialogResult res = MessageBox.Show(mess1,
                                                   Localizable.LMDIMain.MDIMainTitle[Localizable.lang], MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.None);
                if (res == DialogResult.Yes)
                {
                    query.SearchAtStart = true;
                    isFound = api.Document.Find(query);
                    if (!isFound)
                    {
                        MessageBox.Show(mess2,
                                        Localizable.LMDIMain.MDIMainTitle[Localizable.lang], MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    query.SearchAtStart = false;
                }
            }
        }

        public void FindTextInTranslate(FindQuery query)
        {

            if (IsTranslateDocExist())
            {
                NotFind(api2, query, api2.Document.Find(query));
            }
        }

        /// <summary>
        /// Selects all text in the chosen side, or does nothing when that side is not loaded.
        /// </summary>
        public void SelectAll(bool original)
        {
            if (original)
            {
                if (IsOriginalDocExist())
                    api1.Selection.SelectAll();

            }
            else
            {
                if (IsTranslateDocExist())
                    api2.Selection.SelectAll();
            }
        }

        /// <summary>
        /// Clears the selection in the chosen side, or does nothing when that side is not loaded.
        /// </summary>
        public void ClearSelection(bool original)
        {
            if (original)
            {
                if (IsOriginalDocExist())
                    api1.Selection.Unselect();
            }
            else
            {
                if (IsTranslateDocExist())
                    api2.Selection.Unselect();
            }
        }

        /// <summary>
        /// Shows the print dialog seeded with the shared settings and keeps the printer chosen.
        /// Then it asks the server for permission with the printer name and port, and prints the
        /// original.
        /// </summary>
        public void PrintOriginal(PageSettings pageSettings)
        {
            PrintDialog pd = new PrintDialog();
            pd.PrinterSettings = pageSettings.PrinterSettings;

            if (pd.ShowDialog() == DialogResult.OK)
                pageSettings.PrinterSettings =pd.PrinterSettings;
            else
                return;

            DocItem selItem = null;
            if (elTab1.SelectedTab.Tag != null)
                selItem = FindDoc((int)elTab1.SelectedTab.Tag);

            if (selItem == null)
                return;

            string printer = GetPrinterName(pageSettings);

            if (!Global.nc.Print(selItem.Item.Id, printer, true))
            {
                MessageBox.Show(Localizable.frmDocView.noPrint[Localizable.lang], Localizable.Messages.Warning[Localizable.lang]);
                return;
            }

            // The position is saved first and saving is blocked during printing, after which rows
            // and position are put back.
            if (api1 != null)
            {
                StoreDocPosition(); //запоминаем позицию документа
                allowStorePos = false;
                api1.Document.Print(selItem.Item.OName,pageSettings);
                AdjustRowsHeight(); //восстановления положения выравнивание строк
                allowStorePos = true;
            }

        }

        /// <summary>
        /// Same sequence as PrintOriginal for the translation side, printed under the document's
        /// Name with false sent to the server.
        /// </summary>
        public void PrintTranslate(System.Drawing.Printing.PageSettings pageSettings)
        {
            PrintDialog pd = new PrintDialog();
            pd.PrinterSettings = pageSettings.PrinterSettings;

            if (pd.ShowDialog() == DialogResult.OK)
                pageSettings.PrinterSettings = pd.PrinterSettings;
            else
                return;

            DocItem selItem = null;
            if (elTab1.SelectedTab.Tag != null)
                selItem = FindDoc((int)elTab1.SelectedTab.Tag);

            if (selItem == null)
                return;

            string printer = GetPrinterName(pageSettings);

            if (!Global.nc.Print(selItem.Item.Id, printer, false))
            {
                MessageBox.Show(Localizable.frmDocView.noPrint[Localizable.lang], Localizable.Messages.Warning[Localizable.lang]);
                return;
            }

            if (api2 != null)
            {

                StoreDocPosition(); //запоминаем позицию документа
                allowStorePos = false;
                api2.Document.Print(selItem.Item.Name,pageSettings);
                AdjustRowsHeight();//восстановления положения выравнивание строк
                allowStorePos = true;
            }
        }
        /// <summary>
        /// Remembered by the preview methods so PrintRequest, passed to the editor's PrintPreview,
        /// can ask permission for the same document, printer and side that were previewed.
        /// </summary>
        int previewDocId;
        bool previewIsOriginal;
        string previewPrinterName = "";
        /// <summary>
        /// Opens a preview of the original without a print dialog or server check; that check is
        /// left to PrintRequest.
        /// </summary>
        public void PrintPreviewOriginal(PageSettings pageSettings)
        {
            DocItem selItem = null;
            if (elTab1.SelectedTab.Tag != null)
                selItem = FindDoc((int)elTab1.SelectedTab.Tag);

            if (selItem == null)
                return;

            string printer = GetPrinterName(pageSettings);


            if (api1 != null)
            {
                previewDocId = selItem.Item.Id;
                previewPrinterName = printer;
                previewIsOriginal = true;

                StoreDocPosition(); //запоминаем позицию документа
                allowStorePos = false;
                api1.Document.PrintPreview(selItem.Item.OName, pageSettings, PrintRequest); 
                AdjustRowsHeight();//восстановления положения выравнивание строк
                allowStorePos = true;
            }
        }

        /// <summary>
        /// Translation version of PrintPreviewOriginal, with previewIsOriginal false.
        /// </summary>
        public void PrintPreviewTranslate(PageSettings pageSettings)
        {
            DocItem selItem = null;
            if (elTab1.SelectedTab.Tag != null)
                selItem = FindDoc((int)elTab1.SelectedTab.Tag);

            if (selItem == null)
                return;

            string printer = GetPrinterName(pageSettings);

            if (api2 != null)
            {
                previewDocId = selItem.Item.Id;
                previewPrinterName = printer;
                previewIsOriginal = false;

                StoreDocPosition(); //запоминаем позицию документа
                allowStorePos = false;
                api2.Document.PrintPreview(selItem.Item.Name, pageSettings, PrintRequest); 
                AdjustRowsHeight(); //восстановления положения выравнивание строк
                allowStorePos = true;
            }
        }

        /// <summary>
        /// Finds the selected printer among the Win32_Printer instances and returns its name and
        /// port as "Name|PortName", for example "P1|LPT1:". It returns an empty string when no
        /// instance matches, and the bare printer name after the exception is reported when the
        /// query fails.
        /// </summary>
        private string GetPrinterName(PageSettings pageSettings)
        {
            string name = "";
            try
            {
                ManagementClass mc = new ManagementClass("Win32_Printer");
                foreach (ManagementObject o in mc.GetInstances())
                {
                    if (o["Name"] != null)
                        if ((string)o["Name"] == pageSettings.PrinterSettings.PrinterName)
                        {
                            name = o["Name"] + "|" + o["PortName"];
                            return name;
                        }
                }
            }
            catch (Exception exception)
            {
                name = pageSettings.PrinterSettings.PrinterName;
                Tools.ExceptionHandler(exception);
            }

            return name;
        }

        /// <summary>
        /// Preview callback: returns true when the server allows printing, otherwise warns and
        /// returns false.
        /// </summary>
        bool PrintRequest(object sender)
        {
           if (!Global.nc.Print(previewDocId, previewPrinterName, previewIsOriginal))
            {
                MessageBox.Show(Localizable.frmDocView.noPrint[Localizable.lang], Localizable.Messages.Warning[Localizable.lang]);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces any open find window with a new one for the chosen side. As a form owned by
        /// this window, it stays above it.
        /// </summary>
        public void ShowFindTextForm(bool original)
        {
            if (frmFindText != null && !frmFindText.IsDisposed)
                frmFindText.Close();

            frmFindText = new frmFindText(original);
            AddOwnedForm(frmFindText);
            frmFindText.Show();
            frmFindText.Activate();
        }

        /// <summary>
        /// Each toolbar is enabled only when its side is loaded, and its copy button starts
        /// disabled until CopyWatcher sees a marked selection.
        /// </summary>
        private void MenuWatcher()
        {
            if (IsTranslateDocExist())
            {

                toolStrip.Enabled = true;
                tsbCopyTranslate.Enabled = false;
            }
            else
            {
                toolStrip.Enabled = false;
            }

            if (IsOriginalDocExist())
            {
                toolStripOrig.Enabled = true;
                tsbCopyOrig.Enabled = false;
            }
            else
            {
                toolStripOrig.Enabled = false;
            }
            
            
        }

        /// <summary>
        /// Enables each side's copy button exactly while that side has a marked selection; sides
        /// that are not loaded are left as they are.
        /// </summary>
        private void CopyWatcher()
        {
            if (IsTranslateDocExist())
            {
                if (api2.Selection.IsMarked())
                {
                    tsbCopyTranslate.Enabled = true;
                }
                else
                {
                    tsbCopyTranslate.Enabled = false;
                }
            }
            
            if (IsOriginalDocExist())
            {
                if (api1.Selection.IsMarked())
                {
                    tsbCopyOrig.Enabled = true;
                }
                else
                {
                    tsbCopyOrig.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Mouse XButton1 goes to the MDI parent's previous step and XButton2 to its next. Any
        /// press also closes the parent's start form when it is open.
        /// </summary>
        private void XButtonsHandler(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.XButton1)
                ((MDIMain)MdiParent).OnPrevious();
            if (e.Button == MouseButtons.XButton2)
                ((MDIMain)MdiParent).OnNext();

            if ((((MDIMain)MdiParent).frmStart != null) && (!((MDIMain)MdiParent).frmStart.IsDisposed))
                ((MDIMain)MdiParent).frmStart.Close();
        }

        /// <summary>
        /// Presses on the form background and on the tab strip get the same back and forward
        /// handling.
        /// </summary>
        private void frmDocView_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        private void elTab1_MouseDown(object sender, MouseEventArgs e)
        {
            XButtonsHandler(e);
        }

        /// <summary>
        /// The last tab cannot be closed. Otherwise the DocItem is removed with its tab, and a tab
        /// without a Tag or without a matching DocItem stays open.
        /// </summary>
        private void elTab1_OnClose(object sender, CloseEventArgs e)
        {
            if (elTab1.TabCount == 1) return;

            DocItem selItem = null;
            if (elTab1.TabPages[e.TabIndex] == null)
                return;
            if (elTab1.TabPages[e.TabIndex].Tag == null)
                return;
            selItem = FindDoc((int)elTab1.TabPages[e.TabIndex].Tag);

            if (selItem != null)
            {
                docList.Remove(selItem);
                elTab1.TabPages.Remove(elTab1.TabPages[e.TabIndex]);
            }
        }

        private void editor1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Set by WndProc and cleared by timer3_Tick, which runs on the timer's default interval
        /// because the designer sets none.
        /// </summary>
        bool isStateChanged = false; 
        /// <summary>
        /// Restacks the info window once after a restore or maximize, then clears the flag.
        /// </summary>
        void timer3_Tick(object sender, EventArgs e)
        {
            if (isStateChanged)
            {
                if (infoWindow != null && !infoWindow.IsDisposed)
                {
                    SetInfoWindowZIndex();
                }
                isStateChanged = false;
            }

        }

        private void frmDocView_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Raises the shadow, repaints the area under it at once, then raises the info window, so
        /// the window ends up above its shadow.
        /// </summary>
        void SetInfoWindowZIndex()
        {
            tform.BringToFront();
            Invalidate(tform.Bounds, true);
            Update();
            infoWindow.BringToFront();

          
        }

        /// <summary>
        /// Points the help provider at the application's help file in topic mode and starts with
        /// the general document view topic.
        /// </summary>
        void SetHelp()
        {
            helpProvider1.HelpNamespace = Global.HelpNamespace;

            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            Global.HelpTopic = "docView.html";
        }

        /// <summary>
        /// Passes the topic set by the last hover to the help provider as the form's keyword when
        /// help is requested.
        /// </summary>
        private void frmDocView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }

        /// <summary>
        /// Also wired to both editors, so hovering the text selects the details topic.
        /// </summary>
        private void elTab1_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "docView_details.html";
        }
        #endregion

        #region Гиперссылки 

        /// <summary>
        /// Links in the original are followed in the original editor (trans false);
        /// editor2_XLinkClick passes true for the translation.
        /// </summary>
        private void editor1_XLinkClick(string hRef)
        {
            XLinkClick(hRef, false);
        }

        private void editor2_XLinkClick(string hRef)
        {
            XLinkClick(hRef, true);
        }

        private void XLinkClick(string hRef,bool trans)
        {
            XLinkAction action=new XLinkAction(hRef);
            switch (action.Type)
            {
                case XLinkType.Internet:
                    try 
                    {
                        if (!action.InternetHRef.StartsWith("http://", StringComparison.OrdinalIgnoreCase) &&
                            !action.InternetHRef.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                            action.InternetHRef = "http://" + (action.InternetHRef);
                        Uri uri;
                        if (Uri.TryCreate(action.InternetHRef, UriKind.Absolute, out uri) &&
                            (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                            System.Diagnostics.Process.Start(uri.AbsoluteUri);

                    }
                    catch { }
                    break;
                case XLinkType.Document:                    
                    if (action.DocumentHRef == 0)// Mark внутри этого же документа
                    {

                        if (!trans)
                            editor1.Api.Document.GotoBookmark(action.BookmarkHRef);
                        else
                            editor2.Api.Document.GotoBookmark(action.BookmarkHRef);
                    }

                    else //переходим на новый документ
                    {
                        if (CbShowDocView!=null)
                            CbShowDocView(action.DocumentHRef, new int[0], "", action.BookmarkHRef);                        
                    }
                      
                    break;
            }  
        }
        #endregion


        /// <summary>
        /// Returns the text selected in the original side.
        /// </summary>
        public string GetSelectionText()
        {
                return  api1.Selection.Text();
        }

        private void elSplitCont1_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        #region Технические детали - демо-версия

        private void editor1_MouseDown_1(object sender, MouseEventArgs e)
        {
            elSemiTransparentPanel1.BringToFront();
        }

        private void timerDemoMessage_Tick(object sender, EventArgs e)
        {
        }


        #endregion
    }
}
