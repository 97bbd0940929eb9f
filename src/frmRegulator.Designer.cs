namespace Client
{
    partial class frmRegulator
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.elListBox1 = new Client.ELListBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(581, 486);
            this.buttonAdd.Text = "Добавить в запрос";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.elListBox1);
            this.panel1.Size = new System.Drawing.Size(772, 455);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(9, 486);
            this.buttonClear.Text = "Очистить";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(690, 486);
            this.buttonCancel.Text = "Отменить";
            // 
            // elListBox1
            // 
            this.elListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.elListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elListBox1.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.elListBox1.FormattingEnabled = true;
            this.elListBox1.ItemHeight = 18;
            this.elListBox1.Location = new System.Drawing.Point(0, 0);
            this.elListBox1.Name = "elListBox1";
            this.elListBox1.Size = new System.Drawing.Size(772, 452);
            this.elListBox1.TabIndex = 2;
            // 
            // frmRegulator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(796, 524);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegulator";
            this.Load += new System.EventHandler(this.frmRegulator_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ELListBox elListBox1;
    }
}
