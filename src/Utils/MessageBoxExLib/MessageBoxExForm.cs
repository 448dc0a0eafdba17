/*
 * Shows a topmost message form with a caption, an optional icon, a wrapped message and up to three
 * text buttons, sized to its content and centered on a fixed screen size. A caller fills Message,
 * Caption, StandardIcon, Buttons and Timeout, then calls Format and DoShow with a callback. Format
 * saves and disables the active window, then sizes and places everything and starts the timeout
 * timer. A button click or timer tick ends in SetResultAndClose, which re-enables and refocuses
 * the saved window, hides the form through DoHide and then passes the result string to the
 * callback.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using DPI;
using DPI.Controls;
using DPI.Controls.Buttons;
using DPI.View;

namespace Utils.MessageBoxExLib
{
	public class MessageBoxExForm : System.Windows.Forms.Form
	{
		#region Windows Dll Imports
		/// <summary>
		/// Native window calls. Format and SetResultAndClose use them to disable and later restore
		/// the window that was active when the box was formatted.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coredll.dll")]
		public static extern IntPtr GetActiveWindow();
		[System.Runtime.InteropServices.DllImport("coredll.dll")]
		public static extern int EnableWindow(IntPtr hWnd, bool bEnable);
		[System.Runtime.InteropServices.DllImport("coredll.dll")]
		public static extern IntPtr SetFocus(IntPtr hWnd);
		#endregion
		/// <summary>
		/// SCREEN_HEIGHT and SCREEN_WIDTH are read only by CenterForm. MAX_HEIGHT and MAX_WIDTH
		/// seed _maxHeight and _maxWidth in the constructor.
		/// </summary>
		private const int SCREEN_HEIGHT = 272;
		private const int SCREEN_WIDTH = 480;
		private const int MAX_HEIGHT = 250;
		private const int MAX_WIDTH = 440;
		private const int LEFT_PADDING = 8;
		private const int RIGHT_PADDING = 8;
		/// <summary>
		/// The message and icon start this far down, below the 40-pixel caption band that
		/// SetOptimumSize places at the top.
		/// </summary>
		private const int TOP_PADDING = 45;
		private const int BOTTOM_PADDING = 8;
		private const int BUTTON_LEFT_PADDING = 4;
		private const int BUTTON_RIGHT_PADDING = 4;
		private const int BUTTON_TOP_PADDING = 4;
		private const int BUTTON_BOTTOM_PADDING = 4;
		private const int MIN_BUTTON_HEIGHT = 30;
		private const int MIN_BUTTON_WIDTH = 80;
		private const int ITEM_PADDING = 2;
		private const int ICON_MESSAGE_PADDING = 15;
		private const int BUTTON_PADDING = 10;
		/// <summary>
		/// Client area minus the side and top/bottom paddings. Format computes these and
		/// SetMessageSizeAndVisibility reads them.
		/// </summary>
		private int _maxLayoutWidth;
		private int _maxLayoutHeight;
		private int _maxWidth;
		private int _maxHeight;
		/// <summary>
		/// Null until SetResultAndClose stores the clicked button text, "Cancel" or "Timeout".
		/// </summary>
		private string _result;
		System.Drawing.Image _iconImage;
		System.Windows.Forms.Timer timerTimeout;
		int _timeout;
		TimeoutResult _timeoutResult;
		/// <summary>
		/// Button texts in display order. Entry 0, 1 and 2 go to bcMessageBox1, 2 and 3, and later
		/// entries get no control.
		/// </summary>
		private System.Collections.ArrayList _buttons = new System.Collections.ArrayList();
		private System.Collections.Hashtable _buttonControlsTable = new System.Collections.Hashtable();
		private System.Windows.Forms.PictureBox pbIcon;
		private System.Windows.Forms.Label lMessage;
		private System.Windows.Forms.Label CaptionLabel;
		/// <summary>
		/// Window that was active when Format ran. It is disabled there and re-enabled and focused
		/// in SetResultAndClose.
		/// </summary>
		private IntPtr ActiveDView;
		public string Message
		{
			set
			{
				lMessage.Text = value;
			}
		}
		public string Caption
		{
			set
			{
				this.CaptionLabel.Text = value;
			}
		}
		public System.Drawing.Font CustomFont
		{
			set
			{
				this.Font = value;
			}
		}
		/// <summary>
		/// Returns the live list, so callers add strings to it before Format. SetResultAndClose
		/// clears it, so each use starts empty.
		/// </summary>
		public System.Collections.ArrayList Buttons
		{
			get
			{
				return _buttons;
			}
		}
		/// <summary>
		/// Loads the image at once, so it must be set before Format, whose icon sizing checks
		/// _iconImage.
		/// </summary>
		public MessageBoxExIcon StandardIcon
		{
			set
			{
				this.SetStandardIcon(value);
			}
		}
		public string Result
		{
			get
			{
				return _result;
			}
		}
		/// <summary>
		/// Milliseconds, copied into the timer Interval. Zero or less starts no timer.
		/// </summary>
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}
		/// <summary>
		/// Chooses the result string when the timer fires. A value other than Cancel or Timeout
		/// stops the timer without closing the form.
		/// </summary>
		public TimeoutResult TimeoutResult
		{
			get { return _timeoutResult; }
			set { _timeoutResult = value; }
		}


		/// <summary>
		/// The three fixed button controls. All three share OnButtonClicked.
		/// </summary>
		public DPI.Controls.Buttons.bcMessageBox bcMessageBox1;
		public DPI.Controls.Buttons.bcMessageBox bcMessageBox2;
		public DPI.Controls.Buttons.bcMessageBox bcMessageBox3;
		/// <summary>
		/// Set true by DoShow after Show, and false by DoHide before Hide.
		/// </summary>
		private bool bShow = false;
		public bool OnShow
		{
			get { return bShow; }
			set { bShow = value; }
		}
		/// <summary>
		/// Callback from DoShow. SetResultAndClose invokes it with the result after the form is
		/// hidden, and skips it when null.
		/// </summary>
		private ResponseDelegate ResponseFunction;
		public MessageBoxExForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// setup defaults: maximums and icon size
			this._maxWidth = MAX_WIDTH;
			// Format resizes to these limits before measuring, and SetOptimumSize caps the final
			// size at them.
			this._maxHeight = MAX_HEIGHT;
		}
		
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

		}
		/// <summary>
		/// Stores the callback and shows the form without blocking. Layout comes from a prior
		/// Format call.
		/// </summary>
		public void DoShow(ResponseDelegate Function)
		{
			ResponseFunction = Function;
			this.Show();
			OnShow = true;
		}
		public void DoHide()
		{
			OnShow = false;
			this.Hide();
			// When the shared message box control still has queued error messages, sets its
			// EventErrorMessage after this box hides.
			if(DPI.Program.mMessageBoxControl.QueueErrorMessageIsEmpty() == MessageBoxControl.eQUEUE_STATUS.NOT_EMPTY)
            {
				DPI.Program.mMessageBoxControl.EventErrorMessage.Set();
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxExForm));
			this.lMessage = new System.Windows.Forms.Label();
			this.CaptionLabel = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.bcMessageBox3 = new DPI.Controls.Buttons.bcMessageBox();
			this.bcMessageBox2 = new DPI.Controls.Buttons.bcMessageBox();
			this.bcMessageBox1 = new DPI.Controls.Buttons.bcMessageBox();
			this.SuspendLayout();
			// 
			// lMessage
			// 
			this.lMessage.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.lMessage.Location = new System.Drawing.Point(400, 16);
			this.lMessage.Name = "lMessage";
			this.lMessage.Size = new System.Drawing.Size(200, 160);
			this.lMessage.Visible = false;
			// 
			// CaptionLabel
			// 
			this.CaptionLabel.BackColor = System.Drawing.Color.LightSkyBlue;
			this.CaptionLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
			this.CaptionLabel.Location = new System.Drawing.Point(56, 16);
			this.CaptionLabel.Name = "CaptionLabel";
			this.CaptionLabel.Size = new System.Drawing.Size(354, 50);
			this.CaptionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pbIcon
			// 
			this.pbIcon.BackColor = System.Drawing.Color.Transparent;
			this.pbIcon.Location = new System.Drawing.Point(36, 112);
			this.pbIcon.Name = "pbIcon";
			this.pbIcon.Size = new System.Drawing.Size(64, 64);
			this.pbIcon.Visible = false;
			// 
			// bcMessageBox3
			// 
			this.bcMessageBox3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.bcMessageBox3.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.MESSAGE;
			this.bcMessageBox3.DkL1Color = System.Drawing.SystemColors.ControlText;
			this.bcMessageBox3.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcMessageBox3.DkL1Location = new System.Drawing.Point(7, 12);
			this.bcMessageBox3.DkL1Size = new System.Drawing.Size(114, 39);
			this.bcMessageBox3.DkL1Text = "";
			this.bcMessageBox3.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox3.DkL1Visible = false;
			this.bcMessageBox3.DkL2Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.bcMessageBox3.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Regular);
			this.bcMessageBox3.DkL2Location = new System.Drawing.Point(6, 6);
			this.bcMessageBox3.DkL2Size = new System.Drawing.Size(67, 37);
			this.bcMessageBox3.DkL2Text = "";
			this.bcMessageBox3.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox3.DkL2Visible = true;
			this.bcMessageBox3.DkL3Color = System.Drawing.SystemColors.ControlText;
			this.bcMessageBox3.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcMessageBox3.DkL3Location = new System.Drawing.Point(132, 74);
			this.bcMessageBox3.DkL3Size = new System.Drawing.Size(114, 39);
			this.bcMessageBox3.DkL3Text = "";
			this.bcMessageBox3.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox3.DkL3Visible = true;
			this.bcMessageBox3.DkL4Color = System.Drawing.SystemColors.ControlText;
			this.bcMessageBox3.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcMessageBox3.DkL4Location = new System.Drawing.Point(139, 35);
			this.bcMessageBox3.DkL4Size = new System.Drawing.Size(114, 39);
			this.bcMessageBox3.DkL4Text = "";
			this.bcMessageBox3.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox3.DkL4Visible = true;
			this.bcMessageBox3.DkPB1Image = ((System.Drawing.Image)(resources.GetObject("bcMessageBox3.DkPB1Image")));
			this.bcMessageBox3.DkPB1Location = new System.Drawing.Point(213, 12);
			this.bcMessageBox3.DkPB1Size = new System.Drawing.Size(0, 0);
			this.bcMessageBox3.DkPB1Visible = false;
			this.bcMessageBox3.DkPBGreyImage = null;
			this.bcMessageBox3.DkPBGreyLocation = new System.Drawing.Point(213, 12);
			this.bcMessageBox3.DkPBGreySize = new System.Drawing.Size(0, 0);
			this.bcMessageBox3.DkPBGreyVisible = false;
			this.bcMessageBox3.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
			this.bcMessageBox3.Location = new System.Drawing.Point(387, 112);
			this.bcMessageBox3.Name = "bcMessageBox3";
			this.bcMessageBox3.Size = new System.Drawing.Size(79, 49);
			this.bcMessageBox3.TabIndex = 16;
			this.bcMessageBox3.Visible = false;
			this.bcMessageBox3.ClickedItem +=new DPI.Controls.BaseControl.ClickedItemHandler(this.OnButtonClicked);
			// 
			// bcMessageBox2
			// 
			this.bcMessageBox2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.bcMessageBox2.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.MESSAGE;
			this.bcMessageBox2.DkL1Color = System.Drawing.SystemColors.ControlText;
			this.bcMessageBox2.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcMessageBox2.DkL1Location = new System.Drawing.Point(7, 12);
			this.bcMessageBox2.DkL1Size = new System.Drawing.Size(114, 39);
			this.bcMessageBox2.DkL1Text = "";
			this.bcMessageBox2.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox2.DkL1Visible = false;
			this.bcMessageBox2.DkL2Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.bcMessageBox2.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Regular);
			this.bcMessageBox2.DkL2Location = new System.Drawing.Point(6, 6);
			this.bcMessageBox2.DkL2Size = new System.Drawing.Size(67, 37);
			this.bcMessageBox2.DkL2Text = "";
			this.bcMessageBox2.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox2.DkL2Visible = true;
			this.bcMessageBox2.DkL3Color = System.Drawing.SystemColors.ControlText;
			this.bcMessageBox2.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcMessageBox2.DkL3Location = new System.Drawing.Point(132, 74);
			this.bcMessageBox2.DkL3Size = new System.Drawing.Size(114, 39);
			this.bcMessageBox2.DkL3Text = "";
			this.bcMessageBox2.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox2.DkL3Visible = true;
			this.bcMessageBox2.DkL4Color = System.Drawing.SystemColors.ControlText;
			this.bcMessageBox2.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcMessageBox2.DkL4Location = new System.Drawing.Point(139, 35);
			this.bcMessageBox2.DkL4Size = new System.Drawing.Size(114, 39);
			this.bcMessageBox2.DkL4Text = "";
			this.bcMessageBox2.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox2.DkL4Visible = true;
			this.bcMessageBox2.DkPB1Image = ((System.Drawing.Image)(resources.GetObject("bcMessageBox2.DkPB1Image")));
			this.bcMessageBox2.DkPB1Location = new System.Drawing.Point(213, 12);
			this.bcMessageBox2.DkPB1Size = new System.Drawing.Size(0, 0);
			this.bcMessageBox2.DkPB1Visible = false;
			this.bcMessageBox2.DkPBGreyImage = null;
			this.bcMessageBox2.DkPBGreyLocation = new System.Drawing.Point(213, 12);
			this.bcMessageBox2.DkPBGreySize = new System.Drawing.Size(0, 0);
			this.bcMessageBox2.DkPBGreyVisible = false;
			this.bcMessageBox2.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
			this.bcMessageBox2.Location = new System.Drawing.Point(267, 112);
			this.bcMessageBox2.Name = "bcMessageBox2";
			this.bcMessageBox2.Size = new System.Drawing.Size(79, 49);
			this.bcMessageBox2.TabIndex = 15;
			this.bcMessageBox2.Visible = false;
			this.bcMessageBox2.ClickedItem +=new DPI.Controls.BaseControl.ClickedItemHandler(this.OnButtonClicked);
			// 
			// bcMessageBox1
			// 
			this.bcMessageBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
			this.bcMessageBox1.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.MESSAGE;
			this.bcMessageBox1.DkL1Color = System.Drawing.SystemColors.ControlText;
			this.bcMessageBox1.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcMessageBox1.DkL1Location = new System.Drawing.Point(7, 12);
			this.bcMessageBox1.DkL1Size = new System.Drawing.Size(114, 39);
			this.bcMessageBox1.DkL1Text = "";
			this.bcMessageBox1.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox1.DkL1Visible = false;
			this.bcMessageBox1.DkL2Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.bcMessageBox1.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Regular);
			this.bcMessageBox1.DkL2Location = new System.Drawing.Point(6, 6);
			this.bcMessageBox1.DkL2Size = new System.Drawing.Size(67, 37);
			this.bcMessageBox1.DkL2Text = "";
			this.bcMessageBox1.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox1.DkL2Visible = true;
			this.bcMessageBox1.DkL3Color = System.Drawing.SystemColors.ControlText;
			this.bcMessageBox1.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcMessageBox1.DkL3Location = new System.Drawing.Point(132, 74);
			this.bcMessageBox1.DkL3Size = new System.Drawing.Size(114, 39);
			this.bcMessageBox1.DkL3Text = "";
			this.bcMessageBox1.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox1.DkL3Visible = true;
			this.bcMessageBox1.DkL4Color = System.Drawing.SystemColors.ControlText;
			this.bcMessageBox1.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcMessageBox1.DkL4Location = new System.Drawing.Point(139, 35);
			this.bcMessageBox1.DkL4Size = new System.Drawing.Size(114, 39);
			this.bcMessageBox1.DkL4Text = "";
			this.bcMessageBox1.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcMessageBox1.DkL4Visible = true;
			this.bcMessageBox1.DkPB1Image = ((System.Drawing.Image)(resources.GetObject("bcMessageBox1.DkPB1Image")));
			this.bcMessageBox1.DkPB1Location = new System.Drawing.Point(213, 12);
			this.bcMessageBox1.DkPB1Size = new System.Drawing.Size(0, 0);
			this.bcMessageBox1.DkPB1Visible = false;
			this.bcMessageBox1.DkPBGreyImage = null;
			this.bcMessageBox1.DkPBGreyLocation = new System.Drawing.Point(213, 12);
			this.bcMessageBox1.DkPBGreySize = new System.Drawing.Size(0, 0);
			this.bcMessageBox1.DkPBGreyVisible = false;
			this.bcMessageBox1.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
			this.bcMessageBox1.Location = new System.Drawing.Point(155, 132);
			this.bcMessageBox1.Name = "bcMessageBox1";
			this.bcMessageBox1.Size = new System.Drawing.Size(79, 49);
			this.bcMessageBox1.TabIndex = 14;
			this.bcMessageBox1.Visible = false;
			this.bcMessageBox1.ClickedItem +=new DPI.Controls.BaseControl.ClickedItemHandler(this.OnButtonClicked);
			// 
			// MessageBoxExForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.ClientSize = new System.Drawing.Size(644, 448);
			this.ControlBox = false;
			this.Controls.Add(this.bcMessageBox3);			
			this.Controls.Add(this.bcMessageBox2);
			this.Controls.Add(this.bcMessageBox1);
			this.Controls.Add(this.CaptionLabel);
			this.Controls.Add(this.lMessage);
			this.Controls.Add(this.pbIcon);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Regular);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageBoxExForm";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Order matters. The icon is sized first because the message width subtracts it. The
		/// message is sized before SetOptimumSize, which reads its size. Buttons are laid out after
		/// the final ClientSize is known, and centering uses the final size.
		/// </summary>
		public void Format()
		{	
			// The active window is saved before anything else so SetResultAndClose can restore it.
			ActiveDView = GetActiveWindow();
			EnableWindow(ActiveDView, false);

			// reset form
			_result = null;
			// The form starts at maximum size so layout limits come from the largest client area.
			// For example, a 440-wide client gives _maxLayoutWidth 440-8-8 = 424.
			Size = new System.Drawing.Size(this._maxWidth, this._maxHeight);
			_maxLayoutWidth = this.ClientSize.Width - LEFT_PADDING - RIGHT_PADDING;
			_maxLayoutHeight = this.ClientSize.Height - TOP_PADDING - BOTTOM_PADDING;
			this.SetIconSizeAndVisibility();
			this.SetMessageSizeAndVisibility();
			this.SetOptimumSize();
			this.LayoutControls();
			this.CenterForm();
			this.StartTimerIfTimeoutGreaterThanZero();
		}

		/// <summary>
		/// Rounds the float measurement up to whole pixels, so 120.3 x 21.1 becomes 121 x 22.
		/// </summary>
		private System.Drawing.Size MeasureString(string str, int maxWidth, Font font)
		{
			SizeF f1 = MessageBoxExForm.MeasureStringExtended(this, str, font, maxWidth);
			return new Size((int)Math.Ceiling(f1.Width), (int)Math.Ceiling(f1.Height));
		}
		/// <summary>
		/// When the text fits desWidth on one line, it is measured as is. Otherwise it is wrapped
		/// by growing a prefix one character at a time until it overflows. The line then breaks at
		/// the first CRLF in the prefix, else the last ';' if it comes after the last space, else
		/// the last space, else hard at the prefix length. The wrapped text is measured again,
		/// written to the control's Text and its size returned.
		/// </summary>
		static public System.Drawing.SizeF MeasureStringExtended(System.Windows.Forms.Control MyControl, string text, Font font, int desWidth)
		{

			string text2 = text;
			string LindeTmp = "";
			string ResText = "";
			int j = 1;
			int EnterPos = 0;
			int EnterChar1 = 0;
			int EnterChar2 = 0;
			int bCarrtiagePos = 0;
			bool bAddCarriageReturn = false;

			int i = 0;
			int w = 0;
			Graphics g = MyControl.CreateGraphics();
			SizeF Res = g.MeasureString(text, font);
			if (Res.Width > desWidth)
			{

				while (text2.Length > 0)
				{
					// The remainder is shorter than the next prefix length, so it is appended
					// unbroken and wrapping ends.
					if (j > text2.Length)
					{
						ResText += text2;
						i++;
						break;
					}
					LindeTmp = text2.Substring(0, j);
					w = (int)g.MeasureString(LindeTmp, font).Width;
					if (w > desWidth)
					{
						EnterChar1 = LindeTmp.LastIndexOf(" ");
						EnterChar2 = LindeTmp.LastIndexOf(";");
						bCarrtiagePos = LindeTmp.IndexOf("\r\n");

						// Positions are tested with > 0, so a break character at index 0 is never
						// used as a break.
						if (bCarrtiagePos > 0)
						{
							EnterPos = bCarrtiagePos;// carriage return position
							bAddCarriageReturn = false;
						}
						else
						{
							if (EnterChar2 > 0 && EnterChar2 > EnterChar1)
							{
								EnterPos = EnterChar2;// semi-colon position
								bAddCarriageReturn = true;
							}
							else
							{
								if (EnterChar1 > 0)
								{
									EnterPos = EnterChar1;// space position
									bAddCarriageReturn = true;
								}
								else
								{
									EnterPos = 0;
									bAddCarriageReturn = true;
								}
							}
						}

						if (EnterPos > 0)
						{
							// The break character stays at the end of the line. An existing CRLF
							// gets no extra CRLF added. For example, an overflowing "Hello world
							// f" with desWidth 100 emits "Hello world " plus CRLF and continues
							// with the rest.
							ResText += text2.Substring(0, EnterPos + 1);
							if (bAddCarriageReturn)
								ResText += "\r\n";
							text2 = text2.Substring(EnterPos + 1,  text2.Length - (EnterPos + 1));
							i++;
							j = 0;
						}
						else
						{
							// Hard break: the whole overflowing prefix, including the character
							// that overflowed, becomes a line.
							ResText += text2.Substring(0, j);
							if (bAddCarriageReturn)
								ResText += "\r\n";
							text2 = text2.Substring(j, text2.Length - j);
							i++;
							// Reset to 0 because the j++ below makes the next prefix one character
							// long.
							j = 0;
						}
					}

					j++;
				} // while

			}
			else
			{
				ResText = text;
			}
			SizeF Res1 = g.MeasureString(ResText, font);
			g.Dispose();
			// Only MeasureString calls this, passing this form, so the form's Text receives the
			// wrapped string.
			MyControl.Text = ResText;
			return Res1;



		}
		#region Private Helper Methods
		/// <summary>
		/// Returns the first longest non-null text. Ties keep the earlier entry, and an empty list
		/// gives null.
		/// </summary>
		private string GetLongestButtonText()
		{
			int longest = 0;
			string str = null;
			foreach (string s in this._buttons)
			{
				if (s != null)
					if (s.Length > longest)
					{
						longest = s.Length;
						str = s;
					}
			}
			return str;
		}

		/// <summary>
		/// Hides the label for a blank message. Otherwise the label is sized to the measured text,
		/// limited to the layout area beside the icon.
		/// </summary>
		private void SetMessageSizeAndVisibility()
		{
			// work out message size and visibility
			if (this.lMessage.Text == null || this.lMessage.Text.Trim().Length == 0)
			{
				lMessage.Size = System.Drawing.Size.Empty;
				lMessage.Visible = false;
			}
			else
			{
				int maxWidth = _maxLayoutWidth;
				int maxHeight = _maxLayoutHeight;
				if (pbIcon.Size.Width != 0)
				{
					// Removes the icon column. For example, 424 - (64 + 15) = 345.
					maxWidth -= pbIcon.Size.Width + ICON_MESSAGE_PADDING;
				}
				System.Drawing.Size sizeMessage = this.MeasureString(this.lMessage.Text, maxWidth, this.lMessage.Font);
				// Adds 20 pixels of slack. For example, text measured at 340 becomes 360, which
				// exceeds 345 and enters the loop below.
				sizeMessage.Width = sizeMessage.Width + 20;
				int lineHeight = sizeMessage.Height; 
				int width = sizeMessage.Width;
				if (sizeMessage.Width > maxWidth)
				{
					// Each pass moves one maxWidth of overflow into another lineHeight of height,
					// until the width fits or the height passes maxHeight. Here lineHeight is the
					// whole measured block height. In the example, 360 gives width 15 and one
					// added lineHeight, and the width is then set to 345.
					while (sizeMessage.Width > maxWidth && sizeMessage.Height <= maxHeight)
					{
						sizeMessage.Width = sizeMessage.Width - maxWidth;
						sizeMessage.Height = sizeMessage.Height + lineHeight;
					}
					sizeMessage.Width = maxWidth;
				}
				lMessage.Size = sizeMessage;
				lMessage.Visible = true;
			}
		}

		private void SetIconSizeAndVisibility()
		{
			// work out icon size and visibility
			if (_iconImage != null)
			{
				// A fixed 64x64 box when an image exists. An empty size makes the later width and
				// position math drop the icon column.
				this.pbIcon.Size = new System.Drawing.Size(64,64);
				this.pbIcon.Visible = true;
			}
			else
			{
				this.pbIcon.Visible = false;
				this.pbIcon.Size = System.Drawing.Size.Empty;
			}
		}

		private System.Drawing.Size GetButtonSize()
		{
			// Fixed button size, matching the designer size of the three controls.
			System.Drawing.Size sizeButton = new System.Drawing.Size(79, 49);
			return sizeButton;
			}


		/// <summary>
		/// Images come from DMainView.mLoadImages. None clears the icon, and a value not listed
		/// keeps the previous image.
		/// </summary>
		private void SetStandardIcon(MessageBoxExIcon icon)
		{
			switch (icon)
			{
				case MessageBoxExIcon.None:
					{
						_iconImage = null;
						break;
					}
				case MessageBoxExIcon.Asterisk:
					{
						_iconImage = DMainView.mLoadImages.GetAsterisk();
						break;
					}
				case MessageBoxExIcon.Error:
					{
						_iconImage = DMainView.mLoadImages.GetError();
						break;
					}
				case MessageBoxExIcon.Exclamation:
					{
						_iconImage = DMainView.mLoadImages.GetExclamation();
						break;
					}
				case MessageBoxExIcon.Hand:
					{
						_iconImage = DMainView.mLoadImages.GetHand();
						break;
					}
				case MessageBoxExIcon.Information:
					{
						_iconImage = DMainView.mLoadImages.GetInformation();
						break;
					}
				case MessageBoxExIcon.Question:
					{
						_iconImage = DMainView.mLoadImages.GetQuestion();
						break;
					}
				case MessageBoxExIcon.Stop:
					{
						_iconImage = DMainView.mLoadImages.GetStop();
						break;
					}
				case MessageBoxExIcon.Warning:
					{
						_iconImage = DMainView.mLoadImages.GetWarning();
						break;
					}
				case MessageBoxExIcon.Wait:
					{
						_iconImage = DMainView.mLoadImages.GetWait();
						break;
					}
			}
			pbIcon.Image = _iconImage;
		}

		private void CenterForm()
		{ 
			// SetOptimumSize caps the form at 440x250, so left and top stay at least (480-440)/2 =
			// 20 and (272-250)/2 = 11.
			int left = (SCREEN_WIDTH - this.Width) / 2;
			int top = (SCREEN_HEIGHT - this.Height) / 2;
			this.Location = new Point(left, top);
		}

		/// <summary>
		/// Width is the widest of the text plus icon, half the icon width and the button row, plus
		/// paddings and border, and at least the caption width. Height stacks top padding, the
		/// taller of message and icon, two item paddings, the button and bottom padding. For
		/// example, with zero borders, a 64-high icon and 49-high buttons: 45+64+2+2+49+8 = 170.
		/// </summary>
		private void SetOptimumSize()
		{
			int borderWidth = this.Width - this.ClientSize.Width;
			int borderHeight = this.Height - this.ClientSize.Height;
			int textWidth = lMessage.Width + ICON_MESSAGE_PADDING + pbIcon.Width;
			int titleWidth = pbIcon.Width / 2;
			int buttonsWidth = this.GetWidthOfAllButtons();
			 System.Drawing.Size sizeTitle = this.GetCaptionSize();
			int titleMinWidth =  sizeTitle.Width;
			int fullWidth = Math.Max(titleWidth, Math.Max(textWidth, buttonsWidth));
			int minWidth = LEFT_PADDING + fullWidth + RIGHT_PADDING + borderWidth;
			// The caption width is compared without paddings or border added.
			if(minWidth < titleMinWidth)
			{
				minWidth = titleMinWidth;
			}
			int fullHeight = TOP_PADDING + Math.Max(lMessage.Height, pbIcon.Height) + ITEM_PADDING + ITEM_PADDING + GetButtonSize().Height + BOTTOM_PADDING + borderHeight;
			if(fullHeight > this._maxHeight)
			{
				// When the stack exceeds _maxHeight, only the message label gives up the excess
				// height.
				lMessage.Height = lMessage.Height - (fullHeight - this._maxHeight);
			}
			int minHeight = Math.Min(fullHeight, this._maxHeight);
			int minWidth1 = Math.Min(minWidth, this._maxWidth);
			this.Size = new Size(minWidth1, minHeight);
			
			// The caption spans the full form width in a 40-pixel band at the top, which
			// TOP_PADDING clears.
			CaptionLabel.Size = new System.Drawing.Size(minWidth1, 40);
			CaptionLabel.Location = new System.Drawing.Point(0, 0);
		}

		private int GetWidthOfAllButtons()
		{
			int width;
			System.Drawing.Size sizeButton = this.GetButtonSize();
			// Three buttons give 79*3 + 10*2 = 257. An empty list gives -10.
			width = sizeButton.Width * this._buttons.Count
				+ BUTTON_PADDING * (this._buttons.Count - 1);	// 1 less than the number of buttons
			return width;
		}
		private System.Drawing.Size GetCaptionSize()
		{
			// Same face and size as CaptionLabel's designer font, so the measured width matches
			// what the label draws.
			System.Drawing.Font f = new System.Drawing.Font("Arial Unicode MS", 18, System.Drawing.FontStyle.Regular);
			int maxWidth;
			maxWidth = _maxWidth;
			System.Drawing.Size sizeCaption = this.MeasureString(this.CaptionLabel.Text, maxWidth,f);
			return sizeCaption; 
		}


		public void LayoutControls()
		{
			// work out positions
			this.pbIcon.Location = new System.Drawing.Point(LEFT_PADDING, TOP_PADDING);
			// The message sits right of the icon with a 15-pixel gap, or at LEFT_PADDING when
			// there is no icon.
			this.lMessage.Location = new System.Drawing.Point(LEFT_PADDING + this.pbIcon.Width + ICON_MESSAGE_PADDING * ((this.pbIcon.Width == 0) ? 0 : 1), TOP_PADDING);
			System.Drawing.Size sizeButton = this.GetButtonSize();
			int widthOfAllButtons = this.GetWidthOfAllButtons();
			// The button row is centered horizontally and sits BOTTOM_PADDING above the client
			// bottom. For example, a 300-wide client with two buttons (168) starts at 66, and the
			// second button is at 66 + 89 = 155.
			int initialX = (this.ClientSize.Width - widthOfAllButtons) / 2;
			int initialY = this.ClientSize.Height - BOTTOM_PADDING - sizeButton.Height;
			System.Drawing.Point locationButton = new System.Drawing.Point(initialX, initialY);
			int i = 0;
			foreach (string s in _buttons)
			{
				CreateButton (i, s, sizeButton, locationButton);
				locationButton.X += sizeButton.Width + BUTTON_PADDING;
				i++;
			}
		}
		/// <summary>
		/// Maps list index to one of the three fixed controls. DkL2Text is what OnButtonClicked
		/// returns, and indexes above 2 do nothing.
		/// </summary>
		private void CreateButton(int i, string sText, System.Drawing.Size size, System.Drawing.Point location)
		{
			if(i == 0)
			{
				this.bcMessageBox1.Size = size;
				this.bcMessageBox1.Location = location;
				this.bcMessageBox1.DkL2Text = sText;
				this.bcMessageBox1.Tag = sText;
				bcMessageBox1.Visible = true;
			}
			if(i == 1)
			{
				this.bcMessageBox2.Size = size;
				this.bcMessageBox2.Location = location;
				this.bcMessageBox2.DkL2Text = sText;
				this.bcMessageBox2.Tag = sText;
				bcMessageBox2.Visible = true;
			}
			if(i == 2)
			{
				this.bcMessageBox2.Size = size;
				this.bcMessageBox3.Location = location;
				this.bcMessageBox3.DkL2Text = sText;
				this.bcMessageBox3.Tag = sText;
				bcMessageBox3.Visible = true;
			}
		}
		#endregion // Private Helper Methods
		/// <summary>
		/// The timer and its handler are created once and reused. A timer that is already running
		/// is not restarted and keeps its old interval.
		/// </summary>
		private void StartTimerIfTimeoutGreaterThanZero()
		{
			if(_timeout > 0)
			{
				if (timerTimeout == null)
				{
					timerTimeout = new System.Windows.Forms.Timer();
					this.timerTimeout.Tick += new EventHandler(timerTimeout_Tick);
				}

				if (!timerTimeout.Enabled)
				{
					timerTimeout.Interval = _timeout;
					timerTimeout.Enabled = true;
				}
			}
		}
		public void SetResultAndClose(string result)
		{
			// Stopped first so a tick cannot close the form a second time.
			if(timerTimeout != null)
				timerTimeout.Enabled = false;
			_result = result;
			// Hides every bcMessageBox child and clears the list, so the next Format shows only
			// its own buttons.
			foreach( System.Windows.Forms.Control c in this.Controls)
			{
				if(c.GetType() == typeof (DPI.Controls.Buttons.bcMessageBox))
					c.Visible = false;
			}
			this.Buttons.Clear();
			this.Height = 0;
			this.Width = 0;
			// Processes pending window messages before the saved window is re-enabled and focused.
			System.Windows.Forms.Application.DoEvents();
			EnableWindow(ActiveDView, true);
			SetFocus(ActiveDView);
			// The form hides, and may signal the queue event, before the callback sees the result.
			DoHide();
			if (this.ResponseFunction != null)
				ResponseFunction(result);
			
		}
		private void OnButtonClicked(object sender, EventArgs e)
		{
			System.String sCaption = "";
			// The click can come from the button itself or from a PictureBox inside it, in which
			// case the parent button is used.
			DPI.Controls.Buttons.bcMessageBox btnSend = sender as DPI.Controls.Buttons.bcMessageBox;
			if (btnSend == null)
			{
				// May be pictureBox
				System.Windows.Forms.PictureBox pbSend = sender as System.Windows.Forms.PictureBox;
				btnSend = pbSend.Parent as DPI.Controls.Buttons.bcMessageBox;
			}
			// A button without text produces no result and leaves the form open.
			if (btnSend == null || btnSend.DkL2Text == null)
				return;
			// The result is the displayed button text that CreateButton assigned.
			sCaption = btnSend.DkL2Text;
			SetResultAndClose(sCaption);
		}
		private void timerTimeout_Tick(object sender, EventArgs e)
		{
			// stop the timer
			timerTimeout.Enabled = false;
			switch(_timeoutResult)
			{
				case Utils.MessageBoxExLib.TimeoutResult.Cancel:
					SetResultAndClose("Cancel");
					break;
				case Utils.MessageBoxExLib.TimeoutResult.Timeout:
					SetResultAndClose("Timeout");
					break;
			}
		}







	}
}
