using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CAN.Hardware;
using Instrument;
using Xunit;

namespace DPI.Tests
{
    /// <summary>
    /// The CAN modules on the simulated bus, fitted by CANModules.txt: an AO at 32, a VFC at 48.
    /// Needs the program's internals (InternalsVisibleTo DPI.Tests) and a display for DMainView.
    /// </summary>
    public class CanTests
    {
        private static readonly bool Started = Start();

        private static bool Start()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(CANBus.ModulesFile));
            File.WriteAllText(CANBus.ModulesFile, "AO 32 10001 0\nVFC 48 20001 0\n");
            Program.LockRxStandard = new object();
            Program.mAddressBook = new AddressBook();
            Program.NewAnalogueOP(0, 0);
            Program.NewVFC(0, 0);
            Program.MyInstrument = new DInstrument();
            Program.MyInstrument.SettingsFileInitialise();
            Program.mXML_Write = new XML_Write();
            Background(Program.mXML_Write, "Thread_XML_Write");
            Program.mCAN = new CANControl();
            bool found = Until(() => Program.GetVFC(0).Available && Program.GetAnalogueOP(0).Available);
            Background(Program.GetVFC(0), "ThreadWatchDog");
            Background(Program.GetAnalogueOP(0), "ThreadWatchDog");
            return found;
        }

        /// <summary>
        /// The settings writer and the heartbeat watchdogs never end; let the test process exit.
        /// </summary>
        private static void Background(object owner, string field)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (f != null && f.GetValue(owner) != null) ((Thread)f.GetValue(owner)).IsBackground = true;
            }
        }

        private static bool Until(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void FittedCardsAreDiscoveredAndRegistered()
        {
            Assert.True(Started);
            VFC vfc = Program.GetVFC(0);
            Assert.Equal((byte)48, vfc.CANAddress);
            Assert.Equal(20001u, vfc.SerialNumber);
            Assert.Equal(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, vfc.MyType);
            Assert.True(vfc.Initialised);
            Assert.Equal((byte)32, Program.GetAnalogueOP(0).CANAddress);

            // Changing the input line in the file reaches the VFC as a change report.
            File.WriteAllText(CANBus.ModulesFile, "AO 32 10001 0\nVFC 48 20001 1\n");
            Assert.True(Until(() => vfc.Input == 1));
        }

        [Fact]
        public void ContactConditionDrivesItsRelay()
        {
            Assert.True(Started);
            // TASK closes the contact while the task is the one set for it (both BASIC here).
            Program.MyInstrument.SetContactCondition(0, 1, VFC.eCONTACT_CONDITION.TASK);
            new DPI.View.DMainView().ProcessContacts();

            Program.mCAN.EF_VFC_RELAY.Reset();
            Program.mCAN.VFC_OutputRelayState(48, CANReadWrite.READ, 0, 0);
            Assert.True(Program.mCAN.EF_VFC_RELAY.WaitOne(2000));
            Assert.Equal(new byte[] { 0, 1, 0 }, Program.GetVFC(0).OutputRelay);
        }

        [Fact]
        public void AnalogueOutputValueRoundTrips()
        {
            Assert.True(Started);
            Program.mCAN.AN_OP_OutputOffOn(32, CANReadWrite.WRITE, 0);
            Program.mCAN.AN_OP_SetOutput(32, CANReadWrite.WRITE, 1, 12.345);

            Program.mCAN.EF_AO_VALUE.Reset();
            Program.mCAN.AN_OP_SetOutput(32, CANReadWrite.READ, 1, 0.0);
            Assert.True(Program.mCAN.EF_AO_VALUE.WaitOne(2000));
            Assert.Equal(12.345, Program.GetAnalogueOP(0).DkReadValue, 6);
        }

        private class FakeBus : ICANBus
        {
            public Queue<CANControl.CAN_MSG> Frames = new Queue<CANControl.CAN_MSG>();
            public void Write(CANControl.CAN_MSG msg) { }
            public bool Read(out CANControl.CAN_MSG msg, int timeout)
            {
                lock (Frames)
                {
                    bool any = Frames.Count > 0;
                    msg = any ? Frames.Dequeue() : new CANControl.CAN_MSG();
                    if (!any) Thread.Sleep(10);
                    return any;
                }
            }
        }

        private static CANControl.CAN_MSG Frame(byte destination, uint command, int length, params byte[] data)
        {
            CANControl.CAN_MSG msg = new CANControl.CAN_MSG();
            msg.ID = (1u << 28) | (command << 18) | (99u << 8) | destination;
            msg.Data = new byte[8];
            Array.Copy(data, msg.Data, data.Length);
            msg.Length = length;
            return msg;
        }

        [Fact]
        public void ShortOrForeignOrUnknownFramesAreIgnored()
        {
            Assert.True(Started);
            VFC vfc = new VFC(99);
            Program.mAddressBook.AddContact(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, vfc, 99, 5);
            FakeBus bus = new FakeBus();
            lock (bus.Frames)
            {
                uint serial = (uint)CANStandardCommands.SERIAL_NUMBER;
                bus.Frames.Enqueue(Frame(1, serial, 4, BitConverter.GetBytes(777u)));
                bus.Frames.Enqueue(Frame(1, serial, 2, BitConverter.GetBytes(1234u)));     // shorter than its layout
                bus.Frames.Enqueue(Frame(5, serial, 4, BitConverter.GetBytes(4321u)));     // for another node
                bus.Frames.Enqueue(Frame(1, 0x3FF, 8, 1, 2, 3, 4, 5, 6, 7, 8));             // no such command
                bus.Frames.Enqueue(Frame(1, (uint)CANStandardCommands.ERRORS, 3, 0x69, 0, 9)); // no error display here
                bus.Frames.Enqueue(Frame(1, (uint)CANVoltFreeContactCommands.VFC_INPUT_LINE_STATE, 1, 1));
            }
            new CANControl(bus);
            Assert.True(Until(() => vfc.Input == 1));
            Assert.Equal(777u, vfc.SerialNumber);
        }
    }
}
