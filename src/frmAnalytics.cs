using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// MDI child showing the online page at Global.OnlineURL, titled Analytics or Digest.
    /// </summary>
    public class frmAnalytics : Form
    {
        private System.ComponentModel.IContainer components = null;
        private WebBrowser webBrowser1;

        /// <summary>
        /// These callbacks are called without a null check, so the owner must assign them before the
        /// form is deactivated.
        /// </summary>
        public dOnDeactivateChildForm CbOnDeactivateChildForm = null;
        public dVoid CbShowMenu = null;
        public dVoid CbOnPrevious = null;
        public dVoid CbOnNext = null;

        private bool digest;

        /// <summary>
        /// Set by the owner before each Show; it only changes the title.
        /// </summary>
        public bool Digest
        {
            get { return digest; }
            set
            {
                digest = value;
                Text = digest ? Localizable.frmAnalytics.Digest[Localizable.lang] : Localizable.frmAnalytics.Analytics[Localizable.lang];
            }
        }

        public frmAnalytics()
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

        private void frmAnalytics_Load(object sender, EventArgs e)
        {
            webBrowser1.Url = new Uri(Global.OnlineURL);
        }

        private void frmAnalytics_Deactivate(object sender, EventArgs e)
        {
            // CbShowMenu runs only while the form is disposing and is the last MDI child.
            CbOnDeactivateChildForm(Disposing);
            if (Disposing && MdiParent.MdiChildren.Length == 1)
                CbShowMenu();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(772, 469);
            this.webBrowser1.TabIndex = 0;
            // 
            // frmAnalytics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(772, 469);
            this.Controls.Add(this.webBrowser1);
            this.Name = "frmAnalytics";
            this.Text = "frmAnalytics";
            this.Load += new System.EventHandler(this.frmAnalytics_Load);
            this.Deactivate += new System.EventHandler(this.frmAnalytics_Deactivate);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
