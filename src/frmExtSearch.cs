/*
 * Builds a document search query from a form of criteria and runs it. Text boxes write into the
 * shared SearchQuery field on every change. Each clickable caption or result label opens a
 * reusable picker dialog, and on OK the handler stores the choice in the query and shows the names
 * or dates in a result label. Each criterion has a clear button that is hidden behind its result
 * control with SendToBack and shown with BringToFront; the clear handlers reset the label, the
 * picker and the query field together. Send, Enter or Ctrl+click runs OnOK, which normalises the
 * title, calls the server, records history and hands the result to the owner's CbShowDocList
 * callback, while ShowQuery goes the other way and refills the controls from a saved query. Hover
 * handlers keep Global.HelpTopic pointing at the topic for the control under the mouse, and F1
 * opens it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Client.AS;
using System.Reflection;

namespace Client
{
    public partial class frmExtSearch : Form
    {
        /// <summary>
        /// The one query that the handlers edit in place and OnOK sends. ClearAll and ShowQuery
        /// replace it with a new instance, so a reference taken earlier, such as the one passed to
        /// CbShowDocList, keeps pointing at the old object.
        /// </summary>
        private SearchQuery query = new SearchQuery();

        /// <summary>
        /// Picker dialogs are created once with the form and reused, so a selection made in one
        /// opening is still there the next time unless ClearSelection is called. The list pickers
        /// are also reseeded from the query before each ShowDialog.
        /// </summary>
        private frmThematics thematics = new frmThematics();
        private frmJurisdiction jurisdiction = new frmJurisdiction();
        private frmDocType docType = new frmDocType();
        /// <summary>
        /// Two instances of the same date picker. The constructor sets FrmDateType on each, so one
        /// edits the issue date and the other the date of coming into force.
        /// </summary>
        private frmDate frmIssueDate = new frmDate();
        private frmDate frmComeIntoDate = new frmDate();
        private frmIssuedOrg issuedOrg = new frmIssuedOrg();
        private frmPublisher publisher = new frmPublisher();
        private frmRegulator regulator = new frmRegulator();
        private frmStatus status = new frmStatus();
        private frmLanguage language = new frmLanguage();
        private frmAddKeyword frmAddKeyword = new frmAddKeyword();

        /// <summary>
        /// Win32 key-state query from user32. bAccept_Click calls it to learn whether Ctrl is down
        /// at the moment of the click.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetKeyState(int VirtKey);

        public frmExtSearch()
        {
            InitializeComponent();
            // Field initialisers run before the constructor body, so both date pickers already
            // exist here. Their type must be fixed before either is first shown.
            frmIssueDate.FrmDateType = frmDate.DateTypes.IssueDate;
            frmComeIntoDate.FrmDateType = frmDate.DateTypes.ComeIntoForceDate;
        }

        /// <summary>
        /// Points the help provider at the global help file and makes F1 open a topic by keyword.
        /// The topic starts as the form overview and is later switched by the hover handlers and
        /// copied back in frmExtSearch_HelpRequested.
        /// </summary>
        private void SetHelp()
        {
            helpProvider1.HelpNamespace = Global.HelpNamespace;
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            Global.HelpTopic = @"formSearch.html";
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }
        /// <summary>
        /// SetImages reads MdiParent, so the form must already be an MDI child when it loads, or
        /// that call throws.
        /// </summary>
        private void frmTestExtSearch_Load(object sender, EventArgs e)
        {
            SetActiveELLabels();
            SetLocal();
            SetFont();
            SetImages();
            SetHelp();
            // Selects the second entry of the scope combo box by default. OnOK copies the index
            // into query.Visible even while the combo box is hidden.
            elComboBox1.SelectedIndex = 1;
        }
        /// <summary>
        /// Assigning either true or false makes the scope combo box and its caption visible.
        /// Nothing here hides them again; until this is set they stay hidden as the designer left
        /// them.
        /// </summary>
        internal bool DocStateVisible
        {
            set
            {
                elComboBox1.Visible = true;
                elLabel3.Visible = true;
            }
        }
        /// <summary>
        /// Each clear button sits docked at the right edge of a panel whose result label or text
        /// box spans the full width. Sending the button to the back hides it behind that control,
        /// so every button starts hidden and appears only when a handler calls BringToFront.
        /// </summary>
        private void SetActiveELLabels()
        {
            bClearJurisdiction.SendToBack();
            bClearTitle.SendToBack();
            bClearKeywords.SendToBack();
            bClearType.SendToBack();
            bClearNumber.SendToBack();
            bClearIssueDate.SendToBack();
            bClearEnterDate.SendToBack();
            bClearOrganization.SendToBack();
            bClearStatus.SendToBack();
            bClearRegulator.SendToBack();
            bClearPublisher.SendToBack();
            bClearThematics.SendToBack();
            bClearLanguage.SendToBack();
            bClearID.SendToBack();

            // Turns on the link look in the active colour for the ten captions that open a picker
            // and for their ten result labels. The title, keyword, number and ID captions and the
            // keyword result label keep the disabled link from the designer.
            ELLThematics.Link.Enable = true;
            ELLThematics.Link.ForeColor = Global.ELActiveLinkColor;
            ELLJurisdiction.Link.Enable = true;
            ELLJurisdiction.Link.ForeColor = Global.ELActiveLinkColor;
            ELLDocType.Link.Enable = true;
            ELLDocType.Link.ForeColor = Global.ELActiveLinkColor;
            ELLIssueDate.Link.Enable = true;
            ELLIssueDate.Link.ForeColor = Global.ELActiveLinkColor;
            ELLIntoForceDate.Link.Enable = true;
            ELLIntoForceDate.Link.ForeColor = Global.ELActiveLinkColor;
            ELLIssuedOrg.Link.Enable = true;
            ELLIssuedOrg.Link.ForeColor = Global.ELActiveLinkColor;
            ELLPublisher.Link.Enable = true;
            ELLPublisher.Link.ForeColor = Global.ELActiveLinkColor;
            ELLRegulator.Link.Enable = true;
            ELLRegulator.Link.ForeColor = Global.ELActiveLinkColor;
            ELLStatus.Link.Enable = true;
            ELLStatus.Link.ForeColor = Global.ELActiveLinkColor;
            ELLLanguage.Link.Enable = true;
            ELLLanguage.Link.ForeColor = Global.ELActiveLinkColor;

            ELLJurisdictionRes.Link.Enable = true;
            ELLJurisdictionRes.Link.ForeColor = Global.ELActiveLinkColor;
            ELLThematicsRes.Link.Enable = true;
            ELLThematicsRes.Link.ForeColor = Global.ELActiveLinkColor;
            ELLDocTypesRes.Link.Enable = true;
            ELLDocTypesRes.Link.ForeColor = Global.ELActiveLinkColor;
            ELLIssueDateRes.Link.Enable = true;
            ELLIssueDateRes.Link.ForeColor = Global.ELActiveLinkColor;
            ELLEnterDateRes.Link.Enable = true;
            ELLEnterDateRes.Link.ForeColor = Global.ELActiveLinkColor;
            ELLStatusRes.Link.Enable = true;
            ELLStatusRes.Link.ForeColor = Global.ELActiveLinkColor;
            ELLIssuedOrgRes.Link.Enable = true;
            ELLIssuedOrgRes.Link.ForeColor = Global.ELActiveLinkColor;
            ELLRegulatorRes.Link.Enable = true;
            ELLRegulatorRes.Link.ForeColor = Global.ELActiveLinkColor;
            ELLPublisherRes.Link.Enable = true;
            ELLPublisherRes.Link.ForeColor = Global.ELActiveLinkColor;
            ELLLanguageRes.Link.Enable = true;
            ELLLanguageRes.Link.ForeColor = Global.ELActiveLinkColor;
        }
        /// <summary>
        /// Moves focus to Send each time the form becomes active, so a key press lands on the
        /// search button first.
        /// </summary>
        private void frmTestExtSearch_Activated(object sender, EventArgs e)
        {
            bAccept.Focus();
        }
        /// <summary>
        /// Texts come from Localizable tables indexed by Localizable.lang, and the window title,
        /// buttons and captions are all set here.
        /// </summary>
        private void SetLocal()
        {
            this.Text = Localizable.frmExtendedSearch.Search[Localizable.lang];

            // These captions reuse strings from the document list, which carry a colon.
            // Substring(0, IndexOf(":")) keeps what precedes the first colon, so "Status: "
            // becomes "Status". A string with no colon gives IndexOf -1, and Substring then
            // throws.
            ELLThematics.Text = Localizable.frmDocList.Thematics[Localizable.lang].Substring(0, Localizable.frmDocList.Thematics[Localizable.lang].IndexOf(":"));
            ELLJurisdiction.Text = Localizable.frmDocList.Part[Localizable.lang].Substring(0, Localizable.frmDocList.Part[Localizable.lang].IndexOf(":"));// "Юрисдикция"
            ELLDocType.Text = Localizable.frmDocList.DocType[Localizable.lang].Substring(0, Localizable.frmDocList.DocType[Localizable.lang].IndexOf(":"));
            ELLDocNumber.Text = Localizable.frmDocList.DocNumber[Localizable.lang].Substring(0, Localizable.frmDocList.DocNumber[Localizable.lang].IndexOf(":"));
            ELLIssueDate.Text = Localizable.frmDocList.DateAccept[Localizable.lang].Substring(0, Localizable.frmDocList.DateAccept[Localizable.lang].IndexOf(":")); 
            ELLIntoForceDate.Text = Localizable.frmDocList.DateEntry[Localizable.lang].Substring(0, Localizable.frmDocList.DateEntry[Localizable.lang].IndexOf(":")); 
            ELLIssuedOrg.Text = Localizable.frmDocList.Org[Localizable.lang].Substring(0, Localizable.frmDocList.Org[Localizable.lang].IndexOf(":")); 
            ELLPublisher.Text = Localizable.frmDocList.Publisher[Localizable.lang].Substring(0, Localizable.frmDocList.Publisher[Localizable.lang].IndexOf(":"));
            ELLRegulator.Text = Localizable.frmDocList.Regulator[Localizable.lang].Substring(0, Localizable.frmDocList.Regulator[Localizable.lang].IndexOf(":"));
            ELLStatus.Text = Localizable.frmDocList.Status[Localizable.lang].Substring(0, Localizable.frmDocList.Status[Localizable.lang].IndexOf(":"));
            ELLLanguage.Text = Localizable.frmDocList.Lang[Localizable.lang].Substring(0, Localizable.frmDocList.Lang[Localizable.lang].IndexOf(":"));

            // The title, keyword and radio-button texts come from this form's own table and are
            // used whole.
            ELLTitle.Text = Localizable.frmExtendedSearch.DocName[Localizable.lang];
            rbTitleOrg.Text = Localizable.frmExtendedSearch.original[Localizable.lang];
            rbTitleRus.Text = Localizable.frmExtendedSearch.translation[Localizable.lang];

            ELLKeywords.Text = Localizable.frmExtendedSearch.Keywords[Localizable.lang];
            rbKeywordsOrg.Text = Localizable.frmExtendedSearch.original[Localizable.lang]; 
            rbKeywordRus.Text = Localizable.frmExtendedSearch.translation[Localizable.lang];

            ELLID.Text = Localizable.frmDocList.DocId[Localizable.lang].Substring(0, Localizable.frmDocList.DocId[Localizable.lang].IndexOf(":")); 

            bAccept.Text = Localizable.LButtons.buttonSend[Localizable.lang];
            bCancel.Text = Localizable.LButtons.buttonCancel[Localizable.lang];
            ELBClearAll.Text = Localizable.LButtons.buttonClear[Localizable.lang];
        }
        /// <summary>
        /// Replaces the fonts set in the designer with the global text font for captions, inputs
        /// and result labels, and the smaller global font for the radio buttons and the three
        /// bottom buttons.
        /// </summary>
        private void SetFont()
        {
            // This local hides the form's ForeColor property. It is applied to the captions and
            // radio buttons; the result labels keep their own colour.
            Color ForeColor = Global.ELForeColor;
            //Тематика
            ELLThematics.Font = Global.ELTextFont;
            ELLThematics.ForeColor = ForeColor;

            ELLThematicsRes.Font = Global.ELTextFont;

            //Юрисдикция
            ELLJurisdiction.Font = Global.ELTextFont;
            ELLJurisdiction.ForeColor = ForeColor;

            ELLJurisdictionRes.Font = Global.ELTextFont;

            //Тип документа
            ELLDocType.Font = Global.ELTextFont;
            ELLDocType.ForeColor = ForeColor;
            ELLDocTypesRes.Font = Global.ELTextFont;

            //Номер документа
            ELLDocNumber.Font = Global.ELTextFont;
            ELLDocNumber.ForeColor = ForeColor;
            tbNumber.Font = Global.ELTextFont;

            //Дата принятия
            ELLIssueDate.Font = Global.ELTextFont;
            ELLIssueDate.ForeColor = ForeColor;
            ELLIssueDateRes.Font = Global.ELTextFont;

            //Дата вступления в силу
            ELLIntoForceDate.Font = Global.ELTextFont;
            ELLIntoForceDate.ForeColor = ForeColor;
            ELLEnterDateRes.Font = Global.ELTextFont;

            //Орган, принявший документ
            ELLIssuedOrg.Font = Global.ELTextFont;
            ELLIssuedOrg.ForeColor = ForeColor;
            ELLIssuedOrgRes.Font = Global.ELTextFont;

            //Статус
            ELLStatus.Font = Global.ELTextFont;
            ELLStatus.ForeColor = ForeColor;
            ELLStatusRes.Font = Global.ELTextFont;

            //Публикующий орган
            ELLPublisher.Font = Global.ELTextFont;
            ELLPublisher.ForeColor = ForeColor;
            ELLPublisherRes.Font = Global.ELTextFont;
 
            //Регулятор
            ELLRegulator.Font = Global.ELTextFont;
            ELLRegulator.ForeColor = ForeColor;
            ELLRegulatorRes.Font = Global.ELTextFont;

            //Статус
            ELLStatus.Font = Global.ELTextFont;
            ELLStatus.ForeColor = ForeColor;

            //Язык оригинала
            ELLLanguage.Font = Global.ELTextFont;
            ELLLanguage.ForeColor = ForeColor;
            ELLLanguageRes.Font = Global.ELTextFont;

            //Название документа
            ELLTitle.Font = Global.ELTextFont;
            ELLTitle.ForeColor = ForeColor;
            tbTitle.Font = Global.ELTextFont;
            rbTitleOrg.Font = Global.ELTextFontSmall;
            rbTitleOrg.ForeColor = ForeColor;

            rbTitleRus.Font = Global.ELTextFontSmall;
            rbTitleRus.ForeColor = ForeColor;

            //Ключевые слова документа
            ELLKeywords.Font = Global.ELTextFont;
            ELLKeywords.ForeColor = ForeColor;
            elLKeywordsRes.Font = Global.ELTextFont;

            rbKeywordsOrg.Font = Global.ELTextFontSmall;
            rbKeywordsOrg.ForeColor = ForeColor;

            rbKeywordRus.Font = Global.ELTextFontSmall;
            rbKeywordRus.ForeColor = ForeColor;

            //Код в Системе
            ELLID.Font = Global.ELTextFont;
            ELLID.ForeColor = ForeColor;
            tbID.Font = Global.ELTextFont;

            bAccept.Font = Global.ELTextFontSmall; 
            bCancel.Font = Global.ELTextFontSmall;
            ELBClearAll.Font = Global.ELTextFontSmall; 
        }
        /// <summary>
        /// Resource names are built from the namespace of the MDI parent's type, so the images must
        /// be embedded in the executing assembly under that namespace. A missing name makes
        /// GetManifestResourceStream return null, and Image.FromStream then throws.
        /// </summary>
        private void SetImages()
        {
            Assembly as_ = Assembly.GetExecutingAssembly();
            string root = MdiParent.GetType().Namespace;
            bAccept.Image = Image.FromStream(as_.GetManifestResourceStream(root + @".Resources.forward.png"));
            bCancel.Image = Image.FromStream(as_.GetManifestResourceStream(root + @".Resources.Cancel_16x16.png"));
            ELBClearAll.Image = Image.FromStream(as_.GetManifestResourceStream(root + @".Resources.broom.png"));

            // The chained assignment decodes broom.png once and shares that one Image object
            // across all fourteen clear buttons. ELBClearAll gets its own decoded copy above.
            bClearIssueDate.BackgroundImage = bClearEnterDate.BackgroundImage = bClearID.BackgroundImage = bClearKeywords.BackgroundImage = bClearLanguage.BackgroundImage = bClearNumber.BackgroundImage = bClearOrganization.BackgroundImage = bClearPublisher.BackgroundImage = bClearStatus.BackgroundImage = bClearThematics.BackgroundImage = bClearTitle.BackgroundImage = bClearType.BackgroundImage = bClearRegulator.BackgroundImage = bClearJurisdiction.BackgroundImage = Image.FromStream(
                as_.GetManifestResourceStream(
                root + @".Resources.broom.png"));
        }
        /// <summary>
        /// Fills a result label with names joined by the localized OR separator. For ["A","B","C"]
        /// the items are A, separator, B, separator, C, and the separators are drawn in the active
        /// link colour. A null or empty list leaves the label empty and hides the clear button;
        /// otherwise the button is shown.
        /// </summary>
        public void DisplayResult(ELLabel label, List<string> list, Button clear)
        {
            label.List.Clear();
            if (list == null || list.Count == 0)
            {
                label.List.Clear();
                label.Refresh();
                clear.SendToBack();
                return;
            }
            label.List.Add(new LabelTextItem(list[0]));
            // The first name is removed from the caller's list so the loop can put a separator
            // before each remaining one. After the call, the example list holds ["B","C"].
            list.RemoveAt(0);
            foreach (string s in list)
            {
                label.List.Add(new LabelTextItem(Localizable.frmExtendedSearch.ORSpace[Localizable.lang], false, Global.ELActiveLinkColor));
                label.List.Add(new LabelTextItem(s, false));

            }
            label.Refresh();
            // Raising the button above the full-width label makes it visible and clickable.
            clear.BringToFront();
        }
        /// <summary>
        /// Maps ids to display names from the directory chosen by index: 0 SpravRazdel, 1
        /// SpravParts, 2 SpravDocTypes, 5 SpravOrgs, 6 SpravPress, 7 SpravOrgsReg, 8 SpravStatus, 9
        /// SpravLangs. Any other index returns an empty list. Unknown ids are skipped, so the
        /// result can be shorter than idList, and an empty result makes DisplayResult clear the
        /// label.
        /// </summary>
        private List<string> GetNameListFromID(List<int> idList, int index)
        {
            List<string> list = new List<string>();
            switch (index)
            {
                case 0:
                    // GetItemById is called twice per id, once to test for null and once to read
                    // the name.
                    foreach (int i in idList)
                    {
                        if (Global.SpravRazdel.GetItemById(i) != null)
                        {
                            list.Add(Global.SpravRazdel.GetItemById(i).Name);
                        }
                    }
                    break;
                case 1:
                    foreach (int i in idList)
                    {
                        if (Global.SpravParts.GetItemById(i) != null)
                        {
                            list.Add(Global.SpravParts.GetItemById(i).Name);
                        }
                    }
                    break;
                case 2:
                    foreach (int i in idList)
                    {
                        if (Global.SpravDocTypes.GetItemById(i) != null)
                        {
                            list.Add(Global.SpravDocTypes.GetItemById(i).Name);
                        }
                    }
                    break;
                case 5:
                    foreach (int i in idList)
                    {
                        // Cases 5, 6, 7 and 9 scan the whole Items collection for every id rather
                        // than calling GetItemById. An id that appears twice in a directory
                        // therefore adds its name twice, and the work grows with the number of ids
                        // times the directory size.
                        foreach (OrgsItem org in Global.SpravOrgs.Items)
                        {
                            if (org != null && org.Id == i)
                            {
                                list.Add(org.Name);
                            }
                        }
                    }
                    break;
                case 6:
                    foreach (int i in idList)
                    {
                        foreach (PressItem org in Global.SpravPress.Items)
                        {
                            if (org != null && org.Id == i)
                            {
                                list.Add(org.Name);
                            }
                        }
                    }
                    break;
                case 7:
                    foreach (int i in idList)
                    {
                        foreach (OrgsRegItem org in Global.SpravOrgsReg.Items)
                        {
                            if (org != null && org.Id == i)
                            {
                                list.Add(org.Name);
                            }
                        }
                    }
                    break;
                case 8:
                    foreach (int i in idList)
                    {
                        if (Global.SpravStatus.GetItemById(i) != null)
                        {
                            list.Add(Global.SpravStatus.GetItemById(i).Name);
                        }
                    }
                    break;
                case 9:
                    foreach (int i in idList)
                    {
                        foreach (LangItem lang in Global.SpravLangs.Items)
                        {
                            if (lang != null && lang.Id == i)
                            {
                                list.Add(lang.Name);
                            }
                        }
                    }
                    break;
            }
            return list;
        }
        /// <summary>
        /// The label, the picker's selection and query.Part are reset together. Leaving one out
        /// would let the next picker opening or the next search disagree with what the label shows.
        /// </summary>
        private void bClearJurisdiction_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLJurisdictionRes, bClearJurisdiction);
            jurisdiction.ClearSelection();
            query.Part = null;
        }
        /// <summary>
        /// Title text goes into query.Name when the translation radio is checked and into
        /// query.OName otherwise, with the other field set to null. After this handler at most one
        /// of them is non-null, and OnOK re-reads the text only into that one. Emptied text stores
        /// "" rather than null.
        /// </summary>
        private void tbTitle_TextChanged(object sender, EventArgs e)
        {
            if (rbTitleRus.Checked)
            {
                query.Name = tbTitle.Text;
                query.OName = null;
            }
            else
            {
                query.OName = tbTitle.Text;
                query.Name = null;
            }

            if (tbTitle.Text != "")
            {
                bClearTitle.BringToFront();
            }
            else
            {
                bClearTitle.SendToBack();
            }
        }
        /// <summary>
        /// A switch raises both radio handlers, one for the button gaining the check and one for
        /// the button losing it. Each puts the current title text into the field for the checked
        /// language, so both reach the same result.
        /// </summary>
        private void rbTitleRus_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTitleRus.Checked)
            {
                query.Name = tbTitle.Text;
                query.OName = null;
            }
            else
            {
                query.OName = tbTitle.Text;
                query.Name = null;
            }
        }
        private void rbTitleOrg_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTitleOrg.Checked)
            {
                query.OName = tbTitle.Text;
                query.Name = null;

            }
            else
            {
                query.Name = tbTitle.Text;
                query.OName = null;
            }
        }
        /// <summary>
        /// ClearTextBox empties the box, which runs tbTitle_TextChanged and leaves "" in one field.
        /// Nulling both afterwards marks the title as unused.
        /// </summary>
        private void bClearTitle_Click(object sender, EventArgs e)
        {
            ClearTextBox(tbTitle, bClearTitle);
            query.Name = null;
            query.OName = null;
            tbTitle.Focus();
        }
        private void rbKeywordRus_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Wired to rbKeywordsOrg but runs on any switch between the two keyword radios, since
        /// checking one unchecks the other. It moves the expression into the field for the newly
        /// checked language. With Txt "a" and OTxt null, choosing original copies "a" into OTxt,
        /// redraws it and nulls Txt; switching back copies it into Txt and nulls OTxt. A non-empty
        /// value already in the target field is kept.
        /// </summary>
        private void rbKeywordsOrg_CheckedChanged(object sender, EventArgs e)
        {
            if (rbKeywordRus.Checked)
            {
                if (query.Txt == null || query.Txt == "")
                {
                    query.Txt = query.OTxt;
                }
                query.OTxt = null;
                if (query.Txt != null)
                {
                    // DisplayKeywords formats by rbKeywordsOrg.Checked, which already holds the
                    // new state when this event fires.
                    DisplayKeywords(query.Txt);
                }
            }
            else
            {
                if (query.OTxt == null || query.OTxt == "")
                {
                    query.OTxt = query.Txt;
                }
                if (query.OTxt != null)
                {
                    DisplayKeywords(query.OTxt);
                }
                query.Txt = null;
            }
        }
        /// <summary>
        /// No ClearSelection is needed for the keyword picker: elLKeywordsRes_Click reseeds it from
        /// Txt or OTxt each time, so nulling both is enough.
        /// </summary>
        private void bClearKeywords_Click(object sender, EventArgs e)
        {
            ClearLabel(elLKeywordsRes, bClearKeywords);
            query.Txt = null;
            query.OTxt = null;
        }
        /// <summary>
        /// Stores the raw text on every keystroke. An emptied box leaves "" in DocNumber, which
        /// bClearNumber_Click replaces with null.
        /// </summary>
        private void tbNumber_TextChanged(object sender, EventArgs e)
        {
            query.DocNumber = tbNumber.Text;
            if (tbNumber.Text != "")
            {
                bClearNumber.BringToFront();
            }
            else
            {
                bClearNumber.SendToBack();
            }
        }
        private void bClearNumber_Click(object sender, EventArgs e)
        {
            ClearTextBox(tbNumber, bClearNumber);
            query.DocNumber = null;
            tbNumber.Focus();
        }
        /// <summary>
        /// isLinkPressed is flipped before and after the modal dialog, so any SetColors call made
        /// while the dialog is open is ignored. Because it toggles rather than sets, each link
        /// handler must flip it twice to leave it as it was.
        /// </summary>
        private void ELLJurisdiction_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            // The picker gets a fresh copy of query.Part, so nothing in the query changes until
            // OK.
            List<int> referce = new List<int>();
            if (query.Part != null)
            {
                foreach (int i in query.Part)
                {
                    referce.Add(i);
                }
            }
            jurisdiction.SetResult(referce);
            if (DialogResult.OK == jurisdiction.ShowDialog())
            {
                List<int> list = jurisdiction.GetResult();
                // On OK the whole selection replaces the query field; an empty selection stores an
                // empty array and clears the label. On Cancel the query and label stay as they
                // were.
                query.Part = list.ToArray();
                DisplayResult(ELLJurisdictionRes, GetNameListFromID(list, 1), bClearJurisdiction);
            }
            isLinkPressed = !isLinkPressed;
            // Once the flag is back, the row is repainted in the normal WhiteSmoke background.
            SetColors(ref ELLJurisdictionRes, pJur, bClearJurisdiction, Color.WhiteSmoke);
        }
        /// <summary>
        /// Same flow as ELLJurisdiction_Click, for query.DocType with directory index 2 and
        /// bClearType.
        /// </summary>
        private void ELLDocType_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            List<int> referce = new List<int>();
            if (query.DocType != null)
            {
                foreach (int i in query.DocType)
                {
                    referce.Add(i);
                }
            }
            docType.SetResult(referce);
            if (DialogResult.OK == docType.ShowDialog())
            {
                List<int> list = docType.GetResult();
                query.DocType = list.ToArray();
                DisplayResult(ELLDocTypesRes, GetNameListFromID(list, 2), bClearType);
            }
            isLinkPressed = !isLinkPressed;
            SetColors(ref ELLDocTypesRes, pType, bClearType, Color.WhiteSmoke);
        }
        private void bClearType_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLDocTypesRes, bClearType);
            docType.ClearSelection();
            query.DocType = null;
        }
        /// <summary>
        /// The date picker is not reseeded from the query; it keeps its own values between openings
        /// until ClearSelection. Both bounds are stored as returned, and DisplayDateResult chooses
        /// the wording.
        /// </summary>
        private void ELLIssueDate_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            if (DialogResult.OK == frmIssueDate.ShowDialog())
            {
                query.DateAccept1 = frmIssueDate.Date1;
                query.DateAccept2 = frmIssueDate.Date2;

                DisplayDateResult(ELLIssueDateRes, frmIssueDate.Date1, frmIssueDate.Date2, bClearIssueDate);
            }
            isLinkPressed = !isLinkPressed;
            SetColors(ref ELLIssueDateRes, pAcceptDate, bClearIssueDate, Color.WhiteSmoke);
        }
        private void bClearAcceptDate_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLIssueDateRes, bClearIssueDate);
            frmIssueDate.ClearSelection();
            // DateTime.MinValue marks an unset bound, both in the query and in DisplayDateResult.
            query.DateAccept1 = DateTime.MinValue;
            query.DateAccept2 = DateTime.MinValue;
        }
        private void ELLIntoForceDate_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            if (DialogResult.OK == frmComeIntoDate.ShowDialog())
            {
                query.DateEntry1 = frmComeIntoDate.Date1;
                query.DateEntry2 = frmComeIntoDate.Date2;

                DisplayDateResult(ELLEnterDateRes, frmComeIntoDate.Date1, frmComeIntoDate.Date2, bClearEnterDate);
            }
            isLinkPressed = !isLinkPressed;
            SetColors(ref ELLEnterDateRes, pEnterDate, bClearEnterDate, Color.WhiteSmoke);
        }
        private void bClearIntoForceDate_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLEnterDateRes, bClearEnterDate);
            frmComeIntoDate.ClearSelection();
            query.DateEntry1 = DateTime.MinValue;
            query.DateEntry2 = DateTime.MinValue;
        }
        /// <summary>
        /// Both bounds at MinValue empty the label and hide the clear button. Only dt2 at MinValue
        /// shows dt1 alone; otherwise the label reads from-word, dt1, to-word, dt2, with the two
        /// localized words in orange. ToShortDateString makes the date format follow the current
        /// culture.
        /// </summary>
        public void DisplayDateResult(ELLabel label, DateTime dt1, DateTime dt2, Button clear)
        {
            label.List.Clear();
            if (dt1 == DateTime.MinValue && dt2 == DateTime.MinValue)
            {
                label.List.Clear();
                label.Refresh();
                clear.SendToBack();
                return;
            }
            if (dt2 == DateTime.MinValue)
            {
                label.List.Add(new LabelTextItem(dt1.ToShortDateString()));
            }
            else
            {
                label.List.Add(new LabelTextItem(Localizable.frmExtendedSearch.DateFrom[Localizable.lang], true, Color.Orange));
                label.List.Add(new LabelTextItem(dt1.ToShortDateString()));
                label.List.Add(new LabelTextItem(Localizable.frmExtendedSearch.DateTo[Localizable.lang], true, Color.Orange));
                label.List.Add(new LabelTextItem(dt2.ToShortDateString()));
            }
            label.Refresh();
            clear.BringToFront();
        }
        /// <summary>
        /// Same list flow for query.Status with directory index 8.
        /// </summary>
        private void ELLStatus_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            List<int> referce = new List<int>();
            if (query.Status != null)
            {
                foreach (int i in query.Status)
                {
                    referce.Add(i);
                }
            }
            status.SetResult(referce);
            if (DialogResult.OK == status.ShowDialog())
            {
                List<int> list = status.GetResult();
                query.Status = list.ToArray();
                DisplayResult(ELLStatusRes, GetNameListFromID(list, 8), bClearStatus);
            }
            isLinkPressed = !isLinkPressed;
            SetColors(ref ELLStatusRes, pStatus, bClearStatus, Color.WhiteSmoke);
        }
        private void bClearStatus_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLStatusRes, bClearStatus);
            status.ClearSelection();
            query.Status = null;
        }
        /// <summary>
        /// Issuing organisation is a single choice: the query holds one id, with 0 for none. The id
        /// is wrapped in a one-item list so GetNameListFromID and DisplayResult can be reused. If
        /// the id is not found in SpravOrgs, the label is cleared while query.Organization keeps
        /// the id.
        /// </summary>
        private void ELLIssuedOrg_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            int referce = 0;
            if (query.Organization != 0)
            {
                referce = query.Organization;
            }
            issuedOrg.SetResult(referce);
            if (DialogResult.OK == issuedOrg.ShowDialog())
            {
                int i = issuedOrg.GetResult();
                query.Organization = i;
                List<int> list = new List<int>();
                list.Add(i);
                DisplayResult(ELLIssuedOrgRes, GetNameListFromID(list, 5), bClearOrganization);
            }
            isLinkPressed = !isLinkPressed;
            SetColors(ref ELLIssuedOrgRes, pOrg, bClearOrganization, Color.WhiteSmoke);
        }
        /// <summary>
        /// Zero marks no organisation, which matches the greater-than-zero test in ShowQuery.
        /// </summary>
        private void bClearOrganization_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLIssuedOrgRes, bClearOrganization);
            issuedOrg.ClearSelection();
            query.Organization = 0;
        }
        /// <summary>
        /// Regulator and publisher follow the same single-id flow, seeding the picker straight from
        /// the query field.
        /// </summary>
        private void ELLRegulator_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            regulator.SetResult(query.OrgRegulator);
            if (DialogResult.OK == regulator.ShowDialog())
            {
                int i = regulator.GetResult();
                query.OrgRegulator = i;
                List<int> list = new List<int>();
                list.Add(i);
                DisplayResult(ELLRegulatorRes, GetNameListFromID(list, 7), bClearRegulator);
            }
            isLinkPressed = !isLinkPressed;
            SetColors(ref ELLRegulatorRes, pReg, bClearRegulator, Color.WhiteSmoke);
        }
        private void bClearRegulator_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLRegulatorRes, bClearRegulator);
            regulator.ClearSelection();
            query.OrgRegulator = 0;
        }
        private void ELLPublisher_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            publisher.SetResult(query.Press);
            if (DialogResult.OK == publisher.ShowDialog())
            {
                int i = publisher.GetResult();
                query.Press = i;
                List<int> list = new List<int>();
                list.Add(i);
                DisplayResult(ELLPublisherRes, GetNameListFromID(list, 6), bClearPublisher);
            }
            isLinkPressed = !isLinkPressed;
            SetColors(ref ELLPublisherRes, pPublisher, bClearPublisher, Color.WhiteSmoke);
        }
        private void bClearPublisher_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLPublisherRes, bClearPublisher);
            publisher.ClearSelection();
            query.Press = 0;
        }
        /// <summary>
        /// Thematic names come from Tools.ThematicsToShow over the stored ids rather than from
        /// GetNameListFromID.
        /// </summary>
        private void ELLThematics_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            List<int> referce = new List<int>();
            if (query.Types != null)
            {
                foreach (int i in query.Types)
                {
                    referce.Add(i);
                }
            }
            thematics.SetResult(referce);

            if (DialogResult.OK == thematics.ShowDialog())
            {
                query.Types = thematics.GetResult().ToArray();
                DisplayResult(ELLThematicsRes, Tools.ThematicsToShow(query.Types), bClearThematics);
            }
            isLinkPressed = !isLinkPressed;
            SetColors(ref ELLThematicsRes, pThematics, bClearThematics, Color.WhiteSmoke);
        }
        private void bClearThematics_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLThematicsRes, bClearThematics);
            thematics.ClearSelection();
            query.Types = null;
        }
        /// <summary>
        /// Same list flow for query.Lang with directory index 9.
        /// </summary>
        private void ELLLanguage_Click(object sender, EventArgs e)
        {
            isLinkPressed = !isLinkPressed;
            List<int> referce = new List<int>();
            if (query.Lang != null)
            {
                foreach (int i in query.Lang)
                {
                    referce.Add(i);
                }
            }
            language.SetResult(referce);
            if (DialogResult.OK == language.ShowDialog())
            {
                List<int> list = language.GetResult();
                query.Lang = list.ToArray();
                DisplayResult(ELLLanguageRes, GetNameListFromID(list, 9), bClearLanguage);
            }
            isLinkPressed = !isLinkPressed;
            SetColors(ref ELLLanguageRes, pLang, bClearLanguage, Color.WhiteSmoke);
        }
        private void bClearLanguage_Click(object sender, EventArgs e)
        {
            ClearLabel(ELLLanguageRes, bClearLanguage);
            language.ClearSelection();
            query.Lang = null;
        }
        /// <summary>
        /// Text that Convert.ToInt32 can't parse sets query.Id to 0. "42" gives 42, while "", "4a"
        /// or a value past Int32.MaxValue throws inside the try and yields 0. The clear button
        /// follows the text rather than the parsed value, so "4a" shows it while the query holds 0.
        /// </summary>
        private void tbID_TextChanged(object sender, EventArgs e)
        {
            try
            {
                query.Id = Convert.ToInt32(tbID.Text);
            }
            catch
            {
                query.Id = 0;
            }
            if (tbID.Text != "")
            {
                bClearID.BringToFront();
            }
            else
            {
                bClearID.SendToBack();
            }
        }
        /// <summary>
        /// ClearTextBox's empty text already makes tbID_TextChanged store 0. Focus returns to the
        /// box for new input.
        /// </summary>
        private void bClearID_Click(object sender, EventArgs e)
        {
            ClearTextBox(tbID, bClearID);
            query.Id = 0;
            tbID.Focus();
        }
        /// <summary>
        /// Empties the label's item list, repaints it, hides the clear button behind it and moves
        /// focus to Send. It leaves the query and the picker alone, so callers reset those
        /// themselves.
        /// </summary>
        private void ClearLabel(ELLabel label, Button btn)
        {
            label.List.Clear();
            label.Refresh();
            btn.SendToBack();
            bAccept.Focus();
        }
        /// <summary>
        /// Setting Text to "" raises the box's TextChanged handler, which writes the empty text
        /// into the query and hides the button again. Callers that need null in the query set it
        /// afterwards.
        /// </summary>
        private void ClearTextBox(TextBox tbox, Button button)
        {
            tbox.Text = "";
            button.SendToBack();
        }
        private void bAccept_Click(object sender, EventArgs e)
        {
            // GetKeyState reads the Ctrl key; the high bit (0x8000) is set while the key
            // is held down. This catches a Ctrl+click on the button, which the key handlers never
            // see. OnOK passes the flag on to CbShowDocList.
            KeyCtrl = (GetKeyState((int)Keys.ControlKey) & 0x8000) == 0x8000 ? true : false;
            OnOK();
        }

        /// <summary>
        /// Callbacks assigned by the owner. CbShowDocList receives the result, the query and the
        /// Ctrl flag, and must be set before a search because OnOK calls it directly. CbLogin runs
        /// after a lost connection; CbOnDeactivateChildForm and CbShowMenu are used by the
        /// Deactivate handler.
        /// </summary>
        public dShowDocList CbShowDocList;
        public dOnDeactivateChildForm CbOnDeactivateChildForm;
        public dVoid CbShowMenu;
        public dVoid CbLogin;
        /// <summary>
        /// Set while a picker opened from a link is showing; SetColors does nothing while it is
        /// true.
        /// </summary>
        bool isLinkPressed = false;
        /// <summary>
        /// Whether Ctrl was held when the search was sent. Written by bAccept_Click and the key
        /// handlers, passed to CbShowDocList, then cleared.
        /// </summary>
        bool KeyCtrl = false;
        /// <summary>
        /// Finishes the query, runs FindDocuments on Global.nc, deals with a lost connection,
        /// records history and hands the result to CbShowDocList. A wait cursor covers the whole
        /// call.
        /// </summary>
        private void OnOK()
        {
            this.Cursor = Cursors.WaitCursor;
            if (query.Name != null)
            {
                // The title is re-read from tbTitle into whichever of Name or OName is non-null,
                // then cleaned. For quoted text with inner spaces around O'Neil, Trim('"') drops
                // the quotes, Trim(' ') drops the spaces and Replace doubles the apostrophe to
                // O''Neil before Tools.RemoveEscape runs. Quotes are stripped before spaces, so a
                // quote that sits behind a trailing space is kept.
                query.Name = tbTitle.Text;
                query.Name = query.Name.Trim('"');
                query.Name = query.Name.Trim(' ');
                query.Name = query.Name.Replace("'", "''");
                query.Name = Tools.RemoveEscape(query.Name);
            }
            if (query.OName != null)
            {
                query.OName = tbTitle.Text;
                query.OName = query.OName.Trim('"');
                query.OName = query.OName.Trim(' ');
                query.OName = query.OName.Replace("'", "''");
                query.OName = Tools.RemoveEscape(query.OName);
            }
            // The scope index is copied whether or not the combo box is visible.
            query.Visible = elComboBox1.SelectedIndex;
            query.MaxResultNumber = Global.Options.MaxResultNumber;

            PerfCounter cntr = new PerfCounter();
            cntr.Start();
            // Sort order is set on every search, so a query loaded through ShowQuery is sorted by
            // name ascending like a new one.
            query.SortBy = SortBy.Name;
            query.SortAscend = true;
            SearchResult sr = Global.nc.FindDocuments(query);
            cntr.Finish();

            // The connection state is checked after the call. If a ping to a public host succeeds,
            // the connection's own message is shown. If it fails and CbLogin is set, a disconnect
            // message is shown and CbLogin runs. Every branch returns before history and result
            // display, with the cursor already reset.
            if (!Global.nc.ConnectionState.Connected)
            {
                this.Cursor = Cursors.Default;
                if (Tools.PingServer("ya.ru"))
                {
                    MessageBox.Show(Global.nc.ConnectionState.Message);
                }
                else
                {
                    if (CbLogin != null)
                    {
                        MessageBox.Show(Localizable.NetMessage.UserDisconect[Localizable.lang]);
                        CbLogin();
                        return;
                    }
                }
                return;
            }
            // Non-empty queries are added to the history together with the total document count of
            // this result.
            if (!Tools.IsSearchQueryEmpty(query))
            {
                Global.SpravHistory.AddItem(query, sr.TotalDocs);
                
            }
            CbShowDocList(sr, query, KeyCtrl);
            // Cleared after the callback so a later search without Ctrl doesn't reuse it.
            KeyCtrl = false;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Esc also reaches this, because bCancel is the form's CancelButton.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        private void ELBClearAll_Click(object sender, EventArgs e)
        {
            ClearAll();
        }
        /// <summary>
        /// Empties the text boxes, result labels and pickers, then swaps in a new SearchQuery. The
        /// text boxes' TextChanged handlers first write "" into the old query, which the new
        /// instance discards. The date fields go through their clear-button handlers so the date
        /// pickers are reset too. The scope combo box keeps its index, which OnOK copies again.
        /// </summary>
        private void ClearAll()
        {
            ClearTextBox(tbTitle, bClearTitle);
            ClearLabel(ELLJurisdictionRes, bClearJurisdiction);
            jurisdiction.ClearSelection();
            ClearTextBox(tbNumber, bClearNumber);
            ClearLabel(ELLDocTypesRes, bClearType);
            docType.ClearSelection();
            issuedOrg.ClearSelection();
            bClearAcceptDate_Click(this, new EventArgs());
            bClearIntoForceDate_Click(this, new EventArgs());
            ClearLabel(elLKeywordsRes, bClearKeywords);
            ClearLabel(ELLStatusRes, bClearStatus);
            ClearLabel(ELLIssuedOrgRes, bClearOrganization);
            issuedOrg.ClearSelection();
            ClearLabel(ELLRegulatorRes, bClearRegulator);
            regulator.ClearSelection();
            ClearLabel(ELLPublisherRes, bClearPublisher);
            publisher.ClearSelection();
            ClearLabel(ELLThematicsRes, bClearThematics);
            thematics.ClearSelection();
            ClearLabel(ELLLanguageRes, bClearLanguage);
            language.ClearSelection();
            ClearTextBox(tbID, bClearID);
            query = new SearchQuery();
        }
        /// <summary>
        /// Tells the owner through CbOnDeactivateChildForm whether the form is being disposed. If
        /// it is, and it is the parent's last MDI child, CbShowMenu runs; this path reads
        /// MdiParent, so the form must still have one.
        /// </summary>
        private void frmExtSearch_Deactivate(object sender, EventArgs e)
        {
            if (CbOnDeactivateChildForm != null)
            {
                CbOnDeactivateChildForm(this.Disposing);
            }
            if (this.Disposing && this.MdiParent.MdiChildren.Length == 1)
            {
                if (CbShowMenu != null)
                {
                    CbShowMenu();
                }
            }
        }
        /// <summary>
        /// Loads a saved query into the form. It clears everything and copies each scalar field.
        /// Part, DocType, Status, Types and Lang get new arrays, so later edits here leave
        /// queryToShow unchanged. Each control is then rebuilt from the copy between SuspendLayout
        /// and ResumeLayout.
        /// </summary>
        public void ShowQuery(SearchQuery queryToShow)
        {
            List<string> list = new List<string>();
            ClearAll();
            query = new SearchQuery();
            query.Name = queryToShow.Name;
            query.OName = queryToShow.OName;

            query.Txt = queryToShow.Txt;
            query.OTxt = queryToShow.OTxt;

            if (queryToShow.Part != null)
            {
                this.query.Part = new int[queryToShow.Part.Length];
                for (int i = 0; i < queryToShow.Part.Length; i++)
                {
                    this.query.Part[i] = queryToShow.Part[i];
                }
            }
            query.DocNumber = queryToShow.DocNumber;
            if (queryToShow.DocType != null)
            {
                query.DocType = new int[queryToShow.DocType.Length];
                for (int i = 0; i < queryToShow.DocType.Length; i++)
                {
                    query.DocType[i] = queryToShow.DocType[i];
                }
            }
            query.DateAccept1 = queryToShow.DateAccept1;
            query.DateAccept2 = queryToShow.DateAccept2;
            query.DateEntry1 = queryToShow.DateEntry1;
            query.DateEntry2 = queryToShow.DateEntry2;
            if (queryToShow.Status != null)
            {
                this.query.Status = new int[queryToShow.Status.Length];
                for (int i = 0; i < queryToShow.Status.Length; i++)
                {
                    this.query.Status[i] = queryToShow.Status[i];
                }
            }
            query.Organization = queryToShow.Organization;
            query.OrgRegulator = queryToShow.OrgRegulator;
            query.Press = queryToShow.Press;
            if (queryToShow.Types != null)
            {
                this.query.Types = new int[queryToShow.Types.Length];
                for (int i = 0; i < queryToShow.Types.Length; i++)
                {
                    this.query.Types[i] = queryToShow.Types[i];
                }
            }
            if (queryToShow.Lang != null)
            {
                this.query.Lang = new int[queryToShow.Lang.Length];
                for (int i = 0; i < queryToShow.Lang.Length; i++)
                {
                    this.query.Lang[i] = queryToShow.Lang[i];
                }
            }
            query.Id = queryToShow.Id;
            query.Visible = queryToShow.Visible;

            this.SuspendLayout();

            // Название
            rbTitleRus.Checked = true;
            // The title radio and text handlers rewrite query.Name and query.OName from tbTitle,
            // so the text is set first and rbTitleOrg is checked after it. With OName "X", setting
            // the text stores "X" in Name; checking rbTitleOrg then moves it into OName and nulls
            // Name.
            if (queryToShow.Name != null)
            {
                tbTitle.Text = queryToShow.Name;
            }
            if (queryToShow.OName != null)
            {
                tbTitle.Text = queryToShow.OName;
                rbTitleOrg.Checked = true;
            }
            if (queryToShow.Name == null && queryToShow.OName == null)
            {
                ClearTextBox(tbTitle, bClearTitle);
            }

            // КС
            this.elLKeywordsRes.List.Clear();
            // Checking a keyword radio can run rbKeywordsOrg_CheckedChanged, which moves the
            // expression between Txt and OTxt and draws it. DisplayKeywords is called again so the
            // label shows the field just loaded.
            if (query.Txt != null)
            {
                rbKeywordRus.Checked = true;
                DisplayKeywords(query.Txt);

            }
            if (query.OTxt != null)
            {
                rbKeywordsOrg.Checked = true;
                DisplayKeywords(query.OTxt);
            }
            if (query.Txt == null && query.OTxt == null)
            {
                ClearLabel(elLKeywordsRes, bClearKeywords);
            }
            // Юрисдикция 
            list.Clear();
            // Names are looked up in order, and the loop stops at the first id SpravParts doesn't
            // know. Ids after it are not shown but stay in the query. DocType, Status and Lang
            // below work the same way.
            if (query.Part != null)
            {
                for (int i = 0; i < query.Part.Length; i++)
                {
                    if (Global.SpravParts.GetItemById(query.Part[i]) == null)
                    {
                        break;
                    }
                    list.Add(Global.SpravParts.GetItemById(query.Part[i]).Name);
                }
            }
            DisplayResult(ELLJurisdictionRes, list, bClearJurisdiction);

            // Номер документа
            tbNumber.Text = query.DocNumber;
            // A null DocNumber goes through ClearTextBox so the box is empty and its clear button
            // hidden.
            if (queryToShow.DocNumber == null)
            {
                ClearTextBox(tbNumber, bClearNumber);
            }

            list.Clear();
            if (query.DocType != null)
            {
                for (int i = 0; i < query.DocType.Length; i++)
                {
                    if (Global.SpravDocTypes.GetItemById(query.DocType[i]) == null)
                    {
                        break;
                    }
                    list.Add(Global.SpravDocTypes.GetItemById(query.DocType[i]).Name);
                }
            }
            DisplayResult(ELLDocTypesRes, list, bClearType);

            DisplayDateResult(ELLIssueDateRes, query.DateAccept1, query.DateAccept2, bClearIssueDate);

            DisplayDateResult(ELLEnterDateRes, query.DateEntry1, query.DateEntry2, bClearEnterDate);

            list.Clear();
            if (query.Status != null)
            {
                for (int i = 0; i < query.Status.Length; i++)
                {
                    if (Global.SpravStatus.GetItemById(query.Status[i]) == null)
                    {
                        break;
                    }
                    list.Add(Global.SpravStatus.GetItemById(query.Status[i]).Name);
                }
            }
            DisplayResult(ELLStatusRes, list, bClearStatus);

            list.Clear();
            // Single-id fields count as set when above 0 and are looked up with GetItemById,
            // unlike the Items scan in GetNameListFromID.
            if (query.Organization > 0)
            {
                if (Global.SpravOrgs.GetItemById(query.Organization) != null)
                {
                    list.Add(Global.SpravOrgs.GetItemById(query.Organization).Name);
                }
            }
            DisplayResult(ELLIssuedOrgRes, list, bClearOrganization);

            list.Clear();
            if (query.OrgRegulator > 0)
            {
                if (Global.SpravOrgsReg.GetItemById(query.OrgRegulator) != null)
                {
                    list.Add(Global.SpravOrgsReg.GetItemById(query.OrgRegulator).Name);
                }
            }
            DisplayResult(ELLRegulatorRes, list, bClearRegulator);

            list.Clear();
            if (query.Press > 0)
            {
                if (Global.SpravPress.GetItemById(query.Press) != null)
                {
                    list.Add(Global.SpravPress.GetItemById(query.Press).Name);
                }
            }
            DisplayResult(ELLPublisherRes, list, bClearPublisher);

            list.Clear();
            DisplayResult(ELLThematicsRes, Tools.ThematicsToShow(query.Types), bClearThematics);

            list.Clear();
            if (query.Lang != null)
            {
                for (int i = 0; i < query.Lang.Length; i++)
                {
                    if (Global.SpravLangs.GetItemById(query.Lang[i]) == null)
                    {
                        break;
                    }
                    list.Add(Global.SpravLangs.GetItemById(query.Lang[i]).Name);
                }
            }
            DisplayResult(ELLLanguageRes, list, bClearLanguage);

            // An Id above 0 is written as text, and tbID_TextChanged parses it back into query.Id.
            // Zero leaves the box empty and the button hidden.
            if (query.Id > 0)
            {
                tbID.Text = query.Id.ToString();
            }
            else
            {
                tbID.Text = null;
            }
            if (query.Id == 0)
            {
                ClearTextBox(tbID, bClearID);
            }
            // Restores the scope selection, which OnOK reads back into query.Visible.
            elComboBox1.SelectedIndex = query.Visible;

            this.ResumeLayout();
            this.PerformLayout();
        }

        #region ELLabel processing
        /// <summary>
        /// MouseEnter paints the whole row (label, panel and clear button) in
        /// Global.ELHighLightColor, and MouseLeave returns it to WhiteSmoke. SetColors skips both
        /// while a picker dialog is open.
        /// </summary>
        private void elLKeywordsRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref elLKeywordsRes, pKeyWords, bClearKeywords, Global.ELHighLightColor);
        }

        private void elLKeywordsRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref elLKeywordsRes, pKeyWords, bClearKeywords, Color.WhiteSmoke);
        }

        private void ELLJurisdictionRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLJurisdictionRes, pJur, bClearJurisdiction, Global.ELHighLightColor);
        }

        private void ELLJurisdictionRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLJurisdictionRes, pJur, bClearJurisdiction, Color.WhiteSmoke);
        }

        private void ELLThematicsRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLThematicsRes, pThematics, bClearThematics, Global.ELHighLightColor);
        }

        private void ELLThematicsRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLThematicsRes, pThematics, bClearThematics, Color.WhiteSmoke);
        }

        private void ELLDocTypesRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLDocTypesRes, pType, bClearType, Global.ELHighLightColor);
        }

        private void ELLDocTypesRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLDocTypesRes, pType, bClearType, Color.WhiteSmoke);
        }

        private void ELLAcceptDateRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLIssueDateRes, pAcceptDate, bClearIssueDate, Global.ELHighLightColor);
        }

        private void ELLAcceptDateRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLIssueDateRes, pAcceptDate, bClearIssueDate, Color.WhiteSmoke);
        }

        private void ELLEnterDateRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLEnterDateRes, pEnterDate, bClearEnterDate, Global.ELHighLightColor);
        }

        private void ELLEnterDateRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLEnterDateRes, pEnterDate, bClearEnterDate, Color.WhiteSmoke);
        }

        private void ELLStatusRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLStatusRes, pStatus, bClearStatus, Global.ELHighLightColor);
        }

        private void ELLStatusRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLStatusRes, pStatus, bClearStatus, Color.WhiteSmoke);
        }

        private void ELLIssuedOrgRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLIssuedOrgRes, pOrg, bClearOrganization, Global.ELHighLightColor);
        }

        private void ELLIssuedOrgRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLIssuedOrgRes, pOrg, bClearOrganization, Color.WhiteSmoke);
        }

        private void ELLRegulatorRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLRegulatorRes, pReg, bClearRegulator, Global.ELHighLightColor);
        }

        private void ELLRegulatorRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLRegulatorRes, pReg, bClearRegulator, Color.WhiteSmoke);
        }

        private void ELLPublisherRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLPublisherRes, pPublisher, bClearPublisher, Global.ELHighLightColor);
        }

        private void ELLPublisherRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLPublisherRes, pPublisher, bClearPublisher, Color.WhiteSmoke);
        }

        private void ELLLanguageRes_MouseEnter(object sender, EventArgs e)
        {
            SetColors(ref ELLLanguageRes, pLang, bClearLanguage, Global.ELHighLightColor);
        }

        private void ELLLanguageRes_MouseLeave(object sender, EventArgs e)
        {
            SetColors(ref ELLLanguageRes, pLang, bClearLanguage, Color.WhiteSmoke);
        }
        /// <summary>
        /// The ref parameter receives the label field itself. The method only sets properties on it
        /// and never replaces the reference.
        /// </summary>
        private void SetColors(ref ELLabel ellabel, Panel panel, ELButton elButton, Color color)
        {
            if (!isLinkPressed)
            {
                ellabel.BackColor = color;
                panel.BackColor = color;
                elButton.BackColor = color;
            }
        }
        #endregion
        private void frmExtSearch_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The picker starts from Txt, then from OTxt, then from nothing. The result is stored in
        /// the field chosen by the radio button, and the other field is set to null.
        /// </summary>
        private void elLKeywordsRes_Click(object sender, EventArgs e)
        {

            // Stays empty unless the dialog returns OK.
            string keywords = "";
            if (this.query.Txt != null && this.query.Txt != "")
            {
                this.frmAddKeyword.SetKeywords(this.query.Txt);
            }
            else if(this.query.OTxt != null && this.query.OTxt!= "")
            {
                this.frmAddKeyword.SetKeywords(this.query.OTxt);
            }
            else
            {
                this.frmAddKeyword.SetKeywords("");
            }
            // On Cancel the query and the keyword label are left as they were.
            if (DialogResult.OK == this.frmAddKeyword.ShowDialog())
            {
                keywords = this.frmAddKeyword.GetQueryResult();
                // The label is redrawn before the query fields change, and the current radio
                // decides its display form.
                DisplayKeywords(keywords);    
                if (rbKeywordRus.Checked)
                {
                    this.query.Txt = keywords;
                    this.query.OTxt = null;
                }
                else
                {
                    this.query.Txt = null;
                    this.query.OTxt = keywords;
                }
            }
        }
        /// <summary>
        /// Rebuilds the keyword label from an expression. Tools.Keywords parses s, and
        /// GetELLabelValue turns it into label items for the original or translated form according
        /// to rbKeywordsOrg. A null or empty s leaves the label empty and hides the clear button.
        /// It never writes to the query.
        /// </summary>
        private void DisplayKeywords(string s)
        {
            this.SuspendLayout();

            this.elLKeywordsRes.List.Clear();
            if (s != null && s != "")
            {
                Tools.Keywords keywords = new Tools.Keywords(s);

                List<LabelTextItem> list = keywords.GetELLabelValue(rbKeywordsOrg.Checked);
                foreach (LabelTextItem i in list)
                {
                    this.elLKeywordsRes.List.Add(i);
                }
                bClearKeywords.BringToFront();
            }
            else
            {
                bClearKeywords.SendToBack();
            }
            this.elLKeywordsRes.Refresh();

            this.ResumeLayout();
            this.PerformLayout();
        }

        /// <summary>
        /// Each hover handler points Global.HelpTopic at the page for the control under the mouse.
        /// No help opens until F1, when frmExtSearch_HelpRequested passes the latest topic to the
        /// help provider.
        /// </summary>
        private void ELLTitle_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"docTitle_inform.html";
        }
        private void tbTitle_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldName.html";
        }
        private void ELLKeywords_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"keywords_info.html";
        }
        private void elLKeywordsRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldKeywords.html";
        }
        private void ELLJurisdiction_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"jurisdiction_info.html";
        }
        private void ELLJurisdictionRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldJurisdictions.html";
        }
        private void ELLThematics_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"thematics_inform.html";
        }
        private void ELLThematicsRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldThematics.html";
        }
        private void tbNumber_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldDocNum.html";
        }
        private void ELLDocType_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"docTypes_info.html";
        }
        private void ELLDocTypesRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldDocType.html";
        }
        private void ELLIssueDate_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"dateAccept_info.html";
        }
        private void ELLIssueDateRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldDateAccept.html";
        }
        private void ELLIntoForceDate_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"dateEntre_info.html";
        }
        private void ELLEnterDateRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldDateEntry.html";
        }
        private void ELLStatus_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"docStatus_info.html";
        }
        private void ELLStatusRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldStatus.html";
        }
        private void ELLIssuedOrg_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"org_info.html";
        }
        private void ELLIssuedOrgRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldOrg.html";
        }
        private void ELLRegulator_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"regulator_info.html";
        }
        private void ELLRegulatorRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldRegulator.html";
        }
        private void ELLPublisher_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"publisher_info.html";
        }
        private void ELLPublisherRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldPublisher.html";
        }
        private void ELLLanguage_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"lang_info.html";
        }
        private void ELLLanguageRes_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldLang.html";
        }
        /// <summary>
        /// ELLID uses MouseEnter rather than hover, so its topic is set as soon as the pointer
        /// enters the label.
        /// </summary>
        private void ELLID_MouseEnter(object sender, EventArgs e)
        {
            Global.HelpTopic = @"docID_inform.html";
        }
        private void tbID_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"searchFieldID.html";
        }
        private void ELBClearAll_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"formSearch_button_ClearAll.html";
        }
        private void bAccept_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"formSearch_button_Send.html";
        }
        private void bCancel_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"formSearch_buttonCancel.html";
        }
        private void ELLDocNumber_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"docNumber_info.html";
        }

        /// <summary>
        /// The form, both split panels and panel1 share this handler, so hovering over empty space
        /// resets the topic to the form overview.
        /// </summary>
        private void frmExtSearch_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"formSearch.html";
        }

        /// <summary>
        /// Copies the topic from the most recent hover into the help provider's keyword for the
        /// form when help is requested.
        /// </summary>
        private void frmExtSearch_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpProvider1.SetHelpKeyword(this, Global.HelpTopic);
        }

        /// <summary>
        /// Shared by every clear button, so all of them lead to the same topic.
        /// </summary>
        private void bClearTitle_MouseHover(object sender, EventArgs e)
        {
            Global.HelpTopic = @"formSearch_details.html";
        }

        /// <summary>
        /// Marking Ctrl combinations as input keys makes them reach KeyDown on the focused control
        /// instead of being handled as dialog keys.
        /// </summary>
        private void frmExtSearch_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Records whether Ctrl is still held whenever a key is released.
        /// </summary>
        private void frmExtSearch_KeyUp(object sender, KeyEventArgs e)
        {
             this.KeyCtrl = e.Control;
          }

        /// <summary>
        /// Enter in a text box, the combo box, Send or the form starts the search directly.
        /// bAccept_Click reads Ctrl again with GetKeyState and replaces the value set here.
        /// </summary>
        private void frmExtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.KeyCtrl = e.Control;
                this.bAccept_Click(sender, new EventArgs());
            }
        }
    }
}
