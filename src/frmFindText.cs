/*
 * Implements a find dialog that searches the text of the document view that owns it. The
 * constructor's flag picks the search target, the original or the translation, and also picks the
 * window title. Load takes the owner as a frmDocView, localizes the controls and builds the split
 * button's menu. Pressing find packs the search text, the case option and the chosen direction
 * into a FindQuery and passes it to the owner. The menu entries highlight every occurrence of the
 * text or clear the highlight, and the find and split buttons stay disabled until at least three
 * characters are typed.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OdfEditor.EditorCore.Api;

#endregion

namespace Client {
  public class frmFindText : Form {
    private IContainer components;
    private ELTextBox tbFind;
    private ELButton elButton1;
    private ELButton elButton2;
    private ELLabel elLabel1;
    private CheckBox checkBox1;
    private CheckBox checkBox2;
    private ELLabel elLabel2;
    private ELComboBox elComboBox1;
    private ELSplitButton elSplitButton1;
    /// <summary>
    /// True sends queries to FindTextInOriginal and selects the Title2 caption; false sends them to
    /// FindTextInTranslate with Title1.
    /// </summary>
    private bool original;
    /// <summary>
    /// Stays null until Load runs, so every handler that calls the owner depends on the form having
    /// been shown with a frmDocView as Owner.
    /// </summary>
    private frmDocView frmDocView;

    protected override void Dispose (bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent () {
      Link link1 = new Link();
      Link link2 = new Link();
      tbFind = new ELTextBox();
      elButton1 = new ELButton();
      elButton2 = new ELButton();
      elLabel1 = new ELLabel();
      checkBox1 = new CheckBox();
      checkBox2 = new CheckBox();
      elLabel2 = new ELLabel();
      elComboBox1 = new ELComboBox();
      elSplitButton1 = new ELSplitButton();
      SuspendLayout();
      // 
      // tbFind
      // 
      tbFind.Location = new Point(21, 32);
      tbFind.Name = "tbFind";
      tbFind.Size = new Size(298, 20);
      tbFind.TabIndex = 0;
      tbFind.TextChanged += textBox1_TextChanged;
      // 
      // elButton1
      // 
      elButton1.DialogResult = DialogResult.Cancel;
      elButton1.Location = new Point(333, 30);
      elButton1.Name = "elButton1";
      elButton1.Size = new Size(91, 23);
      elButton1.TabIndex = 1;
      elButton1.Text = "Найти далее";
      elButton1.UseVisualStyleBackColor = true;
      elButton1.Click += elButton1_Click;
      // 
      // elButton2
      // 
      elButton2.DialogResult = DialogResult.Cancel;
      elButton2.Location = new Point(333, 61);
      elButton2.Name = "elButton2";
      elButton2.Size = new Size(91, 23);
      elButton2.TabIndex = 2;
      elButton2.Text = "Cancel";
      elButton2.UseVisualStyleBackColor = true;
      elButton2.Click += elButton2_Click;
      // 
      // elLabel1
      // 
      link1.Enable = false;
      link1.ForeColor = Color.Blue;
      link1.Underline = true;
      elLabel1.Link = link1;
      elLabel1.Location = new Point(9, 9);
      elLabel1.Name = "elLabel1";
      elLabel1.Size = new Size(47, 20);
      elLabel1.TabIndex = 3;
      elLabel1.Text = "Найти:";
      elLabel1.TextAlign = ContentAlignment.MiddleRight;
      // 
      // checkBox1
      // 
      checkBox1.AutoSize = true;
      checkBox1.Location = new Point(12, 104);
      checkBox1.Name = "checkBox1";
      checkBox1.Size = new Size(120, 17);
      checkBox1.TabIndex = 4;
      checkBox1.Text = "С учетом регистра";
      checkBox1.UseVisualStyleBackColor = true;
      // 
      // checkBox2
      // 
      checkBox2.AutoSize = true;
      // Whole-word matching starts disabled, nothing in this form enables it, and its state never
      // reaches the FindQuery.
      checkBox2.Enabled = false;
      checkBox2.Location = new Point(12, 128);
      checkBox2.Name = "checkBox2";
      checkBox2.Size = new Size(131, 17);
      checkBox2.TabIndex = 5;
      checkBox2.Text = "Только целые слова";
      checkBox2.UseVisualStyleBackColor = true;
      // 
      // elLabel2
      // 
      elLabel2.AutoSize = true;
      link2.Enable = false;
      link2.ForeColor = Color.Blue;
      link2.Underline = true;
      elLabel2.Link = link2;
      elLabel2.Location = new Point(18, 66);
      elLabel2.MinimumSize = new Size(78, 13);
      elLabel2.Name = "elLabel2";
      elLabel2.Size = new Size(78, 13);
      elLabel2.TabIndex = 6;
      elLabel2.Text = "Направление:";
      // 
      // elComboBox1
      // 
      elComboBox1.FormattingEnabled = true;
      elComboBox1.Location = new Point(102, 63);
      elComboBox1.Name = "elComboBox1";
      elComboBox1.Size = new Size(92, 21);
      elComboBox1.TabIndex = 7;
      // 
      // elSplitButton1
      // 
      elSplitButton1.AutoSize = true;
      elSplitButton1.Location = new Point(281, 92);
      elSplitButton1.Name = "elSplitButton1";
      elSplitButton1.Size = new Size(135, 23);
      elSplitButton1.TabIndex = 8;
      elSplitButton1.Text = "elSplitButton1";
      elSplitButton1.UseVisualStyleBackColor = true;
      // 
      // frmFindText
      // 
      AcceptButton = elButton1;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = elButton2;
      ClientSize = new Size(440, 164);
      Controls.Add(elSplitButton1);
      Controls.Add(elComboBox1);
      Controls.Add(elLabel2);
      Controls.Add(checkBox2);
      Controls.Add(checkBox1);
      Controls.Add(elLabel1);
      Controls.Add(elButton2);
      Controls.Add(elButton1);
      Controls.Add(tbFind);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "frmFindText";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterScreen;
      Text = "frmFindText";
      Load += frmFindText_Load;
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// The direction combo gets the localized Forward and Backwards entries here, before Load runs,
    /// so a direction exists even if SetLocal changes other texts.
    /// </summary>
    public frmFindText (bool original) {
      InitializeComponent();
      this.original = original;

      elComboBox1.Items.Add(Localizable.frmFindText.Forward[Localizable.lang]);
      elComboBox1.Items.Add(Localizable.frmFindText.Backwards[Localizable.lang]);
      // Preselecting by text matters because elButton1_Click decides the direction by comparing
      // this exact text with the Forward string.
      elComboBox1.Text = Localizable.frmFindText.Forward[Localizable.lang];
    }

    private void frmFindText_Load (object sender, EventArgs e) {
      // The cast fails for any owner that is not a frmDocView, so the caller must pass one as
      // Owner when showing the form.
      frmDocView = (frmDocView)Owner;
      SetLocal();
      // Both search actions begin disabled because the box starts empty, and only
      // textBox1_TextChanged turns them on.
      elButton1.Enabled = false;
      elSplitButton1.Enabled = false;
      // The menu is built at runtime so that its two entries can use localized labels, each bound
      // to its own handler.
      elSplitButton1.ContextMenuStrip = new ContextMenuStrip();
      elSplitButton1.ContextMenuStrip.Items.Add(Localizable.frmFindText.Button3_SelectAll[Localizable.lang],
                                                   null, OnHighlightAll);
      elSplitButton1.ContextMenuStrip.Items.Add(Localizable.frmFindText.Button3_ClearSelection[Localizable.lang],
                                                   null, OnRemoveHighlight);
    }

    private void SetLocal () {
      if (original)
        Text = Localizable.frmFindText.Title2[Localizable.lang];
      else Text = Localizable.frmFindText.Title1[Localizable.lang];
      elButton1.Text = Localizable.frmFindText.Button1[Localizable.lang];
      elButton2.Text = Localizable.frmFindText.Button2[Localizable.lang];
      checkBox1.Text = Localizable.frmFindText.Check1[Localizable.lang];
      checkBox2.Text = Localizable.frmFindText.Check2[Localizable.lang];
      elLabel1.Text = Localizable.frmFindText.Find[Localizable.lang];
      elSplitButton1.Text = Localizable.frmFindText.Button3[Localizable.lang];
    }

    private void elButton1_Click (object sender, EventArgs e) {
      FindQuery query = new FindQuery();
      query.Text = tbFind.Text;
      query.MatchCase = checkBox1.Checked;
      // Only an exact match with the localized Forward text searches forward, and any other combo
      // text, Backwards included, sets Forward to false.
      if (elComboBox1.Text == Localizable.frmFindText.Forward[Localizable.lang])
        query.Forward = true;
      else query.Forward = false;
      // The original flag from the constructor picks which text of the owner is searched, and the
      // query object itself carries no target.
      if (original)
        frmDocView.FindTextInOriginal(query);
      else frmDocView.FindTextInTranslate(query);
    }

    private void elButton2_Click (object sender, EventArgs e) {
      Close();
    }

    private void textBox1_TextChanged (object sender, EventArgs e) {
      // This is a length threshold: "ab" keeps both buttons disabled, while "abc" or anything
      // longer enables them.
      if (tbFind.Text.Length >= 3) {
        elButton1.Enabled = true;
        elSplitButton1.Enabled = true;
      } else {
        elButton1.Enabled = false;
        elSplitButton1.Enabled = false;
      }
    }

    /// <summary>
    /// Highlighting sends a one-item list with the raw search text, so the case and direction
    /// options do not affect it.
    /// </summary>
    private void OnHighlightAll (object sender, EventArgs e) {
      List<string> list = new List<string>();
      list.Add(tbFind.Text);
      frmDocView.SetNewHighlightList(list);
    }

    /// <summary>
    /// Clearing is delegated entirely to the owner and does not depend on what is currently typed.
    /// </summary>
    private void OnRemoveHighlight (object sender, EventArgs e) {
      frmDocView.ClearHighlight();
    }
  }
}
