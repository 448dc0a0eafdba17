/*
 * Two parameter pages for leak-test settings, built on Classes.BaseParameters: the first shows and
 * edits the test time and the leak-rate unit for one range, the second picks that unit. The
 * constructor reads the current task once and stores it, and the title and the calls that get and
 * set the time depend on which of the three leak-test tasks it is. Choosing the leak-rate row on
 * the first page opens the second one with the current unit passed in as its selected parameter.
 * Choosing a row there writes that unit and hides the page. After either change the LKT task view
 * is sent NoData(null).
 */
using System;
using Instrument;
using DPI;

namespace DPI.Task.LKT
{
    class LKTParameters : Classes.BaseParameters
    {
        /// <summary>
        /// The range passed to every get and set call for the time and the unit.
        /// </summary>
        private View.E_RANGE eRange;
        /// <summary>
        /// Read once in the constructor; for a task other than the three leak tests the title is
        /// left as it is and GetData shows a time of all zeros.
        /// </summary>
        private E_INSTRUMENT_TASK task;
        
        public LKTParameters(int selected_parameter, View.E_RANGE Range)
            : base(selected_parameter)
        {
            eRange = Range;

            // Two rows: index 0 is the test time and index 1 the leak-rate unit, the indices
            // ModifyHandler tests.
            PEV.iNumberOfParameters = 2;

            task = Program.MyInstrument.GetTask();

            if (task == E_INSTRUMENT_TASK.LEAK_TEST)
            {
                PEV.lTitle.Text = (String)DPI.View.DView.CurrentLanguageTable["ID_LEAK_TEST_PARAMETERS"];
            }
            else if (task == E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST)
            {
                PEV.lTitle.Text = (String)DPI.View.DView.CurrentLanguageTable["ID_AIRSPEED_LEAK_TEST_PARAMETERS"];
            }
            else if (task == E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST)
            {
                PEV.lTitle.Text = (String)DPI.View.DView.CurrentLanguageTable["ID_ALTITUDE_LEAK_TEST_PARAMETERS"];
            }

            PEV.sDescription[0] = (String)DPI.View.DView.CurrentLanguageTable["ID_TEST_TIME"];
            PEV.sDescription[1] = (String)DPI.View.DView.CurrentLanguageTable["ID_LEAK_RATE"];

            this.Initialise();
        }

        protected override void GetData()
        {
            int iRetVal = 0;
            
            SYSTEMTIME stRetVal =  new SYSTEMTIME();

            if (task == E_INSTRUMENT_TASK.LEAK_TEST)
            {
                stRetVal = Program.MyInstrument.GetLKTMeasureDwell(eRange);
            }
            else if (task == E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST)
            {
                stRetVal = Program.MyInstrument.GetLKTAirspeedMeasureDwell(eRange);
            }
            else if (task == E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST)
            {
                stRetVal = Program.MyInstrument.GetLKTAltitudeMeasureDwell(eRange);
            }

            // Each part is padded to two digits, so 1 hour, 5 minutes and 9 seconds shows as
            // 01:05:09.
            PEV.sData[0] = String.Format("{0:d2}:{1:d2}:{2:d2}", stRetVal.wHour, stRetVal.wMinute, stRetVal.wSecond);

            iRetVal = Program.MyInstrument.GetLeakRateUnits(eRange);
            
            // Unit code 0 shows per second and any other value per minute, matching the row order
            // of LKTRateParameters.
            if (iRetVal == 0)
            {
                PEV.sData[1] = (String)DPI.View.DView.CurrentLanguageTable["ID_PER_SECOND"];
            }
            else
            {
                PEV.sData[1] = (String)DPI.View.DView.CurrentLanguageTable["ID_PER_MINUTE"];
            }
        }

        public override void ModifyHandler()
        {
            int iSelected = PEV.iSelectedParameter;

            if (iSelected == 0)//Leak Test Time
            {
                Instrument.SYSTEMTIME temp = new Instrument.SYSTEMTIME();
                if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.TIME_WITH_LIMITS,
                                                        Program.mMainView.mParameterEntry.sDescription[iSelected],
                                                        Program.mMainView.mParameterEntry.bcModify.DkL1Text,
                                                        null,
                                                        359999, 1,
                                                        8, 1, E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {

                    // Only on OK are the entered hours, minutes and seconds read and stored for
                    // the current task; on cancel nothing is written, but the page is still
                    // refreshed below.
                    Program.mMainView.mNumberEntry.GetResultTime(ref temp.wHour, ref temp.wMinute, ref temp.wSecond);

                    if (task == E_INSTRUMENT_TASK.LEAK_TEST)
                    {
                        Program.MyInstrument.SetLKTMeasureDwell(eRange, temp);
                    }
                    else if (task == E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST)
                    {
                        Program.MyInstrument.SetLKTAirspeedMeasureDwell(eRange, temp);
                    }
                    else if (task == E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST)
                    {
                        Program.MyInstrument.SetLKTAltitudeMeasureDwell(eRange, temp);
                    }
                }

                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();

                // The cast expects the current task view to be an LKTTaskView; any other view
                // throws InvalidCastException.
                LKTTaskView view = (LKTTaskView)Program.mMainView.mTaskView;
                view.NoData(null);
                
            }
            else if (iSelected == 1)//Leak Rate
            {
                // The current unit code becomes the selected_parameter of the new page.
                Program.mMainView.ShowParametersPage(new LKTRateParameters(Program.MyInstrument.GetLeakRateUnits(eRange), eRange));
            }
        }
    }

    /// <summary>
    /// Choice page for the leak-rate unit: row 0 is per second and row 1 per minute, and the chosen
    /// row index is stored as the unit code.
    /// </summary>
    class LKTRateParameters : Classes.BaseParameters
    {
        private View.E_RANGE eRange;

        public LKTRateParameters(int selected_parameter, View.E_RANGE Range)
            :base(selected_parameter)
        {
            eRange = Range;

            PEV.iNumberOfParameters = 2;

            PEV.lTitle.Text = (String)DPI.View.DView.CurrentLanguageTable["ID_LEAK_TEST_PARAMETERS"];

            PEV.sDescription[0] = (String)DPI.View.DView.CurrentLanguageTable["ID_LEAK_RATE"];
            PEV.sDescription[1] = (String)DPI.View.DView.CurrentLanguageTable["ID_LEAK_RATE"];

            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (String)DPI.View.DView.CurrentLanguageTable["ID_PER_SECOND"];
            PEV.sData[1] = (String)DPI.View.DView.CurrentLanguageTable["ID_PER_MINUTE"];
        }

        public override void FormatLabelsHandler()
        {
            int count = 0;

            //Format Labels
            foreach (DPI.Controls.ClickLabel label in PEV.LabelItems)
            {
                // Labels are filled from sData in order, so there must be no more labels than
                // sData entries.
                label.Text = PEV.sData[count];
                count++;
            }
        }

        public override void ModifyHandler()
        {
            int iSelected = PEV.iSelectedParameter;

            // The row index is the unit code itself, the same 0 = per second rule that
            // LKTParameters.GetData reads back.
            Program.MyInstrument.SetLeakRateUnits(eRange, iSelected);

            LKTTaskView view = (LKTTaskView)Program.mMainView.mTaskView;
            view.NoData(null);

            Program.mMainView.mParameterEntry.Hide();
        }
    }

}
