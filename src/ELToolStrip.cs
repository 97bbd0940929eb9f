/*
 * A ToolStrip that takes keyboard focus when its window gets a mouse-activate message while it is
 * not focused, before the normal message handling runs.
 */
using System.Windows.Forms;

namespace Client
{
    public partial class ELToolStrip : ToolStrip
    {
        public ELToolStrip()
        {
            InitializeComponent();
        }

        
        #region For Mono
        const int LBUTTONDOWN = 0x0201;
        const int SETFOCUS = 0x0007;
        const int MENUSELECT = 0x0123;
        const int MOUSEACTIVATE = 0x0021;

        /// <summary>
        /// The strip is focused before base.WndProc runs, so it already holds focus when the base
        /// processes the activation.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == MOUSEACTIVATE && !this.Focused) this.Focus();

            base.WndProc(ref m);
        }
        #endregion
    }
}
