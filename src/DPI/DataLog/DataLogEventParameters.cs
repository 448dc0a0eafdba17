/*
 * Three settings pages for data logging (start event, stop event and trigger) each show a mode row
 * followed by the rows that mode needs, and let the user edit them. GetData resets the row count
 * and appends rows to PEV's parallel description and data arrays, saving each row's index in a
 * field. ModifyHandler compares the selected row with those fields to pick an editor: a list
 * picker, a number entry or a time entry. All values live on Program.mMainView.mDataLogging, and
 * the start and trigger pages read and write the same start time, switch state, threshold and
 * direction fields. Each list picker calls a handler that stores the choice and shows a fresh page
 * on the same row, and Back on any page goes to the record page.
 */
using System;

using Instrument;
using DPI.View;

namespace DPI.DataLog
{
    /// <summary>
    /// Edits how logging starts: IMMEDIATE adds no rows, TIME adds a start time row, SWITCH adds a
    /// switch state row, and THRESHOLD adds a value row plus a direction row.
    /// </summary>
    public class DataLogStartEventParameters : DPI.Classes.BaseParameters
    {
        /// <summary>
        /// Row indices set by GetData. They default to 0, the mode row's index, but ModifyHandler
        /// tests only the ones for the current mode, and only after the mode row has been handled.
        /// </summary>
        int iEvType;
        int iStartTime;
        int iSwitchState;
        int iThreshold;
        int iThresholdDir;
        bool bSwitchAvailable;

        /// <summary>
        /// Holds the start mode, re-read from mDataLogging in both GetData and ModifyHandler so it
        /// follows changes made by EventChangeHandler.
        /// </summary>
        E_DATALOG_START_EVENT m_EvType;

        /// <summary>
        /// selected_parameter goes to the base class, so a rebuilt page can open on the row the
        /// user had chosen.
        /// </summary>
        public DataLogStartEventParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.EnableDateTimeDisplay(true);
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_START_EVENT");
            Initialise();
        }

        protected override void GetData()
        {
            // Resetting the count first makes rows append from index 0 on every call, so the mode
            // row is always row 0.
            PEV.iNumberOfParameters = 0;
            m_EvType = (E_DATALOG_START_EVENT)Program.mMainView.mDataLogging.m_StartEvent;

            iEvType = PEV.iNumberOfParameters;
            PEV.sDescription[iEvType] = Program.mMainView.mGeneral.TEXT("ID_MODE");
            // The mode's enum name becomes a text key, e.g. TIME gives ID_TIME; a stored number
            // with no matching member would give a key of digits such as ID_7.
            PEV.sData[iEvType] = Program.mMainView.mGeneral.TEXT("ID_" + m_EvType.ToString());
            PEV.iNumberOfParameters++;

            string sLbl;

            switch (m_EvType)
            {
                case E_DATALOG_START_EVENT.IMMEDIATE:
                    break;
                case E_DATALOG_START_EVENT.TIME:
                    iStartTime = PEV.iNumberOfParameters;
                    PEV.sDescription[iStartTime] = Program.mMainView.mGeneral.TEXT("ID_START_TIME");
                    // Only hours and minutes are shown, though the time editor also stores
                    // seconds; 14:30:15 shows as 14:30.
                    PEV.sData[iStartTime] = Program.mMainView.mDataLogging.m_StartTime.ToString("HH:mm");
                    PEV.iNumberOfParameters += 1;
                    break;
                case E_DATALOG_START_EVENT.SWITCH:
                    iSwitchState = PEV.iNumberOfParameters;
                    PEV.sDescription[iSwitchState] = Program.mMainView.mGeneral.TEXT("ID_SWITCH_STATE");
                    // m_bOnOpen true reads as ID_OPEN and false as ID_CLOSED.
                    if (Program.mMainView.mDataLogging.m_bOnOpen)
                        sLbl = "ID_OPEN";
                    else
                        sLbl = "ID_CLOSED";
                    PEV.sData[iSwitchState] = Program.mMainView.mGeneral.TEXT(sLbl);
                    PEV.iNumberOfParameters += 1;
                    break;
                // THRESHOLD is the one mode that adds two rows: with the mode at row 0, the value
                // lands at row 1 and the direction at row 2.
                case E_DATALOG_START_EVENT.THRESHOLD:
                    iThreshold = PEV.iNumberOfParameters;
                    PEV.sDescription[iThreshold] = Program.mMainView.mGeneral.TEXT("ID_VALUE");
                    PEV.sData[iThreshold] = Program.mMainView.mDataLogging.m_ThreshHoldVal.ToString();
                    PEV.iNumberOfParameters++;
                    iThresholdDir = PEV.iNumberOfParameters;
                    PEV.sDescription[iThresholdDir] = Program.mMainView.mGeneral.TEXT("ID_DIRECTION");
                    if (Program.mMainView.mDataLogging.m_bRising)
                        sLbl = "ID_RISING";
                    else
                        sLbl = "ID_FALLING";
                    PEV.sData[iThresholdDir] = Program.mMainView.mGeneral.TEXT(sLbl);
                    PEV.iNumberOfParameters++;
                    break;
            }
        }

