/*
 * Presents a two-row altitude-unit picker on the shared parameter entry. Each row's text comes
 * from the language entry named by the matching AltitudeUnitsTags element. Selecting a row stores
 * its index as the altitude unit, then hides the parameter page and all menus instead of
 * navigating back.
 */
using DPI.Controls;
using DPI.View;
using DPI.Classes;
using Maths.Units;

namespace DPI.MeasureSetup
{
    class AltitudeUnitsParameters : BaseParameters
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selected_parameter">index of current item</param>
        public AltitudeUnitsParameters(int selected_parameter) : base(selected_parameter) 
        {
            Program.mMainView.mParameterEntry.lTitle.Text = (string)DView.CurrentLanguageTable["ID_UNITS"];
            Program.mMainView.mParameterEntry.iNumberOfParameters = 2;

            // Descriptions are filled in, but FormatLabelsHandler shows only the data text.
            for (int i = 0; i < 2; i++)
            {
                Program.mMainView.mParameterEntry.sDescription[i] = (string)DView.CurrentLanguageTable["ID_UNITS"];
            }

            Initialise();
        }

        /// <summary>
        /// Gets the current configuration
        /// </summary>
        protected override void GetData()
        {
            for (int i = 0; i <= 1; i++)
            {
               // Tags 0 and 1 are looked up in the current language table, so the rows follow the
               // active language.
               Program.mMainView.mParameterEntry.sData[i] = (string)DView.CurrentLanguageTable[DAltitudeUnits.AltitudeUnitsTags[i]];
            }
        }

        /// <summary>
        /// Formats parameter labels
        /// </summary>
        public override void FormatLabelsHandler()
        {
            int data_index = Program.mMainView.mParameterEntry.iStartingParameter;
            foreach (ClickLabel l in Program.mMainView.mParameterEntry.LabelItems)
            {
                l.Text = Program.mMainView.mParameterEntry.sData[data_index];
                data_index++;
            }
        }

        /// <summary>
        /// Performs actions with the current selection
        /// </summary>
        public override void ModifyHandler()
        {
            // The selected row index is used directly as the unit value.
            Program.MyInstrument.mAltitudeUnits.SetAltitudeUnits(Program.mMainView.mParameterEntry.iSelectedParameter);
            Program.mMainView.mParameterEntry.HighLightLabels();
            Program.mMainView.mParameterEntry.Hide();
            Program.mMainView.mMenu.HideAll();
        }
   }
}
