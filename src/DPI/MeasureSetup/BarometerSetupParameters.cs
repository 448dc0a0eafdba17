/*
 * Presents the barometer settings as an editable parameter list: two reference heights, the QFE
 * and QFF temperatures, and the height, temperature, airfield and aeronautical unit choices.
 * GetData reads each value from the instrument, converts it from base units to the chosen display
 * unit, rounds it to one decimal and fills the row texts. ModifyHandler acts on the selected row.
 * Numeric rows open a bounded number-entry dialog, convert the result back to base units, store it
 * and refresh. List rows open a selection page whose callback stores the choice and rebuilds this
 * page with the same row selected.
 */
using System;
using System.Windows.Forms;
using DPI.Utilities;
using DPI.Process.Calculations;

namespace DPI.MeasureSetup
{
    internal class BarometerSetupParameters : DPI.Classes.BaseParameters
    {
        /// <summary>
        /// The int value is passed to SetTemperature, so QFETEMP must stay 0 and QFFTEMP must stay
        /// 1 to match that method's switch cases.
        /// </summary>
        private enum eParams { QFETEMP, QFFTEMP }

        /// <summary>
        /// Localisation tag of the current height unit. GetData sets it, and the height entry
        /// dialogs later pass it through TEXT for their unit label; it stays null until GetData has
        /// run.
        /// </summary>
        private string sHeightUnits;
        /// <summary>
        /// Temperature unit symbol set by GetData and shown unchanged as the unit label of the
        /// temperature entry dialog.
        /// </summary>
        private string sTempUnits;
        /// <summary>
        /// GetData indexes this by the int value of Barometer.eAirfieldUnit, and an index picked
        /// from it is cast back to that enum, so the entries must follow the enum's order.
        /// </summary>
        public static string[] AirfieldUnitsTags = new string[] { "ID_PRESSURE", "ID_AERONAUTICAL" };
        /// <summary>
        /// True only when the airfield unit is AERONAUTICAL, in which case the eighth row
        /// (aeronautical units) is shown.
        /// </summary>
        private bool bAero;
        /// <summary>
        /// Indexed directly by the barometer temperature unit's int value, both for display and as
        /// the list offered by SetTempUnits, so its order must match that unit enum.
        /// </summary>
        private static string[] sBarometerTempUnitString =
        {
           "°C",
           "°F"
         };

        /// <summary>
        /// Each instance reads the airfield unit only once, here. A change of airfield unit
        /// therefore alters the row count only when a new page is built, which is why every list
        /// callback constructs a fresh page instead of refreshing this one.
        /// </summary>
        public BarometerSetupParameters(int selected_parameter)
            : base(selected_parameter)
        {
          if(Program.MyInstrument.GetAirfieldUnit() == Barometer.eAirfieldUnit.AERONAUTICAL)
          {
            bAero = true;
          }

          // Row 7 is counted only in aeronautical mode. Its description and data are still filled,
          // but stay hidden when the count is 7.
          PEV.iNumberOfParameters = bAero ? 8 : 7;
            PEV.lTitle.Text =Program.mMainView.mGeneral.TEXT("ID_BAROMETER_SETUP");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_BAROMETER_HEIGHT_ABOVE_REF");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_REFERENCE_ABOVE_SEA_LEVEL");
            PEV.sDescription[2] = Program.mMainView.mGeneral.TEXT("ID_HEIGHT_UNITS");
            PEV.sDescription[3] = Program.mMainView.mGeneral.TEXT("ID_QFE_TEMPERATURE");
            PEV.sDescription[4] = Program.mMainView.mGeneral.TEXT("ID_QFF_TEMPERATURE");
            PEV.sDescription[5] = Program.mMainView.mGeneral.TEXT("ID_TEMPERATURE_UNITS");
            PEV.sDescription[6] = Program.mMainView.mGeneral.TEXT("ID_AIRFIELD_UNITS");
            PEV.sDescription[7] = Program.mMainView.mGeneral.TEXT("ID_AERONAUTICAL_UNITS");

