/*
 * Emulates the remote command interface of a pressure instrument on one port (RS232, USB or IEEE),
 * serving it from a dedicated thread. The constructor starts that thread and waits briefly for it
 * to pick the emulation mode. In computer mode the thread reads single control bytes and replies
 * to pressure requests. In printer mode nothing is read, and each new reading passed to
 * setSignalState is pushed out unasked. Replies are built by getAndSendPressure from a signed,
 * fixed-width pressure string and a terminator.
 */
using System;
using System.Windows.Forms;
using System.Threading;


namespace DPI.CommandParser
{
    public class Emulate140 : GenericParser
    {
        /// <summary>
        /// Static, so every instance shares it: the constructor blocks on it until the thread's
        /// Parser method signals that the mode is set.
        /// </summary>
        private static AutoResetEvent autoEvent = new AutoResetEvent(false);
        protected static Object SignalLockDLL = new Object();

        /// <summary>
        /// Set once by Parser from the instrument's setting for the port; IEEE and unknown ports
        /// always use computer mode.
        /// </summary>
        eDPI141MODE eDpi141Mode;

        protected override void reset_emulator()
        {
            base.reset_emulator();
        }

        override public void setSignalState(eSignalStates eNewState)
        {
            // In printer mode a fresh reading is sent unasked, before the base class records the
            // new state.
            if (eNewState == eSignalStates.haveReading)
            {
                if(eDpi141Mode == eDPI141MODE.PRINTER)
                    getAndSendPressure();
            }
            base.setSignalState(eNewState);
        }
  
        GetData gdGetData = new GetData();
        SetData sdSetData = new SetData();


        public Emulate140(enParserPorts eParam)
        {
            eParserPort = eParam;

            tEmulate = new Thread(new ThreadStart(this.Parser));
            if (eParserPort == enParserPorts.eppIEEE || eParserPort == enParserPorts.eppUSB)
                tEmulate.Priority = ThreadPriority.Highest;

            // Reset before the thread starts so an earlier Set cannot release this wait; after
            // 3000 ms the constructor returns even without a signal.
            autoEvent.Reset();
            tEmulate.Start();
            autoEvent.WaitOne(3000, false);
        }


        public void Parser()
        {
            int ch = 0x0a;
            switch (eParserPort)
            {
                case enParserPorts.eppRS232:
                    eDpi141Mode = Program.MyInstrument.GetDPI141Mode((int)eCommunicationsType.RS232);
                    break;
                case enParserPorts.eppUSB:
                    eDpi141Mode = Program.MyInstrument.GetDPI141Mode((int)eCommunicationsType.USB);
                    break;
                case enParserPorts.eppIEEE:
                default:
                    eDpi141Mode = eDPI141MODE.COMPUTER;
                     break;
            }

            // Signalled only after eDpi141Mode is assigned, so a constructor released by this
            // signal sees the final mode.
            bReady = true;
            autoEvent.Set();

            while (!bShutdown)
            {
                // The mode is never re-read inside the loop, so changing it needs a new instance.
                if (eDpi141Mode == eDPI141MODE.COMPUTER)
                {
                    // 140 only responds to commands in computer mode
                    ch = GetRemoteByte();
                    terminatorType = getTerminator();
                    // Bytes of 0x20 and above, and control bytes without a case, are read and
                    // dropped.
                    if (ch < 0x20)
                    {
                        switch (ch)
                        {
                            case (int)ESENDCMDIEEE.SEND_READING:
                                continue;
                            case (int)ESENDCMDIEEE.SEND_FAULT_CODE:
                                continue;
                            case (int)ESENDCMDIEEE.SEND_FULLSCALE:
                                continue;
                            case (int)ESENDCMDIEEE.REMOTE_0:
                                sdSetData.RemoteMode(false);
                                continue;
                            case (int)ESENDCMDIEEE.REMOTE_1:
                                sdSetData.RemoteMode(true);
                                continue;
                            case (int)ESENDCMDIEEE.SEND_SELECTED_PV:
                            case (int)ESENDCMDIEEE.SEND_SELECTED_SV:
                                getAndSendPressure();
                                continue;
                        }
                    }
                }
                else
                {
                    // Printer mode has nothing to read, so the loop only polls bShutdown every
                    // half second.
                    Thread.Sleep(500); // sleep to take the load off windows (and speed up function)
                    continue;
                }
            }
            bReady = false;
        }
       
        /// <summary>
        /// Request pressure and send it via parser
        /// </summary>
        private void getAndSendPressure()
        {
            double drawnValue;
            drawnValue = gdGetData.Pressure();
            // The sign is sent first, so zero goes out as "+".
            if (drawnValue < 0.0)
            {
                PutRemoteMsg("-");
            }
            else
            {
                PutRemoteMsg("+");
            }

            // The format keeps seven digits and moves the decimal point as the value grows:
            // -123.4567 sends "-", then "123.457"; 5 sends "+5.00000".
            drawnValue = Math.Abs(drawnValue);
            // Values over 999999 are clamped to "999999. ", which keeps the reply the same length
            // as "000000." plus one trailing space.
            if (drawnValue > 999999.0){
                PutRemoteMsg("999999. ");
            }
            else if (drawnValue > 99999.0)
            {
                PutRemoteMsg(drawnValue.ToString("000000."));
            }
            else if (drawnValue > 9999.0)
            {
                PutRemoteMsg(drawnValue.ToString("00000.0"));
            }
            else if (drawnValue > 999.0)
            {
                PutRemoteMsg(drawnValue.ToString("0000.00"));
            }
            else if (drawnValue > 99.0)
            {
                PutRemoteMsg(drawnValue.ToString("000.000"));
            }
            else if (drawnValue > 9.0)
            {
                PutRemoteMsg(drawnValue.ToString("00.0000"));
            }
            else
            {
                PutRemoteMsg(drawnValue.ToString("0.00000"));
            }
            PutRemoteTerminator();
        }
    }
}
