/*
 * Shows a page that lists every altitude unit by its translated name, with each row described as a
 * unit, and stores the chosen row as the barometer height unit. The constructor sets the row
 * count, title and descriptions before calling Initialise. GetData fills the row texts and
 * FormatLabelsHandler copies them onto the labels. When a row is picked, ModifyHandler saves the
 * unit, refreshes the page and returns to the barometer height page.
 */
using System.Windows.Forms;
using DPI.Classes;
using DPI.View;
using DPI.Controls;
using Maths.Units;
using Instrument;

namespace DPI.MeasureSetup
{
    #region Class BarometerHeighttUnitsParameters
    class BarometerHeightUnitsParameters : BaseParameters
    {
        #region Variables
        private string sHeightUnits;
        #endregion

        #region Constructor, Init Methods
        public BarometerHeightUnitsParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = (int)DAltitudeUnits.eAltitudeUnits.MAX_ALTITUDE_UNITS;
            PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_BAROMETER_HEIGHT_UNITS"];

            for (int i = iZERO; i < (int)DAltitudeUnits.eAltitudeUnits.MAX_ALTITUDE_UNITS; i++)
                PEV.sDescription[i] = (string)DView.CurrentLanguageTable["ID_UNITS"];

            Initialise();
        }
        #endregion

        #region Protected Methods
        protected override void GetData()
        {
            // Row i holds the translated name of altitude unit i, so row order matches the enum
            // order.
            for (int i = iZERO; i < (int)DAltitudeUnits.eAltitudeUnits.MAX_ALTITUDE_UNITS; i++)
                PEV.sData[i] = (string)DView.CurrentLanguageTable[DAltitudeUnits.AltitudeUnitsTags[i]];
        }

        public override void FormatLabelsHandler()
        {
            int i = iZERO;
            sHeightUnits = DAltitudeUnits.AltitudeUnitsTags[(int)Program.MyInstrument.GetBarometerHeightUnit()];
            foreach (ClickLabel l in PEV.LabelItems)
            {
                // Labels are filled in display order, so each label's position equals its altitude
                // unit enum value.
                l.Text = PEV.sData[i];
                i++;
            }
        }

        public override void BackHandler(string str)
        {
            Program.mMainView.ShowParametersPage(new BarometerHeightParameters(1));
        }

        public override void ModifyHandler()
        {
            // The selected row index is cast straight to the enum, which only works because
            // GetData fills the rows in enum order.
            Program.MyInstrument.SetBarometerHeightUnit((DAltitudeUnits.eAltitudeUnits)Program.mMainView.mParameterEntry.iSelectedParameter);
            GetData();
            FormatLabelsHandler();
            Program.mMainView.mParameterEntry.HighLightLabels();
            BackHandler("");
        }
        #endregion
    }
    #endregion
}