            this.Initialise();
        }
        /// <summary>
        /// Values come from the instrument in base units. Each is converted to the display unit and
        /// rounded to one decimal using Math.Round's default round-half-to-even rule, so a
        /// converted 12.25 shows as 12.2 and 12.26 shows as 12.3.
        /// </summary>
        protected override void GetData()
        {
            double hQfe;
            double hQff;
            int baroUnit;
            int afUnit;
            int aeroUnits;

            hQfe = Program.MyInstrument.ConvertBarometerTempFromBaseUnits(Program.MyInstrument.GetQfeTemperature());
            
            baroUnit = (int)Program.MyInstrument.GetBarometerTempUnit();

            hQfe = Math.Round(hQfe, 1);

            hQff = Program.MyInstrument.ConvertBarometerTempFromBaseUnits(Program.MyInstrument.GetQffTemperature());
            hQff = Math.Round(hQff, 1);

            // Caching the tag here lets SetBaroHeight and SetRunwayHeight label their entry
            // dialogs with the current unit.
            sHeightUnits = Maths.Units.DAltitudeUnits.AltitudeUnitsTags[(int)Program.MyInstrument.GetBarometerHeightUnit()];
            sTempUnits = sBarometerTempUnitString[baroUnit];

            // Row 0 shows the QFF height and row 1 shows the QNH height; SetBaroHeight and
            // SetRunwayHeight write them with the same pairing.
            double double1 = Program.MyInstrument.ConvertBarometerHeightFromBaseUnits(Program.MyInstrument.GetQFFHeight());
            double double2 = Program.MyInstrument.ConvertBarometerHeightFromBaseUnits(Program.MyInstrument.GetQNHHeight());
            afUnit = (int)Program.MyInstrument.GetAirfieldUnit();
            aeroUnits = Program.MyInstrument.GetAirfieldAeroUnit();

            double1 = Math.Round(double1, 1);
            double2 = Math.Round(double2, 1);

            PEV.sData[0] = double1.ToString();
            PEV.sData[1] = double2.ToString();
            PEV.sData[2] = Program.mMainView.mGeneral.TEXT(sHeightUnits);
            PEV.sData[3] = hQfe.ToString();
            PEV.sData[4] = hQff.ToString();
            PEV.sData[5] = sBarometerTempUnitString[baroUnit];
            PEV.sData[6] = Program.mMainView.mGeneral.TEXT(AirfieldUnitsTags[afUnit]);
            // The aeronautical unit is an index into the altitude unit tags, the same list that
            // SetAirfieldAeroUnits offers.
            PEV.sData[7] = Program.mMainView.mGeneral.TEXT(Maths.Units.DAltitudeUnits.AltitudeUnitsTags[aeroUnits]);
        }

        /// <summary>
        /// Row indices follow the order of the descriptions set in the constructor. Storing the
        /// selection in SelectedParameter lets the list callbacks rebuild the page with the same
        /// row highlighted. An index outside 0 to 7 does nothing.
        /// </summary>
        public override void ModifyHandler()
        {
            int eParam = PEV.iSelectedParameter;

            SelectedParameter = eParam;
            switch (eParam)
            {
                case 0: SetBaroHeight(); break;
                case 1: SetRunwayHeight(); break;
                case 2: SetHeightUnits(); break;
                case 3:
                    {
                        SetTemperature((int)eParams.QFETEMP);
                        break;
                    }
                case 4:
                    {
                        SetTemperature((int)eParams.QFFTEMP);
                        break;
                    }
                case 5:
                    {
                        SetTempUnits();
                        break;
                    }
                case 6:  // airfield units
                    {
                        SetAirfieldUnits();
                        break;
                    }
                case 7: // Aero Units
                    {
                        SetAirfieldAeroUnits();
                        break;
                    }
            }
        }

