/*
 * Bridges a native SCPI command parser to the instrument's remote ports (IEEE-488, RS-232, USB,
 * VXI, TCP). Each EmulateSCPI instance owns one port and runs Parser on its own thread. That
 * thread reads bytes with GetRemoteByte and feeds them into the native buffer. On each line feed
 * it asks the native library to parse the line. The library calls back into handleSCPIMessage,
 * which reads or writes device settings through gdGetData and sdSetData. Replies drain through
 * txBuffer, and service requests come back through handleSRQ. Every native call first selects this
 * port's parser, because the library state is shared, and most calls run under
 * GenericParser.LockDLL.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using DPI.CommandParser;
using DPI.CommandParser.SCPI;
using DPI.View;
using System.Text;


namespace DPI.CommandParser {
    public class EmulateSCPI : GenericParser {
        /// <summary>
        /// Serializes the operation-condition register updates made in setSignalState. It is
        /// static, so it is shared by every port instance.
        /// </summary>
        protected static object SignalLockDLL = new object();
        /// <summary>
        /// Set once per process by the first Parser thread, just before SCPI_DLL_initScpi runs.
        /// Until then setSignalState skips the native register update and only calls the base
        /// class.
        /// </summary>
        private static bool bSSParserInit = false;
        /// <summary>
        /// Static, so all instances share it. The constructor resets it and blocks on it, and the
        /// new Parser thread sets it once its native setup is finished.
        /// </summary>
        private static AutoResetEvent autoEvent = new AutoResetEvent(false);

        /// <summary>
        /// Negative SCPI error numbers that handleSCPIMessage writes into tStruct.iError so the
        /// native parser can report them. SCPIERR_BADPWD guards the password-protected commands,
        /// SCPIERR_CONFLICT rejects an unmatched password-disable value, and
        /// SCPIERR_HWBUSY/SCPIERR_HWMISSING translate the -2/-1 results of the logic-output query.
        /// </summary>
        public const int SCPIERR_NUMERICDATAERROR = -120;
        public const int SCPIERR_BADUNIT = -200;
        public const int SCPIERR_BADPWD = -203;
        public const int SCPIERR_TRIGGERIGNORED = -213;
        public const int SCPIERR_BAD_PARAM = -220;
        public const int SCPIERR_CONFLICT = -221;
        public const int SCPIERR_DATAOUTOFRANGE = -222;
        public const int SCPIERR_BADRANGE = -224;
        public const int SCPIERR_HWMISSING = -241;
        public const int SCPIERR_HWBUSY = -240;

        /// <summary>
        /// Sets or clears one bit of the native operation condition register. setSignalState passes
        /// a single-bit value such as 1, 2, 4, 8, 16 or 256 together with a state of 1 or 0.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern void SCPI_DLL_setOperCondReg(System.UInt16 reg, System.UInt16 state);

        /// <summary>
        /// Parses the characters buffered so far. It receives the shared transit struct plus two
        /// delegates: handleSCPIMessage to carry out each recognised command, and getAndQueueChar
        /// to supply further input characters on demand.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern int SCPI_DLL_parseSCPI(ref SCPI_TransitStruct tStruct, CallBackTS cbMyCallback, CallBackGC cbGetQChar);

        /// <summary>
        /// Appends one value to the native input buffer of the currently selected parser. Parser
        /// and getAndQueueChar feed characters through it, and handleEOL passes an end-of-line
        /// marker.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern void SCPI_DLL_PutInBuffer(Int16 cInChar);

        /// <summary>
        /// Hard reset of the native parser. It is declared here but not called anywhere in this
        /// class.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern void SCPI_DLL_parserHardReset();

        /// <summary>
        /// Readies the selected parser for the next command. It is called once during startup and
        /// again at the end of every txBuffer drain.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern void SCPI_DLL_PrepareNewCommand();

        /// <summary>
        /// Native error reporting entry point. It is declared but unused in this class, because
        /// errors are returned through tStruct.iError instead.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern void SCPI_DLL_sendError(Int16 iErrorNo);

        /// <summary>
        /// Registers handleSRQ as the service-request callback for the currently selected parser.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern void SCPI_DLL_setupCallBack(CallBackSRQ cbHandleSRQ);

        /// <summary>
        /// One-time global initialisation of the native library, guarded by bSSParserInit.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern void SCPI_DLL_initScpi();

        /// <summary>
        /// Returns the next character of the pending reply. txBuffer treats a returned 0 as the end
        /// of the buffer.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern char SCPI_DLL_getFromBuff();

        /// <summary>
        /// The native library keeps per-port parser state. Every block that touches the buffer, the
        /// parse or the registers calls this first with the port number so the call acts on this
        /// instance's parser.
        /// </summary>
        [DllImport("SCPI_DLL.dll")]
        public static extern void SCPI_DLL_selectParser(Int16 iParser);

        /// <summary>
        /// Per-instance flag meaning the calibration password has been accepted. It is set only by
        /// the password-enable command and cleared by a failed protected access, by the disable
        /// command, or by entering the configuration password.
        /// </summary>
        bool bHaveCalPWD;
        /// <summary>
        /// Per-instance flag for the configuration password. It gates writing the MAC address and
        /// serial number, and it makes the password-status query report 1.
        /// </summary>
        bool bHaveCFGPWD;
        /// <summary>
        /// The character most recently returned by GetRemoteByte. GetRemoteByte uses it to collapse
        /// runs of line feeds into one.
        /// </summary>
        char cLastChar;
        /// <summary>
        /// True after a line has been parsed and before any printable character arrives. Parser
        /// uses it so that a bare line feed does not trigger an empty parse.
        /// </summary>
        bool bBufferEmpty;
        /// <summary>
        /// Records that the host chose slew mode 2. The device setter only receives 1, and the
        /// slew-mode query turns a device value of 1 back into 2 while this flag is set.
        /// </summary>
        bool bSourPresSlewMode515;
        /// <summary>
        /// Read side of the command dispatch: every query branch of handleSCPIMessage takes its
        /// value from here.
        /// </summary>
        GetData_SCPI gdGetData = new GetData_SCPI();
        /// <summary>
        /// Write side of the command dispatch. It is public, so code outside the class can use the
        /// same setters.
        /// </summary>
        public SetData_SCPI sdSetData = new SetData_SCPI();

        protected override void reset_emulator() {
            base.reset_emulator();
        }


        /////////////////////////////////////////////////////////////////////////
        public override void setSignalState(eSignalStates eNewState) {
            // Before the first Parser thread has initialised the native library there is no
            // register to write, so only the base class is told about the new state.
            if (bSSParserInit) {
                lock (SignalLockDLL) {
                    // Selects this port's parser so the register bit lands in this port's status
                    // model and not in another instance's.
                    SCPI_DLL_selectParser((Int16)eParserPort);
                    switch (eNewState) {
                        case eSignalStates.VentComplete:
                            SCPI_DLL_setOperCondReg(1, 1);
                            break;

                        case eSignalStates.RangeChangeComplete:
                            SCPI_DLL_setOperCondReg(2, 1);
                            break;

                        // inLimits and notInLimits share bit 4, set to 1 or 0, so that condition
                        // follows the current state. The other cases only ever set their bit.
                        // States without a case here leave the native register alone.
                        case eSignalStates.inLimits:

                            SCPI_DLL_setOperCondReg(4, 1);
                            break;
                        case eSignalStates.notInLimits:
                            SCPI_DLL_setOperCondReg(4, 0);
                            break;
                        case eSignalStates.ZeroComplete:
                            SCPI_DLL_setOperCondReg(8, 1);
                            break;
                        case eSignalStates.ZeroStarted:
                            SCPI_DLL_setOperCondReg(16, 1);
                            break;
                            case eSignalStates.SwitchChangedState:
                            SCPI_DLL_setOperCondReg(256, 1);
                            break;

                    }
                }
            }
            // Runs for every state, whether or not the native library is initialised, so the base
            // class always sees the change.
            base.setSignalState(eNewState);
        }

        /// <summary>
        /// Cache of the three calibration values written through the CALPRES value command (index 0
        /// to 2). The matching query reads them back from here without asking the device.
        /// </summary>
        double[] dCalValues = new double[3];
        /// <summary>
        /// Starts the parser thread for one port and blocks for up to 3000 ms until that thread has
        /// finished its native setup. If setup takes longer, the constructor returns anyway and
        /// bReady stays false until Parser sets it.
        /// </summary>
        public EmulateSCPI(enParserPorts eParam) {
            eParserPort = eParam;
            tEmulate = new Thread(this.Parser);
            // IEEE and USB parser threads run at the highest thread priority. The other ports keep
            // the default priority.
            if ((eParserPort == enParserPorts.eppIEEE) || (eParserPort == enParserPorts.eppUSB)) {
                tEmulate.Priority = ThreadPriority.Highest;
            }
            // The event is static and auto-reset. Resetting it before Start makes sure this wait
            // is released by this instance's thread and not by a signal left over from an earlier
            // construction.
            autoEvent.Reset();
            tEmulate.Start();
            autoEvent.WaitOne(3000, false); //wait until the initialisation is done
                                            //of the parser, its ok to wait
        } //public EmulateSCPI(enParserPorts eParam)


        /// <summary>
        /// Thread body. It waits for the UI, performs native setup under LockDLL, releases the
        /// constructor, skips input until a command start, and then loops feeding bytes to the
        /// native buffer until bShutdown is set. Control bytes drive remote mode, output flushing
        /// and parsing.
        /// </summary>
        public void Parser() {
            // Polls every 100 ms, so no byte is consumed and no native call is made until the main
            // view reports that initialisation is done.
            while (!DMainView.bUIInitDone) {
                Thread.Sleep(100);
            }
            int iChar = 10;
            SCPI_TransitStruct tStruct = new SCPI_TransitStruct();

            // Delegates for the three native callbacks. myCallBack and cbGetQChar are passed again
            // on every parse through handleEOL, and cbHandleSRQ is registered once below.
            CallBackTS myCallBack = new CallBackTS(handleSCPIMessage);
            CallBackGC cbGetQChar = new CallBackGC(getAndQueueChar);
            CallBackSRQ cbHandleSRQ = new CallBackSRQ(handleSRQ);
            lock (GenericParser.LockDLL) {
                // Only the first Parser thread in the process runs the global init. Later
                // instances just select their own parser and register their callback.
                if (!bSSParserInit) {
                    bSSParserInit = true;
                    SCPI_DLL_initScpi();
                }
                SCPI_DLL_selectParser((Int16)eParserPort);
                SCPI_DLL_setupCallBack(cbHandleSRQ);
                SCPI_DLL_PrepareNewCommand();
            }
            // Marks the port as ready and releases the constructor's WaitOne. This happens before
            // any blocking read so the main program is not held up.
            bReady = true;
            autoEvent.Set(); //not waiting anymore
                             //during the initialisation, no heavy things
                             //(= time consuming, blocking), may be done but
                             //We want to serve the main program as soon as possible
            do {
                // Discards everything until the first ':' or '*' character, which start SCPI
                // command headers. This skip happens only once per thread. After it, every byte is
                // processed in the main loop.
                iChar = GetRemoteByte();
            } while ((iChar != ':') && (iChar != '*') && (!bShutdown));
            lock (GenericParser.LockDLL) {
                SCPI_DLL_selectParser((Int16)eParserPort);
                // The header character that ended the skip loop is kept as the first character of
                // the first command.
                SCPI_DLL_PutInBuffer((Int16)iChar);
            }
            bBufferEmpty = false;
            while (!bShutdown) {
                iChar = GetRemoteByte();

                // Refreshes the terminator setting from the base class before each byte is
                // handled.
                terminatorType = getTerminator();
                lock (GenericParser.LockDLL) {

                    SCPI_DLL_selectParser((Int16)eParserPort);

                    // Any byte of 0x20 or above is appended to the command line and marks the
                    // buffer as non-empty. Control bytes are used as signals and are never
                    // buffered.
                    if (iChar >= 0x20) {
                        SCPI_DLL_PutInBuffer((Int16)iChar);
                        bBufferEmpty = false;
                    } else {
                        switch (iChar) {
                            // Control bytes without a case here, such as 0x00 from a failed read
                            // or TAB, are dropped without effect.
                            case 0x03: //ETX					
                            case 0x04: //EOT					
                            case 0x05: //ENQ					
                                break;
                            // ACK and BELL switch remote mode off and on. GetRemoteByte maps all
                            // control bytes on RS-232 and USB to line feed, so these only reach
                            // here from IEEE, VXI or TCP.
                            case 0x06: //ACK
                                SetRemoteMode(false);
                                break;
                            case 0x07: //BELL
                                SetRemoteMode(true);
                                break;
                            // Backspace makes the parser send whatever reply is pending, which
                            // lets IEEE and VXI hosts pull the answer on demand.
                            case 0x08: //BS
                                txBuffer();
                                break;
                            case 0x0A: //LF
                                // A line feed completes a command line only when something was
                                // buffered since the last parse. For example "*IDN?\n" is parsed
                                // once, while a following empty line is ignored.
                                if (!bBufferEmpty) { //in case of empty line
                                    handleEOL(ref tStruct, myCallBack, cbGetQChar);
                                    // On RS-232, USB and TCP the reply is sent straight after
                                    // parsing. IEEE and VXI keep it in the native buffer until a
                                    // backspace byte asks for it.
                                    if ((eParserPort != enParserPorts.eppIEEE) && (eParserPort != enParserPorts.eppVXI)) {
                                        txBuffer();
                                    }
                                    bBufferEmpty = true;
                                }
                                break;
                        }//switch (iChar)
                    }
                }
            } //while (!bShutdown)
            // Cleared when bShutdown ends the loop, so other code sees that the port no longer
            // serves commands.
            bReady = false;
        } //public void Parser()


        /// <summary>
        /// Native service-request callback. It routes the status byte to the IEEE-488 or VXI
        /// serial-poll register, ignores it on TCP, and on the remaining ports sends it as a text
        /// line: a value of 64 is sent as ":SRQ 64" followed by the terminator.
        /// </summary>
        void handleSRQ(byte bValue) {
            switch (eParserPort) {
                case enParserPorts.eppIEEE: {
                    DPI.IEEE488.IEEEControl.SetSerialPoll(bValue);
                    break;
                }
                case enParserPorts.eppVXI: {
                    Program.mVxi.SetSerialPoll(bValue);
                    break;
                }
                case enParserPorts.eppTCP: {
                    break;
                }
                default: {
                    PutRemoteMsg(":SRQ " + bValue);
                    PutRemoteTerminator();
                    break;
                }
            }
        }

        /// <summary>
        /// Command callback run by SCPI_DLL_parseSCPI. iCommand picks the command, and iDirection 0
        /// means a write using the values in the struct, while any other value means a query whose
        /// answer goes back in dVal1/dVal2, iVal1..iVal5 or the cBlock text buffer. Write errors
        /// are returned in iError, and unknown commands leave the struct unchanged.
        /// </summary>
        unsafe void handleSCPIMessage(ref SCPI_TransitStruct tStruct) {
            //---------------------------------------------------------------------
            // Set Remote SCPI is necessary for blocks (like RES etc..)
            if (GetRemote() == false) {
                // Any parsed command puts the instrument into remote mode first, which block
                // commands depend on.
                SetRemoteMode(true);
            }

            switch (tStruct.iCommand) {

                // Many measurement and status commands are query-only. A write to them falls out
                // of the if and is silently accepted.
                case GetData_SCPI.SCPICMD_SENSPRES_SCPIQPRES:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPres();
                    }
                    break;

                    case GetData_SCPI.SCPICMD_SENSPRES_SCPIQINL:
                    if (tStruct.iDirection != 0) {
                        // Fills both the pressure value and the in-limits flag of the struct in
                        // one call.
                        gdGetData.SensPresInl(ref tStruct.dVal1, ref tStruct.iVal1);
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPIQINLT:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPresInlTime();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPIQSLEW:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPresSlew();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPIQBAR:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPresBar();
                    }
                    break;
                case GetData_SCPI.SCPICMD_SENSPRES_SCPIQPSE:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPresPse();
                    }
                    break;
                   
                case GetData_SCPI.SCPICMD_SENSPRES_SCPIQREF:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPresRef();
                    }
                    break;

                    case GetData_SCPI.SCPICMD_SENSPRES_SCPIQCONT:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPresCont();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPISRANG:
                    // Range write: the range name arrives as a NUL-terminated byte string in
                    // cBlock. At most 64 bytes are copied and decoded as ASCII, and an empty
                    // string leaves the range unchanged.
                    if (tStruct.iDirection == 0) {
                        try {
                            // string will be built here (next 4 lines read a Hab string and save it into it) 
                            byte* bAddr = tStruct.cBlock;
                            byte[] bStr = new byte[64];
                            // Stops at the first NUL byte or after 64 bytes, whichever comes
                            // first. A longer name is cut to its first 64 characters.
                            int iCounter = 0;
                            // count chars, max 64
                            while ((*bAddr != 0) && (iCounter < 64)) {
                                bStr[iCounter++] = *bAddr;
                                bAddr = bAddr + 1;
                            }
                            if (iCounter > 0) {
                                string sDestAddr = System.Text.Encoding.ASCII.GetString(bStr, 0, iCounter);
                                sdSetData.SensPresRang(sDestAddr);
                            }
                        } catch { }
                    } else {
                        // Range query: the name is written into cBlock as ASCII, cut to icBlockLen
                        // - 1 bytes so the closing NUL still fits. With icBlockLen 8 and a
                        // 10-character name, 7 bytes and a NUL are written.
                        byte[] bStr = new byte[64];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;

                        try {
                            // sDestAddr will be build here (next 4 lines read a Hab string and save it into it)
                            string sDestAddr = gdGetData.SensPresRang();
                            // ASCII encoding turns every character into exactly one byte,
                            // replacing non-ASCII characters with '?'. Because of that, the string
                            // length and the byte count match.
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length); //see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        //zero termination
                        *bTarget = 0;
                    }
                    break;

                // Resolution is written from iVal1 but returned in dVal1.
                case GetData_SCPI.SCPICMD_SENSPRES_SCPIRES:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SensPresRes(tStruct.iVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SensPresRes();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPICORRH:
                    if (tStruct.iDirection == 0) {
                        // Head correction carries two values, an integer in iVal1 and a double in
                        // dVal1, both on write and on read.
                        tStruct.iError = sdSetData.SensPresCorrHead(tStruct.iVal1, tStruct.dVal1);
                    } else {
                        int i1 = 0;
                        gdGetData.SensPresCorrHead(ref i1, ref tStruct.dVal1);
                        tStruct.iVal1 = i1;
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPICORRHS:
                    if (tStruct.iDirection == 0) {
                        // State-style setters like this one return nothing, so iError is left as
                        // the native parser set it.
                        sdSetData.SensPresCorrHeadStat(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SensPresCorrHeadStat();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPICORRO:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SensPresCorrOffs(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SensPresCorrOffs();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPICORROS:
                    if (tStruct.iDirection == 0) {
                        sdSetData.SensPresCorrOffsStat(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SensPresCorrOffsStat();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPICORRV:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPresCorrVol();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPIFILTLPASF:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SensPresFiltLpasFreq(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SensPresFiltLpasFreq();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPIFILTLPASB:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SensPresFiltLpasBand(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SensPresFiltLpasBand();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SENSPRES_SCPIFILTLPAST:
                    if (tStruct.iDirection == 0) {
                        sdSetData.SensPresFiltLpasStat(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SensPresFiltLpasStat();
                    }
                    break;

                    case GetData_SCPI.SCPICMD_EMU_SENSPRES_SCPIVAC:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPresVac();
                    }
                    break;
                    
                case GetData_SCPI.SCPICMD_EMU_SENSPRES_SCPISOUR:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SensPresSour();
                    }
                    break;



                case GetData_SCPI.SCPICMD_OUTPISOL_SCPISTAT:
                    if (tStruct.iDirection == 0) {
                        // Output values are narrowed to byte before being passed to the setter, so
                        // only the low 8 bits of iVal1 are used.
                        sdSetData.OutpIsolStat((byte)tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.OutpIsolStat();
                    }
                    break;

                case GetData_SCPI.SCPICMD_OUTPLOG_SCPIMODE:
                    if (tStruct.iDirection == 0) {
                        // Logic outputs are addressed by iIndex. On query the device result goes
                        // into iVal1 as it is, and the two negative results are also mapped to
                        // SCPI errors.
                        sdSetData.OutpLog((byte)tStruct.iIndex, (byte)tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.OutpLog((byte)tStruct.iIndex);
                        // -2 reports busy hardware and -1 reports missing hardware. Any other
                        // value is a normal reading and sets no error.
                        switch (tStruct.iVal1) {
                            case -2:
                                tStruct.iError = SCPIERR_HWBUSY;
                                break;
                            case -1:
                                tStruct.iError = SCPIERR_HWMISSING;
                                break;
                            default:
                                break;
                        }


                    }
                    break;

                case GetData_SCPI.SCPICMD_OUTP_SCPIMODE:
                    if (tStruct.iDirection == 0) {
                        sdSetData.OutpMode(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.OutpMode();
                    }
                    break;

                case GetData_SCPI.SCPICMD_OUTP_SCPISTAT:
                    if (tStruct.iDirection == 0) {
                        sdSetData.OutpStat((byte)tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.OutpStat();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INPLOG_SCPIMODE:
                    if (tStruct.iDirection != 0) {
                        double d1 = 0;
                        byte b1 = 0;
                        // A single call returns both the logic input mode byte and an associated
                        // double, which go into iVal1 and dVal1.
                        gdGetData.InpLog(ref b1, ref d1);
                        tStruct.dVal1 = d1;
                        tStruct.iVal1 = b1;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INPLOG_SCPISTAT:
                    if (tStruct.iDirection != 0) {
                        tStruct.iVal1 = gdGetData.InpLogStat();
                    }
                    break;

                    case GetData_SCPI.SCPICMD_SOURPRES_SCPIRANGL:
                    if (tStruct.iDirection != 0) {
                        // Query-only text result copied into cBlock with the same
                        // truncate-and-terminate rule as the range query. If the getter throws,
                        // only the NUL is written at the position reached.
                        byte[] bStr = new byte[256];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;

                        try {
                            // sDestAddr will be build here (next 4 lines read a Hab string and save it into it) 
                            string sDestAddr = gdGetData.SourPresRangLow();
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length);//see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        //zero termination
                        *bTarget = 0;
                    }                    
                    break;

                    case GetData_SCPI.SCPICMD_SOURPRES_SCPISTAB:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SourPresStab();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPITIM:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SourPresTim();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPICOMP:
                    if (tStruct.iDirection != 0) {
                        double d1 = 0, d2 = 0;
                        gdGetData.SourPresComp(ref d1, ref d2);
                        // The device returns two compensation values, and iIndex chooses which one
                        // is answered: index 0 gives the first and any other index gives the
                        // second.
                        tStruct.dVal1 = (tStruct.iIndex == 0) ? d1 : d2;
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPIINL:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SourPresInl(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SourPresInl();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPIINLT:
                    if (tStruct.iDirection == 0) {
                        // Inlimit time is written as an integer from iVal1 but read back as a
                        // double in dVal1.
                        tStruct.iError = sdSetData.SourPresInlTime(tStruct.iVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SourPresInlTime();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPILEVIA:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SourPresLevImmAmp(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SourPresLevImmAmp();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPILEVIAV:
                    if (tStruct.iDirection == 0) {
                        // The vent flag is narrowed to a byte on write and read back into dVal1.
                        sdSetData.SourPresLevImmAmpVent((byte)tStruct.iVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SourPresLevImmAmpVent();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPILEVIAVR:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SourPresLevImmAmplVentRate(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SourPresLevImmAmplVentRate();
                    }
                    break;

                    case GetData_SCPI.SCPICMD_SOURPRES_SCPILEVIAVU:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SourPresLevImmAmplVentUnit(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SourPresLevImmAmplVentUnit();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPIEFF:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.SourPresEff();
                    }
                    break;

                // Source range uses the same 64-byte NUL-terminated input and truncated,
                // NUL-terminated output handling as the sense range.
                case GetData_SCPI.SCPICMD_SOURPRES_SCPISRANG:
                    if (tStruct.iDirection == 0) {
                        try {
                            // sDestAddr will be build here (next 4 lines read a Hab string and save it into it)
                            byte* bAddr = tStruct.cBlock;
                            byte[] bStr = new byte[64];
                            int iCounter = 0;
                            // count chars, max 64
                            while ((*bAddr != 0) && (iCounter < 64)) {
                                bStr[iCounter++] = *bAddr;
                                bAddr = bAddr + 1;
                            }
                            if (iCounter > 0) {
                                string sDestAddr = System.Text.Encoding.ASCII.GetString(bStr, 0, iCounter);
                                sdSetData.SourPresRang(sDestAddr);
                            }
                        } catch { }



                    } else {

                        byte[] bStr = new byte[64];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;
                        try {
                            
                            string sDestAddr = gdGetData.SourPresRang();
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length);//see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        //zero termination
                        *bTarget = 0;
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPISLEW:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SourPresSlew(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SourPresSlew();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPISLEWU:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SourPresSlewUnit(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SourPresSlewUnit();
                    }
                    break;

                // Host mode 2 is passed to the device as 1 and remembered in bSourPresSlewMode515.
                // Mode 1 clears that flag, and any other value is passed through unchanged and
                // leaves the flag as it was.
                case GetData_SCPI.SCPICMD_SOURPRES_SCPISLEWM:
                    if (tStruct.iDirection == 0) {
                        if (tStruct.iVal1 == 1) {
                            bSourPresSlewMode515 = false;
                        } else if (tStruct.iVal1 == 2) {
                            bSourPresSlewMode515 = true;
                            tStruct.iVal1 = 1;
                        }
                        tStruct.iError = sdSetData.SourPresSlewMode(tStruct.iVal1);
                    } else {
                        // Reverses the write mapping: a device value of 1 is reported as 2 while
                        // the flag is set. For example, writing 2 and then querying returns 2,
                        // while writing 1 and then querying returns 1.
                        tStruct.iVal1 = gdGetData.SourPresSlewMode();
                        if ((tStruct.iVal1 == 1) && bSourPresSlewMode515) {
                            tStruct.iVal1 = 2;
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_SOURPRES_SCPISLEWO:
                    if (tStruct.iDirection == 0) {
                        sdSetData.SourPresSlewOverStat(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SourPresSlewOverStat();
                    }
                    break;

                // Controller-type query. If the getter or copy throws, the fixed text in the catch
                // is written instead, continuing from the position the failed copy reached and cut
                // to fit cBlock.
                case GetData_SCPI.SCPICMD_INST_SCPIQCTYP:
                    if (tStruct.iDirection != 0) {
                        byte[] bStr = new byte[256];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;
                        try {
                            // sDestAddr will be build here (next 4 lines read a Hab string and save it into it)
                            string sDestAddr = gdGetData.InstContType();
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length);//see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }

                            //zero termination
                            *bTarget = 0;
                        } catch {
                            string sDestAddr = "HW missing or bad parameter";
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length); //see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                            *bTarget = 0;


                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPILKTR:
                    if (tStruct.iDirection != 0) {
                        // The leak test result to report is chosen by iIndex. The value goes back
                        // in dVal1.
                        tStruct.dVal1 = gdGetData.InstTaskLktRes(tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPILKTST:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskLktStar(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.InstTaskLktStar();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPILKTU:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskLktUnit(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.InstTaskLktUnit();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPILKTTH:
                    if (tStruct.iDirection == 0) {
                        // Three-part time values use iVal1..iVal3 narrowed to UInt16 on write. On
                        // query they come back through UInt16 locals that are copied into the
                        // struct.
                        tStruct.iError = sdSetData.InstTaskLktTher((UInt16)tStruct.iVal1, (UInt16)tStruct.iVal2, (UInt16)tStruct.iVal3);
                    } else {
                        UInt16 u1 = 0, u2 = 0, u3 = 0;
                        gdGetData.InstTaskLktTher(ref u1, ref u2, ref u3);
                        tStruct.iVal1 = u1;
                        tStruct.iVal2 = u2;
                        tStruct.iVal3 = u3;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPILKTM:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskLktMeas((UInt16)tStruct.iVal1, (UInt16)tStruct.iVal2, (UInt16)tStruct.iVal3);
                    } else {
                        UInt16 u1 = 0, u2 = 0, u3 = 0;
                        gdGetData.InstTaskLktMeas(ref u1, ref u2, ref u3);
                        tStruct.iVal1 = u1;
                        tStruct.iVal2 = u2;
                        tStruct.iVal3 = u3;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPILKTC:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskLktCont((UInt16)tStruct.iVal1, (UInt16)tStruct.iVal2, (UInt16)tStruct.iVal3);
                    } else {
                        UInt16 u1 = 0, u2 = 0, u3 = 0;
                        gdGetData.InstTaskLktCont(ref u1, ref u2, ref u3);
                        tStruct.iVal1 = u1;
                        tStruct.iVal2 = u2;
                        tStruct.iVal3 = u3;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPILKTT:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskLktTpen(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.InstTaskLktTpen();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPILKTTT:
                    if (tStruct.iDirection == 0) {
                        // Timed pressure values are addressed by iIndex both when written and when
                        // read.
                        tStruct.iError = sdSetData.InstTaskLktTpr(tStruct.iIndex, tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.InstTaskLktTpr(tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPILKTT2:
                    if (tStruct.iDirection != 0) {
                        // Five time components are written straight into iVal1..iVal5 of the
                        // struct by reference.
                        gdGetData.InstTaskLktTime(ref tStruct.iVal1, ref tStruct.iVal2, ref tStruct.iVal3, ref tStruct.iVal4, ref tStruct.iVal5);
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTST:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtStar(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.InstTaskSwtStar();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTR:
                    if (tStruct.iDirection != 0) {
                        // The six switch-test result queries report the average, minimum and
                        // maximum closing and opening values, each in dVal1.
                        tStruct.dVal1 = gdGetData.InstTaskSwtResClosAvg();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTRN:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.InstTaskSwtResClosMin();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTRX:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.InstTaskSwtResClosMax();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTL:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.InstTaskSwtResOpenAvg();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTLN:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.InstTaskSwtResOpenMin();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTLX:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.InstTaskSwtResOpenMax();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTET:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtEndCond(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.InstTaskSwtEndCond();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTEC:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtEndCont(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.InstTaskSwtEndCont();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTETV:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtEndSetp(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.InstTaskSwtEndSetp();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTTR:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtTestRev(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.InstTaskSwtTestRev();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTTEP:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtTestRep(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.InstTaskSwtTestRep();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTTD:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtTestDwel((UInt16)tStruct.iVal1, (UInt16)tStruct.iVal2, (UInt16)tStruct.iVal3);
                    } else {
                        UInt16 u1 = 0, u2 = 0, u3 = 0;
                        gdGetData.InstTaskSwtTestDwel(ref u1, ref u2, ref u3);
                        tStruct.iVal1 = u1;
                        tStruct.iVal2 = u2;
                        tStruct.iVal3 = u3;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTTS:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtTestSlew(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.InstTaskSwtTestSlew();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTTV:
                    if (tStruct.iDirection == 0) {
                        // Switch test setpoints are indexed by iIndex on both read and write.
                        tStruct.iError = sdSetData.InstTaskSwtTestSetp(tStruct.iIndex, tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.InstTaskSwtTestSetp(tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTSTT:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtStrtDeb(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.InstTaskSwtStrtDeb();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTSTD:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtStrtDwel((UInt16)tStruct.iVal1, (UInt16)tStruct.iVal2, (UInt16)tStruct.iVal3);
                    } else {
                        UInt16 u1 = 0, u2 = 0, u3 = 0;
                        gdGetData.InstTaskSwtStrtDwel(ref u1, ref u2, ref u3);
                        tStruct.iVal1 = u1;
                        tStruct.iVal2 = u2;
                        tStruct.iVal3 = u3;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTSTS:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtStrtSlew(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.InstTaskSwtStrtSlew();
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTSTV:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTaskSwtStrtSetp(tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.InstTaskSwtStrtSetp();
                    }
                    break;

                // Writing the MAC address requires the configuration password. The address is read
                // from cBlock like the range strings, and an empty string leaves iError untouched.
                // Without the password the command fails with SCPIERR_BADPWD.
                case GetData_SCPI.SCPICMD_INST_SCPIMAC:
                    if (tStruct.iDirection == 0) {
                        if (bHaveCFGPWD) {
                            try {
                                string sDestAddr;
                                // sDestAddr will be build here (next 4 lines read a Hab string and save it into it)
                                byte* bAddr = tStruct.cBlock;
                                byte[] bStr = new byte[64];
                                int iCounter = 0;
                                // count chars, max 64
                                while ((*bAddr != 0) && (iCounter < 64)) {
                                    bStr[iCounter++] = *bAddr;
                                    bAddr = bAddr + 1;
                                }
                                if (iCounter > 0) {
                                    sDestAddr = System.Text.Encoding.ASCII.GetString(bStr, 0, iCounter);
                                    tStruct.iError = sdSetData.InstMac(sDestAddr);
                                }
                            } catch { }
                        } else {
                            tStruct.iError = SCPIERR_BADPWD;
                        }
                    } else {
                        // MAC query needs no password. The text is copied into cBlock, truncated
                        // to icBlockLen - 1 bytes and NUL-terminated.
                        byte[] bStr = new byte[64];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;
                        try {
                            // sDestAddr will be build here (next 4 lines read a Hab string and save it into it)
                            string sDestAddr = gdGetData.InstMac();
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length); //see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        //zero termination
                        *bTarget = 0;
                    }
                    break;

                case GetData_SCPI.SCPICMD_EMU_SCPIOPTENA:
                    if (tStruct.iDirection == 0) {
                        // The option value to enable arrives in dVal1 and is converted to UInt32.
                        // On query, iIndex selects the option and the result comes back in dVal1.
                        tStruct.iError = sdSetData.InstOptEnab((UInt32)tStruct.dVal1);
                    } else {
                        tStruct.dVal1 = (Int32)gdGetData.InstOptEnab((UInt32)tStruct.iIndex);
                    }
                    break;

                // Accepted and ignored: no device call is made in either direction.
                case GetData_SCPI.SCPICMD_EMU_SCPIFWIN:
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPISENS:
                    // Sensor information is read-only here. Writes to the sensor commands are
                    // accepted with no effect.
                    if (tStruct.iDirection == 0) {
                        //ignore
                    } else {
                        byte[] bStr = new byte[64];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;

                        try {
                            // sDestAddr will be build here 
                            string sDestAddr = gdGetData.InstSens((byte)tStruct.iIndex);
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            // Same bound as the other text copies, written as one loop condition:
                            // stop at the string length, the byte count or icBlockLen - 1,
                            // whichever is smallest.
                            while ((iCounter < (sDestAddr.Length) &&
                                   iCounter < (bStr.Length) &&
                                   iCounter < (tStruct.icBlockLen - 1))) {
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        //zero termination
                        *bTarget = 0;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPISENSS:
                    if (tStruct.iDirection == 0) {
                        // ignore
                    } else {
                        int s1 = 0, s2 = 0, s3 = 0;
                        // The second index is passed one higher than received, so iIndex2 0 asks
                        // for entry 1. The three results are narrowed to short.
                        gdGetData.InstSensCald((byte)tStruct.iIndex, (byte)(tStruct.iIndex2 + 1), ref s1, ref s2, ref s3);
                        tStruct.iVal1 = (short)s1;
                        tStruct.iVal2 = (short)s2;
                        tStruct.iVal3 = (short)s3;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPISENSF:
                    if (tStruct.iDirection == 0) {
                        // ignore
                    } else {
                        gdGetData.InstSensFull((byte)tStruct.iIndex, ref tStruct.dVal1, ref tStruct.dVal2);
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPISENSFL:
                    if (tStruct.iDirection == 0) {
                        // Full-scale limits are writable per sensor (iIndex): an integer in iVal1
                        // and two doubles in dVal1 and dVal2. The query fills the same fields by
                        // reference.
                        tStruct.iError = sdSetData.InstSensFullLim((byte)tStruct.iIndex, tStruct.iVal1, tStruct.dVal1, tStruct.dVal2);
                    } else {
                        gdGetData.InstSensFullLim((byte)tStruct.iIndex, ref tStruct.iVal1, ref tStruct.dVal1, ref tStruct.dVal2);
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPISENSL:
                    if (tStruct.iDirection == 0) {
                        // ignore
                    } else {
                        // Always answers 1, whatever sensor index is asked for.
                        tStruct.iVal1 = (short)1;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPISENSSN:
                    if (tStruct.iDirection == 0) {
                        // ignore
                    } else {
                        tStruct.iVal1 = gdGetData.InstSensSn(tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPISENSU:
                    if (tStruct.iDirection != 0) {
                        byte[] bStr = new byte[64];
                        int iCounter = 0;
                        string sDestAddr = "";
                        double d1 = 0;
                        double d2 = 0;
                        byte* bTarget = tStruct.cBlock;

                        try {
                            // One call returns both the unit text and two limit values. The
                            // doubles go into dVal1/dVal2 before the text is copied, so they are
                            // set even if the copy is cut short.
                            gdGetData.InstLim((byte)tStruct.iIndex, ref sDestAddr, ref d1, ref d2);
                            tStruct.dVal1 = d1;
                            tStruct.dVal2 = d2;
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length);//see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        //zero termination
                        *bTarget = 0;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPIVERS:
                    if (tStruct.iDirection != 0) {
                        byte[] bStr = new byte[256];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;

                        try {
                            // sDestAddr will be build here 
                            string sDestAddr = gdGetData.InstVers(tStruct.iIndex);
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length);//see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }


                        //zero termination
                        *bTarget = 0;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPISN:
                    if (tStruct.iDirection == 0) {
                        // Writing the serial number requires the configuration password. The write
                        // is made only when dVal1 is not negative, and the value taken from iVal1
                        // is passed as UInt32.
                        if (bHaveCFGPWD) {
                            if (tStruct.dVal1 >= 0) {
                                sdSetData.InstSN((UInt32)tStruct.iVal1);
                            }
                        } else {
                            tStruct.iError = SCPIERR_BADPWD;
                        }
                    } else {
                        // The serial number for iIndex comes back in iVal1 as Int32.
                        tStruct.iVal1 = (Int32)gdGetData.InstSN(tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPICAT:
                    if (tStruct.iDirection != 0) {
                        byte[] bStr = new byte[64];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;
                        try {
                            // sDestAddr will be build here 
                            string sDestAddr = "";
                            gdGetData.InstCat(ref sDestAddr);
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length);//see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        //zero termination
                        *bTarget = 0;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INST_SCPICATA:
                    if (tStruct.iDirection != 0) {
                        byte[] bStr = new byte[64];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;
                        try {
                            // sDestAddr will be build here 
                            string sDestAddr = "";
                            gdGetData.InstCatAll(ref sDestAddr);
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length);//see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        //zero termination
                        *bTarget = 0;
                    }
                    break;

                case GetData_SCPI.SCPICMD_INSTTASK_SCPISWTSN:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.InstTask((UInt32)tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = (Int32)gdGetData.InstTask();
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISVALA:
                    if (tStruct.iDirection == 0) {
                        // Valve abort, start and accept are write-only actions. The clear and
                        // enable commands below are accepted with no effect.
                        sdSetData.CalPresValvAbor();
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISVALCL:
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISVALE:
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISVALS:
                    if (tStruct.iDirection == 0) {
                        // Valve start runs only when the written value is 1. Any other value is
                        // ignored without an error.
                        if (tStruct.iVal1 == 1) {
                            sdSetData.CalPresValvStar();
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISVALQ:
                    if (tStruct.iDirection != 0) {
                        byte b1 = 0, b2 = 0;
                        UInt32 ui1 = 0;
                        // The two indices are passed in by reference as bytes. The UInt32 result
                        // is returned as a double in dVal1.
                        b1 = (byte)tStruct.iIndex;
                        b2 = (byte)tStruct.iIndex2;
                        gdGetData.CalPresValvVal(ref b1, ref b2, ref ui1);
                        tStruct.dVal1 = (double)ui1;
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISAMP:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.CalPresSamp();
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISPOIN:
                    if (tStruct.iDirection != 0) {
                        // Reading the calibration point requires the calibration password. A
                        // failed attempt reports SCPIERR_BADPWD and clears the flag again.
                        if (bHaveCalPWD) {
                            tStruct.dVal1 = gdGetData.CalPresPoin();
                        } else {
                            tStruct.iError = SCPIERR_BADPWD;
                            bHaveCalPWD = false;
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISACC:
                    if (tStruct.iDirection == 0) {
                        // Accept runs only when bVal1 is 1. Only then is the calibration password
                        // checked, so other values are ignored and do not clear the password.
                        if (tStruct.bVal1 == 1) {
                            if (bHaveCalPWD) {
                                sdSetData.CalPresAcc();
                            } else {
                                tStruct.iError = SCPIERR_BADPWD;
                                bHaveCalPWD = false;
                            }
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISABOR:
                    if (tStruct.iDirection == 0) {
                        sdSetData.CalPresAbor();
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPISVAL:
                    if (tStruct.iDirection == 0) {
                        if (bHaveCalPWD) {
                            // The value is cached locally only for indices 0 to 2, but it is
                            // passed to the device for any index, narrowed to a byte. The device's
                            // result becomes iError.
                            if (tStruct.iIndex >= 0 && tStruct.iIndex < 3) {
                                dCalValues[tStruct.iIndex] = tStruct.dVal1;
                            }
                            tStruct.iError = sdSetData.CalPresVal((byte)tStruct.iIndex, tStruct.dVal1);
                        } else {
                            tStruct.iError = SCPIERR_BADPWD;
                            bHaveCalPWD = false;
                        }
                    } else {
                        // The query answers from the local cache and not from the device. Index 3
                        // or a negative index returns 0, and an index that was never written
                        // returns 0.0. Without the password it fails with SCPIERR_BADPWD.
                        if (bHaveCalPWD) {
                            if (tStruct.iIndex >= 0 && tStruct.iIndex < 3) {
                                tStruct.dVal1 = dCalValues[tStruct.iIndex];
                            } else {
                                tStruct.dVal1 = 0;
                            }
                        } else {
                            tStruct.iError = SCPIERR_BADPWD;
                            bHaveCalPWD = false;
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPIZVALV:
                    if (tStruct.iDirection == 0) {
                        sdSetData.CalPresZeroValv((byte)tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.CalPresZeroValv();
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPIZVALS:
                    if (tStruct.iDirection == 0) {
                        sdSetData.CalPresZeroValvStat((byte)tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.CalPresZeroValvStat();
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPIZAUTO:
                    if (tStruct.iDirection == 0) {
                        // Any written value other than 1 is passed as 0, so 2 turns auto-zero off.
                        if (tStruct.iVal1 == 1) {
                            sdSetData.CalPresZeroAuto(1);
                        } else {
                            sdSetData.CalPresZeroAuto(0);
                        }
                    } else {
                        tStruct.dVal1 = gdGetData.CalPresZeroAuto();
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPIZREF:
                    if (tStruct.iDirection == 0) {
                        if (tStruct.iVal1 == 1) {
                            sdSetData.CalPresZeroRef(1);
                        } else {
                            sdSetData.CalPresZeroRef(0);
                        }
                    } else {
                        tStruct.iVal1 = gdGetData.CalPresZeroRef();
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPIZAUTOV:
                    if (tStruct.iDirection == 0) {
                        // Any nonzero dVal1 means on. The boolean getter is reported back as 1.0
                        // or 0.0.
                        sdSetData.CalPresZeroAutoVal(tStruct.dVal1 == 0 ? false : true);
                    } else {
                        if (gdGetData.CalPresZeroAutoVal()) {
                            tStruct.dVal1 = 1.0;
                        } else {
                            tStruct.dVal1 = 0.0;
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPIZTIM:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.CalPresZeroTime(tStruct.iVal1);
                    } else {
                        double d1 = 0;
                        gdGetData.CalPresZeroTime(ref d1);
                        // The zero time comes back as a double and is cast to int, dropping the
                        // fraction: 12.9 is reported as 12.
                        tStruct.iVal1 = (int)d1;
                    }
                    break;

                case GetData_SCPI.SCPICMD_CALPRES_SCPIZTIMS:
                    if (tStruct.iDirection == 0) {
                        // Any nonzero iVal1 enables it, and the query reports 1 or 0.
                        sdSetData.CalPresZeroTimeStat(tStruct.iVal1 == 0 ? false : true);
                    } else {
                        if (gdGetData.CalPresZeroTimeStat()) {
                            tStruct.iVal1 = 1;
                        } else {
                            tStruct.iVal1 = 0;
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_EMU_SCPIUPRES:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.UnitPres(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.UnitPres();
                    }
                    break;

                // Custom unit definition: iIndex selects the entry, cBlock holds its name (up to
                // 64 bytes, NUL-terminated) and dVal1 its factor. An empty name makes no change.
                case GetData_SCPI.SCPICMD_UNIT_SCPIPRESD:
                    if (tStruct.iDirection == 0) {
                        try {
                            // sDestAddr2Send will be build here (next 4 lines read a Hab string and save it into it)
                            byte* bAddr = tStruct.cBlock;
                            byte[] bStr = new byte[64];
                            int iCounter = 0;
                            // count chars, max 64
                            while ((*bAddr != 0) && (iCounter < 64)) {
                                bStr[iCounter++] = *bAddr;
                                bAddr = bAddr + 1;
                            }
                            if (iCounter > 0) {
                                string sDestAddr = System.Text.Encoding.ASCII.GetString(bStr, 0, iCounter);
                                sdSetData.UnitPresDef(tStruct.iIndex, sDestAddr, tStruct.dVal1);
                            }
                        } catch { }
                    } else {
                        byte[] bStr = new byte[64];
                        int iCounter = 0;
                        string sDestAddr = "";
                        byte* bTarget = tStruct.cBlock;
                        try {
                            double d1 = 0;
                            // Name and factor are read together. dVal1 is set before the name is
                            // copied into cBlock under the usual length limit.
                            gdGetData.UnitPresDef(tStruct.iIndex, ref sDestAddr, ref d1);
                            tStruct.dVal1 = d1;

                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length);//see zero termination
                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) { //for zero termination
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        //zero termination
                        *bTarget = 0;
                    }
                    break;

                    case GetData_SCPI.SCPICMD_UNIT_SCPICONV:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.UnitConv();
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPPPM:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagPPM();
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIPRTCM:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagPRTCM();
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIPRTBR:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagPRTBrid();
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIPRTF:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagRPTFreq();
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIPRTC:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagRPTCoun();
                    }
                    break;

                    case GetData_SCPI.SCPICMD_DIAG_SCPIPRTO:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagRPTDiod();
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIADCSV:
                    if (tStruct.iDirection != 0) {
                        // Slow A/D channel values and counts are selected by iIndex narrowed to a
                        // byte. The fast A/D queries take no index.
                        tStruct.dVal1 = gdGetData.DiagAtodSlowVal((byte)tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIADCSC:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagAtodSlowCoun((byte)tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIADCFV:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagAtodFastVal();
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIADCFC:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagAtodFastCoun();
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIDAC:
                    if (tStruct.iDirection == 0) {
                        // Valve drive is addressed by iIndex, and the written value is narrowed to
                        // a byte.
                        sdSetData.DiagContValv(tStruct.iIndex, (byte)tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.DiagContValv(tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPIDACI:
                    if (tStruct.iDirection != 0) {
                        tStruct.dVal1 = gdGetData.DiagContSetpCoun();
                    }
                    break;

                case GetData_SCPI.SCPICMD_DIAG_SCPISONSO:
                    if (tStruct.iDirection != 0) {
                        // Only indices 0 and 1 are answered. For any other index dVal1 keeps
                        // whatever the parser put in it.
                        if ((tStruct.iIndex == 0) || (tStruct.iIndex == 1)) {
                            tStruct.dVal1 = gdGetData.DiagContPWM((byte)tStruct.iIndex);
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPISAVE:
                    if (tStruct.iDirection == 0) {
                        // Save slots are addressed by iIndex on both read and write.
                        tStruct.iError = sdSetData.SystSave(tStruct.iIndex, tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SystSave(tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPIOPER:
                    if (tStruct.iDirection != 0) {
                        tStruct.iVal1 = gdGetData.SystOper(tStruct.iIndex);
                    }
                    break;

                case GetData_SCPI.SCPICMD_CONT_SCPIID:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.ControllerIdentity((byte)tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.ControllerIdentity();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPIKLOC:
                    if (tStruct.iDirection == 0) {
                        sdSetData.SystKloc((byte)tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SystKloc();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPISET:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SystSet(tStruct.iVal1, tStruct.dVal1);
                    } else {
                        int i1 = 0;
                        // The integer part goes back through a local into iVal1, and the double is
                        // written straight into dVal1.
                        gdGetData.SystSet(ref i1, ref tStruct.dVal1);
                        tStruct.iVal1 = i1;
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPISDAT:
                    if (tStruct.iDirection == 0) {
                        // Date and time each carry three UInt16 parts in iVal1..iVal3. On query
                        // they are cast back to Int16 for the struct fields.
                        tStruct.iError = sdSetData.SystDate((UInt16)tStruct.iVal1, (UInt16)tStruct.iVal2, (UInt16)tStruct.iVal3);
                    } else {
                        UInt16 u1 = 0, u2 = 0, u3 = 0;
                        gdGetData.SystDate(ref u1, ref u2, ref u3);
                        tStruct.iVal1 = (Int16)u1;
                        tStruct.iVal2 = (Int16)u2;
                        tStruct.iVal3 = (Int16)u3;
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPISTIM:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SystTime((UInt16)tStruct.iVal1, (UInt16)tStruct.iVal2, (UInt16)tStruct.iVal3);
                    } else {
                        UInt16 u1 = 0, u2 = 0, u3 = 0;
                        gdGetData.SystTime(ref u1, ref u2, ref u3);
                        tStruct.iVal1 = (Int16)u1;
                        tStruct.iVal2 = (Int16)u2;
                        tStruct.iVal3 = (Int16)u3;
                    }
                    break;

                    case GetData_SCPI.SCPICMD_SYST_SCPICOMS:
                    if (tStruct.iDirection == 0) {
                        sdSetData.SystCommSerCont(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SystCommSerCont();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPICOMSX:
                    if (tStruct.iDirection == 0) {
                        // Only exactly 1 turns XON/XOFF or RTS on. Any other written value turns
                        // it off, and queries report 1 or 0.
                        sdSetData.SystCommSerContXonx(tStruct.iVal1 == 1 ? true : false);
                    } else {
                        tStruct.iVal1 = gdGetData.SystCommSerContXonx() ? (short)1 : (short)0;
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPICOMSR:
                    if (tStruct.iDirection == 0) {
                        sdSetData.SystCommSerContRTS(tStruct.iVal1 == 1 ? true : false);
                    } else {
                        tStruct.iVal1 = gdGetData.SystCommSerContRTS() ? (short)1 : (short)0;
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPICOMSB:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SystCommSerBaud(tStruct.iVal1);
                    } else {
                        // Baud rate is written from iVal1 but read back as a double in dVal1. The
                        // GPIB address below is written from iVal1 and read into dVal1 in the same
                        // way.
                        tStruct.dVal1 = gdGetData.SystCommSerBaud();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPICOMSP:
                    if (tStruct.iDirection == 0) {
                        sdSetData.SystCommSerTypePar(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SystCommSerTypePar();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPICOMGS:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SystCommGpibSelfAddr((UInt32)tStruct.iVal1);
                    } else {
                        tStruct.dVal1 = gdGetData.SystCommGpibSelfAddr();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPICOMU:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SystCommUsb(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SystCommUsb();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPIAREA:
                    if (tStruct.iDirection == 0) {
                        tStruct.iError = sdSetData.SystArea(tStruct.iVal1);
                    } else {
                        tStruct.iVal1 = gdGetData.SystArea();
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPIPASCD:
                    if (tStruct.iDirection == 0) {
                        // Disable command. One fixed value in uiVal1 drops the calibration
                        // password and tells the device. A second fixed value, checked in iVal1
                        // and not in uiVal1, drops the configuration password. Anything else fails
                        // with SCPIERR_CONFLICT.
                        if (tStruct.uiVal1 == 2317100) {
                            bHaveCalPWD = false;
                            sdSetData.SystPassCDIS();
                        } else if (tStruct.iVal1 == 1129) {
                            bHaveCFGPWD = false;
                        } else {
                            tStruct.iError = SCPIERR_CONFLICT;
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPIPASECN:
                    if (tStruct.iDirection == 0) {
                        // Enable command. The configuration password is checked locally and
                        // replaces any calibration access. Any other value clears configuration
                        // access and is sent to the device as a calibration password, and the
                        // device's status decides whether bHaveCalPWD is set or SCPIERR_BADPWD is
                        // returned.
                        if (tStruct.uiVal1 == 1129) {
                            bHaveCalPWD = false;
                            bHaveCFGPWD = true;
                            sdSetData.SystPassCDIS(); //not allowed to access calib settings
                        } else {
                            bHaveCFGPWD = false;
                            sdSetData.SystPassCEN(tStruct.uiVal1);
                            if (gdGetData.SystPassCenStat() == 1) {
                                bHaveCalPWD = true;
                            } else {
                                tStruct.iError = SCPIERR_BADPWD;
                                bHaveCalPWD = false;
                            }
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPIPASECS:
                    if (tStruct.iDirection != 0) {
                        // Reports the device's calibration-password status, but forces 1 while the
                        // configuration password is held.
                        tStruct.iVal1 = gdGetData.SystPassCenStat();
                        if (bHaveCFGPWD) {
                            tStruct.iVal1 = 1;
                        }
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPIREM:
                    if (tStruct.iDirection == 0) {
                        // The remote and remote-with-lockout writes both enter remote mode. The
                        // lockout variant also enables local lockout first.
                        SetRemoteMode(true);
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPIRWLS:
                    if (tStruct.iDirection == 0) {
                        LocalLockoutMode(true);
                        SetRemoteMode(true);
                    }
                    break;

                // Accepted and ignored. The same holds for SYST_SCPILOC and SYST_SCPITIME below.
                case GetData_SCPI.SCPICMD_INST_SCPIHWREV:
                    // deprecated
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPILOC:
                    break;
                    
                case GetData_SCPI.SCPICMD_SYST_SCPILOCK:
                    // The local and local-lockout-release writes leave remote mode. The release
                    // variant also ends local lockout first.
                    if (tStruct.iDirection == 0) {
                        SetRemoteMode(false);
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPILOCKS:
                    if (tStruct.iDirection == 0) {
                        LocalLockoutMode(false);
                        SetRemoteMode(false);
                    }
                    break;

                case GetData_SCPI.SCPICMD_SYST_SCPITIME:
                    break;

                case GetData_SCPI.SCPICMD_SCPIIDN:
                    // Identity reply: fixed maker and model text, then the serial number and the
                    // version string of index 0, comma-separated and copied into cBlock cut to
                    // icBlockLen - 1 bytes plus a NUL.
                    if (tStruct.iDirection != 0) {
                        string IdString = "";
                        // These two getters run outside the try block, so any exception they throw
                        // leaves this callback before cBlock is written.
                        IdString = gdGetData.InstVers(0);
                        String IdSN = (gdGetData.InstSN(0)).ToString();

                        byte[] bStr = new byte[256];
                        int iCounter = 0;
                        byte* bTarget = tStruct.cBlock;
                        try {
                            string sDestAddr = "*IDN Example Instruments," + "PACE5000," + IdSN + "," + IdString;
                            bStr = System.Text.Encoding.ASCII.GetBytes(sDestAddr);
                            int iSize = Math.Min(sDestAddr.Length, bStr.Length);//see zero adding

                            iSize = Math.Min(iSize, (tStruct.icBlockLen - 1));
                            while (iCounter < iSize) {
                                *bTarget = bStr[iCounter++];
                                bTarget = bTarget + 1;
                            }
                        } catch { }

                        // zero termination
                        *bTarget = 0;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Character source handed to SCPI_DLL_parseSCPI through handleEOL. Each call reads one
        /// more byte from the port, turns carriage return into line feed, and appends it to the
        /// native buffer.
        /// </summary>
        void getAndQueueChar() {
            int iChar = GetRemoteByte();
            if (iChar == 0x0D) {
                iChar = 0x0A;
            }
            SCPI_DLL_PutInBuffer((Int16)iChar);
        }

        /// <summary>
        /// Ends the current line for the native parser by appending the end-of-line value and then
        /// parsing. Parser calls it while holding LockDLL with this port's parser selected. Parsing
        /// invokes handleSCPIMessage for each command and may pull further bytes through
        /// getAndQueueChar.
        /// </summary>
        void handleEOL(ref SCPI_TransitStruct tStruct, CallBackTS myCallBack, CallBackGC cbGetQChar) {
            //prepare EOL
            SCPI_DLL_PutInBuffer(522);
            //parse SCPI buffer
            SCPI_DLL_parseSCPI(ref tStruct, myCallBack, cbGetQChar);
        }

        /// <summary>
        /// Collects the native reply character by character until a 0 comes back. A non-empty reply
        /// is sent as one message with the port terminator, and the parser is then readied for the
        /// next command whether or not anything was sent.
        /// </summary>
        void txBuffer() {
            //empty buffer in case of error codes
            char cDummy;
            string sAnswer = "";
            // Strings are concatenated one character at a time, so the reply is rebuilt on each
            // step. The loop ends at the first 0 character.
            while ((cDummy = SCPI_DLL_getFromBuff()) > 0x00) {
                sAnswer = sAnswer + cDummy;
            }
            if (sAnswer.Length > 0) {
                PutRemoteMsg(sAnswer);
                PutRemoteTerminator();
            }
            SCPI_DLL_PrepareNewCommand();
        }

        /// <summary>
        /// Blocking read of one byte from this instance's port, normalised so that unexpected
        /// control or high bytes become line feed. A run of line feeds is collapsed into one, so
        /// "AB\r\n" yields A, B and a single LF. A failed read returns 0.
        /// </summary>
        protected override char GetRemoteByte() {
            char cByte = (char)0;
            do {
                try {
                    // Each port type reads from its own driver object, and the result is cast to
                    // char.
                    switch (eParserPort) {
                        case enParserPorts.eppIEEE:
                            cByte = (char)Program.mIEEE488.GetRxData();
                            break;
                        case enParserPorts.eppRS232:
                            cByte = (char)Program.mSerial.GetRxData();
                            break;
                        case enParserPorts.eppUSB:
                            cByte = (char)Program.mUsb.GetRxData();
                            break;
                        case enParserPorts.eppVXI:
                            cByte = (char)Program.mVxi.GetRxData();
                            break;
                        case enParserPorts.eppTCP:
                            cByte = (char)Program.mTcp.GetRxData();
                            break;
                    }

                    switch (eParserPort) {
                        case enParserPorts.eppVXI:
                        case enParserPorts.eppTCP:
                            // VXI and TCP keep printable bytes from 0x20 to 0x7F and the control
                            // bytes 1, 2, 3, 6, 7 and 8. Every other byte, including CR and
                            // anything above 0x7F, becomes a line feed.
                            if (cByte < 0x20 || cByte > 0x7F) {
                                switch ((int)cByte) {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 6:
                                    case 7:
                                    case 8:
                                        break;

                                    default:
                                        cByte = (char)0x0A;
                                        break;
                                }
                            }
                            break;

                        case enParserPorts.eppIEEE:
                            // IEEE keeps printable bytes and 0x03, 0x06, 0x07, 0x08 and 0x09.
                            // Every other control or high byte, including CR, becomes a line feed.
                            if ((cByte < 0x20 || cByte > 0x7F)) {
                                switch (cByte) {
                                    case (char)0x3:
                                    case (char)0x6: {
                                            break;
                                        }
                                    default:
                                        switch ((int)cByte) {
                                            case 0x03:
                                            case 0x06:
                                            case 0x07:
                                            case 0x08:
                                            case 0x09:
                                                break;

                                            default:
                                                cByte = (char)0x0A;
                                                break;
                                        }
                                        break;
                                }
                            }
                            break;

                        default:
                            // RS-232, USB and any other port map every control byte and every byte
                            // above 0x7F to line feed. This is why ACK, BELL and backspace never
                            // reach Parser from these ports.
                            if (cByte < 0x20 || cByte > 0x7F) {
                                cByte = (char)0x0A;
                            }
                            break;
                    }
                } catch {
                    // Any exception from the driver or the mapping ends the loop at once and
                    // returns 0, which Parser drops as an unknown control byte.
                    cByte = (char)0x00;
                    break;
                }
            } while ((cByte == (char)0xA) && (cLastChar == (char)0xA));
            // Remembers the returned byte for the next call's line-feed collapsing.
            cLastChar = cByte;
            return cByte;
        }
    }
}
