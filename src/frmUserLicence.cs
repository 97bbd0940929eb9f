/*
 * Load localizes the caption and the button, adds and sizes the two columns, then calls FillGrid.
 * FillGrid adds one row per licence property in a fixed order, followed by a bold restrictions
 * heading and the restriction rows. Every label and value text is looked up by Localizable.lang.
 * The grid is read-only and has no add row, so it only displays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Shows Global.UserLicence, the licence received at login, as Property/Value rows.
    /// </summary>
    public class frmUserLicence : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ELGrid elGrid1;
        private ELButton elButton1;

        public frmUserLicence()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmUserLicence_Load(object sender, EventArgs e)
        {
            Text = Localizable.MenuItems.Title[Localizable.lang];
            elButton1.Text = Localizable.LButtons.buttonOK[Localizable.lang];
            elButton1.ForeColor = Global.ELForeColor;

            elGrid1.Columns.Add("Element", Localizable.frmUserLicence.Element[Localizable.lang]);
            elGrid1.Columns.Add("Value", Localizable.frmUserLicence.Value[Localizable.lang]);
            elGrid1.Columns[0].Width = 480;
            // The value column takes what is left of the grid width: at the designer width of 720
            // it is 720 - 20 - 480 = 220.
            elGrid1.Columns[1].Width = elGrid1.Width - 20 - elGrid1.Columns[0].Width;
            elGrid1.Columns[0].DefaultCellStyle.ForeColor = Global.ELForeColor;
            FillGrid();
        }

        /// <summary>
        /// An empty list of jurisdictions or thematics means that all of them are allowed.
        /// </summary>
        private void FillGrid()
        {
            // Boolean rights are shown as Allowed or Not allowed in the current language.
            elGrid1.Rows.Add(Localizable.frmUserLicence.AllowCopy[Localizable.lang], Global.UserLicence.AllowCopy ? Localizable.frmUserLicence.Values.Allowed[Localizable.lang] : Localizable.frmUserLicence.Values.NotAllowed[Localizable.lang]);
            elGrid1.Rows.Add(Localizable.frmUserLicence.AllowPrint[Localizable.lang], Global.UserLicence.AllowPrint ? Localizable.frmUserLicence.Values.Allowed[Localizable.lang] : Localizable.frmUserLicence.Values.NotAllowed[Localizable.lang]);
            elGrid1.Rows.Add(Localizable.frmUserLicence.DateExpiration[Localizable.lang], Global.UserLicence.DateExpiration.ToLongDateString());
            elGrid1.Rows.Add(Localizable.frmUserLicence.MaxOpenDocs[Localizable.lang], Global.UserLicence.MaxOpenDocs.ToString());
            elGrid1.Rows.Add(Localizable.frmUserLicence.MaxSessions[Localizable.lang], Global.UserLicence.MaxSessions.ToString());

            // The restrictions follow under their own bold heading.
            int index = elGrid1.Rows.Add(Localizable.frmUserLicence.Restrictions[Localizable.lang], "");
            // Rows.Add returns the index of the new row, which is used here to set its font.
            elGrid1.Rows[index].DefaultCellStyle.Font = Global.ELBoldTextFont;

            List<string> parts = new List<string>();
            // A null list is skipped, and ids with no entry in SpravParts are left out. An empty
            // result shows All.
            if (Global.UserLicence.Jurisdictions != null)
                foreach (int id in Global.UserLicence.Jurisdictions)
                    if (Global.SpravParts.GetItemById(id) != null)
                        parts.Add(Global.SpravParts.GetItemById(id).Name);
            elGrid1.Rows.Add(Localizable.frmUserLicence.Jurisdictions[Localizable.lang], parts.Count > 0 ? String.Join(", ", parts.ToArray()) : Localizable.frmUserLicence.Values.All[Localizable.lang]);

            List<string> thematics = Tools.ThematicsToShow(Global.UserLicence.Thematics);
            // A null result from ThematicsToShow is treated like an empty one and shows All.
            elGrid1.Rows.Add(Localizable.frmUserLicence.Thematics[Localizable.lang], thematics != null && thematics.Count > 0 ? String.Join(", ", thematics.ToArray()) : Localizable.frmUserLicence.Values.All[Localizable.lang]);

            // Unlike the rights above, this one is shown as Yes or No.
            elGrid1.Rows.Add(Localizable.frmUserLicence.AllowAllOriginalParts[Localizable.lang], Global.UserLicence.AllowAllOriginalParts ? Localizable.frmUserLicence.Values.Yes[Localizable.lang] : Localizable.frmUserLicence.Values.No[Localizable.lang]);
            // Clears the selection the grid makes when rows are added, so no row starts
            // highlighted.
            elGrid1.ClearSelection();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.elGrid1 = new Client.ELGrid();
            this.elButton1 = new Client.ELButton();
            this.SuspendLayout();
            // 
            // elGrid1
            // 
            this.elGrid1.AllowUserToAddRows = false;
            this.elGrid1.AllowUserToResizeRows = false;
            this.elGrid1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.elGrid1.BackgroundColor = System.Drawing.Color.White;
            this.elGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elGrid1.DefaultCellStyle.Font = Global.ELTextFont;
            this.elGrid1.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(0, 3, 10, 3);
            this.elGrid1.DefaultCellStyle.SelectionBackColor = Global.ELSelectionColor;
            this.elGrid1.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.elGrid1.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.elGrid1.Location = new System.Drawing.Point(20, 20);
            this.elGrid1.MultiSelect = false;
            this.elGrid1.Name = "elGrid1";
            this.elGrid1.OwnAutoSizeRowsMode = true;
            this.elGrid1.ReadOnly = true;
            this.elGrid1.RowHeadersVisible = false;
            this.elGrid1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.elGrid1.Size = new System.Drawing.Size(720, 230);
            this.elGrid1.TabIndex = 0;
            // 
            // elButton1
            // 
            this.elButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.elButton1.Location = new System.Drawing.Point(665, 265);
            this.elButton1.Name = "elButton1";
            this.elButton1.Size = new System.Drawing.Size(75, 23);
            this.elButton1.TabIndex = 1;
            this.elButton1.Text = "OK";
            this.elButton1.UseVisualStyleBackColor = true;
            // 
            // frmUserLicence
            // 
            this.AcceptButton = this.elButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(760, 305);
            this.Controls.Add(this.elGrid1);
            this.Controls.Add(this.elButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserLicence";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmUserLicence";
            this.Load += new System.EventHandler(this.frmUserLicence_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
