/*
 * Eight tasks numbered 0 to 7; MAX_TASKS is 8, their count, and AEROSPACE shares value 4 with
 * AERONAUTICAL.
 */
namespace Instrument
{
    public enum E_INSTRUMENT_TASK 
    {
        BASIC,
        AIRFIELD,
        LEAK_TEST,
        SWITCH_TEST,
        AERONAUTICAL,
        AIRSPEED_LEAK_TEST,
        ALTITUDE_LEAK_TEST,
        BAROGRAPH,
        MAX_TASKS,
        AEROSPACE = AERONAUTICAL
    }
}
