// Stands in for the CAN bus driver and the plug-in analogue output (AO) and volt-free contact (VFC) cards on it, fitted as Intel/DPI/Settings/CANModules.txt says.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CAN.Protocol;
using DPI.GlobalSetup.Calibration.UserCalibration;
using Instrument;

namespace CAN.Hardware
{
    /// <summary>
    /// Simulated bus. A frame written is handled at once by the card at its destination address;
    /// the cards' answers, heartbeats and input line reports queue up for Read. Every second the
    /// file is read again and each card sends its heartbeat (the first a second after the bus
    /// opens), so cards can be fitted or taken out and input lines changed while the program runs. A line reads TYPE ADDRESS SERIAL INPUT, e.g. "VFC 48 20001 0"; TYPE is AO or
    /// VFC, ADDRESS 3 to 254; other lines are ignored.
    /// </summary>
    public class CANBus : ICANBus
    {
        public static readonly string ModulesFile = Path.Combine("Intel", "DPI", "Settings", "CANModules.txt");

        private object mLock = new object();
        private Dictionary<byte, SimCard> mCards = new Dictionary<byte, SimCard>();
        private Dictionary<byte, SimCard> mKnown = new Dictionary<byte, SimCard>();
        private Queue<CANControl.CAN_MSG> mReplies = new Queue<CANControl.CAN_MSG>();
        private string mFileText;

        public CANBus()
        {
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Write(CANControl.CAN_MSG msg)
        {
            lock (mLock)
            {
                SimCard card;
                if (mCards.TryGetValue((byte)msg.ID, out card))
                {
                    card.Handle(msg);
                }
            }
        }

        public bool Read(out CANControl.CAN_MSG msg, int timeout)
        {
            lock (mReplies)
            {
                if (mReplies.Count == 0)
                {
                    Monitor.Wait(mReplies, timeout);
                }
                msg = (mReplies.Count > 0) ? mReplies.Dequeue() : new CANControl.CAN_MSG();
                return msg.Data != null;
            }
        }

        internal void Reply(byte source, uint command, params object[] fields)
        {
            byte[] data = CANControl.Pack(fields);
            CANControl.CAN_MSG msg = new CANControl.CAN_MSG();
            msg.ID = ((uint)CANQueryReply.REPLY << 28) | (command << 18) | ((uint)source << 8) | CANControl.GetUICANAddress();
            msg.Format = 1;
            msg.Data = new byte[8];
            msg.Length = data.Length;
            Array.Copy(data, msg.Data, data.Length);
            lock (mReplies)
            {
                mReplies.Enqueue(msg);
                Monitor.Pulse(mReplies);
            }
        }

        private void Run()
        {
            while (true)
            {
                Thread.Sleep(1000);
                lock (mLock)
                {
                    Load();
                    foreach (SimCard card in mCards.Values)
                    {
                        Reply(card.Address, (uint)CANStandardCommands.HEARTBEAT);
                    }
                }
            }
        }

        /// <summary>
        /// A card fitted at an address where it was before keeps its state (also across a read of
        /// the file while it is being rewritten); only its input line is taken from the file again.
        /// </summary>
        private void Load()
        {
            string text = File.Exists(ModulesFile) ? File.ReadAllText(ModulesFile) : string.Empty;
            if (text == mFileText)
            {
                return;
            }
            mFileText = text;

            Dictionary<byte, SimCard> cards = new Dictionary<byte, SimCard>();
            foreach (string line in text.Split('\n'))
            {
                string[] f = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                byte address, input;
                uint serial;
                if (f.Length < 4 || (f[0] != "AO" && f[0] != "VFC") || !byte.TryParse(f[1], out address) ||
                    address < 3 || address == 0xFF || !uint.TryParse(f[2], out serial) || !byte.TryParse(f[3], out input))
                {
                    continue;
                }
                E_INSTRUMENT_TYPE type = (f[0] == "AO") ? E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT : E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT;
                SimCard card;
                if (!mKnown.TryGetValue(address, out card) || card.Type != type)
                {
                    card = new SimCard(this, type, address, serial);
                    mKnown[address] = card;
                }
                card.SetInput(input);
                cards[address] = card;
            }
            mCards = cards;
        }
    }

    /// <summary>
    /// One simulated card. The AO maps the pressure it is sent from its span (bottom, top) onto
    /// the output range chosen; outside cal mode, cal data is only the dated record per channel.
    /// </summary>
    internal class SimCard
    {
        private const uint PASSWORD = 151264;
        private static readonly byte[] FACTORY_CAL_DATE = { 1, 6, 24, 9, 0, 0 };
        /// <summary>
        /// Output ranges 0 (off) to 5: 0-10 V, 0-5 V, -5 to 5 V (in mV), 4-20 mA, 0-20 mA.
        /// </summary>
        private static readonly double[,] RANGE = { { 0, 0 }, { 0, 10000 }, { 0, 5000 }, { -5000, 5000 }, { 4, 20 }, { 0, 20 } };

