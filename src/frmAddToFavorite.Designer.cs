namespace Client
{
    partial class frmAddToFavorite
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
            FavoriteItems favoriteItems1 = new FavoriteItems();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.elButton5 = new ELButton();
            this.elButton4 = new ELButton();
            this.elButton3 = new ELButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.elButton2 = new ELButton();
            this.elButton1 = new ELButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.elFavorite = new ELFavoriteTree();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.elButton5);
            this.groupBox1.Controls.Add(this.elButton4);
            this.groupBox1.Controls.Add(this.elButton3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(391, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // elButton5
            // 
            this.elButton5.Location = new System.Drawing.Point(264, 24);
            this.elButton5.Name = "elButton5";
            this.elButton5.Size = new System.Drawing.Size(112, 23);
            this.elButton5.TabIndex = 2;
            this.elButton5.Text = "Удалить";
            this.elButton5.UseVisualStyleBackColor = true;
            this.elButton5.Click += new System.EventHandler(this.elButton5_Click);
            // 
            // elButton4
            // 
            this.elButton4.Location = new System.Drawing.Point(136, 24);
            this.elButton4.Name = "elButton4";
            this.elButton4.Size = new System.Drawing.Size(112, 23);
            this.elButton4.TabIndex = 1;
            this.elButton4.Text = "Переименовать";
            this.elButton4.UseVisualStyleBackColor = true;
            this.elButton4.Click += new System.EventHandler(this.elButton4_Click);
            // 
            // elButton3
            // 
            this.elButton3.Location = new System.Drawing.Point(8, 24);
            this.elButton3.Name = "elButton3";
            this.elButton3.Size = new System.Drawing.Size(112, 23);
            this.elButton3.TabIndex = 0;
            this.elButton3.Text = "Создать папку";
            this.elButton3.UseVisualStyleBackColor = true;
            this.elButton3.Click += new System.EventHandler(this.elButton3_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.elButton2);
            this.panel1.Controls.Add(this.elButton1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(10, 413);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(391, 52);
            this.panel1.TabIndex = 1;
            // 
            // elButton2
            // 
            this.elButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.elButton2.Location = new System.Drawing.Point(256, 16);
            this.elButton2.Name = "elButton2";
            this.elButton2.Size = new System.Drawing.Size(75, 23);
            this.elButton2.TabIndex = 1;
            this.elButton2.Text = "Cancel";
            this.elButton2.UseVisualStyleBackColor = true;
            // 
            // elButton1
            // 
            this.elButton1.Location = new System.Drawing.Point(64, 16);
            this.elButton1.Name = "elButton1";
            this.elButton1.Size = new System.Drawing.Size(75, 23);
            this.elButton1.TabIndex = 0;
            this.elButton1.Text = "OK";
            this.elButton1.UseVisualStyleBackColor = true;
            this.elButton1.Click += new System.EventHandler(this.elButton1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.elFavorite);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(10, 74);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(391, 339);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // elFavorite
            // 
            this.elFavorite.AllowDrop = true;
            this.elFavorite.BackColorSelection = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(217)))), ((int)(((byte)(255)))));
            this.elFavorite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elFavorite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elFavorite.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.elFavorite.ForeColorEntryCount = System.Drawing.Color.DodgerBlue;
            this.elFavorite.ForeColorInsertLine = System.Drawing.Color.Red;
            this.elFavorite.ForeColorSelection = System.Drawing.Color.Black;
            this.elFavorite.LabelEdit = true;
            this.elFavorite.List = favoriteItems1;
            this.elFavorite.Location = new System.Drawing.Point(3, 16);
            this.elFavorite.Name = "elFavorite";
            this.elFavorite.ShowEntry = true;
            this.elFavorite.ShowEntryCount = true;
            this.elFavorite.Size = new System.Drawing.Size(385, 320);
            this.elFavorite.TabIndex = 0;
            this.elFavorite.MouseEnter += new System.EventHandler(this.elFavorite_MouseEnter);
            this.elFavorite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.elFavorite_KeyDown);
            // 
            // frmAddToFavorite
            // 
            this.AcceptButton = this.elButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.elButton2;
            this.ClientSize = new System.Drawing.Size(411, 475);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddToFavorite";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmAddToFavorite";
            this.Deactivate += new System.EventHandler(this.frmAddToFavorite_Deactivate);
            this.Load += new System.EventHandler(this.frmAddToFavorite_Load);
            this.Activated += new System.EventHandler(this.frmAddToFavorite_Activated);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private ELButton elButton1;
        private System.Windows.Forms.GroupBox groupBox2;
        private ELButton elButton2;
        private ELFavoriteTree elFavorite;
        private ELButton elButton5;
        private ELButton elButton4;
        private ELButton elButton3;
    }
}
