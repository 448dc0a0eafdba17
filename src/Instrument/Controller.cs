#define LIVE

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using CAN;
using CAN.Hardware;
using DPI;
using DPI.View;

namespace Instrument
{
    public class Controller : Device
    {
        public const int MAX_NUMBER_OF_RANGES = 7;

        bool bHostCommand = false;

        ushort mType = 0;

        E_INSTRUMENT_TYPE mControllerID = E_INSTRUMENT_TYPE.TYPE_PACE_5000_CHASSIS;
        uint SerialNumber = 0;

        
        double BaseControlPressure = 0.0;
        double BasePosSourcePressure = 0.0;
        double BaseNegSourcePressure = 0.0;
        double BaseBarometerPressure = 0.0;
        double BaseReferencePressure = 0.0;
        double BasePseudoAbsPressure = 0.0;
        double BaseSetpoint = 0.0;

        byte ControllerMode = 0;
        byte IsolationValve = 0;
         
        byte[] NumberOfRanges = new byte[MAX_NUMBER_OF_RANGES];
        E_SENSOR_TYPE[] SensorType = new E_SENSOR_TYPE[MAX_NUMBER_OF_RANGES];
        double[] SensorBasePosFS = new double[MAX_NUMBER_OF_RANGES];
        double[] actual_base_pos_fs = new double[MAX_NUMBER_OF_RANGES];
        double[] SensorBaseNegFS = new double[MAX_NUMBER_OF_RANGES];
        uint[,] bias_value = new uint[2,17];
        byte[,] bCalDate = new byte[7,6];
        uint[] SensorSerialNumber = new uint[8];
        byte[] Grade = new byte[7];
        
        double dEffort = 0.0;
        double dPPM = 0.0;
        int DiagCounts = 0;
        double DiagValue = 0.0;
        byte enhanced_mode = 0;
        byte CalState = 0;
        byte VentValve = 0;
        uint DiagPWM = 0;
        double dVolume = 0.0;
        double temperature = 0.0;
        bool PerformingValveCorrection = false;
        byte Status = 0;
        byte Condition = 0;
        byte Valve = 0;
        byte Point = 0;
        General.eSTATUS zero_status;
        bool ZeroMsgBoxRequired = false;
        General.eSTATUS vent_status;
        bool VentMsgBoxRequired = false;

        bool SWTStatus = false;
        double SWTOpenValue = 0.0;
        double SWTClosedValue = 0.0;
        uint OperationTime = 0;
        uint ControlTime = 0;
        double dPPMOvershoot = 0.0;
        bool EEPROMInit = false;
        double dTimeToSetpoint = 0.0;
        double dMeasuredSlew = 0.0;
        double dRampAim = 0.0;

#if (LIVE)
        [DllImport("SCPI_DLL.dll")]
        public static extern void setOperCondReg(UInt16 reg, UInt16 state);
#endif

        DPI.Utilities.DownloadView mDownloadView = null;
               
        private System.Threading.Thread tDownload;
        AutoResetEvent mDownloadEvent = new AutoResetEvent(false);
             
        bool bTriggerRelay = false;

        bool caldue = false;
        bool over_range = false;


        bool bInitialised = false;

        DPI.Controls.ProcessIconControl.E_ICON_STATE max_rate_or_linear;

        public Controller()
        {
            Initialised = false;
        }

        public void Initialise()
        {
#if (LIVE)
            
            // transmit message requesting CAN address
            Program.mCAN.BootIdentity(CANControl.GetControllerCANAddress(), 0x00, 0x00, 0x00000000);

            Program.mCAN.SerialNumber(CANControl.GetControllerCANAddress(), CANReadWrite.READ, 0);
            for (byte Index = 0; Index < MAX_NUMBER_OF_RANGES; Index++)
            {
                Program.mCAN.RangeTypePosFS(Index, 0x00, 0.0);
            }
            for (byte Index = 0; Index < MAX_NUMBER_OF_RANGES; Index++)
            {
                Program.mCAN.RangeTypeNegFS(Index, 0x00, 0.0);
                Program.mCAN.SensorSerialNumber(Index, 0x00000000);
                Program.mCAN.NumberOfRanges(Index, 0x00);
                Program.mCAN.SensorGrade(Index, 0x00);
                Program.mCAN.CalHistory(Index, 1, 0, 0, 0, 0, 0, 0);
            }
            DkDownLoad = false;

            Program.mCAN.EnhancedMode(CANReadWrite.READ, 0, 0);
            Program.mCAN.StartReporting(1);
            Program.mCAN.OperationTime(CANReadWrite.READ, 0x00000000, 0);
            ThreadWatchDog = new System.Threading.Thread(new ThreadStart(ThreadWatchdogMethod));
            ThreadWatchDog.IsBackground = true;
            ThreadWatchDog.Start();
#endif
        }

