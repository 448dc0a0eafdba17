/*
 * Holds one plotted series: its points, optional text labels for X positions, title and format
 * strings, the data extents used for scaling, and the grid lines drawn over it. Points and labels
 * are added first, then SetDataExtents scans the points to fix m_DataSize. SetDataGridLines and
 * AddGridLine fill a grid-line list that GridLines hands out as an array. The two text-position
 * methods then adjust label alignment on the lines already in that list, so they must run after
 * the lines are added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DPI.DataLog.Graph
{
    public struct DataPoint
    {
        public double X;
        public double Y;
        public DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public class DataSeries
    {
        /// <summary>
        /// Data-space bounds of the series; Top and Bottom are Y limits, Left and Right are X
        /// limits.
        /// </summary>
        public struct Extents
        {
            public double Top;
            public double Bottom;
            public double Left;
            public double Right;
        };

        internal System.Drawing.RectangleF m_ViewSize;          //This is extents of view window (on screen)
        internal System.Drawing.Color m_LineColour;

        internal string m_Title;
        internal string m_XTitle;
        internal string m_YTitle;

        public string m_CalTypeDesc;            //Cal Type Description For Transfer Standard Calibrations
        public string m_DataTypeDesc;           //Data Type Description For Transfer Standard Calibrations
        public Extents m_DataSize;              //Size of data - so we know how to scale (top, bottom, left, right) etc

        public int m_RangeId;

        internal List<DataPoint> m_DataPoints = new List<DataPoint>();
        /// <summary>
        /// Keys are point indices given out by the string overload of AddDataPoint, so a label
        /// lines up with the point at that index.
        /// </summary>
        internal Dictionary<int, string> m_TextList = new Dictionary<int, string>();
        internal string m_XFormatString = "0.0";
        internal string m_YFormatString = "0.0";
        internal string m_YAxisFormatString = "0.0";
        public bool m_bVisible = true;

        /// <summary>
        /// Grows with each SetDataGridLines or AddGridLine call; ClearData does not empty it, so
        /// repeated setup calls add duplicate lines.
        /// </summary>
        private List<GridLine> m_GridLines = new List<GridLine>();

        public DataSeries(int id, string title, string xTitle, string yTitle, System.Drawing.Color col)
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
        /// Rounds both axes whenever their span exceeds 10.
        /// </summary>
        public void SetDataExtents(double xMinPref, double xMaxPref, double yMinPref, double yMaxPref)
        {
            SetDataExtents(true, true, xMinPref, xMaxPref, yMinPref, yMaxPref);
        }

        /// <summary>
        /// The preferred values only set a minimum window, which the data can widen but never
        /// shrink. With no points the preferred values are used as given. Example: prefs x 0..5 and
        /// y 0..0, points with x 0..20 and y 1.2..3.7 give x span 20, so x becomes floor/ceil
        /// 0..20. Y is then 0..3.7, span 3.7, so it is not rounded and is padded to -0.002..3.702.
        /// </summary>
        public void SetDataExtents(bool bRoundx, bool bRoundy, double xMinPref, double xMaxPref, double yMinPref, double yMaxPref)
        {
            double xMin, xMax;
            double yMin, yMax;
            double yRange;

            yMin = yMinPref;
            yMax = yMaxPref;
            xMax = xMaxPref;
            xMin = xMinPref;
            for (int i = 0; i < m_DataPoints.Count; i++)
            {
                if (m_DataPoints[i].X > xMax)
                    xMax = m_DataPoints[i].X;

                if (m_DataPoints[i].X < xMin)
                    xMin = m_DataPoints[i].X;

                if (m_DataPoints[i].Y > yMax)
                    yMax = m_DataPoints[i].Y;

                if (m_DataPoints[i].Y < yMin)
                    yMin = m_DataPoints[i].Y;
            }

            // Whole-number rounding applies only to spans wider than 10, so narrow ranges keep
            // their fractional limits.
            if (bRoundx && ((xMax - xMin) > 10))
            {
                xMin = System.Math.Floor(xMin);
                xMax = System.Math.Ceiling(xMax);
            }

            if (bRoundy && ((yMax - yMin) > 10))
            {
                yMin = System.Math.Floor(yMin);
                yMax = System.Math.Ceiling(yMax);
            }

            // Pads Y by 0.002 each side so points on the limits are not drawn on the frame edge.
            yMin -= 0.002;
            yMax += 0.002;
            

            m_DataSize.Top = yMax;
            m_DataSize.Bottom = yMin;

            m_DataSize.Left = xMin;
            m_DataSize.Right = xMax;

            // A flat series still has a span of 0.004 after padding, so it widens again. Example:
            // all y = 5 with prefs 5..5 gives 4.998..5.002, then 4.996..5.004.
            yRange = m_DataSize.Top - m_DataSize.Bottom;
            if (yRange < 0.01)
            {
                m_DataSize.Top += 0.002;
                m_DataSize.Bottom -= 0.002;
            }
        }


        /// <summary>
        /// Clears points and labels together, so label keys and point indices restart from 0 in
        /// step.
        /// </summary>
        public void ClearData()
        {
            m_DataPoints.Clear();
            m_TextList.Clear();
        }

        /// <summary>
        /// Each overload returns the point count after adding, not the index of the new point.
        /// </summary>
        public int AddDataPoint(double x, double y)
        {
            DataPoint pt = new DataPoint((float)x, (float)y);
            m_DataPoints.Add(pt);
            return m_DataPoints.Count;
        }

        public int AddDataPoint(float x, float y)
        {
            DataPoint pt = new DataPoint(x, y);
            m_DataPoints.Add(pt);
            return m_DataPoints.Count;
        }

        public int AddDataPoint(List<DataPoint> pts)
        {
            m_DataPoints.AddRange(pts);
            return m_DataPoints.Count;
        }

        /// <summary>
        /// X is the point's index, and the label is keyed by that index. If a label already exists
        /// at that index, Dictionary.Add throws.
        /// </summary>
        public int AddDataPoint(string xStr, double y)
        {
            int idx;

            // The index before adding equals the new point's position, so it serves as both its X
            // value and its label key.
            idx = m_DataPoints.Count;

            DataPoint pt = new DataPoint(idx, y);
            m_DataPoints.Add(pt);
            m_TextList.Add(idx, xStr);
            return m_DataPoints.Count;
        }


        /// <summary>
        /// The rectangle's origin is the minimum corner, its width the X span and its height the
        /// Y span, as the view rectangles are built.
        /// </summary>
        internal static RectangleF CreateExtentsRect(double yMax, double yMin, double xMax, double xMin)
        {
            // Example: yMax 10, yMin 2, xMax 5, xMin 1 gives origin (1, 2), width 4, height 8.
            // Note that the Y arguments come before the X arguments.
            RectangleF r = new System.Drawing.RectangleF((float)xMin, (float)yMin, (float)(xMax - xMin), (float)(yMax - yMin));

            return r;
        }

        internal void AddGridLine(Color col, bool bHoriz, float val)
        {
            m_GridLines.Add(new GridLine(val, true, false, 0.2f, col));
        }

        internal void SetDataGridLines(float yMin, float yMax, float xMin, float xMax)
        {
            SetDataGridLines(false, false, false, false, yMin, yMax, xMin, xMax);
        }

        /// <summary>
        /// Always adds the four boundary lines first, then optional dashed extras. Quartiles split
        /// each span into quarters. The error-type lines sit at half of each end value: xMin -10
        /// and xMax 10 give lines at 5 and -5.
        /// </summary>
        internal void SetDataGridLines(bool bQuartileX, bool bErrorTypeX, bool bQuartileY, bool bErrorTypeY,
            float yMin, float yMax, float xMin, float xMax)
        {
            float val;
            float incrr;

            m_GridLines.Add(new GridLine(yMin, false, false, 0.2f, Color.Gray));
            m_GridLines.Add(new GridLine(yMax, false, false, 0.2f, Color.Gray));
            m_GridLines.Add(new GridLine(xMin, true, false, 0.2f, Color.Gray));
            m_GridLines.Add(new GridLine(xMax, true, false, 0.2f, Color.Gray));

            if (bQuartileX)
            {
                val = xMin;
                // Example: xMin 0 and xMax 100 give an increment of 25 and lines at 25, 50 and 75.
                incrr = (xMax - xMin) * 0.25f;
                val += incrr;
                m_GridLines.Add(new GridLine(val, true, true, 0.2f, Color.Gray));
                val += incrr;
                m_GridLines.Add(new GridLine(val, true, true, 0.2f, Color.Gray));
                val += incrr;
                m_GridLines.Add(new GridLine(val, true, true, 0.2f, Color.Gray));
            }

            if (bQuartileY)
            {
                val = yMin;
                incrr = (yMax - yMin) * 0.25f;
                val += incrr;
                m_GridLines.Add(new GridLine(val, false, true, 0.2f, Color.Gray));
                val += incrr;
                m_GridLines.Add(new GridLine(val, false, true, 0.2f, Color.Gray));
                val += incrr;
                m_GridLines.Add(new GridLine(val, false, true, 0.2f, Color.Gray));

            }

            if (bErrorTypeX)
            {
                val = xMax * 0.5f;
                m_GridLines.Add(new GridLine(val, true, true, 0.2f, Color.Gray));
                val = xMin * 0.5f;
                m_GridLines.Add(new GridLine(val, true, true, 0.2f, Color.Gray));
                
            }

            if (bErrorTypeY)
            {
                val = yMax * 0.5f;
                m_GridLines.Add(new GridLine(val, false, true, 0.2f, Color.Gray));
                val = yMin * 0.5f;
                m_GridLines.Add(new GridLine(val, false, true, 0.2f, Color.Gray));

            }


        }

        internal GridLine[] GridLines()
        {
            return m_GridLines.ToArray();
        }

        /// <summary>
        /// Among lines with m_bHoriz false, the first in list order gets Near alignment and the
        /// last in list order gets Far. With only one such line, only Near is set.
        /// </summary>
        internal void SetDateGraphTextPositions()
        {
            GridLine last = null;
            bool bFoundFirst = false;

            for (int i = 0; i < m_GridLines.Count; i++)
            {
                if (m_GridLines[i].m_bHoriz == false)
                {
                    if (bFoundFirst == false)
                    {
                        m_GridLines[i].m_StrFmt.Alignment = StringAlignment.Near;
                        bFoundFirst = true;
                    }
                    else
                    {
                        last = m_GridLines[i];
                    }
                }
            }
            if (last != null)
                last.m_StrFmt.Alignment = StringAlignment.Far;
        }


        /// <summary>
        /// Here Far goes to the line with the greatest m_Posn, counting the first line too; ties go
        /// to the later line. If the first line is also the greatest, its Near is replaced by Far.
        /// </summary>
        internal void SetEndPointTextPositions()
        {
            GridLine last = null;
            bool bFoundFirst = false;

            for (int i = 0; i < m_GridLines.Count; i++)
            {
                if (m_GridLines[i].m_bHoriz == false)
                {
                    if (bFoundFirst == false)
                    {
                        m_GridLines[i].m_StrFmt.Alignment = StringAlignment.Near;
                        bFoundFirst = true;
                        last = m_GridLines[i];
                    }
                    else
                    {
                        // last is already set by the first match, so this comparison never sees
                        // null.
                        if (m_GridLines[i].m_Posn >= last.m_Posn)
                            last = m_GridLines[i];
                    }
                }
            }
            if (last != null)
                last.m_StrFmt.Alignment = StringAlignment.Far;
        }


        internal void Showdata()
        {
            for (int i = 0; i < m_DataPoints.Count; i++)
            {
            }

            for (int i = 0; i < m_GridLines.Count; i++)
            {
            }
        }

        
    }

}
