/*
 * Drives an analogue output module over the CAN bus: setup, periodic pressure sending, calibration
 * dates, confirmation dialogs and firmware download. InitialReadFromDevice reads the module, marks
 * it Initialised and calls Initialise, which programs the range and span and starts a thread-pool
 * timer that calls SendPressure with the chosen sensor. Calibration dates come in through
 * SetCalDate into two slots, which GetsCalDate formats. Each dialog hands its reply to a Reply
 * method, and that method writes the password before any protected command. An upgrade runs on its
 * own thread, which sends one frame at a time and waits on mDownloadEvent; DownloadData sets it on
 * each acknowledgement.
 */
using System;
using System.IO;
using System.Threading;
using DPI.GlobalSetup.Calibration.UserCalibration;
using DPI.View;
using Utils.MessageBoxExLib;

namespace Instrument
{
    /// <summary>
    /// Analogue output module on the CAN bus. The module maps the pressure it is sent onto its
    /// output span; this class configures the span from the settings and sends the pressure of the
    /// selected range at the configured update rate.
    /// </summary>
    public class AnalogueOP : Device
    {
        /// <summary>
        /// Output channel of the module: 0 voltage in mV, 1 current in mA. Output ranges 1 to 3 are
        /// voltage ranges, 4 and 5 current ranges.
        /// </summary>
        public byte CalParameter
        {
            get { return cal_parameter; }
            set { cal_parameter = value; }
        }

        /// <summary>
        /// Output value last read from the module, in the units of CalParameter.
        /// </summary>
        public double DkReadValue
        {
            get { return read_value; }
            set { read_value = value; }
        }

        /// <summary>
        /// Written through PasswordProtection before each protected command, and passed to
        /// DownloadMode to enter download.
        /// </summary>
        private const uint PASSWORD = 151264;
        /// <summary>
        /// ReplyUpgrade checks that this folder exists, and Download sends its newest file.
        /// </summary>
        private const string FIRMWARE_FOLDER = @"Hard Disk\AnalogueOP\";

        private byte cal_parameter;
        private double read_value;
        /// <summary>
        /// Calibration dates as day, month, year, hour, minute, second: slot 0 current, slot 1
        /// voltage.
        /// </summary>
        private byte[][] cal_date = { new byte[6], new byte[6] };
        /// <summary>
        /// A System.Threading timer, so SendPressure runs on thread-pool threads rather than the UI
        /// thread.
        /// </summary>
        private Timer mPressureTimer;

        /// <summary>
        /// DownloadData sets it for each acknowledged frame, and Download waits on it. Being
        /// auto-reset, each Set releases exactly one wait.
        /// </summary>
        private AutoResetEvent mDownloadEvent = new AutoResetEvent(false);
        private DPI.Utilities.DownloadView mDownloadView;
        private Thread tDownload;

