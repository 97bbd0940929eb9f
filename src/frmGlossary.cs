/*
 * Shows a glossary browser that filters Global.SpravWords by language and by search text and
 * renders the chosen entry read-only in an embedded editor. Choosing a language rebuilds
 * currentLangList, then reruns the text filter, which matches case-insensitively on Original and
 * refills the list box. Selecting or clicking an entry rebuilds the editor document: the original
 * in bold, then for each translation an optional part-of-speech line, the translation and its
 * description paired by index. The constructor selects the first language, which runs the filter
 * before Load has set api, so nothing is rendered until later. The host supplies callbacks for
 * deactivation, showing its menu and the mouse back and forward buttons.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AODL.Document.Content.Text;
using AODL.Document.Styles;
using AODL.Document.TextDocuments;
using Client.AS;
using OdfEditor;
using OdfEditor.EditorCore.Api;

#endregion

namespace Client {
  public class frmGlossary : Form {
    private IContainer components;
    private ToolStrip toolStrip1;
    private Panel panel1;
    private ELSplitCont elSplitCont1;
    private ELListBox elListBox1;
    private ToolStripLabel toolStripLabel1;
    private ToolStripComboBox toolStripComboBox1;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripLabel toolStripLabel2;
    private ToolStripTextBox toolStripTextBox1;

    private Editor editor1;

    /// <summary>
    /// The host must assign all four callbacks, because the deactivate and X-button handlers invoke
    /// them without null checks.
    /// </summary>
    public dOnDeactivateChildForm CbOnDeactivateChildForm = null;
    public dVoid CbShowMenu = null;
    public dVoid CbOnPrevious = null;
    public dVoid CbOnNext = null;

    private Api api;

    /// <summary>
    /// This holds the words of the selected language before text filtering, and it is first filled
    /// when InitializeToolStrip sets SelectedIndex to 0.
    /// </summary>
    private List<WordsItem> currentLangList;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGlossary));
      toolStrip1 = new ToolStrip();
      toolStripLabel1 = new ToolStripLabel();
      toolStripComboBox1 = new ToolStripComboBox();
      toolStripSeparator1 = new ToolStripSeparator();
      toolStripLabel2 = new ToolStripLabel();
      toolStripTextBox1 = new ToolStripTextBox();
      panel1 = new Panel();
      elSplitCont1 = new ELSplitCont();
      elListBox1 = new ELListBox();
      editor1 = new Editor();
      toolStrip1.SuspendLayout();
      panel1.SuspendLayout();
      elSplitCont1.Panel1.SuspendLayout();
      elSplitCont1.Panel2.SuspendLayout();
      elSplitCont1.SuspendLayout();
      SuspendLayout();
      // 
      // toolStrip1
      // 
      toolStrip1.Items.AddRange(new ToolStripItem[] {
        toolStripLabel1,
        toolStripComboBox1,
        toolStripSeparator1,
        toolStripLabel2,
        toolStripTextBox1
      });
      toolStrip1.Location = new Point(0, 0);
      toolStrip1.Name = "toolStrip1";
      toolStrip1.Size = new Size(772, 25);
      toolStrip1.TabIndex = 1;
      toolStrip1.Text = "toolStrip1";
      // 
      // toolStripLabel1
      // 
      toolStripLabel1.Name = "toolStripLabel1";
      toolStripLabel1.Size = new Size(37, 22);
      toolStripLabel1.Text = "Язык:";
      // 
      // toolStripComboBox1
      // 
      toolStripComboBox1.Name = "toolStripComboBox1";
      toolStripComboBox1.Size = new Size(170, 25);
      toolStripComboBox1.SelectedIndexChanged += toolStripComboBox1_SelectedIndexChanged;
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new Size(6, 25);
      // 
      // toolStripLabel2
      // 
      toolStripLabel2.Name = "toolStripLabel2";
      toolStripLabel2.Size = new Size(41, 22);
      toolStripLabel2.Text = "Поиск:";
      // 
      // toolStripTextBox1
      // 
      toolStripTextBox1.Name = "toolStripTextBox1";
      toolStripTextBox1.Size = new Size(200, 25);
      toolStripTextBox1.TextBox.MinimumSize = new Size(200, 0);
      toolStripTextBox1.KeyDown += toolStripTextBox1_KeyDown;
      toolStripTextBox1.TextChanged += toolStripTextBox1_TextChanged;
      // 
      // panel1
      // 
      panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      panel1.Controls.Add(elSplitCont1);
      panel1.Location = new Point(0, 29);
      panel1.Name = "panel1";
      panel1.Size = new Size(772, 443);
      panel1.TabIndex = 2;
      // 
      // elSplitCont1
      // 
      elSplitCont1.BackColor = SystemColors.Window;
      elSplitCont1.Dock = DockStyle.Fill;
      elSplitCont1.Location = new Point(0, 0);
      elSplitCont1.Name = "elSplitCont1";
      elSplitCont1.Panel1.Controls.Add(elListBox1);
      elSplitCont1.Panel2.Controls.Add(editor1);
      elSplitCont1.Panel2.MouseDown += elSplitCont1_Panel2_MouseDown;
      elSplitCont1.Size = new Size(772, 443);
      elSplitCont1.SplitterDistance = 285;
      elSplitCont1.TabIndex = 1;
      // 
      // elListBox1
      // 
      elListBox1.Dock = DockStyle.Fill;
      elListBox1.Font = new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
      elListBox1.FormattingEnabled = true;
      elListBox1.ItemHeight = 16;
      elListBox1.Location = new Point(0, 0);
      elListBox1.Name = "elListBox1";
      elListBox1.Size = new Size(285, 436);
      elListBox1.TabIndex = 0;
      elListBox1.MouseDoubleClick += elListBox1_MouseDoubleClick;
      elListBox1.SelectedIndexChanged += elListBox1_SelectedIndexChanged;
      elListBox1.MouseDown += elListBox1_MouseDown;
      elListBox1.KeyDown += elListBox1_KeyDown;
      elListBox1.Click += elListBox1_Click;
      // 
      // editor1
      // 
      editor1.Cursor = Cursors.IBeam;
      editor1.Dock = DockStyle.Fill;
      editor1.Location = new Point(0, 0);
      editor1.Name = "editor1";
      editor1.Size = new Size(483, 443);
      editor1.TabIndex = 12;
      // 
      // frmGlossary
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = SystemColors.Window;
      ClientSize = new Size(772, 469);
      Controls.Add(panel1);
      Controls.Add(toolStrip1);
      Icon = ((Icon)(resources.GetObject("$this.Icon")));
      Name = "frmGlossary";
      StartPosition = FormStartPosition.CenterScreen;
      Text = "  ";
      Deactivate += frmGlossary_Deactivate;
      Load += frmGlossary_Load;
      Activated += frmGlossary_Activated;
      Click += elListBox1_Click;
      MouseDown += frmGlossary_MouseDown;
      toolStrip1.ResumeLayout(false);
      toolStrip1.PerformLayout();
      panel1.ResumeLayout(false);
      elSplitCont1.Panel1.ResumeLayout(false);
      elSplitCont1.Panel2.ResumeLayout(false);
      elSplitCont1.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }

    public frmGlossary(Form prev) {
      InitializeComponent();

      InitializeToolStrip();

      elSplitCont1.Top = toolStrip1.Height;
      // The caption is localized here because the designer leaves only a blank placeholder title.
      Text = Localizable.MenuItems.Glossary[Localizable.lang];
    }

    private void InitializeToolStrip() {
      // Id 0 is the "all languages" entry, and ChangeLang treats 0 as no language filter.
      toolStripComboBox1.Items.Add(new ELComboBoxItem(Localizable.frmGlossary.Languages[Localizable.lang], 0));
      foreach (LangItem item in Global.SpravLangs.Items) {
        // Four language ids are left out of the combo, so their words appear only under the id 0
        // entry.
        if (item.Id != 4 && item.Id != 7 && item.Id != 8 && item.Id != 12)
          toolStripComboBox1.Items.Add(new ELComboBoxItem(item.Name, item.Id));
      }
      toolStripComboBox1.SelectedIndex = 0;
    }

    private void toolStrip1_MouseDown(object sender, MouseEventArgs e) {
      XButtonsHandler(e);
    }

    private void frmGlossary_Load(object sender, EventArgs e) {
      // The editor's Api is taken only at Load, so TextOut does nothing for calls made earlier,
      // such as the constructor's first filter pass.
      api = editor1.Api;
    }

    private void TextOut(WordsItem word) {
      if (api == null)
        return;
      // A null word resets the view to a single empty paragraph, which blanks the editor whenever
      // the search text changes.
      if (word == null) {
        api.Document.NewDoc();
        (api.Document.Doc as TextDocument).Content.Clear();
        Paragraph paragraph = new Paragraph(api.Document.Doc);
        paragraph.TextContent.Add(new SimpleText(api.Document.Doc, ""));
        (api.Document.Doc as TextDocument).Content.Add(paragraph);
        api.Document.EditMode = false;
        api.Document.Visible = true;
        //Перерисовать доку
        api.Document.CreateView();
        return;
      }
      api.Document.NewDoc();
      TextDocument doc = (api.Document.Doc as TextDocument);
      doc.Content.Clear();
      Paragraph paragraph1 = new Paragraph(doc);
      paragraph1.TextContent.Add(new SimpleText(doc, word.Original));
      doc.Content.Add(paragraph1);
      // The bold style is created, added to the document's styles and then assigned, so it applies
      // only to the first paragraph.
      ParagraphStyle pg1 = new ParagraphStyle(doc, "stOrig");
      doc.Styles.Add(pg1);
      pg1.TextProperties.Bold = "bold";
      paragraph1.Style = pg1;
      List<TranslateItem> listTrans = word.GetTranslateItems();
      List<string> listDescr = word.GetDescItems();
      // Words without structured translations fall back to their plain Translate text as one
      // unstyled paragraph.
      if (listTrans.Count == 0) {
        paragraph1 = new Paragraph(doc);
        paragraph1.TextContent.Add(new SimpleText(doc, word.Translate));
        doc.Content.Add(paragraph1);
      } else {
        // Descriptions pair with translations by index, so with 3 translations and 1 description
        // only the first translation gets a description block.
        for (int i = 0; i < listTrans.Count; i++) {
          TranslateItem trans = listTrans[i];
          // The label joins both parts with a space: "noun" plus "n." gives "noun n.", and an
          // abbreviation alone gives " n." with a leading space.
          string part = "";
          if (trans.PartSpeech != null && trans.PartSpeech != "") {
            part = trans.PartSpeech;
          }
          if (trans.PartAbbr != null && trans.PartAbbr != "") {
            part = part + " " + trans.PartAbbr;
          }
          if (part.Length > 0) {
            paragraph1 = new Paragraph(doc);
            paragraph1.TextContent.Add(new SimpleText(doc, part));
            doc.Content.Add(paragraph1);
            pg1 = new ParagraphStyle(doc, "stPrim");
            doc.Styles.Add(pg1);
            pg1.TextProperties.Italic = "italic";
            pg1.TextProperties.FontColor = "#00B050";
            paragraph1.Style = pg1;
          }
          paragraph1 = new Paragraph(doc);
          paragraph1.TextContent.Add(new SimpleText(doc, trans.Translate));
          doc.Content.Add(paragraph1);
          // Each description is wrapped between empty paragraphs, which leaves a visual gap before
          // and after it.
          if (i < listDescr.Count) {
            paragraph1 = new Paragraph(doc);
            paragraph1.TextContent.Add(new SimpleText(doc, ""));
            doc.Content.Add(paragraph1);
            string descr = listDescr[i];
            paragraph1 = new Paragraph(doc);
            paragraph1.TextContent.Add(new SimpleText(doc, descr));
            doc.Content.Add(paragraph1);
            pg1 = new ParagraphStyle(doc, "stDesc");
            doc.Styles.Add(pg1);
            pg1.TextProperties.Italic = "italic";
            paragraph1.Style = pg1;
            paragraph1 = new Paragraph(doc);
            paragraph1.TextContent.Add(new SimpleText(doc, ""));
            doc.Content.Add(paragraph1);
          }
        }
      }

      // Turning off edit mode and recreating the view shows the rebuilt document read-only.
      api.Document.EditMode = false;
      api.Document.Visible = true;
      //Перерисовать доку
      api.Document.CreateView();
    }

    /// <summary>
    /// Assigning the text raises TextChanged, so the host's filter is applied to the list at once.
    /// </summary>
    public void SetFilter(string text) {
      toolStripTextBox1.Text = text;
    }

    /// <summary>
    /// Both click and selection change look the word up again by Id in Global.SpravWords, rather
    /// than rendering the list item directly.
    /// </summary>
    private void elListBox1_Click(object sender, EventArgs e) {
      if (elListBox1.SelectedItem != null)
        TextOut(Global.SpravWords.GetItemById(((WordsItem)elListBox1.SelectedItem).Id));
    }

    private void elListBox1_SelectedIndexChanged(object sender, EventArgs e) {
      if (elListBox1.SelectedItem != null)
        TextOut(Global.SpravWords.GetItemById(((WordsItem)elListBox1.SelectedItem).Id));
    }

    private void frmGlossary_Activated(object sender, EventArgs e) {
    }

    /// <summary>
    /// The host's menu is shown only while this form is being disposed and is the last MDI child.
    /// </summary>
    private void frmGlossary_Deactivate(object sender, EventArgs e) {
      CbOnDeactivateChildForm(Disposing);
      if (Disposing && MdiParent.MdiChildren.Length == 1)
        CbShowMenu();
    }

    private void frmGlossary_MouseDown(object sender, MouseEventArgs e) {
      XButtonsHandler(e);
    }

    /// <summary>
    /// The mouse back button calls CbOnPrevious and the forward button calls CbOnNext, and other
    /// buttons are ignored.
    /// </summary>
    private void XButtonsHandler(MouseEventArgs e) {
      if (e.Button == MouseButtons.XButton1) {
        CbOnPrevious();
      }
      if (e.Button == MouseButtons.XButton2) {
        CbOnNext();
      }
    }

    private void elListBox1_MouseDown(object sender, MouseEventArgs e) {
      XButtonsHandler(e);
    }

    private void ELLName_MouseDown(object sender, MouseEventArgs e) {
      XButtonsHandler(e);
    }

    private void ELLDisc_MouseDown(object sender, MouseEventArgs e) {
      XButtonsHandler(e);
    }

    private void elSplitCont1_Panel2_MouseDown(object sender, MouseEventArgs e) {
      XButtonsHandler(e);
    }

    private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e) {
      if (toolStripComboBox1.SelectedItem == null)
        return;
      ELComboBoxItem item = (ELComboBoxItem)toolStripComboBox1.SelectedItem;
      ChangeLang(item.Id);
    }

    private void ChangeLang(int lang_id) {
      // Fills the list with the words of the language that match the current search text.
      currentLangList = new List<WordsItem>();
      foreach (WordsItem item in Global.SpravWords.Items)
        if (lang_id == 0 || item.Lang_Id == lang_id)
          currentLangList.Add(item);
      // Calling the text handler directly reapplies the current search text to the new language
      // list.
      toolStripTextBox1_TextChanged(this, EventArgs.Empty);
    }

    private void toolStripTextBox1_TextChanged(object sender, EventArgs e) {
      List<WordsItem> curList = new List<WordsItem>();

      // The list is refilled below and loses its selection, so the editor is cleared to match.
      TextOut(null);

      // Lowercasing both sides makes the match case-insensitive, and empty search text matches
      // every word of the language.
      string orig = toolStripTextBox1.Text.ToLower();
      foreach (WordsItem item in currentLangList)
        if (item.Original.ToLower().Contains(orig))
          curList.Add(item);

      FillListBox(curList);
    }

    private void FillListBox(List<WordsItem> list) {
      // BeginUpdate and EndUpdate suppress redrawing while the list is cleared and refilled.
      elListBox1.BeginUpdate();
      elListBox1.Items.Clear();
      foreach (WordsItem item in list)
        elListBox1.Items.Add(item);
      elListBox1.EndUpdate();
    }

    /// <summary>
    /// The Down arrow moves focus from the search box into the results list.
    /// </summary>
    private void toolStripTextBox1_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Down)
        elListBox1.Focus();
    }

    private void elListBox1_KeyDown(object sender, KeyEventArgs e) {
    }

    private void elListBox1_MouseDoubleClick(object sender, MouseEventArgs e) {
    }
  }
}
