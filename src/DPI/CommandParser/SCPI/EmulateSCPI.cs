/*
 * Connects a remote-control port to a native SCPI command parser. A dedicated thread per port
 * reads bytes, turns unwanted control bytes into line feeds and feeds printable bytes into the
 * native library's input buffer; each line feed after buffered text asks the library to parse. The
 * library is handed two callbacks. handleSCPIMessage receives a shared transit struct for each
 * decoded command, dispatches on the command number to getter or setter objects, and writes
 * numbers, text or an error code back into that struct. txBuffer then drains the library's output
 * to the port: straight after the parse for most ports, and for IEEE and VXI only when a code 8
 * control byte arrives. The library keeps per-port state chosen by SCPI_DLL_selectParser, so each
 * block of library calls first selects this instance's port under a static lock. Program signal
 * states are mapped onto operation condition register bits, and service requests from the library
 * are sent back as a serial-poll byte or as text.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DPI.IEEE488;
using System.Runtime.InteropServices;

namespace DPI.CommandParser.SCPI
{
    /// <summary>
    /// Each instance owns one port and one parser thread. The constructor blocks until that thread
    /// has set up the native library for its port, or until three seconds pass.
    /// </summary>
    public class EmulateSCPI : GenericParser     // Emulates a PACE_5000 / 1000 with SCPI commands
    {
        /// <summary>
        /// The native parser uses this signature to hand a decoded command back. The struct is
        /// passed by reference, so the handler's writes to values, the string block and the error
        /// code reach the library.
        /// </summary>
        public delegate void CallBackTS(ref SCPI_TransitStruct tsMine);
        /// <summary>
        /// The native parser can invoke this callback to ask for one more input character.
        /// getAndQueueChar answers it by reading a byte from the port and pushing it into the
        /// library buffer.
        /// </summary>
        public delegate void CallBackGC();
        /// <summary>
        /// Service-request callback that receives a status byte. handleSRQ forwards the byte in a
        /// way that depends on the port type.
        /// </summary>
        public delegate void CallBackSRQ(Byte bValue);

        /// <summary>
        /// Sets or clears one operation condition register bit. setSignalState calls it after
        /// selecting this port's parser, passing a single-bit mask and a state of 1 or 0.
        /// </summary>
        [DllImport("SCPI_DLLEmu.dll", EntryPoint="SCPI_DLL_setOperCondReg")]
        public static extern void SCPI_DLL_setOperCondReg(UInt16 reg, UInt16 state);

        /// <summary>
        /// Parses what has been buffered so far and is handed both callbacks for the duration of
        /// the call. handleEOL is its only caller here and does not use the int it returns.
        /// </summary>
        [DllImport("SCPI_DLLEmu.dll", EntryPoint="SCPI_DLL_parseSCPI")]
        public static extern int SCPI_DLL_parseSCPI(ref SCPI_TransitStruct tStruct, CallBackTS cbMyCallback, CallBackGC cbGetQChar);

        /// <summary>
        /// Appends one value to the selected parser's input buffer. The parameter is 16 bits wide,
        /// so handleEOL can also push 0x20A, which does not fit in a byte.
        /// </summary>
        [DllImport("SCPI_DLLEmu.dll", EntryPoint="SCPI_DLL_PutInBuffer")]
        public static extern void SCPI_DLL_PutInBuffer(Int16 cInChar);

        [DllImport("SCPI_DLLEmu.dll", EntryPoint="SCPI_DLL_parserHardReset")]
        public static extern void SCPI_DLL_parserHardReset();

        /// <summary>
        /// Readies the selected parser for the next command. It is called once during thread
        /// start-up and again at the end of every txBuffer drain.
        /// </summary>
        [DllImport("SCPI_DLLEmu.dll", EntryPoint="SCPI_DLL_PrepareNewCommand")]
        public static extern void SCPI_DLL_PrepareNewCommand();

        [DllImport("SCPI_DLLEmu.dll", EntryPoint="SCPI_DLL_sendError")]
        public static extern void SCPI_DLL_sendError(Int16 iErrorNo);
        
        /// <summary>
        /// Registers the service-request delegate for the selected parser. Parser keeps that
        /// delegate reachable until its loop ends with GC.KeepAlive.
        /// </summary>
        [DllImport("SCPI_DLLEmu.dll", EntryPoint="SCPI_DLL_setupCallBack")]
        public static extern void SCPI_DLL_setupCallBack(CallBackSRQ cbHandleSRQ);

        /// <summary>
        /// One-time library initialisation, guarded in Parser by the static bSSParserInit flag
        /// under the shared lock.
        /// </summary>
        [DllImport("SCPI_DLLEmu.dll", EntryPoint="SCPI_DLL_initScpi")] 
        public static extern void SCPI_DLL_initScpi();

        /// <summary>
        /// Returns the next queued output character. txBuffer treats a zero char as the end of the
        /// output.
        /// </summary>
        [DllImport("SCPI_DLLEmu.dll", EntryPoint = "SCPI_DLL_getFromBuff")]
        public static extern char SCPI_DLL_getFromBuff();

        /// <summary>
        /// Switches the library to the parser slot numbered by the port enum. Every block of
        /// library calls in this class starts with it, so that ports sharing the one library act on
        /// their own slot.
        /// </summary>
        [DllImport("SCPI_DLLEmu.dll", EntryPoint = "SCPI_DLL_selectParser")]
        public static extern void SCPI_DLL_selectParser(Int16 iParser);

        protected override void reset_emulator()
        {
            base.reset_emulator();
        }


        /// <summary>
        /// Mirrors a program signal state into the library's operation condition register, then
        /// always forwards the state to the base class. bSSParserInit is static, so register writes
        /// begin as soon as any instance's parser thread has initialised the library. Before that
        /// point only the base call runs.
        /// </summary>
        public override void setSignalState(eSignalStates eNewState)
        {
            if (bSSParserInit)
            {
                lock (SignalLockDLL)
                {
                    // The parser is selected first so the register write lands in this port's slot
                    // and not in whichever slot another thread selected last.
                    SCPI_DLL_selectParser((Int16)this.eParserPort);

                    // The limit and alarm pairs each toggle one bit: inLimits sets 0x0004 and
                    // notInLimits clears it; highLowAlarm sets 0x0040 and notHighLowAlarm clears
                    // it. The other mapped events only ever set their bit here. Any state not
                    // listed makes no register call.
                    switch (eNewState)
                    {
                        case eSignalStates.inLimits:
                            SCPI_DLL_setOperCondReg(0x0004, 1);
                            break;
                        case eSignalStates.notInLimits:
                            SCPI_DLL_setOperCondReg(0x0004, 0);
                            break;
                        case eSignalStates.highLowAlarm:
                            SCPI_DLL_setOperCondReg(0x0040, 1);
                            break;
                        case eSignalStates.notHighLowAlarm:
                            SCPI_DLL_setOperCondReg(0x0040, 0);
                            break;
                        // Zero completion uses 0x0008 and zero start uses 0x0010. Neither bit is
                        // cleared anywhere in this method.
                        case eSignalStates.ZeroComplete:
                            SCPI_DLL_setOperCondReg(0x0008, 1);
                            break;
                        case eSignalStates.ZeroStarted:
                            SCPI_DLL_setOperCondReg(0x0010, 1);
                            break;
                        // Range change, switch change and range compare use bits 0x0002, 0x0100
                        // and 0x0080. Each is written as 1.
                        case eSignalStates.RangeChangeComplete:
                            SCPI_DLL_setOperCondReg(0x0002, 1);
                            break;
                        case eSignalStates.SwitchChangedState:
                            SCPI_DLL_setOperCondReg(0x0100, 1);
                            break;
                        case eSignalStates.RangeCompareAlarm:
                            SCPI_DLL_setOperCondReg(0x0080, 1);
                            break;
                    }
                }
            }

            // Runs whether or not the library has been initialised, and only after the lock has
            // been released.
            base.setSignalState(eNewState);
        }



        /// <summary>
        /// Static, so SCPI_DLL_initScpi runs once per process however many ports are emulated.
        /// Later instances only select their slot and register callbacks. setSignalState also reads
        /// this flag to skip register writes until initialisation has happened.
        /// </summary>
        private static bool bSSParserInit = false;
        /// <summary>
        /// Reads instrument values for the query direction in handleSCPIMessage.
        /// </summary>
        private GetData_SCPI gdGetData = new GetData_SCPI();
        /// <summary>
        /// Applies the set direction. Most setters return an error code, which handleSCPIMessage
        /// stores in iError.
        /// </summary>
        private SetData_SCPI sdSetData = new SetData_SCPI();
        /// <summary>
        /// Static start-up handshake. The constructor resets the event, starts the thread and waits
        /// on it; the new parser thread sets it once its library setup is done.
        /// </summary>
        private static AutoResetEvent autoEvent = new AutoResetEvent(false);
        private double[] dCalValues = new double[3];
        /// <summary>
        /// Password flags are per instance, so unlocking on one port does not unlock another.
        /// bHaveCalPWD gates calibration commands 64 to 68, and bHaveCFGPWD gates the MAC address
        /// set (45) and the serial number set (57). Only command 96 ever sets either flag to true,
        /// and it always clears the other one, so the two are never true together.
        /// </summary>
        private bool bHaveCalPWD, bHaveCFGPWD;
        /// <summary>
        /// Holds the last character GetRemoteByte returned. It is kept across calls so that a run
        /// of line feeds collapses into a single one.
        /// </summary>
        private char cLastChar;
        /// <summary>
        /// True after a line has been parsed and before any printable byte arrives. It stops a lone
        /// line feed from starting another parse on an empty buffer.
        /// </summary>
        private bool bBufferEmpty = false;
        protected static object SignalLockDLL = new object(); //static so that all SCPI objects use one lock


        /// <summary>
        /// Starts the per-port parser thread and blocks for up to three seconds while it finishes
        /// library setup. If the wait times out, the constructor still returns, and bReady may
        /// still be false at that point.
        /// </summary>
        public EmulateSCPI(enParserPorts eParam)
        {

            eParserPort = eParam;

            tEmulate = new Thread(new ThreadStart(Parser));

            // IEEE and USB parser threads run at the highest priority; all other ports keep the
            // default priority.
            if ((eParserPort == enParserPorts.eppIEEE) || (eParserPort == enParserPorts.eppUSB))
            {
                tEmulate.Priority = ThreadPriority.Highest;
            }

            autoEvent.Reset();      // start the thread and wait for a signal saying it's OK to continue
            tEmulate.Start();
            // The timeout is in milliseconds (3 * 1000 = 3000). The wait's result is not
            // inspected, so a slow start and a normal start look the same to the caller.
            autoEvent.WaitOne((3 * 1000), false);
        }        

        /// <summary>
        /// Thread body. It sets up the library for this port and then releases the constructor.
        /// Next it drops input until the first ':' or '*'. It then loops until bShutdown, feeding
        /// printable bytes into the library and acting on control codes. A line feed after buffered
        /// text triggers a parse, and for ports other than IEEE and VXI the reply is sent at once.
        /// </summary>
        public void Parser()
        {
            int iScanResult;
            // One transit struct is reused for every command this thread parses. It is passed by
            // reference into the library, which hands it back to handleSCPIMessage.
            SCPI_TransitStruct tStruct = new SCPI_TransitStruct();
            // The native library keeps pointers to these delegates, so they must not be collected
            // while this loop runs; the SRQ one is only used before the loop and is kept alive
            // after it.
            CallBackTS cbMyCallback = new CallBackTS(this.handleSCPIMessage);
            // This delegate and cbMyCallback are passed into every parse through handleEOL, so
            // they stay referenced for as long as the loop runs.
            CallBackGC cbGetQChar = new CallBackGC(this.getAndQueueChar);
            CallBackSRQ cbHandleSRQ = new CallBackSRQ(this.handleSRQ);

            // Setup runs under the shared library lock. This keeps the check and set of
            // bSSParserInit, and the select, register and prepare sequence, from interleaving with
            // another port's thread.
            lock (GenericParser.LockDLL)
            {
                if (bSSParserInit == false)
                {
                    bSSParserInit = true;
                    SCPI_DLL_initScpi();
                }
                // From here the calls act on this port's slot. The SRQ callback is registered and
                // the command buffer readied before any byte is accepted.
                SCPI_DLL_selectParser((Int16)this.eParserPort);
                SCPI_DLL_setupCallBack(cbHandleSRQ);
                SCPI_DLL_PrepareNewCommand();
            }

            // bReady is raised before the constructor is released, so a constructor that returns
            // without timing out leaves bReady true.
            this.bReady = true;
            autoEvent.Set(); // now unblock the caller

            {
                // eat any leading stray EOL's
                // this will also prevent eating the star or colon lead chars for remote protocols
                do
                {
                    // Bytes are read and dropped until ':' or '*' arrives or shutdown is
                    // requested; the byte that ends the loop is kept. A read error returns 0,
                    // which does not end the loop. For serial input CR LF '*IDN?', CR becomes 0x0A
                    // and is dropped, LF is merged away inside GetRemoteByte, and '*' ends the
                    // loop.
                    iScanResult = GetRemoteByte();
                } while ((iScanResult != (int)':') && (iScanResult != (int)'*') && (bShutdown == false));

                // The kept start character has to be pushed here because the main loop never sees
                // it; without this, '*IDN?' would reach the library as 'IDN?'. If the loop ended
                // through shutdown, the last byte read is pushed instead and the main loop does
                // not run.
                lock (GenericParser.LockDLL)
                {
                    // we don't want any eaten leading chars for remote commands, so place this char in now
                    SCPI_DLL_selectParser((Int16)this.eParserPort);
                    SCPI_DLL_PutInBuffer((Int16)iScanResult);
                }
                // Marks the buffer as holding text, so the next line feed triggers a parse.
                bBufferEmpty = false;

                // Main receive loop. It handles exactly one byte per pass and checks bShutdown
                // only at the top of each pass.
                while (bShutdown == false)
                {

                    // Be generous with ESC because we are emulating instruments that we may yet have to manufacture
                    iScanResult = GetRemoteByte();
                    // terminatorType is refreshed for every byte, before that byte is processed.
                    terminatorType = getTerminator();

                    // Each byte is handled under the shared lock. The parser is reselected every
                    // time because another port's thread may have selected its own slot in
                    // between.
                    lock (GenericParser.LockDLL)
                    {
                        SCPI_DLL_selectParser((Int16)this.eParserPort);
                        // Printable bytes, including 0x7F, which GetRemoteByte also lets through,
                        // go straight into the library buffer. Everything below 32 is treated as a
                        // control code by the switch.
                        if (iScanResult >= 32)
                        {
                            SCPI_DLL_PutInBuffer((Int16)iScanResult);
                            bBufferEmpty = false;
                        }
                        else
                        {
                            // Which codes can arrive depends on the port filter in GetRemoteByte.
                            // RS232 and USB turn every control byte into 0x0A. VXI and TCP can
                            // also deliver 1, 2, 3, 6, 7 and 8, and IEEE can deliver 3, 6, 7, 8
                            // and 9. Codes with no case here, such as 0 from a read error, are
                            // ignored.
                            switch (iScanResult)
                            {
                                // Clear, local and remote codes are consumed without any action.
                                case 3:     // clear
                                case 4:     // local
                                case 5:     // remote
                                    break;
                                // Code 6 takes the instrument out of remote mode through the
                                // setter object, and code 7 puts it back in.
                                case 6:     // ALT-Key
                                    this.sdSetData.RemoteMode(false);
                                    break;
                                case 7:     // F1-Key
                                    this.sdSetData.RemoteMode(true);
                                    break;
                                // Code 8 drains any reply waiting in the library and readies the
                                // next command. For IEEE and VXI, whose line feeds do not send
                                // replies, this is the only way output leaves the parser.
                                case 8:     // F2-Key

                                    this.txBuffer();
                                    break;


                                // Line feed. A parse runs only if text has been buffered since the
                                // last one. GetRemoteByte already merges consecutive line feeds,
                                // but a feed arriving right after a parse would otherwise run the
                                // parser again on nothing.
                                case 0xA:
                                    if (bBufferEmpty == false)
                                    {
                                        // handleEOL runs inside the lock. Any getAndQueueChar or
                                        // handleSCPIMessage callbacks it triggers therefore also
                                        // run with the lock held and this port selected.
                                        handleEOL(ref tStruct, cbMyCallback, cbGetQChar);

                                        // Serial, USB, TCP and other text ports get their reply
                                        // right after the parse. IEEE and VXI keep it queued in
                                        // the library until a code 8 arrives.
                                        if ((eParserPort != enParserPorts.eppIEEE) && (eParserPort != enParserPorts.eppVXI))
                                        {
                                            this.txBuffer();
                                        }
                                        bBufferEmpty = true;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            // Sits after the loop so the collector cannot reclaim the SRQ delegate while the loop
            // is still running; that delegate is not otherwise used after registration.
            System.GC.KeepAlive(cbHandleSRQ);
            // Cleared only on the normal exit path, after shutdown has been seen.
            this.bReady = false;
        }

        /// <summary>
        /// Routes a status byte from the library. IEEE and VXI update their serial-poll response,
        /// and TCP drops the byte. Any other port gets a ':SRQ &lt;value&gt;' line followed by the
        /// port terminator; for example, value 64 on the serial port sends ':SRQ 64', since the
        /// byte is appended in decimal.
        /// </summary>
        private void handleSRQ(Byte bValue)
        {
            if (this.eParserPort == enParserPorts.eppIEEE) IEEEControl.SetSerialPoll(bValue);
            else if (this.eParserPort == enParserPorts.eppVXI) Program.mVxi.SetSerialPoll(bValue);
            else if (this.eParserPort == enParserPorts.eppTCP)
            {
                // No concept of SRQ for TCP/IP
            }
            else // TextBox or Serial
            {
                this.PutRemoteMsg(":SRQ " + bValue);
                this.PutRemoteTerminator();
            }
        }



        /// <summary>
        /// Answers the library's request for more input. It reads one byte through the same port
        /// filter as the main loop, maps carriage return (13) to line feed (10) and pushes the
        /// result. It runs on the parser thread while handleEOL is still inside the shared lock, so
        /// the push goes to this port's slot.
        /// </summary>
        private void getAndQueueChar()
        {
            int iChar = GetRemoteByte();

            if (iChar == 13)
            {
                iChar = 10;
            }
            SCPI_DLL_PutInBuffer((Int16)iChar);
        }

        /// <summary>
        /// Ends the line for the library by pushing the value 0x20A, then runs the parse with this
        /// thread's transit struct and both delegates. Results come back through the struct and the
        /// library's output buffer, not through a return value.
        /// </summary>
        private void handleEOL(ref SCPI_TransitStruct tStruct, CallBackTS myCallBack, CallBackGC cbGetQChar)
        {
            SCPI_DLL_PutInBuffer((Int16)0x20A);
            SCPI_DLL_parseSCPI(ref tStruct, myCallBack, cbGetQChar);
        }

        /// <summary>
        /// generic device has bytes to tx
        /// </summary>
        private void txBuffer()
        {
            // Collects the library's pending output one character at a time until it returns 0,
            // then sends it as one message plus terminator; for example, '1', '.', '5', 0 sends
            // '1.5'. An empty drain sends nothing.
            string sMsg = "";
            char c;

            while ((c = SCPI_DLL_getFromBuff()) > 0)
            {
                sMsg += c;
            }

            if (sMsg.Length > 0)
            {
                this.PutRemoteMsg(sMsg);
                this.PutRemoteTerminator();
            }

            // Called even when nothing was sent, so a command with no reply still leaves the
            // parser ready for the next one.
            SCPI_DLL_PrepareNewCommand();

        }

        /// <summary>
        /// Reads one byte from this port's device and filters it by port type. It repeats while
        /// both this byte and the previously returned byte are line feeds, so blank lines vanish.
        /// For serial CR LF 'A', CR becomes 0x0A and is returned; on the next call LF also becomes
        /// 0x0A, matches cLastChar and is discarded, and 'A' is returned.
        /// </summary>
        protected override char GetRemoteByte()
        {
            char cRxChar = (char)0;

            do
            {
                try
                {
                    // Each port reads from its own program-wide device object, and the value is
                    // cast straight to char.
                    switch (this.eParserPort)
                    {
                        case enParserPorts.eppIEEE:
                            cRxChar = (char)Program.mIEEE488.GetRxData();
                            break;
                        case enParserPorts.eppVXI:
                            cRxChar = (char)Program.mVxi.GetRxData();
                            break;
                        case enParserPorts.eppRS232:
                            cRxChar = (char)Program.mSerial.GetRxData();
                            break;
                        case enParserPorts.eppUSB:
                            cRxChar = (char)Program.mUsb.GetRxData();
                            break;
                        case enParserPorts.eppTCP:
                            cRxChar = (char)Program.mTcp.GetRxData();
                            break;
                    }

                    // Port-specific filtering. Bytes below 0x20 or above 0x7F become a line feed
                    // unless the port lets that control code through. 0x7F itself passes as an
                    // ordinary character.
                    switch (this.eParserPort)
                    {
                        // VXI and TCP keep SOH, STX, ETX, ACK, BEL and BS. So 0x0D becomes 0x0A,
                        // but 0x08 survives to reach the code 8 handling in Parser.
                        case enParserPorts.eppVXI:
                        case enParserPorts.eppTCP:
                            if ((cRxChar < 0x20) || (cRxChar > 0x7F))     // not printable or extended
                            {
                                switch (cRxChar)
                                {
                                    case (char)0x01:	// soh
                                    case (char)0x02:	// stx
                                    case (char)0x03:	// etx
                                    case (char)0x06:	// ack
                                    case (char)0x07:	// bel
                                    case (char)0x08:	// bs
                                        break;          // passed on as control codes
                                    default:
                                        cRxChar = (char)0x0a;	// replace with EOL
                                        break;
                                }
                            }
                            break;
                        // IEEE keeps ETX, ACK, BEL, BS and also HT. It does not keep SOH or STX,
                        // which become line feeds.
                        case enParserPorts.eppIEEE:
                            if ((cRxChar < 0x20) || (cRxChar > 0x7F))     // not printable or extended
                            {
                                switch (cRxChar)
                                {
                                    case (char)0x03:	// etx
                                    case (char)0x06:	// ack
                                    case (char)0x07:	// bel
                                    case (char)0x08:	// bs
                                    case (char)0x09:	// ht
                                        break;          // passed on as control codes
                                    default:
                                        cRxChar = (char)0x0a;	// replace with EOL
                                        break;
                                }
                            }
                            break;
                        // RS232, USB and any other port keep no control codes at all: a tab,
                        // carriage return or 0x08 all become a line feed.
                        default:   // assume the other parsers should use serial action
                            if ((cRxChar < 0x20) || (cRxChar > 0x7F)) cRxChar = (char)0x0a;
                            break;
                    }
                }
                catch (Exception e)
                {
                    // A failed read yields 0. The main loop ignores 0, and it does not count as a
                    // line feed for the blank-line check.
                    cRxChar = (char)0x00;
                }

            } while ((cRxChar == (char)0x0a) && (this.cLastChar == (char)0x0a));    // Throw away empty lines

            // Stores only the value actually returned. After a 0 from a read error, a following
            // line feed is therefore kept rather than merged.
            this.cLastChar = cRxChar;

            return cRxChar;
        }





        /// <summary>
        /// Called back by the native parser for each decoded command. iCommand picks the command,
        /// and iDirection 0 means set while any other value means query. Results go back in dVal1
        /// to dVal5, iVal1 to iVal3, the NUL-terminated cBlock text or iError. Command numbers with
        /// no case, and those with empty bodies, leave the struct unchanged.
        /// </summary>
        private void handleSCPIMessage(ref SCPI_TransitStruct tStruct)
        {  //extern returned in a global struct that is local to this parse thread, no lock needed in here
            double dValue = 0;
            int iValue = 0;
            // The port identity is passed to the few getters and setters that need to know which
            // interface the command arrived on.
            GenericParser.enParserPorts ePort = this.GeteParserPorts();


            // Checked before the remote-mode switch. In logging mode a command neither runs nor
            // forces remote mode, and both set and query fail with -7.
            if (gdGetData.LoggingMode())
            {
                tStruct.iError = -7;    // LOGGING MODE ERROR
                return;
            }


            // Any command that gets past the logging check puts the instrument into remote mode if
            // it is not there already.
            if (!gdGetData.RemoteMode())
            {
                this.sdSetData.RemoteMode(true);
            }



            // Numeric queries write dVal1 or iVal1. Text queries copy ASCII into cBlock, capped at
            // icBlockLen - 1 bytes plus a NUL; for example, a 40-character reply into a 32-byte
            // block becomes 31 characters with the terminator at index 31. Text sets copy at most
            // 64 bytes from cBlock up to its NUL and skip the setter when the block is empty.
            switch (tStruct.iCommand)
            {
                // Cases 0 to 2 copy the getter value straight into dVal1, with no sentinel check.
                case 0:     // MEAS:PRES?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensQNH();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 1:     // MEAS:PRES:FF?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensQFF();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 2:     // MEAS:PRES:FE?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensQFE();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                // A getter result of exactly -999999.9 is reported as error -221, while the value
                // itself is still returned in dVal1. Cases 5, 6, 8, 9 and 11 do the same.
                case 3:     // MEAS:MACH?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensMach();
                        tStruct.dVal1 = dValue;
                        if (dValue == -999999.9)
                        {
                            tStruct.iError = -221;
                        }
                    }
                    break;
                case 4:     // MEAS:MACH:RANG?  or :RANGE?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        // GetBytes replaces this 256-byte array, so its size never limits the
                        // reply; only icBlockLen does.
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            // pClockP walks the cBlock buffer inside the struct that the library
                            // passed in, so the text is written directly where the library will
                            // read it.
                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.SensMachRang();
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                // For ASCII the two lengths agree. The second Min keeps one byte
                                // free for the NUL terminator.
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 5:     // MEAS:MACH:SLEW?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensMachSlew();
                        tStruct.dVal1 = dValue;
                        if (dValue == -999999.9)
                        {
                            tStruct.iError = -221;
                        }
                    }
                    break;
                case 6:     // MEAS:SPE?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensSpe();
                        tStruct.dVal1 = dValue;
                        if (dValue == -999999.9)
                        {
                            tStruct.iError = -221;
                        }
                    }
                    break;
                // Same text copy as case 4, fed by the speed range text.
                case 7:     // MEAS:SPE:RANG?  or :RANGE?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.SensSpeRang();
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 8:     // MEAS:SPE:SLEW?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensSpeSlew();
                        tStruct.dVal1 = dValue;
                        if (dValue == -999999.9)
                        {
                            tStruct.iError = -221;
                        }
                    }
                    break;
                case 9:     // MEAS:ALT?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensAlt();
                        tStruct.dVal1 = dValue;
                        if (dValue == -999999.9)
                        {
                            tStruct.iError = -221;
                        }
                    }
                    break;
                // Same text copy as case 4, fed by the altitude range text.
                case 10:    // MEAS:ALT:RANG? or :RANGE?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.SensAltRang();
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 11:    // MEAS:ALT:SLEW?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensAltSlew();
                        tStruct.dVal1 = dValue;
                        if (dValue == -999999.9)
                        {
                            tStruct.iError = -221;
                        }
                    }
                    break;
                // Fills three values at once, through ref parameters that point straight into the
                // struct.
                case 12:    // MEAS:RAW?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        this.gdGetData.SensAer(ref tStruct.dVal1, ref tStruct.dVal2, ref tStruct.dVal3);
                    }
                    break;
                case 13:    // MEAS[:SENS]:PRES[:CH[1|2]][:VAL]? [MIN|MAX] 
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        // iIndex from the struct is passed through to the getter unchanged.
                        dValue = this.gdGetData.SensPres(tStruct.iIndex);
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 14:    // MEAS:PRES[:CH[1|2]]:SLEW?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresSlew();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 15:    // MEAS[:SENS]:PRES:BAR? ([@1|2])
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresBar();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                // The set direction reads a range name from cBlock and passes it to the setter
                // along with iIndex and the port. The query writes the current range for iIndex
                // and port back into cBlock.
                case 16:    // MEAS[:SENS]:PRES[:CH[1|2]]:RANG
                    if (tStruct.iDirection == 0)   // SCPI Set
                    {
                        unsafe
                        {
                            byte* pClockP;
                            byte[] scpiArr;
                            int i;
                            string sValue;

                            try
                            {
                                pClockP = tStruct.cBlock;
                                scpiArr = new byte[64];
                                i = 0;

                                // Copies until the NUL or 64 bytes, whichever comes first. A
                                // longer name is cut to its first 64 bytes and no error is raised.
                                while ((*pClockP != 0) && (i < 64))
                                {
                                    scpiArr[i++] = *pClockP++;
                                }
                                // An empty block skips the setter and leaves iError unchanged.
                                if (i > 0)
                                {
                                    sValue = System.Text.Encoding.ASCII.GetString(scpiArr, 0, i);
                                    tStruct.iError = sdSetData.SensPresRang(tStruct.iIndex, sValue, ePort);
                                }
                            }
                            catch { }
                        }
                    }
                    else       // SCPI Query
                    {
                        unsafe
                        {
                            string sValue;
                            int iLen;
                            byte* pClockP;
                            byte[] scpiArr = new byte[256];
                            int i = 0;

                            pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.SensPresRang(tStruct.iIndex, ePort);

                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);
                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 17:    // MEAS[:SENS]:PRES[:CH[1|2]][:RANG][:VID]?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.SensePresRangeCat();
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 18:    // MEAS[:SENS]:PRES[:CH[1|2]][:RANG]:ALL?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.SensePresRangeCatAll();
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                // The set forwards only slots 0, 1 and 2, with the value from iVal1; any other
                // slot is ignored and no error is set. The query writes the slot's text into
                // cBlock with no slot check.
                case 19:    // MEAS[:SENS]:PRES[:CH[1|2]][:RANG]:SN [1-7,A-Z]
                    {
                        if (tStruct.iDirection == 0)   // SCPI Set
                        {
                            try
                            {
                                int iSlot = tStruct.iIndex;
                                int iVID = tStruct.iVal1;
                                if ((iSlot >= 0) && (iSlot <= 2)) tStruct.iError = this.sdSetData.SensPresRangSN(iSlot, iVID);
                            }
                            catch { }
                        }
                        else       // SCPI Query
                        {
                            byte[] scpiArr = new byte[256];
                            int i = 0;
                            unsafe
                            {
                                string sValue;
                                int iLen;

                                int iSlot = tStruct.iIndex;
                                byte* pClockP = tStruct.cBlock;
                                try
                                {
                                    sValue = this.gdGetData.SensePresRangeSn(iSlot);
                                    scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                    iLen = Math.Min(sValue.Length, scpiArr.Length);
                                    iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                    while (i < iLen)
                                    {
                                        *pClockP++ = scpiArr[i++];
                                    }
                                }
                                catch { }
                                *pClockP = 0;
                            }
                        }
                    }
                    break;
                // Numeric set and query pattern. The setter's return code becomes iError, and the
                // query writes the current value into the same field that the set direction reads.
                case 20:    // MEAS[:SENS]:PRES[:CH[1|2]]:RES <numeric_value> [MIN|MAX]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresRes(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SensPresRes();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 21:    // MEAS[:SENS]:PRES:CORR:HEAD[:VAL] <numeric_value> [MIN|MAX]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // The set passes iVal1 and dVal1 together. The query fills both by
                        // reference and reports -222 when dVal1 comes back as -999999.9.
                        tStruct.iError = this.sdSetData.SensPresCorrHead(tStruct.iVal1, tStruct.dVal1);
                    }
                    else       // SCPI Query
                    {
                        this.gdGetData.SensPresCorrHead(ref tStruct.iVal1, ref tStruct.dVal1);
                        if (tStruct.dVal1 == -999999.9)
                        {
                            tStruct.iError = -222;
                        }
                    }
                    break;
                case 22:    // MEAS[:SENS]:PRES:CORR:HEAD:LIQ <numeric_value>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresCorrHeadLiq(tStruct.dVal1);
                    }
                    else       // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresCorrHeadLiq();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                // State commands like this one carry on or off in iVal1 in both directions.
                case 23:    // MEAS[:SENS]:PRES:CORR:HEAD[:VAL]:STAT[1|0|ON
                    //                 |OFF]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresCorrHeadStat(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SensPresCorrHeadStat();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 24:    // MEAS[:SENS]:PRES[:CH[1|2]]:CORR:OFFSET[:VAL]
                    // <numeric_value> [MIN|MAX]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresCorrOffs(tStruct.dVal1);
                    }
                    else       // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresCorrOffs();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 25:    // MEAS[:SENS]:PRES:CORR:OFFSET:STAT [1|0|ON
                    //             |OFF]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresCorrOffsStat(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SensPresCorrOffsStat();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 26:    // MEAS[:SENS]:PRES[:CH[1|2]]:FILT:LPAS:FREQ
                    //                 <numeric_value> [MIN|MAX]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresFiltLpasFreq(tStruct.dVal1);
                    }
                    else       // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresFiltLpasFreq();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 27:    // MEAS[:SENS]:PRES[:CH[1|2]]:FILT:LPAS:BAND
                    // <numeric_value> [MIN|MAX]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresFiltLpasBand(tStruct.dVal1);
                    }
                    else       // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresFiltLpasBand();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 28:    // MEAS[:SENS]:PRES[:CH[1|2]]:FILT:LPAS:STAT [1|0
                    //            |ON|OFF]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresFiltLpasStat(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SensPresFiltLpasStat();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 29:    // MEAS[:SENS]:PRES[:CH[1|2]]:MIN?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresMin();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 30:    // MEAS[:SENS]:PRES[:CH[1|2]]:MIN:CLE[AR]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresMinRes();
                    }
                    break;
                case 31:    // MEAS[:SENS]:PRES[:CH[1|2]]:MAX?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresMax();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 32:    // MEAS[:SENS]:PRES[:CH[1|2]]:MAX:CLE[AR]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresMaxRes();
                    }
                    break;
                case 33:    // MEAS[:SENS]:PRES[:CH[1|2]]:AVER?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresAver();
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 34:    // MEAS[:SENS]:PRES[:CH[1|2]]:AVER:CLE[AR]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresAverRes();
                    }
                    break;
                case 35:    // MEAS[:SENS]:PRES[:CH[1|2]]:AVER:TIME <numeric
                    //               _value> [MIN|MAX]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // A negative iVal1 wraps on the UInt32 cast; for example, -1 reaches the
                        // setter as 4294967295.
                        tStruct.iError = this.sdSetData.SensPresAverTime((UInt32)tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = (int)this.gdGetData.SensPresAverTime();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                // Both directions use iIndex2, not iIndex, to choose the target, with the
                // percentage value in dVal1.
                case 37:    // MEAS[:SENS]:PRES[:CH[1|2]]:PERC:SPAN <numeric
                    //               _value> [MIN|MAX] (@1|2)
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresPercSpan(tStruct.iIndex2, tStruct.dVal1);
                    }
                    else       // SCPI Query
                    {
                        dValue = this.gdGetData.SensPresPercSpan(tStruct.iIndex2);
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 38:    // MEAS[:SENS]:PRES[:CH[1|2]]:PERC:STATe [1|0|ON
                    //                |OFF]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SensPresPercStat(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SensPresPercStat();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                // Display mode travels as an integer in iVal1 in both directions.
                case 39:    // MEAS:DISP:MODE
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.DispMode(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.DispMode();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 40:    // MEAS:DISP:WIND: G1B|G2B|G3C|G4C|G5B|G6C
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            // Writes the window text for iIndex into cBlock with the same length
                            // cap as the other text queries.
                            sValue = this.gdGetData.DispWind(tStruct.iIndex);
                            scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                            iLen = Math.Min(sValue.Length, scpiArr.Length);
                            iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                            while (i < iLen)
                            {
                                *pClockP++ = scpiArr[i++];
                            }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 41:    // OUTP:SIGN:MODE <mode>,<value_type>,
                    // <signal steady state>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // All three arguments are narrowed to byte, so values above 255 lose their
                        // high bits; for example, 257 becomes 1.
                        tStruct.iError = this.sdSetData.OutpLog((byte)tStruct.iIndex, (byte)tStruct.iIndex2, (byte)tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.OutpLog((byte)tStruct.iIndex, (byte)tStruct.iIndex2);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 42:    // OUTP:SIGN:STAT? <mode>ADD SIG VAL TYPE
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        // iIndex selects the input whose status is returned in iVal1.
                        iValue = this.gdGetData.InpLogStat(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 117:   // *IDN?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {//*IDN response
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string vers, sn;
                            string sValue;
                            int iLen;

                            vers = this.gdGetData.InstVers(0); //system
                            sn = this.gdGetData.InstSn(0).ToString();//system

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                // The identity reply is a fixed maker and model prefix, then the
                                // system serial number from InstSn(0) and the version from
                                // InstVers(0), joined by commas and copied into cBlock.
                                sValue = "*IDN GE Torverio,PACE1000," + sn + "," + vers;
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);
                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 43:    // [:INST]:UPGR:UI <down_key_dur_in_seconds>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.InstUpgrUi(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.InstUpgrUi();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 44:    // [:INST]:OPT:ENAB <signal or reading addon>,
                    // <password_code>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // The numeric code arrives as a double in dVal1 and is cast to UInt32
                        // before it reaches the setter; the query returns it as a double.
                        tStruct.iError = this.sdSetData.InstOptEnab(tStruct.iIndex, (UInt32)tStruct.dVal1);
                    }
                    else      // SCPI Query
                    {
                        dValue = this.gdGetData.InstOptEnab(tStruct.iIndex);
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 45:    // [:INST]:MAC[:ADDR] <MAC_address_string>
                    if (tStruct.iDirection == 0)   // SCPI Set
                    {
                        // Setting the MAC address needs configuration access from command 96;
                        // without it the command fails with -203. The query below needs no
                        // password.
                        if (bHaveCFGPWD)
                        {
                            unsafe
                            {
                                byte* pClockP;
                                byte[] scpiArr;
                                int i;
                                string sValue;

                                try
                                {
                                    pClockP = tStruct.cBlock;
                                    scpiArr = new byte[64];
                                    i = 0;

                                    while ((*pClockP != 0) && (i < 64))
                                    {
                                        scpiArr[i++] = *pClockP++;
                                    }
                                    if (i > 0)
                                    {
                                        sValue = System.Text.Encoding.ASCII.GetString(scpiArr, 0, i);
                                        tStruct.iError = sdSetData.InstMac(sValue);
                                    }
                                }
                                catch { }
                            }
                        }
                        else
                            tStruct.iError = -203;	// PASSWORD PROTECTED FUNCTION ERROR
                    }
                    else       // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.InstMac();
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 46:    // [:INST]:SENS:CAT?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                // iIndex selects which sensor's catalogue text is copied into
                                // cBlock.
                                sValue = this.gdGetData.InstSens(tStruct.iIndex);
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 47:    // [:INST]:SENS:ZERO <1|80>
                    if (tStruct.iDirection == 0)   // SCPI Set
                    {
                        // iIndex is the only argument in both directions, and the query reports
                        // its result in iVal1.
                        tStruct.iError = this.sdSetData.InstSensZero(tStruct.iIndex);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.InstSensZero(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 48:    // [:INST]:SENS:READ?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.InstSensRead(tStruct.iIndex);
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 49:    // [:INST]:SENS:SN?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        iValue = this.gdGetData.InstSensSn(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 50:    // [:INST]:SENS:PRES?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        iValue = this.gdGetData.InstSensPres(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 51:    // [:INST]:SENS:CAL? <highest|lowest|middle> ([@1|2|3])
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        // Two indices, narrowed to byte, select what to read, and three results
                        // come back in iVal1 to iVal3.
                        this.gdGetData.InstSensCald((byte)tStruct.iIndex, (byte)tStruct.iIndex2, ref tStruct.iVal1, ref tStruct.iVal2, ref tStruct.iVal3);
                    }
                    break;
                // The gravity value travels as text in cBlock in both directions, keyed by iIndex.
                case 52:    // [:INST]:SENS:GRAD <gravity_acceleration_for_location>
                    if (tStruct.iDirection == 0)   // SCPI Set
                    {
                        unsafe
                        {
                            byte* pClockP;
                            byte[] scpiArr;
                            int i;
                            string sValue;

                            try
                            {
                                pClockP = tStruct.cBlock;
                                scpiArr = new byte[64];
                                i = 0;

                                while ((*pClockP != 0) && (i < 64))
                                {
                                    scpiArr[i++] = *pClockP++;
                                }
                                if (i > 0)
                                {
                                    sValue = System.Text.Encoding.ASCII.GetString(scpiArr, 0, i);
                                    tStruct.iError = sdSetData.InstSensGrad(tStruct.iIndex, sValue);
                                }
                            }
                            catch { }
                        }
                    }
                    else       // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.InstSensGrad(tStruct.iIndex);
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 53:    // [:INST]:SENS:NEGC
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        iValue = this.gdGetData.InstSensNegc(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 54:    // [:INST]:SENS:FVAL?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        dValue = this.gdGetData.InstSensFull(tStruct.iIndex);
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 55:    // [:INST]:SENS[:SLOT]:LIM? [SI|ENG]
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;
                            double min, max;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                // Besides the text reply, the limits are returned numerically: the
                                // minimum in dVal1 and the maximum in dVal2. They are assigned
                                // only after the getter returns, so if it throws both keep their
                                // previous values.
                                sValue = this.gdGetData.InstLim(tStruct.iIndex, out min, out max);
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                tStruct.dVal1 = min;
                                tStruct.dVal2 = max;
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 56:    // [:INST]:VERS?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.InstVers(tStruct.iIndex);
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 57:    // [:INST]:SN
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        if (bHaveCFGPWD)
                        {
                            tStruct.iError = this.sdSetData.InstSn(tStruct.iIndex, tStruct.iVal1);
                        }
                        else
                            return;
                    }
                    else       // SCPI Query
                    {
                        // The query returns the serial number for iIndex as an integer in iVal1.
                        iValue = (int)this.gdGetData.InstSn(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 58:    // INIT
                    // INIT, like the other empty cases below, accepts the command without doing
                    // anything and reports no error.
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                    }
                    break;
                case 59:    // DIAG:CAT?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            sValue = "";
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                // Uses the same InstCatNew call as command 60, so both commands
                                // return the same text for a given port.
                                this.gdGetData.InstCatNew(ref sValue, ePort);
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);
                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 60:    // [:INST]:CAT:NEW?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            sValue = "";

                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                this.gdGetData.InstCatNew(ref sValue, ePort);
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 61:    // [:INST]:TASK
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // InstTask takes and returns UInt32, and both directions cast through int.
                        tStruct.iError = this.sdSetData.InstTask((UInt32)tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = (int)this.gdGetData.InstTask();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 62:    // [:INST]:TASK:AERO[:RANG]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.InstTaskAeroRang(tStruct.iIndex, tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.InstTaskAeroRang(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 63:    // :[INST]:ALIas <alias_name>
                    // The alias goes in as text of at most 64 bytes and comes back as text;
                    // neither direction needs a password.
                    if (tStruct.iDirection == 0)   // SCPI Set
                    {
                        unsafe
                        {
                            byte* pClockP;
                            byte[] scpiArr;
                            int i;
                            string sValue;

                            try
                            {
                                pClockP = tStruct.cBlock;
                                scpiArr = new byte[64];
                                i = 0;

                                while ((*pClockP != 0) && (i < 64))
                                {
                                    scpiArr[i++] = *pClockP++;
                                }
                                if (i > 0)
                                {
                                    sValue = System.Text.Encoding.ASCII.GetString(scpiArr, 0, i);
                                    tStruct.iError = sdSetData.InstAlias(sValue);
                                }
                            }
                            catch { }
                        }
                    }
                    else       // SCPI Query
                    {
                        byte[] scpiArr = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                sValue = this.gdGetData.InstAlias();
                                scpiArr = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, scpiArr.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {
                                    *pClockP++ = scpiArr[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                        }
                    }
                    break;
                case 64:    // CAL:[:SENS]:[:PRES][:CH[1|2]]:POIN?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        // Calibration queries 64 and 65 return a count in iVal1 only while
                        // calibration access is held; otherwise they fail with -203.
                        if (bHaveCalPWD)
                        {
                            tStruct.iVal1 = this.gdGetData.CalPresSamp();
                        }
                        else
                        {
                            tStruct.iError = -203;	// PASSWORD PROTECTED FUNCTION ERROR
                            bHaveCalPWD = false;
                        }
                    }
                    break;
                case 65:    // CAL[:SENS][:PRES][:CH[1|2]]:POIN?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        if (bHaveCalPWD)
                        {
                            tStruct.iVal1 = this.gdGetData.CalPresPoin();
                        }
                        else
                        {
                            tStruct.iError = -203;	// PASSWORD PROTECTED FUNCTION ERROR
                            bHaveCalPWD = false;
                        }
                    }
                    break;
                case 66:    // CAL[:SENS][:PRES][:CH[1|2]]:POIN:ACC
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // Accept requires iVal1 to be exactly 1, and this is checked before the
                        // password. Any other value fails with -213, even while calibration access
                        // is held.
                        if (tStruct.iVal1 == 1)
                        {
                            if (bHaveCalPWD)
                            {
                                tStruct.iError = this.sdSetData.CalPresAcc();
                            }
                            else
                            {
                                tStruct.iError = -203;	// PASSWORD PROTECTED FUNCTION ERROR
                                bHaveCalPWD = false;
                            }
                        }
                        else
                            tStruct.iError = -213;
                    }
                    break;
                case 67:    // CAL[:SENS][:PRES][:CH[1|2]]:POIN:ABOR
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        if (bHaveCalPWD)
                        {
                            // Aborting ends the calibration session. The access flag is cleared
                            // after the setter runs, so further calibration commands need command
                            // 96 again.
                            tStruct.iError = this.sdSetData.CalPresAbor();
                            bHaveCalPWD = false;
                        }
                        else
                        {
                            tStruct.iError = -203;	// PASSWORD PROTECTED FUNCTION ERROR
                            bHaveCalPWD = false;
                        }
                    }
                    break;
                case 68:    // CAL[:SENS][:PRES][:CH[1|2]]:POIN
                    //            <slope_numeric_value> [MIN|MAX]{@1|2|3}
                    //           <offset|high|low>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        if (bHaveCalPWD)
                        {
                            // The point index must be 0, 1 or 2. An out-of-range set fails with
                            // -222, and an out-of-range query returns 0 without an error.
                            if ((tStruct.iIndex >= 0) && (tStruct.iIndex < 3))
                            {
                                tStruct.iError = this.sdSetData.CalPresVal((byte)tStruct.iIndex, tStruct.dVal1);
                            }
                            else
                            {
                                tStruct.iError = -222;
                            }
                        }
                        else
                        {
                            tStruct.iError = -203;	// PASSWORD PROTECTED FUNCTION ERROR
                            bHaveCalPWD = false;
                        }
                    }
                    else      // SCPI Query
                    {
                        if (bHaveCalPWD)
                        {
                            if ((tStruct.iIndex >= 0) && (tStruct.iIndex < 3))
                            {
                                tStruct.dVal1 = this.gdGetData.CalPresVal((byte)tStruct.iIndex);
                            }
                            else
                            {
                                tStruct.dVal1 = 0;
                            }
                        }
                        else
                        {
                            tStruct.iError = -203;	// PASSWORD PROTECTED FUNCTION ERROR
                            bHaveCalPWD = false;
                        }
                    }
                    break;
                case 69:    // CAL:[:SENS]:[:PRES][:CH[1|2]]:ZERO:AUTO
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // This form always enables auto zero by passing 1, regardless of any
                        // parameter.
                        tStruct.iError = this.sdSetData.CalPresZeroAuto(1);
                    }
                    break;
                case 70:    // CAL:[:SENS]:[:PRES][:CH[1|2]]:ZERO:AUTO [0|1]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // In the explicit form iVal1 is passed through, so 0 turns auto zero off.
                        tStruct.iError = this.sdSetData.CalPresZeroAuto(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.CalPresZeroAuto();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 71:    // [:INST]:[:SENS]:UNIT:SPE[:RANG] <sensor_slot>
                    // {<MetRe|MeE|IemRe|IemeE>]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // Unit selection per sensor slot: iIndex picks the slot and iVal1 carries
                        // the unit code. Cases 72 and 73 have the same shape for altitude and
                        // pressure units.
                        tStruct.iError = this.sdSetData.UnitSpe(tStruct.iIndex, tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.UnitSpe(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 72:    // [:INST]:[:SENS]:UNIT:ALT[:RANG] <sensor_slot>
                    // {0x44|0x41}
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.UnitAlt(tStruct.iIndex, tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.UnitAlt(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 73:    // [:INST]:[:SENS]:UNIT:PRES[:RANG] <sensor_slot>
                    //                        {<kPa|mmHg|mmH2O|mmH2Oc|mmH2Ocp|inHg60|
                    //                         inH2O60|inH2Oc60|inH2Ocp60|inHg60C|
                    //                         InH2OC60|mbar|cmH2O4|cmH2O4C|mmHg0|
                    //                         millimetersOfMercury0C|inHg32|inH2O32|
                    //                         inH2Oc32|psi|bar|cmHg|cmHg0C|cmH2O20|
                    //                         cmH2O20C|atm|atm4|KgPerSqcm|lbPerSqfoot|
                    //                         mHg0|mmHg0|inHg0|inH2O4|inH2Oc4|inH2Ocp4}
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.UnitPres(tStruct.iIndex, tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.UnitPres(tStruct.iIndex);
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 74:    // [:INST]:[:SENS]:UNIT[:PRES]:DEF[:RANG]
                    //              <sensor_slot><kPa|mmHg|mmH2O|mmH2Oc|
                    //              mmH2Ocp|inHg60|inH2O60|inH2Oc60|inH2Ocp60|
                    //              inHg60C|InH2OC60|mbar|cmH2O4|cmH2O4C|
                    //              mmHg0|millimetersOfMercury0C|inHg32|inH2O32|
                    //              inH2Oc32|psi|bar|cmHg|cmHg0C|cmH2O20|cmH2O20C|
                    //              atm|atm4|KgPerSqcm|lbPerSqfoot|mHg0|mmHg0|inHg0|
                    //              inH2O4|inH2Oc4|inH2Ocp4>
                    if (tStruct.iDirection == 0)   // SCPI Set
                    {
                        unsafe
                        {
                            byte* pClockP;
                            byte[] scpiArr;
                            int i;
                            string sValue;

                            try
                            {
                                pClockP = tStruct.cBlock;
                                scpiArr = new byte[64];
                                i = 0;

                                while ((*pClockP != 0) && (i < 64))
                                {
                                    scpiArr[i++] = *pClockP++;
                                }
                                if (i > 0)
                                {
                                    sValue = System.Text.Encoding.ASCII.GetString(scpiArr, 0, i);
                                    // The set passes the slot, a second index, the unit text from
                                    // cBlock and the value in dVal1.
                                    tStruct.iError = sdSetData.UnitPresDef(tStruct.iIndex, tStruct.iIndex2, sValue, tStruct.dVal1);
                                }
                            }
                            catch { }
                        }
                    }
                    else       // SCPI Query
                    {
                        byte[] byteArray = new byte[256];
                        int i = 0;
                        unsafe
                        {
                            string sValue = string.Empty;
                            int iLen;

                            byte* pClockP = tStruct.cBlock;
                            try
                            {
                                // The query fills both the unit text and dVal1.
                                this.gdGetData.UnitPresDef(tStruct.iIndex, tStruct.iIndex2, ref sValue, ref tStruct.dVal1);
                                byteArray = System.Text.Encoding.ASCII.GetBytes(sValue);
                                iLen = Math.Min(sValue.Length, byteArray.Length);
                                iLen = Math.Min(iLen, tStruct.icBlockLen - 1);

                                while (i < iLen)
                                {

                                    *pClockP++ = byteArray[i++];
                                }
                            }
                            catch { }
                            *pClockP = 0;
                            // The sentinel check runs after the text has been copied, so the text
                            // is still returned alongside error -222.
                            if (tStruct.dVal1 == -999999.9)
                            {
                                tStruct.iError = -222;
                            }
                        }
                    }
                    break;
                case 75:    // [:INST]:[:SENS]:UNIT:CONV
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        // Returns the conversion factor for iIndex in dVal1.
                        dValue = this.gdGetData.UnitConv(tStruct.iIndex);
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 76:    // :DIAG:SENS?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        // Five diagnostic values come back at once in dVal1 to dVal5. Case 82 has
                        // the same shape.
                        this.gdGetData.DiagSens(tStruct.iIndex, ref tStruct.dVal1, ref tStruct.dVal2, ref tStruct.dVal3,
                            ref tStruct.dVal4, ref tStruct.dVal5);
                    }
                    break;
                case 77:    // :DIAG:SENS:CM?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        double dValuePRTCM;
                        // Cases 77 to 81 each read one diagnostic value for iIndex; only case 80
                        // returns an integer, in iVal1.
                        dValuePRTCM = this.gdGetData.DiagPrtCm(tStruct.iIndex);
                        tStruct.dVal1 = dValuePRTCM;
                    }
                    break;
                case 78:    // :DIAG:SENS:BRID?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        double dValuePRTBrid;
                        dValuePRTBrid = this.gdGetData.DiagPrtBrid(tStruct.iIndex);
                        tStruct.dVal1 = dValuePRTBrid;
                    }
                    break;
                case 79:    // :DIAG:SENS:FREQ?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        double dValuePRTDiod;
                        dValuePRTDiod = this.gdGetData.DiagRptFreq(tStruct.iIndex);
                        tStruct.dVal1 = dValuePRTDiod;
                    }
                    break;
                case 80:    // :DIAG:SENS:REPC?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        int iValuePRTDiod;
                        iValuePRTDiod = this.gdGetData.DiagRptCoun(tStruct.iIndex);
                        tStruct.iVal1 = iValuePRTDiod;
                    }
                    break;
                case 81:    // :DIAG:SENS:DIOD?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        double dValuePRTCm;
                        dValuePRTCm = this.gdGetData.DiagRptDiod(tStruct.iIndex);
                        tStruct.dVal1 = dValuePRTCm;
                    }
                    break;
                case 82:    // :DIAG:AERO?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        this.gdGetData.DiagAero(tStruct.iIndex, ref tStruct.dVal1, ref tStruct.dVal2, ref tStruct.dVal3,
                            ref tStruct.dVal4, ref tStruct.dVal5);
                    }
                    break;
                case 83:    //:DIAG:AERO:HEAD?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        // Always asks for index 0 and ignores iIndex.
                        dValue = this.gdGetData.DiagHead(0);
                        tStruct.dVal1 = dValue;
                    }
                    break;
                case 84:
                    //SYST:SAVE
                    if (tStruct.iDirection == 0)
                        tStruct.iError = this.sdSetData.SystSave(tStruct.iVal1, tStruct.iVal2);
                    break;
                case 85:    // SYST:DATE <year>,<month>,<day>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // Date parts are cast to UInt16 on the way in and back to Int16 on the way
                        // out of the query.
                        tStruct.iError = this.sdSetData.SystDate((UInt16)tStruct.iVal1, (UInt16)tStruct.iVal2, (UInt16)tStruct.iVal3);
                    }
                    else
                    {
                        UInt16 year = 0, month = 0, day = 0;
                        this.gdGetData.SystDate(ref year, ref month, ref day);
                        tStruct.iVal1 = (Int16)year;
                        tStruct.iVal2 = (Int16)month;
                        tStruct.iVal3 = (Int16)day;
                    }
                    break;
                case 86:    // SYST:TIME <hour>,<minute>,<second>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SystTime((UInt16)tStruct.iVal1, (UInt16)tStruct.iVal2, (UInt16)tStruct.iVal3);
                    }
                    else       // SCPI Query
                    {
                        UInt16 hour = 0, minute = 0, second = 0;
                        this.gdGetData.SystTime(ref hour, ref minute, ref second);
                        tStruct.iVal1 = (Int16)hour;
                        tStruct.iVal2 = (Int16)minute;
                        tStruct.iVal3 = (Int16)second;
                    }
                    break;
                case 87:    // SYST:COMM:SER:CONT <wire>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // The setter's return value is not stored, so this command reports no
                        // error. Cases 88 and 89 behave the same way.
                        this.sdSetData.SystCommSerCont(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SystCommSerCont();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 88:    // SYST:COMM:SER:CONT:XONX 1|ON|0|OFF
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // Only iVal1 == 1 enables the option; 0 or any other number disables it.
                        // The query reports 1 or 0.
                        this.sdSetData.SystCommSerContXonx((tStruct.iVal1 == 1) ? true : false);
                    }
                    else       // SCPI Query
                    {
                        tStruct.iVal1 = (this.gdGetData.SystCommSerContXonx()) ? 1 : 0;
                    }
                    break;
                case 89:    // SYST:COMM:SER:CONT:RTS 1|ON|0|OFF
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        this.sdSetData.SystCommSerContRTS((tStruct.iVal1 == 1) ? true : false);
                    }
                    else       // SCPI Query
                    {
                        tStruct.iVal1 = (this.gdGetData.SystCommSerContRTS()) ? 1 : 0;
                    }
                    break;
                case 90:    // SYST:COMM:SER:BAUD <baud_rate>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SystCommSerBaud(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SystCommSerBaud();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 91:    // SYST:COMM:SER:TYPE <parity_format>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SystCommSerTypePar(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SystCommSerTypePar();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 92:    // SYST:COMM:GPIB:SELF:ADDR <numeric_val_pri>[,
                    //                <numeric_val_sec> [,
                    //                <numeric_val_eoi_enable>]]
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // Only the primary address in iVal1 is passed on. It is cast to UInt32, so
                        // a negative value wraps.
                        tStruct.iError = this.sdSetData.SystCommGpibSelfAddr((UInt32)tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = (int)this.gdGetData.SystCommGpibSelfAddr();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 93:    // SYST:COMM:USB
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SystCommUsb(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SystCommUsb();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 94:    // SYST:AREA
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.SystArea(tStruct.iVal1);
                    }
                    else       // SCPI Query
                    {
                        iValue = this.gdGetData.SystArea();
                        tStruct.iVal1 = iValue;
                    }
                    break;
                case 95:    // SYST:PASS:CEN <numeric_value>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // With the calibration code, this command drops calibration access and
                        // aborts calibration; with the configuration code, it drops configuration
                        // access. Other values change nothing, and no error is set in any case.
                        if (tStruct.iVal1 == 2317100)
                        {
                            bHaveCalPWD = false;
                            sdSetData.CalPresAbor();
                        }
                        else if (tStruct.iVal1 == 1129)
                        {
                            bHaveCFGPWD = false;
                        }
                    }
                    break;				// NO ERROR TO SMUDGE 
                case 96:    // SYST:PASS:CDIS <numeric_value>
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // The configuration code grants configuration access and removes
                        // calibration access. The calibration code grants calibration access,
                        // removes configuration access and calls SystPassCEN with uiVal1. Any
                        // other value removes both kinds of access and fails with -203.
                        if (tStruct.iVal1 == 1129)
                        {
                            bHaveCalPWD = false;
                            bHaveCFGPWD = true;
                        }
                        else
                        {
                            bHaveCFGPWD = false;
                            if (tStruct.iVal1 == 2317100)
                            {
                                bHaveCalPWD = true;
                                //if not preceded this with PASS:CEN then would not have allocated instrument memory
                                this.sdSetData.SystPassCEN(tStruct.uiVal1);
                            }
                            else
                            {
                                tStruct.iError = -203;		// PASSWORD PROTECTED FUNCTION ERROR
                                bHaveCalPWD = false;
                            }
                        }
                    }
                    break;				// NO ERROR TO SMUDGE 
                case 97:    // SYST:PASS:CEN:STAT?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {
                        // Reports 1 or 0 for whether this port currently holds calibration access.
                        if (bHaveCalPWD)
                        {
                            tStruct.iVal1 = 1;
                        }
                        else
                        {
                            tStruct.iVal1 = 0;
                        }
                    }
                    break;
                case 98:    // SYST:MEM:ADD:PROF <numeric_value>
                    // Memory commands 98 to 109 are accepted in their listed direction and do
                    // nothing.
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                    }
                    break;
                case 99:    // SYST:MEM:INIT:PROF
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 100:   // SYST:MEM:LOG
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 101:   // SYST:MEM:PROM:PROF
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 102:   // SYST:MEM:RAM:PROF
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 103:   // SYST:MEM:SELEC:PROF
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 104:   // SYST:MEM:VALIDATE?
                    if (tStruct.iDirection != 0)    // SCPI Query
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 105:   // SYST:MEM:COPY:PROM:PROF
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 106:   // SYST:MEM:COPY:PROF:PROM
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 107:   // SYST:MEM:COPY:PROF:LOGG
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 108:   // SYST:MEM:COPY:LOGG:PROF	
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 109:   // SYST:MEM:COPY:LOGG:PROM
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {                               // NO ERROR TO SMUDGE 
                    }
                    break;
                case 110:   // SYST:COMM:GTL
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        // Cases 110 to 113 forward the local and remote control requests to the
                        // setter and return its code in iError.
                        tStruct.iError = this.sdSetData.Gtl();
                    }
                    break;
                case 111:   // SYST:COMM:LLO
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.Llo();
                    }
                    break;
                case 112:   // SYST:COMM:REM
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.Rem();
                    }
                    break;
                case 113:   // SYST:COMM:LOC
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                        tStruct.iError = this.sdSetData.Loc();
                    }
                    break;
                case 114:   // SYST:COMM:INT
                    // Cases 114 to 116 accept a set without any action.
                    if (tStruct.iDirection == 0)     // SCPI Set
                    {
                    }
                    break;
                case 115:   // SYST:SERV:UNCAGE
                    if (tStruct.iDirection == 0)     // SCPI Set
                    {
                    }
                    break;
                case 116:   // TRIG
                    if (tStruct.iDirection == 0)     // SCPI Set
                    {
                    }
                    break;
                // Any command number with no case returns with the struct unchanged, in either
                // direction.
                default:
                    if (tStruct.iDirection == 0)    // SCPI Set
                    {
                    }
                    break;
            }
        }
    }
}
