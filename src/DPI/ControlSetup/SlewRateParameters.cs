/*
 * Builds the slew rate menu page and sends Modify on the selected row to the matching picker page.
 */
using DPI.Classes;
using DPI.Controls;

namespace DPI.ControlSetup
{
    /// <summary>
    /// Slew rate page of the controller version: row 0 overshoot, row 1 rate, row 2 time units;
    /// each opens its own picker, which comes back here on its row.
    /// </summary>
    class SlewRateParameters : BaseParameters
    {
        public SlewRateParameters(int selected_parameter) : base(selected_parameter)
        {
            // Three rows; the loop and the switch below assume indices 0 to 2.
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SLEW_RATE");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_OVERSHOOT");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_RATE");
            PEV.sDescription[2] = Program.mMainView.mGeneral.TEXT("ID_UNITS");
            Initialise();
        }

        protected override void GetData()
        {
            // The page holds no values of its own, so each row's data is its own title.
            for (int i = 0; i < 3; i++)
                PEV.sData[i] = PEV.sDescription[i];
        }

        public override void FormatLabelsHandler()
        {
            int i = 0;
            // Labels take sData entries by position, so sData needs at least as many entries as
            // LabelItems.
            foreach (ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            switch (PEV.iSelectedParameter)
            {
                case 0: Program.mMainView.ShowParametersPage(new SlewRateOvershootParameters(0)); break;
                case 1: Program.mMainView.ShowParametersPage(new SlewRateRateParameters(0)); break;
                // Row 2, and any other index, opens the time picker, which is the only picker
                // given a second argument, 2.
                default: Program.mMainView.ShowParametersPage(new SlewRateTimeParameters(0, 2)); break;
            }
        }
    }
}
