namespace Client
{
	partial class frmDate
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			Link link1 = new Link();
			Link link2 = new Link();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.elLabel2 = new ELLabel();
			this.elLabel1 = new ELLabel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.elDateTextBox1 = new ELDateTextBox();
			this.elDateTextBox3 = new ELDateTextBox();
			this.elDateTextBox2 = new ELDateTextBox();
			this.elRadioButton2 = new ELRadioButton();
			this.elRadioButton1 = new ELRadioButton();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(138, 216);
			this.buttonAdd.Text = "Выбрать";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Size = new System.Drawing.Size(330, 188);
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(23, 216);
			this.buttonClear.Text = "Очистить";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(247, 216);
			this.buttonCancel.Text = "Отменить";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Window;
			this.groupBox1.Controls.Add(this.elLabel2);
			this.groupBox1.Controls.Add(this.elLabel1);
			this.groupBox1.Controls.Add(this.pictureBox3);
			this.groupBox1.Controls.Add(this.pictureBox2);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.elDateTextBox1);
			this.groupBox1.Controls.Add(this.elDateTextBox3);
			this.groupBox1.Controls.Add(this.elDateTextBox2);
			this.groupBox1.Controls.Add(this.elRadioButton2);
			this.groupBox1.Controls.Add(this.elRadioButton1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(330, 188);
			this.groupBox1.TabIndex = 40;
			this.groupBox1.TabStop = false;
			// 
			// elLabel2
			// 
			this.elLabel2.AutoSize = true;
			this.elLabel2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			link1.Enable = false;
			link1.ForeColor = System.Drawing.Color.Blue;
			link1.Underline = true;
			this.elLabel2.Link = link1;
			this.elLabel2.Location = new System.Drawing.Point(160, 131);
			this.elLabel2.MinimumSize = new System.Drawing.Size(17, 17);
			this.elLabel2.Name = "elLabel2";
			this.elLabel2.Size = new System.Drawing.Size(19, 17);
			this.elLabel2.TabIndex = 6;
			this.elLabel2.Text = "to";
			this.elLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// elLabel1
			// 
			this.elLabel1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			link2.Enable = false;
			link2.ForeColor = System.Drawing.Color.Blue;
			link2.Underline = true;
			this.elLabel1.Link = link2;
			this.elLabel1.Location = new System.Drawing.Point(8, 131);
			this.elLabel1.Name = "elLabel1";
			this.elLabel1.Size = new System.Drawing.Size(35, 17);
			this.elLabel1.TabIndex = 6;
			this.elLabel1.Text = "from";
			this.elLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(267, 128);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(24, 24);
			this.pictureBox3.TabIndex = 5;
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(131, 128);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(24, 24);
			this.pictureBox2.TabIndex = 5;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(131, 56);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// elDateTextBox1
			// 
			this.elDateTextBox1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.elDateTextBox1.Location = new System.Drawing.Point(48, 56);
			this.elDateTextBox1.Name = "elDateTextBox1";
			this.elDateTextBox1.Size = new System.Drawing.Size(80, 23);
			this.elDateTextBox1.TabIndex = 0;
			// 
			// elDateTextBox3
			// 
			this.elDateTextBox3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.elDateTextBox3.Location = new System.Drawing.Point(184, 128);
			this.elDateTextBox3.Name = "elDateTextBox3";
			this.elDateTextBox3.Size = new System.Drawing.Size(80, 23);
			this.elDateTextBox3.TabIndex = 3;
			// 
			// elDateTextBox2
			// 
			this.elDateTextBox2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.elDateTextBox2.Location = new System.Drawing.Point(48, 128);
			this.elDateTextBox2.Name = "elDateTextBox2";
			this.elDateTextBox2.Size = new System.Drawing.Size(80, 23);
			this.elDateTextBox2.TabIndex = 2;
			this.elDateTextBox2.TextChanged += new System.EventHandler(this.elDateTextBox2_TextChanged);
			// 
			// elRadioButton2
			// 
			this.elRadioButton2.AutoSize = true;
			this.elRadioButton2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.elRadioButton2.Location = new System.Drawing.Point(32, 96);
			this.elRadioButton2.Name = "elRadioButton2";
			this.elRadioButton2.Size = new System.Drawing.Size(88, 20);
			this.elRadioButton2.TabIndex = 1;
			this.elRadioButton2.Text = "Диапазон:";
			this.elRadioButton2.UseVisualStyleBackColor = true;
			// 
			// elRadioButton1
			// 
			this.elRadioButton1.AutoSize = true;
			this.elRadioButton1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.elRadioButton1.Location = new System.Drawing.Point(32, 24);
			this.elRadioButton1.Name = "elRadioButton1";
			this.elRadioButton1.Size = new System.Drawing.Size(67, 20);
			this.elRadioButton1.TabIndex = 4;
			this.elRadioButton1.Text = "Точно:";
			this.elRadioButton1.UseVisualStyleBackColor = true;
			this.elRadioButton1.CheckedChanged += new System.EventHandler(this.elRadioButton1_CheckedChanged);
			// 
			// frmDate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(354, 266);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDate";
			this.Load += new System.EventHandler(this.frmDate_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private ELRadioButton elRadioButton2;
		private ELRadioButton elRadioButton1;
		private ELDateTextBox elDateTextBox3;
		private ELDateTextBox elDateTextBox2;
		private ELDateTextBox elDateTextBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private ELLabel elLabel2;
		private ELLabel elLabel1;
	}
}
