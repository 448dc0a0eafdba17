/*
 * Checks whether readings from three ranges agree within a configured limit, and sets high and low
 * alarm flags for a value. StartCompare must be called first: it stores the three ranges and the
 * classification returned by Range.Compare, and disallows comparing when all ranges are
 * incompatible. CompareRanges then, only when allowed and the instrument's compare condition type
 * is complex, takes absolute differences between the readings of the ranges the classification
 * pairs and returns a numeric code. It returns 0 when every checked difference is within the
 * limit. Calculate is separate and uses the instrument's alarm settings for its current range.
 */
using System;
using DPI.View;

namespace DPI.Process.Calculations
{
    public class RangeCompare
    {
        //class variables
        private E_RANGE_COMPARE eRangeCompare;
        /// <summary>
        /// Stored by StartCompare and read again on every CompareRanges call, so readings are taken
        /// live each time.
        /// </summary>
        private Range rRange1, rRange2, rRange3;
        /// <summary>
        /// Absolute reading differences kept from the last CompareRanges call: 1 is ranges 1 and 2,
        /// 2 is ranges 1 and 3, 3 is ranges 2 and 3.
        /// </summary>
        private double dReadingDifference1;
        private double dReadingDifference2;
        private double dReadingDifference3;
        /// <summary>
        /// False until StartCompare runs, so CompareRanges returns 0 before setup.
        /// </summary>
        private bool bRangeCompareAllowed;
        private bool bHighAlarm;
        private bool bLowAlarm;

        /// <summary>
        /// constructor
        /// </summary>
        public RangeCompare()
        {
        }

        //pass three ranges to this function and it will set up the complex conditions
        public void StartCompare(Range Range1, Range Range2, Range Range3)
        {
            eRangeCompare = Range.Compare(Range1, Range2, Range3);
            // Only ALL_RANGE_INCOMPATIBLE blocks comparing; every other classification allows it.
            if (eRangeCompare == E_RANGE_COMPARE.ALL_RANGE_INCOMPATIBLE)
            {
                bRangeCompareAllowed = false;
            }
            else
            {
                bRangeCompareAllowed = true;
            }
            rRange1 = Range1;
            rRange2 = Range2;
            rRange3 = Range3;
        }

        /// <summary>
        /// The limit is fetched from the instrument at each test and the test is strict, so a
        /// difference exactly equal to the limit returns 0.
        /// </summary>
        public UInt16 CompareRanges()
        {
            UInt16 Index = 0;

         //Are we using compare for simple or complex conditions
            if (bRangeCompareAllowed &&
                Program.MyInstrument.GetRangeCompareCondition()== (int)RANGE_COMPARE_CONDITIONS_TYPE.COMPLEX_CONDITION)
            {
                switch(eRangeCompare)
                {
                    // Both classifications compare ranges 1 and 2. The two-range case gives 18 and
                    // the three-range variant gives 291 when the limit is exceeded.
                    case E_RANGE_COMPARE.RANGE_1_EQUAL_RANGE_2:
                    case E_RANGE_COMPARE.RANGE_1_EQUAL_RANGE_2_3:
		                    dReadingDifference1 = Math.Abs(rRange1.GetReading() - rRange2.GetReading());
		                    if (dReadingDifference1 > Program.MyInstrument.GetRangeCompareLimit())
            		        {
									if (eRangeCompare != E_RANGE_COMPARE.RANGE_1_EQUAL_RANGE_2_3)
						                Index = 18;
									else
						                Index = 291;
							}

		                break;

                    // Ranges 1 and 3 are compared here, giving 19 or 291.
                    case E_RANGE_COMPARE.RANGE_1_EQUAL_RANGE_3:
                    case E_RANGE_COMPARE.RANGE_1_2_EQUAL_RANGE_3:
						    dReadingDifference2 = Math.Abs(rRange1.GetReading() - rRange3.GetReading());
		                    if (dReadingDifference2 > Program.MyInstrument.GetRangeCompareLimit())
		                    {
									if (eRangeCompare != E_RANGE_COMPARE.RANGE_1_2_EQUAL_RANGE_3)
						                Index = 19;
									else
						                Index = 291;
		                 }

		               break;

		            // Ranges 2 and 3 are compared here, giving 35 or 291.
		            case E_RANGE_COMPARE.RANGE_2_EQUAL_RANGE_3:
		            case E_RANGE_COMPARE.RANGE_1_3_EQUAL_RANGE_2:
		                    dReadingDifference3 = Math.Abs(rRange2.GetReading() - rRange3.GetReading());
		                    if (dReadingDifference3 > Program.MyInstrument.GetRangeCompareLimit())
		                    {
									if (eRangeCompare != E_RANGE_COMPARE.RANGE_1_3_EQUAL_RANGE_2)
						                Index = 35;
									else
						                Index = 291;
        		            }

		                    break;

                    // Later checks override earlier ones. With limit 0.5 and readings 10, 11, 12,
                    // the differences 1, 2, 1 set Index to 1, then both the 1-3 and 2-3
                    // differences exceed the limit, so the result is 3. With readings 10, 10.8,
                    // 10.1, the differences 0.8, 0.1, 0.7 give 2.
                    case E_RANGE_COMPARE.ALL_RANGES_EQUAL:
						dReadingDifference1 = Math.Abs(rRange1.GetReading() - rRange2.GetReading());
						dReadingDifference2 = Math.Abs(rRange1.GetReading() - rRange3.GetReading());
						dReadingDifference3 = Math.Abs(rRange2.GetReading() - rRange3.GetReading());

		                if (dReadingDifference1 > Program.MyInstrument.GetRangeCompareLimit())
		                {
			                if (dReadingDifference2 > Program.MyInstrument.GetRangeCompareLimit())
			                {
				                Index = 1;
			                }
			                else if (dReadingDifference3 > Program.MyInstrument.GetRangeCompareLimit())
			                {
				                    Index = 2;
			                }
		                 }
		                if ((dReadingDifference3 > Program.MyInstrument.GetRangeCompareLimit()) &&
                            (dReadingDifference2 > Program.MyInstrument.GetRangeCompareLimit()))
		                {
                        Index = 3;
		                }
		                break;
                }
            }
	        return Index;
        }