        private void SetAirfieldAeroUnits()
        {
            int unitIndex = Program.MyInstrument.GetAirfieldAeroUnit();
            Program.mMainView.ShowParametersPage(new DPI.View.ParameterFromList(unitIndex,
                                                                   "ID_AERONAUTICAL_UNITS",
                                                                   Maths.Units.DAltitudeUnits.AltitudeUnitsTags,
                                                                   false,
                                                                   false,
                                                                   AirfieldAeroUnitsChangeHandler));
        }
 
        /// <summary>
        /// On cancel nothing is stored, but the page is still rebuilt, so control returns here from
        /// the list page either way.
        /// </summary>
        private void AirfieldAeroUnitsChangeHandler(bool bOk, int selItem)
         {
             if (bOk)
                 Program.MyInstrument.SetAirfieldAeroUnit(selItem);

             Program.mMainView.ShowParametersPage(new BarometerSetupParameters(SelectedParameter));
         }

        private void SetAirfieldUnits()
        {
            int unitIndex = (int)Program.MyInstrument.GetAirfieldUnit();
            Program.mMainView.ShowParametersPage(new DPI.View.ParameterFromList(unitIndex,
                                                                   "ID_AIRFIELD_UNITS",
                                                                   AirfieldUnitsTags,
                                                                   false,
                                                                   false,
                                                                   AirfieldUnitsChangeHandler));
        }


        /// <summary>
        /// Rebuilding the page rather than refreshing it re-runs the constructor, so bAero and the
        /// row count follow the newly chosen airfield unit.
        /// </summary>
        private void AirfieldUnitsChangeHandler(bool bOk, int selItem)
        {
            if (bOk)
              Program.MyInstrument.SetAirfieldUnit((Barometer.eAirfieldUnit)selItem);

            Program.mMainView.ShowParametersPage(new BarometerSetupParameters(SelectedParameter));
        }


