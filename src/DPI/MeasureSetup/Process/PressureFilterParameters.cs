/*
 * Shows the pressure-filter settings for the instrument's current range as a three-row page: the
 * filter condition, the time constant and the band. GetData reads all three values from the
 * instrument. FormatLabelsHandler then builds each label from its description, its data and a unit
 * suffix. ModifyHandler edits the two numeric rows through the number-entry dialog, then re-reads
 * and redraws them; the condition row opens a separate state page. The unit strings are filled in
 * only by FormatLabelsHandler, so it must run before ModifyHandler opens a dialog.
 */
using System;
using DPI.Utilities;
using DPI.Classes;
using DPI.Controls;

namespace DPI.MeasureSetup.Process
{
    class PressureFilterParameters : BaseParameters
    {
        #region Class Variables
        /// <summary>
        /// Raw filter state read by GetData, where 0 is disabled and 1 is enabled. It is also
        /// handed to the state page when row 0 is edited, so GetData must have run first.
        /// </summary>
        protected int filter_disable_enable;


        /// <summary>
        /// Unit suffixes looked up in FormatLabelsHandler and reused by ModifyHandler as the units
        /// shown in the entry dialog. Both stay empty until the labels are first formatted.
        /// </summary>
        protected string sTimeUnits = string.Empty;
        protected string sPCUnits = string.Empty;
        #endregion

        #region Constructor
        public PressureFilterParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // Row indexes are fixed across this class: 0 is the condition, 1 the time constant and
            // 2 the band.
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = (String)DPI.View.DView.CurrentLanguageTable["ID_PRESSURE_FILTER"];
            PEV.sDescription[0] = (String)DPI.View.DView.CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[1] = (String)DPI.View.DView.CurrentLanguageTable["ID_TIME_CONSTANT"];
            PEV.sDescription[2] = (String)DPI.View.DView.CurrentLanguageTable["ID_BAND"];
            Initialise();
        }
        #endregion

        protected override void GetData()
        {
            double rate;
            // Each value is read for the range GetRange returns at call time, so calling GetData
            // after a range change shows that range's settings.
            rate = Program.MyInstrument.GetPressureFilterTimeConstant(Program.MyInstrument.GetRange());
            PEV.sData[1] = rate.ToString(Program.MyInstrument.FormatSpec(4));
            rate = Program.MyInstrument.GetPressureFilterBand(Program.MyInstrument.GetRange());
            PEV.sData[2] = rate.ToString(Program.MyInstrument.FormatSpec(3));
            filter_disable_enable = Program.MyInstrument.GetPressureFilterDisableEnable(Program.MyInstrument.GetRange());
            // Disabled drops the parameter count to 1, leaving only the condition row counted;
            // enabled restores 3. Any other state value leaves the condition text and the count as
            // they were.
            if (filter_disable_enable == 0)
            {
                PEV.sData[0] = (String)DPI.View.DView.CurrentLanguageTable["ID_DISABLED"];
                PEV.iNumberOfParameters=1;
            }
            else
                if (filter_disable_enable == 1)
                {
                    PEV.sData[0] = (String)DPI.View.DView.CurrentLanguageTable["ID_ENABLED"];
                    PEV.iNumberOfParameters = 3;
                }
        }

        public override void FormatLabelsHandler()
        {
            
            sTimeUnits = (String)DPI.View.DView.CurrentLanguageTable["ID_SECONDS"];
            sPCUnits = (String)DPI.View.DView.CurrentLanguageTable["ID_PC_FS"];

            int
            iIndex = 0;
            // iIndex walks in step with the label collection, so label n shows description n, " =
            // " and data n, plus seconds for row 1 or percent of full scale for row 2. Labels past
            // index 2 are counted but left untouched.
            foreach (ClickLabel oItem in PEV.LabelItems)
            {
                if (iIndex == 1)
                {
                    oItem.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + sTimeUnits;
                }
                else if (iIndex == 2)
                {
                    oItem.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex] + " " + sPCUnits;
                }
                else if (iIndex == 0)
                {
                    oItem.Text = PEV.sDescription[iIndex] + " = " + PEV.sData[iIndex];
                }
                iIndex += 1;
            }
        }

        public override void ModifyHandler()
        {
            int iParam = PEV.iSelectedParameter;

            if (iParam == 1 || iParam == 2)
            {
                if (iParam == 1)
                {
                    // The dialog gets the row description, the button's current text, the seconds
                    // suffix and the figures 100.0, 0.0125, 8 and 4. The new time constant is
                    // written only when the dialog returns OK.
                    if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE, 
                        PEV.sDescription[iParam], PEV.bcModify.DkL1Text, sTimeUnits,
                        100.0, 0.0125, 8, 4, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                    {
                        Double dResult = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetPressureFilterTimeConstant(Program.MyInstrument.GetRange(), dResult);
                    }
                }
                else if (iParam == 2)
                {
                    // The band follows the same flow, with the figures 100.0, 0.0, 8 and 1 and the
                    // percent-of-full-scale suffix.
                    if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.DOUBLE,
                        PEV.sDescription[iParam], PEV.bcModify.DkL1Text, sPCUnits,
                        100.0, 0.0, 8, 1, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                    {
                        Double dResult = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetPressureFilterBand(Program.MyInstrument.GetRange(), dResult);
                    }
                }
                // Runs after OK and after cancel alike: re-reading from the instrument shows the
                // value it actually holds, then the labels are rebuilt and highlighted again.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }

            else if (iParam == 0)
            {
                // The condition is not edited here; a separate parameter page opens, seeded with
                // the current raw state.
                Program.mMainView.ShowParametersPage(new PressureFilterStateParameters(filter_disable_enable));

            }

        }

    }
}
