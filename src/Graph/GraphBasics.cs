using System;
using System.Collections.Generic;
using System.Drawing;

namespace Graph
{
	/// <summary>
	/// view class to blit the graph
	/// 
	/// object initialised with physical size of viewing rectangle
	/// Creates a Bitmap the same size with the graph
	/// client (control) blits this in via the GetBmp member
	/// </summary>
    public abstract class BmpViewBase
    {

        protected Size m_BmSize;
        protected abstract void CreateGraph(bool bReCreateBm);
        protected bool m_bGraphChanged = true;  // force the creation at the start

        protected Font m_Font = new Font("Arial Narrow", 8f, FontStyle.Bold);
		///<summary>
		/// Series of points to be plotted - each with a colour
		///</summary>
        protected List<DataSeries> m_DataSeries = new List<DataSeries>();
        protected Color m_BackColor = Color.FromArgb(198, 222, 255);

        protected Bitmap m_TblBitmap;

		///<summary>
		/// Constructor for the viewer
		/// initialises the size of the view area
		///</summary>
		///<param name="sz">Size for the viewing area</param>
        public BmpViewBase(Size sz)
        {
            Resize(sz);
        }

		///<summary>
		/// Access method for viewing the bitmap
		/// Creates the Bitmap, and then draws the overlay onto it.
		/// Uses flags to cause/stop re-creation of the bitmap.
		/// Wrapper for ViewBmp getter.
		///</summary>
		///<returns>A single bitmap ready for viewing. Owned by the component.</returns>
        public Bitmap GetBmp()  //public method for graphics client to use 
        {
            return ViewBmp;
        }

    /// <summary>
    /// Method to be used by owning viewer to set new size for Graph display rect
    /// </summary>
    /// <param name="sz">new size</param>
        public void Resize(Size sz)
        {
            // The base constructor calls this, so every instance starts with the redraw flag set.
            Size = sz;  // wraps Size value call to set the redraw flag
        }

        #region Properties

		///<summary>
		/// Create the actual bitmap to be blitted onto the screen.
		/// Generate the overlay, and then add the overlay onto the bitmap. Returns bitmap object to wrapping GetBmp() method.
		///</summary>
        public Bitmap ViewBmp
        {
            get
            {
                // test any flags in the manner below, re-create and refresh as required
                if (ChkRedrawNeeded())
                {
                // The bitmap is only built on demand when a caller reads it, so many changes
                // between reads cost one redraw.
                CreateGraph(true);
                }
                return m_TblBitmap;
            }
        }

		///<summary>
        /// Clear all the data being viewed
		///</summary>
        public void Clear()
        {
            m_DataSeries.Clear();
            m_bGraphChanged = true;
        }

		///<summary>
		/// Add a new data series
		///</summary>
        public int AddDataSeries(DataSeries ds)
        {
            m_DataSeries.Add(ds);
            m_bGraphChanged = true;
            return m_DataSeries.Count;
        }

		///<summary>
		/// Check for a changed flag, either on a panel/zoom command or the addition of new data
		///</summary>
        protected bool ChkRedrawNeeded()
        {
           return m_bGraphChanged;     
        }

		///<summary>
		/// Call to resize the data view. Used when changing look of grid ON/OFF
		/// setting this back to ON requires a smaller version of the Display rect.
		///</summary>
        public Size Size
        {
            set
            {
                // This only records the size. The bitmap itself is reallocated on the next draw
                // when its dimensions differ.
                this.m_BmSize.Width = value.Width;
                this.m_BmSize.Height = value.Height;
                //...and recalc and refresh as required
                m_bGraphChanged = true;
            }
        }

