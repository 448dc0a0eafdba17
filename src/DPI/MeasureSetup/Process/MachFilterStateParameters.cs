/*
 * State picker for the Mach filter. The chosen row index is written as the disable/enable state
 * for the current Mach range, and BackHandler then reopens MachFilterParameters on its
 * DISABLE_ENABLE row.
 */
using DPI.View;

namespace DPI.MeasureSetup.Process
{
	class MachFilterStateParameters : PressureFilterStateParameters
	{
		public MachFilterStateParameters(int selected_parameter)
			: base(selected_parameter)
		{
			PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_Mach_FILTER"];
		}

		#region Modify function
		public override void ModifyHandler()
		{
			int iState = (int)PEV.iSelectedParameter;

			Program.MyInstrument.SetMachFilterDisableEnable(Program.MyInstrument.GetMachRange(), iState);

			BackHandler(string.Empty);
		}
		#endregion
		#region Back Function
		public override void BackHandler(string s)
		{
			Program.mMainView.ShowParametersPage(new MachFilterParameters((int)ePROCESS.DISABLE_ENABLE));
		}
		#endregion
	}
}
