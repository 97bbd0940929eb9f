/*
 * Borderless login dialog: the caller may preset Login and Password, shows it with ShowDialog and
 * an owner, and reads the fields back after OK. Load fills labels and buttons with localized text,
 * fonts and colors, copies the preset values into the text boxes, and loads its background from a
 * manifest resource. OK and Cancel close the dialog through their DialogResult values, and the
 * settings label opens a network settings dialog modally.
 */
namespace Client
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class frmLogin : Form
    {
        private IContainer components;
        private ELButton ELBCancel;
        private ELButton ELBOK;
        private ELLabel ELLPassword;
        private ELLabel ELLUserName;
        private TextBox textBox2;
        private TextBox textBox1;
        private ELLabel elLabelSettings;
        public string Login = "";
        public string Password = "";

        public frmLogin()
        {
            InitializeComponent();
        }

        private void ELBCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs before the OK DialogResult closes the form, including when Enter triggers it as
        /// AcceptButton, so the fields hold the typed values once ShowDialog returns.
        /// </summary>
        private void ELBOK_Click(object sender, EventArgs e)
        {
            Login = textBox1.Text;
            Password = textBox2.Text;
        }

        private void elLabelSettings_Click(object sender, EventArgs e)
        {
            frmNetConfig cf = new frmNetConfig();
            cf.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void frmLogin_Load(object sender, EventArgs e)
        {
            this.ELLUserName.Text = Client.Localizable.Login.UserName[Client.Localizable.lang];
            this.ELLPassword.Text = Client.Localizable.Login.Password[Client.Localizable.lang];
            this.ELLUserName.Font = Client.Global.ELTextFont;
            this.ELLPassword.Font = Client.Global.ELTextFont;
            this.ELLUserName.ForeColor = Client.Global.ELForeColor;
            this.ELLPassword.ForeColor = Client.Global.ELForeColor;
            this.ELBOK.Text = Client.Localizable.LButtons.buttonOK[Client.Localizable.lang];
            this.ELBOK.ForeColor = Client.Global.ELForeColor;
            this.ELBOK.Font = Client.Global.ELTextFontSmall;
            this.ELBCancel.Text = Client.Localizable.LButtons.buttonCancel[Client.Localizable.lang];
            this.ELBCancel.ForeColor = Client.Global.ELForeColor;
            this.ELBOK.Font = Client.Global.ELTextFontSmall;
            this.elLabelSettings.Text = Client.Localizable.LButtons.buttonNetSettings[Client.Localizable.lang];
            this.elLabelSettings.Link.Enable = true;
            this.elLabelSettings.Link.ForeColor = Client.Global.ELActiveLinkColor;
            this.elLabelSettings.ForeColor = Client.Global.ELForeColor;
            this.elLabelSettings.Font = Client.Global.ELTextFontSmall;
            // Preset values must be assigned before the form loads to appear here.
            this.textBox1.Text = Login;
            this.textBox2.Text = Password;
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource name is built from the owner's namespace, so the form needs an Owner
            // whose namespace holds Resources.login.png.
            string ownerns = this.Owner.GetType().Namespace;
            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(ownerns + ".Resources.login.png"));
            this.BackgroundImageLayout = ImageLayout.None;

            // With a user name already filled in, focus starts in the password box.
            if (this.textBox1.Text.Length > 0) this.textBox2.Select();

        }



        private void InitializeComponent()
        {
            Client.Link link1 = new Client.Link();
            Client.Link link2 = new Client.Link();
            Client.Link link3 = new Client.Link();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.ELBCancel = new Client.ELButton();
            this.ELBOK = new Client.ELButton();
            this.ELLPassword = new Client.ELLabel();
            this.ELLUserName = new Client.ELLabel();
            this.elLabelSettings = new Client.ELLabel();
            this.SuspendLayout();
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox2.Location = new System.Drawing.Point(176, 136);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new System.Drawing.Size(225, 23);
            this.textBox2.TabIndex = 13;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox1.Location = new System.Drawing.Point(176, 97);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(225, 23);
            this.textBox1.TabIndex = 12;
            // 
            // ELBCancel
            // 
            this.ELBCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ELBCancel.Location = new System.Drawing.Point(326, 198);
            this.ELBCancel.Name = "ELBCancel";
            this.ELBCancel.Size = new System.Drawing.Size(75, 23);
            this.ELBCancel.TabIndex = 17;
            this.ELBCancel.Text = "elButton2";
            this.ELBCancel.UseVisualStyleBackColor = true;
            this.ELBCancel.Click += new System.EventHandler(this.ELBCancel_Click);
            // 
            // ELBOK
            // 
            this.ELBOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ELBOK.Location = new System.Drawing.Point(232, 198);
            this.ELBOK.Name = "ELBOK";
            this.ELBOK.Size = new System.Drawing.Size(75, 23);
            this.ELBOK.TabIndex = 16;
            this.ELBOK.Text = "elButton1";
            this.ELBOK.UseVisualStyleBackColor = true;
            this.ELBOK.Click += new System.EventHandler(this.ELBOK_Click);
            // 
            // ELLPassword
            // 
            this.ELLPassword.BackColor = System.Drawing.Color.Transparent;
            this.ELLPassword.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            link1.Enable = false;
            link1.ForeColor = System.Drawing.Color.Blue;
            link1.Underline = true;
            this.ELLPassword.Link = link1;
            this.ELLPassword.Location = new System.Drawing.Point(56, 137);
            this.ELLPassword.Name = "ELLPassword";
            this.ELLPassword.Size = new System.Drawing.Size(114, 17);
            this.ELLPassword.TabIndex = 15;
            this.ELLPassword.Text = "Пароль:";
            this.ELLPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ELLUserName
            // 
            this.ELLUserName.BackColor = System.Drawing.Color.Transparent;
            this.ELLUserName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            link2.Enable = false;
            link2.ForeColor = System.Drawing.Color.Blue;
            link2.Underline = true;
            this.ELLUserName.Link = link2;
            this.ELLUserName.Location = new System.Drawing.Point(24, 97);
            this.ELLUserName.Name = "ELLUserName";
            this.ELLUserName.Size = new System.Drawing.Size(146, 17);
            this.ELLUserName.TabIndex = 14;
            this.ELLUserName.Text = "Имя пользователя:";
            this.ELLUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // elLabelSettings
            // 
            this.elLabelSettings.BackColor = System.Drawing.Color.Transparent;
            link3.Enable = false;
            link3.ForeColor = System.Drawing.Color.Blue;
            link3.Underline = true;
            this.elLabelSettings.Link = link3;
            this.elLabelSettings.Location = new System.Drawing.Point(33, 203);
            this.elLabelSettings.Name = "elLabelSettings";
            this.elLabelSettings.Size = new System.Drawing.Size(148, 14);
            this.elLabelSettings.TabIndex = 18;
            this.elLabelSettings.Text = "elLabel1";
            this.elLabelSettings.Click += new System.EventHandler(this.elLabelSettings_Click);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.ELBOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ELBCancel;
            this.ClientSize = new System.Drawing.Size(450, 250);
            this.Controls.Add(this.elLabelSettings);
            this.Controls.Add(this.ELBCancel);
            this.Controls.Add(this.ELBOK);
            this.Controls.Add(this.ELLPassword);
            this.Controls.Add(this.ELLUserName);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
