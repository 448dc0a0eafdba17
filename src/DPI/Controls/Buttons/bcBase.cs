/*
 * Draws one touch button from stacked child controls and turns a press on any of them into a
 * single click. The constructor creates twelve hidden labels and four icon pictures in front of a
 * frame picture, and wires every part to the same press and release handlers. Setting DkButtonSize
 * runs Setup, which picks the frame size and the up and down images for that kind. DoMouseDown and
 * DoMouseUp share bButtonDown and bDim, so only a release that follows an accepted press made
 * while the screen was not dimmed raises ClickedItem. SetEnable, ShowPictures and ShowColour keep
 * the icons and label colours in step with the enabled state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DPI.View;

namespace DPI.Controls.Buttons
{
	/// <summary>
	/// Touch button made of a frame picture (up or down image), up to three icon pictures plus a
	/// grey icon shown while disabled, and twelve labels, all set through the Dk properties. A
	/// press shows the down image and clicks; the release shows the up image and raises
	/// ClickedItem.
	/// </summary>
	public class bcBase : UserControl
	{
		/// <summary>
		/// Only the kinds listed in Setup's switch set a size and frame images; any other kind,
		/// NONE included, leaves both as they were, so a derived button must supply them.
		/// </summary>
		public enum E_BUTTON_SIZE
		{
			NONE,
			MENU,
			MESSAGE,
			MODIFY_PARAMETER,
			SCROLL_PARAMETER,
			NUMERAL_WITH_ICON,
			NUMERAL_WITH_TEXT,
			LOCAL,
			LARGE_LOCAL,
			DIAG_BUTTON,
			MAIN_READING,
			STATUS_AREA,
			SMALL_STATUS_AREA,
			PEAK,
			DATA_ENTRY,
			STOP_RUN,
			LEAK_TEST,
			SWITCH_TEST,
			BAROGRAPH
		}

		/// <summary>
		/// Static, so one set of font objects is shared by all buttons rather than created for
		/// each.
		/// </summary>
		public static Font Font12Bold = new Font("Arial Unicode MS", 12F, FontStyle.Bold);
		public static Font Font14Bold = new Font("Arial Unicode MS", 14F, FontStyle.Bold);
		public static Font Font14Regular = new Font("Arial Unicode MS", 14F, FontStyle.Regular);
		public static Font Font16Bold = new Font("Arial Unicode MS", 16F, FontStyle.Bold);
		public static Font Font30Bold = new Font("Arial Unicode MS", 30F, FontStyle.Bold);
		public static Font Font60Bold = new Font("Arial Unicode MS", 60F, FontStyle.Bold);

		/// <summary>
		/// Fixed count of labels: Labels and LabelColors are sized by it and the loops over them
		/// run to it, while the log methods use only the first six.
		/// </summary>
		private const int MAX_LABELS = 12;

		private Label[] Labels = new Label[MAX_LABELS];
		/// <summary>
		/// The colour each label shows when enabled; ForeColor is switched to gray while disabled,
		/// so this array is what brings the colour back.
		/// </summary>
		private Color[] LabelColors = new Color[MAX_LABELS];
		/// <summary>
		/// L1 and L2 are the same objects as Labels[0] and Labels[1], so a change made through
		/// either name shows in the other.
		/// </summary>
		protected Label L1;
		protected Label L2;
		protected PictureBox PBFrame;
		protected PictureBox PB1;
		private PictureBox PB2;
		private PictureBox PB3;
		private PictureBox PBGrey;

		/// <summary>
		/// Set by Frame or by a derived Setup; the frame shows DownImage while pressed and UpImage
		/// otherwise, and a null DownImage leaves the frame unchanged on a press.
		/// </summary>
		protected Image UpImage = null;
		protected Image DownImage = null;

		// Scratch values for the layout code of the derived buttons.
		protected Point p;
		protected Size s;

		private E_BUTTON_SIZE button_size = E_BUTTON_SIZE.NONE;
		/// <summary>
		/// Only stored and returned by DKWindowID; nothing in this class reads it.
		/// </summary>
		private E_DISPLAY_AREA WindowId = E_DISPLAY_AREA.NULL;
		private bool bEnable = true;
		/// <summary>
		/// True between an accepted press and its release; it stops a second click sound on a
		/// repeated press and blocks a release that had no press.
		/// </summary>
		private bool bButtonDown = false;
		/// <summary>
		/// Backlight dim state captured at the press, so the release decides by how the screen was
		/// when the finger went down.
		/// </summary>
		private bool bDim = false;
		/// <summary>
		/// Wanted visibility of PB1 and PBGrey; ShowPictures combines these with bEnable to set the
		/// real Visible values.
		/// </summary>
		private bool bPB1Visible = true;
		private bool bPBGreyVisible = false;
		private bool bL2AlwaysShowColour = false;

		public event BaseControl.ClickedItemHandler ClickedItem;

		public bcBase()
		{
			// Layout is suspended while the parts are added and resumed without a layout pass,
			// since each part is placed later through its Dk properties.
			SuspendLayout();
			BackColor = Color.FromArgb(198, 222, 255);
			// The labels are added before any picture; in a Controls collection earlier entries
			// are drawn on top, so all labels lie in front of the icons.
			for (int i = 0; i < MAX_LABELS; i++)
			{
				Label l = new Label();
				l.AutoSize = false;
				l.BackColor = Color.Transparent;
				l.Font = Font12Bold;
				l.TextAlign = ContentAlignment.TopCenter;
				l.Visible = false;
				Labels[i] = l;
				LabelColors[i] = SystemColors.ControlText;
				AddPart(l);
			}
			L1 = Labels[0];
			L2 = Labels[1];

			// Creation order sets the stacking: PB2 and PB3 sit in front of PB1, which sits in
			// front of PBGrey.
			PB2 = NewPicture();
			PB3 = NewPicture();
			PB1 = NewPicture();
			PBGrey = NewPicture();
			PBGrey.Visible = false;
			// The small icon pictures show only where a designer turns them on.
			PB2.Visible = PB3.Visible = false;
			// Added last, so it lies behind everything else.
			PBFrame = NewPicture();
			PBFrame.Location = new Point(0, 0);
			// Until DkButtonSize is set, this is the control's starting size.
			PBFrame.Size = Size;

			// The control's own events use the same handlers, so a press on an area that no part
			// covers still counts.
			MouseDown += new MouseEventHandler(OnPartMouseDown);
			MouseUp += new MouseEventHandler(OnPartMouseUp);
			ResumeLayout(false);
		}

		protected PictureBox NewPicture()
		{
			PictureBox pb = new PictureBox();
			// Images are stretched to the picture's size, so a frame image of any size fills the
			// button once PBFrame matches Size.
			pb.SizeMode = PictureBoxSizeMode.StretchImage;
			AddPart(pb);
			return pb;
		}

		/// <summary>
		/// A press on any part of the button counts as a press on the button.
		/// </summary>
		protected void AddPart(Control c)
		{
			c.MouseDown += new MouseEventHandler(OnPartMouseDown);
			c.MouseUp += new MouseEventHandler(OnPartMouseUp);
			Controls.Add(c);
		}

		private void OnPartMouseDown(object sender, MouseEventArgs e) { DoMouseDown(sender, e); }
		private void OnPartMouseUp(object sender, MouseEventArgs e) { DoMouseUp(sender, e); }

		#region Press and release
		/// <summary>
		/// A press while the screen is dimmed only wakes it: the release then raises nothing.
		/// </summary>
		protected virtual void DoMouseDown(object sender, MouseEventArgs e)
		{
			// A disabled button neither sounds nor shows the down image, and because bButtonDown
			// stays false its release is ignored too.
			if (!bEnable)
				return;

			// The null checks let a press work before the main view or its backlight exists; bDim
			// is then false.
			bDim = (Program.mMainView != null) && (Program.mMainView.mBacklight != null) && Program.mMainView.mBacklight.Dim;
			if (!bButtonDown)
			{
				Sounds.Sound.PlaySound(DMainView.TchLoudWav);
				bButtonDown = true;
			}
			if (DownImage != null)
				PBFrame.Image = DownImage;
		}

		protected virtual void DoMouseUp(object sender, MouseEventArgs e)
		{
			if (!bButtonDown)
				return;

			// The up image is restored on every accepted release, including one that raises no
			// click because the screen was dim.
			bButtonDown = false;
			PBFrame.Image = UpImage;
			if (!bDim)
				OnClickedItem(this, e);
		}

		protected virtual void OnClickedItem(object sender, EventArgs e)
		{
			// Copying the handler first means that an unsubscribe between the null test and the
			// call cannot leave a null delegate to invoke.
			BaseControl.ClickedItemHandler handler = ClickedItem;
			if (handler != null)
				handler(sender, e);
		}
		#endregion

		#region Setup
		/// <summary>
		/// Read-only view of the kind for derived buttons; setting it goes through DkButtonSize so
		/// that Setup runs.
		/// </summary>
		protected E_BUTTON_SIZE ButtonSize
		{
			get { return button_size; }
		}

		/// <summary>
		/// Setting the kind loads its border images and its standard size.
		/// </summary>
		public E_BUTTON_SIZE DkButtonSize
		{
			get { return button_size; }
			set
			{
				// Setup runs on every set, even with the same value, so the frame size and images
				// are reloaded each time.
				button_size = value;
				Setup();
			}
		}

		/// <summary>
		/// Derived buttons lay out their own kinds first and then call this, which shows the
		/// frame they chose.
		/// </summary>
		protected virtual void Setup()
		{
			ImagesPng.LoadImages li = DMainView.mLoadImages;
			// Example: MENU makes the button 126 by 115, and NUMERAL_WITH_ICON and
			// NUMERAL_WITH_TEXT share the 74 by 74 numeral frame.
			switch (button_size)
			{
				case E_BUTTON_SIZE.MENU:
					Frame(126, 115, li.GetMenuUp(), li.GetMenuDown());
					break;
				case E_BUTTON_SIZE.MODIFY_PARAMETER:
					Frame(295, 91, li.GetModifyParameterUp(), li.GetModifyParameterDown());
					break;
				case E_BUTTON_SIZE.SCROLL_PARAMETER:
					Frame(89, 114, li.GetScrollParameterUp(), li.GetScrollParameterDown());
					break;
				case E_BUTTON_SIZE.NUMERAL_WITH_ICON:
				case E_BUTTON_SIZE.NUMERAL_WITH_TEXT:
					Frame(74, 74, li.GetNumeralUp(), li.GetNumeralDown());
					break;
				case E_BUTTON_SIZE.DIAG_BUTTON:
					Frame(92, 76, li.GetNumeralUp(), li.GetNumeralDown());
					break;
				case E_BUTTON_SIZE.LOCAL:
					Frame(74, 74, li.GetNumeralUp(), li.GetNumeralDown());
					// LocalLabel reads Width and Height, so it must come after Frame, which has
					// just set them.
					LocalLabel();
					break;
				case E_BUTTON_SIZE.LARGE_LOCAL:
					Frame(74, 156, li.GetStopRunUp(), li.GetStopRunDown());
					LocalLabel();
					break;
				case E_BUTTON_SIZE.STOP_RUN:
					Frame(74, 156, li.GetStopRunUp(), li.GetStopRunDown());
					break;
				case E_BUTTON_SIZE.MAIN_READING:
					Frame(396, 111, li.GetMeasureUp(), li.GetMeasureDown());
					break;
				case E_BUTTON_SIZE.PEAK:
					Frame(395, 74, li.GetEffortUp(), li.GetEffortDown());
					break;
			}
			// This also covers kinds that Frame did not touch, whose size may not have changed and
			// so raised no resize.
			PBFrame.Size = Size;
			// Shows the up image of the current kind; a press in progress keeps bButtonDown, but
			// its down image is replaced.
			PBFrame.Image = UpImage;
			// A derived designer may have reordered the parts; the frame stays behind them.
			PBFrame.SendToBack();
		}

		/// <summary>
		/// Sets the standard size of the kind and its border images.
		/// </summary>
		protected void Frame(int width, int height, Image up, Image down)
		{
			// Uses the scratch field s, so s keeps this size afterwards; setting Size raises
			// OnResize, which resizes PBFrame.
			s.Width = width;
			s.Height = height;
			Size = s;
			UpImage = up;
			DownImage = down;
		}

		/// <summary>
		/// The Local button carries only its caption, centred.
		/// </summary>
		private void LocalLabel()
		{
			// Example: LOCAL is 74 by 74, giving a 66 by 26 label at (4, 24); LARGE_LOCAL is 74 by
			// 156, which puts the label at (4, 65).
			DkL1Size = new Size(Width - 8, 26);
			DkL1Location = new Point(4, (Height - 26) / 2);
			DkL1Font = Font12Bold;
			DkL1TextAlign = ContentAlignment.TopCenter;
			DkL1Visible = true;
			// Hides the icon through ShowPictures, so it stays hidden whatever the enabled state.
			DkPB1Visible = false;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// PBFrame is null until the constructor creates it, so a resize before then is
			// skipped.
			if (PBFrame != null)
				PBFrame.Size = Size;
		}
		#endregion

		#region Enable
		/// <summary>
		/// A disabled button ignores presses, shows its grey icon if it has one and greys its
		/// labels, except L2 when DkL2AlwaysShowColour is set.
		/// </summary>
		public void SetEnable(bool bEnabled)
		{
			bEnable = bEnabled;
			// Clearing the press means that a finger held while the button is disabled raises no
			// click on release.
			if (!bEnabled)
				bButtonDown = false;
			ShowPictures();
			// All twelve labels are recoloured, hidden ones included, so they show the right
			// colour once made visible.
			for (int i = 0; i < MAX_LABELS; i++)
				ShowColour(i);
		}

		private void ShowPictures()
		{
			// Example: when disabled with the grey icon wanted but no grey image set, bGrey is
			// false and PB1 keeps showing if wanted.
			bool bGrey = !bEnable && bPBGreyVisible && (PBGrey.Image != null);
			PB1.Visible = bPB1Visible && !bGrey;
			PBGrey.Visible = bGrey;
		}

		private void ShowColour(int i)
		{
			// Index 1 is L2. Example: when disabled with DkL2AlwaysShowColour set, L2 keeps its
			// colour and the other labels turn gray.
			bool bColour = bEnable || ((i == 1) && bL2AlwaysShowColour);
			Labels[i].ForeColor = bColour ? LabelColors[i] : Color.Gray;
		}

		public bool DkL2AlwaysShowColour
		{
			get { return bL2AlwaysShowColour; }
			// Only L2 depends on this flag, so only it is recoloured.
			set { bL2AlwaysShowColour = value; ShowColour(1); }
		}
		#endregion

		#region Log
		/// <summary>
		/// The texts of L1 to L6, in order; SetDataFromLog reads them back the same way.
		/// </summary>
		public virtual string[] GetDataForLog()
		{
			List<string> lstData = new List<string>();
			// Only labels 1 to 6 are read; labels 7 to 12 are not part of the log data.
			for (int i = 0; i < 6; i++)
				lstData.Add(Labels[i].Text);
			return lstData.ToArray();
		}

		/// <summary>
		/// Returns the number of fields used, so a derived button reads its own fields after them.
		/// A short array stops at the first missing field.
		/// </summary>
		public virtual int SetDataFromLog(string[] strArr)
		{
			int i = 0;
			try
			{
				// Example: a four-entry array sets labels 1 to 4, the read at index 4 throws and
				// is caught, and 4 is returned; a null array returns 0.
				for (; i < 6; i++)
					Labels[i].Text = strArr[i];
			}
			catch (Exception)
			{
			}
			return i;
		}

		/// <summary>
		/// Brings the labels in front of the pictures.
		/// </summary>
		public virtual void ShowMeTheLabels()
		{
			// Walking down from the last label brings L1 forward last, so it ends in front of all
			// the other labels.
			for (int i = MAX_LABELS - 1; i >= 0; i--)
				Labels[i].BringToFront();
		}
		#endregion

		public E_DISPLAY_AREA DKWindowID
		{
			get { return WindowId; }
			set { WindowId = value; }
		}

		#region Pictures
		public Image DkPB1Image { get { return PB1.Image; } set { PB1.Image = value; } }
		public Point DkPB1Location { get { return PB1.Location; } set { PB1.Location = value; } }
		public Size DkPB1Size { get { return PB1.Size; } set { PB1.Size = value; } }
		/// <summary>
		/// PB1 and the grey icon go through ShowPictures because their real visibility also depends
		/// on the enabled state; PB2 and PB3 are set directly.
		/// </summary>
		public bool DkPB1Visible { get { return bPB1Visible; } set { bPB1Visible = value; ShowPictures(); } }
		public Image DkPB2Image { get { return PB2.Image; } set { PB2.Image = value; } }
		public Point DkPB2Location { get { return PB2.Location; } set { PB2.Location = value; } }
		public Size DkPB2Size { get { return PB2.Size; } set { PB2.Size = value; } }
		public bool DkPB2Visible { get { return PB2.Visible; } set { PB2.Visible = value; } }
		public Image DkPB3Image { get { return PB3.Image; } set { PB3.Image = value; } }
		public Point DkPB3Location { get { return PB3.Location; } set { PB3.Location = value; } }
		public Size DkPB3Size { get { return PB3.Size; } set { PB3.Size = value; } }
		public bool DkPB3Visible { get { return PB3.Visible; } set { PB3.Visible = value; } }
		/// <summary>
		/// Setting the grey image re-runs ShowPictures, because whether the grey icon replaces PB1
		/// depends on an image being present.
		/// </summary>
		public Image DkPBGreyImage { get { return PBGrey.Image; } set { PBGrey.Image = value; ShowPictures(); } }
		public Point DkPBGreyLocation { get { return PBGrey.Location; } set { PBGrey.Location = value; } }
		public Size DkPBGreySize { get { return PBGrey.Size; } set { PBGrey.Size = value; } }
		public bool DkPBGreyVisible { get { return bPBGreyVisible; } set { bPBGreyVisible = value; ShowPictures(); } }
		public void DkPB2BringToFront() { PB2.BringToFront(); }
		public void DkPB3BringToFront() { PB3.BringToFront(); }
		#endregion

		#region Labels
		private void SetColour(int i, Color c)
		{
			// The colour is stored even while disabled and appears when the button is enabled
			// again.
			LabelColors[i] = c;
			ShowColour(i);
		}

		public string DkL1Text { get { return L1.Text; } set { L1.Text = value; } }
		public Color DkL1Color { get { return LabelColors[0]; } set { SetColour(0, value); } }
		public Font DkL1Font { get { return L1.Font; } set { L1.Font = value; } }
		public Point DkL1Location { get { return L1.Location; } set { L1.Location = value; } }
		public Size DkL1Size { get { return L1.Size; } set { L1.Size = value; } }
		public ContentAlignment DkL1TextAlign { get { return L1.TextAlign; } set { L1.TextAlign = value; } }
		/// <summary>
		/// Labels start hidden, so text set on a label shows only once its visibility is set to
		/// true.
		/// </summary>
		public bool DkL1Visible { get { return L1.Visible; } set { L1.Visible = value; } }
		public void DkL1BringToFront() { L1.BringToFront(); }

		public string DkL2Text { get { return L2.Text; } set { L2.Text = value; } }
		public Color DkL2Color { get { return LabelColors[1]; } set { SetColour(1, value); } }
		public Font DkL2Font { get { return L2.Font; } set { L2.Font = value; } }
		public Point DkL2Location { get { return L2.Location; } set { L2.Location = value; } }
		public Size DkL2Size { get { return L2.Size; } set { L2.Size = value; } }
		public ContentAlignment DkL2TextAlign { get { return L2.TextAlign; } set { L2.TextAlign = value; } }
		public bool DkL2Visible { get { return L2.Visible; } set { L2.Visible = value; } }
		public void DkL2BringToFront() { L2.BringToFront(); }

		public string DkL3Text { get { return Labels[2].Text; } set { Labels[2].Text = value; } }
		public Color DkL3Color { get { return LabelColors[2]; } set { SetColour(2, value); } }
		public Font DkL3Font { get { return Labels[2].Font; } set { Labels[2].Font = value; } }
		public Point DkL3Location { get { return Labels[2].Location; } set { Labels[2].Location = value; } }
		public Size DkL3Size { get { return Labels[2].Size; } set { Labels[2].Size = value; } }
		public ContentAlignment DkL3TextAlign { get { return Labels[2].TextAlign; } set { Labels[2].TextAlign = value; } }
		public bool DkL3Visible { get { return Labels[2].Visible; } set { Labels[2].Visible = value; } }
		public void DkL3BringToFront() { Labels[2].BringToFront(); }

		public string DkL4Text { get { return Labels[3].Text; } set { Labels[3].Text = value; } }
		public Color DkL4Color { get { return LabelColors[3]; } set { SetColour(3, value); } }
		public Font DkL4Font { get { return Labels[3].Font; } set { Labels[3].Font = value; } }
		public Point DkL4Location { get { return Labels[3].Location; } set { Labels[3].Location = value; } }
		public Size DkL4Size { get { return Labels[3].Size; } set { Labels[3].Size = value; } }
		public ContentAlignment DkL4TextAlign { get { return Labels[3].TextAlign; } set { Labels[3].TextAlign = value; } }
		public bool DkL4Visible { get { return Labels[3].Visible; } set { Labels[3].Visible = value; } }

		public string DkL5Text { get { return Labels[4].Text; } set { Labels[4].Text = value; } }
		public Color DkL5Color { get { return LabelColors[4]; } set { SetColour(4, value); } }
		public Font DkL5Font { get { return Labels[4].Font; } set { Labels[4].Font = value; } }
		public Point DkL5Location { get { return Labels[4].Location; } set { Labels[4].Location = value; } }
		public Size DkL5Size { get { return Labels[4].Size; } set { Labels[4].Size = value; } }
		public ContentAlignment DkL5TextAlign { get { return Labels[4].TextAlign; } set { Labels[4].TextAlign = value; } }
		public bool DkL5Visible { get { return Labels[4].Visible; } set { Labels[4].Visible = value; } }

		public string DkL6Text { get { return Labels[5].Text; } set { Labels[5].Text = value; } }
		public Color DkL6Color { get { return LabelColors[5]; } set { SetColour(5, value); } }
		public Font DkL6Font { get { return Labels[5].Font; } set { Labels[5].Font = value; } }
		public Point DkL6Location { get { return Labels[5].Location; } set { Labels[5].Location = value; } }
		public Size DkL6Size { get { return Labels[5].Size; } set { Labels[5].Size = value; } }
		public ContentAlignment DkL6TextAlign { get { return Labels[5].TextAlign; } set { Labels[5].TextAlign = value; } }
		public bool DkL6Visible { get { return Labels[5].Visible; } set { Labels[5].Visible = value; } }

		// Labels 3 to 12 by number: labels 3 to 6 are the same as DkL3 to DkL6.
		public string DkText3 { get { return Labels[2].Text; } set { Labels[2].Text = value; } }
		public string DkText4 { get { return Labels[3].Text; } set { Labels[3].Text = value; } }
		public string DkText5 { get { return Labels[4].Text; } set { Labels[4].Text = value; } }
		public string DkText6 { get { return Labels[5].Text; } set { Labels[5].Text = value; } }
		public string DkText7 { get { return Labels[6].Text; } set { Labels[6].Text = value; } }
		public string DkText8 { get { return Labels[7].Text; } set { Labels[7].Text = value; } }
		public string DkText9 { get { return Labels[8].Text; } set { Labels[8].Text = value; } }
		public string DkText10 { get { return Labels[9].Text; } set { Labels[9].Text = value; } }
		public string DkText11 { get { return Labels[10].Text; } set { Labels[10].Text = value; } }
		public string DkText12 { get { return Labels[11].Text; } set { Labels[11].Text = value; } }

		/// <summary>
		/// Colours set by number also go through SetColour, so labels 3 to 12 turn gray when
		/// disabled, like L1 and L2.
		/// </summary>
		public Color DkColor3 { get { return LabelColors[2]; } set { SetColour(2, value); } }
		public Color DkColor4 { get { return LabelColors[3]; } set { SetColour(3, value); } }
		public Color DkColor5 { get { return LabelColors[4]; } set { SetColour(4, value); } }
		public Color DkColor6 { get { return LabelColors[5]; } set { SetColour(5, value); } }
		public Color DkColor7 { get { return LabelColors[6]; } set { SetColour(6, value); } }
		public Color DkColor8 { get { return LabelColors[7]; } set { SetColour(7, value); } }
		public Color DkColor9 { get { return LabelColors[8]; } set { SetColour(8, value); } }
		public Color DkColor10 { get { return LabelColors[9]; } set { SetColour(9, value); } }
		public Color DkColor11 { get { return LabelColors[10]; } set { SetColour(10, value); } }
		public Color DkColor12 { get { return LabelColors[11]; } set { SetColour(11, value); } }

		public Font DkFont3 { get { return Labels[2].Font; } set { Labels[2].Font = value; } }
		public Font DkFont4 { get { return Labels[3].Font; } set { Labels[3].Font = value; } }
		public Font DkFont5 { get { return Labels[4].Font; } set { Labels[4].Font = value; } }
		public Font DkFont6 { get { return Labels[5].Font; } set { Labels[5].Font = value; } }
		public Font DkFont7 { get { return Labels[6].Font; } set { Labels[6].Font = value; } }
		public Font DkFont8 { get { return Labels[7].Font; } set { Labels[7].Font = value; } }
		public Font DkFont9 { get { return Labels[8].Font; } set { Labels[8].Font = value; } }
		public Font DkFont10 { get { return Labels[9].Font; } set { Labels[9].Font = value; } }
		public Font DkFont11 { get { return Labels[10].Font; } set { Labels[10].Font = value; } }
		public Font DkFont12 { get { return Labels[11].Font; } set { Labels[11].Font = value; } }

		public Point DkLocation3 { get { return Labels[2].Location; } set { Labels[2].Location = value; } }
		public Point DkLocation4 { get { return Labels[3].Location; } set { Labels[3].Location = value; } }
		public Point DkLocation5 { get { return Labels[4].Location; } set { Labels[4].Location = value; } }
		public Point DkLocation6 { get { return Labels[5].Location; } set { Labels[5].Location = value; } }
		public Point DkLocation7 { get { return Labels[6].Location; } set { Labels[6].Location = value; } }
		public Point DkLocation8 { get { return Labels[7].Location; } set { Labels[7].Location = value; } }
		public Point DkLocation9 { get { return Labels[8].Location; } set { Labels[8].Location = value; } }
		public Point DkLocation10 { get { return Labels[9].Location; } set { Labels[9].Location = value; } }
		public Point DkLocation11 { get { return Labels[10].Location; } set { Labels[10].Location = value; } }
		public Point DkLocation12 { get { return Labels[11].Location; } set { Labels[11].Location = value; } }

		public Size DkSize3 { get { return Labels[2].Size; } set { Labels[2].Size = value; } }
		public Size DkSize4 { get { return Labels[3].Size; } set { Labels[3].Size = value; } }
		public Size DkSize5 { get { return Labels[4].Size; } set { Labels[4].Size = value; } }
		public Size DkSize6 { get { return Labels[5].Size; } set { Labels[5].Size = value; } }
		public Size DkSize7 { get { return Labels[6].Size; } set { Labels[6].Size = value; } }
		public Size DkSize8 { get { return Labels[7].Size; } set { Labels[7].Size = value; } }
		public Size DkSize9 { get { return Labels[8].Size; } set { Labels[8].Size = value; } }
		public Size DkSize10 { get { return Labels[9].Size; } set { Labels[9].Size = value; } }
		public Size DkSize11 { get { return Labels[10].Size; } set { Labels[10].Size = value; } }
		public Size DkSize12 { get { return Labels[11].Size; } set { Labels[11].Size = value; } }

		public bool DkVisible3 { get { return Labels[2].Visible; } set { Labels[2].Visible = value; } }
		public bool DkVisible4 { get { return Labels[3].Visible; } set { Labels[3].Visible = value; } }
		public bool DkVisible5 { get { return Labels[4].Visible; } set { Labels[4].Visible = value; } }
		public bool DkVisible6 { get { return Labels[5].Visible; } set { Labels[5].Visible = value; } }
		public bool DkVisible7 { get { return Labels[6].Visible; } set { Labels[6].Visible = value; } }
		public bool DkVisible8 { get { return Labels[7].Visible; } set { Labels[7].Visible = value; } }
		public bool DkVisible9 { get { return Labels[8].Visible; } set { Labels[8].Visible = value; } }
		public bool DkVisible10 { get { return Labels[9].Visible; } set { Labels[9].Visible = value; } }
		public bool DkVisible11 { get { return Labels[10].Visible; } set { Labels[10].Visible = value; } }
		public bool DkVisible12 { get { return Labels[11].Visible; } set { Labels[11].Visible = value; } }
		#endregion
	}
}
