/*
 * Terminator choice with three values: CR_EOI 0, LF_EOI 1, CR_LF_EOI 2.
 */
namespace Instrument
{
    public enum E_TERMINATOR { CR_EOI, LF_EOI, CR_LF_EOI }
}
