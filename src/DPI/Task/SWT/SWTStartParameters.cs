/*
 * Builds the three-row switch test setup page from the instrument's stored settings and acts on
 * the chosen row. Row 0 is edited in place with the number entry and the page is then reread and
 * redrawn; rows 1 and 2 replace this page with the input or the end sub-page. The constructor
 * records itself in mSWTDisplayParameters before Initialise runs.
 */
using System.Windows.Forms;
using DPI.Classes;
using DPI.Controls;
using DPI.Utilities;
using Instrument;

namespace DPI.Task.SWT
{
    /// <summary>
    /// Switch test setup: row 0 the start de-bounce time, row 1 the switch input (VFC or
    /// analogue output card), row 2 the settings for the end of the test. The sub-pages come back
    /// here through mSWTDisplayParameters.
    /// </summary>
    class SWTStartParameters : BaseParameters
    {
        public SWTStartParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 3;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SWITCH_TEST");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_TIME");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_SWITCH_TEST_INPUT");
            PEV.sDescription[2] = Program.mMainView.mGeneral.TEXT("ID_SWITCH_TEST_END");
            Program.mMainView.mSWTDisplayParameters = this;
            Initialise();
        }

        protected override void GetData()
        {
            // Stored as a bare number; the milliseconds unit is added only when the label is
            // formatted.
            PEV.sData[0] = Program.MyInstrument.GetSWTStartDebounceTime().ToString();

            DInstrument.SWT_INPUT_STRUCT swt = Program.MyInstrument.GetSWTInput();
            // device_index counts from zero but is shown from one, so index 0 reads as card 1.
            string sIndex = " " + (swt.device_index + 1).ToString();
            // An input that is neither an analogue output nor a VFC card shows a dash instead of a
            // card name.
            if (swt.device_type == E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT)
                PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_ANALOGUE") + sIndex;
            else if (swt.device_type == E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT)
                PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_VFC_ABV") + sIndex;
            else
                PEV.sData[1] = "-";
            // Row 2 only leads to the end page, so it has no value.
            PEV.sData[2] = string.Empty;
        }

        public override void FormatLabelsHandler()
        {
            int i = PEV.iStartingParameter;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                // i counts from the first visible row, so after scrolling each row still gets its
                // own format: row 0 with its unit, row 1 with its value, row 2 by name only.
                if (i == 0)
                    l.Text = PEV.sDescription[i] + " = " + PEV.sData[i] + " " + Program.mMainView.mGeneral.TEXT("ID_MS");
                else if (i == 1)
                    l.Text = PEV.sDescription[i] + " = " + PEV.sData[i];
                else
                    l.Text = PEV.sDescription[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            switch (PEV.iSelectedParameter)
            {
                case 0:
                    // The cards take the time as one byte.
                    if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.UINT32, PEV.sDescription[0], PEV.sData[0],
                            Program.mMainView.mGeneral.TEXT("ID_MS"), 255, 0, 3, 0, E_PIN.NULL) == DialogResult.OK)
                    {
                        // Stored only when the entry ends with OK; a cancel leaves the previous
                        // time in place.
                        Program.MyInstrument.SetSWTStartDebounceTime(Program.mMainView.mNumberEntry.GetResultUInt32());
                    }
                    // The page is reread and redrawn either way, so row 0 shows the time the
                    // instrument now holds.
                    GetData();
                    FormatLabelsHandler();
                    PEV.HighLightLabels();
                    break;
                case 1:
                    // Replaces this page with the input selection page.
                    Program.mMainView.ShowParametersPage(new SWTInputParameters(0, 0, 0));
                    break;
                case 2:
                    // The end page's Back brings the user back here on row 2.
                    Program.mMainView.ShowParametersPage(new SWTEndParameters(0));
                    break;
            }
        }
    }
}
