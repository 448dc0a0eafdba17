namespace Instrument
{
    /// <summary>
    /// Status area condition in which the status area shows some range.
    /// </summary>
    public enum E_MODIFIER { SOME = (int)E_STATUS_AREA.SECOND_RANGE }
}
