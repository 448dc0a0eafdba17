/*
 * Wraps the native IEEE 488 parser library. Initialise and InitialiseNewAddress pass the
 * instrument's configured bus address to it, and each GetRxData call takes one byte from its
 * receive queue. The constructor calls Initialise, so Program.MyInstrument must already exist when
 * an instance is created.
 */
using System;
using System.Runtime.InteropServices;

namespace DPI.IEEE488
{
    class IEEEControl
    {
        /// <summary>
        /// These values must match what QueueRxIEEEIsEmpty returns from the native side; only
        /// QUEUE_NOT_EMPTY lets GetRxData pop.
        /// </summary>
        public enum eQueueStatus
        {
            QUEUE_EMPTY = 0, QUEUE_NOT_EMPTY = 1
        }

        [DllImport("IEEEParser.dll")]
        public static extern bool fnIEEE(uint uiAddress);

        [DllImport("IEEEParser.dll")]
        public static extern bool IEEESecondInitialise();

        [DllImport("IEEEParser.dll")]
        public static extern bool fnIEEENewAddress(uint uiAddress);

        [DllImport("IEEEParser.dll")]
        public static extern void IEEERxEventFlags();

        [DllImport("IEEEParser.dll")]
        public static extern bool QueueRxIEEEPush(ref ushort b);

        [DllImport("IEEEParser.dll")]
        public static extern bool QueueRxIEEEPop(ref ushort b);

        [DllImport("IEEEParser.dll")]
        public static extern eQueueStatus QueueRxIEEEIsEmpty();

        [DllImport("IEEEParser.dll")]
        public static extern void TxIEEE(byte[] b);

        [DllImport("IEEEParser.dll")]
        public static extern bool SetSerialPoll(byte b);

        [DllImport("IEEEParser.dll")]
        public static extern bool GetSerialPoll();

        public IEEEControl()
        {
            Initialise();
        }

        public bool Initialise()
        {
            bool bRet = true;
            UInt32 uiAddress = 0;

            uiAddress = Program.MyInstrument.GetIEEE488Address();
            bRet = fnIEEE(uiAddress);

            return (bRet);
        }

        public bool InitialiseNewAddress()
        {
            bool bRet = true;
            UInt32 uiAddress = 0;

            uiAddress = Program.MyInstrument.GetIEEE488Address();
            bRet = fnIEEENewAddress(uiAddress);

            return (bRet);
        }

        /// <summary>
        /// Blocks until a value is queued, with no timeout: each empty check calls IEEERxEventFlags
        /// and then checks again. The queue holds 16-bit entries and only the low 8 bits are
        /// returned, so 0x0141 yields 0x41.
        /// </summary>
        public byte GetRxData()
        {
            UInt16 w = 0;

            for (; ; )
            {
                if (QueueRxIEEEIsEmpty() == eQueueStatus.QUEUE_NOT_EMPTY)
                {
                    QueueRxIEEEPop(ref w);
                    return ((byte)(w & 0xff));
                }

                IEEERxEventFlags();
            }
        }
    }
}
