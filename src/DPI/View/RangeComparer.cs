using System.Collections.Generic;

namespace DPI.View
{
    /// <summary>
    /// Orders ranges for the range lists: connected sensors first, by rising full scale, then by
    /// range index; the first entry is the default range.
    /// </summary>
    public class RangeComparer : IComparer<Range>
    {
        public int Compare(Range x, Range y)
        {
            if (ReferenceEquals(x, y))
                return 0;
            if (x == null)
                return 1;
            if (y == null)
                return -1;

            if (x.GetSensorConnected() != y.GetSensorConnected())
                return x.GetSensorConnected() ? -1 : 1;

            int result = x.GetTruePosFS().CompareTo(y.GetTruePosFS());
            if (result == 0)
                result = x.GetRangeIndex().CompareTo(y.GetRangeIndex());
            return result;
        }
    }
}
