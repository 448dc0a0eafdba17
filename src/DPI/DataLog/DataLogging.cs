/*
 * Records instrument readings to a comma-delimited log file on the storage card and reads such
 * files back for step-by-step playback and charting. StartLogging writes a header (file identity,
 * start time, task, one CHANNEL line per display area, a DATA marker and column titles) plus a
 * companion sensor file. Timers, key presses and threshold checks then drive LogReadings, which
 * appends one line per sample to each file until CheckShouldStop, a timed stop, a write failure or
 * ExitLogging ends the session. To read a file back, ReadFileHeader must run first: it parses the
 * header into per-channel settings and sizes the data series. After that, GetReadingData parses
 * every data line once, and StepPlayback walks the data lines, keeping a stack of earlier
 * positions. Delegates passed to SetupDataLogging supply the logged values and receive playback
 * output, and both paths share the same file name, timers, snapshot and flags.
 */
using System;
using Microsoft.WindowsCE.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.Windows.Forms;

using DPI.Utilities;
using Utils.MessageBoxExLib;
using Controls = DPI.Controls;
using DTask = DPI.Utilities.FileTools;
using System.Collections;

using Instrument;
using DPI.Utilities.LowLevel;

namespace DPI.DataLog
{
    public class DataLogging
    {
        // Constants.
        public const int MAX_FILES            = 30;
        public const int MAX_POINTS_TO_CHART  = 30000;
        private const string SD_CARD = "\\SDCard\\";
        /// <summary>
        /// Data files live in this folder as name plus LoggingExt; FullName builds the path, and
        /// CheckStorageAvailable creates the folder when the card is present.
        /// </summary>
        public static string LoggingPath   = SD_CARD + "LoggingData";
        public static string LoggingExt    = ".datalog";
        /// <summary>
        /// TransferFile writes its .csv copies here and creates the folder when it is missing.
        /// </summary>
        private static string TransferPath = @"\Hard Disk\LoggingData";
        private static string TransferExt  = ".csv";
        /// <summary>
        /// Each timestamp is written as a day, a month abbreviation and a year, then a comma and a
        /// 24-hour time, so it fills two comma-separated fields. ExtractDateTime splits those
        /// fields back apart on spaces and colons.
        /// </summary>
        public static string m_DateTimeFmt = "d MMM yyyy,HH:mm:ss";

        /// <summary>
        /// Set from the TASK header line by ProcessHeaderLine while a file is read back.
        /// </summary>
        private E_INSTRUMENT_TASK m_LoggedTask;

        /// <summary>
        /// Makes GetReadingData parse the data lines only once per header read; ReadFileHeader
        /// resets it to false.
        /// </summary>
        private bool   m_bDataExtracted;
        /// <summary>
        /// Time of the data line whose sample id is 0. Chart x values are ticks measured from this
        /// time.
        /// </summary>
        private DateTime   m_ChartStartTime;

        /// <summary>
        /// First and last data lines, stored by ReadFileHeader. IsGraphable compares their times,
        /// and the leading number of the last line gives the point count.
        /// </summary>
        private string m_FirstLine;
        private string m_LastLine;

        /// <summary>
        /// Text id shown as the message of the stop box when ExitLogging is asked to show one.
        /// </summary>
        private string ExitReason;

        // Data stuff.
        // Exposed fields.
        public E_DATALOG_START_EVENT m_StartEvent;
        /// <summary>
        /// TIME makes StartLogging arm StartStopTimer for the stop time. SAMPLES makes
        /// CheckShouldStop compare m_NumSamplesDone with m_NumSamplesRequired.
        /// </summary>
        public E_DATALOG_STOP_EVENT  m_StopEvent;
        /// <summary>
        /// Used only when m_LogMode is not PERIODIC: it picks what causes a reading (key press,
        /// time, switch or threshold).
        /// </summary>
        public E_DATALOG_TRIGGER     m_Trigger;
        /// <summary>
        /// PERIODIC logs on LogTimer between a start event and a stop event; any other mode is
        /// treated as event mode and logs on the trigger.
        /// </summary>
        public E_DATALOG_MODE        m_LogMode;
        /// <summary>
        /// Bare name with no folder or extension; FullName adds both.
        /// </summary>
        public string                m_Filename;
        /// <summary>
        /// Only the time of day matters when logging starts, because StartLogging rebuilds the
        /// date. ReadFileHeader overwrites it with the START header value.
        /// </summary>
        public DateTime              m_StartTime;
        public DateTime              m_StopTime;
        /// <summary>
        /// Reset to 0 by StartLogging and increased once per reading, so after n readings it holds
        /// n.
        /// </summary>
        public uint                  m_NumSamplesDone;
        // Internal fields.
        private bool      m_bEnabled;
        /// <summary>
        /// Full path of the data file now being written or played back. It is set by StartLogging
        /// and by ReadFileHeader.
        /// </summary>
        private string    m_FullFilename;
        private bool      m_bLogging;     // Is a logging session open?
        private bool      m_bLogStarted;    // Has logging actually started yet? Yes for
        // all modes apart from time/threshold trigger
        // and start.
        private bool      m_bReadingTaken;
        /// <summary>
        /// Line position of the reading now shown in playback, taken from the playback file; 0
        /// means no reading has been shown yet.
        /// </summary>
        private int       m_PlaybackPosn;
        /// <summary>
        /// While true, PeriodicLog ignores timer ticks.
        /// </summary>
        private bool      m_bPlayback;
        /// <summary>
        /// Direction of the next playback step; true moves back to the previously shown reading.
        /// </summary>
        private bool      m_bPlaybackDirBack;

        /// <summary>
        /// True only after ReadFileHeader has found the DATA marker and at least one data line
        /// after it.
        /// </summary>
        private bool m_bFileValid;
        /// <summary>
        /// Set from a VERSION header line when one is present, otherwise left at 0.
        /// </summary>
        private int m_FileVersion;
        /// <summary>
        /// Sample count of the file that was read: the leading number of its last line plus one.
        /// </summary>
        private int m_NumDataPoints;

        /// <summary>
        /// Both log delegates must be set, or LogReadings does nothing.
        /// </summary>
        private LogDelegate m_LogDel;
        private LogDelegate m_LogSensorsDel;
        private PlayBackDelegate m_PlaybackDel;
        private UpdateDelegate m_UpdateDel;

        /// <summary>
        /// Holds the positions of readings already shown, so that stepping back can return to them
        /// in reverse order.
        /// </summary>
        private Stack<int> m_FilePosnStack = new Stack<int>();
        private TextFileRandomAccess m_PlaybackFile = new TextFileRandomAccess();
        /// <summary>
        /// Field separator used in header lines and in the sensor file.
        /// </summary>
        private string m_Delim = ",";

        // Reading taking stuff.
        public System.Windows.Forms.Timer LogTimer         = new System.Windows.Forms.Timer();
        /// <summary>
        /// Used as a one-shot timer: its handler disables it first, and each interval is the number
        /// of milliseconds until a scheduled start or stop.
        /// </summary>
        public System.Windows.Forms.Timer StartStopTimer   = new System.Windows.Forms.Timer();
        /// <summary>
        /// Ticks every 500 ms while a session runs, so the task view can redraw the logging icon.
        /// </summary>
        public System.Windows.Forms.Timer IconUpdateTimer  = new System.Windows.Forms.Timer();

        /// <summary>
        /// Formats each logged line while recording, and holds the parsed line during playback.
        /// </summary>
        private LogSnapshot m_LastSnapshot = new LogSnapshot();

        // Threshold stuff.
        private Threshold m_LogThreshold;
        /// <summary>
        /// The value and direction here are copied into a new Threshold each time StartLogging
        /// runs.
        /// </summary>
        public double     m_ThreshHoldVal;
        public bool       m_bRising;
        /// <summary>
        /// Only chooses which switch-wait icon GetState reports.
        /// </summary>
        public bool       m_bOnOpen;
        /// <summary>
        /// Time between readings in periodic mode; the default is 5 s, which gives a 5000 ms
        /// LogTimer interval.
        /// </summary>
        public TimeSpan   m_Period = new TimeSpan(0, 0, 5);
        /// <summary>
        /// Number of readings that ends a periodic session whose stop event is SAMPLES.
        /// </summary>
        public uint       m_NumSamplesRequired = 100;

