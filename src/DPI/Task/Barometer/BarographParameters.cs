/*
 * Shows the barograph graph setup page with two rows, the recording period and the graph scale,
 * each as a localized label and its current value read from the instrument. Choosing a row opens
 * the matching sub-page, and those pages come back here through their back handlers.
 */
using DPI.Classes;
using DPI;

namespace DPI.Task.Barometer
{
    class BarographParameters : BaseParameters
    {
        /// <summary>
        /// Row indexes handed out in GetData; they stay -1 until GetData assigns them.
        /// </summary>
        private int iInterval = -1;
        private int iScaling = -1;

        public BarographParameters(int selected_parameter)
            : base(selected_parameter)
        {
            this.PEV.iNumberOfParameters = 4;
            this.PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_GRAPH_SETUP");
            Initialise();
        }

        protected override void GetData()
        {
            int iIndex = 0;

            // Retrieve the graph period and scale and update the descriptions
            iInterval = iIndex++;
            this.PEV.sDescription[iInterval] = Program.mMainView.mGeneral.TEXT("ID_GRAPH_PERIOD");
            int pid = Program.MyInstrument.GetBarographPeriod();

            // Period numbers inside the tag table (0 to 2 with its three tags) show that period's
            // text; any higher number, such as 3, shows the user-defined label instead.
            if (pid < BarographPeriodParameters.BarographPeriodTags.Length)
            {
                this.PEV.sData[iInterval] = Program.mMainView.mGeneral.TEXT(BarographPeriodParameters.BarographPeriodTags[pid]);
            }
            else
            {
                this.PEV.sData[iInterval] = Program.mMainView.mGeneral.TEXT("ID_USER");
            }

            iScaling = iIndex++;
            this.PEV.sDescription[iScaling] = Program.mMainView.mGeneral.TEXT("ID_GRAPH_SCALE");
            Instrument.E_GRAPH_SCALE tScaleType = Program.MyInstrument.GetGraphScale();
            this.PEV.sData[iScaling] = Program.mMainView.mGeneral.TEXT("ID_" + tScaleType.ToString());

            // Replaces the 4 set in the constructor with the number of rows actually filled, here
            // 2.
            this.PEV.iNumberOfParameters = iIndex;

        }

        public override void ModifyHandler()
        {
            int iSelected = this.PEV.iSelectedParameter;

            // Determine if we have an interval setting, or a graph scale setting
            if (iSelected == iInterval)
            {
                // Interval?
                Program.mMainView.ShowParametersPage(new BarographPeriodParameters(Program.MyInstrument.GetBarographPeriod()));
            }
            else if (iSelected == iScaling)
            {
                // Graph Scale
                Program.mMainView.ShowParametersPage(new BarographScaleParameters(0));
            }
        }

     }
}
