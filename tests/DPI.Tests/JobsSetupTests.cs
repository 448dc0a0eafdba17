/*
 * Drives the running program's setup, status and supervisor screens the way a user would: each
 * test builds a parameters page, shows it on the UI thread, selects a row and calls the page's
 * modify handler, typing on the number pad when one opens, then checks the instrument settings or
 * screen text that result. Helpers marshal work onto the UI thread with OnUi, or post it with
 * BeginInvoke when the handler waits for entry, and poll with Until. Each test saves the settings
 * it changes and puts them back in a finally block. CloseAll ends each test by dismissing message
 * boxes and hiding parameter entry and menus, so the next test starts from a clear screen.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DPI.Classes;
using DPI.GlobalSetup.Calibration.Configuration;
using DPI.GlobalSetup.Display;
using DPI.GlobalSetup.Status;
using DPI.GlobalSetup.Supervisor;
using DPI.MeasureSetup;
using DPI.Task;
using DPI.Task.AirField;
using DPI.Task.Barometer;
using DPI.Task.SWT;
using DPI.Utilities;
using DPI.View;
using Instrument;
using Utils.MessageBoxExLib;
using Xunit;
using static DPI.Tests.RunningProgram;

namespace DPI.Tests
{
    /// <summary>
    /// Setup, status and supervisor jobs of the running program, through their pages and menu handlers.
    /// </summary>
    [Collection("program")]
    public class JobsSetupTests
    {
        /// <summary>
        /// Instance members of any visibility, so reflection can reach the program's private fields
        /// and methods.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Relative to the current directory set by the program fixture; tests rewrite a sensor
        /// line here to change the applied pressure, then write the original text back.
        /// </summary>
        const string Sim = "Intel/DPI/Simulation.txt";
        /// <summary>
        /// These accessors read through Program.mMainView on each call, so they always give the
        /// instances in use at that moment.
        /// </summary>
        static DInstrument I { get { return Program.MyInstrument; } }
        static ParameterEntry PEV { get { return Program.mMainView.mParameterEntry; } }
        static DPI.Menu.cMenu Menu { get { return Program.mMainView.mMenu; } }
        static NumberEntry Pad { get { return Program.mMainView.mNumberEntry; } }
        /// <summary>
        /// Translated text for a language key in the loaded language, so expected strings match
        /// whichever language is active.
        /// </summary>
        static string T(string key) { return Program.mMainView.mGeneral.TEXT(key); }
        /// <summary>
        /// Waits up to the default 10 seconds for a message box; false if none appears.
        /// </summary>
        static bool Boxed() { return Until(() => Program.mMessageBoxControl.DkVisible); }

        /// <summary>
        /// The page is created inside the UI call, so its constructor also runs on the UI thread;
        /// Invoke is synchronous, so page is assigned before it is returned.
        /// </summary>
        static BaseParameters Page(Func<BaseParameters> make)
        {
            BaseParameters page = null;
            OnUi(() => Program.mMainView.ShowParametersPage(page = make()));
            return page;
        }

        /// <summary>
        /// Builds a fresh page for each pick.
        /// </summary>
        static void Pick(Func<BaseParameters> make, int row, string value = null) { Pick(Page(make), row, value); }

        /// <summary>
        /// Picks a row of a shown page (touch on the row, then Modify); a value, if given, is typed on the pad it opens.
        /// </summary>
        static void Pick(BaseParameters page, int row, string value = null)
        {
            // The row must be selected before ModifyHandler runs, because the handler acts on the
            // selected row.
            MethodInvoker modify = () => { PEV.iSelectedParameter = row; page.ModifyHandler(); };
            if (value == null)
            {
                OnUi(modify);
                return;
            }
            // Posted rather than invoked, so this thread stays free to wait for the pad and type
            // on it while the handler is still running on the UI thread.
            Program.mMainView.BeginInvoke(modify);
            Assert.True(Until(() => Pad.Visible), "no pad");
            OnUi(() => Assert.True(Pad.Enter(value)));
            // Waits for the pad to close, so the next step sees the stored value.
            Assert.True(Until(() => !Pad.Visible));
        }

        static void CloseAll()
        {
            // Handles up to five stacked boxes, each awaited for 1.5 s; the loop stops at the
            // first wait that finds no box, so a clear screen costs one 1.5 s wait.
            for (int i = 0; i < 5 && Until(() => Program.mMessageBoxControl.DkVisible, 1500); i++)
                Tap("ID_BUTTON_OK");
            OnUi(() => { PEV.Hide(); Menu.HideAll(); });
        }

        /// <summary>
        /// Runs a menu item's handler on the menu and returns the text of the view it opened, closing it.
        /// </summary>
        static string View(string handler, Type view)
        {
            string text = null;
            OnUi(() =>
            {
                // The measure setup menu is set up and shown first, giving the handler the menu
                // state it runs from.
                Menu.SetUpMenu(Menu.mMEASURE_SETUP);
                Menu.Show();
                typeof(DPI.Menu.cMenu).GetMethod(handler, Hidden).Invoke(Menu, null);
                // Searches the menu's children first and then the open forms and takes the last
                // match, so an open form wins over a menu child; Last throws if the handler opened
                // no such view.
                Control v = Menu.Controls.Cast<Control>().Concat(Application.OpenForms.Cast<Control>()).Last(view.IsInstanceOfType);
                // The text is read from the private textBoxMsg field of the given view type.
                text = ((TextBox)view.GetField("textBoxMsg", Hidden).GetValue(v)).Text;
                ((DView)v).DoClose();
                Menu.HideAll();
            });
            return text;
        }

        [Fact]
        public void BarometerSetupGivesAirfieldReadingsAndPeriodGivesTrend()
        {
            // Saved here and restored in finally.
            double[] was = { I.GetQFFHeight(), I.GetQNHHeight(), I.GetQfeTemperature(), I.GetQffTemperature() };
            int period = I.GetBarographPeriod();
            SYSTEMTIME interval = I.GetBarographInterval();
            // Each rewrite of the file starts from this original text, and finally writes it back
            // unchanged.
            string sim = File.ReadAllText(Sim);
            Trend trend = Program.mTrend;
            // The trend's private sample list is copied, so the samples this test adds can later
            // be replaced by the originals.
            IList samples = (IList)typeof(Trend).GetField("m_TrendList", Hidden).GetValue(trend);
            object[] kept = samples.Cast<object>().ToArray();
            // With the timer off, only the two ticks below add samples, so the trend comes from
            // known readings.
            OnUi(() => trend.TrendTimer.Enabled = false);
            try
            {
                // Heights in feet, temperatures in °C: the units the page starts with.
                string[] entries = { "50", "100", null, "15", "15" };
                // Row 2 has a null entry and is skipped, so only rows 0, 1, 3 and 4 are set.
                for (int row = 0; row < entries.Length; row++)
                    if (entries[row] != null)
                        Pick(() => new BarometerSetupParameters(0), row, entries[row]);
                // Heights are stored in metres: 50 ft × 0.3048 = 15.24 m and 100 ft × 0.3048 =
                // 30.48 m.
                Assert.Equal(15.24, I.GetQFFHeight(), 3);
                Assert.Equal(30.48, I.GetQNHHeight(), 3);
                // From a 1013.25 mbar reading and the values just set, QFE adds about 1.83 mbar,
                // QNH about 5.50 and QFF about 5.51.
                Assert.Equal(1015.08, AirfieldTaskView.GetAirfieldReading(1013.25, E_AIRFIELD_MODE.QFE), 2);
                Assert.Equal(1018.75, AirfieldTaskView.GetAirfieldReading(1013.25, E_AIRFIELD_MODE.QNH), 2);
                Assert.Equal(1018.76, AirfieldTaskView.GetAirfieldReading(1013.25, E_AIRFIELD_MODE.QFF), 2);

                // A user period of 2 minutes: the trend is the change across the last two one-minute samples.
                Pick(() => new BarographPeriodParameters(0), 3, "00:02:00");
                // Two readings 3 mbar apart, 1005 then 1008.
                foreach (string p in new[] { "1005", "1008" })
                {
                    // Multiline makes ^ and $ match at each line; only the last number on the
                    // "sensor 2" line changes, while everything before it is kept through group 1.
                    File.WriteAllText(Sim, Regex.Replace(sim, @"^(sensor 2 .* )[-0-9.]+$", "${1}" + p, RegexOptions.Multiline));
                    // Waits until the barometer follows the file to within 0.01 before sampling.
                    Assert.True(Until(() => Math.Abs(Range.GetBarometricReading() - double.Parse(p)) < 0.01));
                    // One timer tick, run by reflection on the UI thread, adds one sample at the
                    // current reading.
                    OnUi(() => typeof(Trend).GetMethod("TimerTick", Hidden).Invoke(trend, new object[] { null, EventArgs.Empty }));
                }
                // 1008 − 1005 = 3, with the upper bound allowing a small rounding margin.
                Assert.InRange(trend.GetTrend(), 3.0, 3.03);
            }
            finally
            {
                CloseAll();
                File.WriteAllText(Sim, sim);
                I.SetQFFHeight(was[0]); I.SetQNHHeight(was[1]); I.SetQfeTemperature(was[2]); I.SetQffTemperature(was[3]);
                I.SetBarographPeriod(period);
                I.SetBarographInterval(interval);
                // Restored on the UI thread, where the timer's ticks also touch the list, then the
                // timer is restarted.
                OnUi(() => { samples.Clear(); foreach (object o in kept) samples.Add(o); trend.TrendTimer.Enabled = true; });
                // Waits for the restored file to bring the reading back to 1013.25 before the next
                // test.
                Assert.True(Until(() => Math.Abs(Range.GetBarometricReading() - 1013.25) < 0.01));
            }
        }

        [Fact]
        public void GraphDisplayModeShowsTheBarograph()
        {
            try
            {
                // Row 1 selects graph display, which swaps the task view for the barograph.
                Pick(() => new DisplayStateParameters(0), 1);
                Assert.True(Until(() => Program.mMainView.mTaskView is BarographTaskView));
            }
            finally
            {
                // Row 0 restores the basic display; the check after finally confirms the swap back
                // happened.
                Pick(() => new DisplayStateParameters(0), 0);
                CloseAll();
            }
            Assert.True(Until(() => Program.mMainView.mTaskView is DPI.Task.Basic.BasicTaskView));
        }

        [Fact]
        public void LockedTaskCannotBeSelectedAndCurrentTaskCannotBeLocked()
        {
            try
            {
                // Locking the task in use is refused with a message box, and its lock stays 0.
                Pick(() => new LockParameters(0), 1);             // Basic, the task in use
                Assert.True(Boxed());
                Assert.Equal(0, I.GetLockTasksBasic());
                CloseAll();
                Pick(() => new LockParameters(0), 2);             // Airfield
                Assert.Equal(1, I.GetLockTasksAirField());

                // The task is chosen through the menu, as a user would, to reach the locked-task
                // check.
                OnUi(() => { Menu.SetUpMenu(Menu.mMEASURE_SETUP); Menu.Show(); });
                Tap("ID_TASK");
                Tap("ID_AIRFIELD");
                Assert.True(Boxed());
                // The refused selection leaves the task at BASIC.
                Assert.Equal(E_INSTRUMENT_TASK.BASIC, I.GetTask());
            }
            finally
            {
                CloseAll();
                // Unlocked again, so later tests can select Airfield.
                I.SetLockTasksAirField(0);
            }
        }

        /// <summary>
        /// Digits after the first point: "0000.0" gives 1 and "1013" gives 0.
        /// </summary>
        static int Decimals(string s) { return s.Contains(".") ? s.Length - s.IndexOf('.') - 1 : 0; }

        [Fact]
        public void ResolutionRowSetsTheDigitsShown()
        {
            int digits = I.GetNumberOfDigits();
            try
            {
                // Each row shows the reading's form at its digits, e.g. 0000.0 at 5 for a 2000 mbar sensor.
                BaseParameters page = Page(() => new ResolutionParameters(0));
                // Row 1's shown form is read before the pick changes the screen.
                string form = PEV.sData[1];
                Pick(page, 1);
                Assert.Equal(5, I.GetNumberOfDigits());
                // Only the decimals are compared, because the reading's value differs from the
                // form's digits; the reading may take a moment to redraw.
                Assert.True(Until(() => Decimals(Reading) == Decimals(form)), Reading + " for " + form);
            }
            finally
            {
                CloseAll();
                I.SetNumberOfDigits(digits);
            }
        }

        static void SetClock(DateTime d)
        {
            // The year is passed in full; the other SYSTEMTIME fields stay zero.
            SYSTEMTIME t = new SYSTEMTIME { wYear = (ushort)d.Year, wMonth = (ushort)d.Month, wDay = (ushort)d.Day, wHour = (ushort)d.Hour, wMinute = (ushort)d.Minute, wSecond = (ushort)d.Second };
            I.SetTimeAndDate(ref t);
        }

        [Fact]
        public void StatusScreensShowBuildsCardsCalibrationAndItsReminder()
        {
            // Built from the translated label, so this assertion holds in any loaded language.
            Assert.Contains(T("ID_INSTRUMENT_OS_BUILD") + ":  DK0406  v01.12.04", View("DoSoftwareBuild", typeof(HistoryView)));
            string cards = View("DoHardwareBuild", typeof(HistoryView));
            // Each card is listed with its serial number or, when absent, as not fitted.
            Assert.Contains(T("ID_ANALOGUE_OUTPUT_1") + " : " + T("ID_SN") + " 00010001", cards);
            Assert.Contains(T("ID_VFC_1") + " : " + T("ID_SN") + " 00020001", cards);
            Assert.Contains(T("ID_VFC_2") + " : " + T("ID_NOT_FITTED"), cards);

            // The barometer (sensor 2) is not calibrated until a date is saved for it.
            Assert.Contains(T("ID_NOT_CALIBRATED"), View("DoSPI2SensorHistory", typeof(HistoryView)));
            // Saved and restored in finally.
            int enable = I.GetDueReminderEnable();
            // Saves today's date as sensor 2's calibration; DPIRetrievePreviousCal in finally
            // brings back the earlier record.
            DMainView.DLL.DPISaveCalDate(2);
            try
            {
                DateTime now = I.GetNow();
                // The new date is shown with a ◆ marker, as day, month and two-digit year in the
                // area's order.
                Assert.Contains("◆ " + I.GetDateString((byte)now.Day, (byte)now.Month, (byte)(now.Year % 100)), View("DoSPI2SensorHistory", typeof(HistoryView)));

                // The reminder is due once the clock passes the period less the reminder days.
                I.SetDueReminderEnable(1);
                // Reloads sensor 2's calibration date before the warning is checked.
                I.mUI.GetCaldate(2);
                // Just calibrated, so no warning yet.
                Assert.False(I.mUI.DoCheckCalWarning(2));
                // One day past the calibration period is past the reminder point for any reminder
                // length.
                SetClock(now.AddDays(I.GetCalibrationPeriod() + 1));
                Assert.True(I.mUI.DoCheckCalWarning(2));
            }
            finally
            {
                // The host's time puts the instrument clock back; the calibration record is
                // restored and reloaded after it.
                SetClock(DateTime.Now);
                I.SetDueReminderEnable(enable);
                DMainView.DLL.DPIRetrievePreviousCal(2);
                I.mUI.GetCaldate(2);
                CloseAll();
            }
        }

        [Fact]
        public void FaultHistoryListsLoggedMessagesNewestFirstTranslated()
        {
            // Each message is raised as an error box and dismissed; shown boxes end up in the
            // message log.
            foreach (string text in new[] { "ID_INCORRECT_PIN", "ID_PINS_DO_NOT_MATCH" })
            {
                Program.mMessageBoxControl.OnEventMessageBox(new MessageBoxArgs("ID_ERROR", text, MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, true));
                Assert.True(Boxed());
                CloseAll();
            }
            // A blank line before the last record does not hide it.
            const string log = "Intel/DPI/History/MessageLog";
            string[] records = File.ReadAllLines(log);
            // Rewrites the log with an empty line inserted before its last record.
            File.WriteAllLines(log, records.Take(records.Length - 1).Concat(new[] { "", records.Last() }));
            // Empty entries are dropped, so the inserted blank line cannot become a line of its
            // own.
            string[] lines = View("DoFaultHistory", typeof(FaultHistory)).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The message logged last comes first.
            Assert.EndsWith(" : " + T("ID_ERROR") + " - " + T("ID_PINS_DO_NOT_MATCH"), lines[0]);
            Assert.EndsWith(" : " + T("ID_ERROR") + " - " + T("ID_INCORRECT_PIN"), lines[1]);
        }

        [Fact]
        public void SecondLanguageFileTranslatesTheScreens()
        {
            const string french = "Intel/DPI/Languages/LanguageFrench.lng";
            // The French file is a copy of the English one with only ID_BASIC changed; the match
            // needs an LF on both sides of that line.
            File.WriteAllText(french, File.ReadAllText("Intel/DPI/Languages/LanguageEnglish.lng").Replace("\nID_BASIC,Basic\n", "\nID_BASIC,Basique\n"));
            try
            {
                Pick(() => new LanguageParameters(0), 1);         // rows: English, French
                Assert.Equal(E_LANGUAGE.LANGUAGE_FRENCH, I.GetLanguage());
                Assert.Equal("Basique", T("ID_BASIC"));
                // Loading the file raised no error box.
                Assert.False(Program.mMessageBoxControl.DkVisible);
            }
            finally
            {
                // English is selected again before the file is deleted.
                Pick(() => new LanguageParameters(0), 0);
                File.Delete(french);
                CloseAll();
            }
            Assert.Equal("Basic", T("ID_BASIC"));
        }

        [Fact]
        public void NorthAmericaWritesDatesMonthFirst()
        {
            E_AREA_OF_USE area = I.GetAreaOfUse();
            int[] units = { I.GetMainPressureUnit(), I.GetStatusPressureUnit(), I.GetFunctionPressureUnit() };
            try
            {
                // The row index equals the enum value.
                Pick(() => new AreaOfUseParameters(0), (int)E_AREA_OF_USE.AREA_NORTH_AMERICA);
                // Day 31, month 12 and year 30 come out month first.
                Assert.Equal("12/31/30", I.GetDateString(31, 12, 30));
                // A date stored as text (a contact's future date) reads back in the same order.
                SYSTEMTIME date = I.GetDate(I.GetDateString(20, 6, 26));
                Assert.Equal(new[] { 20, 6, 26 }, new[] { date.wDay, date.wMonth, date.wYear }.Select(v => (int)v));
                // A contact with no stored future date reads as today, also on a day of 12 or less.
                SYSTEMTIME day = new SYSTEMTIME { wDay = 5, wMonth = 3, wYear = 27, wHour = 12 };
                // SetNow takes a two-digit year.
                I.SetNow(ref day);
                // Queued settings writes finish before the next call reads from them.
                Assert.True(Until(() => !Program.mXML_Write.Queue_XML_Write_Pending()));
                I.ClearBools();
                date = I.GetVfcFutureDate(0, 1);
                Assert.Equal(new[] { 5, 3, 27 }, new[] { date.wDay, date.wMonth, date.wYear }.Select(v => (int)v));
            }
            finally
            {
                DateTime t = DateTime.Now;
                // Year − 2000, as SetNow takes it, unlike SetClock's full year.
                SYSTEMTIME now = new SYSTEMTIME { wDay = (ushort)t.Day, wMonth = (ushort)t.Month, wYear = (ushort)(t.Year - 2000), wHour = (ushort)t.Hour, wMinute = (ushort)t.Minute, wSecond = (ushort)t.Second };
                I.SetNow(ref now);
                I.SetAreaOfUse(area);
                I.SetMainPressureUnit(units[0]); I.SetStatusPressureUnit(units[1]); I.SetFunctionPressureUnit(units[2]);
                CloseAll();
            }
            // With the area restored, dates are day first again.
            Assert.Equal("31/12/30", I.GetDateString(31, 12, 30));
        }

        [Fact]
        public void NewSupervisorPinIsStoredOnlyWhenEnteredTwiceAlike()
        {
            string pin = I.GetUserSupPIN();
            try
            {
                OnUi(() =>
                {
                    // PIN mode for the first entry of a new supervisor PIN, four digits long.
                    Pad.Start(NumberEntry.E_EntryMode.PIN, "ID_ENTER_NEW_PIN", "", "", 0, 0, 4, 0, E_PIN.NEW_SUP_PIN_FIRST);
                    // The first entry returns false while awaiting confirmation; a different
                    // second entry also returns false and raises the mismatch box.
                    Assert.True(!Pad.Enter("2468") && !Pad.Enter("2469"));
                });
                Assert.True(Boxed());                             // PINs do not match
                Assert.Equal(pin, I.GetUserSupPIN());
                CloseAll();
                // After a mismatch the pad starts again at the first entry, so the same PIN twice
                // completes it.
                OnUi(() => Assert.True(!Pad.Enter("2468") && Pad.Enter("2468")));
                Assert.Equal("2468", I.GetUserSupPIN());
                // The file is read only after queued writes finish.
                Assert.True(Until(() => !Program.mXML_Write.Queue_XML_Write_Pending()));
                // The file holds 2468 XOR 7919, not the typed digits; the match also needs an LF
                // and four spaces of indent.
                Assert.Contains("<Key>USER SUPERVISOR PIN</Key>\n    <Value>" + (2468 ^ 7919) + "</Value>", File.ReadAllText("Intel/DPI/Settings/Instrument Settings.xml"));
            }
            finally
            {
                I.SetUserSupPIN(pin);
                CloseAll();
            }
        }

        [Fact]
        public void RangeAliasRenameKeepsTheRowsAndCancelledInstrumentAliasKeepsTheName()
        {
            // The first listed range is the one on row 0 of the alias page.
            E_RANGE range = Program.mMainView.eListRanges[0].GetRangeIndex();
            string alias = I.GetRangeAlias(range), name = I.GetInstrumentAliasName();
            try
            {
                BaseParameters page = Page(() => new RangeAliasParameters(0, E_DISPLAY_AREA.MAIN));
                int rows = PEV.iNumberOfParameters;
                // Posted, because the handler keeps the alpha entry open until a key ends it.
                Program.mMainView.BeginInvoke((MethodInvoker)(() => { PEV.iSelectedParameter = 0; page.ModifyHandler(); }));
                Assert.True(Until(() => Program.mMainView.mAlphaEntry.Visible), "no name entry");
                // Z and 9 are appended to the current alias, then OK stores it.
                Tap("Z"); Tap("9"); Tap("ID_BUTTON_OK");
                Assert.True(Until(() => I.GetRangeAlias(range) == alias + "Z9"), I.GetRangeAlias(range));
                // The rename does not change the page's row count.
                Assert.Equal(rows, PEV.iNumberOfParameters);

                page = Page(() => new InstrumentAliasNameParameters(0));
                Program.mMainView.BeginInvoke((MethodInvoker)(() => { PEV.iSelectedParameter = 0; page.ModifyHandler(); }));
                Assert.True(Until(() => Program.mMainView.mAlphaEntry.Visible), "no name entry");
                // Cancel leaves the stored name unchanged.
                Tap("ID_BUTTON_CANCEL");
                Assert.True(Until(() => !Program.mMainView.mAlphaEntry.Visible));
                Assert.Equal(name, I.GetInstrumentAliasName());
            }
            finally
            {
                I.SetRangeAlias(range, alias);
                I.SetInstrumentAliasName(name);
                CloseAll();
            }
        }

        [Fact]
        public void DiscardedStaticAddressGivesBackTheStoredOne()
        {
            // The stored static address, which discarding should show again.
            string stored = DPI.VXI.Network.GetCurrentSettings().StaticIpAddress.ToString();
            try
            {
                Pick(() => new DPI.GlobalSetup.Supervisor.Comms.EthernetAddressTypeParameters(0), (int)eIP_ADDRESS_MODE.STATIC);
                Pick(() => new DPI.GlobalSetup.Supervisor.Comms.EthernetAddressParameters(0), 1, "10.1.2.3");
                Assert.True(Until(() => PEV.sData[1] == "10.1.2.3"), PEV.sData[1]);
                // FK1 drops the typed address and shows the stored one, and FK2 is then hidden.
                Tap(PEV.bcFK1);
                Assert.Equal(stored, PEV.sData[1]);
                Assert.False(PEV.bcFK2.Visible);
            }
            finally
            {
                Pick(() => new DPI.GlobalSetup.Supervisor.Comms.EthernetAddressTypeParameters(0), (int)eIP_ADDRESS_MODE.AUTO);
                CloseAll();
            }
        }

        [Fact]
        public void AirspeedLeakTestRunsForItsOwnTestTime()
        {
            E_RANGE range = I.GetRange();
            SYSTEMTIME dwell = I.GetLKTAirspeedMeasureDwell(range);
            try
            {
                // Two minutes of dwell: 2 × 60 × 1000 = 120000 ms.
                I.SetLKTAirspeedMeasureDwell(range, new SYSTEMTIME { wMinute = 2 });
                OnUi(() =>
                {
                    var test = new DPI.Task.LKT.AirspeedLKTTaskView();
                    // StartTP1Measure is private to the base view and is invoked on a fresh
                    // airspeed view.
                    typeof(DPI.Task.LKT.LKTTaskView).GetMethod("StartTP1Measure", Hidden).Invoke(test, null);
                    Assert.Equal(120000, typeof(DPI.Task.LKT.LKTTaskView).GetField("iMSInterval", Hidden).GetValue(test));
                    // Disposed on the UI thread that created it.
                    test.Dispose();
                });
            }
            finally
            {
                I.SetLKTAirspeedMeasureDwell(range, dwell);
            }
        }

        [Fact]
        public void SwitchTestInputIsTheChosenCard()
        {
            DInstrument.SWT_INPUT_STRUCT was = I.GetSWTInput();
            try
            {
                BaseParameters page = Page(() => new SWTInputParameters(0, 0, 0));
                // The row is found by the card's description among the shown rows; IndexOf gives
                // −1 if the card is not listed.
                Pick(page, Array.IndexOf(PEV.sData, Program.GetAnalogueOP(0).GetDescription()));
                Assert.Equal(Program.GetAnalogueOP(0).MyType, I.GetSWTInput().device_type);
                Assert.Equal(Program.GetAnalogueOP(0).DeviceIndex, I.GetSWTInput().device_index);
            }
            finally
            {
                I.SetSWTInput(was);
                CloseAll();
            }
        }
    }
}
