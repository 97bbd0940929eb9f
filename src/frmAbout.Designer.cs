namespace Client
{
    partial class frmAbout
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Client.Link link1 = new Client.Link();
            Client.Link link2 = new Client.Link();
            Client.Link link3 = new Client.Link();
            Client.Link link4 = new Client.Link();
            Client.Link link5 = new Client.Link();
            Client.Link link6 = new Client.Link();
            this.elLabelText5 = new Client.ELLabel();
            this.elLabelText4 = new Client.ELLabel();
            this.elLabelText3 = new Client.ELLabel();
            this.elLabelText2 = new Client.ELLabel();
            this.elButton1 = new Client.ELButton();
            this.elLabelText1 = new Client.ELLabel();
            this.elLabelMain = new Client.ELLabel();
            this.SuspendLayout();
            // 
            // elLabelText5
            // 
            this.elLabelText5.BackColor = System.Drawing.Color.Transparent;
            link2.Enable = false;
            link2.ForeColor = System.Drawing.Color.Blue;
            link2.Underline = true;
            this.elLabelText5.Link = link2;
            this.elLabelText5.Location = new System.Drawing.Point(20, 279);
            this.elLabelText5.Name = "elLabelText5";
            this.elLabelText5.Size = new System.Drawing.Size(470, 20);
            this.elLabelText5.TabIndex = 6;
            this.elLabelText5.Text = "elLabelText5";
            // 
            // elLabelText4
            // 
            this.elLabelText4.AutoSize = true;
            this.elLabelText4.BackColor = System.Drawing.Color.Transparent;
            link3.Enable = false;
            link3.ForeColor = System.Drawing.Color.Blue;
            link3.Underline = true;
            this.elLabelText4.Link = link3;
            this.elLabelText4.Location = new System.Drawing.Point(20, 150);
            this.elLabelText4.MinimumSize = new System.Drawing.Size(69, 13);
            this.elLabelText4.Name = "elLabelText4";
            this.elLabelText4.Size = new System.Drawing.Size(69, 13);
            this.elLabelText4.TabIndex = 5;
            this.elLabelText4.Text = "elLabelText4";
            // 
            // elLabelText3
            // 
            this.elLabelText3.AutoSize = true;
            this.elLabelText3.BackColor = System.Drawing.Color.Transparent;
            link4.Enable = false;
            link4.ForeColor = System.Drawing.Color.Blue;
            link4.Underline = true;
            this.elLabelText3.Link = link4;
            this.elLabelText3.Location = new System.Drawing.Point(20, 131);
            this.elLabelText3.MinimumSize = new System.Drawing.Size(69, 13);
            this.elLabelText3.Name = "elLabelText3";
            this.elLabelText3.Size = new System.Drawing.Size(69, 13);
            this.elLabelText3.TabIndex = 4;
            this.elLabelText3.Text = "elLabelText3";
            // 
            // elLabelText2
            // 
            this.elLabelText2.AutoSize = true;
            this.elLabelText2.BackColor = System.Drawing.Color.Transparent;
            link5.Enable = false;
            link5.ForeColor = System.Drawing.Color.Blue;
            link5.Underline = true;
            this.elLabelText2.Link = link5;
            this.elLabelText2.Location = new System.Drawing.Point(20, 98);
            this.elLabelText2.MinimumSize = new System.Drawing.Size(69, 13);
            this.elLabelText2.Name = "elLabelText2";
            this.elLabelText2.Size = new System.Drawing.Size(69, 13);
            this.elLabelText2.TabIndex = 3;
            this.elLabelText2.Text = "elLabelText2";
            // 
            // elButton1
            // 
            this.elButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.elButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.elButton1.Location = new System.Drawing.Point(436, 331);
            this.elButton1.Name = "elButton1";
            this.elButton1.Size = new System.Drawing.Size(75, 23);
            this.elButton1.TabIndex = 2;
            this.elButton1.Text = "OK";
            this.elButton1.UseVisualStyleBackColor = true;
            this.elButton1.Click += new System.EventHandler(this.elButton1_Click);
            // 
            // elLabelText1
            // 
            this.elLabelText1.AutoSize = true;
            this.elLabelText1.BackColor = System.Drawing.Color.Transparent;
            link6.Enable = false;
            link6.ForeColor = System.Drawing.Color.Blue;
            link6.Underline = true;
            this.elLabelText1.Link = link6;
            this.elLabelText1.Location = new System.Drawing.Point(20, 77);
            this.elLabelText1.MinimumSize = new System.Drawing.Size(69, 13);
            this.elLabelText1.Name = "elLabelText1";
            this.elLabelText1.Size = new System.Drawing.Size(69, 13);
            this.elLabelText1.TabIndex = 0;
            this.elLabelText1.Text = "elLabelText1";
            // 
            // elLabelMain
            // 
            this.elLabelMain.BackColor = System.Drawing.Color.Transparent;
            link1.Enable = false;
            link1.ForeColor = System.Drawing.Color.Blue;
            link1.Underline = true;
            this.elLabelMain.Link = link1;
            this.elLabelMain.Location = new System.Drawing.Point(20, 180);
            this.elLabelMain.Name = "elLabelMain";
            this.elLabelMain.Size = new System.Drawing.Size(503, 80);
            this.elLabelMain.TabIndex = 7;
            this.elLabelMain.Text = "elLabel1";
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImage = global::Client.Properties.Resources.aboutBG;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(527, 369);
            this.Controls.Add(this.elLabelMain);
            this.Controls.Add(this.elLabelText5);
            this.Controls.Add(this.elLabelText4);
            this.Controls.Add(this.elLabelText3);
            this.Controls.Add(this.elLabelText2);
            this.Controls.Add(this.elButton1);
            this.Controls.Add(this.elLabelText1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmAbout";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmAbout_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ELLabel elLabelText1;
        private ELButton elButton1;
        private ELLabel elLabelText2;
        private ELLabel elLabelText3;
        private ELLabel elLabelText4;
        private ELLabel elLabelText5;
        private ELLabel elLabelMain;
    }
}
