/*
 * Switch and burst test button that keeps the leak test frame and adds two pictures, one for the
 * switch-open state and one for the switch-closed state, over its other content. The pictures are
 * created once in the constructor, and callers then set each picture's image, location, size and
 * visibility through the paired properties.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DPI.Controls.Buttons
{
	/// <summary>
	/// Test area of the switch test and burst test tasks: beside the labels it shows a switch-open
	/// and a switch-closed picture.
	/// </summary>
	public class bcSWT : bcBase
	{
		private PictureBox PBOpen;
		private PictureBox PBClosed;

		/// <summary>
		/// The second picture is brought to the front last, so where the two pictures overlap, the
		/// closed picture is drawn over the open one.
		/// </summary>
		public bcSWT()
		{
			PBOpen = NewPicture();
			PBClosed = NewPicture();
			PBOpen.BringToFront();
			PBClosed.BringToFront();
		}

		/// <summary>
		/// For the SWITCH_TEST size this reuses the leak test images at the same 396 by 156 size;
		/// any other size goes straight to the base setup.
		/// </summary>
		protected override void Setup()
		{
			if (ButtonSize == E_BUTTON_SIZE.SWITCH_TEST)
				Frame(396, 156, View.DMainView.mLoadImages.GetLeakTestUp(), View.DMainView.mLoadImages.GetLeakTestDown());
			base.Setup();
		}

		public Image DkImagePBOpen { get { return PBOpen.Image; } set { PBOpen.Image = value; } }
		public Point DkLocationPBOpen { get { return PBOpen.Location; } set { PBOpen.Location = value; } }
		public Size DkSizePBOpen { get { return PBOpen.Size; } set { PBOpen.Size = value; } }
		public bool DkVisiblePBOpen { get { return PBOpen.Visible; } set { PBOpen.Visible = value; } }
		public Image DkImagePBClosed { get { return PBClosed.Image; } set { PBClosed.Image = value; } }
		public Point DkLocationPBClosed { get { return PBClosed.Location; } set { PBClosed.Location = value; } }
		public Size DkSizePBClosed { get { return PBClosed.Size; } set { PBClosed.Size = value; } }
		public bool DkVisiblePBClosed { get { return PBClosed.Visible; } set { PBClosed.Visible = value; } }
	}
}
