/*
 * Two accuracy levels: STANDARD is 0 and ENHANCED is 1.
 */
namespace Instrument
{
    public enum E_INSTRUMENT_ACCURACY { STANDARD, ENHANCED }
}
