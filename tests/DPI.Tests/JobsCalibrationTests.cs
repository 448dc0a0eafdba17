/*
 * Drives the running program's calibration, service, configuration and upgrade jobs. Each test
 * calls a cMenu handler by name on the UI thread, then taps or answers what the handler shows.
 * Private fields of pages and of the message box are reached by reflection through Field. Answer
 * and Enter wait for a box or the number pad, so the handler must already have queued one. Every
 * test starts in local control. Because all tests share one program, each restores what it changes
 * in a finally block: the simulation file, the modules file, settings files, the registry or the
 * serial number.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.GlobalSetup.Calibration.UserCalibration;
using DPI.Menu;
using DPI.View;
using Instrument;
using Utils.MessageBoxExLib;
using Xunit;
using static DPI.Tests.RunningProgram;

namespace DPI.Tests
{
    /// <summary>
    /// Calibration, service, configuration, engineering and upgrade jobs, through the menu handlers their items call.
    /// </summary>
    [Collection("program")]
    public class JobsCalibrationTests
    {
        readonly RunningProgram prog;
        public JobsCalibrationTests(RunningProgram p)
        {
            prog = p;
            // xUnit builds a new instance for every test, so each test begins with the panel taken
            // back to local control.
            Local();
        }

        /// <summary>
        /// The task screen's Local button, shown while remote control holds the instrument (message boxes wait).
        /// </summary>
        static void Local()
        {
            // The Local button is tapped only while remote. The wait covers a change of state that
            // lands after the tap.
            if (Program.MyInstrument.mUI.Remote)
                Tap(Field<bcBase>(Program.mMainView.mTaskView, "bcLocal"));
            Assert.True(Until(() => !Program.MyInstrument.mUI.Remote));
        }

        static void Do(string handler)
        {
            // The handler is looked up among cMenu's non-public instance methods and run on the
            // menu object through OnUi. A misspelt name makes GetMethod return null and the call
            // throw.
            OnUi(() => typeof(cMenu).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Program.mMainView.mMenu, null));
        }

        static T Field<T>(object o, string name)
        {
            Type t = o.GetType();
            // Walks up the base types until one declares the private field. If none does, t
            // becomes null and the loop throws.
            while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                t = t.BaseType;
            return (T)t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static string Caption()
        {
            // The box's caption is read from the control's private msgBox. Answer uses it to tell
            // one box from the next.
            return Field<MessageBoxEx>(Program.mMessageBoxControl, "msgBox").Caption;
        }

        /// <summary>
        /// Answers the box the handler queued with the given button.
        /// </summary>
        static void Answer(string button)
        {
            Assert.True(Until(() => Program.mMessageBoxControl.DkVisible), "no box");
            string shown = Caption();
            Tap(button);
            // A box counts as answered when it hides or when another caption replaces it. A
            // handler that chains a second box therefore returns here with that box showing.
            Assert.True(Until(() => !Program.mMessageBoxControl.DkVisible || Caption() != shown));
        }

        /// <summary>
        /// A tap on a page's reading button that opens the number pad, answered with a value.
        /// </summary>
        static void Enter(bcBase measure, string value, Form page = null)
        {
            Tap(measure, true);
            Assert.True(Until(() => Program.mMainView.mNumberEntry.Visible), "no number pad");
            // The number pad must accept the value text, or the test stops here.
            OnUi(() => Assert.True(Program.mMainView.mNumberEntry.Enter(value)));
            Assert.True(Until(() => !Program.mMainView.mNumberEntry.Visible));
            // The page takes the value once the pad's modal loop has returned: its Retry button shows.
            if (page != null)
                Assert.True(Until(() => Field<bcBase>(page, "bcRetry").Visible));
        }

        static string Today()
        {
            DateTime d = DateTime.Now;
            // The year is passed as its last two digits, so it fits a byte like day and month. The
            // cal date strings are compared against this result with StartsWith.
            return Program.MyInstrument.GetDateString((byte)d.Day, (byte)d.Month, (byte)(d.Year % 100));
        }

        [Fact]
        public void SensorCorrectionNewCheckLastAndAsFound()
        {
            string sim = "Intel/DPI/Simulation.txt", applied = File.ReadAllText(sim);
            // raw reads channel 1 through the DLL. The asserts below show that it follows the
            // correction once it is stored.
            Func<double> raw = () => { double v = 0; DMainView.DLL.DPIGetImmediateReading(1, 0, ref v); return v; };
            try
            {
                Do("DoSPI1SensorCorrection");
                Do("DoCalibrationNew");
                bcBase measure = Field<bcBase>(Program.mMainView.mCorrection, "bcMeasure");
                // Cal mode is 1 while the correction page runs. It returns to 0 when the job is
                // stored or left.
                Assert.Equal(1, DMainView.DLL.DPIGetCalMode(1));
                // Two points of an absolute sensor: 1000 mbar applied read as 1005, 1500 as 1505.
                Enter(measure, "1005", Program.mMainView.mCorrection);
                Tap(measure);
                // The regex keeps sensor 1's line up to its last space and replaces the final
                // number. This moves the applied pressure to 1500.00 for the second point.
                File.WriteAllText(sim, Regex.Replace(applied, @"^(sensor 1 .* )([-0-9.]+)$", "${1}1500.00", RegexOptions.Multiline));
                Assert.True(Until(() => Math.Abs(raw() - 1500.0) < 0.01));
                Enter(measure, "1505", Program.mMainView.mCorrection);
                Tap(measure);
                // The second point is followed by two taps before the stored correction is
                // checked.
                Tap(measure);
                File.WriteAllText(sim, applied);
                // Both points read 5 above the applied pressure. With 1000 applied again, the
                // corrected raw reading is therefore 1005.
                Assert.True(Until(() => Math.Abs(raw() - 1005.0) < 0.01));
                Assert.Equal(0, DMainView.DLL.DPIGetCalMode(1));
                // Storing the correction ends cal mode and dates the calibration today.
                Assert.StartsWith(Today(), Program.MyInstrument.mUI.GetsCalDate(1));

                Do("DoCalibrationCheck");
                // A check opens the same page in cal mode. Back leaves it, ends cal mode and drops
                // the page object.
                Assert.Equal(1, DMainView.DLL.DPIGetCalMode(1));
                Tap(Field<bcBase>(Program.mMainView.mCorrection, "bcBack"));
                Assert.Equal(0, DMainView.DLL.DPIGetCalMode(1));
                Assert.Null(Program.mMainView.mCorrection);

                Do("DoCalibrationLast");
                Answer("ID_BUTTON_YES");
                // Last calibration answers Yes to restore the calibration from before this test's
                // correction. Raw then reads the applied 1000 unchanged.
                Assert.True(Until(() => Math.Abs(raw() - 1000.0) < 0.01));
                // As found shows the restored calibration's date.
                Assert.False(Program.MyInstrument.mUI.GetsCalDate(1).StartsWith(Today()));

                Do("DoCalibrationAsFound");
                Answer("ID_BUTTON_YES");
                // GetCaldate runs on the UI thread to refresh the date, and the poll waits until
                // it shows today again.
                OnUi(() => Program.MyInstrument.mUI.GetCaldate(1));
                Assert.True(Until(() => Program.MyInstrument.mUI.GetsCalDate(1).StartsWith(Today())));
            }
            finally
            {
                // The simulation text goes back even when a step fails, so later tests see sensor
                // 1 at its original pressure.
                File.WriteAllText(sim, applied);
                OnUi(() => Program.mMainView.mMenu.HideAll());
            }
        }

        [Fact]
        public void AOCorrectionDatesTheCardAndVerificationDrivesItsOutput()
        {
            AnalogueOP ao = Program.GetAnalogueOP(0);
            // Waits for card discovery, so the AO 1 handlers below find the card at address 32.
            Assert.True(Until(() => ao.CANAddress == 32));
            try
            {
                Do("DoAO1VoltageCorrection");
                Do("DoAO1CalibrationNew");
                bcBase measure = Field<bcBase>(Program.mMainView.mANOPCorrection, "bcMeasure");
                // Two points, 501.5 and 9498.0, are entered the same way as the sensor
                // correction's points. The second is followed by two taps.
                Enter(measure, "501.5", Program.mMainView.mANOPCorrection);
                Tap(measure);
                Enter(measure, "9498.0", Program.mMainView.mANOPCorrection);
                Tap(measure);
                Tap(measure);
                // The card's calibration date is read back over CAN on the UI thread. The poll
                // waits for the reply to update ao.
                OnUi(() => Program.mCAN.Caldate(ao.CANAddress, CANReadWrite.READ, ao.CalChannel, 0, 0, 0, 0, 0, 0, 0));
                Assert.True(Until(() => ao.GetsCalDate(1).StartsWith(Today())));

                Do("DoAO1VoltageVerification");
                Enter(Field<bcBase>(Program.mMainView.mANOPVerification, "bcMeasure"), "2500");
                Assert.True(Until(() =>
                {
                    Program.mCAN.EF_AO_VALUE.Reset();
                    // The event is reset on every poll before the voltage output is read; the
                    // channel is the VOLTAGE parameter minus one. A stale reply therefore cannot
                    // pass the 1e-3 check against the 2500 entered on the verification page.
                    Program.mCAN.AN_OP_SetOutput(ao.CANAddress, CANReadWrite.READ, (byte)(ANOPCorrection.E_CAL_PARAMETER.VOLTAGE - 1), 0.0);
                    return Program.mCAN.EF_AO_VALUE.WaitOne(1000) && Math.Abs(ao.DkReadValue - 2500.0) < 1e-3;
                }));
                Tap(Field<bcBase>(Program.mMainView.mANOPVerification, "bcBack"));

                // Restore defaults brings back the factory calibration.
                Do("DoAO1RestoreDefaults");
                Answer("ID_BUTTON_YES");
                // After Restore defaults, the card's calibration date must no longer be today.
                Assert.True(Until(() => !ao.GetsCalDate(1).StartsWith(Today())));
            }
            finally
            {
                OnUi(() => Program.mMainView.mMenu.HideAll());
            }
        }

        [Fact]
        public void VFCRelayTestReachesTheCardAndSwitchStatusFollowsItsInput()
        {
            VFC vfc = Program.GetVFC(0);
            Assert.True(Until(() => vfc.CANAddress == 48));
            // relay resets the event, reads the card's relay states, requires a reply within a
            // second and returns relay 2, the one tapped below.
            Func<int> relay = () =>
            {
                Program.mCAN.EF_VFC_RELAY.Reset();
                Program.mCAN.VFC_OutputRelayState(48, CANReadWrite.READ, 0, 0);
                Assert.True(Program.mCAN.EF_VFC_RELAY.WaitOne(1000));
                return vfc.OutputRelay[2];
            };
            string fitted = File.ReadAllText(CAN.Hardware.CANBus.ModulesFile);
            try
            {
                OnUi(() => Program.mMainView.mMenu.Show());
                Do("DoVFC1OutputRelays");
                bcBase[] relays = Field<bcBase[]>(Program.mMainView.mVFCDiagnostics, "bcRelay");
                int before = relay();
                // Each tap toggles relay 2. From 0 it reads 1, and the second tap brings back 0,
                // so the card ends as it started.
                Tap(relays[2]);
                Assert.Equal(1 - before, relay());
                Tap(relays[2]);
                Assert.Equal(before, relay());
                OnUi(() => Program.mMainView.mVFCDiagnostics.DoClose());

                Do("DoVFC1SwtStatus");
                var page = Program.mMainView.ActiveView;
                // The page's private label for input 1. Its text must end with the language
                // table's word for high.
                Label state = Field<Label>(page, "Input1State");
                string high = (string)DView.CurrentLanguageTable["ID_HIGH"];
                // Setting the VFC line's last column to 1 raises the input. The request that
                // follows asks the card for its input line, so the page can show the new state.
                File.WriteAllText(CAN.Hardware.CANBus.ModulesFile, fitted.Replace("VFC 48 20001 0", "VFC 48 20001 1"));
                Assert.True(Until(() => vfc.Input == 1));
                OnUi(() => Program.mCAN.VFC_InputLineState(48, 0));
                Assert.True(Until(() => state.Text.EndsWith(high)), state.Text);
                Tap(Field<bcBase>(page, "bcBack"));
            }
            finally
            {
                // The fitted modules text is written back, so the input returns to its fitted
                // state for later tests.
                File.WriteAllText(CAN.Hardware.CANBus.ModulesFile, fitted);
                OnUi(() => Program.mMainView.mMenu.HideAll());
            }
        }

        [Fact]
        public void SerialNumberPageChangesTheIdentity()
        {
            uint before = Program.MyInstrument.GetUISerialNumber();
            var page = default(DPI.GlobalSetup.Calibration.Configuration.SetSerialNumberParameters);
            try
            {
                OnUi(() =>
                {
                    page = new DPI.GlobalSetup.Calibration.Configuration.SetSerialNumberParameters(0);
                    Program.mMainView.ShowParametersPage(page);
                    Program.mMainView.mParameterEntry.iSelectedParameter = 0;
                });
                // BeginInvoke queues ModifyHandler on the UI thread without waiting. The number
                // pad it opens runs a modal loop, which would block OnUi until the pad closed.
                Program.mMainView.BeginInvoke((MethodInvoker)page.ModifyHandler);
                Assert.True(Until(() => Program.mMainView.mNumberEntry.Visible), "no number pad");
                OnUi(() => Assert.True(Program.mMainView.mNumberEntry.Enter("12345678")));
                Assert.True(Until(() => Program.MyInstrument.GetUISerialNumber() == 12345678u));
                // *IDN? over the remote link must carry the new serial. Local then takes the panel
                // back from remote control.
                Assert.Contains("12345678", prog.Ask("*IDN?\n"));
                Local();
            }
            finally
            {
                // Puts the serial back and leaves the page through BackHandler, whether or not the
                // asserts passed.
                OnUi(() => { Program.MyInstrument.SetUISerialNumber(before); page.BackHandler(string.Empty); });
            }
        }

        [Fact]
        public void MacAddressChangeIsWrittenToTheRegistryAndFiveOctetsAreRefused()
        {
            string before = Program.MyInstrument.GetMacAddress();
            Func<object> stored = () => Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Comm\SMSC911X1\Parms").GetValue("NetworkAddress");
            object regBefore = stored();
            try
            {
                // Five octets fail validation, and ChangeMacAddress refuses them. Six
                // colon-separated octets are stored with dashes, both in the registry and in the
                // instrument.
                Assert.False(DPI.VXI.Network.ValidateMacAddress("00:11:22:33:44"));
                Assert.False(DPI.VXI.Network.ChangeMacAddress("00:11:22:33:44"));
                Assert.True(DPI.VXI.Network.ChangeMacAddress("00:1A:2B:3C:4D:5E"));
                Assert.Equal("00-1A-2B-3C-4D-5E", stored());
                Assert.Equal("00-1A-2B-3C-4D-5E", Program.MyInstrument.GetMacAddress());
            }
            finally
            {
                Program.MyInstrument.SetMacAddress(before);
                Program.MyInstrument.mUI.MAC_ADDRESS = before;
                // The registry value is written back only when one existed before the test.
                if (regBefore != null)
                    Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Comm\SMSC911X1\Parms").SetValue("NetworkAddress", regBefore);
            }
        }

        [Fact]
        public void AsShippedSettingsAreSetAndRestoredAndFaultHistoryIsReset()
        {
            string settings = @"Intel/DPI/Settings/Instrument Settings.xml", shipped = @"Intel/DPI/Settings/As Shipped Settings.xml";
            // Waits for pending XML writes, so the settings file matches the instrument before it
            // is copied or compared.
            Assert.True(Until(() => !Program.mXML_Write.Queue_XML_Write_Pending()));
            int unit = Program.MyInstrument.GetMainPressureUnit();
            // Any existing as-shipped file is kept as bytes for the finally block. When there is
            // none, null is kept instead.
            byte[] old = File.Exists(shipped) ? File.ReadAllBytes(shipped) : null;
            try
            {
                Do("DoSetAsShippedSettings");
                Answer("ID_BUTTON_YES");
                // Setting as shipped copies the instrument settings file, so both files must have
                // equal text.
                Assert.True(Until(() => File.Exists(shipped) && File.ReadAllText(settings) == File.ReadAllText(shipped)));
                // A unit changed since is put back by the restore.
                OnUi(() => Program.MyInstrument.SetMainPressureUnit(unit == 4 ? 1 : 4));
                // The unit set just above swaps 4 and 1, so it always differs from the saved one.
                // The write queue must drain before comparing, or the settings file could still
                // match the shipped copy.
                Assert.True(Until(() => !Program.mXML_Write.Queue_XML_Write_Pending() && File.ReadAllText(settings) != File.ReadAllText(shipped)));
                Do("DoRestoreAsShippedSettings");
                Answer("ID_BUTTON_YES");
                // Restoring answers Yes and puts the shipped unit back into the instrument.
                Assert.True(Until(() => Program.MyInstrument.GetMainPressureUnit() == unit));
            }
            finally
            {
                OnUi(() => Program.MyInstrument.SetMainPressureUnit(unit));
                // When there was no earlier as-shipped file, the one created here is deleted.
                if (old == null)
                    File.Delete(shipped);
                else
                    File.WriteAllBytes(shipped, old);
            }

            // Every box is logged; the reset deletes the log.
            Do("DoResetFaultHistory");
            // The boxes shown above leave the message log on disk. Answering Yes to the reset
            // deletes it.
            Assert.True(File.Exists("Intel/DPI/History/MessageLog"));
            Answer("ID_BUTTON_YES");
            Assert.False(File.Exists("Intel/DPI/History/MessageLog"));
        }

        [Fact]
        public void StandardDeviationOfReadingsAroundZeroIsTheirSpread()
        {
            var sd = new DPI.Utilities.StandardDeviation();
            double[] readings = { 0.003, -0.001, 0.002, 0.0, 0.001, 0.003, -0.001, 0.002, 0.001, 0.002, -0.002 };
            foreach (double r in readings)
                sd.StoreReading(r);
            sd.Calculate();
            double mean = readings.Average();
            // The expected value is the population spread, dividing by all 11 readings, not 10.
            // The readings sum to 0.010, so the mean is about 0.000909.
            Assert.Equal(Math.Sqrt(readings.Sum(r => (r - mean) * (r - mean)) / readings.Length), sd.SD, 9);
        }

        [Fact]
        public void UpgradesWithoutFilesSayFileNotFoundAndUIUpgradeSetsItsFlag()
        {
            try
            {
                Do("DoOSUpgrade");
                Answer("ID_BUTTON_YES");
                // With no upgrade file present, a file-not-found box follows the Yes.
                Assert.True(Until(() => Program.mMessageBoxControl.DkVisible));
                Assert.Equal(Program.mMainView.mGeneral.TEXT("ID_FILE_NOT_FOUND"), Caption());
                Answer("ID_BUTTON_OK");

                Do("DoAnalogueOP1Upgrade");
                Answer("ID_BUTTON_YES");
                Assert.True(Until(() => Program.mMessageBoxControl.DkVisible));
                Assert.Equal(Program.mMainView.mGeneral.TEXT("ID_FILE_NOT_FOUND"), Caption());
                Answer("ID_BUTTON_OK");

                Do("DoUIUpgrade");
                Answer("ID_BUTTON_YES");
                // The UI upgrade writes its Upgrade flag file as soon as Yes is answered. It then
                // shows its own upgrade box instead of file not found.
                Assert.True(File.Exists("Intel/DPI/Upgrade"));
                Assert.True(Until(() => Program.mMessageBoxControl.DkVisible));
                Assert.Equal(Program.mMainView.mGeneral.TEXT("ID_INSTRUMENT_SOFTWARE_UPGRADE"), Caption());
            }
            finally
            {
                // The last box is cancelled and the flag file removed, so neither outlasts the
                // test.
                Program.mMessageBoxControl.CancelMessageBox();
                File.Delete("Intel/DPI/Upgrade");
            }
        }
    }
}
