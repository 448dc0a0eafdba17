/*
 * Turns the altitude datum off or on by writing the selected row index as the state (0 disabled, 1
 * enabled, as AltitudeDatumParameters reads it). It then returns to that page with row 0 selected.
 */
using DPI.View;

namespace DPI.MeasureSetup.Process
{
    class AltitudeDatumStateParameters : TareStateParameters
    {
        public AltitudeDatumStateParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_ALTITUDE_DATUM"];
        }

        public override void ModifyHandler()
        {
            int iSelected = PEV.iSelectedParameter;

            Program.MyInstrument.SetAltitudeDatumOffOn(iSelected);

            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new AltitudeDatumParameters(0));
        }
    }
}
