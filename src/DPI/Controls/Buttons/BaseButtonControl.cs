/*
 * Draws a button-like control by painting into an off-screen bitmap and copying it to the screen,
 * and turns mouse down and up into Press and Release events. Each paint runs OnPaint, then
 * CreateBitmap to size the bitmap to the client area, then CreateBackGround, which opens gxOff on
 * that bitmap, clears it and calls DrawMyText before disposing gxOff. Subclasses override
 * CreateBackGround to draw other content on the same buffer. Most setters for text, font, colours,
 * format and size call Invalidate so the next paint picks up the change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DPI.Controls.Buttons
{
	/// <summary>
	/// BaseButtonControl
	/// </summary>
	public class BaseButtonControl : UserControl
	{
		#region Variables

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Graphics for the buffer bitmap; it is only valid between Graphics.FromImage and Dispose
		/// inside CreateBackGround, so DrawMyText and any subclass drawing must run within that
		/// window.
		/// </summary>
		protected Graphics gxOff;							// Used for double buffer
		/// <summary>
		/// Backing field for AlwaysShowColour; false by default, which makes DrawMyText use gray
		/// text while the control is disabled.
		/// </summary>
		private bool m_bColourWhenDisabled;
		
		#endregion
		/// <summary>
		/// Press Handler
		/// </summary>
		public delegate void PressHandler(object sender, EventArgs e);

		/// <summary>
		/// Release Handler
		/// </summary>
		public delegate void ReleaseHandler(object sender, EventArgs e);

		private PressHandler press_handler = null;
		private ReleaseHandler release_handler = null;
		
		/// <summary>
		/// Off-screen buffer, recreated by CreateBitmap whenever its size no longer matches
		/// ClientSize.
		/// </summary>
		protected Image m_BackGround;

		/// <summary>
		/// If false the colour will be a greey colour when not enabled.(this is the default)
		/// if true the colour will be the same if enabled or not.
		/// </summary>
		public bool AlwaysShowColour
		{
			get 
			{
				return m_bColourWhenDisabled;
			}
			set
			{
				m_bColourWhenDisabled = value;
			}
		}

		private Font font;

		SolidBrush solid_brush = new SolidBrush(Color.Black);

		private Rectangle my_text_rectangle;

		private string text = string.Empty;
		private StringFormat string_format = new StringFormat();
		private Color fore_color  = Color.Black; 

		public BaseButtonControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed</param>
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
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "BaseButtonControl";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DoMouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DoMouseUp);
			this.ResumeLayout(false);
		}
		#endregion

		#region Misc event handling code
		protected virtual void DoMouseDown(object sender, MouseEventArgs e)
		{
			OnPress(sender,e);
		}

		protected virtual void DoMouseUp(object sender, MouseEventArgs e)
		{
			OnRelease(sender,e);
		}

		/// <summary>
		/// Event 
		/// </summary>
		public event PressHandler Press 
		{
			// Synchronized locks on this instance, so concurrent add and remove calls run one at a
			// time.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				press_handler = (PressHandler)System.Delegate.Combine(press_handler, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				press_handler = (PressHandler)System.Delegate.Remove(press_handler, value);
			}
		}

		/// <summary>
		/// Delegate for Press event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnPress(object sender, EventArgs e) 
		{
			// With no subscribers the call is skipped.
			if(press_handler != null) press_handler(sender,e);
		}


		/// <summary>
		/// Event 
		/// </summary>
		public event ReleaseHandler Release 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				release_handler = (ReleaseHandler)System.Delegate.Combine(release_handler, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				release_handler = (ReleaseHandler)System.Delegate.Remove(release_handler, value);
			}
		}

		/// <summary>
		/// Delegate for Release event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnRelease(object sender, EventArgs e) 
		{
			if(release_handler != null) release_handler(sender,e);
		}
		#endregion

        #region We paint!
		/// <summary>
		/// The buffer is rebuilt on every paint and drawn in one DrawImage call instead of being
		/// drawn piece by piece on screen.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			CreateBitmap();

			CreateBackGround();
				
			e.Graphics.DrawImage(m_BackGround, 0,0,ClientRectangle,GraphicsUnit.Pixel);
		}

	    /// <summary>
	    /// On Paint Background
	    /// </summary>
	    /// <param name="e">PaintEventArgs</param>
	    protected override void OnPaintBackground(PaintEventArgs e)
		{
			//do nothing!
		}
		#endregion

		#region Background Creation Code

		/// <summary>
		/// Create the bitmap
		/// </summary>
		protected virtual void CreateBitmap()
		{
			// Reuses the existing bitmap while the size is unchanged; for example a 100 x 40
			// client area keeps one bitmap until a resize makes ClientSize differ, and then a
			// bitmap of the new size replaces it.
			if(m_BackGround==null || m_BackGround.Size!=ClientSize)
			{
				m_BackGround = new Bitmap(ClientSize.Width,ClientSize.Height);				
			}			
		}

        /// <summary>
        /// Create the background
        /// </summary>
		protected virtual void CreateBackGround()
		{			
			// gxOff is opened here on each paint so it targets the current bitmap, which
			// CreateBitmap may have just replaced.
			gxOff =  Graphics.FromImage(m_BackGround);

			// Clearing with BackColor removes the previous frame, including old text, before
			// redrawing.
			gxOff.Clear(BackColor);

            DrawMyText();
			
			gxOff.Dispose();
		}

        /// <summary>
        /// Draw My Text
        /// </summary>
		protected void DrawMyText()
		{			
			// Gray is used only when the control is disabled and AlwaysShowColour is false;
			// otherwise MyForeColor.
			if (m_bColourWhenDisabled == false && Enabled == false)
			{				
				solid_brush.Color = Color.Gray;
			}
			else
			{
				solid_brush.Color = MyForeColor;
			}

			// Without a font no text is drawn, so the button shows only its background colour.
			if (MyFont != null)
			{				gxOff.DrawString(MyText,MyFont,solid_brush,MyTextRectangle,MyStringFormat);
			}
		}
		#endregion

		public string MyText
		{
			get { return text; }
			set { text = value; this.Invalidate(); }
		}
		public Font MyFont
		{
			get { return font; }
			set { font = value; this.Invalidate(); }
		}		
		public Rectangle MyTextRectangle
		{
			get { return my_text_rectangle; }
			// Unlike the other setters this one does not call Invalidate, so a new rectangle
			// appears at the next repaint caused elsewhere.
			set { my_text_rectangle = value; }
		}
		public StringFormat MyStringFormat
		{
			get { return string_format; }
			set { string_format = value; this.Invalidate();}
		}
		public StringAlignment MyStringAlignment
		{
			get { return string_format.Alignment; }
			// Changes the alignment on the current StringFormat object itself, so it also alters
			// any StringFormat assigned through MyStringFormat.
			set { string_format.Alignment = value; this.Invalidate();}
		}
		public Color MyForeColor
		{
			get { return fore_color; }
			set { fore_color = value; this.Invalidate(); }
		}
		public Color MyBackColor
		{
			get { return this.BackColor; }
			// BackColor is the colour CreateBackGround clears the buffer with.
			set { this.BackColor = value; this.Invalidate(); }
		}
		public Size MySize
		{
			get { return this.Size; }
			set { this.Size = value; this.Invalidate(); }
		}
		
		#region INSTANCE VARIABLE

		/// <summary>
		/// Display-area identifier exposed through DKWindowID; this class only stores it.
		/// </summary>
		protected View.E_DISPLAY_AREA WindowId;			
		
		#endregion
		#region DkWindowID - Display Area WindowID

		/// <summary>
		/// DKWindowID
		/// </summary>
		public View.E_DISPLAY_AREA DKWindowID
		
		{
			get { return WindowId; }
			set { WindowId = value; }
		}

		#endregion
	}
}
