/*
 * Builds the function area choice list for the shared parameter entry screen and applies the
 * chosen entry to the instrument and its first two analogue outputs. The constructor sizes the
 * list and sets the title and row descriptions on mParameterEntry, then calls Initialise. GetData
 * fills sData with the display names and eFunctionAreas with the matching enum values in the same
 * order, then selects the row of the instrument's current condition. FormatLabelsHandler copies
 * sData into the visible labels. ModifyHandler turns the selected row back into an enum value
 * through eFunctionAreas, stores it, and reconfigures the outputs before leaving the screen.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DPI.View;
using System.Diagnostics;

namespace DPI.MeasureSetup.Process
{
    class FunctionAreaParameters : Classes.BaseParameters
    {
        /// <summary>
        /// Parallel to sData: entry i is the enum value for display row i, so ModifyHandler can map
        /// a selected row straight to a condition. Adding a row in GetData without adding its value
        /// here at the same position would shift every later mapping.
        /// </summary>
        private List<Instrument.E_FUNCTION_AREA> eFunctionAreas = new List<Instrument.E_FUNCTION_AREA>();

        public FunctionAreaParameters(int selected_parameter)
            : base(selected_parameter)
        {
            // The count must match the rows GetData writes: when IsP1_P2_Allowed is true that is 2
            // + 7 + 1 = 10, otherwise 2 + 1 = 3.
            if (Program.mMainView.mTaskView.IsP1_P2_Allowed())
            {
                Program.mMainView.mParameterEntry.iNumberOfParameters = (int)(9 + 1);						// P1, P2,(P1-P2), (P2 - P1), (P1+P2) / 3rd Range, 3rdRange P1, 3rdRange P2,  3rdRange P1-P2, 3rdRange P2- P1, 3rdRange P1+P2 (and Disabled)
            }
            else
            {
                Program.mMainView.mParameterEntry.iNumberOfParameters = (int)(2 + 1);						// Maximum and Minimum / 3rd Range (and Disabled)
            }
            Program.mMainView.mParameterEntry.lTitle.Text = (string)DView.CurrentLanguageTable["ID_FUNCTION_AREA"];
            // All ten description slots, indices 0 to 9, receive the same condition caption
            // whichever count was set above.
            Program.mMainView.mParameterEntry.sDescription[0] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Program.mMainView.mParameterEntry.sDescription[1] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Program.mMainView.mParameterEntry.sDescription[2] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Program.mMainView.mParameterEntry.sDescription[3] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Program.mMainView.mParameterEntry.sDescription[4] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Program.mMainView.mParameterEntry.sDescription[5] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Program.mMainView.mParameterEntry.sDescription[6] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Program.mMainView.mParameterEntry.sDescription[7] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Program.mMainView.mParameterEntry.sDescription[8] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Program.mMainView.mParameterEntry.sDescription[9] = (string)DView.CurrentLanguageTable["ID_CONDITION"];
            Initialise();
        }
        protected override void GetData()
        {
            // Write position into sData. It advances after each row so rows stay packed from index
            // 0, and the disabled row lands at the end: index 2 without P1/P2, index 9 with it.
            int iArrayNumber = 0;

            // These first two rows are present in both cases, at indices 0 and 1.
            eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.MAX_MIN);      // Maximum and Minimum or P1, P2 or Low and High
            eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.THIRD_RANGE);  // Third Range / Third range central zero or Third range upper or Third range lower

            Program.mMainView.mParameterEntry.sData[iArrayNumber++] = (string)DView.CurrentLanguageTable["ID_MAX_MIN"];											// Maximum and Minimum
            Program.mMainView.mParameterEntry.sData[iArrayNumber++] = (string)DView.CurrentLanguageTable["ID_THIRD_RANGE"];								// Third Range/ Low and High / Third range central zero or Third range upper or Third range lower
            // The seven difference, sum and third-range combinations are offered only when the
            // task view allows P1/P2. Each enum value is added right beside its label to keep the
            // two lists aligned.
            if (Program.mMainView.mTaskView.IsP1_P2_Allowed())
            {
                eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.P1_P2);
                Program.mMainView.mParameterEntry.sData[iArrayNumber++] = (string)DView.CurrentLanguageTable["ID_P1_MINUS_P2"];	        // P1 - P2

                eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.P2_P1);
                Program.mMainView.mParameterEntry.sData[iArrayNumber++] = (string)DView.CurrentLanguageTable["ID_P2_MINUS_P1"];			// P2 - P1

                eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.P1_P2_SUM);
                Program.mMainView.mParameterEntry.sData[iArrayNumber++] = (string)DView.CurrentLanguageTable["ID_P1_SUM_P2"];				// P1 + P2

                eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.THIRD_RANGE_P1_P3);
                Program.mMainView.mParameterEntry.sData[iArrayNumber++] = (string)DView.CurrentLanguageTable["ID_THIRD_RANGE_P1_MINUS_P3"];	        // 3rd Range P1 - P3

                eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.THIRD_RANGE_P2_P3);
                Program.mMainView.mParameterEntry.sData[iArrayNumber++] = (string)DView.CurrentLanguageTable["ID_THIRD_RANGE_P2_MINUS_P3"];	// 3rd Range P2 - P3

                eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM);
                Program.mMainView.mParameterEntry.sData[iArrayNumber++] = (string)DView.CurrentLanguageTable["ID_THIRD_RANGE_P1_SUM_P3"];	// 3rd Range P1 + P3

                eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM);
                Program.mMainView.mParameterEntry.sData[iArrayNumber++] = (string)DView.CurrentLanguageTable["ID_THIRD_RANGE_P2_SUM_P3"];	// 3rd Range P2 + P3
            }


            eFunctionAreas.Add(Instrument.E_FUNCTION_AREA.DISABLED);
            // No increment here, since this is the last row written.
            Program.mMainView.mParameterEntry.sData[iArrayNumber] = (string)DView.CurrentLanguageTable["ID_DISABLED"]; 					// Disabled

            // Highlights the row holding the instrument's current condition. If that condition is
            // not in the list built above, for example a P1/P2 condition when P1/P2 is not
            // allowed, IndexOf gives -1.
            SelectedParameter = eFunctionAreas.IndexOf(Program.MyInstrument.GetFunctionAreaCondition());
        }

        public override void FormatLabelsHandler()
        {
            // Labels are filled from successive sData entries starting at the scroll offset, so
            // with an offset of 3 and four labels they show rows 3 to 6.
            int i = PEV.iStartingParameter;
            foreach (Controls.ClickLabel cl in Program.mMainView.mParameterEntry.LabelItems)
            {
                cl.Text = Program.mMainView.mParameterEntry.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {            
            // The selected row indexes eFunctionAreas directly, relying on it being in the same
            // order as sData.
            int iElement = Program.mMainView.mParameterEntry.iSelectedParameter;
            Program.MyInstrument.SetFunctionAreaCondition(eFunctionAreas[iElement]);


            // The condition is read back from the instrument rather than reused from the list, so
            // the output setup below follows whatever the instrument now reports.
            Instrument.E_FUNCTION_AREA eAOFunctionArea = Program.MyInstrument.GetFunctionAreaCondition();
            // Output 0 is reconfigured only when its input pressure range is the bottom range; an
            // output on any other range keeps its current setup.
            if (Program.MyInstrument.GetAOInputPressureRange(0) == AO_INPUT_E_RANGE.AO_BOTTOM_RANGE)
            {
                switch (eAOFunctionArea)
                {
                    // Any third-range condition copies the function range into the output's
                    // measure range and clears the P1/P2 range before re-initialising the output.
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE:
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P1_P3:
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P2_P3:
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM:
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM:
                        Program.MyInstrument.SetAOPressureRange(0, Program.MyInstrument.GetFunctionRange());		// Set the Measure Range of AO#1 to be identical to the Function Range etc.
                        Program.MyInstrument.SetAOInputP1P2Range(0, AO_INPUT_P1_P2_RANGE.AO_P1_P2_NULL_RANGE);
                        // GetAnalogueOP can return null, so the output object is touched only when
                        // it exists; the range settings above are stored either way.
                        if (Program.GetAnalogueOP(0) != null)
                        {
                            Program.GetAnalogueOP(0).Initialise();
                        }
                        break;

                    // P1_P2 and P2_P1 each select their matching P1/P2 range and re-initialise the
                    // output.
                    case Instrument.E_FUNCTION_AREA.P1_P2:
                        Program.MyInstrument.SetAOInputP1P2Range(0, DPI.View.AO_INPUT_P1_P2_RANGE.AO_P1_P2_RANGE);
                        if (Program.GetAnalogueOP(0) != null)
                        {
                            Program.GetAnalogueOP(0).Initialise();
                        }
                        break;

                    case Instrument.E_FUNCTION_AREA.P2_P1:
                        Program.MyInstrument.SetAOInputP1P2Range(0, DPI.View.AO_INPUT_P1_P2_RANGE.AO_P2_P1_RANGE);
                        if (Program.GetAnalogueOP(0) != null)
                        {
                            Program.GetAnalogueOP(0).Initialise();
                        }
                        break;

                    case Instrument.E_FUNCTION_AREA.MAX_MIN:
                    case Instrument.E_FUNCTION_AREA.DISABLED:
                    // P1_P2_SUM has no case of its own and so falls here, along with
                    // maximum/minimum and disabled. The P1/P2 range is cleared and pressure
                    // updates on the output stop, rather than the output being re-initialised.
                    default:
                        Program.MyInstrument.SetAOInputP1P2Range(0, AO_INPUT_P1_P2_RANGE.AO_P1_P2_NULL_RANGE);
                        if (Program.GetAnalogueOP(0) != null)
                        {
                            Program.GetAnalogueOP(0).StopPressureUpdates();
                        }
                        break;
                }
            }

            // Output 1 gets the same treatment as output 0 but is checked independently, so
            // either, both or neither output may change.
            if (Program.MyInstrument.GetAOInputPressureRange(1) == AO_INPUT_E_RANGE.AO_BOTTOM_RANGE)
            {
                switch (eAOFunctionArea)
                {
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE:
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P1_P3:
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P2_P3:
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM:
                    case Instrument.E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM:
                        Program.MyInstrument.SetAOPressureRange(1, Program.MyInstrument.GetFunctionRange());		// Set the Measure Range of AO#2 to be identical to the Function Range etc.
                        Program.MyInstrument.SetAOInputP1P2Range(1, AO_INPUT_P1_P2_RANGE.AO_P1_P2_NULL_RANGE);
                        if (Program.GetAnalogueOP(1) != null)
                        {
                            Program.GetAnalogueOP(1).Initialise();
                        }
                        break;

                    case Instrument.E_FUNCTION_AREA.P1_P2:
                        Program.MyInstrument.SetAOInputP1P2Range(1, DPI.View.AO_INPUT_P1_P2_RANGE.AO_P1_P2_RANGE);
                        if (Program.GetAnalogueOP(1) != null)
                        {
                            Program.GetAnalogueOP(1).Initialise();
                        }
                        break;

                    case Instrument.E_FUNCTION_AREA.P2_P1:
                        Program.MyInstrument.SetAOInputP1P2Range(1, DPI.View.AO_INPUT_P1_P2_RANGE.AO_P2_P1_RANGE);
                        if (Program.GetAnalogueOP(1) != null)
                        {
                            Program.GetAnalogueOP(1).Initialise();
                        }
                        break;

                    case Instrument.E_FUNCTION_AREA.MAX_MIN:
                    case Instrument.E_FUNCTION_AREA.DISABLED:
                    default:
                        Program.MyInstrument.SetAOInputP1P2Range(1, AO_INPUT_P1_P2_RANGE.AO_P1_P2_NULL_RANGE);
                        if (Program.GetAnalogueOP(1) != null)
                        {
                            Program.GetAnalogueOP(1).StopPressureUpdates();
                        }
                        break;
                }
            }
            // Called only after both outputs have been handled.
            BackHandler(String.Empty);
        }
    }
}
