/*
 * Drives a volt-free-contact unit over CAN and runs its firmware download. The constructor records
 * the CAN address, registers it with CANControl under its address book index and requests the
 * serial number; InitialReadFromDevice then sends boot identity, message setup and the debounce
 * delay. An upgrade starts with a confirmation box; a yes reply puts the device into download
 * mode, and the overridden callbacks drive the rest. DownloadMode(1) starts a worker thread,
 * DownloadData releases that thread after each acknowledged 8-byte frame, and DownloadStatus keeps
 * polling until completion. DkDownLoad is set while a download runs and cleared by either end
 * message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DPI.Utilities;

namespace Instrument
{
    public class VFC : Device
    {
        /// <summary>
        /// Values are explicit, so each member keeps its number when others are added or reordered.
        /// </summary>
        public enum eCONTACT_CONDITION
        {
            NOT_SET = 0,
            RANGE = 1,
            PRESSURE_ZERO = 2,
            TASK = 3,
            MAX_MIN = 4,
            TARE = 5,
            PERCENTAGE = 6,
            FILTER = 7,
            ALARMS = 8,

            ANALOGUE_OP_RANGE = 9,

            CALIBRATION_REMINDER = 10,

            FUTURE_DATE_TIME = 11,

            LEAK_TEST = 12,

            OVER_RANGE = 13,
            RANGE_COMPARE = 14,
            COMMUNICATIONS = 15
        }

        /// <summary>
        /// Returns the array itself, so a caller's element writes change this device's stored relay
        /// bytes; the setter accepts an array of any length.
        /// </summary>
        public byte[] OutputRelay
        {
            get { return output_relay; }
            set { output_relay = value; }
        }
        public byte Input
        {
            get { return input; }
            set { input = value; }
        }

        public const ushort MAX_CONTACTS = 3;

        /// <summary>
        /// One byte per contact, sized by MAX_CONTACTS (3).
        /// </summary>
        private byte[] output_relay = new byte[MAX_CONTACTS];
        private byte input;

        /// <summary>
        /// Auto-reset, so each Set releases exactly one WaitOne in Download and then resets,
        /// pairing one acknowledgement with one sent frame. It starts unsignalled, so the first
        /// wait blocks.
        /// </summary>
        private AutoResetEvent mDownloadEvent = new AutoResetEvent(false);
        private DPI.Utilities.DownloadView mDownloadView;

        /// <summary>
        /// Worker thread that runs Download; each DownloadMode(1) creates a new one.
        /// </summary>
        private Thread tDownload;

        #region Constructors
        public VFC(byte can_address)
        {
            CANAddress = can_address;
            // The address book position for this device type, cast to byte for CANControl;
            // GetDescription also uses it to pick the name.
            DeviceIndex = DPI.Program.mAddressBook.FindIndex(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT);
            
            CAN.Hardware.CANControl.SetVFCCANAddress((byte)DeviceIndex, CANAddress);

            Initialise();
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Sends the serial-number read only when the CAN interface exists; returns true in both
        /// cases.
        /// </summary>
        public bool Initialise()
        {
            if (DPI.Program.mCAN != null)
            {
                DPI.Program.mCAN.SerialNumber(CANAddress, CANReadWrite.READ, 0);
            }

            return true;
        }
        #endregion Public Methods

#region Device Functions
        public override bool InitialReadFromDevice()
        {
            // Unlike Initialise, this uses mCAN without a null check, so the CAN interface must
            // already exist.
            DPI.Program.mCAN.BootIdentity(CANAddress, 0, 0, 0);
            DPI.Program.mCAN.SerialNumber(CANAddress, CANReadWrite.READ, 0);
            ushort TxID = 106;
            byte DLC = 0;
            byte Repetition = 1;
            DPI.Program.mCAN.ChangeMessageSetup(this.CANAddress, TxID, DLC, Repetition);

            uint DelayTime = DPI.Program.MyInstrument.GetSWTStartDebounceTime();
            // The debounce time is cast to byte, so only its low 8 bits reach the device; 300, for
            // example, is sent as 44.
            DPI.Program.mCAN.SwitchTestDelayTime(this.CANAddress, CANReadWrite.WRITE, (byte)(DelayTime));

            this.Initialised = true;
            return true;
        }

        /// <summary>
        /// Only shows the confirmation box; the work happens in ReplyVFCUpgrade when the box
        /// returns.
        /// </summary>
        public void VFCUpgradeFunction()
        {
            Utils.MessageBoxExLib.MessageBoxArgs args = 
                new Utils.MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_SOFTWARE_UPGRADE", "ID_ARE_YOU_SURE__UPGRADE_VFC_",
                                                                Utils.MessageBoxExLib.MessageBoxExButtons.YesNo, Utils.MessageBoxExLib.MessageBoxExIcon.Question,
                                                                0, Utils.MessageBoxExLib.TimeoutResult.Timeout, ReplyVFCUpgrade, false);
            DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        private void ReplyVFCUpgrade(string reply)
        {
            // The reply is compared with the localized yes text, so any other button or a timeout
            // reply leaves the device untouched.
            if (reply == ((string)DPI.View.DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                // Same folder that Download later reads; if it is missing, the user sees a
                // not-found message and download mode is never requested.
                DirectoryInfo directory = new DirectoryInfo(@"Hard Disk\AnalogueOP\");
                
                if(!directory.Exists)
                {
                        Utils.MessageBoxExLib.MessageBoxArgs args = 
                              new Utils.MessageBoxExLib.MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_PLEASE_ENSURE_USB_WITH_",
                                                                                Utils.MessageBoxExLib.MessageBoxExButtons.OK, Utils.MessageBoxExLib.MessageBoxExIcon.Hand);
                   
                        DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
                    return;
                }
                //Only write the text file! as you cannot upgrade the screen from this functionality!
                DPI.Program.MyInstrument.mPuScreenText.WriteScreenTextFile(false, true);

                mDownloadView = new DPI.Utilities.DownloadView((string)DPI.View.DView.CurrentLanguageTable["ID_VFC_UPGRADE"]);
                mDownloadView.BringToFront();
                mDownloadView.Show();
                // Set before download mode is requested; SoftwareUpgradeComplete or
                // SoftwareUpgradeFailed clears it.
                DkDownLoad = true;

                uint DownloadPassword = 151264;
                DPI.Program.mCAN.DownloadMode(CANAddress, CANReadWrite.WRITE, DownloadPassword);
            }
        }

        public override void DownloadMode(uint Mode)
        {
            // Mode 1 starts the transfer: the device is told the begin operation is in progress,
            // and Download runs on its own thread. Any other mode triggers another download-mode
            // read.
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
            // A completed begin operation finishes the upgrade; an in-progress one is answered
            // with another status read, so polling continues until completion arrives. Other
            // combinations are ignored.
            if ((operation == (byte)DOWNLOAD_OPERATION.BEGIN) && (Status == (byte)DOWNLOAD_STATUS.COMPLETE))
            {
                mDownloadView.FnDownloadComplete();
                SoftwareUpgradeComplete();
            }
            else if ((operation == (byte)DOWNLOAD_OPERATION.BEGIN) && (Status == (byte)DOWNLOAD_STATUS.IN_PROGRESS))
            {
                DPI.Program.mCAN.DownloadStatus(CANAddress, CANReadWrite.READ, (byte)DOWNLOAD_OPERATION.BEGIN, (byte)DOWNLOAD_STATUS.IN_PROGRESS);
            }
        }

        public override void DownloadData(byte Status)
        {
            // Each error-free reply releases Download to send the next frame; any error aborts the
            // worker thread and reports failure.
            if (Status == (byte)CAN.Protocol.MESSAGE_ERROR.NONE)
            {
                this.mDownloadEvent.Set();
            }
            else
            {
                tDownload.Abort();
                SoftwareUpgradeFailed();
            }
        }

        /// <summary>
        /// Sends the newest file in the folder to the device in 8-byte frames, one frame per
        /// acknowledgement.
        /// </summary>
        private void Download()
        {
            List<string> DownLoadFile = new List<string>();
            DirectoryInfo directory = new DirectoryInfo(@"Hard Disk\AnalogueOP\");
            DateTime lastmodified = new DateTime();
            int NewestInDir = 0;

            DownLoadFile.Clear();
            // The newest file is picked by creation time. lastmodified starts at the default
            // DateTime, and a tie keeps the earlier file.
            foreach (FileInfo file in directory.GetFiles())
            {
                DownLoadFile.Add(file.Name);

                if (file.CreationTime > lastmodified)
                {
                    lastmodified = file.CreationTime;
                    NewestInDir = DownLoadFile.IndexOf(file.Name);
                }
            }

            if (DownLoadFile.Count == 0)
            {
                SoftwareUpgradeFailed();
                return;
            }

            string filename = @"Hard Disk\AnalogueOP\" + DownLoadFile[NewestInDir];

            using (StreamReader sr = new StreamReader(filename))
            {
                string text;
                if ((text = sr.ReadToEnd()) != null)
                {
                    // Each character is cast to byte, keeping its low 8 bits, and the last frame
                    // is padded with zeros. For example, 20 characters go out as frames at index
                    // 0, 8 and 16, the last holding four characters and four zero bytes.
                    uint len = (uint)text.Length;
                    byte[] bytedown = new byte[8];
                    uint index = 0;
                    uint j = 0;

                    while ((index + j) < len)
                    {
                        bytedown[0] = 0;
                        bytedown[1] = 0;
                        bytedown[2] = 0;
                        bytedown[3] = 0;
                        bytedown[4] = 0;
                        bytedown[5] = 0;
                        bytedown[6] = 0;
                        bytedown[7] = 0;
                        j = 0;

                        for (; (j < 8) && ((index + j) < len); j++)
                        {
                            bytedown[j] = (byte)text[(int)(index + j)];
                        }
                        j = 0;
                        
                        DPI.Program.mCAN.DownloadData(CANAddress, bytedown[0], bytedown[1], bytedown[2], bytedown[3],
                                                       bytedown[4], bytedown[5], bytedown[6], bytedown[7]);
                        
                        // Progress updates on every fourth frame, when index is a multiple of 32;
                        // at index 32 of 128 characters the bar shows 25%.
                        if ((index % 32) == 0)
                        {
                            mDownloadView.Tick((int)(index * 100 / len));  // update progress bar for flash page writes
                        }

                        // Blocks until DownloadData signals the acknowledgement, so the next frame
                        // is never sent before then.
                        mDownloadEvent.WaitOne();           // wait for response
                        index += 8;     //next 8 bytes
                    }
                }
                else
                {
                    SoftwareUpgradeFailed();
                }

                // Requests the download status once every frame is sent; DownloadStatus handles
                // the answer.
                DPI.Program.mCAN.DownloadStatus(CANAddress, CANReadWrite.READ, (byte)DOWNLOAD_OPERATION.BEGIN, (byte)DOWNLOAD_STATUS.IN_PROGRESS);
                tDownload.Abort();
            }
        }

        private void SoftwareUpgradeComplete()
        {
            DkDownLoad = false;
            Utils.MessageBoxExLib.MessageBoxArgs args = 
                new Utils.MessageBoxExLib.MessageBoxArgs("ID_SOFTWARE_UPGRADE_COMPLETE", "ID_THE_INSTRUMENT_MUST_",
                                                                Utils.MessageBoxExLib.MessageBoxExButtons.None, Utils.MessageBoxExLib.MessageBoxExIcon.Information);

            DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        private void SoftwareUpgradeFailed()
        {
            DkDownLoad = false;
            Utils.MessageBoxExLib.MessageBoxArgs args = 
                   new Utils.MessageBoxExLib.MessageBoxArgs("ID_SOFTWARE_UPGRADE_FAILED", "ID_NEW_SOFTWARE_NOT_FOUND_",
                                                                   Utils.MessageBoxExLib.MessageBoxExButtons.OK, Utils.MessageBoxExLib.MessageBoxExIcon.Error);

            DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        // additional functions
        public void RestoreVFCDefaults()
        {
            Utils.MessageBoxExLib.MessageBoxArgs args = 
                new Utils.MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_RESTORE", "ID_ARE_YOU_SURE__RESTORE_VFC_DEFAULTS_",
                                                                Utils.MessageBoxExLib.MessageBoxExButtons.YesNo, Utils.MessageBoxExLib.MessageBoxExIcon.Question,
                                                                0, Utils.MessageBoxExLib.TimeoutResult.Timeout, ReplyRestoreDefaults, false);
            DPI.Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        /// <summary>
        /// After the protected reset, Initialise requests the serial number again.
        /// </summary>
        private void ReplyRestoreDefaults(string reply)
        {
            if (reply == ((string)DPI.View.DView.CurrentLanguageTable["ID_BUTTON_YES"]))
            {
                DPI.Program.mCAN.PasswordProtection(CANAddress, CANReadWrite.WRITE, 151264);
                DPI.Program.mCAN.VFC_ResetToDefaults(CANAddress);

                Initialise();
            }
        }
#endregion

        /// <summary>
        /// With no second VFC (GetVFC(1) is null) the generic name is used; otherwise index 0 is
        /// named VFC 1 and any other index VFC 2.
        /// </summary>
        public override string GetDescription()
        {
            string desc = string.Empty;
            if (DPI.Program.GetVFC(1) == null)
            {
                desc = "ID_VFC";
            }
            else
            {
                desc = (DeviceIndex == 0) ? "ID_VFC_1" : "ID_VFC_2";
            }
            return (string)DPI.View.DView.CurrentLanguageTable[desc];
        }
    }
}
