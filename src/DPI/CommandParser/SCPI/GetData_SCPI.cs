/*
 * Answers instrument query commands by collecting values from the shared instrument model
 * (Program.MyInstrument), the main view and its range array (Program.mMainView), the CAN bus
 * object (Program.mCAN) and the native DLL, and returning them as numbers, strings or ref/out
 * values. Many queries take a window number, where 0 is the main window, 1 the status window and 2
 * the function window. Others take a table index that GetRangeFromTable turns into an E_RANGE used
 * to index mRange. The CAN queries reset an event, send a request, wait with a timeout and then
 * read the value the reply stored, so a timeout gives an error code instead of a stale value. Many
 * methods delegate to helpers inherited from GetData.
 */
using System;
using System.Windows.Forms;
using DPI.View;
using DPI.Task.AirField;

namespace DPI.CommandParser.SCPI
{
    /// <summary>
    /// Query handlers built on GetData; most members hold no state of their own and read shared
    /// program objects on every call, so results reflect the instrument at the moment of the query.
    /// </summary>
    public class GetData_SCPI:GetData
    {
        /// <summary>
        /// Returns the reading text of the chosen task-view window; any window other than 0, 1 or 2
        /// leaves the result as an empty string.
        /// </summary>
        internal string DispWind(int window)
        {
            string s = string.Empty;

            if (window == 0)
            {
                s = Program.mMainView.mTaskView.GetMainReading();
            }
            else if (window == 1)
            {
                s = Program.mMainView.mTaskView.GetStatusReading();
            }
            else if (window == 2)
            {
                s = Program.mMainView.mTaskView.GetFunctionReading();
            }
            return s;
        }

        /// <summary>
        /// Passes through the instrument's display state condition unchanged.
        /// </summary>
        internal int DispMode()
        {
            return Program.MyInstrument.GetDisplayStateCondition();
        }

        public override int CalPressurePoints(int p)
        {
            return base.CalPressurePoints(p);
        }

