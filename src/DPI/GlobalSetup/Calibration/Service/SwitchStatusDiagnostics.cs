/*
 * Shows the low/high state of one input line for a single device on a borderless screen. On load
 * it builds the title from the device description, then asks the CAN layer for that device's input
 * line state. SetInputText may be called from any thread and updates the label only for this
 * device. The back button closes the screen.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using DPI.Controls;

using DPI.GlobalSetup;
using DPI.Controls.Buttons;

#endregion

namespace DPI.GlobalSetup.Calibration.Service
{
	public class SwitchStatusDiagnostics : View.DView
	{
		#region Constants

		#endregion

		#region Enumerations

		#endregion

		#region Structures

		#endregion

		#region Properties

		#endregion

		#region Fields

		private Label Input1State;
		private System.Windows.Forms.Label lTitle;
		private DPI.Controls.Buttons.bcBase bcBack;
		private System.ComponentModel.IContainer components = null;

		
		/// <summary>
		/// Device this screen queries on load and filters updates by; set in the constructor.
		/// </summary>
		private Instrument.Device this_device;

		private delegate void hSetInputTextHandler(Instrument.Device device, byte iState);

		#endregion

		#region Procedures

		#region Exposed Methods

		#endregion

		#region Internal Methods

		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if ( this.components != null ) 
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchStatusDiagnostics));
			this.bcBack = new DPI.Controls.Buttons.bcBase();
			this.lTitle = new System.Windows.Forms.Label();
			this.Input1State = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bcBack
			// 
			this.bcBack.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
			this.bcBack.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
			this.bcBack.DkL1Color = System.Drawing.SystemColors.ControlText;
			this.bcBack.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcBack.DkL1Location = new System.Drawing.Point(6, 26);
			this.bcBack.DkL1Size = new System.Drawing.Size(62, 26);
			this.bcBack.DkL1Text = "More...";
			this.bcBack.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcBack.DkL1Visible = false;
			this.bcBack.DkL2Color = System.Drawing.Color.FromArgb(0, 0, 0);
			this.bcBack.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcBack.DkL2Location = new System.Drawing.Point(7, 76);
			this.bcBack.DkL2Size = new System.Drawing.Size(114, 39);
			this.bcBack.DkL2Text = "";
			this.bcBack.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcBack.DkL2Visible = false;
			this.bcBack.DkL3Color = System.Drawing.SystemColors.ControlText;
			this.bcBack.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcBack.DkL3Location = new System.Drawing.Point(132, 74);
			this.bcBack.DkL3Size = new System.Drawing.Size(114, 39);
			this.bcBack.DkL3Text = "";
			this.bcBack.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcBack.DkL3Visible = true;
			this.bcBack.DkL4Color = System.Drawing.SystemColors.ControlText;
			this.bcBack.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcBack.DkL4Location = new System.Drawing.Point(139, 35);
			this.bcBack.DkL4Size = new System.Drawing.Size(114, 39);
			this.bcBack.DkL4Text = "";
			this.bcBack.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcBack.DkL4Visible = true;
			this.bcBack.DkL5Color = System.Drawing.SystemColors.ControlText;
			this.bcBack.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcBack.DkL5Location = new System.Drawing.Point(139, 74);
			this.bcBack.DkL5Size = new System.Drawing.Size(114, 39);
			this.bcBack.DkL5Text = "";
			this.bcBack.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcBack.DkL5Visible = true;
			this.bcBack.DkL6Color = System.Drawing.SystemColors.ControlText;
			this.bcBack.DkL6Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.bcBack.DkL6Location = new System.Drawing.Point(139, 74);
			this.bcBack.DkL6Size = new System.Drawing.Size(114, 39);
			this.bcBack.DkL6Text = "";
			this.bcBack.DkL6TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.bcBack.DkL6Visible = true;
			this.bcBack.DkPB1Image = null;
			this.bcBack.DkPB1Location = new System.Drawing.Point(6, 6);
			this.bcBack.DkPB1Size = new System.Drawing.Size(62, 62);
			this.bcBack.DkPB1Visible = true;
			this.bcBack.DkPB2Image = null;
			this.bcBack.DkPB2Location = new System.Drawing.Point(190, 12);
			this.bcBack.DkPB2Size = new System.Drawing.Size(0, 0);
			this.bcBack.DkPB2Visible = true;
			this.bcBack.DkPB3Image = null;
			this.bcBack.DkPB3Location = new System.Drawing.Point(158, 12);
			this.bcBack.DkPB3Size = new System.Drawing.Size(0, 0);
			this.bcBack.DkPB3Visible = true;
			this.bcBack.DkPBGreyImage = null;
			this.bcBack.DkPBGreyLocation = new System.Drawing.Point(6, 6);
			this.bcBack.DkPBGreySize = new System.Drawing.Size(62, 62);
			this.bcBack.DkPBGreyVisible = false;
			this.bcBack.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
			this.bcBack.Location = new System.Drawing.Point(403, 195);
			this.bcBack.Name = "bcBack";
			this.bcBack.Size = new System.Drawing.Size(74, 74);
			this.bcBack.TabIndex = 121;
			this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
			// 
			// lTitle
			// 
			this.lTitle.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
			this.lTitle.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
			this.lTitle.Location = new System.Drawing.Point(0, 0);
			this.lTitle.Name = "lTitle";
			this.lTitle.Size = new System.Drawing.Size(480, 32);
			this.lTitle.Tag = "";
			this.lTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Input1State
			// 
			this.Input1State.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.Input1State.Location = new System.Drawing.Point(8, 41);
			this.Input1State.Name = "Input1State";
			this.Input1State.Size = new System.Drawing.Size(389, 24);
			// 
			// SwitchStatusDiagnostics
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
			this.ClientSize = new System.Drawing.Size(480, 272);
			this.Controls.Add(this.lTitle);
			this.Controls.Add(this.bcBack);
			this.Controls.Add(this.Input1State);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SwitchStatusDiagnostics";
			this.Load += new System.EventHandler(this.SwitchStatusDiagnostics_Load);
			this.ResumeLayout(false);

		}

		#endregion

		public SwitchStatusDiagnostics(Instrument.Device device)
		{
			this_device = device;
			InitializeComponent();
			
			bcBack.DkPB1Image = View.DMainView.mLoadImages.GetEscape2();

		}

		private void SwitchStatusDiagnostics_Load(object sender, System.EventArgs e)
		{
			lTitle.Text = this_device.GetDescription() + " : " + (string) DPI.View.DView.CurrentLanguageTable["ID_SWITCH_STATUS"];

			// Exact type comparison, so subclasses of AnalogueOP or VFC and all other device types
			// send no request.
			if (this_device.GetType() == typeof(Instrument.AnalogueOP))
				Program.mCAN.AN_OP_InputLineState(this_device.CANAddress, 0);
			else if (this_device.GetType() == typeof(Instrument.VFC))
				Program.mCAN.VFC_InputLineState(this_device.CANAddress, 0);
		}

		public void SetInputText(Instrument.Device device, byte state)
		{
			// A call from a non-UI thread is posted asynchronously with BeginInvoke and runs this
			// same method again on the UI thread.
			if (this.InvokeRequired)
			{
				hSetInputTextHandler a = new hSetInputTextHandler(SetInputText);
				this.BeginInvoke(a, new object[] {device, state});
			}
			else
			{
				// Reference comparison: updates for any other device are ignored.
				if (device == this_device)
				{
					string label = (string) DPI.View.DView.CurrentLanguageTable["ID_SWITCH_STATUS"] + " : ";
					// States other than 0 and 1 leave the label unchanged.
					if (state == 0x00)
						Input1State.Text = label + (string) DPI.View.DView.CurrentLanguageTable["ID_LOW"];
					else if (state == 0x01)
						Input1State.Text = label + (string) DPI.View.DView.CurrentLanguageTable["ID_HIGH"];
				}
			}
		}

		#endregion

		#region Event Handlers

		private void BackButton_Click(object sender, System.EventArgs e)
		{
			// Updates stay locked while the active view is cleared and the form closes, then are
			// released.
			View.DMainView.bLockUpdates = true;
			Program.mMainView.ActiveView = null;
			this.Close();
			View.DMainView.bLockUpdates = false;
		}

		#endregion

		#endregion

		#region External Methods

		#endregion
	}
}
