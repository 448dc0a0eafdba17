/*
 * Filters and stores logged readings. Threshold reports a reading only when it crosses a level in
 * the chosen direction, then stays quiet until the reading crosses back, so each crossing counts
 * once. LoggedDataSeries keeps X and Y values in two parallel lists and updates the min and max
 * bounds as each point is added.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Imaging; // for ImageFormat
using System.Text;            // for Encoding
using System.Globalization;   // for CultureInfo for Logged data

namespace DPI.DataLog
{
    class Threshold
    {
        // Triggering
        enum E_THR_STATE
        {
            READY_FOR_TRIG = 0,
            TRIGGERED,
        }
        E_THR_STATE m_State;
        double m_Threshold;
        bool m_bRising;

        public Threshold(double threshold, bool bRising)
        {
            // Starting in TRIGGERED means a rising threshold must see a reading below the level
            // before any reading above it is reported. For example, with level 5 the readings 6,
            // 4, 7 report only 7.
            m_State = E_THR_STATE.TRIGGERED;
            m_Threshold = threshold;
            m_bRising = bRising;
        }

        // Return true to add the data point
        public bool AddCheckReading(double val)
        {
            bool bReturn = false;
            // The reading returns true only on the step from READY_FOR_TRIG to TRIGGERED. A
            // reading exactly equal to the threshold neither fires nor rearms, in either state.
            switch (m_State)
            {
                case E_THR_STATE.READY_FOR_TRIG:
                    if (m_bRising && val > m_Threshold)
                    {
                        bReturn = true;
                        m_State = E_THR_STATE.TRIGGERED;
                    }
                    else if (!m_bRising && val < m_Threshold)
                    {
                        bReturn = true;
                        m_State = E_THR_STATE.TRIGGERED;
                    }
                    break;

                case E_THR_STATE.TRIGGERED:
                    // Rearming needs a reading on the opposite side of the level from the trigger
                    // direction.
                    if (!m_bRising && val > m_Threshold)
                    {
                        m_State = E_THR_STATE.READY_FOR_TRIG;
                    }
                    else if (m_bRising && val < m_Threshold)
                    {
                        m_State = E_THR_STATE.READY_FOR_TRIG;
                    }
                    break;
            }
            return bReturn;
        }
    }

    public class LoggedDataSeries
    {
        public int m_DecimalPlaces;
        public String m_Title;

        // Fields that are mutable
        public double m_MaxX;
        public double m_MinX;
        public double m_MaxY;
        public double m_MinY;

        public String m_FmtStr;


        // Data is stored as a list of X values and a list of Y values
        public List<Double> m_XValues = new List<Double>();
        public List<Double> m_YValues = new List<Double>();

        public LoggedDataSeries(int expectedPoints, String fmtStr)
        {
            m_XValues = new List<Double>(expectedPoints);
            m_YValues = new List<Double>(expectedPoints);

            // The bounds start at the opposite extremes so the first AddPoint replaces them. While
            // the series is empty, each Max stays below its Min.
            m_MaxX = Double.MinValue;
            m_MinX = Double.MaxValue;
            m_MaxY = Double.MinValue;
            m_MinY = Double.MaxValue;
            m_FmtStr = fmtStr;
        }

        public void AddPoint(int id, double xVal, double yVal)
        {
            m_XValues.Add(xVal);
            m_YValues.Add(yVal);

            m_MaxX = Math.Max(xVal, m_MaxX);
            m_MinX = Math.Min(xVal, m_MinX);
            m_MaxY = Math.Max(yVal, m_MaxY);
            m_MinY = Math.Min(yVal, m_MinY);
        }

        public int Count
        {
            get
            {
                // AddPoint always appends to both lists together, so the X count is also the Y
                // count.
                return m_XValues.Count;
            }
        }
    }
}