        /// <summary>
        /// Looks up a stored calibration pressure and converts it from base units to the current
        /// units. Absolute and barometer sensors keep their points one slot higher in dCalPressure,
        /// so a caller's index 0 reads slot 1 and index 1 reads slot 2. Any other index returns 0
        /// for these sensor types. Other sensor types use the index directly, starting at slot 0.
        /// </summary>
        public double CalPresVal(Byte CalPointIndex)
        {
            double dRetVal = 0;

            if ((Program.mMainView.mRange[(int)GetRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE) ||
                (Program.mMainView.mRange[(int)GetRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER) ||
                (Program.mMainView.mRange[(int)GetRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300) ||
                (Program.mMainView.mRange[(int)GetRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600))
            {
                //we need to count up from 0 to one and based on the ordinal, use the correct cal point.
                CalPointIndex++;
                // Only slots 1 and 2 are accepted after the increment; for example an input of 2
                // becomes 3 and the method returns 0.
                if ((CalPointIndex == 1) || (CalPointIndex == 2))
                {
                    dRetVal = Program.MyInstrument.ConvertFromBaseUnits((GetSetData.dCalPressure[CalPointIndex]), false);
                }

            }
            else
            {
                dRetVal = Program.MyInstrument.ConvertFromBaseUnits((GetSetData.dCalPressure[CalPointIndex]), false);
            }
            return dRetVal;
        }

        /// <summary>
        /// Returns the pressure-in-ppm value from the DLL bridge/diode read, rounded to an int, for
        /// an RPT sensor. The caller passes a zero-based range (0 to 2); after the increment only 1
        /// to 3 pass the check. Because &amp;&amp; short-circuits, mRange[p] is only indexed once p
        /// is known to be in range. Disconnected, non-RPT or out-of-range inputs return 0.
        /// </summary>
        public int DiagRptCoun(int p)
        {
            double dPressure = 0, dPressurePPM = 0, dMV = 0, dFreq = 0;
            uint bridgeCounts = 0, diodeCounts = 0;
            p++;
            if ((p > 0) && (p < 4) && (Program.mMainView.mRange[p].GetSensorConnected()) && (Program.mMainView.mRange[p].IsRPT()))
            {

                // One DLL call fills all six ref variables; only the ppm value is used here.
                View.DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV(p, ref dPressurePPM, ref dPressure, ref dFreq, ref dMV, ref bridgeCounts, ref diodeCounts);
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // neighbour, so 12.5 becomes 12 and 13.5 becomes 14. It throws OverflowException
                // if the value is outside the int range.
                return Convert.ToInt32(dPressurePPM);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Same gating and DLL read as DiagRptCoun, but returns the millivolt output for a
        /// connected RPT sensor on range 0 to 2, or 0 otherwise.
        /// </summary>
        public double DiagRptDiod(int p)
        {
            double dPressure = 0, dPressurePPM = 0, dMV = 0, dFreq = 0;
            uint bridgeCounts = 0, diodeCounts = 0;
            p++;
            if ((p > 0) && (p < 4) && (Program.mMainView.mRange[p].GetSensorConnected()) && (Program.mMainView.mRange[p].IsRPT()))
            {

                View.DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV(p, ref dPressurePPM, ref dPressure, ref dFreq, ref dMV, ref bridgeCounts, ref diodeCounts);
                return dMV;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Same gating as the other RPT diagnostics, returning the frequency output from the DLL
        /// read; here the locals are declared only inside the accepted branch.
        /// </summary>
        public double DiagRptFreq(int p)
        {
            p++;
            if ((p > 0) && (p < 4) && (Program.mMainView.mRange[p].GetSensorConnected()) && (Program.mMainView.mRange[p].IsRPT()))
            {
                double dPressure = 0, dPressurePPM = 0, dMV = 0, dFreq = 0;
                uint bridgeCounts = 0, diodeCounts = 0;
                View.DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV(p, ref dPressurePPM, ref dPressure, ref dFreq, ref dMV, ref bridgeCounts, ref diodeCounts);
                return dFreq;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Counterpart of DiagRptFreq for connected sensors that are not RPT, as the negated IsRPT
        /// check shows. It returns the frequency value from the same DLL read, or 0 when the check
        /// fails.
        /// </summary>
        public double DiagPrtBrid(int p)
        {
            double dPressure1 = 0, dPressurePPM1 = 0, dMV1 = 0, dFreq1 = 0;
            uint bridgeCounts = 0, diodeCounts = 0;
            p++;
            if ((p > 0) && (p < 4) && (Program.mMainView.mRange[p].GetSensorConnected()) && (!Program.mMainView.mRange[p].IsRPT()))
            {

                View.DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV(p, ref dPressurePPM1, ref dPressure1, ref dFreq1, ref dMV1, ref bridgeCounts, ref diodeCounts);
                return dFreq1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Non-RPT counterpart of DiagRptDiod: returns the millivolt value for a connected non-RPT
        /// sensor on range 0 to 2, otherwise 0.
        /// </summary>
        public double DiagPrtCm(int p)
        {
            double dPressure1 = 0, dPressurePPM1 = 0, dMV1 = 0, dFreq1 = 0;
            uint bridgeCounts = 0, diodeCounts = 0;
            p++;
            if ((p > 0) && (p < 4) && (Program.mMainView.mRange[p].GetSensorConnected()) && (!Program.mMainView.mRange[p].IsRPT()))
            {
                View.DMainView.DLL.DPIGetBridgeAndDiodeCountsAndMV(p, ref dPressurePPM1, ref dPressure1, ref dFreq1, ref dMV1, ref bridgeCounts, ref diodeCounts);
                return dMV1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Reads the input line state of a VFC channel over CAN. It returns -1 when that VFC is not
        /// available, -2 when no reply arrives within 2000 ms, and otherwise the Input value stored
        /// on the VFC object by the reply.
        /// </summary>
        public int InpLogStat(int iRange)
        {
            int iRetVal = -1;

            if (!Program.GetVFC(iRange).Available)
            {
                iRetVal = -1;
            }
            else
            {
                // The event is reset before the request is sent so that a signal left over from an
                // earlier reply cannot satisfy this wait.
                Program.mCAN.EF_VFC_INPUT.Reset();
                // iRetVal is still -1 at this point, so in the default unchecked context the byte
                // sent is 255.
                Program.mCAN.VFC_InputLineState(Program.GetVFC(iRange).CANAddress, (byte)iRetVal);
                if (Program.mCAN.EF_VFC_INPUT.WaitOne(2000, false))
                {
                    iRetVal = Program.GetVFC(iRange).Input;
                }
                else
                {
                    iRetVal = -2;
                }
            }

            return iRetVal;
        }

        public string InstAlias()
        {
            return base.InstrumentAliasName();
        }

        public void InstCat(ref string s)
        {
            base.InstrumentCatalogue(ref s);
        }

        public void InstCatNew(ref string s, GenericParser.enParserPorts CallingPortIn)
        {
            base.InstrumentCatalogueNew(ref s, CallingPortIn);
        }

        /// <summary>
        /// Returns the serial-number listing of all ranges built by the inherited
        /// GetAllRangesWithSerialNumber.
        /// </summary>
        public string SensePresRangeCat()
        {
            string s = string.Empty;

            s = GetAllRangesWithSerialNumber();
            return s;
        }

        /// <summary>
        /// Extended form of the range catalogue, built by GetAllRangesWithSerialNumber_Ext.
        /// </summary>
        public string SensePresRangeCatAll()
        {
            string s = string.Empty;

            s = GetAllRangesWithSerialNumber_Ext();
            return s;
        }

        /// <summary>
        /// Range and serial number for one window, delegated to the inherited
        /// GetRangesWithSerialNumber.
        /// </summary>
        public string SensePresRangeSn(int iWindow)
        {
            string s = string.Empty;

            s = GetRangesWithSerialNumber(iWindow);
            return s;
        }

        public string InstMac()
        {
            string mMAC = Program.MyInstrument.mUI.MAC_ADDRESS;
            return mMAC;
        }

        /// <summary>
        /// Builds a bitmask of enabled options and fitted hardware. For option type 0, leak test
        /// sets bit 0, aeronautical sets bit 3 and Ethernet sets bit 5. For any other type the
        /// value starts at 0, except type 1 when the military aero task is enabled, which assigns
        /// 129. Analogue output 0 and 1 then add bits 8 and 9, and VFC 0 and 1 add bits 10 and 11,
        /// whatever the type. Example: type 0 with leak test, Ethernet and VFC 0 gives 0x1 | 0x20 |
        /// 0x400 = 0x421 (1057).
        /// </summary>
        public UInt32 InstOptEnab(int iOptionType)
        {
            UInt32 uiResponse = 0;

            if (iOptionType == 0)
            {
                if (Program.MyInstrument.LeakTestTaskEnabled)
                {
                    uiResponse |= 0x00000001;
                }
                if (Program.MyInstrument.AeronauticalTaskEnabled)
                {
                    uiResponse |= 0x00000008;
                }
                if (Program.MyInstrument.EthernetEnabled)
                {
                    uiResponse |= 0x00000020; // 2^5
                }
            }
            else
            {
                // Type 1 gives 128 + 1 = 129, the only value this branch acts on.
                int i_Option = 128 + iOptionType;
                if (i_Option == 129) //Military aero
                {
                    if (Program.MyInstrument.AeronauticalMilitaryTaskEnabled)
                    {
                        uiResponse = 129;
                    }
                }
                else
                    uiResponse = 0;
            }


            if (Program.GetAnalogueOP(0).Available)
            {
                uiResponse |= 0x00000100;
            }
            // Slot 1 sets its bit only when the object is non-null and Available; slot 0 checks Available.
            if ((Program.GetAnalogueOP(1) != null) && Program.GetAnalogueOP(1).Available)
            {
                uiResponse |= 0x00000200;
            }

            // Slot 0 of the VFC is checked for Available directly, while slot 1 below is first
            // tested for null.
            if (Program.GetVFC(0).Available)
            {
                uiResponse |= 0x00000400;
            }
            if ((Program.GetVFC(1) != null) && Program.GetVFC(1).Available)
            {
                uiResponse |= 0x00000800;
            }
            return uiResponse;
        }

        /// <summary>
        /// Converts the table index to an E_RANGE and returns that range's description string from
        /// the main view.
        /// </summary>
        public string InstSens(int index)
        {
            string sRetVal = string.Empty;
            E_RANGE eRange = Program.MyInstrument.GetRangeFromTable(index);

            sRetVal = Program.mMainView.mRange[(int)eRange].GetRangeString();

            return sRetVal;
        }

        /// <summary>
        /// Fetches the calibration date of one sensor range and calibration slot. All three outputs
        /// are first set to -1 and stay -1 when the index maps to RANGE_NONE. Otherwise a CAN
        /// request is sent and up to 600 ms is allowed for the reply. If the wait times out, a
        /// fixed fallback date is reported instead of -1.
        /// </summary>
        public void InstSensCald(byte range, byte iIndex, ref int yy, ref int mm, ref int dd)
        {
            yy = -1;
            mm = -1;
            dd = -1;
            DateTime dtCalDate = new DateTime();


            // The reset runs before the range check, so it also happens when no request is sent.
            Program.mCAN.EF_CalDate.Reset();
            E_RANGE eRange = (E_RANGE)Program.MyInstrument.GetRangeFromTable(range);

            if (eRange != E_RANGE.RANGE_NONE)
            {
                // This call only sends the request; the date is read from mUI after the event
                // signals that the reply has arrived.
                Program.MyInstrument.mUI.GetCaldate((byte)eRange, iIndex);
                if (Program.mCAN.EF_CalDate.WaitOne(600, false))
                {
                    dtCalDate = Program.MyInstrument.mUI.GetdCalDate((byte)eRange, iIndex);
                }
                else
                {
                    dtCalDate = new DateTime(2000, 1, 1);
                }

                yy = dtCalDate.Year;
                mm = dtCalDate.Month;
                dd = dtCalDate.Day;
            }
        }

        /// <summary>
        /// Positive full scale of the indexed range, expressed in the current units.
        /// </summary>
        public double InstSensFull(int range)
        {
            return Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetRangeFromTable(range));
        }

        /// <summary>
        /// Byte-index overload that widens the index and reuses InstSensFull.
        /// </summary>
        public double InstSensFullLim(byte range)
        {
            return InstSensFull((int)range);
        }

        public UInt32 InstSn(int index)
        {
            return base.SerialNumber(index);
        }

        /// <summary>
        /// Returns the range description and, through the out parameters, its true positive and
        /// negative full scale, all taken from the same mRange entry selected by the table index.
        /// </summary>
        internal string InstLim(int iRange, out double dPosFs, out double dNegFs)
        {

            E_RANGE eRange = Program.MyInstrument.GetRangeFromTable(iRange);


            string sRetVal = string.Empty;

            sRetVal = Program.mMainView.mRange[(int)eRange].GetRangeString();

            dPosFs = Program.mMainView.mRange[(int)eRange].GetTruePosFS();
            dNegFs = Program.mMainView.mRange[(int)eRange].GetNegFS();

            return sRetVal;
        }

        /// <summary>
        /// Parameterless overload that always returns an empty string.
        /// </summary>
        public string InstLim()
        {
            return string.Empty;
        }

        /// <summary>
        /// Reports the current graph task as an unsigned number.
        /// </summary>
        public UInt32 InstTask()
        {
            return (uint)Program.MyInstrument.GetGraphTask();
        }

        /// <summary>
        /// Maps the aeronautical mode of the chosen window to a code from 1 to 10, in the order
        /// ALT, CAS, MACH, ROC, RTCAS, RTMACH, PS, PT, QC, DISABLED. A window other than 0, 1 or 2
        /// leaves the mode at DISABLED and yields 10. A mode not listed in the second switch yields
        /// 0.
        /// </summary>
        public virtual int InstTaskAeroRang(int iWindow)
        {

            int v = 0;

            Instrument.E_AERONAUTICAL_MODE mode = Instrument.E_AERONAUTICAL_MODE.DISABLED;

            switch (iWindow)
            {
                case 0:
                    mode = (Instrument.E_AERONAUTICAL_MODE)Program.MyInstrument.GetMainAeronauticalMode();
                    break;
                case 1:
                    mode = (Instrument.E_AERONAUTICAL_MODE)Program.MyInstrument.GetStatusAeronauticalMode();
                    break;
                case 2:
                    mode = (Instrument.E_AERONAUTICAL_MODE)Program.MyInstrument.GetFunctionAeronauticalMode();
                    break;
                default:
                    break;
            }


            switch (mode)
            {
                case Instrument.E_AERONAUTICAL_MODE.ALT:
                    v = 1;
                    break;
                case Instrument.E_AERONAUTICAL_MODE.CAS:
                    v = 2;
                    break;
                case Instrument.E_AERONAUTICAL_MODE.MACH:
                    v = 3;
                    break;
                case Instrument.E_AERONAUTICAL_MODE.ROC:
                    v = 4;
                    break;
                case Instrument.E_AERONAUTICAL_MODE.RTCAS:
                    v = 5;
                    break;
                case Instrument.E_AERONAUTICAL_MODE.RTMACH:
                    v = 6;
                    break;
                case Instrument.E_AERONAUTICAL_MODE.PS:
                    v = 7;
                    break;
                case Instrument.E_AERONAUTICAL_MODE.PT:
                    v = 8;
                    break;
                case Instrument.E_AERONAUTICAL_MODE.QC:
                    v = 9;
                    break;
                case Instrument.E_AERONAUTICAL_MODE.DISABLED:
                    v = 10;
                    break;
                default:
                    break;
            }
            return v;
        }
        public string InstVers(int iDevice)
        {
            return base.Version(iDevice);
        }

        /// <summary>
        /// Reads one relay state of a VFC channel. It returns -1 when the VFC is unavailable, and
        /// -2 when the contact condition is anything but COMMUNICATIONS. When the CAN read gets no
        /// reply within 500 ms, the result stays at -1. Otherwise it returns the OutputRelay entry
        /// for RelayIndex that was stored by the reply.
        /// </summary>
        public int OutpLog(byte ChannelIndex, byte RelayIndex)
        {
            int iRetVal = -1;

            if (!Program.GetVFC(ChannelIndex).Available)
            {
                iRetVal = -1;
            }
            else if (Instrument.VFC.eCONTACT_CONDITION.COMMUNICATIONS == Program.MyInstrument.GetContactCondition(ChannelIndex, RelayIndex))
            {
                Program.mCAN.EF_VFC_RELAY.Reset();
                // The request carries the channel index but not the relay index; RelayIndex only
                // selects which stored entry is returned.
                Program.mCAN.VFC_OutputRelayState(Program.GetVFC(ChannelIndex).CANAddress, CANReadWrite.READ, ChannelIndex, 0);
                if (Program.mCAN.EF_VFC_RELAY.WaitOne(500, false))
                {
                    iRetVal = Program.GetVFC(ChannelIndex).OutputRelay[RelayIndex];
                }
            }
            else
            {
                iRetVal = -2;
            }

            return iRetVal;
        }

        public double SensAlt()
        {
            return base.Altitude();
        }
        public double SensAltSlew()
        {
            return base.RateAltitude();
        }

        /// <summary>
        /// Formats the altitude range in the current altitude units. Math.Round removes the
        /// fraction before formatting, so "0.00" always shows .00; for example 1234.6 becomes
        /// "1235.00" followed by the units text. A value of exactly .5 rounds to the even
        /// neighbour.
        /// </summary>
        public string SensAltRang()
        {
            string sUnits = Program.MyInstrument.mAltitudeUnits.GetUnitsString();
            return (Math.Round(Program.MyInstrument.ConvertAltitudeFromBaseUnits(Program.MyInstrument.DkAltitudeRange))).ToString("0.00") + sUnits;
        }

        public double SensSpeed()
        {
            return base.Airspeed();
        }
        public double SensSpeedSlew()
        {
            return base.RateAirspeed();
        }
        public double SensMach()
        {
            return base.Mach();
        }
        public double SensMachSlew()
        {
            return base.RateMach();
        }

        /// <summary>
        /// Formats the Mach range with two decimals, followed by the localised Mach label from the
        /// general text table.
        /// </summary>
        public string SensMachRang()
        {
            // The Mach range is global.
            Program.mMainView.mTaskView.GetRange();
            return (DPI.Program.MyInstrument.DKMachRange).ToString("0.00")
                                + Program.mMainView.mGeneral.TEXT("ID_MACH");
        }

        /// <summary>
        /// Reads the pressure of the range given by GetRange.
        /// </summary>
        public double SensPres(int index)
        {
            return Pressure(GetRange);
        }

        /// <summary>
        /// SensPresMin, SensPresMax and this method read slots 0, 1 and 2 of the same DkPeak array
        /// on the task view.
        /// </summary>
        public double SensPresAver()
        {
            return Program.mMainView.mTaskView.DkPeak[2];
        }
        public uint SensPresAverTime()
        {
            return base.AverageTime();
        }
        /// <summary>
        /// Returns the barometric reading converted to the current pressure units, or 0 when no
        /// barometer is present.
        /// </summary>
        public double SensPresBar()
        {
            double dRetVal = 0;

            if (Range.GetBarometerAvailability() == E_AVAILABILITY.PRESENT)
            {
                dRetVal = Range.GetBarometricReading();
                dRetVal = Program.MyInstrument.ConvertFromBaseUnits(dRetVal, false);
            }

            return dRetVal;
        }

        /// <summary>
        /// Returns the head-correction test port and height for the current range. On instruments
        /// set to the North America area of use, the height is converted to inches before it is
        /// returned.
        /// </summary>
        public void SensPresCorrHead(ref int medium, ref double height)
        {
            medium = Program.MyInstrument.GetHeadCorrTestPort(GetRange);

            height = Program.MyInstrument.GetHeadCorrHead(GetRange);
            if (Program.MyInstrument.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA)
            {
                height = Program.MyInstrument.mToInches(height);

            }
        }

        public int SensPresCorrHeadStat()
        {
            return Program.MyInstrument.GetHeadCorrGlobalState();
        }

        /// <summary>
        /// Tare offset of the current range, taken from the inherited TareValue.
        /// </summary>
        public double SensPresCorrOffs()
        {
            Double dOffset = base.TareValue(GetRange);
            return dOffset;
        }

        public int SensPresCorrOffsStat()
        {
            return Program.MyInstrument.GetTareOffOn(GetRange);
        }

        /// <summary>
        /// Band, time constant and on/off state of the low-pass pressure filter are each read
        /// separately for the current range by this method and the next two.
        /// </summary>
        public double SensPresFiltLpasBand()
        {
            return Program.MyInstrument.GetPressureFilterBand(GetRange);
        }

        public double SensPresFiltLpasFreq()
        {
            return Program.MyInstrument.GetPressureFilterTimeConstant(GetRange);
        }

        public int SensPresFiltLpasStat()
        {
            return Program.MyInstrument.GetPressureFilterDisableEnable(GetRange);
        }

        public double SensPresMax()
        {
            return Program.mMainView.mTaskView.DkPeak[1];
        }

        public double SensPresMin()
        {
            return Program.mMainView.mTaskView.DkPeak[0];
        }

        public double SensPresPercSpan(int p_2)
        {
            return base.PercentageSpan(p_2);
        }

        public int SensPresPercStat()
        {
            return Program.MyInstrument.GetPercentageCondition(GetRange);
        }

        /// <summary>
        /// Returns the range string of the chosen window, formatted with the pseudo-hashtag setting
        /// of the port the query arrived on. TCP and VXI share the Ethernet setting, and an unknown
        /// port uses 0.
        /// </summary>
        public string SensPresRang(int iWindow, GenericParser.enParserPorts CallingPortIn)
        {
            string retVal = string.Empty;
            int iPSeudoHashtag = 0;

            switch (CallingPortIn)
            {
                case GenericParser.enParserPorts.eppIEEE:
                    iPSeudoHashtag = Program.MyInstrument.GetIEEE488PseudoHashTag();
                    break;
                case GenericParser.enParserPorts.eppRS232:
                    iPSeudoHashtag = Program.MyInstrument.GetRS232PseudoHashTag();
                    break;
                case GenericParser.enParserPorts.eppTCP:
                case GenericParser.enParserPorts.eppVXI:
                    iPSeudoHashtag = Program.MyInstrument.GetEthernetPseudoHashTag();
                    break;
                case GenericParser.enParserPorts.eppUSB:
                    iPSeudoHashtag = Program.MyInstrument.GetUSBPseudoHashTag();
                    break;
                default:
                    iPSeudoHashtag = 0;
                    break;
            }


            // Window 0 and any unrecognised window both use the main range from GetRange; windows
            // 1 and 2 use the status and function ranges.
            switch (iWindow)
            {
                case 0:
                    retVal = Program.mMainView.mRange[(int)GetRange].GetRangeString(iPSeudoHashtag);
                    break;
                case 1:
                    retVal = Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetRangeString(iPSeudoHashtag);
                    break;
                case 2:
                    retVal = Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetRangeString(iPSeudoHashtag);
                    break;
                default:
                    retVal = Program.mMainView.mRange[(int)GetRange].GetRangeString(iPSeudoHashtag);
                    break;
            }
            return retVal;
        }

        public int SensPresRes()
        {
            return Program.MyInstrument.GetNumberOfDigits();
        }

        public double SensPresSlew()
        {
            return base.RatePressure();
        }

        public double SensSpe()
        {
            return base.Airspeed();
        }

        /// <summary>
        /// Same formatting as SensAltRang, applied to the airspeed range and airspeed units.
        /// </summary>
        public string SensSpeRang()
        {
            string sUnits = Program.MyInstrument.mAirspeedUnits.GetUnitsString();
            return (Math.Round(Program.MyInstrument.ConvertAirspeedFromBaseUnits(Program.MyInstrument.DkAirspeedRange))).ToString("0.00") + sUnits;
        }

        public double SensSpeSlew()
        {
            return base.RateAirspeed();
        }

        public int SystArea()
        {
            return (int)Program.MyInstrument.GetAreaOfUse();
        }

        public UInt32 SystCommGpibSelfAddr()
        {
            return Program.MyInstrument.GetIEEE488Address();
        }

        public int SystCommUsb()
        {
            int iResult = Program.MyInstrument.GetUSBMode();

            return iResult;
        }

        /// <summary>
        /// Translates the stored baud-rate enum into bits per second; an enum value not listed here
        /// returns 0.
        /// </summary>
        public int SystCommSerBaud()
        {
            int baudrate = Program.MyInstrument.GetRS232BaudRate();
            switch (baudrate)
            {
                case (int)Instrument.RS232.BaudRate.bps_2400:
                {
                    return 2400;
                }

                case (int)Instrument.RS232.BaudRate.bps_4800:
                {
                    return 4800;
                }

                case (int)Instrument.RS232.BaudRate.bps_9600:
                {
                    return 9600;
                }

                case (int)Instrument.RS232.BaudRate.bps_19200:
                {
                    return 19200;
                }

                case (int)Instrument.RS232.BaudRate.bps_38400:
                {
                    return 38400;
                }

                case (int)Instrument.RS232.BaudRate.bps_57600:
                {
                    return 57600;
                }

                case (int)Instrument.RS232.BaudRate.bps_115200:
                {
                    return 115200;
                }

                default:
                {
                    return 0;
                }
            }
        }

        public int SystCommSerCont()
        {
            return Program.MyInstrument.GetRS232FlowControl();
        }

        /// <summary>
        /// True only when hardware RTS/CTS flow control is selected; SystCommSerContXonx below does
        /// the same test for XON/XOFF.
        /// </summary>
        public bool SystCommSerContRTS()
        {
            if (Program.MyInstrument.GetRS232FlowControl() == (int)Instrument.E_RS232_HW_FC.RTS_CTS)
            {
                return true;
            }

            return false;
        }

        public bool SystCommSerContXonx()
        {
            if (Program.MyInstrument.GetRS232FlowControl() == (int)Instrument.E_RS232_HW_FC.XON_XOFF)
            {
                return true;
            }

            return false;
        }

        public int SystCommSerTypePar()
        {
            return (int)Program.MyInstrument.GetRS232Parity();
        }

        /// <summary>
        /// Copies the year, month and day from one GetNow snapshot into the ref parameters.
        /// </summary>
        public void SystDate(ref UInt16 YY, ref UInt16 MM, ref UInt16 DD)
        {
            Instrument.SYSTEMTIME myTime = new Instrument.SYSTEMTIME();
            Program.MyInstrument.GetNow(ref myTime);

            DD = myTime.wDay;
            MM = myTime.wMonth;
            YY = myTime.wYear;
        }

        public byte SystKloc()
        {
            return 1;
        }

        /// <summary>
        /// Returns the calibration mode reported by the DLL, narrowed to a byte.
        /// </summary>
        public byte SystPassCenStat()
        {
            return (byte)DMainView.DLL.DPIGetInstrumentCalMode();
        }

        /// <summary>
        /// Copies the hour, minute and second from one GetNow snapshot; SystDate takes its own
        /// separate snapshot.
        /// </summary>
        public void SystTime(ref UInt16 HH, ref UInt16 MM, ref UInt16 SS)
        {
            Instrument.SYSTEMTIME myTime = new Instrument.SYSTEMTIME();
            Program.MyInstrument.GetNow(ref myTime);

            SS = myTime.wSecond;
            MM = myTime.wMinute;
            HH = myTime.wHour;
        }

        public void SystVers(int p)
        {
            base.Version(p);
        }

        public int UnitAlt(int iWindow)
        {
            return base.AltitudeUnit();
        }

        /// <summary>
        /// Returns the conversion factor of the pressure unit set in the chosen window. Window 1
        /// selects the status unit, 2 the function unit, and any other value the main unit.
        /// </summary>
        public double UnitConv(int iWindow)
        {
            int i = 0;

            switch (iWindow)
            {
                case 1:
                    i = Program.MyInstrument.GetStatusPressureUnit();
                    break;
                case 2:
                    i = Program.MyInstrument.GetFunctionPressureUnit();
                    break;
                default:
                    i = Program.MyInstrument.GetMainPressureUnit();
                    break;
            }

            return Program.MyInstrument.mPressureUnits.getConversion(i);
        }

        /// <summary>
        /// Returns the pressure unit index for the window, chosen in the same way as in UnitConv.
        /// </summary>
        public int UnitPres(int iWindow)
        {
            int i = 0;

            switch (iWindow)
            {
                case 1:
                    i = Program.MyInstrument.GetStatusPressureUnit();
                    break;
                case 2:
                    i = Program.MyInstrument.GetFunctionPressureUnit();
                    break;
                default:
                    i = Program.MyInstrument.GetMainPressureUnit();
                    break;
            }

            return i;
        }

        /// <summary>
        /// Returns the name and conversion factor of user-defined unit 1 to 4. The factor is passed
        /// through ConvertToPa before it is returned. As a side effect, the name is also written
        /// into the matching sDescription slot (0 to 3) of the parameter-entry view. An index that
        /// matches none of the four leaves sName null and dValue 0.
        /// </summary>
        public void UnitPresDef(int iWindow, int index, ref string sName, ref double dValue)
        {
            dValue = 0;
            sName = null;
            if (index == (int)Instrument.eUserDefinedUnit.UDU_INDEX_1)
            {
                sName = Program.MyInstrument.GetUserDefUnitName1();
                Program.mMainView.mParameterEntry.sDescription[0] = sName;
                dValue = (double)Program.MyInstrument.GetUserDefUnitConv1();
                dValue = ConvertToPa(dValue);
            }
            else if (index == (int)Instrument.eUserDefinedUnit.UDU_INDEX_2)
            {
                sName = Program.MyInstrument.GetUserDefUnitName2();
                Program.mMainView.mParameterEntry.sDescription[1] = sName;
                dValue = (double)Program.MyInstrument.GetUserDefUnitConv2();
                dValue = ConvertToPa(dValue);
            }
            else if (index == (int)Instrument.eUserDefinedUnit.UDU_INDEX_3)
            {
                sName = Program.MyInstrument.GetUserDefUnitName3();
                Program.mMainView.mParameterEntry.sDescription[2] = sName;
                dValue = (double)Program.MyInstrument.GetUserDefUnitConv3();
                dValue = ConvertToPa(dValue);
            }
            else if (index == (int)Instrument.eUserDefinedUnit.UDU_INDEX_4)
            {
                sName = Program.MyInstrument.GetUserDefUnitName4();
                Program.mMainView.mParameterEntry.sDescription[3] = sName;
                dValue = (double)Program.MyInstrument.GetUserDefUnitConv4();
                dValue = ConvertToPa(dValue);
            }
        }

        public int UnitSpe(int iWindow)
        {
            return base.AirspeedUnit();
        }

        /// <summary>
        /// Number of calibration pressure points for the current range, taken from the inherited
        /// CalPressurePoints.
        /// </summary>
        public int CalPresPoin()
        {
            return CalPressurePoints((int)GetRange);
        }

        public double DiagHead(int p)
        {
            return Program.MyInstrument.HeadCorrection;
        }

        internal int CalPresSamp()
        {
            return 0;
        }
        /// <summary>
        /// Casts the UI's zero-in-progress value to int; InstSensZero returns the same value.
        /// </summary>
        internal int CalPresZeroAuto()
        {
            return (int)Program.MyInstrument.mUI.DkPerformingZero;
        }

        /// <summary>
        /// Converts the table index to an E_RANGE and passes it to the inherited SensorsFitted.
        /// </summary>
        internal int InstSensPres(int p)
        {
            E_RANGE eRange = Program.MyInstrument.GetRangeFromTable(p);
            return SensorsFitted((int)eRange);
        }

        internal double SensPresCorrHeadLiq()
        {
            return Program.MyInstrument.GetHeadCorrTestLiquidDensity(GetRange);
        }

        /// <summary>
        /// Returns 1 when the indexed range holds a gauge sensor and 0 for every other sensor type.
        /// </summary>
        internal int InstSensNegc(int p)
        {
            if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRangeFromTable(p)].GetSensorType() == E_SENSOR_TYPE.GAUGE)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Outputs the processed Ps, Qc and Pt readings in that order, only while the aeronautical
        /// task is active; in any other task all three are set to DOUBLE_ERROR.
        /// </summary>
        internal void SensAer(ref double p, ref double p_2, ref double p_3)
        {
            if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.AERONAUTICAL)
            {
                p = Program.MyInstrument.DkProcessedPsReading;
                p_2 = Program.MyInstrument.DkProcessedQcReading;
                p_3 = Program.MyInstrument.DkProcessedPtReading;
            }
            else
            {
                p = DOUBLE_ERROR;
                p_2 = DOUBLE_ERROR;
                p_3 = DOUBLE_ERROR;
            }
        }

        /// <summary>
        /// Returns 1 while the barograph task runs and 0 otherwise; the argument does not affect
        /// the result.
        /// </summary>
        internal int DispMode(int p)
        {
            if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.BAROGRAPH)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// SensQFE, SensQFF and SensQNH each pass the current barometric reading to
        /// AirfieldTaskView.GetAirfieldReading and differ only in the airfield mode requested.
        /// </summary>
        public double SensQFE()
        {
            double dBaroReading = Range.GetBarometricReading();
            return AirfieldTaskView.GetAirfieldReading(dBaroReading, Instrument.E_AIRFIELD_MODE.QFE);
        }

        public double SensQFF()
        {
            double dBaroReading = Range.GetBarometricReading();
            return AirfieldTaskView.GetAirfieldReading(dBaroReading, Instrument.E_AIRFIELD_MODE.QFF);
        }

        public double SensQNH()
        {
            double dBaroReading = Range.GetBarometricReading();
            return AirfieldTaskView.GetAirfieldReading(dBaroReading, Instrument.E_AIRFIELD_MODE.QNH);
        }

        /// <summary>
        /// Manufacturing grade of the range selected by the table index.
        /// </summary>
        internal string InstSensGrad(int p)
        {
            E_RANGE eRange = Program.MyInstrument.GetRangeFromTable(p);
            return Program.mMainView.mRange[(int)eRange].GetManufGrade();
        }

        internal int InstSensSn(int p)
        {
            Int32 iRetVal = 0;

            E_RANGE eRange = Program.MyInstrument.GetRangeFromTable(p);

            iRetVal = Program.mMainView.mRange[(int)eRange].GetSerialNumber();
            return iRetVal;
        }

        /// <summary>
        /// Builds a two-part reply: the sensor reading after CalculateForComms, then a space, then
        /// the inherited instantaneous reading for the same index. Both numbers use default
        /// ToString formatting, so the decimal separator follows the current culture.
        /// </summary>
        internal string InstSensRead(int p)
        {
            string sRetVal = string.Empty;

            double dValue = 0;
            E_RANGE eRange = Program.MyInstrument.GetRangeFromTable(p);
            dValue = Program.mMainView.mRange[(int)eRange].GetSensorReading();
            double d = Program.MyInstrument.mProcess.CalculateForComms(dValue);
            sRetVal = d.ToString();
            sRetVal = sRetVal + " " + InstantaniousReading(p).ToString();
            return sRetVal;
        }

        /// <summary>
        /// Returns 1 when the upgrade file exists and 0 otherwise. The relative path is resolved
        /// against the process's current directory.
        /// </summary>
        internal int InstUpgrUi()
        {
            if (System.IO.File.Exists(@"Intel\DPI\Upgrade"))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Ignores the index and reports the auto-zero state through CalPresZeroAuto.
        /// </summary>
        internal int InstSensZero(int p)
        {
            return CalPresZeroAuto();
        }
    }
}
