/*
 * A stopwatch built on the Windows CE coredll performance counter. The static constructor stores
 * the counter frequency as ticks per millisecond. Start records the counter, and Stop and Time
 * both return whole milliseconds since that Start. Each step throws ApplicationException if the
 * counter call fails.
 */
using System;
using System.Runtime.InteropServices;

namespace Utils
{
    internal class Timer
    {
        [DllImport("coredll.dll")]
		private static extern int QueryPerformanceCounter(ref Int64 perfCounter);
        
        [DllImport("coredll.dll")]
		private static extern int QueryPerformanceFrequency(ref Int64 frequency);
		private static Int64 m_frequency;
		private Int64 m_start;

        // Initialize
        static Timer()
		{
			if (QueryPerformanceFrequency(ref m_frequency) == 0)
			{
				throw new ApplicationException();
			}
			// For example, a 3,000,000 Hz counter becomes 3000 ticks per ms; the result is
			// truncated, which skews sub-kHz frequencies.
			m_frequency /= 1000; // From seconds to miliseconds, avoids overflowing.
		}

        // Start
		public void Start()
		{
			if (QueryPerformanceCounter(ref m_start) == 0)
			{
				throw new ApplicationException();
			}
		}

        // Stop
		public Int64 Stop()
		{
			Int64 stop = 0;
			if (QueryPerformanceCounter(ref stop) == 0)
			{
				throw new ApplicationException();
			}
			// Start is not reset here, so Stop and Time give the same measure and can be called
			// repeatedly.
			return (stop - m_start) / m_frequency;
		}

        // Time
		public Int64 Time()
		{
			Int64 now = 0;
			if (QueryPerformanceCounter(ref now) == 0)
			{
				throw new ApplicationException();
			}
			return (now - m_start) / m_frequency;
		}
    }
}