        public readonly E_INSTRUMENT_TYPE Type;
        public readonly byte Address;

        private CANBus mBus;
        private uint mSerial;
        private byte mInput;
        private bool bReportInput;
        private bool bUnlocked;
        private bool bDownload;
        private byte[] mRelay = new byte[VFC.MAX_CONTACTS];

        private byte mRange;
        private double[] mSpan = { 0, 1 };
        private bool bFollow;
        private byte mChannel;
        private double mOutput;
        private bool bCalMode;
        private byte mCalChannel;
        private Dictionary<byte, byte[]> mCalDate = new Dictionary<byte, byte[]>();
        private Dictionary<byte, byte[]> mPreviousCalDate = new Dictionary<byte, byte[]>();

        public SimCard(CANBus bus, E_INSTRUMENT_TYPE type, byte address, uint serial)
        {
            mBus = bus;
            Type = type;
            Address = address;
            mSerial = serial;
        }

        public void SetInput(byte input)
        {
            if (input != mInput)
            {
                mInput = input;
                if (bReportInput)
                {
                    Reply(CANVoltFreeContactCommands.VFC_INPUT_LINE_STATE, mInput);
                }
            }
        }

        public void Handle(CANControl.CAN_MSG msg)
        {
            uint command = (msg.ID >> 18) & 0x3FF;
            bool read = (msg.Type == (byte)CANReadWrite.READ);
            byte[] d = msg.Data;
            bool ao = (Type == E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT);

            switch (command)
            {
                case (uint)CANStandardCommands.IDENTITY:
                    Reply(CANStandardCommands.IDENTITY, (byte)Type, (ushort)(400 + (int)Type), (uint)10203);
                    return;
                case (uint)CANStandardCommands.BOOT_IDENTITY:
                    Reply(CANStandardCommands.BOOT_IDENTITY, (byte)Type, (ushort)(500 + (int)Type), (uint)10000);
                    return;
                case (uint)CANStandardCommands.SERIAL_NUMBER:
                    if (read) Reply(CANStandardCommands.SERIAL_NUMBER, mSerial);
                    else if (Unlocked(command)) mSerial = BitConverter.ToUInt32(d, 0);
                    return;
                case (uint)CANStandardCommands.PASSWORD_PROTECTION:
                    bUnlocked = (BitConverter.ToUInt32(d, 0) == PASSWORD);
                    return;
                case (uint)CANStandardCommands.CHANGE_MSG_SETUP:
                    if (BitConverter.ToUInt16(d, 0) == (ushort)CANVoltFreeContactCommands.VFC_INPUT_LINE_STATE) bReportInput = (d[3] != 0);
                    return;
                case (uint)CANStandardCommands.DOWNLOAD_MODE:
                    if (!read) bDownload = (BitConverter.ToUInt32(d, 0) == PASSWORD);
                    Reply(CANStandardCommands.DOWNLOAD_MODE, (uint)(bDownload ? 1 : 0));
                    return;
                case (uint)CANStandardCommands.DOWNLOAD_STATUS:
                    if (read)
                    {
                        bDownload = false;
                        Reply(CANStandardCommands.DOWNLOAD_STATUS, (byte)DOWNLOAD_OPERATION.BEGIN, (byte)DOWNLOAD_STATUS.COMPLETE);
                    }
                    return;
                case (uint)CANStandardCommands.DOWNLOAD_DATA:
                    // Status in the first byte of the command's eight-byte layout.
                    Reply(CANStandardCommands.DOWNLOAD_DATA, (byte)(bDownload ? MESSAGE_ERROR.NONE : MESSAGE_ERROR.UNKNOWN_COMMAND), new byte[7]);
                    return;
                case (uint)CANVoltFreeContactCommands.VFC_INPUT_LINE_STATE:
                    Reply(CANVoltFreeContactCommands.VFC_INPUT_LINE_STATE, mInput);
                    return;
                case (uint)CANVoltFreeContactCommands.SWT_DELAY_TIME:
                    return;
                case (uint)CANVoltFreeContactCommands.VFC_RESET_TO_DEFAULTS:
                    if (Unlocked(command)) Defaults();
                    return;
                case (uint)CANVoltFreeContactCommands.VFC_OUTPUT_RELAY_STATE:
                    if (ao) break;
                    if (d[0] >= VFC.MAX_CONTACTS) Error(command, MESSAGE_ERROR.RELAY_INDEX_OUT_OF_RANGE);
                    else if (!read) mRelay[d[0]] = d[1];
                    else for (byte c = 0; c < VFC.MAX_CONTACTS; c++) Reply(CANVoltFreeContactCommands.VFC_OUTPUT_RELAY_STATE, c, mRelay[c]);
                    return;
            }
            if (ao && HandleAO(command, read, d))
            {
                return;
            }
            Error(command, MESSAGE_ERROR.UNKNOWN_COMMAND);
        }

