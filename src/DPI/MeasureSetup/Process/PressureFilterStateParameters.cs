/*
 * Two-row disable/enable picker for the pressure filter. Rows sit at the eES values, so the
 * selected row index is written directly as the state for the instrument's current range.
 * BackHandler then reopens PressureFilterParameters on its DISABLE_ENABLE row.
 */
#region Using directives

using DPI.Controls.Buttons;
using DPI.View;
using DPI.Classes;

#endregion

namespace DPI.MeasureSetup.Process
{
	class PressureFilterStateParameters : BaseParameters
	{
		#region Constructors
		public PressureFilterStateParameters(int selected_parameter)
			: base(selected_parameter)
		{
			// The row count is set before Initialise runs.
			PEV.iNumberOfParameters = 2;
			PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_PRESSURE_FILTER"];

			PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
			PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_CONDITION"];

			Initialise();
		} 
		#endregion
		#region Initialise parameters
		protected override void GetData()
		{
			PEV.sData[(int)eES.DISABLE] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
			PEV.sData[(int)eES.ENABLE] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
		}
		#endregion
		#region Format Function
		public override void FormatLabelsHandler()
		{
			// All labels are filled from row 0, so sData needs an entry for every label, not just
			// the two in use.
			int i = 0;

			foreach (DPI.Controls.ClickLabel label in PEV.LabelItems)
			{
				label.Text = PEV.sData[i];
				i++;
			}
		} 
		#endregion
		#region Modify function
		public override void ModifyHandler()
		{
			int iState = (int)PEV.iSelectedParameter;

			Program.MyInstrument.SetPressureFilterDisableEnable(Program.MyInstrument.GetRange(), iState);			
			
			BackHandler(string.Empty);
		} 
		#endregion
		#region Back Function
		public override void BackHandler(string s)
		{
			Program.mMainView.ShowParametersPage(new PressureFilterParameters((int)ePROCESS.DISABLE_ENABLE));
		} 
		#endregion
	}
}
