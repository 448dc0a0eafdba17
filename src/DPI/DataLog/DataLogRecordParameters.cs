/*
 * Builds the data logging setup page and starts a recording from it. GetData gives each row an
 * index in the order it adds them and stores those indexes in the i* fields; ModifyHandler
 * compares the selected row against those fields, so the two methods must agree on the row layout.
 * The row set depends on the log mode. Periodic mode shows a period and separate start and stop
 * events, while event mode shows a single trigger row. Changing the mode rebuilds the whole page
 * so that the rows match the new mode. The Get*String helpers turn the current event settings into
 * the text shown in the value column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;


namespace DPI.DataLog
{
    public class DataLogRecordParameters : DPI.Classes.BaseParameters
    {
        #region GLOBALS

        /// <summary>
        /// Row index of each parameter as GetData last laid it out; they are not constants, because
        /// the rows after the mode row shift with the mode.
        /// </summary>
        private int iStartNow;
        private int iLogMode;
        private int iFilename;
        private int iStartEvent;
        private int iStopEvent;
        private int iPeriod;
        
        /// <summary>
        /// A new recording is refused once the logging folder holds this many log files, which
        /// matches the 30 rows the recall list can show.
        /// </summary>
        private const int MAX_FILES = 30;

        #endregion

        #region FIELD DEFS

       
        List<string> fileList = new List<string>();

        #endregion

        #region CONSTRUCTOR

        public DataLogRecordParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.EnableDateTimeDisplay(true);
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_DATALOG");
            Initialise();
        }

        #endregion

        /// <summary>
        /// Rows are numbered from zero as they are added: start now is 0, filename 1 and mode 2; in
        /// periodic mode period, start and stop events follow as 3, 4 and 5, while event mode adds
        /// only the trigger as 3.
        /// </summary>
        protected override void GetData()
        {
            PEV.iNumberOfParameters = 0;

            // always on first page
            iStartNow = PEV.iNumberOfParameters;
            PEV.sDescription[iStartNow] = Program.mMainView.mGeneral.TEXT("ID_START_NOW");
            ++PEV.iNumberOfParameters;

            // always on first page
            iFilename = PEV.iNumberOfParameters;
            PEV.sDescription[iFilename] = Program.mMainView.mGeneral.TEXT("ID_FILENAME");
            PEV.sData[iFilename] = Program.mMainView.mDataLogging.m_Filename;
            ++PEV.iNumberOfParameters;

            // always on first page
            iLogMode = PEV.iNumberOfParameters;
            PEV.sDescription[iLogMode] = Program.mMainView.mGeneral.TEXT("ID_MODE");
            // The value text is looked up by "ID_" plus the enum name, so each log mode needs a
            // matching text key, for example ID_PERIODIC.
            PEV.sData[iLogMode] = Program.mMainView.mGeneral.TEXT("ID_" + Program.mMainView.mDataLogging.m_LogMode.ToString());
            ++PEV.iNumberOfParameters;
                   
            // In event mode iPeriod and iStopEvent are not reassigned and keep any earlier values,
            // which is why ModifyHandler checks them only when the mode is periodic.
            if (Program.mMainView.mDataLogging.m_LogMode == E_DATALOG_MODE.PERIODIC)
            {
                string sTime = Program.mMainView.mDataLogging.m_Period.ToString();
                iPeriod = PEV.iNumberOfParameters;
                PEV.sDescription[iPeriod] = Program.mMainView.mGeneral.TEXT("ID_PERIOD");
                PEV.sData[iPeriod] = sTime;
                ++PEV.iNumberOfParameters;
                
                iStartEvent = PEV.iNumberOfParameters;
                PEV.sDescription[iStartEvent] = Program.mMainView.mGeneral.TEXT("ID_START_EVENT");
                PEV.sData[iStartEvent] = GetStartEventString();
                ++PEV.iNumberOfParameters;

                iStopEvent = PEV.iNumberOfParameters;
                PEV.sDescription[iStopEvent] = Program.mMainView.mGeneral.TEXT("ID_STOP_EVENT");
                PEV.sData[iStopEvent] = GetStopEventString();
                ++PEV.iNumberOfParameters;
            }
            else
            {
                // The trigger reuses iStartEvent as its row index, so in event mode row 3 counts
                // as the start event slot.
                iStartEvent = PEV.iNumberOfParameters;
                PEV.sDescription[iStartEvent] = Program.mMainView.mGeneral.TEXT("ID_TRIGGER");
                PEV.sData[iStartEvent] = GetTriggerString();
                ++PEV.iNumberOfParameters;
            }
        }

        public override void FormatLabelsHandler()
        {
            base.FormatLabelsHandler();
        }

        /// <summary>
        /// Works out which row was selected by comparing its index with the indexes that GetData
        /// stored.
        /// </summary>
        public override void ModifyHandler()
        {
            int sel = PEV.iSelectedParameter;
            bool bPeriod = Program.mMainView.mDataLogging.m_LogMode == E_DATALOG_MODE.PERIODIC ? true : false;
            // Saved so that ModeChangeHandler can rebuild the page with the same row still
            // selected.
            SelectedParameter = sel;

            if (sel == iStartNow)
            {
                string[] fileEntries = Directory.GetFiles(DataLogging.LoggingPath, "*"+DataLogging.LoggingExt);

                // Counts the log files already on disk; with 30 or more it shows an error and
                // returns without starting.
                if (fileEntries.Length >= MAX_FILES)
                {
                    Utils.MessageBoxExLib.MessageBoxArgs myMessageBoxArgs = new Utils.MessageBoxExLib.MessageBoxArgs("ID_CANNOT_CREATE_FILE",
                   "ID_MAXIMUM_NUMBER_OF_DATALOG_FILES_EXCEEDED", Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                   Utils.MessageBoxExLib.MessageBoxExIcon.Error, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout, null, true);
                    Program.mMessageBoxControl.OnEventMessageBox(myMessageBoxArgs);
                    return;
                }

                
                // The page is left and the menus hidden only when StartDataLogging reports
                // success; otherwise the page stays as it is.
                if (Program.mMainView.mTaskView.StartDataLogging())
                {
                    Program.mMainView.mMenu.HideAll();
                    BackHandler(string.Empty);
                }
            }
            else if (sel == iFilename)
            {
                SetLoggingFilename();
            }
            else if (sel == iLogMode)
            {
                string[] items = new string[2] { "ID_PERIODIC", "ID_EVENT" };
                // The list index maps to the mode as 0 for periodic and 1 for event, the same
                // order ModeChangeHandler uses to map it back.
                int selected_item = Program.mMainView.mDataLogging.m_LogMode == E_DATALOG_MODE.PERIODIC ? 0 : 1;

                Program.mMainView.ShowParametersPage(new View.ParameterFromList(selected_item, "ID_MODE", items, true, false, ModeChangeHandler));
            }
            else if (bPeriod)
            {
                if (sel == iPeriod)
                {
                    SetPeriod(Program.mMainView.mDataLogging.m_Period.ToString());
                }
                else if (sel == iStartEvent)
                {
                    Program.mMainView.ShowParametersPage(new DataLogStartEventParameters(0));
                }
                else if (sel == iStopEvent)
                {
                    Program.mMainView.ShowParametersPage(new DataLogStopEventParameters(0));
                }
            }
            else
            {
                // In event mode row 3 holds the trigger, so it opens the trigger setup rather than
                // the start event setup.
                if (sel == iStartEvent)
                {
                    Program.mMainView.ShowParametersPage(new DataLogTriggerEventParameters(0));
                }
            }
        }

       
        #region PRIVATE METHODS
        
        /// <summary>
        /// Opens the time entry with the current period as its starting text; on OK, the hours,
        /// minutes and seconds entered become the new period, so 0 h 2 m 30 s gives 00:02:30.
        /// </summary>
        private void SetPeriod(string sTime)
        {
            if (Program.mMainView.mNumberEntry.Show(DPI.Utilities.NumberEntry.E_EntryMode.TIME_WITH_LIMITS,
                Program.mMainView.mGeneral.TEXT("ID_PERIOD"),
                sTime, string.Empty, 3600, 1, 0, 0, Instrument.E_PIN.NULL) == DialogResult.OK)
            {
                ushort hours = 0;
                ushort minutes = 0;
                ushort seconds = 0;

                Program.mMainView.mNumberEntry.GetResultTime(ref hours, ref minutes, ref seconds);
                // The entry gives hours, minutes and seconds, as this TimeSpan constructor takes them.
                Program.mMainView.mDataLogging.m_Period = new TimeSpan(hours, minutes, seconds);
                // Redraws the rows so that the period row shows the new value.
                RefreshData();
            }
        }

        /// <summary>
        /// Updates the mode only on OK, but rebuilds the page either way so that its rows match the
        /// current mode: six rows for periodic, four for event.
        /// </summary>
        private void ModeChangeHandler(bool bOk, int selItem)
        {
            if (bOk)
            {
                Program.mMainView.mDataLogging.m_LogMode = selItem == 0 ? E_DATALOG_MODE.PERIODIC : E_DATALOG_MODE.EVENT;
            }

            Program.mMainView.ShowParametersPage(new DataLogRecordParameters(SelectedParameter));
        }

        /// <summary>
        /// On OK, the typed name is kept only if it passes the filename check and no log file with
        /// that full path exists yet.
        /// </summary>
        private void SetLoggingFilename()
        {
            if (Program.mMainView.mAlphaEntry.Show(string.Empty, 20) == DialogResult.OK)
            {
                string sAlpha = Program.mMainView.mAlphaEntry.GetResultString();
                string fullname = DataLogging.FullName(sAlpha);

                // An invalid name is ignored without a message, and the filename is left
                // unchanged.
                if (DPI.Classes.FileData.CheckValidFilename(sAlpha))
                {
                    // check if file exists
                    if (File.Exists(fullname))
                    {
                        string sError = "ID_FILE_EXISTS";
                        // The warning box is titled with the typed name and carries the file
                        // exists message.
                        Utils.MessageBoxExLib.MessageBoxArgs myMessageBoxArgs = new Utils.MessageBoxExLib.MessageBoxArgs(sAlpha, sError,
                            Utils.MessageBoxExLib.MessageBoxExButtons.OK, Utils.MessageBoxExLib.MessageBoxExIcon.Warning,
                            0, Utils.MessageBoxExLib.TimeoutResult.Default, null, false);
                        Program.mMessageBoxControl.OnEventMessageBox(myMessageBoxArgs);
                    }
                    else
                    {
                        Program.mMainView.mDataLogging.m_Filename = sAlpha;
                        RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the start event text from "ID_" plus the enum name, then adds details for some
        /// events: a time start at 14:05 shows "(14:05)".
        /// </summary>
        private string GetStartEventString()
        {
            string retstring = Program.mMainView.mGeneral.TEXT("ID_" + Program.mMainView.mDataLogging.m_StartEvent.ToString());

            switch (Program.mMainView.mDataLogging.m_StartEvent)
            {
                case E_DATALOG_START_EVENT.TIME:
                    retstring += " (" + Program.mMainView.mDataLogging.m_StartTime.ToString("HH:mm") + ")";
                    break;

                case E_DATALOG_START_EVENT.THRESHOLD:
                    // A threshold start shows its value and an arrow, ↗ for rising or ↘ for
                    // falling, such as "(2.5 ↗)".
                    retstring += " (" + Program.mMainView.mDataLogging.m_ThreshHoldVal.ToString();
                    if (Program.mMainView.mDataLogging.m_bRising)
                        retstring += " ↗";
                    else
                        retstring += " ↘";
                    retstring += ")";
                    break;

                case E_DATALOG_START_EVENT.IMMEDIATE:
                    break;

                case E_DATALOG_START_EVENT.SWITCH:
                    break;
            }
            return retstring;
        }

        private string GetStopEventString()
        {
            string retstring = Program.mMainView.mGeneral.TEXT("ID_" + Program.mMainView.mDataLogging.m_StopEvent.ToString());

            switch (Program.mMainView.mDataLogging.m_StopEvent)
            {
                case E_DATALOG_STOP_EVENT.TIME:
                    retstring += " (" + Program.mMainView.mDataLogging.m_StopTime.ToString("HH:mm") + ")";
                    break;

                case E_DATALOG_STOP_EVENT.SAMPLES:
                    // A samples stop event shows the required sample count in brackets after its
                    // label.
                    retstring += " (" + Program.mMainView.mDataLogging.m_NumSamplesRequired.ToString() + ")";
                    break;

                case E_DATALOG_STOP_EVENT.MANUAL:
                    break;
            }
            return retstring;
        }

        /// <summary>
        /// The trigger text reads the same start time and threshold fields as the start event text,
        /// so both show the same values when they use those kinds.
        /// </summary>
        private string GetTriggerString()
        {
            string retstring = Program.mMainView.mGeneral.TEXT("ID_" + Program.mMainView.mDataLogging.m_Trigger.ToString());

            switch (Program.mMainView.mDataLogging.m_Trigger)
            {
                case E_DATALOG_TRIGGER.TIME:
                    retstring += " (" + Program.mMainView.mDataLogging.m_StartTime.ToString("HH:mm") + ")";
                    break;

                case E_DATALOG_TRIGGER.THRESHOLD:
                    retstring += " (" + Program.mMainView.mDataLogging.m_ThreshHoldVal.ToString();
                    if (Program.mMainView.mDataLogging.m_bRising)
                        retstring += " ↗";
                    else
                        retstring += " ↘";
                    retstring += ")";
                    break;

                case E_DATALOG_TRIGGER.KEYPRESS:
                    break;

                case E_DATALOG_TRIGGER.SWITCH:
                    break;
            }
            return retstring;
        }

        #endregion
    }
}
