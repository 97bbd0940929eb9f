/*
 * Shows a fixed-size notice, centred on its parent and kept out of the taskbar, with four text
 * lines and an OK button. The designer places the controls and wires the Load handler, and the
 * handler then replaces every placeholder text with localized strings and applies the shared fonts
 * and colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Notice shown after a login to the demo account.
    /// </summary>
    public class frmDemoInform : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ELLabel elLabelText1;
        private ELLabel elLabelText2;
        private ELLabel elLabelText3;
        private ELLabel elLabelText4;
        private ELButton elButton1;

        public frmDemoInform()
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
        /// Texts and styling are set on Load rather than in the designer, so they follow
        /// Localizable.lang and the Global fonts at the time the form is shown.
        /// </summary>
        private void frmDemoInform_Load(object sender, EventArgs e)
        {
            this.Text = Localizable.LMDIMain.MDIMainTitle[Localizable.lang];

            // The first line is bold and the other three are regular text.
            elLabelText1.Font = Global.ELBoldTextFont;
            elLabelText2.Font = Global.ELTextFont;
            elLabelText3.Font = Global.ELTextFont;
            elLabelText4.Font = Global.ELTextFont;

            elLabelText1.ForeColor = Global.ELForeColor;
            elLabelText2.ForeColor = Global.ELForeColor;
            elLabelText3.ForeColor = Global.ELForeColor;
            elLabelText4.ForeColor = Global.ELForeColor;
            elButton1.ForeColor = Global.ELForeColor;

            elLabelText1.Text = Localizable.frmDemoInform.Text1[Localizable.lang];
            elLabelText2.Text = Localizable.frmDemoInform.Text2[Localizable.lang];
            elLabelText3.Text = Localizable.frmDemoInform.Text3[Localizable.lang];
            elLabelText4.Text = Localizable.frmDemoInform.Text4[Localizable.lang];
            // The button's DialogResult is OK and it is the AcceptButton, so Enter or a click
            // closes a dialog opened with ShowDialog with that result.
            elButton1.Text = Localizable.LButtons.buttonOK[Localizable.lang];
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.elLabelText1 = new Client.ELLabel();
            this.elLabelText2 = new Client.ELLabel();
            this.elLabelText3 = new Client.ELLabel();
            this.elLabelText4 = new Client.ELLabel();
            this.elButton1 = new Client.ELButton();
            this.SuspendLayout();
            // 
            // elLabelText1
            // 
            this.elLabelText1.Location = new System.Drawing.Point(20, 20);
            this.elLabelText1.Name = "elLabelText1";
            this.elLabelText1.Size = new System.Drawing.Size(480, 20);
            this.elLabelText1.TabIndex = 0;
            this.elLabelText1.Text = "elLabelText1";
            // 
            // elLabelText2
            // 
            this.elLabelText2.Location = new System.Drawing.Point(20, 50);
            this.elLabelText2.Name = "elLabelText2";
            this.elLabelText2.Size = new System.Drawing.Size(480, 60);
            this.elLabelText2.TabIndex = 1;
            this.elLabelText2.Text = "elLabelText2";
            // 
            // elLabelText3
            // 
            this.elLabelText3.Location = new System.Drawing.Point(20, 115);
            this.elLabelText3.Name = "elLabelText3";
            this.elLabelText3.Size = new System.Drawing.Size(480, 20);
            this.elLabelText3.TabIndex = 2;
            this.elLabelText3.Text = "elLabelText3";
            // 
            // elLabelText4
            // 
            this.elLabelText4.Location = new System.Drawing.Point(20, 145);
            this.elLabelText4.Name = "elLabelText4";
            this.elLabelText4.Size = new System.Drawing.Size(480, 90);
            this.elLabelText4.TabIndex = 3;
            this.elLabelText4.Text = "elLabelText4";
            // 
            // elButton1
            // 
            this.elButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.elButton1.Location = new System.Drawing.Point(425, 245);
            this.elButton1.Name = "elButton1";
            this.elButton1.Size = new System.Drawing.Size(75, 23);
            this.elButton1.TabIndex = 4;
            this.elButton1.Text = "OK";
            this.elButton1.UseVisualStyleBackColor = true;
            // 
            // frmDemoInform
            // 
            this.AcceptButton = this.elButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(520, 285);
            this.Controls.Add(this.elLabelText1);
            this.Controls.Add(this.elLabelText2);
            this.Controls.Add(this.elLabelText3);
            this.Controls.Add(this.elLabelText4);
            this.Controls.Add(this.elButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDemoInform";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmDemoInform";
            this.Load += new System.EventHandler(this.frmDemoInform_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
