/*
 * Measures elapsed milliseconds with the high-resolution performance counter from coredll.dll; the
 * counter rate is read once for all instances, and each instance keeps its own start count.
 */
using System;
using System.Runtime.InteropServices;

namespace DPI.Utilities.LowLevel {
	public class PerfTimer {
		static long m_frequency;
		long m_start;

		static PerfTimer() {
			if(QueryPerformanceFrequency(ref m_frequency) == 0)
				throw new ApplicationException();
			// Turns ticks per second into ticks per millisecond, so a 3,579,545 Hz counter gives
			// 3579.
			m_frequency /= 1000;
		}

		[DllImport("coredll.dll")]
		static extern int QueryPerformanceCounter(ref long perfCounter);

		[DllImport("coredll.dll")]
		static extern int QueryPerformanceFrequency(ref long frequency);

		public void Start() {
			if(QueryPerformanceCounter(ref m_start) == 0)
				throw new ApplicationException();
		}

		public long Stop() {
			long l = 0;
			if(QueryPerformanceCounter(ref l) == 0)
				throw new ApplicationException();

			// Call Start first, because m_start otherwise stays 0. Stop does not reset m_start,
			// and neither does Time.
			return (l-m_start)/m_frequency;
		}

		public long Time() {
			long l = 0;
			if(QueryPerformanceCounter(ref l) == 0)
				throw new ApplicationException();

			return (l-m_start)/m_frequency;
		}
	}
}
