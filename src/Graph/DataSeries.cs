using System;
using System.Collections.Generic;
using System.Drawing;
using DPI;

namespace Graph
{
    /// <summary>
    /// Two dimensional data point
    /// </summary>
    public struct DataPoint
    {
        public double X;
        public double Y;

        /// <summary>
        /// Constructor for a single data structure.
        /// </summary>
        /// <param name="x">X-Value</param>
        /// <param name="y">Y-Value</param>
        public DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// Class which represents a single data string.
    /// </summary>
    public class DataSeries
    {
        internal Color m_LineColour;
        public bool m_bVisible = true;
        internal string m_Title;
        internal string m_XTitle;
        internal string m_YTitle;
        /// <summary>
        /// This holds the displayed window, at most MaxPoints points. m_TotalDataPoints keeps every
        /// raw sample, so X indexes into it.
        /// </summary>
        internal List<DataPoint> m_DataPoints = new List<DataPoint>(500);
        internal List<double> m_TotalDataPoints = new List<double>(433500);
        public string m_CalTypeDesc;
        public string m_DataTypeDesc;
        public Extents m_DataSize;
        public int NoOfDays = 1;
        public int m_RangeId;
        public int MaxPoints = 465;
        public int UpdateTime;
        /// <summary>
        /// dIncrement is the step between displayed samples. rIndex is dIndex rounded to the
        /// nearest whole number. With 2.5, the samples at 0, 3, 5 and 8 are shown.
        /// </summary>
        public double dIncrement = 1.0f;
        public double NoOfSeconds;
        public double dIndex;
        public const double DATASTEP = 1.0f;
        public const int DATAPOINTS_5DAYS = 432000;
        public const int DATAPOINTS_1DAY = 86400;
        const int DATAPOINTS_2DAYS = 172800;
        const int DATAPOINTS_MAX_SIZE = 433500;
        const int DATAPOINTS_DISP_MAX = 500;
        public int rIndex;
        public int GraphPoints = 1;
        public int StartPoint;
        public double m_CurrentX = 0;
        public int Increment = 1;
        private Utils.Timer tm = new Utils.Timer();
        /// <summary>
        /// Extents of the data series used for graph scaling.
        /// </summary>
        public struct Extents
        {
            public double Top;
            public double Bottom;
            public double Left;
            public double Right;
        }

        /// <summary>
        /// Constructor for initialising the class with the MAIN values.
        /// </summary>
        /// <param name="id">Range ID of the data series.</param>
        /// <param name="title">Title of the data series.</param>
        /// <param name="xTitle">Title of the X axis.</param>
        /// <param name="yTitle">Title of the Y axis.</param>
        /// <param name="col">Line colour.</param>
        public DataSeries(int id, string title, string xTitle, string yTitle, Color col)
        {
            m_RangeId = id;
            m_Title = title;
            m_XTitle = xTitle;
            m_YTitle = yTitle;
            m_LineColour = col;
        }

        public void SetTypeDesc(string calType, string dataType)
        {
            m_CalTypeDesc = calType;
            m_DataTypeDesc = dataType;
        }

        /// <summary>
        /// Calculates the extents of the cached data.
        /// </summary>
        /// <param name="xMinPref">Preferred extents, Xminimum</param>
        /// <param name="xMaxPref">Preferred extents, Xmaximum</param>
        /// <param name="yMinPref">Preferred extents, Yminimum</param>
        /// <param name="yMaxPref">Preferred extents, Ymaximum</param>
        public void SetDataExtents(double xMinPref, double xMaxPref, double yMinPref,
                                                            double yMaxPref)
        {
            // Uses the four preferences and rounds both axes when their span is more than 10.
            SetDataExtents(true, true, xMinPref, xMaxPref, yMinPref, yMaxPref);
        }

        /// <summary>
        /// Calculates the extents of the cached data.
        /// </summary>
        /// <param name="bRoundx">Round the X extents to whole numbers</param>
        /// <param name="bRoundy">Round the Y extents to whole numbers</param>
        /// <param name="xMinPref">Preferred extents, Xminimum</param>
        /// <param name="xMaxPref">Preferred extents, Xmaximum</param>
        /// <param name="yMinPref">Preferred extents, Yminimum</param>
        /// <param name="yMaxPref">Preferred extents, Ymaximum</param>
        public void SetDataExtents(bool bRoundx, bool bRoundy, double xMinPref, double xMaxPref,
                                                double yMinPref, double yMaxPref)
        {
            // The preferred values are a minimum range; data can only widen it, never narrow it.
            double xMin, xMax, yMin, yMax;
            yMin = yMinPref;
            yMax = yMaxPref;
            xMax = xMaxPref;
            xMin = xMinPref;

            for (int i = 0; i < m_DataPoints.Count; i++)
            {
                if (m_DataPoints[i].X > xMax)
                {
                    xMax = m_DataPoints[i].X;
                }

                if (m_DataPoints[i].X < xMin)
                {
                    xMin = m_DataPoints[i].X;
                }

                if (m_DataPoints[i].Y > yMax)
                {
                    yMax = m_DataPoints[i].Y;
                }

                if (m_DataPoints[i].Y < yMin)
                {
                    yMin = m_DataPoints[i].Y;
                }
            }

            // Round the X extents only when the range is more than 10
            if (bRoundx && xMax - xMin > 10)
            {
                xMin = Math.Floor(xMin);
                xMax = Math.Ceiling(xMax);
            }

            if (bRoundy && yMax - yMin > 10)
            {
                yMin = Math.Floor(yMin);
                yMax = Math.Ceiling(yMax);
            }

            // A 0.002 margin keeps points on the edge off the axis lines.
            yMin -= 0.002;
            yMax += 0.002;

            m_DataSize.Top = yMax;
            m_DataSize.Bottom = yMin;
            m_DataSize.Left = xMin;
            m_DataSize.Right = xMax;

            // Check the Y is not very small (must be atleast 0.01 difference)
            double yDiff = m_DataSize.Top - m_DataSize.Bottom;
            // For a flat line at 5 with preferences of 5, the margin gives 4.998 to 5.002. That
            // span of 0.004 is under 0.01, so the result is 4.996 to 5.004.
            if (yDiff < 0.01)
            {
                m_DataSize.Top += 0.002;
                m_DataSize.Bottom -= 0.002;
            }
        }