        public void TimeAndDateUpdate()
        {
            if (!DkDownLoad)
            {
                SYSTEMTIME stPresent = new SYSTEMTIME();
                Program.MyInstrument.GetNow(ref stPresent);

                Program.mCAN.Time(CANReadWrite.WRITE, (byte)stPresent.wHour, (byte)stPresent.wMinute, (byte)stPresent.wSecond);
                Program.mCAN.Date(CANReadWrite.WRITE, (byte)stPresent.wDay, (byte)stPresent.wMonth, (byte)stPresent.wYear);
            }
        }

        public string GetSensorDescription(E_RANGE sensor)
        {

            string description = string.Empty;
            string mbar = Program.mMainView.mGeneral.TEXT("ID_UNITS_MBAR");
            string s = string.Empty;
            string s2 = string.Empty;
            double d = GetSensorBasePosFS(0);
            s = d.ToString();

            s2 = GetSensorTypeString((byte)sensor);

            switch (sensor)
            {
                case E_RANGE.CONTROL:

                    description = s + mbar + " " + s2;
                    break;

                case E_RANGE.SOURCE:

                    description = Program.mMainView.mGeneral.TEXT("ID_POSITIVE_SOURCE_G");
                    break;

                case E_RANGE.VACUUM:

                    description = Program.mMainView.mGeneral.TEXT("ID_NEGATIVE_SOURCE_G");
                    break;

                case E_RANGE.BAROMETRIC:

                    description = Program.mMainView.mGeneral.TEXT("ID_BAROMETRIC_SENSOR");
                    break;

                case E_RANGE.REFERENCE:

                    d = GetSensorBasePosFS(4);
                    s = d.ToString();
                    description = Program.mMainView.mGeneral.TEXT("ID_REFERENCE_SENSOR") + " " + s + mbar + " " + s2;
                    break;

                case E_RANGE.PSEUDO_ABS:

                    d = GetSensorBasePosFS(6);
                    s = d.ToString();

                    s2 = GetSensorTypeString(0);
                    description = s + mbar + " " + s2;

                    break;
            }

            return description;
        }

        public bool DkBarometerAvailable
        {
            get
            {
                bool bAvailable = GetSensorType(3) != E_SENSOR_TYPE.NONE ? true : false;
                return bAvailable;
            }
            set
            { }
        }

        public bool DkReferenceAvailable
        {
            get
            {
                bool bAvailable = GetSensorType(4) != E_SENSOR_TYPE.NONE ? true : false;
                return bAvailable;
            }
            set
            { }
        }

        public bool DkAbsoluteAvailable
        {
            get
            {
                bool bAvailable = GetSensorType(6) != E_SENSOR_TYPE.NONE ? true : false;
                return bAvailable;
            }
            set
            { }
        }


        public bool DkHostCommand
        {
            get { return this.bHostCommand; }
            set { bHostCommand = value; }
        }

        public ushort MyType
        {
            get { return this.mType; }
            set { mType = value; }
        }

        public E_INSTRUMENT_TYPE DkControllerID()
        {
            return mControllerID;
        }
        
        public void SetNumberOfRanges(byte Index, byte Ranges)
        {
            NumberOfRanges[Index] = Ranges;
        }

        public byte GetNumberOfRanges(byte Index)
        {
            return NumberOfRanges[Index];
        }

        public string GetSensorTypeString(byte Index)
        {
            string sensorTypeString = null;

            if (SensorType[Index] == E_SENSOR_TYPE.GAUGE) sensorTypeString = "g";
            else if (SensorType[Index] == E_SENSOR_TYPE.ABSOLUTE) sensorTypeString = "a";
            else if (SensorType[Index] == E_SENSOR_TYPE.DIFFERENTIAL) sensorTypeString = "d";
            else if (SensorType[Index] == E_SENSOR_TYPE.SEALED_GAUGE) sensorTypeString = "sg";
            else if (SensorType[Index] == E_SENSOR_TYPE.BAROMETRIC) sensorTypeString = "b";
            else if (SensorType[Index] == E_SENSOR_TYPE.PSEUDO_GAUGE) sensorTypeString = "g";
            else if (SensorType[Index] == E_SENSOR_TYPE.PSEUDO_ABS) sensorTypeString = "a";

            return sensorTypeString;
        }


