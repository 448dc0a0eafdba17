using System.Runtime.InteropServices;

namespace Instrument
{
    /// <summary>
    /// Win32 SYSTEMTIME: eight 16-bit fields in this order. It is passed to native calls, so the
    /// layout must not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
