/*
 * Runs the program's start window. It has a quick-search box whose typed text is split into query
 * parts held in `composition`, a hint list drawn under the box, five rows of recently opened
 * documents that share one context menu, and links that pass every other action to delegates the
 * owner assigns. Typing goes from textBox1_TextChanged to OnTextChanged, which updates
 * `composition` and `CopyString`, then to OnAppendText or OnEditText, then to Prompting. Prompting
 * fills listBox1 together with the parallel id lists dtind, jind and tind, which ReturnValue reads
 * back when a hint is picked. Searching runs through OnOK, where FillQueryFields turns
 * `composition` and the shared Global.QSDocTypes, QSJurisdictions and QSThematics lists into a
 * SearchQuery for Global.nc.FindDocuments and hands the result to CbShowDocList. The rows are
 * filled only when the owner calls RefreshRecent, and each row's Tag carries the document id that
 * the menu handlers read through `currentDoc`.
 */
using System;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Reflection;
using System.Resources;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Client.AS;


namespace Client
{
    /// <summary>
    /// Класс стартового окна программы
    /// </summary>
    public class frmStart : System.Windows.Forms.Form
    {
        /// <summary>
        /// Делегат обновления списка последних документов
        /// </summary>
        public dVoid CbRefreshRecents;
        /// <summary>
        /// Делегат открытия окна просмотра
        /// </summary>
        public dShowDocView CbShowDocView;
        /// <summary>
        /// Делегат открытия окна просмотра последних документов
        /// </summary>
        public dVoid CbShowRecentDoc;
        /// <summary>
        /// Делегат открытия окна расширенного поискового запроса
        /// </summary>
        public dVoid CbShowExtendedSearchs;
        /// <summary>
        /// Делегат открытия документов из избранного
        /// </summary>
        public dVoid CbShowFavoriteDocList;
        /// <summary>
        /// Делегат открытия аналитики
        /// </summary>
        public dAnalytic CbShowAnalyticsForm;
        /// <summary>
        /// Делегат открытия окна поступлений
        /// </summary>
        public dShowDocList CbShowNewDocList;
        /// <summary>
        /// Делегат открытия окна списка Документов
        /// </summary>
        public dShowDocList CbShowDocList;
        /// <summary>
        /// Делегат открытия окна истории
        /// </summary>
        public dVoid CbShowHistory;
        /// <summary>
        /// Делегат активности дочернего окна
        /// </summary>
        public dActiveMdiChild CbActiveMdiChild;
        /// <summary>
        /// Делегат открытия окна логина
        /// </summary>
        public dVoid CbLogin;
        /// <summary>
        /// Делегат открытия окна связанных документов
        /// </summary>
        public dShowLinkedDocsForm CbShowLinkedDocsForm;
        /// <summary>
        /// Делегат открытия окна добавления в избранное
        /// </summary>
        public dShowAddToFavoriteForm CbShowAddToFavoriteForm;
        /// <summary>
        /// Делегат проверки активности окна добавления в избранное
        /// </summary>
        public dIsActiveAddToFavoriteForm CbIsActiveAddToFavoriteForm;
        #region модификатор клавиш

        /// <summary>
        /// Функция получения состояния клавиш-модификаторов
        /// </summary>
        /// <param name="VirtKey"> символ клавиши</param>
        /// <returns>состояние клавиши</returns>
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        public static extern int GetKeyState(int VirtKey);

        #endregion
        #region Переменные

        #region контекстное меню

        /// <summary>
        /// Контекстное меню
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;

        #endregion

        /// <summary>
        /// Прозрачное окно
        /// </summary>
        private TransparentForm tform;

        /// <summary>
        /// Информационное окно
        /// </summary>
        private System.Windows.Forms.Form infoWindow;

        /// <summary>
        /// Состояние модификатора "Control"
        /// </summary>
        private bool KeyCtrl;

        /// <summary>
        /// Состояние модификатора "Backspace"
        /// </summary>
        private bool KeyBack;

        /// <summary>
        /// Последний открытый документ
        /// </summary>
        private ELLabel currentDoc;
        /// <summary>
        /// результат поиска
        /// </summary>
        public Client.AS.SearchResult SearchResponse;
        /// <summary>
        /// Позиция контрола, где юзер осуществляет ввод
        /// </summary>
        private int editedItemIndex;
        #endregion

        #region Перечисления

        /// <summary>
        /// Перечисление
        /// </summary>
        private enum Logic
        {
            /// <summary>
            /// И
            /// </summary>
            AND,
            /// <summary>
            /// ИЛИ
            /// </summary>
            OR
        }

        /// <summary>
        /// Перечисление возможных вариантов отображения лейбла с 
        /// выделенной главной частью
        /// </summary>
        private enum drawCases
        {
            /// <summary>
            /// Совпадение с начала
            /// </summary>
            AtStart,
            /// <summary>
            /// Совпадение полное
            /// </summary>
            Coincide,
            /// <summary>
            /// Совпадение внутри строки
            /// </summary>
            Inside,
            /// <summary>
            /// Совпадение в конце строки
            /// </summary>
            AtEnd
        }
        #endregion
        #region Designer Generated

        /// <summary>
        /// Контейнер компонентов
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Large icon beside the recent-documents link. InitializeComponent wires its Click to the
        /// same handler as the link, and the hover handlers swap its image between the normal and
        /// hover resources.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxLastOpened;
        /// <summary>
        /// Ссылка на окно поступлений
        /// </summary>
        private ELLabel ELLNewDocs;
        /// <summary>
        /// Heading above the search box. It only gets localized text, the heading font and a help
        /// topic on hover; no click handler is attached to it.
        /// </summary>
        private ELLabel ELLQuickSearch;
        private ELLabel ELLExtSearch;
        /// <summary>
        /// Decorative search icon next to the text box. frmStart_Load assigns its image, and no
        /// events are wired to it.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxSearch;
        /// <summary>
        /// Quick-search input. Its text is mirrored by the items in `composition`, and `CopyString`
        /// holds the concatenation of those items after the last parse, so that OnTextChanged can
        /// tell an append at the end from an edit in the middle.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Icon for the new-arrivals list. Its Click runs the same handler as the ELLNewDocs link.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxNewDocs;
        private System.Windows.Forms.PictureBox pictureBoxDigest;
        private ELLabel ELLLastOpenedDocs;
        private ELLabel ELLDigest;
        /// <summary>
        /// Find button. It is the form's AcceptButton, and OnTextChanged enables it only for
        /// numeric text or text of three or more characters; both bClear_Click and frmStart_Load
        /// start it disabled.
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// Analytics icon. In demo mode frmStart_Load disables it together with its link.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxAnalytics;
        private ELLabel ELLAnalytics;
        private ELLabel ELLFavorites;
        private System.Windows.Forms.PictureBox pictureBoxOpenFavorites;
        private System.Windows.Forms.PictureBox pictureBoxHistory;
        private ELLabel ELLHistory;
        private System.Windows.Forms.HelpProvider helpProvider1;
        /// <summary>
        /// First of the five recent-document rows. FillRow stores the document id in Tag, and both
        /// the shared context menu and OnRecentClick read that id back; a row that was never filled
        /// has a null Tag.
        /// </summary>
        private ELLabel elLabel1;
        private ELLabel elLabel2;
        private ELLabel elLabel3;
        private ELLabel elLabel4;
        private ELLabel elLabel5;
        /// <summary>
        /// Icons beside the five recent rows. FillRow sets each one to the image of the document's
        /// part, taken from Global.SpravParts.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        /// <summary>
        /// Icon that opens the extended search form, the same action as the ELLExtSearch link.
        /// </summary>
        private System.Windows.Forms.PictureBox pbSearchForm;
        /// <summary>
        /// Clear-text button drawn over the right end of textBox1. Its bounds (628..650, 55..77)
        /// lie inside the box (81..651, 54..80), so SendToBack hides it and BringToFront shows it;
        /// OnTextChanged shows it only while the box has text.
        /// </summary>
        private System.Windows.Forms.PictureBox bClear;
        #region Длинный(подробный) список
        /// <summary>
        /// Список последних реквизитов
        /// </summary>
        private List<ELLabelData> RecentData = new List<ELLabelData>();
        private List<PeriodDates> periods = new List<PeriodDates>();
        /// <summary>
        /// Hint list. Its items are ordered as document-type names, then part names or synonyms,
        /// then thematic-section names, and they line up one to one with dtind, jind and tind.
        /// ReturnValue depends on that order to map a selected index back to an id.
        /// </summary>
        private System.Windows.Forms.ListBox listBox1 = new System.Windows.Forms.ListBox();
        #endregion
        /// <summary>
        /// Container that draws a shadow and border around listBox1. It is positioned just under
        /// textBox1 and is shown or hidden only through ShowShadowPanel and HideShadowPanel.
        /// </summary>
        private ELShadowPanel shadowPanel = new ELShadowPanel();
        /// <summary>
        /// When false, the next OnTextChanged skips parsing and sets the flag back to true.
        /// ReturnValue clears it before writing textBox1.Text, so that the TextChanged caused by
        /// that write does not parse the text ReturnValue just built from `composition`.
        /// </summary>
        private bool toProceed = true;

        #endregion
        #region Конструктор

        /// <summary>
        /// Конструктор
        /// </summary>
        public frmStart()
        {
            // The namespace of the entry point's type is the prefix of every embedded resource
            // name used here, for example Namespace + ".Resources.broom24x24.png".
            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;

            InitializeComponent();
            // Makes the form paint itself in one double-buffered pass. This limits flicker when
            // the shadow window and the hover handlers invalidate parts of the form.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);


            //Создание контекстного меню

            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            // One strip serves all five rows. Its items are rebuilt on every Opening from the row
            // that was right-clicked, which is reported by SourceControl.
            contextMenuStrip1.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
            elLabel1.ContextMenuStrip = contextMenuStrip1;
            elLabel2.ContextMenuStrip = contextMenuStrip1;
            elLabel3.ContextMenuStrip = contextMenuStrip1;
            elLabel4.ContextMenuStrip = contextMenuStrip1;
            elLabel5.ContextMenuStrip = contextMenuStrip1;
            #region очистить поле
            // If the resource name does not match an embedded file, GetManifestResourceStream
            // returns null and Image.FromStream throws here, inside the constructor. The same
            // holds for every image loaded this way in this class.
            this.bClear.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.broom24x24.png"));
            // Starts hidden behind the empty text box, because its bounds fall inside the text
            // box.
            this.bClear.SendToBack();
            #endregion
            textBox1.Font = Global.ELTextFont;

            // The panel is placed so that the shadow sits left of the text box while the list
            // lines up with the box. With textBox1 at (81, 54), height 26 and width 570, and a
            // shadow size s, the panel is 570 + s wide at (81 - s, 82).
            shadowPanel.Width = textBox1.Width + shadowPanel.GetShadowSize();
            shadowPanel.Visible = false;
            shadowPanel.Enabled = false;
            shadowPanel.Location = new System.Drawing.Point(textBox1.Location.X - shadowPanel.GetShadowSize(), textBox1.Location.Y + textBox1.Height + 2);
            listBox1.Font = Global.ELTextFont;
            listBox1.FormattingEnabled = true;
            // Must stay equal to the 17 that ShowShadowPanel multiplies by the item count, or the
            // panel height will not match the rows.
            listBox1.ItemHeight = 17;
            listBox1.Name = "ListBox1";
            listBox1.SelectionMode = SelectionMode.One;
            listBox1.Width = textBox1.Width - 2;
            listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // Caps the list height so that the list ends 10 pixels above the bottom edge of the
            // form, counted from the panel's top and shadow. With more hints than fit,
            // ShowShadowPanel's height request is limited to this value.
            listBox1.MaximumSize = new System.Drawing.Size(new System.Drawing.Point(textBox1.Width - 2, this.Height - 10 - shadowPanel.GetShadowSize() - shadowPanel.Location.Y));
            listBox1.Location = new System.Drawing.Point(shadowPanel.GetShadowSize() + 1, 1);
            // Owner drawing hands every row to listBox1_DrawItem, which highlights the typed part
            // of each hint.
            listBox1.DrawMode = DrawMode.OwnerDrawFixed;
            listBox1.MouseMove += new MouseEventHandler(listBox1_MouseMove);
            listBox1.Click += new EventHandler(listBox1_Click);
            listBox1.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox1_PreviewKeyDown);
            listBox1.KeyDown += new KeyEventHandler(listBox1_KeyDown);
            listBox1.DrawItem += new DrawItemEventHandler(listBox1_DrawItem);


            shadowPanel.PanelColor = Color.White;
            shadowPanel.BorderColor = Color.SlateGray;

            // The list lives inside the panel, so showing, hiding and z-ordering the panel also
            // controls the list.
            shadowPanel.Controls.Add(listBox1);
            this.Controls.Add(shadowPanel);
            // Kept hidden behind the other controls until Prompting finds hints.
            shadowPanel.SendToBack();

            // These lists are shared through Global and read by FillQueryFields when a query is
            // built. Emptying them here keeps selections made before this window was created out
            // of its queries.
            Global.QSDocTypes.Clear();
            Global.QSThematics.Clear();
            Global.QSJurisdictions.Clear();
            // Creates fresh lists for the three parallel id lists, the part list and the copy
            // string, so the first keystroke starts from an empty parse.
            jind = new System.Collections.Generic.List<int>();
            tind = new System.Collections.Generic.List<int>();
            dtind = new System.Collections.Generic.List<int>();
            composition = new CompositionItems();
            CopyString = "";
        }
        #endregion

        #region поиск выпадающего списка

