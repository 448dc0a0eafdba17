/*
 * Draws a horizontal bar with a zero marker that fills blue to the right for positive values and
 * to the left for negative ones, with red overrange segments past either end marker. Initialise
 * splits the bar between the negative and positive sides from the two full-scale values, and
 * UpdateProgressBar turns a value into the pixel offset ILocation. Setting ILocation invalidates
 * the control, so the inherited paint path calls the overridden CreateBackGround and then
 * DrawProgressBar.
 */
using System.Drawing;
using System.Windows.Forms;
using DPI.Controls.Buttons;

namespace DPI.Controls
{
	public class RangeBarControl : BaseButtonControl
	{
		#region Variables

		/// <summary>
		/// Pixels shared by the negative side, the zero marker and the positive side; for example
		/// with no negative side the positive bar gets 270 - 0 - 2 = 268.
		/// </summary>
		private const int RANGE_BAR_LENGTH = 270;
		private const int NEG_OFFSET = 9 + 6;
		private const int MARKER = 2;

		private System.ComponentModel.IContainer components;

		private double dPosFS;

		private double dNegFS;

		private int iNegBar;

		private int iPosBar;

		/// <summary>
		/// Layout from left to right: negative overrange, negative end marker at 13, negative bar
		/// from 15, zero marker, positive bar, positive end marker at 285, positive overrange from
		/// 287; Initialise moves the middle three.
		/// </summary>
		private Rectangle OverPosRect = new Rectangle(287, 0, 15, 30);
		private Rectangle PosMarkRect = new Rectangle(285, 0, MARKER, 30);
		private Rectangle PosRect = new Rectangle(92, 0, 193, 30);
		private Rectangle NegRect = new Rectangle(15, 0, 75, 30);
		private Rectangle MarkRect = new Rectangle(90, 0, MARKER, 30);
		private Rectangle NegMarkRect = new Rectangle(13, 0, MARKER, 30);
		private Rectangle OverNegRect = new Rectangle(0, 0, 13, 30);

		private SolidBrush blueBrush = new SolidBrush(Color.Blue);
		private SolidBrush redBrush = new SolidBrush(Color.Red);
		private SolidBrush whiteBrush = new SolidBrush(Color.White);
		private SolidBrush blackBrush = new SolidBrush(Color.Black);

		private Pen blackPen = new Pen(Color.Black, 3);
		private Pen whitePen = new Pen(Color.White, 3);
		protected bool bButtonDown;
		#endregion

		#region Constructor

		/// <summary>
		/// RangeBarControl
		/// </summary>
		public RangeBarControl()
		{
			InitializeComponent();
		}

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

        /// <summary>
        /// Create the background
        /// </summary>
		protected override void CreateBackGround()
		{
			gxOff =  Graphics.FromImage(m_BackGround);

			gxOff.Clear(BackColor);

			DrawProgressBar();

			gxOff.Dispose();
		}

        private int iLocation = 0;
        System.Drawing.Point my_image_location;

        /// <summary>
        /// Update the ProgressBar
        /// </summary>
        /// <param name="dValue">Value to update Bar by</param>
        public void UpdateProgressBar(double dValue)
        {
            double l_dTemp;

            if (dValue >= 0)
            {
                // Scales a positive value by the positive full scale into pixels; for example with
                // dPosFS 100 and iPosBar 179, a value of 50 gives (int)(0.5 * 179) = 89.
                l_dTemp = dValue / dPosFS;
                ILocation = (int)(l_dTemp * iPosBar);
            }
            else
            {
                // A negative value over the negative full scale gives a positive ratio, so it is
                // negated to make ILocation negative; for example -25 with dNegFS -50 and iNegBar
                // 89 gives (int)(-44.5) = -44.
                l_dTemp = dValue / dNegFS;
                ILocation = (int) (-l_dTemp * iNegBar);
            }
        }

