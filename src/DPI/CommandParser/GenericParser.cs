using System;
using System.Text;
using System.Threading;
using DPI.IEEE488;
using DPI.VXI;

namespace DPI.CommandParser
{
    /// <summary>
    /// Base of the remote protocol parsers. One parser runs per port on its own thread; this class
    /// reads bytes from that port, sends replies to it and keeps the port's terminator.
    /// </summary>
    public abstract class GenericParser
    {
        /// <summary>
        /// The values are the port numbers that AllParsers loops over and that the native SCPI
        /// parsers select by.
        /// </summary>
        public enum enParserPorts
        {
            eppRS232 = 0,
            eppIEEE,
            eppUSB,
            eppVXI,
            eppTCP
        }

        public enum eSignalStates
        {
            haveReading,
            inLimits,
            notInLimits,
            highLowAlarm,
            notHighLowAlarm,
            ZeroStarted,
            ZeroComplete,
            RangeChangeComplete,
            SwitchChangedState,
            RangeCompareAlarm,
            VentComplete
        }

        /// <summary>
        /// Same numbering as the terminator settings: 0 - CR, 1 - LF, 2 - CRLF.
        /// </summary>
        public enum terminators
        {
            CR = 0,
            LF = 1,
            CRLF = 2
        }

        /// <summary>
        /// One lock for every call into the native parsers, which keep one selected-parser state.
        /// </summary>
        public static object LockDLL = new object();

        public Thread tEmulate;
        public enParserPorts eParserPort;
        public bool bReady = false;
        public bool bShutdown = false;
        public string sTxIEEE = "";
        public double pressure;
        protected terminators terminatorType = terminators.CRLF;

        /// <summary>
        /// The parser thread. Without a command set the port is only drained until shutdown.
        /// </summary>
        protected virtual void Parser()
        {
            bReady = true;
            while (!bShutdown)
            {
                GetRemoteByte();
            }
            bReady = false;
        }

        public virtual void setSignalState(eSignalStates eNewState)
        {
            if (eNewState == eSignalStates.inLimits)
            {
                InLimits();
            }
        }

        protected virtual void reset_emulator()
        {
            reset_emulator_local();
        }

        public void reset_emulator_local()
        {
            sTxIEEE = "";
            terminatorType = getTerminator();
        }

        public enParserPorts GeteParserPorts()
        {
            return eParserPort;
        }

        /// <summary>
        /// The terminator set up for this parser's port.
        /// </summary>
        protected terminators getTerminator()
        {
            int iTerm;

            switch (eParserPort)
            {
                case enParserPorts.eppIEEE:
                    iTerm = Program.MyInstrument.GetIEEE488Terminator();
                    break;
                case enParserPorts.eppUSB:
                    iTerm = Program.MyInstrument.GetUSBTerminator();
                    break;
                case enParserPorts.eppVXI:
                case enParserPorts.eppTCP:
                    iTerm = Program.MyInstrument.GetEthernetTerminator();
                    break;
                default:
                    iTerm = Program.MyInstrument.GetRS232Terminator();
                    break;
            }
            if ((iTerm < (int)terminators.CR) || (iTerm > (int)terminators.CRLF))
            {
                iTerm = (int)terminators.CRLF;
            }
            return (terminators)iTerm;
        }

        /// <summary>
        /// Blocks until the port delivers a byte.
        /// </summary>
        protected virtual char GetRemoteByte()
        {
            switch (eParserPort)
            {
                case enParserPorts.eppIEEE:
                    return (char)Program.mIEEE488.GetRxData();
                case enParserPorts.eppUSB:
                    return (char)Program.mUsb.GetRxData();
                case enParserPorts.eppVXI:
                    return (char)Program.mVxi.GetRxData();
                case enParserPorts.eppTCP:
                    return (char)Program.mTcp.GetRxData();
                default:
                    return (char)Program.mSerial.GetRxData();
            }
        }

        /// <summary>
        /// Sends text to the port. IEEE replies are collected in sTxIEEE until the terminator.
        /// </summary>
        protected virtual void PutRemoteMsg(string s)
        {
            byte[] bMsg = Encoding.ASCII.GetBytes(s);

            switch (eParserPort)
            {
                case enParserPorts.eppIEEE:
                    sTxIEEE += s;
                    break;
                case enParserPorts.eppUSB:
                    Program.mUsb.SendLine(bMsg);
                    break;
                case enParserPorts.eppVXI:
                    VXIControl.TxVXI(bMsg);
                    break;
                case enParserPorts.eppTCP:
                    Program.mTcp.Send(bMsg);
                    break;
                default:
                    Program.mSerial.SendLine(bMsg);
                    break;
            }
        }

        public void PutRemoteTerminator()
        {
            string sTerm;

            switch (terminatorType)
            {
                case terminators.CR:
                    sTerm = "\r";
                    break;
                case terminators.LF:
                    sTerm = "\n";
                    break;
                default:
                    sTerm = "\r\n";
                    break;
            }
            PutRemoteMsg(sTerm);
            if (eParserPort == enParserPorts.eppIEEE)
            {
                IEEESendRemoteMsg();
            }
        }

        /// <summary>
        /// Sends the IEEE reply collected so far.
        /// </summary>
        public void IEEESendRemoteMsg()
        {
            if (sTxIEEE.Length > 0)
            {
                IEEEControl.TxIEEE(Encoding.ASCII.GetBytes(sTxIEEE));
            }
            sTxIEEE = "";
        }

        public void build_response(string s)
        {
            foreach (char c in s)
            {
                torverio_response(c);
            }
        }

        protected virtual void torverio_response(char ch)
        {
            PutRemoteMsg(ch.ToString());
        }

        protected virtual void torverio_response(float d)
        {
            PutRemoteMsg(d.ToString());
        }

        protected virtual void torverio_response(double d)
        {
            PutRemoteMsg(d.ToString());
        }

        /// <summary>
        /// Converts kPa to the pressure units shown on the screen.
        /// </summary>
        public double kpa_to_torverio(double dKpa)
        {
            return Program.MyInstrument.ConvertFromBaseUnits(dKpa * 10.0, false);
        }

        /// <summary>
        /// Positive full scale of the current range in kPa.
        /// </summary>
        public double GetMaxRange()
        {
            return GetMaxRangeMbar() / 10.0;
        }

        public double GetMaxRangeMbar()
        {
            return Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetPosFS();
        }

        public virtual void update_emulator(int hundredths, bool device_clear)
        {
        }

        public virtual void TransmitCanRs232Message(byte MsgCANAddress, uint CommandID, CAN.Hardware.CANControl.CAN_MSG objMessage)
        {
        }

        public virtual void InLimits()
        {
        }

        public bool GetRemote()
        {
            return Program.MyInstrument.mUI.Remote;
        }

        public void SetRemoteMode(bool bRemote)
        {
            Program.MyInstrument.mUI.Remote = bRemote;
            if (Program.mMainView.mTaskView != null)
            {
                Program.mMainView.mTaskView.SetRemote();
            }
        }

        public void LocalLockoutMode(bool bMode)
        {
            Program.MyInstrument.mUI.LocalLockout = bMode;
        }
    }
}