        /// <summary>
        /// Runs when the user asks to modify the highlighted row and opens the editor that matches
        /// that row under the current mode.
        /// </summary>
        public override void ModifyHandler()
        {
            string[] lst;
            int val;
            int selPar = PEV.iSelectedParameter;

            // Saved so the picker callbacks, which build a new page, can pass the same row along.
            SelectedParameter = selPar;

            // Re-read so the switch below follows the mode now stored rather than the one cached
            // by the last GetData.
            m_EvType = (E_DATALOG_START_EVENT)Program.mMainView.mDataLogging.m_StartEvent;
            if (selPar == iEvType)
            {
                // The picker starts on the enum's numeric value, and EventChangeHandler casts the
                // chosen index straight back. The order of these keys therefore has to follow the
                // enum's order. With bSwitchAvailable set, ID_SWITCH is offered as a fourth entry.
                if (bSwitchAvailable)
                    lst = new string[] { "ID_IMMEDIATE", "ID_TIME", "ID_THRESHOLD", "ID_SWITCH" };
                else
                    lst = new string[] { "ID_IMMEDIATE", "ID_TIME", "ID_THRESHOLD" };
                Program.mMainView.ShowParametersPage(new ParameterFromList((int)m_EvType, "ID_START_EVENT",
                    lst, true, false, EventChangeHandler));
                // Returning here keeps the per-mode tests below from running for row 0, which
                // other modes' row fields may still equal.
                return;
            }
            switch (m_EvType)
            {
                case E_DATALOG_START_EVENT.IMMEDIATE:
                    break;

                case E_DATALOG_START_EVENT.TIME:
                    if (selPar == iStartTime) SetStartTime();
                    break;

                // SWITCH has only one row besides the mode row, and row 0 has already returned
                // above, so any row reaching here is the switch state row.
                case E_DATALOG_START_EVENT.SWITCH:
                    lst = new string[] { "ID_CLOSE", "ID_OPEN" };
                    // Index 1 is ID_OPEN, so an open-switch setting starts the picker there;
                    // SwitchStateChangeHandler maps back with selVal > 0.
                    val = (Program.mMainView.mDataLogging.m_bOnOpen) ? 1 : 0;
                    Program.mMainView.ShowParametersPage(new ParameterFromList(val, "ID_SWITCH_STATE",
                        lst, true, false, SwitchStateChangeHandler));
                    break;

                case E_DATALOG_START_EVENT.THRESHOLD:
                    if (selPar == iThreshold)
                    {
                        // On OK the entered double replaces the threshold and RefreshData runs; a
                        // cancelled entry leaves the value untouched.
                        if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.DOUBLE, Program.mMainView.mGeneral.TEXT("ID_THRESHOLD"), Program.mMainView.mDataLogging.m_ThreshHoldVal.ToString(),
                                                                "", 1000000.0, -1000000.0, 8, 1) == System.Windows.Forms.DialogResult.OK)
                        {
                            Program.mMainView.mDataLogging.m_ThreshHoldVal = Program.mMainView.mNumberEntry.GetResultDouble();
                            RefreshData();
                        }
                    }
                    else if (selPar == iThresholdDir)
                    {
                        lst = new string[] { "ID_RISING", "ID_FALLING" };
                        // This list has rising at index 0 and falling at index 1.
                        // ThresholdDirChangeHandler matches it by setting rising only when selVal
                        // is 0 or less.
                        val = (Program.mMainView.mDataLogging.m_bRising) ? 0 : 1;
                        Program.mMainView.ShowParametersPage(new ParameterFromList(val, "ID_SWITCH_STATE",
                            lst, true, false, ThresholdDirChangeHandler));
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs when the direction picker closes. On OK, index 0 means rising and index 1 means
        /// falling. Either way, a new start page replaces the picker, kept on the same row.
        /// </summary>
        private void ThresholdDirChangeHandler(bool bOk, int selVal)
        {
            if (bOk)
                Program.mMainView.mDataLogging.m_bRising = ((selVal > 0) ? false : true);
            Program.mMainView.ShowParametersPage(new DataLogStartEventParameters(SelectedParameter));
        }

        /// <summary>
        /// On OK, index 1 (ID_OPEN) sets m_bOnOpen and index 0 (ID_CLOSE) clears it. Cancelling
        /// keeps the old value but still returns to a fresh start page.
        /// </summary>
        private void SwitchStateChangeHandler(bool bOk, int selVal)
        {
            if (bOk)
                Program.mMainView.mDataLogging.m_bOnOpen = ((selVal > 0) ? true : false);
            Program.mMainView.ShowParametersPage(new DataLogStartEventParameters(SelectedParameter));
        }

        /// <summary>
        /// Opens the time entry filled with the stored start time as HH:mm:ss and, on OK, stores
        /// the result and refreshes the rows.
        /// </summary>
        private void SetStartTime()
        {
            string s = Program.mMainView.mDataLogging.m_StartTime.ToString("HH:mm:ss");

            if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.TIME, Program.mMainView.mGeneral.TEXT("ID_START_TIME"), s, string.Empty, 0, 0, 0, 0) == System.Windows.Forms.DialogResult.OK)
            {
                ushort hr, min, sec;
                hr = min = sec = 0;
                Program.mMainView.mNumberEntry.GetResultTime(ref hr, ref min, ref sec);
                // A fixed date is used, so only the time of day carries meaning. DateTime throws
                // ArgumentOutOfRangeException if an hour above 23 or a minute or second above 59
                // comes back.
                Program.mMainView.mDataLogging.m_StartTime = new DateTime(2000, 1, 1, hr, min, sec);
                RefreshData();
            }
        }

        /// <summary>
        /// On OK the chosen index becomes the new start mode, and the rebuilt page then lists the
        /// rows for that mode.
        /// </summary>
        private void EventChangeHandler(bool bOk, int selItem)
        {
            if (bOk)
                Program.mMainView.mDataLogging.m_StartEvent = (E_DATALOG_START_EVENT)selItem;
            Program.mMainView.ShowParametersPage(new DataLogStartEventParameters(SelectedParameter));
        }

        /// <summary>
        /// Leaves for the record page, opening it on row 0 rather than on any remembered row.
        /// </summary>
        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new DataLogRecordParameters(0));
        }

    }

    /// <summary>
    /// Edits how logging stops: MANUAL adds no rows, TIME adds a stop time row and SAMPLES adds a
    /// required sample count row.
    /// </summary>
    public class DataLogStopEventParameters: DPI.Classes.BaseParameters
    {
        int iEvType;
        int iStopTime;
        int iNumSamples;

        E_DATALOG_STOP_EVENT m_EvType;

        public DataLogStopEventParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.EnableDateTimeDisplay(true);
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_STOP_EVENT");
            Initialise();
        }

        protected override void GetData()
        {
            PEV.iNumberOfParameters = 0;
            m_EvType = (E_DATALOG_STOP_EVENT)Program.mMainView.mDataLogging.m_StopEvent;

            iEvType = PEV.iNumberOfParameters;
            PEV.sDescription[iEvType] = Program.mMainView.mGeneral.TEXT("ID_MODE");
            PEV.sData[iEvType] = Program.mMainView.mGeneral.TEXT("ID_" + m_EvType.ToString());
            PEV.iNumberOfParameters++;

            // Each stop mode adds at most one row, so the extra row, when present, is always row
            // 1.
            switch (m_EvType)
            {
                case E_DATALOG_STOP_EVENT.TIME:
                    iStopTime = PEV.iNumberOfParameters;
                    PEV.sDescription[iStopTime] = Program.mMainView.mGeneral.TEXT("ID_STOP_TIME");
                    PEV.sData[iStopTime] = Program.mMainView.mDataLogging.m_StopTime.ToString("HH:mm");
                    PEV.iNumberOfParameters++;
                    break;
                case E_DATALOG_STOP_EVENT.SAMPLES:
                    iNumSamples = PEV.iNumberOfParameters;
                    PEV.sDescription[iNumSamples] = Program.mMainView.mGeneral.TEXT("ID_SAMPLES");
                    PEV.sData[iNumSamples] = Program.mMainView.mDataLogging.m_NumSamplesRequired.ToString();
                    PEV.iNumberOfParameters++;
                    break;
                case E_DATALOG_STOP_EVENT.MANUAL:
                    break;
            }
        }

        public override void ModifyHandler()
        {
            string[] lst;
            int selPar = PEV.iSelectedParameter;

            SelectedParameter = selPar;

            m_EvType = (E_DATALOG_STOP_EVENT)Program.mMainView.mDataLogging.m_StopEvent;
            if (selPar == iEvType)
            {
                // The picker index is the enum value and EventChangeHandler casts it back, so this
                // key order must follow the enum.
                lst = new string[] { "ID_MANUAL", "ID_TIME", "ID_SAMPLES" };
                Program.mMainView.ShowParametersPage(new ParameterFromList((int)m_EvType, "ID_STOP_EVENT",
                    lst, true, false, EventChangeHandler));
                return;
            }
            switch (m_EvType)
            {
                case E_DATALOG_STOP_EVENT.TIME:
                    if (selPar == iStopTime)
                        SetStopTime();
                    break;
                // Only the sample row exists after row 0, so the selected row isn't checked here.
                // The entry is filled with the row's current text and, on OK, the unsigned result
                // becomes m_NumSamplesRequired.
                case E_DATALOG_STOP_EVENT.SAMPLES:
                    if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.UINT32, PEV.sDescription[selPar],
                        PEV.bcModify.DkL1Text, string.Empty, 1000000.0, 1, 8, 0) == System.Windows.Forms.DialogResult.OK)
                    {
                        uint iL;
                        iL = Program.mMainView.mNumberEntry.GetResultUInt32();
                        Program.mMainView.mDataLogging.m_NumSamplesRequired = iL;
                        RefreshData();
                    }
                    break;
                case E_DATALOG_STOP_EVENT.MANUAL:
                    break;
            }
        }

        /// <summary>
        /// On OK the chosen index becomes the stop mode; then a new stop page replaces the picker
        /// on the same row.
        /// </summary>
        private void EventChangeHandler(bool bOk, int selItem)
        {
            if (bOk)
                Program.mMainView.mDataLogging.m_StopEvent = (E_DATALOG_STOP_EVENT)selItem;
            Program.mMainView.ShowParametersPage(new DataLogStopEventParameters(SelectedParameter));
        }

        /// <summary>
        /// Returns to the record page on row 0.
        /// </summary>
        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new DataLogRecordParameters(0));
        }

        /// <summary>
        /// Works like the start time editor but on m_StopTime. The date part is fixed, and seconds
        /// are kept even though the row shows only HH:mm.
        /// </summary>
        private void SetStopTime()
        {
            string s = Program.mMainView.mDataLogging.m_StopTime.ToString("HH:mm:ss");

            if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.TIME, Program.mMainView.mGeneral.TEXT("ID_STOP_TIME"), s, string.Empty, 0, 0, 0, 0) == System.Windows.Forms.DialogResult.OK)
            {
                ushort hr, min, sec;
                hr = min = sec = 0;
                Program.mMainView.mNumberEntry.GetResultTime(ref hr, ref min, ref sec);
                Program.mMainView.mDataLogging.m_StopTime = new DateTime(2000, 1, 1, hr, min, sec);
                RefreshData();
            }
        }
    }

    /// <summary>
    /// Edits the trigger: KEYPRESS adds no rows, TIME and SWITCH add one each, and THRESHOLD adds
    /// two. It uses the same mDataLogging fields as the start event page, so a change on either
    /// page shows on both.
    /// </summary>
    public class DataLogTriggerEventParameters : DPI.Classes.BaseParameters
    {
        int iEvType;
        int iStartTime;
        int iSwitchState;
        int iThreshold;
        int iThresholdDir;
        bool bSwitchAvailable;

        E_DATALOG_TRIGGER m_EvType;

        public DataLogTriggerEventParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.EnableDateTimeDisplay(true);
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_TRIGGER");
            Initialise();
        }

        protected override void GetData()
        {
            PEV.iNumberOfParameters = 0;
            m_EvType = (E_DATALOG_TRIGGER)Program.mMainView.mDataLogging.m_Trigger;

            iEvType = PEV.iNumberOfParameters;
            PEV.sDescription[iEvType] = Program.mMainView.mGeneral.TEXT("ID_MODE");
            PEV.sData[iEvType] = Program.mMainView.mGeneral.TEXT("ID_" + m_EvType.ToString());
            PEV.iNumberOfParameters++;

            string sLbl;

            switch (m_EvType)
            {
                case E_DATALOG_TRIGGER.TIME:
                    iStartTime = PEV.iNumberOfParameters;
                    PEV.sDescription[iStartTime] = Program.mMainView.mGeneral.TEXT("ID_TIME");
                    // The trigger time is m_StartTime itself, the same field the start event page
                    // edits.
                    PEV.sData[iStartTime] = Program.mMainView.mDataLogging.m_StartTime.ToString("HH:mm");
                    PEV.iNumberOfParameters += 1;
                    break;
                case E_DATALOG_TRIGGER.SWITCH:
                    iSwitchState = PEV.iNumberOfParameters;
                    PEV.sDescription[iSwitchState] = Program.mMainView.mGeneral.TEXT("ID_SWITCH_STATE");
                    if (Program.mMainView.mDataLogging.m_bOnOpen)
                        sLbl = "ID_OPEN";
                    else
                        sLbl = "ID_CLOSED";
                    PEV.sData[iSwitchState] = Program.mMainView.mGeneral.TEXT(sLbl);
                    PEV.iNumberOfParameters += 1;
                    break;
                case E_DATALOG_TRIGGER.THRESHOLD:
                    iThreshold = PEV.iNumberOfParameters;
                    PEV.sDescription[iThreshold] = Program.mMainView.mGeneral.TEXT("ID_VALUE");
                    PEV.sData[iThreshold] = Program.mMainView.mDataLogging.m_ThreshHoldVal.ToString();
                    PEV.iNumberOfParameters++;
                    iThresholdDir = PEV.iNumberOfParameters;
                    PEV.sDescription[iThresholdDir] = Program.mMainView.mGeneral.TEXT("ID_DIRECTION");
                    if (Program.mMainView.mDataLogging.m_bRising)
                        sLbl = "ID_RISING";
                    else
                        sLbl = "ID_FALLING";
                    PEV.sData[iThresholdDir] = Program.mMainView.mGeneral.TEXT(sLbl);
                    PEV.iNumberOfParameters++;
                    break;
                case E_DATALOG_TRIGGER.KEYPRESS:
                    break;
            }
        }

        public override void ModifyHandler()
        {
            string[] lst;
            int val;
            int selPar = PEV.iSelectedParameter;

            SelectedParameter = selPar;

            m_EvType = (E_DATALOG_TRIGGER)Program.mMainView.mDataLogging.m_Trigger;
            if (selPar == iEvType)
            {
                // As on the start page, the picker index is the enum value, so these keys must
                // follow the enum's order; ID_SWITCH is added only when bSwitchAvailable is set.
                if (bSwitchAvailable)
                    lst = new string[] { "ID_KEYPRESS", "ID_TIME", "ID_THRESHOLD", "ID_SWITCH" };
                else
                    lst = new string[] { "ID_KEYPRESS", "ID_TIME", "ID_THRESHOLD" };
                Program.mMainView.ShowParametersPage(new ParameterFromList((int)m_EvType, "ID_TRIGGER",
                    lst, true, false, EventChangeHandler));
                return;
            }
            switch (m_EvType)
            {
                case E_DATALOG_TRIGGER.TIME:
                    if (selPar == iStartTime) SetStartTime();
                    break;

                case E_DATALOG_TRIGGER.SWITCH:
                    // Unlike the start page, the switch picker opens only when the switch state
                    // row itself is selected.
                    if (selPar == iSwitchState)
                    {
                        lst = new string[] { "ID_CLOSE", "ID_OPEN" };
                        val = (Program.mMainView.mDataLogging.m_bOnOpen) ? 1 : 0;
                        Program.mMainView.ShowParametersPage(new ParameterFromList(val, "ID_SWITCH_STATE",
                            lst, true, false, SwitchStateChangeHandler));
                    }
                    break;

                case E_DATALOG_TRIGGER.THRESHOLD:
                    if (selPar == iThreshold)
                    {
                        if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.DOUBLE, Program.mMainView.mGeneral.TEXT("ID_THRESHOLD"), Program.mMainView.mDataLogging.m_ThreshHoldVal.ToString(),
                                                                "", 1000000.0, -1000000.0, 8, 1) == System.Windows.Forms.DialogResult.OK)
                        {
                            Program.mMainView.mDataLogging.m_ThreshHoldVal = Program.mMainView.mNumberEntry.GetResultDouble();
                            RefreshData();
                        }
                    }
                    else if (selPar == iThresholdDir)
                    {
                        lst = new string[] { "ID_RISING", "ID_FALLING" };
                        // Rising is index 0 and falling index 1, the mapping
                        // ThresholdDirChangeHandler reverses.
                        val = (Program.mMainView.mDataLogging.m_bRising) ? 0 : 1;
                        Program.mMainView.ShowParametersPage(new ParameterFromList(val, "ID_SWITCH_STATE",
                            lst, true, false, ThresholdDirChangeHandler));
                    }
                    break;
                case E_DATALOG_TRIGGER.KEYPRESS:
                    break;
            }
        }

        /// <summary>
        /// On OK the chosen index becomes the trigger mode; then a new trigger page replaces the
        /// picker on the same row.
        /// </summary>
        private void EventChangeHandler(bool bOk, int selItem)
        {
            if (bOk)
                Program.mMainView.mDataLogging.m_Trigger = (E_DATALOG_TRIGGER)selItem;
            Program.mMainView.ShowParametersPage(new DataLogTriggerEventParameters(SelectedParameter));
        }

        /// <summary>
        /// On OK, index 0 sets rising and any higher index sets falling; then the trigger page is
        /// rebuilt on the same row.
        /// </summary>
        private void ThresholdDirChangeHandler(bool bOk, int selVal)
        {
            if (bOk)
                Program.mMainView.mDataLogging.m_bRising = ((selVal > 0) ? false : true);
            Program.mMainView.ShowParametersPage(new DataLogTriggerEventParameters(SelectedParameter));
        }

        /// <summary>
        /// On OK, index 1 (ID_OPEN) sets m_bOnOpen and index 0 clears it; the trigger page is
        /// rebuilt either way.
        /// </summary>
        private void SwitchStateChangeHandler(bool bOk, int selVal)
        {
            if (bOk)
                Program.mMainView.mDataLogging.m_bOnOpen = ((selVal > 0) ? true : false);
            Program.mMainView.ShowParametersPage(new DataLogTriggerEventParameters(SelectedParameter));
        }

        /// <summary>
        /// Returns to the record page on row 0.
        /// </summary>
        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new DataLogRecordParameters(0));
        }

        /// <summary>
        /// Edits m_StartTime under the ID_START_TIME title, the same field and flow as the start
        /// event page's time editor.
        /// </summary>
        private void SetStartTime()
        {
            string s = Program.mMainView.mDataLogging.m_StartTime.ToString("HH:mm:ss");

            if (Program.mMainView.mNumberEntry.Show(Utilities.NumberEntry.E_EntryMode.TIME, Program.mMainView.mGeneral.TEXT("ID_START_TIME"), s, string.Empty, 0, 0, 0, 0) == System.Windows.Forms.DialogResult.OK)
            {
                ushort hr, min, sec;
                hr = min = sec = 0;
                Program.mMainView.mNumberEntry.GetResultTime(ref hr, ref min, ref sec);
                Program.mMainView.mDataLogging.m_StartTime = new DateTime(2000, 1, 1, hr, min, sec);
                RefreshData();
            }
        }

    }

}