        public E_SENSOR_TYPE GetSensorType(byte Index)
        {
            return SensorType[Index];
        }

        public void SetSensorType(byte Index, E_SENSOR_TYPE Type)
        {
            SensorType[Index] = Type;

            if (Index == 6)
            {
                E_RANGE range = Program.MyInstrument.GetRange();
                if (range == E_RANGE.PSEUDO_ABS)
                {
                    if (!Program.MyInstrument.mController.DkBarometerAvailable)
                    {
                        Program.MyInstrument.SetRange(E_RANGE.CONTROL);

                        Utils.MessageBoxExLib.MessageBoxArgs mb =
                                            new Utils.MessageBoxExLib.MessageBoxArgs("ID_GENERAL_CONTROLLER_ERROR",
                                            "ID_PLEASE_SWITCH_INSTRUMENT_OFF_",
                                            Utils.MessageBoxExLib.MessageBoxExButtons.None,
                                            Utils.MessageBoxExLib.MessageBoxExIcon.Stop,
                                            0,
                                            Utils.MessageBoxExLib.TimeoutResult.Timeout,
                                            null,
                                            true);

                        Program.mMessageBoxControl.OnEventMessageBox(mb);
                    }
                }
            }
        }

        public double GetSensorBasePosFS(byte Index)
        {
            return SensorBasePosFS[Index];
        }

        public void SetSensorBasePosFS(byte Index, double FS)
        {
            SensorBasePosFS[Index] = FS;
        }


        public double GetSensorCurrentUnitsPosFS(byte Index)
        {
            return Program.MyInstrument.ConvertFromBaseUnits(SensorBasePosFS[Index], false);
        }


        public double GetSensorCurrentUnitsPosFSpc(byte Index)
        {
            return Program.MyInstrument.ConvertFromBaseUnits(SensorBasePosFS[Index], true);
        }


        public double GetSensorProcessedPosFS(byte Index)
        {
            double posFS = Program.MyInstrument.ConvertFromBaseUnits(SensorBasePosFS[Index], true);
            double zero = Program.MyInstrument.ConvertFromBaseUnits(0, true);

            posFS -= zero;

            return posFS;
        }

        public double GetActualBasePosFS(byte Index)
        {
            return actual_base_pos_fs[Index];
        }

        public void SetActualBasePosFS(byte Index, double FS)
        {
            actual_base_pos_fs[Index] = FS;
        }

        public double GetSensorBaseNegFS(byte Index)
        {
            return SensorBaseNegFS[Index];
        }

        public void SetSensorBaseNegFS(byte Index, double FS)
        {
            SensorBaseNegFS[Index] = FS;
        }

        public double GetSensorCurrentUnitsNegFS(byte Index)
        {
            return Program.MyInstrument.ConvertFromBaseUnits(SensorBaseNegFS[Index], false);
        }


        public double GetSensorCurrentUnitsNegFSpc(byte Index)
        {
            return Program.MyInstrument.ConvertFromBaseUnits(SensorBaseNegFS[Index], true);
        }

        public double GetSensorProcessedNegFS(byte Index)
        {
            return Program.MyInstrument.mProcess.Calculate(SensorBaseNegFS[Index]);
        }

        public uint DkSerialNumber
        {
            get { return SerialNumber; }
            set { SerialNumber = value; }
        }

        public double DkBaseControlPressure
        {
            get { return BaseControlPressure; }
            set { BaseControlPressure = value; }
        }

        public double DkProcessedControlPressure
        {
            get { return Program.MyInstrument.mProcess.Calculate(BaseControlPressure); }
            set { }
        }

        public double DkBasePosSourcePressure
        {
            get { return BasePosSourcePressure; }
            set { BasePosSourcePressure = value; }
        }

        public double DkCurrentUnitsPosSourcePressure
        {
            get { return Program.MyInstrument.ConvertFromBaseUnits(BasePosSourcePressure, true); }
            set { }
        }

        public double DkBaseNegSourcePressure
        {
            get { return BaseNegSourcePressure; }
            set { BaseNegSourcePressure = value; }
        }

        public double DkCurrentUnitsNegSourcePressure
        {
            get { return Program.MyInstrument.ConvertFromBaseUnits(BaseNegSourcePressure, true); }
            set { }
        }

        public double DkBaseBarometerPressure
        {
            get { return BaseBarometerPressure; }
            set { BaseBarometerPressure = value; }
        }

        public double DkCurrentUnitsBarometerPressure
        {
            get { return Program.MyInstrument.ConvertFromBaseUnits(BaseBarometerPressure, true); }
            set { }
        }

