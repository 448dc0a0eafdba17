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

        public ParserTests(RunningProgram p) { prog = p; }

        /// <summary>
        /// Changes the Ethernet protocol and restarts the parsers, as the Ethernet protocol page does.
        /// </summary>
        static void UseProtocol(ePROTOCOL p)
        {
            Program.MyInstrument.SetEthernetProtocol(p);
            Program.apParsers.stopParsers();
            Program.apParsers.startParsers();
        }

        [Fact]
        public void ScpiReadsPressureSetsUnitsAndReportsErrors()
        {
            UseProtocol(ePROTOCOL.SCPI);
            Assert.Contains(Program.MyInstrument.GetUISerialNumber().ToString(), prog.Ask("*IDN?\n"));

            Assert.Equal(Shown(), double.Parse(prog.Ask(":MEAS:PRES?\n"), CultureInfo.InvariantCulture), 2);

            Assert.Equal("KPA", prog.Ask(":UNIT:PRES KPA;:UNIT:PRES?\n"));
            Assert.Equal(4, new GetData_SCPI().UnitPres(0));
            Assert.Equal("0,\"No error\"", prog.Ask(":UNIT:PRES MBAR;:SYST:ERR?\n"));

            Assert.Equal("-222,\"Data out of range\"", prog.Ask(":UNIT:PRES 99;:SYST:ERR?\n"));
            Assert.Equal("-113,\"Undefined header\"", prog.Ask(":NO:SUCH:CMD;:SYST:ERR?\n"));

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

            prog.Send(":LOC\n");
            Assert.True(RunningProgram.Until(() => !Program.MyInstrument.mUI.Remote));
        }

        [Fact]
        public void Dpi141SendsReadingAndFollowsRemoteCodes()
        {
            UseProtocol(ePROTOCOL.DPI141);

            prog.Send("\x07");                          // REMOTE_1
            Thread.Sleep(500);
            Assert.True(Program.MyInstrument.mUI.Remote);

            string reply = prog.Ask("\x08");             // SEND_SELECTED_PV
            double p = new GetData().Pressure();
            Assert.Equal(p < 0 ? '-' : '+', reply[0]);
            Assert.Equal(Math.Min(Math.Abs(p), 999999.0), double.Parse(reply.Substring(1), CultureInfo.InvariantCulture), 1);

            prog.Send("\x06");                          // REMOTE_0
            Thread.Sleep(500);
            Assert.False(Program.MyInstrument.mUI.Remote);
        }
    }
}
