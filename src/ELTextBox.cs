/*
 * A TextBox subclass that adds only a components container, disposed together with the control.
 */
using System.Windows.Forms;

namespace Client
{
    public class ELTextBox : TextBox
    {
        private System.ComponentModel.IContainer components;

        public ELTextBox()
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
