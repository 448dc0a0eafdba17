//
//  PowerNotification.cs
//
//  This .Net class provides power state notifications for Windows CE devices
//
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace DPI.Utilities
{
    public class PowerNotifications
    {
        /// <summary>
        /// Handle of the power message queue; it stays zero when CreateMsgQueue fails, and then no
        /// worker thread is made.
        /// </summary>
        private IntPtr _intPtr = IntPtr.Zero;
        public PowerNotifications()
        {
            MsgQOptions vMessageOptions = new MsgQOptions();
            vMessageOptions.dwFlags = 0;
            vMessageOptions.dwMaxMessages = 20; // Max events = 20.  Can tune as appropriate.
            vMessageOptions.cbMaxMessage = 0x2710; // 10,000 bytes.
            vMessageOptions.bReadAccess = true; // Yes, we want to read from this queue
            vMessageOptions.dwSize = (uint)Marshal.SizeOf(vMessageOptions);

            // The queue is named and opened for reading, and its limits come from the options set
            // above.
            _intPtr = CreateMsgQueue("Power Queue", ref vMessageOptions);

            if (_intPtr != IntPtr.Zero)
            {
                // Registers the queue for power notifications, then builds the worker thread
                // without starting it, so Start must be called afterwards.
                RequestPowerNotifications(_intPtr, 1);
                _thread = new Thread(DoWork);
            }

        }
        /// <summary>
        /// Power status
        /// Power is either ON, OFF, BOOT, CRITICAL, IDLE, SUSPENDED, RESET, USERIDLE or BACKLIGHTON
        /// </summary>
        public enum POWER_STATE : uint
        {
            ON = 0x10000,
            OFF = 0x20000,
            BOOT = 0x40000,
            CRIT = 0x80000,
            IDLE = 0x100000,
            SUSPEND = 0x200000,
            RESET = 0x800000,
            USERIDLE = 0x1000000,
            BACKLIGHTON = 0x2000000,
            PASSWORD = 0x10000000,
        }
        public struct MsgQOptions
        {
            public UInt32 dwSize;
            public UInt32 dwFlags;
            public UInt32 dwMaxMessages;
            public UInt32 cbMaxMessage;
            public bool bReadAccess;
        }
        /// <summary>
        /// These are native Windows CE calls exported by coredll.dll.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr RequestPowerNotifications(IntPtr hMsgQ, UInt32 Flags);
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern UInt32 WaitForSingleObject(IntPtr hHandle, Int32 wait);
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr CreateMsgQueue(string name, ref MsgQOptions options);
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern Boolean ReadMsgQueue(IntPtr hMsgQ, byte[] lpBuffer, UInt32 cbBufSize, ref UInt32 lpNumRead, Int32 dwTimeout, ref UInt32 pdwFlags);

        /// <summary>
        /// Raised on the worker thread, so handlers that touch UI controls must marshal back to the
        /// UI thread themselves.
        /// </summary>
        public event EventHandler<PowerStatusEventArgs> StatusChanged;

        public class PowerStatusEventArgs : EventArgs
        {
            private UInt32 m_Flags;
            private string m_Name;

            public PowerStatusEventArgs(UInt32 flags, string name)
            {
                m_Flags = flags;
                m_Name = name;
            }

            public UInt32 Flags
            {
                get { return m_Flags; }
                set { m_Flags = value; }
            }

            public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }

        }

        private Thread _thread;
        /// <summary>
        /// Set by Stop; the loop checks it after each wait, so it is seen within about one second.
        /// </summary>
        private bool _done;

        /// <summary>
        /// _thread is assigned only when the queue was created, so Start needs a successful
        /// constructor.
        /// </summary>
        public void Start()
        {
            _thread.Start();
        }

        public void Stop()
        {
            _done = true;
            // The abort is caught inside DoWork, so the thread ends without an unhandled
            // exception.
            _thread.Abort();
        }

        private void DoWork()
        {
            // Sized to match cbMaxMessage of 10,000 bytes, so the largest queued message fits.
            byte[] poweroptions = new byte[10000];
            uint dwRead = 0;
            uint dwFlags = 0;

            try
            {
                while (!_done)
                {
                    uint vWaitResult = WaitForSingleObject(_intPtr, 1000);
                    // A result of 0 means the queue is signalled; a timeout loops back so _done is
                    // checked again.
                    if (vWaitResult == 0)
                    {
                        // The infinite timeout (-1) does not stall here, because the queue has
                        // just been signalled as holding a message.
                        bool vResult = ReadMsgQueue(_intPtr, poweroptions, (uint)poweroptions.Length, ref dwRead, -1, ref dwFlags);
                        if (vResult)
                        {
                            UInt32 vFirstIndexOfResult = ConvertByteArray(poweroptions, 0);
                            // dwFlags is overwritten with the second 32-bit word of the message,
                            // so the event carries that word rather than the read flags.
                            dwFlags = ConvertByteArray(poweroptions, 4);
                            string pname = ExtractPowerMsg(poweroptions, dwRead);
                            OnStatusChanged(new PowerStatusEventArgs(dwFlags, pname));
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // This is expected behaviour on shutdown;
            }
        }
        private string ExtractPowerMsg(byte[] buf, uint nRead)
        {
            UInt32 vFirstIndexOfResult = ConvertByteArray(buf, 0);
            UInt32 vMsgLength = ConvertByteArray(buf, 4);
            // The third word is a byte count for the Unicode name starting at byte 12; for
            // example, 8 yields four UTF-16 characters from bytes 12 to 19.
            int vDevicenameLength = (int)ConvertByteArray(buf, 8);
            // 12 -> Position of first character. This is a Unicode message string at the end of the buffer
            string devicename = Encoding.Unicode.GetString(buf, 12, vDevicenameLength);
            return devicename;
        }
        private UInt32 ConvertByteArray(byte[] array, int offset)
        {
            // Reads four bytes starting at offset, in the machine's byte order.
            return (BitConverter.ToUInt32(array, offset));
        }
        protected virtual void OnStatusChanged(PowerStatusEventArgs e)
        {
            // The event is skipped when no handler is attached.
            if (StatusChanged != null)
            {
                StatusChanged(this, e);
            }
        }
    }
}
