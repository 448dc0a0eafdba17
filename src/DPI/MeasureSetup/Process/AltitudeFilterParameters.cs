/*
 * Shows and edits the altitude filter for the current altitude range: row 0 is its enabled state,
 * row 1 the time constant and row 2 the band. GetData reads all three from the instrument but
 * shows only row 0 while the filter is disabled. Row 0 opens a separate state page. Rows 1 and 2
 * open numeric entry and write the value only on OK, after which the rows are reread and redrawn.
 */
using System.Windows.Forms;
using Instrument;
using DPI.Utilities;
using DPI.Controls;
using DPI.View;
using DPI.MeasureSetup.Process;

namespace DPI.MeasureSetup.Process
{
    internal class AltitudeFilterParameters : PressureFilterParameters  
    {
        public AltitudeFilterParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.lTitle.Text = (string)(DView.CurrentLanguageTable["ID_ALTITUDE_FILTER"]);
        }

        protected override void GetData()
        {
            double data = 0;

            data = Program.MyInstrument.GetAltitudeFilterTimeConstant(Program.MyInstrument.GetAltitudeRange());
            PEV.sData[1] = data.ToString(Program.MyInstrument.FormatSpec(4));

            data = Program.MyInstrument.GetAltitudeFilterBand(Program.MyInstrument.GetAltitudeRange());
            PEV.sData[2] = data.ToString(Program.MyInstrument.FormatSpec(3));

            filter_disable_enable = Program.MyInstrument.GetAltitudeFilterDisableEnable(Program.MyInstrument.GetAltitudeRange());

            // A state of 0 shows one row and 1 shows three. Any other value leaves row 0's text
            // and the row count as they were.
            if (filter_disable_enable == 0)
            {
                PEV.sData[0] = (string)(DView.CurrentLanguageTable["ID_DISABLED"]);
                PEV.iNumberOfParameters = 1;
            }
            else if (filter_disable_enable == 1)
            {
                PEV.sData[0] = (string)(DView.CurrentLanguageTable["ID_ENABLED"]);
                PEV.iNumberOfParameters = 3;
            }

        }

        public override void ModifyHandler()
        {
            DialogResult drNumber = DialogResult.Cancel;
            double dNewValue = 0;
            int iParameter = PEV.iSelectedParameter;

            if ((iParameter != 1) && (iParameter != 2))
            {
                if (iParameter == 0)
                {
                    // The current state is passed as the preselected row of the state page, and
                    // this page is replaced, so no refresh follows.
                    Program.mMainView.ShowParametersPage(new AltitudeFilterStateParameters(filter_disable_enable));
                }
            }
            else
            {
                if (iParameter == 1)
                {
                    NumberEntry.E_EntryMode numberEntryMode = NumberEntry.E_EntryMode.DOUBLE;

                    // Time constant entry passes 100, 0.5, 8 and 4, where the band entry below
                    // passes 100, 0.04, 8 and 1. Any result other than OK leaves the stored value
                    // alone.
                    if ((drNumber = Program.mMainView.mNumberEntry.Show(numberEntryMode, PEV.sDescription[iParameter], PEV.bcModify.DkL1Text, sTimeUnits, 100d, 0.5d, 8, 4, E_PIN.NULL)) == DialogResult.OK)
                    {
                        dNewValue = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetAltitudeFilterTimeConstant(Program.MyInstrument.GetAltitudeRange(), dNewValue);
                    }
                }
                else if ((iParameter == 2) && ((drNumber = Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[iParameter], PEV.bcModify.DkL1Text, sPCUnits, 100d, 0.04d, 8, 1, E_PIN.NULL)) == DialogResult.OK)
                )
                {
                    dNewValue = Program.mMainView.mNumberEntry.GetResultDouble();
                    Program.MyInstrument.SetAltitudeFilterBand(Program.MyInstrument.GetAltitudeRange(), dNewValue);
                }

                // Runs after either numeric row, even on Cancel, so the rows and the visible row
                // count always match the instrument.
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }

        }
    }
}
