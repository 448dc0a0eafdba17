/*
 * Drives the timed zero of the pressure controller. Each Calculate call reads the zero mode for
 * the current range. In timed mode it starts, checks or completes an interval timer, and expiry of
 * that timer writes a zero command over CAN. The timer only advances when Calculate is called
 * again, and the return value is always 0 whatever the input.
 */
namespace DPI.Process.Calculations
{
    public class Zero
    {
        private Instrument.SYSTEMTIME tTime = new Instrument.SYSTEMTIME();

        /// <summary>
        /// Tick count when the current timed interval began, and the interval length in
        /// milliseconds; both are set only when a new timer starts.
        /// </summary>
        private int iMSStart = 0;
        private int iMSInterval = 0;
        private bool timer_running;

        public Zero()
        {
            
        }
        
        public double Calculate(double dValue)
        {            
            int mode = Program.MyInstrument.GetZeroMode(Program.MyInstrument.GetRange());
            // Modes 0 and 1 both stop any running timer, so leaving timed mode makes the interval
            // start from scratch the next time mode 2 is seen.
            if (mode == 0)
            {// Auto
                TimerRunning = false;
            }
            if (mode == 1)
            {// Manual
                TimerRunning = false;
            }
            else if (mode == 2)
            {// Timed
                // The task is compared by its enum name text; during calibration the timer is held
                // stopped and no zero is performed.
                if (Program.MyInstrument.GetTask().ToString() == Instrument.E_TASK.CALIBRATE.ToString())
                {// only proceed with task was on Measure
                    TimerRunning = false;
                }
                else if (!TimerRunning)
                {// start a new timer
                    TimerRunning = true;
                    tTime = Program.MyInstrument.GetZeroInterval(Program.MyInstrument.GetRange());
                    // Only the hours, minutes and seconds of the stored interval count; e.g. 0 h 5
                    // min 30 s gives (0 + 300 + 30) * 1000 = 330000 ms.
                    iMSInterval = ((tTime.wHour * 60 * 60) + (tTime.wMinute * 60) + tTime.wSecond) * 1000;// hours minutes seconds with 1000 msec/second
                    iMSStart = Program.MyInstrument.GetStartMSTickCount();
                }
                else if (Program.MyInstrument.HasMSIntervalElapsed(iMSStart, iMSInterval))
                {// interval elapsed, perform the zero
                    // Clearing the flag first means the next call starts a fresh interval, so
                    // zeros repeat every interval while timed mode lasts.
                    TimerRunning = false;
                    PerformZero();                    
                }
            }
            return 0;
        }

        public double ReverseCalculate(double dValue)
        {
            return 0;
        }
        private bool PerformZero()
        {
            // Set Pressure Controller to Zero
            Program.mCAN.PerformZero(CANReadWrite.WRITE, 0, 1, 1, false);
            return true;
        }
        public bool TimerRunning
        {
            get
            {
                return timer_running;
            }
            set
            {
                timer_running = value;
            }
        }
    }
}
