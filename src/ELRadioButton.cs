/*
 * RadioButton subclass that owns a components container, created by InitializeComponent in the
 * constructor and disposed with the control when Dispose runs with disposing true.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Client
{
    public class ELRadioButton : RadioButton
    {
        private System.ComponentModel.IContainer components;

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

        public ELRadioButton()
            : base()
        {
            InitializeComponent();
        }
    }
}