        /// <summary>
        /// Settings for one display area, read from its CHANNEL header line.
        /// </summary>
        class ChanData
        {
            internal const int MAX_CHANS = 16;

            /// <summary>
            /// Taken from the first field after the CHANNEL id; only channels with this set get a
            /// data series.
            /// </summary>
            internal bool     m_bCanGraph;
            /// <summary>
            /// Taken from the fourth field after the CHANNEL id and passed to the data series.
            /// </summary>
            internal String   m_FmtStr;
            internal int      m_ChanNum;
            internal LoggedDataSeries m_DataSeries;
        }

        /// <summary>
        /// Entries start out null. ClearChanData fills every slot, and ReadFileHeader calls it
        /// before parsing, so ProcessDataLine (reached only once m_bFileValid is set) finds slots 0
        /// to 2 filled.
        /// </summary>
        private ChanData[] m_ChanData = new ChanData[16];    // Max chans

        /* Methods. */
        /* Constructor. */
        public DataLogging()
        {
            // LogTimer gets its interval later, from SetupPeriodicMode.
            LogTimer.Tick            += new System.EventHandler(PeriodicLog);
            IconUpdateTimer.Tick     += new System.EventHandler(IconUpdateTick);
            IconUpdateTimer.Interval = 500;
            // StartStopTimer stays off until StartLogging or its own handler schedules an event.
            StartStopTimer.Enabled    = false;
            StartStopTimer.Tick      += new System.EventHandler(StartStopLoggingEvent);
            StartStopTimer.Interval   = 1000;

            // Sets Enabled from whether the card is present when the object is built.
            CheckStorageAvailable();
        }

        /// <summary>
        /// Enables logging only when the card is present as mass storage, and makes sure the
        /// logging folder exists on it; with no card, Enabled becomes false and no folder is
        /// created.
        /// </summary>
        public void CheckStorageAvailable()
        {
            if (DPI.Utilities.FileTools.IsDirMassStorageAndPresent(SD_CARD))
            {
                m_bEnabled = true;
                if (!Directory.Exists(LoggingPath))
                {
                    Directory.CreateDirectory(LoggingPath);
                }
            }
            else
            {
                m_bEnabled = false;
            }
        }