		///<summary>
		/// Current font for drawing text
		///</summary>
        public Font Font
        {
            get { return m_Font; }
            // Changing the font or back colour does not set the redraw flag, so the change appears
            // only after the next data, size or view change.
            set { m_Font = value; }
        }
		///<summary>
        /// Set the back drop colour for the graph client
		///</summary>
        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }
        #endregion
    }



    public class BitMapGraph : BmpViewBase
    {
		/// <summary>
		/// Line between a start and an end point
		/// </summary>
        private class GraphLine
        {
            public DataPoint m_Start;
            public DataPoint m_End;
            
			/// <summary>
			/// 2 point constructor
			/// </summary>
			/// <param name="st">Start point</param>
			/// <param name="end">End point</param>
            public GraphLine( DataPoint st, DataPoint end ) 
            {
                m_Start = st;
                m_End = end;
            }
            
            /// <summary>
            /// construct with co-ords, useful for testing
            /// </summary>
			/// <param name="x0">x start</param>
			/// <param name="y0">y start</param>
			/// <param name="x1">x end</param>
			/// <param name="y1">y end</param>
            public GraphLine(double x0, double y0, double x1, double y1)
            {
                // DataPoint members are assigned field by field, which works because the fields of
                // a class start as default values.
                m_Start.X = x0;
                m_Start.Y = y0;
                m_End.X = x1;
                m_End.Y = y1;
            }
			/// <summary>
			/// Default null constructor
			/// </summary>
            public GraphLine(){
                m_Start.X = 0;
                m_Start.Y = 0;
                m_End.X = 0;
                m_End.Y = 0;
            }
        }


		/// <summary>
		/// Old school RECT class, with double precision data
		/// </summary>
        public struct RectangleD
        {
            double x;
            double y;
            double width;
            double height;

            public RectangleD(double dx, double dy, double dwidth, double dheight)
            {
                x = dx;
                y = dy;
                width = dwidth;
                height = dheight;
            }

            public double X
            {
                get { return x; }
                set { x = value; }
            }
            public double Y
            {
                get { return y; }
                set { y = value; }
            }
            public double Width
            {
                get { return width; }
                set { width = value; }
            }
            public double Height
            {
                get { return height; }
                set { height = value; }
            }
            public double Bottom
            {
                get { return y + height; }
                // Derived edges ignore assignment. Change X, Y, Width or Height to move them.
                set { return; }
            }
            public double Top
            {
                get { return y; }
                set { return; }
            }
            public double Left
            {
                get { return x; }
                set { return; }
            }
            public double Right
            {
                get { return x + width; }
                set { return; }
            }

        }

        protected RectangleD m_ViewSize;   // represents the physical size of the active graphs extremes

		/// <summary>
		/// Current position indicator
		/// </summary>
        public double m_Current;

        public static bool UpdateGraph;

		/// <summary>
		/// Grid line class/structure
		/// Only has a raison d'etre in the drawing class
		/// </summary>
        public struct GridLine
        {
            internal double m_Posn;
			/// <summary>
			/// Current position indicator from instrument
			/// </summary>
            public static double m_Current;
            internal static double m_dTextValue;
            internal bool m_bHoriz;
            internal float m_LineWidth;
            internal Color m_LineColor;

            internal bool m_bVisible;
            internal SizeF m_TextSize;
            internal string m_Str;

            /// <summary>
            /// method to set the text content of this grid line
            /// </summary>
            private void SetText()
            {
                if (m_bHoriz)
                {
                    // For horizontal lines the label is the position converted from base units and
                    // formatted with the instrument's main-area format. m_dTextValue is static, so
                    // all grid lines share it.
                    m_dTextValue = (float)DPI.Program.MyInstrument.ConvertFromBaseUnits(m_Posn, true);
                    m_Str = m_dTextValue.ToString(DPI.Program.MyInstrument.FormatSpec(DPI.View.E_DISPLAY_AREA.MAIN));
                }
                else
                {
                    // For vertical lines the position is divided by 86400 and shown as a byte.
                    // Convert.ToByte throws OverflowException when the rounded quotient is outside
                    // 0 to 255.
                    m_Str = Convert.ToByte(m_Posn / 86400).ToString();
                }
            }

            /// <summary>
            /// main constructor
            /// </summary>
			/// <param name="posn">Position of the Grid line</param>
			/// <param name="bHoriz">Flag denoting horizontal/vertical grid line</param>
			/// <param name="lineWidth">Line stroke width</param>
			/// <param name="col">Line colour</param>
			/// <param name="str">String representation, if required. Called overload with NULL to assign based on positional data</param>
            public GridLine(double posn, bool bHoriz, float lineWidth, Color col, string str)
            {
                m_Posn = posn;
                m_bHoriz = bHoriz;
                m_LineWidth = lineWidth;
                m_LineColor = col;
                m_TextSize = SizeF.Empty;
                m_bVisible = true;
                m_Str = string.Empty;
                // A null or empty string means the label is built from the position. This needs
                // the instrument to exist at construction time for horizontal lines.
                if (String.IsNullOrEmpty(str))
                {
                    SetText();
                }
                else
                    m_Str = str;
            }
            /// <summary>
            /// Variant constructor based on number alone
            /// </summary>
			/// <param name="posn">Position of the Grid line</param>
			/// <param name="bHoriz">Flag denoting horizontal/vertical grid line</param>
            public GridLine(double posn, bool bHoriz) : this(posn, bHoriz, .1f, Color.Black, null) { }


			/// <summary>
			/// Variant constructor based on number and string
			/// </summary>
			/// <param name="posn">Position of the Grid line</param>
			/// <param name="bHoriz">Flag denoting horizontal/vertical grid line</param>
            /// <param name="str">String representation, if required. Called overload with NULL to assign based on positional data</param>
            public GridLine(double posn, bool bHoriz, string str) : this(posn, bHoriz, .1f, Color.Black, str) { }
        }

		/// <summary>
		/// Internal store for grid line details
		/// </summary>
        private List<GridLine> m_GridLines = new List<GridLine>();

		/// <summary>
		/// Constructor for the bitmap graph
		/// </summary>
		/// <param name="sz">Size for the viewing area</param>
        public BitMapGraph(Size sz) : base(sz)
        {
        }

		/// <summary>
		/// Adds a grid line to the grid lines list for this graph
		/// </summary>
		/// <param name="posn">Position of the new line</param>
		/// <param name="bHoriz">Is this a Horizontal line?</param>
		/// <param name="lineWidth">Stroke thickness</param>
		/// <param name="col">Grid Line colour</param>
		/// <returns>Count of grid lines</returns>
        public int AddGridLine(float posn, bool bHoriz, int lineWidth, Color col)
        {
            m_GridLines.Add(new GridLine(posn, bHoriz, lineWidth, col, null));
            return m_GridLines.Count;
        }

		/// <summary>
		/// Alternate single point constructor
		/// </summary>
		/// <param name="posn">Position of the new line</param>
		/// <param name="bHoriz">Is this a Horizontal line?</param>
		/// <returns>Count of Grid lines</returns>
        public int AddGridLine(double posn, bool bHoriz)
        {
            m_GridLines.Add(new GridLine(posn, bHoriz));
            return m_GridLines.Count;
        }

		/// <summary>
		/// Alternate text-explicit constructor
		/// </summary>
		/// <param name="posn">Position of the new line</param>
		/// <param name="bHoriz">Is this a Horizontal line?</param>
        /// <param name="str">String representing the grid line</param>
		/// <returns>Count of Grid lines</returns>
        public int AddGridLine(double posn, bool bHoriz, string str)
        {
            m_GridLines.Add(new GridLine(posn, bHoriz, str));
            return m_GridLines.Count;
        }

		/// <summary>
		/// Remove all the horizontal grid lines from the internal store
		/// </summary>
        public void RemoveHorizGridLines()
        {
            // The index is stepped back after RemoveAt so that the element that shifted into this
            // slot is tested as well.
            for (int idx = 0; idx < m_GridLines.Count; idx++)
            {
                if (m_GridLines[idx].m_bHoriz)
                {
                    m_GridLines.RemoveAt(idx);
                    idx--;
                }
            }
        }

		/// <summary>
		/// Remove all the grid lines from the internal store
		/// </summary>
        public void RemoveGridLines()
        {
                    m_GridLines.Clear();
        }

		/// <summary>
		/// Update the current position indicator
		/// </summary>
        public double SetCurrentPos
        {
            set { m_Current = value; }
            get { return m_Current; }
        }

		/// <summary>
		/// Check for already existing grid line
		/// </summary>
		/// <param name="val">Current val being tested as a potential grid line</param>
		/// <param name="bHoriz">A flag to shortcut the horiz/vertical grid line test</param>
		/// <returns>Exists already?</returns>
        private bool CheckGridLineExists(double val, bool bHoriz)
        {
            foreach( GridLine gl in m_GridLines)
            {
                // An exact double match is used, so values that differ only by rounding are
                // treated as distinct lines.
                if ((bHoriz == gl.m_bHoriz) && (val == gl.m_Posn))
                    return true;
            }
            return false;
        }

		/// <summary>
		/// Adds the end grid lines automatically
		/// </summary>
        public int AddExtentsGridLines(string topStr, string botStr)
        {
            double posn;
            bool bHoriz;
            // The loop runs once per series but adds the same two lines. CheckGridLineExists stops
            // duplicates, so the result does not depend on the series count.
            foreach (DataSeries ds in m_DataSeries)
            {
                bHoriz = true;
                // The Top line gets botStr and the Bottom line gets topStr, because a larger Y
                // value appears higher on screen.
                posn = ViewArea.Top;
                if (!CheckGridLineExists(posn, bHoriz))
                    AddGridLine(posn, bHoriz, botStr);
                posn = ViewArea.Bottom;
                if (!CheckGridLineExists(posn, bHoriz))
                    AddGridLine(posn, bHoriz, topStr);
            }
            return m_GridLines.Count;
         }

		/// <summary>
		/// ViewArea rectangle - represents the visible area of the as yet untranslated graph data
		/// </summary>
        public RectangleD ViewArea
        {
            get { return m_ViewSize; }
            set
            {
                // Any change to the view extents forces a redraw, since every screen coordinate
                // depends on them.
                m_ViewSize = value;
                m_bGraphChanged = true;
            }
        }

		/// <summary>
		/// Add Flag denoting whether to redraw the embedded graph - as when dragging around its contents
		/// Can be used to set as well as to retrieve
		/// </summary>
        public bool m_bGraphRedraw
        {
            get { return m_bGraphChanged; }
            set { m_bGraphChanged = value; }
        }

		/// <summary>
		/// Flag denoting whether the whole graph is Enabled/Disabled, to be greyed out in the latter case
		/// </summary>
        public bool bEnabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; }
        }

        private bool m_bEnabled = true;

        Utils.Timer tm = new Utils.Timer();

		/// <summary>
		/// Method called from base class to draw down the bitmap graphics
		/// </summary>
		/// <param name="bReCreateBm"></param>
        protected override void CreateGraph(bool bReCreateBm)
        {
            // With no data series the bitmap is dropped and GetBmp returns null. m_bGraphChanged
            // stays true, so every later access tries again.
            if (m_DataSeries.Count <= 0)
            {
                m_TblBitmap = null;
                return;
            }

            // The bitmap is created when missing, and recreated when m_BmSize no longer matches
            // its dimensions, so the pixels always match the drawing rectangle.
            if( m_TblBitmap == null || m_TblBitmap.Width != m_BmSize.Width || m_TblBitmap.Height != m_BmSize.Height)
                m_TblBitmap = new Bitmap(m_BmSize.Width, m_BmSize.Height);
            
            Pen gridLine = new Pen(Color.Black,2);  // the data graph itself
            Pen linePen = new Pen(Color.Gray, 0.001f);
            if (!bEnabled)
            {
                gridLine = new Pen(Color.Gray,2);  // the data graph itself
                linePen = new Pen(Color.Gray, 0.001f);
            }
            Graphics gxOff = Graphics.FromImage(m_TblBitmap);
            gxOff.Clear(m_BackColor);
            // data used in calculations and repeated drawing- dont want to repeat the creation in the loop
            GridLine gld = new GridLine();
            SizeF szm = SizeF.Empty;
            SizeF szh = SizeF.Empty;

            // first, get size of text and visibility
            for (int idx = 0; idx < m_GridLines.Count; idx++)
            {
                gld = m_GridLines[idx];
                if (gld.m_bHoriz)
                {
                    gld.m_bVisible = IsBetween(gld.m_Posn, m_ViewSize.Top, m_ViewSize.Bottom);
                    if (!gld.m_bVisible)
                    {
                        // GridLine is a struct, so the changed copy must be written back into the
                        // list or the update is lost.
                        m_GridLines[idx] = gld;//cant modify in an enumerated 'foreach'
                        continue;
                    }
                    gld.m_TextSize = gxOff.MeasureString(gld.m_Str, this.m_Font);
                    if (gld.m_TextSize.Width > szm.Width)
                        szm = gld.m_TextSize;
                }
                else
                {
                    gld.m_bVisible = IsBetween(gld.m_Posn, m_ViewSize.Left, m_ViewSize.Right);
                    if (!gld.m_bVisible)
                    {
                        m_GridLines[idx] = gld;//cant modify in an enumerated 'foreach'
                        continue;
                    }
                    gld.m_TextSize = gxOff.MeasureString(gld.m_Str, this.m_Font);
                    if (gld.m_TextSize.Height > szh.Height)
                        szh = gld.m_TextSize;
                }
                m_GridLines[idx] = gld;//cant modify in an enumerated 'foreach'
            }

            // The widest horizontal label sets the left margin, and the tallest vertical label
            // sets the bottom margin. Half a label height at the top keeps the top label from
            // being clipped.
            double viewOffH =  szm.Width;   // width of text - only need spacer LH size for a vertical grid line
            double viewOffV =  szh.Height;  // only need spacer TP the size of the text for a horiz one
            double viewLHSize = szh.Width;   // for the numbers on the Y axis text
            double viewRHSize = szm.Height /2;  // for the numbers on the X axis text, under the graph
            // For example, a 200x100 bitmap with szm=30x12 and szh=20x14 gives a draw area at
            // (30,6) of size 150x80.
            RectangleD drawRect = new RectangleD(viewOffH, viewRHSize,
                m_BmSize.Width - viewOffH - viewLHSize,  // width of text, split between both sides
                m_BmSize.Height - viewOffV - viewRHSize); // split between text for the data and offset above

            // draw all lines from datapoints   from GraphLines
            List<GraphLine> drwLines = new List<GraphLine>();

            GraphLine actLine = new GraphLine();

            //Draw the border around the rectangle
            SolidBrush txtBrush = new SolidBrush(Color.Black);
            if (!bEnabled)
                txtBrush = new SolidBrush(Color.Gray);

            StringFormat sfm = new StringFormat(StringFormatFlags.NoClip);
            GraphLine[] lines = new GraphLine[4];
            // The border is built in data coordinates from the view extents and is mapped to the
            // screen the same way as the data.
            GetRectLines(m_ViewSize, ref lines);
            DrawBorder(gxOff, linePen, lines, drawRect, m_ViewSize);
            Pen rasterLine = new Pen(Color.Black, 1);
            for (int idx = 0; idx < m_GridLines.Count; idx++)  // need a blitting command here to put in the background grid lines
            {
                gld = m_GridLines[idx];  // no ref possible with a property
                if (gld.m_bVisible)
                {
                    if (gld.m_bHoriz)
                    {
                        sfm.Alignment = StringAlignment.Far;
                        sfm.LineAlignment = StringAlignment.Center;
                    }
                    else
                    {
                        sfm.Alignment = StringAlignment.Center;
                        sfm.LineAlignment = StringAlignment.Near;
                    }
                    actLine = CalcGridLine(drawRect, m_ViewSize, gld);
                    // This sets the colour on the data pen, but the grid line is drawn with
                    // rasterLine, so m_LineColor does not affect how the grid line looks.
                    gridLine.Color = gld.m_LineColor;
                    if (!bEnabled)
                        gridLine.Color = Color.Gray;
                    // The label is anchored at the line's start point. Horizontal labels are
                    // right-aligned to the left of the plot and centred vertically. Vertical
                    // labels are centred horizontally and hang below the start point.
                    gxOff.DrawString(gld.m_Str, this.m_Font, txtBrush,
                            (float)actLine.m_Start.X, (float)actLine.m_Start.Y, sfm);
                    DrawGraphLine(gxOff, rasterLine, actLine);
                }
            }

            for (int idx = 0; idx < m_DataSeries.Count; idx++)  // need a blitting command here to put in the background grid lines
            {
                // drwLines is refilled for each series, so only the current series' lines are
                // drawn in its colour.
                CalcBmLines(drawRect, m_ViewSize, ref m_DataSeries[idx].m_DataPoints, ref drwLines);
                gridLine.Color = m_DataSeries[idx].m_LineColour;
                if (!bEnabled)
                    gridLine.Color = Color.Gray;
                foreach (GraphLine drwLn in drwLines)
                {
                    DrawGraphLine(gxOff, gridLine, drwLn);
                }
            }
            // The redraw flag is cleared only after a full draw, so later GetBmp calls return the
            // cached bitmap until data, size or view change.
            m_bGraphRedraw = false;
            gxOff.Dispose();
        }

		/// <summary>
		/// Show a grey border around the graph.
		/// </summary>
		/// <param name="gxOff">Current graphics canvas context</param>
		/// <param name="borderPen">Pen to use for drwaing the border</param>
		/// <param name="lines">Line data to draw</param>
		/// <param name="drawRect">Position to bde drawn in</param>
		/// <param name="viewSize">View area rect</param>
        private void DrawBorder(Graphics gxOff, Pen borderPen, GraphLine[] lines, RectangleD drawRect, RectangleD viewSize)
        {
            GraphLine actLine = new GraphLine();
            for (int idx = 0; idx <= lines.GetUpperBound(0); idx++)
            {
                actLine.m_Start = CalcGraphPoint(drawRect, viewSize, lines[idx].m_Start);
                actLine.m_End =   CalcGraphPoint(drawRect, viewSize, lines[idx].m_End);
                DrawGraphLine(gxOff, borderPen, actLine);
            }
        }

        private void DrawGraphLine(Graphics gxOff, Pen linePen, GraphLine line)
        {
            // Coordinates are truncated to int, so the endpoints snap toward zero by up to one
            // pixel.
            gxOff.DrawLine( linePen, (int)line.m_Start.X, (int)line.m_Start.Y, (int)line.m_End.X, (int)line.m_End.Y );
        }

        private GraphLine CalcGridLine(RectangleD drawRect, RectangleD viewSize, GridLine gridLine)
        {
            GraphLine gridPts;
            DataPoint startPt = new DataPoint();
            if (gridLine.m_bHoriz)
            {
                // Horizontal grid lines span the full view width at their value. Vertical ones
                // span the full view height. The member m_ViewSize is used here rather than the
                // viewSize parameter.
                startPt.X = m_ViewSize.Left;
                startPt.Y = gridLine.m_Posn;
                DataPoint pt0 = CalcGraphPoint(drawRect, viewSize, startPt);

                startPt.X = m_ViewSize.Right;
                startPt.Y = gridLine.m_Posn;
                DataPoint pt1 = CalcGraphPoint(drawRect, viewSize, startPt);

                gridPts = new GraphLine(pt0, pt1);
            }
            else
            {
                startPt.X = gridLine.m_Posn;
                startPt.Y = m_ViewSize.Top;
                DataPoint pt0 = CalcGraphPoint(drawRect, viewSize, startPt);

                startPt.X = gridLine.m_Posn;
                startPt.Y = m_ViewSize.Bottom;
                DataPoint pt1 = CalcGraphPoint(drawRect, viewSize, startPt);

                gridPts = new GraphLine(pt0, pt1);
            }
            return gridPts;
        }

		/// <summary>
		/// Function to calculate all the line positions that are visible, from the data series provided
		/// </summary>
		/// <param name="drawRect">Current draw rect</param>
		/// <param name="viewSize">Current view size</param>
		/// <param name="dataPts">Series of data to compute</param>
        /// <param name="drwLines">Draw List, out parameter</param>
        private void CalcBmLines(RectangleD drawRect, RectangleD viewSize, ref List<DataPoint> dataPts, ref List<GraphLine> drwLines)
        {
            List<DataPoint> ptObjs = new List<DataPoint>();
            List<DataPoint> intersects = new List<DataPoint>();
            bool bStartVisible;
            bool bEndVisible;
            DataPoint startPt;
            DataPoint endPt;
            drwLines.Clear();           // start as you mean to go
            // Needs at least two points. An empty or single-point series produces no lines, and
            // drwLines is still cleared.
            for (int i = 0; i < dataPts.Count - 1; i++)
            {
                ptObjs.Clear();
                startPt = dataPts[i];
                endPt = dataPts[i + 1];
                // Segments whose start lies left of the view are skipped entirely, even if their
                // end is inside it, so a line can begin a little after the left edge.
                if (startPt.X < ViewArea.X)
                    continue;     // start of curve part way along xaxis
                bStartVisible = CheckPtVisible(startPt, viewSize);
                bEndVisible = CheckPtVisible(endPt, viewSize);
                if (bStartVisible)
                    ptObjs.Add(CalcGraphPoint(drawRect, viewSize, startPt));
                if (bEndVisible)
                    ptObjs.Add(CalcGraphPoint(drawRect, viewSize, endPt));

                // The intersects list is cleared inside CalcIntersects on every call, so it is
                // safe to reuse across segments.
                if (!bStartVisible || !bEndVisible)
                {
                    CalcIntersects(startPt, endPt, viewSize, ref intersects);
                    for (int j = 0; j < intersects.Count; j++)
                    {
                        ptObjs.Add(CalcGraphPoint(drawRect, viewSize, intersects[j]));
                    }
                }
                // A segment is drawn only when exactly two screen points survive: both ends
                // visible, one end plus one edge crossing, or two edge crossings. Segments that
                // are fully hidden, or that give three or more points, are skipped.
                if (ptObjs.Count == 2)
                {
                    drwLines.Add(new GraphLine(ptObjs[0], ptObjs[1]));
                }
            }
        }

		/// <summary>
		/// Function to set the Intersection point of two line segments
		/// </summary>
		/// <param name="startPt">Test point start</param>
		/// <param name="endPt">Test point end</param>
		/// <param name="m_ViewSize">View area</param>
		/// <param name="intersects">Intersections will be put out in this out param</param>
		/// <returns>count of how many intercepts were matched</returns>
        private int CalcIntersects(DataPoint startPt, DataPoint endPt, RectangleD m_ViewSize, ref List<DataPoint> intersects)
        {
            GraphLine[] lines = new GraphLine[4];
            GraphLine srcLine = new GraphLine(startPt, endPt);
            bool bIntersect;
            double X, Y;
            X = Y = 0;
            intersects.Clear();
            GetRectLines(m_ViewSize, ref lines);
            foreach (GraphLine ln in lines)
            {
                bIntersect = IntersectLines(srcLine, ln, ref X, ref Y);
                // lineIntersection works on infinite lines, so the hit is kept only when it lies
                // within both the edge and the data segment. IsBetween's tolerance keeps hits that
                // land exactly on a corner or an edge.
                if (   bIntersect
                    && IsBetween(X, ln.m_Start.X, ln.m_End.X)
                    && IsBetween(Y, ln.m_Start.Y, ln.m_End.Y)
                    && IsBetween(X, srcLine.m_Start.X, srcLine.m_End.X)
                    && IsBetween(Y, srcLine.m_Start.Y, srcLine.m_End.Y)
                    )   // only add if the intersect falls within the line bounds
                {
                    // A segment crossing at a corner can match two edges at almost the same point.
                    // That gives extra entries, and then CalcBmLines sees more than two points and
                    // drops the segment.
                    intersects.Add(new DataPoint((float)X, (float)Y));
                }
            }
            return intersects.Count;
        }


		/// <summary>
		/// Function that wraps a call to the point intercept algorithm(s)
		/// </summary>
		/// <param name="testLine">line to test</param>
		/// <param name="ln">secondary line to test</param>
		/// <param name="x">ref intercept x param</param>
        /// <param name="y">ref intercept y param</param>
        /// <returns>Did either line intersect the 2nd one</returns>
        private bool IntersectLines(GraphLine testLine, GraphLine ln, ref double x, ref double y)
        {
            bool bIntersect = lineIntersection(testLine.m_Start.X, testLine.m_Start.Y,
                                                testLine.m_End.X, testLine.m_End.Y,
                                                ln.m_Start.X, ln.m_Start.Y,
                                                ln.m_End.X, ln.m_End.Y,
                                                ref x, ref y);
            return bIntersect;
        }

		/// <summary>
		/// Check if two line segments intercept, and if they do, obtain the X/Y value
		/// </summary>
		/// <param name="Ax">Line1 x start point</param>
		/// <param name="Ay">Line1 y start point</param>
		/// <param name="Bx">Line1 x end point</param>
		/// <param name="By">Line1 y end point</param>
		/// <param name="Cx">Line2 x start point</param>
		/// <param name="Cy">Line2 y start point</param>
		/// <param name="Dx">Line2 x end point</param>
		/// <param name="Dy">Line2 y end point</param>
		/// <param name="X">x Intercept, ref parameter</param>
		/// <param name="Y">y intercept, ref parameter</param>
		/// <returns></returns>
        private bool lineIntersection(double Ax, double Ay,
                                      double Bx, double By,
                                      double Cx, double Cy,
                                      double Dx, double Dy,
                                      ref double X,
                                      ref double Y)
        {
            // Degenerate segments (both ends equal) have no direction, and would make distAB zero
            // and divide by it in the rotation step, so they are rejected first.
            if ((Ax == Bx && Ay == By) ||
                (Cx == Dx && Cy == Dy))
            { 
                return false; 
            }
            //  Fail if either line is undefined.

            // (1) Translate the system so that point A is on the origin.
            Bx -= Ax;
            By -= Ay;
            Cx -= Ax;
            Cy -= Ay;
            Dx -= Ax;
            Dy -= Ay;

            // Discover the length of segment A-B.
            double distAB = Math.Sqrt(Bx * Bx + By * By);

            // (2) Rotate the system so that point B is on the positive X axis.
            double theCos = Bx / distAB;
            double theSin = By / distAB;
            double newX = Cx * theCos + Cy * theSin;
            Cy = Cy * theCos - Cx * theSin;
            Cx = newX;
            newX = Dx * theCos + Dy * theSin;
            Dy = Dy * theCos - Dx * theSin;
            Dx = newX;

            // Fail if the lines are parallel.
            if (Cy == Dy) { return false; };

            // (3) Discover the position of the intersection point along line A-B.
            double ABpos = Dx + (Cx - Dx) * Dy / (Dy - Cy);

            // (4) Apply the discovered position to line A-B in the original coordinate system.
            X = Ax + ABpos * theCos;
            Y = Ay + ABpos * theSin;

            //  Success.
            return true;

        }

		/// <summary>
		/// convert physical data into displayable data
		/// </summary>
        private DataPoint CalcGraphPoint(RectangleD drawRect, RectangleD viewSize, DataPoint startPt)
        {
            DataPoint ptTrns = new DataPoint();
                // Maps data Y to bitmap Y with the ends reversed: viewSize.Bottom goes to
                // drawRect.Top, because bitmap Y grows downward while values grow upward. The
                // niceCalcX and niceCalcY names are swapped relative to the axes they serve.
                Utils.YmXplusC niceCalcX = new Utils.YmXplusC(viewSize.Bottom, viewSize.Top,  // displayed is reverse of electrical values
                                                  drawRect.Top, drawRect.Bottom);
                Utils.YmXplusC niceCalcY = new Utils.YmXplusC(viewSize.Left, viewSize.Right,   // displayed same order as values, ie 0->1s
                                                  drawRect.Left, drawRect.Right);
                // Data X maps straight across, so Left goes to drawRect.Left and Right goes to
                // drawRect.Right.
                ptTrns.X = niceCalcY.GetY(startPt.X);
                ptTrns.Y = niceCalcX.GetY(startPt.Y);  
            return ptTrns;
        }

		/// <summary>
		/// Test a point for being visible on the care graph
		/// </summary>
        private bool CheckPtVisible( DataPoint startPt, RectangleD viewSize)
        {
            // Min and Max make the test work whichever way the view rectangle's edges are ordered.
            // Points exactly on an edge count as visible.
            if (
                (startPt.X <= Math.Max(viewSize.Left, viewSize.Right)) 
                && (startPt.X >= Math.Min(viewSize.Left, viewSize.Right)) 
                && startPt.Y <= Math.Max(viewSize.Top, viewSize.Bottom) 
                && startPt.Y >= Math.Min(viewSize.Top, viewSize.Bottom))
                return true;
            else
                return false;
 
        }


        private static void GetRectLines(RectangleD m_ViewSize, ref GraphLine[] lines)
        {
            // start with the orthogonals
            lines[0] = new GraphLine(m_ViewSize.Left, m_ViewSize.Top,
                                     m_ViewSize.Right, m_ViewSize.Top);
            lines[1] = new GraphLine(m_ViewSize.Left, m_ViewSize.Bottom,
                                     m_ViewSize.Right, m_ViewSize.Bottom);
            //laterals next
            lines[2] = new GraphLine(m_ViewSize.Right, m_ViewSize.Top,
                                     m_ViewSize.Right, m_ViewSize.Bottom);
            lines[3] = new GraphLine(m_ViewSize.Left, m_ViewSize.Top,
                                     m_ViewSize.Left, m_ViewSize.Bottom);
        }

		/// <summary>
		/// Test if a double is between two other doubles
		/// </summary>
		/// <param name="cmp">Val to test</param>
		/// <param name="a">Limit A</param>
		/// <param name="b">Limit B</param>
		/// <returns></returns>
        private bool IsBetween(double cmp, double a, double b)
        {
            // The small tolerance lets values computed in floating point that sit on a limit, such
            // as clipped intersections or extent grid lines, still count as inside.
            float fScale = 0.0001f;
            if (cmp <= Math.Max(a, b) +fScale && cmp >= Math.Min(a, b)-fScale)
                return true;
            else
                return false;
        }



    }
}
