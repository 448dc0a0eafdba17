/*
 * Queues error reports from instrument modules, each with a CAN source address, an ID and an error
 * byte, and shows them one at a time as timed message boxes. PushMessage writes reports into a
 * 16-slot circular array. A one-second Windows Forms timer pops the next report when nothing is on
 * screen, turns its codes into language-table text and opens a box whose reply callback decides
 * what happens next. A shown entry stays in its slot and gets a countdown when dismissed, so
 * Contains keeps rejecting equal reports until UpdateTimes clears the slot. Sensor-not-configured
 * reports lead through a chain of dialogs that ends by saving a sensor type for the range index
 * carried in the error byte.
 */
using System;
using System.Collections.Generic;


namespace Instrument
{
    /// <summary>
    /// Each instance creates and starts its own timer, so polling and display begin as soon as it
    /// is constructed. The display step and the reply callbacks pass state to each other through
    /// the fields below.
    /// </summary>
    public class ErrorMessage
    {
        /// <summary>
        /// PushMessage, PopMessage and CountSensorErrorMessages all wrap a position from MAX_ERRORS
        /// - 1 back to 0. Positions therefore stay in 0..15, and Contains and UpdateTimes scan
        /// exactly this many slots.
        /// </summary>
        private const int MAX_ERRORS = 16;  // Size of the error queue
        /// <summary>
        /// Counted in timer ticks. A reply handler sets it on the shown slot when the box is
        /// dismissed with OK or by timeout, and UpdateTimes takes one off each 1000 ms tick. The
        /// slot is cleared about a minute after dismissal.
        /// </summary>
        private const int MAX_TIME = 60;    // Max number of seconds error message is displayed
 
        /// <summary>
        /// Circular buffer of reports. Popping only moves iPopPosition and never removes the entry,
        /// so shown reports remain visible to Contains until Clear zeroes them or a later push
        /// overwrites the slot.
        /// </summary>
        private ERROR_MESSAGE[] QErrorMessages;

        /// <summary>
        /// Set to -1 when no report is on screen, otherwise to the slot index of the report being
        /// shown. CheckMessage opens a new box only at -1, and the OK/timeout reply handlers use
        /// the index to start that slot's countdown.
        /// </summary>
        private short iMessageBeingDisplayed;
        /// <summary>
        /// Next slot to write. The queue counts as empty when it equals iPopPosition, so equal
        /// positions after pushes and pops mean nothing is waiting.
        /// </summary>
        private short iPushPosition;
        /// <summary>
        /// Next slot to show. It advances only in PopMessage; CountSensorErrorMessages walks a copy
        /// of it.
        /// </summary>
        private short iPopPosition;

		/// <summary>
		/// error_name and error_code are language-table keys written by a GetMessageStrings
		/// overload and read back by DisplayMessage to pick text and dialog branches. error_title
		/// is also read by the follow-up dialogs opened from the reply handlers.
		/// </summary>
		private string error_name;
        private string error_code;
        private string error_title;
		/// <summary>
		/// Timeout handed to every message box built here. Both GetMessageStrings overloads reset
		/// it to 0 and may raise it to 5000. A report whose source matches none of the three
		/// branches in DisplayMessage keeps whatever value the previous report left.
		/// </summary>
		private int iTimeOut;
        private System.Windows.Forms.Timer ErrorTimer_1s;
        /// <summary>
        /// Range index into mRange taken from the error byte of a sensor-type-not-configured
        /// report. The reply handlers use it after the box closes to read the sensor's range and
        /// serial number and to save its type.
        /// </summary>
        private byte SensorID;

		public ErrorMessage()
		{
            // Slots start empty. UpdateTimes checks for null because slots that have never been
            // pushed are never written.
            QErrorMessages = new ERROR_MESSAGE[MAX_ERRORS];

            // -1 marks "nothing displayed". Push and pop start equal, so the queue starts empty.
            iMessageBeingDisplayed = -1;
            iPushPosition = 0;
            iPopPosition = 0;

            // A Windows Forms timer raises Tick on the UI thread. The queue, the displayed index
            // and the message box calls are therefore all handled from that thread's tick handler
            // and the box callbacks.
            ErrorTimer_1s = new System.Windows.Forms.Timer();
            ErrorTimer_1s.Interval = 1000;
            ErrorTimer_1s.Tick += new System.EventHandler(ErrorTimer_1s_Tick);
            // Enabling here starts the one-second polling straight away. Reports pushed before the
            // UI is ready wait in the queue because CheckMessage also checks bUIInitDone.
            ErrorTimer_1s.Enabled = true;
        }

        #region Events...

        // ErrorTimer_1s_Tick() ------------------------------------------------------
        private void ErrorTimer_1s_Tick(object sender, System.EventArgs e)
        {
            // Showing comes first, then counting down. A slot whose countdown reaches zero this
            // tick is cleared after the check, and the next show can happen on the following tick
            // at the earliest.
            CheckMessage();
            UpdateTimes();
		}

        #endregion

        #region Helpers...


        // PushMessage() -------------------------------------------------------------
        // Put a new message at the end of the queue unless the message is already in the queue and not popped yet.
        // This will occur if the instrument UI receives non volatile configuration settings from the instrument processor at startup.  
        // We only want to display one message.
        public void PushMessage(byte MsgCANAddress, ushort ID, byte error)
        {
            // The new record has TimeCount left at whatever ERROR_MESSAGE starts with. Only a
            // reply handler sets a countdown, so a waiting report never expires in UpdateTimes.
            ERROR_MESSAGE ErrMsg = new ERROR_MESSAGE();
            ErrMsg.Source = MsgCANAddress;
            ErrMsg.ID = ID;
            ErrMsg.error = error;

            // Duplicates are compared against every slot, shown or not. A second report equal to
            // one still in the array is dropped entirely.
            bool bExists = Contains(ref ErrMsg);

            if (!bExists)
            {
                // The write goes into whatever the slot holds, including an already shown entry
                // that is still counting down.
                QErrorMessages[iPushPosition] = ErrMsg;
                // Wraps at the end of the array. For example, a push into slot 15 leaves
                // iPushPosition at 0.
                if (iPushPosition < MAX_ERRORS - 1)
                {
                    iPushPosition++;
                }
                else
                {
                    iPushPosition = 0;
                }
            }
        }

