/*
 * Three parameter pages set up one analogue channel, identified by ao_index, which each page
 * passes on to the next. AnalogueOPParameters offers a choice between input and output setup.
 * AnalogueInputParameters builds its rows from the instrument's task, status-area and
 * function-area settings and writes a pressure range for the channel. AnalogueOutputParameters
 * lists the output modes, writes the chosen mode, and for any mode other than off moves on to
 * AnalogueOPSetupParameters. Both sub-pages return to the chooser when modified or when backed out
 * of, except that choosing off leaves the output page showing.
 */
using System;
using DPI.Controls;
using DPI.Classes;
using DPI.View;


namespace DPI.MeasureSetup {
    // ================================================================
    // ================================================================
    internal class AnalogueOPParameters : BaseParameters {

        /// <summary>
        /// The analogue channel used in every instrument call and passed to each child page.
        /// </summary>
        private int ao_index;
        /// <summary>
        /// The row given to this page's constructor, passed on to child pages as their preselected
        /// row.
        /// </summary>
        private int selected_parameter_index;

        // ================================================================
        // ================================================================
        public AnalogueOPParameters(int selected_parameter, int index)
            : base(selected_parameter) {
            ao_index = index;
            this.selected_parameter_index = selected_parameter;
            // Row 0 opens input setup and row 1 opens output setup.
            this.PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)CurrentLanguageTable["ID_RANGE"];
            PEV.sDescription[0] = "Analogue In/Output Setup";
            PEV.sDescription[1] = "Analogue In/Output Setup";

            // Initialise runs with SelectedParameter set to 0, and the caller's value is put back
            // afterwards so the object still holds the requested row.
            int temp = this.SelectedParameter;
            this.SelectedParameter = 0;
            Initialise();
            this.SelectedParameter = temp;
        }

        protected override void GetData() {
            PEV.sData[0] = "Analogue Input Setup";
            PEV.sData[1] = "Analogue Output Setup";
        }

