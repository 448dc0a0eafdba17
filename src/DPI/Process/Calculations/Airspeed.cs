/*
 * Converts impact pressure Qc to Mach number, either against a given static pressure or against
 * the fixed 1013.25 reference to give a calibrated-airspeed figure. QcPsToM does the work: it uses
 * the closed-form relation below Mach 1 and a piecewise seventh-degree polynomial in the pressure
 * ratio above it, and carries the sign of Qc through to the result. MPsToQc is the inverse
 * relation, and QcDiff is its slope with respect to Mach.
 */
using System;

namespace DPI.Process.Calculations
{
    public class Airspeed
    {
        #region Definitions

        // Const
        static double[] RatioLimit = {2.804972, 11.060965, 38.412352, 129};
        /// <summary>
        /// Each MachCoeff row holds eight coefficients, lowest power first. Row k serves ratios up
        /// to RatioLimit[k], the entries of the table just above.
        /// </summary>
        static double[,] MachCoeff = { 
                                      {0.24264414, 1.66296637, -1.65796496, 1.24681545,
                                        -0.59513493, 0.17346422, -0.02820583, 0.00196161336},
                                      {0.649942, 0.48432604, -0.0786289, 0.01292404, -0.00148092951, 
                                          0.000107705093, -4.44967514e-06, 7.93291885e-08},
                                      {0.98892934, 0.26663427, -0.01189764, 0.000529811165, -1.6547028e-05, 
                                          3.30431749e-07, -3.77260015e-09, 1.86881705e-11},
                                      {1.63853831, 0.14994939, -0.00202450291, 2.68732436e-05, -2.49310437e-07, 
                                          1.47783219e-09, -5.00964441e-12, 7.37219665e-15}
                                     }; 
        const double AO = 661.4786;			/* Speed of sound at sea level (moving air)	*/
        const double MIN_MACH = -1.1;
        const double MAX_MACH = 4.40001;
        const double MAX_RATIO = 24.393;
        #endregion

        public double QcToCAS(double dQc)
        {
            // Uses 1013.25 as the static pressure, so Qc is expected on that same pressure scale.
            // The Mach result times AO gives a speed in AO's unit.
            double dMach = QcPsToM(dQc, 1013.25);
            return dMach * AO;
        }

        public double QcToMach(double dQc, double dPs)
        {
            double dMach = QcPsToM(dQc, dPs);
            return dMach;
        }

        private double QcPsToM(double dQc, double dPsVal)
        {
            Boolean bSign;
            double dMach, dAnswer, dRatio, dMachPower;
            ushort uIndex = 0;

            // A zero static pressure would divide by zero, so the method returns Mach 0 instead.
            if (dPsVal == 0.0)
            {
                return 0.0;
            }

            // Only the magnitude is converted; bSign restores the sign at the end, so a negative
            // Qc of the same size gives the mirrored Mach.
            if (dQc < 0.0)
            {
                bSign = true;
                dQc = -dQc;
            }
            else
                bSign = false;

            dRatio = dQc / dPsVal;

            
            // There are two sets of equations, one for the subsonic case and one for supersonic (This one is subsonic)
            if (dRatio < 0.8929290)
            {
                // The threshold 0.8929290 is the ratio at exactly Mach 1, that is 1.2^3.5 - 1, and
                // 0.2857143 is 2/7. For example, a ratio of 0.5 gives 1.5^(2/7) = 1.1228;
                // subtracting 1 and multiplying by 5 gives 0.614, whose square root is Mach 0.784.
                dMach = Math.Sqrt(5.0 * (Math.Pow(dRatio + 1.0, 0.2857143) -
						1.0));
					dAnswer = (dMach * AO);


            }
            else if (dRatio < MAX_RATIO)			/* until Mach = 4.4	*/
            {
                // This loop has no body: it advances uIndex past each limit the ratio exceeds and
                // stops at 3. A ratio of 5 passes 2.804972, stops at 11.060965 and selects row 1.
                for (; (dRatio > RatioLimit[uIndex]) && (uIndex < 3); uIndex++) ;

                dMachPower = 1.0;
                dMach = 0.0;

                // Evaluates c0 + c1*r + ... + c7*r^7 by carrying a running power of the ratio.
                for (int j = 0; j < 8; j++)
                {
                    dMach += MachCoeff[uIndex,j] * dMachPower; /* These equations are horned, hence this 'optimal' method */
                    dMachPower = dMachPower * dRatio;
                }

                if (dMach > 10.0)
                {
                    dMach = 10.0;
                }
                dAnswer = dMach * AO;

            }
            else
            {
                // At or above MAX_RATIO the result is pinned to MAX_MACH, with no polynomial
                // evaluated.
                dMach = MAX_MACH;
            }

            if (bSign)
            {
                dMach = -dMach;
            }

            return dMach;
        }

        /// <summary>
        /// Computes Qc from Mach and static pressure, the reverse of QcPsToM. The two branches meet
        /// at Mach 1: both 1.2^3.5 - 1 and 166.92158 / 6^2.5 - 1 give about 0.8929 times Ps.
        /// </summary>
        private double MPsToQc(double dMach, double dPs)
        {
            if( dMach <= 1.0)
            {
                return dPs * (Math.Pow(1.0 + 0.2 * dMach * dMach, 3.5) - 1.0); /* subsonic */
            }
            else if( dMach > 0.0 )
            { /* supersonic */
                return dPs * (166.92158 * Math.Pow(dMach, 7.0) / Math.Pow(7.0 * dMach * dMach - 1.0, 2.5) - 1.0);
            }

            return 0;
        }

        /// <summary>
        /// Derivative of MPsToQc with respect to Mach. Below Mach 1 the factor 1.4 is 3.5 * 0.4
        /// from the chain rule; above it, 1168.451 is 7 * 166.92158 from the quotient rule, which
        /// reduces to 7*M^6*(2M^2-1).
        /// </summary>
        private double QcDiff(double dMach, double dPs)
        {
            if (dMach > 1.0)
            {
                return (2*dMach*dMach-1)*1168.451*dPs*
                    Math.Pow(dMach, 6.0)/Math.Pow(dMach*dMach*7.0-1, 3.5);
            }
            else
            {
                return Math.Abs(Math.Pow(1.0 + 0.2 * dMach * dMach, 2.5) * dMach * dPs * 1.4);
            }
        }
    }
}
