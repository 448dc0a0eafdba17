namespace DPI.View
{
    /// <summary>
    /// Decimal places, as index into the format table of DInstrument.FormatSpec(int).
    /// </summary>
    public enum eFORMAT_SPEC { INTEGER = 0, TWO_DECIMAL_PLACE = 2, Mach_TIME_CONSTANT = 4 }
}
