using System.Collections;
using System.Reflection;
using DPI.Menu;
using DPI.Utilities;
using DPI.View;
using Instrument;
using Xunit;

namespace DPI.Tests
{
    public class ViewsTests
    {
        private static int OpenMenu(cMenu menu)
        {
            return (int)typeof(cMenu).GetField("MenuIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
        }

        [Fact]
        public void SupervisorPinOpensSupervisorMenuAndWrongPinDoesNot()
        {
            DView.CurrentLanguageTable = new Hashtable();
            Program.mMainView = new DMainView();
            Program.mMainView.mGeneral = new General();
            Program.mMainView.mNumberEntry = new NumberEntry();
            Program.mMainView.mMenu = new cMenu();
            Program.MyInstrument = new DInstrument();
            Program.MyInstrument.SettingsFileInitialise();
            NumberEntry pad = Program.mMainView.mNumberEntry;
            cMenu menu = Program.mMainView.mMenu;

            pad.Start(NumberEntry.E_EntryMode.PIN, "ID_ENTER_SUP_PIN", "", "", 0, 0, 4, 0, E_PIN.SUPERVISION);
            Assert.False(pad.Enter("1111"));
            Assert.False(menu.Visible);

            Assert.True(pad.Enter(Program.MyInstrument.GetUserSupPIN()));
            Assert.True(menu.Visible);
            Assert.Equal(menu.mSUPERVISOR, OpenMenu(menu));
            menu.HideAll();
        }

        [Fact]
        public void NumberInsideLimitsIsReturnedAndOutsideIsRefused()
        {
            NumberEntry pad = new NumberEntry();
            pad.Start(NumberEntry.E_EntryMode.DOUBLE, "value", "1.000", "bar", 10.0, -1.0, 8, 3, E_PIN.NULL);
            Assert.False(pad.Enter("10.5"));
            Assert.False(pad.Enter("-1.2"));
            Assert.True(pad.Enter("2.125"));
            Assert.Equal(2.125, pad.GetResultDouble());

            pad.Start(NumberEntry.E_EntryMode.TIME_WITH_LIMITS, "dwell", "00:05:00", "", 359999, 120, 0, 0, E_PIN.NULL);
            Assert.False(pad.Enter("00:01:59"));
            Assert.True(pad.Enter("01:30:00"));
            ushort h = 0, m = 0, s = 0;
            pad.GetResultTime(ref h, ref m, ref s);
            Assert.Equal(new ushort[] { 1, 30, 0 }, new[] { h, m, s });
        }
    }
}
