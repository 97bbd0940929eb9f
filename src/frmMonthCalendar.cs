using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Month calendar opened under a date box. Every date picked is written straight into the box
    /// as dd.MM.yyyy; a click on a day or OK closes with OK, and on Cancel the caller puts the old
    /// text back.
    /// </summary>
    public class frmMonthCalendar : Form
    {
        private IContainer components = null;
        private TextBox textbox;
        private MonthCalendar monthCalendar1;
        private ELButton buttonOK;
        private ELButton buttonCancel;

        public frmMonthCalendar(TextBox textbox)
        {
            InitializeComponent();
            this.textbox = textbox;
        }

        private void frmMonthCalendar_Load(object sender, EventArgs e)
        {
            buttonOK.Text = Localizable.LButtons.buttonOK[Localizable.lang];
            buttonCancel.Text = Localizable.LButtons.buttonCancel[Localizable.lang];
            // The calendar opens on the date already in the box, if it holds one.
            DateTime date;
            if (DateTime.TryParse(textbox.Text, out date))
            {
                monthCalendar1.SetDate(date);
            }
        }

        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            textbox.Text = e.Start.ToString("dd.MM.yyyy");
        }

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            textbox.Text = e.Start.ToString("dd.MM.yyyy");
            DialogResult = DialogResult.OK;
        }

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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            buttonOK = new Client.ELButton();
            buttonCancel = new Client.ELButton();
            SuspendLayout();
            // 
            // monthCalendar1
            // 
            monthCalendar1.Location = new System.Drawing.Point(0, 0);
            monthCalendar1.MaxSelectionCount = 1;
            monthCalendar1.Name = "monthCalendar1";
            monthCalendar1.TabIndex = 0;
            monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(monthCalendar1_DateChanged);
            monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(monthCalendar1_DateSelected);
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(38, 172);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 23);
            buttonOK.TabIndex = 1;
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(119, 172);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 2;
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // frmMonthCalendar
            // 
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            // Set before ClientSize, so that the frame is added around the client area.
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            ClientSize = new System.Drawing.Size(232, 203);
            ControlBox = false;
            Controls.Add(monthCalendar1);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Name = "frmMonthCalendar";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Load += new System.EventHandler(frmMonthCalendar_Load);
            ResumeLayout(false);
        }

        #endregion
    }
}
