/*
 * Holds an availability flag, a range and a reading for this unit, each behind a plain get/set
 * property with no checks. It also defines channel index constants. The defaults are unavailable,
 * range 1 and reading 123.456.
 */
using System;

namespace Instrument
{
    public class SCM
    {

        public const int NUMB_SCM_CHANNELS = 3;
        public const int SCM_MVA_CHANNEL = 0;
        public const int SCM_V_CHANNEL = 1;
        public const int SCM_MA_CHANNEL = 2;
        public const int SCM_MVC_CHANNEL = 3;
        private bool Available = false;
        private int Range = 1;
        private double Reading = 123.456;

        public SCM()
        {
        }

        #region ACCESSORS

        /// <summary>
        /// The setters store any value as given, and the getters return it unchanged.
        /// </summary>
        public bool DKAvailable
        {
            get
            {
                return Available;
            }
            set
            {
                Available = value;
            }
        }

        public int DKRange
        {
            get
            {
                return Range;
            }
            set
            {
                Range = value;
            }
        }

        public double DKReading
        {
            get
            {
                return Reading;
            }
            set
            {
                Reading = value;
            }
        }


        #endregion
    }
}
