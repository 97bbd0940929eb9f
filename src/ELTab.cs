using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// TabControl that draws a close button on every tab header while ShowCloseButton is set, and
    /// raises OnClose with the tab's index when that button is clicked.
    /// </summary>
    public class ELTab : TabControl
    {
        public delegate void OnHeaderCloseDelegate(object sender, CloseEventArgs e);
        public event OnHeaderCloseDelegate OnClose;

        private bool showCloseButton = false;

        /// <summary>
        /// The headers are owner-drawn only while the close buttons are shown.
        /// </summary>
        public bool ShowCloseButton
        {
            get { return showCloseButton; }
            set
            {
                showCloseButton = value;
                DrawMode = showCloseButton ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
                Invalidate();
            }
        }

        /// <summary>
        /// An 8x8 square at the right end of the header, centred vertically.
        /// </summary>
        private Rectangle GetCloseButtonRect(int index)
        {
            Rectangle r = GetTabRect(index);
            return new Rectangle(r.Right - 8 - 5, r.Top + (r.Height - 8) / 2, 8, 8);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle r = GetTabRect(e.Index);
            Rectangle rClose = GetCloseButtonRect(e.Index);
            // The text is cut with an ellipsis before the close button.
            Rectangle rText = new Rectangle(r.Left + 3, r.Top, rClose.Left - r.Left - 6, r.Height);
            // The selected tab is drawn on white, the others on the control colour.
            e.Graphics.FillRectangle(e.Index == SelectedIndex ? SystemBrushes.Window : SystemBrushes.Control, r);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, rText, Global.ELForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            using (Pen pen = new Pen(Global.ELForeColor, 2))
            {
                e.Graphics.DrawLine(pen, rClose.Left, rClose.Top, rClose.Right, rClose.Bottom);
                e.Graphics.DrawLine(pen, rClose.Left, rClose.Bottom, rClose.Right, rClose.Top);
            }
            base.OnDrawItem(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (showCloseButton && e.Button == MouseButtons.Left)
            {
                for (int i = 0; i < TabCount; i++)
                {
                    if (GetCloseButtonRect(i).Contains(e.Location))
                    {
                        if (OnClose != null)
                            OnClose(this, new CloseEventArgs(i));
                        break;
                    }
                }
            }
            base.OnMouseUp(e);
        }
    }
}
