/*
 * Edits the airspeed tare offset for the instrument's current airspeed range. The page has a state
 * row, a units row and a correction row. GetData reads the stored offset and the off/on flag for
 * that range. While the tare is off, only the state row is shown. ModifyHandler acts on the
 * selected row. The units row adds the value shown on screen to the stored offset. The correction
 * row asks for a new offset within plus or minus the range. The state row opens
 * AirspeedTareStateParameters, which comes back here.
 */
using System;
using DPI.Classes;
using DPI.Utilities;
using DPI.View;
using DPI.Controls;
using Maths.Units;
using System.Windows.Forms;
namespace DPI.MeasureSetup.Process
{
    class AirspeedTareParameters : TareParameters
    {
        /// <summary>
        /// Rows of the page, in the layout of TareParameters; the state row is the only one shown
        /// while the offset is off.
        /// </summary>
        private enum E6_PARAMETERS { E_AIRSPEED_STATE, E_AIRSPEED_UNITS, E_AIRSPEED_CORRECTION, MAX_OPTION_PARAMETERS }

        #region Constructor, IniT Methods
        public AirspeedTareParameters(int selected_parameter) : base(selected_parameter)
        {
        }
        #endregion

        #region Protected Methods
        protected override void GetData()
        {
            // The units row holds no text of its own; its data is left empty.
            double value = 0;
            int ison = iZERO;

            PEV.sData[(int)E6_PARAMETERS.E_AIRSPEED_UNITS] = string.Empty;

            value = Program.MyInstrument.GetAirspeedTareValue(Program.MyInstrument.GetAirspeedRange());
            // The offset is formatted with the instrument's airspeed format, so it has the same
            // precision as other airspeed values.
            PEV.sData[(int)E6_PARAMETERS.E_AIRSPEED_CORRECTION] = value.ToString(Program.MyInstrument.FormatSpec((int)DUnits.E_UnitType.AIRSPEED));

            // Only 0 and 1 are handled. Any other value leaves the state text and row count as
            // they were.
            ison = Program.MyInstrument.GetAirspeedTareOffOn(Program.MyInstrument.GetAirspeedRange());
            if (ison == iZERO)
            {
                PEV.sData[(int)E6_PARAMETERS.E_AIRSPEED_STATE] = (string)DView.CurrentLanguageTable["ID_DISABLED"];
                // With the tare off, the row count is 1, which hides the units and correction
                // rows.
                PEV.iNumberOfParameters = (int)E6_PARAMETERS.E_AIRSPEED_STATE + 1;
            }
            else if (ison == iONE)
            {
                PEV.sData[(int)E6_PARAMETERS.E_AIRSPEED_STATE] = (string)DView.CurrentLanguageTable["ID_ENABLED"];
                PEV.iNumberOfParameters = (int)E6_PARAMETERS.MAX_OPTION_PARAMETERS;
            }
            // The units text is kept in sUnits so the number entry dialog can show it.
            sUnits = Program.MyInstrument.mAirspeedUnits.GetUnitsString();
        }

        public override void ModifyHandler()
        {
            int iSelectedParameter = Program.mMainView.mParameterEntry.iSelectedParameter;

            if ((iSelectedParameter == (int)E6_PARAMETERS.E_AIRSPEED_UNITS) || (iSelectedParameter == (int)E6_PARAMETERS.E_AIRSPEED_CORRECTION))
            {
                if (iSelectedParameter == (int)E6_PARAMETERS.E_AIRSPEED_UNITS)
                {
                    //-- Change the airspeed value
                    if (Program.MyInstrument.GetAirspeedTareOffOn(Program.MyInstrument.GetAirspeedRange()) == iONE)
                    {
                        // The stored offset, already in the current units with the conversion's
                        // zero point removed, is added to the value shown in the units row.
                        double DkValue = Program.MyInstrument.GetAirspeedTareValue(Program.MyInstrument.GetAirspeedRange());

                        // Example: a stored offset of 2.0 and on-screen text of 5.5 stores 7.5.
                        double NewValue = Instrument.DInstrument.ToDouble(Program.mMainView.mParameterEntry.bcModify.DkL1Text);
                        NewValue += DkValue;
                        Program.MyInstrument.SetAirspeedTareValue(Program.MyInstrument.GetAirspeedRange(), NewValue);
                    }
                }
                else if (iSelectedParameter == (int)E6_PARAMETERS.E_AIRSPEED_CORRECTION)
                {
                    // The range is converted to the current units and rounded to whole numbers.
                    // Its negative becomes the lower limit, so the entry is symmetric around zero.
                    double m_max_range = Math.Round(Program.MyInstrument.ConvertAirspeedFromBaseUnits(Program.MyInstrument.DkAirspeedRange));
                    double m_min_range = Math.Round(Program.MyInstrument.ConvertAirspeedFromBaseUnits(-Program.MyInstrument.DkAirspeedRange));

                    // The offset is stored only when the dialog returns OK. If it is cancelled,
                    // the offset is unchanged, but the page is still refreshed below.
                    if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE,
                                                      Program.mMainView.mParameterEntry.sDescription[iSelectedParameter], 
                                                      Program.mMainView.mParameterEntry.bcModify.DkL1Text, 
                                                      sUnits, 
                                                      m_max_range, 
                                                      m_min_range, 8, 1, Instrument.E_PIN.NULL) == DialogResult.OK)
                    {
                        double NewValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetAirspeedTareValue(Program.MyInstrument.GetAirspeedRange(), NewValue);
                    }
                }

                //-- Update screen
                GetData();
                // The page is refreshed after either row, so the values and row count follow what
                // is now stored.
                FormatLabelsHandler();
                Program.mMainView.mParameterEntry.HighLightLabels();
            }
            else if (iSelectedParameter == (int)E6_PARAMETERS.E_AIRSPEED_STATE)
            {
                // The current off/on value is passed as the row to select, so the state page opens
                // on the current setting.
                Program.mMainView.ShowParametersPage(new AirspeedTareStateParameters(Program.MyInstrument.GetAirspeedTareOffOn(Program.MyInstrument.GetAirspeedRange())));
            }
        }
        #endregion
    }
}
