/*
 * Runs a Correction screen as a calibration check, passing its channel, range and parameter
 * unchanged to the base class and changing only how it starts, updates and goes back. At start it
 * shows a wait message box with no buttons. When updating, it hides the retry button. On back, it
 * ends calibration mode in the DLL before closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace DPI.GlobalSetup.Calibration.UserCalibration
{
	public class CorrectionCheck : Correction
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public CorrectionCheck(int iCalChannel, string sRange, E_CAL_PARAMETER CalParameter) : base(iCalChannel, sRange, CalParameter )
		{
		}

		protected override void StartMessage()
		{
			try
			{
				Utils.MessageBoxExLib.MessageBoxArgs Args = new Utils.MessageBoxExLib.MessageBoxArgs("ID_PLEASE_WAIT","ID_CALIBRATION_CHECK_STARTING",
					Utils.MessageBoxExLib.MessageBoxExButtons.None, Utils.MessageBoxExLib.MessageBoxExIcon.Wait, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout, null, false);
				Program.mMessageBoxControl.OnEventMessageBox(Args);
				// Sleep and DoEvents let pending window messages, such as those for the box just
				// raised, be handled before returning; any exception is swallowed so the check
				// still proceeds.
				Thread.Sleep(100);
				Application.DoEvents();
			}
			catch (Exception)
			{
			}
		}

		protected override void UpdateTextBox()
		{
			bcRetry.Visible = false;
		}

		protected override void bcBack_ClickedItem(object sender, System.EventArgs e)
		{
			DPI.View.DMainView.DLL.DPIEndCalMode();
			DoClose();
		}

	}
}
