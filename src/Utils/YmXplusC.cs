/*
 * A straight line through (xMin, yMin) and (xMax, yMax) maps between two scales. For example, x
 * 0..10 to y 4..20 gives m = 1.6 and c = 4, so GetY(5) = 12 and GetX(12) = 5.
 */
namespace Utils
{
    #region YmXplusC
    class YmXplusC
    {
		#region Data
		double m_xMin = 0.0;
		double m_xMax = 0.0;
		double m_yMin = 0.0;
		double m_yMax = 0.0;
		double m = 0.0;
		double c = 0.0;
		#endregion

		public YmXplusC(double xMin, double xMax, double yMin, double yMax)
		{
			SetExtents(xMin, xMax, yMin, yMax);
		}
		
		public void SetExtents(double xMin, double xMax, double yMin, double yMax)
		{
			m_xMin = xMin;
			m_xMax = xMax;
			m_yMin = yMin;
			m_yMax = yMax;
			DetermineMC();
		}

		private void DetermineMC()
		{
			// Equal xMin and xMax divide by zero here, giving an infinite or NaN slope rather than
			// an exception.
			m = (m_yMax - m_yMin) / (m_xMax - m_xMin);
			c = m_yMax - (m * m_xMax); 
		}
		
		public double GetY(double X)
		{
			return (m * X) + c;
		}
		
		public double GetX(double Y)
		{
			return (Y - c) / m;
		}
	}
	#endregion
}
