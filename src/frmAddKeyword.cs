/*
 * Runs a modal dialog where the user enters search keywords, either as one quick-search string on
 * the first tab or split into AND, exact-phrase and OR fields on the second. A single
 * Tools.Keywords instance is the shared state. The caller seeds it with SetKeywords before showing
 * the form, and Load copies it into every text box. Each tab switch rebuilds or updates it from
 * the tab being left, so both views stay in step. GetQueryResult reads the selected tab back into
 * it and returns its combined string, and each text box has a clear button shown only while the
 * box holds text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Client {
    /// <summary>
    /// Summary description for frmAddKeyword.
    /// </summary>
    public class frmAddKeyword : Form {
        /// <summary>
        /// Shared by every method below; it is replaced outright by SetKeywords, ClearTextValues,
        /// GetQueryResult and tab switches, so no method may rely on holding an older instance.
        /// </summary>
        private Tools.Keywords keywords = new Client.Tools.Keywords();
        private ELLabel elLabel1;
        private ELTextBox elTextBoxAND;
        private ELTextBox elTextBoxExact;
        private ELTextBox elTextBoxOR;
        private ELLabel elLabel2;
        private ELLabel elLabel3;
        private ELLabel elLabel4;
        private Panel panel1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Panel panel2;
        private ELTextBox elTextBoxQuickSearch;
        private ELLabel elLabel5;
        private ELButton bClearQuickSearch;
        private ELButton elButtonClearTextBoxExact;
        private ELButton elButtonClearTextBoxAND;
        private ELButton elButtonClearTab1;
        private ELButton elButtonAddTab1;
        private ELButton elButtonCancelTab1;
        private ELButton elButtonClearTextBoxOR;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        public frmAddKeyword() {
            InitializeComponent();
        }

        /// <summary>
        /// Text values are filled last; assigning them raises TextChanged, so clear buttons for
        /// boxes that start non-empty become visible as the form opens.
        /// </summary>
        private void frmAddKeyword_Load(object sender, EventArgs e) {
            SetLocal();
            SetFont();
            SetImages();
            SetTextValues();
        }

        private void SetTextValues() {
            // Indices 0, 1 and 2 feed the AND, exact and OR boxes, matching the argument order
            // GetQueryResult and the tab handler pass to SetValues.
            elTextBoxQuickSearch.Text = keywords.GetStringToDisplay();
            elTextBoxAND.Text = keywords.GetStringArray(0);
            elTextBoxExact.Text = keywords.GetStringArray(1);
            elTextBoxOR.Text = keywords.GetStringArray(2);
        }

        /// <summary>
        /// Page 0 refreshes the quick-search box, page 1 the three field boxes; any other value
        /// changes nothing.
        /// </summary>
        private void SetTextValues(int page) {
            switch(page) {
                case 0:
                    elTextBoxQuickSearch.Text = keywords.GetStringToDisplay();
                    break;
                case 1:
                    elTextBoxAND.Text = keywords.GetStringArray(0);
                    elTextBoxExact.Text = keywords.GetStringArray(1);
                    elTextBoxOR.Text = keywords.GetStringArray(2);
                    break;
                default:
                    break;
            }
        }

        private void ClearTextValues(int page) {
            // The whole Keywords object is reset, not just this page, then the page's boxes are
            // refilled from the fresh instance; the other tab's boxes keep their text and rebuild
            // the object on the next tab switch.
            keywords = new Client.Tools.Keywords();
            switch(page) {
                case 0:
                    elTextBoxQuickSearch.Text = keywords.GetStringToDisplay();
                    break;
                case 1:
                    elTextBoxAND.Text = keywords.GetStringArray(0);
                    elTextBoxExact.Text = keywords.GetStringArray(1);
                    elTextBoxOR.Text = keywords.GetStringArray(2);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Only text boxes filled during Load show this value, so it must be called before the form
        /// is shown; a later call does not refresh the boxes.
        /// </summary>
        public void SetKeywords(string value) {
            keywords = new Tools.Keywords(value);
        }

        private void buttonAdd_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// The button also carries DialogResult.Cancel and is the form's CancelButton, so Esc ends
        /// the dialog the same way.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Components are released only on an explicit Dispose call, not when the finalizer
            // runs with disposing false.
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify the
        /// contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Client.Link link5 = new Client.Link();
            Client.Link link6 = new Client.Link();
            Client.Link link4 = new Client.Link();
            Client.Link link1 = new Client.Link();
            Client.Link link2 = new Client.Link();
            this.panel1 = new System.Windows.Forms.Panel();
            this.elButtonClearTextBoxOR = new ELButton();
            this.elButtonClearTextBoxExact = new ELButton();
            this.elButtonClearTextBoxAND = new ELButton();
            this.elLabel4 = new Client.ELLabel();
            this.elLabel3 = new Client.ELLabel();
            this.elLabel2 = new Client.ELLabel();
            this.elTextBoxOR = new Client.ELTextBox();
            this.elTextBoxExact = new Client.ELTextBox();
            this.elTextBoxAND = new Client.ELTextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.elLabel5 = new Client.ELLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bClearQuickSearch = new ELButton();
            this.elTextBoxQuickSearch = new Client.ELTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.elLabel1 = new Client.ELLabel();
            this.elButtonClearTab1 = new ELButton();
            this.elButtonAddTab1 = new ELButton();
            this.elButtonCancelTab1 = new ELButton();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.elButtonClearTextBoxOR);
            this.panel1.Controls.Add(this.elButtonClearTextBoxExact);
            this.panel1.Controls.Add(this.elButtonClearTextBoxAND);
            this.panel1.Controls.Add(this.elLabel4);
            this.panel1.Controls.Add(this.elLabel3);
            this.panel1.Controls.Add(this.elLabel2);
            this.panel1.Controls.Add(this.elTextBoxOR);
            this.panel1.Controls.Add(this.elTextBoxExact);
            this.panel1.Controls.Add(this.elTextBoxAND);
            this.panel1.Location = new System.Drawing.Point(14, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(666, 154);
            this.panel1.TabIndex = 25;
            // 
            // elButtonClearTextBoxOR
            // 
            this.elButtonClearTextBoxOR.BackColor = System.Drawing.Color.White;
            this.elButtonClearTextBoxOR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.elButtonClearTextBoxOR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.elButtonClearTextBoxOR.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.elButtonClearTextBoxOR.FlatAppearance.BorderSize = 0;
            this.elButtonClearTextBoxOR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.elButtonClearTextBoxOR.Location = new System.Drawing.Point(617, 109);
            this.elButtonClearTextBoxOR.Name = "elButtonClearTextBoxOR";
            this.elButtonClearTextBoxOR.Size = new System.Drawing.Size(20, 22);
            this.elButtonClearTextBoxOR.TabIndex = 40;
            this.elButtonClearTextBoxOR.UseVisualStyleBackColor = false;
            this.elButtonClearTextBoxOR.Visible = false;
            this.elButtonClearTextBoxOR.Click += new System.EventHandler(this.elButtonClearTextBoxOR_Click);
            // 
            // elButtonClearTextBoxExact
            // 
            this.elButtonClearTextBoxExact.BackColor = System.Drawing.Color.White;
            this.elButtonClearTextBoxExact.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.elButtonClearTextBoxExact.Cursor = System.Windows.Forms.Cursors.Hand;
            this.elButtonClearTextBoxExact.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.elButtonClearTextBoxExact.FlatAppearance.BorderSize = 0;
            this.elButtonClearTextBoxExact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.elButtonClearTextBoxExact.Location = new System.Drawing.Point(617, 66);
            this.elButtonClearTextBoxExact.Name = "elButtonClearTextBoxExact";
            this.elButtonClearTextBoxExact.Size = new System.Drawing.Size(20, 22);
            this.elButtonClearTextBoxExact.TabIndex = 39;
            this.elButtonClearTextBoxExact.UseVisualStyleBackColor = false;
            this.elButtonClearTextBoxExact.Visible = false;
            this.elButtonClearTextBoxExact.Click += new System.EventHandler(this.elButtonClearTextBoxExact_Click);
            // 
            // elButtonClearTextBoxAND
            // 
            this.elButtonClearTextBoxAND.BackColor = System.Drawing.Color.White;
            this.elButtonClearTextBoxAND.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.elButtonClearTextBoxAND.Cursor = System.Windows.Forms.Cursors.Hand;
            this.elButtonClearTextBoxAND.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.elButtonClearTextBoxAND.FlatAppearance.BorderSize = 0;
            this.elButtonClearTextBoxAND.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.elButtonClearTextBoxAND.Location = new System.Drawing.Point(617, 23);
            this.elButtonClearTextBoxAND.Name = "elButtonClearTextBoxAND";
            this.elButtonClearTextBoxAND.Size = new System.Drawing.Size(20, 22);
            this.elButtonClearTextBoxAND.TabIndex = 38;
            this.elButtonClearTextBoxAND.UseVisualStyleBackColor = false;
            this.elButtonClearTextBoxAND.Visible = false;
            this.elButtonClearTextBoxAND.Click += new System.EventHandler(this.elButtonClearTextBoxAND_Click);
            // 
            // elLabel4
            // 
            link5.Enable = false;
            link5.ForeColor = System.Drawing.Color.Blue;
            link5.Underline = true;
            this.elLabel4.Link = link5;
            this.elLabel4.Location = new System.Drawing.Point(20, 110);
            this.elLabel4.Name = "elLabel4";
            this.elLabel4.Size = new System.Drawing.Size(160, 20);
            this.elLabel4.TabIndex = 28;
            this.elLabel4.Text = "elLabel4";
            this.elLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // elLabel3
            // 
            link6.Enable = false;
            link6.ForeColor = System.Drawing.Color.Blue;
            link6.Underline = true;
            this.elLabel3.Link = link6;
            this.elLabel3.Location = new System.Drawing.Point(20, 66);
            this.elLabel3.Name = "elLabel3";
            this.elLabel3.Size = new System.Drawing.Size(160, 20);
            this.elLabel3.TabIndex = 27;
            this.elLabel3.Text = "elLabel3";
            this.elLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // elLabel2
            // 
            this.elLabel2.AutoEllipsis = true;
            link4.Enable = false;
            link4.ForeColor = System.Drawing.Color.Blue;
            link4.Underline = true;
            this.elLabel2.Link = link4;
            this.elLabel2.Location = new System.Drawing.Point(20, 21);
            this.elLabel2.Name = "elLabel2";
            this.elLabel2.Size = new System.Drawing.Size(160, 20);
            this.elLabel2.TabIndex = 26;
            this.elLabel2.Text = "elLabel2";
            this.elLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // elTextBoxOR
            // 
            this.elTextBoxOR.Location = new System.Drawing.Point(186, 108);
            this.elTextBoxOR.Name = "elTextBoxOR";
            this.elTextBoxOR.Size = new System.Drawing.Size(452, 20);
            this.elTextBoxOR.TabIndex = 2;
            this.elTextBoxOR.TextChanged += new System.EventHandler(this.elTextBoxOR_TextChanged);
            // 
            // elTextBoxExact
            // 
            this.elTextBoxExact.Location = new System.Drawing.Point(186, 65);
            this.elTextBoxExact.Name = "elTextBoxExact";
            this.elTextBoxExact.Size = new System.Drawing.Size(452, 20);
            this.elTextBoxExact.TabIndex = 1;
            this.elTextBoxExact.TextChanged += new System.EventHandler(this.elTextBoxExact_TextChanged);
            // 
            // elTextBoxAND
            // 
            this.elTextBoxAND.Location = new System.Drawing.Point(186, 22);
            this.elTextBoxAND.Name = "elTextBoxAND";
            this.elTextBoxAND.Size = new System.Drawing.Size(452, 20);
            this.elTextBoxAND.TabIndex = 0;
            this.elTextBoxAND.TextChanged += new System.EventHandler(this.elTextBoxAND_TextChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(703, 240);
            this.tabControl1.TabIndex = 27;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.elLabel5);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(695, 214);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // elLabel5
            // 
            link1.Enable = false;
            link1.ForeColor = System.Drawing.Color.Blue;
            link1.Underline = true;
            this.elLabel5.Link = link1;
            this.elLabel5.Location = new System.Drawing.Point(18, 141);
            this.elLabel5.Name = "elLabel5";
            this.elLabel5.Size = new System.Drawing.Size(652, 43);
            this.elLabel5.TabIndex = 27;
            this.elLabel5.Text = "elLabel5";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bClearQuickSearch);
            this.panel2.Controls.Add(this.elTextBoxQuickSearch);
            this.panel2.Location = new System.Drawing.Point(21, 37);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(652, 86);
            this.panel2.TabIndex = 1;
            // 
            // bClearQuickSearch
            // 
            this.bClearQuickSearch.BackColor = System.Drawing.Color.White;
            this.bClearQuickSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearQuickSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearQuickSearch.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearQuickSearch.FlatAppearance.BorderSize = 0;
            this.bClearQuickSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearQuickSearch.Location = new System.Drawing.Point(616, 34);
            this.bClearQuickSearch.Name = "bClearQuickSearch";
            this.bClearQuickSearch.Size = new System.Drawing.Size(20, 22);
            this.bClearQuickSearch.TabIndex = 37;
            this.bClearQuickSearch.UseVisualStyleBackColor = true;
            this.bClearQuickSearch.Visible = false;
            this.bClearQuickSearch.Click += new System.EventHandler(this.bClearQuickSearch_Click);
            // 
            // elTextBoxQuickSearch
            // 
            this.elTextBoxQuickSearch.Location = new System.Drawing.Point(14, 33);
            this.elTextBoxQuickSearch.Name = "elTextBoxQuickSearch";
            this.elTextBoxQuickSearch.Size = new System.Drawing.Size(623, 20);
            this.elTextBoxQuickSearch.TabIndex = 0;
            this.elTextBoxQuickSearch.TextChanged += new System.EventHandler(this.elTextBoxQuickSearch_TextChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.elLabel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(695, 214);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // elLabel1
            // 
            link2.Enable = false;
            link2.ForeColor = System.Drawing.Color.Blue;
            link2.Underline = true;
            this.elLabel1.Link = link2;
            this.elLabel1.Location = new System.Drawing.Point(21, 11);
            this.elLabel1.Name = "elLabel1";
            this.elLabel1.Size = new System.Drawing.Size(497, 28);
            this.elLabel1.TabIndex = 24;
            this.elLabel1.Text = "elLabel1";
            // 
            // elButtonClearTab1
            // 
            this.elButtonClearTab1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.elButtonClearTab1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.elButtonClearTab1.Location = new System.Drawing.Point(12, 255);
            this.elButtonClearTab1.Name = "elButtonClearTab1";
            this.elButtonClearTab1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.elButtonClearTab1.Size = new System.Drawing.Size(94, 26);
            this.elButtonClearTab1.TabIndex = 30;
            this.elButtonClearTab1.Text = "button2";
            this.elButtonClearTab1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.elButtonClearTab1.UseVisualStyleBackColor = true;
            this.elButtonClearTab1.Click += new System.EventHandler(this.elButtonClearTab1_Click);
            // 
            // elButtonAddTab1
            // 
            this.elButtonAddTab1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.elButtonAddTab1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.elButtonAddTab1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.elButtonAddTab1.Location = new System.Drawing.Point(457, 255);
            this.elButtonAddTab1.Name = "elButtonAddTab1";
            this.elButtonAddTab1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.elButtonAddTab1.Size = new System.Drawing.Size(94, 26);
            this.elButtonAddTab1.TabIndex = 28;
            this.elButtonAddTab1.Text = "button2";
            this.elButtonAddTab1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.elButtonAddTab1.UseVisualStyleBackColor = true;
            this.elButtonAddTab1.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // elButtonCancelTab1
            // 
            this.elButtonCancelTab1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.elButtonCancelTab1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.elButtonCancelTab1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.elButtonCancelTab1.Location = new System.Drawing.Point(583, 255);
            this.elButtonCancelTab1.Name = "elButtonCancelTab1";
            this.elButtonCancelTab1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.elButtonCancelTab1.Size = new System.Drawing.Size(94, 26);
            this.elButtonCancelTab1.TabIndex = 29;
            this.elButtonCancelTab1.Text = "button1";
            this.elButtonCancelTab1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.elButtonCancelTab1.UseVisualStyleBackColor = true;
            this.elButtonCancelTab1.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // frmAddKeyword
            // 
            this.AcceptButton = this.elButtonAddTab1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.elButtonCancelTab1;
            this.ClientSize = new System.Drawing.Size(703, 293);
            this.Controls.Add(this.elButtonClearTab1);
            this.Controls.Add(this.elButtonAddTab1);
            this.Controls.Add(this.elButtonCancelTab1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddKeyword";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmAddKeyword";
            this.Load += new System.EventHandler(this.frmAddKeyword_Load);
            this.Activated += new System.EventHandler(this.frmAddKeyword_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The chained assignment gives all eight controls the same Font instance from Global.
        /// </summary>
        private void SetFont() {
            elLabel1.Font =
            elLabel2.Font =
            elLabel3.Font =
            elLabel4.Font =
            elTextBoxAND.Font =
            elTextBoxExact.Font =
            elTextBoxOR.Font =
            elTextBoxQuickSearch.Font = Global.ELTextFont;
            elLabel5.Font = Global.ELTextFontSmall;
        }

        /// <summary>
        /// Every string is looked up by the current Localizable.lang index. Labels are built from
        /// LabelTextItem pieces, and the middle piece of labels 2 to 4 is the only one passed true.
        /// </summary>
        private void SetLocal() {
            //Тексты
            Text = Localizable.frmAddKeyword.Header[Localizable.lang];
            tabPage1.Text = Localizable.frmAddKeyword.Tab1[Localizable.lang];
            tabPage2.Text = Localizable.frmAddKeyword.Tab2[Localizable.lang];
            elLabel1.List.Clear();
            elLabel1.List.Add(new LabelTextItem(Localizable.frmAddKeyword.InputKeyword[Localizable.lang], false, Global.ELForeColor));
            elLabel2.List.Clear();
            elLabel2.List.Add(new LabelTextItem(Localizable.frmAddKeyword.With1[Localizable.lang], false, Global.ELForeColor));
            elLabel2.List.Add(new LabelTextItem(Localizable.frmAddKeyword.All[Localizable.lang], true, Global.ELForeColor));
            elLabel2.List.Add(new LabelTextItem(Localizable.frmAddKeyword.Words[Localizable.lang], false, Global.ELForeColor));
            elLabel3.List.Clear();
            elLabel3.List.Add(new LabelTextItem(Localizable.frmAddKeyword.With2[Localizable.lang], false, Global.ELForeColor));
            elLabel3.List.Add(new LabelTextItem(Localizable.frmAddKeyword.Exact[Localizable.lang], true, Global.ELForeColor));
            elLabel4.List.Clear();
            elLabel4.List.Add(new LabelTextItem(Localizable.frmAddKeyword.With2[Localizable.lang], false, Global.ELForeColor));
            elLabel4.List.Add(new LabelTextItem(Localizable.frmAddKeyword.Any[Localizable.lang], true, Global.ELForeColor));
            elLabel4.List.Add(new LabelTextItem(Localizable.frmAddKeyword.OfWords[Localizable.lang], false, Global.ELForeColor));
            elLabel5.List.Clear();
            elLabel5.List.Add(new LabelTextItem(Localizable.frmAddKeyword.Comments[Localizable.lang], false, Global.ELForeColor));
            //Локализуем кнопки
            elButtonAddTab1.Text    = Localizable.LButtons.buttonAdd[Localizable.lang];
            elButtonCancelTab1.Text = Localizable.LButtons.buttonCancel[Localizable.lang];
            elButtonClearTab1.Text  = Localizable.LButtons.buttonClear[Localizable.lang];
        }

        /// <summary>
        /// Resource names are formed from the namespace of the entry point's type, so the images
        /// must be embedded under that namespace; a missing name makes GetManifestResourceStream
        /// return null and Image.FromStream throw. The four field clear buttons share one Image
        /// instance.
        /// </summary>
        private void SetImages() {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
	        string resourceNamespace = myAssembly.EntryPoint.ReflectedType.Namespace;
            //Кнопки
            elButtonAddTab1.Image    = Image.FromStream(myAssembly.GetManifestResourceStream(resourceNamespace + ".Resources.Add_16x16.png"));
            elButtonCancelTab1.Image = Image.FromStream(myAssembly.GetManifestResourceStream(resourceNamespace + ".Resources.Cancel_16x16.png"));
            elButtonClearTab1.Image  = Image.FromStream(myAssembly.GetManifestResourceStream(resourceNamespace + ".Resources.broom.png"));
            //Кнопки очистки полей
            bClearQuickSearch.Image = 
            elButtonClearTextBoxAND.Image = 
            elButtonClearTextBoxExact.Image = 
            elButtonClearTextBoxOR.Image = Image.FromStream(myAssembly.GetManifestResourceStream(resourceNamespace + ".Resources.broom.png"));
            panel1.BackColor = 
            panel2.BackColor = Global.ELHighLightColor;
        }

        #endregion

        /// <summary>
        /// Clears whichever tab is selected, index 0 or 1.
        /// </summary>
        private void elButtonClearTab1_Click(object sender, EventArgs e) {
            ClearTextValues(tabControl1.SelectedIndex);
        }

        private void elButtonClearTab2_Click(object sender, EventArgs e) {
            ClearTextValues(1);
            elTextBoxAND.Focus();
        }

        /// <summary>
        /// Index above 0 means the three-field tab, whose boxes are written into the existing
        /// object; on tab 0 a new Keywords is parsed from the quick-search text. For example, with
        /// tab 0 selected, only the quick-search box decides the result, whatever the field boxes
        /// hold. Controls keep their text after the dialog closes, so this can be read once
        /// ShowDialog returns.
        /// </summary>
        public string  GetQueryResult() {
            if(tabControl1.SelectedIndex > 0) {
                keywords.SetValues(elTextBoxAND.Text,elTextBoxExact.Text,elTextBoxOR.Text);
            } else {
                keywords = new Tools.Keywords(elTextBoxQuickSearch.Text);
            }
            return keywords.GetString();
        }

        /// <summary>
        /// Activated fires each time the form gains focus, and it always puts the caret at the end
        /// of the quick-search text, whichever tab is selected.
        /// </summary>
        private void frmAddKeyword_Activated(object sender, EventArgs e) {
            elTextBoxQuickSearch.Focus();
            elTextBoxQuickSearch.Select(elTextBoxQuickSearch.Text.Length, 0);
        }

        /// <summary>
        /// SelectedIndexChanged fires after the change, so index 0 means the user just left the
        /// field tab. Those fields are pushed into keywords and redisplayed as one quick-search
        /// string.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            if(tabControl1.SelectedIndex == 0) {
                keywords.SetValues(elTextBoxAND.Text,elTextBoxExact.Text,elTextBoxOR.Text);
                SetTextValues(0);
                elTextBoxQuickSearch.Focus();
                elTextBoxQuickSearch.Select(elTextBoxQuickSearch.Text.Length, 0);
            } else {
                // With two tabs, this branch means the user left tab 0. Its text is parsed into a
                // new object and split across the three field boxes.
                keywords = new Tools.Keywords(elTextBoxQuickSearch.Text);
                SetTextValues(1);
                elTextBoxAND.Focus();
                elTextBoxAND.Select(elTextBoxAND.Text.Length, 0);
            }
        }

        #region Кнопок

        // Quick Search
        private void elTextBoxQuickSearch_TextChanged(object sender, EventArgs e) {
            // Each box is paired with its own clear button; the same pattern repeats for AND,
            // exact and OR below.
            OnTextChanged(elTextBoxQuickSearch, bClearQuickSearch);
        }

        private void bClearQuickSearch_Click(object sender, EventArgs e) {
            OnClear(elTextBoxQuickSearch, bClearQuickSearch);
        }

        // AND
        private void elTextBoxAND_TextChanged(object sender, EventArgs e) {
            OnTextChanged(elTextBoxAND, elButtonClearTextBoxAND);
        }
        private void elButtonClearTextBoxAND_Click(object sender, EventArgs e) {
            OnClear(elTextBoxAND, elButtonClearTextBoxAND);
        }
        
        // Exact      
        private void elTextBoxExact_TextChanged(object sender, EventArgs e) {
            OnTextChanged(elTextBoxExact, elButtonClearTextBoxExact);
        }
        private void elButtonClearTextBoxExact_Click(object sender, EventArgs e) {
            OnClear(elTextBoxExact, elButtonClearTextBoxExact);
        }

        // OR
        private void elTextBoxOR_TextChanged(object sender, EventArgs e) {
            OnTextChanged(elTextBoxOR, elButtonClearTextBoxOR);
        }
        private void elButtonClearTextBoxOR_Click(object sender, EventArgs e) {
            OnClear(elTextBoxOR, elButtonClearTextBoxOR);
        }

        // Общие
        private void OnTextChanged(ELTextBox textbox, ELButton button) {
            // Any non-empty text, even only spaces, shows the button. This also runs on
            // programmatic Text assignments, so Load and tab switches move focus box by box, and
            // the tab handler refocuses afterwards for that reason.
            if(textbox.Text != "") {
                button.Enabled = true;
                button.Visible = true;
            } else {
                button.Enabled = false;
                button.Visible = false;
            }
            textbox.Focus();
        }

        private void OnClear(ELTextBox textbox, ELButton button) {
            // Setting Text raises TextChanged only if the text actually changes. The explicit hide
            // below keeps the button hidden even when the box was already empty.
            textbox.Text = "";
            button.Enabled = false;
            button.Visible = false;
            textbox.Focus();
        }
        #endregion
    }
}