        /// <summary>
        /// Checks the name before a new session. An empty name or a file that already exists shows
        /// an error box and returns false. WriteFileHeader deletes any existing file of the same
        /// name, so this check is what stops an earlier log being overwritten when it is run first.
        /// </summary>
        public bool StartChecks()
        {
            bool bOk = true;
            String title, text;

            title = text = String.Empty;
            if (String.IsNullOrEmpty(m_Filename))
            {
                title = "ID_ERROR";
                text = "ID_FILENAME_ERROR";
                bOk = false;
            }
            else
            {
                if (File.Exists(FullName(m_Filename)))
                {
                    title = "ID_ERROR";
                    text = "ID_FILENAME_EXISTS";
                    bOk = false;
                }
            }

            if (!bOk)
            {
                // Display error message.
                MessageBoxArgs MbArgs = new MessageBoxArgs(title, text, MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0, TimeoutResult.Timeout, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(MbArgs);
            }

            return bOk;
        }

        /// <summary>
        /// Stores the callbacks that provide logged values and receive playback lines; until both
        /// log delegates are set, LogReadings writes nothing.
        /// </summary>
        public void SetupDataLogging(LogDelegate logDel, LogDelegate logSensorDel, PlayBackDelegate pbDel, UpdateDelegate updateDel)
        {
            m_LogSensorsDel = logSensorDel;
            m_LogDel = logDel;
            m_PlaybackDel = pbDel;
            m_UpdateDel = updateDel;
        }

        /* Datalog management methods. */
        // Logging start/stop stuff.
        public int StartLogging(string colTitles)
        {
            // Returns -2 with nothing changed when the card lacks space; otherwise the session
            // opens and 0 is returned.
            if (!FileTools.CheckAdequateStorageSpace(DataLogging.LoggingPath))
            {
                return -2;
            }

            // Per-session state is cleared so that sample numbering starts again at 0 and playback
            // is off.
            ExitReason = String.Empty;
            m_bLogStarted = false;
            m_NumSamplesDone = 0;                                  // Nothing done.
            m_bPlayback = false;
            m_PlaybackPosn = 0;

            m_FullFilename = FullName(m_Filename);

            // The header, and the new sensor file, exist before any timer or threshold can call
            // LogReadings.
            WriteFileHeader(colTitles);

            // A new Threshold each session gives Checks an object to feed. Before the first start
            // it is null, and Checks returns early.
            m_LogThreshold = new Threshold(m_ThreshHoldVal, m_bRising);

            // Time related stuff.
            DateTime now = DateTime.Now;
            // Keeps only the time of day from the configured start and stop times, moves it to
            // today, and then to tomorrow if it has already passed. For example, at 22:00 a start
            // set for 06:30 becomes 06:30 tomorrow, an interval of 8.5 h, or 30,600,000 ms.
            m_StartTime = new DateTime(now.Year, now.Month, now.Day, m_StartTime.Hour, m_StartTime.Minute, m_StartTime.Second);
            m_StopTime  = new DateTime(now.Year, now.Month, now.Day, m_StopTime.Hour, m_StopTime.Minute, m_StopTime.Second);
            if (m_StartTime < now)
            {
                m_StartTime = m_StartTime.AddDays(1);
            }
            if (m_StopTime < now)
            {
                m_StopTime = m_StopTime.AddDays(1);
            }

            // Start time/end time.
            if (m_LogMode == E_DATALOG_MODE.PERIODIC)
            {
                // IMMEDIATE starts logging now and TIME schedules the start. THRESHOLD waits for
                // Checks to start logging, and SWITCH arms nothing here.
                switch (m_StartEvent)
                {
                    case E_DATALOG_START_EVENT.IMMEDIATE:
                        SetupPeriodicMode();
                        break;
                    case E_DATALOG_START_EVENT.TIME:
                        TimeSpan ts = m_StartTime - now;
                        StartStopTimer.Interval = (int)ts.TotalMilliseconds;
                        StartStopTimer.Enabled = true;
                        break;
                    case E_DATALOG_START_EVENT.THRESHOLD:
                        break;
                    case E_DATALOG_START_EVENT.SWITCH:
                        break;
                    default:
                        break;
                }
                // There is only one StartStopTimer. When the start is timed, the stop time is
                // armed by StartStopLoggingEvent after the start fires, not here.
                if ((m_StopEvent == E_DATALOG_STOP_EVENT.TIME) && (m_StartEvent != E_DATALOG_START_EVENT.TIME))
                {
                    TimeSpan ts = m_StopTime - now;
                    StartStopTimer.Interval = (int)ts.TotalMilliseconds;
                    StartStopTimer.Enabled = true;
                }
            }
            else
            {
                // In event mode, a TIME trigger schedules one reading at the start time, after
                // which the session ends.
                if (m_Trigger == E_DATALOG_TRIGGER.TIME)
                {
                    TimeSpan ts = m_StartTime - now;
                    StartStopTimer.Interval = (int)ts.TotalMilliseconds;
                    StartStopTimer.Enabled = true;
                }
            }

            // The icon timer starts and the session is marked open only after all scheduling has
            // been done.
            IconUpdateTimer.Enabled = true;
            m_bLogging = true;

            return 0;
        }

        /// <summary>
        /// Reuses m_FullFilename from the last ReadFileHeader or StartLogging and places the file
        /// at the first data line; while playback is set, LogTimer ticks are ignored.
        /// </summary>
        public int StartPlayback()
        {
            m_bPlayback = true;
            InitialisePlaybackFile();
            return 0;
        }

        /// <summary>
        /// Marks the log as started, which switches GetState to the flashing periodic icon. It then
        /// runs LogTimer at m_Period and takes the first reading at once rather than one period
        /// later.
        /// </summary>
        private void SetupPeriodicMode()
        {
            m_bLogStarted = true;
            LogTimer.Interval = (int)m_Period.TotalMilliseconds;
            LogTimer.Enabled = true; // Start logging now.
            PeriodicLog(null, null); // Log a reading now.
        }

        /// <summary>
        /// LogTimer handler, also called directly to take one reading now; it does nothing while
        /// playback is active.
        /// </summary>
        private void PeriodicLog(Object sender, EventArgs e)
        {
            if (m_bPlayback)
            {
                return;
            }

            LogReadings();
        }

        /// <summary>
        /// Handles a one-shot timer event, disabling the timer first so that it fires once unless
        /// re-armed below.
        /// </summary>
        private void StartStopLoggingEvent(Object sender, EventArgs e)
        {
            StartStopTimer.Enabled = false;
            if (m_LogMode == E_DATALOG_MODE.PERIODIC)
            {
                // The first firing for a timed start: if a timed stop is also set, its delay is
                // recomputed from the current time and the timer is re-armed, then periodic
                // logging begins.
                if (!m_bLogStarted && (m_StartEvent == E_DATALOG_START_EVENT.TIME))
                {
                    if (m_StopEvent == E_DATALOG_STOP_EVENT.TIME)
                    {
                        DateTime now = DateTime.Now;
                        m_StopTime = new DateTime(now.Year, now.Month, now.Day, m_StopTime.Hour, m_StopTime.Minute, m_StopTime.Second);
                        if (m_StopTime < now)
                        {
                            m_StopTime = m_StopTime.AddDays(1);
                        }
                        TimeSpan ts = m_StopTime - now;
                        StartStopTimer.Interval = (int)ts.TotalMilliseconds;
                        StartStopTimer.Enabled = true;
                    }
                    SetupPeriodicMode();
                }
                else if (m_StopEvent == E_DATALOG_STOP_EVENT.TIME)
                {
                    PeriodicLog(null, null);
                    ExitReason = "ID_DATALOG_STOP_EVENT";
                    ExitLogging(true);
                }
            }
            else
            {
                // Event mode with a time trigger: the scheduled firing takes a single reading and
                // ends the session.
                if (m_LogMode == E_DATALOG_MODE.EVENT)
                {
                    if (m_Trigger == E_DATALOG_TRIGGER.TIME)
                    {
                        PeriodicLog((object)null, null);
                        ExitReason = "ID_DATALOG_STOP_EVENT";
                        ExitLogging(true);
                    }
                }
            }
        }

        /// <summary>
        /// Takes one reading on demand through the same path as the timers, including the stop
        /// checks.
        /// </summary>
        public void ManualLog()
        {
            LogReadings();
        }

        /// <summary>
        /// Gets one reading from the log delegate and stamps the snapshot with the sample number.
        /// It appends the formatted line to the data file and a timestamped sensor line to the
        /// sensor file, flags the reading for the status icon, then checks the stop rules.
        /// </summary>
        private void LogReadings()
        {
            if ((m_LogDel != null) && (m_LogSensorsDel != null))
            {
                string[] data = m_LogDel();
                // The count before the increment is passed in, so the first reading gets 0.
                // ReadFileHeader later treats the last line's leading number plus one as the point
                // count.
                m_LastSnapshot.SetTime(m_NumSamplesDone);
                ++m_NumSamplesDone;

                string str = m_LastSnapshot.GetFileString(data);

                string[] sensors = m_LogSensorsDel();

                // Dump log line to file.
                try
                {
                    // The file is opened and closed for each sample, so every reading is on the
                    // card once this step returns.
                    using (StreamWriter sw = File.AppendText(m_FullFilename))
                    {
                        sw.WriteLine(str);
                    }
                }
                catch (Exception)
                {
                    // A failed write ends the session with no message box, and the sensor line for
                    // this sample is not written.
                    ExitReason = "ID_DATALOG_UNKNOWN_ERROR";
                    ExitLogging(false);
                    return;
                }

                StringBuilder sb = new StringBuilder(128);
                // The sensor line begins with the snapshot time in m_DateTimeFmt, which fills the
                // Date and Time columns of the sensor header. Each sensor value is followed by the
                // delimiter.
                sb.Append(m_LastSnapshot.m_Time.ToString(m_DateTimeFmt) + ',');
                for (int i = 0; i < sensors.Length; i++)
                {
                    sb.Append(sensors[i] + m_Delim);
                }
                // Dump sensor readings to seperate log file.
                string sensorFilename = RawSensorFileName(m_FullFilename);
                using (StreamWriter sw = File.AppendText(sensorFilename))
                {
                    sw.WriteLine(sb.ToString());
                }

                // GetStatus reads this flag and clears it, so each reading shows once on the
                // status icon.
                m_bReadingTaken = true;
                // Check if we need to stop the log event now.
                if (CheckShouldStop())
                {
                    ExitLogging(true);
                }
            }
        }

        /// <summary>
        /// The sample-count rule applies only to periodic mode with a SAMPLES stop. For example,
        /// with 100 required, the 100th reading makes the count 100 and ends the session. The space
        /// check runs only when the count is a multiple of 100, and the sample rule wins if both
        /// apply.
        /// </summary>
        private bool CheckShouldStop()
        {
            // Number of samples reached.
            if ((m_LogMode == E_DATALOG_MODE.PERIODIC) &&
                (m_StopEvent == E_DATALOG_STOP_EVENT.SAMPLES) &&
                (m_NumSamplesDone >= m_NumSamplesRequired))
            {
                ExitReason = "ID_DATALOG_STOP_EVENT";
                return true;
            }
            // Crude space left on card check.
            else if ((m_NumSamplesDone % 100 == 0) && 
                (!DTask.CheckAdequateStorageSpace(DataLogging.LoggingPath)))
            {
                ExitReason = "ID_DATALOG_OUT_OF_MEMORY";
                return true;
            }

            return false;
        }

        // On playback.
        public void StepPlayback(bool bDirBack)
        {
            // The direction is stored first because LoadLastReading reads it from the field.
            m_bPlaybackDirBack = bDirBack;
            LoadLastReading();
        }

        /// <summary>
        /// Passes the lines last parsed into the snapshot to the view; with no playback delegate
        /// set, nothing is shown.
        /// </summary>
        private void DisplayPlaybackRdg()
        {
            if (m_PlaybackDel != null) // Tell the view to update.
            {
                m_PlaybackDel(m_LastSnapshot.m_DataLines);
            }
        }

        // String/file functions.
        private void WriteFileHeader(String colTitles)
        {
            // Any file with this name is deleted, then the header is written in this order:
            // FILENAME line with the name and serial number, START, TASK, three CHANNEL lines, the
            // DATA,START marker and the column titles. ReadFileHeader reads these back in the same
            // order.
            if (File.Exists(m_FullFilename))
            {
                File.Delete(m_FullFilename);
            }

            using (StreamWriter sw = new StreamWriter(m_FullFilename))
            {
                StringBuilder sRdgs = new StringBuilder();
                String delim = m_Delim;

                String Units;
                E_INSTRUMENT_TASK eTask;
                int nDataAreas;

                sw.WriteLine(@"FILENAME" + m_Delim + m_Filename + m_Delim + @"PACE1000" + m_Delim + "SN" +  
                    Program.MyInstrument.GetUISerialNumber().ToString("00000000"));

                sw.WriteLine("START" + m_Delim + DateTime.Now.ToString(m_DateTimeFmt));

                eTask = Program.MyInstrument.GetTask();
                sw.WriteLine("TASK" + m_Delim + eTask.ToString());

                nDataAreas = 0;
                if (eTask == E_INSTRUMENT_TASK.AERONAUTICAL)
                {
                    String StatusUnits;
                    String FuncUnits;

                    Units = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(DPI.View.E_DISPLAY_AREA.MAIN);

                    E_AERONAUTICAL_MODE eMain;
                    E_AERONAUTICAL_MODE eStatus;
                    E_AERONAUTICAL_MODE eFunction;
                    
                    eMain = Program.MyInstrument.GetMainAeronauticalMode();
                    eStatus = Program.MyInstrument.GetStatusAeronauticalMode();
                    eFunction = Program.MyInstrument.GetFunctionAeronauticalMode();
                    
                    // In the aeronautical task, each area's units come from its own mode.
                    Units = DPI.Task.Aeronautical.AeronauticalTaskView.GetUnits(eMain);
                    StatusUnits = DPI.Task.Aeronautical.AeronauticalTaskView.GetUnits(eStatus);
                    FuncUnits = DPI.Task.Aeronautical.AeronauticalTaskView.GetUnits(eFunction);
                    
                    sw.WriteLine(GetDisplayparams(eMain, Units, nDataAreas++));
                    sw.WriteLine(GetDisplayparams(eStatus, StatusUnits, nDataAreas++));
                    sw.WriteLine(GetDisplayparams(eFunction, FuncUnits, nDataAreas++));
                
                }
                else if (eTask == E_INSTRUMENT_TASK.AIRFIELD)
                {
                    Units = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(DPI.View.E_DISPLAY_AREA.MAIN);
                    
                    String StatusUnits = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(DPI.View.E_DISPLAY_AREA.STATUS);
                    String FuncUnits = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(DPI.View.E_DISPLAY_AREA.FUNCTION);
                    
                    E_AIRFIELD_MODE eMain;
                    E_AIRFIELD_MODE eStatus;
                    E_AIRFIELD_MODE eFunction;
                    eMain = Program.MyInstrument.GetMainAirfieldMode();
                    eStatus = Program.MyInstrument.GetStatusAirfieldMode();
                    eFunction = Program.MyInstrument.GetPeakAirfieldMode();
                    sw.WriteLine(GetDisplayparams(eMain, Units, nDataAreas++));
                    sw.WriteLine(GetDisplayparams(eStatus, StatusUnits, nDataAreas++));
                    sw.WriteLine(GetDisplayparams(eFunction, FuncUnits, nDataAreas++));
                }
                else
                {
                    // For other tasks, each area's units text is preceded by that area's
                    // full-scale value formatted with the area's format spec; for example, a full
                    // scale of 20 with format "0.00" becomes 20.00 followed by the units.
                    Units = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(DPI.View.E_DISPLAY_AREA.MAIN);
                    
                    double dFS = Program.MyInstrument.ConvertFromBaseUnits(Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetPosFS(), false, DPI.View.E_DISPLAY_AREA.MAIN);
                    Units = dFS.ToString(Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.MAIN)) + Units;

                    String StatusUnits = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(DPI.View.E_DISPLAY_AREA.STATUS);
                    
                    double daFS = Program.MyInstrument.ConvertFromBaseUnits(Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetPosFS(), false, DPI.View.E_DISPLAY_AREA.STATUS);
                    StatusUnits = daFS.ToString(Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.STATUS)) + StatusUnits;
                    
                    String FuncUnits = Program.MyInstrument.mPressureUnits.GetBaseUnitsString(DPI.View.E_DISPLAY_AREA.FUNCTION);
                    double dFuncFS = Program.MyInstrument.ConvertFromBaseUnits(Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetPosFS(), false, DPI.View.E_DISPLAY_AREA.FUNCTION);
                    FuncUnits = dFuncFS.ToString(Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.FUNCTION)) + FuncUnits;
                
                    E_FUNCTION_AREA eFunctionArea = Program.MyInstrument.GetFunctionAreaCondition();
                    // The status-area condition is cast to E_STATUS_AREA so the status overload of
                    // GetDisplayparams is chosen.
                    E_STATUS_AREA eStatusArea = (E_STATUS_AREA)Program.MyInstrument.GetStatusAreaCondition();

                    // The main area always uses the overload that writes a visible channel.
                    sw.WriteLine(GetDisplayparams(Units, nDataAreas++, Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSerialNumber()));
                    sw.WriteLine(GetDisplayparams(eStatusArea, StatusUnits, nDataAreas++, Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSerialNumber()));
                    sw.WriteLine(GetDisplayparams(eFunctionArea, FuncUnits, nDataAreas++, Program.mMainView.mRange[(int)Program.MyInstrument.GetFunctionRange()].GetSerialNumber()));
                }

