/*
 * Turns the airspeed filter of the current range off or on by writing the selected row index as
 * the state (0 disabled, 1 enabled, as AirspeedFilterParameters reads it). It then returns to that
 * page with row 0 selected.
 */
using DPI.View;

namespace DPI.MeasureSetup.Process
{
    class AirspeedFilterStateParameters : PressureFilterStateParameters
    {
        public AirspeedFilterStateParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_AIRSPEED_FILTER"];
        }
        public override void ModifyHandler()
        {
            int iSelected = PEV.iSelectedParameter;

            Program.MyInstrument.SetAirspeedFilterDisableEnable(Program.MyInstrument.GetAirspeedRange(), iSelected);

            BackHandler(string.Empty);
        }
        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new AirspeedFilterParameters(0));
        }
    }
}
