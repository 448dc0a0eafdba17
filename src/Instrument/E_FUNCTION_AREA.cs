/*
 * Eleven function-area choices numbered 0 to 10; DISABLED is 9 and NONE, the last, is 10.
 */
namespace Instrument
{
    public enum E_FUNCTION_AREA
    {
        MAX_MIN,
        THIRD_RANGE,
        P1_P2,
        P2_P1,
        P1_P2_SUM,
        THIRD_RANGE_P1_P3,
        THIRD_RANGE_P2_P3,
        THIRD_RANGE_P1_P3_SUM,
        THIRD_RANGE_P2_P3_SUM,
        DISABLED,
        NONE
    }
}
