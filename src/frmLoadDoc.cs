/*
 * Shows a small modal window and, once it is visible, fetches the document with the given id from
 * the server. It publishes the answer in DocEntry and closes itself. The caller constructs the
 * window with the id, shows it with ShowDialog and reads DocEntry afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Small modal window shown while a document with its content is fetched from the server. It
    /// closes with OK once the answer has come; DocEntry is null when the fetch failed.
    /// </summary>
    public class frmLoadDoc : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ELLabel elLabel1;

        int DocId;

        /// <summary>
        /// The private setter leaves frmLoadDoc_Shown as the only writer.
        /// </summary>
        public AS.DocEntry DocEntry { get; private set; }

        public frmLoadDoc(int docId)
        {
            InitializeComponent();
            DocId = docId;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmLoadDoc_Load(object sender, EventArgs e)
        {
            Text = Localizable.frmLoadDoc.Title[Localizable.lang];
            elLabel1.Font = Global.ELTextFont;
            elLabel1.ForeColor = Global.ELForeColor;
            elLabel1.Text = Localizable.frmLoadDoc.Label[Localizable.lang];
        }

        /// <summary>
        /// The window is painted once before the call, which blocks until the server answers.
        /// </summary>
        private void frmLoadDoc_Shown(object sender, EventArgs e)
        {
            // Refresh paints the label synchronously, because the call below holds the UI thread.
            Refresh();
            Cursor = Cursors.WaitCursor;
            DocEntry = Global.nc.GetDocument(DocId, true);
            Cursor = Cursors.Default;
            // Assigning DialogResult on a modal form ends ShowDialog. It is set after every
            // completed call, whether or not a document came back.
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// ControlBox false hides the title-bar buttons, so the user cannot close the window from
        /// the title bar while it waits.
        /// </summary>
        private void InitializeComponent()
        {
            this.elLabel1 = new Client.ELLabel();
            this.SuspendLayout();
            // 
            // elLabel1
            // 
            this.elLabel1.Location = new System.Drawing.Point(20, 25);
            this.elLabel1.Name = "elLabel1";
            this.elLabel1.Size = new System.Drawing.Size(260, 20);
            this.elLabel1.TabIndex = 0;
            this.elLabel1.Text = "elLabel1";
            // 
            // frmLoadDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(300, 70);
            this.ControlBox = false;
            this.Controls.Add(this.elLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmLoadDoc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmLoadDoc";
            this.Load += new System.EventHandler(this.frmLoadDoc_Load);
            this.Shown += new System.EventHandler(this.frmLoadDoc_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
