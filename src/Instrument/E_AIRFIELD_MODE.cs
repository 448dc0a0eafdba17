/*
 * Seven airfield modes, QFE through BAROMETER, numbered 0 to 6 in order.
 */
namespace Instrument
{
    public enum E_AIRFIELD_MODE { QFE, QFF, QNH, DISABLED, TREND, MIN_MAX, BAROMETER }
}
