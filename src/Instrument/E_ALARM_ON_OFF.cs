/*
 * Two-state alarm switch, where ALARM_OFF is 0 and ALARM_ON is 1.
 */
namespace Instrument
{
    public enum E_ALARM_ON_OFF { ALARM_OFF, ALARM_ON }
}
