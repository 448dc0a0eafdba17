using System;
using System.Windows.Forms;
using DPI.Classes;
using DPI.View;
using Maths.Units;

namespace DPI.MeasureSetup
{
    /// <summary>
    /// Menu page listing three airspeed units. The selected row index is passed directly to the
    /// instrument as the unit.
    /// </summary>
    class AirspeedUnitsParameters : BaseParameters
    {
        #region Constructors
        public AirspeedUnitsParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_UNITS");	//"Units";
            PEV.iNumberOfParameters = 3;
            Initialise();
        }

        #endregion Constructors

        #region Overrides
        /// <summary>
        /// Host specific Get the parameter data and place in the sData array.
        /// </summary>
        protected override void GetData()
        {
            // Only the first three tags are shown, so row order must match the unit numbering that
            // SetAirspeedUnit expects.
            for (int k = 0; k < 3; k++)
            {
                PEV.sData[k] = (string)DView.CurrentLanguageTable[AirspeedUnits.AirspeedUnitsTags[k]];
            }
        }

        /// <summary>
        /// Host specific Format the data in the Label Items.
        /// </summary>
        public override void FormatLabelsHandler()
        {
            Int32 j = PEV.iStartingParameter;

            // Starts from the first visible parameter, so scrolled labels show the matching
            // entries.
            foreach (Controls.ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[j];
                ++j;
            }
        }

        /// <summary>
        /// Host specific Hande Modify keypress
        /// </summary>
        public override void ModifyHandler()
        {
            // The index is saved before the menus are hidden, so closing the page cannot lose the
            // selection.
            Program.MyInstrument.SetAirspeedUnit(PEV.iSelectedParameter);
            Program.mMainView.mParameterEntry.Hide();
            Program.mMainView.mMenu.HideAll();
        }
        #endregion Overrides
    }
}	//namespace DPI.MeasureSetup
