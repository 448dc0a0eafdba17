/*
 * Carries out the parser's remote commands by turning each parsed command into an instrument
 * setting. Each method receives arguments that are already parsed. It either calls a SetData
 * helper such as RemoteMode, PressureUnit or StartCal, or calls Program.MyInstrument and
 * Program.mMainView directly. It returns 0 for success or a negative error number. Most setters
 * act on whatever range GetRange returns at call time, so a SensRang that changes the range
 * redirects later tare, filter and percentage commands. InstMode does the most work: it checks
 * task locks, enabled options and barometer availability before it switches task.
 */
using System;

namespace DPI.CommandParser.EmulateSCPI_142
{
    /// <summary>
    /// Every command returns an int status: 0 means accepted, and -1, -221, -224 and -241 are the
    /// error numbers these methods hand back.
    /// </summary>
    class SetData_SCPI_142 : SetData
    {
        /// <summary>
        /// Switch instrument to local mode (from remote mode).
        /// </summary>
        /// <returns></returns>
        internal int   Loc  ()
        {
            RemoteMode(false);
            return 0;
        }
        /// <summary>
        /// Switch instrument to remote mode.
        /// </summary>
        /// <returns></returns>
        internal int    Rem ()
        {
            // RemoteMode(true) runs only when the UI is not already remote, so repeated Rem
            // commands have no further effect, whereas Loc always calls RemoteMode(false).
            if (!Program.MyInstrument.mUI.Remote) RemoteMode(true);
            return 0;
        }
        internal int SourVal(int p, double val)
        {
            return 0;
        }

