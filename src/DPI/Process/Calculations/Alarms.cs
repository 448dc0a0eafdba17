/*
 * Keeps the high and low alarm flags for the reading last passed to Calculate. Each call reads the
 * thresholds and on/off settings of the currently selected range and overwrites both flags, so
 * they describe only the latest value.
 */
using DPI.View;

namespace DPI.Process.Calculations
{
    class Alarms
    {
        /// <summary>
        /// Backing fields for DkHighAlarm and DkLowAlarm, both false until set.
        /// </summary>
        bool bHighAlarm;
        bool bLowAlarm;

        public Alarms()
        {
            DkHighAlarm = false;
            DkLowAlarm = false;
        }


        /// <summary>
        /// Comparisons are strict: with a high threshold of 100, a value of 100 clears the high
        /// alarm and 100.01 sets it. An alarm that is switched off always clears its flag, whatever
        /// the value.
        /// </summary>
        public void Calculate(double d)
        {
            double fHighAlarm = 0;
            double fLowAlarm = 0;
            int iHighAlarmCondition = 0;
            int iLowAlarmCondition = 0;


            fHighAlarm = Program.MyInstrument.GetHighAlarmPressure(Program.MyInstrument.GetRange());
            fLowAlarm = Program.MyInstrument.GetLowAlarmPressure(Program.MyInstrument.GetRange());
            iHighAlarmCondition = Program.MyInstrument.GetHighAlarmCondition(Program.MyInstrument.GetRange());
            iLowAlarmCondition = Program.MyInstrument.GetLowAlarmCondition(Program.MyInstrument.GetRange());

            if (iHighAlarmCondition == (int)Instrument.E_ALARM_ON_OFF.ALARM_ON)
            {
                if (d > fHighAlarm)
                {
                    DkHighAlarm = true;
                }
                else
                {
                    DkHighAlarm = false;
                }
            }
            else
            {
                DkHighAlarm = false;
            }

            if (iLowAlarmCondition == (int)Instrument.E_ALARM_ON_OFF.ALARM_ON)
            {
                if (d < fLowAlarm)
                {
                    DkLowAlarm = true;
                }
                else
                {
                    DkLowAlarm = false;
                }
            }
            else
            {
                DkLowAlarm = false;
            }
        }

        public double ReverseCalculate(double fValue)
        {
            //Alarms have no setpoint.
            return 0;
        }

        /// <summary>
        /// High Alarm Condition.  Set = True, Cleared = False.
        /// </summary>
        public bool DkHighAlarm
        {
            get { return bHighAlarm; }
            set { bHighAlarm = value; }
        }

        /// <summary>
        /// Low Alarm Condition.  Set = True, Cleared= False.
        /// </summary>
        public bool DkLowAlarm
        {
            get { return bLowAlarm; }
            set { bLowAlarm = value; }
        }
    }
}
