/*
 * Holds the identity and state of one networked unit (type, address, firmware and boot versions,
 * serial number, availability) and gives derived classes virtual hooks for initialisation,
 * description and download handling. The base InitialiseCAN can start a background thread that
 * checks once a second whether the DkWatchDog counter has changed. Other code must keep writing
 * DkWatchDog while the thread runs. If the counter stays the same for too many checks, the thread
 * shows an error message box and ends.
 */
using System;
using Utils.MessageBoxExLib;
using DPI;
using DPI.View;

namespace Instrument
{
    #region Device.
    public class Device
    {
        /// <summary>
        /// Number of unchanged checks in a row that are tolerated. Because the test is FailCount
        /// &gt; FAIL_COUNT, the failure is reported on the eleventh unchanged check, about eleven
        /// seconds at one check per second.
        /// </summary>
        private const int FAIL_COUNT = 10;
        private bool available;
        private bool can_initialised;
        private byte cal_channel;
        private ushort dk;
        private UInt32 version;
        private UInt32 serial_number;
        private int device_index;
        private bool DownLoad;
        private UInt16 boot_dk;
        private UInt32 boot_version;
        /// <summary>
        /// iWatchDog is written only through DkWatchDog. OldWatchDog is the last value the thread
        /// saw, and FailCount counts unchanged checks in a row. All three start at zero, so a
        /// counter that is never written counts as unchanged from the first check.
        /// </summary>
        private ushort iWatchDog;
        private ushort OldWatchDog;
        private int FailCount;
        protected System.Threading.Thread ThreadWatchDog;

        #region Safe public methods.
        /// <summary>
        /// Each call with do_watch_dog set starts another background watchdog thread. Its loop
        /// ends only after a failure has been reported.
        /// </summary>
        virtual public bool InitialiseCAN(bool do_watch_dog)
        {
            if( do_watch_dog)
            {
                // Start the watch dog.
                ThreadWatchDog = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadWatchdogMethod));
                // A background thread does not keep the process alive when the foreground threads
                // end.
                ThreadWatchDog.IsBackground = true;
                ThreadWatchDog.Start();
            }
            // The base version returns true whether or not a watchdog thread was started.
            return true;
        }

        virtual public bool InitialReadFromDevice()
        {
            return true;
        }
        #endregion
        #region Getters/setters.
        public bool Available
        {
            get { return available; }
            set { available = value; }
        }

        public bool Initialised
        {
            get { return can_initialised; }
            set { can_initialised = value; }
        }

        public byte CalChannel
        {
            get { return cal_channel; }
            set { cal_channel = value; }
        }
        virtual public string GetCalChannelDescription()
        {
            return string.Empty;
        }
        virtual public string GetDescription()
        {
            // The localised text is looked up by key. The watchdog also uses this description as
            // its message box title, so overrides change that title too.
            return Program.mMainView.mGeneral.TEXT("ID_UNKNOWN_DEVICE");
        }

        public UInt16 DK
        {
            get { return (dk); }
            set { dk = value; }
        }

        public UInt32 Version
        {
            get { return (version); }
            set { version = value; }
        }

        public UInt32 SerialNumber
        {
            get { return (serial_number); }
            set { serial_number = value; }
        }

        public int DeviceIndex
        {
            get { return (device_index); }
            set { device_index = value; }
        }

        public bool DkDownLoad
        {
            get { return (DownLoad); }
            set { DownLoad = value; }
        }

        public void DkBootIdentity(E_INSTRUMENT_TYPE iID, UInt16 iDK, UInt32 iVersion)
        {
            this.BootDK = iDK;
            this.BootVersion = iVersion;
        }

        public UInt16 BootDK
        {
            get { return (boot_dk); }
            set { boot_dk = value; }
        }

        public UInt32 BootVersion
        {
            get { return (boot_version); }
            set { boot_version = value; }
        }

        public UInt16 DkWatchDog
        {
            get { return iWatchDog; }
            set 
            {
                iWatchDog = value; 
            }
        }
        #endregion

        #region Asynchronous watch-dog.
        /// <summary>
        /// ThreadWatchdogMethod.
        /// Asynchronous watch dog to check for a viable heartbeat from this unit on the network.
        /// </summary>
        protected void ThreadWatchdogMethod()
        {
            bool DoThread = true;
            while (DoThread)
            {
                // Checks pause while analogue output 0, VFC 0 or the OS is downloading. FailCount
                // is then neither raised nor reset, so a count built up before a download carries
                // on after it.
                if (Program.GetAnalogueOP(0).DkDownLoad == false &&
                    Program.GetVFC(0).DkDownLoad == false &&
                    Functions.DkOSDownLoad == false)
                {
                    // Only check if none downloading.
                    if (DkWatchDog == OldWatchDog)
                    {
                        // This watch dog has not reset.
                        FailCount++;
                        // For example, with OldWatchDog at 5 and DkWatchDog stuck at 5, FailCount
                        // goes 1, 2, … 11. At 11 the test passes, DoThread is cleared and the
                        // message is raised once; the loop sleeps one more second and then exits.
                        if (FailCount > FAIL_COUNT)
                        {
                            // Display a message.
                            DoThread = false;
                            Utils.MessageBoxExLib.MessageBoxExButtons buttons = MessageBoxExButtons.OK;
                            string buffer = Convert.ToString(DView.CurrentLanguageTable["ID_WATCHDOG_FAILURE_"])
                                            + "\r\n" + Convert.ToString(DView.CurrentLanguageTable["ID_INSTRUMENT_CANNOT_BE_USED"]);
                            MessageBoxArgs args = new
                                MessageBoxArgs(this.GetDescription(), buffer,
                                buttons, MessageBoxExIcon.Error, 0, TimeoutResult.Timeout, null, true);
                            Program.mMessageBoxControl.OnEventMessageBox(args);
                        }
                    }
                    else
                    {
                        // Reset.
                        OldWatchDog = DkWatchDog;
                        // Any change of the counter, even one per ten seconds, clears the count
                        // and keeps the unit out of failure.
                        FailCount = 0;
                    }
                }
                // This one-second sleep sets the time scale of FAIL_COUNT; changing it changes how
                // long the unit may stay silent.
                System.Threading.Thread.Sleep(1000);
            }
        }
        #endregion
        #region To be provided by inherited classes.

        private E_INSTRUMENT_TYPE mType;
        private byte can_address;

        public E_INSTRUMENT_TYPE MyType
        {
            get { return (mType); }
            set { mType = value; }
        }

        public byte CANAddress
        {
            get { return (can_address); }
            set { can_address = value; }
        }

        /// <summary>
        /// The base download hooks do nothing, so download traffic is ignored unless a derived
        /// class overrides them.
        /// </summary>
        virtual public void DownloadMode(uint Mode)
        {
        }

        virtual public void DownloadStatus(byte operation, byte Status)
        {

        }

        virtual public void DownloadData(byte Status)
        {
        }

        #endregion
    }
    #endregion
}
