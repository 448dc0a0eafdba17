using System.Reflection;
using System.Windows.Forms;
using DPI.Controls.Buttons;
using DPI.MeasureSetup;
using DPI.MeasureSetup.Process;
using DPI.Task;
using DPI.View;
using Xunit;

namespace DPI.Tests
{
    /// <summary>
    /// Parameter pages driven the way the touch screen drives them, inside the running program
    /// (the "program" collection starts it). Each step runs on the UI thread.
    /// </summary>
    [Collection("program")]
    public class ScreensTests
    {
        const int KPA = 4;

        static void OnUi(MethodInvoker a) { Program.mMainView.Invoke(a); }

        static ParameterEntry PEV { get { return Program.mMainView.mParameterEntry; } }

        [Fact]
        public void UnitChosenOnUnitsPageChangesDisplayedUnit()
        {
            int before = Program.MyInstrument.GetMainPressureUnit();
            string shown = null;
            OnUi(() =>
            {
                var page = new PressureUnitsParameters(before, E_DISPLAY_AREA.MAIN);
                Program.mMainView.ShowParametersPage(page);
                PEV.iSelectedParameter = KPA;
                page.ModifyHandler();
                var measure = (ButtonControl)typeof(BaseTaskView).GetField("bcMeasure", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.mMainView.mTaskView);
                shown = measure.MyText2;
            });

            Assert.Equal(KPA, Program.MyInstrument.GetMainPressureUnit());
            Assert.Contains(" " + Program.MyInstrument.mPressureUnits.GetUnitsString() + " ", shown);
            Assert.False(PEV.Visible);
            OnUi(() => Program.MyInstrument.SetMainPressureUnit(before));
        }

        [Fact]
        public void TarePageTakesTheShownReadingAsTare()
        {
            E_RANGE range = Program.MyInstrument.GetRange();
            OnUi(() =>
            {
                var state = new TareStateParameters(0);
                Program.mMainView.ShowParametersPage(state);
                PEV.iSelectedParameter = 1;                       // enabled
                state.ModifyHandler();                            // back on the tare page
                Assert.Equal(1, Program.MyInstrument.GetTareOffOn(range));
                Assert.Equal(3, PEV.iNumberOfParameters);

                var page = new TareParameters(1);
                Program.mMainView.ShowParametersPage(page);
                PEV.iSelectedParameter = 1;
                page.ModifyHandler();
                // The reading now tared is zero.
                Assert.Equal(0.0, Program.MyInstrument.mProcess.CalculateRate(Program.MyInstrument.DkBasePressureReading), 3);
                Assert.NotEqual(0.0, Program.MyInstrument.GetTareValue(range));

                Program.MyInstrument.SetTareValue(range, 0.0);
                Program.MyInstrument.SetTareOffOn(range, 0);
                page.BackHandler(string.Empty);
                Assert.False(PEV.DkAllowUpdate);
            });
        }
    }
}
