namespace DPI.DataLog.Graph
{
    /// <summary>
    /// Class to hold the currently selected graph point
    /// </summary>
    public class SelectedGraphPoint
    {
        /// <summary>
        /// flag to say graph point is valid
        /// </summary>
        public bool m_bValid;
        /// <summary>
        /// this points actual values
        /// </summary>
        public DataPoint m_Point;

        /// <summary>
        /// this points actual values, stored as the point position to draw it - the chart value for this point is valid
        /// </summary>
        public DataPoint m_ChartPoint;

        /// <summary>
        /// this points originating data series
        /// </summary>
        public DataSeries m_DataSeries;
        /// <summary>
        /// this points point number reference within that data series
        /// </summary>
        public int m_PointNum;

        /// <summary>
        /// constructor
        /// </summary>
        public SelectedGraphPoint(){}

    }
}