        #region Constructors
        public AnalogueOP(int can_address)
        {
            CANAddress = (byte)can_address;
            // DeviceIndex selects this module's settings in DInstrument and its numbered name in
            // GetDescription.
            DeviceIndex = DPI.Program.mAddressBook.FindIndex(E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT);
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Sets the module up from the settings of its pressure range and starts the pressure
        /// updates. Output range 0 switches the output off. Nothing is sent until the module has
        /// been read at start-up, so the placeholder at address 0 stays silent.
        /// </summary>
        public void Initialise()
        {
            // Any earlier timer is stopped first, so calling Initialise again never leaves two
            // timers sending.
            StopPressureUpdates();
            if (!Initialised)
            {
                // Before InitialReadFromDevice has run, Initialise stops the updates and sends
                // nothing.
                return;
            }

            DInstrument instrument = DPI.Program.MyInstrument;
            E_RANGE sensor = instrument.GetAOPressureRange(DeviceIndex);
            int range = instrument.GetAORange(DeviceIndex, sensor);
            // Output ranges 4 and up use the current channel (1); for example, range 2 gives 0 and
            // range 5 gives 1.
            CalParameter = (byte)((range >= 4) ? 1 : 0);

            // The range is selected even when it is 0, so the module knows its output is off.
            DPI.Program.mCAN.AN_OP_SelectRange(CANAddress, (byte)range);
            if (range == 0)
            {
                DPI.Program.mCAN.AN_OP_OutputOffOn(CANAddress, CANReadWrite.WRITE, 0);
                return;
            }
            // Bottom span goes to index 0 and top span to index 1, both converted to base units
            // first.
            DPI.Program.mCAN.AN_OP_UserConfiguredRange(CANAddress, 0, instrument.ConvertToBaseUnits(instrument.GetAOBottomSpan(DeviceIndex, sensor, range), true));
            DPI.Program.mCAN.AN_OP_UserConfiguredRange(CANAddress, 1, instrument.ConvertToBaseUnits(instrument.GetAOTopSpan(DeviceIndex, sensor, range), true));
            DPI.Program.mCAN.AN_OP_OutputOffOn(CANAddress, CANReadWrite.WRITE, 1);

            // The rate is kept at 1 or more so the division cannot be by zero; for example, rate
            // 10 gives a 100 ms period, and rate 0 is treated as 1, giving 1000 ms.
            uint rate = Math.Max(1u, instrument.GetAOUpdateRate(DeviceIndex, sensor, range));
            // Due time 0 sends the first pressure at once; the sensor range travels as the timer's
            // state object.
            mPressureTimer = new Timer(SendPressure, sensor, 0, (int)(1000 / rate));
        }

        public void StopPressureUpdates()
        {
            // The field is taken and cleared before disposing, so a later call finds null and does
            // nothing.
            Timer timer = mPressureTimer;
            mPressureTimer = null;
            if (timer != null)
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Slot 0 is the current calibration, slot 1 the voltage calibration.
        /// </summary>
        public string GetsCalDate(int slot)
        {
            // Only slots 0 and 1 exist; any other slot throws from the array index.
            byte[] d = cal_date[slot];
            // A day of 0 marks a channel that has never been calibrated.
            if (d[0] == 0)
            {
                return (string)DPI.View.DView.CurrentLanguageTable["ID_NOT_CALIBRATED"];
            }
            // The year byte is cut to two decimal digits, e.g. 124 becomes 24.
            return DPI.Program.MyInstrument.GetDateString(d[0], d[1], (byte)(d[2] % 100)) + " " +
                   DPI.Program.MyInstrument.GetTimeString(d[3], d[4], d[5]);
        }

        /// <summary>
        /// Takes a CAL_DATE reply: channel, index, then day, month, year, hour, minute, second.
        /// </summary>
        public void SetCalDate(byte[] data)
        {
            // Bytes 2 to 7 are copied into the slot; the index byte is skipped. The reply must
            // hold at least 8 bytes, or Array.Copy throws. Any channel other than voltage lands in
            // slot 0.
            Array.Copy(data, 2, cal_date[CalSlot(data[0])], 0, 6);
        }

        public void CalibrationLast()
        {
            MessageBoxArgs args = new MessageBoxArgs(GetDescription(), "ID_ARE_YOU_SURE_YOU_WANT_LAST__",
                                                     MessageBoxExButtons.YesNo, MessageBoxExIcon.Question,
                                                     0, TimeoutResult.Timeout, ReplyCalibrationLast, false);
            DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        public void CalibrationAsFound()
        {
            // The date shown is that of the slot CalSlot picks for CalChannel.
            string text = (string)DPI.View.DView.CurrentLanguageTable["ID_LAST_CALIBRATION"] + ":- " + GetsCalDate(CalSlot(CalChannel)) +
                          "\r\n" + (string)DPI.View.DView.CurrentLanguageTable["ID_IS_AS_CAL_FOUND_GOOD"];
            MessageBoxArgs args = new MessageBoxArgs(GetDescription(), text,
                                                     MessageBoxExButtons.YesNo, MessageBoxExIcon.Question,
                                                     0, TimeoutResult.Timeout, ReplyCalibrationAsFound, false);
            DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        public void RestoreDefaults()
        {
            MessageBoxArgs args = new MessageBoxArgs("ID_CONFIRM_RESTORE", "ID_ARE_YOU_SURE__RESTORE_MODULE_DEFAULTS_",
                                                     MessageBoxExButtons.YesNo, MessageBoxExIcon.Question,
                                                     0, TimeoutResult.Timeout, ReplyRestoreDefaults, false);
            DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        public void UpgradeFunction()
        {
            MessageBoxArgs args = new MessageBoxArgs("ID_CONFIRM_SOFTWARE_UPGRADE", "ID_ARE_YOU_SURE__UPGRADE_MODULE_",
                                                     MessageBoxExButtons.YesNo, MessageBoxExIcon.Question,
                                                     0, TimeoutResult.Timeout, ReplyUpgrade, false);
            DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
        }
        #endregion Public Methods

        #region Device Functions
        /// <summary>
        /// Asks for identity, serial number and both calibration dates, sets up input line change
        /// reports (TxID 106) for the switch test, then starts the output.
        /// </summary>
        public override bool InitialReadFromDevice()
        {
            // These requests only ask; the replies arrive later through handlers such as
            // SetCalDate.
            DPI.Program.mCAN.BootIdentity(CANAddress, 0, 0, 0);
            DPI.Program.mCAN.SerialNumber(CANAddress, CANReadWrite.READ, 0);
            DPI.Program.mCAN.ChangeMessageSetup(CANAddress, (ushort)CANAnalogueOutputCommands.AN_OP_INPUT_LINE_STATE, 0, 1);
            // Writes the instrument's switch-test start debounce time to the module.
            DPI.Program.mCAN.SwitchTestDelayTime(CANAddress, CANReadWrite.WRITE, (byte)DPI.Program.MyInstrument.GetSWTStartDebounceTime());
            ReadCalDates();

            // Initialised is set first because Initialise returns early while it is false.
            this.Initialised = true;
            Initialise();
            return true;
        }

        public override void DownloadMode(uint Mode)
        {
            // Mode 1 means the module is in download mode: the begin status is written and the
            // transfer thread starts. Any other mode is read again.
            if (Mode == 1)
            {
                DPI.Program.mCAN.DownloadStatus(CANAddress, CANReadWrite.WRITE, (byte)DOWNLOAD_OPERATION.BEGIN, (byte)DOWNLOAD_STATUS.IN_PROGRESS);
                tDownload = new Thread(Download);
                tDownload.Start();
            }
            else
            {
                DPI.Program.mCAN.DownloadMode(CANAddress, CANReadWrite.READ, 0);
            }
        }

        public override void DownloadStatus(byte operation, byte Status)
        {
            // BEGIN with COMPLETE ends the upgrade; the final message has no buttons.
            if ((operation == (byte)DOWNLOAD_OPERATION.BEGIN) && (Status == (byte)DOWNLOAD_STATUS.COMPLETE))
            {
                mDownloadView.FnDownloadComplete();
                UpgradeFinished("ID_SOFTWARE_UPGRADE_COMPLETE", "ID_THE_INSTRUMENT_MUST_", MessageBoxExButtons.None, MessageBoxExIcon.Information);
            }
            else if ((operation == (byte)DOWNLOAD_OPERATION.BEGIN) && (Status == (byte)DOWNLOAD_STATUS.IN_PROGRESS))
            {
                // While the status is still in progress it is read again, so the polling continues
                // until the module reports COMPLETE.
                DPI.Program.mCAN.DownloadStatus(CANAddress, CANReadWrite.READ, (byte)DOWNLOAD_OPERATION.BEGIN, (byte)DOWNLOAD_STATUS.IN_PROGRESS);
            }
        }

        public override void DownloadData(byte Status)
        {
            // An error status stops the transfer thread and reports the failure.
            if (Status == (byte)CAN.Protocol.MESSAGE_ERROR.NONE)
            {
                this.mDownloadEvent.Set();
            }
            else
            {
                tDownload.Abort();
                UpgradeFailed();
            }
        }

        public override string GetDescription()
        {
            string desc;
            // When there is no second output module the unnumbered name is used; otherwise
            // DeviceIndex 0 is output 1 and any other index is output 2.
            if (DPI.Program.GetAnalogueOP(1) == null)
            {
                desc = "ID_ANALOGUE_OUTPUT";
            }
            else
            {
                desc = (DeviceIndex == 0) ? "ID_ANALOGUE_OUTPUT_1" : "ID_ANALOGUE_OUTPUT_2";
            }
            return (string)DPI.View.DView.CurrentLanguageTable[desc];
        }
        #endregion

        #region Private Methods
        private void SendPressure(object sensor)
        {
            double pressure = 0;
            try
            {
                // Reads the current pressure of the sensor range, passed as the timer state.
                DPI.View.DMainView.DLL.DPIGetImmediateReading((int)(E_RANGE)sensor, 0, ref pressure);
                DPI.Program.mCAN.AN_OP_SetPoint(CANAddress, pressure);
            }
            catch (Exception)
            {
                // A missed update is made good by the next one.
            }
        }

        private static int CalSlot(byte channel)
        {
            // Voltage maps to slot 1; every other channel maps to slot 0.
            return (channel == (byte)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE) ? 1 : 0;
        }

        private void ReadCalDates()
        {
            DPI.Program.mCAN.Caldate(CANAddress, CANReadWrite.READ, (byte)ANOPCorrection.E_ANOP_CAL_CHANNEL.CURRENT, 0, 0, 0, 0, 0, 0, 0);
            DPI.Program.mCAN.Caldate(CANAddress, CANReadWrite.READ, (byte)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE, 0, 0, 0, 0, 0, 0, 0);
        }

        private static bool IsYes(string reply)
        {
            // The reply is compared with the translated Yes text, so the check works in every
            // language.
            return reply == (string)DPI.View.DView.CurrentLanguageTable["ID_BUTTON_YES"];
        }

        private void ReplyCalibrationLast(string reply)
        {
            if (IsYes(reply))
            {
                DPI.Program.mCAN.PasswordProtection(CANAddress, CANReadWrite.WRITE, PASSWORD);
                DPI.Program.mCAN.AN_OP_ResetToPreviousCal(CANAddress, CalChannel);
                // The dates are read again so the displayed date follows the restored calibration.
                ReadCalDates();
            }
        }

        /// <summary>
        /// Keeping the calibration as found stamps it with today's date; the module answers with
        /// the date it now holds.
        /// </summary>
        private void ReplyCalibrationAsFound(string reply)
        {
            if (IsYes(reply))
            {
                SYSTEMTIME now = new SYSTEMTIME();
                DPI.Program.MyInstrument.GetNow(ref now);
                DPI.Program.mCAN.PasswordProtection(CANAddress, CANReadWrite.WRITE, PASSWORD);
                // Each date and time field is cast to a byte before it is sent, with index 0.
                DPI.Program.mCAN.Caldate(CANAddress, CANReadWrite.WRITE, CalChannel, 0, (byte)now.wDay, (byte)now.wMonth, (byte)now.wYear,
                                         (byte)now.wHour, (byte)now.wMinute, (byte)now.wSecond);
            }
        }

        /// <summary>
        /// The module is reset and read again; Initialise then puts the instrument's output
        /// settings back.
        /// </summary>
        private void ReplyRestoreDefaults(string reply)
        {
            if (IsYes(reply))
            {
                DPI.Program.mCAN.PasswordProtection(CANAddress, CANReadWrite.WRITE, PASSWORD);
                // The password precedes the reset; the serial number and dates are then read again
                // before Initialise resends the settings.
                DPI.Program.mCAN.AN_OP_ResetToDefaults(CANAddress);
                DPI.Program.mCAN.SerialNumber(CANAddress, CANReadWrite.READ, 0);
                ReadCalDates();
                Initialise();
            }
        }

        private void ReplyUpgrade(string reply)
        {
            if (IsYes(reply))
            {
                // Without the folder the user sees a file-not-found message and nothing is sent to
                // the module.
                if (!Directory.Exists(FIRMWARE_FOLDER))
                {
                    DPI.Program.mMessageBoxControl.OnEventMessageBox(new MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_PLEASE_ENSURE_USB_WITH_",
                                                                     MessageBoxExButtons.OK, MessageBoxExIcon.Hand));
                    return;
                }
                DPI.Program.MyInstrument.mPuScreenText.WriteScreenTextFile(false, true);

                mDownloadView = new DPI.Utilities.DownloadView((string)DPI.View.DView.CurrentLanguageTable["ID_AO_UPGRADE"]);
                mDownloadView.BringToFront();
                mDownloadView.Show();
                // Set here and cleared in UpgradeFinished, on success or failure.
                DkDownLoad = true;
                // When the module answers, DownloadMode with Mode 1 starts the transfer thread.
                DPI.Program.mCAN.DownloadMode(CANAddress, CANReadWrite.WRITE, PASSWORD);
            }
        }

        /// <summary>
        /// Sends the newest file of the firmware folder as text, 8 bytes a frame, each frame
        /// waiting for the module's acknowledgement; the last frame is padded with zeros.
        /// </summary>
        private void Download()
        {
            FileInfo newest = null;
            foreach (FileInfo file in new DirectoryInfo(FIRMWARE_FOLDER).GetFiles())
            {
                // The newest file is chosen by creation time; on a tie the earlier-listed file
                // stays.
                if (newest == null || file.CreationTime > newest.CreationTime)
                {
                    newest = file;
                }
            }
            // An empty folder fails the upgrade without sending any frame.
            if (newest == null)
            {
                UpgradeFailed();
                return;
            }

            string text = File.ReadAllText(newest.FullName);
            byte[] b = new byte[8];
            for (int index = 0; index < text.Length; index += 8)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Each character is cast to a byte; for example, 20 characters give frames at
                    // 0, 8 and 16, and the last frame holds 4 characters and 4 zeros.
                    b[j] = (index + j < text.Length) ? (byte)text[index + j] : (byte)0;
                }
                DPI.Program.mCAN.DownloadData(CANAddress, b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7]);
                // Progress is updated every fourth frame; for example, with 1000 characters, index
                // 32 shows 3 %.
                if ((index % 32) == 0)
                {
                    mDownloadView.Tick(index * 100 / text.Length);
                }
                // The next frame is sent only after this frame's acknowledgement.
                mDownloadEvent.WaitOne();
            }
            // After the last frame the begin status is read; DownloadStatus then polls until
            // COMPLETE.
            DPI.Program.mCAN.DownloadStatus(CANAddress, CANReadWrite.READ, (byte)DOWNLOAD_OPERATION.BEGIN, (byte)DOWNLOAD_STATUS.IN_PROGRESS);
        }

        private void UpgradeFailed()
        {
            UpgradeFinished("ID_SOFTWARE_UPGRADE_FAILED", "ID_NEW_SOFTWARE_NOT_FOUND_", MessageBoxExButtons.OK, MessageBoxExIcon.Error);
        }

        private void UpgradeFinished(string title, string text, MessageBoxExButtons buttons, MessageBoxExIcon icon)
        {
            DkDownLoad = false;
            DPI.Program.mMessageBoxControl.OnEventMessageBox(new MessageBoxArgs(title, text, buttons, icon));
        }
        #endregion
    }
}
