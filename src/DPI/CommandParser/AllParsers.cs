
/*
 * Builds one command parser for each of the five communication ports, then passes instrument
 * events on to every parser it built. startParsers walks the port slots in order, asks the
 * instrument which protocol that port uses, and stores a matching emulator in gpParserList.
 * stopParsers aborts each parser's tEmulate thread. Each Signal method sends its signal state
 * through updateParsers, and both of those loops skip slots that hold no parser.
 */
namespace DPI.CommandParser
{
    public class AllParsers
    {
        public bool BParserRunning { get; set; }
        /// <summary>
        /// Indexed by the enParserPorts value cast to int, so the size of 5 must match the loop
        /// bound in startParsers.
        /// </summary>
        private GenericParser[] gpParserList = new GenericParser[5];

        public AllParsers()
        {
        }

        public void startParsers()
        {
            ePROTOCOL eProtocol = ePROTOCOL.DPI142_150;

            // The loop index is cast to enParserPorts, so slot i holds the parser for the port
            // whose enum value is i.
            for(int i = 0; i < 5; i++)
            {
                switch( (GenericParser.enParserPorts)i )
                {
                    case GenericParser.enParserPorts.eppRS232:
                        eProtocol = Program.MyInstrument.GetRS232Protocol();
                        break;
                    case GenericParser.enParserPorts.eppIEEE:
                        eProtocol = Program.MyInstrument.GetIEEE488Protocol();
                        break; 
                    case GenericParser.enParserPorts.eppUSB:
                        eProtocol = Program.MyInstrument.GetUSBProtocol();
                        break;
                    case GenericParser.enParserPorts.eppVXI:
                        eProtocol = Program.MyInstrument.GetEthernetProtocol();
                        break;
                    // VXI and TCP both read the Ethernet protocol setting, so those two slots
                    // always get the same kind of parser.
                    case GenericParser.enParserPorts.eppTCP:
                        eProtocol = Program.MyInstrument.GetEthernetProtocol();
                        break;
                    
                    default:
                        eProtocol = ePROTOCOL.DPI142_150;
                        break;                        
                }

                switch (eProtocol)
                {
                    case ePROTOCOL.DPI142_150:
                        gpParserList[i] = new DPI.CommandParser.EmulateSCPI_142.EmulateSCPI_142( (GenericParser.enParserPorts)i );
                        break;

                    case ePROTOCOL.DPI141:
                        gpParserList[i] = new Emulate140( (GenericParser.enParserPorts)i );
                        break;

                    case ePROTOCOL.SCPI:
                        gpParserList[i] = new DPI.CommandParser.SCPI.EmulateSCPI( (GenericParser.enParserPorts)i );
                        break;

                    // A protocol outside these three cases assigns nothing, so slot i keeps what
                    // it held before, which is null on the first start.
                    default:    //  Not that you should ever get here.
                        break;

                }
            }

            // Set only after every slot has been visited.
            BParserRunning = true;
        }

        public void stopParsers()
        {
            foreach( GenericParser iter in gpParserList)
            {
                if (iter != null)
                {
                    // Thread.Abort raises ThreadAbortException inside each parser thread, and
                    // empty slots are skipped.
                    iter.tEmulate.Abort();
                }
            }
            this.BParserRunning = false;
        }

        protected void updateParsers(GenericParser.eSignalStates eState)
        {
            foreach (GenericParser iter in gpParserList)
            {
                if (iter != null)
                {
                    iter.setSignalState(eState);
                }
            }
        }


            /* Govt functions, after they're done, go to the parsers to update, changed by other commands, etc.*/

        public void SignalRangeChangeComplete()
        {
            updateParsers(GenericParser.eSignalStates.RangeChangeComplete);
        }

        public void SignalReadingAvailable()
        {
            updateParsers(GenericParser.eSignalStates.haveReading);         
        }

        public void SignalZeroStarted()
        {
            updateParsers(GenericParser.eSignalStates.ZeroStarted);
        }

        public void SignalZeroComplete()
        {
            updateParsers(GenericParser.eSignalStates.ZeroComplete);
        }

        public void SignalSwitchChangeState()
        {
            updateParsers(GenericParser.eSignalStates.SwitchChangedState);
        }

        public void SignalVentComplete()
        {
            updateParsers(GenericParser.eSignalStates.VentComplete);
        }

        public void SignalRangeCompareAlarm()
        {
            updateParsers(GenericParser.eSignalStates.RangeCompareAlarm);
        }

    }
}