        /// <summary>
        /// The limits are the fixed base-unit range of -3000 to 100000, converted into the current
        /// height unit and rounded the same way as the displayed values.
        /// </summary>
        private void SetBaroHeight()
        {
            double max_height;
            double min_height;
            
            max_height = Math.Round(Program.MyInstrument.ConvertBarometerHeightFromBaseUnits(100000), 1);
            min_height = Math.Round(Program.MyInstrument.ConvertBarometerHeightFromBaseUnits(-3000), 1);
           
            if(Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE,
                                   string.Empty,
                                   Program.mMainView.mParameterEntry.bcModify.DkL1Text,
                                   Program.mMainView.mGeneral.TEXT(sHeightUnits),
                                   max_height,
                                   min_height, 
                                   8,
                                   1,
                                   Instrument.E_PIN.NULL) == DialogResult.OK)
            {
                // The entered value is in display units and is converted back to base units before
                // storing, so the stored height stays in base units whatever display unit is
                // chosen.
                double double1;
                double1 = Program.mMainView.mNumberEntry.GetResultDouble();
                double1 = Program.MyInstrument.ConvertBarometerHeightToBaseUnits(double1);
                Program.MyInstrument.SetQFFHeight(double1);

            }
            // Runs whether or not the entry was confirmed, so the row texts are rebuilt from the
            // stored values either way.
            RefreshData();
        }

        /// <summary>
        /// Uses the same bounds, conversion and refresh as SetBaroHeight, but writes the QNH height
        /// shown on row 1.
        /// </summary>
        private void SetRunwayHeight()
        {
            double max_height;
            double min_height;

            max_height = Math.Round(Program.MyInstrument.ConvertBarometerHeightFromBaseUnits(100000), 1);
            min_height = Math.Round(Program.MyInstrument.ConvertBarometerHeightFromBaseUnits(-3000), 1);
             
            if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE,
                                                           string.Empty,
                                                           Program.mMainView.mParameterEntry.bcModify.DkL1Text,
                                                           Program.mMainView.mGeneral.TEXT(sHeightUnits),
                                                           max_height,
                                                           min_height,
                                                           8,
                                                           1,
                                                           Instrument.E_PIN.NULL) == DialogResult.OK)
            {
                double double1;
                double1 = Program.mMainView.mNumberEntry.GetResultDouble();
                double1 = Program.MyInstrument.ConvertBarometerHeightToBaseUnits(double1);
                Program.MyInstrument.SetQNHHeight(double1);

            }
            RefreshData();
        }
        private void SetHeightUnits()
        {
            int unitIndex = (int)Program.MyInstrument.GetBarometerHeightUnit();
            Program.mMainView.ShowParametersPage(new DPI.View.ParameterFromList(unitIndex,
                                                                   "ID_HEIGHT_UNITS",
                                                                   Maths.Units.DAltitudeUnits.AltitudeUnitsTags,
                                                                   false,
                                                                   false,
                                                                   HeightUnitsChangeHandler));
        }

        /// <summary>
        /// The selected index is cast straight to the altitude unit enum, so AltitudeUnitsTags must
        /// list the units in that enum's order.
        /// </summary>
        private void HeightUnitsChangeHandler(bool bOk, int selItem)
        {
            if (bOk)
                Program.MyInstrument.SetBarometerHeightUnit((Maths.Units.DAltitudeUnits.eAltitudeUnits)selItem);

          Program.mMainView.ShowParametersPage(new BarometerSetupParameters(SelectedParameter));

        }
        /// <summary>
        /// Takes 0 for QFE or 1 for QFF (the eParams values); any other value still shows the
        /// dialog but stores nothing. The bounds are -100 and 100 in base units, converted to the
        /// display unit and rounded to one decimal.
        /// </summary>
        private void SetTemperature(int iTempParam)
        {
            double max_temp;
            double min_temp;

            max_temp = Math.Round(Program.MyInstrument.ConvertBarometerTempFromBaseUnits(100), 1);
            min_temp = Math.Round(Program.MyInstrument.ConvertBarometerTempFromBaseUnits(-100), 1);

            if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE,
                                                    string.Empty,
                                                    PEV.bcModify.DkL1Text,
                                                    sTempUnits,
                                                    max_temp,
                                                    min_temp,
                                                    8,
                                                    1,
                                                    Instrument.E_PIN.NULL) == DialogResult.OK)
            {
                double double1;
                double1 = Program.mMainView.mNumberEntry.GetResultDouble();
                // Converted back to base units before storing, reversing the conversion GetData
                // applies when reading.
                double1 = Program.MyInstrument.ConvertBarometerTempToBaseUnits(double1);
                switch (iTempParam)
                {
                    case 0: Program.MyInstrument.SetQfeTemperature(double1); break;
                    case 1: Program.MyInstrument.SetQffTemperature(double1); break;
                }
            }
            RefreshData();
        }

        private void SetTempUnits()
        {
            int unitIndex = (int)Program.MyInstrument.GetBarometerTempUnit();
            Program.mMainView.ShowParametersPage(new DPI.View.ParameterFromList(unitIndex,
                                                                  "ID_TEMP_UNITS",
                                                                  sBarometerTempUnitString,
                                                                  false,
                                                                  false,
                                                                  TempUnitsChangeHandler));
        }

        /// <summary>
        /// The selected index is cast to the temperature unit enum, which relies on
        /// sBarometerTempUnitString listing the units in enum order.
        /// </summary>
        private void TempUnitsChangeHandler(bool bOk, int selItem)
        {
            if (bOk)
                Program.MyInstrument.SetBarometerTempUnit((BarometerTempUnitsParameters.eBarometetTemp)selItem);

            Program.mMainView.ShowParametersPage(new BarometerSetupParameters(SelectedParameter));

        }
    }
}
