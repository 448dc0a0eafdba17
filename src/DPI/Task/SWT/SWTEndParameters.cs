/*
 * Builds the two-row end page of the switch test, where each row is a link with no value of its
 * own. Choosing row 1 opens the end control state page; choosing any other row, or Back, returns
 * to the setup page with its third row selected.
 */
using DPI.Classes;
using DPI.Controls;

namespace DPI.Task.SWT
{
    /// <summary>
    /// Switch test end page: row 0 goes back to the test setup, row 1 picks the control state
    /// at the end of the test.
    /// </summary>
    class SWTEndParameters : BaseParameters
    {
        public SWTEndParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SWITCH_TEST_END");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_SWITCH_TEST");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_CONTROL");
            Initialise();
        }

        protected override void GetData()
        {
            // No settings are read here, so each row simply shows its own description.
            PEV.sData[0] = PEV.sDescription[0];
            PEV.sData[1] = PEV.sDescription[1];
        }

        public override void FormatLabelsHandler()
        {
            // Labels are filled from the first visible row onward, one data string each.
            int i = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            if (PEV.iSelectedParameter == 1)
                Program.mMainView.ShowParametersPage(new SWTEndControlStateParameters(0));
            else
                BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // Selecting row 2 of the setup page puts the user back on the row that opened this
            // page.
            Program.mMainView.ShowParametersPage(new SWTStartParameters(2));
        }
    }
}
