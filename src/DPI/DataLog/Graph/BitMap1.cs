using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DPI.DataLog.Graph
{
    /// <summary>
    /// Class to display DataClasses in a function mode,
    /// Main Data Array is an arbitrary X/Y (x MUST be float or int!) that is drawn
    /// </summary>
    public class BitMapGraph : BmpViewBase
    {
        #region members ************************************************************************

        /// <summary>
        /// the maximum values for the current list of data
        /// </summary>
        protected RectangleF m_ViewSize;
        /// <summary>
        /// the area in graph coordinates of the actual chart s.t. m_ViewSize is within this rect
        /// </summary>
        internal RectangleF m_ChartRect;
        /// <summary>
        /// Class to hold the currently selected graph point
        /// </summary>
        public SelectedGraphPoint m_SelPoint = new SelectedGraphPoint();

        /// <summary>
        /// flag for whether to actually draw the markers
        /// </summary>
        protected bool m_bDrawMarkers = true;
        /// <summary>
        /// List of Gridlines to draw within the graph, these will be calculated graph positions
        /// </summary>
        private List<GridLine> m_GridLines = new List<GridLine>();

        /// <summary>
        /// used for mapping calculations
        /// </summary>
        private YmXplusC mxH = new YmXplusC();
        /// <summary>
        /// used for mapping calculations
        /// </summary>
        private YmXplusC mxW = new YmXplusC();

        #endregion members

        //---------------------------------------------------------------------------------------

        #region interface **********************************************************************

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="sz"></param>
        public BitMapGraph(Size sz) : base(sz) { }

        /// <summary>
        /// flag for whether to actually draw the markers
        /// </summary>
        public bool DrawMarkers
        {
            // Setting this marks the graph as changed so the bitmap is redrawn with or without
            // markers.
            get { return m_bDrawMarkers; }
            set { m_bDrawMarkers = value; m_bGraphChanged = true; }
        }


        /// <summary>
        /// add a gridline - we're doing it in graph coords, just because we can
        /// </summary>
        /// <param name="posn"></param>
        /// <param name="bHoriz"></param>
        /// <param name="lineWidth"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public int AddGridLine(float posn, bool bHoriz, int lineWidth, Color col)
        {
            // Returns the new number of gridlines, not the index of the one just added.
            m_GridLines.Add(new GridLine(posn, bHoriz, false, lineWidth, col));
            return m_GridLines.Count;
        }

        /// <summary>
        /// add a gridline - we're doing it in graph coords, just because we can
        /// defaults to a thin line
        /// </summary>
        /// <param name="posn"></param>
        /// <param name="bHoriz"></param>
        /// <returns></returns>
        public int AddGridLine(double posn, bool bHoriz)
        {
            // The line is solid because the third argument passes false as the midpoint flag.
            m_GridLines.Add(new GridLine(posn, bHoriz, false));
            return m_GridLines.Count;
        }

        /// <summary>
        /// add a series of gridlines
        /// </summary>
        /// <param name="glArr"></param>
        /// <returns></returns>
        public int AddGridLines(GridLine[] glArr)
        {
            // No duplicate check is made here, unlike AddExtentsGridLines.
            m_GridLines.AddRange(glArr);
            return m_GridLines.Count;
        }

        /// <summary>
        /// check that the gridline doesn't already exist
        /// </summary>
        /// <param name="val"></param>
        /// <param name="bHoriz"></param>
        /// <returns></returns>
        private bool CheckGridLineExists(double val, bool bHoriz)
        {
            foreach (GridLine gl in m_GridLines)
            {
                // A match needs the same orientation and an exactly equal position; no tolerance
                // is applied.
                if (bHoriz == gl.m_bHoriz && val == gl.m_Posn)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// clear the DataArr
        /// </summary>
        public override void Clear()
        {
            // Gridlines and the selection are dropped before the base clear, so a stale selection
            // never points into cleared series.
            m_GridLines.Clear();
            m_SelPoint.m_bValid = false;

            base.Clear();
        }

        /// <summary>
        /// add grid lines for each arrays top left btm & right coords along with
        /// the 0 lines if they don't already exist
        /// </summary>
        /// <returns>the new number of grid lines</returns>
        public int AddExtentsGridLines()
        {
            double dVal; bool bHoriz;

            // Each series adds horizontal lines at its top, bottom and zero, and vertical lines at
            // its left, right and zero. Positions already present are skipped, so two series that
            // share Top = 10 give only one line at 10.
            foreach (DataSeries dc in m_DataSeries)
            {
                bHoriz = true;
                dVal = dc.m_DataSize.Top;
                if (!CheckGridLineExists(dVal, bHoriz))
                {
                    AddGridLine(dVal, bHoriz);
                }

                dVal = dc.m_DataSize.Bottom;
                if (!CheckGridLineExists(dVal, bHoriz))
                {
                    AddGridLine(dVal, bHoriz);
                }

                dVal = 0;
                if (!CheckGridLineExists(dVal, bHoriz))
                {
                    AddGridLine(dVal, bHoriz);
                }

                bHoriz = false;
                dVal = dc.m_DataSize.Left;
                if (!CheckGridLineExists(dVal, bHoriz))
                {
                    AddGridLine(dVal, bHoriz);
                }

                dVal = dc.m_DataSize.Right;
                if (!CheckGridLineExists(dVal, bHoriz))
                {
                    AddGridLine(dVal, bHoriz);
                }

                dVal = 0;
                if (!CheckGridLineExists(dVal, bHoriz))
                {
                    AddGridLine(dVal, bHoriz);
                }

            }

            return m_GridLines.Count;
        }

        /// <summary>
        /// Property to extract the maximum size of the data arrays
        /// </summary>
        public RectangleF ViewArea
        {
            get { return m_ViewSize; }
            set
            {
                m_ViewSize = value;
                m_bGraphChanged = true;
                // The view is pushed into every series because selection and clipping read each
                // series' own view.
                for (int i = 0; i < m_DataSeries.Count; ++i)
                {
                    m_DataSeries[i].m_ViewSize = value;
                }
            }
        }
        #endregion interface
        

        #region internal/protected calcs *******************************************************

        /// <summary>
        /// Called when the image needs to be resized and the bitmap recreated
        /// draws lines and gridlines from the data, ready for the DrawSelectedPoint to be called
        /// </summary>
        /// <param name="bReCreateBm"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        protected override void CreateBitmap(bool bReCreateBm, int width, int height)
        {
            // With no series the bitmap is set to null and m_bGraphChanged is left as it was.
            if (m_DataSeries.Count <= 0)
            {
                m_DrawnBitmap = null;
                return;
            }
            if (m_DrawnBitmap == null || bReCreateBm)
            {
                // The old bitmap is disposed before the new one is allocated, so two full bitmaps
                // are never held at once.
                if (m_DrawnBitmap != null)
                {
                    m_DrawnBitmap.Dispose();
                    m_DrawnBitmap = null;
                    System.GC.Collect();
                }
                m_DrawnBitmap = new Bitmap(width, height);
            }

            Pen linePen = new Pen(m_ForeColor, 2);
            Pen borderPen = new Pen(m_BorderColor);
            Pen dashLinePen = new Pen(m_LineColor, 1);
            dashLinePen.DashStyle = DashStyle.Dash;
            
            // create the drawing surfaces ready for the main bitmaps
            Graphics gxOff = Graphics.FromImage(m_DrawnBitmap);
            gxOff.Clear(m_BackColor);

            // now draw into the graph
            float left, right, top, bottom;
            // "yY" covers both ascender and descender, giving a full line height for label
            // margins.
            float textHeight = gxOff.MeasureString("yY", m_Font).Height;
            // Margins must be measured before the chart rectangle is built. MeasureGrid also sets
            // each gridline's visibility, which DrawGridLines relies on.
            MeasureGrid(gxOff, textHeight, out left, out right, out top, out bottom);

            // For example, a width of 240 with left 30 and right 2 gives a chart 208 pixels wide
            // starting at x = 30.
            m_ChartRect = new RectangleF(left, top, width - left - right, height - bottom - top);

            // The order is border, then gridlines, then data, so series lines paint over the grid.
            DrawBorder(gxOff, borderPen, m_ChartRect);
            DrawGridLines(gxOff, m_ChartRect, linePen, dashLinePen);
            DrawChart(gxOff, linePen, m_ChartRect);

            m_bGraphChanged = false;
            gxOff.Dispose();
        }

        /// <summary>
        /// to save the pen changes etc, we must calc the required margins as separate
        /// functions prior to the drawing so that we can save the required pen stuff
        /// </summary>
        /// <param name="gxOff"></param>
        /// <param name="textHeight"></param>
        /// <param name="leftMargin"></param>
        /// <param name="rightMargin"></param>
        /// <param name="topMargin"></param>
        /// <param name="btmMargin"></param>
        protected void MeasureGrid(Graphics gxOff,
        float textHeight,
        out float leftMargin, out float rightMargin,
        out float topMargin, out float btmMargin)
        {
            GridLine gl;
            int i;

            // create the right strings for the axes
            switch (m_XColMode)
            {
                case E_XCOL_MODE.DATE:
                    for (i = 0; i < m_GridLines.Count; ++i)
                    {
                        gl = m_GridLines[i];
                        // do the date conversion and string creation for a dateTime axis

                        if (!gl.m_bHoriz)
                        {
                            // In date mode a vertical gridline position is read as ticks
                            // added to StartTime.
                            DateTime dt = StartTime.AddTicks((long)gl.m_Posn);
                            gl.m_Str = dt.ToString(m_DateFmtStr);
                        }
                    }
                    break;

                case E_XCOL_MODE.NUMERIC:
                    break;

                case E_XCOL_MODE.TEXT:
                    break;
            }


            leftMargin = rightMargin = topMargin = btmMargin = 0;

            SizeF maxHoriz = new SizeF(0, textHeight);
            SizeF maxVert = maxHoriz;

            // calculate text sizes and determine the maximum extents of the text
            for (i = 0; i < m_GridLines.Count; ++i)
            {
                gl = m_GridLines[i];
                gl.m_TextSize = gxOff.MeasureString(gl.m_Str, m_Font);

                if (gl.m_bHoriz)
                {
                    // A line outside the view is marked invisible here, and DrawGridLines then
                    // neither draws it nor its label.
                    gl.m_bVisible = IsBetween(gl.m_Posn, m_ViewSize.Top, m_ViewSize.Bottom);
                    // Midpoint lines draw no label, so they never widen the margins.
                    if (gl.m_bVisible && !gl.m_MidPoint && gl.m_TextSize.Width > maxHoriz.Width)
                    {
                        maxHoriz = gl.m_TextSize;
                    }
                }
                else
                {
                    gl.m_bVisible = IsBetween(gl.m_Posn, m_ViewSize.Left, m_ViewSize.Right);
                    if (gl.m_bVisible && !gl.m_MidPoint && gl.m_TextSize.Height > maxVert.Height)
                    {
                        maxVert = gl.m_TextSize;
                    }
                }
                // The modified gridline is stored back so the text size and visibility persist for
                // drawing.
                m_GridLines[i] = gl;
            }

            // The left margin fits the widest visible horizontal label. The bottom margin fits the
            // tallest vertical label and is at least textHeight.
            leftMargin = maxHoriz.Width;
            btmMargin = maxVert.Height;
            // Right and top are still 0 at this point, so both always end up as 2 pixels.
            if (rightMargin <= 0)
            {
                rightMargin = 2; // don't have an extreme edge to fall onto, so set it
            }
            if (topMargin <= 0)
            {
                topMargin = 2; // don't have an extreme edge to fall onto, so set it
            }
        }

        /// <summary>
        /// draws the data inside the given draw rect and view coords
        /// </summary>
        /// <param name="gxOff"></param>
        /// <param name="linePen"></param>
        /// <param name="drawRect"></param>
        protected void DrawChart(Graphics gxOff,
        Pen linePen,
        RectangleF drawRect)
        {
            List<GraphLine> dwLines = new List<GraphLine>();
            List<DataPoint> dataPts = new List<DataPoint>();

            for (int i = 0; i < m_DataSeries.Count; ++i)
            {
                // Hidden series are neither drawn nor given markers.
                if (!m_DataSeries[i].m_bVisible)
                {
                    continue;
                }

                DataSeries dataSeries = m_DataSeries[i];
                // calc the lines to be drawn
                CalcBmLines(drawRect, m_ViewSize, ref dataSeries.m_DataPoints, ref dwLines);

                // draw drawLines
                linePen.Color = dataSeries.m_LineColour;
                for (int j = 0; j < dwLines.Count; ++j)
                {
                    DrawGraphLine(gxOff, linePen, dwLines[j]);
                }

                // calc the markers to be drawn
                CalcBmMarkers(drawRect, m_ViewSize, dataSeries.m_DataPoints, ref dataPts);

                // draw markers
                for (int j = 0; m_bDrawMarkers && j < dataPts.Count; ++j)
                {
                    // This overload draws markers for every visible series when DrawMarkers is set.
                    DrawMarker(gxOff, linePen, dataPts[j]);
                }
            }
        }


        /// <summary>
        /// draws the given data series inside the given draw rect and view coords, optionally with markers
        /// </summary>
        /// <param name="gxOff"></param>
        /// <param name="linePen"></param>
        /// <param name="drawRect"></param>
        /// <param name="ds"></param>
        /// <param name="viewSize"></param>
        /// <param name="bDrawMarkers"></param>
        protected void DrawChart(Graphics gxOff,
            Pen linePen,
            RectangleF drawRect,
            DataSeries ds,
            RectangleF viewSize,
            bool bDrawMarkers)
        {
            // This overload clips and maps against the viewSize passed in rather than m_ViewSize.
            linePen.Color = ds.m_LineColour;
            CalcDrawBmLines(drawRect, viewSize, ref ds.m_DataPoints, gxOff, linePen);
            if (bDrawMarkers)
            {
                List<DataPoint> dataPts = new List<DataPoint>(ds.m_DataPoints.Count);
                CalcBmMarkers(drawRect, viewSize, ds.m_DataPoints, ref dataPts);

                // draw markers
                for (int j = 0; j < dataPts.Count; ++j)
                {
                    DrawMarker(gxOff, linePen, dataPts[j]);
                }
            }
        }

        /// <summary>
        /// draws the gridlines inside the given rectangle
        /// </summary>
        /// <param name="gxOff"></param>
        /// <param name="drawRect"></param>
        /// <param name="linePen"></param>
        /// <param name="dashLinePen"></param>
        protected void DrawGridLines(Graphics gxOff, RectangleF drawRect, Pen linePen, Pen dashLinePen)
        {
            GridLine gl;
            // set up the label text brush
            SolidBrush textBrush = new SolidBrush(m_ForeColor);
            GraphLine grLine = new GraphLine();

            // first calc where all the lines are
            for (int i = 0; i < m_GridLines.Count; ++i)
            {
                gl = m_GridLines[i];
                if (gl.m_bVisible)
                {
                    // The line is mapped through m_ViewSize, so positions follow the shared view,
                    // not any single series.
                    grLine = CalcGridLine(drawRect, m_ViewSize, gl);

                    // if midpoint is true, draw with the dash pen
                    if (!gl.m_MidPoint)
                    {
                        linePen.Color = gl.m_LineColor;
                        // Labels are placed at the line's start. A horizontal line starts at the
                        // left edge and its label is right-aligned and centred there. A vertical
                        // line starts at the view Top, which maps to the chart's lower edge, so
                        // its label hangs below the chart.
                        gxOff.DrawString(gl.m_Str, m_Font, textBrush, (float)grLine.m_Start.X, (float)grLine.m_Start.Y, gl.m_StrFmt);

                        DrawGraphLine(gxOff, linePen, grLine);
                    }
                    else
                    {
                        dashLinePen.Color = gl.m_LineColor;
                        DrawGraphLine(gxOff, dashLinePen, grLine);
                    }
                }
            }
        }
        
        /// <summary>
        /// draws the border of the graphing area
        /// </summary>
        /// <param name="gxOff"></param>
        /// <param name="borderPen"></param>
        /// <param name="drawRect"></param>
        protected void DrawBorder(Graphics gxOff, Pen borderPen, RectangleF drawRect)
        {
            GraphLine[] lines = new GraphLine[4];
            // The rectangle is already in pixels, so it is drawn without mapping.
            GetRectLines(drawRect, ref lines);
            GraphLine line = new GraphLine();

            for (int j = 0; j <= lines.GetUpperBound(0); ++j)
            {
                line.m_Start = lines[j].m_Start;
                line.m_End = lines[j].m_End;
                DrawGraphLine(gxOff, borderPen, line);
            }
        }

        /// <summary>
        /// overloaded for a dataSeries with a different view so that the grid and rect differ from the datasets
        /// </summary>
        /// <param name="gxOff"></param>
        /// <param name="borderPen"></param>
        /// <param name="drawRect"></param>
        /// <param name="viewSize"></param>
        protected void DrawBorder(Graphics gxOff, Pen borderPen, RectangleF drawRect, RectangleF viewSize)
        {
            GraphLine[] lines = new GraphLine[4];
            // Here the view rectangle is in data units and each corner is mapped to pixels.
            GetRectLines(viewSize, ref lines);
            GraphLine line = new GraphLine();

            for (int j = 0; j <= lines.GetUpperBound(0); ++j)
            {
                line.m_Start = CalcGraphPoint(drawRect, viewSize, lines[j].m_Start);
                line.m_End = CalcGraphPoint(drawRect, viewSize, lines[j].m_End);
                DrawGraphLine(gxOff, borderPen, line);
            }
        }


        /// <summary>
        /// draws the linePen into the gxOfff for the given graph line
        /// </summary>
        /// <param name="gxOff"></param>
        /// <param name="linePen"></param>
        /// <param name="line"></param>
        internal void DrawGraphLine(Graphics gxOff, Pen linePen, GraphLine line)
        {
            // Coordinates are truncated to whole pixels, not rounded.
            gxOff.DrawLine(linePen, (int)line.m_Start.X, (int)line.m_Start.Y, (int)line.m_End.X, (int)line.m_End.Y);
        }
        private void DrawMarker(Graphics gxOff, Pen linePen, DataPoint pt)
        {
            DrawMarker(gxOff, linePen, pt, 3, true);
        }

        /// <summary>
        /// draws a circular marker of the given size around the sent point, filled or outlined
        /// </summary>
        /// <param name="gxOff"></param>
        /// <param name="linePen"></param>
        /// <param name="pt"></param>
        /// <param name="size"></param>
        /// <param name="bFilled"></param>
        public void DrawMarker(Graphics gxOff, Pen linePen, DataPoint pt, int size, bool bFilled)
        {
            // A zero-size rectangle at the point, inflated by size on every side, gives a 2*size
            // box centred on it. For example, size 3 at (50,40) gives a 6x6 box from (47,37).
            Rectangle markerRect = new Rectangle((int)pt.X, (int)pt.Y, 0, 0);
            SolidBrush markerBrush = new SolidBrush(linePen.Color);
            markerRect.Inflate(size, size);
            if (bFilled)
            {
                gxOff.FillEllipse(markerBrush, markerRect);
            }
            else
            {
                gxOff.DrawEllipse(linePen, markerRect);
            }
        }
        #endregion internal/protected calcs

        //----------------------------------------------------------------------------------------

        #region calcs for drawing on graph *****************************************************

        /// <summary>
        /// return the currently selected point, as an array of strings
        /// </summary>
        /// <returns></returns>
        internal String[] GetSelectedPointText()
        {
            // With no selection an empty array is returned, never null.
            if (!m_SelPoint.m_bValid)
            {
                return new String[0];
            }

            string yValStr, xValStr = string.Empty;

            // have a y value - easy
            yValStr = m_SelPoint.m_Point.Y.ToString(m_SelPoint.m_DataSeries.m_YFormatString) + " " + m_SelPoint.m_DataSeries.m_YTitle;

            DateTime dt;
            // depending on our graph mode, get the right x string
            switch (m_XColMode)
            {
                case E_XCOL_MODE.TEXT:
                    // Text mode looks up the X value truncated to int. A missing key yields an
                    // empty string.
                    if (!m_SelPoint.m_DataSeries.m_TextList.TryGetValue((int)m_SelPoint.m_Point.X, out xValStr))
                    {
                        xValStr = string.Empty;
                    }
                    break;

                case E_XCOL_MODE.NUMERIC:
                    xValStr = m_SelPoint.m_Point.X.ToString(m_SelPoint.m_DataSeries.m_XFormatString) + " " + m_SelPoint.m_DataSeries.m_XTitle;
                    break;

                case E_XCOL_MODE.DATE:
                    // Here X is taken as ticks added to StartTime, as gridline labels read
                    // the position.
                    dt = StartTime.AddTicks((long)m_SelPoint.m_Point.X);
                    xValStr = dt.ToString(m_DateFmtStr);
                    break;
            }
            
            // add the title, y, and x as a other string
            return new String[]{m_SelPoint.m_DataSeries.m_Title, yValStr, xValStr};
        }
        /// <summary>
        /// takes a x, y point (already translated by graphics->translate, and sets the data point to the closest point
        /// returns true if a valid point was found
        /// </summary>
        /// <param name="xPoint"></param>
        /// <param name="yPoint"></param>
        /// <returns></returns>
        public bool SetSelectedPoint(int xPoint, int yPoint)
        {
            int xPt = xPoint;
            int yPt = yPoint;

            // In landscape the tap is rotated into chart coordinates. With a width of 240, a tap
            // at (10,50) becomes (50,230).
            if (m_bLandScape)
            {
                xPt = yPoint;
                yPt = this.Size.Width - xPoint;
            }

            bool bFound = false;
            double curDistance = double.MaxValue;
            double dist;
            DataPoint dataPt;
            DataPoint xyDataPt;
            DataSeries selDs = null;

            // first force test on the currently selected point
            if (m_SelPoint.m_bValid)
            {
                xyDataPt = CalcGraphPoint(m_ChartRect, m_SelPoint.m_DataSeries.m_ViewSize, m_SelPoint.m_Point);
                curDistance = CalcDistance(xPt, yPt, xyDataPt);
            }

            foreach (DataSeries dataSeries in m_DataSeries)
            {
                for (int j = 0; j < dataSeries.m_DataPoints.Count; ++j)
                {
                    dataPt = dataSeries.m_DataPoints[j];
                    // Only points inside their own series' view can be selected.
                    if (CheckPtVisible(dataPt, dataSeries.m_ViewSize))
                    {
                        xyDataPt = CalcGraphPoint(m_ChartRect, dataSeries.m_ViewSize, dataPt);
                        dist = CalcDistance(xPt, yPt, xyDataPt);
                        // With a strict comparison, ties keep the earlier series and point.
                        if (dist < curDistance)
                        {
                            curDistance = dist;
                            selDs = dataSeries;
                            m_SelPoint.m_DataSeries = dataSeries;
                            m_SelPoint.m_Point = dataPt;
                            m_SelPoint.m_bValid = true;
                            m_SelPoint.m_PointNum = j;
                            bFound = true;
                        }
                    }
                }
            }

            return bFound;
        }

        /// <summary>
        /// generic pythagoras on the distance between the sent values
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="pointF"></param>
        /// <returns></returns>
        private double CalcDistance(int x, int y, DataPoint pointF)
        {
            double result;
            // The tap and the mapped point are both in chart pixels.
            double a = Math.Abs(x - pointF.X);
            double b = Math.Abs(y-pointF.Y);
            result = Math.Sqrt((a*a)+(b*b));

            return result;
        }

        /// <summary>
        /// return a pair of points corresponding to the height of the given val (i.e. betweed the extents of the
        /// viewsize and in drawarea
        /// </summary>
        /// <param name="drawRect"></param>
        /// <param name="viewSize"></param>
        /// <param name="gridLine"></param>
        /// <returns></returns>
        private GraphLine CalcGridLine(RectangleF drawRect, RectangleF viewSize, GridLine gridLine)
        {
            GraphLine gl;
            DataPoint drawStart, drawEnd;
            drawStart = new DataPoint();

            // A horizontal line spans m_ViewSize from left to right at its Y position. A vertical
            // line spans it from top to bottom at its X position.
            if (gridLine.m_bHoriz)
            {
                drawStart.X = this.m_ViewSize.Left;
                drawStart.Y = gridLine.m_Posn;
                DataPoint drawEnd1 = CalcGraphPoint(drawRect, viewSize, drawStart);
                drawStart.X = this.m_ViewSize.Right;
                drawStart.Y = gridLine.m_Posn;
                DataPoint drawEnd2 = CalcGraphPoint(drawRect, viewSize, drawStart);
                gl = new GraphLine(drawEnd1, drawEnd2);
            }
            else
            {
                drawStart.X = gridLine.m_Posn;
                drawStart.Y = this.m_ViewSize.Top;
                DataPoint drawEnd1 = CalcGraphPoint(drawRect, viewSize, drawStart);
                drawStart.X = gridLine.m_Posn;
                drawStart.Y = this.m_ViewSize.Bottom;
                drawEnd = CalcGraphPoint(drawRect, viewSize, drawStart);
                gl = new GraphLine(drawEnd1, drawEnd);
            }

            return gl;
        }

        /// <summary>
        /// returns the list of graph draw points for the given data points
        /// </summary>
        /// <param name="drawRect"></param>
        /// <param name="viewSize"></param>
        /// <param name="dataPts"></param>
        /// <param name="drwLines"></param>
        internal void CalcBmLines(RectangleF drawRect,
        RectangleF viewSize,
        ref List<DataPoint> dataPts,
        ref List<GraphLine> drwLines)
        {
            DataPoint startPt, endPt;
            bool bStartPtIn, bEndPtIn;
            List<DataPoint> pts = new List<DataPoint>();
            List<DataPoint> intersectPts = new List<DataPoint>();

            drwLines.Clear();

            // N points give N-1 segments. Fewer than two points draw nothing.
            for (int i = 0; i < dataPts.Count - 1; ++i)
            {
                pts.Clear();
                startPt = dataPts[i];
                endPt = dataPts[i + 1];

                bStartPtIn = CheckPtVisible(startPt, viewSize);
                bEndPtIn = CheckPtVisible(endPt, viewSize);

                if (bStartPtIn)
                {
                    pts.Add(CalcGraphPoint(drawRect, viewSize, startPt));
                }

                if (bEndPtIn)
                {
                    pts.Add(CalcGraphPoint(drawRect, viewSize, endPt));
                }

                // If either end lies outside the view, the segment is clipped to the view edges.
                if (!bStartPtIn || !bEndPtIn)
                {
                    // find the intersect with the rect that holds the view
                    CalcIntersects(startPt, endPt, viewSize, ref intersectPts);
                    for (int j = 0; j < intersectPts.Count; ++j)
                    {
                        pts.Add(CalcGraphPoint(drawRect, viewSize, intersectPts[j]));
                    }
                }

                // add the last points to the list
                if (pts.Count == 2)
                {
                    drwLines.Add(new GraphLine(pts[0], pts[1]));
                }
            }
        }

        /// <summary>
        /// calculates the graph draw points for the given data points and draws the lines directly
        /// </summary>
        /// <param name="drawRect"></param>
        /// <param name="viewSize"></param>
        /// <param name="dataPts"></param>
        /// <param name="gxOff"></param>
        /// <param name="linePen"></param>
        internal void CalcDrawBmLines(RectangleF drawRect,
        RectangleF viewSize,
        ref List<DataPoint> dataPts,
        Graphics gxOff, Pen linePen)
        {
            DataPoint startPt, endPt;
            bool bStartPtIn, bEndPtIn;
            List<DataPoint> pts = new List<DataPoint>();
            List<DataPoint> intersectPts = new List<DataPoint>();

            // This has the same clipping rules as CalcBmLines but draws each segment immediately
            // instead of collecting them.
            for (int i = 0; i < dataPts.Count - 1; ++i)
            {
                pts.Clear();
                startPt = dataPts[i];
                endPt = dataPts[i + 1];

                bStartPtIn = CheckPtVisible(startPt, viewSize);
                bEndPtIn = CheckPtVisible(endPt, viewSize);

                if (bStartPtIn)
                {
                    pts.Add(CalcGraphPoint(drawRect, viewSize, startPt));
                }

                if (bEndPtIn)
                {
                    pts.Add(CalcGraphPoint(drawRect, viewSize, endPt));
                }

                if (!bStartPtIn || !bEndPtIn)
                {
                    // find the intersect with the rect that holds the view
                    CalcIntersects(startPt, endPt, viewSize, ref intersectPts);
                    for (int j = 0; j < intersectPts.Count; ++j)
                    {
                        pts.Add(CalcGraphPoint(drawRect, viewSize, intersectPts[j]));
                    }
                }

                // add the last points to the list
                if (pts.Count == 2)
                {
                    DrawGraphLine(gxOff, linePen, new GraphLine(pts[0], pts[1]));
                }
            }
        }
        /// <summary>
        /// list of points returned that are ready to drawn onto the graph bitmap
        /// </summary>
        /// <param name="drawRect"></param>
        /// <param name="viewSize"></param>
        /// <param name="dataPts"></param>
        /// <param name="markerPts"></param>
        protected void CalcBmMarkers(RectangleF drawRect,
        RectangleF viewSize,
        List<DataPoint> dataPts,
        ref List<DataPoint> markerPts)
        {
            // Markers are produced only for points inside the view, already mapped to pixels.
            markerPts.Clear();
            foreach (DataPoint dataPt in dataPts)
            {
                if (CheckPtVisible(dataPt, viewSize))
                {
                    markerPts.Add(CalcGraphPoint(drawRect, viewSize, dataPt));
                }
            }
        }

        /// <summary>
        /// calculate the intersect of the sent data points against the current drawn view rectangle
        /// ASSUMES startPt isn't within the Rect
        /// </summary>
        /// <param name="startPt"></param>
        /// <param name="endPt"></param>
        /// <param name="m_ViewSize"></param>
        /// <param name="intersects"></param>
        /// <returns></returns>
        private int CalcIntersects(DataPoint startPt, DataPoint endPt, RectangleF m_ViewSize, ref List<DataPoint> intersects)
        {
            // first convert the points to 0 yStart and calc the Grad M and constantC
            GraphLine[] ln = new GraphLine[4];
            // The parameter m_ViewSize shadows the field, so the caller's view is used here.
            GraphLine line = new GraphLine(startPt, endPt);
            bool bResult;
            double xVal, yVal;
            xVal = yVal = 0;

            intersects.Clear();
            GetRectLines(m_ViewSize, ref ln);
            
            foreach (GraphLine line1 in ln)
            {
                bResult = IntersectLines(line, line1, ref xVal, ref yVal);

                // A crossing counts only if it lies on both the view edge and the data segment,
                // within IsBetween's tolerance.
                if (bResult &&
                   IsBetween(xVal, line1.m_Start.X, line1.m_End.X) &&
                   IsBetween(yVal, line1.m_Start.Y, line1.m_End.Y) &&
                   IsBetween(xVal, line.m_Start.X, line.m_End.X) &&
                   IsBetween(yVal, line.m_Start.Y, line.m_End.Y))
                {
                    intersects.Add(new DataPoint(xVal, yVal));
                }
            }
            return intersects.Count;
        }

        /// <summary>
        /// completes basic intersect crossing tests, if both of x and y are true, then the doubles
        /// given will hold the intersect
        /// </summary>
        /// <param name="testLine"> </param>
        /// <param name="ln"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private bool IntersectLines(GraphLine testLine, GraphLine ln, ref double x, ref double y)
        {
            bool bResult = lineIntersection(testLine.m_Start.X, testLine.m_Start.Y, testLine.m_End.X, testLine.m_End.Y, ln.m_Start.X, ln.m_Start.Y, ln.m_End.X, ln.m_End.Y, ref x, ref y);
            return bResult;
        }

        /// <summary>
        ///     Test if the lines AB and CD intersect.  
        /// </summary>
        /// <param name="Ax">Point A to test if lines AB and CD intersect.</param>
        /// <param name="Ay">Point A to test if lines AB and CD intersect.</param>
        /// <param name="Bx">Point B to test if lines AB and CD intersect.</param>
        /// <param name="By">Point B to test if lines AB and CD intersect.</param>
        /// <param name="Cx">Point C to test if lines AB and CD intersect.</param>
        /// <param name="Cy">Point C to test if lines AB and CD intersect.</param>
        /// <param name="Dx">Point D to test if lines AB and CD intersect.</param>
        /// <param name="Dy">Point D to test if lines AB and CD intersect.</param>
        /// <param name="X">X co-ordinate of intersecting point.</param>
        /// <param name="Y">Y co-ordinate of intersecting point.</param>
        /// <returns>true if lines AB and CD intersect.</returns>
        private bool lineIntersection(double Ax, double Ay, double Bx, double By, double Cx, double Cy, double Dx, double Dy, ref double X, ref double Y)
        {

            // if either line is undefined - no intersect
            if ((Ax == Bx && Ay == By) || (Cx == Dx && Cy == Dy))
            {
                return false;
            }
            // Translate the system so that point A is on the origin.
            Bx -= Ax; By -= Ay;
            Cx -= Ax; Cy -= Ay;
            Dx -= Ax; Dy -= Ay;

            // Discover the length of segment A-B.
            double distAB = Math.Sqrt(Bx * Bx + By * By);

            // (2) Rotate the system so that point B is on the positive X axis.
            double theCos = Bx / distAB;
            double theSin = By / distAB;
            // After rotation AB lies on the positive X axis, so the crossing is where CD reaches Y
            // = 0.
            double newX = Cx * theCos + Cy * theSin;
            Cy = Cy * theCos - Cx * theSin; 
            Cx = newX;
            newX = Dx * theCos + Dy * theSin;
            Dy = Dy * theCos - Dx * theSin; 
            Dx = newX;

            // get out if the lines are parallel
            if (Cy == Dy)
            {                  
                return false;
            }

            // Discover the position of the intersection point along line A-B.
            double ABpos = Dx + (Cx - Dx) * Dy / (Dy - Cy);

            // Apply the discovered position to line AB in the original coordinate system.
            X = Ax + ABpos * theCos;
            // The rotation is undone to return to the original units.
            Y = Ay + ABpos * theSin;

            return true;
        }


        /// <summary>
        /// returns the sent DataPoint by calcing the new x and y co-ord for drawing on the SetData control
        /// calcs the actual on graph co-ordinates of the sent data point
        /// </summary>
        /// <param name="startPt"></param>
        /// <returns></returns>
        internal DataPoint CalcGraphPoint(RectangleF drawRect, RectangleF viewSize, DataPoint startPt)
        {
            DataPoint pt;
            pt = new DataPoint();

            // The Y axis is flipped, with the view Bottom mapping to the top of the draw
            // rectangle. For a view Y of 0..100 and a draw area of 10..210, y=100 maps to 10, y=0
            // to 210 and y=25 to 160.
            mxH.SetExtents(viewSize.Bottom * 1.0, viewSize.Top * 1.0, drawRect.Top, drawRect.Bottom);
            // X maps left to left and right to right.
            mxW.SetExtents(viewSize.Left * 1.0, viewSize.Right * 1.0, drawRect.Left, drawRect.Right);
            
            pt.X = mxW.GetY(startPt.X); // x inverted about y=x so use y!
            pt.Y = mxH.GetY(startPt.Y);
            return pt;
        }

        /// <summary>
        /// if sed point withing rect return true
        /// </summary>
        /// <param name="startPt"></param>
        protected bool CheckPtVisible(DataPoint startPt, RectangleF viewSize)
        {
            // The bounds are inclusive with no tolerance. Min/Max accept a view with a negative
            // width or height.
            if (startPt.X <= Math.Max(viewSize.Left, viewSize.Right) &&
               startPt.X >= Math.Min(viewSize.Left, viewSize.Right) &&
               startPt.Y <= Math.Max(viewSize.Top, viewSize.Bottom) &&
               startPt.Y >= Math.Min(viewSize.Top, viewSize.Bottom))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// returns the vertices of the sent rectangle
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="lines"></param>
        private static void GetRectLines(RectangleF rect, ref GraphLine[] lines)
        {
            // The edges are top, bottom, right and left. Callers depend on there being four
            // entries, not on their order.
            lines[0] = new GraphLine(rect.Left, rect.Top, rect.Right, rect.Top);
            lines[1] = new GraphLine(rect.Left, rect.Bottom, rect.Right, rect.Bottom);
            lines[2] = new GraphLine(rect.Right, rect.Top, rect.Right, rect.Bottom);
            lines[3] = new GraphLine(rect.Left, rect.Top, rect.Left, rect.Bottom);
        }

        /// <summary>
        /// determines whether cmp is between a and b
        /// </summary>
        /// <param name="cmp"></param>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private bool IsBetween(double cmp, double a, double b)
        {
            // The tolerance lets points computed on a rectangle edge still count as on it despite
            // rounding.
            const float MY_EPS = 0.0001f;
            if (cmp <= Math.Max(a, b) + MY_EPS && cmp >= Math.Min(a, b) - MY_EPS)
            {
                return true;
            }
            return false;
        } 
        #endregion calcs

        #region data classes *******************************************************************

        /// <summary>
        /// holds a pair of data points to be joined as a line
        /// </summary>
        internal class GraphLine
        {
            /// <summary>
            /// start point of the line
            /// </summary>
            public DataPoint m_Start;
            /// <summary>
            /// end point of the line
            /// </summary>
            public DataPoint m_End;
            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="st"></param>
            /// <param name="end"></param>
            public GraphLine(DataPoint st, DataPoint end)
            {
                m_Start = st;
                m_End = end;
            }
            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="x0"></param>
            /// <param name="y0"></param>
            /// <param name="x1"></param>
            /// <param name="y1"></param>
            public GraphLine(float x0, float y0, float x1, float y1)
            {
                m_Start.X = x0;
                m_Start.Y = y0;
                m_End.X = x1;
                m_End.Y = y1;

            }
            /// <summary>
            /// constructor
            /// </summary>
            public GraphLine()
            {
                m_Start.X = 0;
                m_Start.Y = 0;
                m_End.X = 0;
                m_End.Y = 0;
            }
        }

        #endregion data classes
    }
    #region grid line data stuff ***********************************************************

    /// <summary>
    /// holds the line info, posn and col for each line to be drawn on the graph
    /// </summary>
    public class GridLine
    {
        internal float m_Posn;
        internal bool m_bHoriz;
        internal float m_LineWidth;
        internal Color m_LineColor;
        internal bool m_bVisible;
        internal SizeF m_TextSize;
        internal string m_Str;
        internal bool m_MidPoint;

        // sets the StrFmt for this grid line to draw
        void SetText()
        {
            // The default label is the position's plain ToString. Date mode later replaces it for
            // vertical lines.
            m_Str = m_Posn.ToString();
            if (m_bHoriz)
            {
                // Horizontal labels sit right-aligned at the left end. Vertical labels are centred
                // and start at the anchor.
                m_StrFmt.Alignment = StringAlignment.Far;
                m_StrFmt.LineAlignment = StringAlignment.Center;
            }
            else
            {
                m_StrFmt.Alignment = StringAlignment.Center;
                m_StrFmt.LineAlignment = StringAlignment.Near;
            }
        }

        /// <summary>
        /// This field initialiser runs before the constructor body, so SetText always has a
        /// StringFormat.
        /// </summary>
        internal StringFormat m_StrFmt = new StringFormat();

        public GridLine(float posn, bool bHoriz, bool bMidPoint, float lineWidth, Color col)
        {
            m_Posn = posn;
            m_bHoriz = bHoriz;
            m_LineWidth = lineWidth;
            m_LineColor = col;
            m_Str = string.Empty;
            m_TextSize = SizeF.Empty;
            m_bVisible = true;
            m_MidPoint = bMidPoint;
            SetText();
        }

        public GridLine(double posn, bool bHoriz, bool bDashed)
        {
            m_Posn = (float)posn;
            m_bHoriz = bHoriz;
            // Thin black is the default look for lines added without a width or colour.
            m_LineWidth = 0.1F;
            m_LineColor = Color.Black;
            m_TextSize = SizeF.Empty;
            m_Str = string.Empty;
            m_bVisible = true;
            m_MidPoint = bDashed;
            SetText();
        }
    }

    #endregion grid line data
}
