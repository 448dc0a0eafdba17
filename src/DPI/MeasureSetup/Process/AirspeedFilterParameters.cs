/*
 * Edits the airspeed filter for the instrument's current airspeed range: row 0 is the enabled
 * state, row 1 the time constant and row 2 the band. GetData reads all three from the instrument
 * and sets how many rows show. ModifyHandler either edits a numeric row through the number entry
 * and then refreshes, or opens the state page for row 0.
 */
using DPI.View;
using Utils.MessageBoxExLib;

namespace DPI.MeasureSetup.Process
{
    class AirspeedFilterParameters : PressureFilterParameters
    {
        public AirspeedFilterParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_AIRSPEED_FILTER"];
        }

        protected override void GetData()
        {
            double dValue = 0;

            // time constant
            dValue = Program.MyInstrument.GetAirspeedFilterTimeConstant(Program.MyInstrument.GetAirspeedRange());
            PEV.sData[1] = dValue.ToString(Program.MyInstrument.FormatSpec(4));
            // band
            dValue = Program.MyInstrument.GetAirspeedFilterBand(Program.MyInstrument.GetAirspeedRange());
            PEV.sData[2] = dValue.ToString(Program.MyInstrument.FormatSpec(3));
            // Disable/enable
            filter_disable_enable = Program.MyInstrument.GetAirspeedFilterDisableEnable(Program.MyInstrument.GetAirspeedRange());
            // A disabled filter shows only the state row, and an enabled one shows all three. Any
            // other value leaves the row count and the row 0 text as they were.
            if (filter_disable_enable == 0)
            {   // disabled
                PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
                PEV.iNumberOfParameters = 1;
            }
            else if (filter_disable_enable == 1)
            {   // enabled
                PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
                PEV.iNumberOfParameters = 3;
            }
        }

        public override void ModifyHandler()
        {
            int iSelected = PEV.iSelectedParameter;

            // time constant or band
            if ((iSelected == 1) || (iSelected == 2))
            {
                if (iSelected == 1) //time constant
                {
                    // The entry is bounded by 100.0 above and 0.5 below, in the same max-then-min
                    // order the altitude offset entry names. Only OK writes the value.
                    if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
                        PEV.sDescription[iSelected], PEV.bcModify.DkL1Text, sTimeUnits, 100.0, 0.5, 8, 4, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                    {
                        double dValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetAirspeedFilterTimeConstant(Program.MyInstrument.GetAirspeedRange(), dValue);
                    }
                }
                else if (iSelected == 2) //band
                {
                    // Band entry uses the same upper bound, 100.0, with 0.04 as the lower bound.
                    if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
                        PEV.sDescription[iSelected], PEV.bcModify.DkL1Text, sPCUnits, 100.0, 0.04, 8, 1, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                    {
                        double dValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetAirspeedFilterBand(Program.MyInstrument.GetAirspeedRange(), dValue);
                    }
                }

                // Re-reading after the edit shows the value as the instrument stored it and
                // re-applies highlighting to the rebuilt labels.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
            else if (iSelected == 0)//disable/enable transition to states
            {
                // The state page opens with the current state preselected and comes back here
                // through its own BackHandler.
                Program.mMainView.ShowParametersPage(new AirspeedFilterStateParameters(filter_disable_enable));
            }
        }
    }
}
