/*
 * Application entry point and global registry; static fields hold the instrument, communication
 * controls, main view and other shared objects used across the program. Main creates the lock
 * object and address book, then registers a placeholder analogue output and volt-free contact at
 * CAN address 0. It then creates the parsers and instrument and loads settings before running the
 * main view, which is assigned as it is passed to Application.Run. NewAnalogueOP and NewVFC
 * register a real device at a non-zero address and read its initial state over CAN. The Get
 * methods look devices up in the address book by type and index.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using Instrument;
using CAN.Hardware;
using DPI.View;
using Utils.MessageBoxExLib;
using Graph;
using DPI.VXI;
using Serial.Hardware;
using DPI.USB;
using DPI.CommandParser;
using DPI.Utilities;
using DPI.IEEE488;
using DPI.Task.AirField;

namespace DPI
{
    static partial class Program
    {
        public static DInstrument MyInstrument;
        public static CANControl mCAN;
        public static IEEEControl mIEEE488;
        public static VXIControl mVxi;
        public static TcpSocketControl mTcp;
        public static AccessControl mNetWorkAccCtrl;
        public static SerialControl mSerial;
        public static USBControl mUsb;
        public static DMainView mMainView;
        public static MessageBoxControl mMessageBoxControl;
        public static DataSeries mDataseries;
        public static XML_Write mXML_Write;
        public static FanControl mFanControl;
        public static AllParsers apParsers;
        public static WebInterface mWebInterface;
        public static AddressBook mAddressBook;

        public static object LockRxStandard;
        public static Trend mTrend;

        private static AnalogueOP dummyAO;
        private static VFC dummyVFC;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            DMainView.bLockUpdates = false;
            LockRxStandard = new object();
            mAddressBook = new AddressBook();
            // Address 0 takes the placeholder branch, so the address book holds one dummy of each
            // type before any device is found.
            NewAnalogueOP(0, 0);
            NewVFC(0, 0);
            apParsers = new AllParsers();
            MyInstrument = new DInstrument();
            MyInstrument.SettingsFileInitialise(); //initialise settings before doing anything else, to ensure correct Parser settings
            Application.Run(mMainView = new DMainView());
        }
        public static void NewAnalogueOP(byte can_address, UInt32 serial_number)
        {
            AnalogueOP temp = new AnalogueOP(can_address);
            if (can_address != 0)
            {
                mAddressBook.RemoveContact(E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT , dummyAO, 0);
                temp = new AnalogueOP(can_address);
                mAddressBook.AddContact(E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT, temp, can_address, serial_number);
                // InitialiseCAN and the initial read run on the object looked up by address, so
                // AddContact must come first for the lookup to find it.
                mAddressBook.FindInstrument(can_address).InitialiseCAN(true);
                mAddressBook.FindInstrument(can_address).InitialReadFromDevice();
            }
            else //dummy setup
            {
                // Each call with address 0 makes a new placeholder and stores it in dummyAO, so a
                // later removal passes the most recent one.
                dummyAO = new AnalogueOP(0);
                mAddressBook.AddContact(Instrument.E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT, dummyAO, can_address, serial_number);
            }
        }		
        /// <summary>
        /// The address book entry is cast to AnalogueOP, so the entry found for this type and index
        /// must be one.
        /// </summary>
        public static AnalogueOP GetAnalogueOP(Int32 Index)
        {
            return (AnalogueOP)mAddressBook.FindInstrument(Instrument.E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT, Index);
        }
        /// <summary>
        /// Same steps as NewAnalogueOP, applied to the volt-free contact type and dummyVFC.
        /// </summary>
        public static void NewVFC(byte can_address, UInt32 serial_number)
        {
            VFC temp = new VFC(can_address );
            if (can_address != 0)
            {
                mAddressBook.RemoveContact(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, dummyVFC, 0);
                temp = new VFC(can_address );
                mAddressBook.AddContact(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, temp, can_address, serial_number);
                mAddressBook.FindInstrument(can_address).InitialiseCAN(true);
                mAddressBook.FindInstrument(can_address).InitialReadFromDevice();
            }
            else //dummy setup
            {
                dummyVFC = new VFC(0);
                mAddressBook.AddContact(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, dummyVFC, can_address, serial_number);
            }
        }
        public static VFC GetVFC(Int32 Index)
        {
            return (VFC)mAddressBook.FindInstrument(Instrument.E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, Index);
        }
    }
}
