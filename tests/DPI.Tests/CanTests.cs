/*
 * Tests the CAN layer on the running program's simulated bus and on a fake bus. On the simulated
 * bus, the fitted cards and the VFC input line come from the modules file. All tests share the
 * program's address book and controller, so each change to the modules file, a contact condition
 * or the address book is undone in a finally block. Replies arrive asynchronously. Results are
 * therefore polled with Until, or awaited on the controller's reply events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CAN.Hardware;
using Instrument;
using Xunit;
using static DPI.Tests.RunningProgram;

namespace DPI.Tests
{
    /// <summary>
    /// The CAN cards on the simulated bus of the running program, fitted by the data root's CANModules.txt: an AO at
    /// 32, a VFC at 48.
    /// </summary>
    [Collection("program")]
    public class CanTests
    {
        [Fact]
        public void FittedCardsAreDiscoveredAndTheirInputLineIsFollowed()
        {
            // Discovery is asynchronous, so the test polls until both cards report the addresses
            // that the modules file gives them.
            Assert.True(Until(() => Program.GetVFC(0).CANAddress == 48 && Program.GetAnalogueOP(0).CANAddress == 32));
            VFC vfc = Program.GetVFC(0);
            Assert.Equal(20001u, vfc.SerialNumber);
            Assert.True(vfc.Initialised);

            // The fitted text is kept so it can be written back even if the wait fails. Rewriting
            // the VFC line with a last column of 1 is followed by Input reading 1.
            string fitted = File.ReadAllText(CANBus.ModulesFile);
            try
            {
                File.WriteAllText(CANBus.ModulesFile, "AO 32 10001 0\nVFC 48 20001 1\n");
                Assert.True(Until(() => vfc.Input == 1));
            }
            finally
            {
                File.WriteAllText(CANBus.ModulesFile, fitted);
            }
        }

        [Fact]
        public void ContactConditionDrivesItsRelay()
        {
            // TASK closes the contact while the task is the one set for it (both BASIC here); the
            // program applies the conditions every second.
            Program.MyInstrument.SetContactCondition(0, 1, VFC.eCONTACT_CONDITION.TASK);
            try
            {
                Assert.True(Until(() =>
                {
                    // The read is requested on every poll because the program applies contact
                    // conditions only once a second. The reply sets the relay event, and
                    // OutputRelay[1] is the relay whose condition was set above.
                    Program.mCAN.VFC_OutputRelayState(48, CANReadWrite.READ, 0, 0);
                    return Program.mCAN.EF_VFC_RELAY.WaitOne(1000) && Program.GetVFC(0).OutputRelay[1] == 1;
                }));
            }
            finally
            {
                // Putting NOT_SET back stops the relay from following the task in later tests.
                Program.MyInstrument.SetContactCondition(0, 1, VFC.eCONTACT_CONDITION.NOT_SET);
            }
        }

        [Fact]
        public void AnalogueOutputValueRoundTrips()
        {
            Program.mCAN.AN_OP_OutputOffOn(32, CANReadWrite.WRITE, 0);
            Program.mCAN.AN_OP_SetOutput(32, CANReadWrite.WRITE, 1, 12.345);

            // Resetting the event first means the wait below succeeds only on the reply to this
            // read, not on an earlier reply.
            Program.mCAN.EF_AO_VALUE.Reset();
            Program.mCAN.AN_OP_SetOutput(32, CANReadWrite.READ, 1, 0.0);
            Assert.True(Program.mCAN.EF_AO_VALUE.WaitOne(2000));
            Assert.Equal(12.345, Program.GetAnalogueOP(0).DkReadValue, 6);
        }

        [Fact]
        public void TwoAnalogueOutputsAreBothCountedAndTheLowerSerialIsOutputOne()
        {
            // Cards registered as Program.NewAnalogueOP does (the placeholder at 0 replaced), then ordered at start-up.
            var book = new AddressBook();
            // The higher serial sits at the lower address and is added first, so only ordering by
            // serial puts the lower one at index 0.
            AnalogueOP placeholder = new AnalogueOP(0), higher = new AnalogueOP(32) { SerialNumber = 10001 }, lower = new AnalogueOP(40) { SerialNumber = 10000 };
            book.AddContact(E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT, placeholder, 0, 0);
            foreach (AnalogueOP card in new[] { higher, lower })
            {
                // Each card replaces the placeholder at address 0. The count therefore ends at two
                // cards, not three.
                book.RemoveContact(E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT, placeholder, 0);
                book.AddContact(E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT, card, card.CANAddress, card.SerialNumber);
            }
            Assert.Equal(2, book.NumberOfAnalogueOutputs);
            // Shuffle runs the start-up ordering. The card with serial 10000, at address 40,
            // becomes output one even though it was added second.
            book.Shuffle();
            Assert.Same(lower, book.FindInstrument(E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT, 0));
        }

        class FakeBus : ICANBus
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

        static CANControl.CAN_MSG Frame(byte destination, uint command, int length, params byte[] data)
        {
            CANControl.CAN_MSG msg = new CANControl.CAN_MSG();
            // The command is shifted in from bit 18. The value 99 sits just above the destination
            // byte and matches the address the test registers its VFC at. The destination fills
            // the low byte. For example, command 0x3FF to node 1 gives 0x1FFC6301.
            msg.ID = (1u << 28) | (command << 18) | (99u << 8) | destination;
            msg.Data = new byte[8];
            Array.Copy(data, msg.Data, data.Length);
            // Length is set apart from the data, so a frame can claim fewer bytes than it carries.
            // Data longer than eight bytes would make Array.Copy throw.
            msg.Length = length;
            return msg;
        }

        [Fact]
        public void ShortOrForeignOrUnknownFramesAreIgnored()
        {
            VFC vfc = new VFC(99);
            Program.mAddressBook.AddContact(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, vfc, 99, 5);
            try
            {
                FakeBus bus = new FakeBus();
                // The queue is filled before a controller is built on this bus, and frames are
                // dequeued in the order they were added.
                lock (bus.Frames)
                {
                    uint serial = (uint)CANStandardCommands.SERIAL_NUMBER;
                    bus.Frames.Enqueue(Frame(1, serial, 4, BitConverter.GetBytes(777u)));
                    bus.Frames.Enqueue(Frame(1, serial, 2, BitConverter.GetBytes(1234u)));     // shorter than its layout
                    bus.Frames.Enqueue(Frame(5, serial, 4, BitConverter.GetBytes(4321u)));     // for another node
                    // 0x3FF is the command ID the test marks as unknown. Its full eight bytes must
                    // still be skipped without effect.
                    bus.Frames.Enqueue(Frame(1, 0x3FF, 8, 1, 2, 3, 4, 5, 6, 7, 8));             // no such command
                    bus.Frames.Enqueue(Frame(1, (uint)CANVoltFreeContactCommands.VFC_INPUT_LINE_STATE, 1, 1));
                }
                // The controller is not kept. The test only waits for the effect of its reading
                // the queued frames.
                new CANControl(bus);
                Assert.True(Until(() => vfc.Input == 1));
                // Only the first serial frame has the length its layout needs and the right node,
                // so 1234 and 4321 must not replace 777. The input-line frame is queued last, so
                // once Input reads 1 the serial frames have already been dequeued.
                Assert.Equal(777u, vfc.SerialNumber);
            }
            finally
            {
                // The VFC at 99 is removed from the shared address book, so later tests see only
                // the fitted cards.
                Program.mAddressBook.RemoveContact(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, vfc, 99);
            }
        }
    }
}
