using System;
using DPI.Classes;
using DPI.Controls;

namespace DPI.Task.SWT
{
    /// <summary>
    /// Page of six switch-test settings; each value is read from the instrument for the current
    /// range, edited, and written back to that same range.
    /// </summary>
    class SWTTestParameters : BaseParameters
    {
        private String sUnits = null;
        private String sTimeUnits = null;

        public SWTTestParameters(int selected_parameter) : base(selected_parameter)
        {
            //set the number of parameters for this display mode
            PEV.iNumberOfParameters = 6;

            //set the title text
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SWITCH_TEST_TEST");

            //set up parameter descriptions
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_TEST_SETPOINT_1");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_TEST_SETPOINT_2");
            PEV.sDescription[2] = Program.mMainView.mGeneral.TEXT("ID_SLEW_RATE");
            PEV.sDescription[3] = Program.mMainView.mGeneral.TEXT("ID_DWELL_TIME");
            PEV.sDescription[4] = Program.mMainView.mGeneral.TEXT("ID_REPEAT");
            PEV.sDescription[5] = Program.mMainView.mGeneral.TEXT("ID_AUTO_REVERSE");

            //initialises and displays part of this dialogue
            Initialise();
        }

        //gets specific display mode data
        protected override void GetData()
        {
            double data = 0.0;
            uint repeat = 0;
            int auto_reverse = 0;
            Instrument.SYSTEMTIME dwell_time = new Instrument.SYSTEMTIME();

            //obtain data (setpoint1)
            data = Program.MyInstrument.GetSWTTestSetPoint1(Program.MyInstrument.GetRange());

            //set return data 
            PEV.sData[0] = data.ToString(Program.MyInstrument.FormatSpec());

            //obtain data (setpoint2)
            data = Program.MyInstrument.GetSWTTestSetPoint2(Program.MyInstrument.GetRange());

            //set return data 
            PEV.sData[1] = data.ToString(Program.MyInstrument.FormatSpec());

            //obtain data (slew-rate)
            data = Program.MyInstrument.GetSWTTestSlewRate(Program.MyInstrument.GetRange());

            //set return data 
            PEV.sData[2] = data.ToString(Program.MyInstrument.FormatSpec());

            //obtain data (dwell-time)
            dwell_time = Program.MyInstrument.GetSWTTestDwellTime(Program.MyInstrument.GetRange());

            //set return data 
            PEV.sData[3] = String.Format("{0:d2}:{1:d2}:{2:d2}", dwell_time.wHour, dwell_time.wMinute, dwell_time.wSecond);

            //obtain data (repeat)
            repeat = Program.MyInstrument.GetSWTTestRepeat(Program.MyInstrument.GetRange());

            //set return data 
            PEV.sData[4] = repeat.ToString();

            //obtain data (auto-reverse)
            auto_reverse = Program.MyInstrument.GetSWTTestAutoReverse(Program.MyInstrument.GetRange());

            //set return data on or off
            if (auto_reverse == 0)
            {
                PEV.sData[5] = Program.mMainView.mGeneral.TEXT("ID_OFF");
            }
            else
            {
                PEV.sData[5] = Program.mMainView.mGeneral.TEXT("ID_ON");
            }
        }

