namespace DPI.View
{
    /// <summary>
    /// Barometer type returned by DPICheckForBarometerNew; -1 means none.
    /// </summary>
    public enum Range_Tag { BAROMETER_42_INDEX, ABSOLUTE_1300_42_INDEX, ABSOLUTE_2600_42_INDEX }
}
