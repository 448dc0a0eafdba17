using System.Drawing;
using System.Windows.Forms;
using DPI.Controls.Buttons;

namespace GraphAppCE
{
	/// <summary>
	/// Barograph area: the graph bitmap, fetched through GetBmpDel, fills the first picture; the
	/// legend (L1) and the reading (L2) sit below it. Invalidating the control redraws the graph.
	/// </summary>
	public class DataViewControl : bcBase
	{
		/// <summary>
		/// Called on every paint of PB1; when it is null or returns null, nothing is drawn.
		/// </summary>
		public GetDataViewBitmap GetBmpDel;
		/// <summary>
		/// Receives PB1's size after each resize; when it is null, resizes go unreported.
		/// </summary>
		public ResizeDataViewBitmap ResizeBmpDel;

		public DataViewControl()
		{
			PB1.Paint += new PaintEventHandler(PaintGraph);
			PB1.Resize += new System.EventHandler(ResizeGraph);
		}

		protected override void Setup()
		{
			// Only the barograph size gets the 480 by 272 frame images; every other size goes
			// straight to base.Setup.
			if (ButtonSize == E_BUTTON_SIZE.BAROGRAPH)
				Frame(480, 272, DPI.View.DMainView.mLoadImages.GetBarographUp(), DPI.View.DMainView.mLoadImages.GetBarographDown());
			base.Setup();
		}

		private void PaintGraph(object sender, PaintEventArgs e)
		{
			Bitmap bmp = (GetBmpDel != null) ? GetBmpDel() : null;
			// Drawn unscaled at the top-left corner.
			if (bmp != null)
				e.Graphics.DrawImage(bmp, 0, 0);
		}

		private void ResizeGraph(object sender, System.EventArgs e)
		{
			if (ResizeBmpDel != null)
				ResizeBmpDel(PB1.Size);
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);
			// Without this, invalidating the control would leave the graph picture unpainted.
			PB1.Invalidate();
		}

		/// <summary>
		/// The frame picture shown when the control is not pressed.
		/// </summary>
		public Image BackGroundImage
		{
			get { return UpImage; }
			// The setter updates both UpImage and PBFrame, so the new picture shows at once.
			set { UpImage = value; PBFrame.Image = value; }
		}

		public string DkLegendText { get { return DkL1Text; } set { DkL1Text = value; } }
		public Color DkLegendColor { get { return DkL1Color; } set { DkL1Color = value; } }
		public Font DkLegendFont { get { return DkL1Font; } set { DkL1Font = value; } }
		public Point DkLegendLocation { get { return DkL1Location; } set { DkL1Location = value; } }
		public Size DkLegendSize { get { return DkL1Size; } set { DkL1Size = value; } }
		public ContentAlignment DkLegendTextAlign { get { return DkL1TextAlign; } set { DkL1TextAlign = value; } }
		public bool DkLegendVisible { get { return DkL1Visible; } set { DkL1Visible = value; } }

		public string DkReadingText { get { return DkL2Text; } set { DkL2Text = value; } }
		public Color DkReadingColor { get { return DkL2Color; } set { DkL2Color = value; } }
		public Font DkReadingFont { get { return DkL2Font; } set { DkL2Font = value; } }
		public Point DkReadingLocation { get { return DkL2Location; } set { DkL2Location = value; } }
		public Size DkReadingSize { get { return DkL2Size; } set { DkL2Size = value; } }
		public ContentAlignment DkReadingTextAlign { get { return DkL2TextAlign; } set { DkL2TextAlign = value; } }
		public bool DkReadingVisible { get { return DkL2Visible; } set { DkL2Visible = value; } }
	}
}