        public double DkBaseReferencePressure
        {
            get { return BaseReferencePressure; }
            set { BaseReferencePressure = value; }
        }

        public double DkCurrentUnitsReferencePressure
        {
            get { return Program.MyInstrument.ConvertFromBaseUnits(BaseReferencePressure, true); }
            set { }
        }

        public double DkBasePseudoAbsPressure
        {
            get { return BasePseudoAbsPressure; }
            set { BasePseudoAbsPressure = value; }
        }

        public double DkProcessedPseudoAbsPressure
        {
            get { return Program.MyInstrument.mProcess.Calculate(BasePseudoAbsPressure); }
            set { }
        }

        public double DkBaseSetpoint
        {
            get { return BaseSetpoint; }
            set { BaseSetpoint = value; }
        }

        public double DkProcessedSetpoint
        {
            get { return Program.MyInstrument.mProcess.Calculate(BaseSetpoint); }
            set { }
        }

        public void SetSetpointLimits(ref double dUpperLimit, ref double dLowerLimit)
        {
            double dSensorUpperLimit = 0.0;
            double dSensorLowerLimit = 0.0;
            double dLimit = 0.0;

            dSensorUpperLimit = Program.MyInstrument.mController.GetSensorBasePosFS(0);
            dSensorLowerLimit = Program.MyInstrument.mController.GetSensorBaseNegFS(0);

            dLimit = dSensorUpperLimit * 1.05;
            if (Program.MyInstrument.GetRange() == E_RANGE.PSEUDO_ABS)
            {
                dLimit += 1000.0;
            }

            dUpperLimit = Program.MyInstrument.mProcess.Calculate(dLimit);

            if (dSensorLowerLimit > -1000.0)
            {
                dLimit = dSensorLowerLimit * 1.1;
                if (Program.MyInstrument.GetRange() == E_RANGE.PSEUDO_ABS)
                {
                    dLimit += 1000.0;
                }
            }
            else 
            { 
                dLimit = -1100.0;
                if (Program.MyInstrument.GetRange() == E_RANGE.PSEUDO_ABS)
                {
                    dLimit = 0.0;
                }
            }

            dLowerLimit = Program.MyInstrument.mProcess.Calculate(dLimit);

            if (Program.MyInstrument.GetSetpointLimitEnable(Program.MyInstrument.GetRange()) == 1)
            {
                if (Program.MyInstrument.GetSetpointLimitUpper(Program.MyInstrument.GetRange()) <
                                                               dUpperLimit)
                {
                    dUpperLimit = Program.MyInstrument.GetSetpointLimitUpper(Program.MyInstrument.GetRange());
                }

                if (Program.MyInstrument.GetSetpointLimitLower(Program.MyInstrument.GetRange()) >
                                                               dLowerLimit)
                {
                    dLowerLimit = Program.MyInstrument.GetSetpointLimitLower(Program.MyInstrument.GetRange());
                }

            }
        }


        public bool CheckSetpointLimits(double d)
        {
            double dUpperLimit = 0.0;
            double dLowerLimit = 0.0;

            System.String limit_string;

            SetSetpointLimits(ref dUpperLimit, ref dLowerLimit);

            if ((d > dUpperLimit) || (d < dLowerLimit))
            {
                string upperLimit = dUpperLimit.ToString(Program.MyInstrument.FormatSpec());
                string lowerLimit = dLowerLimit.ToString(Program.MyInstrument.FormatSpec());
                string pressureUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();

                limit_string = Program.mMainView.mGeneral.TEXT("ID_UPPER_LIMIT") + " = " + upperLimit + " " + pressureUnits + "\r\n" +
                               Program.mMainView.mGeneral.TEXT("ID_LOWER_LIMIT") + " = " + lowerLimit + " " + pressureUnits + "\r\n";

                Utils.MessageBoxExLib.MessageBoxArgs mb =
                        new Utils.MessageBoxExLib.MessageBoxArgs("ID_OUT_OF_RANGE",
                                                                 limit_string,
                                                                 Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                                                                 Utils.MessageBoxExLib.MessageBoxExIcon.Error,
                                                                 0,
                                                                 Utils.MessageBoxExLib.TimeoutResult.Cancel,
                                                                 null,
                                                                 false);
                Program.mMessageBoxControl.OnEventMessageBox(mb);

                return false;
            }

            return true;
        }


        public byte DkControllerMode
        {
            get { return ControllerMode; }
            set { ControllerMode = value; }
        }


