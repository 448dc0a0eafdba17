/*
 * Tests that drive the running program's screens the way touches would, then check the instrument
 * state and what the screens show. They cover measure-setup zeroing, task selection, saving and
 * recalling setups, the units and tare pages, supervisor PIN entry, the Ethernet protocol page,
 * number-entry limits, message-box replies and disabled buttons. Every test shares one Program
 * through the "program" collection, so tests that change units, protocol, tare or files put them
 * back, often in finally blocks. Private fields (bcMeasure, MenuIndex) are read by reflection
 * because the tests need the live button and the index of the open menu.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using DPI.Controls.Buttons;
using DPI.Menu;
using DPI.MeasureSetup;
using DPI.MeasureSetup.Process;
using DPI.Task;
using DPI.Utilities;
using DPI.View;
using Instrument;
using Utils.MessageBoxExLib;
using Xunit;
using static DPI.Tests.RunningProgram;

namespace DPI.Tests
{
    /// <summary>
    /// Screens of the running program driven the way the touch screen drives them; UI work on the UI thread.
    /// </summary>
    [Collection("program")]
    public class ScreensTests
    {
        /// <summary>
        /// Fixture injected by the collection; only the Ethernet test uses it, to send a query over
        /// the link.
        /// </summary>
        readonly RunningProgram prog;
        public ScreensTests(RunningProgram p) { prog = p; }

        /// <summary>
        /// Re-read on every access, so the shortcut always points at the view that is current now.
        /// </summary>
        static ParameterEntry PEV { get { return Program.mMainView.mParameterEntry; } }
        static cMenu Menu { get { return Program.mMainView.mMenu; } }

        static ButtonControl MainButton
        {
            // Reads the private bcMeasure field from whichever task view is current, so it keeps
            // working after the task view is replaced. If the field is renamed, GetField returns
            // null and the getter throws a NullReferenceException.
            get { return (ButtonControl)typeof(BaseTaskView).GetField("bcMeasure", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.mMainView.mTaskView); }
        }

        static int OpenMenu()
        {
            // Private index of the open menu, compared against constants such as mMEASURE_SETUP.
            return (int)typeof(cMenu).GetField("MenuIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Menu);
        }

        [Fact]
        public void TapOnReadingOpensMeasureSetupWhoseZeroZeroesTheReading()
        {
            // A nonzero reading is needed first, or the later check for zero would prove nothing.
            Assert.True(Until(() => Reading.Length > 0 && Shown() != 0.0));
            Tap(MainButton);
            Assert.True(Menu.Visible);
            Assert.Equal(Menu.mMEASURE_SETUP, OpenMenu());

            Tap("ID_PRESSURE_ZERO");
            Assert.True(Until(() => Program.mMessageBoxControl.DkVisible));
            Tap("ID_BUTTON_YES");
            // A zero can take a while to settle, so this wait is longer and prints the reading if
            // it fails.
            Assert.True(Until(() => Shown() == 0.0, 20000), "reading after zero: " + Reading);
            Assert.False(Menu.Visible);
            // The zero view shows the result until OK.
            Tap("ID_BUTTON_OK");
            // Button returns null once nothing with that id is shown, which proves the zero view
            // has closed.
            Assert.Null(Button("ID_BUTTON_OK"));
        }

        [Fact]
        public void TaskChosenFromTheMenuShowsItsViewAndGatedTasksStayHidden()
        {
            Tap(MainButton);
            Tap("ID_TASK");
            // No option key is stored: the leak test item stays hidden.
            Assert.Null(Button("ID_LEAK_TEST"));

            Tap("ID_AIRFIELD");
            Assert.True(Until(() => Program.mMainView.mTaskView is DPI.Task.AirField.AirfieldTaskView));
            // Choosing the view also switches the instrument's task, not just the display.
            Assert.Equal(E_INSTRUMENT_TASK.AIRFIELD, Program.MyInstrument.GetTask());

            Tap(MainButton);
            Tap("ID_TASK");
            Tap("ID_BASIC");
            Assert.True(Until(() => Program.mMainView.mTaskView is DPI.Task.Basic.BasicTaskView));
        }

        /// <summary>
        /// Used both as the unit value passed to SetMainPressureUnit and as the row picked on the
        /// units page, so the two must match.
        /// </summary>
        const int KPA = 4;

        [Fact]
        public void SetupSavedUnderANameIsRecalled()
        {
            int before = Program.MyInstrument.GetMainPressureUnit();
            OnUi(() => Program.MyInstrument.SetMainPressureUnit(KPA));
            // Waits for the queued XML write to finish so the unit is stored before the setup is
            // saved.
            Assert.True(Until(() => !Program.mXML_Write.Queue_XML_Write_Pending()));
            Tap(MainButton);
            Choose("ID_GLOBAL_SETUP");
            Choose("ID_SAVE_RECALL_USER_SETUP");
            Choose("ID_SAVE_USER_SETUP", true);
            Assert.True(Until(() => Program.mMainView.mAlphaEntry.Visible), "no name entry");
            Tap("T");
            Tap("1");
            Tap("ID_BUTTON_OK");
            Assert.True(Until(() => File.Exists("Intel/DPI/Settings/T1.xml")), "not saved");
            CloseMessages();
            // More setups than the page's 32 rows, sorted after T1, do not stop the page.
            string[] others = Enumerable.Range(0, 33).Select(i => "Intel/DPI/Settings/U" + i.ToString("00") + ".xml").ToArray();
            foreach (string other in others)
                File.Copy("Intel/DPI/Settings/T1.xml", other);
            try
            {
                // Moves away from KPA so the recall has something to change: if before is 4 this
                // sets 1, otherwise it restores before.
                OnUi(() => Program.MyInstrument.SetMainPressureUnit(before == KPA ? 1 : before));
                Tap(MainButton);
                Choose("ID_GLOBAL_SETUP");
                Choose("ID_SAVE_RECALL_USER_SETUP");
                Choose("ID_RECALL_USER_SETUP");
                Assert.True(Until(() => PEV.Visible));
                // The recall list labels each row with the setup's file name without the
                // extension.
                Tap(PEV.LabelItems.First(l => l.Text == "T1"));
                Tap(PEV.bcModify);
                Assert.True(Until(() => Program.mMessageBoxControl.DkVisible));
                Tap("ID_BUTTON_YES");
                // Passes only if the recall put back the unit stored in T1.
                Assert.True(Until(() => Program.MyInstrument.GetMainPressureUnit() == KPA));
            }
            finally
            {
                // Cleanup runs even after a failed assert, so the copies do not leak into other
                // tests.
                CloseMessages();
                OnUi(() => Program.MyInstrument.SetMainPressureUnit(before));
                File.Delete("Intel/DPI/Settings/T1.xml");
                foreach (string other in others)
                    File.Delete(other);
            }
        }

        [Fact]
        public void UnitChosenOnUnitsPageChangesDisplayedUnit()
        {
            int before = Program.MyInstrument.GetMainPressureUnit();
            string shown = null;
            OnUi(() =>
            {
                // Builds the page directly on the UI thread and calls ModifyHandler as the Modify
                // button would, with KPA selected as the row.
                var page = new PressureUnitsParameters(before, E_DISPLAY_AREA.MAIN);
                Program.mMainView.ShowParametersPage(page);
                PEV.iSelectedParameter = KPA;
                page.ModifyHandler();
                // Read inside the UI callback, while still on the UI thread.
                shown = MainButton.MyText2;
            });

            Assert.Equal(KPA, Program.MyInstrument.GetMainPressureUnit());
            // The unit string is padded with spaces so it cannot match as part of a longer word.
            Assert.Contains(" " + Program.MyInstrument.mPressureUnits.GetUnitsString() + " ", shown);
            Assert.False(PEV.Visible);
            OnUi(() => Program.MyInstrument.SetMainPressureUnit(before));
        }

        [Fact]
        public void TarePageTakesTheShownReadingAsTare()
        {
            // Tare state and value are kept per range, so the current range is read once and used
            // for every check.
            E_RANGE range = Program.MyInstrument.GetRange();
            OnUi(() =>
            {
                var state = new TareStateParameters(0);
                Program.mMainView.ShowParametersPage(state);
                // Row 1 of the state page turns tare on.
                PEV.iSelectedParameter = 1;                       // enabled
                state.ModifyHandler();                            // back on the tare page
                Assert.Equal(1, Program.MyInstrument.GetTareOffOn(range));
                // Once tare is on, the tare page shows three parameters.
                Assert.Equal(3, PEV.iNumberOfParameters);

                var page = new TareParameters(1);
                Program.mMainView.ShowParametersPage(page);
                PEV.iSelectedParameter = 1;
                // Row 1 of the tare page takes the shown reading as the tare value.
                page.ModifyHandler();
                // The reading now tared is zero.
                Assert.Equal(0.0, Program.MyInstrument.mProcess.CalculateRate(Program.MyInstrument.DkBasePressureReading), 3);
                Assert.NotEqual(0.0, Program.MyInstrument.GetTareValue(range));

                // Tare is turned off and its value zeroed before leaving, so other tests see
                // untared readings.
                Program.MyInstrument.SetTareValue(range, 0.0);
                Program.MyInstrument.SetTareOffOn(range, 0);
                page.BackHandler(string.Empty);
                // After BackHandler the page no longer accepts updates.
                Assert.False(PEV.DkAllowUpdate);
            });
        }

        [Fact]
        public void SupervisorPinOpensSupervisorMenuAndWrongPinDoesNot()
        {
            NumberEntry pad = Program.mMainView.mNumberEntry;
            OnUi(() =>
            {
                // The test relies on "1111" not being the stored supervisor PIN.
                pad.Start(NumberEntry.E_EntryMode.PIN, "ID_ENTER_SUP_PIN", "", "", 0, 0, 4, 0, E_PIN.SUPERVISION);
                Assert.False(pad.Enter("1111"));
                Assert.False(Menu.Visible);

                Assert.True(pad.Enter(Program.MyInstrument.GetUserSupPIN()));
                Assert.True(Menu.Visible);
                Assert.Equal(Menu.mSUPERVISOR, OpenMenu());
                // Closes the menu so later tests start from the main view; CloseMessages then
                // answers the box raised by the wrong PIN.
                Menu.HideAll();
            });
            CloseMessages();
        }

        [Fact]
        public void SupervisorEthernetOffersLanSettingsAndTheProtocolPageThatSwitchesTheLink()
        {
            // Saved so the finally block can restore the link protocol for other tests.
            var protocol = Program.MyInstrument.GetEthernetProtocol();
            try
            {
                // With no DNS server set, the web files give the address as the host name.
                Program.mWebInterface.CreateWebDataFiles();
                var ip = DPI.VXI.Network.GetCurrentSettings();
                // The expected host name is the DHCP address when AutoIP is set, otherwise the
                // static address.
                Assert.Contains("<Hostname>" + (ip.AutoIP ? ip.DhcpIpAddress : ip.StaticIpAddress) + "</Hostname>", System.IO.File.ReadAllText("Intel/DPI/www/LXI/identification.xml"));

                OnUi(() => { Menu.SetUpMenu(Menu.mSUPERVISOR); Menu.Show(); });
                Choose("ID_COMMS");
                Choose("ID_ETHERNET");
                Assert.Equal(Menu.mETHERNET, OpenMenu());
                Assert.NotNull(Button("ID_ETHERNET"));
                Choose("ID_ETHERNET_COMMS");
                Assert.True(Until(() => PEV.Visible));
                // Tapping the protocol row and then Modify opens the list of protocols; choosing
                // an entry and tapping Modify again commits it.
                Tap(PEV.LabelItems.First(l => l.Text.StartsWith(Program.mMainView.mGeneral.TEXT("ID_PROTOCOL"))));
                Tap(PEV.bcModify);
                Tap(PEV.LabelItems.First(l => l.Text.EndsWith(Program.mMainView.mGeneral.TEXT("ID_DPI142_150"))));
                Tap(PEV.bcModify);
                Assert.Equal(ePROTOCOL.DPI142_150, Program.MyInstrument.GetEthernetProtocol());
                // The reply is parsed with the invariant culture and must equal the shown reading
                // to two decimal places, which shows the new protocol answers on the link.
                Assert.Equal(Shown(), double.Parse(prog.Ask(":SENS:PRES?\n"), System.Globalization.CultureInfo.InvariantCulture), 2);

                // The third row is the DPI141 protocol, named on both pages.
                string dpi141 = Program.mMainView.mGeneral.TEXT("ID_DPI141");
                Tap(PEV.LabelItems.First(l => l.Text.StartsWith(Program.mMainView.mGeneral.TEXT("ID_PROTOCOL"))));
                Tap(PEV.bcModify);
                Tap(PEV.LabelItems.First(l => l.Text.EndsWith(dpi141)));
                Tap(PEV.bcModify);
                Assert.Equal(ePROTOCOL.DPI141, Program.MyInstrument.GetEthernetProtocol());
                // Waits for the page to come back showing the protocol row ending with the DPI141
                // name.
                Assert.True(Until(() => PEV.LabelItems.Any(l => l.Text.StartsWith(Program.mMainView.mGeneral.TEXT("ID_PROTOCOL")) && l.Text.EndsWith(dpi141))));
            }
            finally
            {
                OnUi(() => { PEV.Hide(); Menu.HideAll(); });
                ParserTests.UseProtocol(protocol);
                // Takes the instrument out of remote mode, which the query above may have switched
                // on.
                new CommandParser.SetData().RemoteMode(false);
            }
        }

        [Fact]
        public void NumberInsideLimitsIsReturnedAndOutsideIsRefused()
        {
            NumberEntry pad = Program.mMainView.mNumberEntry;
            OnUi(() =>
            {
                // Judging by the checks below, the fifth and sixth arguments act as the upper and
                // lower limits: 10.5 is above 10.0 and -1.2 is below -1.0, so both are refused,
                // while 2.125 is accepted.
                pad.Start(NumberEntry.E_EntryMode.DOUBLE, "value", "1.000", "bar", 10.0, -1.0, 8, 3, E_PIN.NULL);
                Assert.False(pad.Enter("10.5"));
                Assert.False(pad.Enter("-1.2"));
                Assert.True(pad.Enter("2.125"));
                Assert.Equal(2.125, pad.GetResultDouble());

                // Time limits are in seconds: 00:01:59 is 119, below 120, so it is refused;
                // 01:30:00 is 5400, inside the range, so it is accepted. 359999 equals 99:59:59.
                pad.Start(NumberEntry.E_EntryMode.TIME_WITH_LIMITS, "dwell", "00:05:00", "", 359999, 120, 0, 0, E_PIN.NULL);
                Assert.False(pad.Enter("00:01:59"));
                Assert.True(pad.Enter("01:30:00"));
                ushort h = 0, m = 0, s = 0;
                pad.GetResultTime(ref h, ref m, ref s);
                Assert.Equal(new ushort[] { 1, 30, 0 }, new[] { h, m, s });
            });
            CloseMessages();
        }

        /// <summary>
        /// Answers the error boxes that refused entries queued.
        /// </summary>
        static void CloseMessages()
        {
            // At most five boxes are answered, so a box that keeps reappearing cannot stall the
            // test.
            for (int i = 0; i < 5 && Until(() => Program.mMessageBoxControl.DkVisible, 2000); i++)
            {
                bcBase ok = null;
                // The lambda stores the button it found in ok, so the same button is tapped.
                if (Until(() => (ok = Button("ID_BUTTON_OK")) != null, 1000))
                    Tap(ok);
            }
        }

        [Fact]
        public void MessageBoxReturnsThePressedButtonOrTimeoutToItsDelegate()
        {
            string reply = null;
            // The delegate receives the reply as a string; with a timeout of 0 it should only ever
            // get a button press.
            Program.mMessageBoxControl.OnEventMessageBox(new MessageBoxArgs("Confirm", "Delete?", MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0, TimeoutResult.Timeout, r => reply = r));
            Assert.True(Until(() => Program.mMessageBoxControl.DkVisible));
            Tap("ID_BUTTON_NO");
            Assert.True(Until(() => reply != null));
            // The reply is the button's translated text, not an enum value.
            Assert.Equal(Program.mMainView.mGeneral.TEXT("ID_BUTTON_NO"), reply);
            Assert.False(Program.mMessageBoxControl.DkVisible);

            Program.mMessageBoxControl.OnEventMessageBox(new MessageBoxArgs("Info", "Wait", MessageBoxExButtons.OK, MessageBoxExIcon.Information, 100, TimeoutResult.Timeout, r => reply = r));
            // With a nonzero timeout and no tap, the delegate receives the string "Timeout".
            Assert.True(Until(() => reply == "Timeout"));
        }

        [Fact]
        public void DisabledButtonIgnoresTouches()
        {
            bcBase button = null;
            int clicks = 0;
            OnUi(() =>
            {
                // The button is created and disabled on the UI thread, like any other control.
                button = new bcBase();
                button.ClickedItem += (s, e) => clicks++;
                button.SetEnable(false);
            });
            Tap(button);
            // A tap on a disabled button must not raise ClickedItem.
            Assert.Equal(0, clicks);
            OnUi(() => button.SetEnable(true));
            Tap(button);
            Assert.Equal(1, clicks);
        }
    }
}
