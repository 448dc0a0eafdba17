/*
 * Keeps a rolling window of pressure readings and reports their population standard deviation
 * along with a status color. StoreReading adds readings to a shared list, and Calculate turns that
 * list into a mean and deviation. GetColor then compares the deviation, read through the capping
 * SD property, against a threshold fixed when the object is constructed.
 */
using System;
using System.Collections.Generic;

namespace DPI.Utilities
{
    public class SD_STRUCT
    {
        public SD_STRUCT(double new_reading)
        {
            pressure_reading = new_reading;
            squared_difference = 0;
        }
        public double pressure_reading;
        public double squared_difference;
    }

    public class StandardDeviation
    {
        #region Private Fields

        private const uint SD_MAX_READINGS = 50;
        private const uint SD_MIN_READINGS = 10;
        private const double SD_PPM = 0.000025;
        private const double SD_LIMIT = 9.9999999;

        /// <summary>
        /// Set to 0.000025 times the positive full scale of the current calibration channel, so a
        /// full scale of 100 gives a threshold of 0.0025.
        /// </summary>
        private double SD_CONTROL_IN_LIMITS;

        private System.Drawing.Color COLOR_TOO_FEW_READINGS =
        System.Drawing.Color.Black;

        private System.Drawing.Color COLOR_CONTROL_IN_LIMITS =
            System.Drawing.Color.Green;

        private System.Drawing.Color COLOR_CONTROL_OUT_OF_LIMITS =
            System.Drawing.Color.Blue;

        private double mean;
        private bool limited = false;
        private double standard_deviation;

        private List<SD_STRUCT> sd_struct = new List<SD_STRUCT>();

        #endregion

        #region Public Fields

        public double SD
        {
            get
            {
                // Values above 9.9999999 are returned capped. Reading the property is the only
                // place limited changes.
                if (standard_deviation > SD_LIMIT)
                {
                    limited = true;
                    return SD_LIMIT;
                }
                limited = false;
                return standard_deviation;
            }

            set
            {
                standard_deviation = value;
            }

        }

        #endregion

        #region Constructors

        public StandardDeviation()
        {
            double SD_PPM_FND = Program.mMainView.mRange[(int)
                Program.MyInstrument.mUI.CalChannel].GetPosFS();

            SD_CONTROL_IN_LIMITS = SD_PPM * SD_PPM_FND;
        }

        #endregion

        #region Public Methods

        public void Reset()
        {
            sd_struct.Clear();
            SD = 0;
        }

        public void StoreReading(double new_reading)
        {
            SD_STRUCT new_struct = new SD_STRUCT(new_reading);

            sd_struct.Add(new_struct);
            // Dropping the oldest entry keeps the window at the most recent 50 readings.
            if (sd_struct.Count > SD_MAX_READINGS) sd_struct.RemoveAt(0);
        }

        public void Calculate()
        {
            // At least 11 readings are needed. With fewer, SD keeps whatever value it held before.
            if (sd_struct.Count > SD_MIN_READINGS)
            {
                double sum = 0;

                foreach (SD_STRUCT sd_item in sd_struct) sum +=
                    sd_item.pressure_reading;

                mean = sum / sd_struct.Count;

                double sum_sq_difference = 0;
                foreach (SD_STRUCT sd_item in sd_struct)
                {
                    sd_item.squared_difference = Math.Pow(sd_item.pressure_reading - mean, 2);
                    sum_sq_difference += sd_item.squared_difference;
                }
                // Dividing by the count rather than count minus one gives the population
                // deviation.
                double interm = sum_sq_difference / sd_struct.Count;
                SD = Math.Sqrt(interm);
            }
        }

        public System.Drawing.Color GetColor()
        {
            // limited here reflects the most recent read of SD, before the comparison below reads
            // it again.
            if ((limited) || (sd_struct.Count <= SD_MIN_READINGS))
                return COLOR_TOO_FEW_READINGS;

            else if (SD <= SD_CONTROL_IN_LIMITS) return COLOR_CONTROL_IN_LIMITS;

            return COLOR_CONTROL_OUT_OF_LIMITS;
        }

        #endregion

    }

}