        /// <summary>
        /// Clears the data from the cache.
        /// </summary>
        public void ClearData()
        {
            m_DataPoints.Clear();
        }

        public int AddDataPoint(double y)
        {
            // X is the sample's index in the full history, which counts from 0.
            DataPoint newPoint = new DataPoint(m_TotalDataPoints.Count, y);
            m_TotalDataPoints.Add(y);
            AddDataPoint(newPoint, m_TotalDataPoints.Count - 1);
            // Returns the history count including this sample, not the size of the displayed
            // window.
            return m_TotalDataPoints.Count;
        }

        public void ClearDataPoints()
        {
            m_TotalDataPoints.Clear();
            m_DataPoints.Clear();
            dIndex = 0;
            rIndex = 0;
            m_CurrentX = 0;
        }

        /// <summary>
        /// PointIndex is the sample's position in the full history. Samples below rIndex are
        /// skipped, which thins the display by dIncrement.
        /// </summary>
        public void AddDataPoint(DataPoint Point, int PointIndex)
        {
            DataPoint pPoint = new DataPoint(0, 0);
            if (m_DataPoints.Count < MaxPoints)
            {

                if (PointIndex >= rIndex)
                {
                    // If there is no task view, the sample is dropped and dIndex does not advance,
                    // so the next sample is tried again.
                    if (DPI.Program.mMainView.mTaskView != null)
                    {
                        m_DataPoints.Add(Point);
                        dIndex += dIncrement;
                        rIndex = (int)(dIndex + 0.5);
                        DPI.Program.mMainView.mTaskView.UpdateGraph();
                    }
                }
            }
            else
            {

                if (PointIndex >= rIndex)
                {
                    // The new point first takes NoOfSeconds as its X. The loop then passes each X
                    // one slot later, so the X values stay fixed while the Y values scroll left.
                    Point.X = NoOfSeconds;
                    m_DataPoints.Add(Point);
                    for (int i = m_DataPoints.Count - 1; i > 0; i--)
                    {
                        pPoint = m_DataPoints[i];
                        pPoint.X = m_DataPoints[i - 1].X;
                        m_DataPoints[i] = pPoint;
                    }

                    // Removing the oldest point keeps the window at its size once it is full.
                    m_DataPoints.RemoveAt(0);
                    // A negative X on the new first point is clamped to 0.
                    if (m_DataPoints[0].X < 0)
                    {
                        pPoint = m_DataPoints[0];
                        pPoint.X = 0;
                        m_DataPoints[0] = pPoint;
                    }

                    if (DPI.Program.mMainView.mTaskView != null)
                    	DPI.Program.mMainView.mTaskView.UpdateGraph();

                    // After five days of samples, the oldest history entries are removed and
                    // rIndex is set from the current dIndex without advancing it.
                    if (PointIndex > DATAPOINTS_5DAYS)
                    {
                        double dRemoveCount = dIndex - dIncrement;
                        int iRemoveCount = (int)(dRemoveCount + 0.5);
                        rIndex = (int)(dIndex + 0.5);
                        m_TotalDataPoints.RemoveRange(0, m_TotalDataPoints.Count - iRemoveCount - 1);
                    }
                    else
                    {
                        dIndex += dIncrement;
                        rIndex = (int)(dIndex + 0.5);
                    }

                }
            }
        }

        /// <summary>
        /// Appends directly and bypasses both the MaxPoints limit and the dIncrement thinning.
        /// </summary>
        public int AddDataPoint(List<DataPoint> pts)
        {
            m_DataPoints.AddRange(pts);
            return m_DataPoints.Count;
        }

        /// <summary>
        /// Same Y logic as SetDataExtents, but only the results are returned and m_DataSize is left
        /// unchanged.
        /// </summary>
        public void GetBestFitExtentsY(bool bRoundy, double yMinPref, double yMaxPref, out double yMinOut, out double yMaxOut)
        {
            double yMin = yMinPref;
            double yMax = yMaxPref;

            for (int i = 0; i < m_DataPoints.Count; i++)
            {
                if (m_DataPoints[i].Y > yMax)
                {
                    yMax = m_DataPoints[i].Y;
                }

                if (m_DataPoints[i].Y < yMin)
                {
                    yMin = m_DataPoints[i].Y;
                }
            }

            if (bRoundy && yMax - yMin > 10)
            {
                yMin = Math.Floor(yMin);
                yMax = Math.Ceiling(yMax);
            }

            yMin -= 0.002;
            yMax += 0.002;

            yMaxOut = yMax;
            yMinOut = yMin;

            // Check the Y is not very small (must be atleast 0.01 difference)
            double yDiff = yMax - yMin;
            if (yDiff < 0.01)
            {
                yMaxOut += 0.002;
                yMinOut -= 0.002;
            }
        }
    }
}
