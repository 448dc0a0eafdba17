/*
 * Shows a two-row choice of the control state at the end of a switch test, with both rows using
 * the same control description and showing off and on. Picking a row stores that row's index as
 * the end-control setting for the current range. It then replaces this view with an
 * SWTEndParameters view by rebinding PEV to the new object's handlers.
 */
namespace DPI.Task.SWT
{
    class SWTEndControlStateParameters : DPI.Classes.BaseParameters
    {
        public SWTEndControlStateParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SWITCH_TEST_END");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_CONTROL");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_CONTROL");

            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_OFF");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_ON");
        }

        public override void FormatLabelsHandler()
        {
            int idx = 0;
            foreach (DPI.Controls.ClickLabel cpLbl in PEV.LabelItems)
            {
                // Labels show only the state text, without the description.
                cpLbl.Text = PEV.sData[idx];
                idx++;
            }
        }

        public override void ModifyHandler()
        {
            int parameter = PEV.iSelectedParameter;
            // The row index itself is the stored value, so row 0 (off) and row 1 (on) must stay in
            // the order GetData fills them.
            Program.MyInstrument.SetSWTEndControl(Program.MyInstrument.GetRange(), parameter);

            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            // A new SWTEndParameters opens with row 1 selected, and its back action is routed to
            // mSWTDisplayParameters.BackHandler.
            SWTEndParameters mParams = new SWTEndParameters(1);
            PEV.Show(new ParameterEntry.UH_Void(mParams.ModifyHandler),
                     new ParameterEntry.UH_Void(mParams.FormatLabelsHandler),
                     new ParameterEntry.UH_Void(mParams.UpdateHandler),
                     new ParameterEntry.UH_Void(mParams.FK1Handler),
                     new ParameterEntry.UH_Void(mParams.FK2Handler),
                     new ParameterEntry.UH_Void(mParams.FKVisibleHandler),
                     new ParameterEntry.UH_String(Program.mMainView.mSWTDisplayParameters.BackHandler));
        }
    }
}
