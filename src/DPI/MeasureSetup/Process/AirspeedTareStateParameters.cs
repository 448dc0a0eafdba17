/*
 * Lets the user turn the airspeed tare off or on for the current airspeed range. The selected row
 * index is stored as the flag, so row 0 means off and row 1 means on, as AirspeedTareParameters
 * reads them. It then returns to the airspeed tare page.
 */
using DPI.Classes;
using DPI.Utilities;
using DPI.View;
using DPI.Controls;

namespace DPI.MeasureSetup.Process
{
    class AirspeedTareStateParameters : TareStateParameters
    {
        #region Constructor, IniT Methods
        public AirspeedTareStateParameters(int selected_parameter) : base(selected_parameter)
        {
        }
        #endregion

        #region Protected Methods
        public override void ModifyHandler()
        {
            int iSelectedParameter = PEV.iSelectedParameter;
            Program.MyInstrument.SetAirspeedTareOffOn(Program.MyInstrument.GetAirspeedRange(), (int)iSelectedParameter);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Returns with row zero, the state row, selected.
            Program.mMainView.ShowParametersPage(new AirspeedTareParameters(iZERO));
        }
        #endregion
    }
}
