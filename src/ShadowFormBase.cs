/*
 * Borderless form base with no control box or taskbar entry, positioned manually so a Location set
 * before showing is honored; its Show overloads hide Form.Show and all lead into the virtual
 * Show().
 */
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    public class ShadowFormBase : System.Windows.Forms.Form
    {
        public ShadowFormBase()
        {
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(100, 100);
            }
        }

        public virtual new void Show()
        {
            base.Show();
        }
        public virtual new void Show(Point location)
        {
            Location = location;
            Show();
        }

        public virtual new void Show(Control owner)
        {
            // A null owner throws ArgumentNullException; otherwise the owner becomes the form
            // containing that control.
            Argument.VerifyNotNull("owner", owner);
            Owner = owner.FindForm();
            Show();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShadowFormBase
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "ShadowFormBase";
            this.ResumeLayout(false);

        }
    }
}
