/*
 * Shows a moving 20 by 44 pixel block as a busy indicator, drawing straight onto the control each
 * time WaitUpdate is called rather than in a paint handler.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DPI.Controls
{
	public class ProgressBarControl : BaseControl
	{
		#region Variables
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The rectangle's position persists between calls so WaitUpdate can erase the block where
		/// it was last drawn.
		/// </summary>
		private Rectangle rect = new Rectangle(3, 3, 20, 44);

		private SolidBrush blueBrush = new SolidBrush(Color.Blue);
		private SolidBrush whiteBrush = new SolidBrush(Color.White);

		private Pen blackPen = new Pen(Color.Black, 3);
		private Pen whitePen = new Pen(Color.White, 3);
		
		Point p = new Point();
		#endregion

		#region Constructor

		/// <summary>
		/// ProgressBarControl
		/// </summary>
		public ProgressBarControl()
		{
			InitializeComponent();
		}
		#endregion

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
			this.Name = "ProgressBarControl";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// WaitUpdate
		/// </summary>
		/// <param name="iLocation"></param>
		public void WaitUpdate(int iLocation)
		{
			Graphics gfx = this.CreateGraphics();
			
			
			// Erases the previous block with a white outline and fill at its old location before
			// moving it.
			gfx.DrawRectangle(whitePen, rect);
			gfx.FillRectangle(whiteBrush, rect);

			// The block moves only horizontally; for example WaitUpdate(50) puts its top-left
			// corner at (50, 3).
			p.X = iLocation;
			p.Y = 3;
			rect.Location = p;

			gfx.DrawRectangle(blackPen, rect);
			gfx.FillRectangle(blueBrush, rect);
			
			gfx.Dispose();
		}
	}
}
