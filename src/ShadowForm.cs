/*
 * Pairs a form with a LayeredFormShadow companion kept at a fixed offset from it. SetShadow stores
 * the offset, and OnLocationChanged and OnSizeChanged keep the shadow's position and size in step.
 * Show creates the shadow once, makes both windows children of Owner and shows the shadow before
 * the form. Disposing the form disposes the shadow too, and WinUser gathers Win32 constants, some
 * used by the nested message window.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Client;

namespace Client
{
    public class ShadowForm : ShadowFormBase
    {
        #region Доступ до полей
        /// <summary>
        /// Null until the first Show, which is why the handlers below check it before use.
        /// </summary>
        public LayeredFormShadow lfs;
        public ShadowForm()
            : base()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = true;
        }

        public void SetParent(Form parent){}

        private Point shadowLocation = new Point(10, 10);
        private int sX, sY;

        /// <summary>
        /// Stores the offset and recomputes the shadow point from the current Location: at Location
        /// (100, 50), SetShadow(5, 5) gives (105, 55). A shadow that is already shown does not move
        /// until the next Show or location change.
        /// </summary>
        public void SetShadow(int x, int y)
        {
            sX = x;
            sY = y;

            shadowLocation = Location;
            shadowLocation.Offset(x, y);
        }

        #endregion
        #region Переопределение

        #region Методы и свойства LayeredFormShadow
        public override void Show()
        {
            
            if (lfs==null)
            {
                lfs = new LayeredFormShadow();
                lfs.Size = this.Size;
            }
            // Owner is read again on every Show and becomes the parent of both windows, so it has
            // to be set before Show is called.
            lfs.Owner = Owner;

                SetParent();
            
            lfs.Show(shadowLocation);
            base.Show();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            shadowLocation = Location;
            shadowLocation.Offset(sX, sY);
            if (lfs != null)
            {
                lfs.Location = shadowLocation;
            }
            base.OnLocationChanged(e);
        }
        /// <summary>
        /// TopLevel is cleared before Parent is set because WinForms refuses to put a top-level
        /// form inside another control. The shadow is brought to front first, so the form, brought
        /// to front last, ends up above it.
        /// </summary>
        private void SetParent()
        {
            lfs.TopLevel = false;
            lfs.TopMost = true;
            lfs.Parent = Owner;
            lfs.BringToFront();

            TopLevel = false;
            TopMost = true;
            Parent = Owner;
            BringToFront();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The shadow belongs to this form and is released along with it.
            if (disposing && lfs != null)
            {
                lfs.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Base handling runs first; then the shadow takes the new Size so the two stay the
            // same size.
            base.OnSizeChanged(e);
            if (lfs != null)
            {
                lfs.Size = Size;
            }
        }

        private void cmf_Close(object sender, EventArgs e)
        {
            Dispose(true);
        }

        #endregion
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShadowForm
            // 
            this.ClientSize = new System.Drawing.Size(100, 100);
            this.Name = "ShadowForm";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Subclasses the window of a given control. It attaches to the handle at once if one
        /// exists, or waits for HandleCreated, and detaches when the handle is destroyed so it does
        /// not keep a released handle.
        /// </summary>
        private class CloseMessageFilter : NativeWindow
        {
            public CloseMessageFilter(Control ctrl)
            {
                Argument.VerifyNotNull("ctrl", ctrl);
                if (ctrl.IsHandleCreated)
                {
                    AssignHandle(ctrl.Handle);
                }
                else
                {
                    ctrl.HandleCreated += new EventHandler(ctrl_HandleCreated);
                }
                ctrl.HandleDestroyed += new EventHandler(ctrl_HandleDestroyed);
            }

            public event EventHandler Close;

            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case WinUser.KILLFOCUS:
                        break;
                    case WinUser.WM_ACTIVATEAPP:
                        break;
                }
                base.WndProc(ref m);
            }

            private void ctrl_HandleCreated(object sender, EventArgs e)
            {
                AssignHandle((sender as Control).Handle);
            }

            private void ctrl_HandleDestroyed(object sender, EventArgs e)
            {
                ReleaseHandle();
            }
        }

    }

    internal class WinUser
    {
        // Extended window styles from WinUser.h
        public const int WS_EX_LAYERED = 0x00080000;
        public const int WS_EX_TRANSPARENT = 0x00000020;
        public const int WS_EX_TOPMOST = 0x00000008;

        // Possible arguments for ShowWindow() from WinUser.h
        public const int SW_SHOWNA = 8;

        // Possible arguments for UpdateLayeredWindow() from WinUser.h
        public const int ULW_COLORKEY = 0x00000001;
        public const int ULW_ALPHA = 0x00000002;
        public const int ULW_OPAQUE = 0x00000004;


        // GetWindowLong()/SetWindowLong() arguments from WinUser.h
        public const int GWL_EXSTYLE = -20;
        public const int GWL_STYLE = -16;

        // Window messages from WinUser.h
        public const int
            WM_ACTIVATEAPP = 0x001C,
            WM_CAPTURECHANGED = 0x0215,
            WM_NCCALCSIZE = 0x0083,
            WM_MOUSEACTIVATE = 0x0021;

        public const int KILLFOCUS = 0x008;

        // WM_MOUSEACTIVATE codes from WinUser.h
        public const int MA_NOACTIVATE = 0x0003;

        // Window positions from WinUser.h
        public const int WVR_ALIGNTOP = 0x0010,
            WVR_ALIGNLEFT = 0x0020,
            WVR_ALIGNBOTTOM = 0x0040,
            WVR_ALIGNRIGHT = 0x0080;
    }
}
