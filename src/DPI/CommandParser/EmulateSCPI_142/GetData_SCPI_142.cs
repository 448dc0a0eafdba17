/*
 * Answers the query side of an emulated SCPI command set by reading values from the running
 * instrument and returning them as plain numbers or strings. Most methods forward to members of
 * GetData or to the shared Program.MyInstrument object. Others read the range and task views held
 * by Program.mMainView, or call the native library through DMainView.DLL. Many queries act on
 * whatever range Program.MyInstrument.GetRange() selects at the moment of the call, so the same
 * query can answer differently after a range change. The DiagRpt queries read the barometer range,
 * and the status query blocks on a CAN event after asking the sensor for its status.
 */
using System;
using DPI.View;
using Maths.Units;

namespace DPI.CommandParser.EmulateSCPI_142
{
    class GetData_SCPI_142 : GetData
    {
        internal double SourVal(int p)
        {
            return (AnalaogueOut(p));
        }

        internal int SourMode(int p)
        {
            return (AnalogueOutMode(p));
        }


        internal int SourCurrUser(int p, double d1, double d2)
        {
            return (0);
        }

        internal int SourVoltUser(int p, double d1, double d2)
        {
            return (0);
        }

        public string InstAlias()
        {
            return InstrumentAliasName();
        }

        internal uint InstSn()
        {
            return (SerialNumber(0));
        }