        //formats the generic labels before use in the control
        public override void FormatLabelsHandler()
        {
            //get the units strings
            sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
            sTimeUnits = Program.mMainView.mGeneral.TEXT("ID_PER_SECOND");

            //format labels
            int i = 0;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                if (i == 0 || i == 1)
                {
                    // Setpoints use the pressure units read in this method, so a change of units
                    // shows on the next format.
                    l.DkText = PEV.sDescription[i] + " = " + PEV.sData[i] + " " + sUnits;
                }
                else if (i == 2)
                {
                    // Slew rate is a pressure change per time, so the units and the per-second
                    // text are joined without a space.
                    l.DkText = PEV.sDescription[i] + " = " + PEV.sData[i] + " " + sUnits + sTimeUnits;
                }
                else if (i == 3)
                {
                    // Dwell time, repeat count and auto-reverse carry their own formatting and
                    // take no units suffix.
                    l.DkText = PEV.sDescription[i] + " = " + PEV.sData[i];
                }
                else if (i == 4)
                {
                    l.DkText = PEV.sDescription[i] + " = " + PEV.sData[i];
                }
                else if (i == 5)
                {
                    l.DkText = PEV.sDescription[i] + " = " + PEV.sData[i];
                }

                // The label index follows enumeration order, so the labels must be listed in the
                // same order as the descriptions.
                i++;
            }
        }

        //performs user preference modification
        public override void ModifyHandler()
        {
            int selected = PEV.iSelectedParameter;

            if (selected == 0 || selected == 1)
            {
                //set the limits
                double hi = 0.0, lo = 0.0;
                // The controller fills hi and lo with the allowed setpoint range; both start at
                // zero and stay so if it leaves them unchanged.
                Program.MyInstrument.mController.SetSetpointLimits(ref hi, ref lo);
                int dp = 0;
                // The current pressure resolution sets the decimal places offered in the entry
                // dialog.
                Program.MyInstrument.GetResolution(ref dp, true);

                //now retrieve a double from the user
                if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[selected], PEV.bcModify.DkL1Text, Program.MyInstrument.mPressureUnits.GetUnitsString(), hi, lo, 8, dp, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    if (selected == 0)
                    {
                        //get setpoint1 and send it to the instrument 
                        double result = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetSWTTestSetPoint1(Program.MyInstrument.GetRange(), result);
                    }

                    if (selected == 1)
                    {
                        //get setpoint2 and send it to the instrument 
                        double result = Program.mMainView.mNumberEntry.GetResultDouble();
                        Program.MyInstrument.SetSWTTestSetPoint2(Program.MyInstrument.GetRange(), result);
                    }
                }
                //finally update the view
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }

            if (selected == 2)
            {
                //now retrieve a double from the user
                if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.DOUBLE, PEV.sDescription[selected], PEV.bcModify.DkL1Text, sUnits + sTimeUnits, Program.MyInstrument.mController.GetSensorCurrentUnitsPosFS((byte)Program.MyInstrument.GetRange()), 0.0, 8, 1, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    //get slew-rate and send it to the instrument 
                    double result = Program.mMainView.mNumberEntry.GetResultDouble();
                    Program.MyInstrument.SetSWTTestSlewRate(Program.MyInstrument.GetRange(), result);
                }
                
                //finally update the view
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
            
            if (selected == 3)
            {
                //get dwell time
                Instrument.SYSTEMTIME dwell_time = new Instrument.SYSTEMTIME();
                // Maximum 359999 seconds is 99:59:59, the largest value that fits the two-digit
                // hour format used when the dwell time is shown.
                if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.TIME_WITH_LIMITS, PEV.sDescription[selected], PEV.bcModify.DkL1Text, string.Empty, 359999, 0, 0, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    // Only the time fields returned by the dialog are filled; the other fields of
                    // the new structure stay zero when sent.
                    Program.mMainView.mNumberEntry.GetResultTime(ref dwell_time.wHour, ref dwell_time.wMinute, ref dwell_time.wSecond);
                    Program.MyInstrument.SetSWTTestDwellTime(Program.MyInstrument.GetRange(), dwell_time);
                }

                //finally update the view
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }

            if (selected == 4)
            {
                //get test repeat
                if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.UINT32, PEV.sDescription[selected], PEV.bcModify.DkL1Text, string.Empty, 99999, 1, 5, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                {
                    //get repeat count and send it to the instrument
                    uint result = Program.mMainView.mNumberEntry.GetResultUInt32();
                    Program.MyInstrument.SetSWTTestRepeat(Program.MyInstrument.GetRange(), result);
                }

                //finally update the view
                GetData();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }

            if (selected == 5)
            {
                //go to next form
                int auto_reverse = Program.MyInstrument.GetSWTTestAutoReverse(Program.MyInstrument.GetRange());
                // The instrument's current auto-reverse value is passed as the initially selected
                // row of the on/off page; a value other than 0 or 1 would select a row that does
                // not exist.
                Program.mMainView.ShowParametersPage(new SWTAutoReverseParameters(auto_reverse));

            }

        }

    }

    /// <summary>
    /// On/off choice page for auto-reverse; row 0 is off and row 1 is on, matching the value sent
    /// to the instrument.
    /// </summary>
    class SWTAutoReverseParameters : BaseParameters
    {
        public SWTAutoReverseParameters(int selected_parameter) : base(selected_parameter)
        {
            //set the number of parameters for this display mode
            PEV.iNumberOfParameters = 2;

            //set the title text
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_SWITCH_TEST_TEST");

            //set up parameter descriptions
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_AUTO_REVERSE");
            // Both rows carry the same description; the labels show only the off and on words from
            // GetData.
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_AUTO_REVERSE");

            //initialises and displays part of this dialogue
            Initialise();
        }

        //gets specific display mode data
        protected override void GetData()
        {
            //set return data on or off
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_OFF");
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_ON");
        }

        //formats the generic labels before use in the control
        public override void FormatLabelsHandler()
        {
            //format labels
            int i = 0;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                // Shows only the plain on/off words; a label beyond index 1 would index past the
                // two data entries set in GetData.
                l.Text = PEV.sData[i];
                i++;
            }
        }

        //performs user preference modification
        public override void ModifyHandler()
        {
            int selected = PEV.iSelectedParameter;

            //send the selection to the instrument (0 = off, 1 = on)
            Program.MyInstrument.SetSWTTestAutoReverse(Program.MyInstrument.GetRange(), selected);
            BackHandler(string.Empty);
        }

        //responds to the back command from the control
        public override void BackHandler(string s)
        {
            //return to previous form
            SWTTestParameters sTP = new SWTTestParameters(5);
            // Rebuilds the test page with parameter 5 selected so the highlight returns to the
            // auto-reverse row, then rebinds the shared view's handlers to that new page; on back
            // from there, control passes to the switch-test display's back handler.
            PEV.Show(sTP.ModifyHandler, sTP.FormatLabelsHandler, sTP.UpdateHandler, sTP.FK1Handler, sTP.FK2Handler, sTP.FKVisibleHandler, Program.mMainView.mSWTDisplayParameters.BackHandler);
        }

    }

}
