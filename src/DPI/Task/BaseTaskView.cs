/*
 * Hosts the base screen for an instrument task: a large main pressure reading, a column of process
 * icons and a hidden Local button, which derived task views extend by overriding its many empty
 * virtual hooks. Each reading arrives through DoPressureReadingUpdate, which colours and formats
 * the text, derives a rate of change and a running average from a rolling sample history,
 * refreshes the status area and icons, and forwards the value to data logging. Data logging and
 * playback are started here and driven through delegates that call the overridable
 * GetDataForLogging and PutDataForPlayback, while CheckMenuAllowed and ReplyStopLogging let the
 * user end either one before opening a menu. Remote mode hides entry panels, closes auxiliary
 * views and disables the task's buttons until Local is pressed. Public entry points that may be
 * called off the UI thread re-invoke themselves through Control.Invoke before doing any work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DPI.Controls;
using DPI.Controls.Buttons;
using DPI.DataLog;
using DPI.View;
using DPI.VXI;
using Utils.MessageBoxExLib;
using Instrument;

namespace DPI.Task
{
    /// <summary>
    /// Summary description for TaskView
    /// </summary>
    public partial class BaseTaskView : DPI.View.DView
    {
        /// <summary>
        /// Run state of the task, read and written through DkStopRun; NORMAL is an alias with the
        /// same value as STOP, so the two cannot be told apart.
        /// </summary>
        public enum E_STATUS
        {
            STOP,
            RUN,
            STEP,
            BREAK,
            NORMAL = STOP
        }

        /// <summary>
        /// Pause state of a running test program: PAUSED while it waits, GO once the user answers.
        /// </summary>
        public enum E_PAUSE_STATUS
        {
            OFF,
            GO,
            PAUSED
        }

        //----------------------------------------------------------------------
        //  CONSTANTS
        //----------------------------------------------------------------------

        public const string OLD_SETTINGS_FILE = @"\Temp\prevSettings";
        /// <summary>
        /// Millisecond counts, matching the units of TicksFromStartup and used as the per-second or
        /// per-minute scale in CalculateRateOfChange.
        /// </summary>
        protected const int ONE_SECOND = 1000;
        protected const int ONE_MINUTE = 60000;

        /// <summary>
        /// Upper and lower display limits that GetRange writes to the instrument, with separate
        /// maxima for military and civil mode.
        /// </summary>
        protected const double MAX_MILITARY_ALT_LIMIT = 105000;
        protected const double MAX_CIVIL_ALT_LIMIT = 55000;
        protected const double MIN_ALT_LIMIT = -3000;
        protected const double MAX_MILITARY_CAS_LIMIT = 1000;
        protected const double MAX_CIVIL_CAS_LIMIT = 650;
        protected const double MIN_CAS_LIMIT = -100;
        protected const double MAX_MILITARY_MACH_LIMIT = 10;
        protected const double MAX_CIVIL_MACH_LIMIT = 4;
        protected const double MIN_MACH_LIMIT = -1;

        public const double CAPPED_CAS_POS_LIMIT = 5.0;  // 5 knots
        public const double CAPPED_CAS_NEG_LIMIT = -20.0; // -20 knots 
        public const double CAPPED_PT_LIMIT = 0.0;  // 0 feet
        //----------------------------------------------------------------------
        //  VARIABLES
        //----------------------------------------------------------------------

        protected System.Drawing.Color InActive = Color.Black;
        /// <summary>
        /// Text colours for idle, active and result states, available to derived views.
        /// </summary>
        protected System.Drawing.Color Active = Color.Green;
        protected System.Drawing.Color Result = Color.DarkBlue;

        /// <summary>
        /// Main reading font applied by DoMainAreaFormat; the reduced font is a smaller 48-point
        /// variant for derived views.
        /// </summary>
        protected System.Drawing.Font fMainFont = new Font("Arial Unicode MS", 60, FontStyle.Bold);
        protected System.Drawing.Font fReducedFont = new Font("Arial Unicode MS", 48, FontStyle.Bold);

        protected List<double> dPressureReadings = new List<double>();
        /// <summary>
        /// Rolling history of timestamped base readings used for rate of change and running
        /// average; trimmed to about twice the averaging time constant and cleared on a peak reset.
        /// </summary>
        protected List<PressureReadingStruct> sPressureReadings = new List<PressureReadingStruct>();

        /// <summary>
        /// Starts true, so the first reading update clears the sample history and resets the device
        /// peak once the function area is initialised.
        /// </summary>
        protected bool PeakReset = true;
        public double dMinVal = 1000000;
        public double dMaxVal = -1000000;

        public string sMainReading = string.Empty;  //Added for playback debugging
        public string sStatusReading = string.Empty;
        public string sFunctionReading = string.Empty;
        private double[] dPeak = new double[3];  //'0' = Max, '1' = Min, '2' = Average
        private BaseTaskView.E_STATUS stop_run; //Added for playback debugging
        private bool trigger_relay;
        private bool over_range;
        private double rate_of_change;

        //----------------------------------------------------------------------
        //  FUNCTIONS
        //----------------------------------------------------------------------
        private Instrument.E_FUNCTION_AREA eDisplayStatus;

        private System.ComponentModel.IContainer components;
        protected DPI.Controls.ProcessIconControl processIconControl1;
        protected DPI.Controls.Buttons.ButtonControl bcMeasure;
        protected DPI.Controls.Buttons.bcBase bcLocal;

        /// <summary>
        /// Timer exposed to other code; IconUpdateTick is the handler that refreshes the Ethernet
        /// icon on each tick.
        /// </summary>
        public System.Windows.Forms.Timer IconUpdateTimer;
        public Base2TaskView Base2Task;
        /// <summary>
        /// Set by GetRange from the instrument's military task setting before the range limits are
        /// chosen.
        /// </summary>
        protected bool bMilitary;

        /// <summary>
        /// PB Log Function Declarations
        /// </summary>
        protected virtual void InitLoggingUI() { }
        protected virtual void RestoreUI() { }
        protected virtual void SetupUiForLogging() { }
        protected virtual string GetColumnTitles() { return null; }
        protected virtual string[] GetDataForLogging() { return null; }
        protected virtual void PutDataForPlayback(string[] strArr) { }

        /// <summary>
        /// Average of rate-converted readings over the last averaging time constant, also copied
        /// into DkPeak[2].
        /// </summary>
        public double dRunningAverage = 0;
        /// <summary>
        /// Blink phase for the Ethernet icon while the LAN status is IDENTIFY; flips on every icon
        /// refresh in that state only.
        /// </summary>
        private bool bLastEthIconState = false;
        /// <summary>
        /// Generic Data Logging function to clears on-screen readings
        /// Call from Derived tasks
        /// </summary>
        public virtual void ClearFunctionAreaLabels() { }

        /// <summary>
        /// Generic Data Logging functions - overide GetData, GetColumnTitles as derived tasks as required. 
        /// </summary>
        protected double dProcessedReading = 0;

        /// <summary>
        /// Starts logging the current task: returns false without any message when the start checks
        /// fail, otherwise snapshots the settings, registers the data delegates and reports the
        /// outcome in a message box.
        /// </summary>
        public bool StartDataLogging()
        {
            if (!Program.mMainView.mDataLogging.StartChecks())
                return false;

            // Saves a copy of the instrument settings beside the log, named after the log file
            // with an .xml extension, so a later playback can load them; a copy failure is
            // returned but not checked here.
            CopyCurrentSettings(DataLogging.LoggingPath + @"\" + Program.mMainView.mDataLogging.m_Filename + ".xml");
            // Registers the two row-producing delegates; the playback slots stay null while
            // recording.
            Program.mMainView.mDataLogging.SetupDataLogging(LoggingDel, LoggingSensorsDel, null, null);

            string sMessage = string.Empty;
            string sTitle = string.Empty;

            // StartLogging is given the derived task's column titles and returns 0 on success;
            // only then is the UI switched into logging layout.
            if (Program.mMainView.mDataLogging.StartLogging(GetColumnTitles()) == 0)
            {
                sTitle = "ID_DATALOG";
                sMessage = "ID_STARTED";
                SetupUiForLogging();
            }
            else
            {
                sTitle = "ID_DATALOG";
                sMessage = "ID_ERROR";
            }
            // ReplyStopLogging is attached as the reply callback, the same one CheckMenuAllowed
            // uses for its Yes/No prompt.
            MessageBoxArgs args = new MessageBoxArgs(sTitle, sMessage, MessageBoxExButtons.OK, MessageBoxExIcon.Information, 0,
                TimeoutResult.Timeout, ReplyStopLogging, false);
            Program.mMessageBoxControl.OnEventMessageBox(args);

            // Returns true whenever the start checks pass, whether StartLogging succeeded or not;
            // the outcome reaches the user only through the message box.
            return true;
        }

        string[] LoggingDel()
        {
            return GetDataForLogging();
        }

        /// <summary>
        /// Builds one logging column per range slot, so disconnected sensors still produce a column
        /// and rows keep a fixed width.
        /// </summary>
        string[] LoggingSensorsDel()
        {
            List<string> strArr = new List<string>();
            // Walks every range from RANGE_SPI1 up to, but not including, MAX; a disconnected
            // sensor gives an empty string in its slot.
            for (DPI.View.E_RANGE eRange = DPI.View.E_RANGE.RANGE_SPI1; eRange < DPI.View.E_RANGE.MAX; eRange++)
            {
                if (Program.mMainView.mRange[(int)eRange].GetSensorConnected())
                {
                    strArr.Add(Program.mMainView.mRange[(int)eRange].GetSensorReading().ToString());
                }
                else
                    strArr.Add(string.Empty);
            }
            return strArr.ToArray();
        }

        /// <summary>
        /// Copies the instrument settings file to sFileDest, overwriting any existing file; returns
        /// 0 on success and -1 if the copy throws for any reason.
        /// </summary>
        public static int CopyCurrentSettings(string sFileDest)
        {
            string sFileSource = @"Intel\DPI\Settings\Instrument Settings.xml";
            
            try
            {
                // The source is a relative path, so it resolves against the process's current
                // directory.
                System.IO.File.Copy(sFileSource, sFileDest, true);
            }
            catch (Exception)
            {
               return -1;
            }

            return 0;
        }
        /// <summary>
        /// Generic playback functions
        /// </summary>
        public void StartPlayback()
        {
            // Registers only the playback delegate, so each row read back is handed to
            // PutDataForPlayback in the derived task.
            Program.mMainView.mDataLogging.SetupDataLogging(null, null, PlaybackDel, null);

            string sMessage = string.Empty;
            string sTitle = string.Empty;
            // A nonzero result from StartPlayback leaves the view unchanged and shows nothing.
            if (Program.mMainView.mDataLogging.StartPlayback() == 0)
            {
                SetupUiForLogging();
                // The main view is put on hold so live readings stop updating while
                // StepPlayback(false) presents the recorded data.
                Program.mMainView.SetHold(true);
                Program.mMainView.mDataLogging.StepPlayback(false);
            }
        }

        /// <summary>
        /// Copies the given settings file over the instrument settings and re-initialises them.
        /// </summary>
        public static int LoadSettingsFile(string filename)
        {
            // Overwrites the instrument settings with the given file and returns 0, or returns -1
            // if the copy throws; settings are re-initialised only after a successful copy.
            string sFileDest = @"Intel\DPI\Settings\Instrument Settings.xml";

            try
            {
                System.IO.File.Copy(filename, sFileDest, true);
            }
            catch (Exception)
            {
                return -1;
            }

            Program.MyInstrument.SettingsFileReInitialise();

            return 0;
        }

        private void PlaybackDel(string[] strArr)
        {
            PutDataForPlayback(strArr);
        }

        /// <summary>
        /// Returns true only when neither logging nor playback is running; otherwise it asks the
        /// user whether to stop and returns false, so the caller aborts even if the answer is Yes
        /// and the user must open the menu again.
        /// </summary>
        protected bool CheckMenuAllowed()
        {
            bool bAllowed = true;
            string sMessage = string.Empty;
            string sTitle = string.Empty;
            if (Program.mMainView.mDataLogging.LoggingInProgress())
            {
                sTitle = "ID_DATALOG";
                sMessage = "ID_YOU_SURE_STOP_LOGGING";
                bAllowed = false;
            }
            else if (Program.mMainView.mDataLogging.PlaybackInProgress())
            {
                sTitle = "ID_DATALOG";
                sMessage = "ID_YOU_SURE_STOP_PLAYBACK";
                bAllowed = false;
            }

            // The prompt is asynchronous: the answer arrives later in ReplyStopLogging, not as a
            // return value here.
            if (!bAllowed)
            {
                MessageBoxArgs args = new MessageBoxArgs(sTitle, sMessage, MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0,
                    TimeoutResult.Timeout, ReplyStopLogging, false);
                Program.mMessageBoxControl.OnEventMessageBox(args);
            }

            return bAllowed;
        }

        /// <summary>
        /// Reply callback for the logging and playback prompts; any reply other than the localised
        /// Yes text leaves logging or playback running.
        /// </summary>
        private void ReplyStopLogging(string reply)
        {
            if (reply == (string)CurrentLanguageTable["ID_BUTTON_YES"])
            {
                RestoreUI();
                // PlaybackInProgress is checked before Stop, and when playback is active the
                // settings at OLD_SETTINGS_FILE are copied back over the instrument settings and
                // re-initialised.
                if (Program.mMainView.mDataLogging.PlaybackInProgress())
                {
                    LoadSettingsFile(OLD_SETTINGS_FILE);
                }
                Program.mMainView.mDataLogging.Stop();
            }
        }

        public Instrument.E_FUNCTION_AREA FunctionAreaDisplay
        {
            get { return eDisplayStatus; }
            set { eDisplayStatus = value; }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates bcMeasure, which the last line
        /// configures, and the form's control collection the Local button joins.
        /// </summary>
        public BaseTaskView()
        {
            InitializeComponent();
            InitLocalButton();
            this.bcMeasure.AlwaysShowColour = true;
        }

        public virtual void ResetTaskVariables()
        {

        }

        /// <summary>
        /// Creates the Local button at a fixed position over the icon column; it starts hidden and
        /// is shown only by SetupLocalButton when remote mode is on.
        /// </summary>
        void InitLocalButton()
        {
            this.bcLocal = new bcBase();
            this.Controls.Add(this.bcLocal);
            this.bcLocal.Visible = false;
            this.bcLocal.Location = new Point(403, 116);
            this.bcLocal.DkL1Text = Program.mMainView.mGeneral.TEXT("ID_LOCAL");
            this.bcLocal.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(bcLocal_Click);
            this.bcLocal.DkButtonSize = bcBase.E_BUTTON_SIZE.LOCAL;
        }

        /// <summary>
        /// Applies the units label first, then DoRemote, so a task opened while the instrument is
        /// already remote comes up with its buttons disabled.
        /// </summary>
        protected virtual void BaseTaskView_Load(object sender, EventArgs e)
        {
            this.SetUnitsLabelTag();
            this.DoRemote();
        }

        /// <summary>
        /// Each call advances the IDENTIFY blink by one step through UpdateEthernetIcon.
        /// </summary>
        private void IconUpdateTick(Object sender, EventArgs e)
        {
            UpdateEthernetIcon();
        }

        public override void UpdateProcessIcons()
        {
            UpdateEthernetIcon();
        }

        /// <summary>
        /// Maps the LAN status to the Ethernet icon; in IDENTIFY the icon alternates between green
        /// and off on successive calls, so it blinks at the rate this is called.
        /// </summary>
        private void UpdateEthernetIcon()
        {
            VXIControl.E_LAN_STATUS eState = VXIControl.GetLanStatus();

            switch (eState)
            {
                case VXIControl.E_LAN_STATUS.OK:
                    processIconControl1.DkEthernetStatus = ProcessIconControl.E_ICON_STATE.ETHERNET_GREEN;
                    break;
                case VXIControl.E_LAN_STATUS.FAULT:
                    processIconControl1.DkEthernetStatus = ProcessIconControl.E_ICON_STATE.ETHERNET_RED;
                    break;
                case VXIControl.E_LAN_STATUS.IDENTIFY:
                    if (this.bLastEthIconState)
                        processIconControl1.DkEthernetStatus = ProcessIconControl.E_ICON_STATE.ETHERNET_GREEN;
                    else
                        processIconControl1.DkEthernetStatus = ProcessIconControl.E_ICON_STATE.OFF;

                    this.bLastEthIconState = !this.bLastEthIconState;
                    break;
                case VXIControl.E_LAN_STATUS.OFF:
                    processIconControl1.DkEthernetStatus = ProcessIconControl.E_ICON_STATE.OFF;
                    break;
            }
        }

        /// <summary>
        /// Clears the peak flag for the next task, then drops the main view's reference to this
        /// task before closing so nothing routes further updates to a closed form.
        /// </summary>
        public override void DoClose()
        {
            ResetPeak();
            Program.mMainView.mTaskView = null;
            this.Close();
        }

        /// <summary>
        /// Restores the full-size main font; derived views override this to change the main area's
        /// look.
        /// </summary>
        public virtual void DoMainAreaFormat()
        {
            this.bcMeasure.MyFont = this.fMainFont;
        }

        public virtual string GetMainReading()
        {
            return string.Empty;
        }

        /// <summary>
        /// May be called from any thread; off the UI thread it re-invokes itself synchronously
        /// through Invoke so DoStatusAreaFormat always runs on the UI thread. StatusAreaUpdate,
        /// SetRemote, DoRangeBarInitialise and SWTUpdate follow the same pattern.
        /// </summary>
        public void StatusAreaFormat()
        {
            if (this.InvokeRequired)
            {
                hHandler hUpdate = new hHandler(this.StatusAreaFormat);
                this.Invoke(hUpdate, new object[] { });
            }
            else
            {
                DoStatusAreaFormat();
            }
        }

        public virtual void DoStatusAreaFormat()
        {
           
        }

        public void StatusAreaUpdate()
        {
            if (this.InvokeRequired)
            {
                hHandler hUpdate = new hHandler(this.StatusAreaUpdate);
                this.Invoke(hUpdate, new object[] { });
            }
            else
            {
                DoStatusAreaUpdate();
            }
        }

        protected virtual void DoStatusAreaUpdate()
        {
          
        }

        public virtual void DoStartStatusAreaUpdates()
        {
        
        }

        public virtual void DoStopStatusAreaUpdates()
        {
         
        }

        public virtual void DoStatusAreaTitle()
        {
           
        }

        public virtual string GetStatusReading()
        {
            return string.Empty;
        }

        public virtual void StartFunctionAreaUpdates()
        {
           
        }

        public virtual void StopFunctionAreaUpdates()
        {
           
        }

        public virtual void SetFunctionAreaTitle(Instrument.E_FUNCTION_AREA Display)
        {
           
        }

        public virtual string GetFunctionReading()
        {
            return string.Empty;
        }

        public virtual void DisplayNoRange()
        {
           
        }

        public virtual string GetNoRangeString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Chooses display limits from the full-scale values of the current airspeed and altitude
        /// ranges, then writes them to the instrument; negative limits are fixed constants.
        /// </summary>
        public virtual void GetRange()
        {
            bMilitary = Program.MyInstrument.AeronauticalMilitaryTaskEnabled;

            double dAirspeedPosRange = Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetTruePosFS();

            double dAltitudeNegRange = Program.mMainView.mRange[(int)Program.MyInstrument.GetAltitudeRange()].GetNegFS();

            // The airspeed limit is picked from the first threshold above the range's positive
            // full scale; for example 250 fails 71 and 201 but passes 351, giving 435.
            if (bMilitary)
             {
                // Military mode adds a 2001 step, so only full scales of 2001 or more reach the
                // 1000 ceiling.
                if (dAirspeedPosRange < 71) //69.04
                    Program.MyInstrument.DkAirspeedRange = 200.0;
                else if (dAirspeedPosRange < 201) //199.4
                    Program.MyInstrument.DkAirspeedRange = 335.0;
                else if (dAirspeedPosRange < 351) //349.08
                    Program.MyInstrument.DkAirspeedRange = 435.0;
                else if (dAirspeedPosRange < 701) //698.85
                    Program.MyInstrument.DkAirspeedRange = 590.0;
                else if (dAirspeedPosRange < 2001) //1999.3
                    Program.MyInstrument.DkAirspeedRange = 910.0;
                else
                    Program.MyInstrument.DkAirspeedRange = MAX_MILITARY_CAS_LIMIT;

                Program.MyInstrument.DkNegAirspeedRange = MIN_CAS_LIMIT;

                // Altitude uses the negative full scale: for example 40 fails the 35 test but
                // passes 750, giving 75000; 750 or more gives 8000.
                if (dAltitudeNegRange < 35) //34.94
                    Program.MyInstrument.DkAltitudeRange = 100000.0;
                else if (dAltitudeNegRange < 750)
                    Program.MyInstrument.DkAltitudeRange = 75000.0;
                else
                    Program.MyInstrument.DkAltitudeRange = 8000.0;

                Program.MyInstrument.DkNegAltitudeRange = MIN_ALT_LIMIT;

                Program.MyInstrument.DKMachRange = MAX_MILITARY_MACH_LIMIT;
                Program.MyInstrument.DKNegMachRange = -1.0;
            }
            else //civilian
            {
                // Civil mode has the same airspeed steps up to 701, and anything above that is
                // capped at 650.
                if (dAirspeedPosRange < 71)
                    Program.MyInstrument.DkAirspeedRange = 200.0;
                else if (dAirspeedPosRange < 201)
                    Program.MyInstrument.DkAirspeedRange = 335.0;
                else if (dAirspeedPosRange < 351)
                    Program.MyInstrument.DkAirspeedRange = 435.0;
                else if (dAirspeedPosRange < 701)
                    Program.MyInstrument.DkAirspeedRange = 590.0;
                else
                    Program.MyInstrument.DkAirspeedRange = MAX_CIVIL_CAS_LIMIT;

                Program.MyInstrument.DkNegAirspeedRange = MIN_CAS_LIMIT;

                // Civil altitude has just two outcomes: 8000 when the negative full scale is at
                // least 750, otherwise 55000.
                if (dAltitudeNegRange >= 750)
                    Program.MyInstrument.DkAltitudeRange = 8000.0;
                else
                    Program.MyInstrument.DkAltitudeRange = MAX_CIVIL_ALT_LIMIT;
                Program.MyInstrument.DkNegAltitudeRange = MIN_ALT_LIMIT;

                Program.MyInstrument.DKMachRange = MAX_CIVIL_MACH_LIMIT;
                Program.MyInstrument.DKNegMachRange = -1.0;
            }

        }

        /// <summary>
        /// Sets only the altitude limits, using the barometer range's negative full scale with the
        /// same 750 threshold as the civil branch of GetRange.
        /// </summary>
        public virtual void GetAirfieldRange()
        {
            double dAltitudePosRange = Program.mMainView.mRange[(int)Range.GetBarometerRange()].GetTruePosFS();
            double dAltitudeNegRange = Program.mMainView.mRange[(int)Range.GetBarometerRange()].GetNegFS();

            if (dAltitudeNegRange >= 750)
                Program.MyInstrument.DkAltitudeRange = 8000.0;
            else
                Program.MyInstrument.DkAltitudeRange = MAX_CIVIL_ALT_LIMIT;

            Program.MyInstrument.DkNegAltitudeRange = MIN_ALT_LIMIT;
        }

        /// <summary>
        /// Returns true when the control and status ranges have the same sensor type, or when both
        /// fall in the same family and the status area condition is COMPARE.
        /// </summary>
        public bool IsP1_P2_Allowed()
        {
            
            bool bAllowed = false;

            E_SENSOR_TYPE CTL = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorType();

            if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorType() == Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorType())
            {
                bAllowed = true;
            }

            // Families are absolute/barometer types and gauge/sealed gauge; for example control
            // ABSOLUTE with status BAROMETER1300 is allowed only under COMPARE. Other control
            // types keep the result of the equality test above.
            switch (CTL)
            {
                case E_SENSOR_TYPE.ABSOLUTE:
                case E_SENSOR_TYPE.BAROMETER:
                case E_SENSOR_TYPE.BAROMETER1300:
                case E_SENSOR_TYPE.BAROMETER2600:
                    if (Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorType() == E_SENSOR_TYPE.ABSOLUTE ||
                        Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER ||
                        Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER1300 ||
                        Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorType() == E_SENSOR_TYPE.BAROMETER2600)
                    {
                        if (Program.MyInstrument.GetStatusAreaCondition() == (uint)DInstrument.E_STATUS_RANGE.COMPARE)
                        {
                            bAllowed = true;
                        }
                    }
                    break;
                case E_SENSOR_TYPE.GAUGE:
                case E_SENSOR_TYPE.SEALED_GAUGE:
                    if (Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorType() == E_SENSOR_TYPE.GAUGE ||
                        Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorType() == E_SENSOR_TYPE.SEALED_GAUGE)
                    {
                        if (Program.MyInstrument.GetStatusAreaCondition() == (uint)DInstrument.E_STATUS_RANGE.COMPARE)
                        {
                            bAllowed = true;
                        }
                    }
                break;
            }
            return bAllowed;
        }

        /// <summary>
        /// Returns true only when the control and status range entries compare equal with ==.
        /// </summary>
        public bool IsRangeCompareAllowed()
        {
            bool bAllowed = false;

            DPI.View.Range pCTL = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()];
            DPI.View.Range pStatus = Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()];
            DPI.View.Range pFunction = Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()];

            E_SENSOR_TYPE CTL = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorType();


            if (pCTL == pStatus)
            {
                bAllowed = true;
            }

            return bAllowed;
        }

        /// <summary>
        /// Marshals TaskInitialise onto the UI thread, reusing hHandler because it takes no
        /// arguments.
        /// </summary>
        public void DoRangeBarInitialise()
        {
            if (this.InvokeRequired)
            {
                hHandler hUpdate = new hHandler(this.TaskInitialise);
                this.Invoke(hUpdate, new object[] { });
            }
            else
            {
                TaskInitialise();
            }
        }

        public virtual void TaskInitialise()
        {
          
        }

        /// <summary>
        /// Release handler for the main reading; refuses to open while logging or playback runs and
        /// otherwise shows the measure setup menu for the sender's window.
        /// </summary>
        protected virtual void DisplayMeasureSetupMenu(object sender, EventArgs e)
        {
            if (!CheckMenuAllowed())
                return;

            // The sender is cast without a check, so this handler must only be attached to
            // BaseButtonControl instances such as bcMeasure.
            Program.mMainView.mMenu.SetContext(((DPI.Controls.Buttons.BaseButtonControl)(sender)).DKWindowID);
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mMEASURE_SETUP, 0);
            Program.mMainView.mMenu.Show();
        }

        public delegate void SetUnitsLabelTagHandler();
        public virtual void SetUnitsLabelTag()
        {

        }

        public delegate void ProcessIconUpdateHandler();
        /// <summary>
        /// Refreshes the head correction, pressure filter, tare, alarm and range compare icons from
        /// instrument state, marshalling to the UI thread when needed.
        /// </summary>
        public virtual void ProcessIconUpdate()
        {
            if (this.InvokeRequired)
            {
                ProcessIconUpdateHandler hUpdate = new ProcessIconUpdateHandler(ProcessIconUpdate);
                this.Invoke(hUpdate, new object[] { });
            }
            else
            {
                int iState = 0;
                //Head Corr.
                iState = Program.MyInstrument.GetHeadCorrGlobalState();
                // Only states 0 and 1 are mapped; any other value leaves the icon as it was.
                if (iState == 0)
                {
                    processIconControl1.DkHeadCorrection = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                }
                else if (iState == 1)
                {
                    processIconControl1.DkHeadCorrection = DPI.Controls.ProcessIconControl.E_ICON_STATE.HEAD_CORRECTION;
                }

                //Pressure Filter
                iState = Program.MyInstrument.GetPressureFilterDisableEnable(Program.MyInstrument.GetRange());
                if (iState == 0)
                {
                    processIconControl1.DkPressureFilter = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                }
                else if (iState == 1)
                {
                    processIconControl1.DkPressureFilter = DPI.Controls.ProcessIconControl.E_ICON_STATE.PRESSURE_FILTER;
                }

                //Tare
                iState = Program.MyInstrument.GetTareOffOn(Program.MyInstrument.GetRange());
                if (iState == 0)
                {
                    processIconControl1.DkTare = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                }
                else if (iState == 1)
                {
                    processIconControl1.DkTare = DPI.Controls.ProcessIconControl.E_ICON_STATE.TARE;
                }

                //Alarm
                if (Program.MyInstrument.mProcess.Alarm())
                {
                    processIconControl1.DkAlarmCondition = DPI.Controls.ProcessIconControl.E_ICON_STATE.ALARM;
                }
                else
                {
                    processIconControl1.DkAlarmCondition = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                }

                //Diff Mode (called Range Compare in NAV)
                if (Program.MyInstrument.GetTask() == Instrument.E_INSTRUMENT_TASK.BASIC)
                {
                    // The range compare icon can only light in the BASIC task; every other task
                    // forces it off.
                    if (Program.MyInstrument.GetRangeCompareCondition() == (int)Utils.Globals.E_ON_OFF.ON)
                    {
                        processIconControl1.DkRangeCompare = DPI.Controls.ProcessIconControl.E_ICON_STATE.RANGE_COMPARE;

                    }
                    else
                    {
                        processIconControl1.DkRangeCompare = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                    }
                }
                else
                {
                    processIconControl1.DkRangeCompare = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
                }
            }
        }

        /// <summary>
        /// Copies the logging state and status to the icons directly, without checking
        /// InvokeRequired.
        /// </summary>
        public virtual void LoggingProcessIconUpdate()
        {
            processIconControl1.DkDataLog = Program.mMainView.mDataLogging.GetState();
            processIconControl1.DkDataLogStatus = Program.mMainView.mDataLogging.GetStatus();
        }

        public delegate void hHandler();
        /// <summary>
        /// Called from the Local button and from other code to re-apply remote or local mode on the
        /// UI thread.
        /// </summary>
        public void SetRemote()
        {

            if (this.InvokeRequired)
            {
                hHandler hUpdate = new hHandler(this.SetRemote);
                this.Invoke(hUpdate, new object[] {});
            }
            else
            {
                DoRemote();
            }
        }

        /// <summary>
        /// Applies the instrument's Remote flag to this view: when remote, it closes the UI a local
        /// user could act through, then sets the enabled state of the task's own controls.
        /// </summary>
        public virtual void DoRemote()
        {
            bool bEnable = Program.MyInstrument.mUI.Remote;
            // Each auxiliary view is closed only if it is currently open; the active view is
            // closed last.
            if (bEnable)
            {
                Program.mMainView.mParameterEntry.Hide();
                Program.mMainView.mMenu.HideAll();
                Program.mMainView.mAlphaEntry.Hide();
                Program.mMainView.mNumberEntry.Hide();

                if (Program.mMainView.mCorrection != null)
                    Program.mMainView.mCorrection.DoClose();
                if (Program.mMainView.mANOPCorrection != null)
                    Program.mMainView.mANOPCorrection.DoClose();
                if (Program.mMainView.mANOPVerification != null)
                    Program.mMainView.mANOPVerification.DoClose();
                if (Program.mMainView.mZeroView != null)
                    Program.mMainView.mZeroView.DoClose();

                if (DPI.View.DMainView.mCANDiagnosticsView != null)
                    DPI.View.DMainView.mCANDiagnosticsView.DoClose();
                if (Program.mMainView.mFaultHistory != null)
                    Program.mMainView.mFaultHistory.DoClose();
                if (Program.mMainView.mUseLogHistory != null)
                    Program.mMainView.mUseLogHistory.DoClose();
                if (Program.mMainView.mZeroHistory != null)
                    Program.mMainView.mZeroHistory.DoClose();
                if (Program.mMainView.mCalHistory != null)
                    Program.mMainView.mCalHistory.DoClose();
                if (Program.mMainView.mAOCalHistory != null)
                    Program.mMainView.mAOCalHistory.DoClose();
                if (Program.mMainView.mGeneralDiagnostics != null)
                    Program.mMainView.mGeneralDiagnostics.DoClose();
                if (Program.mMainView.mEthernetHistory != null)
                    Program.mMainView.mEthernetHistory.DoClose();

                if (Program.mMainView.ActiveView != null)
                    Program.mMainView.ActiveView.DoClose();
            }

            // Matches exact runtime types with ==, so subclasses of these controls are not caught
            // by the loop.
            foreach (Control control in this.Controls)
            {
                System.Type controlType = control.GetType();
                //all Buttons
                if (controlType == typeof(DPI.Controls.Buttons.bcBase) ||
                    controlType == typeof(DPI.Controls.Buttons.bcStatusArea) ||
                    controlType == typeof(DPI.Controls.Buttons.bcLKT))
                {
                    // bcLocal is a bcBase, so this loop disables it in remote mode;
                    // SetupLocalButton afterwards re-enables and shows it.
                    DPI.Controls.Buttons.bcBase button = (DPI.Controls.Buttons.bcBase)control;
                    button.SetEnable(!bEnable);
                }
                else if (controlType == typeof(DPI.Controls.Buttons.ButtonControl))
                {
                    // ButtonControl and RangeBarControl use the standard Enabled property and are
                    // invalidated so they repaint in their new state.
                    DPI.Controls.Buttons.ButtonControl button = (DPI.Controls.Buttons.ButtonControl)control;
                    button.Enabled = !bEnable;
                    button.Invalidate();
                }
                else if (controlType == typeof(DPI.Controls.RangeBarControl))
                {
                    DPI.Controls.RangeBarControl rb = (DPI.Controls.RangeBarControl)control;
                    rb.Enabled = !bEnable;
                    rb.Invalidate();
                }
            }
            // Must run after the loop, otherwise the Local button would stay disabled by it.
            SetupLocalButton(bEnable);
        }

        /// <summary>
        /// Shows and enables the Local button only while remote and not locked out; a local lockout
        /// hides it regardless of bEnable.
        /// </summary>
        protected void SetupLocalButton(bool bEnable)
        {
            if(Program.MyInstrument.mUI.LocalLockout)
            {
                this.bcLocal.SetEnable(false);
                this.bcLocal.Visible = false;
            }
            else
            {
                this.bcLocal.SetEnable(bEnable);
                this.bcLocal.Visible = bEnable;
                // Brought to the front because it sits over the icon column and would otherwise be
                // covered.
                this.bcLocal.BringToFront();
            }

        }
        /// <summary>
        /// Leaves remote mode and re-applies it through the current task view so its controls
        /// become enabled again.
        /// </summary>
        protected virtual void bcLocal_Click(object sender, EventArgs e)
        {
            Program.MyInstrument.mUI.Remote = false;
            if (Program.mMainView.mTaskView != null)
            {
                Program.mMainView.mTaskView.SetRemote();
            }
        }

        /// <summary>
        /// Returns the low 16 bits of the system tick count, always 0 to 65535, so timestamps wrap
        /// every 65536 ms; callers undo one wrap by adding 65536 to negative differences.
        /// </summary>
        protected int TicksFromStartup()
        {
            int iMask = 0xFFFF;
            return (Environment.TickCount & iMask);
        }

        public virtual void SetGraphParameters()
        {

        }

        public virtual void UpdateGraph()
        {

        }

        public virtual void DisplayGraphReading()
        {

        }

        public virtual void DisplayStatus(Instrument.E_FUNCTION_AREA Display)
        {

        }

        /// <summary>
        /// Updates the pressure reading of the ID in the current display area then 
        /// carries out the procedure for updating the central reading in the UI.
        /// </summary>
        /// <param name="eArea">Display area of the UI, normally DV_MAIN.</param>
        /// <param name="Type">Range ID.</param>
        /// <param name="dBaseReading">Pressure reading in Base Units.</param>
        /// <param name="dMax">Maximum reading in peak.</param>
        /// <param name="dMin">Minimum reading in peak.</param>
        public override void DoPressureReadingUpdate(DPI.View.E_DISPLAY_AREA eArea, DPI.View.E_RANGE Type, double dBaseReading, double dMax, double dMin)
        {
            // dReading is the instrument's processed value for display and logging, while
            // dBaseReading drives the colour and the rate calculations.
            double dReading = 0;
            uint iRateSecs = Program.MyInstrument.GetPressureRate();
            int iTC = (int)Program.MyInstrument.GetAverageTimeConstant();
            dReading = Program.MyInstrument.DkProcessedPressureReading;
            Program.apParsers.SignalReadingAvailable();

            // Over-range is derived from the colour the process picks: the flag is true only when
            // that colour equals COLOR_OVER_RANGE.
            bcMeasure.MyForeColor = Program.MyInstrument.mProcess.GetColor(dBaseReading, Program.MyInstrument.GetRange());
            DkOverRange = (bcMeasure.MyForeColor == Instrument.DInstrument.COLOR_OVER_RANGE ? true : false);

            // With no sensor connected the main text is not rewritten, so the last shown text
            // remains.
            if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected())
            {
                string sReadingString = dReading.ToString(Program.MyInstrument.FormatSpec(eArea));
                this.bcMeasure.MyText = this.DisplayCheck(sReadingString);
            }

            sMainReading = this.bcMeasure.MyText;  //For playback system only

            // Runs while PeakReset may still be true, so on a reset the sample history is cleared
            // inside this call before the flag is dropped below.
            dRateOfChange = CalculateRateOfChange(dBaseReading);

            DoStatusAreaUpdate();

            // Set after CalculateRateOfChange, which also writes this field, so the stored value
            // is the processed reading.
            this.dProcessedReading = dReading;
            // Icons are refreshed through the main view's current task view rather than this
            // instance.
            Program.mMainView.mTaskView.ProcessIconUpdate();

            /// Reset the Peak history ....
            if (PeakReset && Program.mMainView.IsFunctionInitialised(eArea))
            {
                // The device peak is reset once per ResetPeak, and only after the function area is
                // initialised; until then PeakReset stays true and each update clears the history,
                // keeping the rate at 0.
                DMainView.DLL.DPIResetPeak((int)Type);
                PeakReset = false;
            }

            // Every processed reading is passed to the data logging checks, even when no sensor is
            // connected.
            Program.mMainView.mDataLogging.Checks(dReading);
        }

        /// <summary>
        /// Appends the reading to the sample history, returns the rate of change against the sample
        /// three entries back, and updates the running average over the last iTC seconds.
        /// </summary>
        protected double CalculateRateOfChange(double dBaseReading)
        {
            PressureReadingStruct sPreviousRead;
            double dResult = 0;
            // A pressure rate setting of 1 selects per-minute output, any other value per-second.
            int iRateSecsMillis = Program.MyInstrument.GetPressureRate() == 1 ? ONE_MINUTE : ONE_SECOND;
            int iTC = (int)Program.MyInstrument.GetAverageTimeConstant();
            int iTimeConstantTimeMillis = iTC * ONE_SECOND;
            double dSumPressure = 0;
            int iSumPressureCount = 0;
            // sPreviousRead first holds the new sample; it is reused below for the older samples
            // being compared.
            sPreviousRead.dPressureReading = dBaseReading;
            sPreviousRead.TimeStamp = this.TicksFromStartup();

            sPressureReadings.Add(sPreviousRead);
            int iCurrentTimeStamp = sPreviousRead.TimeStamp;

            // At least three samples are needed; with Count 3 the comparison sample is index 0,
            // three readings before this one counting itself.
            int iTemp = 2;
            if (sPressureReadings.Count > iTemp)
            {
                dProcessedReading = Program.MyInstrument.mProcess.CalculateRate(dBaseReading);
                // Both readings go through CalculateRate so the delta is in the same units as the
                // processed reading.
                sPreviousRead = sPressureReadings[(sPressureReadings.Count - (iTemp + 1))];
                double dPressureDelta = dProcessedReading - Program.MyInstrument.mProcess.CalculateRate(sPreviousRead.dPressureReading);
                int iMillisDelta = iCurrentTimeStamp - sPreviousRead.TimeStamp;

                // Undoes a 16-bit tick wrap: a current stamp of 100 and a previous one of 65000
                // give -64900, corrected to 636 ms.
                if (iMillisDelta < 0)
                {
                    iMillisDelta = 65536 + iMillisDelta;
                }

                // The divisor turns milliseconds into seconds because the constant equals 1000: a
                // delta of 2 over 500 ms gives 2 / 0.5 = 4 per second.
                dResult = dPressureDelta / (iMillisDelta * 1 / MAX_MILITARY_CAS_LIMIT);
                // Integer division gives 60 in per-minute mode and 1 otherwise, so the 4 per
                // second above becomes 240 per minute.
                dResult = dResult * (iRateSecsMillis / ONE_SECOND);
            }
            else
                dResult = 0;

            // Clearing after the rate is computed means a reset discards the history but still
            // returns a rate for this call.
            if (PeakReset)
            {
                sPressureReadings.Clear();
            }

            // Calculate the running average for the last time constant
            if (sPressureReadings.Count > iTC * 2) //There are more reading that would be needed for the past second
            {
                // Runs only once more than 2 × iTC samples are held; otherwise the average is
                // simply the current reading. Walks newest to oldest, summing converted readings
                // until one is at least iTC seconds old; if none is that old, dRunningAverage
                // keeps its previous value.
                for (int i = sPressureReadings.Count; i > 0; i--)
                {
                    sPreviousRead = sPressureReadings[i - 1];
                    dSumPressure += Program.MyInstrument.mProcess.CalculateRate(sPreviousRead.dPressureReading);
                    iSumPressureCount++;
                    // Uses the same 16-bit wrap correction as the rate calculation.
                    int iMillisDelta = iCurrentTimeStamp - sPreviousRead.TimeStamp;
                     
                    if (iMillisDelta < 0)
                    {
                        iMillisDelta = 65536 + iMillisDelta;
                    }

                    if (iMillisDelta >= iTimeConstantTimeMillis) // We've caught up the past TC seconds so break 
                    {
                        dRunningAverage = dSumPressure / iSumPressureCount;
                        iSumPressureCount = 0;
                        break;
                    }
                }
            }
            else
                dRunningAverage = Program.MyInstrument.mProcess.CalculateRate(dBaseReading);

            
            //Remove the oldest pressure readings if there are more than is needed for the graph update period.
            if (sPressureReadings.Count > iTC * ONE_SECOND / 500)
                this.sPressureReadings.RemoveAt(0);

            // Before this line the oldest sample is dropped when the history exceeds iTC * 1000 /
            // 500 = 2 × iTC entries, one per call; for iTC 5 the list is held at 10 samples.
            this.DkPeak[2] = dRunningAverage;

            return dResult;
        }

        public delegate void SetMainButtonTextHandler(DPI.View.E_RANGE eRange, string sTitle, string sText);
        /// <summary>
        /// Updates the main reading only when eRange is the current range: the reading text is
        /// cleared and the second line shows the localised title.
        /// </summary>
        public virtual void SetMainButtonText(DPI.View.E_RANGE eRange, string sTitle, string sText)
        {
            if (this.InvokeRequired)
            {
                SetMainButtonTextHandler hUpdate = new SetMainButtonTextHandler(this.SetMainButtonText);
                this.Invoke(hUpdate, new object[] {eRange, sTitle, sText});
            }
            else
            {
                if (Program.MyInstrument.GetRange() == eRange)
                {
                    this.bcMeasure.MyText = string.Empty;
                    this.bcMeasure.MyText2 = Program.mMainView.mGeneral.TEXT(sTitle);
                }
            }
        }

        /// <summary>
        /// Discards the sample history, so the rate is 0 until three new readings arrive.
        /// </summary>
        public virtual void ResetSamples()
        {
            this.sPressureReadings.Clear();
        }

        /// <summary>
        /// Only sets the flag; the history is cleared and the device peak reset on the next reading
        /// update.
        /// </summary>
        public virtual void ResetPeak()
        {
            this.PeakReset = true;
        }

        public delegate void SWTUpdateHandler(Instrument.E_INSTRUMENT_TYPE device_type, int device_index, byte switch_state, double value);
        /// <summary>
        /// Marshals switch updates onto the UI thread and passes them to DoSWTUpdate, which is
        /// empty here for derived tasks to override.
        /// </summary>
        public void SWTUpdate(Instrument.E_INSTRUMENT_TYPE device_type, int device_index, byte switch_state, double value)
        {
            if (this.InvokeRequired)
            {
                SWTUpdateHandler hUpdate = new SWTUpdateHandler(this.SWTUpdate);
                this.Invoke(hUpdate, new object[] { device_type, device_index, switch_state, value });
            }
            else
            {
                DoSWTUpdate(device_type, device_index, switch_state, value);
            }
        }

        public virtual void DoSWTUpdate(Instrument.E_INSTRUMENT_TYPE device_type, int device_index, byte switch_state, double value)
        {
        }

        /// <summary>
        /// Virtual so derived tasks can react when the run state changes.
        /// </summary>
        public virtual BaseTaskView.E_STATUS DkStopRun
        {
            get { return stop_run; }
            set { stop_run = value; }
        }

        public bool TriggerRelay
        {
            get { return trigger_relay; }
            set { trigger_relay = value; }
        }

        /// <summary>
        /// Rewritten on every reading update from the colour chosen for the main reading.
        /// </summary>
        public bool DkOverRange
        {
            get { return over_range; }
            set { over_range = value; }
        }

        /// <summary>
        /// Only index 2, the running average, is written in this class.
        /// </summary>
        public double[] DkPeak
        {
            get { return dPeak; }
            set { dPeak = value; }
        }

        public double dRateOfChange
        {
            get { return rate_of_change; }
            set { rate_of_change = value; }
        }

        /// <summary>
        /// Replaces a formatted reading that would not fit the main display with seven chevrons
        /// pointing left for negative values and right for others.
        /// </summary>
        public string DisplayCheck(string s)
        {
            string toReturn = s;
            bool isMinus = false;

           

            // The sign is noted before all minus signs and points are stripped, so only the
            // remaining characters are counted.
            if (s.StartsWith("-"))
                isMinus = true;

            s = s.Replace("-", "");
            s = s.Replace(".", "");

            var count = s.Length;

            // For example "-12345.678" strips to "12345678", 8 characters, and becomes "<<<<<<<";
            // "1234.567" has 7 and is returned unchanged. NaN and Infinity strings are caught
            // after stripping too.
            if(count > 7 || s == "NaN" || s == "Infinity")
            {
                if(isMinus)
                    toReturn = "<<<<<<<";
                else
                    toReturn = ">>>>>>>";
            }
            
            return toReturn;
        }

        /// <summary>
        /// Same check as the one-argument overload, but b8Digits raises the allowed length from 7
        /// to 8 characters; the overflow text is still seven chevrons.
        /// </summary>
        public string DisplayCheck(bool b8Digits, string s)
        {
            string toReturn = s;
            int xDigits = b8Digits == true ? 8 : 7;
            bool isMinus = false;

            if (s.StartsWith("-"))
                isMinus = true;

            s = s.Replace("-", "");
            s = s.Replace(".", "");

            var count = s.Length;

            if (count > xDigits || s == "NaN" || s == "Infinity")
            {
                if (isMinus)
                    toReturn = "<<<<<<<";
                else
                    toReturn = ">>>>>>>";
            }
            return toReturn;
        }

        /// <summary>
        /// Releases the unmanaged resources that are used by the object and, optionally, releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only when called from Dispose, not from a
            // finaliser.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the 480 by 272 borderless form with the main reading button at the top left and
        /// the icon column to its right, wires the main reading's Release to the measure setup menu
        /// and hooks the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.Drawing.StringFormat MyStringFormat1 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat MyStringFormat2 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat MyStringFormat3 = new System.Drawing.StringFormat();
            this.processIconControl1 = new DPI.Controls.ProcessIconControl();
            this.bcMeasure = new DPI.Controls.Buttons.ButtonControl();
            this.SuspendLayout();
            // 
            // processIconControl1
            // 
            this.processIconControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.processIconControl1.DkEthernetStatus = DPI.Controls.ProcessIconControl.E_ICON_STATE.OFF;
            this.processIconControl1.Location = new System.Drawing.Point(410, 1);
            this.processIconControl1.Name = "processIconControl1";
            this.processIconControl1.Size = new System.Drawing.Size(57, 111);
            this.processIconControl1.TabIndex = 2;
            // 
            // bcMeasure (Main Reading)   
            // 
            this.bcMeasure.BackColor = System.Drawing.Color.White;
            this.bcMeasure.ButtonFunction = null;
            this.bcMeasure.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcMeasure.Location = new System.Drawing.Point(3, 3);
            this.bcMeasure.MyBackColor = System.Drawing.Color.White;
            this.bcMeasure.MyButtonGreyImage = null;
            this.bcMeasure.MyButtonImage = null;
            this.bcMeasure.MyButtonType = DPI.Controls.Buttons.ButtonControl.E_PICTURE_BUTTON_TYPE.MAIN_DISPLAY;
            this.bcMeasure.MyFont = new System.Drawing.Font("Arial Unicode MS", 60F, System.Drawing.FontStyle.Bold);
            this.bcMeasure.MyFont2 = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.bcMeasure.MyFont3 = null;
            this.bcMeasure.MyForeColor = System.Drawing.Color.Black;
            this.bcMeasure.MyForeColor2 = System.Drawing.Color.Black;
            this.bcMeasure.MyForeColor3 = System.Drawing.Color.Black;
            this.bcMeasure.MyImageLocation = new System.Drawing.Point(0, 0);
            this.bcMeasure.MySize = new System.Drawing.Size(396, 111);
            this.bcMeasure.MyStringAlignment = System.Drawing.StringAlignment.Far;
            this.bcMeasure.MyStringAlignment2 = System.Drawing.StringAlignment.Center;
            this.bcMeasure.MyStringAlignment3 = System.Drawing.StringAlignment.Near;
            MyStringFormat1.Alignment = System.Drawing.StringAlignment.Far;
            MyStringFormat1.LineAlignment = System.Drawing.StringAlignment.Near;
            this.bcMeasure.MyStringFormat = MyStringFormat1;
            MyStringFormat2.Alignment = System.Drawing.StringAlignment.Center;
            MyStringFormat2.LineAlignment = System.Drawing.StringAlignment.Near;
            this.bcMeasure.MyStringFormat2 = MyStringFormat2;
            MyStringFormat3.Alignment = System.Drawing.StringAlignment.Near;
            MyStringFormat3.LineAlignment = System.Drawing.StringAlignment.Near;
            this.bcMeasure.MyStringFormat3 = MyStringFormat3;
            this.bcMeasure.MyText = "";
            this.bcMeasure.MyText2 = "";
            this.bcMeasure.MyText3 = "";
            this.bcMeasure.MyTextRectangle = new System.Drawing.Rectangle(5, 16, 384, 90);
            this.bcMeasure.MyTextRectangle2 = new System.Drawing.Rectangle(7, 7, 384, 33);
            this.bcMeasure.MyTextRectangle3 = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bcMeasure.Name = "bcMeasure";
            this.bcMeasure.Size = new System.Drawing.Size(396, 111);
            this.bcMeasure.TabIndex = 3;
            this.bcMeasure.Release += new DPI.Controls.Buttons.BaseButtonControl.ReleaseHandler(this.DisplayMeasureSetupMenu);
            // 
            // BaseTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcMeasure);
            this.Controls.Add(this.processIconControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BaseTaskView";
            this.Tag = "ID_SUB_CONTROL";
            this.Load += new System.EventHandler(this.BaseTaskView_Load);
            this.ResumeLayout(false);

        }
    }
}