        public byte DkIsolationValve
        {
            get { return IsolationValve; }
            set { IsolationValve = value; }
        }

        public double DkEffort
        {
            get { return dEffort; }
            set { dEffort = value; }
        }

        public double DkPPM
        {
            get { return dPPM; }
            set { dPPM = value; }
        }

        public int DkDiagCounts
        { get { return DiagCounts; }
          set { DiagCounts = value; }
        }

        public double DkDiagValue
        { get { return DiagValue; }
          set { DiagValue = value; }
        }

        public byte EnhancedMode
        { get { return enhanced_mode; }
          set { enhanced_mode = value; }
        }

        public byte DkCalState
        {
            get { return CalState; }
            set { CalState = value; }
        }

        public byte DkVentValve
        {
            get { return VentValve; }
            set { VentValve = value; }
        }

        public uint DkDiagPWM
        {
            get { return DiagPWM; }
            set { DiagPWM = value; }
        }

        public double DkVolume
        {
            get { return dVolume; }
            set { dVolume = value; }
        }

        public double Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }

        public bool DkPerformingValveCorrection
        {
            get { return PerformingValveCorrection; }
            set { PerformingValveCorrection = value; }
        }

        public void BiasValues(byte valve, byte index, uint ul)
        {
            bias_value[valve, index] = ul;
        }

        public void BiasValues(ref byte valve, ref byte index, ref uint ul)
        {
            ul = bias_value[valve, index];
        }

        public void ValveCorrectionValues(byte b1, byte b2, byte b3, byte b4)
        {
            Status = b1;
            Condition = b2;
            Valve = b3;
            Point = b4;
        }

        public void ValveCorrectionValues(ref byte b1, ref byte b2, ref byte b3, ref byte b4)
        {
            b1 = Status;
            b2 = Condition;
            b3 = Valve;
            b4 = Point;
        }

        public General.eSTATUS ZeroStatus
        {
            get { return zero_status; }
            set { zero_status = value; }
        }

        public bool DkZeroMsgBoxRequired
        {
            get { return ZeroMsgBoxRequired; }
            set { ZeroMsgBoxRequired = value; }
        }

        public General.eSTATUS VentStatus
        {
            get { return vent_status; }
            set { vent_status = value; }
        }

        public bool DkVentMsgBoxRequired
        {
            get { return VentMsgBoxRequired; }
            set { VentMsgBoxRequired = value; }
        }

        public bool DkSWTStatus
        {
            get { return SWTStatus; }
            set 
            { 
                 SWTStatus = value;
                Program.MyInstrument.mUI.SignalSwitchChangedState();
            }
        }

