/*
 * Edits the altitude datum: row 0 is its enabled state, row 1 adjusts it relative to the current
 * value, and row 2 sets it outright within the altitude range. GetData reads the state, value and
 * units from the instrument. ModifyHandler writes through the instrument and re-reads, or opens
 * the state page for row 0.
 */
using System;

using DPI.View;

namespace DPI.MeasureSetup.Process
{
    class AltitudeDatumParameters : TareParameters
    {
        public AltitudeDatumParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_ALTITUDE_DATUM"];
        }

        protected override void GetData()
        {
            double fValue = 0;
            int iValue = 0;

            // Row 1 has no value text of its own.
            PEV.sData[1] = string.Empty;
            fValue = Program.MyInstrument.GetAltitudeDatumValue();
            PEV.sData[2] = fValue.ToString(Program.MyInstrument.FormatSpec(0));

            iValue = Program.MyInstrument.GetAltitudeDatumOffOn();
            // Disabled shows only the state row, and enabled shows all three. Other values leave
            // row 0 and the row count unchanged.
            if (iValue == 0)
            {   // DISABLED
                PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
                PEV.iNumberOfParameters = 1;
            }
            else if (iValue == 1)
            {   // ENABLED
                PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
                PEV.iNumberOfParameters = 3;
            }

            // sUnits is refreshed here so the offset entry shows the current altitude unit.
            sUnits = Program.MyInstrument.mAltitudeUnits.GetUnitsString();
        }

        public override void ModifyHandler()
        {
            int iSelected = PEV.iSelectedParameter;

            // ALT value
            if ((iSelected == 1) || (iSelected == 2))
            {
                if (iSelected == 1) // tare value
                {
                    // Nothing changes while the datum is disabled.
                    if (Program.MyInstrument.GetAltitudeDatumOffOn() == 1) // check ALT is enabled
                    {
                        // The datum as a plain difference in display units.
                        double value1 = Program.MyInstrument.GetAltitudeDatumValue();
                        // The text of the parameter entry's modify button is added to the stored
                        // datum: with a datum of 100 and text of 250, the new datum is 350.
                        double value_retrieved = Instrument.DInstrument.ToDouble(Program.mMainView.mParameterEntry.bcModify.DkL1Text);
                        value_retrieved += value1;
                        Program.MyInstrument.SetAltitudeDatumValue(value_retrieved);
                    }
                }
                else if (iSelected == 2) // offset value
                {
                    // The limits are the positive and negative altitude ranges converted to
                    // display units and rounded to whole numbers, so a converted 1234.6 becomes
                    // 1235.
                    double max = Math.Round(Program.MyInstrument.ConvertAltitudeFromBaseUnits(Program.MyInstrument.DkAltitudeRange));
                    double min = Math.Round(Program.MyInstrument.ConvertAltitudeFromBaseUnits(Program.MyInstrument.DkNegAltitudeRange));

                    if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
                        Program.mMainView.mParameterEntry.sDescription[iSelected], Program.mMainView.mParameterEntry.bcModify.DkL1Text, sUnits,
                        max, min, 8, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                    {
                        double value_retrieved = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetAltitudeDatumValue(value_retrieved);
                    }
                }

                GetData();
                FormatLabelsHandler();
                Program.mMainView.mParameterEntry.HighLightLabels();
            }
            else if (iSelected == 0)//disable/enable transition to states
            {
                // The state page starts on the current state.
                Program.mMainView.ShowParametersPage(new AltitudeDatumStateParameters(Program.MyInstrument.GetAltitudeDatumOffOn()));
            }
        }
    }
}
