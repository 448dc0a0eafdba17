/*
 * Shows a borderless diagnostics screen with the instrument's temperature, which a timer refreshes
 * once a second by reading Program.MyInstrument.mUI.Temperature and building the text from
 * localized label and unit strings. The back button stops the timer and waits for the shared
 * DMainView.bLockUpdates flag to clear. It then holds that flag while it drops the main view's
 * reference to this screen and closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils;
using System.Threading;
using DPI.Classes;
using DPI.GlobalSetup.Calibration.Service;

namespace DPI.GlobalSetup.Calibration.Service
{
	public class GeneralDiagnostics : DPI.View.DView
	{
		#region Locals
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DPI.Controls.Buttons.bcBase bcBack;
		private System.Windows.Forms.Label lTemperature;
		private System.Windows.Forms.Label MenuLabel;
		private System.Windows.Forms.Timer Temperature_Timer;

		#endregion
	
		public GeneralDiagnostics() 
		{
			InitializeComponent();
			this.bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetEscape2();
		}

		private void BackButton_Click(object sender, System.EventArgs e)
		{
			// Disposing the timer first stops further ticks from writing to the label while the
			// screen is closing.
			Temperature_Timer.Dispose();
			//should not need to look at mbLockUpdates since all nav is synced but just to be sure
			do
			{
				// DoEvents keeps the message loop running during the wait, and the loop exits as
				// soon as bLockUpdates reads false.
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			while (DPI.View.DMainView.bLockUpdates);
			DPI.View.DMainView.bLockUpdates = true;
			Program.mMainView.mGeneralDiagnostics = null;
			this.Close();
			DPI.View.DMainView.bLockUpdates = false;
		}

		private void Temperature_Timer_Tick(object sender, System.EventArgs e)
		{
			byte Temp = 0;
			// The reading is a byte, so the label only ever shows whole numbers from 0 to 255.
			Temp = Program.MyInstrument.mUI.Temperature;

			string sUser = (string)View.DView.CurrentLanguageTable["ID_USER_INTERFACE_PCA_TEMPERATURE"];
			string sUnit = (string)View.DView.CurrentLanguageTable["ID_DEG_C"];
			this.lTemperature.Text = sUser + ": " + Temp.ToString(Program.MyInstrument.FormatSpec(0))+" "+sUnit;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralDiagnostics));
			this.bcBack = new DPI.Controls.Buttons.bcBase();
			this.lTemperature = new System.Windows.Forms.Label();
			this.MenuLabel = new System.Windows.Forms.Label();
			this.Temperature_Timer = new System.Windows.Forms.Timer();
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
			this.bcBack.DkPB1Image = null;
			this.bcBack.DkPB1Location = new System.Drawing.Point(6, 6);
			this.bcBack.DkPB1Size = new System.Drawing.Size(62, 62);
			this.bcBack.DkPB1Visible = true;
			this.bcBack.DkPBGreyImage = null;
			this.bcBack.DkPBGreyLocation = new System.Drawing.Point(6, 6);
			this.bcBack.DkPBGreySize = new System.Drawing.Size(62, 62);
			this.bcBack.DkPBGreyVisible = false;
			this.bcBack.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
			this.bcBack.Location = new System.Drawing.Point(403, 196);
			this.bcBack.Name = "bcBack";
			this.bcBack.Size = new System.Drawing.Size(74, 74);
			this.bcBack.TabIndex = 109;
			this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
			// 
			// lTemperature
			// 
			this.lTemperature.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
			this.lTemperature.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.lTemperature.Location = new System.Drawing.Point(8, 43);
			this.lTemperature.Name = "lTemperature";
			this.lTemperature.Size = new System.Drawing.Size(389, 24);
			this.lTemperature.Tag = "ID_USER_INTERFACE_PCA_TEMPERATURE";
			// 
			// MenuLabel
			// 
			this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
			this.MenuLabel.Location = new System.Drawing.Point(0, 2);
			this.MenuLabel.Name = "MenuLabel";
			this.MenuLabel.Size = new System.Drawing.Size(480, 32);
			this.MenuLabel.Tag = "ID_GENERAL_DIAGNOSTICS";
			this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Temperature_Timer
			// 
			this.Temperature_Timer.Enabled = true;
			this.Temperature_Timer.Interval = 1000;
			this.Temperature_Timer.Tick += new System.EventHandler(this.Temperature_Timer_Tick);
			// 
			// GeneralDiagnostics
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
			this.ClientSize = new System.Drawing.Size(480, 272);
			this.Controls.Add(this.bcBack);
			this.Controls.Add(this.lTemperature);
			this.Controls.Add(this.MenuLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "GeneralDiagnostics";
			this.Text = "a";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