                // The column titles start with the snapshot's own columns, followed by the
                // caller's.
                sRdgs.Append(m_LastSnapshot.GetFileColumnTitles());
                sRdgs.Append(colTitles);

                // Readers find the line that starts with DATA and skip the line after it, the
                // titles, to reach the first sample.
                sw.WriteLine("DATA" + delim + "START");
                sw.WriteLine(sRdgs);
            }

            // The sensor header is written after the data file is closed, and it replaces any
            // earlier sensor file of the same name.
            WriteRawSensorFileHeader();
        }

        /// <summary>
        /// Writes the sensor file header: Date and Time, then one column for each range from
        /// RANGE_SPI1 to RANGE_SPI4 inclusive. A range that is not connected leaves its title
        /// empty, but the delimiter is still written, so each range keeps a column.
        /// </summary>
        private void WriteRawSensorFileHeader()
        {
            StringBuilder sensorHeader = new StringBuilder();
            sensorHeader.Append("Date,Time,");
            for (DPI.View.E_RANGE eRange = DPI.View.E_RANGE.RANGE_SPI1; eRange <= DPI.View.E_RANGE.RANGE_SPI4; eRange++)
            {
                if (Program.mMainView.mRange[(int)eRange].GetSensorConnected())
                {
                    sensorHeader.Append(Program.mMainView.mRange[(int)eRange].GetRangeString() + " SN:" + Program.mMainView.mRange[(int)eRange].GetSerialNumber());
                }
                sensorHeader.Append(m_Delim);
            }
            string filename = RawSensorFileName(m_FullFilename);
            using (StreamWriter sw = new StreamWriter(filename))
            {
                sw.WriteLine(sensorHeader.ToString());
            }
        }

        /// <summary>
        /// Main-area CHANNEL line: the fields after the id are visible flag, MAIN, units, format
        /// spec and serial number. ProcessChannelLine reads field 0 as the graph flag and field 3
        /// as the format.
        /// </summary>
        private string GetDisplayparams(string units, int ch, int SerialNumber)
        {
            String st;
            bool visible = true;
            st = "CHANNEL " + ch.ToString("000") + m_Delim;
            st += visible.ToString() + m_Delim + "MAIN" + m_Delim + units + m_Delim + Program.MyInstrument.FormatSpec() + m_Delim + "SN" + SerialNumber;
            return st;
        }

        /// <summary>
        /// Only SECOND_RANGE writes a visible channel with a format spec. RATE_OF_CHANGE and every
        /// other status writes False, so no series is built for those areas when the file is read.
        /// </summary>
        private string GetDisplayparams(E_STATUS_AREA eStatusArea, string units, int ch, int SerialNumber)
        {
            String st;
            bool visible = false;
            st = "CHANNEL " + ch.ToString("000") + m_Delim;
            if (eStatusArea == E_STATUS_AREA.SECOND_RANGE)
            {
                visible = true;
                st += visible.ToString() + m_Delim + eStatusArea.ToString() + m_Delim + units + m_Delim + Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.STATUS) + m_Delim + "SN" + SerialNumber;
            }
            else if (eStatusArea == E_STATUS_AREA.RATE_OF_CHANGE)
            {
                String sUnits = Program.MyInstrument.mPressureUnits.GetUnitsString();
                // A pressure rate of 0 picks the per-second text; any other value picks
                // per-minute.
                String sUnitsDesc = (Program.MyInstrument.GetPressureRate() == 0) ? (String)DPI.View.DView.CurrentLanguageTable["ID_PER_SEC"] : (String)DPI.View.DView.CurrentLanguageTable["ID_PER_MIN"];
                st += visible.ToString() + m_Delim + eStatusArea.ToString() + m_Delim + sUnits + sUnitsDesc;
            }
            else
            {
                st += visible.ToString() + m_Delim + eStatusArea.ToString();
            }
            return st;
        }

        /// <summary>
        /// Function-area CHANNEL line. THIRD_RANGE, the P1/P2 pairs, the third-range pairs and NONE
        /// are all written as visible, while any other condition writes False and its name only.
        /// </summary>
        private string GetDisplayparams(E_FUNCTION_AREA eThirdArea, string units, int ch, int SerialNumber)
        {
            String st;
            bool visible = false;
            st = "CHANNEL " + ch.ToString("000") + m_Delim;
            if (eThirdArea == E_FUNCTION_AREA.THIRD_RANGE)
            {
                visible = true;
                st += visible.ToString() + m_Delim + eThirdArea.ToString() + m_Delim + units + m_Delim + Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.FUNCTION) + m_Delim + "SN" + SerialNumber;
            }
            else if (eThirdArea == E_FUNCTION_AREA.P1_P2 || eThirdArea == E_FUNCTION_AREA.P2_P1 || eThirdArea == E_FUNCTION_AREA.P1_P2_SUM)
            {
                visible = true;
                // The two delimiters leave the units field empty, so the format spec still lands
                // in the fourth field, where ProcessChannelLine looks for it.
                st += visible.ToString() + m_Delim + eThirdArea.ToString() + m_Delim + m_Delim + Program.MyInstrument.FormatSpec();
            }
            else if (eThirdArea == E_FUNCTION_AREA.THIRD_RANGE_P1_P3 || eThirdArea == E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM || eThirdArea == E_FUNCTION_AREA.THIRD_RANGE_P2_P3 || eThirdArea == E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM)
            {
                visible = true;
                st += visible.ToString() + m_Delim + eThirdArea.ToString() + m_Delim + units + m_Delim + Program.MyInstrument.FormatSpec() + m_Delim + "SN" + SerialNumber;
            }
            else if (eThirdArea == E_FUNCTION_AREA.NONE)
            {
                visible = true;
                st += visible.ToString() + m_Delim + eThirdArea.ToString() + m_Delim + units + m_Delim + Program.MyInstrument.FormatSpec();
            }
            else
            {
                st += visible.ToString() + m_Delim + eThirdArea.ToString();
            }
            return st;
        }

        /// <summary>
        /// The five listed airfield modes are written as visible with units and the main-area
        /// format; any other mode writes False and its name.
        /// </summary>
        private string GetDisplayparams(E_AIRFIELD_MODE eArea, string units, int ch)
        {
            String st;
            bool visible = false;
            st = "CHANNEL " + ch.ToString("000") + m_Delim;
            switch (eArea)
            {
                case  E_AIRFIELD_MODE.QFE:
                case  E_AIRFIELD_MODE.QFF:
                case  E_AIRFIELD_MODE.QNH:
                case  E_AIRFIELD_MODE.TREND:
                case  E_AIRFIELD_MODE.BAROMETER:
                    visible = true;
                    st += visible.ToString() + m_Delim + eArea.ToString() + m_Delim + units + m_Delim + 
                        Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.MAIN);
                    break;
                default:
                    st += visible.ToString() + m_Delim + eArea.ToString();
                    break;
            }
            return st;
        }

        /// <summary>
        /// The listed aeronautical modes are written as visible with a mode-specific format.
        /// DISABLED writes False and its name, and any other mode returns only the CHANNEL prefix.
        /// </summary>
        private string GetDisplayparams(E_AERONAUTICAL_MODE eAeroArea, string units, int ch)
        {
            String st;

            bool visible = true;
            visible = false;
            st = "CHANNEL " + ch.ToString("000") + m_Delim;
            
            switch (eAeroArea)
            {
                case E_AERONAUTICAL_MODE.ALT:
                case E_AERONAUTICAL_MODE.CAS:
                case E_AERONAUTICAL_MODE.MACH:
                case E_AERONAUTICAL_MODE.ROC:
                case E_AERONAUTICAL_MODE.RTCAS:
                case E_AERONAUTICAL_MODE.RTMACH:
                case E_AERONAUTICAL_MODE.PS:
                case E_AERONAUTICAL_MODE.PT:
                case E_AERONAUTICAL_MODE.QC:
                    visible = true;
                    st += visible.ToString() + m_Delim + eAeroArea.ToString() + m_Delim + units + m_Delim + Program.MyInstrument.FormatSpec(eAeroArea);
                    break;
                case E_AERONAUTICAL_MODE.DISABLED:
                    st += visible.ToString() + m_Delim + eAeroArea.ToString();
                    break;
            }

            return st;
        }

        /// <summary>
        /// Opens m_FullFilename and reads forward to the line starting with DATA, then takes the
        /// column-title line, leaving the next read at the first data line; a file with no marker
        /// ends at EOF.
        /// </summary>
        private void InitialisePlaybackFile()
        {
            String sLine = String.Empty;
            m_PlaybackFile.Open(m_FullFilename);

            // Skip forward to data.
            while (!m_PlaybackFile.EOF())
            {
                if (!m_PlaybackFile.ReadNextLine(ref sLine))
                {
                    break;
                }
                if (sLine.StartsWith("DATA"))
                {
                    m_PlaybackFile.ReadNextLine(ref sLine);
                    break;
                }
            }
        }

        /// <summary>
        /// Stepping forward pushes the shown position (unless none has been shown yet) and records
        /// the current file line as the new position. Stepping back pops the last pushed position
        /// and moves the file there. If positions A, B and C have been shown, the stack holds A and
        /// B, and a step back returns to B. At the first reading, or at EOF, nothing changes.
        /// </summary>
        private void LoadLastReading()
        {
            bool bLoadNewRdg = false;
            if (!m_bPlaybackDirBack)
            {
                if (!m_PlaybackFile.EOF())
                {
                    if (m_PlaybackPosn != 0)
                    {
                        m_FilePosnStack.Push(m_PlaybackPosn);
                    }
                    m_PlaybackPosn = m_PlaybackFile.GetCurrentLine();
                    bLoadNewRdg = true;
                }
            }
            else
            {
                if (m_FilePosnStack.Count > 0)
                {
                    m_PlaybackPosn = m_FilePosnStack.Pop();
                    m_PlaybackFile.MoveToLine(m_PlaybackPosn);
                    bLoadNewRdg = true;
                }
            }
            if (bLoadNewRdg)
            {
                string filestring = String.Empty;
                // If the read fails, the snapshot keeps the previous reading, but the view is
                // still refreshed.
                if (m_PlaybackFile.ReadNextLine(ref filestring))
                {
                    m_LastSnapshot.ParseFileString(filestring);
                }
                DisplayPlaybackRdg();
            }
        }

        /// <summary>
        /// Must run before playback or charting. It resets playback and channel state and parses
        /// each header line at its first delimiter. At DATA, it stores the first and last data
        /// lines, sets the point count and builds a series of that size for each graphable channel.
        /// An empty name returns at once and leaves the file invalid, as does a file with no data
        /// line after the marker.
        /// </summary>
        public void ReadFileHeader()
        {
            PerfTimer timer = new PerfTimer();
            timer.Start();

            m_bDataExtracted = false;

            string sLine = String.Empty;
            int nPosn;

            m_bFileValid = false;

            if (m_Filename == string.Empty)
            {
                return;
            }

            m_FileVersion = 0;
            m_PlaybackPosn = 0;
            m_FilePosnStack.Clear();

            m_FullFilename = FullName(m_Filename);
            
            ClearChanData();

            using (StreamReader sr = new StreamReader(m_FullFilename))
            {
                while ((sLine = sr.ReadLine()) != null)
                {
                    if (sLine.StartsWith("DATA"))
                    {
                        m_NumDataPoints = 0;
                        sLine = sr.ReadLine();

                        // Reached after the title line has been skipped; with no data line, the
                        // loop ends and the file stays invalid.
                        m_FirstLine = sr.ReadLine();
                        if (m_FirstLine == null)
                        {
                            break;
                        }
                        // ReadLastLine goes on from this same reader, so the first line is not
                        // read again.
                        m_LastLine = ReadLastLine(sr);
                        nPosn = m_LastLine.IndexOf(',');
                        if (nPosn > 0)
                        {
                            String sNum = m_LastLine.Substring(0, nPosn);

                            // A last line that begins 41, gives 42 points, because ids start at 0;
                            // an empty last line has no comma and counts as 1.
                            m_NumDataPoints = Convert.ToInt32(sNum);
                            ++m_NumDataPoints;
                        }
                        else
                        {
                            m_NumDataPoints = 1;
                        }

                        for (int i = 0; i < m_ChanData.Length; i++)
                        {
                            if (m_ChanData[i].m_bCanGraph)
                            {
                                m_ChanData[i].m_DataSeries = new LoggedDataSeries(m_NumDataPoints, m_ChanData[i].m_FmtStr);
                            }
                        }

                        m_bFileValid = true;

                        break;
                    }
                    // Text after // on a header line is ignored.
                    nPosn = sLine.IndexOf("//");          // Look for comment
                    if (nPosn >= 0)
                    {
                        sLine = sLine.Substring(0, nPosn);
                    }
                    // Lines with no delimiter are skipped. The left part is the key, and the right
                    // part is everything after the first delimiter.
                    nPosn = sLine.IndexOf(m_Delim);
                    if (nPosn >= 0)
                    {
                        String sLeft = sLine.Substring(0, nPosn);
                        String sRight = sLine.Substring(nPosn + 1);

                        // ProcessHeaderLine as shown always returns 0, so parsing goes on until
                        // the DATA marker or the end of the file.
                        if (ProcessHeaderLine(sLeft, sRight) < 0)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For files over 10000 bytes, it jumps to 2000 bytes before the end and drops buffered
        /// text so the reader resumes there. The first line read may be partial, but only the last
        /// complete line is kept, provided it fits in those 2000 bytes. Smaller files are read line
        /// by line from the current position; with no lines left, the result is empty.
        /// </summary>
        private string ReadLastLine(StreamReader sr)
        {
            // Seek to near the end of the file.
            if (sr.BaseStream.Length > 10000)
            {
                sr.BaseStream.Seek(-2000, SeekOrigin.End);
                sr.DiscardBufferedData();
            }

            String sSLine;
            String sLastLine = String.Empty;
            while ((sSLine = sr.ReadLine()) != null)
            {
                sLastLine = sSLine;
            }
            return sLastLine;
        }
        #region parse header funcs
        public int GetNumPlayBackreadings()
        {
            return m_NumDataPoints;
        }

        /// <summary>
        /// After ReadFileHeader this is the START time from the header; during a session it is the
        /// scheduled start.
        /// </summary>
        public DateTime GetPlaybackStart()
        {
            return m_StartTime;
        }

        /// <summary>
        /// Needs at least two points, a first and last line, and a last time strictly later than
        /// the first. If a time cannot be parsed it stays at its default, which gives no positive
        /// span and returns false.
        /// </summary>
        public bool IsGraphable()
        {
            if (GetNumPlayBackreadings() <= 1)
            {
                return false;
            }

            if (String.IsNullOrEmpty(m_FirstLine) || String.IsNullOrEmpty(m_LastLine))
            {
                return false;
            }

            int id = 0;
            DateTime rdgTm;
            ExtractLineInfo(m_FirstLine, ref id, out rdgTm, true);
            DateTime rdg2Tm;
            ExtractLineInfo(m_LastLine, ref id, out rdg2Tm, true);
            if (((rdg2Tm - rdgTm).TotalSeconds > 0))
            {
                return true;
            }

            return false;
        }
        #endregion
        /// <summary>
        /// Valid only after GetReadingData has extracted the data, because ProcessDataLine sets it
        /// from the line with id 0.
        /// </summary>
        public DateTime GetStartTime()
        {
            return m_ChartStartTime;
        }
        /// <summary>
        /// Returns an empty array for an invalid file, and parses all data lines on the first call
        /// only. MAIN_SENSOR returns slot 0's series and VISIBLE_SENSORS returns every graphable
        /// series; the other three types return an empty array.
        /// </summary>
        public LoggedDataSeries[] GetReadingData(DATA_RDG_TYPE eType)
        {
            List<LoggedDataSeries> listData = new List<LoggedDataSeries>();

            if (!m_bFileValid)
            {
                return listData.ToArray();
            }

            if (!m_bDataExtracted)
            {
                ExtractAllData();
                m_bDataExtracted = true;
            }

            switch (eType)
            {
                case DATA_RDG_TYPE.MAIN_SENSOR:
                    listData.Add(m_ChanData[0].m_DataSeries);
                    break;
                case DATA_RDG_TYPE.VISIBLE_SENSORS:
                    for (int i = 0; i < m_ChanData.Length; i++)
                    {
                        if (m_ChanData[i].m_bCanGraph)
                        {
                            listData.Add(m_ChanData[i].m_DataSeries);
                        }
                    }
                    break;
                case DATA_RDG_TYPE.ALL_VISIBLE_DATA:
                    break;
                case DATA_RDG_TYPE.ALL_SENSORS:
                    break;
                case DATA_RDG_TYPE.ALL_DATA:
                    break;
            }

            return listData.ToArray();
        }

        private char[] sep = new char[] { ',' };
        System.IFormatProvider culture = new CultureInfo("en-GB");
        /// <summary>
        /// Index 0 is blank so that each month's index equals its number, with Jan at 1.
        /// </summary>
        String[] months = new String[] { "", "Jan", "Feb", "Mar", "Apr", "May", "Jun",
        "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        /// <summary>
        /// Reopens the file at the first data line and feeds every line to ProcessDataLine. It uses
        /// the same file object as stepped playback, so it moves that reading position.
        /// </summary>
        private void ExtractAllData()
        {
            PerfTimer timer = new PerfTimer();
            timer.Start();

            InitialisePlaybackFile();

            string line = string.Empty;

            while (m_PlaybackFile.ReadNextLine(ref line))
            {
                ProcessDataLine(line);
            }
        }

        /// <summary>
        /// Splits a data line on braces and drops empty pieces. The first piece holds the id, date
        /// and time, and each following piece holds one channel's title and value. Lines with fewer
        /// than four pieces are ignored, and only channels 0 to 2 are read.
        /// </summary>
        private void ProcessDataLine(string line)
        {
              List<string> strArrList = new List<string>();
              strArrList.AddRange(line.Split('{', '}'));
              for (int i = strArrList.Count - 1; i >= 0; i--)
              {
                  if (String.IsNullOrEmpty(strArrList[i]))
                  {
                      strArrList.RemoveAt(i);
                  }
              }
              string[] strArr = strArrList.ToArray();

              if (strArr.Length < 4)
              {
                  return;
              }
 
            int nArray = 0;
            int id = 0;

            DateTime rdgTm;
            ExtractLineInfo(strArr[nArray++], ref id, out rdgTm, false);

            // Lines are read in file order, so the id-0 line sets the base time before later lines
            // use it. The x value is in 100 ns ticks, so a reading 1 s later gives 10,000,000.
            if (id == 0)
            {
                m_ChartStartTime = rdgTm;
            }

            int nDs = 0;
            if (m_ChanData[nDs].m_bCanGraph)
            {
                ExtractData(m_ChanData[nDs].m_DataSeries, id, rdgTm.Ticks - m_ChartStartTime.Ticks, strArr[nArray]);
            }
            nDs++;
            nArray++;

            if (m_ChanData[nDs].m_bCanGraph)
            {
                ExtractData(m_ChanData[nDs].m_DataSeries, id, rdgTm.Ticks - m_ChartStartTime.Ticks, strArr[nArray]);
            }
            nDs++;
            nArray++;

            if (m_ChanData[nDs].m_bCanGraph)
            {
                ExtractData(m_ChanData[nDs].m_DataSeries, id, rdgTm.Ticks - m_ChartStartTime.Ticks, strArr[nArray]);
            }
        } 

        /// <summary>
        /// The piece is split on commas; field 0, with quotes trimmed, becomes the series title (on
        /// the id-0 line only), and field 1 is the value.
        /// </summary>
        private void ExtractData(LoggedDataSeries ds, int id, double ticks, string line)
        {
            string[] strArr = line.Split(sep);
            double val = DInstrument.ToDouble(strArr[1].Trim('"'));
            ds.AddPoint(id, ticks, val);

            if (id == 0)
            {
                ds.m_Title = strArr[0].Trim('"');
            }
        }

        /// <summary>
        /// Counts the characters after the first decimal point: "12.345" gives 3, and "12" gives 0.
        /// </summary>
        internal static int CalcNumDp(string str)
        {
            // Work out decimal places.
            int nDp = 0;
            int nPoint = str.IndexOf('.');
            if (nPoint >= 0)
            {
                nDp = (str.Length - (nPoint + 1));
            }

            return nDp;
        }

        /// <summary>
        /// Takes the id from field 0 and the date and time from fields 1 and 2. Any parse failure
        /// is ignored, leaving the time at its default and id at whatever value was passed in or
        /// already set.
        /// </summary>
        private void ExtractLineInfo(string line, ref int id, out DateTime rdgTm, bool parseTime)
        {
            rdgTm = default(DateTime);
            string[] strArr = line.Split(sep);
            int nPosn = 0;

            try
            {
                id = DInstrument.ToInt32(strArr[nPosn++]);
                rdgTm = ExtractDateTime(strArr[nPosn], strArr[nPosn + 1]);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The date field is split on spaces into day, month abbreviation and year, and the time on
        /// colons. A month name not in the table leaves the month at 1.
        /// </summary>
        private DateTime ExtractDateTime(string dateStr, string timeStr)
        {
            String[] sNonNum = dateStr.Split(' ');
            String[] sTimStr = timeStr.Split(':');
            int day, mon, yr, hr, min, sec;

            day = Convert.ToInt32(sNonNum[0]); //STRING_DAY
            yr = Convert.ToInt32(sNonNum[2]); //string 
            hr = Convert.ToInt32(sTimStr[0]); // string hr
            min = Convert.ToInt32(sTimStr[1]);
            sec = Convert.ToInt32(sTimStr[2]);

            mon = 1;
            for (int i = 0; i < months.Length; i++)
            {
                if (sNonNum[1] == months[i])
                {
                    mon = i;
                    break;
                }
            }
            // Out-of-range parts make the constructor throw; ExtractLineInfo catches this.
            DateTime date = new DateTime(yr, mon, day, hr, min, sec);
            return date;
        }

        /* Properties. */
        public bool Enabled
        {
            get
            {
                return m_bEnabled;
            }
        }

        public bool PlayBackDirBack
        {
            get
            {
                return m_bPlaybackDirBack;
            }
            set
            {
                m_bPlaybackDirBack = value;
            }
        }

        /* Internal methods. */
        internal static string FullName(string sFileName)         
        {
            // With "Test1", this gives the logging folder, a separator and Test1.datalog.
            return LoggingPath + System.IO.Path.DirectorySeparatorChar
                + sFileName + LoggingExt;
        }

        /// <summary>
        /// Replaces the extension with Sensors.csv in the same folder: Test1.datalog becomes
        /// Test1Sensors.csv, and the transfer copy Test1.csv also becomes Test1Sensors.csv.
        /// </summary>
        internal static string RawSensorFileName(string sFileName)
        {
            string sOnlyName = System.IO.Path.GetFileNameWithoutExtension(sFileName);
            string sDirName = System.IO.Path.GetDirectoryName(sFileName);
            return sDirName + System.IO.Path.DirectorySeparatorChar
                + sOnlyName + @"Sensors.csv";
        }

        /// <summary>
        /// Builds the .csv path in the transfer folder, in the same way FullName does.
        /// </summary>
        internal static string TransferName(string sFileName)
        {
            return TransferPath + System.IO.Path.DirectorySeparatorChar
                + sFileName + TransferExt;
        }

        /// <summary>
        /// External request to stop.
        /// </summary>
        public void ExitLogging(bool bShowMb)
        {
            // Ends logging and playback alike. The flags and timers are cleared before the task
            // view refreshes its icon, so it shows the stopped state, and the main view's hold is
            // released.
            IconUpdateTimer.Enabled = false;
            m_bLogging = false;
            m_bPlayback = false;
            m_PlaybackFile.Close();
            LogTimer.Enabled = false;
            StartStopTimer.Enabled = false;
            Program.mMainView.SetHold(false);
            Program.mMainView.mTaskView.LoggingProcessIconUpdate();
            if (bShowMb)
            {
                // The message is the ExitReason set by whichever rule ended the session.
                MessageBoxArgs MbArgs = new MessageBoxArgs("ID_DATALOG_STOPPED", ExitReason, MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0, TimeoutResult.Timeout, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(MbArgs);
            }
        }

        /// <summary>
        /// Internal request to stop.
        /// </summary>
        internal void Stop()
        {
            // Stops without a message box.
            ExitLogging(false);
        }

        public bool LoggingInProgress()
        {
            return m_bLogging;
        }

        public bool PlaybackInProgress()
        {
            return m_bPlayback;
        }

        #region header processing
        // * * * Startup header processing * * *
        private int ProcessHeaderLine(String sLeft, String sRight)
        {
            // CHANNEL lines go to ProcessChannelLine; VERSION, START and TASK are parsed, and
            // FILENAME and other keys are ignored. A parse exception is swallowed, so a bad line
            // leaves the field's earlier value.
            int nRetVal = 0;

            try
            {
                if (sLeft.StartsWith("CHANNEL"))
                {
                    ProcessChannelLine(sLeft, sRight);
                }
                else
                {
                    switch (sLeft)
                    {
                        case "FILENAME":
                            break;
                        case "VERSION":
                            m_FileVersion = Int32.Parse(sRight);
                            break;
                        case "START":
                            // sRight holds everything after the first delimiter, which is both the
                            // date and the time fields.
                            m_StartTime = DateTime.Parse(sRight);
                            break;
                        case "TASK":
                            m_LoggedTask = (E_INSTRUMENT_TASK)Enum.Parse(typeof(E_INSTRUMENT_TASK), sRight, true);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            { }

            return nRetVal;
        }

        /// <summary>
        /// "CHANNEL 002" gives area index 2. From the right part, field 0 is the graph flag and
        /// field 3 is the format spec.
        /// </summary>
        private void ProcessChannelLine(String sLeft, String sRight)
        {
            String[] sChanStr = sLeft.Split(' ');
            if (sChanStr.Length >= 2)
            {
                Int32 nAreaId = DInstrument.ToInt32(sChanStr[1]);
                ChanData cd = m_ChanData[nAreaId];
                cd.m_ChanNum = nAreaId;
                if ((cd.m_ChanNum >= 0) && (cd.m_ChanNum <= ChanData.MAX_CHANS))
                {
                    String[] strArr = sRight.Split(',');
                    {
                        cd.m_bCanGraph = DInstrument.ToBool(strArr[0]);
                        if (cd.m_bCanGraph)
                        {
                            cd.m_FmtStr = strArr[3];
                            // The series is created here and created again in ReadFileHeader
                            // with this file's point count once the DATA section has been read.
                            cd.m_DataSeries = new LoggedDataSeries(m_NumDataPoints, cd.m_FmtStr);
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Puts a new ChanData in every slot, so no settings from an earlier file remain and every
        /// channel starts out not graphable.
        /// </summary>
        public void ClearChanData()
        {
            for (int i = 0; i < m_ChanData.Length; i++)
            {
                m_ChanData[i] = new ChanData();
            }
        }

        /// <summary>
        /// Playback takes priority over logging, and with neither active the state is OFF. A
        /// started periodic log flashes: calls 1 to 3 report the periodic icon, and call 4 reports
        /// OFF and resets the count. Before a periodic start the icon shows what is being waited
        /// for. Event mode shows DATALOG_EVENT, but the time, switch and threshold triggers always
        /// report their waiting icons instead.
        /// </summary>
        internal Controls.ProcessIconControl.E_ICON_STATE GetState()
        {
            Controls.ProcessIconControl.E_ICON_STATE state = Controls.ProcessIconControl.E_ICON_STATE.OFF;
            if (PlaybackInProgress())
            {
                state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_PLAYBACK;
            }
            else if (LoggingInProgress())
            {
               
                if (m_LogMode == E_DATALOG_MODE.PERIODIC)
                {
                    if (m_bLogStarted) // Periodic log has started yet?
                    {
                        state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_PERIODIC;
                        if ((++iFlashCount % 4) == 0)
                        {
                            state = Controls.ProcessIconControl.E_ICON_STATE.OFF;
                            iFlashCount = 0;
                        }
                    }
                    else // Waiting for log event/threshold etc...
                    {
                        switch (m_StartEvent)
                        {
                            case E_DATALOG_START_EVENT.IMMEDIATE: break;
                            case E_DATALOG_START_EVENT.TIME:
                                state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_START_TIME;
                                break;
                            case E_DATALOG_START_EVENT.SWITCH:
                                if (!m_bLogStarted)
                                {
                                    if (m_bOnOpen)
                                    {
                                        state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_SWITCH_OPEN;
                                    }
                                    else
                                    {
                                        state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_SWITCH_CLOSE;
                                    }
                                }
                                break;
                            case E_DATALOG_START_EVENT.THRESHOLD:
                                if (!m_bLogStarted)
                                {
                                    if (m_bRising)
                                    {
                                        state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_THRESHOLD_POSITIVE;
                                    }
                                    else
                                    {
                                        state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_THRESHOLD_NEGATIVE;
                                    }
                                }
                                break;
                        }
                    }
                }
                else // Event mode
                {
                    state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_EVENT;
                    switch (m_Trigger)
                    {
                        case E_DATALOG_TRIGGER.KEYPRESS:          break;
                        case E_DATALOG_TRIGGER.TIME:
                            state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_START_TIME;
                            break;
                        case E_DATALOG_TRIGGER.SWITCH:
                            if (m_bOnOpen)
                            {
                                state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_SWITCH_OPEN;
                            }
                            else
                            {
                                state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_SWITCH_CLOSE;
                            }
                            break;
                        case E_DATALOG_TRIGGER.THRESHOLD:
                            if (m_bRising)
                            {
                                state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_THRESHOLD_POSITIVE;
                           }
                            else
                            {
                                state = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_WAIT_THRESHOLD_NEGATIVE;
                            }
                            break;
                        default: 
                            break;
                    }
                }
            }
            
            return state;
        }
        /// <summary>
        /// Shared by successive GetState calls to set the flash rhythm.
        /// </summary>
        int iFlashCount = 0;

        /// <summary>
        /// Reports a reading-taken icon once per reading, clearing the flag so that the next call
        /// reports blank until another reading is logged.
        /// </summary>
        internal Controls.ProcessIconControl.E_ICON_STATE GetStatus()
        {
            Controls.ProcessIconControl.E_ICON_STATE status = Controls.ProcessIconControl.E_ICON_STATE.OFF;
            if (LoggingInProgress())
            {
                if (m_bReadingTaken)
                {
                    status = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_READING_TAKEN;
                    m_bReadingTaken = false;
                }
                else
                {
                    status = Controls.ProcessIconControl.E_ICON_STATE.DATALOG_BLANK;
                }
            }
            return status;
        }

        /// <summary>
        /// Feeds each reading into the session's threshold. In event mode with a threshold trigger,
        /// each call where the threshold reports reached logs a reading. A periodic log waiting on
        /// a threshold start begins logging on the first such call, and later calls are not used to
        /// start it again.
        /// </summary>
        internal void Checks(double dRdg)
        {
            if (!m_bLogging)
            {
                return;
            }

            if (m_LogThreshold == null)
            {
                return;
            }

            bool bThresholdReached = m_LogThreshold.AddCheckReading(dRdg);
            if ((m_LogMode == E_DATALOG_MODE.EVENT) && (m_Trigger == E_DATALOG_TRIGGER.THRESHOLD)
                && (bThresholdReached))
            {
                LogReadings();
            }
            else if ((m_LogMode == E_DATALOG_MODE.PERIODIC) && !m_bLogStarted
                && (m_StartEvent == E_DATALOG_START_EVENT.THRESHOLD)
                && (bThresholdReached))
            {
                SetupPeriodicMode();
            }
        }

        /// <summary>
        /// Deletes the data file, an .xml file of the same name and the sensor file. Errors are
        /// swallowed, and if one delete throws, the ones after it are skipped.
        /// </summary>
        internal void DeleteFile(string sFileName)
        {
            string sFullName = FullName(sFileName);
            try
            {
                System.IO.File.Delete(sFullName);
                string sXMLname = System.IO.Path.ChangeExtension(sFullName, @".xml");
                System.IO.File.Delete(sXMLname);
                string sSensorName = RawSensorFileName(sFullName);
                System.IO.File.Delete(sSensorName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a CSV copy to the transfer folder with braces removed, a space after each
        /// comma-quote and CRLF line ends; for example, 1,{"P1","1.50"} becomes 1," P1"," 1.50". A
        /// progress view sized to the file's byte length advances by each line's length without its
        /// line end. The sensor file is then copied over any existing copy, and any exception
        /// returns false.
        /// </summary>
        internal bool TransferFile(string fileName)
        {
            bool bRetVal = true;

            try
            {
                string sFullName     = FullName(fileName);
                string sTransferName = TransferName(fileName);

                // Ensure containing directory exists.
                string sTransferDir = System.IO.Path.GetDirectoryName(sTransferName);
                if (!System.IO.Directory.Exists(sTransferDir))
                {
                    System.IO.Directory.CreateDirectory(sTransferDir);
                }

                using (StreamReader sr = new StreamReader(sFullName))
                {
                    string sLine;
                    int result             = 0;
                    System.IO.FileInfo fileinfo = new System.IO.FileInfo(sFullName);

                    long sz = fileinfo.Length;

                    Program.mMainView.mProgressView = new Utilities.ProgressView(0, (int)sz);
                    Program.mMainView.mProgressView.BringToFront();
                    Program.mMainView.mProgressView.Show();
                    Program.mMainView.mProgressView.Refresh();

                    using( StreamWriter sw = new StreamWriter(sTransferName))
                    {
                        while ((sLine = sr.ReadLine()) != null)
                        {
                            result = sLine.Length;
                            sLine = sLine.Replace("}", "");
                            sLine = sLine.Replace("{", "");
                            sLine = sLine.Replace(",\"", ",\" ");
                            // The CRLF is added by hand, so line ends are the same whatever the
                            // platform's newline is.
                            sLine += "\r\n";
                            sw.Write(sLine);
                            Program.mMainView.mProgressView.UpdateProgress(result);
                        }
                    }

                    Program.mMainView.mProgressView.DoClose();
                }

                // Copy the sensor file.
                {
                    string sensorFileName = RawSensorFileName(sFullName);
                    sTransferName = RawSensorFileName(sTransferName);
                    System.IO.File.Copy(sensorFileName, sTransferName, true);
                }
            }
            catch (Exception)
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Redraws the logging icon on every IconUpdateTimer tick while the timer is enabled.
        /// </summary>
        private void IconUpdateTick(object sender, System.EventArgs e)
        {
            Program.mMainView.mTaskView.LoggingProcessIconUpdate();
        }

        /// <summary>
        /// Only MAIN_SENSOR and VISIBLE_SENSORS return series from GetReadingData.
        /// </summary>
        public enum DATA_RDG_TYPE
        {
            MAIN_SENSOR      = 0, 
            VISIBLE_SENSORS  = 1, 
            ALL_VISIBLE_DATA = 2,
            ALL_SENSORS      = 3,
            ALL_DATA         = 4, 
        }

        /// <summary>
        /// Returns the string fields for one reading; the same signature serves both the data
        /// values and the raw sensor values.
        /// </summary>
        public delegate String[] LogDelegate();
        /// <summary>
        /// Receives the lines parsed from the playback reading now shown.
        /// </summary>
        public delegate void PlayBackDelegate(String[] strArr);
        public delegate void UpdateDelegate(int numRdgs);
    }
}
