using System;
using System.Collections.Generic;
using System.Text;

namespace DPI.DataLog
{
    /// <summary>
    /// One numbered, time-stamped set of logged values
    /// </summary>
    internal class LogSnapshot
    {
        public const int NumFileCols = 3;
        internal uint m_SnapShotId;
        internal DateTime m_Time;
        private static int m_StartTicks;
        private static DateTime m_StartTime;
        public string[] m_DataLines;
        private MsSinceStartup m_MsTimer;
        private char delimStart = '{';
        private char delimEnd = '}';
        /// <summary>
        /// Taken once, when the class is first used.
        /// </summary>
        private static int startupTicks = Environment.TickCount;

        public LogSnapshot()
        {
            m_MsTimer = new MsSinceStartup();
        }

        internal void Clear()
        {
            m_SnapShotId = 0;
        }

        /// <summary>
        /// Sets the id and works out the snapshot time from the tick count since the first snapshot
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DateTime SetMsTime(uint id)
        {
            m_SnapShotId = id;
            if (id <= 1)
            {
                m_StartTicks = GetTicks();
                m_StartTime = DateTime.Now;
                return m_StartTime;
            }
            long ticks = GetTicks();
            // TickCount has wrapped past int.MaxValue. The full range of the counter is
            // added to the current ticks.
            if (ticks < m_StartTicks)
            {
                ticks += (long)uint.MaxValue + 1;
            }
            return m_StartTime.AddMilliseconds(ticks - m_StartTicks);
        }

        /// <summary>
        /// Sets m_Time straight from the clock. This is the value GetFileString writes.
        /// </summary>
        public void SetTime(uint id)
        {
            m_Time = DateTime.Now;
            m_SnapShotId = id;
        }

        private static int GetTicks()
        {
            return Environment.TickCount;
        }

        /// <summary>
        /// Builds a log file line from the id, the time and the given values
        /// </summary>
        /// <param name="strArr"></param>
        /// <returns></returns>
        internal string GetFileString(string[] strArr)
        {
            StringBuilder sb = new StringBuilder();
            // The format comes from DataLogging.m_DateTimeFmt. If that format holds a comma, the
            // time uses up more than one file column.
            sb.Append(m_SnapShotId.ToString() + ',' + m_Time.ToString(DataLogging.m_DateTimeFmt) + ',');
            for (int i = 0; i < strArr.Length; i++)
            {
                sb.Append(strArr[i]);
            }
            return sb.ToString();
        }

        internal string GetFileColumnTitles()
        {
            return "ID,Date,Time,";
        }

        /// <summary>
        /// Splits a log file line into its bracketed values
        /// </summary>
        /// <param name="line"></param>
        internal void ParseFileString(string line)
        {
            List<string> parts = new List<string>();
            parts.AddRange(line.Split(new char[] { delimStart, delimEnd }));
            // Runs backwards so that RemoveAt does not shift the indexes still to be checked.
            for (int i = parts.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(parts[i]))
                {
                    parts.RemoveAt(i);
                }
            }
            m_DataLines = parts.ToArray();
        }

        /// <summary>
        /// Millisecond counter that keeps counting over tick count wrap-arounds
        /// </summary>
        public class MsSinceStartup
        {
            private int m_Cycles;
            private int m_StartTicks;
            private int m_LastTicks;
            private long maxVal = 2147483647L;

            public MsSinceStartup()
            {
                Init();
            }

            public void Init()
            {
                int ticks = TicksFromStartup();
                m_StartTicks = ticks;
                m_LastTicks = ticks;
                m_Cycles = 0;
            }

            public ulong GetTicks()
            {
                int cycles, rawTicks;
                return GetTicks(out cycles, out rawTicks);
            }

            public ulong GetTicks(out int cycles, out int rawTicks)
            {
                int ticks = TicksFromStartup();
                if (ticks < m_LastTicks)
                {
                    m_Cycles++;
                }
                m_LastTicks = ticks;
                cycles = m_Cycles;
                rawTicks = ticks;
                // Elapsed time is ticks minus start plus maxVal times the number of cycles. For
                // example, start 100, one cycle and ticks 50 gives 2147483597. The int difference
                // can be negative before the ulong cast.
                return (ulong)(ticks - m_StartTicks) + (ulong)maxVal * (ulong)m_Cycles;
            }

            private int TicksFromStartup()
            {
                // The mask clears the sign bit, so the value stays between 0 and int.MaxValue.
                return Environment.TickCount & (int)maxVal;
            }
        }
    }
}
