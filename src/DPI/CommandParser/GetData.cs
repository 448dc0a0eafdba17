/*
 * Answers remote-command queries by reading live values from the instrument, main view, CAN and
 * DLL objects reached through Program. Most methods are direct reads. The aeronautical getters are
 * gated: they return the DOUBLE_ERROR sentinel unless the task is aeronautical and the matching
 * mode is selected in the main, status or function area. The diagnostic and analogue-output reads
 * follow a fixed order: reset a CAN event, request new data, wait with a timeout, then fetch the
 * result. The catalogue builders walk the range table in enum order and join each connected range
 * with a quote-comma-quote separator.
 */
using System;
using System.Threading;
using DPI;
using DPI.View;

namespace DPI.CommandParser
{
    /// <summary>
    /// Read side of the command parser. GetRange, used by several methods below, is not declared in
    /// this class, so it is inherited from GetSetData.
    /// </summary>
    public class GetData : GetSetData
    {
        /// <summary>
        /// Sentinel returned by the double getters when the requested quantity is not available in
        /// the current task or mode. Callers must compare against it rather than treat it as a
        /// reading.
        /// </summary>
        public const double DOUBLE_ERROR = -999999.9;

        // General customer UI

        public virtual bool RemoteMode()
        {
            return Program.MyInstrument.mUI.Remote;
        }

        // Aero Get Data

        public virtual double RateMach()
        {
            // Reports the Mach rate only in the aeronautical task, and only when RTMACH is the
            // mode of at least one of the main, status or function areas. In every other case the
            // caller gets DOUBLE_ERROR.
            if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
            {
                // we need to check what the rate of change is if MACH TRACK is on (all rates)
                if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.RTMACH ||
                    Program.MyInstrument.GetStatusAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.RTMACH ||
                    Program.MyInstrument.GetFunctionAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.RTMACH
                    )
                {
                    return Program.MyInstrument.DkRtMachReading;
                }
                else
                    return DOUBLE_ERROR;
            }
            else
                return DOUBLE_ERROR;
        }