        // PopMessage() --------------------------------------------------------------
        // Get the index to take off of the end of the queue.
        // Returns false if there's nothing to display
        private bool PopMessage(ref ERROR_MESSAGE ErrMsg, ref short MessageBeingDisplayed)
        {
            bool bRetVal = false;
            // Equal positions mean nothing is waiting, and both ref outputs are left as the caller
            // set them.
            if (iPushPosition != iPopPosition)
            {
                // Hands out the stored record, not a copy made here. It also reports the slot
                // index so the reply handlers can reach the same slot later through
                // iMessageBeingDisplayed.
                ErrMsg = QErrorMessages[iPopPosition];
                MessageBeingDisplayed = iPopPosition;
                // Same wrap rule as PushMessage: after reading slot 15 the next pop reads slot 0.
                if (iPopPosition < MAX_ERRORS - 1)
                {
                    iPopPosition++;
                }
                else
                {
                    iPopPosition = 0;
                }
                bRetVal = true;
            }

            return bRetVal;
        }

        // Contains() -------------------------------------------------------------
        private bool Contains(ref ERROR_MESSAGE ErrMsg)
        {
            bool bRetVal = false;

            // Because of this early return, two Perform Zero or Perform Vent reports with the same
            // values can both be queued and shown one after the other.
            if (ErrMsg.ID == 132 || ErrMsg.ID == 133) // zero and vent responses do not care about time count 
            {
                return bRetVal;
            }
            // Each of the 16 slots is tested, including empty ones, slots already shown and slots
            // that Clear has zeroed. Whether an entry matches depends on how ERROR_MESSAGE
            // implements Equals.
            for (int Index = 0; Index < MAX_ERRORS; Index++)
            {
                if (ErrMsg.Equals(QErrorMessages[Index]))
                {
                    bRetVal = true;
                    break;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Zeroes a slot whose post-dismissal countdown has run out. Source is left as it was.
        /// </summary>
        private void Clear(short uiPosition)
        {
            QErrorMessages[uiPosition].ID = 0;
            QErrorMessages[uiPosition].error = 0;
            QErrorMessages[uiPosition].TimeCount = 0;
        }

        // CheckMessage() ------------------------------------------------------------
        // Timer function calls Check to see if there's a message in the queue to display.
        private void CheckMessage()
        {
            // A new report is shown only when three things hold. No report of this class is on
            // screen. The shared message box control reports DkVisible false. The main view has
            // finished starting up. Otherwise the report waits for a later tick.
            if (iMessageBeingDisplayed == -1)
            {
                if (!DPI.Program.mMessageBoxControl.DkVisible )
                {
                    if (DPI.View.DMainView.bUIInitDone)
                    {
                        ERROR_MESSAGE ErrMsg = new ERROR_MESSAGE();
                        ErrMsg.ID = 0;
                        ErrMsg.error = 0;

                        short MessageBeingDisplayed = 0;
                        // On success, the popped slot index becomes the displayed index before the
                        // box opens. A reply arriving during DisplayMessage would then already
                        // find the right slot.
                        if (PopMessage(ref ErrMsg, ref MessageBeingDisplayed))
                        {
                            iMessageBeingDisplayed = MessageBeingDisplayed;
                            DisplayMessage(ErrMsg.Source, ErrMsg.ID, ErrMsg.error);
                        }
                    }
                }
            }
        }

        // UpdateTimes() -------------------------------------------------------------
        // Timer function calls to decrement time of messages in queue.
        private void UpdateTimes()
        {
            // Runs every tick over all slots, whether queued, shown or cleared.
            for (short iPostion = 0; iPostion < MAX_ERRORS ; iPostion++)
            {
                if (QErrorMessages[iPostion] != null)
                {
                    // Only slots with a running countdown are touched. A countdown starts only
                    // after OK or timeout, so entries still waiting or still on screen stay until
                    // they are dismissed.
                    if (QErrorMessages[iPostion].TimeCount > 0)
                    {
                        QErrorMessages[iPostion].TimeCount--;
                        // The countdown reaching zero here, for example 60 ticks after TimeCount
                        // was set to MAX_TIME, is what makes an equal report acceptable to
                        // Contains again.
                        if (QErrorMessages[iPostion].TimeCount == 0)
                        {
                            // clear out this position
                            Clear(iPostion);
                        }
                    }
                }
            }
        }

        // CountSensorErrorMessages() ------------------------------------------------------------
        // Sleep for .5 second to see if there are other sensor messages to take in to account before determining if any sensor messages 
        // would be followed by other dialog boxes.
        // Count only sensor message queued.
        private int CountSensorErrorMessages()
        {
            int iCount = 0; 
            // Blocks the calling thread for half a second so that more reports can arrive first.
            // The count below uses the queue positions as they stand after the wait.
            System.Threading.Thread.Sleep(500);  // wait 500ms

            ERROR_MESSAGE ErrMsg = new ERROR_MESSAGE();

            // Works on copies of the positions, so counting never consumes or changes the real
            // queue.
            short PushPosition = iPushPosition;
            short PopPosition = iPopPosition;
            while (PushPosition != PopPosition)
            {
                ErrMsg = QErrorMessages[PopPosition];
                // IDs 4, 5 and 7 are the three that GetMessageStrings maps to
                // ID_SENSOR_TYPE_NOT_CONFIGURED. Only reports still waiting to be shown, between
                // pop and push, are counted.
                if (ErrMsg.ID == 4 || ErrMsg.ID == 5 || ErrMsg.ID == 7)
                {
                    iCount ++;
                }
                // Wraps exactly as PopMessage does. With pop at 14 and push at 1, for example, it
                // visits slots 14, 15 and 0, giving up to three matches.
                if (PopPosition < MAX_ERRORS - 1)
                {
                    PopPosition ++;
                }
                else
                {
                    PopPosition = 0;
                }
            }
            return iCount;
        }

        /// <summary>
        /// Builds the title and text for one report and opens the box with the reply callback that
        /// suits it. Source picks the title and the decoding. Name_ID and Code_ID pick the text.
        /// Sensor-not-configured reports use Code_ID as a range index and take the separate dialog
        /// chain below.
        /// </summary>
        private void DisplayMessage(byte Source, ushort Name_ID, byte Code_ID)
        {
            bool bProgram1300 = false;
            bool b1300 = false;
            Utils.MessageBoxExLib.MessageBoxExButtons ErrorButtons = Utils.MessageBoxExLib.MessageBoxExButtons.OK;

            // These defaults cover a source that matches none of the branches below. The text then
            // falls back to the unknown-error and unknown-code strings with both numbers appended.
            error_name = "ID_UNKNOWN_ERROR";
	        error_code = "ID_UNKNOWN_CODE";

            // Reports from the UI's own CAN address are decoded by ID and error byte. Reports from
            // analogue output 0 or VFC 0 are decoded by the error byte alone, and that overload
            // leaves error_name empty.
            if (Source == CAN.Hardware.CANControl.GetUICANAddress())
            {
                error_title = DPI.Program.MyInstrument.mUI.GetDescription();
                GetMessageStrings(Name_ID, Code_ID);
            }
            else if (Source == DPI.Program.GetAnalogueOP(0).CANAddress)
            {
                error_title = DPI.Program.GetAnalogueOP(0).GetDescription();
                GetMessageStrings(Code_ID);
            }
           else if (Source == DPI.Program.GetVFC(0).CANAddress)
           {
                error_title = DPI.Program.GetVFC(0).GetDescription();
                GetMessageStrings(Code_ID);
            }
            
            string sTextName = string.Empty;
            // An unknown ID still shows its number. For example, Name_ID 999 gives the
            // unknown-error text followed by " (999)".
            if (error_name == "ID_UNKNOWN_ERROR")
            {
                sTextName = (string)DPI.View.DView.CurrentLanguageTable[error_name] + " (" + Name_ID.ToString() + ")";
            }
            else
            {
                sTextName = (string)DPI.View.DView.CurrentLanguageTable[error_name];
            }

            string sTextCode = string.Empty;
            // The checks run in order and the first match wins. An unknown error_code is caught
            // first, so a known name with an unlisted error byte shows the unknown-code text and
            // the byte, for example " (7)".
            if (error_code == "ID_UNKNOWN_CODE")
            {
                sTextCode = (string)DPI.View.DView.CurrentLanguageTable[error_code] + " (" + Code_ID.ToString() + ")";
            }
            else if (error_name == "ID_GENERAL_INDICATOR_ERROR")
            {
                // For IDs 1 to 3 the error byte is used as an index into mRange. The code line
                // becomes the sensor's range and serial number followed by the translated
                // error_code.
                String sRange = DPI.Program.mMainView.mRange[Code_ID].GetRangeString();
                String sSerialNumber = (DPI.Program.mMainView.mRange[Code_ID].GetSerialNumber()).ToString();
                sTextCode = DPI.Program.mMainView.mGeneral.TEXT("ID_SENSOR")
                            + " " + sRange + " " + DPI.Program.mMainView.mGeneral.TEXT("ID_SN") + " " + sSerialNumber
                            + "\n" + DPI.Program.mMainView.mGeneral.TEXT(error_code);
            }
            else if (error_name == "ID_SENSOR_TYPE_NOT_CONFIGURED")
            {
                // Reached for IDs 4, 5 and 7 from the UI. b1300 sends the box to the sensor dialog
                // chain below, and SensorID keeps the range index for the reply handlers. For
                // example, ID 4 with error byte 2 works on mRange[2].
                b1300 = true;
                SensorID = Code_ID;
                String sRange = DPI.Program.mMainView.mRange[Code_ID].GetRangeString();
                String sSerialNumber = (DPI.Program.mMainView.mRange[Code_ID].GetSerialNumber()).ToString();

                // PRT sensors get an OK box asking to confirm their current type. A gauge sensor
                // is asked "Configure Sensor As Gauge?" and any other type "Configure Sensor As
                // Absolute?".
                if (DPI.Program.mMainView.mRange[Code_ID].GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_PRT)
                {
                    SensorID = Code_ID;
                    sRange = DPI.Program.mMainView.mRange[Code_ID].GetRangeString();
                    sSerialNumber = (DPI.Program.mMainView.mRange[Code_ID].GetSerialNumber()).ToString();
                    ErrorButtons = Utils.MessageBoxExLib.MessageBoxExButtons.OK;
                    sTextName = DPI.Program.mMainView.mGeneral.TEXT("ID_SENSOR")
                            + " " + sRange + " " + DPI.Program.mMainView.mGeneral.TEXT("ID_SN") + " " + sSerialNumber
                            + "\n" + sTextName;
                    if (DPI.Program.mMainView.mRange[Code_ID].GetSensorType() == DPI.View.E_SENSOR_TYPE.GAUGE)
                    {
                        sTextCode = DPI.Program.mMainView.mGeneral.TEXT("Configure Sensor As Gauge?");
                    }
                    else
                    {
                        sTextCode = DPI.Program.mMainView.mGeneral.TEXT("Configure Sensor As Absolute?");
                    }
                }
                else if (DPI.Program.mMainView.mRange[Code_ID].GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_RPT)
                {
                    // RPT sensors with a true positive full scale of exactly 1150.0 are flagged
                    // with bProgram1300, which later skips this box entirely. Other RPT ranges get
                    // an OK box asking to configure the sensor range.
                    if (DPI.Program.mMainView.mRange[Code_ID].GetTruePosFS() == 1150.0)
                    {
                        ErrorButtons = Utils.MessageBoxExLib.MessageBoxExButtons.YesNo;
                        sTextName = DPI.Program.mMainView.mGeneral.TEXT("ID_SENSOR")
                                + " " + sRange + " " + DPI.Program.mMainView.mGeneral.TEXT("ID_SN") + " " + sSerialNumber
                                + "\n" + sTextName;
                        sTextCode = DPI.Program.mMainView.mGeneral.TEXT(error_code);
                        bProgram1300 = true;
                    }
                    else
                    {
                        ErrorButtons = Utils.MessageBoxExLib.MessageBoxExButtons.OK;
                        sTextName = DPI.Program.mMainView.mGeneral.TEXT("ID_SENSOR")
                                + " " + sRange + " " + DPI.Program.mMainView.mGeneral.TEXT("ID_SN") + " " + sSerialNumber
                                + "\n" + sTextName;
                        sTextCode = DPI.Program.mMainView.mGeneral.TEXT("ID_CONFIGURE_SENSOR_RANGE");
                    }
                }
                else 
                {
                    // Every other format gets a Yes/No box with the translated error_code as the
                    // question. For IDs 5 and 7 that is the 3500 mbar question.
                    SensorID = Code_ID;
                    sRange = DPI.Program.mMainView.mRange[Code_ID].GetRangeString();
                    sSerialNumber = (DPI.Program.mMainView.mRange[Code_ID].GetSerialNumber()).ToString();
                    ErrorButtons = Utils.MessageBoxExLib.MessageBoxExButtons.YesNo;
                    sTextName = DPI.Program.mMainView.mGeneral.TEXT("ID_SENSOR")
                            + " " + sRange + " " + DPI.Program.mMainView.mGeneral.TEXT("ID_SN") + " " + sSerialNumber
                            + "\n" + sTextName;
                    sTextCode = DPI.Program.mMainView.mGeneral.TEXT(error_code);
                }
            }

            else
            {
                // All remaining known codes are looked up in the language table with no sensor
                // details added.
                sTextCode = (string)DPI.View.DView.CurrentLanguageTable[error_code];
            }

            string sText = string.Empty;
            // error_name is empty only after the byte-only decoding for analogue output and VFC
            // reports. Those show just the code text, and all others show name and code on two
            // lines.
            if (error_name == string.Empty)
            {
                sText = sTextCode;
            }
            else
            {
                sText = sTextName + "\r\n" + sTextCode;
            }


            if (b1300)
            {

                // The format is read again here, so the callback follows the sensor's current
                // format. RPT goes to the barometer questions, PRT to the gauge/absolute
                // confirmation, and TERPS at exactly 3500.0 full scale to the 3500 mbar choice.
                // Anything else goes to ReplyOK.
                if (DPI.Program.mMainView.mRange[Code_ID].GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_RPT)
                {
                    // Calls the handler directly with the Yes button text, as if Yes had been
                    // pressed, which goes straight on to the reference-barometer question.
                    if (bProgram1300)
                    {
                        BaroMsgProcess(DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"));
                        return;
                    }
                    // When this box is shown, a Yes reply leads to the reference-barometer
                    // question. A No or a timeout makes BaroMsgProcess save the sensor as
                    // absolute.
                    Utils.MessageBoxExLib.MessageBoxArgs Args = new Utils.MessageBoxExLib.MessageBoxArgs(error_title
                                                                                                      , sText
                                                                                                      , ErrorButtons
                                                                                                      , Utils.MessageBoxExLib.MessageBoxExIcon.Exclamation
                                                                                                      , iTimeOut
                                                                                                      , Utils.MessageBoxExLib.TimeoutResult.Timeout
                                                                                                      , new Utils.MessageBoxExLib.ResponseDelegate(BaroMsgProcess)
                                                                                                      , true);  // close if mouse is not clicked i.e. upon timeout
                    DPI.Program.mMessageBoxControl.OnEventMessageBox(Args);
                }
                else if (DPI.Program.mMainView.mRange[Code_ID].GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_PRT)
                {
                    Utils.MessageBoxExLib.MessageBoxArgs Args;
                    // The callback matches the question asked. OK keeps the current type, and any
                    // other reply, such as a timeout, saves the opposite type.
                    if (DPI.Program.mMainView.mRange[Code_ID].GetSensorType() == DPI.View.E_SENSOR_TYPE.GAUGE)
                    {
                        Args = new Utils.MessageBoxExLib.MessageBoxArgs(error_title
                                                                                             , sText
                                                                                             , ErrorButtons
                                                                                             , Utils.MessageBoxExLib.MessageBoxExIcon.Exclamation
                                                                                             , iTimeOut
                                                                                             , Utils.MessageBoxExLib.TimeoutResult.Timeout
                                                                                             , new Utils.MessageBoxExLib.ResponseDelegate(PRTGaugeMsgProcess)
                                                                                             , true);  // close if mouse is not clicked i.e. upon timeout
                    }
                    else
                    {
                        Args = new Utils.MessageBoxExLib.MessageBoxArgs(error_title
                                                                                             , sText
                                                                                             , ErrorButtons
                                                                                             , Utils.MessageBoxExLib.MessageBoxExIcon.Exclamation
                                                                                             , iTimeOut
                                                                                             , Utils.MessageBoxExLib.TimeoutResult.Timeout
                                                                                             , new Utils.MessageBoxExLib.ResponseDelegate(PRTAbsMsgProcess)
                                                                                             , true);  // close if mouse is not clicked i.e. upon timeout
                    }                                                                                                
                    DPI.Program.mMessageBoxControl.OnEventMessageBox(Args);

                }

                else if (DPI.Program.mMainView.mRange[Code_ID].GetSensorFormatType() == eSensorFormatTypes.SENSOR_FORMAT_TERPS
                        && DPI.Program.mMainView.mRange[Code_ID].GetTruePosFS() == 3500.0)
                {
                    Utils.MessageBoxExLib.MessageBoxArgs Args = new Utils.MessageBoxExLib.MessageBoxArgs(error_title
                                                                                                      , sText
                                                                                                      , ErrorButtons
                                                                                                      , Utils.MessageBoxExLib.MessageBoxExIcon.Exclamation
                                                                                                      , iTimeOut
                                                                                                      , Utils.MessageBoxExLib.TimeoutResult.Timeout
                                                                                                      , new Utils.MessageBoxExLib.ResponseDelegate(MB3500MsgProcess)
                                                                                                      , true);  // close if mouse is not clicked i.e. upon timeout
                    DPI.Program.mMessageBoxControl.OnEventMessageBox(Args); 
                }

                else
                {
                    // Used for other formats. Its Yes and No replies lead to the barometer and
                    // 1300 mbar questions, and OK or a timeout starts the slot's countdown like an
                    // ordinary report.
                    Utils.MessageBoxExLib.MessageBoxArgs Args = new Utils.MessageBoxExLib.MessageBoxArgs(error_title
                                                                             , sText
                                                                                                      , ErrorButtons
                                                                                                      , Utils.MessageBoxExLib.MessageBoxExIcon.Exclamation
                                                                                                      , iTimeOut
                                                                                                      , Utils.MessageBoxExLib.TimeoutResult.Timeout
                                                                             , new Utils.MessageBoxExLib.ResponseDelegate(ReplyOK)
                                                                             , true);  // close if mouse is not clicked i.e. upon timeout
                    DPI.Program.mMessageBoxControl.OnEventMessageBox(Args);

                }

            }
            else
            {
                // This runs after GetMessageStrings, so it overrides the timeout chosen there. It
                // applies only when the title text is exactly "Instrument".
                if (Name_ID == 2 && error_title == "Instrument")      // SPR save, set iTimeout to 2000 ms
                {
                    iTimeOut = 2000;
                }
                // All reports outside the sensor chain use ReplyOKForAllErrors. Only its
                // OK/timeout branch starts the slot's countdown.
                Utils.MessageBoxExLib.MessageBoxArgs Args = new Utils.MessageBoxExLib.MessageBoxArgs(error_title
                                                                             , sText
                                                                                                      , ErrorButtons
                                                                                                      , Utils.MessageBoxExLib.MessageBoxExIcon.Exclamation
                                                                                                      , iTimeOut
                                                                                                      , Utils.MessageBoxExLib.TimeoutResult.Timeout
                                                                             , new Utils.MessageBoxExLib.ResponseDelegate(ReplyOKForAllErrors)
                                                                             , true);  // close if mouse is not clicked i.e. upon timeout
                DPI.Program.mMessageBoxControl.OnEventMessageBox(Args);
            }
            
        }

        // GetMessageStrings() -------------------------------------------------------
        // Populate error_name and error_code depending on what the ID and error code is.
        private void GetMessageStrings(UInt16 ID, byte error)
        {
			
            // Defaults for an unlisted ID. iTimeOut is reset as well, so only the branches below
            // that set it give the box a timeout.
            error_name = "ID_UNKNOWN_ERROR"; 
            error_code = "ID_UNKNOWN_CODE";
            iTimeOut = 0;

            // IDs 1, 2 and 3 all share ID_GENERAL_INDICATOR_ERROR. DisplayMessage then treats
            // their error byte as a range index, not a code.
            if (ID == 1)											// Invalid Header
            {
                error_name = "ID_GENERAL_INDICATOR_ERROR";
                error_code = "ID_HEADER_";
            }
            if (ID == 2)											// Not Programmed
            {
                error_name = "ID_GENERAL_INDICATOR_ERROR";
                error_code = "ID_NOT_PROGRAMMED";
            }
            if (ID == 3)											// Calibration data not programmed
            {
                error_name = "ID_GENERAL_INDICATOR_ERROR";
                error_code = "ID_CAL_DATA_";
            }
            // IDs 4, 5 and 7 all set ID_SENSOR_TYPE_NOT_CONFIGURED, which DisplayMessage sends to
            // the sensor dialog chain. CountSensorErrorMessages counts these same three IDs.
            if (ID == 4)											// If sensor not configured yet
            {
                error_name = "ID_SENSOR_TYPE_NOT_CONFIGURED";
                error_code = "ID_CONFIGURE_SENSOR_AS_BAROMETER";
            }
            // The mix of if and else-if blocks still matches each ID at most once. The else-if
            // chains hang off the ID 5 and ID 7 tests, which are false for every other ID.
            if (ID == 5)											// If sensor not configured yet
            {
                error_name = "ID_SENSOR_TYPE_NOT_CONFIGURED";
                error_code = "ID_CONFIGURE_SENSOR_AS_3500MBAR";
            }
            else if (ID == 6)									// Periodic Mesage Setup Error
            {
                error_name = "ID_PERIODIC_MESSAGE_SETUP_ERROR";
                if (error == 1)							// Buffer Full
                {
                    error_code = "ID_MESSAGE_BUFFER_FULL";
                }
            }
            if (ID == 7)											// If sensor not configured yet
            {
                error_name = "ID_SENSOR_TYPE_NOT_CONFIGURED";
                error_code = "ID_CONFIGURE_SENSOR_AS_3500MBAR";
            }
            else if (ID == 10)									// Configure Range POS FS
            {
                error_name = "ID_CONFIGURE_RANGE_POS_FS_ERROR";
                // Index-out-of-range answers for IDs 10, 11, 114, 115, 145, 150 and 152 are the
                // cases that set a 5000 timeout. Most other codes leave it at 0.
                if (error == 1)							// Index out of range
                {
                    error_code = "ID_INDEX_OUT_OF_RANGE";
                    iTimeOut = 5000;   
                }
            }
            else if (ID == 11)									// Configure Range NEG FS
            {
                error_name = "ID_CONFIGURE_RANGE_NEG_FS_ERROR";
                if (error == 1)							// Index Out of Range
                {
                    error_code = "ID_INDEX_OUT_OF_RANGE";
                    iTimeOut = 5000;  
                }
            }
            else if (ID == 102)									// Controller Set Point
            {
                error_name = "ID_SETPOINT_VALUE_ERROR";
                if (error == 1)							// Out of limits
                {
                    error_code = "ID_SENT_VALUE_OUT_OF_LIMITS"; 
                }
            }
            else if (ID == 110)									// Controller Set PPM
            {
                error_name = "ID_CONTROLLER_PPM_FIGURE_ERROR";
                if (error == 1)							// Less than Zero
                {
                    error_code = "ID_FS_LESS_THAN_ZERO";
                }
            }
            else if (ID == 114)									// Get Diagnostic ADC Counts
            {
                error_name = "ID_DIAGNOSTIC_ADC_COUNTS_ERROR";
                if (error == 1)							// Index Out of Range
                {
                    error_code = "ID_INDEX_OUT_OF_RANGE"; 
                    iTimeOut = 5000;  
                }
            }
            else if (ID == 115)									// Get Diagnostic ADC Value
            {
                error_name = "ID_DIAGNOSTIC_ADC_VALUE_ERROR";
                if (error == 1)							// Index Out of Range
                {
                    error_code = "ID_INDEX_OUT_OF_RANGE";
                    iTimeOut = 5000;
                }
            }
            else if (ID == 117)									// Negotiate Calibration
            {
                error_name = "ID_NEG_CAL_ERROR";
                if (error == 1)							// Channel Index out of range
                {
                    error_code = "ID_CHANNEL_INDEX_OUT_OF_RANGE";
                }
            }
            else if (ID == 119)									// Valve Bias Values
            {
                error_name = "ID_VALVE_BIAS_VALUES_ERROR";
                if (error == 1)							// Valve index out of range
                {
                    error_code = "ID_VALVE_INDEX_OUT_OF_RANGE"; 
                }
            }
            else if (ID == 120)									// Select Calibration Channel
            {
                error_name = "ID_SELECT_CAL_CHANNEL_ERROR";
                if (error == 1)							// Channel index out of range
                {
                    error_code = "ID_CHANNEL_INDEX_OUT_OF_RANGE"; 
                }
            }
            else if (ID == 122)									// Get Calibration Data
            {
                error_name = "ID_CAL_POINT_VALUE_ERROR";
                if (error == 1)							// Channel index out of range
                {
                    error_code = "ID_CHANNEL_INDEX_OUT_OF_RANGE"; 
                }
            }
            else if (ID == 123)									// Accept Abort Calibration
            {
                // The error byte values here are distinct, so at most one of these separate ifs
                // can set error_code.
                error_name = "ID_ACCEPT_ABORT_CAL_ERROR";
                if (error == 1)							// Not in calibration mode
                {
                    error_code = "ID_NOT_IN_CAL_MODE";
                }
                if (error == 2)							// Span outside limits
                {
                    error_code = "ID_SPAN_OUTSIDE_LIMITS";
                }
                if (error == 3)							// Zero outside limits
                {
                    error_code = "ID_ZERO_OUTSIDE_LIMITS"; 
                }
            }
            else if (ID == 125)									// Zero Mode
            {
                error_name = "ID_ZERO_MODE_ERROR";
                if (error == 1)							// Mode index out of range
                {
                    error_code = "ID_MODE_INDEX_OUT_OF_RANGE";
                }
            }
            else if (ID == 127)									// Valve State
            {
                error_name = "ID_VALVE_STATE_ERROR";
                if (error == 1)							// Valve index out of range
                {
                    error_code = "ID_VALVE_INDEX_OUT_OF_RANGE"; 
                }
            }
            else if (ID == 128)									// Valve PWM
            {
                error_name = "ID_VALVE_PWM_ERROR";
                if (error == 1)							// Valve index out of range
                {
                    error_code = "ID_VALVE_INDEX_OUT_OF_RANGE"; 
                }
            }
            else if (ID == 132)									// Perform Zero
            {
                error_name = "ID_PERFORM_ZERO_ERROR";
                if (error == 1)							// Range index out of range
                {
                    error_code = "ID_ZERO_RANGE_INDEX_OUT_OF_RANGE";
                }
                if (error == 2)							// Zero timed out
                {
                    error_code = "ID_ZERO_TIMED_OUT";
                }
                if (error == 3)							// Zero outside limits
                {
                    error_code = "ID_ZERO_OUTSIDE_LIMITS";
                    iTimeOut = 5000; 
                }
                if (error == 4)							// Pressure outside range
                {
                    error_code = "ID_PRESSURE_OUTSIDE_RANGE_";
                    iTimeOut = 5000; 
                }
            }
            else if (ID == 133)									// Perform Vent
            {
                error_name = "ID_PERFORM_VENT_ERROR";
                if (error == 1)							// Range Index Out of Range
                {
                    error_code = "ID_VENT_RANGE_INDEX_OUT_OF_RANGE";
                }
                if (error == 2)							// Vent Timed Out
                {
                    error_code = "ID_VENT_TIMED_OUT";
                }
            }
            else if (ID == 145)									// Calibration Gain and Offset
            {
                error_name = "ID_CALIBRATION_GAIN_AND_OFFSET_VALUES";
                if (error == 1)							// Sensor Index
                {
                    error_code = "ID_SENSOR_INDEX_OUT_OF_RANGE";
                }
                if (error == 2)							// Index
                {
                    error_code = "ID_INDEX_OUT_OF_RANGE";
                    iTimeOut = 5000; 
                }
            }
            else if (ID == 150)									// ADC Calibration
            {
                error_name = "ID_ADC_CALIBRATION_ERROR";
                if (error == 1)							// Item Index
                {
                    error_code = "ID_ITEM_INDEX_OUT_OF_RANGE"; 
                    iTimeOut = 5000;
                }
            }
            else if (ID == 152)									// Sensor Serial Number
            {
                error_name = "ID_SENSOR_SERIAL_NUMBER_ERROR";
                if (error == 1)							// Range Index
                {
                    error_code = "ID_SENSOR_INDEX_OUT_OF_RANGE";
                    iTimeOut = 5000;
                }
            }
            else if (ID == 200)									// Fan Failure
            {
                // Only byte 1 sets a code; any other byte shows the fan failure with the
                // unknown-code text.
                error_name = "ID_COOLING_FAN_HAS_FAILED";
                if (error == 1)							// Instrument high temperature
                {
                    error_code = "ID_IT_IS_RECOMMENDED_";
					iTimeOut = 0;
                }
            }
        }

		// GetMessageStrings() -------------------------------------------------------
		// Populate error_name and error_code depending on what the error code is.
		private void GetMessageStrings(byte error)
        {
            // The empty name tells DisplayMessage to show only the code line.
            error_name = ""; 
            error_code = "ID_UNKNOWN_CODE";
            iTimeOut = 0;

            if (error == 0)					// No Error
            {
                error_code = "ID_NO_ERROR";
            }
            if (error == 1)					// Write without Password
            {
                error_code = "ID_WRITE_WITHOUT_PASSWORD"; 
            }
            if (error == 2)					// Channel Out of Range
            {
                error_code = "ID_CHANNEL_OUT_OF_RANGE"; 
            }
            if (error == 3)					// Unknown Command
            {
                error_code = "ID_UNKNKOWN_COMMAND";
            }
            if (error == 4)					// Error Queue Full
            {
                error_code = "ID_ERROR_QUEUE_FULL"; 
            }
            if (error == 5)					// Cal Point Out of Range
            {
				error_code = "ID_CAL_POINT_OUT_OF_RANGE";
            }
            if (error == 6)					// Cal Percent Out of Range
            {
                error_code = "ID_CAL_PERCENT_OUT_OF_RANGE"; 
            }
            if (error == 7)					// Not In Cal Mode
            {
                error_code = "ID_NOT_IN_CAL_MODE";
            }
            if (error == 8)					// Cal Data Index Out of Range
            {
                error_code = "ID_CAL_DATE_INDEX_OUT_OF_RANGE"; 
            }
            if (error == 9)					// Relay Index Out of Range
            {
                error_code = "ID_RELAY_INDEX_OUT_OF_RANGE"; 
            }
            if (error == 10)				// Using Default S/N
            {
                error_code = "ID_USING_DEFAULT_SERIAL_NUMBER"; 
            }
            if (error == 11)				// Using Default Calibration Data
            {
                error_code = "ID_USING_DEFAULT_CALIBRATION_DATA"; 
            }
        }


        // ReplyOKForAllErrors -------------------------------------------------
        // OK button click
        // Yes, no button clicks
        private void ReplyOKForAllErrors(string reply)
        {
            // The reply is compared with the OK text from the language table, or with the timeout
            // result's name, which the box passes back when it closes unanswered.
            if (reply == (string)DPI.View.DView.CurrentLanguageTable["ID_BUTTON_OK"] 
                || reply == Utils.MessageBoxExLib.TimeoutResult.Timeout.ToString())
            {
                // Starting the countdown keeps the shown entry blocking equal reports for about
                // MAX_TIME seconds before UpdateTimes clears it.
                QErrorMessages[iMessageBeingDisplayed].TimeCount = MAX_TIME;
                iMessageBeingDisplayed = -1;
                // Calling CheckMessage here can open the next waiting report as soon as this box
                // is closed.
                CheckMessage();
            }

            else if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                iMessageBeingDisplayed = -1;

                String sRange = DPI.Program.mMainView.mRange[SensorID].GetRangeString();
                String sSerialNumber = (DPI.Program.mMainView.mRange[SensorID].GetSerialNumber()).ToString();
                String sText2 = DPI.Program.mMainView.mGeneral.TEXT("ID_SENSOR")
                            + " " + sRange + " " + DPI.Program.mMainView.mGeneral.TEXT("ID_SN") + " " + sSerialNumber
                            + "\n" + DPI.Program.mMainView.mGeneral.TEXT("ID_SET_TYPE_AS_BAROMETER_0");
             }

            else if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_NO"))
            {
             }
        }

        /// <summary>
        /// Reply handler for sensor-chain boxes that fit none of the specific formats. OK and a
        /// timeout behave as in ReplyOKForAllErrors, Yes goes on to the barometer questions, and No
        /// asks whether to configure the sensor as 1300 mbar.
        /// </summary>
        private void ReplyOK(string reply)
        {
            if (reply == (string)DPI.View.DView.CurrentLanguageTable["ID_BUTTON_OK"]
                || reply == Utils.MessageBoxExLib.TimeoutResult.Timeout.ToString())
            {
                QErrorMessages[iMessageBeingDisplayed].TimeCount = MAX_TIME;
                iMessageBeingDisplayed = -1;
                CheckMessage();
            }

            else if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES") )
            {
                // Passes the Yes text on, so BaroMsgProcess opens the reference-barometer
                // question.
                BaroMsgProcess(reply);
            }
            
            else if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_NO")) 
            {
                // The displayed index is cleared before the follow-up box opens, and the slot's
                // countdown is not started. The follow-up uses the title and timeout left from the
                // original report.
                iMessageBeingDisplayed = -1;

                String sRange = DPI.Program.mMainView.mRange[SensorID].GetRangeString();
                String sSerialNumber = (DPI.Program.mMainView.mRange[SensorID].GetSerialNumber()).ToString();
                String sText = DPI.Program.mMainView.mGeneral.TEXT("ID_SENSOR")
                            + " " + sRange + " " + DPI.Program.mMainView.mGeneral.TEXT("ID_SN") + " " + sSerialNumber
                            + "\n" + DPI.Program.mMainView.mGeneral.TEXT("ID_CONFIGURE_SENSOR_AS_1300MBAR");
                Utils.MessageBoxExLib.MessageBoxArgs Args = new Utils.MessageBoxExLib.MessageBoxArgs(error_title
                                                                                                  , sText
                                                                                                  , Utils.MessageBoxExLib.MessageBoxExButtons.YesNo
                                                                                                  , Utils.MessageBoxExLib.MessageBoxExIcon.Exclamation
                                                                                                  , iTimeOut
                                                                                                  , Utils.MessageBoxExLib.TimeoutResult.Timeout
                                                                                                  , new Utils.MessageBoxExLib.ResponseDelegate(MB1300MsgProcess)
                                                                                                  , true);  // close if mouse is not clicked i.e. upon timeout
                // A Yes to this question saves BAROMETER1300 through MB1300MsgProcess. Any other
                // reply saves ABSOLUTE.
                DPI.Program.mMessageBoxControl.OnEventMessageBox(Args);
              }
        }


        /// <summary>
        /// First step of the barometer chain. It is reached from a Yes in a box, or called directly
        /// by DisplayMessage for 1150.0 full-scale RPT sensors. Yes opens the reference-barometer
        /// question, and any other reply, including a timeout, saves the sensor as absolute.
        /// </summary>
        private void BaroMsgProcess(string reply)
        {
            // Cleared before anything else so CheckMessage may start the next report. The slot's
            // countdown is not started on this path.
            iMessageBeingDisplayed = -1;

            if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES") )
            {
                String sRange = DPI.Program.mMainView.mRange[SensorID].GetRangeString();
                String sSerialNumber = (DPI.Program.mMainView.mRange[SensorID].GetSerialNumber()).ToString();
                String sText2 = DPI.Program.mMainView.mGeneral.TEXT("ID_SENSOR")
                            + " " + sRange + " " + DPI.Program.mMainView.mGeneral.TEXT("ID_SN") + " " + sSerialNumber
                            + "\n" + DPI.Program.mMainView.mGeneral.TEXT("ID_CONFIGURE_SENSOR_AS_REF_BAROMETER");
                Utils.MessageBoxExLib.MessageBoxArgs Args = new Utils.MessageBoxExLib.MessageBoxArgs(error_title
                                                                                                  , sText2
                                                                                                  , Utils.MessageBoxExLib.MessageBoxExButtons.YesNo
                                                                                                  , Utils.MessageBoxExLib.MessageBoxExIcon.Exclamation
                                                                                                  , iTimeOut
                                                                                                  , Utils.MessageBoxExLib.TimeoutResult.Timeout
                                                                                                  , new Utils.MessageBoxExLib.ResponseDelegate(BaroMsgProcess1)
                                                                                                  , true);  // close if mouse is not clicked i.e. upon timeout
                // The answer to this second question goes to BaroMsgProcess1.
                DPI.Program.mMessageBoxControl.OnEventMessageBox(Args);
            }
            else
            {
                // The save is marked not normal if other sensor-not-configured reports are still
                // waiting in the queue, as counted after the half-second wait.
                bool bNormalSave = true;
                if (CountSensorErrorMessages() > 0)
                {
                    bNormalSave = false;
                }
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.ABSOLUTE, bNormalSave);
            }
        }

        /// <summary>
        /// Ends the barometer chain. A Yes also records the sensor's serial number as the main
        /// view's barometer serial number. The save as BAROMETER happens whatever the reply, since
        /// the save is outside the Yes branch.
        /// </summary>
        private void BaroMsgProcess1(string reply)
        {
            iMessageBeingDisplayed = -1;

            if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES") )
            {
                DPI.Program.mMainView.BaroSerialNumber = DPI.Program.mMainView.mRange[SensorID].GetSerialNumber();
            }
                // Runs for Yes, No and timeout alike; only the serial number step above depends on
                // the reply.
                bool bNormalSave = true;
                if (CountSensorErrorMessages() > 0)
                {
                    bNormalSave = false;
                }
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.BAROMETER, bNormalSave);

        }

        /// <summary>
        /// Handles the "Configure Sensor As Gauge?" box. OK saves GAUGE and any other reply,
        /// including a timeout, saves ABSOLUTE. The save is marked not normal while more
        /// sensor-not-configured reports wait in the queue.
        /// </summary>
        private void PRTGaugeMsgProcess(string reply)
        {
            iMessageBeingDisplayed = -1;

            bool bNormalSave = true;
            if (CountSensorErrorMessages() > 0)
            {
                bNormalSave = false;
            }
            // Compares against the OK text from mGeneral.TEXT, not the language-table lookup used
            // by ReplyOK.
            if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_OK"))
            {
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.GAUGE, bNormalSave);
            }
            else
            {
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.ABSOLUTE, bNormalSave);
            }
        }

