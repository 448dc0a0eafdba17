/*
 * Drives the running instrument program through its screens, menus, SCPI link and RS232 line to
 * check the analogue output and VFC cards, datalog playback, remote and local states and serial
 * replies. All tests share one RunningProgram fixture through the "program" collection. The
 * helpers use reflection to reach private task-view fields and menu handlers, and run UI work
 * through OnUi and Tap. Each test changes instrument settings such as protocols, spans, logging
 * path or parity, and puts them back in a finally block. Protocol changes are followed by a parser
 * restart.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CAN.Hardware;
using DPI.CommandParser;
using DPI.CommandParser.EmulateSCPI_142;
using DPI.Controls.Buttons;
using DPI.DataLog;
using DPI.Menu;
using DPI.Task;
using DPI.View;
using Instrument;
using Xunit;
using static DPI.Tests.RunningProgram;

namespace DPI.Tests
{
    /// <summary>
    /// AO and VFC cards, data logging, remote control and RS232 of the running program.
    /// </summary>
    [Collection("program")]
    public class JobsModulesTests
    {
        /// <summary>
        /// Shared fixture; its Ask sends a SCPI command string and returns the reply line.
        /// </summary>
        readonly RunningProgram prog;
        public JobsModulesTests(RunningProgram p) { prog = p; }

        static ParameterEntry PEV { get { return Program.mMainView.mParameterEntry; } }
        static DInstrument Ins { get { return Program.MyInstrument; } }
        /// <summary>
        /// Reads a non-public instance field of BaseTaskView from the live task view by name. A
        /// misspelt name makes GetField return null, so GetValue then throws
        /// NullReferenceException.
        /// </summary>
        static T Field<T>(string name) { return (T)typeof(BaseTaskView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.mMainView.mTaskView); }

        static void MenuHandler(string name)
        {
            // The handler is invoked with a null argument list, so only parameterless menu methods
            // can be named here.
            OnUi(() => typeof(cMenu).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Program.mMainView.mMenu, null));
        }

        static void Modify(int row)
        {
            // The row must be selected before the Modify tap, because the tap acts on whichever
            // parameter is selected.
            OnUi(() => PEV.iSelectedParameter = row);
            Tap(PEV.bcModify);
        }

        // The label texts of the status screen a menu handler opens, closed again with its back button.
        static string StatusScreen(string handler)
        {
            MenuHandler(handler);
            DView view = Program.mMainView.ActiveView;
            string texts = null;
            // Bars on both ends let callers match a whole label as "|text|" without hitting part
            // of a longer label.
            OnUi(() => texts = "|" + string.Join("|", view.Controls.OfType<Label>().Select(l => l.Text)) + "|");
            // The first button on the status screen is taken as its back button; the assert below
            // checks that the screen closed.
            Tap(view.Controls.OfType<bcBase>().First());
            Assert.True(view.IsDisposed || !view.Visible);
            return texts;
        }

        // Back to local as the go-to-local commands do (every SCPI command puts the instrument in remote).
        static void Local() { new SetData().RemoteMode(false); }

        /// <summary>
        /// Stop comes before start, so each call leaves exactly one set of parsers running.
        /// </summary>
        static void Restart() { Program.apParsers.stopParsers(); Program.apParsers.startParsers(); }

        static ePROTOCOL UseProtocol(ePROTOCOL p)
        {
            // Returns the previous protocol so the caller's finally block can put it back.
            ePROTOCOL before = Ins.GetEthernetProtocol();
            Ins.SetEthernetProtocol(p);
            Restart();
            return before;
        }

        [Fact]
        public void AoSetupPagesDriveTheOutputThatFollowsThePressureAndSurvivesRestoreDefaults()
        {
            // Waits for the first AO card to report CAN address 32 and finish initialising before
            // anything is configured.
            Assert.True(Until(() => Program.GetAnalogueOP(0).CANAddress == 32 && Program.GetAnalogueOP(0).Initialised));
            Local();                                                // message boxes show only in local
            E_RANGE range = Ins.GetRange();
            int outRange = Ins.GetAORange(0, range);
            // Range, output range and spans are saved here so the finally block can restore them.
            double bottom = Ins.GetAOBottomSpan(0, range, 1), top = Ins.GetAOTopSpan(0, range, 1), p = 0;
            string simulation = "Intel/DPI/Simulation.txt", applied = File.ReadAllText(simulation);
            // Both ranges are cleared and the spans set to 0 and 2000, so the setup pages start
            // from a known state.
            Ins.SetAOInputPressureRange(0, AO_INPUT_E_RANGE.AO_RANGE_NULL);
            Ins.SetAOPressureRange(0, E_RANGE.RANGE_NULL);
            Ins.SetAOBottomSpan(0, range, 1, 0.0);
            Ins.SetAOTopSpan(0, range, 1, 2000.0);
            // 0 to 10 V over 0 to 2000 mbar, read back as the remote SOUR:VAL? does.
            Func<bool> follows = () =>
            {
                DMainView.DLL.DPIGetImmediateReading((int)range, 0, ref p);
                // The 0 to 10 V span reads 10000 at 2000 mbar, which is 5 per mbar. At 1000 mbar
                // the value must lie within 25 of 5000, a band of 5 mbar either way.
                return Math.Abs(new GetData_SCPI_142().SourVal(0) - p * 5.0) < 25.0;
            };
            try
            {
                MenuHandler("DoAO1Setup");
                Modify(0);                                          // input setup
                Assert.Equal("Top Tab Range", PEV.sData[0]);
                Modify(0);
                // Choosing row 0 on the input page sets the top range as input and copies the
                // current pressure range into the card.
                Assert.Equal(AO_INPUT_E_RANGE.AO_TOP_RANGE, Ins.GetAOInputPressureRange(0));
                Assert.Equal(range, Ins.GetAOPressureRange(0));
                Modify(1);                                          // output setup
                Modify(1);                                          // 0 to 10 V, on to its spans
                Assert.Equal(1, Ins.GetAORange(0, range));
                // Parsed with the invariant culture, so the decimal point of the page text does
                // not depend on the machine locale.
                Assert.Equal(2000.0, double.Parse(PEV.sData[1], CultureInfo.InvariantCulture));
                OnUi(() => PEV.Hide());
                Assert.True(Until(follows), "output does not follow " + p);

                string status = StatusScreen("DoAnalogueOutput1Status");
                Assert.Contains("00010001", status);
                // The optional point and zeros accept "2000", "2000." and "2000.000".
                Assert.Matches(@"\|10V = 2000\.?0* mbar\|", status);

                OnUi(() => Program.GetAnalogueOP(0).RestoreDefaults());
                // Restore defaults asks for confirmation first, and the Yes button has to be
                // tapped before it goes ahead.
                Assert.True(Until(() => Program.mMessageBoxControl.DkVisible));
                Tap("ID_BUTTON_YES");
                double before = p;
                // Adds 100 to the last number on each line beginning "sensor 1 " in the simulation
                // file; Multiline makes ^ and $ match per line. For example "sensor 1 a 1000"
                // becomes "sensor 1 a 1100".
                File.WriteAllText(simulation, Regex.Replace(applied, @"^(sensor 1 .* )([-0-9.]+)$", m => m.Groups[1].Value + (double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) + 100.0).ToString(CultureInfo.InvariantCulture), RegexOptions.Multiline));
                // The reading must rise by more than 90 mbar and the output must still track it
                // after defaults were restored.
                Assert.True(Until(() => follows() && p > before + 90.0), "output does not follow the change");
            }
            finally
            {
                // The simulation file is written back first so later tests see the original
                // pressure.
                File.WriteAllText(simulation, applied);
                OnUi(() => PEV.Hide());
                Ins.SetAORange(0, range, outRange);
                Ins.SetAOBottomSpan(0, range, 1, bottom);
                Ins.SetAOTopSpan(0, range, 1, top);
                Ins.SetAOInputPressureRange(0, AO_INPUT_E_RANGE.AO_RANGE_NULL);
                Ins.SetAOPressureRange(0, E_RANGE.RANGE_NULL);
            }
        }

        [Fact]
        public void VfcContactUnderCommunicationsFollowsScpiAndShowsOnItsStatus()
        {
            // Waits until the first VFC card reports CAN address 48, the address the relay reads
            // below use.
            Assert.True(Until(() => Program.GetVFC(0).CANAddress == 48));
            ePROTOCOL protocol = UseProtocol(ePROTOCOL.SCPI);
            Func<int, bool> relay = state => Until(() =>
            {
                // Each poll requests the relay state, waits up to one second for the reply event,
                // then checks the state of contact 2 (index 1).
                Program.mCAN.VFC_OutputRelayState(48, CANReadWrite.READ, 0, 0);
                return Program.mCAN.EF_VFC_RELAY.WaitOne(1000) && Program.GetVFC(0).OutputRelay[1] == state;
            });
            try
            {
                MenuHandler("DoVFC1Setup");
                Modify(1);                                          // contact 2
                // The row index equals the enum value, so COMMUNICATIONS is picked by casting it.
                Modify((int)VFC.eCONTACT_CONDITION.COMMUNICATIONS);
                Assert.Equal(VFC.eCONTACT_CONDITION.COMMUNICATIONS, Ins.GetContactCondition(0, 1));
                OnUi(() => PEV.Hide());

                // The trailing :SYST:ERR? makes the reply show whether the mode command was
                // accepted.
                Assert.Equal("0,\"No error\"", prog.Ask(":OUTP:SIGN:MODE 0,1,1;:SYST:ERR?\n"));
                Assert.True(relay(1), "relay not closed");
                Assert.Equal("1", prog.Ask(":OUTP:SIGN:MODE? 0,1\n"));
                prog.Ask(":OUTP:SIGN:MODE 0,1,0;:SYST:ERR?\n");
                Assert.True(relay(0), "relay not opened");

                string status = StatusScreen("DoVFC1Status");
                Assert.Contains("00020001", status);
                Assert.Contains(" 2 = " + Program.mMainView.mGeneral.TEXT("ID_COMMUNICATIONS") + "|", status);
            }
            finally
            {
                OnUi(() => PEV.Hide());
                // Clears the stored contact state, returns to local after the SCPI commands and
                // unsets the condition before the protocol goes back.
                GetSetData.VfcContact[0, 1] = false;
                Local();
                Ins.SetContactCondition(0, 1, VFC.eCONTACT_CONDITION.NOT_SET);
                UseProtocol(protocol);
            }
        }

        [Fact]
        public void DatalogIsOfferedOnlyWithItsStorageAndPlaybackStepsBackToThePreviousReading()
        {
            // No SD card here: opening Measure setup takes the datalog item away.
            OnUi(() => Program.mMainView.mMenu.ItemAvailable(cMenu.E_ARTICLE.DATALOG, true));
            // Tapping Measure opens the menu with the datalog item forced available first, so its
            // loss afterwards comes from the missing storage.
            Tap(Field<ButtonControl>("bcMeasure"));
            Assert.True(Program.mMainView.mMenu.Visible);
            Assert.False(cMenu.MenuArticles.First(i => i.mID == cMenu.E_ARTICLE.DATALOG).DkAvailable);
            OnUi(() => Program.mMainView.mMenu.HideAll());

            // The logging path is saved and pointed at a temporary directory so the test file does
            // not land among real logs.
            string path = DataLogging.LoggingPath, dir = Path.Combine(Path.GetTempPath(), "twD-log");
            Directory.CreateDirectory(dir);
            try
            {
                DataLogging.LoggingPath = dir;
                var snap = new LogSnapshot();
                // Header lines, then the snapshot's column titles with a "P" column appended.
                var file = new StringBuilder("FILENAME,run\nTASK,BASIC\nDATA,START\n" + snap.GetFileColumnTitles() + "P\n");
                for (uint id = 0; id < 3; id++)
                {
                    snap.SetTime(id);
                    // Readings 0 to 2 carry the values 10, 11 and 12.
                    file.AppendLine(snap.GetFileString(new[] { "{" + (10 + id) + "}" }));
                }
                File.WriteAllText(DataLogging.FullName("run"), file.ToString());

                string shown = null;
                var log = new DataLogging { m_Filename = "run" };
                // The callback keeps the second field of each played-back reading, which holds the
                // value written above.
                log.SetupDataLogging(null, null, values => shown = values[1], null);
                log.ReadFileHeader();
                Assert.Equal(3, log.GetNumPlayBackreadings());
                log.StartPlayback();
                    // Three forward steps give 10, 11, 12; two back steps then give 11 and 10.
                    Assert.Equal(new[] { "10", "11", "12", "11", "10" }, new[] { false, false, false, true, true }.Select(back => { log.StepPlayback(back); return shown; }).ToArray());
            }
            finally
            {
                DataLogging.LoggingPath = path;
                // Recursive delete removes the test log together with the directory.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ScpiRemoteGreysThePanelLocalButtonReturnsItAndLockoutHidesLocal()
        {
            ePROTOCOL protocol = UseProtocol(ePROTOCOL.SCPI);
            Local();
            var local = Field<bcBase>("bcLocal");
            var measure = Field<ButtonControl>("bcMeasure");
            try
            {
                Assert.Equal("0,\"No error\"", prog.Ask(":SYST:COMM:REM;:SYST:ERR?\n"));
                Assert.True(Ins.mUI.Remote);
                // Remote mode shows the local button and disables Measure; the change reaches the
                // panel asynchronously, hence the wait.
                Assert.True(Until(() => local.Visible && !measure.Enabled));

                Tap(local);
                Assert.False(Ins.mUI.Remote);
                Assert.True(measure.Enabled && !local.Visible);

                // Local lockout keeps the instrument remote and hides the local button as well.
                prog.Ask(":SYST:COMM:LLO;:SYST:ERR?\n");
                Assert.True(Ins.mUI.Remote && Ins.mUI.LocalLockout);
                Assert.True(Until(() => !measure.Enabled));
                Assert.False(local.Visible);
            }
            finally
            {
                // Go-to-local must clear both remote and lockout before the protocol is restored.
                prog.Ask(":SYST:COMM:GTL;:SYST:ERR?\n");
                Assert.False(Ins.mUI.Remote || Ins.mUI.LocalLockout);
                UseProtocol(protocol);
            }
        }

        static string Rs232(FileStream term, string msg)
        {
            // Written through a stream of its own: a FileStream that has read ahead sends its read buffer back out on
            // its next write.
            using (var line = new FileStream("COM1-terminal", FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                line.Write(Encoding.ASCII.GetBytes(msg), 0, msg.Length);
            // The reply is read on a background task so that a silent line fails after five
            // seconds instead of blocking the test.
            var read = System.Threading.Tasks.Task.Run(() =>
            {
                var reply = new StringBuilder();
                int ch;
                // Skips line ends left over from a previous reply, then collects characters up to
                // the next line end or end of stream.
                while ((ch = term.ReadByte()) == '\r' || ch == '\n') { }
                for (; ch >= 0 && ch != '\r' && ch != '\n'; ch = term.ReadByte())
                    reply.Append((char)ch);
                return reply.ToString();
            });
            Assert.True(read.Wait(5000), "no RS232 reply to " + msg);
            return read.Result;
        }

        [Fact]
        public void Rs232AnswersIdnAndDpi141ReadingAcrossParserRestarts()
        {
            ePROTOCOL protocol = Ins.GetRS232Protocol();
            string serial = Ins.GetUISerialNumber().ToString();
            // The terminal's end of the line raw, without echo: echoed replies would come back as commands.
            System.Diagnostics.Process.Start("stty", "-F COM1-terminal raw -echo").WaitForExit();
            using (var term = new FileStream("COM1-terminal", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                try
                {
                    Ins.SetRS232Protocol(ePROTOCOL.SCPI);
                    Restart();
                    // The *IDN? reply must contain the instrument's serial number.
                    Assert.Contains(serial, Rs232(term, "*IDN?\n"));

                    Ins.SetRS232Protocol(ePROTOCOL.DPI141);
                    Restart();
                    // Under DPI141 a single-byte request returns the displayed reading.
                    string reading = Rs232(term, "\x08");
                    // Sign, then a 7-character field with a moving point, or "999999. " beyond; the reading the screen shows.
                    Assert.Matches(@"^[+-]((?=[0-9.]{7}$)\d*\.\d*|999999\. )$", reading);
                    // The shown value is clamped to plus or minus 999999 to match the overflow
                    // field, then compared to one decimal place.
                    double p = Math.Max(-999999.0, Math.Min(999999.0, Shown()));
                    Assert.Equal(p, double.Parse(reading, CultureInfo.InvariantCulture), 1);
                }
                finally
                {
                    Ins.SetRS232Protocol(protocol);
                    Restart();
                }
                // After restoring the protocol and restarting, the parser must be running and
                // still answer *IDN?.
                Assert.True(Program.apParsers.BParserRunning);
                Assert.Contains(serial, Rs232(term, "*IDN?\n"));
            }
            // Returns to local because the SCPI commands sent over the line left the instrument in
            // remote.
            Local();
        }

        [Fact]
        public void Rs232AnswersIdnWithEachParityOfItsPage()
        {
            int parity = Ins.GetRS232Parity();
            string serial = Ins.GetUISerialNumber().ToString();
            System.Diagnostics.Process.Start("stty", "-F COM1-terminal raw -echo").WaitForExit();
            using (var term = new FileStream("COM1-terminal", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                try
                {
                    // Even, None, Odd, Even; each also with the port opened again, as a change of any RS232 setting does.
                    foreach (int row in new[] { 2, 0, 1, 2 })
                    {
                        // The parity page is built with the saved parity, and the assert below
                        // shows that each row index is stored as the parity value.
                        OnUi(() => Program.mMainView.ShowParametersPage(new DPI.GlobalSetup.Supervisor.Comms.RS232ParityParameters(parity)));
                        Modify(row);
                        Assert.Equal(row, Ins.GetRS232Parity());
                        Assert.Contains(serial, Rs232(term, "*IDN?\n"));
                        // Reinitialising the serial port checks that the chosen parity survives
                        // the port being opened again.
                        Program.mSerial.Initialise();
                        Assert.Contains(serial, Rs232(term, "*IDN?\n"));
                    }
                }
                finally
                {
                    // Puts back the parity that was in force before the test.
                    Ins.SetRS232Parity(parity);
                }
            }
            Local();
        }
    }
}
