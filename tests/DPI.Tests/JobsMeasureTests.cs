/*
 * Tests the running program's measuring jobs: display areas and ranges, zeroing, units and
 * aliases, span percentage, max/min, the high alarm, head correction, range compare and the
 * pressure filter. Pressures are driven by rewriting sensor lines of the simulation file. Results
 * are read from the task view, the instrument's readings or its SCPI status registers. Settings go
 * through the instrument's setters, mostly on the UI thread via OnUi, or through parameter pages
 * picked as a user would. Every test saves and restores what it changes, since all tests share one
 * program. Most checks poll with Until because views and readings update after a change, not at
 * once.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DPI.Classes;
using DPI.Controls.Buttons;
using DPI.GlobalSetup.Display;
using DPI.MeasureSetup;
using DPI.MeasureSetup.Process;
using DPI.Task;
using DPI.View;
using Instrument;
using Xunit;
using static DPI.Tests.RunningProgram;

namespace DPI.Tests
{
    /// <summary>Measuring jobs: display areas, zero, ranges, units, processing of the reading.</summary>
    [Collection("program")]
    public class JobsMeasureTests
    {
        readonly RunningProgram prog;
        public JobsMeasureTests(RunningProgram p) { prog = p; }

        const string Sim = "Intel/DPI/Simulation.txt";
        static readonly BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        static DInstrument I { get { return Program.MyInstrument; } }
        static ParameterEntry PEV { get { return Program.mMainView.mParameterEntry; } }
        /// <summary>
        /// View is cast to Base2TaskView, so these helpers need that task view showing. Any other
        /// view type makes the cast throw.
        /// </summary>
        static Base2TaskView View { get { return (Base2TaskView)Program.mMainView.mTaskView; } }
        /// <summary>
        /// bcPeak and bcMeasure are private fields reached by reflection. Title is bcMeasure's
        /// second text line, which the unit test matches for the alias and unit.
        /// </summary>
        static bcBase Peak { get { return (bcBase)typeof(Base2TaskView).GetField("bcPeak", Hidden).GetValue(View); } }
        static string Title { get { return ((ButtonControl)typeof(BaseTaskView).GetField("bcMeasure", Hidden).GetValue(View)).MyText2; } }
        static string T(string key) { return Program.mMainView.mGeneral.TEXT(key); }
        static bool Near(double a, double b, double tol = 0.01) { return Math.Abs(a - b) <= tol; }
        /// <summary>
        /// Num parses invariant-culture text and gives NaN when parsing fails. Near is then false,
        /// so a poll keeps waiting on a blank or non-numeric label.
        /// </summary>
        static double Num(string s) { double d; return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN; }
        /// <summary>
        /// Applied takes the last number on sensor n's line; a line ending in 1013.25 gives
        /// 1013.25. With no such line, the empty match gives NaN.
        /// </summary>
        static double Applied(string sim, int n) { return Num(Regex.Match(sim, "^sensor " + n + @" .* ([-0-9.]+)$", RegexOptions.Multiline).Groups[1].Value); }
        /// <summary>
        /// Apply replaces sensor 1's last number in the given text and writes the result to the
        /// file. The number is formatted invariantly, so the decimal point stays a dot.
        /// </summary>
        static void Apply(string sim, double mbar) { File.WriteAllText(Sim, Regex.Replace(sim, @"^(sensor 1 .* )[-0-9.]+$", m => m.Groups[1].Value + mbar.ToString(CultureInfo.InvariantCulture), RegexOptions.Multiline)); }

        /// <summary>Picks the page's row showing a text (or a key's text), as a touch on it and Modify do.</summary>
        static void Pick(BaseParameters page, string row)
        {
            Program.mMainView.ShowParametersPage(page);
            // Rows are matched by their shown text, so ID_ keys are translated first. The index
            // set here is the row that ModifyHandler then acts on.
            PEV.iSelectedParameter = Array.IndexOf(PEV.sData, row.StartsWith("ID_") ? T(row) : row);
            page.ModifyHandler();
            PEV.Hide();
        }

        /// <summary>Touches the function area until its menu shows (a touch on a dimmed screen only wakes it).</summary>
        static bool FunctionMenuOffers(string key)
        {
            // The panel is locked while remote (a parser test leaves the DPI142 link remote): Local first, as a user would.
            if (I.mUI.Remote)
                Tap((Control)typeof(BaseTaskView).GetField("bcLocal", Hidden).GetValue(View));
            // Each poll taps the peak area again while the menu is hidden, because a first tap may
            // only wake a dimmed screen.
            Assert.True(Until(() => { if (!Program.mMainView.mMenu.Visible) Tap(Peak); return Program.mMainView.mMenu.Visible; }, 3000));
            bool found = false;
            // Searches every nested control of the menu, on the UI thread, for a visible button
            // whose first text line is the key's translation.
            OnUi(() => found = All(Program.mMainView.mMenu).OfType<bcBase>().Any(b => b.Visible && b.DkL1Text == T(key)));
            return found;
        }

        /// <summary>
        /// Depth-first: each child is followed by all its descendants. The root itself is not
        /// included.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

        [Fact]
        public void AreaAndRangePagesShowTheChosenRangesLiveAndTheRate()
        {
            uint status = I.GetStatusAreaCondition(), rate = I.GetPressureRate();
            E_FUNCTION_AREA function = I.GetFunctionAreaCondition();
            E_RANGE sr = I.GetStatusRange(), fr = I.GetFunctionRange();
            try
            {
                OnUi(() =>
                {
                    // The second and third range rows are picked first, so the status and function
                    // areas show a range. Then each area's range page is set to SPI2 by its sensor
                    // description.
                    Pick(new StatusAreaParameters((int)status), "ID_SECOND_RANGE");
                    Pick(new FunctionAreaParameters((int)function), "ID_THIRD_RANGE");
                    foreach (E_DISPLAY_AREA area in new[] { E_DISPLAY_AREA.STATUS, E_DISPLAY_AREA.FUNCTION })
                        Pick(new RangeParameters(0, area), Program.mMainView.mRange[(int)E_RANGE.RANGE_SPI2].GetSensorDescription());
                });
                Assert.Equal(new[] { E_RANGE.RANGE_SPI2, E_RANGE.RANGE_SPI2 }, new[] { I.GetStatusRange(), I.GetFunctionRange() });
                // The barometer's 1013.25 mbar in the status and function areas, sensor 1 in the main one.
                Assert.True(Until(() => Near(Num(View.bcStatusArea.DkL2Text), 1013.25) && Near(Num(Peak.DkL2Text), 1013.25)), View.bcStatusArea.DkL2Text);
                Assert.True(Until(() => Near(Shown(), I.DkBasePressureReading)));
                // With a range in the function area, its menu offers both Range and Units.
                Assert.True(FunctionMenuOffers("ID_RANGE") && FunctionMenuOffers("ID_UNITS"));
                OnUi(() => Program.mMainView.mMenu.HideAll());

                OnUi(() => { Pick(new StatusAreaParameters((int)status), "ID_RATE"); Pick(new PressureRateParameters(0), "ID_PER_SECOND"); });
                Assert.Equal((uint)E_STATUS_AREA.RATE, I.GetStatusAreaCondition());
                Assert.True(Until(() => View.bcStatusArea.DkL3Text.EndsWith(T("ID_PER_SEC"))), View.bcStatusArea.DkL3Text);
                // The simulated pressure is steady, so the rate is zero to three places.
                Assert.Equal(0.0, View.dRateOfChange, 3);
                OnUi(() => Pick(new PressureRateParameters(0), "ID_PER_MINUTE"));
                Assert.True(Until(() => View.bcStatusArea.DkL3Text.EndsWith(T("ID_PER_MIN"))), View.bcStatusArea.DkL3Text);
            }
            finally
            {
                // Saved ranges, area conditions and rate are put back even when an assert fails.
                OnUi(() => { Program.mMainView.mMenu.HideAll(); I.SetStatusRange(sr); I.SetFunctionRange(fr); I.SetStatusAreaCondition(status); I.SetFunctionAreaCondition(function); I.SetPressureRate(rate); });
            }
        }

        [Fact]
        public void ZeroOfPseudoGaugeRangeTakesItsOffsetOrIsRefusedOutsideLimits()
        {
            E_RANGE range = I.GetRange();
            string sim = File.ReadAllText(Sim), result = null;
            // baro is sensor 2's applied pressure, which the pseudo-gauge range subtracts from
            // sensor 1.
            double baro = Applied(sim, 2), shown0 = 0;
            // Applies a gauge pressure, checks the reading, zeroes as the Yes to the zero question does; the result.
            Func<double, double, string> zero = (gauge, shown) =>
            {
                Apply(sim, baro + gauge);
                Assert.True(Until(() => Near(Shown(), shown)), Reading);
                OnUi(() => View.ReplyZeroPressureRange(T("ID_BUTTON_YES")));
                // The zero's outcome is the last label of the zero view. It is polled, with a
                // 20000 limit, until its text is non-empty, and then OK closes the view.
                Assert.True(Until(() => { OnUi(() => result = Program.mMainView.mZeroView.Controls.OfType<Label>().Last().Text); return result != ""; }, 20000));
                Tap("ID_BUTTON_OK");
                Assert.True(Until(() => Program.mMainView.mZeroView == null));
                return result;
            };
            try
            {
                OnUi(() => I.SetRange(E_RANGE.RANGE_PSEUDO_GAUGE_1));
                Assert.True(Until(() => Near(I.DkBasePressureReading, Shown())));
                shown0 = Shown();
                // The shown reading is sensor 1 minus baro minus the offset in use, so that offset
                // is recovered from the first reading.
                double offset0 = Applied(sim, 1) - baro - shown0;
                // At 17 mbar gauge, zeroing takes 17 as the offset and the reading drops to 0.
                Assert.Equal(T("ID_ZERO_OFFSET") + ": 17.000000", zero(17.0, 17.0 - offset0));
                Assert.True(Until(() => Near(Shown(), 0.0)), Reading);
                // 87 mbar from the new zero is beyond 5 % of the 1000 mbar span: refused, the reading stays.
                Assert.Equal(T("ID_ZERO_OUTSIDE_LIMITS"), zero(17.0 + 87.0, 87.0));
                Assert.True(Until(() => Near(Shown(), 87.0)), Reading);
                // Applying offset0 gauge shows offset0 - 17 under the new zero. Zeroing there sets
                // the offset back to offset0, and this result is not checked.
                zero(offset0, offset0 - 17.0);
            }
            finally
            {
                File.WriteAllText(Sim, sim);
                // Waits for the original reading before the range goes back, so the next test
                // starts from it.
                Assert.True(Until(() => Near(Shown(), shown0)), Reading);
                OnUi(() => I.SetRange(range));
            }
        }

        [Fact]
        public void MainTitleShowsTheRangeAliasAndUserUnitWhoseFactorDividesTheReading()
        {
            int unit = I.GetMainPressureUnit();
            string alias = I.GetRangeAlias(I.GetRange()), name = I.GetUserDefUnitName1();
            double factor = I.GetUserDefUnitConv1();
            try
            {
                OnUi(() => { I.SetRangeAlias(I.GetRange(), "ABS1"); I.SetUserDefUnitName1("HMB"); I.SetUserDefUnitConv1(100.0); Pick(new PressureUnitsParameters(unit, E_DISPLAY_AREA.MAIN), "HMB"); });
                // Picking the HMB row selects unit number 28, the user unit whose name and factor
                // were set just before.
                Assert.Equal(28, I.GetMainPressureUnit());
                // The factor divides the reading: a base reading of 1013.25 shows as 10.1325 HMB.
                Assert.True(Until(() => Near(Shown(), I.DkBasePressureReading / 100.0, 0.001)), Reading);
                Assert.Matches("^ABS1 .* HMB", Title);
            }
            finally
            {
                OnUi(() => { I.SetRangeAlias(I.GetRange(), alias); I.SetMainPressureUnit(unit); I.SetUserDefUnitName1(name); I.SetUserDefUnitConv1(factor); });
            }
        }

        [Fact]
        public void SpanPercentageAndMaxMinResetRestartThePeaksAtTheReading()
        {
            E_RANGE range = I.GetRange();
            E_FUNCTION_AREA function = I.GetFunctionAreaCondition();
            double top = I.GetPercentageTopSpan(range), bottom = I.GetPercentageBottomSpan(range), p = I.DkBasePressureReading;
            // peaksAt needs both peaks and the processed reading at v, as they are once the peaks
            // restart.
            Func<double, bool> peaksAt = v => Near(View.DkPeak[0], v) && Near(View.DkPeak[1], v) && Near(I.DkProcessedPressureReading, v);
            try
            {
                // The bottom is 55 below the reading and the top 45 above it. That makes a 100
                // mbar span with the reading 55 % of the way up, so peaks, processed and shown
                // readings all become 55.
                OnUi(() => { I.SetPercentageBottomSpan(range, p - 55.0); I.SetPercentageTopSpan(range, p + 45.0); I.SetPercentageCondition(range, (int)E_PERCENTAGE_ON_OFF.SPAN_PERCENTAGE); });
                Assert.True(Until(() => peaksAt(55.0) && Near(Shown(), 55.0)), Reading);
                OnUi(() => I.SetPercentageCondition(range, 0));
                // With the percentage off, the peaks return to the plain reading p.
                Assert.True(Until(() => peaksAt(p)));

                // Peaks set far from the reading show whether the reset moves them. DkPeak[0]
                // holds the minimum.
                OnUi(() => { I.SetFunctionAreaCondition(E_FUNCTION_AREA.MAX_MIN); View.dMinVal = -5000.0; View.dMaxVal = 5000.0; });
                Assert.True(Until(() => View.DkPeak[0] == -5000.0));
                // With max/min in the function area, its menu does not offer Units.
                Assert.False(FunctionMenuOffers("ID_UNITS"));
                Tap("ID_MAX_MIN_RESET");
                // The reset restarts both peaks, and DkPeak[2], at the current reading.
                Assert.True(Until(() => peaksAt(p) && Near(View.DkPeak[2], p)), View.DkPeak[0] + " " + View.DkPeak[1]);
            }
            finally
            {
                OnUi(() => { Program.mMainView.mMenu.HideAll(); I.SetPercentageCondition(range, 0); I.SetPercentageTopSpan(range, top); I.SetPercentageBottomSpan(range, bottom); I.SetFunctionAreaCondition(function); });
            }
        }

        [Fact]
        public void HighAlarmFollowsTheReading()
        {
            E_RANGE range = I.GetRange();
            double level = I.GetHighAlarmPressure(range), p = I.DkProcessedPressureReading;
            int on = I.GetHighAlarmCondition(range);
            try
            {
                I.SetHighAlarmCondition(range, (int)E_ALARM_ON_OFF.ALARM_ON);
                // A level 50 below the reading raises both the alarm and the high alarm. Moving it
                // 50 above clears the alarm.
                I.SetHighAlarmPressure(range, p - 50.0);
                Assert.True(Until(() => I.mProcess.Alarm() && I.mProcess.HighAlarm()));
                I.SetHighAlarmPressure(range, p + 50.0);
                Assert.True(Until(() => !I.mProcess.Alarm()));
            }
            finally
            {
                I.SetHighAlarmCondition(range, on);
                I.SetHighAlarmPressure(range, level);
            }
        }

        [Fact]
        public void HeadCorrectionOfTenMetresOfAirLowersAnAbsoluteReadingOnce()
        {
            E_RANGE main = I.GetRange(), range = E_RANGE.RANGE_SPI1;
            double head = I.GetHeadCorrHead(range), shown0 = Shown();
            int port = I.GetHeadCorrTestPort(range);
            try
            {
                OnUi(() => { I.SetRange(range); I.SetHeadCorrHead(range, 10.0); I.SetHeadCorrTestPort(range, (int)E_MEDIUM.AIR); I.SetHeadCorrGlobalState((int)E_HEAD_CORRECTION.ON); });
                // rho g h of air at about 1 bar: some 1.1 to 1.2 mbar.
                Assert.True(Until(() => I.DkBasePressureReading - Shown() > 1.0 && I.DkBasePressureReading - Shown() < 1.3), Reading);
            }
            finally
            {
                OnUi(() => { I.SetHeadCorrGlobalState((int)E_HEAD_CORRECTION.OFF); I.SetHeadCorrHead(range, head); I.SetHeadCorrTestPort(range, port); I.SetRange(main); });
            }
            // This check sits after the finally, so it runs only if the try passed. The reading
            // must return once the correction is off and the range restored.
            Assert.True(Until(() => Near(Shown(), shown0)), Reading);
        }

        [Fact]
        public void UnitChangeLeavesMaxMinInTheNewUnit()
        {
            int unit = I.GetMainPressureUnit();
            try
            {
                // The peaks are set again on each poll until DkPeak[1] shows 5000. The switch
                // below then starts from peaks unlike the reading.
                Assert.True(Until(() => { OnUi(() => { View.dMinVal = -5000.0; View.dMaxVal = 5000.0; }); return View.DkPeak[1] == 5000.0; }));
                OnUi(() => Pick(new PressureUnitsParameters(unit, E_DISPLAY_AREA.MAIN), "kPa"));
                // After the switch to kPa, both peaks must equal the reading shown in the new
                // unit. Reading must be non-empty before they are compared.
                Assert.True(Until(() => Reading.Length > 0 && Near(View.DkPeak[0], Shown()) && Near(View.DkPeak[1], Shown())), View.DkPeak[0] + " " + View.DkPeak[1]);
            }
            finally
            {
                OnUi(() => I.SetMainPressureUnit(unit));
            }
        }

        [Fact]
        public void RangeCompareOfTwoLikeRangesDrivesItsContactTriggerAndStatusBit()
        {
            E_RANGE main = I.GetRange(), sr = I.GetStatusRange();
            uint status = I.GetStatusAreaCondition();
            int on = I.GetRangeCompareCondition();
            double limit = I.GetRangeCompareLimit();
            string sim = File.ReadAllText(Sim);
            // An external 2000 mbar absolute sensor beside sensor 1, in the status area, compared within 1 mbar.
            Action<double> external = mbar => File.WriteAllText(Sim, sim + "sensor 4 absolute 2000 1400567 Standard SIM " + (Applied(sim, 1) + mbar).ToString(CultureInfo.InvariantCulture) + "\n");
            try
            {
                // The status queries below are SCPI, so that protocol is selected first.
                ParserTests.UseProtocol(ePROTOCOL.SCPI);
                // Each external call appends sensor 4 with sensor 1's applied pressure plus an
                // offset. external(0) gives equal readings, and external(10) gives a 10 mbar
                // difference, beyond the 1 mbar limit.
                external(0.0);
                Assert.True(Until(() => Program.mMainView.mRange[(int)E_RANGE.RANGE_IDOS1].GetSensorConnected(), 15000));
                OnUi(() => { I.SetRange(E_RANGE.RANGE_SPI1); I.SetStatusAreaCondition((uint)E_STATUS_AREA.SECOND_RANGE); I.SetStatusRange(E_RANGE.RANGE_IDOS1); I.SetRangeCompareLimit(1.0); I.SetRangeCompareCondition(1); });
                // With equal readings, no trigger may appear within two seconds.
                System.Threading.Thread.Sleep(2000);
                Assert.False(I.mUI.DkTriggerRangeCompare);
                external(10.0);
                Assert.True(Until(() => I.mUI.DkTriggerRangeCompare));
                // As after a restart: a compare not yet set up, and the Basic task view built as the start builds it.
                OnUi(() => { I.mProcess.mRangeCompare = new Process.Calculations.RangeCompare(); Program.mMainView.DisplayNewTaskView(E_INITIALISE.POWER_UP); });
                // Each reading's alarm latches the event bit again once it has been read.
                for (int i = 0; i < 2; i++)
                {
                    System.Threading.Thread.Sleep(1000);
                    // The test expects 0x80 set in :STAT:OPER? on each of two queries a second
                    // apart.
                    Assert.Equal(0x80, int.Parse(prog.Ask(":STAT:OPER?\n")) & 0x80);
                }
                external(0.0);
                Assert.True(Until(() => !I.mUI.DkTriggerRangeCompare));
                prog.Send("*CLS\n");
                // Once the readings agree and *CLS has run, neither the event register nor the
                // condition register may hold 0x80.
                Assert.Equal(0, (int.Parse(prog.Ask(":STAT:OPER?\n")) | int.Parse(prog.Ask(":STAT:OPER:COND?\n"))) & 0x80);
                // Remote mode is switched off, so later tests find the panel local.
                new CommandParser.SetData().RemoteMode(false);
            }
            finally
            {
                OnUi(() => { I.SetRangeCompareCondition(on); I.SetRangeCompareLimit(limit); I.SetStatusRange(sr); I.SetStatusAreaCondition(status); I.SetRange(main); });
                // The sensor is taken out once no area shows it; its messages (and an over-range warning of the
                // reading taken across the range change) are answered.
                File.WriteAllText(Sim, sim);
                Until(() => !Program.mMainView.mRange[(int)E_RANGE.RANGE_IDOS1].GetSensorConnected(), 15000);
                // Up to four boxes are answered. The loop stops at the first 1.5 s wait with no
                // box showing.
                for (int i = 0; i < 4 && Until(() => Program.mMessageBoxControl.DkVisible, 1500); i++)
                    Tap("ID_BUTTON_OK");
            }
        }

        [Fact]
        public void LiquidHeadOfTheStatusRangeTakesItsOwnDensity()
        {
            E_RANGE main = I.GetRange(), sr = I.GetStatusRange(), range = E_RANGE.RANGE_SPI2;
            double head = I.GetHeadCorrHead(range), density = I.GetHeadCorrTestLiquidDensity(range), mainDensity = I.GetHeadCorrTestLiquidDensity(main);
            int port = I.GetHeadCorrTestPort(range);
            try
            {
                // The main range's density is set to 1000. A head using it would give 98.1 mbar,
                // not the 78.48 of the 800 density.
                OnUi(() => { I.SetStatusRange(range); I.SetHeadCorrHead(range, 1.0); I.SetHeadCorrTestPort(range, (int)E_MEDIUM.LIQUID); I.SetHeadCorrTestLiquidDensity(range, 800.0); I.SetHeadCorrTestLiquidDensity(main, 1000.0); I.SetHeadCorrGlobalState((int)E_HEAD_CORRECTION.ON); });
                // rho g h of 1 m of 800 kg/m3 at 9.81 m/s2: 78.48 mbar.
                Assert.Equal(78.48, I.DkBaseSecondaryPressureReading - I.DkProcessedSecondaryPressureReading, 2);
            }
            finally
            {
                OnUi(() => { I.SetHeadCorrGlobalState((int)E_HEAD_CORRECTION.OFF); I.SetHeadCorrHead(range, head); I.SetHeadCorrTestPort(range, port); I.SetHeadCorrTestLiquidDensity(range, density); I.SetHeadCorrTestLiquidDensity(main, mainDensity); I.SetStatusRange(sr); });
            }
        }

        [Fact]
        public void PressureFilterSmoothsAStepInsideItsBand()
        {
            E_RANGE range = I.GetRange();
            int state = I.GetPressureFilterDisableEnable(range);
            double tc = I.GetPressureFilterTimeConstant(range), band = I.GetPressureFilterBand(range), before = Shown();
            string sim = File.ReadAllText(Sim);
            try
            {
                // These setters run directly, not through OnUi. A 100 time constant makes the
                // filtered reading climb slowly after a step.
                I.SetPressureFilterTimeConstant(range, 100.0); I.SetPressureFilterBand(range, 5.0); I.SetPressureFilterDisableEnable(range, (int)eES.ENABLE);
                // The pause lets the new filter settings take effect before the step is applied.
                System.Threading.Thread.Sleep(500);
                // A 20 mbar step inside the 100 mbar band moves the reading by some 20 * t / 100 s.
                Apply(sim, Applied(sim, 1) + 20.0);
                Assert.True(Until(() => Shown() > before + 0.1), Reading);
                // The reading is still between 0.1 and 5 above the start, well short of the 20
                // mbar step, so the filter is smoothing.
                Assert.InRange(Shown(), before + 0.1, before + 5.0);
                I.SetPressureFilterDisableEnable(range, (int)eES.DISABLE);
                // Disabling the filter lets the reading reach the full 20 mbar step.
                Assert.True(Until(() => Near(Shown(), before + 20.0)), Reading);
            }
            finally
            {
                File.WriteAllText(Sim, sim);
                I.SetPressureFilterDisableEnable(range, state); I.SetPressureFilterTimeConstant(range, tc); I.SetPressureFilterBand(range, band);
            }
            // This check sits after the finally, so the reading must return to its starting value
            // once the simulation text and filter settings are back.
            Assert.True(Until(() => Near(Shown(), before)));
        }
    }
}
