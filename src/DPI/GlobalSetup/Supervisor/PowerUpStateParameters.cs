/*
 * Offers a two-row chooser for the power-up mode, with "normal" at row 0 and "regulator" at row 1.
 * Picking a row stores that row's index as the power-up state for the current range. It then
 * returns to a fresh PowerUpParameters page, which reads the new state.
 */
using System.Windows.Forms;
using DPI.Controls;

namespace DPI.GlobalSetup.Supervisor
{
    class PowerUpStateParameters : Classes.BaseParameters
    {
        public PowerUpStateParameters(int selected_parameter) : base( selected_parameter)
        {
            // Fixed at two to match the two options filled in GetData.
            PEV.iNumberOfParameters = 2;

            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_POWER_UP");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_POWER_UP");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_POWER_UP");
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_NORMAL");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_REGULATOR");
        }

        public override void FormatLabelsHandler()
        {
            int i = 0;
            foreach (ClickLabel c in this.PEV.LabelItems)
            {
                c.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            int index = this.PEV.iSelectedParameter;
            // The row index is written directly as the state, so the row order must stay 0 =
            // normal and 1 = regulator, the values PowerUpParameters.GetData checks.
            Program.MyInstrument.SetPowerUpState(Program.MyInstrument.GetRange(), index);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Both confirming and going back end on a new PowerUpParameters page with its first
            // row selected.
            Program.mMainView.ShowParametersPage(new PowerUpParameters(0));
        }
    }
}
