/*
 * Shows a web page in a browser control that fills the form. On load it sets the caption from the
 * localized title for the current language and navigates to Global.SupportURL only when that
 * address is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// MDI child showing the support page at Global.SupportURL.
    /// </summary>
    public class frmSupport : Form
    {
        private System.ComponentModel.IContainer components = null;
        private WebBrowser webBrowser1;

        public frmSupport()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // form's disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmSupport_Load(object sender, EventArgs e)
        {
            Text = Localizable.frmSupport.Title[Localizable.lang];
            // The address comes with the login; before one the page stays empty.
            if (Global.SupportURL != null)
                webBrowser1.Url = new Uri(Global.SupportURL);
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
            // frmSupport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(772, 469);
            this.Controls.Add(this.webBrowser1);
            this.Name = "frmSupport";
            this.Text = "frmSupport";
            this.Load += new System.EventHandler(this.frmSupport_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
