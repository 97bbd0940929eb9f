/*
 * A borderless, fully transparent form hosting an ELShadowPanel, placed as a child control beneath
 * an info form to draw its shadow. The three-argument constructor sizes it to the info area plus
 * the shadow size and attaches it to the parent. DisplayInfoWindow then puts both into the
 * parent's controls with the info form on top, and moves or resizes repaint the parent beneath it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Client
{
    public class TransparentForm : Form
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

        /// <summary>
        /// Designer-style setup: no border, zero opacity, and the Control system color used both as
        /// background and as TransparencyKey.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TransparentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TransparentForm";
            this.Opacity = 0D;
            this.Text = "TransparentForm";
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.ResumeLayout(false);
        }

        ELShadowPanel shadowPanel = new ELShadowPanel();

        /// <summary>
        /// Leaves Parent and TopLevel unset; Display needs Parent, which only the three-argument
        /// constructor sets.
        /// </summary>
        public TransparentForm()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.Opaque, true);
            this.Anchor = (AnchorStyles.Top | AnchorStyles.Right);

            Controls.Add(shadowPanel);
            shadowPanel.Dock = DockStyle.Fill;
        }

        public TransparentForm(int width, int height, Form parent)
        {
            InitializeComponent();
            
            SetStyle(ControlStyles.Opaque, true);
            Anchor = (AnchorStyles.Top | AnchorStyles.Right);

            TopLevel = false;
            Controls.Add(shadowPanel);

            shadowPanel.Dock = DockStyle.Fill;
            
            // Both dimensions grow by the shadow size; with a shadow size of 5, a 200 by 100 info
            // area gives 205 by 105.
            this.Size = new Size(width + shadowPanel.GetShadowSize(), height + shadowPanel.GetShadowSize());
            this.Parent = parent;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_TRANSPARENT, together with the Opaque style that skips background
                // painting, lets what lies beneath show through.
                cp.ExStyle |= WinUser.WS_EX_TRANSPARENT;
                return cp;
            }
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            this.Invalidate();

            // Invalidating the parent's area under Bounds, children included, repaints what shows
            // through at the new position.
            if (this.Parent != null)
            {
                this.Parent.Invalidate(Bounds, true);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();

            if (this.Parent != null)
            {
                this.Parent.Invalidate(Bounds, true);
            }
        }

        public void DisplayInfoWindow(Form infoForm, bool toSetLocation)
        {
            // Places the shadow at the top-right corner of the parent's client area.
            if (toSetLocation)
                 Location = new System.Drawing.Point(Parent.ClientRectangle.Right - Width, Parent.ClientRectangle.Top);

            Display(infoForm);
        }

        /// <summary>
        /// The info form is offset right by the shadow size. The shadow is brought to front first
        /// and the info form after, so the info form ends up above it and then takes focus.
        /// </summary>
        private void Display(Form infoForm)
        {                    
            infoForm.Location = new System.Drawing.Point(Location.X + shadowPanel.GetShadowSize(), Location.Y);
      
            Parent.Controls.Add(infoForm);
            Parent.Controls.Add(this);
            
            this.BringToFront();
            Show();
            infoForm.BringToFront();
            infoForm.Show();
            Parent.Update();
            infoForm.Focus();
        }
    }
}
