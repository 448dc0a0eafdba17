/*
 * Two calibration choices: HISTORY is 0 and CORRECTION is 1.
 */
namespace Instrument
{
    public enum E_CALIBRATION
    {
        HISTORY, CORRECTION
    }
}
