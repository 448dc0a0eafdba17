/*
 * Draws logged data series into an off-screen bitmap, giving each series its own vertical scale
 * and letting them share an optional horizontal scale. Callers register axes through AddAxis and
 * SetXAxis, which derive tick spacing and a label format from the value range. CreateBitmap then
 * measures every axis to set the plot margins. It draws the X axis along the bottom, stacks the Y
 * axes leftward from the plot edge, and plots each series in the same rectangle using its axis
 * range as the view. MeasureAxes stores each axis size on its DataAxis and the drawing code reads
 * it back, so measuring must come first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;


namespace DPI.DataLog.Graph
{
    public class MultiYBitMapGraph : BitMapGraph
    {
        /// <summary>
        /// Scale for one axis: value range, tick spacing, colour, title and measured pixel size. Y
        /// axes carry the series they scale; the X axis carries none.
        /// </summary>
        public class DataAxis
        {
            public DataSeries m_DataSeries;
            public double MajorDiv;
            public double MinorDiv;
            public double Max;
            public double Min;
            public string Title;
            public Color Colour;
            /// <summary>
            /// Set by MeasureAxes. For a Y axis, Width is its label and title column and Height is
            /// the plot height; DrawYAxis returns this Width.
            /// </summary>
            public SizeF Size;

            /// <summary>
            /// Tick lengths and the gap between neighbouring Y axes, in pixels, shared by all axes.
            /// </summary>
            public static int MajorLinelength = 10;
            public static int MinorLinelength = 3;
            public static int Padding = 5;

            /// <summary>
            /// Starts one division below Min so that the snapping in GetNextMajorUnit lands on a
            /// multiple of MajorDiv near Min, e.g. Min 0 and MajorDiv 2 give lastVal -2, which
            /// returns 0.
            /// </summary>
            public double GetFirstMajorUnit()
            {
                return GetNextMajorUnit(Min - MajorDiv);
            }

            public double GetNextMajorUnit(double lastVal)
            {
                // Rounds to the nearest whole division before stepping, so ticks stay on multiples
                // of MajorDiv even when lastVal is slightly off: MajorDiv 2 and lastVal 4.1 round
                // to 2 chunks and return 6.
                double iChunks = Math.Round(lastVal / MajorDiv);
                double newVal = MajorDiv * (iChunks + 1);
                return newVal;
            }

            public double GetFirstMinorUnit()
            {
                return GetNextMajorUnit(Min - MajorDiv);
            }

            public double GetNextMinorUnit(double lastVal, bool bIgnoreMajor)
            {
                // Steps to the next multiple of MinorDiv with the same nearest-division rounding,
                // e.g. MinorDiv 0.5 and lastVal 1.0 return 1.5.
                double iChunks = Math.Round(lastVal / MinorDiv);
                double newVal = MinorDiv * (iChunks + 1);
                return newVal;
            }
        }

        /// <summary>
        /// Optional shared horizontal axis. When it is null, no X ticks are drawn, no bottom margin
        /// is reserved, and each series keeps its own horizontal view range.
        /// </summary>
        DataAxis m_XAxis;
        /// <summary>
        /// One axis per plotted series, in the order added. Index 0 is drawn next to the plot and
        /// later axes further left.
        /// </summary>
        List<DataAxis> m_YAxisList = new List<DataAxis>();
        bool m_bDrawAxes = true;
        public bool DrawAxes
        {
            get { return m_bDrawAxes; }
            set 
            { 
                m_bDrawAxes = value;
                // Marks the graph as changed so the bitmap is redrawn; CreateBitmap clears the
                // flag again after drawing.
                m_bGraphChanged = true;
            }
        }

        public MultiYBitMapGraph(Size sz)
            : base(sz)
            
        {
        }

        public override void Clear()
        {
            // Drops the Y axes and turns axis drawing off. The X axis set earlier stays in place.
            m_YAxisList.Clear();
            DrawAxes = false;
            base.Clear();
        }

        public void AddAxis(DataSeries ds, double min, double max) 
        {
            double majorDiv;
            double minorDiv;
            // The derived format is stored on the series because MeasureAxes and DrawYAxis format
            // that series' labels with it. The five-argument overload leaves it unchanged.
            string YAxisFormatString = CalcMajorMinorScales(min, max, out minorDiv, out majorDiv);
            ds.m_YAxisFormatString = YAxisFormatString;
            AddAxis(ds, min, max, minorDiv, majorDiv);
        }

        public void SetXAxis(string title, Color col, double min, double max)
        {
            double majorDiv;
            double minorDiv;
            // Only the spacing is used here; X tick labels are drawn with the default number
            // format.
            CalcMajorMinorScales(min, max, out minorDiv, out majorDiv);
            SetXAxis(title, col, min, max, minorDiv, majorDiv);
        }

        public void SetXAxis(string title, Color col, double min, double max, double minor, double major)
        {
            // Each call replaces the previous X axis. Its Title is not set here and DrawXAxis
            // draws no title.
            m_XAxis = new DataAxis();
            m_XAxis.m_DataSeries = null;
            m_XAxis.Min = min;
            m_XAxis.Max = max;
            m_XAxis.MajorDiv = major;
            m_XAxis.MinorDiv = minor;
            m_XAxis.Colour = col;
        }

        public void AddAxis(DataSeries ds, double min, double max, double minor, double major)
        {
            DataAxis axis = new DataAxis();
            axis.m_DataSeries = ds;
            axis.Min = min;
            axis.Max = max;
            axis.MajorDiv = major;
            axis.MinorDiv = minor;
            // Colour and title are copied from the series when the axis is added.
            axis.Colour = ds.m_LineColour;
            axis.Title = ds.m_YTitle;
            m_YAxisList.Add(axis);
        }

        #region Create Bitmap
        
        /// <summary>
        /// Aims for about five major divisions across the range, with five minor divisions per
        /// major one, and returns a number format for labels. Example: min 0, max 250 gives major
        /// 50, minor 10 and format "0.0".
        /// </summary>
        private string CalcMajorMinorScales(double min, double max, out double minor, out double major)
        {
            //major units between 10 and 100 (5 divisions on major axis), major axis imples 5 divisions on minor axis
            if (!IsValidDouble(min) || !IsValidDouble(max))
            {
                // Non-finite limits get fixed spacing and an exponent label format.
                minor = 100000;
                major = 1000000;
                return "e1";
            }

            double range = max - min;
            if (range == 0)
            {
                // Avoids Log10 of zero for a flat series, so spacing is derived as if the range
                // were 1.
                range = 1.0;
            }

            double power10 = Math.Log10(range);
            int iPower10 = (int)Math.Floor(power10);
            // Scales the range into [0.1, 1): range 250 with iPower10 2 gives 0.25.
            double mantissa = range / Math.Pow(10.0, iPower10 + 1);

            // Because the mantissa is at least 0.1, dividing by 5 and rounding to two decimals
            // never gives zero. A mantissa of 0.25 gives major 0.05 and minor 0.01, which are
            // scaled below to 50 and 10.
            major = Math.Round((mantissa / 5.0), 2); //not expecting more than 3 siginificant digits after the decimal point;
            minor = major / 5.0;

            major = major * Math.Pow(10.0, iPower10 + 1);
            minor = minor * Math.Pow(10.0, iPower10 + 1);
            string s = string.Join(", ",
                iPower10.ToString(),
                mantissa.ToString("0.00"),
                range.ToString(),
                min.ToString(),
                max.ToString(),
                minor.ToString(),
                major.ToString());


            StringBuilder strSb = new StringBuilder("0.0");
            string param = "0.0";
            // Ranges below 1 get one extra decimal place for each power of ten below zero: range
            // 0.25 gives iPower10 -1 and format "0.00".
            if (iPower10 < 0)
            {
                string frmt = new string('0', -iPower10);
                char[] chArray = frmt.ToCharArray();
                strSb.Append(chArray);
                param = strSb.ToString();
            }
            else if (iPower10 > 6)
            {
                // Ranges of 10^7 and above switch to exponent format.
                param = "e1";
            }

            if (!IsValidDouble(min) || !IsValidDouble(max))
            {
                return "e1";
            }

            return param;
        }

        /// <summary>
        /// Returns false for infinities and NaN so that such limits skip the Log10-based scale
        /// calculation.
        /// </summary>
        private bool IsValidDouble(double min)
        {
            if (double.IsInfinity(min) || double.IsNaN(min)) //in case of misbehaved data logs 
            {
                return false;
            }
            return true;
        }

        protected override void CreateBitmap(bool bReCreateBm, int width, int height)
        {
            // With no series there is nothing to draw, so the bitmap is set to null.
            if (m_DataSeries.Count <= 0)
            {
                m_DrawnBitmap = null;
                return;
            }

            // The existing bitmap is reused unless none exists or the caller asks for a new one.
            if (m_DrawnBitmap == null || bReCreateBm)
            {
                GetNewBitmap(ref m_DrawnBitmap, width, height);
            }

            Pen chartPen = new Pen(m_ForeColor, 2);
            Pen borderPen = new Pen(m_BorderColor);
            Pen linePen = new Pen(m_LineColor, 1); ;
            linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            Graphics gxOff = Graphics.FromImage(m_DrawnBitmap);
            gxOff.Clear(m_BackColor);
            RectangleF drawRect = new RectangleF(0, 0, width, height);

            float leftMgn, rightMgn, topMgn, btmMgn;
            // Measuring "yY" gives a line height that covers ascenders and descenders; it is used
            // for the X label row.
            float textHeight = gxOff.MeasureString("yY", m_Font).Height;
            MeasureAxes(gxOff, drawRect, textHeight, out leftMgn, out rightMgn, out topMgn, out btmMgn);

            float leftGridLimit, bottomGridLimt, topGridLimit, rightGridLimit;
            MeasureGrid(gxOff, textHeight, out leftGridLimit, out rightGridLimit, out topGridLimit, out bottomGridLimt);

            // When axes are shown, the axis margins replace the grid margins so there is room for
            // tick labels and titles.
            if (m_bDrawAxes)
            {
                leftGridLimit = leftMgn;
                rightGridLimit = rightMgn;
                bottomGridLimt = btmMgn;
                topGridLimit = topMgn;
            }
            // The plot area is the bitmap minus the four margins. Axes are drawn outside it and
            // series inside it.
            m_ChartRect = new RectangleF(leftGridLimit, topGridLimit, width - leftGridLimit - rightGridLimit, height - bottomGridLimt - topGridLimit);

            DrawAxesAndChart(gxOff, m_ChartRect, borderPen, drawRect, m_bDrawAxes, m_bDrawMarkers);
            DrawBorder(gxOff, borderPen, m_ChartRect);
            m_bGraphChanged = false;
            gxOff.Dispose();
        }

        /// <summary>
        /// Works out the margins needed around the plot and stores each axis size on its DataAxis
        /// for the drawing code.
        /// </summary>
        private void MeasureAxes(Graphics gxOff, RectangleF rect, float textHeight, out float leftMgn, out float rightMgn, out float topMgn, out float btmMgn)
        {
            leftMgn = rightMgn = topMgn = btmMgn = 0;
            float XAxisHeight = 0;
            if (m_XAxis != null)
            {
                // The X axis row is one major tick plus one line of text.
                XAxisHeight = DataAxis.MajorLinelength + textHeight;
            }

            float YAxisHeight = rect.Height - XAxisHeight; //all YAxis are created with the same height.

            //check if any axis has a title.
            bool bNeedTitle = false;
            // If any axis has a title, every Y axis reserves title width and the top margin grows
            // to the tallest title, so all columns are laid out the same way.
            for (int i = 0; i < m_YAxisList.Count; i++)
            {
                if (!string.IsNullOrEmpty(m_YAxisList[i].Title))
                {
                    bNeedTitle = true;
                    break;
                }
            }

            SizeF size;
            float axisWidth;
            float totalYAxisWidth = 0;
            topMgn = 0;
            //Evaluate the correct height and width for each axis
            for (int i = 0; i < m_YAxisList.Count; i++)
            {
                axisWidth = 0;
                if (bNeedTitle)
                {
                    size = gxOff.MeasureString(m_YAxisList[i].Title, m_Font);
                    axisWidth = size.Width;
                    topMgn = Math.Max(topMgn, size.Height); 
                }

                // The width is the widest of the title and the formatted Max and Min labels plus
                // the tick length. Labels 42 and 61 pixels wide with a 30 pixel title give 71.
                string s = m_YAxisList[i].Max.ToString(m_YAxisList[i].m_DataSeries.m_YAxisFormatString);
                size = gxOff.MeasureString(s, m_Font);
                axisWidth = Math.Max(axisWidth, size.Width + DataAxis.MajorLinelength ); //for the length of the major tick on the Y-axis

                s = m_YAxisList[i].Min.ToString(m_YAxisList[i].m_DataSeries.m_YAxisFormatString);
                size = gxOff.MeasureString(s, m_Font);
                axisWidth = Math.Max(axisWidth, size.Width + DataAxis.MajorLinelength );

                m_YAxisList[i].Size.Width = axisWidth;
                m_YAxisList[i].Size.Height = YAxisHeight;

                // Padding is added after every axis; the line below removes the one after the
                // last.
                totalYAxisWidth += axisWidth + DataAxis.Padding;
            }
            totalYAxisWidth -= DataAxis.Padding; //remove the padding after the last axis
            if (m_XAxis != null)
            {
                m_XAxis.Size = new SizeF(rect.Width - totalYAxisWidth, XAxisHeight);
            }


            //all internal margins can only be initialized after checking relative size of each axis.
            leftMgn = totalYAxisWidth;
            btmMgn = XAxisHeight;
            // rightMgn is never set above, so it always ends as 2. topMgn stays 2 only when no
            // title was measured.
            if (rightMgn <= 0)
            {
                rightMgn = 2;
            }
            if (topMgn <= 0) 
            {
                topMgn = 2;
            }
        }

        private void DrawAxesAndChart(Graphics gxOff, RectangleF chartRect, Pen borderPen, RectangleF drawRect, bool bDrawAxes, bool bDrawmarkers)
        {
            // The X axis is drawn only when axis drawing is on.
            if (m_XAxis != null && m_bDrawAxes)
            {
                DrawXAxis(gxOff, chartRect, m_XAxis);
            }

            // X and Width give the horizontal data range shared by all series when an X axis
            // exists.
            float X = m_XAxis != null ? (float)m_XAxis.Min : 0;
            float Width = m_XAxis != null ? (float)(m_XAxis.Max - m_XAxis.Min) : 0;
            Pen pen;
            float Y, Height;
            RectangleF viewRect;
            RectangleF newChartRect = chartRect;
            float width = 0;
            for (int i = 0; i < m_YAxisList.Count; i++)
            {
                if (bDrawAxes)
                {
                    width = DrawYAxis(gxOff, newChartRect, m_YAxisList[i]);
                    // Widening the rectangle leftward by the drawn axis width puts the next axis
                    // line at the left edge of the previous axis column.
                    newChartRect = new RectangleF(newChartRect.Left - width, newChartRect.Top, newChartRect.Width + width, newChartRect.Height);
                }

                Y = (float)m_YAxisList[i].Min;
                Height = (float)(m_YAxisList[i].Max - m_YAxisList[i].Min);

                // Without an X axis, the series keeps the horizontal part of its previous view and
                // only its vertical range is taken from this axis.
                viewRect = m_XAxis != null
                    ? new RectangleF(X, Y, Width, Height)
                    : new RectangleF(m_YAxisList[i].m_DataSeries.m_ViewSize.X, Y, m_YAxisList[i].m_DataSeries.m_ViewSize.Width, Height);
                // Written back so the series' view matches what is drawn.
                m_YAxisList[i].m_DataSeries.m_ViewSize = viewRect;
                pen = new Pen(m_YAxisList[i].m_DataSeries.m_LineColour);
                // Every series is plotted in the original chartRect, not the widened one. They
                // share one plot area and differ only in vertical scale.
                DrawChart(gxOff, pen, chartRect, m_YAxisList[i].m_DataSeries, viewRect, bDrawmarkers);
            }
        }

        private void DrawXAxis(Graphics gxOff, RectangleF chartRect, DataAxis axis)
        {
            // The scale is built from the plot's left and right pixel edges and the axis range,
            // and places each tick.
            YmXplusC scale = new YmXplusC(chartRect.Left, chartRect.Right, axis.Min, axis.Max);

            DataPoint p1 = new DataPoint();
            DataPoint p2 = new DataPoint();
            Pen linePen = new Pen(axis.Colour);
            SolidBrush brush = new SolidBrush(axis.Colour);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Near;

            //Horizontal Axis - Major Divisions
            p1.Y = chartRect.Bottom;
            // Ticks hang below the plot's bottom edge, and labels are centred under their tick
            // ends.
            p2.Y = p1.Y + DataAxis.MajorLinelength;
            double xLabel = axis.GetFirstMajorUnit();
            // The do-while always draws at least one tick. Major ticks stop before Max, so no tick
            // is drawn exactly at Max.
            do
            {
                p1.X = (float)scale.GetX(xLabel);
                p2.X = p1.X;
                GraphLine line1 = new GraphLine(p1, p2);
                DrawGraphLine(gxOff, linePen, line1);

                // Numeric labels are skipped in date mode.
                if (!m_bDateMode)
                {
                    gxOff.DrawString(
                        xLabel.ToString(),
                        m_Font,
                        brush,
                        (float)p2.X,
                        (float)p2.Y,
                        stringFormat);
                }
                xLabel = axis.GetNextMajorUnit(xLabel);
            } while (xLabel < axis.Max);

            //Horizontal Axis - Minor Divisions
            p2.Y = p1.Y + DataAxis.MinorLinelength;
            xLabel = axis.GetFirstMinorUnit();
            do
            {
                p1.X = (float)scale.GetX(xLabel);
                p2.X = p1.X;
                GraphLine line2 = new GraphLine(p1, p2);
                DrawGraphLine(gxOff, linePen, line2);

                xLabel = axis.GetNextMinorUnit(xLabel, true);
            } while (xLabel < axis.Max);
            return;
        }

        private float DrawYAxis(Graphics gxOff, RectangleF rect, DataAxis axis)
        {
            // Bottom is passed before top so that larger values sit higher on the bitmap.
            YmXplusC scale = new YmXplusC(rect.Bottom, rect.Top, axis.Min, axis.Max);

            DataPoint p1 = new DataPoint();
            DataPoint p2 = new DataPoint();
            Pen linePen = new Pen(axis.Colour);
            SolidBrush brush = new SolidBrush(axis.Colour);
            string yLabelString;
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            stringFormat.LineAlignment = StringAlignment.Center;

            //Vertical Axis - Major Divisions
            p1.X = rect.Left;
            // Ticks extend left of the axis line, and labels are right-aligned at the tick end and
            // centred on it vertically.
            p2.X = p1.X - DataAxis.MajorLinelength;
            double yLabel = axis.GetFirstMajorUnit();
            float MaxWidth = 0;
            // Unlike the X axis, this loop continues while the tick value is at most Max, so a
            // tick on Max is drawn.
            do
            {
                p1.Y = (float)scale.GetX(yLabel);
                p2.Y = p1.Y;
                GraphLine line1 = new GraphLine(p1, p2);
                DrawGraphLine(gxOff, linePen, line1);

                yLabelString = yLabel.ToString();
                MaxWidth = Math.Max(MaxWidth, gxOff.MeasureString(yLabelString, m_Font).Width);
                gxOff.DrawString(
                        yLabel.ToString(axis.m_DataSeries.m_YAxisFormatString),
                        m_Font,
                        brush,
                        (float)p2.X,
                        (float)p2.Y,
                        stringFormat);
                yLabel = axis.GetNextMajorUnit(yLabel);
            } while (yLabel <= axis.Max);

            //Vertical Axis - Minor Divisions
            p2.X = p1.X - DataAxis.MinorLinelength;
            yLabel = axis.GetFirstMinorUnit();
            do
            {
                p1.Y = (float)scale.GetX(yLabel);
                p2.Y = p1.Y;
                GraphLine line2 = new GraphLine(p1, p2);
                DrawGraphLine(gxOff, linePen, line2);

                yLabel = axis.GetNextMinorUnit(yLabel, false);
            } while (yLabel <= axis.Max);


            // stretch approximates the label column width; half of it is used below to centre the
            // title under the column.
            float stretch = DataAxis.MajorLinelength + MaxWidth + DataAxis.Padding;

            //Centre the title
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Near;

            // The title sits below the plot's bottom edge, one major tick length down.
            gxOff.DrawString(axis.Title,
                m_Font,
                brush, 
                rect.Left - stretch / 2,
                rect.Bottom + DataAxis.MajorLinelength,
                stringFormat);

            // Returns the width measured in MeasureAxes rather than stretch; DrawAxesAndChart
            // shifts the next axis left by this amount.
            return axis.Size.Width;
        }
        #endregion // Create Bitmap

        #region events
        internal void GetNearestPoint(int x, int y)
        {
        }
        #endregion //events
    }
}
