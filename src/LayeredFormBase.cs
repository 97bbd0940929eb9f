using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Borderless layered window. Its OnPaint output is drawn into a 32-bit bitmap and handed to
    /// UpdateLayeredWindow, so the alpha of every pixel is kept and the window below shows through.
    /// </summary>
    public class LayeredFormBase : System.Windows.Forms.Form
    {
        public LayeredFormBase()
        {
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WinUser.WS_EX_LAYERED;
                return cp;
            }
        }

        public virtual void Show(Point location)
        {
            Location = location;
            Show();
        }

        protected override void OnShown(EventArgs e)
        {
            UpdateLayeredWindow();
            base.OnShown(e);
        }

        /// <summary>
        /// Draws the window again at its current location and size.
        /// </summary>
        public void UpdateLayeredWindow()
        {
            using (Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }

                IntPtr screenDC = User32.GetDC(IntPtr.Zero);
                IntPtr memDC = Gdi32.CreateCompatibleDC(screenDC);
                // Colour 0 with alpha 0 keeps the per-pixel alpha of the bitmap.
                IntPtr hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                IntPtr oldBitmap = Gdi32.SelectObject(memDC, hBitmap);

                SIZE size = new SIZE();
                size.cx = Width;
                size.cy = Height;
                POINT source = new POINT();
                POINT destination = new POINT();
                destination.x = Left;
                destination.y = Top;
                BLENDFUNCTION blend = new BLENDFUNCTION();
                blend.BlendOp = (byte)WinGdi.AC_SRC_OVER;
                blend.SourceConstantAlpha = 255;
                blend.AlphaFormat = (byte)WinGdi.AC_SRC_ALPHA;

                User32.UpdateLayeredWindow(Handle, screenDC, ref destination, ref size, memDC, ref source, 0, ref blend, WinUser.ULW_ALPHA);

                User32.ReleaseDC(IntPtr.Zero, screenDC);
                Gdi32.SelectObject(memDC, oldBitmap);
                Gdi32.DeleteObject(hBitmap);
                Gdi32.DeleteDC(memDC);
            }
        }
    }
}