        internal int SourMode(int p, int val)
        {
            // Passes on the status from AnalogueOutMode rather than a fixed 0.
            return AnalogueOutMode(p, val);
        }
        internal int SourCurrUser(int p, double d1, double d2)
        {
            return 0;
        }
        internal int SourVoltUser(int p, double d1, double d2)
        {
            return 0;
        }
        public int InstAlias(string alias_name)
        {
            InstrumentAliasName(alias_name);
            return 0;
        }
        /// <summary>
        /// Changes the DPI 800 instrument task to the desired task.  
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public int InstMode(int p)
        {
            bool ViewFunction = false;
            Instrument.E_INSTRUMENT_TASK NewTask = Instrument.E_INSTRUMENT_TASK.BASIC; // Default, useless assignment.

            int CmdError = 0;

            // Stored before any check, so INSTMode holds the requested p even when the call
            // returns an error or p has no case.
            INSTMode = p;       // Store the change for later query

            // A p with no case, such as 0 or 10, leaves CmdError at 0 and NewTask at BASIC, so
            // Task(BASIC) runs without the basic lock check.
            switch (p)
            {
                case 1:  // Basic
                    // Check if the basic task is locked
                    if (Program.MyInstrument.GetLockTasksBasic() != 0)  // If local activation
                    {
                        CmdError = -221;
                    }
                    else NewTask = (Instrument.E_INSTRUMENT_TASK)Instrument.E_INSTRUMENT_TASK.BASIC;
                    break;
                case 2: // Leak
                    if (Program.MyInstrument.GetLockTasksLeakTest() != 0)  // If local activation
                    {
                        CmdError = -221;
                    }
                    else
                        if (!Program.MyInstrument.LeakTestTaskEnabled)
                    {
                        CmdError = -1;
                    }
                    else NewTask = (Instrument.E_INSTRUMENT_TASK)Instrument.E_INSTRUMENT_TASK.LEAK_TEST;
                    break;
                case 3:
                case 4:
                case 5:
                    if (Program.MyInstrument.GetLockTasksAeronautical() != 0)  // If local activation
                    {
                        CmdError = -221;
                    }
                    else
                      if (!Program.MyInstrument.AeronauticalTaskEnabled)
                    {
                        CmdError = -1;
                    }
                    else
                    {
                        NewTask = (Instrument.E_INSTRUMENT_TASK)Instrument.E_INSTRUMENT_TASK.AERONAUTICAL;
                        // The aeronautical sub-mode is set before Task is called below; for
                        // example, p = 4 with no lock and the option enabled sets CAS, then starts
                        // AERONAUTICAL, then returns 0.
                        switch (p)
                        {
                            case 3: Program.MyInstrument.SetMainAeronauticalMode(Instrument.E_AERONAUTICAL_MODE.ALT); break;
                            case 4: Program.MyInstrument.SetMainAeronauticalMode(Instrument.E_AERONAUTICAL_MODE.CAS); break;
                            case 5: Program.MyInstrument.SetMainAeronauticalMode(Instrument.E_AERONAUTICAL_MODE.MACH); break;
                        }
                    }
                    break;
                case 6:  // Airfield
                case 7:  // Airfield pressure
                    if (Program.MyInstrument.GetLockTasksAirField() != 0)  // If local activation
                    {
                        CmdError = -221;
                    }
                    else if (DPI.View.Range.GetBarometerAvailability() != DPI.View.E_AVAILABILITY.NOT_PRESENT)
                    {
                        NewTask = (Instrument.E_INSTRUMENT_TASK)Instrument.E_INSTRUMENT_TASK.AIRFIELD;
                    }
                    else
                    { // Either the barometer is not present in the hardware or is not enabled for use.  Regardless no AirField allowed.
                        CmdError = -241;
                    }
                    // ViewFunction is set for p = 7 even when CmdError is nonzero, but it is only
                    // acted on when CmdError is 0.
                    if (p == 7)
                    {
                        ViewFunction = true;  // After the task is set, need to change the main function
                    }
                    break;
                case 8:  // Altitude Leak Test
                    if (Program.MyInstrument.GetLockTasksAltitudeLeakTest() != 0)  // If local activation
                    {
                        CmdError = -221;
                    }
                    else
                      if (!Program.MyInstrument.AeronauticalTaskEnabled)
                    {
                        CmdError = -1;
                    }
                    else NewTask = (Instrument.E_INSTRUMENT_TASK)Instrument.E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST;
                    break;
                case 9:  // Airspeed Leak Test
                    if (Program.MyInstrument.GetLockTasksAirSpeedLeakTest() != 0)  // If local activation
                    {
                        CmdError = -221;
                    }
                    else
                    if (!Program.MyInstrument.AeronauticalTaskEnabled)
                    {
                        CmdError = -1;
                    }
                    else NewTask = (Instrument.E_INSTRUMENT_TASK)Instrument.E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST;
                    break;
            }

            // On any error the task is left unchanged, and only INSTMode has moved.
            if (CmdError == 0)
            {
                Task(NewTask);  // Start task if available
                if (ViewFunction)
                {
                    // Runs only after Task(NewTask) has returned, so the display change applies to
                    // the airfield task just started.
                    Program.MyInstrument.SetDisplayStateCondition(1);
                }
            }

            return CmdError;
        }
        internal int InstSn(int SN)
        {
            // Always writes serial number slot 0.
            SerialNumber(0, SN);
            return 0;
        }
        internal int UnitPres(int p)
        {
            PressureUnit(p);
            return 0;
        }
        internal int UnitAlt(int p)
        {
            AltitudeUnit(p);
            return 0;
        }
        internal int UnitSpe(int p)
        {
            SpeedUnit(p);
            return 0;
        }
        internal int CalPresZero(DPI.View.E_RANGE p)
        {
            PressureZero(p);
            return 0;
        }
        internal int CalPresAbor()
        {
            AbortCal();
            return 0;
        }
        internal int CalPresAcc()
        {
            // Accepts the calibration for the range selected now, cast to byte for AcceptCal.
            AcceptCal((byte)Program.MyInstrument.GetRange());
            return 0;
        }
        internal int CalPresSampStar(int p)
        {
            StartCal(p);
            return 0;
        }
        internal int CalPresVal(object p, object p_2)
        {
            // Convert handles the boxed arguments: null gives 0, a non-numeric string throws
            // FormatException, and a double such as 2.5 rounds to even, giving point 2.
            CalPressureValue(Convert.ToInt32(p), Convert.ToDouble(p_2));
            return 0;
        }
        internal int SensRang(string sRange)
        {
            // Stays -224 unless some connected range matches sRange.
            int CmdError = -224;

            // Walks from RANGE_SPI1 up to enum value 10 inclusive and indexes mRange by that
            // value. There is no break, so if two connected ranges share the string, SetRange runs
            // for each and the later one is left selected. The string comparison is exact and
            // case-sensitive.
            for (DPI.View.E_RANGE I = DPI.View.E_RANGE.RANGE_SPI1; (int)I <= 10; I++)
            {
                if (Program.mMainView.mRange[(int)I].GetSensorConnected())
                {
                    if (sRange == Program.mMainView.mRange[(int)I].GetDPI150RangeString())
                    {
                        Program.MyInstrument.SetRange(I);
                        CmdError = 0;
                    }
                }
            }
            return CmdError;
        }
        internal int SensPresPerc(int p)
        {
            // The range is cast to int for PercentageCondition, while PercentageSpan below takes
            // the E_RANGE value itself.
            PercentageCondition((int)Program.MyInstrument.GetRange(), p);
            return 0;
        }
        internal int SensPresPercSpan(int p, double p_2)
        {
            PercentageSpan(Program.MyInstrument.GetRange(), p, p_2);
            return 0;
        }
        internal int SensPresPercStat(int p)
        {
            Program.MyInstrument.SetPercentageCondition(Program.MyInstrument.GetRange(), p);
            return 0;
        }
        internal int SensPresPeak(int p)
        {
            // Any int is cast straight to E_FUNCTION_AREA, so values outside the enum are passed
            // through as they are.
            Program.MyInstrument.SetFunctionAreaCondition((Instrument.E_FUNCTION_AREA)p);
            return 0;
        }
        internal int SensPresPeakRes()
        {
            Program.mMainView.mTaskView.ResetPeak();
            return 0;
        }
        internal int SensPresTare(int p)
        {
            Program.MyInstrument.SetTareOffOn(Program.MyInstrument.GetRange(), p);
            return 0;
        }
        internal int SensPresTareRead()
        {
            // Takes the current processed reading, converts it to base units and stores it as the
            // tare for the selected range; SensPresTareVal stores p without this conversion.
            double dkPressure = Program.MyInstrument.ConvertToBaseUnits(Program.MyInstrument.DkProcessedPressureReading, false);
            Program.MyInstrument.SetTareValue(Program.MyInstrument.GetRange(), dkPressure);
            return 0;
        }
        internal int SensPresTareVal(double p)
        {
            Program.MyInstrument.SetTareValue(Program.MyInstrument.GetRange(), p);
            return 0;
        }
        internal int SensPresFilt(int p)
        {
            Program.MyInstrument.SetPressureFilterDisableEnable(Program.MyInstrument.GetRange(), p);
            return 0;
        }
        internal int SensPresFiltBand(double p)
        {
            Program.MyInstrument.SetPressureFilterBand(Program.MyInstrument.GetRange(), p);
            return 0;
        }
        internal int SensPresFiltVal(double p)
        {
            Program.MyInstrument.SetPressureFilterTimeConstant(Program.MyInstrument.GetRange(), p);
            return 0;
        }
        internal int UnitPresDef(int p, string sTmp, double p_3)
        {
            // p from 0 to 3 selects user unit slots 1 to 4; any other p changes nothing and still
            // returns 0.
            switch (p)
            {
                case 0:
                    Program.MyInstrument.SetUserDefUnitName1(sTmp);
                    Program.MyInstrument.SetUserDefUnitConv1(p_3);
                    break;
                case 1:
                    Program.MyInstrument.SetUserDefUnitName2(sTmp);
                    Program.MyInstrument.SetUserDefUnitConv2(p_3);
                    break;
                case 2:
                    Program.MyInstrument.SetUserDefUnitName3(sTmp);
                    Program.MyInstrument.SetUserDefUnitConv3(p_3);
                    break;
                case 3:
                    Program.MyInstrument.SetUserDefUnitName4(sTmp);
                    Program.MyInstrument.SetUserDefUnitConv4(p_3);
                    break;
            }
            return 0;
        }
        public int SystPassCDIS()
        {
            // Reuses CalPresAbor, so disabling calibration aborts it in the same way.
            CalPresAbor();
            return 0;
        }
        public int SystPassCEN(uint Password)
        {
            // Starts calibration on the selected range, cast to int for StartCal.
            StartCal((int)Program.MyInstrument.GetRange());
            return 0;
        }

        public delegate void FnZeroViewHandler(int RangeIndex);
    }
}
