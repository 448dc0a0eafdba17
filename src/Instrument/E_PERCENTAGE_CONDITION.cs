namespace Instrument
{
    /// <summary>
    /// Percentage condition of a range: off, percent of full scale, percent of a span.
    /// </summary>
    public enum E_PERCENTAGE_CONDITION { NO_PERCENTAGE, ACTUAL_PERCENTAGE, REVERSED_PERCENTAGE }
}