        //property to determine if range compare has been set up
        public bool RangeCompareAllowed
        {
            get { return bRangeCompareAllowed; }
            set { bRangeCompareAllowed = value; }
        }

        /// <summary>
        /// Does Alarm calculations
        /// </summary>
        /// <param name="d">Present value</param>
        public void Calculate(double d)
        {

            double dHighAlarmValue = 0.0;
            double dLowAlarmValue = 0.0;

            int iHighAlarm = 0;
            int iLowAlarm = 0;

            // Thresholds and enable conditions are read for the instrument's current range on each
            // call, not for the ranges given to StartCompare.
            dHighAlarmValue = Program.MyInstrument.GetHighAlarmPressure(Program.MyInstrument.GetRange());
            dLowAlarmValue = Program.MyInstrument.GetLowAlarmPressure(Program.MyInstrument.GetRange());

            iHighAlarm = Program.MyInstrument.GetHighAlarmCondition(Program.MyInstrument.GetRange());
            iLowAlarm = Program.MyInstrument.GetLowAlarmCondition(Program.MyInstrument.GetRange());

            //check conditions
            if (iHighAlarm == 1)
            {
                // An alarm is on only when its condition equals 1 and the value is strictly beyond
                // the threshold. With a high limit of 100, a value of 100 clears DkHighAlarm.
                if (d > dHighAlarmValue)
                    DkHighAlarm = true;
                else
                    DkHighAlarm = false;
            }
            else
                DkHighAlarm = false;

            if (iLowAlarm == 1)
            {
                if (d < dLowAlarmValue)
                    DkLowAlarm = true;
                else
                    DkLowAlarm = false;
            }
            else
                DkLowAlarm = false;
        }  //void Calculate(double d)

        /// <param name="fValue">the calculated value</param>
        /// <returns>the converted value per the given calculation</returns>
        public double ReverseCalculate(double fValue)
        {
            return 0;
        }

        #region properties

        /// <summary>
        /// Both flags are overwritten on every Calculate call, so they reflect only the latest
        /// value.
        /// </summary>
        public bool DkHighAlarm
        {
            get { return bHighAlarm; }
            set { bHighAlarm = value; }
        }

        public bool DkLowAlarm
        {
            get { return bLowAlarm; }
            set { bLowAlarm = value; }
        }
        #endregion
    }
}