        public override void FormatLabelsHandler() {
            // Labels are filled from iStartingParameter onward, so label k shows sData[start + k];
            // for example, with start 1 the first label shows "Analogue Output Setup".
            int j = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems) {
                l.Text = PEV.sData[j];
                j++;
            }
        }

        public override void ModifyHandler() {
            int selection = PEV.iSelectedParameter; 
            // Row 0 opens the input page and any other row opens the output page.
            if (selection == 0) {
                Program.mMainView.ShowParametersPage(new AnalogueInputParameters(selected_parameter_index, ao_index));
            }
            else {
                Program.mMainView.ShowParametersPage(new AnalogueOutputParameters(selected_parameter_index, ao_index));
            }             
        }        
    }

    // ================================================================
    // ================================================================
    internal class AnalogueInputParameters : BaseParameters {

        private int ao_index;

        // ================================================================
        // ================================================================
        public AnalogueInputParameters(int selected_parameter, int index)
            : base(selected_parameter) {
            ao_index = index;
            // This count is only provisional, because GetData replaces it with the number of rows
            // it actually builds.
            PEV.iNumberOfParameters = 6;
            PEV.lTitle.Text = (string)CurrentLanguageTable["ID_RANGE"];           
            
            int temp = this.SelectedParameter;
            this.SelectedParameter = 0;            
            Initialise();
            this.SelectedParameter = temp;
        }

        /// <summary>
        /// Builds the rows in order and counts them in j.
        /// </summary>
        protected override void GetData(){
            int j = 0;

            // The task is compared by enum name, and while it is CALIBRATE no rows are built, so
            // the count becomes 0.
            if (Program.MyInstrument.GetTask().ToString() != Instrument.E_TASK.CALIBRATE.ToString()) {

                PEV.sData[j] = "Top Tab Range";
                PEV.sDescription[j++] = "Analogue Input";

                // The Middle row appears only with the three-gauge status area.
                if (Program.MyInstrument.GetStatusAreaCondition() == (uint)Instrument.E_STATUS_AREA.THREE_GAUGE) {

                    PEV.sData[j] = "Middle Tab Range";
                    PEV.sDescription[j++] = "Analogue Input";
                }

                // The last row depends on the function area. THIRD_RANGE gives Bottom. With three
                // gauges, P1_P2 and P2_P1 give the difference rows. For example, three gauges with
                // P1_P2 gives the rows Top, Middle and "P1 - P2", and a non-three-gauge area with
                // THIRD_RANGE gives Top and Bottom.
                if (Program.MyInstrument.GetFunctionAreaCondition() == Instrument.E_FUNCTION_AREA.THIRD_RANGE) {
                    PEV.sData[j] = "Bottom Tab Range";
                    PEV.sDescription[j++] = "Analogue Input";
                }
                else if (Program.MyInstrument.GetStatusAreaCondition() == (uint)Instrument.E_STATUS_AREA.THREE_GAUGE && Program.MyInstrument.GetFunctionAreaCondition() == Instrument.E_FUNCTION_AREA.P1_P2) {
                    PEV.sData[j] = "P1 - P2";
                    PEV.sDescription[j++] = "Analogue Input";
                }
                else if (Program.MyInstrument.GetStatusAreaCondition() == (uint)Instrument.E_STATUS_AREA.THREE_GAUGE && Program.MyInstrument.GetFunctionAreaCondition() == Instrument.E_FUNCTION_AREA.P2_P1) {
                    PEV.sData[j] = "P2 - P1";
                    PEV.sDescription[j++] = "Analogue Input";
                }
            }
            // The page shows only the rows built above.
            PEV.iNumberOfParameters = j;
        }

        public override void FormatLabelsHandler() {
            int j = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems) {
                l.Text = PEV.sData[j];
                j++;
            }
        }

        public override void ModifyHandler() {
            int selection = PEV.iSelectedParameter;
            // The switch maps rows by position; when the middle row is absent, row 1 is the bottom row.
            if (selection == 1 && Program.MyInstrument.GetStatusAreaCondition() != (uint)Instrument.E_STATUS_AREA.THREE_GAUGE)
                selection = 2;
            // Row 2 sets AO_BOTTOM_RANGE whether its label reads Bottom, "P1 - P2" or "P2 - P1",
            // and any row beyond 2 falls back to the top range.
            switch (selection) { 

                case 0:
                    Program.MyInstrument.SetAOInputPressureRange(ao_index, AO_INPUT_E_RANGE.AO_TOP_RANGE);
                    break;
                case 1:
                    Program.MyInstrument.SetAOInputPressureRange(ao_index, AO_INPUT_E_RANGE.AO_MIDDLE_RANGE);
                    break;
                case 2:
                    Program.MyInstrument.SetAOInputPressureRange(ao_index, AO_INPUT_E_RANGE.AO_BOTTOM_RANGE);
                    break;
                default:
                    Program.MyInstrument.SetAOInputPressureRange(ao_index, AO_INPUT_E_RANGE.AO_TOP_RANGE);
                    break;
            }
            // Goes back to the chooser with this page's selected row passed as the preselection.
            Program.mMainView.ShowParametersPage(new AnalogueOPParameters(PEV.iSelectedParameter, ao_index));
        }

        public override void BackHandler(string s) {
            Program.mMainView.ShowParametersPage(new AnalogueOPParameters(PEV.iSelectedParameter, ao_index));
        }
    }

    // ================================================================
    // ================================================================
    internal class AnalogueOutputParameters : BaseParameters {

        private int ao_index;        

        // ================================================================
        // ================================================================
        public AnalogueOutputParameters(int selected_parameter, int index)
            : base(selected_parameter) {
            ao_index = index;
            // Six output modes, whose row index is also the mode value written on modify.
            PEV.iNumberOfParameters = 6;
            PEV.lTitle.Text = (string)CurrentLanguageTable["ID_RANGE"];
            PEV.sDescription[0] = (string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT"];
            PEV.sDescription[1] = (string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT"];
            PEV.sDescription[2] = (string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT"];
            PEV.sDescription[3] = (string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT"];
            PEV.sDescription[4] = (string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT"];
            PEV.sDescription[5] = (string)CurrentLanguageTable["ID_ANALOGUE_OUTPUT"];
            Initialise();
        }

        /// <summary>
        /// The row order sets the mode number: 0 is off, and 1 to 5 are the voltage and current
        /// spans in the order listed.
        /// </summary>
        protected override void GetData() {                        
                PEV.sData[0] = (string)CurrentLanguageTable["ID_OFF"];
                PEV.sData[1] = (string)CurrentLanguageTable["ID_0_TO_10V"];
                PEV.sData[2] = (string)CurrentLanguageTable["ID_0_TO_5V"];
                PEV.sData[3] = (string)CurrentLanguageTable["ID_NEG5_TO_5V"];
                PEV.sData[4] = (string)CurrentLanguageTable["ID_4_TO_20mA"];
                PEV.sData[5] = (string)CurrentLanguageTable["ID_0_TO_20mA"];
        }

        public override void FormatLabelsHandler() {
            int j = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems) {
                    l.Text = PEV.sData[j];
                    j++;
            }
        }

        public override void ModifyHandler() {
            int selection = PEV.iSelectedParameter;
            // The channel's existing pressure range is kept and the selected row is passed as the
            // mode; for example, the 4–20 mA row passes 4.
            Program.MyInstrument.SetAORange(ao_index, Program.MyInstrument.GetAOPressureRange(ao_index), (selection));

            // Row 0 (off) writes the mode and stays on this page. Any other row opens the setup
            // page with the mode, the pressure range and the row's label text.
            if (selection > 0) {
                Program.mMainView.ShowParametersPage(new AnalogueOPSetupParameters(0, ao_index, (selection),
                Program.MyInstrument.GetAOPressureRange(ao_index), PEV.sData[selection]));
            }
        }

        public override void BackHandler(string s) {
            // Backing out returns to the chooser with this page's selected row as the
            // preselection.
            Program.mMainView.ShowParametersPage(new AnalogueOPParameters(PEV.iSelectedParameter, ao_index));
        }
    }
}
