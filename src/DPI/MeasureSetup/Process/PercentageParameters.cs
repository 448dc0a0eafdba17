/*
 * Shows the percentage-indication setting for the instrument's current range and, when span mode
 * is active, the top and bottom span values in the main pressure unit. GetData decodes the stored
 * condition (0 off, 1 full scale, 2 span) into the first row's text and sets how many rows show.
 * FormatLabelsHandler resolves the unit name and writes the label texts. ModifyHandler either
 * hands off to the condition choice page or edits a span limit, rejecting a value equal to the
 * other limit, and then refreshes the page in place.
 */
using System;
using System.Windows.Forms;

namespace DPI.MeasureSetup.Process
{
    internal class PercentageParameters : DPI.Classes.BaseParameters
    {
        /// <summary>
        /// Condition last read by GetData; it is passed to the choice page so that the current
        /// condition is preselected.
        /// </summary>
        private int percentage_state;
        /// <summary>
        /// Unit label appended to the span rows and shown in the entry dialog. It keeps its
        /// previous value when the pressure unit matches none of the handled cases.
        /// </summary>
        private string sUnits = string.Empty;
        public PercentageParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_PERCENTAGE"];
            PEV.sDescription[0] = (string)View.DView.CurrentLanguageTable["ID_CONDITION"];
            PEV.sDescription[1] = (string)View.DView.CurrentLanguageTable["ID_TOP_SPAN"];
            PEV.sDescription[2] = (string)View.DView.CurrentLanguageTable["ID_BOTTOM_SPAN"];
            this.Initialise();
        }
        /// <summary>
        /// Settings are kept per range, so every read is keyed by GetRange(). A condition other
        /// than 0, 1 or 2 matches no branch and leaves the row count and the first row's text as
        /// they were.
        /// </summary>
        protected override void GetData()
        {
            double temp_double = 0.0;

            percentage_state = Program.MyInstrument.GetPercentageCondition(Program.MyInstrument.GetRange());
            if (percentage_state == 0)
            {
                PEV.sData[0] = (string)View.DView.CurrentLanguageTable["ID_OFF"];
                PEV.iNumberOfParameters = 1;
            }
            else if (percentage_state == 1)
            {   // Percentage reading based on full scale
                PEV.sData[0] = (string)View.DView.CurrentLanguageTable["ID_PC_FS"];
                PEV.iNumberOfParameters = 1;
            }
            else if (percentage_state == 2)
            {   // Percentage reading based on span with top and bottom values
                PEV.sData[0] = (string)View.DView.CurrentLanguageTable["ID_PC_SPAN"];
                PEV.iNumberOfParameters = 3;
                temp_double = Program.MyInstrument.GetPercentageTopSpan(Program.MyInstrument.GetRange());
                PEV.sData[1] = temp_double.ToString(Program.MyInstrument.FormatSpec(false));
                temp_double = Program.MyInstrument.GetPercentageBottomSpan(Program.MyInstrument.GetRange());
                PEV.sData[2] = temp_double.ToString(Program.MyInstrument.FormatSpec(false));
            }
        }
        public override void FormatLabelsHandler()
        {
            int counter;
            int ir_choice;

            // Built-in units have values below USER_DEFINED1 and are named through the language
            // table by their tag; the four user-defined units take the names stored on the
            // instrument.
            ir_choice = Program.MyInstrument.GetMainPressureUnit();
            if (ir_choice < (int)Maths.Units.DPressureUnits.eUnits.USER_DEFINED1)
            {
                sUnits = (string)View.DView.CurrentLanguageTable[Maths.Units.DPressureUnits.PressureUnitsTags[ir_choice]];
            }
            else
                if (ir_choice == (int)Maths.Units.DPressureUnits.eUnits.USER_DEFINED1)
                {
                    sUnits = Program.MyInstrument.GetUserDefUnitName1();
                }
                else
                    if (ir_choice == (int)Maths.Units.DPressureUnits.eUnits.USER_DEFINED2)
                    {
                        sUnits = Program.MyInstrument.GetUserDefUnitName2();
                    }
                    else
                        if (ir_choice == (int)Maths.Units.DPressureUnits.eUnits.USER_DEFINED3)
                        {
                            sUnits = Program.MyInstrument.GetUserDefUnitName3();
                        }
                        else
                            if (ir_choice == (int)Maths.Units.DPressureUnits.eUnits.USER_DEFINED4)
                            {
                                sUnits = Program.MyInstrument.GetUserDefUnitName4();
                            }

            counter = 0;
            // Label 0 shows the condition without a unit, labels 1 and 2 append the unit, and any
            // further label is left unchanged.
            foreach (DPI.Controls.ClickLabel Label in PEV.LabelItems)
            {
                if (counter == 0)
                {
                    Label.Text = PEV.sDescription[counter] + " = " + PEV.sData[counter];
                }
                else
                    if ((counter == 1) || (counter == 2))
                    {
                        Label.Text = PEV.sDescription[counter] + " = " + PEV.sData[counter] + " " + sUnits;
                    }
                counter++;
            }
        }
        /// <summary>
        /// Row 0 opens the condition choice page. Rows 1 and 2 edit the span limits and then
        /// refresh this page in place.
        /// </summary>
        public override void ModifyHandler()
        {
            int iEditIndex = PEV.iSelectedParameter;
            double temp_double;
            double temp_double_YN;
            double temp_double_YM;
            int instrument_resolution = 0;

            if (iEditIndex == 0)
            {   // percentage indication condition
                Program.mMainView.ShowParametersPage(new PercentageStateParameters(percentage_state));
            }
            if ((iEditIndex == 1) || (iEditIndex == 2))
            {   // top or bottom of span
                // The entry is bounded by the sensor's negative and positive full scale in current
                // units and uses the instrument's resolution, so neither span limit can lie
                // outside the sensor range.
                Program.MyInstrument.GetResolution(ref instrument_resolution, true);
                temp_double_YN = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetRange());
                temp_double_YM = Program.MyInstrument.GetSensorCurrentUnitsNegFS(Program.MyInstrument.GetRange());

                if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[iEditIndex], PEV.bcModify.DkL1Text, sUnits, temp_double_YN, temp_double_YM, 8, instrument_resolution, Instrument.E_PIN.NULL) == DialogResult.OK)
                {
                    // A value within 0.0000001 of the other limit is rejected with a warning and
                    // is not stored. For example, with a bottom of 0, a top of 0.00000005 is
                    // refused, while a top of 0.5 is stored.
                    if (iEditIndex == 1)
                    {   // modify top of span        
                        temp_double = Program.mMainView.mNumberEntry.GetResultDouble();
                        // test to see if new value is different to bottom of span                        
                        if (Math.Abs(temp_double - Program.MyInstrument.GetPercentageBottomSpan(Program.MyInstrument.GetRange())) > 0.0000001)
                        {
                            Program.MyInstrument.SetPercentageTopSpan(Program.MyInstrument.GetRange(), temp_double);
                        }
                        else
                        {
                            this.ErrorMessage();
                        }
                    }
                    else
                    {   // modify bottom of span
                        temp_double = Program.MyInstrument.GetPercentageTopSpan(Program.MyInstrument.GetRange());
                        // temp_double_YM is reused here to hold the entered bottom value.
                        temp_double_YM = Program.mMainView.mNumberEntry.GetResultDouble();
                        // test to see if new value is different to top of span                        
                        if (Math.Abs(temp_double - temp_double_YM) > 0.0000001)
                        {
                            Program.MyInstrument.SetPercentageBottomSpan(Program.MyInstrument.GetRange(), temp_double_YM);
                        }
                        else
                        {
                            this.ErrorMessage();
                        }
                    }
                }
                // Runs even after a cancelled or rejected entry, rebuilding the row texts, labels
                // and highlight from the stored values.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
        }

        /// <summary>
        /// Raises a warning through the shared message box control, passing two language tags
        /// rather than translated text.
        /// </summary>
        private void ErrorMessage()
        {
            Utils.MessageBoxExLib.MessageBoxArgs mbArgs;

            mbArgs = new Utils.MessageBoxExLib.MessageBoxArgs(
                 "ID_OUT_OF_RANGE",
                 "ID_CANNOT_HAVE__SPAN_",
                 Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                 Utils.MessageBoxExLib.MessageBoxExIcon.Warning,
                 0,
                 Utils.MessageBoxExLib.TimeoutResult.Timeout,
                 null,
                 true);
            Program.mMessageBoxControl.OnEventMessageBox(mbArgs);
        }
    }
}
