namespace DPI.View
{
    /// <summary>
    /// The status area is on when it shows a second range.
    /// </summary>
    public enum AREA_CONDITION { ON = (int)Instrument.E_STATUS_AREA.SECOND_RANGE }
}