        /// <summary>
        /// Метод перегрузки отрисовки элементов listbox1 на нашей форме
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Paints one hint row. The text the user typed in the edited item is drawn in blue and
            // the rest in black, and each piece is placed by measuring the widths of the pieces
            // before it.
            string S = listBox1.Items[e.Index].ToString();
            // A selected row is redrawn with the Selected flag cleared by XOR and with
            // Global.ELSelectionColor as the back colour. DrawBackground then fills with that
            // colour instead of the system highlight.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e = new DrawItemEventArgs(e.Graphics, Global.ELTextFont, e.Bounds, e.Index,
                    e.State ^ DrawItemState.Selected, e.ForeColor, Global.ELSelectionColor);
            }
            e.DrawBackground();

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // The highlighted text is the trimmed value of the item being edited. This is why
            // Prompting sets editedItemIndex before the list is shown and the rows are painted.
            string typedStr = composition.Items[editedItemIndex].Value.Trim();
            int pos = S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase);
            CharacterRange[] ranges = new CharacterRange[0];
            drawCases drawCase;
            // The order of the tests matters. A full match also starts with the typed text, so
            // Coincide is tested first, then AtStart, then AtEnd, and anything else is Inside. For
            // typed "law", the hint "Law" is Coincide, "Law on tax" is AtStart, "Labour law" is
            // AtEnd and "By law of" is Inside, all ignoring case.
            if (String.Compare(typedStr, S, true) == 0)
            {
                drawCase = drawCases.Coincide;
            }
            else if (S.StartsWith(typedStr, StringComparison.CurrentCultureIgnoreCase))
            {
                drawCase = drawCases.AtStart;
            }
            else if (S.EndsWith(typedStr, StringComparison.CurrentCultureIgnoreCase))
            {
                drawCase = drawCases.AtEnd;
            }
            else
            {
                drawCase = drawCases.Inside;

            }
            // Builds the character ranges to measure, in drawing order. For S = "Law on tax" (10
            // characters) and typed "Law" (3), AtStart yields (0,3) for the match and (3,7) for
            // the tail. For AtEnd, the first range is the head up to the match and the second is
            // the match itself.
            switch (drawCase)
            {
                case drawCases.Coincide:
                    ranges = new CharacterRange[]{
									new CharacterRange(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase),
									typedStr.Length)
								};
                    break;
                case drawCases.AtStart:
                    ranges = new CharacterRange[]{
									new CharacterRange(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase),
									typedStr.Length),
									new CharacterRange(typedStr.Length, S.Length - typedStr.Length)
								};
                    break;
                case drawCases.AtEnd:
                    ranges = new CharacterRange[]{
									new CharacterRange(0, S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase)),
									new CharacterRange(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase),
									typedStr.Length)
								};
                    break;
                case drawCases.Inside:
                    ranges = new CharacterRange[]{
									new CharacterRange(0, S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase)),
									new CharacterRange(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase),
									typedStr.Length),
									new CharacterRange(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase) + typedStr.Length-1,
									S.Length - typedStr.Length - pos -1)
								};
                    break;
            }
            // Black is used for the untyped parts and DodgerBlue for the typed part. In the
            // Coincide case the whole hint is drawn in blue.
            Brush Obr = Brushes.Black;
            Brush Obr2 = Brushes.DodgerBlue;
            Font TextFont = Global.ELTextFont;
            // Typographic format without padding, so the widths measured here match the widths of
            // the pieces drawn next to each other.
            StringFormat DrawStringStructure = StringFormat.GenericTypographic;
            DrawStringStructure.FormatFlags = StringFormatFlags.LineLimit;
            DrawStringStructure.SetMeasurableCharacterRanges(ranges);
            SizeF textSize = e.Graphics.MeasureString(S, TextFont);
            // Fallback used when measuring throws: a single region covering the whole text,
            // measured with the default format.
            Region[] regions = new Region[] { new Region(new RectangleF(0, 0, textSize.Width, textSize.Height)) };
            try
            {
                // Returns one region per range, in the order of `ranges`. If the call throws, only
                // the AtStart case gets two regions rebuilt from MeasureString of the match and
                // the tail; the other cases keep the single fallback region.
                regions = e.Graphics.MeasureCharacterRanges(S, TextFont, e.Bounds, DrawStringStructure);
            }
            catch
            {
                if (drawCase == drawCases.AtStart)
                {
                    SizeF s = e.Graphics.MeasureString(S.Substring(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase), typedStr.Length), TextFont, new PointF(0, 0), DrawStringStructure);
                    SizeF s1 = e.Graphics.MeasureString(S.Substring(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase) + typedStr.Length), TextFont, new PointF(s.Width, s.Height), DrawStringStructure);
                    regions = new Region[] { new Region(new RectangleF(0, 0, s.Width, s.Height)), new Region(new RectangleF(s.Width, 0, s1.Width, s1.Height)) };
                }
            }
            switch (drawCase)
            {
                case drawCases.Coincide:
                    // A full match is drawn in one blue string, so no region widths are needed.
                    e.Graphics.DrawString(S, TextFont, Obr2, e.Bounds, DrawStringStructure);
                    break;
                case drawCases.AtStart:
                    // AtStart draws the match at the row bounds, then draws the tail at x = width
                    // of the match region, on the same y. For "Law on tax", the tail " on tax"
                    // starts where "Law" ends.
                    RectangleF oby = regions[0].GetBounds(e.Graphics);
                    e.Graphics.DrawString(S.Substring(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase), typedStr.Length), TextFont, Obr2,
                        e.Bounds, DrawStringStructure);
                    RectangleF oby2 = regions[1].GetBounds(e.Graphics);
                    e.Graphics.DrawString(S.Substring(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase) + typedStr.Length,
                            (S.Length - typedStr.Length)), TextFont,
                        Obr, oby.Width, e.Bounds.Y, DrawStringStructure);
                    break;
                case drawCases.AtEnd:
                    // AtEnd draws the head in black at the row bounds, then the match in blue
                    // offset by the measured width of the head.
                    oby = regions[0].GetBounds(e.Graphics);
                    e.Graphics.DrawString(S.Substring(0,
                        S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase)), TextFont,
                        Obr, e.Bounds, DrawStringStructure);
                    oby2 = regions[1].GetBounds(e.Graphics);
                    e.Graphics.DrawString(S.Substring(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase), typedStr.Length), TextFont, Obr2,
                        e.Bounds.X + oby.Width, e.Bounds.Y, DrawStringStructure);
                    break;
                case drawCases.Inside:
                    // Inside draws three pieces: head, match and tail. The match starts at X plus
                    // the head width, and the tail starts at X plus the head and match widths. The
                    // bounds of the third measured region are read but not used for placement.
                    oby = regions[0].GetBounds(e.Graphics);
                    e.Graphics.DrawString(S.Substring(0,
                        S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase)), TextFont,
                        Obr, e.Bounds, DrawStringStructure);
                    oby2 = regions[1].GetBounds(e.Graphics);
                    e.Graphics.DrawString(S.Substring(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase), typedStr.Length), TextFont, Obr2,
                        e.Bounds.X + oby.Width, e.Bounds.Y, DrawStringStructure);
                    RectangleF oby3 = regions[2].GetBounds(e.Graphics);
                    e.Graphics.DrawString(S.Substring(S.IndexOf(typedStr, StringComparison.CurrentCultureIgnoreCase) + typedStr.Length),
                        TextFont,
                        Obr, e.Bounds.X + oby.Width + oby2.Width, e.Bounds.Y, DrawStringStructure);
                    break;
            }
            // Draws the focus rectangle last, so it sits over the text of the focused row.
            e.DrawFocusRectangle();
        }
        /// <summary>
        /// Метод для обработки enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Enter as an input key for the list. KeyDown then receives it, instead of
                // the form treating it as a dialog key for its AcceptButton.
                e.IsInputKey = true;
            }
        }
        /// <summary>
        /// Метод обработки нажатия Enter на выпадающем списке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a selected hint accepts it just like a click does.
            if (e.KeyCode == Keys.Return)
            {
                this.ReturnValue();
            }

        }

        /// <summary>
        /// Метод обработки нажатия на элемент выпадающего списка
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox1_Click(object sender, EventArgs e)
        {
            this.ReturnValue();

        }
        /// <summary>
        /// Метод обработки нажатия Enter на hint-ах или нажатия кнопки OK
        /// </summary>
        private void ReturnValue()
        {
            // Accepts the selected hint. The panel is hidden, the item at editedItemIndex is
            // converted to the matching reference entry, and the text box is rebuilt from
            // `composition`. The mapping expects a selected row whose index falls within dtind,
            // jind and tind taken together.
            this.shadowPanel.Enabled = false;
            this.shadowPanel.Visible = false;
            // Index ranges follow the list order. With dtind.Count = 2, jind.Count = 1 and
            // tind.Count = 3, indexes 0-1 are document types, 2 is a part, and 3-5 are sections;
            // index 4 reads tind[4 - 2 - 1] = tind[1].
            int index = listBox1.SelectedIndex;
            if (index < dtind.Count)
            {
                DocTypesItem type = Global.SpravDocTypes.GetItemById(dtind[index]);
                composition.ConvertToDocTypeItem(this.editedItemIndex, type, listBox1.GetItemText(listBox1.SelectedItem));
            }
            else if (index < dtind.Count + jind.Count)
            {
                PartsItem part = Global.SpravParts.GetItemById(jind[index - dtind.Count]);
                
                composition.ConvertToJurItem(this.editedItemIndex, part, listBox1.GetItemText(listBox1.SelectedItem));
            }
            else
            {

                RazdelItem thematic = Global.SpravRazdel.GetItemById(tind[index - dtind.Count - jind.Count]);
                composition.ConvertToThemItem(this.editedItemIndex, thematic, listBox1.GetItemText(listBox1.SelectedItem));
            }
            // Concatenates every item value, the same way CreateCopyString does, so that the text
            // box shows the converted item in place of what was typed.
            string text = "";
            foreach (CompositionItem comp in composition.Items)
            {
                text += comp.Value;
            }
            // Must come before the Text assignment, which raises TextChanged synchronously; that
            // pass then only resets the flag instead of parsing again.
            this.toProceed = false;
            textBox1.Text = text.TrimStart();
            // Puts the caret just after the first occurrence of the accepted hint text. For text
            // "new Tax Code" and hint "Tax Code", the caret lands at 4 + 8 = 12.
            textBox1.SelectionStart = textBox1.Text.IndexOf(listBox1.GetItemText(listBox1.SelectedItem)) + listBox1.GetItemText(listBox1.SelectedItem).Length;
            // The next keystroke is treated as editing the last item.
            this.editedItemIndex = composition.Items.Count - 1;
        }

        /// <summary>
        /// Обработчик перемещения курсора над списком
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox1_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region Загрузка formы

        /// <summary>
        /// Метод загрузки стартового окна
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmStart_Load(object sender, System.EventArgs e)
        {
            // The Find button stays disabled until OnTextChanged accepts enough text.
            buttonOK.Enabled = false;
            SetLocal();
            SetFont();
            System.Drawing.Color LinkColor = Global.ELActiveLinkColor;
            #region Отображение последних документов
            // Only the links of the rows are enabled here. Their text and icons come from
            // FillRecents, which runs only when the owner calls RefreshRecent.
            SetActiveRecents();
            #endregion

            #region работа со ссылками

            // Each bottom and heading link is enabled with the shared active-link colour; their
            // click handlers are wired in InitializeComponent.
            ELLLastOpenedDocs.Link.Enable = true;
            ELLLastOpenedDocs.Link.ForeColor = LinkColor;

            ELLExtSearch.Link.Enable = true;
            ELLExtSearch.Link.ForeColor = LinkColor;

            ELLFavorites.Link.Enable = true;
            ELLFavorites.Link.ForeColor = LinkColor;

            ELLAnalytics.Link.Enable = true;
            ELLAnalytics.Link.ForeColor = LinkColor;

            ELLDigest.Link.Enable = true;
            ELLDigest.Link.ForeColor = LinkColor;

            ELLNewDocs.Link.Enable = true;
            ELLNewDocs.Link.ForeColor = LinkColor;

            ELLHistory.Link.Enable = true;
            ELLHistory.Link.ForeColor = LinkColor;
            #endregion
            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;

            // Loads the icon, the background and the normal-state image of every picture link from
            // embedded resources; the hover handlers later swap these images.
            Icon = new Icon(OProject.GetManifestResourceStream(Namespace + ".Resources.iconApp.ico"));
            this.BackgroundImage = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.startBG.png"));
            pictureBoxLastOpened.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.DocList48x48.png"));
            pictureBoxSearch.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.search48x48.png"));
            pictureBoxOpenFavorites.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.OpenFavorites_32x32.png"));
            pictureBoxNewDocs.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.newDocsList32x32.png"));
            pictureBoxAnalytics.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.glass32x32.png"));
            pictureBoxDigest.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.digest32x32.png"));
            pictureBoxHistory.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.clock32x32.png"));
            pbSearchForm.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.searchForm48x48.png"));

            #region помощь
            // Help uses the shared help file. Hover handlers change Global.HelpTopic, and
            // frmStart_HelpRequested copies it into the keyword, so F1 opens the topic of the area
            // hovered last; "start.html" is the topic until something is hovered.
            helpProvider1.HelpNamespace = Global.HelpNamespace;
            helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            Global.HelpTopic = "start.html";
            #endregion
            #region режим "Демо"
            // Demo mode disables both the label and the icon of analytics and of the digest, so
            // neither of their click handlers can run.
            if (Global.IsDemo)
            {
                ELLAnalytics.Enabled = false;
                pictureBoxAnalytics.Enabled = false;
                ELLDigest.Enabled = false;
                pictureBoxDigest.Enabled = false;
            }
            #endregion
        }

        /// <summary>
        /// Метод установки локализации
        /// </summary>
        private void SetLocal()
        {
            // Every caption is read from a localization table indexed by Localizable.lang. The
            // history link's caption comes from the history window's own title.
            this.Text = Localizable.frmStart.frmStartTitle[Localizable.lang];
            this.ELLLastOpenedDocs.Text = Localizable.frmStart.linkLastDocList[Localizable.lang];
            this.buttonOK.Text = Localizable.frmStart.buttonOK[Localizable.lang];
            this.ELLFavorites.Text = Localizable.frmStart.Favorites[Localizable.lang];
            this.ELLQuickSearch.Text = Localizable.frmStart.QuickSearch[Localizable.lang];
            this.ELLAnalytics.Text = Localizable.frmStart.Analytics[Localizable.lang];
            this.ELLDigest.Text = Localizable.frmStart.Digest[Localizable.lang];
            this.ELLNewDocs.Text = Localizable.frmStart.AddedDocs[Localizable.lang];
            this.ELLExtSearch.Text = Localizable.frmStart.ExtSearch[Localizable.lang];
            this.ELLHistory.Text = Localizable.frmHistory.Title[Localizable.lang];
        }

        /// <summary>
        /// Метод установки шрифтов
        /// </summary>
        private void SetFont()
        {
            // The three section headings get the H2 font; the side links and the five recent rows
            // get the normal text font. All of them get the shared fore colour.
            System.Drawing.Color ForeColor = Global.ELForeColor;

            ELLLastOpenedDocs.Font = Global.ELH2Font;
            ELLLastOpenedDocs.ForeColor = ForeColor;
            ELLQuickSearch.Font = Global.ELH2Font;
            ELLQuickSearch.ForeColor = ForeColor;
            ELLExtSearch.Font = Global.ELH2Font;
            ELLExtSearch.ForeColor = ForeColor;
            ELLFavorites.Font = Global.ELTextFont;
            ELLFavorites.ForeColor = ForeColor;
            ELLAnalytics.Font = Global.ELTextFont;
            ELLAnalytics.ForeColor = ForeColor;
            ELLDigest.Font = Global.ELTextFont;
            ELLDigest.ForeColor = ForeColor;
            ELLNewDocs.Font = Global.ELTextFont;
            ELLNewDocs.ForeColor = ForeColor;
            ELLHistory.Font = Global.ELTextFont;
            ELLHistory.ForeColor = ForeColor;

            elLabel1.Font = elLabel2.Font = elLabel3.Font = elLabel4.Font = elLabel5.Font = Global.ELTextFont;
        }
        /// <summary>
        /// Rebuilds the menu for the row under the mouse. Only a row with a Tag, that is one filled
        /// by FillRow, gets items, and it is stored in currentDoc for the item handlers to read.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            System.Windows.Forms.Control owner = this.contextMenuStrip1.SourceControl;
            // Clear the ContextMenuStrip control's Items collection.
            contextMenuStrip1.Items.Clear();
            if (owner != null && owner.Tag != null)
            {
                // Every menu handler reads (int)currentDoc.Tag as the document id, so this
                // assignment must come before any item can be clicked.
                currentDoc = (ELLabel)owner;

                this.contextMenuStrip1.Items.Add(
                    new ToolStripMenuItem(Localizable.ContextMenu.Open[Localizable.lang],
                        null, new System.EventHandler(this.OnOpenClick)));
                this.contextMenuStrip1.Items.Add(new ToolStripSeparator());
                // "Translation" opens the contents from DocItem.OOgl through OnTableOfContents,
                // and "Original" opens DocItem.Ogl through OnTableOfContentsOrig.
                ToolStripMenuItem subItem1 = new ToolStripMenuItem(Localizable.ContextMenu.Translation[Localizable.lang],
                        null, new System.EventHandler(this.OnTableOfContents));
                ToolStripMenuItem subItem2 = new ToolStripMenuItem(Localizable.ContextMenu.Original[Localizable.lang],
                        null, new System.EventHandler(this.OnTableOfContentsOrig));

                this.contextMenuStrip1.Items.Add(
                    new ToolStripMenuItem(Localizable.frmDocView.TableOfContents[Localizable.lang],
                        Image.FromStream(
                            OProject.GetManifestResourceStream(Namespace + ".Resources.TableOfContents_16x16.png")),
                        new ToolStripItem[] { subItem1, subItem2 }));
                this.contextMenuStrip1.Items.Add(
                    new ToolStripMenuItem(Localizable.Links.LinksHeader[Localizable.lang],
                        Image.FromStream(
                            OProject.GetManifestResourceStream(Namespace + ".Resources.links16x16.png")),
                        new System.EventHandler(this.OnLinks)));
                this.contextMenuStrip1.Items.Add(
                    new ToolStripMenuItem(Localizable.frmDocView.Comments[Localizable.lang],
                        Image.FromStream(
                            OProject.GetManifestResourceStream(Namespace + ".Resources.comments16x16.png")),
                        new System.EventHandler(this.OnComments)));
                this.contextMenuStrip1.Items.Add(
                    new ToolStripMenuItem(Localizable.frmDocList.Properties[Localizable.lang],
                        Image.FromStream(
                            OProject.GetManifestResourceStream(Namespace + ".Resources.Properties_16x16.png")),
                        new System.EventHandler(this.OnProperties)));
                #region подменю
                // The copy submenu starts with "All", which copies every field, followed by one
                // entry per field.
                ToolStripMenuItem subItem11 = new ToolStripMenuItem(Localizable.ContextMenu.All[Localizable.lang],
                        null, new System.EventHandler(this.OnCopyPassport));

                // Each caption is the localized field label cut before its first colon, for
                // example "Name:" becomes "Name". Every such label must contain a colon; otherwise
                // IndexOf returns -1 and Substring throws while the menu opens.
                ToolStripMenuItem subItem3 = new ToolStripMenuItem(Localizable.frmDocList.Name[Localizable.lang].Substring(0, Localizable.frmDocList.Name[Localizable.lang].IndexOf(":")),
                       null, new System.EventHandler(this.OnCopyName));
                ToolStripMenuItem subItem4 = new ToolStripMenuItem(Localizable.frmDocList.OName[Localizable.lang].Substring(0, Localizable.frmDocList.OName[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyOName));
                ToolStripMenuItem subItem5 = new ToolStripMenuItem(Localizable.frmDocList.DocId[Localizable.lang].Substring(0, Localizable.frmDocList.DocId[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyID));
                ToolStripMenuItem subItem6 = new ToolStripMenuItem(Localizable.frmDocList.DocNumber[Localizable.lang].Substring(0, Localizable.frmDocList.DocNumber[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyDocNum));
                ToolStripMenuItem subItem7 = new ToolStripMenuItem(Localizable.frmDocList.DocType[Localizable.lang].Substring(0, Localizable.frmDocList.DocType[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyDocType));
                ToolStripMenuItem subItem8 = new ToolStripMenuItem(Localizable.frmDocList.DateAccept[Localizable.lang].Substring(0, Localizable.frmDocList.DateAccept[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyAcceptDate));
                ToolStripMenuItem subItem9 = new ToolStripMenuItem(Localizable.frmDocList.DateEntry[Localizable.lang].Substring(0, Localizable.frmDocList.DateEntry[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyEntryDate));
                ToolStripMenuItem subItem10 = new ToolStripMenuItem(Localizable.frmDocList.Status[Localizable.lang].Substring(0, Localizable.frmDocList.Status[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyStatus));

                ToolStripMenuItem subItem13 = new ToolStripMenuItem(Localizable.frmDocList.Part[Localizable.lang].Substring(0, Localizable.frmDocList.Part[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyJurisdiction));
                ToolStripMenuItem subItem14 = new ToolStripMenuItem(Localizable.frmDocList.Org[Localizable.lang].Substring(0, Localizable.frmDocList.Org[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyIssuedOrg));
                ToolStripMenuItem subItem15 = new ToolStripMenuItem(Localizable.frmDocList.Regulator[Localizable.lang].Substring(0, Localizable.frmDocList.Regulator[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyRegulator));
                ToolStripMenuItem subItem16 = new ToolStripMenuItem(Localizable.frmDocList.Publisher[Localizable.lang].Substring(0, Localizable.frmDocList.Publisher[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyPublisher));
                ToolStripMenuItem subItem17 = new ToolStripMenuItem(Localizable.frmDocList.Thematics[Localizable.lang].Substring(0, Localizable.frmDocList.Thematics[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyThematics));
                ToolStripMenuItem subItem18 = new ToolStripMenuItem(Localizable.frmDocList.Lang[Localizable.lang].Substring(0, Localizable.frmDocList.Lang[Localizable.lang].IndexOf(":")),
                        null, new System.EventHandler(this.OnCopyLang));

                ToolStripSeparator ToolStripSeparator1 = new ToolStripSeparator();
                #endregion
                this.contextMenuStrip1.Items.Add(
                    new ToolStripMenuItem(Localizable.ContextMenu.CopyPassport[Localizable.lang],
                        Image.FromStream(
                            OProject.GetManifestResourceStream(Namespace + ".Resources.Copy_16x16.png")),
                        new ToolStripItem[] { subItem11, ToolStripSeparator1, subItem3, subItem4, subItem5, subItem6,
                            subItem7,subItem8,subItem9,subItem10,subItem13,subItem14,subItem15,subItem16,subItem17,subItem18}));
                this.contextMenuStrip1.Items.Add(new ToolStripSeparator());
                this.contextMenuStrip1.Items.Add(
                    new ToolStripMenuItem(Localizable.ContextMenu.AddToFavorites[Localizable.lang],
                        Image.FromStream(
                        OProject.GetManifestResourceStream(Namespace + ".Resources.AddToFavorites16x16.png")),
                        new System.EventHandler(this.OnAddToFavorites)));
            }
            // When a strip opens with no items, WinForms presets Cancel to true. Setting it back
            // to false lets the items added above be shown.
            e.Cancel = false;
        }

        private void OnProperties(object sender, EventArgs e)
        {
            // Loads the full document by id, copies its thematics from the matching recent entry
            // (the last match wins because the loop does not break), and shows it in frmInform
            // over a TransparentForm shadow. When GetDocument returns null, nothing is shown.
            Cursor = Cursors.WaitCursor;
            DocEntry docEntry = Global.nc.GetDocument((int)this.currentDoc.Tag, false);
            if (docEntry != null)
            {
                foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
                {
                    if (item.Id == (int)currentDoc.Tag)
                    {
                        docEntry.DocItem.Thematics = item.Thematics;
                    }
                }
                // The window and its shadow are kept in fields so that frmStart_Activated and the
                // hover handlers can keep them on top and repaint the area under the shadow.
                infoWindow = new frmInform(docEntry.DocItem, false, this.ClientRectangle);
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                ((frmInform)infoWindow).Shadow = tform;
                tform.DisplayInfoWindow(infoWindow, true);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds a multi-line text of every field of the row's document from the recent list. Each
        /// line is the localized label, a space, then the value or "—". A missing number shows the
        /// localized "no number" text, and an id with no match in its reference list leaves an
        /// empty value. If no recent entry matches, an empty string is copied.
        /// </summary>
        private void OnCopyPassport(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag)
                {

                    // Example start of the result: "<Name label> Tax Code\r\n<Original name label>
                    // —\r\n" for a document whose original name is null or empty.
                    toCopy = Localizable.frmDocList.Name[Localizable.lang] + ' ';
                    if (item.Name == null || item.Name == "")
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else
                    {
                        toCopy += item.Name + "\r\n";
                    }
                    toCopy += Localizable.frmDocList.OName[Localizable.lang] + ' ';
                    if (item.OName == null || item.OName == "")
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else
                    {
                        toCopy += item.OName + "\r\n";
                    }
                    toCopy += Localizable.frmDocList.DocId[Localizable.lang] + ' ';
                    // Zero is treated as "no value" for the numeric fields, so an id of 0 prints
                    // "—" instead of "0".
                    if (item.Id == 0)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else
                    {
                        toCopy += item.Id.ToString() + "\r\n";
                    }
                    toCopy += Localizable.frmDocList.DocNumber[Localizable.lang] + ' ';
                    if (item.DocNumber == null || item.DocNumber == "")
                    {
                        toCopy += Localizable.frmDocList.NN[Localizable.lang] + "\r\n";
                    }
                    else
                    {
                        toCopy += item.DocNumber + "\r\n";
                    }
                    toCopy += Localizable.frmDocList.DateAccept[Localizable.lang] + ' ';
                    // DateTime.MinValue stands for an unset date; other dates use the long date
                    // format of the current culture.
                    if (item.DateAccept == DateTime.MinValue)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else
                    {
                        toCopy += item.DateAccept.ToLongDateString() + "\r\n";
                    }
                    toCopy += Localizable.frmDocList.DateEntry[Localizable.lang] + ' ';
                    if (item.DateEntry == DateTime.MinValue)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else
                    {
                        toCopy += item.DateEntry.ToLongDateString() + "\r\n";
                    }
                    toCopy += Localizable.frmDocList.DocType[Localizable.lang] + ' ';
                    if (item.DocType == 0)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else if (Global.SpravDocTypes.GetItemById(item.DocType) != null)
                    {
                        toCopy += Global.SpravDocTypes.GetItemById(item.DocType).Name + "\r\n";
                    }
                    else
                    {
                        toCopy += "\r\n";
                    }
                    toCopy += Localizable.frmDocList.Status[Localizable.lang] + ' ';
                    if (item.Status == 0)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else if (Global.SpravStatus.GetItemById(item.Status) != null)
                    {
                        toCopy += Global.SpravStatus.GetItemById(item.Status).Name + "\r\n";
                    }
                    else
                    {
                        toCopy += "\r\n";
                    }
                    toCopy += Localizable.frmDocList.Part[Localizable.lang] + ' ';
                    if (item.Part == 0)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else if (Global.SpravParts.GetItemById(item.Part) != null)
                    {
                        toCopy += Global.SpravParts.GetItemById(item.Part).Name + "\r\n";
                    }
                    else
                    {
                        toCopy += "\r\n";
                    }
                    toCopy += Localizable.frmDocList.Org[Localizable.lang] + ' ';
                    if (item.Org == 0)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else if (Global.SpravOrgs.GetItemById(item.Org) != null)
                    {
                        toCopy += Global.SpravOrgs.GetItemById(item.Org).Name + "\r\n";
                    }
                    else
                    {
                        toCopy += "\r\n";
                    }
                    toCopy += Localizable.frmDocList.Regulator[Localizable.lang] + ' ';
                    if (item.OrgReg == 0)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else if (Global.SpravOrgsReg.GetItemById(item.OrgReg) != null)
                    {
                        toCopy += Global.SpravOrgsReg.GetItemById(item.OrgReg).Name + "\r\n";
                    }
                    else
                    {
                        toCopy += "\r\n";
                    }
                    toCopy += Localizable.frmDocList.Publisher[Localizable.lang] + ' ';
                    if (item.Press == 0)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else if (Global.SpravPress.GetItemById(item.Press) != null)
                    {
                        toCopy += Global.SpravPress.GetItemById(item.Press).Name + "\r\n";
                    }
                    else
                    {
                        toCopy += "\r\n";
                    }
                    toCopy += Localizable.frmDocList.Thematics[Localizable.lang] + ' ';
                    // Thematics are printed only when the first id resolves in Global.SpravRazdel.
                    // The inner test repeats the outer one, so the else branch always takes the
                    // listing path.
                    if (item.Thematics == null || item.Thematics.Length == 0 || Global.SpravRazdel.GetItemById(item.Thematics[0]) == null)
                    {
                        toCopy += "—";
                    }
                    else
                    {
                        if (item.Thematics != null && item.Thematics.Length > 0 && Global.SpravRazdel.GetItemById(item.Thematics[0]) != null)
                        {
                            // Joins the display names with ", "; for three sections A, B and C the
                            // line reads "A, B, C".
                            List<string> thems = Tools.ThematicsToShow(item.Thematics);

                            toCopy += thems[0];
                            for (int i = 1; i < thems.Count; i++)
                            {
                                toCopy += ", " + thems[i];
                            }
                        }
                    }

                    // The thematics branch ends without a line break, so the break before the
                    // language label is added here.
                    toCopy += "\r\n" + Localizable.frmDocList.Lang[Localizable.lang] + ' ';
                    if (item.Lang == 0)
                    {
                        toCopy += "—" + "\r\n";
                    }
                    else if (Global.SpravLangs.GetItemById(item.Lang) != null)
                    {
                        // The language is the last line; a resolved name is written without a
                        // trailing break.
                        toCopy += Global.SpravLangs.GetItemById(item.Lang).Name;
                    }
                    else
                    {
                        toCopy += "\r\n";
                    }
                }
            }
            // Encoding to UTF-8 and decoding with the same encoding returns the same string, so
            // the clipboard receives the text as built, in Unicode format.
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));

            
        }
        /// <summary>
        /// Copies the name of the first recent entry with the row's id and a non-null name; without
        /// a match an empty string goes to the clipboard.
        /// </summary>
        private void OnCopyName(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.Name != null)
                {
                    toCopy = item.Name;
                    break;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Same lookup as OnCopyName, for the original name.
        /// </summary>
        private void OnCopyOName(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.OName != null)
                {
                    toCopy = item.OName;
                    break;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Copies the id as decimal text; an id of 0 leaves the clipboard text empty.
        /// </summary>
        private void OnCopyID(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.Id != 0)
                {
                    toCopy = item.Id.ToString();
                    break;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Same lookup for the document number. Unlike the other copy handlers, it converts the
        /// text through Encoding.Default, the system ANSI code page, and stores it as plain Text.
        /// Characters that code page lacks are replaced during the conversion.
        /// </summary>
        private void OnCopyDocNum(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.DocNumber != null)
                {
                    toCopy = item.DocNumber;
                    break;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.Text, System.Text.Encoding.Default.GetString(
                        System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Default, buf)));
        }
        /// <summary>
        /// Copies the document-type name. The loop does not stop at a match, so with several
        /// entries of the same id the last one that resolves wins. A zero id or an id missing from
        /// the reference list copies an empty string.
        /// </summary>
        private void OnCopyDocType(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.DocType != 0 && Global.SpravDocTypes.GetItemById(item.DocType) != null)
                {
                    toCopy = Global.SpravDocTypes.GetItemById(item.DocType).Name;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Copies the adoption date in the long date format of the current culture; an unset date
        /// copies an empty string.
        /// </summary>
        private void OnCopyAcceptDate(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.DateAccept != DateTime.MinValue)
                {
                    toCopy = item.DateAccept.ToLongDateString();
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Same as OnCopyAcceptDate, for the entry date.
        /// </summary>
        private void OnCopyEntryDate(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.DateEntry != DateTime.MinValue)
                {
                    toCopy = item.DateEntry.ToLongDateString();
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Status name through Global.SpravStatus, with the same zero and missing-id rules as
        /// OnCopyDocType.
        /// </summary>
        private void OnCopyStatus(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.Status != 0 && Global.SpravStatus.GetItemById(item.Status) != null)
                {
                    toCopy = Global.SpravStatus.GetItemById(item.Status).Name;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Part name through Global.SpravParts, with the same rules.
        /// </summary>
        private void OnCopyJurisdiction(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.Part != 0 && Global.SpravParts.GetItemById(item.Part) != null)
                {
                    toCopy = Global.SpravParts.GetItemById(item.Part).Name;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Issuing organisation through Global.SpravOrgs, with the same rules.
        /// </summary>
        private void OnCopyIssuedOrg(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.Org != 0 && Global.SpravOrgs.GetItemById(item.Org) != null)
                {
                    toCopy = Global.SpravOrgs.GetItemById(item.Org).Name;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Regulator through Global.SpravOrgsReg, with the same rules.
        /// </summary>
        private void OnCopyRegulator(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.OrgReg != 0 && Global.SpravOrgsReg.GetItemById(item.OrgReg) != null)
                {
                    toCopy = Global.SpravOrgsReg.GetItemById(item.OrgReg).Name;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Publisher through Global.SpravPress, with the same rules.
        /// </summary>
        private void OnCopyPublisher(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.Press != 0 && Global.SpravPress.GetItemById(item.Press) != null)
                {
                    toCopy = Global.SpravPress.GetItemById(item.Press).Name;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        /// <summary>
        /// Copies the thematic names joined by ", ", as in OnCopyPassport. Because toCopy is
        /// appended to and the loop does not break, several matching entries would be concatenated.
        /// </summary>
        private void OnCopyThematics(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.Thematics != null && item.Thematics.Length > 0 && Global.SpravRazdel.GetItemById(item.Thematics[0]) != null)
                {
                    List<string> thems = Tools.ThematicsToShow(item.Thematics);
                    toCopy += thems[0];
                    for (int i = 1; i < thems.Count; i++)
                    {
                        toCopy += ", " + thems[i];
                    }
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        private void OnCopyLang(object sender, EventArgs e)
        {
            string toCopy = "";
            foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
            {
                if (item.Id == (int)currentDoc.Tag && item.Lang != 0 && Global.SpravLangs.GetItemById(item.Lang) != null)
                {
                    toCopy = Global.SpravLangs.GetItemById(item.Lang).Name;
                }
            }
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(toCopy);
            Clipboard.SetData(DataFormats.UnicodeText, System.Text.Encoding.UTF8.GetString(buf));
        }
        //OnTableOfContents
        private void OnTableOfContents(object sender, EventArgs e)
        {
            // Loads the document and shows the contents kept in DocItem.OOgl. If OOgl is null, a
            // message box says there is no table of contents; if the document cannot be loaded,
            // nothing happens.
            Cursor = Cursors.WaitCursor;
            DocEntry docEntry = Global.nc.GetDocument((int)this.currentDoc.Tag, false);
            if (docEntry != null)
            {
                if (docEntry.DocItem.OOgl == null)
                {
                    MessageBox.Show(Localizable.Messages.NoTableOfContents[Localizable.lang],
                        Localizable.LMDIMain.MDIMainTitle[Localizable.lang], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // The contents window gets the owner's view callback, so that an entry in it
                    // can open the document view.
                    infoWindow = new frmComments(docEntry.DocItem.OOgl, this.ClientRectangle);
                    ((frmComments)infoWindow).CbShowDocView = CbShowDocView;
                    tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                    ((frmComments)infoWindow).Shadow = tform;
                    tform.DisplayInfoWindow(infoWindow, true);
                }
            }

            Cursor = Cursors.Default;
        }
        //OnTableOfContentsOrig
        private void OnTableOfContentsOrig(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            DocEntry docEntry = Global.nc.GetDocument((int)this.currentDoc.Tag, false);
            if (docEntry != null)
            {
                // Shows the contents from DocItem.Ogl in the same kind of window.
                infoWindow = new frmComments(docEntry.DocItem.Ogl, this.ClientRectangle);
                ((frmComments)infoWindow).CbShowDocView = CbShowDocView;
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                ((frmComments)infoWindow).Shadow = tform;
                tform.DisplayInfoWindow(infoWindow, true);
            }

            Cursor = Cursors.Default;
        }
        //OnComments
        private void OnComments(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            DocEntry docEntry = Global.nc.GetDocument((int)this.currentDoc.Tag, false);
            if (docEntry != null)
            {
                // Uses the same window class as OnProperties; the true flag is the only difference
                // between the two calls.
                infoWindow = new frmInform(docEntry.DocItem, true, this.ClientRectangle);
                tform = new TransparentForm(infoWindow.Width, infoWindow.Height, this);
                ((frmInform)infoWindow).Shadow = tform;
                tform.DisplayInfoWindow(infoWindow, true);
            }

            Cursor = Cursors.Default;
        }

        private void OnLinks(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            DocEntry docEntry = Global.nc.GetDocument((int)this.currentDoc.Tag, false);
            // Both the document and the owner's delegate must be present; otherwise the menu item
            // does nothing.
            if (docEntry != null && CbShowLinkedDocsForm != null)
            {
                CbShowLinkedDocsForm(docEntry.DocItem);
            }
            Cursor = Cursors.Default;
        }

        private void OnAddToFavorites(object sender, EventArgs e)
        {
            // Looks up the recent entry by the row's id and passes its search item to the owner's
            // add-to-favourites form when the delegate is set.
            Client.AS.SearchResultItem si = Global.SpravRecent.GetItemById((int)currentDoc.Tag).SearchResultItem;
            if (si != null && CbShowAddToFavoriteForm != null)
            {
                CbShowAddToFavoriteForm(si);
            }

        }
        #endregion
        #region Работа с формированием последних открытых документов

        /// <summary>
        /// Метод обновления списка последних реквизитов
        /// </summary>
        public void RefreshRecent()
        {
            // Public entry point the owner calls to fill or refresh the five recent rows.
            FillRecents();
        }

        /// <summary>
        /// Метод установки активности верхних пяти полей на окне
        /// </summary>
        private void SetActiveRecents()
        {
            // Each of the five rows becomes a link drawn in the active-link colour; the designer
            // created them with Link.Enable false.
            elLabel1.Link.Enable = true;
            elLabel1.Link.ForeColor = Global.ELActiveLinkColor;

            elLabel2.Link.Enable = true;
            elLabel2.Link.ForeColor = Global.ELActiveLinkColor;

            elLabel3.Link.Enable = true;
            elLabel3.Link.ForeColor = Global.ELActiveLinkColor;

            elLabel4.Link.Enable = true;
            elLabel4.Link.ForeColor = Global.ELActiveLinkColor;

            elLabel5.Link.Enable = true;
            elLabel5.Link.ForeColor = Global.ELActiveLinkColor;


        }

        /// <summary>
        /// Метод заполнения строки последнего документа
        /// </summary>
        /// <param name="label"></param>
        /// <param name="data"></param>
        /// <param name="pb"></param>
        private void FillRow(ELLabel label, ELLabelData data, PictureBox pb)
        {
            // Replaces the row's text with a single plain item, stores the id in Tag for the click
            // and menu handlers, sets the part icon and repaints.
            label.List.Clear();
            label.List.Add(new LabelTextItem(data.Name, false, Global.ELForeColor));
            label.Tag = data.Id;
            pb.Image = data.Image;
            label.Refresh();
        }

        /// <summary>
        /// Метод заполнения данными Последних документов
        /// </summary>
        private void FillRecents()
        {
            // Sorts the recent list in descending order and takes the first five entries that have
            // both a non-zero Id and a non-zero Part. For entries with ids 5 (part 0), 7, 9, 11,
            // 12, 13 and 14, the rows show 7, 9, 11, 12 and 13.
            int i = 0;
            RecentData.Clear();
            Global.SpravRecent.SortBy(SortOrder.Descending);
            SearchResponse = Global.SpravRecent.GetSortedList();

            foreach (Client.AS.SearchResultItem docItem in SearchResponse.Items)
            {
                // i counts only entries that were added, so skipped entries do not use up one of
                // the five rows.
                if (i > 4)
                    break;

                if (docItem.Id != 0 && docItem.Part != 0)
                {
                    // The entry's part must exist in Global.SpravParts, because its Image is read
                    // directly from the lookup result.
                    RecentData.Add(new ELLabelData(docItem.Name, Global.SpravParts.GetItemById(docItem.Part).Image, docItem.Id));
                    i++;
                }
            }

            // Only rows that have data are rewritten; with fewer than five entries, the remaining
            // rows keep whatever they showed before.
            if (RecentData.Count > 0)
                FillRow(elLabel1, RecentData[0], pictureBox1);

            if (RecentData.Count > 1)
                FillRow(elLabel2, RecentData[1], pictureBox2);

            if (RecentData.Count > 2)
                FillRow(elLabel3, RecentData[2], pictureBox3);

            if (RecentData.Count > 3)
                FillRow(elLabel4, RecentData[3], pictureBox4);

            if (RecentData.Count > 4)
                FillRow(elLabel5, RecentData[4], pictureBox5);
        }

        /// <summary>
        /// Метод перехода по последним документам
        /// </summary>
        private void OnRecentClick(object sender, EventArgs e)
        {
            // Opens a recent document. The row's id is read from Tag, the entry is added to the
            // recent list again, the owner refreshes its recent lists and then opens the view with
            // the entry's thematics. Any exception, such as unboxing the null Tag of an empty row,
            // is caught and ends the click with no message.
            Cursor = Cursors.WaitCursor;
            int id = 0;
            try
            {
                id = (int)((ELLabel)(sender)).Tag;
                Client.AS.SearchResultItem si = Global.SpravRecent.GetItemById(id).SearchResultItem;
                if (si != null)
                {
                    Global.SpravRecent.Add(si);
                }
                // The owner's refresh delegate runs before the document view opens.
                CbRefreshRecents();
                CbShowDocView(id, si.Thematics, "", "");
            }
            catch { }
            Cursor = Cursors.Default;
        }
        #endregion

        #region Обработка нажатий кнопок
        /// <summary>
        /// Нажатие кнопки расширенного запроса
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ELLExtSearch_Click(object sender, EventArgs e)
        {
            // Hands over to the owner's extended-search window; the delegate must be assigned.
            CbShowExtendedSearchs();
        }

        /// <summary>
        /// Открывает ранее открытый документ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpenClick(object sender, EventArgs e)
        {
            // Menu version of opening a document. The full document is fetched first, its
            // thematics are taken from the first matching recent entry, it is added to the recent
            // list again, the owner refreshes, and the view opens. Exceptions are caught and
            // swallowed.
            Cursor = Cursors.WaitCursor;
            try
            {
                DocEntry docEntry = Global.nc.GetDocument((int)this.currentDoc.Tag, false);
                if (docEntry != null)
                {
                    foreach (Client.AS.SearchResultItem item in Global.SpravRecent.GetList().Items)
                    {
                        if (item.Id == (int)currentDoc.Tag)
                        {
                            docEntry.DocItem.Thematics = item.Thematics;
                            break;
                        }
                    }
                    Client.AS.SearchResultItem si = Global.SpravRecent.GetItemById(docEntry.DocItem.Id).SearchResultItem;
                    if (si != null)
                    {
                        Global.SpravRecent.Add(si);
                    }
                    CbRefreshRecents();
                    CbShowDocView(docEntry.DocItem.Id, docEntry.DocItem.Thematics, "", "");
                }
            }
            catch { }
            Cursor = Cursors.Default;
        }
        #endregion

        #region Обработка фокуса стартового окна

        /// <summary>
        /// Метод получения фокуса
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmStart_Shown(object sender, System.EventArgs e)
        {
            // Takes focus when first shown, so frmStart_Activated can then put the caret in the
            // text box.
            this.Focus();
        }

        /// <summary>
        /// Метод закрытия стартового окна при смене фокуса программы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmStart_Deactivate(object sender, System.EventArgs e)
        {
            // Closes the start window when it loses activation while the owner reports an active
            // MDI child and the add-to-favourites form is not active. Because of the second test,
            // opening that form from the row menu leaves this window open. Both delegates must be
            // assigned.
            if ((CbActiveMdiChild() != null) && !CbIsActiveAddToFavoriteForm())
            {
                Close();
            }
        }
        #endregion

        #region Открытие формы последний открытых документов

        /// <summary>
        /// Нажатие кнопки открытия списка последних реквизитов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ELLLastOpenedDocs_Click(object sender, EventArgs e)
        {
            // Hands over to the owner's window with the full recent-documents list.
            CbShowRecentDoc();
        }
        #endregion

        #region Обработка полей ввода

        /// <summary>
        /// Метод обработки нового ввода
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            // While Backspace or Delete is held down, KeyBack suppresses parsing; textBox1_KeyUp
            // runs OnTextChanged once when the key is released. Other edits are parsed on every
            // change and timed by PerfCounter.
            if (!this.KeyBack)
            {
                PerfCounter perfCounterSF = new PerfCounter();
                perfCounterSF.Start();
                OnTextChanged();
                perfCounterSF.Finish();
            }
        }
        private void OnTextChanged()
        {
            
            // The clear button is visible only while there is text to clear.
            if (textBox1.Text.Length == 0)
            {
                this.bClear.SendToBack();
            }
            else
            {
                this.bClear.BringToFront();
            }

            // The hint panel is hidden on every change; Prompting shows it again only if new hints
            // are found.
            this.HideShadowPanel();
            CompositionItem item = new CompositionItem();
            List<CompositionItem> res = new List<CompositionItem>();
            #region проверка номера - номер прокатывает па умолчанию
            // Numeric text is taken as a document number. It becomes, or replaces, the first item
            // as a Keywords item, Find is enabled and hinting is skipped. For "12345", a single
            // Keywords item with value "12345" at position 0 results.
            if (Tools.ConvertStringToInt(textBox1.Text) > 0)
            {
                if (this.composition.Items.Count == 0)
                {
                    item = new CompositionItem(SearchQueryField.Keywords, 0, textBox1.Text, 0);
                    this.composition.Items.Add(item);
                    this.CopyString = CreateCopyString();
                    buttonOK.Enabled = true;
                    return;
                }
                else
                {
                    this.composition.EditItem(0, textBox1.Text);
                    buttonOK.Enabled = true;
                    this.CopyString = CreateCopyString();
                    return;
                }
            }
            #endregion
            #region после удаления текста
            // Under three characters, Find is disabled. When nothing has been parsed yet, the
            // short text becomes the first Keywords item so that later keystrokes have an item to
            // extend.
            if (textBox1.Text.Length < 3)
            {
                buttonOK.Enabled = false;
                this.HideShadowPanel();
                if (this.composition.Items.Count == 0)
                {
                    item = new CompositionItem(SearchQueryField.Keywords, 0, textBox1.Text, 0);
                    this.composition.Items.Add(item);
                    this.CopyString = CreateCopyString();
                    return;
                }
            }
            #endregion
            // Continues parsing when items already exist or the text has at least two characters;
            // under three characters Find stays disabled.
            if (this.composition.Items.Count > 0 || textBox1.Text.Length >= 2)
            {
                if (textBox1.Text.Length < 3)
                {
                    buttonOK.Enabled = false;
                    this.HideShadowPanel();
                }
                else
                {
                    buttonOK.Enabled = true;
                }
                #region первичный ввод или ввод после удаления текста
                /*если был первичный ввод или ввод после полного удаления того что было до сего времени - 
                 * тогда запускаем осуществление проверки 
                если нет - осуществляем поиск в CompositionItems
                 */
                bool append = true;
                // Skips the single parse that follows ReturnValue's own write to the text box.
                if (!this.toProceed)
                {
                    this.toProceed = true;
                }
                else
                {
                    // The three id lists are recreated before each parse, because Prompting
                    // appends to them in the same order as it fills listBox1.
                    this.jind = new System.Collections.Generic.List<int>();
                    this.tind = new System.Collections.Generic.List<int>();
                    this.dtind = new System.Collections.Generic.List<int>();
                    if (this.composition.Items.Count == 0)
                    {
                        // First input: the whole text is split into recognized items starting at
                        // position 0. When nothing is recognized, the text becomes one Keywords
                        // item. No hints are offered on this pass.
                        res = this.composition.CheckSearchFields(textBox1.Text, 0);
                        if (res == null)
                        {
                            res = new List<CompositionItem>();
                            res.Add(new CompositionItem(SearchQueryField.Keywords, 0, textBox1.Text, 0));
                        }
                        foreach (CompositionItem it in res)
                        {
                            this.composition.Items.Add(it);
                        }
                        this.CopyString = CreateCopyString();
                        return;
                    }
                    else
                    {
                        #region детерминированный ввод
                        // When the text still begins with CopyString, characters were added at the
                        // end. Only the new suffix is parsed, starting at the position right after
                        // the last item: with CopyString "law on" and text "law on t", the suffix
                        // "t" is checked from position 6.
                        if (textBox1.Text.Contains(this.CopyString) && textBox1.Text.StartsWith(CopyString))
                        {
                            /*если у нас есть совпадение с копией, но не с предыдущим символом!*/
                            res = composition.CheckSearchFields(textBox1.Text.Remove(0, CopyString.Length),
                                composition.Items[composition.Items.Count - 1].StartIndex +
                                composition.Items[composition.Items.Count - 1].Value.Length);
                            // Recognized fields in the suffix are added as new items and become
                            // the edited item, with no hints on this pass.
                            if (res != null)
                            {
                                foreach (CompositionItem it in res)
                                {
                                    this.composition.Items.Add(it);
                                    
                                }
                                this.CopyString = CreateCopyString();
                                this.editedItemIndex = composition.Items.Count - 1;
                                return;
                            }
                            // Finds the item that covers the last character of the old text; with
                            // an empty CopyString, the first item is used.
                            if (this.CopyString == "")
                            {
                                item = this.composition.Items[0];
                            }
                            else
                            {
                                item = this.composition.GetItemByPosition(this.CopyString.Length - 1);
                            }

                            // A Keywords item simply grows by the suffix. After any other kind of
                            // item, the suffix becomes a new Keywords item that starts where the
                            // old text ended.
                            if (item.SearchQueryField == SearchQueryField.Keywords)
                            {
                                this.composition.EditItem(this.composition.Items.IndexOf(item), item.Value + textBox1.Text.Remove(0, this.CopyString.Length));
                            }
                            else
                            {
                                // A lone space after a recognized item becomes its own Keywords
                                // item and ends the pass without hints, which keeps the recognized
                                // item unchanged.
                                if (textBox1.Text.Remove(0, this.CopyString.Length) == " ")
                                {
                                    this.composition.Items.Add(new CompositionItem(SearchQueryField.Keywords, this.CopyString.Length, " ", 0));
                                    this.editedItemIndex = this.composition.Items.Count - 1;
                                    this.CopyString = CreateCopyString();
                                    return;
                                }
                                this.composition.Items.Add(new CompositionItem(SearchQueryField.Keywords, this.CopyString.Length, textBox1.Text.Remove(0, CopyString.Length), 0));
                            }
                            this.editedItemIndex = this.composition.Items.Count - 1;
                            
                            item = this.composition.Items[this.editedItemIndex];
                        }
                        #endregion
                        #region обычный поиск
                        else
                        {
                            // The change was not at the end, so `composition` locates and updates
                            // the edited item itself. A null result or a None field means there is
                            // nothing to hint for.
                            append = false;
                            item = this.composition.OnTextEdited(textBox1.Text);
                            if (item == null || item.SearchQueryField == SearchQueryField.None)
                            {
                                this.CopyString = CreateCopyString();
                                return;
                            }
                        }
                        #endregion
                    }
                    #region анализируем произошедшие события
                    // Appends and edits in the middle are checked for hints in different ways; see
                    // OnAppendText and OnEditText.
                    if (append)
                    {
                        this.OnAppendText(composition.Items.IndexOf(item));
                    }
                    else
                    {
                        this.OnEditText(composition.Items.IndexOf(item));
                    }
                    #endregion
                }
                #endregion
            }
            #region действия с копией текста
            // Refreshes the snapshot that the next call compares against to detect an append.
            this.CopyString = this.CreateCopyString();
            #endregion
        }
        /// <summary>
        /// Concatenates the values of all items in order. Since item values include their spaces,
        /// the result is compared with the text box as a prefix.
        /// </summary>
        private string CreateCopyString()
        {
            string copy = "";
            foreach (CompositionItem it in this.composition.Items)
            {
                copy += it.Value;
            }
            return copy;
        }
        #region обработка добавления и уточнения запроса
        private void OnAppendText(int index)
        {
            #region /*если у нас идет вывод по исходному указанному принципу - то */

            // If the whole value of the item (trimmed, longer than two characters) is reported by
            // QuickSearchTools.EntriesIntoSpravName, hints are offered for the whole value.
            if (this.composition.Items[index].Value.Trim().Length > 2 &&
                QuickSearchTools.EntriesIntoSpravName(this.composition.Items[index].Value))
            {
                this.Prompting(index, this.composition.Items[index].Value);
            }
            else
            {
                #region проверка важного элемента - разделение итемов (текущего) по пробелам и проверка на доп варианты
                // Otherwise only the last space-separated word is checked. For the value "new
                // law", the words are "new" and "law", so lastWord is "law" and newItVal starts as
                // "new law".
                string[] words = this.composition.Items[index].Value.Split(' ');
                string lastWord = words[words.Length - 1];
                string newItVal = this.composition.Items[index].Value;
                this.HideShadowPanel();
                if (lastWord.Length > 2 && QuickSearchTools.EntriesIntoSpravName(lastWord))
                {
                    // A matching last word is split off. "new law" becomes "new " (7 - 3 = 4
                    // characters), and "law" becomes a new Keywords item starting 4 characters
                    // after the old item's start; the hints are for that new item.
                    newItVal = newItVal.Substring(0, newItVal.Length - lastWord.Length);
                    this.composition.EditItem(index, newItVal);
                    this.composition.Items.Add(new CompositionItem(SearchQueryField.Keywords,
                        this.composition.Items[index].StartIndex + this.composition.Items[index].Value.Length, lastWord, 0));
                    this.Prompting(index + 1, lastWord);
                }
                else
                {
                    //если было введено ключевое слово с пробелом:
                    if (lastWord.Length == 0)
                    {
                        this.composition.ConvertValues(index);
                    }

                    // A longer word that matched nothing is merged with neighbouring keywords
                    // through JoinKeywords on the last item.
                    if (lastWord.Length > 2)
                    {
                        this.composition.JoinKeywords(this.composition.Items.Count - 1);
                    }
                }

                #endregion
            }
            #endregion

            // After an append, the last item is always the one being edited.
            this.editedItemIndex = composition.Items.Count - 1;
        }
        private void OnEditText(int index)
        {
            #region /*если у нас идет вывод по исходному указанному принципу - то */

            // Editing in the middle offers hints for the whole trimmed value of the item when it
            // is longer than two characters and matches a reference name.
            if (this.composition.Items[index].Value.Trim().Length > 2 &&
                QuickSearchTools.EntriesIntoSpravName(this.composition.Items[index].Value.Trim()))
            {
                this.Prompting(index, this.composition.Items[index].Value.Trim());
            }

            if (this.composition.Items[index].Value.Trim().Length > 2)
            {
                // A value that ends with a space is treated as a finished word and converted, as
                // in OnAppendText.
                string[] words = this.composition.Items[index].Value.Split(' ');
                if (words[words.Length - 1].Length == 0)
                {
                    this.composition.ConvertValues(index);
                }
            }
            #endregion
        }

        private void Prompting(int index, string typedString)
        {
            // Clears the list, then refills it in a fixed order: document types, parts, sections.
            // Each added row also appends its id to dtind, jind or tind, so that ReturnValue can
            // map a row index back to an id. The id lists themselves are reset in OnTextChanged,
            // not here.
            this.listBox1.Items.Clear();
            this.ShowShadowPanel();
            // Must be set before any row is painted, because listBox1_DrawItem highlights the
            // value of this item.
            this.editedItemIndex = index;
            // typedString only controls this length test. The matching below uses the trimmed
            // value of the item at index, ignoring case.
            if (typedString.Length > 2)
            {
                #region высплывающие подсказки
                foreach (DocTypesItem DT in Global.SpravDocTypes.Items)
                {
                    if (DT.Name.IndexOf(this.composition.Items[index].Value.Trim(), StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        this.listBox1.Items.Add(DT.Name);
                        this.dtind.Add(DT.Id);
                    }
                }
                foreach (PartsItem part in Global.SpravParts.Items)
                {
                    if (part.Name.IndexOf(this.composition.Items[index].Value.Trim(), StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        this.listBox1.Items.Add(part.Name);
                        this.jind.Add(part.Id);
                    }
                    // For each comma-separated synonym that starts with the typed value, the part
                    // gets one hint row. If its name was already added and the synonym is shorter,
                    // that row is replaced by the synonym. For the name "United Kingdom of Great
                    // Britain", the synonym "United Kingdom" and the typed value "unit", the list
                    // shows "United Kingdom", with one id in jind.
                    string[] synonyms = part.Synonym.Split(',');
                    foreach (string var in synonyms)
                    {
                        //если мы обнаружили совпадение в полном синониме
                        //добавляем его в список
                        if (var.IndexOf(this.composition.Items[index].Value.Trim(), StringComparison.OrdinalIgnoreCase) > -1
                            && var.StartsWith(this.composition.Items[index].Value.Trim(), true, null))
                        {
                            if (!this.jind.Contains(part.Id))
                            {
                                this.listBox1.Items.Add(var.Trim());
                                this.jind.Add(part.Id);
                            }
                            // The row being replaced is always the last one in the list, because
                            // within one part's pass the last row added belongs to that part.
                            if (var.Trim().Length >= part.Name.Length)
                            {
                                break;
                            }
                            else
                            {
                                //удаляем самое первое обнаруженное совпадение в имени, так как оно более частное, чем синоним
                                this.listBox1.Items.RemoveAt(this.listBox1.Items.Count - 1);
                                this.listBox1.Items.Add(var.Trim());
                                break;
                            }
                        }
                    }
                }
                // Section names come last, so their positions come after every document type and
                // part in the list.
                foreach (RazdelItem razdel in Global.SpravRazdel.Items)
                {
                    if (razdel.Name.IndexOf(this.composition.Items[index].Value.Trim(), StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        this.listBox1.Items.Add(razdel.Name);
                        this.tind.Add(razdel.Id);
                    }
                }
                #endregion
            }
            // The panel is shown only when at least one hint was found.
            if (this.listBox1.Items.Count > 0)
            {
                this.ShowShadowPanel();
            }
            else
            {
                this.HideShadowPanel();
            }
            return;
        }

        private void ShowShadowPanel()
        {
            // Sizes the list to its rows and the panel to the list. Four hints give 4 × 17 = 68
            // pixels of list and 68 + shadow + 2 of panel; listBox1.MaximumSize limits the list
            // for long results.
            listBox1.Height = listBox1.Items.Count * 17;
            shadowPanel.Height = shadowPanel.GetShadowSize() + listBox1.Height + 2;
            shadowPanel.Visible = true;
            shadowPanel.Enabled = true;
            
            // Both are raised so the list draws above the recent rows and links it overlaps.
            listBox1.BringToFront();
            shadowPanel.BringToFront();
        }
        private void HideShadowPanel()
        {
            // Hides and disables the panel and sends it behind the other controls, so it cannot
            // catch clicks while hidden.
            shadowPanel.Visible = false;
            shadowPanel.Enabled = false;
            shadowPanel.SendToBack();
        }

        #endregion
        #endregion

        #region обработка событий нижниих кнопок

        /// <summary>
        /// нажатие кнопки открытия списка избранного
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ELLFavorites_Click(object sender, System.EventArgs e)
        {
            // Hands over to the owner's favourites list.
            CbShowFavoriteDocList();
        }

        /// <summary>
        /// Нажатие кнопки открытия окна аналитики
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ELLAnalytics_Click(object sender, System.EventArgs e)
        {
            // Analytics and the digest use the same owner delegate; the flag is false for
            // analytics here and true for the digest below.
            CbShowAnalyticsForm(false);
        }

        /// <summary>
        /// Метод открытия дайжеста
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ELLDigest_Click(object sender, System.EventArgs e)
        {
            CbShowAnalyticsForm(true);
        }

        /// <summary>
        /// Метод открытия окна списка поступлений
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ELLNewDocs_Click(object sender, System.EventArgs e)
        {
            // Queries the latest arrivals: only visible documents, sorted by creation date,
            // limited to the configured maximum, with no other filters. If the server reports the
            // user as disconnected, the connection message is shown and no list opens.
            SearchQuery sq = new SearchQuery();
            sq.MaxResultNumber = Global.Options.MaxResultNumber;
            sq.Visible = 1;
            sq.SortBy = SortBy.DateCreate;
            SearchResult res = Global.nc.FindDocuments(sq);
            if (!res.UserStatus.Connected)
            {
                MessageBox.Show(Global.nc.ConnectionState.Message);
                return;
            }
            // KeyCtrl is the Ctrl state last recorded by the key handlers or by buttonOK_Click; it
            // is passed to the owner with the result.
            CbShowNewDocList(res, sq, KeyCtrl);
        }
        /// <summary>
        /// Проверка наличия ID в результатах выдачи
        /// </summary>
        /// <param name="res"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool isDocFound(SearchResult res, int id)
        {
            // Scans the result for the id and stops at the first null entry, returning false from
            // there.
            foreach (SearchResultItem srt in res.Items)
            {
                if (srt == null) return false;
                if (srt.Id == id) return true;
            }
            return false;
        }

        #endregion

        #region кнопка "Найти"

        /// <summary>
        /// Нажатие кнопки поиска
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The high bit (0x8000) of GetKeyState is set while the key is held down, so this
            // records whether Ctrl was held at the moment of the click. OnOK passes that state on
            // with the result.
            KeyCtrl = (GetKeyState((int)Keys.ControlKey) & 0x8000) == 0x8000;
            OnOK();
        }
        private void OnOK()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                #region Проверка пустоты запроса
                // Text under three characters is searched only if it is a number; for "ab" nothing
                // happens, while "12" goes on.
                if (this.textBox1.Text.Length < 3 && !Tools.IsStringNumber(textBox1.Text) && Tools.ConvertStringToInt(textBox1.Text) == 0) return;
                #endregion
                #region парсинг текстового поля
                if (this.composition != null && this.composition.Items.Count > 0)
                {
                    // Finalizes the parsed items before they are read, because FillQueryFields
                    // builds the query from their final values.
                    this.composition.FinalizeText();
                    SearchQuery sq = FillQueryFields();

                    #region Доп проверка оригинального текста
                    // When Tools.isOrigTxt rejects the text, it moves from the original-text
                    // fields to the plain fields: OName to Name and OTxt to Txt. Since
                    // FillQueryFields fills only OName and OTxt, this decides which pair the
                    // server receives.
                    if (sq.OName != null && !Tools.isOrigTxt(sq.OName))
                    {
                        sq.Name = sq.OName;
                        sq.OName = null;
                    }
                    if (sq.OTxt != null && !Tools.isOrigTxt(sq.OTxt))
                    {
                        sq.Txt = sq.OTxt;
                        sq.OTxt = null;
                    }
                    #endregion
                    #region Общие доп итемы в строке параметров
                    sq.MaxResultNumber = Global.Options.MaxResultNumber;
                    #endregion
                    #region Параметрический поиск
                    #region поиск
                    // First search: the query exactly as parsed.
                    SearchResult res = Global.nc.FindDocuments(sq);
                    #endregion
                    #region  Смешателие выдачи
                    // When the query has body text, a second search runs with that text used as
                    // the name. Its documents not found by the first are added, and TotalDocs
                    // becomes the count of the merged list. The query fields are restored
                    // afterwards so history stores the query as entered.
                    if (sq.Txt != null || sq.OTxt != null)
                    {
                        string txt = sq.Txt;
                        string oTxt = sq.OTxt;
                        string name = sq.Name;
                        string oname = sq.OName;
                        if (sq.Txt != null)
                        {
                            sq.Name = sq.Txt;
                        }
                        else
                        {
                            sq.Name = sq.OTxt;
                        }
                        sq.OTxt = null;
                        sq.Txt = null;
                        SearchResult res2 = Global.nc.FindDocuments(sq);
                        // The merged list keeps the first search's order and adds unseen ids from
                        // the second one. For ids [3, 5] and [5, 8], the result is [3, 5, 8] with
                        // TotalDocs 3.
                        List<SearchResultItem> result = new List<SearchResultItem>(res.Items);
                        foreach (SearchResultItem item in res2.Items)
                            if (!result.Exists(found => found.Id == item.Id))
                                result.Add(item);
                        res.Items = result.ToArray();
                        res.TotalDocs = result.Count;
                        sq.Txt = txt;
                        sq.OTxt = oTxt;
                        sq.Name = name;
                        sq.OName = oname;
                    }
                    #endregion
                    // When disconnected, a reachability check against a fixed public host decides
                    // the message. If it fails, the disconnect message is shown and the owner's
                    // login window opens, but only when CbLogin is set. If it succeeds, the
                    // connection state message is shown. No list opens in either case.
                    if (!res.UserStatus.Connected)
                    {
                        if (!Tools.PingServer("ya.ru"))
                        {
                            if (this.CbLogin != null)
                            {
                                System.Windows.Forms.MessageBox.Show(Localizable.NetMessage.UserDisconect[Localizable.lang]);
                                this.CbLogin();
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(Global.nc.ConnectionState.Message);
                        }
                        return;
                    }
                    // Only non-empty queries are saved to the history, with the total count after
                    // merging.
                    if (!Tools.IsSearchQueryEmpty(sq))
                    {
                        Global.SpravHistory.AddItem(sq, res.TotalDocs);
                    }
                    // The owner shows the result list; KeyCtrl travels with it.
                    this.CbShowDocList(res, sq, KeyCtrl);
                    this.Cursor = Cursors.Default;
                    #endregion


                }
                #endregion
            }
            catch
            {
                // Any exception during parsing, searching or handing over ends in this generic
                // error box; the cursor is reset in finally.
                System.Windows.Forms.MessageBox.Show(Localizable.Messages.RequestError[Localizable.lang],
                    Localizable.LMDIMain.MDIMainTitle[Localizable.lang],
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region методы свойств кнопок

        /// <summary>
        /// Метод активации окна
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmStart_Activated(object sender, EventArgs e)
        {
            // An open information window is put back on top with its shadow. Otherwise the caret
            // goes to the search box.
            if ((infoWindow != null) && (!infoWindow.IsDisposed))
            {
                SetInfoWindowZIndex();
            }
            else
            {
                textBox1.Focus();
            }
        }

        /// <summary>
        /// Устанавливает в приоритет отображения информационное окно
        /// </summary>
        private void SetInfoWindowZIndex()
        {
            // The shadow is raised and the area under it is repainted synchronously before the
            // information window is raised, so the window ends up above a freshly drawn shadow.
            tform.BringToFront();
            this.Invalidate(tform.Bounds, true);
            this.Update();
            infoWindow.BringToFront();
        }

        /// <summary>
        /// Метод обработки наведения курсора мыши на список последних документов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxLastOpened_MouseEnter(object sender, EventArgs e)
        {
            // Swaps to the hover image and repaints the part of the icon under the shadow window.
            // The check is on infoWindow while tform is used; every opener in this class assigns
            // the two fields together.
            Cursor = Cursors.Hand;
            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxLastOpened.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.DocList_hover48x48.png"));
            if ((infoWindow != null) && (!infoWindow.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, pictureBoxLastOpened.Bounds), true);
        }

        /// <summary>
        /// Метод обработки ухода мыши с списка последних документов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxLastOpened_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image, with the same repaint rule as on enter.
            Cursor = Cursors.Default;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxLastOpened.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.DocList48x48.png"));
            if ((infoWindow != null) && (!infoWindow.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, pictureBoxLastOpened.Bounds), true);
        }

        /// <summary>
        /// Метод обработки наведения курсора мыши на избранное
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxOpenFavorites_MouseEnter(object sender, EventArgs e)
        {
            // Hover swap for the favourites icon, with no repaint of the shadow area.
            Cursor = Cursors.Hand;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxOpenFavorites.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.OpenFavorites_hover_32x32.png"));
        }

        /// <summary>
        /// Метод обработки ухода курсора мыши с избранного
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxOpenFavorites_MouseLeave(object sender, EventArgs e)
        {
            // Restores the favourites icon.
            Cursor = Cursors.Default;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxOpenFavorites.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.OpenFavorites_32x32.png"));
        }

        /// <summary>
        /// Метод обработки наведения курсора мыши на дайджест
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxDigest_MouseEnter(object sender, EventArgs e)
        {
            // Hover swap for the digest icon.
            Cursor = Cursors.Hand;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxDigest.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.digest_hover32x32.png"));
        }

        /// <summary>
        /// Метод обработки ухода курсора мыши с дайджеста
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxDigest_MouseLeave(object sender, EventArgs e)
        {
            // Restores the digest icon.
            Cursor = Cursors.Default;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxDigest.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.digest32x32.png"));
        }

        /// <summary>
        /// Метод обработки наведения курсора мыши на "Поступления"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxNewDocs_MouseEnter(object sender, EventArgs e)
        {
            // Hover swap for the new-arrivals icon.
            Cursor = Cursors.Hand;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxNewDocs.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.newDocsList_hover32x32.png"));
        }

        /// <summary>
        /// Метод обработки ухода курсора мыши с "Поступлений"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxNewDocs_MouseLeave(object sender, EventArgs e)
        {
            // Restores the new-arrivals icon.
            Cursor = Cursors.Default;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxNewDocs.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.newDocsList32x32.png"));
        }

        /// <summary>
        /// Метод обработки наведения курсора мыши на аналитику
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxAnalytics_MouseEnter(object sender, EventArgs e)
        {
            // Hover swap for the analytics icon.
            Cursor = Cursors.Hand;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxAnalytics.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.glass_hover32x32.png"));
        }

        /// <summary>
        /// Метод обработки ухода курсора мыши с аналитики
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxAnalytics_MouseLeave(object sender, EventArgs e)
        {
            // Restores the analytics icon.
            Cursor = Cursors.Default;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxAnalytics.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.glass32x32.png"));
        }


        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
        }
        private void pictureBoxLogo_MouseEnter(object sender, EventArgs e)
        {
        }

        private void pictureBoxLogo_MouseLeave(object sender, EventArgs e)
        {
        }

        ///<summary>
        ///перейти на историю
        /// </summary>
        private void ELLHistory_Click(object sender, EventArgs e)
        {
            // Hands over to the owner's history window.
            CbShowHistory();
        }
        /// <summary>
        /// Метод обработки наведения курсора мыши на историю
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxHistory_MouseEnter(object sender, EventArgs e)
        {
            // Hover swap for the history icon.
            Cursor = Cursors.Hand;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxHistory.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.clock_hover32x32.png"));
        }
        /// <summary>
        /// Метод обработки ухода курсора с иконки истории
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxHistory_MouseLeave(object sender, EventArgs e)
        {
            // Restores the history icon.
            Cursor = Cursors.Default;

            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pictureBoxHistory.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.clock32x32.png"));
        }
        /// <summary>
        /// Ids of the part hints, in listBox1 order. The slice of indexes from dtind.Count to
        /// dtind.Count + jind.Count maps to this list.
        /// </summary>
        private List<int> jind = new List<int>();
        /// <summary>
        /// Ids of the section hints. They occupy the end of listBox1, after all document-type and
        /// part hints.
        /// </summary>
        private List<int> tind = new List<int>();
        /// <summary>
        /// Ids of the document-type hints. They occupy the first dtind.Count rows of listBox1.
        /// </summary>
        private List<int> dtind = new List<int>();
        #endregion
        //строки замены для корректной поддержки
        private CompositionItems composition = new CompositionItems();
        /// <summary>
        /// Concatenated item values after the last parse. OnTextChanged compares the new text
        /// against it to detect an append, and uses its length as the start position of appended
        /// items.
        /// </summary>
        private string CopyString = "";
        #region Преобразование текста в поисковый запрос
        /// <summary>
        /// Новое добавление твоего парсинга
        /// </summary>
        /// <returns></returns>
        private SearchQuery FillQueryFields()
        {
            // Builds the query in three steps: decide how the first document-type item is treated,
            // collect keyword and title text, then add the id filters from the shared Global
            // lists. Items of other field kinds add no text; they reach the query only through
            // those lists.
            SearchQuery query = new SearchQuery();
            string strTxt = "";
            string strOTxt = "";
            #region Проверка наличия названия документа в квиквери
            // Every branch leaves the loop at once, so only the first DocTypes item is examined,
            // and the enumerator is never advanced after an edit.
            foreach (CompositionItem item in this.composition.Items)
            {
                if (item.SearchQueryField == SearchQueryField.DocTypes)
                {
                    //заменяем, если мы имеем в виду название документа
                    if (QuickSearchTools.isWordInTitle(item.Value))
                    {
                        // A type word that QuickSearchTools marks as part of a title turns the
                        // item into title text.
                        this.composition.ConvertToDocTitle(this.composition.Items.IndexOf(item), false);
                        break;
                    }
                    else if (QuickSearchTools.isMixType(item.Value))
                    {
                        //случай смешенных доктитлов - например "Положение" - зависит от контекста - 
                        //решается второй проверкой на наличие следующих слов типа "о" и т.д.
                        if (this.composition.Items.IndexOf(item) + 1 < this.composition.Items.Count)
                        {
                            string containerDoutbt = this.composition.Items[this.composition.Items.IndexOf(item) + 1].Value.Trim();
                            string[] containerDoutbts = containerDoutbt.Split(' ');
                            if (QuickSearchTools.isPrepositionInTitle(containerDoutbts[0]))
                            {
                                this.composition.ConvertToDocTitle(this.composition.Items.IndexOf(item), true);
                                break;
                            }

                            else
                            {
                                Global.QSDocTypes.Remove(item.ID);
                                this.composition.EditItem(this.composition.Items.IndexOf(item), SearchQueryField.Keywords, item.StartIndex, item.Value, 0);
                                break;
                            }
                        }
                        else
                        {
                            Global.QSDocTypes.Remove(item.ID);
                            this.composition.EditItem(this.composition.Items.IndexOf(item), SearchQueryField.Keywords, item.StartIndex, item.Value, 0);
                            break;
                        }
                    }
                    else if (this.composition.IsDocTitle(this.composition.Items.IndexOf(item)))
                    {
                        // If `composition` recognizes the item as a document title, it is
                        // converted like the preposition case; otherwise the document-type item is
                        // removed.
                        this.composition.ConvertToDocTitle(this.composition.Items.IndexOf(item), true);
                        break;
                    }
                    else
                    {
                        this.composition.RemoveDocTypeItem(item);
                        break;
                    }
                }
            }
            #endregion
            #region стрингификатор
            // Keywords items feed the text search and DocTitle items feed the original title, both
            // in item order.
            foreach (CompositionItem item in this.composition.Items)
            {
                if (item.SearchQueryField == SearchQueryField.Keywords)
                {
                    strTxt += item.Value;
                }
                else if (item.SearchQueryField == SearchQueryField.DocTitle)
                {
                    strOTxt += item.Value;
                }
            }
            #endregion
            #region Проверки до финала (финала маловероятно, но возможно!)
            // One Replace pass halves runs of spaces: four spaces become two, not one.
            strTxt = strTxt.Replace("  ", " ").Trim();
            #region задаем поисковый запрос
            // Titles go to OName and keywords to OTxt; OnOK may later move either one to Name or
            // Txt.
            if (strOTxt.Trim().Length > 0)
            {
                query.OName = strOTxt.Trim();
            }
            if (strTxt.Length > 0)
            {
                query.OTxt = strTxt.Trim();
            }
            // Each shared id list becomes an array filter only when it is non-empty.
            if (Global.QSDocTypes != null && Global.QSDocTypes.Count > 0)
            {
                query.DocType = Global.QSDocTypes.ToArray();
            }
            if (Global.QSJurisdictions != null && Global.QSJurisdictions.Count > 0)
            {
                query.Part = Global.QSJurisdictions.ToArray();
            }
            if (Global.QSThematics != null && Global.QSThematics.Count > 0)
            {
                // Each selected section is expanded to its branch through
                // Global.SpravRazdel.GetBranch, so that documents in subsections match too.
                List<int> allThems = new List<int>();
                foreach (int i in Global.QSThematics)
                {
                    allThems.AddRange(Global.SpravRazdel.GetBranch(i));
                }
                query.Types = allThems.ToArray();
            }
            #region Проверки пустоты поисковой строки
            // Without any id filter, numeric text is searched as a document id instead of as text:
            // "123" sets Id 123 and drops OTxt. Non-numeric text under three characters is dropped
            // from the query.
            if (Global.QSJurisdictions == null || Global.QSJurisdictions.Count == 0)
                if (Global.QSThematics == null || Global.QSThematics.Count == 0)
                    if (Global.QSDocTypes == null || Global.QSDocTypes.Count == 0)
                        if (strTxt.Length > 0)
                        {
                            if (Tools.ConvertStringToInt(strTxt) > 0)
                            {
                                query.Id = Tools.ConvertStringToInt(strTxt);
                                query.OTxt = null;
                            }
                            else if (strTxt.Length < 3)
                            {
                                query.OTxt = null;
                            }
                        }
            #endregion

            // Results are limited to visible documents and sorted by name in ascending order.
            query.Visible = 1;
            query.SortBy = SortBy.Name;
            query.SortAscend = true;
            #endregion
            #endregion

            return query;
        }
        #endregion
        /// <summary>
        /// Старое добавление ммоего парсинга
        /// </summary>
        /// <param name="txt"></param>
        private SearchQuery ParseString(string txt)
        {
            List<string> iter = new List<string>();
            SearchQuery prompted = new SearchQuery();

            if (Global.QSDocTypes != null && Global.QSDocTypes.Count > 0)
            {
                prompted.DocType = Global.QSDocTypes.ToArray();
            }
            if (Global.QSJurisdictions != null && Global.QSJurisdictions.Count > 0)
            {
                prompted.Part = Global.QSJurisdictions.ToArray();
            }
            if (Global.QSThematics != null && Global.QSThematics.Count > 0)
            {
                List<int> allThems = new List<int>();
                foreach (int i in Global.QSThematics)
                {
                    allThems.AddRange(Global.SpravRazdel.GetBranch(i));
                }
                prompted.Types = allThems.ToArray();
            }

            if (Global.QSJurisdictions == null || Global.QSJurisdictions.Count == 0)
            {
                if (Global.QSThematics == null || Global.QSThematics.Count == 0)
                {
                    if (iter.Count == 1)
                    {
                        if (Tools.ConvertStringToInt(txt) > 0)
                        {
                            prompted.Id = Tools.ConvertStringToInt(txt);
                            prompted.OTxt = null;
                        }
                        else if (txt.Length < 3)
                        {
                            prompted.OTxt = null;
                        }
                    }
                }
            }

            prompted.Visible = 1;
            return prompted;
        }
        private bool isTitleName(string kws, SearchQuery query)
        {
            if (kws == "") return false;
            string oname = "";
            DocTypesItem tt = isDocType(kws.Trim());
            if (tt != null)
            {
                query.DocType = new int[] { tt.Id };
                int i = kws.IndexOf(Global.SpravDocTypes.GetItemById(tt.Id).Name, StringComparison.CurrentCultureIgnoreCase);
                string oname1 = kws.Substring(0, i).Trim();
                oname = kws.Substring(i + Global.SpravDocTypes.GetItemById(tt.Id).Name.Length);
                if (oname.Trim() != "")
                {
                    string[] ovarianations = oname.Trim().Split(' ');
                    if (QuickSearchTools.isPreposition(ovarianations[0]))
                    {
                        oname = "";
                        for (int j = 1; j < ovarianations.Length; j++)
                        {
                            oname += " " + ovarianations[j];
                        }

                        oname = oname.Trim();
                    }
                    if (kws.Substring(kws.IndexOf(oname)).Trim() != "")
                        query.OName = kws.Substring(kws.IndexOf(oname)).Trim();
                    if (oname1 != "")
                    {
                        query.OTxt = oname1;
                    }
                    else
                    {
                        query.OTxt = null;
                    }
                }
                return true;
            }
            return false;
        }
        private bool containsID(int id, List<int> list)
        {
            if (list == null || list.Count == 0) return false;
            foreach (int it in list)
            {
                if (it == id) return true;
            }
            return false;
        }
        private bool isTitle(string str)
        {
            foreach (DocTypesItem dt in Global.SpravDocTypes.Items)
            {
                if (str.IndexOf(dt.Name, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    if (!QuickSearchTools.isMixType(dt.Name))
                    {
                        return true;
                    }
                    else
                    {
                        foreach (string nexts in QuickSearchTools.TitlePrepositions)
                        {
                            if (str.IndexOf(dt.Name + " " + nexts, StringComparison.CurrentCultureIgnoreCase) > -1)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        private DocTypesItem isDocType(string str)
        {
            foreach (DocTypesItem dt in Global.SpravDocTypes.Items)
            {
                if (str.IndexOf(dt.Name, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    return dt;
                }
            }
            return null;
        }
        private List<int> getChildren(int node)
        {
            List<int> childrenId = new List<int>();
            List<int> morechildren;
            foreach (RazdelItem rz in Global.SpravRazdel.Items)
            {
                if (rz.ParentId == node)
                {
                    childrenId.Add(rz.Id);
                    morechildren = getChildren(rz.Id);
                    if (morechildren != null)
                    {
                        childrenId.AddRange(morechildren);
                    }
                }
            }
            return childrenId;
        }
        #region help setting
        private void frmStart_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // On F1, the help keyword becomes the topic set by the last hover handler.
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }
        private void pictureBoxLastOpened_MouseHover(object sender, EventArgs e)
        {
            // Each hover handler below only changes the topic that F1 will open next.
            Global.HelpTopic = "listRecent.html";
        }

        private void ELLLastOpenedDocs_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "listRecent.html";
        }
        private void frmStart_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "start.html";
        }

        private void OnRecentHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "start_details.html";
        }

        private void ELLQuickSearch_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "quickSearch.html";
        }

        private void textBox1_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "quickSearch_details.html";
        }

        private void ELLFavorites_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "listFavorites.html";
        }

        private void ELLNewDocs_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "listNewDocs.html";
        }

        private void ELLAnalytics_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "analytics.html";
        }

        private void ELLDigest_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "digest.html";
        }
        private void ELLHistory_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = "history.html";
        }

        private void elGrid1_MouseHover(object sender, EventArgs e)
        {

            Global.HelpTopic = "start_details.html";
        }
        #endregion

        private void elLabel1_MouseClick(object sender, MouseEventArgs e)
        {
            // The first row is wired through MouseClick, not Click. A left click opens the
            // document; other buttons are passed to the form's own OnMouseClick, and the right
            // button also brings up the row's ContextMenuStrip.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                OnRecentClick(sender, e);
            else
                this.OnMouseClick(e);
        }

        private void elLabel1_MouseEnter(object sender, EventArgs e)
        {
            // Repaints only the overlap between the row and the shadow window, so the shadow stays
            // correct when the row redraws on hover.
            if ((tform != null) && (!tform.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, elLabel1.Bounds), true);
        }

        private void elLabel1_MouseLeave(object sender, EventArgs e)
        {
            if ((tform != null) && (!tform.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, elLabel1.Bounds), true);
        }

        private void elLabel2_MouseMove(object sender, MouseEventArgs e)
        {
            if ((tform != null) && (!tform.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, elLabel2.Bounds), true);
        }
        /// <summary>
        /// The designer wires both MouseEnter and MouseLeave of rows 2 to 5 to these enter
        /// handlers; each does the same overlap repaint.
        /// </summary>
        private void elLabel2_MouseEnter(object sender, EventArgs e)
        {
            if ((tform != null) && (!tform.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, elLabel2.Bounds), true);
        }

        private void elLabel3_MouseEnter(object sender, EventArgs e)
        {
            if ((tform != null) && (!tform.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, elLabel3.Bounds), true);
        }

        private void elLabel4_MouseEnter(object sender, EventArgs e)
        {

            if ((tform != null) && (!tform.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, elLabel4.Bounds), true);
        }

        private void elLabel5_MouseEnter(object sender, EventArgs e)
        {

            if ((tform != null) && (!tform.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, elLabel5.Bounds), true);
        }

        /// <summary>
        /// Same overlap repaint for the recent-documents link; the designer also uses it for
        /// MouseLeave.
        /// </summary>
        private void ELLLastOpenedDocs_MouseEnter(object sender, EventArgs e)
        {

            if ((tform != null) && (!tform.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, ELLLastOpenedDocs.Bounds), true);
        }

        /// <summary>
        /// Same overlap repaint for the extended-search link, wired to both enter and leave.
        /// </summary>
        private void ELLExtSearch_MouseEnter(object sender, EventArgs e)
        {

            if ((tform != null) && (!tform.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, ELLExtSearch.Bounds), true);
        }

        private void textBox1_MouseEnter(object sender, EventArgs e)
        {

            // Overlap repaint for the text box, wired to both enter and leave; it tests infoWindow
            // and uses tform, which the openers assign together.
            if ((infoWindow != null) && (!infoWindow.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, textBox1.Bounds), true);
        }

        private void frmStart_Click(object sender, EventArgs e)
        {
            // A click on the form's background closes an open information window.
            if ((infoWindow != null) && (!infoWindow.IsDisposed))
            {
                infoWindow.Close();
            }
        }

        private void frmStart_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter while hints are visible accepts the selected hint and marks the key as
            // handled.
            if (e.KeyCode == Keys.Return && shadowPanel.Visible && listBox1.Items.Count > 0)
            {
                this.ReturnValue();
                e.Handled = true;
            }

            // This test is separate from the one above. Enter or Escape without Ctrl closes an
            // open information window if there is one, and otherwise the start window itself.
            if ((e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return) && !e.Control)
            {
                if ((infoWindow != null) && (!infoWindow.IsDisposed))
                {
                    infoWindow.Close();
                }
                else
                {
                    Close();
                }
                e.Handled = true;
            }
            // Records Ctrl on every key that reaches the form, for the next search or new-arrivals
            // request.
            this.KeyCtrl = e.Control;


        }

        private void textBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl combinations are treated as input keys, so the text box receives them instead
            // of the form treating them as dialog keys.
            if (e.Control)
            {
                e.IsInputKey = true;
            }
        }
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter searches at once with the current Ctrl state, Down moves the selection to the
            // first hint and focuses the list, and Backspace or Delete holds back parsing until
            // the key is released.
            if (e.KeyCode == Keys.Return)
            {
                this.KeyCtrl = e.Control;
                OnOK();
            }
            if (e.KeyCode == Keys.Down && listBox1.Items.Count > 0)
            {
                this.listBox1.SelectedItem = this.listBox1.Items[0];
                this.listBox1.Focus();
            }
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                this.KeyBack = true;
            }
        }
        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // After Backspace or Delete is released, the text is parsed once and the flag is
            // cleared. With key repeat, many deleted characters cause only this one parse.
            this.KeyCtrl = e.Control;
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                OnTextChanged();
                this.KeyBack = false;
            }
        }

        private void pbSearchForm_Click(object sender, EventArgs e)
        {
            // Same action as the extended-search link.
            CbShowExtendedSearchs();
        }

        private void pbSearchForm_MouseEnter(object sender, EventArgs e)
        {
            // Hover swap for the search-form icon, with the same shadow-area repaint as the
            // recent-list icon.
            Cursor = Cursors.Hand;
            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pbSearchForm.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.searchForm_hover48x48.png"));
            if ((infoWindow != null) && (!infoWindow.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, pbSearchForm.Bounds), true);
        }

        private void pbSearchForm_MouseHover(object sender, EventArgs e)
        {
            // Help topic for the search-form icon.
            Global.HelpTopic = "formSearch.html";
        }

        private void pbSearchForm_MouseLeave(object sender, EventArgs e)
        {
            // Restores the search-form icon.
            Cursor = Cursors.Default;
            Assembly OProject = Assembly.GetExecutingAssembly();
            string Namespace = OProject.EntryPoint.ReflectedType.Namespace;
            pbSearchForm.Image = Image.FromStream(OProject.GetManifestResourceStream(Namespace + ".Resources.searchForm48x48.png"));
            if ((infoWindow != null) && (!infoWindow.IsDisposed))
                this.Invalidate(Rectangle.Intersect(tform.Bounds, pbSearchForm.Bounds), true);
        }

        private void bClear_Click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged at once, so OnTextChanged runs while the old items
            // are still in `composition`. The items and the three shared id lists are cleared only
            // after that, and then the button hides itself and Find is disabled.
            textBox1.Text = "";
            Global.QSJurisdictions.Clear();
            Global.QSThematics.Clear();
            Global.QSDocTypes.Clear();
            this.composition.Items.Clear();
            this.bClear.SendToBack();
            this.buttonOK.Enabled = false;
            textBox1.Focus();
        }

        private void bClear_MouseEnter(object sender, EventArgs e)
        {
            // Highlights the clear button under the mouse; MouseLeave makes it transparent again.
            bClear.BackColor = Global.ELHighLightColor;
        }

        private void bClear_MouseLeave(object sender, EventArgs e)
        {
            bClear.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Besides sizes and positions, it sets buttonOK as AcceptButton, wires
        /// the recent rows' Click to OnRecentClick (the first row through MouseClick instead), and
        /// ties each picture link to the same click and hover handlers as its text link.
        /// </summary>
        private void InitializeComponent()
        {
            Link link1 = new Link();
            Link link2 = new Link();
            Link link3 = new Link();
            Link link4 = new Link();
            Link link5 = new Link();
            Link link6 = new Link();
            Link link7 = new Link();
            Link link8 = new Link();
            Link link9 = new Link();
            Link link10 = new Link();
            Link link11 = new Link();
            Link link12 = new Link();
            Link link13 = new Link();
            this.pictureBoxLastOpened = new System.Windows.Forms.PictureBox();
            this.pictureBoxSearch = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBoxNewDocs = new System.Windows.Forms.PictureBox();
            this.pictureBoxDigest = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.pictureBoxAnalytics = new System.Windows.Forms.PictureBox();
            this.pictureBoxOpenFavorites = new System.Windows.Forms.PictureBox();
            this.pictureBoxHistory = new System.Windows.Forms.PictureBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.pbSearchForm = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.bClear = new System.Windows.Forms.PictureBox();
            this.elLabel5 = new ELLabel();
            this.elLabel4 = new ELLabel();
            this.elLabel3 = new ELLabel();
            this.elLabel2 = new ELLabel();
            this.elLabel1 = new ELLabel();
            this.ELLHistory = new ELLabel();
            this.ELLNewDocs = new ELLabel();
            this.ELLQuickSearch = new ELLabel();
            this.ELLExtSearch = new ELLabel();
            this.ELLLastOpenedDocs = new ELLabel();
            this.ELLDigest = new ELLabel();
            this.ELLAnalytics = new ELLabel();
            this.ELLFavorites = new ELLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLastOpened)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNewDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDigest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalytics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOpenFavorites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearchForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bClear)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLastOpened
            // 
            this.pictureBoxLastOpened.BackColor = System.Drawing.Color.Transparent;
            this.helpProvider1.SetHelpKeyword(this.pictureBoxLastOpened, "listRecent.html");
            this.helpProvider1.SetHelpNavigator(this.pictureBoxLastOpened, System.Windows.Forms.HelpNavigator.Topic);
            this.pictureBoxLastOpened.Location = new System.Drawing.Point(14, 156);
            this.pictureBoxLastOpened.Name = "pictureBoxLastOpened";
            this.helpProvider1.SetShowHelp(this.pictureBoxLastOpened, true);
            this.pictureBoxLastOpened.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxLastOpened.TabIndex = 22;
            this.pictureBoxLastOpened.TabStop = false;
            this.pictureBoxLastOpened.MouseLeave += new System.EventHandler(this.pictureBoxLastOpened_MouseLeave);
            this.pictureBoxLastOpened.Click += new System.EventHandler(this.ELLLastOpenedDocs_Click);
            this.pictureBoxLastOpened.MouseHover += new System.EventHandler(this.pictureBoxLastOpened_MouseHover);
            this.pictureBoxLastOpened.MouseEnter += new System.EventHandler(this.pictureBoxLastOpened_MouseEnter);
            // 
            // pictureBoxSearch
            // 
            this.pictureBoxSearch.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSearch.Location = new System.Drawing.Point(14, 30);
            this.pictureBoxSearch.Name = "pictureBoxSearch";
            this.pictureBoxSearch.Size = new System.Drawing.Size(52, 50);
            this.pictureBoxSearch.TabIndex = 24;
            this.pictureBoxSearch.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBox1.Location = new System.Drawing.Point(81, 54);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(570, 26);
            this.textBox1.TabIndex = 32;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.MouseLeave += new System.EventHandler(this.textBox1_MouseEnter);
            this.textBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox1_PreviewKeyDown);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
            this.textBox1.MouseHover += new System.EventHandler(this.textBox1_MouseHover);
            this.textBox1.MouseEnter += new System.EventHandler(this.textBox1_MouseEnter);
            // 
            // pictureBoxNewDocs
            // 
            this.pictureBoxNewDocs.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxNewDocs.Location = new System.Drawing.Point(582, 261);
            this.pictureBoxNewDocs.Name = "pictureBoxNewDocs";
            this.pictureBoxNewDocs.Size = new System.Drawing.Size(37, 32);
            this.pictureBoxNewDocs.TabIndex = 31;
            this.pictureBoxNewDocs.TabStop = false;
            this.pictureBoxNewDocs.MouseLeave += new System.EventHandler(this.pictureBoxNewDocs_MouseLeave);
            this.pictureBoxNewDocs.Click += new System.EventHandler(this.ELLNewDocs_Click);
            this.pictureBoxNewDocs.MouseHover += new System.EventHandler(this.ELLNewDocs_MouseHover);
            this.pictureBoxNewDocs.MouseEnter += new System.EventHandler(this.pictureBoxNewDocs_MouseEnter);
            // 
            // pictureBoxDigest
            // 
            this.pictureBoxDigest.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDigest.Location = new System.Drawing.Point(582, 349);
            this.pictureBoxDigest.Name = "pictureBoxDigest";
            this.pictureBoxDigest.Size = new System.Drawing.Size(37, 32);
            this.pictureBoxDigest.TabIndex = 29;
            this.pictureBoxDigest.TabStop = false;
            this.pictureBoxDigest.MouseLeave += new System.EventHandler(this.pictureBoxDigest_MouseLeave);
            this.pictureBoxDigest.Click += new System.EventHandler(this.ELLDigest_Click);
            this.pictureBoxDigest.MouseHover += new System.EventHandler(this.ELLDigest_MouseHover);
            this.pictureBoxDigest.MouseEnter += new System.EventHandler(this.pictureBoxDigest_MouseEnter);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.ForeColor = System.Drawing.Color.Black;
            this.buttonOK.Location = new System.Drawing.Point(669, 54);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 26);
            this.buttonOK.TabIndex = 33;
            this.buttonOK.Text = "Найти";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureBoxAnalytics
            // 
            this.pictureBoxAnalytics.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAnalytics.Location = new System.Drawing.Point(582, 305);
            this.pictureBoxAnalytics.Name = "pictureBoxAnalytics";
            this.pictureBoxAnalytics.Size = new System.Drawing.Size(37, 32);
            this.pictureBoxAnalytics.TabIndex = 27;
            this.pictureBoxAnalytics.TabStop = false;
            this.pictureBoxAnalytics.MouseLeave += new System.EventHandler(this.pictureBoxAnalytics_MouseLeave);
            this.pictureBoxAnalytics.Click += new System.EventHandler(this.ELLAnalytics_Click);
            this.pictureBoxAnalytics.MouseHover += new System.EventHandler(this.ELLAnalytics_MouseHover);
            this.pictureBoxAnalytics.MouseEnter += new System.EventHandler(this.pictureBoxAnalytics_MouseEnter);
            // 
            // pictureBoxOpenFavorites
            // 
            this.pictureBoxOpenFavorites.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxOpenFavorites.Location = new System.Drawing.Point(582, 217);
            this.pictureBoxOpenFavorites.Name = "pictureBoxOpenFavorites";
            this.pictureBoxOpenFavorites.Size = new System.Drawing.Size(37, 32);
            this.pictureBoxOpenFavorites.TabIndex = 23;
            this.pictureBoxOpenFavorites.TabStop = false;
            this.pictureBoxOpenFavorites.MouseLeave += new System.EventHandler(this.pictureBoxOpenFavorites_MouseLeave);
            this.pictureBoxOpenFavorites.Click += new System.EventHandler(this.ELLFavorites_Click);
            this.pictureBoxOpenFavorites.MouseHover += new System.EventHandler(this.ELLFavorites_MouseHover);
            this.pictureBoxOpenFavorites.MouseEnter += new System.EventHandler(this.pictureBoxOpenFavorites_MouseEnter);
            // 
            // pictureBoxHistory
            // 
            this.pictureBoxHistory.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxHistory.Location = new System.Drawing.Point(582, 393);
            this.pictureBoxHistory.Name = "pictureBoxHistory";
            this.pictureBoxHistory.Size = new System.Drawing.Size(37, 32);
            this.pictureBoxHistory.TabIndex = 39;
            this.pictureBoxHistory.TabStop = false;
            this.pictureBoxHistory.MouseLeave += new System.EventHandler(this.pictureBoxHistory_MouseLeave);
            this.pictureBoxHistory.Click += new System.EventHandler(this.ELLHistory_Click);
            this.pictureBoxHistory.MouseHover += new System.EventHandler(this.ELLHistory_MouseHover);
            this.pictureBoxHistory.MouseEnter += new System.EventHandler(this.pictureBoxHistory_MouseEnter);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "";
            // 
            // pbSearchForm
            // 
            this.pbSearchForm.BackColor = System.Drawing.Color.Transparent;
            this.helpProvider1.SetHelpKeyword(this.pbSearchForm, "listRecent.html");
            this.helpProvider1.SetHelpNavigator(this.pbSearchForm, System.Windows.Forms.HelpNavigator.Topic);
            this.pbSearchForm.Location = new System.Drawing.Point(14, 93);
            this.pbSearchForm.Name = "pbSearchForm";
            this.helpProvider1.SetShowHelp(this.pbSearchForm, true);
            this.pbSearchForm.Size = new System.Drawing.Size(50, 50);
            this.pbSearchForm.TabIndex = 50;
            this.pbSearchForm.TabStop = false;
            this.pbSearchForm.MouseLeave += new System.EventHandler(this.pbSearchForm_MouseLeave);
            this.pbSearchForm.Click += new System.EventHandler(this.pbSearchForm_Click);
            this.pbSearchForm.MouseHover += new System.EventHandler(this.pbSearchForm_MouseHover);
            this.pbSearchForm.MouseEnter += new System.EventHandler(this.pbSearchForm_MouseEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(51, 231);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 45;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Location = new System.Drawing.Point(51, 275);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.TabIndex = 46;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Location = new System.Drawing.Point(51, 319);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 47;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Location = new System.Drawing.Point(51, 363);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 20);
            this.pictureBox4.TabIndex = 48;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Location = new System.Drawing.Point(51, 407);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(20, 20);
            this.pictureBox5.TabIndex = 49;
            this.pictureBox5.TabStop = false;
            // 
            // bClear
            // 
            this.bClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClear.Location = new System.Drawing.Point(628, 55);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(22, 22);
            this.bClear.TabIndex = 51;
            this.bClear.TabStop = false;
            this.bClear.MouseLeave += new System.EventHandler(this.bClear_MouseLeave);
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            this.bClear.MouseEnter += new System.EventHandler(this.bClear_MouseEnter);
            // 
            // elLabel5
            // 
            this.elLabel5.AutoEllipsis = true;
            this.elLabel5.BackColor = System.Drawing.Color.Transparent;
            link1.Enable = false;
            link1.ForeColor = System.Drawing.Color.Blue;
            link1.Underline = true;
            this.elLabel5.Link = link1;
            this.elLabel5.Location = new System.Drawing.Point(90, 400);
            this.elLabel5.Name = "elLabel5";
            this.elLabel5.Size = new System.Drawing.Size(474, 34);
            this.elLabel5.TabIndex = 44;
            this.elLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.elLabel5.MouseLeave += new System.EventHandler(this.elLabel5_MouseEnter);
            this.elLabel5.Click += new System.EventHandler(this.OnRecentClick);
            this.elLabel5.MouseHover += new System.EventHandler(this.OnRecentHover);
            this.elLabel5.MouseEnter += new System.EventHandler(this.elLabel5_MouseEnter);
            // 
            // elLabel4
            // 
            this.elLabel4.AutoEllipsis = true;
            this.elLabel4.BackColor = System.Drawing.Color.Transparent;
            link2.Enable = false;
            link2.ForeColor = System.Drawing.Color.Blue;
            link2.Underline = true;
            this.elLabel4.Link = link2;
            this.elLabel4.Location = new System.Drawing.Point(90, 356);
            this.elLabel4.Name = "elLabel4";
            this.elLabel4.Size = new System.Drawing.Size(474, 34);
            this.elLabel4.TabIndex = 43;
            this.elLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.elLabel4.MouseLeave += new System.EventHandler(this.elLabel4_MouseEnter);
            this.elLabel4.Click += new System.EventHandler(this.OnRecentClick);
            this.elLabel4.MouseHover += new System.EventHandler(this.OnRecentHover);
            this.elLabel4.MouseEnter += new System.EventHandler(this.elLabel4_MouseEnter);
            // 
            // elLabel3
            // 
            this.elLabel3.AutoEllipsis = true;
            this.elLabel3.BackColor = System.Drawing.Color.Transparent;
            link3.Enable = false;
            link3.ForeColor = System.Drawing.Color.Blue;
            link3.Underline = true;
            this.elLabel3.Link = link3;
            this.elLabel3.Location = new System.Drawing.Point(90, 312);
            this.elLabel3.Name = "elLabel3";
            this.elLabel3.Size = new System.Drawing.Size(474, 34);
            this.elLabel3.TabIndex = 42;
            this.elLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.elLabel3.MouseLeave += new System.EventHandler(this.elLabel3_MouseEnter);
            this.elLabel3.Click += new System.EventHandler(this.OnRecentClick);
            this.elLabel3.MouseHover += new System.EventHandler(this.OnRecentHover);
            this.elLabel3.MouseEnter += new System.EventHandler(this.elLabel3_MouseEnter);
            // 
            // elLabel2
            // 
            this.elLabel2.AutoEllipsis = true;
            this.elLabel2.BackColor = System.Drawing.Color.Transparent;
            link4.Enable = false;
            link4.ForeColor = System.Drawing.Color.Blue;
            link4.Underline = true;
            this.elLabel2.Link = link4;
            this.elLabel2.Location = new System.Drawing.Point(90, 268);
            this.elLabel2.Name = "elLabel2";
            this.elLabel2.Size = new System.Drawing.Size(474, 34);
            this.elLabel2.TabIndex = 41;
            this.elLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.elLabel2.MouseLeave += new System.EventHandler(this.elLabel2_MouseEnter);
            this.elLabel2.Click += new System.EventHandler(this.OnRecentClick);
            this.elLabel2.MouseHover += new System.EventHandler(this.OnRecentHover);
            this.elLabel2.MouseEnter += new System.EventHandler(this.elLabel2_MouseEnter);
            // 
            // elLabel1
            // 
            this.elLabel1.AutoEllipsis = true;
            this.elLabel1.BackColor = System.Drawing.Color.Transparent;
            link5.Enable = false;
            link5.ForeColor = System.Drawing.Color.Blue;
            link5.Underline = true;
            this.elLabel1.Link = link5;
            this.elLabel1.Location = new System.Drawing.Point(87, 224);
            this.elLabel1.Name = "elLabel1";
            this.elLabel1.Size = new System.Drawing.Size(477, 34);
            this.elLabel1.TabIndex = 40;
            this.elLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.elLabel1.MouseLeave += new System.EventHandler(this.elLabel1_MouseLeave);
            this.elLabel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.elLabel1_MouseClick);
            this.elLabel1.MouseEnter += new System.EventHandler(this.elLabel1_MouseEnter);
            // 
            // ELLHistory
            // 
            this.ELLHistory.AutoSize = true;
            this.ELLHistory.BackColor = System.Drawing.Color.Transparent;
            link6.Enable = false;
            link6.ForeColor = System.Drawing.Color.Blue;
            link6.Underline = true;
            this.ELLHistory.Link = link6;
            this.ELLHistory.Location = new System.Drawing.Point(626, 403);
            this.ELLHistory.MinimumSize = new System.Drawing.Size(60, 13);
            this.ELLHistory.Name = "ELLHistory";
            this.ELLHistory.Size = new System.Drawing.Size(60, 13);
            this.ELLHistory.TabIndex = 38;
            this.ELLHistory.Text = "ELLHistory";
            this.ELLHistory.Click += new System.EventHandler(this.ELLHistory_Click);
            this.ELLHistory.MouseHover += new System.EventHandler(this.ELLHistory_MouseHover);
            // 
            // ELLNewDocs
            // 
            this.ELLNewDocs.AutoSize = true;
            this.ELLNewDocs.BackColor = System.Drawing.Color.Transparent;
            link7.Enable = false;
            link7.ForeColor = System.Drawing.Color.Blue;
            link7.Underline = true;
            this.ELLNewDocs.Link = link7;
            this.ELLNewDocs.Location = new System.Drawing.Point(626, 271);
            this.ELLNewDocs.MinimumSize = new System.Drawing.Size(73, 13);
            this.ELLNewDocs.Name = "ELLNewDocs";
            this.ELLNewDocs.Size = new System.Drawing.Size(73, 13);
            this.ELLNewDocs.TabIndex = 30;
            this.ELLNewDocs.Text = "ELLNewDocs";
            this.ELLNewDocs.Click += new System.EventHandler(this.ELLNewDocs_Click);
            this.ELLNewDocs.MouseHover += new System.EventHandler(this.ELLNewDocs_MouseHover);
            // 
            // ELLQuickSearch
            // 
            this.ELLQuickSearch.AutoSize = true;
            this.ELLQuickSearch.BackColor = System.Drawing.Color.Transparent;
            link8.Enable = false;
            link8.ForeColor = System.Drawing.Color.Blue;
            link8.Underline = true;
            this.ELLQuickSearch.Link = link8;
            this.ELLQuickSearch.Location = new System.Drawing.Point(78, 30);
            this.ELLQuickSearch.MinimumSize = new System.Drawing.Size(89, 13);
            this.ELLQuickSearch.Name = "ELLQuickSearch";
            this.ELLQuickSearch.Size = new System.Drawing.Size(89, 13);
            this.ELLQuickSearch.TabIndex = 35;
            this.ELLQuickSearch.Text = "ELLQuickSearch";
            this.ELLQuickSearch.MouseHover += new System.EventHandler(this.ELLQuickSearch_MouseHover);
            // 
            // ELLExtSearch
            // 
            this.ELLExtSearch.AutoSize = true;
            this.ELLExtSearch.BackColor = System.Drawing.Color.Transparent;
            link9.Enable = false;
            link9.ForeColor = System.Drawing.Color.Blue;
            link9.Underline = true;
            this.ELLExtSearch.Link = link9;
            this.ELLExtSearch.Location = new System.Drawing.Point(78, 112);
            this.ELLExtSearch.MinimumSize = new System.Drawing.Size(77, 13);
            this.ELLExtSearch.Name = "ELLExtSearch";
            this.ELLExtSearch.Size = new System.Drawing.Size(77, 13);
            this.ELLExtSearch.TabIndex = 34;
            this.ELLExtSearch.Text = "ELLExtSearch";
            this.ELLExtSearch.MouseLeave += new System.EventHandler(this.ELLExtSearch_MouseEnter);
            this.ELLExtSearch.Click += new System.EventHandler(this.ELLExtSearch_Click);
            this.ELLExtSearch.MouseEnter += new System.EventHandler(this.ELLExtSearch_MouseEnter);
            // 
            // ELLLastOpenedDocs
            // 
            this.ELLLastOpenedDocs.AutoSize = true;
            this.ELLLastOpenedDocs.BackColor = System.Drawing.Color.Transparent;
            link10.Enable = false;
            link10.ForeColor = System.Drawing.Color.Blue;
            link10.Underline = true;
            this.ELLLastOpenedDocs.Link = link10;
            this.ELLLastOpenedDocs.Location = new System.Drawing.Point(78, 175);
            this.ELLLastOpenedDocs.MinimumSize = new System.Drawing.Size(112, 13);
            this.ELLLastOpenedDocs.Name = "ELLLastOpenedDocs";
            this.ELLLastOpenedDocs.Size = new System.Drawing.Size(112, 13);
            this.ELLLastOpenedDocs.TabIndex = 21;
            this.ELLLastOpenedDocs.Text = "ELLLastOpenedDocs";
            this.ELLLastOpenedDocs.MouseLeave += new System.EventHandler(this.ELLLastOpenedDocs_MouseEnter);
            this.ELLLastOpenedDocs.Click += new System.EventHandler(this.ELLLastOpenedDocs_Click);
            this.ELLLastOpenedDocs.MouseHover += new System.EventHandler(this.ELLLastOpenedDocs_MouseHover);
            this.ELLLastOpenedDocs.MouseEnter += new System.EventHandler(this.ELLLastOpenedDocs_MouseEnter);
            // 
            // ELLDigest
            // 
            this.ELLDigest.AutoSize = true;
            this.ELLDigest.BackColor = System.Drawing.Color.Transparent;
            link11.Enable = false;
            link11.ForeColor = System.Drawing.Color.Blue;
            link11.Underline = true;
            this.ELLDigest.Link = link11;
            this.ELLDigest.Location = new System.Drawing.Point(626, 359);
            this.ELLDigest.MinimumSize = new System.Drawing.Size(57, 13);
            this.ELLDigest.Name = "ELLDigest";
            this.ELLDigest.Size = new System.Drawing.Size(57, 13);
            this.ELLDigest.TabIndex = 28;
            this.ELLDigest.Text = "ELLDigest";
            this.ELLDigest.Click += new System.EventHandler(this.ELLDigest_Click);
            this.ELLDigest.MouseHover += new System.EventHandler(this.ELLDigest_MouseHover);
            // 
            // ELLAnalytics
            // 
            this.ELLAnalytics.AutoSize = true;
            this.ELLAnalytics.BackColor = System.Drawing.Color.Transparent;
            link12.Enable = false;
            link12.ForeColor = System.Drawing.Color.Blue;
            link12.Underline = true;
            this.ELLAnalytics.Link = link12;
            this.ELLAnalytics.Location = new System.Drawing.Point(626, 315);
            this.ELLAnalytics.MinimumSize = new System.Drawing.Size(70, 13);
            this.ELLAnalytics.Name = "ELLAnalytics";
            this.ELLAnalytics.Size = new System.Drawing.Size(70, 13);
            this.ELLAnalytics.TabIndex = 26;
            this.ELLAnalytics.Text = "ELLAnalytics";
            this.ELLAnalytics.Click += new System.EventHandler(this.ELLAnalytics_Click);
            this.ELLAnalytics.MouseHover += new System.EventHandler(this.ELLAnalytics_MouseHover);
            // 
            // ELLFavorites
            // 
            this.ELLFavorites.AutoSize = true;
            this.ELLFavorites.BackColor = System.Drawing.Color.Transparent;
            this.ELLFavorites.ForeColor = System.Drawing.Color.DodgerBlue;
            link13.Enable = false;
            link13.ForeColor = System.Drawing.Color.Blue;
            link13.Underline = true;
            this.ELLFavorites.Link = link13;
            this.ELLFavorites.Location = new System.Drawing.Point(626, 227);
            this.ELLFavorites.MinimumSize = new System.Drawing.Size(71, 13);
            this.ELLFavorites.Name = "ELLFavorites";
            this.ELLFavorites.Size = new System.Drawing.Size(71, 13);
            this.ELLFavorites.TabIndex = 25;
            this.ELLFavorites.Text = "ELLFavorites";
            this.ELLFavorites.Click += new System.EventHandler(this.ELLFavorites_Click);
            this.ELLFavorites.MouseHover += new System.EventHandler(this.ELLFavorites_MouseHover);
            // 
            // frmStart
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(774, 474);
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.pbSearchForm);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.elLabel5);
            this.Controls.Add(this.elLabel4);
            this.Controls.Add(this.elLabel3);
            this.Controls.Add(this.elLabel2);
            this.Controls.Add(this.elLabel1);
            this.Controls.Add(this.pictureBoxHistory);
            this.Controls.Add(this.ELLHistory);
            this.Controls.Add(this.pictureBoxLastOpened);
            this.Controls.Add(this.ELLNewDocs);
            this.Controls.Add(this.ELLQuickSearch);
            this.Controls.Add(this.ELLExtSearch);
            this.Controls.Add(this.pictureBoxSearch);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.pictureBoxNewDocs);
            this.Controls.Add(this.pictureBoxDigest);
            this.Controls.Add(this.ELLLastOpenedDocs);
            this.Controls.Add(this.ELLDigest);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pictureBoxAnalytics);
            this.Controls.Add(this.ELLAnalytics);
            this.Controls.Add(this.ELLFavorites);
            this.Controls.Add(this.pictureBoxOpenFavorites);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Gray;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStart";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "World Business Law";
            this.Deactivate += new System.EventHandler(this.frmStart_Deactivate);
            this.Load += new System.EventHandler(this.frmStart_Load);
            this.Shown += new System.EventHandler(this.frmStart_Shown);
            this.Activated += new System.EventHandler(this.frmStart_Activated);
            this.Click += new System.EventHandler(this.frmStart_Click);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmStart_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmStart_KeyDown);
            this.MouseHover += new System.EventHandler(this.frmStart_MouseHover);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLastOpened)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNewDocs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDigest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalytics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOpenFavorites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearchForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bClear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Вспомогательные классы

        /// <summary>
        /// Период дат
        /// </summary>
        private class PeriodDates
        {
            public DateTime Begin = new DateTime();
            public DateTime End = new DateTime();

            public PeriodDates(DateTime d1, DateTime d2)
            {
                Begin = d1;
                End = d2;
            }
        }

        /// <summary>
        /// Данные строки последнего документа
        /// </summary>
        private class ELLabelData
        {
            /// <summary>
            /// One recent row's data as FillRecents reads it from the recent list: the name shown,
            /// the part icon and the document id that FillRow stores in the row's Tag.
            /// </summary>
            public string Name;
            public System.Drawing.Image Image;
            public int Id;

            public ELLabelData(string name, System.Drawing.Image img, int id)
            {
                Name = name;
                Image = img;
                Id = id;
            }
        }

        #endregion
    }
}
