/*
 * Runs the instrument's main screen. It fills the shared mRange table with sensor and pseudo
 * ranges reported by the native DPIFunction library, builds the view for the current task and
 * drives periodic work from timers. DMainView_Load creates the menu, entry controls and
 * communication links in a fixed order with pauses. It then calls UIInitialise, whose
 * DisplayNewTaskView waits for sensors on first use (or closes the running task later), sets menu
 * availability and starts readings through DPIChangeRange. Readings pass from DPIGetReading
 * through ViewUpdateFunction into mRange. One timer feeds the barograph data series and another
 * drives relay contacts over CAN, while barometer order is kept in a comma-separated sensor file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DPI.Menu;
using DPI.Utilities;
using DPI.ImagesPng;
using DPI.GlobalSetup.Calibration;
using DPI.GlobalSetup.Calibration.UserCalibration;
using DPI.Task;
using DPI.Task.Basic;
using DPI.Task.Aeronautical;
using DPI.Task.LKT;
using DPI.Task.SWT;
using DPI.Task.AirField;
using DPI.Task.Barometer;
using DPI.GlobalSetup.Calibration.Service;
using DPI.GlobalSetup.SaveRecall;
using System.Threading;
using System.IO;
using Instrument;
using DPI.VXI;
using DPI.Controls;
using Graph;
using Utils.MessageBoxExLib;
using DPI.CommandParser;

namespace DPI.View
{
    /// <summary>
    /// Class view for main screen.
    /// </summary>
    public partial class DMainView : DView
    {
        /// <summary>
        /// Return codes of the DPIFunction library calls.
        /// </summary>
        public enum E_RETURN_CODES { RET_RANGE_OK }

        #region definitions
        /// <summary>
        /// Lets DisplayNewTaskView re-enter itself through Control.Invoke when it is called from a
        /// thread other than the UI thread.
        /// </summary>
        public delegate void DisplayHandler(E_INITIALISE e);
        #endregion

        #region class variables

        /// <summary>
        /// Number of entries queued in mPseudoFunctions. The last setter of each queued entry
        /// post-increments it, and the methods that place pseudo ranges reset it to 0 afterwards,
        /// so the next build starts again at the first queue entry.
        /// </summary>
        public int miPseudoRange = 0;
        public int CurrentRange;
        /// <summary>
        /// Indexed by the integer value of E_RANGE, so the code casts freely between a slot index
        /// and E_RANGE. Physical sensors sit at RANGE_SPI1 to RANGE_SPI3. Pseudo ranges built from
        /// gauge sources start at slot 7 and those from absolute or barometer sources at slot 9. A
        /// computed slot of 11 or more is skipped. All eleven Range objects are created in
        /// InitializeComponent before anything reads them.
        /// </summary>
        public Range[] mRange = new Range[11];
        /// <summary>
        /// Rebuilt by ListVoltFreeContacts from Program.GetVFC(0) and GetVFC(1); outputs that come
        /// back null are left out.
        /// </summary>
        private List<VFC> volt_free_contacts = new List<VFC>();
        /// <summary>
        /// Rebuilt by ListAnalogueOPs from Program.GetAnalogueOP(0) and GetAnalogueOP(1); outputs
        /// that come back null are left out.
        /// </summary>
        private List<AnalogueOP> analogue_outputs = new List<AnalogueOP>();
        /// <summary>
        /// Static, so a single image loader is shared by every instance and created together with
        /// the class.
        /// </summary>
        public static DPI.ImagesPng.LoadImages mLoadImages = new DPI.ImagesPng.LoadImages();
        /// <summary>
        /// Queue of up to four source sensors whose pseudo ranges are still to be written into
        /// mRange. It is filled and drained by AddPseudoRange and the related methods, with
        /// miPseudoRange as its fill count.
        /// </summary>
        public Range[] mPseudoFunctions = new Range[4];
        /// <summary>
        /// Copy of all eleven mRange entries, connected or not, sorted by RangeComparer in
        /// SortRanges. DPIFindRange takes its first entry as the default range, so the comparer's
        /// order decides which sensor a task falls back to.
        /// </summary>
        public List<Range> eListRanges = new List<Range>();
        public bool bReadyToRun = false;
        /// <summary>
        /// Set by DPIFindRange when the main area has no range to show.
        /// </summary>
        public bool bNoSensorsFound = false;

        /// <summary>
        /// Both arrays are indexed by E_DISPLAY_AREA cast to int and hold five slots.
        /// SetFunctionReady can mark an area ready only after its initialised flag is true. The
        /// barograph timer samples only once the MAIN area is ready.
        /// </summary>
        public bool[] bFunctionInitialised = {false, false, false, false, false};
        public bool[] bFunctionReady = {false, false, false, false, false};
        public E_INSTRUMENT_TASK eLastTask;
        /// <summary>
        /// Chooses the wording of the wait message in ChangeTask and is cleared there after each
        /// per-task change.
        /// </summary>
        public bool bDisplayModeChanging;
        public bool bDefaultSettings = false;
        public int iMessageCount = 2;

        // NumberEntry bars and alarms
        #region
  
        private MyMessageWindow MyMsgWin;

        /// <summary>
        /// Created in DMainView_Load. Every ItemAvailable call in DisplayNewTaskView and
        /// UIInitialise depends on it, so those must run after the load handler has built it.
        /// </summary>
        public cMenu mMenu;
        public NumberEntry mNumberEntry;
        public AlphaEntry mAlphaEntry;
        public DPI.Task.ParameterEntry mParameterEntry;
        public Correction mCorrection;
        public ANOPCorrection mANOPCorrection;
        public ANOPVerification mANOPVerification;
        public ZeroView mZeroView;
        public ProgressView mProgressView;
        public ErrorMessage mErrorMessage;

        public General mGeneral;

        public Backlight mBacklight;

        public static Serial.View.SerialDiagnosticsView mSerialDiagnosticsView = null;
        /// <summary>
        /// Raised with no arguments after each reading that ViewUpdateFunction stores; nothing is
        /// raised while no handler is attached.
        /// </summary>
        public event DPI.Task.Barometer.BarographTaskView.DisplayGraphReadingHandler UpdateGraphReading;

        public DPI.GlobalSetup.Status.FaultHistory mFaultHistory;
        public DPI.GlobalSetup.Calibration.Service.UseLogHistory mUseLogHistory;
        public DPI.GlobalSetup.Status.ZeroHistory mZeroHistory;
        public SoftwareHistory mSoftwareHistory;
        public HardwareHistory mHardwareHistory;
        public DPI.GlobalSetup.Status.CalibrationHistory mCalHistory;
        public DPI.GlobalSetup.Status.AOCalibrationHistory mAOCalHistory;
        public DPI.GlobalSetup.Status.EthernetHistory mEthernetHistory;
        public RecallParameters mRecallParameters;
        public GeneralDiagnostics mGeneralDiagnostics;
        public VFCDiagnostics mVFCDiagnostics;
        public SensorDiagnostics mSensorDiagnostics;
        public DPI.DataLog.DataLogging mDataLogging;

        /// <summary>
        /// Null until the first DisplayNewTaskView. That null state makes DisplayNewTaskView run
        /// FirstTask instead of ChangeTask, and several checks below guard against it.
        /// </summary>
        public DPI.Task.BaseTaskView mTaskView;

        public DView ActiveView;
        public System.Resources.ResourceManager RMSounds;
        /// <summary>
        /// Static, and set in the constructor from the DPI.KeySounds resource entry named TchLoud;
        /// each new instance overwrites it.
        /// </summary>
        public static object TchLoudWav;

        /// <summary>
        /// Platform-invoke entry points. SetSystemPowerState comes from coredll.dll, DoFanControl
        /// and GetTemperature from IEEEParser.dll, and the rest from DPIFunction.dll. The callers
        /// in this class pass E_RANGE and E_DISPLAY_AREA values cast to int as the range and area
        /// arguments.
        /// </summary>
        public static class DLL
        {
            public const int POWER_STATE_RESET = 0x00800000;
            public const int POWER_STATE_BOOT = 0x00080000;
            public const int POWER_FORCE = 0x00001000;

            /// <summary>
            /// Forces a reset
            /// </summary>
            [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError = true)]
            public static extern int SetSystemPowerState(string psState, int StateFlags, int Options);


            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPICreate();
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIRun();
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIRunFunction(int FunctionArea, int FunctionType, int PseudoFunctionType);
            /// <summary>
            /// Function receives the index of the range the reading belongs to. ViewUpdateFunction
            /// uses it to pick the mRange slot, so the slot written is the one the library reports,
            /// not one chosen by the caller.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetReading(int iArea, int iChannelIndex, ref int Function, ref double dReading, ref double dMax, ref double dMin, ref int CalPoints);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIStopFunction(int iArea);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIShutdownFunction(int iFunction);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIResetPeak(int Function);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPISetPressureFilter(int Function, int bFilterEnable, double dStep, double dFrequency);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern bool DPIGetImmediateReading(int iArea, int iChannelIndex, ref double dValue);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern bool DPIGetImmediateReadingAndUpdateCount(int Function, int channel, ref double dValue, ref uint iUpdateCount);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern bool DPIGetPressureInfo(int iRange, ref double dNewValue, ref double dOldValue, ref double dTimeStamp, int iMach);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPISetAeroRanges(int iAltRange, int iAltRangeType, int iAirspeedRange, int iCasRangeType);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPISetManufactureGrade(int iFunctionType, byte[] sGrade);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetChannelFullScale(int iFunctionType, int iChannel, ref double dNegFS, ref double dPosFS);
            /// <summary>
            /// sGrade and sBrand are written into caller-supplied StringBuilder buffers, whose
            /// capacity bounds the text the library can return. AddRange passes the shared
            /// CharString and CharStringBrand here.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetSensorType(int iFunctionType, ref byte sType, ref byte tType, 
                                                      ref int lSerialNo, System.Text.StringBuilder sGrade, 
                                                      System.Text.StringBuilder sBrand, ref bool iAbsoluteAvailable);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPICheckForBarometer(ref bool bBarometerPresent, int iIndex);
            /// <summary>
            /// The return value is an E_RANGE number for the barometer. BarometerType receives a
            /// Range_Tag index telling which kind of barometer was found, and IndexR receives its
            /// position.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPICheckForBarometerNew(ref bool bBarometerPresent, int iIndex, ref int BarometerType, 
                                                             int SerialNo, ref int SerialNoR, ref int IndexR);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetSensorsCount();
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIZeroReading(int iFunction);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPISetCalMode(int iRange);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetCalMode(int iRange);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetInstrumentCalMode();
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPISetCalpoint(int iCalPoint, double dCalPointValue);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetBridgeAndDiodeCountsAndMV(int Function, ref double dBridgeCounts, ref double dDiodeCounts, ref double dBridgeOrFreq_mV_Hz, ref double dDiodemV, ref uint uRefCounts, ref uint uReadInterval);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIPrepareBridgeAndDiodeCountsAndMV(int Function);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIPrepareStatus(int iFunction);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetStatus(int Function, ref int iStatus);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetSensorApplicationVersion(int iFunctionType, System.Text.StringBuilder String);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetCalibrationData(int Function, ref CalibrationStruct CalibrationData);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIPrepareCalibrationData(int Function);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIAcceptCal();
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIEndCalMode();
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPISaveCalDate(int iRange);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIRetrievePreviousCal(int iRange);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetCalHistory(CallBackCH UpdateCalHistory, int iRange, int Index, ref SYSTEMTIME sSystemTime);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern uint DPIGetTickCount(int iRange);
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern bool DebugOpen();
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern bool ToggleLED();
            [System.Runtime.InteropServices.DllImport("DPIFunction.dll")]
            public static extern int DPIGetPressureCount();
            [System.Runtime.InteropServices.DllImport("IEEEParser.dll")]
            public static extern bool DoFanControl(bool bFirst);
            [System.Runtime.InteropServices.DllImport("IEEEParser.dll")]
            public static extern sbyte GetTemperature();
            /// <summary>
            /// Shared static buffers for DPIGetSensorType, with 256 and 24 characters of capacity.
            /// Callers copy them out with ToString right after the call, because the next call
            /// overwrites them.
            /// </summary>
            public static System.Text.StringBuilder CharString = new System.Text.StringBuilder(256);
            public static System.Text.StringBuilder CharStringBrand = new System.Text.StringBuilder(24);

        }

        #endregion
        #endregion
      

        #region timers
        /// <summary>
        /// Ticks every second from InitializeComponent on and runs ProcessContacts.
        /// </summary>
        private System.Windows.Forms.Timer VFCTimer;
       
        /// <summary>
        /// Ticks every second and appends a main-area reading to Program.mDataseries through
        /// BarographTimer_Tick.
        /// </summary>
        private System.Windows.Forms.Timer BarographTimer;
        #endregion

        /// <summary>
        /// Counts AddRange calls; nothing in this class resets it.
        /// </summary>
        public int AddRangeIndex = 0;

        /// <summary>
        /// Set by AddRange only for a barometer of the BAROMETER_42_INDEX kind. Together with a
        /// full sensor count, it is the condition for building pseudo ranges there.
        /// </summary>
        public bool BarometerFlag = false;

        /// <summary>
        /// Range of that barometer, passed to AddPseudoRange once all sensors are in.
        /// </summary>
        public E_RANGE BaroRange = new E_RANGE();

        public bool PseudoRangeDone = false;

        /// <summary>
        /// Loop counter for the barometer scan in AddRange_old. It is static, so all instances
        /// share it.
        /// </summary>
        private static int iBarometerCount = 0;

        /// <summary>
        /// Set at the end of every DisplayNewTaskView, the first time at power-up.
        /// </summary>
        public static bool bUIInitDone = false;

        /// <summary>
        /// Guards task changes. ChangeTask waits while it is true, then sets it before closing the
        /// old view. DisplayNewTaskView clears it once the new view is running, so the two must
        /// always run as a pair.
        /// </summary>
        public static bool bLockUpdates = false;

        #region functions

        /// <summary>
        /// Interface to DPI function library for range indexing
        /// </summary>
        /// <param name="eRange"></param>
        public void AddRange(E_RANGE eRange)
        {
            double d1 = 0;
            double d2 = 0;
            byte iSType = 0;
            byte iTType = 0;
            int SerialNo = 0;
            int iSensorsCount;
            E_RANGE eR;
           
            bool bBarometerPresent = false;
            bool bAbsoluteAvailable = false; 
                        
            // Full scale for channel 0. d1 receives the negative limit and d2 the positive one, as
            // the SetNegFS and SetPosFS calls below show.
            DLL.DPIGetChannelFullScale((int)eRange, 0, ref d1, ref d2);
            DLL.DPIGetSensorType((int)eRange, ref iSType, ref iTType, ref SerialNo, DLL.CharString, DLL.CharStringBrand, ref bAbsoluteAvailable);
                       
            // The slot is marked connected before its details are filled, so GetRangesConnected
            // below already counts it.
            Program.mMainView.mRange[(int)eRange].SetSensorConnected(true);
            // The barometer range keeps the sensor type it already has; every other range takes
            // both type bytes from the library.
            if (eRange != Range.GetBarometerRange())
            {
                Program.mMainView.mRange[(int)eRange].SetSensorType((byte)iSType, (byte)iTType);
            }
            Program.mMainView.mRange[(int)eRange].SetSensorFormatType((byte)iTType);
            Program.mMainView.mRange[(int)eRange].SetSerialNumber(SerialNo);          
            Program.mMainView.mRange[(int)eRange].SetManufGrade((string)DLL.CharString.ToString());       
            Program.mMainView.mRange[(int)eRange].SetBrandName((string)DLL.CharStringBrand.ToString());              
            Program.mMainView.mRange[(int)eRange].SetPosFS(d2);
            Program.mMainView.mRange[(int)eRange].SetNegFS(d1);
            Program.mMainView.mRange[(int)eRange].SetRangeIndex(eRange);                 
            // The global range count goes up once per call, so adding the same range twice counts
            // it twice.
            Range.IncNoOfRanges();

            Program.mMainView.mRange[(int)eRange].GetSensorConnected();
            int index = -1;
            int SerialNoR = -1;
            AddRangeIndex++;
            int indexR = -2;
            // Read on every call so that pseudo ranges are built only when the last reported
            // sensor has been added.
            iSensorsCount = DLL.DPIGetSensorsCount();
            // The serial number of the sensor just added is passed in. index receives the
            // barometer kind as a Range_Tag value and indexR its position; if the library leaves
            // them untouched they keep their starting values of -1 and -2, which match no branch
            // below.
            eR = (E_RANGE)DLL.DPICheckForBarometerNew(ref bBarometerPresent, 0, ref index, SerialNo,
                                                      ref SerialNoR, ref indexR);

            if (bBarometerPresent == true)
            {
                // Three barometer kinds are handled. The 1300 and 2600 kinds write their full
                // scale onto the range being added and give eR the matching sensor and range type
                // with barometer index 0. The 42 kind writes 1150 onto eR itself, marks the
                // barometer available, takes indexR as its index, stores eR in BaroRange and sets
                // BarometerFlag. The 1300 and 42 kinds also run CheckForTerpsAbsolute on the range
                // being added.
                if (index == (int)Range_Tag.ABSOLUTE_1300_42_INDEX)
                {
                    Program.mMainView.mRange[(int)eRange].SetPosFS(1300);
                    Program.mMainView.mRange[(int)eR].SetSensorType((byte)E_SENSOR_TYPE.BAROMETER1300);
                    Program.mMainView.mRange[(int)eR].SetRangeType(E_RANGE_TYPE.BAROMETER1300);
                    Program.mMainView.mRange[(int)eR].SetBarometerIndex(0);                                     
                    Program.mMainView.mRange[(int)eRange].CheckForTerpsAbsolute();                       
                }
                else if (index == (int)Range_Tag.BAROMETER_42_INDEX)
                {
                    Program.mMainView.mRange[(int)eR].SetPosFS(1150);
                    Range.SetBarometerAvailable(E_AVAILABILITY.PRESENT, eR);
                    Program.mMainView.mRange[(int)eR].SetSensorType((byte)E_SENSOR_TYPE.BAROMETER);
                    Program.mMainView.mRange[(int)eR].SetRangeType(E_RANGE_TYPE.BAROMETER);
                    Program.mMainView.mRange[(int)eR].SetBarometerIndex(indexR);                  
                    BaroRange = eR;
                    Program.mMainView.mRange[(int)eRange].CheckForTerpsAbsolute();
                    BarometerFlag = true;
                }
                else if (index == (int)Range_Tag.ABSOLUTE_2600_42_INDEX)
                {
                    Program.mMainView.mRange[(int)eRange].SetPosFS(2600);
                    Program.mMainView.mRange[(int)eR].SetSensorType((byte)E_SENSOR_TYPE.BAROMETER2600);
                    Program.mMainView.mRange[(int)eR].SetRangeType(E_RANGE_TYPE.BAROMETER2600);
                    Program.mMainView.mRange[(int)eR].SetBarometerIndex(0);                      
                }                         
            }

            // Example: the library reports 3 sensors. After the third AddRange, GetRangesConnected
            // returns 3, and if a 42-kind barometer was seen, pseudo ranges are rebuilt around
            // BaroRange. Earlier calls, with fewer slots connected, skip this step.
            if (iSensorsCount == this.GetRangesConnected() && Program.mMainView.BarometerFlag == true)
            {
                AddPseudoRange(BaroRange);
            }

        }

        /// <summary>
        /// Counts connected slots from RANGE_SPI1 to RANGE_SPI3 only; pseudo and external ranges
        /// are never counted, even when marked connected.
        /// </summary>
        public int GetRangesConnected()
        {
            int Ret = 0;

            for (E_RANGE eRange = E_RANGE.RANGE_SPI1; eRange <= E_RANGE.RANGE_SPI3; eRange++)
            {
                if (Program.mMainView.mRange[(int)eRange].GetSensorConnected())
                {
                    Ret++;
                }
            }

            return Ret;
        }

        /// <summary>
        /// Counts connected SPI slots whose type is absolute or one of the three barometer types;
        /// gauge sensors are not counted.
        /// </summary>
        public int GetAbsSensorsConnected()
        {
            int Ret = 0;

            for (E_RANGE eRange = E_RANGE.RANGE_SPI1; eRange <= E_RANGE.RANGE_SPI3; eRange++)
            {
                if (Program.mMainView.mRange[(int)eRange].GetSensorConnected())
                {
                    if (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ||
                        Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER ||
                        Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 ||
                        Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
                    {
                        Ret++;
                    }
                }
            }

            return Ret;
        }

        /// <summary>
        /// Reads the sensor file named by slot 1 into memory, then compares the first
        /// comma-separated field of each line, parsed as an integer, with the given serial. It
        /// returns true at the first match and false when no line matches or the file does not
        /// exist. A blank line or a non-numeric first field makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        public bool CheckIfSensorIsInFile(int SerialNumberIn)
        {
            bool bRet = false;
            StreamReader sensorFileStream;
            List<string> lines = new List<string>();
            string[] sa;
            string line = String.Empty;
            int fileCount = 0;
            string fileName = Program.mMainView.mRange[1].GetSensorFileName();

            if (File.Exists(fileName))
            {
                using (sensorFileStream = new StreamReader(fileName, Encoding.Default))
                {
                    while ((line = sensorFileStream.ReadLine()) != null)
                    {
                        lines.Add(line);
                        fileCount++;
                    }
                    sensorFileStream.Close();
                }

                for (int x = 0; x < fileCount; x++)
                {
                    sa = lines[x].Split(new Char[] { ',' });
                    if (Convert.ToInt32(sa[0]) == SerialNumberIn)
                    {
                        bRet = true;
                        break;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Returns false at the first connected absolute or barometer sensor whose serial is
        /// missing from the sensor file. It returns true when every such sensor is listed or when
        /// none is connected. The file is re-read once for each qualifying sensor.
        /// </summary>
        public bool CheckIfRestartIsRequired()
        {
            bool bRet = true;

            if(GetAbsSensorsConnected() > 0)
            {
                for (E_RANGE eRange = E_RANGE.RANGE_SPI1; eRange <= E_RANGE.RANGE_SPI3; eRange++)
                {
                    if (Program.mMainView.mRange[(int)eRange].GetSensorConnected())
                    {
                        if (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ||
                            Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER ||
                            Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 ||
                            Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
                        {
                            int SerialNumber = Program.mMainView.mRange[(int)eRange].GetSerialNumber();
                            if (CheckIfSensorIsInFile(SerialNumber) == false)
                            {
                                bRet = false;
                                break;
                            }
                        }
                    }
                }

            }


            return bRet;
        }
        /// <summary>
        /// Makes the given serial the first barometer in the sensor file. Each line is parsed as
        /// serial, type name and index. The matching row gets index 0, and every other row whose
        /// type equals the name of E_SENSOR_TYPE.BAROMETER is renumbered 1, 2 in file order; rows
        /// of other types keep their index. Example: rows 11,BAROMETER,0 and 22,BAROMETER,1 with
        /// input 22 become 11,BAROMETER,1 and 22,BAROMETER,0.
        /// </summary>
        public void SetBarometerIndexInFile(int SerialNumberIn)
        {
            StreamReader sensorFileStream;
            List<string> lines = new List<string>();
            string line = String.Empty;
            int fileCount = 0;
            // Holds one row per file line and has room for three, so the file must hold no more
            // than three lines.
            TempFileData_Tag[] tempData = new TempFileData_Tag[3];
            string[] sa;
            string fileName = Program.mMainView.mRange[1].GetSensorFileName();

            if (File.Exists(fileName))
            {
                using (sensorFileStream = new StreamReader(fileName, Encoding.Default))
                {                   
                    while ((line = sensorFileStream.ReadLine()) != null)
                    {
                        lines.Add(line);
                        fileCount++;
                    }
                    sensorFileStream.Close();
                }

                for (int x = 0; x < fileCount; x++)
                {
                    sa = lines[x].Split(new Char[] { ',' });
                    tempData[x].SerialNumber = Convert.ToInt32(sa[0]);
                    tempData[x].Type = sa[1];
                    tempData[x].Index = Convert.ToInt32(sa[2]);
                }

                int j = -1;
                for (int x = 0; x < fileCount; x++) //find the new serialnumber barometer and set to 0
                {
                    if (tempData[x].SerialNumber == SerialNumberIn)
                    {
                        j = x;
                        break;
                    }
                }
                // If the serial is not in the file, no row gets index 0, yet the other barometers
                // are still renumbered from 1.
                if (j > -1)
                {
                    tempData[j].Index = 0;
                }

                //resequence the existing barometers order
                int index = 1;
                for (int x = 0; x < fileCount; x++)
                {
                    if((tempData[x].SerialNumber != SerialNumberIn) && (tempData[x].Type == ((E_SENSOR_TYPE)E_SENSOR_TYPE.BAROMETER).ToString())) 
                    {
                        tempData[x].Index = index++;
                    }
                }

                lines.Clear();
                for(int x = 0; x < fileCount; x++)
                {
                    lines.Add(tempData[x].SerialNumber.ToString() + "," + tempData[x].Type.ToString() + "," + tempData[x].Index.ToString());
                }
                
                // The old file is deleted and recreated from the rebuilt lines, so every row,
                // changed or not, is written back in its original order.
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                System.IO.StreamWriter sensorFile = System.IO.File.CreateText(fileName);

                foreach (string s in lines)
                {
                    sensorFile.WriteLine(s);
                }
                sensorFile.Close();             
            }
        }

        /// <summary>
        /// Normalises barometer indexes in the sensor file. If a BAROMETER row already has index 0,
        /// that row keeps it and the other barometer rows are numbered from 1 in file order;
        /// otherwise all barometer rows are numbered from 0. Example: two barometer rows with
        /// indexes 2 and 1 and no 0 become 0 and 1. Rows with indexes 1, 0 and 2 stay 1, 0 and 2.
        /// </summary>
        public void ReOrganizeBarometerIndexInFile()
        {
            StreamReader sensorFileStream;
            List<string> lines = new List<string>();
            string line = String.Empty;
            int fileCount = 0;
            TempFileData_Tag[] tempData = new TempFileData_Tag[3];
            string[] sa;
            string fileName = Program.mMainView.mRange[1].GetSensorFileName();

            if (File.Exists(fileName))
            {
                using (sensorFileStream = new StreamReader(fileName, Encoding.Default))
                {
                    while ((line = sensorFileStream.ReadLine()) != null)
                    {
                        lines.Add(line);
                        fileCount++;
                    }
                    sensorFileStream.Close();
                }

                for (int x = 0; x < fileCount; x++)
                {
                    sa = lines[x].Split(new Char[] { ',' });
                    tempData[x].SerialNumber = Convert.ToInt32(sa[0]);
                    tempData[x].Type = sa[1];
                    tempData[x].Index = Convert.ToInt32(sa[2]);
                }

                //Find out if Baro Index = 0 exists
                bool flag = false;
                int WantedSerialNo = -1;
                for (int x = 0; x < fileCount; x++)
                {
                    // Only the first index-0 barometer in file order keeps its index; a second one
                    // is renumbered with the rest.
                    if (tempData[x].Type == ((E_SENSOR_TYPE)E_SENSOR_TYPE.BAROMETER).ToString() && tempData[x].Index == 0)
                    {
                        WantedSerialNo = tempData[x].SerialNumber;
                        flag = true;
                        break;
                    }
                }
                int index = 0;
                if (flag == true)
                {
                    index = 1;
                    for (int x = 0; x < fileCount; x++) //renumber the other barometers from 1
                    {
                        if (tempData[x].Type == ((E_SENSOR_TYPE)E_SENSOR_TYPE.BAROMETER).ToString() && tempData[x].SerialNumber != WantedSerialNo)
                        {
                            tempData[x].Index = index++;
                        }
                    }
                }
                else
                {
                    for (int x = 0; x < fileCount; x++) //renumber all barometers from 0
                    {
                        if (tempData[x].Type == ((E_SENSOR_TYPE)E_SENSOR_TYPE.BAROMETER).ToString())
                        {
                            tempData[x].Index = index++;
                        }
                    }
                }

                lines.Clear();
                for (int x = 0; x < fileCount; x++)
                {
                    lines.Add(tempData[x].SerialNumber.ToString() + "," + tempData[x].Type.ToString() + "," + tempData[x].Index.ToString());
                }

                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                System.IO.StreamWriter sensorFile = System.IO.File.CreateText(fileName);

                foreach (string s in lines)
                {
                    sensorFile.WriteLine(s);
                }
                sensorFile.Close();
            }

        }

        /// <summary>
        /// Fills a sensor slot like AddRange, but also scans library slots 0 to 2 for barometers
        /// while none is recorded and records the first gauge sensor. It queues SPI gauge and
        /// absolute sensors in mPseudoFunctions and places their pseudo ranges as soon as a
        /// barometer is present.
        /// </summary>
        public void AddRange_old(E_RANGE eRange)
        {
            double d1 = 0;
            double d2 = 0;
            byte iSType = 0;
            byte iTType = 0;
            int SerialNo = 0;
            int index = 0;

            bool bBarometerPresent = false;
            bool bAbsoluteAvailable = false;

            DLL.DPIGetChannelFullScale((int)eRange, 0, ref d1, ref d2);
            DLL.DPIGetSensorType((int)eRange, ref iSType, ref iTType, ref SerialNo, DLL.CharString, DLL.CharStringBrand, ref bAbsoluteAvailable);

            Program.mMainView.mRange[(int)eRange].SetSensorConnected(true);
            if (eRange != Range.GetBarometerRange())
            {
                Program.mMainView.mRange[(int)eRange].SetSensorType((byte)iSType, (byte)iTType);
            }
            Program.mMainView.mRange[(int)eRange].SetSensorFormatType((byte)iTType);
            Program.mMainView.mRange[(int)eRange].SetSerialNumber(SerialNo);
            Program.mMainView.mRange[(int)eRange].SetManufGrade((string)DLL.CharString.ToString());
            Program.mMainView.mRange[(int)eRange].SetBrandName((string)DLL.CharStringBrand.ToString());
            Program.mMainView.mRange[(int)eRange].SetPosFS(d2);
            Program.mMainView.mRange[(int)eRange].SetNegFS(d1);
            Program.mMainView.mRange[(int)eRange].SetRangeIndex(eRange);

            // Runs for every range added here, including the barometer range.
            Program.mMainView.mRange[(int)eRange].CheckForTerpsAbsolute();
       
            Range.IncNoOfRanges();

            // The scan runs only while no barometer is recorded, so calls made after one has been
            // found skip it.
            if (Range.GetBarometerAvailability() == E_AVAILABILITY.NOT_PRESENT)
            {
                index = 0;
                E_RANGE eR = (E_RANGE)DLL.DPICheckForBarometer(ref bBarometerPresent, 0);

                if (bBarometerPresent == true)
                {
                    Range.SetBarometerAvailable(E_AVAILABILITY.PRESENT, eR);
                    Program.mMainView.mRange[(int)eR].SetSensorType((byte)E_SENSOR_TYPE.BAROMETER);
                    Program.mMainView.mRange[(int)eR].SetRangeType(E_RANGE_TYPE.BAROMETER);
                    Program.mMainView.mRange[(int)eR].SetBarometerIndex(0);
                    Range.IncNoOfBarometers();
                }
                else
                {
                    // With no barometer at slot 0, barometers found later are numbered from
                    // iBarometerCount minus one. Example: a barometer found at slot 2 gets index
                    // 1, or index 2 when slot 0 held one.
                    index = 1;
                }

                eR = E_RANGE.RANGE_NULL;
                iBarometerCount = 1;

                while (iBarometerCount < 3) //barometers may not be located in DPI sensors index 1 and 2, so need to loop through them 
                {
                    eR = (E_RANGE)DLL.DPICheckForBarometer(ref bBarometerPresent, iBarometerCount);

                    // Skips empty results and the barometer already recorded from slot 0, so each
                    // barometer gets a single index.
                    if (eR != E_RANGE.RANGE_NULL && eR != Range.GetBarometerRange())
                    {
                        if (Range.GetBarometerAvailability() == E_AVAILABILITY.NOT_PRESENT)
                        {
                            Range.SetBarometerAvailable(E_AVAILABILITY.PRESENT, eR);
                        }
                        Program.mMainView.mRange[(int)eR].SetSensorType((byte)E_SENSOR_TYPE.BAROMETER, (byte)iTType);
                        Program.mMainView.mRange[(int)eR].SetBarometerIndex(iBarometerCount - index);
                        Range.IncNoOfBarometers();
                    }
                    iBarometerCount++;
                }

            }


            // The first gauge sensor seen becomes the recorded gauge range; later gauges leave
            // that record unchanged.
            if (iSType == (byte)E_SENSOR_TYPE.GAUGE)
            {
                if (Range.GetGaugeAvailability() == E_AVAILABILITY.NOT_PRESENT)
                    Range.SetGaugeAvailable(E_AVAILABILITY.PRESENT, eRange);

            }

            // Only gauge or absolute sensors in the SPI slots are queued as pseudo sources.
            if (eRange <= E_RANGE.RANGE_SPI3)
            {
                if (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.GAUGE ||
                    Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE)
                {
        
                    mPseudoFunctions[miPseudoRange].SetPseudoFunctionType(eRange);
                    mPseudoFunctions[miPseudoRange].SetSerialNumber(SerialNo);
                    mPseudoFunctions[miPseudoRange].SetSensorType((byte)iSType);
                    mPseudoFunctions[miPseudoRange].SetPosFS(d2);
                    mPseudoFunctions[miPseudoRange++].SetNegFS(d1);
                }
            }
            // Each queued source becomes a pseudo range. An absolute source gives PSEUDO_ABSOLUTE
            // at slot 9 plus the count already placed; any other gives PSEUDO_GAUGE at slot 7 plus
            // its count. The absolute case adds 1000 to both limits and the gauge case subtracts
            // 1000. Example: an absolute source of 0 to 2000 gives 1000 to 3000, and a gauge
            // source of 0 to 700 gives -1000 to -300.
            if (Range.GetBarometerAvailability() == E_AVAILABILITY.PRESENT)
            {
                E_SENSOR_TYPE eSensorType;
                int StartPos;
                int Pos;
                for (int x = 0; x < miPseudoRange; x++)
                {
                    eSensorType = (E_SENSOR_TYPE)(mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ? E_SENSOR_TYPE.PSEUDO_ABSOLUTE : E_SENSOR_TYPE.PSEUDO_GAUGE);
                    StartPos = (mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ? 9 : 7);
                    Pos = StartPos + mRange[(int)eRange].GetNoOfPseudoRanges(eSensorType);

                    // A slot at 11 or above is dropped without being counted.
                    if (Pos < mRange.Length)
                    {
                        Program.mMainView.mRange[Pos].SetPseudoFunctionType(mPseudoFunctions[x].GetPseudoRange());
                        Program.mMainView.mRange[Pos].SetSerialNumber(mPseudoFunctions[x].GetSerialNumber());
                        Program.mMainView.mRange[Pos].SetSensorType((byte)eSensorType);
                        Program.mMainView.mRange[Pos].SetPosFS(eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE ? mPseudoFunctions[x].GetPosFS() + 1000 : mPseudoFunctions[x].GetPosFS() - 1000);
                        Program.mMainView.mRange[Pos].SetNegFS(eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE ? 1000 + mPseudoFunctions[x].GetNegFS() : -1000 + mPseudoFunctions[x].GetNegFS());
                        Program.mMainView.mRange[Pos].SetSensorConnected(true);
                        Program.mMainView.mRange[Pos].SetRangeIndex((E_RANGE)Pos);
                        Range.IncNoOfRanges();

                        Range.IncNoOfPseudoRanges(eSensorType);
                    }
                }
                // The queue is emptied only here, so while no barometer is present the queued
                // sources build up across calls.
                miPseudoRange = 0;
            }


        }

        /// <summary>
        /// Rebuilds every pseudo range from the SPI sensors. It first takes the existing pseudo
        /// ranges out of the range total and zeroes both pseudo counters, so repeated calls do not
        /// count them twice. It then queues each gauge, absolute or 1300/2600 barometer sensor
        /// whose positive full scale is at least 0, and places the queue. Earlier pseudo slots are
        /// overwritten, not cleared first.
        /// </summary>
        public void AddPseudoRange(E_RANGE eRange)
        {
            int iTotalPseudoRanges = Range.GetTotalNoOfPseudoRanges();

            Range.iNumberOfRanges -= iTotalPseudoRanges;
            Range.iNumberOfPseudoAbsRanges = 0;
            Range.iNumberOfPseudoGaugeRanges = 0;

            double NEG_LIMIT = 0;

            // Set just before its own test, so the body runs on every call.
            PseudoRangeDone = true;
            if (PseudoRangeDone == true)
            {

                for (E_RANGE eRangeI = E_RANGE.RANGE_SPI1; eRangeI <= E_RANGE.RANGE_SPI3; eRangeI++)
                {

                    if (eRangeI <= E_RANGE.RANGE_SPI3)
                    {
                        if (Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.GAUGE ||
                            Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ||
                            Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 ||
                            Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
                        {
                            // Both branches queue the same fields under the same check. The
                            // source's true positive full scale, read with GetTruePosFS, becomes
                            // the queued limit.
                            if (Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.GAUGE)
                            {
                                NEG_LIMIT = 0;
                                if (Program.mMainView.mRange[(int)eRangeI].GetPosFS() >= NEG_LIMIT)
                                {
                                    mPseudoFunctions[miPseudoRange].SetPseudoFunctionType(eRangeI);
                                    mPseudoFunctions[miPseudoRange].SetSerialNumber(Program.mMainView.mRange[(int)eRangeI].GetSerialNumber());
                                    mPseudoFunctions[miPseudoRange].SetSensorType((byte)Program.mMainView.mRange[(int)eRangeI].GetSensorType());
                                    mPseudoFunctions[miPseudoRange].SetPosFS(Program.mMainView.mRange[(int)eRangeI].GetTruePosFS());
                                    mPseudoFunctions[miPseudoRange++].SetNegFS(Program.mMainView.mRange[(int)eRangeI].GetNegFS());
                                }
                            }
                            else
                            {
                                NEG_LIMIT = 0;
                                if (Program.mMainView.mRange[(int)eRangeI].GetPosFS() >= NEG_LIMIT)
                                {
                                    mPseudoFunctions[miPseudoRange].SetPseudoFunctionType(eRangeI);
                                    mPseudoFunctions[miPseudoRange].SetSerialNumber(Program.mMainView.mRange[(int)eRangeI].GetSerialNumber());
                                    mPseudoFunctions[miPseudoRange].SetSensorType((byte)Program.mMainView.mRange[(int)eRangeI].GetSensorType());
                                    mPseudoFunctions[miPseudoRange].SetPosFS(Program.mMainView.mRange[(int)eRangeI].GetTruePosFS());
                                    mPseudoFunctions[miPseudoRange++].SetNegFS(Program.mMainView.mRange[(int)eRangeI].GetNegFS());
                                }
                            }
                        }
                    }

                }

                // Here absolute and 1300/2600 barometer sources become PSEUDO_GAUGE at slot 9 plus
                // the count, and gauge sources become PSEUDO_ABSOLUTE at slot 7 plus the count.
                // PSEUDO_ABSOLUTE adds 1000 to both limits and PSEUDO_GAUGE subtracts 1000.
                // Example: an absolute source of 0 to 2000 gives slot 9 a range of -1000 to 1000,
                // and a gauge source of -700 to 700 gives slot 7 a range of 300 to 1700.
                if (miPseudoRange > 0)
                {
                    for (int x = 0; x < miPseudoRange; x++)
                    {
                        E_SENSOR_TYPE eSensorType;
                        if (mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ||
                            mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 ||
                            mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
                        {
                            eSensorType = E_SENSOR_TYPE.PSEUDO_GAUGE;
                        }
                        else
                        {
                            eSensorType = E_SENSOR_TYPE.PSEUDO_ABSOLUTE;
                        }
                        int StartPos;
                        if (mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ||
                            mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 ||
                            mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
                        {
                            StartPos = 9;
                        }
                        else
                        {
                            StartPos = 7;
                        }
                        // The count added to the base is read through the slot of eRange, the
                        // range passed in, not through the source's slot.
                        int Pos = StartPos + mRange[(int)eRange].GetNoOfPseudoRanges(eSensorType);

                        if (Pos < mRange.Length)
                        {
                            Program.mMainView.mRange[Pos].SetPseudoFunctionType(mPseudoFunctions[x].GetPseudoRange());
                            Program.mMainView.mRange[Pos].SetSerialNumber(mPseudoFunctions[x].GetSerialNumber());
                            Program.mMainView.mRange[Pos].SetSensorType((byte)eSensorType);
                            Program.mMainView.mRange[Pos].SetPosFS(eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE ? mPseudoFunctions[x].GetPosFS() + 1000 : mPseudoFunctions[x].GetPosFS() - 1000);
                            Program.mMainView.mRange[Pos].SetNegFS(eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE ? 1000 + mPseudoFunctions[x].GetNegFS() : -1000 + mPseudoFunctions[x].GetNegFS());
                            Program.mMainView.mRange[Pos].SetSensorConnected(true);
                            Program.mMainView.mRange[Pos].SetRangeIndex((E_RANGE)Pos);
                            Range.IncNoOfRanges();

                            Range.IncNoOfPseudoRanges(eSensorType);
                        }
                    }
                }

                // Emptied so the next rebuild starts at the first queue entry.
                miPseudoRange = 0;
                PseudoRangeDone = true;
            }
        }

        /// <summary>
        /// Places a pseudo range for each gauge, absolute or 1300/2600 barometer sensor in the SPI
        /// slots other than eRange, reading straight from the sensor's slot without queueing. The
        /// target index is the current pseudo count of that type, with no 7 or 9 base added. An
        /// absolute source gives PSEUDO_ABSOLUTE with limits raised by 1000; the rest give
        /// PSEUDO_GAUGE with limits lowered by 1000.
        /// </summary>
        public void AddPseudoRange_New(E_RANGE eRange)
        {
            for (E_RANGE eRangeI = E_RANGE.RANGE_SPI1; eRangeI <= E_RANGE.RANGE_SPI3; eRangeI++)
            {

                if (eRangeI != eRange)
                {
                    if (Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.GAUGE ||
                        Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ||
                        Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 ||
                        Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
                    {
                        E_SENSOR_TYPE eSensorType;
                        eSensorType = (E_SENSOR_TYPE)(Program.mMainView.mRange[(int)eRangeI].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ? E_SENSOR_TYPE.PSEUDO_ABSOLUTE : E_SENSOR_TYPE.PSEUDO_GAUGE);
                        int Pos = mRange[(int)eRangeI].GetNoOfPseudoRanges(eSensorType);

                        Program.mMainView.mRange[Pos].SetPseudoFunctionType(eRangeI);
                        Program.mMainView.mRange[Pos].SetSerialNumber(Program.mMainView.mRange[(int)eRangeI].GetSerialNumber());
                        Program.mMainView.mRange[Pos].SetSensorType((byte)eSensorType);
                        Program.mMainView.mRange[Pos].SetPosFS(eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE ? Program.mMainView.mRange[(int)eRangeI].GetPosFS() + 1000 : Program.mMainView.mRange[(int)eRangeI].GetPosFS() - 1000);
                        Program.mMainView.mRange[Pos].SetNegFS(eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE ? 1000 + Program.mMainView.mRange[(int)eRangeI].GetNegFS() : -1000 + Program.mMainView.mRange[(int)eRangeI].GetNegFS());
                        Program.mMainView.mRange[Pos].SetSensorConnected(true);
                        Program.mMainView.mRange[Pos].SetRangeIndex((E_RANGE)(Pos));
                        Range.IncNoOfRanges();

                        Range.IncNoOfPseudoRanges(eSensorType);
                    }
                }
            }
        }

        /// <summary>
        /// Queues eRange as a pseudo source when it is a gauge or absolute SPI sensor. Once a
        /// barometer is present, it places every queued source with the same slots and limits as
        /// AddRange_old and then empties the queue; until then the queue only grows.
        /// </summary>
        public void AddPseudoRange_Old(E_RANGE eRange)
        {
            if (eRange <= E_RANGE.RANGE_SPI3)
            {
                if (Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.GAUGE ||
                    Program.mMainView.mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE)
                {
                    mPseudoFunctions[miPseudoRange].SetPseudoFunctionType(eRange);
                    mPseudoFunctions[miPseudoRange].SetSerialNumber(Program.mMainView.mRange[(int)eRange].GetSerialNumber());
                    mPseudoFunctions[miPseudoRange].SetSensorType((byte)Program.mMainView.mRange[(int)eRange].GetSensorType());
                    mPseudoFunctions[miPseudoRange].SetPosFS(Program.mMainView.mRange[(int)eRange].GetPosFS());
                    mPseudoFunctions[miPseudoRange++].SetNegFS(Program.mMainView.mRange[(int)eRange].GetNegFS());
                }
            }

            if (Range.GetBarometerAvailability() == E_AVAILABILITY.PRESENT)
            {
                E_SENSOR_TYPE eSensorType;
                int StartPos;
                int Pos;

                for (int x = 0; x < miPseudoRange; x++)
                {
                    eSensorType = (E_SENSOR_TYPE)(mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ? E_SENSOR_TYPE.PSEUDO_ABSOLUTE : E_SENSOR_TYPE.PSEUDO_GAUGE);
                    StartPos = (mPseudoFunctions[x].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ? 9 : 7);
                    Pos = StartPos + mRange[(int)eRange].GetNoOfPseudoRanges(eSensorType);

                    if (Pos < mRange.Length)
                    {
                        Program.mMainView.mRange[Pos].SetPseudoFunctionType(mPseudoFunctions[x].GetPseudoRange());
                        Program.mMainView.mRange[Pos].SetSerialNumber(mPseudoFunctions[x].GetSerialNumber());
                        Program.mMainView.mRange[Pos].SetSensorType((byte)eSensorType);
                        Program.mMainView.mRange[Pos].SetPosFS(eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE ? mPseudoFunctions[x].GetPosFS() + 1000 : mPseudoFunctions[x].GetPosFS() - 1000);
                        Program.mMainView.mRange[Pos].SetNegFS(eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE ? 1000 + mPseudoFunctions[x].GetNegFS() : -1000 + mPseudoFunctions[x].GetNegFS());
                        Program.mMainView.mRange[Pos].SetSensorConnected(true);
                        Program.mMainView.mRange[Pos].SetRangeIndex((E_RANGE)Pos);
                        Range.IncNoOfRanges();

                        Range.IncNoOfPseudoRanges(eSensorType);
                    }
                }
                miPseudoRange = 0;
            }
        }

 
        #region updatesensors
        /// <summary>
        /// All eleven slots are copied, connected or not, and ordered by RangeComparer.
        /// DPIFindRange reads the first entry, and SensorConnectedFunction calls this method after
        /// every connection change so that choice follows the hardware.
        /// </summary>
        public void SortRanges()
        {
            eListRanges.Clear();
            eListRanges.AddRange(Program.mMainView.mRange);

            RangeComparer r = new RangeComparer();
            eListRanges.Sort(r);
        }
        #endregion

        /// <summary>
        /// Waits briefly for the sensors to connect, then initialises the global settings.
        /// </summary>
        private void FirstTask()
        {
            // Waits for slots 0 to 6 to report a connected sensor, pumping messages every 10 ms.
            // The wait counter is shared across slots and never reset, so the total wait is at
            // most ten rounds: if slot 0 never connects, it uses all ten and slots 1 to 6 get no
            // wait. Power-up settings are applied afterwards whether or not any sensor connected.
            int iRange = 0;
            int iWait = 0;

            while (iRange < 7)
            {
                while (!Program.mMainView.mRange[iRange].GetSensorConnected() && iWait < 10)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                    iWait++;
                }
                iRange++;
            }

            Program.MyInstrument.GlobalSettingsInitialise(E_INITIALISE.POWER_UP);
        }

        /// <summary>
        /// For a per-task change, shows a buttonless wait box and sets bCancelNewTaskMessageBox so
        /// DisplayNewTaskView closes that box once the new view is built. It then pumps messages
        /// until bLockUpdates clears and takes the lock itself. Next it closes the old task view
        /// and reapplies global settings for the change type; the lock is released at the end of
        /// DisplayNewTaskView.
        /// </summary>
        private void ChangeTask(E_INITIALISE eInitialise)
        {
            if (eInitialise == E_INITIALISE.PER_TASK)
            {
                string sMessage = bDisplayModeChanging ? "ID_DISPLAY_MODE_CHANGING" : "ID_TASK_CHANGING";
                MessageBoxArgs mMessageArgs = new MessageBoxArgs("ID_PLEASE_WAIT", sMessage, MessageBoxExButtons.None, MessageBoxExIcon.Wait, 0, TimeoutResult.Timeout, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(mMessageArgs);
                Thread.Sleep(100);
                bCancelNewTaskMessageBox = true;
                bDisplayModeChanging = false;
            }

            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (bLockUpdates);

            bLockUpdates = true;
            mTaskView.DoClose();
            Program.MyInstrument.GlobalSettingsInitialise(eInitialise);
        }

        /// <summary>
        /// Takes the first entry of the sorted range list as the range for the area and stores it
        /// in the instrument's main, status or function setting. When MAIN gets RANGE_NULL, it
        /// shows "no range" on the main button, sets bNoSensorsFound, shows a five-second warning
        /// and returns RANGE_NULL without storing anything. For STATUS or FUNCTION, a RANGE_NULL is
        /// stored as it is.
        /// </summary>
        public E_RANGE DPIFindRange(E_DISPLAY_AREA eArea)
        {
            E_RANGE eRange = E_RANGE.RANGE_NULL;

            if (Program.mMainView.eListRanges.Count > 0)
            {
                eRange = Program.mMainView.eListRanges[0].GetRangeIndex();
            }

            if (eArea == E_DISPLAY_AREA.MAIN && eRange == E_RANGE.RANGE_NULL)
            {
                Program.mMainView.mTaskView.SetMainButtonText(E_RANGE.RANGE_NULL, "ID_NO_RANGE", string.Empty);
                bNoSensorsFound = true;
                MessageBoxArgs mMessageArgs = new MessageBoxArgs("ID_WARNING", "ID_NO_INTERNAL_SENSORS_FOUND", MessageBoxExButtons.None, MessageBoxExIcon.Warning, 5000, TimeoutResult.Timeout, null, true);
                Program.mMessageBoxControl.OnEventMessageBox(mMessageArgs);
                return E_RANGE.RANGE_NULL;
            }

            switch (eArea)
            {
                case E_DISPLAY_AREA.MAIN:
                    Program.MyInstrument.SetRange(eRange);
                    break;
                case E_DISPLAY_AREA.STATUS:
                    Program.MyInstrument.SetStatusRange(eRange);
                    break;
                case E_DISPLAY_AREA.FUNCTION:
                    Program.MyInstrument.SetFunctionRange(eRange);
                    break;
            }

            return eRange;
        }

        /// <summary>
        /// Starts readings for a display area on a range together with its pseudo source. With
        /// RANGE_NULL, the basic task looks for a default through DPIFindRange and runs it even
        /// when that is also RANGE_NULL, while every other task stops the area. Either way, "no
        /// range" appears on the main button if nothing was found. With a real range, the function
        /// is started, and a slot whose sensor is not connected is reported as disconnected.
        /// </summary>
        public void DPIChangeRange(E_DISPLAY_AREA eArea, E_RANGE eRange)
        {
            // The pseudo source is read from the range passed in, or from the fallback range when
            // none is selected.
            E_RANGE ePseudoRange = (eRange == E_RANGE.RANGE_NULL) ? E_RANGE.RANGE_NULL : mRange[(int)eRange].GetPseudoRange();

            if (eRange == E_RANGE.RANGE_NULL)
            {
                if (Program.MyInstrument.GetTask() == E_INSTRUMENT_TASK.BASIC)
                {
                    eRange = DPIFindRange(eArea);
                    if (eRange != E_RANGE.RANGE_NULL)
                    {
                        // The pseudo source is looked up again only for a range that was found,
                        // because RANGE_NULL is not used to index mRange here.
                        ePseudoRange = mRange[(int)eRange].GetPseudoRange();
                    }
                    DLL.DPIRunFunction((int)eArea, (int)eRange, (int)ePseudoRange);
                }
                else
                {
                    DLL.DPIStopFunction((int)eArea);
                }

                if (eRange == E_RANGE.RANGE_NULL)
                {
                    Program.mMainView.mTaskView.SetMainButtonText(E_RANGE.RANGE_NULL, "ID_NO_RANGE", string.Empty);
                }
            }
            else
            {
                DLL.DPIRunFunction((int)eArea, (int)eRange, (int)ePseudoRange);
                if (!mRange[(int)eRange].GetSensorConnected())
                {
                    SensorConnectedFunction(eRange, false);
                }
            }
        }

        /// <summary>
        /// Stops library updates for one area; DisplayNewTaskView calls it for the status and
        /// function areas before a task change.
        /// </summary>
        public void DPIStopUpdates(E_DISPLAY_AREA eArea)
        {
            DLL.DPIStopFunction((int)eArea);
        }

        /// <summary>
        /// Passes the instrument's filter settings for the range to the library: the enable flag as
        /// bFilterEnable, the band as dStep and the time constant as dFrequency.
        /// </summary>
        public void DPISetPressureFilter(E_RANGE eRange)
        {
            DLL.DPISetPressureFilter((int)eRange,
                                     Program.MyInstrument.GetPressureFilterDisableEnable(eRange),
                                     Program.MyInstrument.GetPressureFilterBand(eRange),
                                     Program.MyInstrument.GetPressureFilterTimeConstant(eRange));
        }
 
        /// <summary>
        /// Returns the connected range shown at the given menu index.
        /// </summary>
        /// <param name="MenuIndex"></param>
        public E_RANGE GetSelectedRange(int MenuIndex)
        {
            for (int x = 0; x < mRange.Length; x++)
            {
                // Returns the first slot in index order whose menu index matches and whose sensor
                // is connected. The slot index is cast to E_RANGE, which relies on mRange being
                // indexed by E_RANGE.
                if (mRange[x].GetMenuIndex() == MenuIndex && (mRange[x].GetSensorConnected() == true))
                {
                    return (E_RANGE)x;
                }
            }
            return E_RANGE.RANGE_NULL;
        }

        /// <summary>
        /// A zero is requested only for a connected range, and the parsers are signalled before the
        /// library call starts it.
        /// </summary>
        public void DPIZeroReading(E_RANGE Range)
        {
            if (mRange[(int)Range].GetSensorConnected()== true)
            {
                Program.apParsers.SignalZeroStarted();
                DLL.DPIZeroReading((int)Range);
            }
        }

        /// <summary>
        /// Builds and shows the view for the instrument's current task. On the first call it waits
        /// for sensors and applies power-up settings; on later calls it stops status and function
        /// updates and runs ChangeTask. A common set of menu items is then reset, the task's own
        /// items enabled, and the new view created with its areas started on their ranges. Finally
        /// the view is attached, the filter reset, any wait box closed, bLockUpdates released and
        /// the icon timer enabled.
        /// </summary>
        public void DisplayNewTaskView(E_INITIALISE eInitialise)
        {
            bCancelNewTaskMessageBox = false;

            // On another thread, the call is re-posted through Invoke, which blocks until the UI
            // thread has run it, and this call then returns at once.
            if (this.InvokeRequired)
            {
                DisplayHandler d = new DisplayHandler(DisplayNewTaskView);
                this.Invoke(d, new object[] { eInitialise });
                return;
            }

            if (mTaskView != null)
            {
                DPIStopUpdates(E_DISPLAY_AREA.STATUS);
                DPIStopUpdates(E_DISPLAY_AREA.FUNCTION);
                ChangeTask(eInitialise);
            }
            else
            {
                FirstTask();
            }

            E_INSTRUMENT_TASK eTask = Program.MyInstrument.GetTask();

            // Baseline applied before every task: these items are turned off and the gas head,
            // rate, tare and filter items on. Each case below changes only what differs for its
            // task.
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.STATUS_AREA, false);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.FUNCTION_AREA, false);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MEASURE_AREA, false);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ALARMS, false);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.DISPLAY_STATE, false);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ALTITUDE_DATUM, false);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ALTITUDE_FILTER, false);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AIRSPEED_FILTER, false);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.RANGE_COMPARE, false);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.GAS_HEAD_CORRECTION, true);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PRESSURE_RATE, true);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.TARE, true);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PRESSURE_FILTER, true);
            mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.BAROMETER_MODE, false);

            switch (eTask)
            {
                case E_INSTRUMENT_TASK.BASIC:
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PROCESS, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PERCENTAGE, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.STATUS_AREA, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.FUNCTION_AREA, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ALARMS, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.DISPLAY_STATE, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.RANGE_COMPARE, true);
                    Program.MyInstrument.SetDisplayStateCondition(0);
                    // In the basic task the barograph follows the main range.
                    Program.MyInstrument.SetBarographRange(Program.MyInstrument.GetRange());
                    mTaskView = new DPI.Task.Basic.BasicTaskView();
                    DPIChangeRange(E_DISPLAY_AREA.MAIN, Program.MyInstrument.GetRange());
                    // The stored ranges are compared from the start, not only after a setting changes.
                    Program.MyInstrument.mProcess.StartCompare();
                    // Only the basic task reinitialises the analogue outputs and starts status and
                    // function area updates. The airfield, aeronautical, leak and switch test
                    // tasks stop analogue output pressure updates instead, and the barograph task
                    // does neither.
                    if (Program.GetAnalogueOP(0) != null)
                    {
                        Program.GetAnalogueOP(0).Initialise();
                    }
                    if (Program.GetAnalogueOP(1) != null)
                    {
                        Program.GetAnalogueOP(1).Initialise();
                    }
                    mTaskView.DoStartStatusAreaUpdates();
                    mTaskView.StartFunctionAreaUpdates();
                    break;
                case E_INSTRUMENT_TASK.AIRFIELD:
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PROCESS, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PERCENTAGE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.BAROMETER_MODE, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.GAS_HEAD_CORRECTION, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PRESSURE_RATE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MEASURE_AREA, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.STATUS_AREA, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.FUNCTION_AREA, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.TARE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.STATUS_RANGE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MEASURE_RANGE, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.DISPLAY_STATE, true);

                    // The barometer range drives both the main area and the barograph in this
                    // task.
                    Program.MyInstrument.SetBarographRange(Range.GetBarometerRange());
                    Program.MyInstrument.SetDisplayStateCondition(0);
                    mTaskView = new DPI.Task.AirField.AirfieldTaskView();
                    DPIChangeRange(E_DISPLAY_AREA.MAIN, Range.GetBarometerRange());
                    Program.GetAnalogueOP(0).StopPressureUpdates();
                    if (Program.GetAnalogueOP(1) != null)
                    {
                        Program.GetAnalogueOP(1).StopPressureUpdates();
                    }
                    break;
                case E_INSTRUMENT_TASK.AERONAUTICAL:
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PERCENTAGE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MEASURE_AREA, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.STATUS_AREA, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.FUNCTION_AREA, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ALTITUDE_DATUM, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.TARE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ALTITUDE_FILTER, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AIRSPEED_FILTER, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PRESSURE_FILTER, false);

                    mTaskView = new DPI.Task.Aeronautical.AeronauticalTaskView();

                    DPIChangeRange(E_DISPLAY_AREA.MAIN, Program.MyInstrument.GetAltitudeRange());
                    // The status area runs on the airspeed range only when one is set. In the
                    // airspeed leak test below it is started unconditionally, and a RANGE_NULL
                    // there stops the status area, because DPIChangeRange looks for a fallback
                    // only in the basic task.
                    if (Program.MyInstrument.GetAirspeedRange() != E_RANGE.RANGE_NULL)
                    {
                        DPIChangeRange(E_DISPLAY_AREA.STATUS, Program.MyInstrument.GetAirspeedRange());
                    }
                    Program.GetAnalogueOP(0).StopPressureUpdates();
                    if (Program.GetAnalogueOP(1) != null)
                    {
                        Program.GetAnalogueOP(1).StopPressureUpdates();
                    }
                    break;

                case E_INSTRUMENT_TASK.LEAK_TEST:
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PERCENTAGE, true);
                    Program.MyInstrument.SetDisplayStateCondition(0);
                    mTaskView = new DPI.Task.LKT.LKTTaskView();
                    DPIChangeRange(E_DISPLAY_AREA.MAIN, Program.MyInstrument.GetRange());
                    Program.GetAnalogueOP(0).StopPressureUpdates();
                    if (Program.GetAnalogueOP(1) != null)
                    {
                        Program.GetAnalogueOP(1).StopPressureUpdates();
                    }
                    break;

                case E_INSTRUMENT_TASK.SWITCH_TEST:
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, false);
                    Program.MyInstrument.SetDisplayStateCondition(0);
                    mTaskView = new DPI.Task.SWT.SWTTaskView();
                    DPIChangeRange(E_DISPLAY_AREA.MAIN, Program.MyInstrument.GetRange());
                    Program.GetAnalogueOP(0).StopPressureUpdates();
                    if (Program.GetAnalogueOP(1) != null)
                    {
                        Program.GetAnalogueOP(1).StopPressureUpdates();
                    }
                    break;

                case E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST:
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PERCENTAGE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.TARE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PRESSURE_FILTER, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AIRSPEED_FILTER, true);

                    mTaskView = new DPI.Task.LKT.AirspeedLKTTaskView();
                    DPIChangeRange(E_DISPLAY_AREA.MAIN, Program.MyInstrument.GetAltitudeRange());
                    DPIChangeRange(E_DISPLAY_AREA.STATUS, Program.MyInstrument.GetAirspeedRange());
                    Program.GetAnalogueOP(0).StopPressureUpdates();
                    if (Program.GetAnalogueOP(1) != null)
                    {
                        Program.GetAnalogueOP(1).StopPressureUpdates();
                    }
                    break;

                case E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST:
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.MAX_MIN_RESET, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PERCENTAGE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ALTITUDE_DATUM, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.TARE, false);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.ALTITUDE_FILTER, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PRESSURE_FILTER, false);
                    mTaskView = new DPI.Task.LKT.AltitudeLKTTaskView();
                    DPIChangeRange(E_DISPLAY_AREA.MAIN, Program.MyInstrument.GetAltitudeRange());

                    Program.GetAnalogueOP(0).StopPressureUpdates();
                    if (Program.GetAnalogueOP(1) != null)
                    {
                        Program.GetAnalogueOP(1).StopPressureUpdates();
                    }
                    break;
                case E_INSTRUMENT_TASK.BAROGRAPH:
                    Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PROCESS, false);
                    Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PERIOD, true);
                    mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.DISPLAY_STATE, true);
                    mTaskView = new DPI.Task.Barometer.BarographTaskView();
                    DPIChangeRange(E_DISPLAY_AREA.MAIN, Program.MyInstrument.GetRange());
                    break;

            }



            // Done after the switch, so every task path ends with its view attached, its status
            // area formatted and its process icons updated.
            AddChildDView(mTaskView);
            mTaskView.StatusAreaFormat();
            mTaskView.ProcessIconUpdate();

            // The pressure filter is reset on every task display, first one included.
            Program.MyInstrument.mProcess.mFilter.ResetFilter();

            // Only ChangeTask sets this flag, and only for a per-task change, while this method
            // clears it at its start, so the power-up path never cancels a box.
            if (bCancelNewTaskMessageBox)
            {
                Program.mMessageBoxControl.CancelMessageBox();
            }

            // Releases the lock taken by ChangeTask; on the first call no lock was taken and the
            // flag is already false.
            bUIInitDone = true;
            bLockUpdates = false;
            Program.MyInstrument.mPuScreenText.PUComplete();
            ProcessIconUpdateTimer.Enabled = true;

        }

        /// <summary>
        /// Samples once a second when the MAIN area is ready and a data series exists. It uses the
        /// graph task, not the running task. Airfield readings are rebuilt from the base pressure
        /// and the main airfield mode, and others are converted from the processed pressure to base
        /// units. NaN readings are not added.
        /// </summary>
        private void BarographTimer_Tick(object sender, EventArgs e)
        {
            E_INSTRUMENT_TASK eTask = Program.MyInstrument.GetGraphTask();

            if (IsFunctionReady(E_DISPLAY_AREA.MAIN)
                && Program.mDataseries != null)
                {
                    double reading;

                    if (eTask == E_INSTRUMENT_TASK.AIRFIELD)
                    {
                        reading = AirfieldTaskView.GetAirfieldBaseReading(Program.MyInstrument.DkBasePressureReading,
                                                                          Program.MyInstrument.GetMainAirfieldMode());
                    }
                    else
                    {
                        reading = Program.MyInstrument.ConvertToBaseUnits(Program.MyInstrument.DkProcessedPressureReading,
                                                                          true);
                    }

                    if (!double.IsNaN(reading))
                    {
                        Program.mDataseries.AddDataPoint(reading);
                    }
                }
        }

        public bool IsFunctionInitialised(E_DISPLAY_AREA eArea)
        {
            return bFunctionInitialised[(int)eArea];
        }

        public bool IsFunctionReady(E_DISPLAY_AREA eArea)
        {
            return bFunctionReady[(int)eArea];
        }

        /// <summary>
        /// An area becomes ready only if it was marked initialised first; otherwise the call leaves
        /// the flag false.
        /// </summary>
        public void SetFunctionReady(E_DISPLAY_AREA eArea)
        {
            if (bFunctionInitialised[(int)eArea])
                bFunctionReady[(int)eArea] = true;
        }

        public bool IsSensorConnected(E_RANGE eRange)
        {
            return Program.mMainView.mRange[(int)eRange].GetSensorConnected();
        }

        /// <summary>
        /// While hold is on, ViewUpdateFunction returns before reading, so stored readings, the
        /// main reading display and graph events all pause until hold is released.
        /// </summary>
        public void SetHold(bool bHold)
        {
            bHoldOn = bHold;
        }

        /// <summary>
        /// Fetches the area's reading from the library and stores it in the slot that the library
        /// names in FunctionType. It then passes value, maximum and minimum to SetMainReading. The
        /// first reading marks the area ready when it was initialised, and any graph handler is
        /// raised after every reading.
        /// </summary>
        public void ViewUpdateFunction(E_DISPLAY_AREA iArea, E_CHANNEL eChannelIndex)
        {
            if (bHoldOn)
            {
                return;
            }

            double ddValue = 0;
            double ddMax = 0;
            double ddMin = 0;
            int FunctionType = 0;
            int iCalPoints = 0;
            int iRange = 0;

            DLL.DPIGetReading((int)iArea, (int)eChannelIndex, ref FunctionType, ref ddValue, ref ddMax, ref ddMin, ref iCalPoints);

            iRange = FunctionType;
            
            mRange[iRange].SetReading(ddValue);
            SetMainReading(iArea, (E_RANGE)iRange, ddValue, ddMax, ddMin);

            if (Program.mMainView.IsFunctionReady(iArea) == false)
            {
                Program.mMainView.SetFunctionReady(iArea);
            }

            if (UpdateGraphReading != null)
            {
                UpdateGraphReading();
            }
        }

        /// <summary>
        /// The barometer mode item is shown only when bCondition is true and the main range is the
        /// barometer range; every other case hides it.
        /// </summary>
        public void UpdateBarometerFunction(bool bCondition)
        {
            if(bCondition == true && Range.GetBarometerRange() == Program.MyInstrument.GetRange())
            {
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.BAROMETER_MODE, true);
                
            }
            else
            {
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.BAROMETER_MODE, false);
            }
        }

        /// <summary>
        /// Reads the main area's pressure channel directly, ignoring hold and without storing
        /// anything. Maximum, minimum and calibration point values are discarded.
        /// </summary>
        public double GetAbsoluteMainReading()
        {
            double ddValue = 0;
            double ddMax = 0;
            double ddMin = 0;
            int FunctionType = 0;
            int iCalPoints = 0;

            DLL.DPIGetReading((int)E_DISPLAY_AREA.MAIN, (int)E_CHANNEL.PRESSURE, ref FunctionType, ref ddValue, ref ddMax, ref ddMin, ref iCalPoints);


            return ddValue;
        }
        /// <summary>
        /// Updates the name string depending on the sensor connected
        /// </summary>
        /// <param name="eParam"></param>
        /// <param name="bConnected"></param>
        public void SensorConnectedFunction(E_RANGE eParam, bool bConnected)
        {
            // Acts only when the new state differs from the instrument's record. External IDOS
            // ranges get their index reset and a five-second message, while SPI ranges get none. A
            // new connection with a task view running refreshes the units label and reinitialises
            // the task before the new state is stored.
            if (Program.MyInstrument.GetSensorAvailable(eParam) != bConnected)
            {
           
                MessageBoxArgs mMessageArgs;

                switch (eParam)
                {
                    case E_RANGE.RANGE_IDOS1:
                    case E_RANGE.RANGE_IDOS2:
                    case E_RANGE.RANGE_IDOS3:
                        Program.mMainView.mRange[(int)eParam].ResetRangeIndex();
                        mMessageArgs = new MessageBoxArgs("ID_EXTERNAL_SENSOR", (bConnected == true ? "ID_CONNECTED": "ID_DISCONNECTED"), MessageBoxExButtons.OK, MessageBoxExIcon.Warning, 5000, TimeoutResult.Timeout, null, false);
                        Program.mMessageBoxControl.OnEventMessageBox(mMessageArgs);
                        break;
                    case E_RANGE.RANGE_SPI1:
                    case E_RANGE.RANGE_SPI2:
                    case E_RANGE.RANGE_SPI3:
                    break;
                }


                if (bConnected == true && mTaskView != null)
                {
                    Program.mMainView.mTaskView.SetUnitsLabelTag();
                    Program.mMainView.mTaskView.TaskInitialise();
                }
     
                Program.MyInstrument.SetSensorAvailable(eParam, bConnected);
            }
            // Runs on every call, changed or not: a disconnect shows "disconnected" on the main
            // button, and a connection rereads the calibration date.
            if (bConnected == false)
            {
                if (Program.mMainView.mTaskView != null)
                {
                    Program.mMainView.mTaskView.SetMainButtonText(eParam, "ID_DISCONNECTED", string.Empty);
                }
            }
            else
            {
                Program.MyInstrument.mUI.GetCaldate((int)eParam);
            }
            // Sorted last, so DPIFindRange sees the new connection state.
            SortRanges();
        }
      
        /// <summary>
        /// Marks the range disconnected and removes it from the range count, then removes at most
        /// one pseudo range built from it. A gauge source is searched for from slot 7 using the
        /// ABSOLUTE pseudo count, any other from slot 9 using the GAUGE count. Example: a gauge
        /// sensor whose count is 2 checks slots 7 and 8 and clears the first one whose source is
        /// this range.
        /// </summary>
        public void RemoveRange(E_RANGE eRange)
        {
            int PseudoCount = 0;
            E_SENSOR_TYPE ePseudoSensorType = E_SENSOR_TYPE.NONE;
            mRange[(int)eRange].SetSensorConnected(false);
            mRange[(int)eRange].SetRangeType(E_RANGE_TYPE.NO_RANGE);
            Range.DecNoOfRanges();
            ePseudoSensorType = (mRange[(int)eRange].GetSensorType() == E_SENSOR_TYPE.GAUGE ? E_SENSOR_TYPE.ABSOLUTE : E_SENSOR_TYPE.GAUGE);
            PseudoCount = mRange[(int)eRange].GetNoOfPseudoRanges(ePseudoSensorType);

            for (int x = 0; x < PseudoCount; x++)
            {
                int eIndex = (ePseudoSensorType == E_SENSOR_TYPE.ABSOLUTE ? 7 : 9) + x;
                if (mRange[eIndex].GetPseudoRange() == (E_RANGE)eRange)
                {
                    Program.mMainView.mRange[eIndex].SetSensorConnected(false);
                    Program.mMainView.mRange[eIndex].SetRangeType(E_RANGE_TYPE.NO_RANGE);
                    Range.DecNoOfRanges();
                    Range.DecNoOfPseudoRanges(ePseudoSensorType);
                    break;
                }
            }
            
        }
        #endregion

        #region form manager
        /// <summary>
        /// Creates every Range object in mRange and mPseudoFunctions before any other code reads
        /// them. It then starts both one-second timers straight away and sets up a borderless 480
        /// by 272 form whose Load event runs DMainView_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.VFCTimer = new System.Windows.Forms.Timer();
            this.BarographTimer = new System.Windows.Forms.Timer();
            for (int i = 0; i < mRange.Length; i++)
            {
                mRange[i] = new Range();
            }

            for (int i = 0; i < mPseudoFunctions.Length; i++)
            {
                mPseudoFunctions[i] = new Range();
            }
            this.SuspendLayout();
            // 
            // Barographtimer
            // 
            BarographTimer.Enabled = true;
            BarographTimer.Interval = 1000;
            BarographTimer.Tick += new EventHandler(BarographTimer_Tick);

            // Volt free contacts timer
            VFCTimer.Enabled = true;
            VFCTimer.Interval = 1000;
            VFCTimer.Tick += new EventHandler(VFCTimer_Tick);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DMainView";

            // Main view event handlers
            this.Load += new EventHandler(DMainView_Load);

            this.ResumeLayout(false);



        }

        #endregion

        #region private methods
        
        /// <summary>
        /// Form constructor.
        /// </summary>
        public DMainView()
        {
            //Construct form components and attach event handlers
            this.InitializeComponent();
            // The key sound resource set is loaded from the executing assembly;
            // ResourceManager.GetObject returns null when it has no TchLoud entry.
            this.RMSounds = new System.Resources.ResourceManager("DPI.KeySounds",
                                                      System.Reflection.Assembly.GetExecutingAssembly());
            TchLoudWav = RMSounds.GetObject("TchLoud");

            // The icon timer ticks every 700 ms, but it is enabled only at the end of
            // DMainView_Load and of each DisplayNewTaskView.
            ProcessIconUpdateTimer.Tick += new System.EventHandler(ProcessIconUpdateTick);
            ProcessIconUpdateTimer.Interval = 700;
        }

        public int BaroSerialNumber = -1;

        /// <summary>
        /// Skipped until a task view exists.
        /// </summary>
        private void ProcessIconUpdateTick(object Sender, EventArgs e)
        {
            if (Program.mMainView.mTaskView != null)
            {
                Program.mMainView.mTaskView.UpdateProcessIcons();
            }
        }

        public System.Windows.Forms.Timer ProcessIconUpdateTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Power-up sequence, whose order matters. The library is created before the menu and entry
        /// controls, the message box control before any message is shown, and the CAN, USB and
        /// network links after pauses. The contact and output lists, parser start, data series and
        /// data logging all come before UIInitialise shows the first task. With three explicit
        /// one-second sleeps and one second inside each listing method, the handler blocks the UI
        /// thread for at least five seconds.
        /// </summary>
        private void DMainView_Load(object sender, EventArgs e)
        {
            Program.mXML_Write = new XML_Write();
            Reg rg = new Reg();
            rg.MACAddress();

            LanguageLoad();
            RangesLoad();
            MyMsgWin = new MyMessageWindow(this);

            DLL.DPICreate();

            mMenu = new cMenu();
            mNumberEntry = new NumberEntry();
            mAlphaEntry = new AlphaEntry();
            mParameterEntry = new ParameterEntry();
            mErrorMessage = new ErrorMessage();
            mGeneral = new General();
            mBacklight = new Backlight();
            mSoftwareHistory = new SoftwareHistory();
            mHardwareHistory = new HardwareHistory();
            Program.MyInstrument.mUI.Initialise();

            Program.mSerial = new Serial.Hardware.SerialControl();
            Program.mMessageBoxControl = new Utils.MessageBoxExLib.MessageBoxControl();
            Program.mIEEE488 = new IEEE488.IEEEControl();
            // Need this delay as port expander cycles when initialised
            Thread.Sleep(1000);

            Program.mCAN = new CAN.Hardware.CANControl();
            IEEE488.IEEEControl.IEEESecondInitialise();

            Program.mUsb = new USB.USBControl();
            Program.mNetWorkAccCtrl = new AccessControl("Intel\\DPI\\History\\");
            Program.mVxi = new VXIControl(Program.mNetWorkAccCtrl, Program.MyInstrument.GetShowLanStatus());
            Program.mTcp = new TcpSocketControl(Program.mNetWorkAccCtrl);
            Program.mWebInterface = new WebInterface();

            // Need this delay to ensure serial port expander has cycled 
            // after USB initialises
            Thread.Sleep(1000);

            ListVoltFreeContacts();
            
            // Need this extra delay
            Thread.Sleep(1000);
            
            ListAnalogueOPs();



            Program.apParsers.startParsers();

            // Single-channel series named CH1 and drawn in red; the barograph timer adds points to
            // it from here on.
            Program.mDataseries = new DataSeries(1, "CH1", "bar", "mA", Color.Red);

            mDataLogging = new DataLog.DataLogging();

            Program.mTrend = new Task.AirField.Trend();

            Program.mAddressBook.Shuffle();

            UIInitialise();
            Program.MyInstrument.mPuScreenText.WriteScreenTextFile(false, false);
            Program.mFanControl = new DPI.Utilities.FanControl();

            // A changed MAC address only shows a message asking for a power-off; start-up carries
            // on.
            if (Network.CheckMacAddress() == false)
            {
                MessageBoxArgs mMessageArgs = new MessageBoxArgs("ID_POWER_OFF_INSTRUMENT", "ID_MAC_ADDRESS_CHANGED", MessageBoxExButtons.OK, MessageBoxExIcon.Information, 0, TimeoutResult.Timeout, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(mMessageArgs);
            }
            Network.SetAllDefaults(false);

            ProcessIconUpdateTimer.Enabled = true;
        }

        /// <summary>
        /// Dims the backlight on the user-idle state and restores it on "on". The names are
        /// compared lower-cased and with their trailing NUL character, so any other state leaves
        /// the backlight as it is.
        /// </summary>
        private void PowerUpdate(object sender, DPI.Utilities.PowerNotifications.PowerStatusEventArgs ev)
        {
            if (ev.Name.ToLower() == "useridle\0")
            {
                mBacklight.Dim = true;
            }
            else if (ev.Name.ToLower() == "on\0")
            {
                mBacklight.Dim = false;
            }
        }

        /// <summary>
        /// Method for UI initialisation.
        /// </summary>
        public void UIInitialise()
        {
            // Reloads languages, reapplies soft options by disabling all and then enabling, and
            // shows the first task, then hides menu items for missing hardware. The airfield task
            // is enabled only with a barometer. For analogue outputs: no first unit hides every
            // item, one unit hides the numbered items and keeps the plain ones, and two units do
            // the reverse. PERIOD stays only for the barograph task, and the as-shipped file
            // decides whether saving or restoring it is offered.
            LanguageLoad();

            Program.MyInstrument.mSoftOptions.DisableSoftOptions();
            Program.MyInstrument.mSoftOptions.EnableSoftOptions();

            // Display first task.
            DisplayNewTaskView(E_INITIALISE.POWER_UP);

            if (Range.GetBarometerAvailability() == E_AVAILABILITY.NOT_PRESENT)
            {
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.TASK_AIRFIELD, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.BAROMETER_MODE, false);
                Program.MyInstrument.AirfieldTaskEnabled = false;
            }
            else
            {
                Program.MyInstrument.AirfieldTaskEnabled = true;
            }

            if (Program.GetAnalogueOP(0).Available == false)
            {
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_CORRECTION, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_CORRECTION, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_CORRECTION, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_BOOT_ROM_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_BOOT_ROM_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_BOOT_ROM_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_MAIN_CODE_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_MAIN_CODE_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_MAIN_CODE_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_DIAGNOSTICS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_DIAGNOSTICS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_DIAGNOSTICS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_RESTORE_DEFAULTS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_RESTORE_DEFAULTS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_RESTORE_DEFAULTS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_SWT_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_SWT_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_SWT_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_UPGRADE, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_UPGRADE, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_UPGRADE, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_CALIBRATION_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_CALIBRATION_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_CALIBRATION_HISTORY, false);
            }
            else if (Program.GetAnalogueOP(1) == null)
            {
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_CORRECTION, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_CORRECTION, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_BOOT_ROM_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_BOOT_ROM_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_MAIN_CODE_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_MAIN_CODE_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_DIAGNOSTICS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_DIAGNOSTICS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_RESTORE_DEFAULTS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_RESTORE_DEFAULTS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_SWT_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_SWT_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_UPGRADE, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_UPGRADE, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_1_CALIBRATION_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_2_CALIBRATION_HISTORY, false);

            }
            else
            {
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_CORRECTION, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_BOOT_ROM_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_MAIN_CODE_HISTORY, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_DIAGNOSTICS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_RESTORE_DEFAULTS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_SWT_STATUS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_UPGRADE, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.AO_CALIBRATION_HISTORY, false);
            }

            // Unlike the analogue output checks, the second check below runs even when the first
            // unit is unavailable, so with neither unit present both sets of items end up hidden.
            if (Program.GetVFC(0).Available == false)
            {
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_BOOT_ROM_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_BOOT_ROM_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_BOOT_ROM_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_MAIN_CODE_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_MAIN_CODE_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_MAIN_CODE_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_DIAGNOSTICS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_DIAGNOSTICS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_DIAGNOSTICS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_RESTORE_DEFAULTS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_RESTORE_DEFAULTS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_RESTORE_DEFAULTS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_SETUP, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_SETUP, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_SETUP, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_SWT_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_SWT_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_SWT_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_UPGRADE, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_UPGRADE, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_UPGRADE, false);
            }
            if (Program.GetVFC(1) == null)
            {
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_BOOT_ROM_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_BOOT_ROM_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_MAIN_CODE_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_MAIN_CODE_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_DIAGNOSTICS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_DIAGNOSTICS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_RESTORE_DEFAULTS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_RESTORE_DEFAULTS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_SETUP, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_SETUP, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_SWT_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_SWT_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_1_UPGRADE, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_2_UPGRADE, false);
            }
            else
            {
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_BOOT_ROM_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_MAIN_CODE_HISTORY, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_DIAGNOSTICS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_RESTORE_DEFAULTS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_SETUP, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_SWT_STATUS, false);
                Program.mMainView.mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.VFC_UPGRADE, false);

            }
            if(Program.MyInstrument.GetTask() != E_INSTRUMENT_TASK.BAROGRAPH)
            {
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.PERIOD, false);
            }

            // A relative path; only the file's existence is checked here.
            string fileName = "Intel\\DPI\\Settings\\As Shipped Settings.xml";
            if (System.IO.File.Exists(fileName))
            {
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.SET_AS_SHIPPED_SETTINGS, false);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.RESTORE_AS_SHIPPED_SETTINGS, true);
            }
            else
            {
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.SET_AS_SHIPPED_SETTINGS, true);
                mMenu.ItemAvailable(DPI.Menu.cMenu.E_ARTICLE.RESTORE_AS_SHIPPED_SETTINGS, false);
            }


        }

        /// <summary>
        /// The loop body runs once: delay is 1 after the first pass and the condition needs it
        /// below 1. So the method waits one second, lists outputs 0 and 1 that are not null, and
        /// returns false only when neither exists.
        /// </summary>
        private bool ListAnalogueOPs()
        {
            bool ret = true;
            AnalogueOP ao;
            int delay = 0;

            do
            {
                Application.DoEvents();
                Thread.Sleep(1000);
                delay++;
                analogue_outputs.Clear();
                ao = Program.GetAnalogueOP(0);
                if (ao != null)
                {
                    analogue_outputs.Add(ao);
                }
                ao = Program.GetAnalogueOP(1);
                if (ao != null)
                {
                    analogue_outputs.Add(ao);
                }
            }
            while ((analogue_outputs.Count < 2) && (delay < 1));

            if (analogue_outputs.Count == 0)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Works like ListAnalogueOPs: one one-second wait, then contacts 0 and 1 that are not null
        /// are listed, and false is returned only when neither exists.
        /// </summary>
        private bool ListVoltFreeContacts()
        {
            bool ret = true;
            VFC vfc;
            int delay = 0;

            do
            {
                Application.DoEvents();
                Thread.Sleep(1000);
                delay++;

                volt_free_contacts.Clear();
                vfc = Program.GetVFC(0);
                if (vfc != null)
                {
                    volt_free_contacts.Add(vfc);
                }
                vfc = Program.GetVFC(1);
                if (vfc != null)
                {
                    volt_free_contacts.Add(vfc);
                }
            }
            while ((volt_free_contacts.Count < 2) && (delay < 1));

            if (volt_free_contacts.Count == 0)
            {
                ret = false;
            }

            return ret;



        }

        #endregion

        /// <summary>
        /// Set by ChangeTask, cleared at the start of DisplayNewTaskView and checked at its end to
        /// close the wait box.
        /// </summary>
        private bool bCancelNewTaskMessageBox = false;
        /// <summary>
        /// Read by ViewUpdateFunction and changed only through SetHold.
        /// </summary>
        private bool bHoldOn = false;

        private void VFCTimer_Tick(object sender, EventArgs e)
        {
            ProcessContacts();
        }

        /// <summary>
        /// Last state written to each relay, indexed by output 0 or 1 and contact 0 to 2. A write
        /// is sent only when the newly computed state differs from it or a restore is pending.
        /// </summary>
        private bool[,] VfcContact = new bool[2, 3];
        /// <summary>
        /// Set after diagnostics close, forcing the next tick to resend every contact of both
        /// outputs.
        /// </summary>
        private bool[,] bRestoreContacts = new bool[2, 3];
        /// <summary>
        /// True while diagnostics are open; its return to false triggers the one-time restore.
        /// </summary>
        private bool bLockProcess = false;

        /// <summary>
        /// Runs every second from VFCTimer. For each present and initialised output, each of its
        /// three contacts is set from the condition assigned to it, and a CAN write goes out only
        /// on a change or after diagnostics close. A condition with no case below, NOT_SET among
        /// them, leaves the contact off.
        /// </summary>
        public void ProcessContacts()
        {
            for (int i = 0; i < 2; i++)
            {
                if (Program.GetVFC(i) != null)
                {
                    VFC.eCONTACT_CONDITION eCondition = VFC.eCONTACT_CONDITION.NOT_SET;

                    // Don't allow contacts to be processed while getting diagnostic data
                    if (mVFCDiagnostics != null)
                    {
                        bLockProcess = true;
                    }
                    else if (bLockProcess == true)
                    {
                        // On the first tick after diagnostics close, all three contacts of every
                        // output are flagged for resend. Diagnostics may have left the relays in
                        // any state, and the cached states in VfcContact would otherwise suppress
                        // the write.
                        for (int k = 0; k < 2; k++)
                        {
                            bRestoreContacts[k, 0] = true;
                            bRestoreContacts[k, 1] = true;
                            bRestoreContacts[k, 2] = true;
                        }
                        // The flag is cleared only here, so the restore happens once per
                        // diagnostics session. Both outputs are flagged at once, because the lock
                        // is already cleared when the second output is checked.
                        bLockProcess = false;
                    }

                    // While diagnostics hold the lock, or the output is unavailable or not
                    // initialised, contacts are neither computed nor written, and the cached
                    // states stay as they were.
                    if ((bLockProcess == false)
                        && Program.GetVFC(i).Available
                        && Program.GetVFC(i).Initialised)
                    {
                        var vfc = Program.GetVFC(i);
                        for (byte j = 0; j < 3; j++)
                        {
                            eCondition = Program.MyInstrument.GetContactCondition(i, j);
                            bool bstate = false;
                            E_RANGE range_index = Program.MyInstrument.GetRange();
                            int ao_range;
                            SYSTEMTIME systemdate, systemtime;
                            System.DateTime date;

                            switch (eCondition)
                            {
                                // The range, percentage, tare and filter conditions all compare
                                // against the main range read above.
                                case VFC.eCONTACT_CONDITION.RANGE:
                                    if (range_index == Program.MyInstrument.GetVfcRange(i, j))
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.PRESSURE_ZERO:
                                    if (Program.MyInstrument.mUI.DkTriggerZero == true)
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.RANGE_COMPARE:
                                    if (Program.MyInstrument.mUI.DkTriggerRangeCompare == true)
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.TASK:
                                    // On while the running task equals the task stored for this
                                    // output and contact.
                                    if (Program.MyInstrument.GetTask() == Program.MyInstrument.GetVfcTask(i, j))
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.MAX_MIN:
                                    // On while the function area is showing maximum and minimum.
                                    if (Program.MyInstrument.GetFunctionAreaCondition() == E_FUNCTION_AREA.MAX_MIN)
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.PERCENTAGE:
                                    if (Program.MyInstrument.GetVfcPercentageCondition(i, j) == Program.MyInstrument.GetPercentageCondition(range_index))
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.TARE:
                                    if (Program.MyInstrument.GetTareOffOn(range_index) == 1)
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.FILTER:
                                    if (Program.MyInstrument.GetPressureFilterDisableEnable(range_index) == 1)
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.ALARMS:
                                    if (Program.MyInstrument.mProcess.Alarm() == true)
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.ANALOGUE_OP_RANGE:
                                    // Only analogue output 0 is checked, and its range is compared
                                    // with a value looked up by contact index alone, not by
                                    // output.
                                    if (Program.GetAnalogueOP(0) != null)
                                    {
                                        ao_range = Program.MyInstrument.GetAORange(0, Program.MyInstrument.GetAOPressureRange(0));
                                        // The stored output range is shifted down by one to line
                                        // up with the contact's range numbering (3 becomes 2); 0
                                        // (output off) becomes -1 and matches no row.
                                        ao_range = ao_range - 1;
                                        if (ao_range == Program.MyInstrument.GetVfcAnalogueOpRange(j))
                                        {
                                            bstate = true;
                                        }
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.CALIBRATION_REMINDER:
                                    if (Program.MyInstrument.mUI.CalDue == true)
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.FUTURE_DATE_TIME:
                                    // The stored year is an offset from 2000, and the other fields
                                    // are used as stored. They must form a valid date, since the
                                    // DateTime constructor throws ArgumentOutOfRangeException
                                    // otherwise. The contact turns on once the instrument clock
                                    // passes that moment and stays on after it.
                                    systemdate = Program.MyInstrument.GetVfcFutureDate(i, j);
                                    systemtime = Program.MyInstrument.GetVfcFutureTime(i, j);
                                    date = new System.DateTime(systemdate.wYear + 2000,
                                                               systemdate.wMonth,
                                                               systemdate.wDay,
                                                               systemtime.wHour,
                                                               systemtime.wMinute,
                                                               systemtime.wSecond);
                                    if (Program.MyInstrument.GetNow() > date)
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.LEAK_TEST:
                                    if ((mTaskView != null)
                                        && (mTaskView.TriggerRelay == true))
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.OVER_RANGE:
                                    if ((mTaskView != null) && 
                                        (mTaskView.DkOverRange ==true))
                                    {
                                        bstate = true;
                                    }
                                    break;
                                case VFC.eCONTACT_CONDITION.COMMUNICATIONS:
                                    // Needs both a running command parser and the flag for this
                                    // output and contact in GetSetData.VfcContact, which is an
                                    // array separate from this class's VfcContact.
                                    if ((Program.apParsers.BParserRunning == true) &&
                                        (GetSetData.VfcContact[i, j] == true))
                                    {
                                        bstate = true;
                                    }
                                    break;
                            }
                            // Only send can message when the state has changed
                            if ((VfcContact[i, j] != bstate) || (bRestoreContacts[i, j] == true))
                            {
                                // A pending restore is used up by one write, so each contact is
                                // forced once per diagnostics session.
                                bRestoreContacts[i, j] = false;
                                Program.mCAN.VFC_OutputRelayState(Program.GetVFC(i).CANAddress,
                                                                  CANReadWrite.WRITE,
                                                                  j,
                                                                  (byte)(bstate ? 1 : 0));
                                // Updated after the write, so the next tick compares against the
                                // state that was just sent.
                                VfcContact[i, j] = bstate;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Static, so shared by all instances, and null until a CAN traffic view is assigned to it.
        /// </summary>
        public static CAN.View.CANTrafficView mCANDiagnosticsView = null;
    }

}
