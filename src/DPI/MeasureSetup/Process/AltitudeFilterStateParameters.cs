/*
 * Applies the altitude filter state for the current altitude range. The selected row index is
 * stored as the disable/enable value, which AltitudeFilterParameters reads as 0 for disabled and 1
 * for enabled. Both choosing and going back reopen that page at row 0.
 */
using DPI.Utilities;
using DPI.Controls;
using DPI.View;

namespace DPI.MeasureSetup.Process
{
    internal class AltitudeFilterStateParameters : PressureFilterStateParameters
    {
        public AltitudeFilterStateParameters(int selected_parameter)
            : base(selected_parameter)
        {

            PEV.lTitle.Text = (string)(DView.CurrentLanguageTable["ID_ALTITUDE_FILTER"]);

        }

        public override void ModifyHandler()
        {
            int PUValue = PEV.iSelectedParameter;
            Program.MyInstrument.SetAltitudeFilterDisableEnable(Program.MyInstrument.GetAltitudeRange(), PUValue);

            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new AltitudeFilterParameters(0));
        }
    }
}
