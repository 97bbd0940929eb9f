using System;
using System.Windows.Forms;

using System.Drawing;


namespace Client
{
    /// <summary>
    /// Полностью прозрачная панель
    /// </summary>
    public class TransparentPanel : System.Windows.Forms.Panel
    {

        /// <summary>
        /// Конструктор объекта TransparentPanel
        /// </summary>
        public TransparentPanel()
            : base()
        {
            // Opaque stops the background from being painted, and together with WS_EX_TRANSPARENT
            // the controls behind show through.
            SetStyle(ControlStyles.Opaque, true);
        }

        /// <summary>
        /// Перекрытие свойства CreateParams. 
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;

                cp.ExStyle |= WinUser.WS_EX_TRANSPARENT;
                return cp;
            }
        }

        /// <summary>
        /// Перерисовка панели.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Alpha 0 makes this fill draw nothing visible.
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.White)), 0, 0, Width, Height);
        }

        /// <summary>
        /// Перехват событий перемещения.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMove(EventArgs e)
        {

            // When moved, the parent repaints the new area so nothing old shows through.
            // base.OnMove is not called, so Move handlers are not raised.
            if (Parent != null)
            {
                Parent.Invalidate(Bounds, true);
            }
        }
    }
}
