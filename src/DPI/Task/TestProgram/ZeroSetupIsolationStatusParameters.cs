/*
 * Lets the user pick the zero isolation valve state and applies it at once. ModifyHandler passes
 * the selected row index, with the instrument's current range, to SetZeroIsolationStatus and then
 * hides the view.
 */
using DPI.Classes;
using DPI.Controls;

namespace DPI.Task.TestProgram
{
    /// <summary>
    /// Isolation valve state of the test program ISO command: row 0 isolated, row 1 not.
    /// </summary>
    class ZeroSetupIsolationStatusParameters : BaseParameters
    {
        public ZeroSetupIsolationStatusParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_PROG_ISO_VALVE");
            PEV.sDescription[0] = PEV.lTitle.Text;
            PEV.sDescription[1] = PEV.lTitle.Text;
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_ISOLATED");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_NON_ISOLATED");
        }

        public override void FormatLabelsHandler()
        {
            // Starts at row 0 rather than iStartingParameter, so label k always shows row k.
            int i = 0;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            // The row index itself is passed as the status, so changing the row order in GetData
            // changes what is stored.
            Program.MyInstrument.SetZeroIsolationStatus(Program.MyInstrument.GetRange(), PEV.iSelectedParameter);
            PEV.Hide();
        }
    }
}
