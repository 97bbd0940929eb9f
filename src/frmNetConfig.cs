/*
 * Load copies the stored proxy login and password into the two boxes and ticks the check box when
 * a login is present. The check box only enables or disables the boxes. On OK the click handler
 * runs before the dialog closes, because the OK button carries DialogResult.OK, so the options are
 * saved and applied before the caller sees the result. Cancel leaves Global.Options and the proxy
 * untouched.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Network settings: proxy identification on or off, with its login and password. OK stores
    /// them in Global.Options, writes the config and hands them to the running connection.
    /// </summary>
    public class frmNetConfig : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox checkBox1;
        private ELLabel elLabel1;
        private ELLabel elLabel2;
        private TextBox textBox1;
        private TextBox textBox2;
        private ELButton elButtonOK;
        private ELButton elButtonCancel;

        public frmNetConfig()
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

        /// <summary>
        /// Identification is on when a proxy login is stored, as NetCore decides it.
        /// </summary>
        private void frmNetConfig_Load(object sender, EventArgs e)
        {
            Text = Localizable.frmNetConfig.Title[Localizable.lang];
            checkBox1.Text = Localizable.frmNetConfig.CheckBox1[Localizable.lang];
            elLabel1.Text = Localizable.frmNetConfig.Label1[Localizable.lang];
            elLabel2.Text = Localizable.frmNetConfig.Label2[Localizable.lang];
            elButtonOK.Text = Localizable.LButtons.buttonOK[Localizable.lang];
            elButtonCancel.Text = Localizable.LButtons.buttonCancel[Localizable.lang];
            checkBox1.ForeColor = Global.ELForeColor;
            elLabel1.ForeColor = Global.ELForeColor;
            elLabel2.ForeColor = Global.ELForeColor;

            textBox1.Text = Global.Options.ProxyUserName;
            textBox2.Text = Global.Options.ProxyPassword;
            // Example: a login of "user" ticks the box, while a null or empty login leaves it
            // unticked.
            checkBox1.Checked = Global.Options.ProxyUserName != null && Global.Options.ProxyUserName != "";
            // Called by hand because setting Checked raises CheckedChanged only when the value
            // changes. With an empty login the box stays unticked, and without this call both text
            // boxes would stay enabled.
            checkBox1_CheckedChanged(checkBox1, EventArgs.Empty);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            textBox1.Enabled = checkBox1.Checked;
            textBox2.Enabled = checkBox1.Checked;
        }

        /// <summary>
        /// With identification off the login and password are cleared. The credentials are set on
        /// the proxy in the same way as NetCore does when it is created.
        /// </summary>
        private void elButtonOK_Click(object sender, EventArgs e)
        {
            // A ticked box with a blank or all-space login stores "", so the default credentials
            // are used below and the next Load shows the box unticked.
            Global.Options.ProxyUserName = checkBox1.Checked ? textBox1.Text.Trim() : "";
            Global.Options.ProxyPassword = checkBox1.Checked ? textBox2.Text.Trim() : "";
            Tools.WriteConfig(Global.ConfigFilePath);

            // Only the login decides here: a password without a login is still stored, but the
            // default credentials are used.
            if (Global.Options.ProxyUserName != "")
                Global.nc.WS.Proxy.Credentials = new NetworkCredential(Global.Options.ProxyUserName, Global.Options.ProxyPassword);
            else
                Global.nc.WS.Proxy.Credentials = CredentialCache.DefaultCredentials;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.elLabel1 = new Client.ELLabel();
            this.elLabel2 = new Client.ELLabel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.elButtonOK = new Client.ELButton();
            this.elButtonCancel = new Client.ELButton();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(20, 20);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // elLabel1
            // 
            this.elLabel1.Location = new System.Drawing.Point(38, 55);
            this.elLabel1.Name = "elLabel1";
            this.elLabel1.Size = new System.Drawing.Size(80, 20);
            this.elLabel1.TabIndex = 1;
            this.elLabel1.Text = "elLabel1";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(120, 52);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(180, 20);
            this.textBox1.TabIndex = 2;
            // 
            // elLabel2
            // 
            this.elLabel2.Location = new System.Drawing.Point(38, 85);
            this.elLabel2.Name = "elLabel2";
            this.elLabel2.Size = new System.Drawing.Size(80, 20);
            this.elLabel2.TabIndex = 3;
            this.elLabel2.Text = "elLabel2";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(120, 82);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new System.Drawing.Size(180, 20);
            this.textBox2.TabIndex = 4;
            // 
            // elButtonOK
            // 
            this.elButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.elButtonOK.Location = new System.Drawing.Point(144, 125);
            this.elButtonOK.Name = "elButtonOK";
            this.elButtonOK.Size = new System.Drawing.Size(75, 23);
            this.elButtonOK.TabIndex = 5;
            this.elButtonOK.Text = "OK";
            this.elButtonOK.UseVisualStyleBackColor = true;
            this.elButtonOK.Click += new System.EventHandler(this.elButtonOK_Click);
            // 
            // elButtonCancel
            // 
            this.elButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.elButtonCancel.Location = new System.Drawing.Point(225, 125);
            this.elButtonCancel.Name = "elButtonCancel";
            this.elButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.elButtonCancel.TabIndex = 6;
            this.elButtonCancel.Text = "Cancel";
            this.elButtonCancel.UseVisualStyleBackColor = true;
            // 
            // frmNetConfig
            // 
            this.AcceptButton = this.elButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.elButtonCancel;
            this.ClientSize = new System.Drawing.Size(320, 165);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.elLabel1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.elLabel2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.elButtonOK);
            this.Controls.Add(this.elButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNetConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmNetConfig";
            this.Load += new System.EventHandler(this.frmNetConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
