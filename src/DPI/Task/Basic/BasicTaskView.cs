using System;
using System.Windows.Forms;
using DPI.View;
using Instrument;

namespace DPI.Task.Basic
{
    /// <summary>
    /// The default task: the processed pressure of the main range in the main area, the status
    /// area as set up, and in the function area min/max/average, a third range or the difference
    /// or sum of the ranges.
    /// </summary>
    public class BasicTaskView : Base2TaskView
    {
        private System.ComponentModel.IContainer components;

        public BasicTaskView()
        {
            InitializeComponent();
            ButtonsInitialise();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Name = "BasicTaskView";
        }

        public override void DoPressureReadingUpdate(E_DISPLAY_AREA eArea, E_RANGE Type, double dBaseReading, double dMax, double dMin)
        {
            switch (eArea)
            {
                case E_DISPLAY_AREA.MAIN:
                    MainReading(Type, dBaseReading, dMax, dMin);
                    break;
                case E_DISPLAY_AREA.FUNCTION:
                    base.DoPressureReadingUpdate(eArea, Type, dBaseReading, dMax, dMin);
                    ThirdRangeResult();
                    break;
            }
        }

        private void MainReading(E_RANGE Type, double dBaseReading, double dMax, double dMin)
        {
            // The plotted series is kept only when coming back from the barograph.
            if ((Program.mMainView.eLastTask != E_INSTRUMENT_TASK.BASIC) &&
                (Program.mMainView.eLastTask != E_INSTRUMENT_TASK.BAROGRAPH))
            {
                Program.mDataseries.ClearDataPoints();
            }
            Program.mMainView.eLastTask = E_INSTRUMENT_TASK.BASIC;

            // Processed once by SetMainReading (head correction, filter, tare, units), as every other user sees it.
            double dReading = Program.MyInstrument.DkProcessedPressureReading;
            Program.apParsers.SignalReadingAvailable();

            bcMeasure.MyForeColor = Program.MyInstrument.mProcess.GetColor(dBaseReading, Program.MyInstrument.GetRange());
            DkOverRange = (bcMeasure.MyForeColor == DInstrument.COLOR_OVER_RANGE);
            if (Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected())
            {
                bcMeasure.MyText = DisplayCheck(dReading.ToString(Program.MyInstrument.FormatSpec(E_DISPLAY_AREA.MAIN)));
            }
            sMainReading = bcMeasure.MyText;

            // Running min and max (DkPeak[0], DkPeak[1]) of the processed reading.
            base.DoPressureReadingUpdate(E_DISPLAY_AREA.MAIN, Type, dReading, dMax, dMin);
            // Rate of change, and the running average (DkPeak[2]) over the averaging time constant.
            dRateOfChange = CalculateRateOfChange(dBaseReading);

            if (PeakReset && Program.mMainView.IsFunctionInitialised(E_DISPLAY_AREA.MAIN))
            {
                sPressureReadings.Clear();
                DMainView.DLL.DPIResetPeak((int)Type);
                DkPeak[0] = DkPeak[1] = dMinVal = dMaxVal = dReading;
                PeakReset = false;
            }
            dProcessedReading = dReading;

            // An enabled range compare drives its contact, and its alarm sets the remote status bit.
            Program.MyInstrument.mUI.DkTriggerRangeCompare = Program.MyInstrument.mProcess.CompareRanges() != 0;
            if (Program.MyInstrument.mUI.DkTriggerRangeCompare)
                Program.apParsers.SignalRangeCompareAlarm();

            FunctionResult(dBaseReading);
            DoStatusAreaUpdate();
            ProcessIconUpdate();
            Program.mMainView.mDataLogging.Checks(dReading);
        }

        /// <summary>
        /// The function area values that follow the main reading: min/max/average, or the
        /// difference or sum of the main and status ranges.
        /// </summary>
        private void FunctionResult(double dBaseReading)
        {
            string f = Program.MyInstrument.FormatSpec(E_DISPLAY_AREA.MAIN);
            double dMain = Program.MyInstrument.ConvertFromBaseUnits(dBaseReading, false);
            double dStatus = Program.MyInstrument.ConvertFromBaseUnits(Program.MyInstrument.DkBaseSecondaryPressureReading, false);
            bool bBoth = Program.mMainView.mRange[(int)Program.MyInstrument.GetRange()].GetSensorConnected() &&
                         Program.mMainView.mRange[(int)Program.MyInstrument.GetStatusRange()].GetSensorConnected() &&
                         Program.MyInstrument.GetStatusAreaCondition() == (uint)E_STATUS_AREA.SECOND_RANGE;

            switch (FunctionAreaDisplay)
            {
                case E_FUNCTION_AREA.MAX_MIN:
                    bcPeak.DkL4Text = DisplayCheck(DkPeak[0].ToString(f));
                    bcPeak.DkL5Text = DisplayCheck(DkPeak[1].ToString(f));
                    bcPeak.DkL6Text = DisplayCheck(DkPeak[2].ToString(f));
                    break;
                case E_FUNCTION_AREA.P1_P2:
                    bcPeak.DkL2Text = bBoth ? DisplayCheck((dMain - dStatus).ToString(f)) : string.Empty;
                    break;
                case E_FUNCTION_AREA.P2_P1:
                    bcPeak.DkL2Text = bBoth ? DisplayCheck((dStatus - dMain).ToString(f)) : string.Empty;
                    break;
                case E_FUNCTION_AREA.P1_P2_SUM:
                    bcPeak.DkL2Text = bBoth ? DisplayCheck((dMain + dStatus).ToString(f)) : string.Empty;
                    break;
            }
        }

        /// <summary>
        /// With a third range, the right-hand column shows P1 or P2 less (or plus) P3.
        /// </summary>
        private void ThirdRangeResult()
        {
            double dThird = Program.MyInstrument.DkBaseTertiaryReading;
            double dOther;
            E_DISPLAY_AREA eArea;
            switch (FunctionAreaDisplay)
            {
                case E_FUNCTION_AREA.THIRD_RANGE_P1_P3:
                case E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM:
                    dOther = Program.MyInstrument.DkBasePressureReading;
                    eArea = E_DISPLAY_AREA.MAIN;
                    break;
                case E_FUNCTION_AREA.THIRD_RANGE_P2_P3:
                case E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM:
                    dOther = Program.MyInstrument.DkBaseSecondaryPressureReading;
                    eArea = E_DISPLAY_AREA.STATUS;
                    break;
                default:
                    return;
            }
            bool bSum = FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P1_P3_SUM ||
                        FunctionAreaDisplay == E_FUNCTION_AREA.THIRD_RANGE_P2_P3_SUM;
            double d = Program.MyInstrument.ConvertFromBaseUnits(bSum ? dOther + dThird : dOther - dThird, false, eArea);
            bcPeak.DkL4Text = DisplayCheck(d.ToString(Program.MyInstrument.FormatSpec(eArea)));
        }
    }
}