        /// <summary>
        /// Mirror of PRTGaugeMsgProcess for the absolute question. OK saves ABSOLUTE and any other
        /// reply saves GAUGE.
        /// </summary>
        private void PRTAbsMsgProcess(string reply)
        {
            iMessageBeingDisplayed = -1;

            bool bNormalSave = true;
            if (CountSensorErrorMessages() > 0)
            {
                bNormalSave = false;
            }
            if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_OK"))
            {
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.ABSOLUTE, bNormalSave);
            }
            else
            {
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.GAUGE, bNormalSave);
            }
        }

        /// <summary>
        /// Handles the 3500 mbar question for 3500.0 full-scale TERPS sensors. Yes saves
        /// BAROMETER2600, and No or a timeout saves ABSOLUTE, with the same queued-report check
        /// deciding the save flag.
        /// </summary>
        private void MB3500MsgProcess(string reply)
        {
            iMessageBeingDisplayed = -1;

            bool bNormalSave = true;
            if (CountSensorErrorMessages() > 0)
            {
                bNormalSave = false;
            }
            if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.BAROMETER2600, bNormalSave);
            }
            else
            {
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.ABSOLUTE, bNormalSave);
            }
        }

        /// <summary>
        /// Handles the 1300 mbar question opened by a No in ReplyOK. Yes saves BAROMETER1300 and
        /// any other reply saves ABSOLUTE for the range in SensorID.
        /// </summary>
        private void MB1300MsgProcess(string reply)
        {
            iMessageBeingDisplayed = -1;

            bool bNormalSave = true;
            if (CountSensorErrorMessages() > 0)
            {
                bNormalSave = false;
            }
            if (reply == DPI.Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.BAROMETER1300, bNormalSave);
            }
            else
            {
                DPI.Program.mMainView.mRange[SensorID].SaveType_New(DPI.View.E_SENSOR_TYPE.ABSOLUTE, bNormalSave);
            }
        }



        #endregion
    }
}
