/*
 * Shows one entry, the instrument's average time constant, and lets the user edit it. GetData
 * reads the value from Program.MyInstrument. FormatLabelsHandler renders it as "description =
 * value seconds". ModifyHandler opens an unsigned number entry, writes an accepted value back to
 * the instrument, then reads it again and redraws the page.
 */
using DPI.Classes;
using DPI.Controls;
using DPI.View;
using DPI.Utilities;
using Instrument;
using System.Windows.Forms;

namespace DPI.MeasureSetup.Process
{
    class PeakParameters : BaseParameters
    {
        /// <summary>
        /// Set by FormatLabelsHandler and also passed to the number entry as its units text. It is
        /// empty until the labels have been formatted at least once.
        /// </summary>
        string sTimeUnits = string.Empty;

        public PeakParameters(int selected_parameter) : base(selected_parameter)
        {
            Program.mMainView.mParameterEntry.lTitle.Text = (string)DView.CurrentLanguageTable["ID_MAX_MIN_PARAMETERS"];
            Program.mMainView.mParameterEntry.sDescription[0] = (string)DView.CurrentLanguageTable["ID_TIME_CONSTANT"];
            Initialise();
        }

        #region IParameters Members
        protected override void GetData()
        {
            uint tc = Program.MyInstrument.GetAverageTimeConstant();
            Program.mMainView.mParameterEntry.sData[0] = tc.ToString();

            // The count is set here, on each refresh, rather than in the constructor.
            Program.mMainView.mParameterEntry.iNumberOfParameters = 1;

        }

        public override void FormatLabelsHandler()
        {
            sTimeUnits = (string)DView.CurrentLanguageTable["ID_SECONDS"];

            int index = 0;
            foreach (ClickLabel lb in PEV.LabelItems)
            {
                lb.Text = PEV.sDescription[index] + " = " + PEV.sData[index] + " " + sTimeUnits;
                index++;
            }
        }

        /// <summary>
        /// Handler if Modify button is pressed
        /// </summary>
        public override void ModifyHandler()
        {
            int p = Program.mMainView.mParameterEntry.iSelectedParameter;

            if (p == 0)
            {
                uint setup = 10;
                uint minValue = 1;

                // The entry opens showing 10 and rejects values below 1. The remaining arguments
                // pass straight through to NumberEntry.
                if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.UINT32, Program.mMainView.mParameterEntry.sDescription[p], Program.mMainView.mParameterEntry.bcModify.DkL1Text, sTimeUnits, setup, minValue, 8, 1, E_PIN.NULL) == DialogResult.OK)
                {
                    uint result = Program.mMainView.mNumberEntry.GetResultUInt32();

                    Program.MyInstrument.SetAverageTimeConstant(result);
                }
                // Runs whether or not the entry was accepted, so the label always shows the value
                // read back from the instrument. For example, entering 5 shows "<description> = 5
                // <seconds caption>".
                GetData();
                FormatLabelsHandler();
                Program.mMainView.mParameterEntry.HighLightLabels();
            }
        }


        #endregion
    }
}
