/*
 * Paints a translucent shadow: a faint gray fill, then five black fills, each inset by one more
 * pixel. The overlapping layers therefore grow darker toward the centre. StartPosition is Manual
 * so whoever shows it sets its location.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Client
{
    public class LayeredFormShadow : LayeredFormBase
    {
        Control parent;

        public LayeredFormShadow()
        {
            StartPosition = FormStartPosition.Manual;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = this.ClientRectangle;
            using (SolidBrush bgBrush = new SolidBrush(Color.FromArgb(10, 100, 100, 100)))
            {
                g.FillRectangle(bgBrush, r); // background of shadow
                // The second gray fill starts one pixel in, so the outer ring gets one gray layer
                // and everything inside gets two.
                r.Inflate(-1, -1);
                g.FillRectangle(bgBrush, r);
            }
            for (int i = 0; i < 5; i++)
            {
                using (SolidBrush sb = new SolidBrush(Color.FromArgb(30, Color.Black)))
                {
                    r.Inflate(-1, -1);
                    g.FillRectangle(sb, r);
                }
            }
        }
    }
}
