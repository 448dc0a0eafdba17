/*
 * Pairs a pressure reading held as a double with an integer time stamp.
 */
namespace DPI.Task
{
    public struct PressureReadingStruct
    {
        public double dPressureReading;
        public int TimeStamp;
    }
}
