using System.ComponentModel;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Button subclass whose only addition is a component container, so designer-created components
    /// get disposed along with the control.
    /// </summary>
    public class ELButton : Button
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose; finalizer calls must not touch
            // other managed objects.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public ELButton() : base()
        {
            InitializeComponent();
        }

    
    }
}
