/*
 * Shows a borderless child panel that lists either a document's property rows or its comment rows
 * in a read-only grid. The constructor stores the document, the mode and the container rectangle,
 * then sizes the form through SetSize. The Load handler then calls CreateForm, which adds the
 * close button and the header, and then either a no-comments label or the grid. FormatGrid sets
 * the grid's columns for the mode before FillComments or FillProperties adds the rows. The close
 * button, Escape and Enter all lead to FormClosed, which closes Shadow and resets the parent's
 * MinimumSize, so Shadow must be assigned before the panel closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Child (non top-level) panel showing either the properties of a document or its comments.
    /// It is placed over a TransparentForm shadow, which it closes when it closes.
    /// </summary>
    public class frmInform : Form
    {
        #region Fields
        ELButton elButtonClose = new ELButton();
        /// <summary>
        /// Only SetSize reads this rectangle. Its Width and Height, less the shadow margins, become
        /// the form's size.
        /// </summary>
        Rectangle Container = new Rectangle();

        ELLabel ELLHeader = new ELLabel();
        ELLabel ELLNoComments = new ELLabel();
        ELGrid ELGrid1 = new ELGrid();

        /// <summary>
        /// Set once in the constructor and read by CreateForm and FillProperties/FillComments.
        /// </summary>
        AS.DocItem Doc;
        /// <summary>
        /// Chooses the mode everywhere: the header text, whether the no-comments label appears, the
        /// column layout and which fill method runs.
        /// </summary>
        bool Comments;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        #endregion

        #region Props
        /// <summary>
        /// Dereferenced in frmInform_FormClosed without a check, so the host must set it before the
        /// form can close.
        /// </summary>
        public TransparentForm Shadow { get; set; }
        #endregion

        #region Construct/Destruct

        /// <summary>
        /// comments false shows the document's properties, true its comments. Controls are built
        /// in Load, once SetSize has fixed the Width.
        /// </summary>
        public frmInform(AS.DocItem doc, bool comments, Rectangle container)
        {
            InitializeComponent();

            // A form with TopLevel false can be added to another control's Controls like a panel.
            // KeyPreview lets frmInform_KeyDown see Escape and Enter even while the grid has
            // focus.
            TopLevel = false;
            KeyPreview = true;
            this.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            Doc = doc;
            Comments = comments;
            Container = container;
            Text = comments ? Localizable.Inform.Comments[Localizable.lang] : Localizable.Inform.DocPropertiesTitle[Localizable.lang];
            SetSize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region SetSize/CreateForm

        //устанавливает размер формы по растягиваемой панели и размер отбрасываемой тени
        public void SetSize()
        {
            // Example: a container 600 wide and 400 high, with a left margin of 10 and a bottom
            // margin of 10, gives a 590×390 form.
            Size = new Size(Container.Width - Global.ShadowMargins.LeftMargin, Container.Height - Global.ShadowMargins.BottomMargin);
        }

        //создает элементы формы
        private void CreateForm()
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

            #region elButtonClose
            elButtonClose.Size = new Size(16, 16);
            // GetManifestResourceStream looks up the embedded resource by its full manifest name
            // and returns null if that name does not match, so a renamed image breaks this line.
            elButtonClose.Image = Image.FromStream(thisExe.GetManifestResourceStream("Client.Resources.Close16x16.png"));
            // Uses Width, which the constructor's SetSize has already fixed. A 590-wide form puts
            // the 16-pixel button at x = 590 - 16 - 10 = 564.
            elButtonClose.Location = new Point(this.Width - elButtonClose.Width - 10, 10);
            elButtonClose.Click += new EventHandler(elButtonClose_Click);
            panel1.Controls.Add(elButtonClose);
            #endregion

            #region LBHeader
            ELLHeader.Font = Global.ELH2Font;
            ELLHeader.ForeColor = Global.ELForeColor;
            ELLHeader.Text = Comments ? Localizable.Inform.Comments[Localizable.lang] : Localizable.Inform.DocPropertiesHeader[Localizable.lang];
            ELLHeader.Location = new Point(20, 20);
            // Keeps a 20-pixel margin on both sides, the same width the grid and the no-comments
            // label get.
            ELLHeader.Width = this.Width - 40;
            panel1.Controls.Add(ELLHeader);
            #endregion

            // A document without comments gets a line of text instead of an empty grid.
            if (Comments && (Doc.Comments == null || Doc.Comments.Length == 0))
            {
                ELLNoComments.Font = Global.ELTextFont;
                ELLNoComments.ForeColor = Global.ELForeColor;
                ELLNoComments.Text = Localizable.Inform.NoComments[Localizable.lang];
                ELLNoComments.Location = new Point(ELLHeader.Location.X, ELLHeader.Location.Y + ELLHeader.Height + 20);
                ELLNoComments.Width = this.Width - 40;
                panel1.Controls.Add(ELLNoComments);
                // The early return skips the grid entirely, including FormatGrid and the Focus
                // call below.
                return;
            }

            #region elGrid1
            ELGrid1.Location = new Point(ELLHeader.Location.X, ELLHeader.Location.Y + ELLHeader.Height + 20);
            // The grid fills the height down to 20 pixels above the bottom edge. With a 390-high
            // form and a header 23 high at y = 20, the grid starts at 63 and is 390 - 63 - 20 =
            // 307 high.
            ELGrid1.Size = new Size(this.Width - 40, this.Height - ELGrid1.Location.Y - 20);
            FormatGrid();
            if (Comments)
                FillComments();
            else
                FillProperties();
            panel1.Controls.Add(ELGrid1);
            #endregion

            ELGrid1.Focus();
        }
        #endregion

        #region FormatGrid
        private void FormatGrid()
        {
            ELGrid1.BackgroundColor = Color.White;
            ELGrid1.BorderStyle = BorderStyle.None;
            ELGrid1.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
            ELGrid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ELGrid1.DefaultCellStyle.SelectionBackColor = Global.ELSelectionColor;
            ELGrid1.DefaultCellStyle.SelectionForeColor = Color.Black;
            ELGrid1.DefaultCellStyle.Font = Global.ELTextFont;
            ELGrid1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ELGrid1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            ELGrid1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            ELGrid1.ReadOnly = true;
            ELGrid1.AllowUserToAddRows = false;
            ELGrid1.AllowUserToResizeRows = false;
            ELGrid1.MultiSelect = false;
            ELGrid1.RowHeadersVisible = false;
            // Together with WrapMode True, each row grows in height to fit its wrapped text.
            ELGrid1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            ELGrid1.OwnAutoSizeRowsMode = true;
            ELGrid1.DefaultCellStyle.Padding = new Padding(0, 3, 10, 3);
            ELGrid1.ScrollBars = ScrollBars.Vertical;

            // The properties have a name column and a value column; the comments have Date,
            // Comment and Source, with the comment taking the remaining width.
            if (Comments)
            {
                ELGrid1.ColumnHeadersVisible = true;
                ELGrid1.Columns.Add("Date", Localizable.Inform.Date[Localizable.lang]);
                ELGrid1.Columns.Add("Comment", Localizable.Inform.Comment[Localizable.lang]);
                ELGrid1.Columns.Add("Source", Localizable.Inform.Source[Localizable.lang]);
                ELGrid1.Columns[0].Width = 100;
                ELGrid1.Columns[2].Width = 200;
                // 20 pixels of the grid width are left to no column, the space of the vertical
                // scroll bar. A 550-wide grid gives the comment column 550 - 20 - 100 - 200 = 230.
                ELGrid1.Columns[1].Width = ELGrid1.Width - 20 - ELGrid1.Columns[0].Width - ELGrid1.Columns[2].Width;
            }
            else
            {
                ELGrid1.ColumnHeadersVisible = false;
                ELGrid1.Columns.Add("Element", "");
                ELGrid1.Columns.Add("Value", "");
                // Integer arithmetic splits the usable width 2:3. For a 550-wide grid, (530 × 2) /
                // 5 = 212 for names and 530 - 212 = 318 for values.
                ELGrid1.Columns[0].Width = (ELGrid1.Width - 20) * 2 / 5;
                ELGrid1.Columns[1].Width = ELGrid1.Width - 20 - ELGrid1.Columns[0].Width;
                ELGrid1.Columns[0].DefaultCellStyle.ForeColor = Global.ELForeColor;
            }
        }
        #endregion

        #region FillGrid
        private void FillComments()
        {
            // Each comment becomes one row. The date is shown as a short date in the current
            // culture, and comments appear in array order.
            foreach (AS.CommentItem item in Doc.Comments)
                ELGrid1.Rows.Add(item.Date.ToShortDateString(), item.Comment, item.Source);
        }

        /// <summary>
        /// Reference values that cannot be found, and empty dates and texts, are shown as "—".
        /// </summary>
        private void FillProperties()
        {
            AddRow(Localizable.frmDocList.Name[Localizable.lang], Doc.Name);
            AddRow(Localizable.frmDocList.OName[Localizable.lang], Doc.OName);
            // The id is a number and so is always present. The document number alone falls back to
            // a localized "no number" text rather than the dash.
            AddRow(Localizable.frmDocList.DocId[Localizable.lang], Doc.Id.ToString());
            AddRow(Localizable.frmDocList.DocNumber[Localizable.lang], String.IsNullOrEmpty(Doc.DocNumber) ? Localizable.Inform.NoNumber[Localizable.lang] : Doc.DocNumber);
            AddRow(Localizable.frmDocList.DateAccept[Localizable.lang], DateText(Doc.DateAccept));
            AddRow(Localizable.frmDocList.DateEntry[Localizable.lang], DateText(Doc.DateEntry));
            AddRow(Localizable.frmDocList.Revision[Localizable.lang], DateText(Doc.Revision));
            // Each reference lookup runs twice: once for the null test and once for the name. An
            // id with no entry gives "", which AddRow turns into "—".
            AddRow(Localizable.frmDocList.DocType[Localizable.lang], Global.SpravDocTypes.GetItemById(Doc.DocType) != null ? Global.SpravDocTypes.GetItemById(Doc.DocType).Name : "");
            AddRow(Localizable.frmDocList.Status[Localizable.lang], Global.SpravStatus.GetItemById(Doc.Status) != null ? Global.SpravStatus.GetItemById(Doc.Status).Name : "");
            AddRow(Localizable.frmDocList.Part[Localizable.lang], Global.SpravParts.GetItemById(Doc.Part) != null ? Global.SpravParts.GetItemById(Doc.Part).Name : "");
            AddRow(Localizable.frmDocList.Org[Localizable.lang], Global.SpravOrgs.GetItemById(Doc.Org) != null ? Global.SpravOrgs.GetItemById(Doc.Org).Name : "");
            AddRow(Localizable.frmDocList.Regulator[Localizable.lang], Global.SpravOrgsReg.GetItemById(Doc.OrgReg) != null ? Global.SpravOrgsReg.GetItemById(Doc.OrgReg).Name : "");
            AddRow(Localizable.frmDocList.Publisher[Localizable.lang], Global.SpravPress.GetItemById(Doc.Press) != null ? Global.SpravPress.GetItemById(Doc.Press).Name : "");
            // ThematicsToShow may return null, which is shown as "—". Otherwise the names are
            // joined with ", ".
            List<string> thematics = Tools.ThematicsToShow(Doc.Thematics);
            AddRow(Localizable.frmDocList.Thematics[Localizable.lang], thematics != null ? String.Join(", ", thematics.ToArray()) : "");
            AddRow(Localizable.frmDocList.Lang[Localizable.lang], Global.SpravLangs.GetItemById(Doc.Lang) != null ? Global.SpravLangs.GetItemById(Doc.Lang).Name : "");
        }

        private void AddRow(string name, string value)
        {
            // Every null or empty value, whatever its source, becomes an em dash.
            ELGrid1.Rows.Add(name, String.IsNullOrEmpty(value) ? "—" : value);
        }

        private static string DateText(DateTime date)
        {
            // DateTime.MinValue stands for "no date" and yields "", so AddRow shows "—". Any other
            // date is written in the current culture's long format.
            return date == DateTime.MinValue ? "" : date.ToLongDateString();
        }
        #endregion

        #region EventHandlers
        private void elButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmInform_Load(object sender, EventArgs e)
        {
            CreateForm();
        }

        private void frmInform_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape or Enter without Ctrl closes the panel and marks the key handled. With Ctrl
            // held, the key passes on unhandled.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
                if (!e.Control)
                {
                    Close();
                    e.Handled = true;
                }
        }

        private void frmInform_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the shadow form drawn behind the panel and sets the parent's minimum size
            // back to zero.
            Shadow.Close();
            this.Parent.MinimumSize = new Size(0, 0);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 252);
            this.panel1.TabIndex = 0;
            // 
            // frmInform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(386, 252);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmInform";
            this.Text = "frmInform";
            this.Load += new System.EventHandler(this.frmInform_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInform_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInform_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
