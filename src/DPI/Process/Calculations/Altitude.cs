/*
 * Converts between static pressure and altitude using three formula branches, split at altitudes
 * 36089 and 65617 and at the matching pressures 226.323 and 54.748. PsToAlt(1013.25) gives 0, and
 * AltToPs(0) gives 1013.25.
 */
using System;

namespace DPI.Process.Calculations
{
	public class Altitude
	{
		public double PsToAlt(double dPs)
		{
			//converts a static pressure into an altitude value

			double dAlt = 0.0;

			// A pressure of zero returns altitude 0 and skips the power and log terms.
			if(dPs == 0.0)
			{
				return dAlt;
			}

			if(dPs <= 54.748)
			{
				dAlt = Math.Pow(dPs / 54.7482, -0.029271249790608);
				dAlt = (dAlt - 1.0) * 710793.963303246;
				dAlt = dAlt + 65617.0;
			}
			else if (dPs <= 226.323)
			{
				dAlt = 148897.414406141 - (Math.Log10(dPs) / 2.08737E-05);
			}
			else
			{
				// At 1013.25 the ratio is 1, so the bracket is 0 and the result is 0.
				dAlt = 1.0 - Math.Pow(dPs / 1013.25, 0.190263131520412);
				dAlt = dAlt * 145442.15631353;
			}
			return dAlt;
		}

		public double AltToPs(double dAlt)
		{
			//converts altitude into static pressure

			if(dAlt < 36089.0)
			{
				return 1013.25 / Math.Pow(288.15 / (288.15 - 0.0019812 * dAlt), 5.255879);
			}
			else if(dAlt < 65617.0)
			{
				return Math.Pow(10.0, 2.354729 - 0.0000208737 * (dAlt - 36089.0));
			}
			else if(dAlt <= 106000.0)
			{
				return 54.7482 * Math.Pow(216.65 / (216.65 + 0.0003048 * (dAlt - 65617.0)), 34.163215);
			}
			else
			{
				// Altitudes above 106000 return 1e+100 rather than a computed pressure.
				return 1e+100;
			}
		}

	}
}
