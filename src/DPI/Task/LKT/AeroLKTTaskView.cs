using System;
using Instrument;
using DPI.View;

namespace DPI.Task.LKT
{
    /// <summary>
    /// The leak test of LKTTaskView on an aeronautical quantity (altitude or airspeed) instead of
    /// pressure: the main area shows the quantity, and the start, end and rate are taken in its
    /// units.
    /// </summary>
    public abstract class AeroLKTTaskView : LKTTaskView
    {
        /// <summary>
        /// Latest value in display units.
        /// </summary>
        protected double dValue;

        protected AeroLKTTaskView()
        {
            // Altitude and airspeed limits for the colours follow the assigned ranges.
            GetRange();
        }

        protected abstract E_INSTRUMENT_TASK LeakTestTask { get; }
        protected abstract E_AERONAUTICAL_MODE Mode { get; }
        protected abstract string TitleID { get; }
        protected abstract string UnitsString();

        /// <summary>
        /// Takes a reading of one area; true when dValue (and the colour) has been updated.
        /// </summary>
        protected abstract bool Reading(E_DISPLAY_AREA eArea, double d, ref System.Drawing.Color cColor);

        public override void DoPressureReadingUpdate(E_DISPLAY_AREA eArea, E_RANGE Type, double d, double dMax, double dMin)
        {
            if ((Program.mMainView.eLastTask != LeakTestTask) && (Program.mMainView.eLastTask != E_INSTRUMENT_TASK.BAROGRAPH))
            {
                Program.mDataseries.ClearDataPoints();
            }
            Program.mMainView.eLastTask = LeakTestTask;

            System.Drawing.Color cColor = DInstrument.COLOR_MEASURE;
            if (Reading(eArea, d, ref cColor))
            {
                Program.apParsers.SignalReadingAvailable();
                bcMeasure.MyForeColor = cColor;
                bcMeasure.MyText = DisplayCheck(dValue.ToString(Program.MyInstrument.FormatSpec(Mode)));
                sMainReading = bcMeasure.MyText;
                dProcessedReading = dValue;
                Program.mMainView.mDataLogging.Checks(dValue);
            }
        }

        protected override void StartTP1Measure()
        {
            base.StartTP1Measure();
            dStartReading = dValue;
            bcLKT.DkText7 = dValue.ToString(Program.MyInstrument.FormatSpec(Mode));
        }

        protected override void EndTP1Measure()
        {
            base.EndTP1Measure();
            dEndReading = dValue;
            bcLKT.DkText8 = dValue.ToString(Program.MyInstrument.FormatSpec(Mode));
            bcLKT.DkText9 = RateCalculation();
        }

        /// <summary>
        /// Fall of the quantity over the test time, per second or per minute as set.
        /// </summary>
        protected override string RateCalculation()
        {
            double dSeconds = (tTime.wHour * 60 * 60) + (tTime.wMinute * 60) + tTime.wSecond;
            if (Program.MyInstrument.GetLeakRateUnits(Program.MyInstrument.GetRange()) == 0)
            {
                sTimeUnits = (string)DView.CurrentLanguageTable["ID_PER_SEC"];
            }
            else
            {
                sTimeUnits = (string)DView.CurrentLanguageTable["ID_PER_MIN"];
                dSeconds = dSeconds / 60.0;
            }
            double dRate = (dStartReading - dEndReading) / dSeconds;
            return dRate.ToString(Program.MyInstrument.FormatSpec(Mode)) + " " + UnitsString() + sTimeUnits;
        }

        public override void SetUnitsLabelTag()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetUnitsLabelTagHandler(this.SetUnitsLabelTag), new object[] { });
                return;
            }
            bcMeasure.MyForeColor = DInstrument.COLOR_MEASURE;
            bcMeasure.MyText2 = Program.mMainView.mGeneral.TEXT("ID_MEASURE") + " " +
                                Program.mMainView.mGeneral.TEXT(TitleID) + " " + UnitsString();
            NoData(string.Empty);
        }
    }
}