        /// <summary>
        /// Same gating as RateMach, but keyed on RTCAS; the value returned is DkRtCasReading.
        /// </summary>
        public virtual double RateAirspeed()
        {
            if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
            {
                if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.RTCAS ||
                    Program.MyInstrument.GetStatusAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.RTCAS ||
                    Program.MyInstrument.GetFunctionAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.RTCAS
                    )
                {
                    return Program.MyInstrument.DkRtCasReading;
                }
                else
                    return DOUBLE_ERROR;
            }
            else
                return DOUBLE_ERROR;
        }

        /// <summary>
        /// Same gating as RateMach, but keyed on ROC; DkRocReading is returned when any of the
        /// three areas has that mode.
        /// </summary>
        public virtual double RateAltitude()
        {
            if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
            {
                if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.ROC ||
                    Program.MyInstrument.GetStatusAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.ROC ||
                    Program.MyInstrument.GetFunctionAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.ROC
                    )
                {
                    return Program.MyInstrument.DkRocReading;
                }
                else
                    return DOUBLE_ERROR;
            }
            else
                return DOUBLE_ERROR;
        }

        public virtual double RatePressure()
        {
            // Starts as the sentinel, so every task other than aerospace and airfield falls
            // through to DOUBLE_ERROR.
            double result = DOUBLE_ERROR;
            if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AEROSPACE || Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
            {
                // In those two tasks the rate is read from the task view's dRateOfChange field
                // rather than from the instrument object used by the aeronautical rate getters.
                result = Program.mMainView.mTaskView.dRateOfChange;
            }
            return result;

        }

        public virtual uint AverageTime()
        {
            return Program.MyInstrument.GetAverageTimeConstant();
        }

        /// <summary>
        /// Requests a bridge and diode measurement for range p and returns the diode forward-bias
        /// value in mV. All six locals start at zero, so if no CAN message arrives within 5000 ms
        /// the fetch is skipped and 0.0 is returned.
        /// </summary>
        internal double DiagDiodeMV(int p)
        {

            double dBridgeCountsInitial = 0.0;
            double dBridgeCountsFinal = 0.0;
            double dDiodeAvConversionMV = 0.0;
            double dDiodeForwardBiasMV = 0.0;
            UInt32 Updatecount = 0;
            UInt32 UpdatecountConversion = 0;


            //wait until the next message arrives on the CAN bus
            Program.mCAN.EF_DiagIdosADC_MV.Reset();
            // The reset above must come before this request; otherwise a signal left by an earlier
            // message would let the wait below return at once, before the new data arrives.
            DPI.View.DMainView.DLL.DPIPrepareBridgeAndDiodeCountsAndMV(p);
            // WaitOne takes milliseconds, so this allows five seconds; the values are fetched only
            // if the event is set in that time.
            if (Program.mCAN.EF_DiagIdosADC_MV.WaitOne(5000, false))
            {
                // All six values are fetched by reference, but only the diode forward-bias value
                // is returned.
                DPI.View.DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV(p,
                    ref dBridgeCountsInitial,
                    ref  dBridgeCountsFinal,
                    ref dDiodeAvConversionMV,
                    ref dDiodeForwardBiasMV,
                    ref  Updatecount,
                    ref  UpdatecountConversion
                   );
            }
            return dDiodeForwardBiasMV;
        }
        /// <summary>
        /// Runs the same reset, request, wait and fetch sequence as DiagDiodeMV, but returns the
        /// third fetched value, dDiodeAvConversionMV. A timeout returns 0.0.
        /// </summary>
        internal double DiagBridgeCountsMV(int p)
        {
            double dBridgeCountsInitial = 0.0;
            double dBridgeCountsFinal = 0.0;
            double dDiodeAvConversionMV = 0.0;
            double dDiodeForwardBiasMV = 0.0;
            UInt32 Updatecount = 0;
            UInt32 UpdatecountConversion = 0;


            //wait until the next message arrives on the CAN bus
            Program.mCAN.EF_DiagIdosADC_MV.Reset();
            DPI.View.DMainView.DLL.DPIPrepareBridgeAndDiodeCountsAndMV(p);
            if (Program.mCAN.EF_DiagIdosADC_MV.WaitOne(5000, false))
            {

                DPI.View.DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV(p,
                    ref dBridgeCountsInitial,
                    ref  dBridgeCountsFinal,
                    ref dDiodeAvConversionMV,
                    ref dDiodeForwardBiasMV,
                    ref  Updatecount,
                    ref  UpdatecountConversion
                   );
            }
            return dDiodeAvConversionMV;
        }
        /// <summary>
        /// Fills the caller's ref arguments with bridge and diode counts, the mV or Hz value, the
        /// diode mV and the pressure for one range. Returns false only when the wait for CAN data
        /// times out; in that case none of the ref arguments are written, so they keep the caller's
        /// values.
        /// </summary>
        internal bool DiagSens(int p, ref double dBridgeCounts, ref double dDiodeCounts, ref double dBridgeOrFreq_mV_Hz, ref double dDiodemV, ref double dPressure)
        {
            bool bRetval = false;
            UInt32 Updatecount = 0;
            UInt32 UpdatecountConversion = 0;
            // p arrives as an index and is shifted before every use below, including the mRange
            // lookup. For example, p = 2 becomes 3 and takes the no-wait path, while p = 3 becomes
            // 4 and must wait for a CAN message.
            p++;        // actual range not index
            //wait until the next message arrives on the CAN bus
            Program.mCAN.EF_DiagIdosADC_MV.Reset();
            // Only ranges 4 and above get a fresh request and must wait for a CAN message. Lower
            // ranges are fetched straight away, although the event has still been reset.
            if (p >= 4)
            {
                DPI.View.DMainView.DLL.DPIPrepareBridgeAndDiodeCountsAndMV(p);
                if (Program.mCAN.EF_DiagIdosADC_MV.WaitOne(5000, false))
                {
                    bRetval = true;
                }
            }
            else
            {
                bRetval = true;
            }
            if (bRetval)
            {
                // The ref arguments go straight to the DLL, so the caller receives exactly what
                // DPIGetBridgeAndDiodeCountsAndMV writes.
                DPI.View.DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV(p,
                    ref dBridgeCounts,
                    ref dDiodeCounts,
                    ref dBridgeOrFreq_mV_Hz,
                    ref dDiodemV,
                    ref Updatecount,
                    ref UpdatecountConversion
                   );
                // The pressure uses the shifted p, so a call with index 0 reads mRange[1].
                dPressure = Program.mMainView.mRange[p].GetReading();
            }
            return bRetval;
        }
        /// <summary>
        /// Copies the five processed aeronautical readings into the ref arguments and always
        /// returns true. It makes no task or mode check, unlike Altitude, Airspeed and Mach, so
        /// values come back even when those getters would return DOUBLE_ERROR.
        /// </summary>
        internal bool DiagAero(int p, ref double Ps, ref double Pt, ref double altitude, ref double airspeed, ref double mach)
        {
            bool bRetval = true;
            Ps = Program.MyInstrument.DkProcessedPsReading;
            Pt = Program.MyInstrument.DkProcessedPtReading;
            altitude = Program.MyInstrument.DkProcessedAltitudeReading;
            airspeed = Program.MyInstrument.DkProcessedAirspeedReading;
            mach = Program.MyInstrument.DkProcessedMachReading;
            return bRetval;
        }
        /// <summary>
        /// Reads back the live value of analogue output ao_index over CAN. A null output gives 0.0
        /// at once. Otherwise a READ request goes to the output's CAN address, and DkReadValue is
        /// returned if the reply event is set within 500 ms; if not, 0 is returned.
        /// </summary>
        protected double AnalaogueOut(int ao_index)
        {
            double RetVal = 0;
            ManualResetEvent eAOOutputPressure;
           
            if (Program.GetAnalogueOP(ao_index) != null)
            {
                // The event is reset before the request, so only a signal set after this point can
                // satisfy the wait.
                eAOOutputPressure = Program.mCAN.EF_AO_VALUE;
                eAOOutputPressure.Reset();
                // CalParameter is cast to byte for the request, so only its low eight bits are
                // sent.
                Program.mCAN.AN_OP_SetOutput(Program.GetAnalogueOP(ao_index).CANAddress, CANReadWrite.READ, (byte)Program.GetAnalogueOP(ao_index).CalParameter, 0.0);
                if (eAOOutputPressure.WaitOne(500, false))
                {
                    // DkReadValue is read only after the event is signalled; on a timeout RetVal
                    // keeps its initial 0.
                    RetVal = Program.GetAnalogueOP(ao_index).DkReadValue;
                }
                return RetVal;
            }
            else
                return 0.0;
        }

        /// <summary>
        /// Maps an IDENTS code to a serial number: the UI's own, analogue output 0 or 1, or VFC 0
        /// or 1. An unlisted code, or a module that GetAnalogueOP or GetVFC returns as null, leaves
        /// sn at 0.
        /// </summary>
        public UInt32 SerialNumber(int index)
        {
            UInt32 sn=0;
            switch (index)
            {
                case (int)IDENTS.I_MYSN:
                    sn= Program.MyInstrument.GetUISerialNumber();
                break;
                case (int)IDENTS.I_AO1SN:
                    if( Program.GetAnalogueOP(0) != null)
                        sn = Program.GetAnalogueOP(0).SerialNumber;
                break;
                case (int)IDENTS.I_AO2SN:
                    if( Program.GetAnalogueOP(1) != null)
                        sn=Program.GetAnalogueOP(1).SerialNumber;
                break;
                case (int)IDENTS.I_VFC1SN:
                    if (Program.GetVFC(0) != null)
                        sn = Program.GetVFC(0).SerialNumber;
                break;
                case (int)IDENTS.I_VFC2SN:
                    if (Program.GetVFC(1) != null)
                        sn = Program.GetVFC(1).SerialNumber;
                break;
            }
            return sn;
        }

        /// <summary>
        /// Gated like the rate getters: the task must be aeronautical and ALT must be the mode of
        /// at least one area; otherwise DOUBLE_ERROR is returned.
        /// </summary>
        public virtual double Altitude()
        {
            if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
            {
                if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.ALT ||
                    Program.MyInstrument.GetStatusAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.ALT ||
                    Program.MyInstrument.GetFunctionAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.ALT
                    )
                {
                    // this is affected by DRS!!!!!!!!
                    return Program.MyInstrument.DkProcessedAltitudeReading;
                }
                else
                    return DOUBLE_ERROR;
            }
            else
                return DOUBLE_ERROR;
        }

        /// <summary>
        /// Same gating keyed on CAS; the value returned is DkProcessedAirspeedReading.
        /// </summary>
        public virtual double Airspeed()
        {
            if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
            {
                if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.CAS ||
                    Program.MyInstrument.GetStatusAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.CAS ||
                    Program.MyInstrument.GetFunctionAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.CAS
                    )
                {
                    return Program.MyInstrument.DkProcessedAirspeedReading;
                }
                else
                    return DOUBLE_ERROR;
            }
            else
                return DOUBLE_ERROR;
        }

        /// <summary>
        /// Looks up the output's range code from its pressure range and translates it into the
        /// returned mode number. The mapping is not in order: 1 gives 4, 2 gives 5, 3 gives 6, 4
        /// gives 1 and 5 gives 0. Codes 0 and 6 to 8, and any other value, leave the result at 0,
        /// so a 0 result can mean code 5 or an unmapped code.
        /// </summary>
        public virtual int AnalogueOutMode(int ao_index)
        {
            int returnValue = 0;

            switch (Program.MyInstrument.GetAORange(ao_index, Program.MyInstrument.GetAOPressureRange(ao_index)))
            {
                case 1: returnValue = 4; break;
                case 2: returnValue = 5; break;
                case 3: returnValue = 6; break;
                case 4: returnValue = 1; break;
                case 5: returnValue = 0; break;
                case 0: break; // not currently used.
                case 6: break; // not currently used.
                case 7: break; // not currently used.
                case 8: break; // not currently used.
            }

            return returnValue;
        }

        public virtual double Pressure()
        {
            // The plain pressure reading, as the screen shows it, in every task but the aerospace
            // one, whose display shows altitude and airspeed.
            if (Program.MyInstrument.GetTask() != Instrument.E_INSTRUMENT_TASK.AEROSPACE)
            {
                return Program.MyInstrument.DkProcessedPressureReading;
            }
            else
                return DOUBLE_ERROR;
        }

        /// <summary>
        /// Reads the given range's sensor value whatever range is displayed or task is active, so
        /// unlike Pressure() it never returns DOUBLE_ERROR. The enum is cast straight to an mRange
        /// index.
        /// </summary>
        public virtual double Pressure(DPI.View.E_RANGE range)
        {
            double InternalPressureReading;
            InternalPressureReading = Program.mMainView.mRange[(int)range].GetSensorReading();
            // first apply temperature.
            InternalPressureReading = Program.MyInstrument.mProcess.CalculateForComms(InternalPressureReading);
            // then return in current units.
            return Program.MyInstrument.ConvertFromBaseUnits(InternalPressureReading, true);
        }

        /// <summary>
        /// Passes the range number straight to the DLL and returns its calibration-mode value
        /// unchanged.
        /// </summary>
        public virtual int GetCalMode(int iRange)
        {
            int reading;
            reading =  DPI.View.DMainView.DLL.DPIGetCalMode(iRange);
            return reading;
        }

        /// <summary>
        /// Chooses how many calibration pressure points range p uses from its sensor type: 2 for
        /// the absolute and barometer types, 3 for gauge, and 0 for any other type. GetSensorType
        /// is called again for each comparison, up to five times.
        /// </summary>
        public virtual int CalPressurePoints(int p)
        {
            int result;

            // if the sensor is absolute i.e. barometer, high.range aux, or low range then they can only do 2 points.
            if (Program.mMainView.mRange[(int)p].GetSensorType() == DPI.View.E_SENSOR_TYPE.ABSOLUTE ||
                Program.mMainView.mRange[(int)p].GetSensorType() == DPI.View.E_SENSOR_TYPE.BAROMETER ||
                Program.mMainView.mRange[(int)p].GetSensorType() == DPI.View.E_SENSOR_TYPE.BAROMETER1300 ||
                Program.mMainView.mRange[(int)p].GetSensorType() == DPI.View.E_SENSOR_TYPE.BAROMETER2600)
            {
                result = 2;
            }
            else if (Program.mMainView.mRange[(int)p].GetSensorType() == DPI.View.E_SENSOR_TYPE.GAUGE)
            {
                result = 3;
            }
            else
            {
                // there is not actually a 0 point calibration. although defined as sensor type gauge with value 0.
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Same gating keyed on MACH; the value returned is DkProcessedMachReading.
        /// </summary>
        public virtual double Mach()
        {
            if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
            {
                // this is affected by DRS!!!!!!!!
                if (Program.MyInstrument.GetMainAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.MACH ||
                    Program.MyInstrument.GetStatusAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.MACH ||
                    Program.MyInstrument.GetFunctionAeronauticalMode() == Instrument.E_AERONAUTICAL_MODE.MACH
                    )
                {
                    return Program.MyInstrument.DkProcessedMachReading;
                }
                else
                    return DOUBLE_ERROR;
            }
            else
                return DOUBLE_ERROR;
        }

        /// <summary>
        /// Returns an empty string whatever range is asked for.
        /// </summary>
        public virtual string GetBrand( int iRange)
        {
            return string.Empty;
        }

        /// <summary>
        /// Appends each connected range from RANGE_SPI1 up to, but not including, RANGE_BAD to sCat
        /// and returns that same string. Entries after the first are preceded by quote-comma-quote,
        /// so connected ranges A and B add A","B. The separator depends on the local count, not on
        /// sCat, so any text already in sCat is joined to the first entry with nothing between.
        /// </summary>
        internal string InstrumentCatalogue(ref string sCat)
        {
            int iCount=0;

             for (DPI.View.E_RANGE i = DPI.View.E_RANGE.RANGE_SPI1; i < DPI.View.E_RANGE.RANGE_BAD; i++)
            {
                if (Program.mMainView.mRange[(int)i].GetSensorConnected())
                {
                    if (iCount > 0)
                        sCat += "\",\"";

                    sCat += Program.mMainView.mRange[(int)i].GetRangeString();
                    iCount++;
                }
            }
             return sCat;
        }

        /// <summary>
        /// Builds the same list as InstrumentCatalogue, but formats each range string with the
        /// pseudo hash tag of the calling port: IEEE488, RS232, the Ethernet tag for both VXI and
        /// TCP, or USB. Any other port passes 0.
        /// </summary>
        internal string InstrumentCatalogueNew(ref string sCat, GenericParser.enParserPorts CallingPortIn)
        {
            int iCount = 0;

            for (DPI.View.E_RANGE i = DPI.View.E_RANGE.RANGE_SPI1; i < DPI.View.E_RANGE.RANGE_BAD; i++)
            {
                if (Program.mMainView.mRange[(int)i].GetSensorConnected())
                {
                    if (iCount > 0)
                        sCat += "\",\"";

                    string sRange = "";
                    switch (CallingPortIn)
                    {
                        case GenericParser.enParserPorts.eppIEEE:
                            sRange = Program.mMainView.mRange[(int)i].GetRangeString(Program.MyInstrument.GetIEEE488PseudoHashTag());
                            sCat += sRange;
                            break;
                        case GenericParser.enParserPorts.eppRS232:
                            sRange = Program.mMainView.mRange[(int)i].GetRangeString(Program.MyInstrument.GetRS232PseudoHashTag());
                            sCat += sRange;
                            break;
                        case GenericParser.enParserPorts.eppVXI:
                        case GenericParser.enParserPorts.eppTCP:
                            sRange = Program.mMainView.mRange[(int)i].GetRangeString(Program.MyInstrument.GetEthernetPseudoHashTag());
                            sCat += sRange;
                            break;
                        case GenericParser.enParserPorts.eppUSB:
                            sRange = Program.mMainView.mRange[(int)i].GetRangeString(Program.MyInstrument.GetUSBPseudoHashTag());
                            sCat += sRange;
                            break;
                        default:
                            sRange = Program.mMainView.mRange[(int)i].GetRangeString(0);
                            sCat += sRange;
                            break;
                    }

                    iCount++;
                }
            }
            return sCat;
        }

        /// <summary>
        /// Returns a new string, not appended to any input. It lists each connected range from
        /// RANGE_SPI1 up to, but not including, MR5 as its range string, a space and its serial
        /// number. A range whose string is exactly Barometer also gets its barometer index in
        /// parentheses, so with index text 2 and serial 1234 the entry reads Barometer(2) 1234.
        /// </summary>
        internal string GetAllRangesWithSerialNumber()
        {
            int iCount = 0;
            string sRetVal = string.Empty;
            for (DPI.View.E_RANGE i = DPI.View.E_RANGE.RANGE_SPI1; i <DPI.View.E_RANGE.MR5; i++)
            {
                if (Program.mMainView.mRange[(int)i].GetSensorConnected())
                {
                    if (iCount > 0)
                        sRetVal += "\",\"";
                    string RangeString = Program.mMainView.mRange[(int)i].GetRangeString();
                    sRetVal += RangeString;
                    // String.Equals with one string argument is ordinal and case-sensitive, so
                    // only the exact text Barometer triggers the index suffix.
                    if (RangeString.Equals("Barometer"))
                    {
                        sRetVal += "(" + Program.mMainView.mRange[(int)i].GetBarometerIndexString() + ")";
                    }
                    sRetVal += " ";
                    sRetVal += Program.mMainView.mRange[(int)i].GetSerialNumber();
                    
                    iCount++;
                }   
            }
            return sRetVal;
        }

        /// <summary>
        /// This method is used by the comms processing, done this way because of added flexibility of choice. i.e. READ:CATALOGUE:EQUIPMENT? and READ:CATALOGUE:EQUIPMENT:READING1?  
        /// </summary>
        /// <returns>"RANGE1 SN, RANGE2 SN etc."</returns>
        internal string GetAllRangesWithSerialNumber_Ext()
        {
            int iCount = 0;
            string sRetVal = string.Empty;
            // Unlike GetAllRangesWithSerialNumber, this loop runs up to RANGE_BAD rather than
            // stopping before MR5.
            for (DPI.View.E_RANGE i = DPI.View.E_RANGE.RANGE_SPI1; i < DPI.View.E_RANGE.RANGE_BAD; i++)
            {
                if (Program.mMainView.mRange[(int)i].GetSensorConnected())
                {
                    if (iCount > 0)
                        sRetVal += "\",\"";
                    string RangeString = Program.mMainView.mRange[(int)i].GetRangeString();
                    sRetVal += RangeString;
                    if( RangeString.Equals("Barometer"))
                    {
                        sRetVal += "(" + Program.mMainView.mRange[(int)i].GetBarometerIndexString() + ")";
                    }
                    sRetVal += " ";
                    sRetVal += Program.mMainView.mRange[(int)i].GetSerialNumber();

                    // append internal board grade if present
                    if (i < E_RANGE.INTERNAL1)
                    {
                        string s = Program.mMainView.mRange[(int)i].GetManufGrade();
                        if (s.Length > 0)
                        {
                            sRetVal += " ";
                            sRetVal += s;
                        }
                    }
                    
                    iCount++;
                }
            }
            return sRetVal;
        }

        /// <summary>
        /// This method is used by the comms processing, done this way because of added flexibility of choice. i.e. READ:CATALOGUE:EQUIPMENT? and READ:CATALOGUE:EQUIPMENT:READING1?  
        /// </summary>
        /// <param name="iWindow"></param>
        /// <returns>"RANGE1 SN, RANGE2 SN etc."</returns>
        internal string GetRangesWithSerialNumber(int iWindow)
        {
            int iCount = 0;
            string sRetVal = string.Empty;
            string sRangeString = string.Empty;

            // The window number picks the source: 0 uses the range in GetRange, 1 the status
            // range, 2 the function range, and any other value lists every connected range up to
            // MR5. Windows 1 and 2 return the text 0 when their area holds no range.
            switch (iWindow)
            {
                case 0:
                    {
                        // Window 0 makes no check, so GetRange must name a valid mRange slot.
                        sRangeString =  Program.mMainView.mRange[(int)GetRange].GetRangeString();
                        sRetVal = sRangeString;
                        if (sRangeString.Equals("Barometer"))
                        {
                            sRetVal += "(" + Program.mMainView.mRange[(int)GetRange].GetBarometerIndexString() + ")";
                        }
                        sRetVal += " ";
                        sRetVal += Program.mMainView.mRange[(int)GetRange].GetSerialNumber();  
                    }
                    break;

                case 1:
                    // If the Status area condition is some, the range will be something, else it's not in the UI and we can't retrieve it. I think this should give us the previous (sometimes wrong) behaviour!!!
                    if (Program.MyInstrument.GetStatusAreaCondition() == (uint)Instrument.E_MODIFIER.SOME)
                    {
                        sRangeString = Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetRangeString();
                        sRetVal = sRangeString;
                        if (sRangeString.Equals("Barometer"))
                        {
                            sRetVal += "(" + Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetBarometerIndexString() + ")";
                        }
                        sRetVal += " ";
                        sRetVal += Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSerialNumber();              
                    }
                    else
                        sRetVal = "0";
                    break;

                case 2:
                    // If the function area is of number whatever, else it's not in the UI and we can't retrieve it. I think this should give us the previous (sometimes wrong) behaviour!!!
                    if ((Program.MyInstrument.IsThirdRangeSelected(Program.MyInstrument.GetFunctionAreaCondition())))
                    {
                        sRangeString = Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetRangeString();
                        sRetVal = sRangeString;
                        if (sRangeString.Equals("Barometer"))
                        {
                            sRetVal += "(" + Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetBarometerIndexString() + ")";
                        }
                        sRetVal += " ";
                        sRetVal += Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSerialNumber();      
                    }
                    else
                        sRetVal = "0";
                    break;

                default:
                    // Same bounds and format as GetAllRangesWithSerialNumber, without the grade
                    // suffix that the _Ext version adds.
                    for (DPI.View.E_RANGE i = DPI.View.E_RANGE.RANGE_SPI1; i < DPI.View.E_RANGE.MR5; i++)
                    {
                        if (Program.mMainView.mRange[(int)i].GetSensorConnected())
                        {
                            if (iCount > 0)
                                sRetVal += "\",\"";
                            sRangeString = Program.mMainView.mRange[(int)i].GetRangeString();
                            sRetVal += sRangeString;
                            if (sRangeString.Equals("Barometer"))
                            {
                                sRetVal += "(" + Program.mMainView.mRange[(int)i].GetBarometerIndexString() + ")";
                            }
                            sRetVal += " ";
                            sRetVal += Program.mMainView.mRange[(int)i].GetSerialNumber();
                            iCount++;
                        }
                    }
                   
                   break;
            }
            return sRetVal;
        }

        public virtual string InstrumentAliasName()
        {
            return Program.MyInstrument.GetInstrumentAliasName();
        }

        /// <summary>
        /// p indexes mRange directly, with no shift as in DiagSens.
        /// </summary>
        public virtual string SenseRange(int p)
        {
            return Program.mMainView.mRange[p].GetRangeString();
        }

        public virtual int PercentageCondition(int p)
        {
            return Program.MyInstrument.GetPercentageCondition((DPI.View.E_RANGE)p);
        }

        /// <summary>
        /// An iSpan of 0 selects the top span for the range in GetRange; any other value, negative
        /// ones included, selects the bottom span.
        /// </summary>
        public virtual double PercentageSpan(int iSpan)
        {
            double result;

            if (iSpan == 0)
            {
                result = Program.MyInstrument.GetPercentageTopSpan(GetRange);
            }
            else
            {
                result = Program.MyInstrument.GetPercentageBottomSpan(GetRange);
            }

            return result;
        }

        /// <summary>
        /// Makes the same top-or-bottom choice as the one-argument overload, but for the range
        /// passed in instead of GetRange.
        /// </summary>
        public virtual double PercentageSpan(DPI.View.E_RANGE eRange, int iSpan)
        {
            double result;

            if (iSpan == 0)
            {
                result = Program.MyInstrument.GetPercentageTopSpan(eRange);
            }
            else
            {
                result = Program.MyInstrument.GetPercentageBottomSpan(eRange);
            }

            return result;
        }

        /// <summary>
        /// Reports ENABLED or DISABLED, cast to int, based only on whether mRange[p] says a sensor
        /// is connected.
        /// </summary>
        public virtual int SensorsFitted(int p)
        {
            if (Program.mMainView.mRange[p].GetSensorConnected())
            {
                return (int)Instrument.E_CONFIRM.ENABLED;
            }
            else // we want to see that the space card is detected as well as the correct card detected in the ID signal.
            {
                return (int)Instrument.E_CONFIRM.DISABLED;               
            }
        }

        /// <summary>
        /// Returns DK, the DK text, two spaces, v and the version text; for CPU1 this gives DK0406
        /// v01.12.04. CPU2 and CPU3 read both parts from mUI. Any device code not listed leaves
        /// both parts empty.
        /// </summary>
        public virtual string Version(int iDevice)
        {
            string DK = string.Empty;
            string ver = string.Empty;

            // CPU1 returns fixed DK and version text; CPU4 to CPU7 always return empty. The AO and
            // VFC cases call Program.GetAnalogueOP or Program.GetVFC and then read Available on
            // the result only when it is not null.
            switch (iDevice)
            {
                case (int)CanAddresses.CPU1:
                    DK = "0406";
                    ver = "01.12.04";
                    break;
                case (int)CanAddresses.CPU2:
                    DK = Program.MyInstrument.mUI.DkWindowsCEDK();
                    ver = Program.MyInstrument.mUI.DkWindowsCEVersion();
                    break;
                case (int)CanAddresses.CPU3:
                    DK = Program.MyInstrument.mUI.DkBootCEDK();
                    ver = Program.MyInstrument.mUI.DkBootCEVersion();
                    break;
                case (int)CanAddresses.CPU4:
                    return string.Empty; // shouldn't be able to be read from here. No CPU4 but we wired up the define.
                case (int)CanAddresses.CPU5:
                    return string.Empty; // shouldn't be able to be read from here. No CPU5 but we wired up the define.
                case (int)CanAddresses.CPU6:
                    return string.Empty; // shouldn't be able to be read from here. No CPU6 but we wired up the define.
                case (int)CanAddresses.CPU7:
                    return string.Empty; // shouldn't be able to be read from here. No CPU7 but we wired up the define.
                case (int)CanAddresses.AO1:
                    if (Program.GetAnalogueOP(0) != null && Program.GetAnalogueOP(0).Available) //is available
                    {
                        DK = Program.mMainView.mGeneral.DKString(Program.GetAnalogueOP(0).DK);
                        ver = Program.mMainView.mGeneral.VersionString(Program.GetAnalogueOP(0).Version);
                    }
                    break;
                case (int)CanAddresses.AO1_BOOT:
                    if (Program.GetAnalogueOP(0) != null && Program.GetAnalogueOP(0).Available) //is available
                    {
                        DK = Program.mMainView.mGeneral.DKString(Program.GetAnalogueOP(0).BootDK);
                        ver = Program.mMainView.mGeneral.VersionString(Program.GetAnalogueOP(0).BootVersion);
                    }
                    break;
                case (int)CanAddresses.AO2:
                    if (Program.GetAnalogueOP(1) != null && Program.GetAnalogueOP(1).Available) //is available
                    {
                        DK = Program.mMainView.mGeneral.DKString(Program.GetAnalogueOP(1).DK);
                        ver = Program.mMainView.mGeneral.VersionString(Program.GetAnalogueOP(1).Version);
                    }
                    break;
                case (int)CanAddresses.AO2_BOOT:
                    if (Program.GetAnalogueOP(1) != null && Program.GetAnalogueOP(1).Available) //is available
                    {
                        DK = Program.mMainView.mGeneral.DKString(Program.GetAnalogueOP(1).BootDK);
                        ver = Program.mMainView.mGeneral.VersionString(Program.GetAnalogueOP(1).BootVersion);
                    }
                    break;
                case (int)CanAddresses.VFC1:
                    if (Program.GetVFC(0) != null && Program.GetVFC(0).Available) //is available
                    {
                        DK = Program.mMainView.mGeneral.DKString(Program.GetVFC(0).DK);
                        ver = Program.mMainView.mGeneral.VersionString(Program.GetVFC(0).Version);
                    }
                    break;
                case (int)CanAddresses.VFC1_BOOT:
                    if (Program.GetVFC(0) != null && Program.GetVFC(0).Available) //is available
                    {
                        DK = Program.mMainView.mGeneral.DKString(Program.GetVFC(0).BootDK);
                        ver = Program.mMainView.mGeneral.VersionString(Program.GetVFC(0).BootVersion);
                    }
                    break;
                case (int)CanAddresses.VFC2:
                    if (Program.GetVFC(1) != null && Program.GetVFC(1).Available) //is available
                    {
                        DK = Program.mMainView.mGeneral.DKString(Program.GetVFC(1).DK);
                        ver = Program.mMainView.mGeneral.VersionString(Program.GetVFC(1).Version);
                    }
                    break;
                case (int)CanAddresses.VFC2_BOOT:
                    if (Program.GetVFC(1) != null && Program.GetVFC(1).Available) //is available
                    {
                        DK = Program.mMainView.mGeneral.DKString(Program.GetVFC(1).BootDK);
                        ver = Program.mMainView.mGeneral.VersionString(Program.GetVFC(1).BootVersion);
                    }
                    break;
            }

            // Both parts must be non-empty. An unavailable module, an unlisted code or an empty
            // answer from mUI gives an empty string rather than a half-filled label.
            if (DK != string.Empty && ver != string.Empty)
                return "DK" + DK + "  v" + ver;
            else
                return string.Empty;
        }

        public virtual double TareValue(DPI.View.E_RANGE range)
        {
            return Program.MyInstrument.GetTareValue(range);
        }

        /// <summary>
        /// Task and the unit getters below are protected pass-throughs to the instrument, visible
        /// to derived classes.
        /// </summary>
        protected Instrument.E_INSTRUMENT_TASK Task()
        {
            Instrument.E_INSTRUMENT_TASK task;   

            task =  Program.MyInstrument.GetTask();

            return task;
        }

        protected int PressureUnit()
        {
            int result;

            result = Program.MyInstrument.GetMainPressureUnit();
        
            return result;
        }

        protected int AltitudeUnit()
        {
            int result;

            result = Program.MyInstrument.GetAltitudeUnit();

            return result;
        }

        protected int AirspeedUnit()
        {
            int result;

            result = Program.MyInstrument.GetAirspeedUnit();

            return result;
        }

        /// <summary>
        /// this works on whether the logging is in logging or playback, maybe there are checks that need to be done?
        /// updated to check for playback also.
        /// </summary>
        /// <returns></returns>
        public bool LoggingMode()
        {
            if (Program.mMainView.mDataLogging.LoggingInProgress() || Program.mMainView.mDataLogging.PlaybackInProgress())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the table index p to a range through GetRangeFromTable, asks the DLL for an
        /// immediate reading of that range and passes it through CalculateForComms. Unlike
        /// Pressure(range), no unit conversion follows. reading starts at 0 because C# requires a
        /// ref argument to be definitely assigned.
        /// </summary>
        internal double InstantaniousReading(int p)
        {
            // first get the range
            double reading = 0;
            E_RANGE r;
            r = Program.MyInstrument.GetRangeFromTable(p);
            DPI.View.DMainView.DLL.DPIGetImmediateReading((int)r, 1, ref reading);
            reading = Program.MyInstrument.mProcess.CalculateForComms(reading);
            return reading;
        }
        /// <summary>
        /// Works like InstantaniousReading, but the DLL also writes an update count into the
        /// caller's ref argument.
        /// </summary>
        internal double InstantaniousReadingAndUpdateCount(int p, ref uint UpdateCount)
        {
            // first get the range
            double reading = 0;
            E_RANGE r;
            r = Program.MyInstrument.GetRangeFromTable(p);
            DPI.View.DMainView.DLL.DPIGetImmediateReadingAndUpdateCount((int)r, 1, ref reading, ref UpdateCount);
            reading = Program.MyInstrument.mProcess.CalculateForComms(reading);
            return reading;
        }
    }
}
