using System;
using System.Globalization;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using DPI.CommandParser;
using DPI.CommandParser.SCPI;
using Instrument;
using Xunit;

namespace DPI.Tests
{
    /// <summary>
    /// Runs the program in this process (as its Main does) and talks to its parsers over raw TCP on
    /// 127.0.0.1:5025. Needs what stubs/run sets up: a display, the data root as current directory
    /// with a COM1 pty, LD_PRELOAD of libcepath.so, MONO_REGISTRY_PATH, the native library mapped
    /// by DPI's config, and port 5025 free.
    /// </summary>
    public class RunningProgram
    {
        static readonly Type tProgram = typeof(GenericParser).Assembly.GetType("DPI.Program");

        public RunningProgram()
        {
            var main = tProgram.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            string err = "";
            var t = new Thread(() => { try { main.Invoke(null, null); } catch (Exception e) { err = e.ToString(); } }) { IsBackground = true };
            t.Start();
            for (int i = 0; i < 600 && (Parsers == null || !Parsers.BParserRunning); i++)
                Thread.Sleep(100);
            Assert.True(Parsers != null && Parsers.BParserRunning, "program did not start its parsers " + err);
        }

        public DInstrument Instrument => (DInstrument)tProgram.GetField("MyInstrument").GetValue(null);
        AllParsers Parsers => (AllParsers)tProgram.GetField("apParsers").GetValue(null);

        /// <summary>
        /// Changes the Ethernet protocol the way the Ethernet protocol page does.
        /// </summary>
        public void UseProtocol(ePROTOCOL p)
        {
            Instrument.SetEthernetProtocol(p);
            Parsers.stopParsers();
            Parsers.startParsers();
        }

        NetworkStream link;

        /// <summary>
        /// Sends a message on the one TCP connection (the program serves one client at a time).
        /// </summary>
        public void Send(string msg)
        {
            if (link == null)
                link = new TcpClient("127.0.0.1", 5025).GetStream();
            byte[] b = Encoding.ASCII.GetBytes(msg);
            link.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Sends a message and returns the reply line (whatever the terminator setting).
        /// </summary>
        public string Ask(string msg)
        {
            Send(msg);
            link.ReadTimeout = 5000;
            var reply = new StringBuilder();
            int ch;
            while ((ch = link.ReadByte()) == '\r' || ch == '\n') { }
            for (; ch >= 0 && ch != '\r' && ch != '\n'; ch = link.ReadByte())
                reply.Append((char)ch);
            return reply.ToString();
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<RunningProgram> { }

    [Collection("program")]
    public class ParserTests
    {
        readonly RunningProgram prog;

        public ParserTests(RunningProgram p) { prog = p; }

        [Fact]
        public void ScpiReadsPressureSetsUnitsAndReportsErrors()
        {
            prog.UseProtocol(ePROTOCOL.SCPI);
            Assert.Contains(prog.Instrument.GetUISerialNumber().ToString(), prog.Ask("*IDN?\n"));

            double expected = new GetData_SCPI().SensPres(0);
            Assert.Equal(expected, double.Parse(prog.Ask(":MEAS:PRES?\n"), CultureInfo.InvariantCulture), 3);

            Assert.Equal("KPA", prog.Ask(":UNIT:PRES KPA;:UNIT:PRES?\n"));
            Assert.Equal(4, new GetData_SCPI().UnitPres(0));
            Assert.Equal("0,\"No error\"", prog.Ask(":UNIT:PRES MBAR;:SYST:ERR?\n"));

            Assert.Equal("-222,\"Data out of range\"", prog.Ask(":UNIT:PRES 99;:SYST:ERR?\n"));
            Assert.Equal("-113,\"Undefined header\"", prog.Ask(":NO:SUCH:CMD;:SYST:ERR?\n"));

            Assert.Equal("0,\"No error\"", prog.Ask(":SYST:COMM:LOC;:SYST:ERR?\n"));
            Assert.False(prog.Instrument.mUI.Remote);
        }

        [Fact]
        public void Dpi142ReadsPressureSetsUnitsAndRefusesCalWithoutPassword()
        {
            prog.UseProtocol(ePROTOCOL.DPI142_150);
            string idn = prog.Ask("*IDN?\n");
            Assert.StartsWith("*IDN ", idn);
            Assert.Contains(prog.Instrument.GetUISerialNumber().ToString(), idn);

            double expected = new GetData().Pressure(prog.Instrument.GetRange());
            Assert.Equal(expected, double.Parse(prog.Ask(":SENS:PRES?\n"), CultureInfo.InvariantCulture), 3);

            Assert.Equal("KPA", prog.Ask(":UNIT:PRES KPA;:UNIT:PRES?\n"));
            Assert.Equal(4, prog.Instrument.GetMainPressureUnit());
            Assert.Equal("MBAR", prog.Ask(":UNIT:PRES MBAR;:UNIT:PRES?\n"));

            Assert.Equal("-203,\"Command protected\"", prog.Ask(":CAL:PRES:ACC;:SYST:ERR?\n"));
        }

        [Fact]
        public void Dpi141SendsReadingAndFollowsRemoteCodes()
        {
            prog.UseProtocol(ePROTOCOL.DPI141);

            prog.Send("\x07");                          // REMOTE_1
            Thread.Sleep(500);
            Assert.True(prog.Instrument.mUI.Remote);

            string reply = prog.Ask("\x08");             // SEND_SELECTED_PV
            double p = new GetData().Pressure();
            Assert.Equal(p < 0 ? '-' : '+', reply[0]);
            Assert.Equal(Math.Min(Math.Abs(p), 999999.0), double.Parse(reply.Substring(1), CultureInfo.InvariantCulture), 1);

            prog.Send("\x06");                          // REMOTE_0
            Thread.Sleep(500);
            Assert.False(prog.Instrument.mUI.Remote);
        }
    }
}
