/*
 * A rolling record of barometer readings gives a pressure trend. A Windows Forms timer ticks every
 * 60 seconds; each tick that finds a barometer adds a reading and trims the oldest ones so that
 * the list holds at most ReqRdgs() entries. ReqRdgs() is the trend window in seconds divided by
 * 60, and the window comes from the instrument's barograph settings each time it is asked for, so
 * a change to the period takes effect at once. GetTrend returns the newest reading minus the
 * reading ReqRdgs() entries back, after both are converted to the current airfield display mode,
 * or 0 until enough readings exist.
 */
using DPI.View;
using System.Collections.Generic;

using System.Windows.Forms;

namespace DPI.Task.AirField
{
    public class Trend
    {
        #region Data

        private struct TrendPoint
        {
            public double m_BaroVal;
            public System.DateTime m_Time;
        }
        private List<TrendPoint> m_TrendList = new List<TrendPoint>(48);
        public Timer TrendTimer = new Timer();
        /// <summary>
        /// A relative path, so it resolves against the process's current directory.
        /// </summary>
        private string m_Filename = @"Intel\DPI\History\Trend.log";

        /// <summary>
        /// Overwritten by every call to GetTrendInterval; this starting value is used only if
        /// CreateTestData runs before any such call.
        /// </summary>
        int TREND_TIME = 3 * 60 * 60; // 3 hours
        int INTERVAL = 60; // 60 secs
        #endregion

        public Trend()
        {
            TrendTimer.Interval = INTERVAL * 1000;
            TrendTimer.Tick += new System.EventHandler(TimerTick);
            TrendTimer.Enabled = true;
        }

        private int GetTrendInterval()
        {
            int valor = 0;
            int opcion = Program.MyInstrument.GetBarographPeriod(); // menu index

            // Menu indexes 0, 1 and 2 choose 1, 2 and 5 days (86400 seconds each); for example,
            // index 1 gives 172800 seconds.
            if (opcion < 3)
            {
                // 1 Day, 2 Days, 5 Days
                switch (opcion)
                {
                    case 0:
                        valor = 1;
                        break;
                    case 1:
                        valor = 2;
                        break;
                    case 2:
                        valor = 5;
                        break;
                    default:
                        valor = 5;
                        break;
                }
                TREND_TIME = valor * 86400;
            }
            else
            {
                Instrument.SYSTEMTIME trendPeriod = Program.MyInstrument.GetBarographInterval();
                // Any other index uses the configured hours, minutes and seconds; for example,
                // 0:30:00 gives 1800000 ms, which becomes 1800 seconds on the next line.
                int milliseconds = (trendPeriod.wHour * 60 * 60 + trendPeriod.wMinute * 60 + trendPeriod.wSecond) * 1000;
                TREND_TIME = milliseconds / 1000;
            }

            return TREND_TIME;
        }

        private void CreateTestData()
        {
            // Builds twice the trend window of synthetic points, one per INTERVAL, ending now,
            // with the slope changing at random every 0 to 99 points.
            System.Random r = new System.Random();
            int countDown = 0;
            double diff = 0.001; // Initial slope
            double value = 1000.0 + (r.NextDouble() - 0.5) * 20;
            TrendPoint tp = new TrendPoint();
            System.DateTime test_time = System.DateTime.Now.AddSeconds(-TREND_TIME * 2);

            for (int t = 0; t < TREND_TIME * 2; t += INTERVAL)
            {
                if (countDown <= 0)
                {
                    countDown = r.Next(100);
                    diff = (r.NextDouble() - 0.5) / 10.0;
                }
                tp.m_Time = test_time.AddSeconds(t);
                value += diff;
                tp.m_BaroVal = value;
                countDown--;
                m_TrendList.Add(tp);
            }
        }
        #region TrendFunction
        public bool TrendAvail()
        {
            //returns true if we have enough data
            if (m_TrendList.Count >= ReqRdgs())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Integer division, floored at 1: one day needs 86400/60 = 1440 readings, and a 30-second
        /// window gives 0, which becomes 1.
        /// </summary>
        private int ReqRdgs()
        {
            return System.Math.Max(1, GetTrendInterval() / INTERVAL);
        }
        public double GetTrend()
        {
            //returns the trend of the barometer if we have enough points
            //else the trend is zero.


            if (TrendAvail())
            {
                int tp1 = ReqRdgs();

                // With the list full (Count equal to tp1), d1 is the oldest reading at index 0 and
                // d2 the newest.
                TrendPoint d1 = m_TrendList[m_TrendList.Count - tp1];
                TrendPoint d2 = m_TrendList[m_TrendList.Count - 1];

                // sistema de unidades actual
                d1.m_BaroVal = AirfieldTaskView.GetAirfieldReading(d1.m_BaroVal, Program.MyInstrument.GetMainAirfieldMode());
                // Both points go through the same conversion, so the result is a difference in the
                // display mode's units, not in raw barometer units.
                d2.m_BaroVal = AirfieldTaskView.GetAirfieldReading(d2.m_BaroVal, Program.MyInstrument.GetMainAirfieldMode());

                return d2.m_BaroVal - d1.m_BaroVal;
            }
            else
            {
                return 0.0;
            }
        }
        #endregion

        private void TimerTick(object sender, System.EventArgs e)
        {
            double reading = 0.0;

            // With no barometer present the tick adds nothing, so a trend takes the full window of
            // present readings to become available again.
            if (DPI.View.Range.GetBarometerAvailability() == DPI.View.E_AVAILABILITY.PRESENT)
            {
                TrendPoint newTp = new TrendPoint();
                reading = DPI.View.Range.GetBarometricReading();
                newTp.m_Time = System.DateTime.Now;
                newTp.m_BaroVal = reading;
                m_TrendList.Add(newTp);
                if (m_TrendList.Count > ReqRdgs())
                {
                    // Removes from the front, so the oldest readings go; after the period is
                    // shortened, one tick can drop many entries at once.
                    m_TrendList.RemoveRange(0, (m_TrendList.Count - ReqRdgs()));
                }
            }
        }
        private void AppendToFile(TrendPoint tp)
        {
            // Writes one line per point: the time in ticks, a comma, then the reading in general
            // format.
            string sdata = string.Format("{0:d},{1:g}", tp.m_Time.Ticks, tp.m_BaroVal);
            using (System.IO.StreamWriter sw = System.IO.File.AppendText(m_Filename))
            {
                sw.WriteLine(sdata);
            }
        }
    }
}