        private bool HandleAO(uint command, bool read, byte[] d)
        {
            switch (command)
            {
                case (uint)CANAnalogueOutputCommands.AN_OP_SELECT_RANGE:
                    if (d[0] < RANGE.GetLength(0)) mRange = d[0];
                    else Error(command, MESSAGE_ERROR.CHANNEL_OUT_OF_RANGE);
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_USER_CONFIGURED_RANGE:
                    if (d[0] < 2) mSpan[d[0]] = CANControl.ToSixByteDouble(d, 1);
                    else Error(command, MESSAGE_ERROR.CHANNEL_OUT_OF_RANGE);
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_OUTPUT_OFF_ON:
                    bFollow = (d[0] != 0);
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_SETPOINT:
                    if (bFollow && mRange != 0) Follow(CANControl.ToSixByteDouble(d, 0));
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_SET_OUTPUT_CURRENT_VOLTAGE:
                    if (read) Reply(CANAnalogueOutputCommands.AN_OP_SET_OUTPUT_CURRENT_VOLTAGE, mChannel, mOutput);
                    else if (d[0] > 1) Error(command, MESSAGE_ERROR.CHANNEL_OUT_OF_RANGE);
                    else { mChannel = d[0]; mOutput = CANControl.ToSixByteDouble(d, 1); }
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_SELECT_CAL_CHANNEL:
                    if (Unlocked(command)) { mCalChannel = d[0]; bCalMode = true; }
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_OUTPUT_CAL_POINT_VALUE:
                    if (!bCalMode) Error(command, MESSAGE_ERROR.NOT_IN_CAL_MODE);
                    else if (d[0] > 1) Error(command, MESSAGE_ERROR.CAL_POINT_OUT_OF_RANGE);
                    else if (d[1] > 100) Error(command, MESSAGE_ERROR.CAL_PERCENT_OUT_OF_RANGE);
                    else
                    {
                        bool voltage = (mCalChannel == (byte)ANOPCorrection.E_ANOP_CAL_CHANNEL.VOLTAGE);
                        mChannel = (byte)(voltage ? 0 : 1);
                        mOutput = d[1] * (voltage ? 10000.0 : 20.0) / 100;
                    }
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_CAL_POINT_VALUE:
                    if (!bCalMode) Error(command, MESSAGE_ERROR.NOT_IN_CAL_MODE);
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_ACCEPT_ABORT_CAL:
                    if (!bCalMode) Error(command, MESSAGE_ERROR.NOT_IN_CAL_MODE);
                    else if (d[0] == ANOPCorrection.ACCEPT) mPreviousCalDate[mCalChannel] = CalDate(mCalChannel);
                    bCalMode = false;
                    break;
                case (uint)CANStandardCommands.CAL_DATE:
                    // A write is answered like a read, with the date now held.
                    if (!read && Unlocked(command)) mCalDate[d[0]] = new byte[] { d[2], d[3], d[4], d[5], d[6], d[7] };
                    Reply(CANStandardCommands.CAL_DATE, d[0], (byte)0, CalDate(d[0]));
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_RESET_TO_PREVIOUS_CAL:
                    if (Unlocked(command) && mPreviousCalDate.ContainsKey(d[0])) mCalDate[d[0]] = mPreviousCalDate[d[0]];
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_SWITCH_DEBOUNCE_TIME:
                    break;
                default:
                    return false;
            }
            return true;
        }

        private void Follow(double pressure)
        {
            double span = mSpan[1] - mSpan[0];
            double fraction = (span == 0) ? 0 : (pressure - mSpan[0]) / span;
            mChannel = (byte)((mRange >= 4) ? 1 : 0);
            mOutput = RANGE[mRange, 0] + fraction * (RANGE[mRange, 1] - RANGE[mRange, 0]);
            mOutput = (mChannel == 0) ? Math.Max(-5500, Math.Min(11000, mOutput)) : Math.Max(0, Math.Min(22, mOutput));
        }

        private byte[] CalDate(byte channel)
        {
            byte[] date;
            return mCalDate.TryGetValue(channel, out date) ? date : FACTORY_CAL_DATE;
        }

        private void Defaults()
        {
            mRelay = new byte[VFC.MAX_CONTACTS];
            mRange = 0;
            bFollow = false;
            mOutput = 0;
            mCalDate.Clear();
            mPreviousCalDate.Clear();
            bUnlocked = false;
        }

        private bool Unlocked(uint command)
        {
            if (!bUnlocked)
            {
                Error(command, MESSAGE_ERROR.WRITE_WITHOUT_PASSWORD);
            }
            return bUnlocked;
        }

        private void Error(uint command, MESSAGE_ERROR error)
        {
            mBus.Reply(Address, (uint)CANStandardCommands.ERRORS, (ushort)command, (byte)error);
        }

        private void Reply(object command, params object[] fields)
        {
            mBus.Reply(Address, Convert.ToUInt32(command), fields);
        }
    }
}
