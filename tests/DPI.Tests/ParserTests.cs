/*
 * Tests the program's remote-control protocols end to end, over TCP, against the one program that
 * the "program" collection starts once. Each test first calls UseProtocol, then sends commands
 * with Ask or Send and checks the replies against instrument state and the reading on screen.
 * Because every test shares that running program, tests put back what they change, such as units
 * and peaks, before they end.
 */
using System;
using System.Globalization;
using System.Threading;
using DPI.CommandParser;
using DPI.CommandParser.SCPI;
using Instrument;
using Xunit;
using static DPI.Tests.RunningProgram;

namespace DPI.Tests
{
    [Collection("program")]
    public class ParserTests
    {
        readonly RunningProgram prog;

        /// <summary>
        /// xUnit passes in the shared RunningProgram fixture of the "program" collection.
        /// </summary>
        public ParserTests(RunningProgram p) { prog = p; }

        /// <summary>
        /// Changes the Ethernet protocol and restarts the parsers, as the Ethernet protocol page does.
        /// </summary>
        internal static void UseProtocol(ePROTOCOL p)
        {
            Program.MyInstrument.SetEthernetProtocol(p);
            // The new protocol is stored before the parsers restart, and the tests expect the
            // restarted parsers to answer in it.
            Program.apParsers.stopParsers();
            Program.apParsers.startParsers();
        }

        [Fact]
        public void ScpiReadsPressureSetsUnitsAndReportsErrors()
        {
            UseProtocol(ePROTOCOL.SCPI);
            Assert.Contains(Program.MyInstrument.GetUISerialNumber().ToString(), prog.Ask("*IDN?\n"));

            // The command's value and the screen reading must agree to 2 decimal places.
            Assert.Equal(Shown(), double.Parse(prog.Ask(":MEAS:PRES?\n"), CultureInfo.InvariantCulture), 2);

            Assert.Equal("KPA", prog.Ask(":UNIT:PRES KPA;:UNIT:PRES?\n"));
            // 4 is the index of kPa in the unit list: mbar 0, bar 1, Pa 2, hPa 3, kPa 4.
            Assert.Equal(4, new GetData_SCPI().UnitPres(0));
            // Setting mbar again leaves the shared program in mbar for the tests that follow.
            Assert.Equal("0,\"No error\"", prog.Ask(":UNIT:PRES MBAR;:SYST:ERR?\n"));

            // 99 lies beyond the last unit number, which is 31.
            Assert.Equal("-222,\"Data out of range\"", prog.Ask(":UNIT:PRES 99;:SYST:ERR?\n"));
            Assert.Equal("-113,\"Undefined header\"", prog.Ask(":NO:SUCH:CMD;:SYST:ERR?\n"));
            // No connected range by that name or serial number, and a wrong PIN, are reported.
            Assert.StartsWith("-224,", prog.Ask(":MEAS:PRES:RANG \"NO SUCH\";:SYST:ERR?\n"));
            Assert.StartsWith("-224,", prog.Ask(":MEAS:PRES:RANG:SN 0,1;:SYST:ERR?\n"));
            // The PIN 1 is refused, so the save is reported as protected.
            Assert.Equal("-203,\"Command protected\"", prog.Ask(":SYST:SAVE 0,1;:SYST:ERR?\n"));

            Assert.Equal("0,\"No error\"", prog.Ask(":SYST:COMM:LOC;:SYST:ERR?\n"));
            Assert.False(Program.MyInstrument.mUI.Remote);
        }

        [Fact]
        public void Dpi142ReadsPressureSetsUnitsAndRefusesCalWithoutPassword()
        {
            UseProtocol(ePROTOCOL.DPI142_150);
            string idn = prog.Ask("*IDN?\n");
            Assert.StartsWith("*IDN ", idn);
            Assert.Contains(Program.MyInstrument.GetUISerialNumber().ToString(), idn);

            Assert.Equal(Shown(), double.Parse(prog.Ask(":SENS:PRES?\n"), CultureInfo.InvariantCulture), 2);

            Assert.Equal("KPA", prog.Ask(":UNIT:PRES KPA;:UNIT:PRES?\n"));
            Assert.Equal(4, Program.MyInstrument.GetMainPressureUnit());
            Assert.Equal("MBAR", prog.Ask(":UNIT:PRES MBAR;:UNIT:PRES?\n"));

            Assert.Equal("-203,\"Command protected\"", prog.Ask(":CAL:PRES:ACC;:SYST:ERR?\n"));

            // Peak value 0 is the maximum, 1 the minimum.
            var view = (DPI.Task.Base2TaskView)Program.mMainView.mTaskView;
            // The peaks are written on the UI thread, and the check repeats until the view's
            // DkPeak holds the maximum.
            Assert.True(Until(() => { OnUi(() => { view.dMinVal = -5000.0; view.dMaxVal = 5000.0; }); return view.DkPeak[1] == 5000.0; }));
            Assert.Equal(new[] { "5000", "-5000" }, new[] { prog.Ask(":SENS:PRES:PEAK:VAL? 0\n"), prog.Ask(":SENS:PRES:PEAK:VAL? 1\n") });
            // Clears the peaks so that later tests do not read 5000 and -5000.
            view.ResetPeak();

            prog.Send(":LOC\n");
            Assert.True(RunningProgram.Until(() => !Program.MyInstrument.mUI.Remote));
        }

        [Fact]
        public void Dpi142CatalogueIsAListOfQuotedRanges()
        {
            UseProtocol(ePROTOCOL.DPI142_150);
            Assert.Matches("^\"[^\"]+\"(,\"[^\"]+\")*$", prog.Ask(":INST:CAT?\n"));
        }

        [Fact]
        public void Dpi141SendsReadingAndFollowsRemoteCodes()
        {
            UseProtocol(ePROTOCOL.DPI141);

            // Send is used because no reply is expected, and the sleep gives the parser time to
            // act.
            prog.Send("\x07");                          // REMOTE_1
            Thread.Sleep(500);
            Assert.True(Program.MyInstrument.mUI.Remote);

            string reply = prog.Ask("\x08");             // SEND_SELECTED_PV: the reading the screen shows
            double p = Shown();
            Assert.Equal(p < 0 ? '-' : '+', reply[0]);
            // The reply is a sign character and then the magnitude, capped at 999999; for example,
            // -1013.25 gives '-' and 1013.25.
            Assert.Equal(Math.Min(Math.Abs(p), 999999.0), double.Parse(reply.Substring(1), CultureInfo.InvariantCulture), 1);

            prog.Send("\x06");                          // REMOTE_0
            Thread.Sleep(500);
            Assert.False(Program.MyInstrument.mUI.Remote);
        }
    }
}
