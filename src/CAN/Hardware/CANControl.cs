/*
 * Builds request frames for the CAN modules and sends them through an ICANBus. A background thread
 * hands each received reply to the matching Device in the program's address book. Each request
 * method packs its arguments with Pack and passes the command number to Send, which builds the
 * 29-bit identifier with this node as source. Receive checks destination, source and payload
 * length using CANGetType and PayloadLength, then updates the device and, for some replies, sets
 * one of the public wait handles. Modules not yet in the address book go through Discover, which
 * keeps them in mFound across several frames until their identity and serial number are known. The
 * VFC address table and the diagnostics flag are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DPI;
using Instrument;

namespace CAN.Hardware
{
    /// <summary>
    /// The one seam between CANControl and the bus: a driver writes frames out and hands received
    /// frames back. Read returns false when nothing arrived within the timeout.
    /// </summary>
    public interface ICANBus
    {
        /// <summary>
        /// Send calls this from the caller's thread, and during discovery also from the receive
        /// thread, so an implementation may see Write and Read running at the same time.
        /// </summary>
        void Write(CANControl.CAN_MSG msg);
        /// <summary>
        /// ReceiveThread calls this in an endless loop with a 1000 ms timeout, so a false return
        /// only starts another wait; msg is used only after a true return.
        /// </summary>
        bool Read(out CANControl.CAN_MSG msg, int timeout);
    }

    /// <summary>
    /// Driver for the CAN modules. Each request is one frame with a 29-bit identifier: bit 28 is
    /// the CANQueryReply flag, bits 27..18 the command, bits 15..8 the source address and bits 7..0
    /// the destination. Type carries CANReadWrite (the RTR bit). Payloads are little-endian and laid
    /// out as CANGetType says; doubles travel as six-byte doubles. Replies are read on a thread of
    /// their own and passed to the devices in the address book.
    /// </summary>
    public class CANControl
    {
        /// <summary>
        /// One frame as passed to and from the driver. Send always gives Data eight bytes, of which
        /// only the first Length are payload. Receive drops a frame whose Data is null or shorter
        /// than eight bytes.
        /// </summary>
        public struct CAN_MSG
        {
            public uint ID;
            public byte Type;
            public byte Format;
            public byte[] Data;
            /// <summary>
            /// Count of valid payload bytes, at most 8 on frames built by Send. Receive compares it
            /// with the length PayloadLength derives from the command's layout.
            /// </summary>
            public int Length;
        }

        /// <summary>
        /// Source address of every frame Send builds, and one of the two destinations Receive
        /// accepts.
        /// </summary>
        private const byte UI_ADDRESS = 0x01;
        /// <summary>
        /// Fixed destination of the controller requests and of PeriodicMessageSetup.
        /// </summary>
        private const byte CONTROLLER_ADDRESS = 0x02;
        /// <summary>
        /// Receive accepts frames sent to this destination as well as frames for UI_ADDRESS.
        /// </summary>
        private const byte BROADCAST = 0xFF;

        /// <summary>
        /// Wait handles for callers that wait after a request. In this class the receive path sets
        /// EF_VFC_INPUT, EF_VFC_RELAY and EF_AO_VALUE once the matching reply has been stored on
        /// the device.
        /// </summary>
        public AutoResetEvent EF_IdosErrorStatus = new AutoResetEvent(false);
        public AutoResetEvent EF_DiagIdosADC_MV = new AutoResetEvent(false);
        public AutoResetEvent EF_VFC_INPUT = new AutoResetEvent(false);
        public AutoResetEvent EF_VFC_RELAY = new AutoResetEvent(false);
        public AutoResetEvent EF_CalDate = new AutoResetEvent(false);
        /// <summary>
        /// Unlike the AutoResetEvents above, a ManualResetEvent stays signalled after the reply. A
        /// caller must Reset it before a new read, or a wait returns at once with the previous
        /// value.
        /// </summary>
        public ManualResetEvent EF_AO_VALUE = new ManualResetEvent(false);

        /// <summary>
        /// Static, so SetDiagnosticsMode switches frame logging for every instance; Log checks it
        /// on both the send and the receive path.
        /// </summary>
        private static bool bDiagnosticsMode;
        /// <summary>
        /// VFC addresses by device index, so CANGetType can tell VFC frames from AO frames.
        /// </summary>
        private static byte[] VFCAddress = new byte[2];

        /// <summary>
        /// Assigned before the receive thread starts, because ReceiveThread reads from it straight
        /// away.
        /// </summary>
        private ICANBus mBus;
        /// <summary>
        /// A background thread, so it does not keep the process alive; nothing in this class stops
        /// it.
        /// </summary>
        private Thread tReceive;
        /// <summary>
        /// Modules heard on the bus but not yet in the address book, with their IDENTITY reply.
        /// Only the receive thread uses it.
        /// </summary>
        private Dictionary<byte, CAN_MSG> mFound = new Dictionary<byte, CAN_MSG>();

        /// <summary>
        /// Uses the default CANBus driver; any other ICANBus can be passed to the second
        /// constructor.
        /// </summary>
        public CANControl() : this(new CANBus())
        {
        }

        public CANControl(ICANBus bus)
        {
            mBus = bus;
            // Receiving starts inside the constructor, so Receive can run before the caller has
            // finished its own setup. It reaches the address book and views through Program on
            // every frame.
            tReceive = new Thread(new ThreadStart(ReceiveThread));
            tReceive.IsBackground = true;
            tReceive.Start();
        }

        #region Static
        public static byte GetUICANAddress()
        {
            return UI_ADDRESS;
        }

        public static byte GetControllerCANAddress()
        {
            return CONTROLLER_ADDRESS;
        }

        /// <summary>
        /// An index of 2 or more is ignored without error. Registering an address changes how
        /// CANGetType, and so Receive's length check, treats module commands from that address.
        /// </summary>
        public static void SetVFCCANAddress(byte device_index, byte address)
        {
            if (device_index < VFCAddress.Length)
            {
                VFCAddress[device_index] = address;
            }
        }

        public static void SetDiagnosticsMode(bool mode)
        {
            bDiagnosticsMode = mode;
        }

        /// <summary>
        /// Payload layout of a command, one 4-bit code per field, first field in the lowest
        /// nibble: 1 byte, 3 uint16, 5 uint32, 7 six-byte double. The module-specific commands
        /// (from 0x64) depend on whether the address is a VFC; 0 means no payload or unknown.
        /// </summary>
        public static uint CANGetType(byte address, uint msgId)
        {
            // Only the 10 command bits count. Receive passes the command it has already taken out
            // of bits 27..18.
            uint command = msgId & 0x3FF;
            // Standard commands are matched first, for any address, before the VFC and analogue
            // output tables are consulted.
            switch (command)
            {
                case (uint)CANStandardCommands.IDENTITY:
                case (uint)CANStandardCommands.BOOT_IDENTITY:
                    // Worked layout: nibbles 1, 3, 5 give byte, uint16, uint32, which is 1 + 2 + 4
                    // = 7 bytes. Receive decodes IDENTITY at offsets 0, 1 and 3 to match.
                    return 0x531;
                case (uint)CANStandardCommands.ERRORS:
                    return 0x13;
                case (uint)CANStandardCommands.PERIODIC_MSG_SETUP:
                    return 0x513;
                case (uint)CANStandardCommands.CHANGE_MSG_SETUP:
                    return 0x113;
                case (uint)CANStandardCommands.SERIAL_NUMBER:
                case (uint)CANStandardCommands.PASSWORD_PROTECTION:
                case (uint)CANStandardCommands.DOWNLOAD_MODE:
                    return 0x5;
                case (uint)CANStandardCommands.CAL_DATE:
                case (uint)CANStandardCommands.DOWNLOAD_DATA:
                    // Eight one-byte fields, which is 8 bytes and fills the frame.
                    return 0x11111111;
                case (uint)CANStandardCommands.DOWNLOAD_STATUS:
                    return 0x11;
            }

            // Address 0 is excluded because unset VFCAddress slots hold 0. Once an address is a
            // VFC, any module command other than the three below gives 0.
            if (Array.IndexOf(VFCAddress, address) >= 0 && address != 0)
            {
                switch (command)
                {
                    case (uint)CANVoltFreeContactCommands.VFC_OUTPUT_RELAY_STATE:
                        return 0x11;
                    case (uint)CANVoltFreeContactCommands.VFC_INPUT_LINE_STATE:
                    case (uint)CANVoltFreeContactCommands.SWT_DELAY_TIME:
                        return 0x1;
                }
                return 0;
            }

            switch (command)
            {
                case (uint)CANAnalogueOutputCommands.AN_OP_USER_CONFIGURED_RANGE:
                case (uint)CANAnalogueOutputCommands.AN_OP_SET_OUTPUT_CURRENT_VOLTAGE:
                    // A byte then a six-byte double, 1 + 6 = 7 bytes; Receive reads the double at
                    // offset 1.
                    return 0x71;
                case (uint)CANAnalogueOutputCommands.AN_OP_SETPOINT:
                case (uint)CANAnalogueOutputCommands.AN_OP_CAL_POINT_VALUE:
                    return 0x7;
                case (uint)CANAnalogueOutputCommands.AN_OP_OUTPUT_CAL_POINT_VALUE:
                    return 0x11;
                case (uint)CANAnalogueOutputCommands.AN_OP_SELECT_RANGE:
                case (uint)CANAnalogueOutputCommands.AN_OP_OUTPUT_OFF_ON:
                case (uint)CANAnalogueOutputCommands.AN_OP_INPUT_LINE_STATE:
                case (uint)CANAnalogueOutputCommands.AN_OP_SELECT_CAL_CHANNEL:
                case (uint)CANAnalogueOutputCommands.AN_OP_ACCEPT_ABORT_CAL:
                case (uint)CANAnalogueOutputCommands.AN_OP_SWITCH_DEBOUNCE_TIME:
                case (uint)CANAnalogueOutputCommands.AN_OP_RESET_TO_PREVIOUS_CAL:
                    return 0x1;
            }
            // A 0 layout makes PayloadLength 0, so an unlisted command passes Receive's length
            // check with any Length.
            return 0;
        }

        /// <summary>
        /// Number of payload bytes a layout from CANGetType needs.
        /// </summary>
        internal static int PayloadLength(uint type)
        {
            // Codes 2, 4 and 6 share the widths of 1, 3 and 5; 8 is eight bytes, and 9 to 15 add
            // nothing.
            int[] width = { 0, 1, 1, 2, 2, 4, 4, 6, 8, 0, 0, 0, 0, 0, 0, 0 };
            int length = 0;
            // Takes one nibble per pass until the remaining value is zero. For example, 0x513 adds
            // 2 for nibble 3, 1 for nibble 1 and 4 for nibble 5, giving 7.
            for (; type != 0; type >>= 4)
            {
                length += width[type & 0xF];
            }
            return length;
        }

        /// <summary>
        /// Packs fields little-endian: byte and bool take 1 byte, ushort 2, uint 4, double the six
        /// high bytes of its IEEE form; a byte array goes in as it is.
        /// </summary>
        internal static byte[] Pack(params object[] fields)
        {
            // Fields are appended in argument order, so each caller's argument order is the
            // payload layout. A double keeps only sign, exponent and the top 36 of its 52 mantissa
            // bits.
            List<byte> data = new List<byte>();
            foreach (object field in fields)
            {
                // Matching is by the exact boxed type. An int, long or null argument matches no
                // branch and adds nothing, which is why callers cast to byte, ushort or uint
                // first.
                if (field is byte) data.Add((byte)field);
                else if (field is byte[]) data.AddRange((byte[])field);
                else if (field is bool) data.Add((byte)((bool)field ? 1 : 0));
                else if (field is ushort) data.AddRange(BitConverter.GetBytes((ushort)field));
                else if (field is uint) data.AddRange(BitConverter.GetBytes((uint)field));
                else if (field is double) data.AddRange(new ArraySegment<byte>(BitConverter.GetBytes((double)field), 2, 6));
            }
            return data.ToArray();
        }

        /// <summary>
        /// Reverses Pack's double encoding. The six bytes become the high bytes of an eight-byte
        /// buffer whose two low bytes are zero, so the value read back has its low 16 mantissa bits
        /// cleared. Array.Copy throws if fewer than six bytes follow offset.
        /// </summary>
        internal static double ToSixByteDouble(byte[] data, int offset)
        {
            byte[] full = new byte[8];
            Array.Copy(data, offset, full, 2, 6);
            return BitConverter.ToDouble(full, 0);
        }
        #endregion

        /// <summary>
        /// Instance form of ToSixByteDouble for callers that hold a CANControl and pass a byte
        /// offset.
        /// </summary>
        public double SixByteDouble(byte[] data, byte offset)
        {
            return ToSixByteDouble(data, offset);
        }

        #region Generic requests
        /// <summary>
        /// The uint cast keeps only the low 32 bits of the long. On a READ the value still goes
        /// out, but it is the module's reply that sets device.SerialNumber in Receive.
        /// </summary>
        public void SerialNumber(byte address, CANReadWrite rw, long serial_number)
        {
            Send(address, (uint)CANStandardCommands.SERIAL_NUMBER, rw, Pack((uint)serial_number));
        }

        public void PasswordProtection(byte address, CANReadWrite rw, long password)
        {
            Send(address, (uint)CANStandardCommands.PASSWORD_PROTECTION, rw, Pack((uint)password));
        }

        /// <summary>
        /// Always a read: the module answers with its boot type, DK and version.
        /// </summary>
        public void BootIdentity(byte address, int type, int dk, int version)
        {
            // Packed in the same seven-byte layout as the reply, which Receive passes to
            // device.DkBootIdentity.
            Send(address, (uint)CANStandardCommands.BOOT_IDENTITY, CANReadWrite.READ, Pack((byte)type, (ushort)dk, (uint)version));
        }

        /// <summary>
        /// Asks the module to send the command TxID whenever its value changes.
        /// </summary>
        public void ChangeMessageSetup(byte address, ushort TxID, byte DLC, byte Repetition)
        {
            // A ushort then two bytes, 2 + 1 + 1 = 4 bytes, matching layout 0x113.
            Send(address, (uint)CANStandardCommands.CHANGE_MSG_SETUP, CANReadWrite.WRITE, Pack(TxID, DLC, Repetition));
        }

        public void PeriodicMessageSetup(ushort PriorityID, byte DestinationID, uint MilliSecUpdate)
        {
            // Always sent to the controller; 2 + 1 + 4 = 7 bytes, matching layout 0x513.
            Send(CONTROLLER_ADDRESS, (uint)CANStandardCommands.PERIODIC_MSG_SETUP, CANReadWrite.WRITE, Pack(PriorityID, DestinationID, MilliSecUpdate));
        }

        public void Caldate(byte address, CANReadWrite rw, byte channel, int index, byte day, byte month, byte year, byte hour, byte minute, byte second)
        {
            // index is cut to a byte, so the eight one-byte fields fill the whole frame as layout
            // 0x11111111 describes.
            Send(address, (uint)CANStandardCommands.CAL_DATE, rw, Pack(channel, (byte)index, day, month, year, hour, minute, second));
        }

        public void SwitchTestDelayTime(byte address, CANReadWrite rw, byte time)
        {
            Send(address, (uint)CANVoltFreeContactCommands.SWT_DELAY_TIME, rw, Pack(time));
        }

        public void DownloadMode(byte address, CANReadWrite rw, long password)
        {
            Send(address, (uint)CANStandardCommands.DOWNLOAD_MODE, rw, Pack((uint)password));
        }

        public void DownloadStatus(byte address, CANReadWrite rw, int operation, int status)
        {
            // Two one-byte fields, layout 0x11; the module's reply reaches device.DownloadStatus
            // as the same two bytes.
            Send(address, (uint)CANStandardCommands.DOWNLOAD_STATUS, rw, Pack((byte)operation, (byte)status));
        }

        public void DownloadData(byte address, byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7)
        {
            // Always exactly eight bytes. Receive passes only the first byte of a DOWNLOAD_DATA
            // reply to device.DownloadData.
            Send(address, (uint)CANStandardCommands.DOWNLOAD_DATA, CANReadWrite.WRITE, Pack(b0, b1, b2, b3, b4, b5, b6, b7));
        }
        #endregion

        #region Volt-free contact requests
        public void VFC_OutputRelayState(byte address, CANReadWrite rw, byte contact, int state)
        {
            // Receive stores the reply's second byte in VFC.OutputRelay at the index given by its
            // first byte.
            Send(address, (uint)CANVoltFreeContactCommands.VFC_OUTPUT_RELAY_STATE, rw, Pack(contact, (byte)state));
        }

        public void VFC_InputLineState(byte address, int line)
        {
            // The reply sets VFC.Input and EF_VFC_INPUT through InputLineState.
            Send(address, (uint)CANVoltFreeContactCommands.VFC_INPUT_LINE_STATE, CANReadWrite.READ, Pack((byte)line));
        }

        public void VFC_ResetToDefaults(byte address)
        {
            // An empty payload: Send sets Length to 0 and Data stays eight zero bytes.
            Send(address, (uint)CANVoltFreeContactCommands.VFC_RESET_TO_DEFAULTS, CANReadWrite.WRITE, Pack());
        }
        #endregion

        #region Analogue output requests
        /// <summary>
        /// Writes or reads the output directly; channel 0 is voltage in mV, 1 current in mA.
        /// </summary>
        public void AN_OP_SetOutput(byte address, CANReadWrite rw, byte channel, double value)
        {
            // A channel byte then a six-byte double, layout 0x71. On a read, the reply's double at
            // offset 1 becomes DkReadValue before EF_AO_VALUE is set.
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_SET_OUTPUT_CURRENT_VOLTAGE, rw, Pack(channel, value));
        }

        /// <summary>
        /// 1 makes the output follow the pressure sent with AN_OP_SetPoint; 0 holds it for direct
        /// values.
        /// </summary>
        public void AN_OP_OutputOffOn(byte address, CANReadWrite rw, int on)
        {
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_OUTPUT_OFF_ON, rw, Pack((byte)on));
        }

        public void AN_OP_SelectRange(byte address, byte range)
        {
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_SELECT_RANGE, CANReadWrite.WRITE, Pack(range));
        }

        /// <summary>
        /// Index 0 is the pressure at the bottom of the output span, 1 the pressure at the top.
        /// </summary>
        public void AN_OP_UserConfiguredRange(byte address, byte index, double pressure)
        {
            // Same seven-byte layout as AN_OP_SetOutput: index byte, then the pressure as a
            // six-byte double.
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_USER_CONFIGURED_RANGE, CANReadWrite.WRITE, Pack(index, pressure));
        }

        public void AN_OP_SetPoint(byte address, double pressure)
        {
            // Six bytes only, layout 0x7; the pressure loses its low 16 mantissa bits in Pack.
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_SETPOINT, CANReadWrite.WRITE, Pack(pressure));
        }

        public void AN_OP_SelectCalChannel(byte address, CANReadWrite rw, byte channel)
        {
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_SELECT_CAL_CHANNEL, rw, Pack(channel));
        }

        public void AN_OP_OutputCalPointValue(byte address, int index, int percent)
        {
            // Both ints are cut to their low byte, so a percent of 300 goes out as 44.
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_OUTPUT_CAL_POINT_VALUE, CANReadWrite.WRITE, Pack((byte)index, (byte)percent));
        }

        public void AN_OP_CalPointValue(byte address, double value)
        {
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_CAL_POINT_VALUE, CANReadWrite.WRITE, Pack(value));
        }

        public void AN_OP_CalAbortAccept(byte address, CANReadWrite rw, int accept)
        {
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_ACCEPT_ABORT_CAL, rw, Pack((byte)accept));
        }

        public void AN_OP_ResetToPreviousCal(byte address, byte channel)
        {
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_RESET_TO_PREVIOUS_CAL, CANReadWrite.WRITE, Pack(channel));
        }

        public void AN_OP_ResetToDefaults(byte address)
        {
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_RESET_TO_DEFAULTS, CANReadWrite.WRITE, Pack());
        }

        public void AN_OP_InputLineState(byte address, int line)
        {
            Send(address, (uint)CANAnalogueOutputCommands.AN_OP_INPUT_LINE_STATE, CANReadWrite.READ, Pack((byte)line));
        }
        #endregion

        #region Controller requests
        /// <summary>
        /// Every controller request goes to CONTROLLER_ADDRESS; the setpoint goes out as a six-byte
        /// double.
        /// </summary>
        public void SetPoint(CANReadWrite rw, double setpoint)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.SETPOINT, rw, Pack(setpoint));
        }

        public void Rate(CANReadWrite rw, double rate)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.RATE, rw, Pack(rate));
        }

        public void Overshoot(CANReadWrite rw, int overshoot)
        {
            // The byte cast keeps only the low eight bits of the int, the same for every int
            // argument in these requests.
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.OVERSHOOT, rw, Pack((byte)overshoot));
        }

        public void ControllerOnOff(CANReadWrite rw, int on)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.CONTROLLER_ON_OFF, rw, Pack((byte)on));
        }

        public void BurstMode(CANReadWrite rw, int on)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.BURST_MODE, rw, Pack((byte)on));
        }

        public void PerformZero(CANReadWrite rw, int p1, int p2, int p3, bool p4)
        {
            // Three bytes then the bool as 0 or 1, four bytes in all.
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.PERFORM_ZERO, rw, Pack((byte)p1, (byte)p2, (byte)p3, p4));
        }

        public void PerformVent(CANReadWrite rw, int p1, int p2, bool p3)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.PERFORM_VENT, rw, Pack((byte)p1, (byte)p2, p3));
        }

        public void VentValveState(CANReadWrite rw, byte state)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.VENT_VALVE_STATE, rw, Pack(state));
        }

        public void EnhancedMode(CANReadWrite rw, int p1, int mode)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.ENHANCED_MODE, rw, Pack((byte)p1, (byte)mode));
        }

        public void ValveCorrection(CANReadWrite rw, int p1, int p2, int p3, int p4)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.VALVE_CORRECTION, rw, Pack((byte)p1, (byte)p2, (byte)p3, (byte)p4));
        }

        /// <summary>
        /// The per-range queries of the controller's start-up read; index is the range.
        /// </summary>
        public void RangeTypePosFS(byte index, int type, double fs)
        {
            // Although this is a read, the arguments still go out after the index: 1 + 1 + 6 = 8
            // bytes, the whole frame.
            Send(CONTROLLER_ADDRESS, (uint)CANStandardCommands.RANGE_TYPE_POS_FS, CANReadWrite.READ, Pack(index, (byte)type, fs));
        }

        public void RangeTypeNegFS(byte index, int type, double fs)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANStandardCommands.RANGE_TYPE_NEG_FS, CANReadWrite.READ, Pack(index, (byte)type, fs));
        }

        public void SensorSerialNumber(byte index, int serial_number)
        {
            // Index byte then the serial number as a uint, five bytes; a negative int wraps to a
            // large uint.
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.SENSOR_SERIAL_NUMBER, CANReadWrite.READ, Pack(index, (uint)serial_number));
        }

        public void NumberOfRanges(byte index, int number)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANStandardCommands.NUMBER_OF_RANGES, CANReadWrite.READ, Pack(index, (byte)number));
        }

        public void SensorGrade(byte index, int grade)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.SENSOR_GRADE, CANReadWrite.READ, Pack(index, (byte)grade));
        }

        public void CalHistory(byte index, int p1, int p2, int p3, int p4, int p5, int p6, int p7)
        {
            // Index and seven bytes, eight in all, filling the frame.
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.CAL_HISTORY, CANReadWrite.READ,
                 Pack(index, (byte)p1, (byte)p2, (byte)p3, (byte)p4, (byte)p5, (byte)p6, (byte)p7));
        }

        public void StartReporting(int on)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANStandardCommands.START_REPORTING, CANReadWrite.WRITE, Pack((byte)on));
        }

        public void OperationTime(CANReadWrite rw, int time, int p2)
        {
            // A uint then a byte, five bytes; a negative time wraps to a large uint.
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.OPERATION_TIME, rw, Pack((uint)time, (byte)p2));
        }

        public void Time(CANReadWrite rw, byte hour, byte minute, byte second)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.TIME_HMS, rw, Pack(hour, minute, second));
        }

        public void Date(CANReadWrite rw, byte day, byte month, byte year)
        {
            Send(CONTROLLER_ADDRESS, (uint)CANControllerCommands.DATE_DMY, rw, Pack(day, month, year));
        }
        #endregion

        #region Transmit and receive
        private void Send(byte address, uint command, CANReadWrite rw, byte[] data)
        {
            CAN_MSG msg = new CAN_MSG();
            // Builds the identifier from the flag at bit 28, the command at bit 18, this node's
            // address at bit 8 and the destination in the low byte. Receive takes the same fields
            // apart from a reply.
            msg.ID = ((uint)CANQueryReply.QUERY << 28) | (command << 18) | ((uint)UI_ADDRESS << 8) | address;
            msg.Type = (byte)rw;
            msg.Format = 1;
            msg.Data = new byte[8];
            // A payload longer than eight bytes is cut to eight; a shorter one leaves the rest of
            // Data zero.
            msg.Length = Math.Min(data.Length, 8);
            Array.Copy(data, msg.Data, msg.Length);
            // Logged before Write, so the diagnostics view shows the frame even if Write throws.
            Log(DPI.View.DView.eLogStatus.TRANSMIT, msg);
            mBus.Write(msg);
        }

        private static void Log(DPI.View.DView.eLogStatus status, CAN_MSG msg)
        {
            // Read once into a local, so the null check and the call use the same reference.
            var view = DPI.View.DMainView.mCANDiagnosticsView;
            if (bDiagnosticsMode && view != null)
            {
                try
                {
                    view.UpdateMsgLog(status, msg);
                }
                catch (Exception)
                {
                    // The view may be closing; the frame itself is unaffected.
                }
            }
        }

        /// <summary>
        /// A frame that a sink cannot take is dropped, so one bad frame never stops the bus.
        /// </summary>
        private void ReceiveThread()
        {
            CAN_MSG msg;
            while (true)
            {
                if (mBus.Read(out msg, 1000))
                {
                    try
                    {
                        // Receive runs on this thread, so device updates, Discover's sends and UI
                        // calls such as PushMessage and SetInputText all happen off the thread
                        // that created the views.
                        Receive(msg);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Frames for another node, and frames shorter than their command's layout, are ignored;
        /// so are commands that no sink takes. An unknown module is asked for its identity when
        /// its heartbeat is heard, then for its serial number, and is then registered.
        /// </summary>
        private void Receive(CAN_MSG msg)
        {
            // Every frame is logged, including those the checks below drop.
            Log(DPI.View.DView.eLogStatus.RECEIVE, msg);

            // The inverse of Send's layout. The query/reply flag in bit 28 is not checked here.
            uint command = (msg.ID >> 18) & 0x3FF;
            byte source = (byte)(msg.ID >> 8);
            byte destination = (byte)msg.ID;
            byte[] data = msg.Data;

            // Example: an IDENTITY reply from address 5 with Length 6 is dropped, because
            // PayloadLength(0x531) is 7. A frame from source 0 is always dropped.
            if ((destination != UI_ADDRESS && destination != BROADCAST) || source == 0 ||
                data == null || data.Length < 8 || msg.Length < PayloadLength(CANGetType(source, command)))
            {
                return;
            }

            // Looked up on every frame, so a device that Discover registers is found from its next
            // frame on.
            Device device = Program.mAddressBook.FindInstrument(source);
            if (device == null)
            {
                Discover(source, command, msg);
                return;
            }

            switch (command)
            {
                case (uint)CANStandardCommands.HEARTBEAT:
                    device.DkWatchDog++;
                    break;
                case (uint)CANStandardCommands.IDENTITY:
                    // Same offsets as layout 0x531: type at byte 0, DK at bytes 1-2, version at
                    // bytes 3-6.
                    device.MyType = (E_INSTRUMENT_TYPE)data[0];
                    device.DK = BitConverter.ToUInt16(data, 1);
                    device.Version = BitConverter.ToUInt32(data, 3);
                    break;
                case (uint)CANStandardCommands.BOOT_IDENTITY:
                    device.DkBootIdentity((E_INSTRUMENT_TYPE)data[0], BitConverter.ToUInt16(data, 1), BitConverter.ToUInt32(data, 3));
                    break;
                case (uint)CANStandardCommands.SERIAL_NUMBER:
                    device.SerialNumber = BitConverter.ToUInt32(data, 0);
                    break;
                case (uint)CANStandardCommands.ERRORS:
                    // The code is the uint16 at bytes 0-1 and the extra value is byte 2, layout
                    // 0x13. The frame is dropped while the main view does not exist.
                    if (Program.mMainView != null)
                    {
                        Program.mMainView.mErrorMessage.PushMessage(source, BitConverter.ToUInt16(data, 0), data[2]);
                    }
                    break;
                case (uint)CANStandardCommands.CAL_DATE:
                    // Only an AnalogueOP takes a CAL_DATE reply, and it gets the whole eight-byte
                    // Data.
                    if (device is AnalogueOP)
                    {
                        ((AnalogueOP)device).SetCalDate(data);
                    }
                    break;
                case (uint)CANStandardCommands.DOWNLOAD_MODE:
                    device.DownloadMode(BitConverter.ToUInt32(data, 0));
                    break;
                case (uint)CANStandardCommands.DOWNLOAD_STATUS:
                    device.DownloadStatus(data[0], data[1]);
                    break;
                case (uint)CANStandardCommands.DOWNLOAD_DATA:
                    device.DownloadData(data[0]);
                    break;
                case (uint)CANVoltFreeContactCommands.VFC_INPUT_LINE_STATE:
                    InputLineState(device, data[0]);
                    break;
                // A frame from a non-VFC device, or with a contact index at or above
                // VFC.MAX_CONTACTS, is dropped without signalling.
                case (uint)CANVoltFreeContactCommands.VFC_OUTPUT_RELAY_STATE:
                    // A read is answered contact by contact; the last one releases the waiter.
                    if (device is VFC && data[0] < VFC.MAX_CONTACTS)
                    {
                        ((VFC)device).OutputRelay[data[0]] = data[1];
                        if (data[0] == VFC.MAX_CONTACTS - 1)
                        {
                            EF_VFC_RELAY.Set();
                        }
                    }
                    break;
                case (uint)CANAnalogueOutputCommands.AN_OP_SET_OUTPUT_CURRENT_VOLTAGE:
                    if (device is AnalogueOP)
                    {
                        ((AnalogueOP)device).DkReadValue = ToSixByteDouble(data, 1);
                        // Set only after DkReadValue is stored, so a woken waiter reads the new
                        // value.
                        EF_AO_VALUE.Set();
                    }
                    break;
            }
        }

        /// <summary>
        /// Discovery takes three frames. A heartbeat triggers an IDENTITY read. An analogue output
        /// or VFC IDENTITY reply is kept in mFound and triggers a serial number read. The serial
        /// number reply then registers the device.
        /// </summary>
        private void Discover(byte source, uint command, CAN_MSG msg)
        {
            if (command == (uint)CANStandardCommands.HEARTBEAT)
            {
                // Asked again on each heartbeat until the answer comes.
                if (mFound.ContainsKey(source))
                {
                    // The identity is already held, so only the serial number is still
                    // outstanding.
                    SerialNumber(source, CANReadWrite.READ, 0);
                }
                else
                {
                    // An IDENTITY read with an empty payload.
                    Send(source, (uint)CANStandardCommands.IDENTITY, CANReadWrite.READ, Pack());
                }
            }
            else if (command == (uint)CANStandardCommands.IDENTITY &&
                     (msg.Data[0] == (byte)E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT || msg.Data[0] == (byte)E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT))
            {
                // Replaces any earlier entry for this source. An identity of any other type never
                // reaches this point, so such a module is asked for its identity again at every
                // heartbeat.
                mFound[source] = msg;
                SerialNumber(source, CANReadWrite.READ, 0);
            }
            else if (command == (uint)CANStandardCommands.SERIAL_NUMBER && mFound.ContainsKey(source))
            {
                // The entry is removed before registering, so a later serial number reply with no
                // new identity is ignored.
                byte[] identity = mFound[source].Data;
                mFound.Remove(source);
                // Serial number from bytes 0-3, layout 0x5.
                uint serial_number = BitConverter.ToUInt32(msg.Data, 0);
                // Only the two types accepted when the identity was stored can reach this point,
                // so anything that is not an analogue output is a VFC.
                if (identity[0] == (byte)E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT)
                {
                    Program.NewAnalogueOP(source, serial_number);
                }
                else
                {
                    Program.NewVFC(source, serial_number);
                }
                // Depends on NewAnalogueOP or NewVFC having added the device under this address.
                // The identity fields come from the IDENTITY reply saved earlier, not from the
                // current frame.
                Device device = Program.mAddressBook.FindInstrument(source);
                device.MyType = (E_INSTRUMENT_TYPE)identity[0];
                device.DK = BitConverter.ToUInt16(identity, 1);
                device.Version = BitConverter.ToUInt32(identity, 3);
                device.SerialNumber = serial_number;
                device.Available = true;
            }
        }

        /// <summary>
        /// An input line report goes to the VFC and its waiter, to an open switch status screen
        /// and to the task view (the switch test).
        /// </summary>
        private void InputLineState(Device device, byte state)
        {
            // Called for VFC_INPUT_LINE_STATE frames from any registered device. The VFC update
            // and its waiter come before the UI work, so a missing main view never holds back
            // EF_VFC_INPUT.
            if (device is VFC)
            {
                ((VFC)device).Input = state;
                EF_VFC_INPUT.Set();
            }
            if (Program.mMainView == null)
            {
                return;
            }
            DPI.GlobalSetup.Calibration.Service.SwitchStatusDiagnostics status =
                Program.mMainView.ActiveView as DPI.GlobalSetup.Calibration.Service.SwitchStatusDiagnostics;
            // Updated only while the switch status screen is the active view.
            if (status != null)
            {
                status.SetInputText(device, state);
            }
            if (Program.mMainView.mTaskView != null)
            {
                // Gets the device's type and index with the raw state byte, and 0.0 as the last
                // argument.
                Program.mMainView.mTaskView.SWTUpdate(device.MyType, device.DeviceIndex, state, 0.0);
            }
        }
        #endregion
    }
}