		public bool MWP()
        {
            if (Program.MyInstrument.mProcess.mMWP.DkAlarm)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public double DkSWTOpenValue
        {
            get { return SWTOpenValue; }
            set { SWTOpenValue = value; }
        }

        public double DkSWTClosedValue
        {
            get { return SWTClosedValue; }
            set { SWTClosedValue = value; }
        }

        public uint DkOperationTime
        { 
            get { return OperationTime; }
            set { OperationTime = value; }
        }
        
        public uint DkControlTime
        {
            get { return ControlTime; }
            set { ControlTime = value; Initialised = true; }
        }

        public DateTime GetdCalDate(byte Index)
        {
            int Year;
            int Month;
            int Day;

            Year = 2000 + bCalDate[Index, 2];
            if ((Year < 1) || (Year > 9999))
            {
                Year = 2000;
            }

            Month = bCalDate[Index, 1];
            if ((Month < 1) || (Month > 12))
            {
                Month = 1;
            }

            Day = bCalDate[Index, 0];
            if ((Day < 1) || (Day > 31))
            {
                Day = 1;
            }

            DateTime CalDatedTime = new DateTime(Year, Month, Day);
            return CalDatedTime;
        }



        public string GetsCalDate(byte Index)
        {
            string sDate = Program.mMainView.GetDateString(bCalDate[Index, 0],
                                                           bCalDate[Index, 1],
                                                           bCalDate[Index, 2]);
            string sTime = Program.mMainView.GetTimeString(bCalDate[Index, 3],
                                                           bCalDate[Index, 4],
                                                           bCalDate[Index, 5]);

            if (sDate == "00/00/00")
            {
                return Program.mMainView.mGeneral.TEXT("ID_NOT_CALIBRATED");
            }

            return sDate + " " + sTime;
        }

        public void SetCalDate(byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8)
        {
            if (b2 == 1)      // valid
            {
                bCalDate[b1, 0] = b3;
                bCalDate[b1, 1] = b4;
                bCalDate[b1, 2] = b5;
                bCalDate[b1, 3] = b6;
                bCalDate[b1, 4] = b7;
                bCalDate[b1, 5] = b8;

                // check calibration warning
                if ((b1 == 0) || (b1 == 3))
                {
                    DoCheckCalWarning(b1);
                }
            }
        }

        public double DkPPMOvershoot
        {
            get { return dPPMOvershoot; }
            set { dPPMOvershoot = value; }
        }

        public bool DkEEPROMInit
        {
            get { return EEPROMInit; }
            set { EEPROMInit = value; }
        }

        public uint GetSensorSerialNumber(byte Index)
        {
            return SensorSerialNumber[Index];
        }

        public void SetSensorSerialNumber(byte Index, uint SerialNumber)
        {
            SensorSerialNumber[Index] = SerialNumber;
        }

        public double DkTimeToSetpoint
        {
            get { return dTimeToSetpoint; }
            set { dTimeToSetpoint = value; }
        }

        public double DkMeasuredSlew
        {
            get { return dMeasuredSlew; }
            set { dMeasuredSlew = value; }
        }

        public void SetGrade(byte Index, byte grade)
        {
            Grade[Index] = grade;
        }

        public byte GetGrade(byte Index)
        {
            return Grade[Index];
        }

        public double DkRampAim
        {
            get { return dRampAim; }
            set { dRampAim = value; }
        }

        public void UpgradeFunction()
        {
            Utils.MessageBoxExLib.MessageBoxArgs mb =
                                            new Utils.MessageBoxExLib.MessageBoxArgs(
                                            "ID_CONFIRM_SOFTWARE_UPGRADE",
                                            "ID_ARE_YOU_SURE__UPGRADE_MODULE_",
                                            Utils.MessageBoxExLib.MessageBoxExButtons.YesNo,
                                            Utils.MessageBoxExLib.MessageBoxExIcon.Question,
                                            0,
                                            Utils.MessageBoxExLib.TimeoutResult.Timeout,
                                            new Utils.MessageBoxExLib.ResponseDelegate(ReplyControllerUpgrade),
                                            false);
            Program.mMessageBoxControl.OnEventMessageBox(mb);
        }

        private void ReplyControllerUpgrade(string reply)
        {
            if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))  // Yes button
            {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo("Hard Disk\\Controller\\");
                if (dir.Exists)
                {
                    Program.MyInstrument.mPuScreenText.WriteScreenTextFile(false, true);

                    mDownloadView = new DPI.Utilities.DownloadView(Program.mMainView.mGeneral.TEXT("ID_MODULE_SOFTWARE_UPGRADE"));
                    mDownloadView.BringToFront();
                    mDownloadView.Show();

                    DkDownLoad = true;

                    	uint val = 0x00024EE0;
                    	Program.mCAN.DownloadMode(CANControl.GetControllerCANAddress(), CANReadWrite.WRITE, val);
                }
                else
                {
                    Utils.MessageBoxExLib.MessageBoxArgs mb =
                                            new Utils.MessageBoxExLib.MessageBoxArgs(
                                            "ID_FILE_NOT_FOUND",
                                            "ID_PLEASE_ENSURE_USB_WITH_",
                                            Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                                            Utils.MessageBoxExLib.MessageBoxExIcon.Hand,
                                            0,
                                            Utils.MessageBoxExLib.TimeoutResult.Timeout,
                                            null,
                                            false);
                    Program.mMessageBoxControl.OnEventMessageBox(mb);
                }
            }
        }


        public void DownloadMode(uint Mode)
        {
            if (Mode == 1)
            {
                Program.mCAN.DownloadStatus(CANControl.GetControllerCANAddress(), CANReadWrite.WRITE, 1, 0);
                tDownload = new System.Threading.Thread(new System.Threading.ThreadStart(this.Download));
                tDownload.Start();
            }
            else
            {
                Program.mCAN.DownloadMode(CANControl.GetControllerCANAddress(), CANReadWrite.READ, 0);
            }
        }

        public void DownloadStatus(byte operation, byte Status)
        {
            if ((operation == 1) && (Status == 1))
            {
                if (DkDownLoad)
                {
                    SoftwareUpgradeComplete();
                    mDownloadView.FnDownloadComplete();
                }
            }
            else if ((operation == 1) && (Status == 0))
            {
                Program.mCAN.DownloadStatus(CANControl.GetControllerCANAddress(), CANReadWrite.READ, 1, 0);
            }
        }

        public void DownloadData(byte Status)
        {
            if (Status == 1)
            {
                mDownloadEvent.Set();
            }
            else
            {
                tDownload.Abort();
                SoftwareUpgradeFailed();
            }
        }
        
        private void Download()
        {
            List<string> myBXfiles = new List<string>();

            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo("Hard Disk\\Controller\\");
            System.IO.FileInfo[] files = dir.GetFiles();
            
            DateTime csDate = new DateTime();

            int index = 0;

            myBXfiles.Clear();
            foreach (System.IO.FileInfo f in files)
            {
                myBXfiles.Add(f.Name);
                if (f.CreationTime > csDate)
                {
                    csDate = f.CreationTime;
                    index = myBXfiles.IndexOf(f.Name);
                }
            }

            if (myBXfiles.Count == 0)
            {
                SoftwareUpgradeFailed();
                return;
            }

            string filename = ("Hard Disk\\Controller\\" + myBXfiles[index]);

            System.IO.FileStream fileStream = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.StreamReader streamReader = new System.IO.StreamReader(fileStream);

            string fileString;

            fileString = streamReader.ReadToEnd();
            if (fileString != null)
            {
                int len = fileString.Length;
                byte[] data = new byte[8];

                for (uint i = 0, j = 0; (i + j) < len; i += 8)
                {
                    data[0] = 0;
                    data[1] = 0;
                    data[2] = 0;
                    data[3] = 0;
                    data[4] = 0;
                    data[5] = 0;
                    data[6] = 0;
                    data[7] = 0;

                    for (j = 0; ((j < 8) && ((i + j) < len)); j++)
                    {
                        data[j] = (byte)fileString[(int)(i + j)];
                    }

                    j = 0;

                    Program.mCAN.DownloadData(CANControl.GetControllerCANAddress(), data[0], data[1], data[2], data[3], data[4], data[5], data[6], data[7]);

                    if ((i % 32) == 0)
                    {
                        mDownloadView.Tick((int)(i * 100) / len);
                    }
                    mDownloadEvent.WaitOne();
                }
            }
            else
            {
                SoftwareUpgradeFailed();
            }
            Program.mCAN.DownloadStatus(CANControl.GetControllerCANAddress(), CANReadWrite.READ, 1, 0);
            tDownload.Abort();
        }

        private void SoftwareUpgradeComplete()
        {
            DkDownLoad = false;

            Utils.MessageBoxExLib.MessageBoxArgs mb =
                                                new Utils.MessageBoxExLib.MessageBoxArgs(
                                                "ID_SOFTWARE_UPGRADE_COMPLETE",
                                                "ID_THE_INSTRUMENT_MUST_",
                                                Utils.MessageBoxExLib.MessageBoxExButtons.None,
                                                Utils.MessageBoxExLib.MessageBoxExIcon.Information,
                                                0,
                                                Utils.MessageBoxExLib.TimeoutResult.Timeout,
                                                null,
                                                true);
            Program.mMessageBoxControl.OnEventMessageBox(mb);
        }

        private void SoftwareUpgradeFailed()
        {
            DkDownLoad = false;

            Utils.MessageBoxExLib.MessageBoxArgs mb =
                                            new Utils.MessageBoxExLib.MessageBoxArgs(
                                            "ID_SOFTWARE_UPGRADE_FAILED", 
                                            "ID_NEW_SOFTWARE_NOT_FOUND_",
                                            Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                                            Utils.MessageBoxExLib.MessageBoxExIcon.Error,
                                            0,
                                            Utils.MessageBoxExLib.TimeoutResult.Timeout,
                                            null,
                                            true);
            Program.mMessageBoxControl.OnEventMessageBox(mb);
        }


        public void CheckCalWarning()
        {
            CalDue =  DoCheckCalWarning(0);
            CalDue |= DoCheckCalWarning(3);
        }

        public bool DoCheckCalWarning(int Range)
        {
            bool bWarning = false;
            int iCheckCalWarning = 0;

            // check if cal warning enabled
            iCheckCalWarning = Program.MyInstrument.GetDueReminderEnable();

            // check cal warning
            if (iCheckCalWarning == 1)
            {
                if (GetSensorType((byte)Range) != E_SENSOR_TYPE.NONE)
                {
                    DateTime dCalDate = Program.MyInstrument.mController.GetdCalDate((byte)Range);

                    uint CalPeriod = 0;
                    CalPeriod = Program.MyInstrument.GetCalibrationPeriod(); // get period for calibration due date in days

                    DateTime dCalDueDate = dCalDate.AddDays((double)CalPeriod);

                    uint nWarndays = 0;
                    nWarndays = Program.MyInstrument.GetDueReminder(); // get days for warning to due date in days

                    TimeSpan tDaysToSetAlarm = new TimeSpan((int)nWarndays, 0, 0, 0);
                    DateTime dAlarmWarnDate = dCalDueDate.Subtract(tDaysToSetAlarm);

                    DateTime dPresentDate = Program.MyInstrument.GetNow();

                    // check if now >= (due date - warn period)
                    if (dCalDate.Year != 2000) 
                    {
                        if (DateTime.Compare(dAlarmWarnDate, dPresentDate) < 0)
                        {
                            string sRange = "";
                            string s = Program.mMainView.mGeneral.TEXT("ID_CALIBRATION_DUE");
                            string sDueDate = Program.MyInstrument.GetDateString((byte)dCalDueDate.Day, (byte)(dCalDueDate.Month), (byte)(dCalDueDate.Year - 2000));
                            string str;

                            switch (Range)
                            {
                                case 0:
                                    sRange = Program.mMainView.mGeneral.TEXT("ID_CONTROL_SENSOR");
                                    break;

                                case 3:
                                    sRange = Program.mMainView.mGeneral.TEXT("ID_BAROMETRIC_SENSOR");
                                    break;

                                case 4:
                                    sRange = Program.mMainView.mGeneral.TEXT("ID_REFERENCE_SENSOR");
                                    break;
                            }

                            str = Program.mMainView.mGeneral.TEXT("ID_CALIBRATION_REMINDER") + "\r\n" + sRange + "\r\n\r\n" + s + ": " + sDueDate;

                            Utils.MessageBoxExLib.MessageBoxArgs mb =
                                new Utils.MessageBoxExLib.MessageBoxArgs(
                                GetDescription(),
                                str,
                                Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                                Utils.MessageBoxExLib.MessageBoxExIcon.Information,
                                5000,
                                Utils.MessageBoxExLib.TimeoutResult.Timeout,
                                null,
                                false);
                            Program.mMessageBoxControl.OnEventMessageBox(mb);

                            bWarning = true;
                        }
                    }
                }
            }
            return bWarning;
        }

        public double GetMinimumSlewRate()
        {
            int numberOfDigits = Program.MyInstrument.GetNumberOfDigits();
            string resolutionString = Program.MyInstrument.FormatSpec(Program.MyInstrument.CalcResolution(numberOfDigits, true));
            resolutionString = resolutionString.Substring(0, resolutionString.Length - 1);
            resolutionString += "1";

            return Convert.ToDouble(resolutionString);
        }

        public double GetMaximumSlewRate()
        {
            double maxRate = 0.0;

            maxRate = Program.MyInstrument.mController.GetSensorProcessedPosFS(0);

            if (Program.MyInstrument.GetSlewRateUnits(Program.MyInstrument.GetRange()) == 1)
            {
                // convert to units per minute
                maxRate *= 60.0;
            }

            return maxRate;
        }

        public double GetMinimumVentRate()
        {
            int numberOfDigits = Program.MyInstrument.GetNumberOfDigits();
            string resolutionString = Program.MyInstrument.FormatSpec(Program.MyInstrument.CalcResolution(numberOfDigits, true));
            resolutionString = resolutionString.Substring(0, resolutionString.Length - 1);
            resolutionString += "1";

            return Convert.ToDouble(resolutionString);
        }

        public double GetMaximumVentRate()
        {
            double maxRate = 0.0;

            maxRate = Program.MyInstrument.mController.GetSensorProcessedPosFS(0);

            if (Program.MyInstrument.GetVentRateUnits(Program.MyInstrument.GetRange()) == 1)
            {
                // convert to units per minute
                maxRate *= 60.0;
            }

            return maxRate;
        }

        public bool TriggerRelay
        {
            get { return bTriggerRelay; }
            set { bTriggerRelay = value; }
        }

        public bool CalDue
        {
            get { return caldue; }
            set { caldue = value; }
        }

        public bool OverRange
        {
            get { return over_range; }
            set { over_range = value; }
        }

        public bool Initialised
        {
            get { return bInitialised; }
            set { bInitialised = value; }
        }

        public override string GetDescription()
        {
            return Program.mMainView.mGeneral.TEXT("ID_MODULE");
        }

        public DPI.Controls.ProcessIconControl.E_ICON_STATE MaxRateOrLinear
        {
            get { return max_rate_or_linear; }
            set { max_rate_or_linear = value; }
        }
    }
}
