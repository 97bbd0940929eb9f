/*
 * Draws a panel with a drop shadow on its left and bottom edges, then fills the panel body with
 * PanelColor and outlines it with BorderColor. The constructor loads seven shadow images from
 * embedded resources into static fields, which every instance shares. OnPaint tiles two of these
 * images along the edges, places three as corners, and positions everything from shadowSize and
 * shadowMargin. Resizing or moving the panel invalidates it so the shadow is laid out again for
 * the new size and position.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace Client
{	
	public class ELShadowPanel : TransparentPanel
	{
		//this panel class takes care of drawing the drop shadow.
		private System.Drawing.Color _panelColor;
		public System.Drawing.Color PanelColor {
			get { return this._panelColor; }
			set { this._panelColor = value; }
		}
		private System.Drawing.Color _borderColor;
		public System.Drawing.Color BorderColor {
			get { return this._borderColor; }
			set { this._borderColor = value; }
		}
		private int shadowSize = 15;
		private int shadowMargin = 2;
		
		private static Image shadowDownRight;
		private static Image shadowDownLeft;
		private static Image shadowDown;
		private static Image shadowRight;
		private static Image shadowTopRight;
		private static Image shadowLeft;
		private static Image shadowTopLeft;

		public ELShadowPanel()
		{
	    Assembly thisExe;
	    thisExe = System.Reflection.Assembly.GetExecutingAssembly();
	            
	    // Resource names are built from the namespace of the type that declares the assembly's
	    // entry point, followed by ".Resources." and the file name.
	    string nameSpace = thisExe.EntryPoint.ReflectedType.Namespace;
	
	    shadowDownRight = Image.FromStream(
	          thisExe.GetManifestResourceStream(nameSpace+".Resources.tshadowdownright.png"));
	    shadowDownLeft = Image.FromStream(
	          thisExe.GetManifestResourceStream(nameSpace+".Resources.tshadowdownleft.png"));	         
	    shadowDown = Image.FromStream(
	          thisExe.GetManifestResourceStream(nameSpace+".Resources.tshadowdown.png"));
      shadowRight = Image.FromStream(
            thisExe.GetManifestResourceStream(nameSpace+".Resources.tshadowright.png"));
      shadowTopRight = Image.FromStream(
            thisExe.GetManifestResourceStream(nameSpace+".Resources.tshadowtopright.png"));
      shadowLeft = Image.FromStream(
            thisExe.GetManifestResourceStream(nameSpace+".Resources.tshadowleft.png"));
      shadowTopLeft = Image.FromStream(
            thisExe.GetManifestResourceStream(nameSpace+".Resources.tshadowtopleft.png"));
		}
		
		//gets and sets
		public int GetShadowSize()
		{
			return this.shadowSize;
		}
		/// <summary>
		/// Returns shadowSize because the panel body and border begin shadowSize pixels from the
		/// left edge.
		/// </summary>
		public int GetLeftCorner()
		{
			return this.shadowSize;	
		}
		
		//drawing of shadow
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			TextureBrush brushDown = new TextureBrush(shadowDown,WrapMode.Tile);
			TextureBrush brushLeft = new TextureBrush(shadowLeft,WrapMode.Tile);
			// Moves the tile origin to the top of the bottom strip so the pattern lines up with
			// it. For example, with Height 100 and shadowSize 15, the strip starts at y 85.
			brushDown.TranslateTransform(0.0f,(float)(this.Height - shadowSize));
			brushLeft.TranslateTransform(0.0f,0.0f);
			// With Width 200 and Height 100, the bottom strip runs from x 17 with width 168,
			// ending at 185 where the bottom-right corner image starts. The left strip runs from y
			// 17 with height 68.
			Rectangle recd = new Rectangle(shadowSize + shadowMargin , this.Height - shadowSize , this.Width - (shadowSize*2+shadowMargin) , shadowSize );
			Rectangle recl = new Rectangle(0 , shadowSize + shadowMargin , shadowSize , this.Height - (shadowSize*2 + shadowMargin));
			Rectangle newRec = new Rectangle(0,0,0,0);
			
			g.FillRectangle(brushDown,recd);
			g.FillRectangle(brushLeft,recl);
			g.DrawImage(shadowTopLeft,new Rectangle(0 , shadowMargin , shadowSize, shadowSize));
			g.DrawImage(shadowDownRight, new Rectangle(this.Width - shadowSize , this.Height - shadowSize , shadowSize , shadowSize));
			g.DrawImage(shadowDownLeft , new Rectangle(shadowMargin , this.Height - shadowSize , shadowSize, shadowSize));
			
			// With Width 200 and Height 100, the body is at (16, 1) and measures 184 by 84. The
			// outline drawn below sits one pixel outside the body's left and top edges.
			newRec.X = shadowSize + 1;
			newRec.Y = 1;
			newRec.Width = this.Width - (shadowSize + 1);
			newRec.Height = this.Height - (shadowSize + 1);
			
			SolidBrush brush = new SolidBrush(_panelColor);
			
			g.FillRectangle(brush,newRec);
			
			Pen mypen = new Pen(BorderColor);
			g.DrawRectangle(mypen, shadowSize , 0 , newRec.Width , newRec.Height);
			
			brushDown.Dispose();
			brushDown = null;
			
		}
		//repaint the shadow when resized or moved
		protected override void OnResize(EventArgs e)
		{
			// A repaint is needed because every strip and corner position is computed from Width
			// and Height.
			this.Invalidate();
			base.OnResize(e);
		}
		
		protected override void OnMove(EventArgs e)
		{
			this.Invalidate();
			base.OnMove(e);
			// Repaints the parent's area under the panel's new bounds, including the parent's
			// children, so the parent redraws behind the transparent panel.
			if (this.Parent != null)
				   this.Parent.Invalidate(this.Bounds , true);
		}
	}
}
