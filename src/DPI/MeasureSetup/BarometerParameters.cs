/*
 * Builds a two-entry barometer menu page: the constructor sets the entry count, title and
 * localized descriptions before calling Initialise. GetData and FormatLabelsHandler fill the
 * labels from index 0 in order. ModifyHandler then opens either the mode page, preselected with
 * the instrument's current barometric mode, or the setup page.
 */
using System;
using System.Windows.Forms;
using DPI.View;
using DPI.Classes;

namespace DPI.MeasureSetup
{
    class BarometerParameters : BaseParameters
    {
        #region Constructors
        public BarometerParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (String)DView.CurrentLanguageTable["ID_BAROMETER_PARAMETERS"];
            PEV.sDescription[0] = (String)DView.CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[1] = (String)DView.CurrentLanguageTable["ID_CONDITION"];

            Initialise();
        }
        #endregion

        #region Overrides

        public override void BackHandler(String str)
        {
            PEV.DkAllowUpdate = false;
        }

        /// <summary>
        /// Host specific Get the parameter data and place in the sData array.
        /// </summary>
        protected override void GetData()
        {
            PEV.sData[0] = (String)DView.CurrentLanguageTable["ID_BAROMETER_MODE"];
            PEV.sData[1] = (String)DView.CurrentLanguageTable["ID_BAROMETER_SETUP"];
        }

        /// <summary>
        /// Host specific Format the data in the Label Items.
        /// </summary>
        public override void FormatLabelsHandler()
        {
            // Counting starts at 0 rather than PEV.iStartingParameter, which works because the
            // page has only two entries.
            Int32 k = 0;

            foreach (Controls.ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[k];
                ++k;
            }
        }

        /// <summary>
        /// Host specific Hande Modify keypress
        /// </summary>
        public override void ModifyHandler()
        {
            Int32 iSelectedParameter = PEV.iSelectedParameter;

            // Entry 0 opens the mode page with the current mode cast to int as its selection. Any
            // other value, including 1, opens the setup page at entry 0.
            if (iSelectedParameter == 0)
            {
                Program.mMainView.ShowParametersPage(new BarometerModeParameters((int)Program.MyInstrument.GetBarometricMode()));
                return;
            }
            Program.mMainView.ShowParametersPage(new BarometerSetupParameters(0));
        }

        #endregion
    }
}
