/*
 * Panel that paints a rectangle in PanelColor, outlined in BorderColor, with its Text centred on
 * top of TransparentPanel's see-through background. Resizing and moving repaint it. A move also
 * repaints the parent area under the panel, so what shows through stays current.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Client
{
    /// <summary>
    /// Панель с полупрозрачными объектами.
    /// </summary>
    public class ELSemiTransparentPanel : TransparentPanel
    {
        #region -> GET SET
        private Color _panelColor;
        /// <summary>
        /// Цвет панели.
        /// </summary>
        public Color PanelColor
        {
            set { _panelColor = value; }
            get { return _panelColor; }
        }
        /// <summary>
        /// Цвет линии границы.
        /// </summary>
        private Color _borderColor;
        public Color BorderColor
        {
            set { _borderColor = value; }
            get { return _borderColor; }
        }
        /// <summary>
        /// Текст.
        /// </summary>
        private string _text;
        public override string Text
        {
            set { _text = value; }
            // The text is kept in this field instead of the control's own text. Null reads back as
            // an empty string, so OnPaint can always measure it.
            get { return _text ?? ""; }
        }
        #endregion

        #region -> конструктор
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ELSemiTransparentPanel()
        {
        }
        #endregion

        #region -> события
        /// <summary>
        /// Перерисовка панели.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first. The filled rectangle is inset by 1 pixel on each side,
            // and the outline is drawn on the same rectangle.
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle rect = new System.Drawing.Rectangle(1, 1, Width - 2, Height - 2);
            SolidBrush brush = new SolidBrush(_panelColor);
            g.FillRectangle(brush, rect);
            Pen lPen1 = new Pen(BorderColor);
            g.DrawRectangle(lPen1, rect);
            Font font = Font;
            SizeF windowSize = new SizeF(Width, Height);
            SizeF textSize = e.Graphics.MeasureString(Text, font);
            // The text origin is half of the leftover space, truncated. Example: a 200 by 40 panel
            // with text measuring 80 by 14 places the text at 60, 13.
            SizeF sizeDif = SizeF.Subtract(windowSize, textSize);
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.DrawString(Text, font, new SolidBrush(ForeColor), (int)(sizeDif.Width / 2), (int)(sizeDif.Height / 2));
        }
        /// <summary>
        /// Ресайз.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            Invalidate();
            base.OnResize(e);
        }
        /// <summary>
        /// Перемещение.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMove(EventArgs e)
        {
            Invalidate();
            base.OnMove(e);
            if (Parent != null)
            {
                // The parent redraws the area under the panel, including its child controls, so
                // the content seen through the panel matches the new position.
                Parent.Invalidate(Bounds, true);
            }
        }
        #endregion

        #region -> review
        private IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ELSemiTransparentPanel
            // 
            this.ResumeLayout(false);
        }
        #endregion
    }
}
