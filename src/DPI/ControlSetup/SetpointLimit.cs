/*
 * Provides two parameter pages for the setpoint limits of the current range.
 * SetpointLimitParameters shows the enable state and, when the limits are enabled, the upper and
 * lower limits in the current pressure units. Selecting the state row opens
 * SetpointLimitStateParameters, a two-row picker. The picker writes its selected row index as the
 * enable value and then returns to a new SetpointLimitParameters page at row 0. A limit edit is
 * bounded by the sensor's positive and negative full-scale values in current units. The new value
 * is stored only if upper stays above lower; otherwise a warning box is raised.
 */
using System;
using System.Windows.Forms;
using Utils;

namespace DPI.ControlSetup
{
    class SetpointLimitParameters : DPI.Classes.BaseParameters
    {

        public SetpointLimitParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SETPOINT_LIMITS");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_CONDITION");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_UPPER");
            PEV.sDescription[2] = Program.mMainView.mGeneral.TEXT("ID_LOWER");
            Initialise();
        }

        protected override void GetData()
        {
            double recieved_data = 0;
            int state = 0;
            // A state of 0 counts as disabled and shows only the condition row. Any other value
            // shows all three rows.
            state = Program.MyInstrument.GetSetpointLimitEnable(Program.MyInstrument.GetRange());
            if (state == 0)
            {// Exit if disabled
                PEV.iNumberOfParameters = 1;
                PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_DISABLED");
                return;
            }
            PEV.iNumberOfParameters = 3;
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_ENABLED");
            recieved_data = Program.MyInstrument.GetSetpointLimitUpper(Program.MyInstrument.GetRange());
            PEV.sData[1] = recieved_data.ToString(Program.MyInstrument.FormatSpec());
            recieved_data = Program.MyInstrument.GetSetpointLimitLower(Program.MyInstrument.GetRange());
            PEV.sData[2] = recieved_data.ToString(Program.MyInstrument.FormatSpec());
        }

        public override void FormatLabelsHandler()
        {
            String txt = Program.MyInstrument.mPressureUnits.GetUnitsString();
            int count = 0;
            foreach (DPI.Controls.ClickLabel ptr in PEV.LabelItems)
            {
                if (count == 0)
                {
                    ptr.Text = PEV.sDescription[count] + " = " + PEV.sData[count];
                }
                else if ((count == 1) | (count == 2))
                {
                    ptr.Text = PEV.sDescription[count] + " = " + PEV.sData[count] + " " + txt;
                }
                count++;
            }
        }

        public override void ModifyHandler()
        {
            int parm_selected = PEV.iSelectedParameter;
            if (parm_selected == 0)
            {
                // Passes the current enable value as the picker's selected parameter. Row 0 there
                // is Disabled and row 1 is Enabled, which matches the index it writes back.
                Program.mMainView.ShowParametersPage(new SetpointLimitStateParameters(Program.MyInstrument.GetSetpointLimitEnable(Program.MyInstrument.GetRange())));
            }
            else if ((parm_selected == 1) | (parm_selected == 2))
            {
                int dec = 0;
                // dec is filled from the instrument's current resolution and passed to number
                // entry as the decimal setting, next to the width of 8.
                Program.MyInstrument.GetResolution(ref dec, true); // Get current resolution
                // The entry bounds are the sensor's positive and negative full-scale values for
                // the current range, already in current units.
                if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[parm_selected], PEV.bcModify.DkL1Text,
                    Program.MyInstrument.mPressureUnits.GetUnitsString(), (Object)(double)Program.MyInstrument.mController.GetSensorCurrentUnitsPosFSpc((byte)Program.MyInstrument.GetRange()), (Object)(double)Program.MyInstrument.mController.GetSensorCurrentUnitsNegFSpc((byte)Program.MyInstrument.GetRange()), 8, dec, Instrument.E_PIN.NULL) == DialogResult.OK)
                {
                    double result = Program.mMainView.mNumberEntry.GetResultDouble();
                    if (parm_selected == 1)
                    {
                        // The check is strict. With lower at 2.0, an upper of 2.0 is rejected and
                        // 2.5 is accepted.
                        if (result > Program.MyInstrument.GetSetpointLimitLower(Program.MyInstrument.GetRange()))
                        {
                            Program.MyInstrument.SetSetpointLimitUpper(Program.MyInstrument.GetRange(), result);
                        }
                        else
                        {
                            ErrorMessage();
                        }
                    }
                    if (parm_selected == 2)
                    {
                        // The check is strict here too. With upper at 10.0, a lower of 10.0 is
                        // rejected.
                        if (result < Program.MyInstrument.GetSetpointLimitUpper(Program.MyInstrument.GetRange()))
                        {
                            Program.MyInstrument.SetSetpointLimitLower(Program.MyInstrument.GetRange(), result);
                        }
                        else
                        {
                            ErrorMessage();
                        }
                    }
                }
                // The refresh runs after a cancel or a rejected value as well, so the labels
                // always match the instrument.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
        }
       	private void ErrorMessage()
        {
            // The same out-of-range message is shown whether the upper or the lower entry was
            // rejected.
            Utils.MessageBoxExLib.MessageBoxArgs mb_args = new Utils.MessageBoxExLib.MessageBoxArgs("ID_OUT_OF_RANGE", "ID_UPPER_SETPOINT_LIMIT_MUST_", Utils.MessageBoxExLib.MessageBoxExButtons.OK, Utils.MessageBoxExLib.MessageBoxExIcon.Warning,
                0, Utils.MessageBoxExLib.TimeoutResult.Timeout, null, false);
            Program.mMessageBoxControl.OnEventMessageBox(mb_args);
        }
    }

    /// <summary>
    /// Two-row picker for the enable state. Its rows show only the sData text, so the description
    /// strings never appear on its labels.
    /// </summary>
    class SetpointLimitStateParameters : DPI.Classes.BaseParameters
    {

        public SetpointLimitStateParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // The row count is fixed at two here and GetData does not change it.
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SETPOINT_LIMITS");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_CONDITION");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_CONDITION");
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_DISABLED");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_ENABLED");
        }

        public override void FormatLabelsHandler()
        {
            int count = 0;
            foreach (DPI.Controls.ClickLabel ptr in PEV.LabelItems)
            {
                ptr.Text = PEV.sData[count];
                count++;
            }
        }

        public override void ModifyHandler()
        {
            int parm_selected = PEV.iSelectedParameter;
            // The selected row index is written directly as the enable value: 0 means disabled and
            // 1 means enabled. This matches the 0 test in SetpointLimitParameters.GetData.
            Program.MyInstrument.SetSetpointLimitEnable(Program.MyInstrument.GetRange(), parm_selected);
            BackHandler(String.Empty);
        }

        public override void BackHandler(String s)
        {
            // Both a selection and a back press land here, reopening the limits page at row 0 with
            // freshly read data.
            Program.mMainView.ShowParametersPage(new SetpointLimitParameters(0));
        }
    }
}