        /// <summary>
        /// Query Current Mach Value.
        /// </summary>
        internal double SensMach()
        {
            return (Mach());
        }
        /// <summary>
        /// Query Current Airspeed Value.
        /// </summary>
        internal double SensSpe()
        {
            return (Airspeed());
        }
        /// <summary>
        /// Query Current Altitude Value.
        /// </summary>
        internal double SensAlt()
        {
            return (Altitude());
        }
        /// <summary>
        /// Query Current Pressure Value.
        /// </summary>
        internal double SensPres()
        {
            // Reads pressure for the range selected now, not one chosen by the caller.
            // SensPresPerc and the tare and filter queries below follow the same rule.
            return (Pressure(Program.MyInstrument.GetRange()));
        }
        /// <summary>
        /// Query Current Instrument Mode.
        /// </summary>
        /// <returns></returns>
        internal int InstMode()
        {
            // Maps the current task to a number from 0 to 9, and a task not listed in the switch
            // answers 0. In the aeronautical task the number also depends on the main aeronautical
            // mode: CAS gives 4, for example, while a mode other than the three checked leaves the
            // result at 0.
            int result = 0; //No power;
            switch (Task())
            {
                case Instrument.E_INSTRUMENT_TASK.BASIC:
                    result=1; //pressure instrument
                    break;
                case Instrument.E_INSTRUMENT_TASK.LEAK_TEST:
                    result=2; //Leak test
                    break;
                case Instrument.E_INSTRUMENT_TASK.AERONAUTICAL:
                    // The mode is fetched again for each comparison, so up to three calls are
                    // made.
                    if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.ESTIMATED_AIRSPEED)
                    {
                        result=3; //true airspeed
                    }
                    else if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.CAS)
                    {
                        result=4; //calibrated airspeed
                    }
                    else if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.MACH)
                    {
                        result=5; //mach
                    }
                    break;
                case Instrument.E_INSTRUMENT_TASK.AIRFIELD:
                    result=6; //Airfield
                    break;
                case Instrument.E_INSTRUMENT_TASK.BAROGRAPH:
                    result=7; //Barograph
                    break;
                case Instrument.E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST:
                    result=8; // Altitude leak test
                    break;
                case Instrument.E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST:
                    result=9; // Airspeed leak test
                    break;
            }
            return result;
        }

        /// <summary>
        /// Appends the name of every range from RANGE_SPI1 up to, but not including,
        /// RANGE_MODULE_COUNT whose sensor is connected, putting quote-comma-quote between names.
        /// It adds to whatever sCat already holds and returns the same text it leaves in sCat. With
        /// sCat empty and ranges named A and B connected, the result is A","B. If nothing is
        /// connected, sCat comes back unchanged.
        /// </summary>
        internal string InstCat(ref string sCat)
        {
            int i = 0;
            for (E_RANGE e = E_RANGE.RANGE_SPI1; e < E_RANGE.RANGE_MODULE_COUNT; e++)
            {
                if (Program.mMainView.mRange[(int)e].GetSensorConnected() == true)
                {
                    // The counter counts only names added by this call, so no separator goes
                    // before the first one, even when sCat already holds text.
                    if (i > 0)
                    {
                        sCat += "\",\"";
                    }
                    sCat += Program.mMainView.mRange[(int)e].GetDPI150RangeString();
                    i++;
                }
            }
            return sCat;
        }

        internal int UnitPres()
        {
            return (PressureUnit());
        }

        internal int UnitAlt()
        {
            return (AltitudeUnit());
        }

        internal int UnitSpe()
        {
            return (AirspeedUnit());
        }

        internal string DispWind()
        {
            return Program.mMainView.mTaskView.GetMainReading();
        }

        internal double DiagIdosDiod(int p)
        {
            return (DiagDiodeMV(p));
        }
       
        internal double DiagIdosBrid(int p)
        {
            return (DiagBridgeCountsMV(p));
        }

        /// <summary>
        /// Reads the bridge value of the barometer range, whatever p is.
        /// </summary>
        internal double DiagRptFreq(int p)
        {
            return (DiagBridgeCountsMV((int)Range.GetBarometerRange()));
        }

        /// <summary>
        /// Fills six outputs from one native call for the barometer range but keeps only the bridge
        /// counts. The status the call returns is not checked, so the variables' initial zeros are
        /// what come back if it writes nothing. Convert.ToInt32 rounds to the nearest integer, ties
        /// to even, and throws OverflowException outside the Int32 range.
        /// </summary>
        internal int DiagRptCoun()
        {
            Double bridgeCounts = 0;
            Double diodeCounts = 0;
            Double bridgeMV = 0;
            Double diodeMV = 0;
            UInt32 refCounts = 0;
            UInt32 readInterval = 0;

            DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV((int)Range.GetBarometerRange(),
                ref bridgeCounts, ref diodeCounts, ref bridgeMV, ref diodeMV, ref refCounts, ref readInterval);
            return Convert.ToInt32(bridgeCounts);
            
        }

        /// <summary>
        /// Same native call as DiagRptCoun, returning only the diodeMV output.
        /// </summary>
        internal double DiagRptDiod()
        {
            Double bridgeCounts = 0;
            Double diodeCounts = 0;
            Double bridgeMV = 0;
            Double diodeMV = 0;
            UInt32 refCounts = 0;
            UInt32 readInterval = 0;

            DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV((int)Range.GetBarometerRange(),
                ref bridgeCounts, ref diodeCounts, ref bridgeMV, ref diodeMV, ref refCounts, ref readInterval);
            return diodeMV;
        }

        internal int CalPresSampStar(int p)
        {
            return (GetCalMode(p));
        }

        internal int CalPresPoin(int p)
        {
            return (CalPressurePoints(p));
        }

        internal double CalPresVal(int p)
        {
            // p indexes the stored calibration pressures, which are converted from base units
            // before being returned.
            return (Program.MyInstrument.ConvertFromBaseUnits(GetSetData.dCalPressure[p], false));
        }

        internal int CalPresSamp()
        {
            return (0);
        }

        /// <summary>
        /// Only the three IDOS ranges are queried. Any other range, or no answer within 5000 ms,
        /// returns 0.
        /// </summary>
        internal int SensStat()
        {
            int iStatus = 0;
            E_RANGE chamber = Program.MyInstrument.GetRange();
            if ((chamber == E_RANGE.RANGE_IDOS1) || (chamber == E_RANGE.RANGE_IDOS2) || (chamber == E_RANGE.RANGE_IDOS3))
            {
                // The event is cleared before the request goes out, so a signal left over from an
                // earlier request cannot be taken as the reply to this one.
                Program.mCAN.EF_IdosErrorStatus.Reset();
                DMainView.DLL.DPIPrepareStatus((int)chamber);
                // DPIGetStatus is called only if the event is signalled within the timeout.
                if (Program.mCAN.EF_IdosErrorStatus.WaitOne(5000, false)) DMainView.DLL.DPIGetStatus((int)chamber, ref iStatus);

            }
            return  (iStatus);
        }

        internal string SensVers(int p)
        {
            string AppVersion = "";
            // The native call writes into the shared DMainView.DLL.CharString buffer, which is
            // read only when the call returns RET_RANGE_OK. Otherwise an empty string is returned.
            if (DMainView.DLL.DPIGetSensorApplicationVersion(p, DMainView.DLL.CharString) == (int)DMainView.E_RETURN_CODES.RET_RANGE_OK)
            {
                AppVersion = DMainView.DLL.CharString.ToString();
                
            }

            return AppVersion;
        }

        internal string SensSn(int p)
        {
            // p is used directly as an index into mRange, so it must name a valid range.
            return (Program.mMainView.mRange[p].GetSerialNumber().ToString());
        }

        internal string SensBran(int p)
        {
            string brand = "";
            brand = Program.mMainView.mRange[p].GetBrandName();
            return (brand);
        }

        internal string SensRang()
        {
            int iRange = (int)Program.MyInstrument.GetRange();
            return (Program.mMainView.mRange[iRange].GetDPI150RangeString());
        }

        internal int SensPresPerc()
        {
            return (PercentageCondition((int)Program.MyInstrument.GetRange()));
        }

        public double SensPresPercSpan(int p_2)
        {
            return (PercentageSpan(Program.MyInstrument.GetRange(), p_2));
        }

        public int SensPresPercStat()
        {
            return (Program.MyInstrument.GetPercentageCondition(Program.MyInstrument.GetRange()));
        }

        internal int SensPresPeak()
        {
            return ((int)Program.MyInstrument.GetFunctionAreaCondition());
        }

        /// <summary>
        /// p = 0 for max, p = 1 for min; DkPeak holds the minimum at [0] and the maximum at [1].
        /// </summary>
        internal double SensPresPeakVal(int p)
        {
            return (Program.mMainView.mTaskView.DkPeak[1 - p]);
        }

        internal int SensPresTare()
        {
            return (Program.MyInstrument.GetTareOffOn(Program.MyInstrument.GetRange()));
        }

        internal double SensPresTareVal()
        {
            return (Program.MyInstrument.GetTareValue(Program.MyInstrument.GetRange()));
        }
        internal int SensPresFilt()
        {
            return (Program.MyInstrument.GetPressureFilterDisableEnable(Program.MyInstrument.GetRange()));
        }
        internal double SensPresFiltBand()
        {
            return (Program.MyInstrument.GetPressureFilterBand(Program.MyInstrument.GetRange()));
        }
        internal double SensPresFiltVal()
        {
            return (Program.MyInstrument.GetPressureFilterTimeConstant(Program.MyInstrument.GetRange()));
        }

        /// <summary>
        /// p from 0 to 3 selects user-defined unit 1 to 4 and sets both its name and its conversion
        /// factor. Any other p leaves sTmp and p_3 as the caller passed them.
        /// </summary>
        internal void UnitPresDef(int p, ref string sTmp, ref Double p_3)
        {
            switch (p)
            {
                case 0:
                    sTmp = Program.MyInstrument.GetUserDefUnitName1();
                    p_3 = Program.MyInstrument.GetUserDefUnitConv1();
                    break;
                case 1:
                    sTmp = Program.MyInstrument.GetUserDefUnitName2();
                    p_3 = Program.MyInstrument.GetUserDefUnitConv2();
                    break;
                case 2:
                    sTmp = Program.MyInstrument.GetUserDefUnitName3();
                    p_3 = Program.MyInstrument.GetUserDefUnitConv3();
                    break;
                case 3:
                    sTmp = Program.MyInstrument.GetUserDefUnitName4();
                    p_3 = Program.MyInstrument.GetUserDefUnitConv4();
                    break;
                default:
                    break;
            }
        }

        internal void SystVers(int p)
        {
            Version(p);
        }

        internal double CalVoltVal()
        {
            return (DkCalVolts);
        }

        internal int CalVoltPoin()
        {
            return (DkCalVoltPoint);
        }

        internal double CalCurrVal()
        {
            return (DkCalCurr);
        }

        internal int CalCurrPoin()
        {
            return (DkCalCurrPoint);
        }

        internal string InstVers(int iDevice)
        {
            return (Version(iDevice));

        }

        /// <summary>
        /// Answers 1 when analogue output 0 reports itself available, and 0 otherwise.
        /// </summary>
        internal int SystOptAnalEnab()
        {
            int iAuthorised = 0;
            if (Program.GetAnalogueOP(0).Available) iAuthorised = 1;
            return (iAuthorised);
        }
    }
}
