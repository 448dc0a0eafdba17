/*
 * Shows and edits the barometer height. GetData reads the stored height in base units and converts
 * it to the chosen height units, rounded to one decimal. FormatLabelsHandler appends those units
 * to row 0 only. Picking row 1 opens the units page; picking row 0 opens number entry and stores
 * the result converted back to base units.
 */
using System;
using System.Windows.Forms;
using DPI.Classes;
using DPI.Controls;
using DPI.Utilities;
using Maths.Units;

namespace DPI.MeasureSetup
{
    /// <summary>
    /// Barometer height page: row 0 the height of the barometer above the reference, row 1 the
    /// height units. The height is stored in base units.
    /// </summary>
    class BarometerHeightParameters : BaseParameters
    {
        /// <summary>
        /// Holds the translated units name set by GetData. FormatLabelsHandler and ModifyHandler
        /// read it, so it must be filled before either one runs.
        /// </summary>
        private string sHeightUnits;

        public BarometerHeightParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_BAROMETER_HEIGHT_ABOVE_REF");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_BAROMETER_HEIGHT_ABOVE_REF");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_HEIGHT_UNITS");
            Initialise();
        }

        protected override void GetData()
        {
            sHeightUnits = Program.mMainView.mGeneral.TEXT(DAltitudeUnits.AltitudeUnitsTags[(int)Program.MyInstrument.GetBarometerHeightUnit()]);
            PEV.sData[0] = Math.Round(Program.MyInstrument.ConvertBarometerHeightFromBaseUnits(Program.MyInstrument.GetQFFHeight()), 1).ToString();
            PEV.sData[1] = sHeightUnits;
        }

        public override void FormatLabelsHandler()
        {
            int i = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sDescription[i] + " = " + PEV.sData[i] + (i == 0 ? " " + sHeightUnits : string.Empty);
                i++;
            }
        }

        public override void ModifyHandler()
        {
            if (PEV.iSelectedParameter == 1)
            {
                Program.mMainView.ShowParametersPage(new BarometerHeightUnitsParameters((int)Program.MyInstrument.GetBarometerHeightUnit()));
                return;
            }

            // Same limits as the barometer setup page: -3000 to 100000 in base units.
            double dMax = Math.Round(Program.MyInstrument.ConvertBarometerHeightFromBaseUnits(100000), 1);
            double dMin = Math.Round(Program.MyInstrument.ConvertBarometerHeightFromBaseUnits(-3000), 1);
            // The limits are converted to the display units and rounded like the shown value, so
            // the entry range matches what is read on screen. The maximum comes before the minimum
            // in this call.
            if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[0], PEV.sData[0], sHeightUnits,
                                                    dMax, dMin, 8, 1, Instrument.E_PIN.NULL) == DialogResult.OK)
            {
                Program.MyInstrument.SetQFFHeight(Program.MyInstrument.ConvertBarometerHeightToBaseUnits(Program.mMainView.mNumberEntry.GetResultDouble()));
            }
            // The page is refreshed whether or not the entry was confirmed, so a cancelled entry
            // just redraws the old value.
            GetData();
            FormatLabelsHandler();
            PEV.HighLightLabels();
        }
    }
}
