/*
 * Carries out parsed SCPI commands by turning each one into an instrument or view action. Each
 * handler returns 0 on success or a negative SCPI error code. Most handlers pass straight through
 * to inherited SetData helpers such as PressureZero, SenseRange and Units, or to
 * Program.MyInstrument setters. Many of those calls act on the currently selected range given by
 * GetRange. The only state kept here is iCalChannel: SystPassCEN sets it when calibration is
 * enabled, and CalPresAcc reads it later, so the enable command must come before an accept.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DPI;
using DPI.View;
using Instrument;
using VXI = DPI.VXI.Network;
using DPI.VXI;



namespace DPI.CommandParser.SCPI
{
    public class SetData_SCPI : SetData
    {        
        #region Variable definition

        /// <summary>
        /// Calibration channel chosen by SystPassCEN and used by CalPresAcc. It holds the byte
        /// default of 0 until calibration is first enabled.
        /// </summary>
        private byte iCalChannel;

        #endregion Variable definition

        #region local-remote

        /// <summary>
        /// Declared with new, so it hides the base method. A caller holding only a SetData
        /// reference gets the base version, not this one.
        /// </summary>
        public new int Loc()
        {
            this.RemoteMode(false);
            return 0;
        }

        public new int Rem()
        {
            // Switches to remote only when the UI is not already remote, so a repeated REM does
            // not redo the switch.
            if (!Program.MyInstrument.mUI.Remote)
            {
                this.RemoteMode(true);
            }
            return 0;
        }

        public new int Gtl()
        {
            // Lockout is cleared before remote mode is dropped, so the instrument ends up fully
            // local.
            this.LocalLockoutMode(false);
            this.RemoteMode(false);
            return 0;
        }

        public new int Llo()
        {
            // Lockout is set first and remote mode is then forced on, whatever the current remote
            // state.
            this.LocalLockoutMode(true);
            this.RemoteMode(true);
            return 0;
        }

        #endregion local-remote

        #region DisplayState

        // DISPlay:MODE Command: 1 Enable=/Disable=0
        internal int DispMode(int state)
        {
            int ret = 0;
            // Display mode may only be changed in the BASIC or AIRFIELD task. In any other task
            // the state is left alone and -221 is returned.
            if (Program.MyInstrument.GetGraphTask() == Instrument.E_INSTRUMENT_TASK.BASIC ||
                Program.MyInstrument.GetGraphTask() == Instrument.E_INSTRUMENT_TASK.AIRFIELD)
            {
                Program.MyInstrument.SetDisplayStateCondition(state);
            }
            else
            {
                ret = -221;
            }
            return ret;
        }

        #endregion DisplayState

        #region COMMAND:CAL

        #region COMMAND:CAL:PRES

        public int CalPresAbor()
        {
            this.AbortCal();
            return 0;
        }

        public int CalPresAcc()
        {
            // Accepts on the channel stored by the last SystPassCEN. If CEN was never sent, that
            // channel is 0.
            this.AcceptCal(iCalChannel);
            return 0;
        }

        // CAL:PRES:VAL Command: 4
        public int CalPresVal(byte CalPointIndex, double dValue)
        {
            // The calibration point is tied to the current range, which is passed as its integer
            // value.
            this.CalPressureValue(CalPointIndex, dValue, (int)this.GetRange);
            return 0;
        }

        #endregion COMMAND:CAL:PRES

        #region COMMAND:CAL:PRES:ZERO

        // CAL:PRES:ZERO:AUTO Command: 2 CalibrationPt
        internal int CalPresZeroAuto(int iStartZero)
        {
            // Only a value of 1 starts a zero on the current range. Any other value, including 0,
            // does nothing and still returns 0.
            if (iStartZero == 1) // 0=exit;1=start
            {
                this.PressureZero(this.GetRange);
            }
            return 0;
        }

        #endregion COMMAND:CAL:PRES:ZERO

        #endregion COMMAND:CAL

        #region COMMAND:INST

        public int InstAlias(string alias_name)
        {
            this.InstrumentAliasName(alias_name);

            return 0;
        }

        public int InstCat()
        {
            // This was used with PC105

            return 0;
        }

        // INST:MAC
        public int InstMac(string newMac)
        {
            // A MAC change that the network layer rejects is reported as -220.
            if (!DPI.VXI.Network.ChangeMacAddress(newMac))
            {
                return -220;
            }
            return 0;
        }

        // INST:OPT:ENABLE
        public int InstOptEnab(Int32 iOptionType, uint key)
        {
            // The result of the key check is returned as is, so its error code reaches the caller
            // unchanged.
            return this.OPTIONCheck(key);
        }

        #region COMMAND:INST:SENS

        // INST:SENS:CALD
        public int InstSensCald(byte range, Int32 yy, Int32 mm, Int32 dd)
        {
            return 0;
        }

        // INST:SENS:FULL
        public int InstSensFull()
        {
            return 0;
        }

        // INST:SENS:FULL:LIM
        public int InstSensFullLim()
        {
            return 0;
        }

        // INST:SENS:GRAD Command: 2(range index,grade)
        internal int InstSensGrad(int p, string sTmp)
        {
            // The command's range index is first turned into a range through the instrument's
            // table.
            DPI.View.E_RANGE mRange = Program.MyInstrument.GetRangeFromTable(p);

            // Both limits must hold. For example, a 17-character grade, or any range above RANGE3,
            // gets -222 and nothing is written. A null string would throw here.
            if (sTmp.Length <= 16 && mRange <= E_RANGE.RANGE3) // link to maximum length
            {
                // ASCII encoding turns each non-ASCII character into '?' before the bytes reach
                // the native call.
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(sTmp);
                DPI.View.DMainView.DLL.DPISetManufactureGrade((int)mRange, bytes);
                // The grade is written both to the native layer and to the view's range object so
                // the two stay in step.
                Program.mMainView.mRange[(int)mRange].SetManufGrade(sTmp);
            }
            else
            {
                return -222;
            }
            return 0;
        }

        // INST:UPGR:UI
        internal int InstUpgrUi(int upgrade)
        {
            // Only a value of 1 confirms the upgrade. The reply uses the localized "yes" button
            // text. Other values are ignored and return 0.
            if (upgrade == 1)
            {
                Instrument.Functions.ReplyConfirmUIUpgrade(Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"));
            }
            return 0;
        }
        #endregion COMMAND:INST:SENS

        #region COMMAND:INST:SENS:ZERO

        // INST:SENS:ZERO
        internal int InstSensZero(Int32 p)
        {
            int ret = 0;
            DPI.View.E_RANGE mRange = Program.MyInstrument.GetRangeFromTable(p);

            // Zeroing goes ahead only when that range reports a connected sensor. Otherwise -220
            // is returned.
            if (Program.mMainView.mRange[(int)mRange].GetSensorConnected())
            {
                this.PressureZero(mRange);
            }
            else
            {
                ret = -220;
            }

            return ret;
        }



        #endregion COMMAND:INST:SENS:ZERO

        // INST:SER
        public int InstSn(int p, Int32 SN)
        {
            this.SerialNumber(p, SN);
            return 0;
        }

        #region COMMAND:INST:TASK

        // INST:TASK Command: 1
        public virtual int InstTask(uint task)
        {
            int ret = 0;

            // Task codes 0 to 6 each map to one task. A task that is locked, or not enabled,
            // returns -221 and the task stays unchanged.
            if (task == 0) // basic instrument
            {
                // The basic task checks only its lock. Every other task also needs its enabled
                // flag.
                if (Program.MyInstrument.GetLockTasksBasic() == 0) // task can be changed
                {
                    Program.MyInstrument.SetTask(Instrument.E_INSTRUMENT_TASK.BASIC);
                }
                else
                {
                    ret = -221;
                }
            }
            else if (task == 1) // airfield
            {
                if (Program.MyInstrument.GetLockTasksAirField() == 0 && Program.MyInstrument.AirfieldTaskEnabled) // task can be changed
                {
                    Program.MyInstrument.SetTask(Instrument.E_INSTRUMENT_TASK.AIRFIELD);
                }
                else
                {
                    ret = -221;
                }
            }
            else if (task == 2) // leak test
            {
                if (Program.MyInstrument.GetLockTasksLeakTest() == 0 && Program.MyInstrument.LeakTestTaskEnabled) // task can be changed
                {
                    Program.MyInstrument.SetTask(Instrument.E_INSTRUMENT_TASK.LEAK_TEST);
                }
                else
                {
                    ret = -221;
                }
            }
            else if (task == 3) // switch test
            {
                if (Program.MyInstrument.GetLockTasksSwitchTest() == 0 && Program.MyInstrument.SwitchTestTaskEnabled) // task can be changed
                {
                    Program.MyInstrument.SetTask(Instrument.E_INSTRUMENT_TASK.SWITCH_TEST);
                }
                else
                {
                    ret = -221;
                }
            }
            else if (task == 4) // aeronautical
            {
                if (Program.MyInstrument.GetLockTasksAeronautical() == 0 && Program.MyInstrument.AeronauticalTaskEnabled) // task can be changed
                {
                    Program.MyInstrument.SetTask(Instrument.E_INSTRUMENT_TASK.AERONAUTICAL);
                }
                else
                {
                    ret = -221;
                }
            }
            else if (task == 5) // airspeed leak test - CRQ025255
            {
                // Both leak-test variants (codes 5 and 6) are gated by AeronauticalTaskEnabled,
                // together with their own lock.
                if (Program.MyInstrument.GetLockTasksAirSpeedLeakTest() == 0 && Program.MyInstrument.AeronauticalTaskEnabled) // task can be changed
                {
                    Program.MyInstrument.SetTask(Instrument.E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST);
                }
                else
                {
                    ret = -221;
                }
            }
            else if (task == 6) // altitude leak test - CRQ025255
            {
                if (Program.MyInstrument.GetLockTasksAltitudeLeakTest() == 0 && Program.MyInstrument.AeronauticalTaskEnabled) // task can be changed
                {
                    Program.MyInstrument.SetTask(Instrument.E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST);
                }
                else
                {
                    ret = -221;
                }
            }
            else
            {
                // Any code above 6, for example 7, is out of range and returns -222. Negative
                // values cannot reach this point because the parameter is unsigned.
                ret = -222;
            }

            return ret;
        }

        // INST:TASK:AERO:RANG Command: 2 Window, Range
        public virtual int InstTaskAeroRang(Int32 iWindow, Int32 range)
        {
            // Starts out as DISABLED, so a range code that matches no case below acts like OFF and
            // still returns 0.
            Instrument.E_AERONAUTICAL_MODE mAeroMode = Instrument.E_AERONAUTICAL_MODE.DISABLED;
            Int32 mRet = 0;
            // First step: map the command's range code to an aeronautical mode. Only NONE is
            // treated as an error.
            switch (range)
            {
                case (int)I_E_AERONAUTICAL_RANGE.ALT:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.ALT;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.CAS:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.CAS;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.MACH:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.MACH;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.ROC:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.ROC;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.RTCAS:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.RTCAS;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.RTMACH:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.RTMACH;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.PS:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.PS;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.PT:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.PT;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.QC:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.QC;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.OFF:
                    mAeroMode = Instrument.E_AERONAUTICAL_MODE.DISABLED;
                    break;
                case (int)I_E_AERONAUTICAL_RANGE.NONE:
                    mRet = -222;
                    break;
            }

            // If mRet is not an error (-222) do the operation
            if (mRet == 0)
            {
                // Second step: apply the mode to the chosen window. For example, OFF with
                // STATUS_WINDOW disables the status window's mode. An unknown window changes
                // nothing and still returns 0.
                switch (iWindow)
                {
                    case (int)E_MAIN_STATUS_FUNCTION_WINDOW.MAIN_WINDOW:
                        Program.MyInstrument.SetMainAeronauticalMode(mAeroMode);
                        break;
                    case (int)E_MAIN_STATUS_FUNCTION_WINDOW.STATUS_WINDOW:
                        Program.MyInstrument.SetStatusAeronauticalMode(mAeroMode);
                        break;
                    case (int)E_MAIN_STATUS_FUNCTION_WINDOW.FUNCTION_WINDOW:
                        Program.MyInstrument.SetFunctionAeronauticalMode(mAeroMode);
                        break;
                }
            }
            return mRet;
        }
        #endregion COMMAND:INST:TASK

        // INST:VERS
        public int InstVers()
        {
            return 0;
        }

        #endregion COMMAND:INST

        #region COMMAND:OUTP

        // OUTP:LOG:VFC:CON00:CON0{0,1}
        // OUTP:LOG:VFC:CON0{1,2}:CON0{0,1}
        public int OutpLog(byte ChannelIndex, byte RelayIndex, byte State)
        {
            // Only OPEN_CONTACT opens the relay. Any other state value closes it. The indexes go
            // into the two-dimensional contact table unchecked, so an index out of bounds throws.
            if (State == (int)E_CONTACT_STATE.OPEN_CONTACT)
                GetSetData.VfcContact[ChannelIndex, RelayIndex] = false;
            else
                GetSetData.VfcContact[ChannelIndex, RelayIndex] = true;

            return 0;
        }

        // OUTP:STAT
        public int OutpStat(byte state)
        {
            return 0;
        }
        #endregion COMMAND:OUTP

        #region COMMAND:SENS

        #region COMMAND:SENS:PRES

        // SENS:PRES
        public int SensPres()
        {
            return 0;
        }

        #region COMMAND:SENS:PRES:AVER

        // SENS:PRES:AVER:AVER:RES Command: 0 
        // SENS:PRES:AVER:MAX:RES Command: 0 
        // SENS:PRES:AVER:MIN:RES Command: 0 
        // SENS:PRES:MAX:RES Command: 0 
        // SENS:PRES:MIN:RES Command: 0 
        public int SensPresAverRes()
        {
            // All the average, maximum and minimum reset commands reach the same ResetPeak call,
            // with no distinction between them.
            this.ResetPeak();
            return 0;
        }

        // SENS:PRES:AVER:TIME
        public int SensPresAverTime(uint time)
        {
            // The helper's result is returned, so invalid times are reported by that helper.
            return this.AverageTime(time);
        }

        #endregion COMMAND:SENS:PRES:AVER

        // SENS:PRES:BAR
        public int SensPresBar()
        {
            return 0;
        }

        #region COMMAND:SENS:PRES:CORR

        // SENS:PRES:CORR:HEAD
        public int SensPresCorrHead(int medium, double height)
        {
            int ret;
            // The integer is cast to medium_def without a range check, since an enum cast accepts
            // any int. The helper's return value decides whether to go on.
            ret = Medium((medium_def)medium);
            // The head height is set only after the medium is accepted. The first nonzero error is
            // the one returned.
            if (ret == 0)
                ret = this.HeadHeight(height);
            return ret;
        }

        // SENS:PRES:CORR:HEAD:LIQ
        internal int SensPresCorrHeadLiq(double p)
        {
            // The liquid density is stored for the current range only.
            Program.MyInstrument.SetHeadCorrTestLiquidDensity(this.GetRange, p);
            return 0;
        }

        // SENS:PRES:CORR:HEAD:STAT
        public int SensPresCorrHeadStat(int state)
        {
            Program.MyInstrument.SetHeadCorrGlobalState(state);
            return 0;
        }

        // SENS:PRES:CORR:OFFS
        public int SensPresCorrOffs(double value)
        {
            // The tare offset is checked and applied by TareValue, which gives the return code.
            return this.TareValue(value);
        }

        // SENS:PRES:CORR:OFFS:STAT
        public int SensPresCorrOffsStat(int state)
        {
            // The tare on/off state is applied to the current range.
            Program.MyInstrument.SetTareOffOn(this.GetRange, state);
            return 0;
        }

        // SENS:PRES:CORR:VOL
        public int SensPresCorrVol()
        {
            return 0;
        }
        #endregion COMMAND:SENS:PRES:CORR

        // SENS:PRES:ENH
        public int SensPresEnh()
        {
            return 0;
        }

        #region COMMAND:SENS:PRES:FILT

        #region COMMAND:SENS:PRES:FILT:LPAS

        // SENS:PRES:FILT:LPAS:BAND
        public int SensPresFiltLpasBand(double band)
        {
            return this.PressureFilterBand(band);
        }

        // SENS:PRES:FILT:LPAS:FREQ
        public int SensPresFiltLpasFreq(double freq)
        {
            return this.PressureFilterFreq(freq);
        }

        // SENS:PRES:FILT:LPAS:STAT
        public int SensPresFiltLpasStat(int state)
        {
            // The filter enable state is applied to the current range.
            Program.MyInstrument.SetPressureFilterDisableEnable(this.GetRange, state);
            return 0;
        }

        #endregion COMMAND:SENS:PRES:FILT:LPAS

        #endregion COMMAND:SENS:PRES:FILT

        #region COMMAND:SENS:PRES:MAX

        // SENS:PRES:MAX:RES
        public int SensPresMaxRes()
        {
            this.ResetPeak();
            return 0;
        }
        #endregion COMMAND:SENS:PRES:MAX

        #region COMMAND:SENS:PRES:MIN

        // SENS:PRES:MIN:RES
        public int SensPresMinRes()
        {
            this.ResetPeak();
            return 0;
        }

        #endregion COMMAND:SENS:PRES:MIN

        #region COMMAND:SENS:PRES:PERC

        // SENS:PRES:PERC:SPAN
        public int SensPresPercSpan(int p_2, double p_3)
        {
            this.PercentageSpan(p_2, p_3);
            return 0;
        }

        // SENS:PRES:PERC:STAT
        public int SensPresPercStat(int p_3)
        {
            // The percentage display state is applied to the current range.
            Program.MyInstrument.SetPercentageCondition(this.GetRange, p_3);
            return 0;
        }

        #endregion COMMAND:SENS:PRES:PERC

        #region COMMAND:SENS:PRES:RANG

        // SENS:PRES:RANG
        public int SensPresRang(int iWindow, string range)
        {
            return this.SenseRange(iWindow, range);
        }

        // SENS:PRES:RANG (SCPI)
        public int SensPresRang(int iWindow, string range, GenericParser.enParserPorts CallingPortIn)
        {
            // This overload also passes the port the command came in on, so SenseRange can tell
            // the source apart.
            return this.SenseRange(iWindow, range, CallingPortIn);
        }

        // SENS:PRES:RANG:SN Command: 2
        public int SensPresRangSN(int iWindow, int iSerialNumber)
        {
            return this.SensePresRangeSN(iWindow, iSerialNumber);
        }

        #endregion COMMAND:SENS:PRES:RANG

        // SENS:PRES:RES
        public int SensPresRes(int resolution)
        {
            return this.NumberOfDigits(resolution);
        }

        // SENS:PRES:SLEW
        public int SensPresSlew()
        {
            return 0;
        }

        #endregion COMMAND:SENS:PRES

        #endregion COMMAND:SENS

        #region COMMAND:SYST

        // SYST:AREA Command: 1 Integer
        public int SystArea(int i)
        {
            // The area-of-use code is checked by AreaOfUse, which gives the return code.
            return this.AreaOfUse(i);
        }

        #region COMMAND:SYST:COMM

        #region RS232
        public int SystCommSerBaud(Int32 iValue)
        {
            Int32 mRetVal = 0;
            // Maps a baud rate to the setter's index 0 to 6. For example, 19200 gives index 3. Any
            // other rate, such as 14400, returns -222 and leaves the setting unchanged.
            if (iValue == 2400)
                Program.MyInstrument.SetRS232BaudRate(0);
            else if (iValue == 4800)
                Program.MyInstrument.SetRS232BaudRate(1);
            else if (iValue == 9600)
                Program.MyInstrument.SetRS232BaudRate(2);
            else if (iValue == 19200)
                Program.MyInstrument.SetRS232BaudRate(3);
            else if (iValue == 38400)
                Program.MyInstrument.SetRS232BaudRate(4);
            else if (iValue == 57600)
                Program.MyInstrument.SetRS232BaudRate(5);
            else if (iValue == 115200)
                Program.MyInstrument.SetRS232BaudRate(6);
            else
                mRetVal = -222;

            return mRetVal;
        }


        // For control over RTS and XON
        public int SystCommSerCont(Int32 i)
        {
            // The value is passed straight to the setter without checking here.
            Program.MyInstrument.SetRS232FlowControl(i);
            return 0;
        }

        // For control over RTS
        public int SystCommSerContRTS(bool b)
        {
            // Flow control is a single setting, so turning RTS/CTS on replaces XON/XOFF. Turning
            // it off clears all flow control, not just RTS.
            if (b)
                Program.MyInstrument.SetRS232FlowControl((int)E_RS232_HW_FC.RTS_CTS);
            else
                Program.MyInstrument.SetRS232FlowControl((int)E_RS232_HW_FC.NONE);
            return 0;
        }

        // For control over XON
        public int SystCommSerContXonx(bool b)
        {
            // Same single setting: turning XON/XOFF on replaces RTS/CTS, and turning it off sets
            // no flow control at all.
            if (b)
                Program.MyInstrument.SetRS232FlowControl((int)E_RS232_HW_FC.XON_XOFF);
            else
                Program.MyInstrument.SetRS232FlowControl((int)E_RS232_HW_FC.NONE);
            return 0;
        }

        public int SystCommSerTypePar(Int32 i)
        {
            Program.MyInstrument.SetRS232Parity(i);
            return 0;
        }
        #endregion RS232


        #region GPIB
        public int SystCommGpibSelfAddr(uint address)
        {
            // The bus address is checked and applied by IEEE488Address, which gives the return
            // code.
            return this.IEEE488Address(address);
        }
        #endregion GPIB

        // USB Mode
        public int SystCommUsb(Int32 i)
        {
            Program.MyInstrument.SetUSBMode(i);
            return 0;
        }
        #endregion COMMAND:SYST:COMM

        #region COMMAND:SYST:SAVE

        // SYST:SAVE
        public int SystSave(Int32 save_restore_index, Int32 password)
        {
            string mSource;
            string mDestination;
 
            // Index 0 with the configuration PIN copies the current settings over the as-shipped
            // file. The PIN is compared as the decimal string of the integer password.
            if (save_restore_index == 0 && password.ToString() == Program.mMainView.mNumberEntry.CONFIGURATION_PIN)  // Save Instrument Settings as default/shipped
            {
                mDestination = @"Intel\DPI\Settings\As Shipped Settings.xml";
                mSource = @"Intel\DPI\Settings\Instrument Settings.xml";

                // If the source file is missing, the copy is skipped and 0 is still returned. The
                // true argument lets the copy overwrite an existing file.
                if (File.Exists(mSource)) // only to deal with exceptions
                    File.Copy(mSource, mDestination, true);
            }
            else if (save_restore_index == 0)
            {
                // Index 0 with the wrong PIN is rejected and no file is touched.
                return -203;    // PASSWORD PROTECTED FUNCTION ERROR
            }

            return 0;
        }

        #endregion COMMAND:SYST:SAVE

        #region COMMAND:SYST:DATE

        // SYST:DATE
        public int SystDate(ushort YY, ushort MM, ushort DD)
        {
            // The check takes day, month and year in that order, the reverse of this method's
            // parameters.
            int ret = this.DATECheck(DD, MM, YY);
            if (ret == 0)
            {
                Instrument.SYSTEMTIME t = new Instrument.SYSTEMTIME();
                // The current time is read first so that only the date fields change and the time
                // of day is kept when it is written back.
                Program.MyInstrument.GetNow(ref t);
                t.wDay = DD;
                t.wMonth = MM;
                t.wYear = YY;
                Program.MyInstrument.SetNow(ref t);
            }
            return ret;
        }

        #endregion COMMAND:SYST:DATE

        // SYST:KLOC Command: 2
        public int SystKloc(byte bRem)
        {
            // This was used with PC105
            return 0;
        }

        // SYST:PASS:CDIS Command: 1
        public int SystPassCDIS()
        {
            // Disabling calibration is handled as an abort of the calibration in progress.
            this.CalPresAbor();
            return 0;
        }

        #region COMMAND:SYST:PASS

        #region COMMAND:SYST:PASS:CEN

        // SYST:PASS:CEN
        public int SystPassCEN(uint Password)
        {
            // Calibration can be enabled only with this fixed password. Any other value returns
            // -203.
            if (Password != 2317100)
            {
                return -203;    // PASSWORD PROTECTED FUNCTION ERROR
            }
            // Ranges at or above RANGE1P all calibrate on channel 0. Lower ranges use their own
            // numeric value as the channel.
            if (this.GetRange >= E_RANGE.RANGE1P)
            {
                iCalChannel = 0;
            }
            else
            {
                iCalChannel = (byte)this.GetRange;
            }
            // The chosen channel stays in iCalChannel so that a later CAL:PRES:ACC accepts on the
            // same channel.
            this.StartCal(iCalChannel);

            return 0;
        }

        #endregion COMMAND:SYST:PASS:CEN

        #endregion COMMAND:SYST:PASS

        #region COMMAND:SYST:TIME

        // SYST:TIME
        public int SystTime(ushort HH, ushort MM, ushort SS)
        {
            // TIMECheck validates hour, minute and second before anything is written.
            int ret = this.TIMECheck(HH, MM, SS);
            if (ret == 0)
            {
                Instrument.SYSTEMTIME t = new Instrument.SYSTEMTIME();
                // The date is kept: only the hour, minute and second of the current time are
                // replaced before it is written back.
                Program.MyInstrument.GetNow(ref t);
                t.wSecond = SS;
                t.wMinute = MM;
                t.wHour = HH;
                Program.MyInstrument.SetNow(ref t);
            }
            return ret;
        }

        #endregion COMMAND:SYST:TIME

        #endregion COMMAND:SYST

        #region COMMAND:UNIT

        // UNIT:ALT Command: 2(integer,integer)
        public int UnitAlt(Int32 iWindow, Int32 p)
        {
            // The altitude unit is applied by AltitudeUnit, and 0 is returned whatever the input.
            this.AltitudeUnit(p);
            return 0;
        }

        // UNIT:PRES Command: 2(integer)
        public int UnitPres(Int32 iWindow, Int32 iUnit)
        {
            // The window and unit go to Units, which checks them and gives the return code.
            return this.Units(iWindow, iUnit);
        }

        // UNIT:PRES:DEF Command: 3
        public int UnitPresDef(Int32 iWindow, Int32 unit, string name, double value)
        {
            // The definition value is passed through ConvertFromPa before it is stored with the
            // unit index and name.
            value = ConvertFromPa(value);
            return this.UserUnits(unit, value, name);
        }

        // UNIT:SPE Command: 2(integer,integer)
        public int UnitSpe(Int32 iWindow, Int32 p)
        {
            // The speed unit is applied by SpeedUnit, and 0 is returned whatever the input.
            this.SpeedUnit(p);
            return 0;
        }
        #endregion COMMAND:UNIT


    }
}
