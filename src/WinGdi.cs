/*
 * Win32 BLENDFUNCTION constants for alpha blending.
 */
using System.Windows.Forms;
using System;

namespace Client
{
    public class WinGdi
    {
        public const Int32 AC_SRC_OVER = 0;
        public const Int32 AC_SRC_ALPHA = 1;
    }
}
