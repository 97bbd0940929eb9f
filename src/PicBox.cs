/*
 * A PictureBox with SupportsTransparentBackColor turned on, so it accepts a Color.Transparent
 * BackColor.
 */
using System.Windows.Forms;

namespace Client
{
    public class PicBox : PictureBox
    {
        public PicBox()
            : base()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
