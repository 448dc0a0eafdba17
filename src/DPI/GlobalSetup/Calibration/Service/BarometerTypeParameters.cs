/*
 * Shows a two-entry barometer page for one range of Program.mMainView.mRange. Both entries show
 * the barometer caption followed by the range's available barometer index. Confirming either entry
 * saves the range's sensor type as BAROMETER and then returns to a new SensorTypeParameters page
 * for the same range, with its first entry selected.
 */
using System;
using DPI.Classes;
using DPI.Controls;
using DPI.View;

namespace DPI.GlobalSetup.Calibration.Service
{
    class BarometerTypeParameters : BaseParameters
    {
        /// <summary>
        /// Index into Program.mMainView.mRange. It is read on every data refresh and passed back to
        /// SensorTypeParameters, so it has to stay a valid range index while the page is shown.
        /// </summary>
        int iRange;

        public BarometerTypeParameters(int selected_parameter, int Range)
            : base(selected_parameter)
        {
            iRange = Range;
            this.PEV.iNumberOfParameters = 2;
            this.PEV.lTitle.Text = (string)DView.CurrentLanguageTable["ID_BAROMETER"];
            this.PEV.sDescription[0] = (string)DView.CurrentLanguageTable["ID_TYPE"];
            this.PEV.sDescription[1] = (string)DView.CurrentLanguageTable["ID_TYPE"];

            Initialise();
        }


        #region IParameters Members
        protected override void GetData()
        {
            // Both entries get identical text. For example, an available index of 2 gives
            // "<barometer caption> 2" on each line.
            this.PEV.sData[0] = (string)DView.CurrentLanguageTable["ID_BAROMETER"] + " " + Program.mMainView.mRange[iRange].GetAvailableBarometerIndex().ToString();
            this.PEV.sData[1] = (string)DView.CurrentLanguageTable["ID_BAROMETER"] + " " + Program.mMainView.mRange[iRange].GetAvailableBarometerIndex().ToString();
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;
            foreach (ClickLabel lb in PEV.LabelItems)
            {
                lb.Text = PEV.sData[index];
                index++;
            }
        }

        /// <summary>
        /// Handler if Modify button is pressed
        /// </summary>
        public override void ModifyHandler()
        {
            // Whichever entry is selected, the same type is saved with the same false argument, so
            // the selection changes nothing that is stored.
            int p = PEV.iSelectedParameter;
           
            if (p == 0)
            {
                Program.mMainView.mRange[iRange].SaveType_New(E_SENSOR_TYPE.BAROMETER, false);
            }
            else
            {
                Program.mMainView.mRange[iRange].SaveType_New(E_SENSOR_TYPE.BAROMETER, false);
            }

            // Update labels
            BackHandler(string.Empty);
        }

        /// <summary>
        /// Handler if back button is pressed
        /// </summary>
        public override void BackHandler(string s)
        {
            // A new SensorTypeParameters is built rather than reused, so its constructor reads the
            // range's format and list position again after the save.
            Program.mMainView.ShowParametersPage(new SensorTypeParameters(0, iRange));
        }


        #endregion
    }
}
