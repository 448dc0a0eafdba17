/*
 * Task with two values: MEASURE is 0 and CALIBRATE is 1.
 */
namespace Instrument
{
    public enum E_TASK { MEASURE, CALIBRATE }
}
