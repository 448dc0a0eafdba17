/*
 * Converts a raw barometric reading into a QFE, QFF or QNH pressure using standard-atmosphere
 * constants. For each of the three modes, calculate first applies the QFE height-and-temperature
 * correction. For QFF it then applies a hypsometric reduction, and for QNH a lapse-rate reduction.
 * The helpers keep no state between calls.
 */
using System;
using DPI.Classes;

namespace DPI.Process.Calculations
{
	public class Barometer
	{
        //
        // These parameters derive from default values.
        // g0/r: gas constant
        // P0: standard air pressure
        // T0: standard air temperature
        // B : Barometric pressure, altitude relation constant
        //
        const double g0 = 9.80665;
        /// <summary>
        /// qnhPressure divides its input by this value, so pressures passed to it must also be in
        /// millibar.
        /// </summary>
        const double P0 = 1013.25;  //(milli bar)
        const double T0 = 288.15;
        /// <summary>
        /// Lapse rate in kelvin per metre. Because it is negative, the term -h*B/T0 in qnhPressure
        /// is positive for positive heights and raises the result.
        /// </summary>
        const double B = -6.5E-3;
        const double R = 287.05287;

        //
        // Derived constants.
        // Be very careful if changing g0,R,P0-, T0-, and B-parameters.
		// 
        const double dRBDivG0 = 0.1902631025885496;
        /// <summary>
        /// dRBDivG0 is R*(-B)/g0 (287.05287*0.0065/9.80665 ≈ 0.19026), and this is its reciprocal.
        /// Their product is 1, so qnhPressure returns the input unchanged at zero height.
        /// </summary>
        const double dG0DivRB = 5.255879812716677;
        /// <summary>
        /// Public constant with the same value as dG0DivRB.
        /// </summary>
        public const double pValue = 5.255879812716677;

        //
        // Various correction factors
        // http://www.aerospaceweb.org/design/scale/pdf/sciba08-053.pdf
        private double qfecorRatio(double dHeight, double dTemperature)
        {
            double dPow = 10.0;
            double dValue = dHeight / (18429.1 + 67.53 * dTemperature + 3.0E-3 * dHeight);
            double dPower = Math.Pow(dPow, dValue);
            return dPower - 1.0;
        }

        private double qffPressure(double dPressure, double dCorrection)
        {
            return dPressure + (dPressure * dCorrection);
        }
        //
        //       ----          coefficient
        //      |s-1|
        // Ksi = |--|   + 0.000096Z + 0.000000006Z for Z > 0 m
        //      |s  |
        //       ----
        // Kv  = 0.022857Z + Ksi P + Ksi Kqfe   ,[Pascal]
        // Pqnh= P + Kv + Pqnh   ,[Pascal]
        //
        private double qnhcorRatio(double dHeight, double dPressure, double dQfecor)
        {
            double dKsi = 9.6E-5 * dHeight + 6.0E-9 * dHeight * dHeight;
            double dKv  = 0.022857 * dHeight + dKsi * dPressure + dKsi * dQfecor;

            return dKv;
        }

        private double qnhPressure(double dPressure, double dHeight)
        {
            double dOoerpsilonbDivg0 = Math.Pow(dPressure / P0, dRBDivG0);
            double dPowerPressurePart = (dHeight * B) / T0;
            // Example: P = 1000, h = 100 gives (1000/1013.25)^0.19026 ≈ 0.99750. Adding
            // 100*0.0065/288.15 ≈ 0.00226 gives 0.99976, and raising that to 5.2559 and
            // multiplying by P0 gives about 1012.0.
            double dPressurePart = Math.Pow(dOoerpsilonbDivg0 - dPowerPressurePart, dG0DivRB);
            double dCorPressure = P0 * dPressurePart;

            return dCorPressure;
        }

        //get the SIMULATED pressure when using different measure criterion .
        // Assume if Temperature < -100, then do not correction

        private double qfePressure(double dPressure, double dBaroHeight, double dTemperature)
        {
            double dQfePressure;
            // Temperatures below -100 act as a no-correction flag, so the reading is returned as
            // given.
            if (dTemperature < -100.0)
            {
                dQfePressure = dPressure;
            }
            else
            {
                // 0.3048 and 3.280839894 multiply to about 1, so the base is effectively 1 +
                // 0.0065*dBaroHeight/(T+273.15), with T in °C. A height of 0 leaves the reading
                // unchanged.
                dQfePressure = dPressure *
                    (Math.Pow((1.0 + 6.50E-3 * (((double)(dBaroHeight * 0.3048) / (dTemperature + 273.15))) * 3.280839894), dG0DivRB));
            }
            return dQfePressure;
        }

        private double qffPressure(double dPressure, double dHeight, double dTemperature)
        {
            // Example: 1000 at 100 m and 15 °C gives exp(980.665/82714) ≈ 1.01193, about 1011.9.
            double dQffPressure = (dPressure * Math.Exp(g0*dHeight / (R * (dTemperature + 273.15))));
            return dQffPressure;
        }

        public double calculate(double dReading, eBarometricMode eMode, double qffHeight, double qnhHeight, double QfeTemp, double QffTemp)
        {
            double dPressureCal = dReading;
            // The QFE step takes qffHeight and QfeTemp in every mode. The second step of both QFF
            // and QNH takes qnhHeight.
            switch (eMode)
            {
                case eBarometricMode.QFE:
                    {
                        dPressureCal = qfePressure(dPressureCal, qffHeight, QfeTemp);
                        break;
                    }
                case eBarometricMode.QFF:
                    {
                        dPressureCal = qfePressure(dPressureCal, qffHeight, QfeTemp);
                        dPressureCal = qffPressure(dPressureCal, qnhHeight, QffTemp);
                        break;
                    }
                case eBarometricMode.QNH:
                    {
                        dPressureCal = qfePressure(dPressureCal, qffHeight, QfeTemp);
                        dPressureCal = qnhPressure(dPressureCal, qnhHeight);
                        break;
                    }
                // MAX_BAROMETER_MODES and any out-of-range value land here and give 0.0 instead of
                // an exception.
                default:
                    {
                        dPressureCal = 0.0;
                        break;
                    }
            }
            return dPressureCal;
        }

        public enum eBarometricMode
        {
            QFE,
            QFF,
            QNH,
            MAX_BAROMETER_MODES
        }
        public enum eAirfieldUnit
        {
            PRESSURE,
            AERONAUTICAL
        }
        /// <summary>
        /// The three tags are in the same order as QFE, QFF and QNH, so any enum value below
        /// MAX_BAROMETER_MODES indexes the matching tag.
        /// </summary>
        public static string[] BarometerModeTags = new string[] { "ID_MODE_QFE", "ID_MODE_QFF", "ID_MODE_QNH" };
	}
}