		/// <summary>
		/// Initialise the range bar control.
		/// </summary>
		/// <param name="dPositiveFS"> Full scale of the bar.</param>
		/// <param name="dNegativeFS"> Negative full scale of the bar.</param>
		public void Initialise(double dPositiveFS, double dNegativeFS)
		{
            // Without the main view this returns before any scale or layout is set.
            if (DPI.Program.mMainView == null)
            {
                return;
            }

            dPosFS = dPositiveFS;
            dNegFS = dNegativeFS;
            if (dNegFS == 0)
            {
                dNegFS = 0;
                iNegBar = 0;
            }
            else
            {
                // Share of the whole range on the negative side, expecting a negative dNegFS; for
                // example dPosFS 100 and dNegFS -50 give 50 / 150, so iNegBar = (int)(268 * 0.333)
                // = 89.
                double dNegPercent = -(dNegFS / (dPosFS + -dNegFS));
                iNegBar = (int)(268 * dNegPercent);
            }
            // With iNegBar 89 this gives iPosBar 179, the zero marker at X 104 and the positive
            // bar from 106 to 285, ending at the fixed positive end marker.
            iPosBar = RANGE_BAR_LENGTH - iNegBar - MARKER;
            NegRect.Width = iNegBar;
            MarkRect.X = NegRect.Width + NEG_OFFSET;
            PosRect.X = MarkRect.X + MARKER;
            PosRect.Width = iPosBar; 
			
		}

		/// <summary>
		/// Draw the ProgressBar
		/// </summary>
		public void DrawProgressBar()
		{			
			if (Enabled == false)
			{
				blueBrush = new SolidBrush(Color.Gray);
				redBrush = new SolidBrush(Color.Gray);
			}
			else
			{
				blueBrush = new SolidBrush(Color.Blue);
				redBrush = new SolidBrush(Color.Red);
			}

			// Whites out the bar areas and redraws the three markers before filling exactly one of
			// four cases chosen from ILocation.
			gxOff.FillRectangle(whiteBrush, MarkRect);
			gxOff.FillRectangle(whiteBrush, PosRect);			
			gxOff.FillRectangle(whiteBrush, NegRect);

			gxOff.FillRectangle(whiteBrush, OverPosRect);

			gxOff.FillRectangle(blackBrush, MarkRect);
			gxOff.FillRectangle(blackBrush, PosMarkRect);
			gxOff.FillRectangle(blackBrush, NegMarkRect);
            if (ILocation > iPosBar)
			{	
                // Positive overrange: the excess past the positive bar, less the marker width,
                // goes red from X 287; for example iPosBar 179 and ILocation 200 give a 19 pixel
                // red segment.
                OverPosRect.Width = ILocation - iPosBar - MARKER;
				gxOff.FillRectangle(redBrush, OverPosRect);
                PosRect.Width = iPosBar;
				gxOff.FillRectangle(blueBrush, PosRect);
			}
            else if (ILocation > 0)
			{
                PosRect.Width = ILocation;
				gxOff.FillRectangle(blueBrush, PosRect);
			}
            else if (ILocation < -iNegBar)
			{
                // Negative overrange grows leftwards from the negative bar's start at 15; for
                // example ILocation -100 with iNegBar 89 gives width 11 at X 4.
                OverNegRect.Width = -ILocation - iNegBar;
				OverNegRect.X = NEG_OFFSET - OverNegRect.Width;
				gxOff.FillRectangle(redBrush, OverNegRect);
				NegRect.X = NEG_OFFSET ;
				NegRect.Width = iNegBar;
				gxOff.FillRectangle(blueBrush, NegRect);
			}
			else
			{
                // In-range negative values fill leftwards from the zero marker; for example
                // ILocation -44 with iNegBar 89 gives X 60 and width 44, ending at the marker at
                // 104, while 0 gives width 0.
                NegRect.X = iNegBar + ILocation + NEG_OFFSET;
                NegRect.Width = -ILocation;
				gxOff.FillRectangle(blueBrush, NegRect);
			}
		}

		/// <summary>
		/// Slider Location
		/// </summary>
        public int ILocation
        {
			get {return iLocation;}
			// Invalidate causes the repaint that runs DrawProgressBar.
			set {iLocation = value; this.Invalidate();}
		}

        public System.Drawing.Point MyImageLocation
		{
			get { return my_image_location; }	
			// Also moves the control itself to the given point.
			set { my_image_location = value; this.Location = my_image_location; }
		}
		#endregion
	}
}
