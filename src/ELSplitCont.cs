using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Client
{
    /// <summary>
    /// Класс, представляющий контрол с двумя панелями.
    /// Разделитель панелей перемещается без периодически возникающих глюков.
    /// </summary>
    public class ELSplitCont : SplitContainer
    {
        private System.ComponentModel.IContainer components = null;
        private int x0;

        protected override void Dispose(bool disposing)
        {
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
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        public ELSplitCont()
        {
            InitializeComponent();
            // Reduces flicker from the redraws caused by the replayed mouse events below.
            DoubleBuffered = true;
            SplitterMoving += new SplitterCancelEventHandler(MySplitter_SplitterMoving);

        }

        /// <summary>
        /// While dragging, each new cursor X replays a mouse up then a mouse down at the cursor.
        /// The base control thus commits the splitter there and restarts the drag. Repeats with the
        /// same X are skipped through x0, and Y is not compared.
        /// </summary>
        void MySplitter_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            if (x0 != e.MouseCursorX)
            {
                x0 = e.MouseCursorX;
                MouseEventArgs me = new MouseEventArgs(Control.MouseButtons, 1, e.MouseCursorX, e.MouseCursorY, 0);
                OnMouseUp(me);
                OnMouseDown(me);
            }
        }
        #endregion

    }
}
