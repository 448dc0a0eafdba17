using System;
using System.Drawing;

namespace DPI.DataLog.Graph
{
    /// <summary>
    /// Layer drawn over a graph: a marker on the graph's selected point and a box with the
    /// point's series, value and position. It is cleared in the graph's back colour, which
    /// BmpViewBase.MergeImages treats as transparent, so only the marker and the box show.
    /// </summary>
    public class BmpGraphOverlay : BmpViewBase
    {
        private const int MARKER_SIZE = 4;
        private const int TEXT_PADDING = 3;

        private MultiYBitMapGraph m_Graph;

        public BmpGraphOverlay(MultiYBitMapGraph graph)
            : base(graph.Size)
        {
            m_Graph = graph;
        }

        /// <summary>
        /// Uses the chart area of the graph's last draw, so the graph must be drawn first.
        /// </summary>
        protected override void CreateBitmap(bool bReCreateBm, int width, int height)
        {
            if (m_DrawnBitmap == null || bReCreateBm)
            {
                GetNewBitmap(ref m_DrawnBitmap, width, height);
            }

            Graphics gxOff = Graphics.FromImage(m_DrawnBitmap);
            gxOff.Clear(m_Graph.BackColor);

            SelectedGraphPoint sel = m_Graph.m_SelPoint;
            if (sel.m_bValid)
            {
                DataPoint pt = m_Graph.CalcGraphPoint(m_Graph.m_ChartRect, sel.m_DataSeries.m_ViewSize, sel.m_Point);
                Pen markerPen = new Pen(sel.m_DataSeries.m_LineColour, 2);
                m_Graph.DrawMarker(gxOff, markerPen, pt, MARKER_SIZE, true);
                markerPen.Dispose();

                string sText = string.Join("\n", m_Graph.GetSelectedPointText());
                SizeF size = gxOff.MeasureString(sText, m_Font);
                RectangleF box = new RectangleF(0, 0, size.Width + 2 * TEXT_PADDING, size.Height + 2 * TEXT_PADDING);

                // The box goes above and right of the point, moved inside the bitmap when it
                // would cross an edge.
                box.X = (float)Math.Min(pt.X + MARKER_SIZE, width - box.Width - 1);
                box.Y = (float)Math.Max(pt.Y - MARKER_SIZE - box.Height, 0);
                if (box.X < 0)
                    box.X = 0;

                SolidBrush backBrush = new SolidBrush(m_BackColor);
                SolidBrush foreBrush = new SolidBrush(m_ForeColor);
                Pen borderPen = new Pen(m_BorderColor);
                gxOff.FillRectangle(backBrush, box);
                gxOff.DrawRectangle(borderPen, box.X, box.Y, box.Width, box.Height);
                gxOff.DrawString(sText, m_Font, foreBrush, box.X + TEXT_PADDING, box.Y + TEXT_PADDING);
                backBrush.Dispose();
                foreBrush.Dispose();
                borderPen.Dispose();
            }

            m_bGraphChanged = false;
            gxOff.Dispose();
        }
    }
}
