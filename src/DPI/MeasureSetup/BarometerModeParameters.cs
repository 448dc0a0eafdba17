/*
 * Shows the three barometric modes as a pick list and applies the chosen one. Row text comes from
 * Barometer.BarometerModeTags through the language table. The selected row index is cast straight
 * to Barometer.eBarometricMode, so tag order must match enum order. After setting the mode,
 * ModifyHandler refreshes the units label and the rows, then returns to the barometer parameters
 * page.
 */
using System;
using DPI.View;
using DPI.Controls;
using DPI.Utilities;
using DPI.Process.Calculations;
using DPI.Classes;


namespace DPI.MeasureSetup
{
    class BarometerModeParameters : BaseParameters
    {
        public BarometerModeParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            Program.mMainView.mParameterEntry.lTitle.Text = ((string)DView.CurrentLanguageTable["ID_BAROMETER_MODE"]);
            for (int i = 0; i < PEV.iNumberOfParameters; i++)
            {
                Program.mMainView.mParameterEntry.sDescription[i] = (string)DView.CurrentLanguageTable["ID_MODE"];
            }

            Initialise();
        }

     


        protected override void GetData()
        {
            for (int i = 0; i < 3; i++)
            {
                Program.mMainView.mParameterEntry.sData[i] = (string)DView.CurrentLanguageTable[Barometer.BarometerModeTags[i]];
            }
        }

        public override void FormatLabelsHandler()
        {
            int i = 0;

            // Copies sData into the labels by position, so sData needs at least as many entries as
            // there are labels.
            foreach (ClickLabel lbl in Program.mMainView.mParameterEntry.LabelItems)
            {
                lbl.Text = Program.mMainView.mParameterEntry.sData[i];
                i = i + 1;
            }
        }

        public override void BackHandler(string str)
        {
            Program.mMainView.ShowParametersPage(new BarometerParameters(0));
        }

        public override void ModifyHandler()
        {
            int iParameter;
            String sTemp;

            iParameter = PEV.iSelectedParameter;
            Program.MyInstrument.SetBarometricMode((Barometer.eBarometricMode)iParameter);
            Program.mMainView.mTaskView.SetUnitsLabelTag();
            sTemp = PEV.bcModify.DkL1Text;

            GetData();
            FormatLabelsHandler();
            Program.mMainView.mParameterEntry.HighLightLabels();
            BackHandler("");
        }
    }
}
