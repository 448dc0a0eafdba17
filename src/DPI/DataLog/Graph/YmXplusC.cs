using System;

namespace DPI.DataLog.Graph
{
    /// <summary>
    /// Class to hold YmXplusC mapping requirements
    /// </summary>
    public class YmXplusC
    {
        /// <summary>
        /// view area min/max
        /// </summary>
        private double m_xMin, m_xMax, m_yMin, m_yMax;
        /// <summary>
        /// values of m and c for equation y = Mx + C
        /// </summary>
        private double m, c;

        /// <summary>
        /// default constructor - values set later on
        /// </summary>
        public YmXplusC() { }

        /// <summary>
        /// constructor no given min max for x / y
        /// </summary>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        /// <param name="yMin"></param>
        /// <param name="yMax"></param>
        public YmXplusC(double xMin, double xMax, double yMin, double yMax)
        {
            SetExtents(xMin, xMax, yMin, yMax);
        }

        /// <summary>
        /// calculates the m and c of the class given its extents
        /// </summary>
        /// <param name="xMin">x minimum</param>
        /// <param name="xMax">x maximum</param>
        /// <param name="yMin">ymin</param>
        /// <param name="yMax">ymax</param>
        public void SetExtents(double xMin, double xMax, double yMin, double yMax)
        {
            m_xMin = xMin;
            m_xMax = xMax;
            m_yMin = yMin;
            m_yMax = yMax;

            DetermineMC();
        }

        /// <summary>
        /// calculates M and C for the given Xmin, max and ymin, max
        /// </summary>
        private void DetermineMC()
        {
            // m = (ymax - ymin) / (xmax - xmin)
            m = (m_yMax - m_yMin) / (m_xMax - m_xMin);

            // c = ymax - m * xmax
            c = m_yMax - m * m_xMax;
        }

        /// <summary>
        /// for a given x, returns the value of Y in the straight line equation
        /// y = mx + c
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        public double GetY(double X)
        {
            // Y = m X + C
            return (m * X + c);
        }

        /// <summary>
        /// for a given y, returns the value of X in the straight line equation
        /// y = mx + c
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        public double GetX(double Y)
        {
            // X = (Y - C) / M
            return (Y - c) / m;
        }
    }

    /// <summary>
    /// Class to hold YmXplusC mapping requirements using inverse 12 bit fixed point to save time
    /// </summary>
    public class YmXplusCFP
    {
        /// <summary>
        /// Values are scaled by 2^12, so One is 4096.
        /// </summary>
        const int SHIFT_AMOUNT = 12; // 12 bits works well
        public const long One = (long)1 << SHIFT_AMOUNT;

        /// <summary>
        /// view area min/max
        /// </summary>
        private long m_xMin, m_xMax, m_yMin, m_yMax;
        /// <summary>
        /// values of m and c for equation y = Mx + C
        /// </summary>
        private long m, c;
        
        /// <summary>
        /// default constructor - values set later on
        /// </summary>
        public YmXplusCFP() { }

        /// <summary>
        /// constructor no given min max for x / y
        /// </summary>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        /// <param name="yMin"></param>
        /// <param name="yMax"></param>
        public YmXplusCFP(double xMin, double xMax, double yMin, double yMax)
        {
            SetExtents(xMin, xMax, yMin, yMax);
        }

        /// <summary>
        /// calculates the m and c of the class given its extents
        /// </summary>
        /// <param name="xMin">x minimum</param>
        /// <param name="xMax">x maximum</param>
        /// <param name="yMin">ymin</param>
        /// <param name="yMax">ymax</param>
        public void SetExtents(double xMin, double xMax, double yMin, double yMax)
        {
            // Scaled values are cast through int, so extents must stay within about ±524287 before
            // scaling.
            m_xMin = (int) Math.Round(xMin * One);
            m_xMax = (int) Math.Round(xMax * One);
            m_yMin = (int) Math.Round(yMin * One);
            m_yMax = (int) Math.Round(yMax * One);

            DetermineMC();
        }

        /// <summary>
        /// calculates M and C for the given Xmin, max and ymin, max
        /// </summary>
        private void DetermineMC()
        {
            // m = (ymax - ymin) / (xmax - xmin)
            m = ((m_yMax - m_yMin) * One) / (m_xMax - m_xMin);

            // c = ymax - m * xmax
            c = m_yMax - (m * m_xMax) / One;
        }

        /// <summary>
        /// for a given x, returns the value of Y in the straight line equation
        /// y = mx + c
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        public double GetY(double X)
        {
            // X keeps its fraction to the nearest 1/4096, as SetExtents rounds.
            long lX = (long)Math.Round(X * One); // convert to fp12 format

            // Y = m X + C
            long ans = ((long)((m * lX) / One + c));
            // Integer division returns a whole number even though the return type is double.
            return (ans / One);           // and convert back to double
        }

        /// <summary>
        /// for a given y, returns the value of X in the straight line equation
        /// y = mx + c
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        public double GetX(double Y)
        {
            // X = (Y - C) / M
            return (Y * One - c) / m;
        }
    }
}
