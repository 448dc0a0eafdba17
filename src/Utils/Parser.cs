/*
 * Converts a string to double or float with the current culture and returns 0 whenever the parse
 * throws.
 */
using System;

namespace Utils
{
    #region Parser
    class Parser
    {
  		public static double ToDouble(string valStr)
		{
			double d = 0.0;
			try
			{
				d = Double.Parse(valStr);
			}
			catch (Exception) {}
			return d;
		}

		internal static float ToFloat(string valStr)
		{
			float d = 0.0f;
			try
			{
				d = float.Parse(valStr);
			}
			catch (Exception) {}
			return d;
		}
    }
    #endregion
}
