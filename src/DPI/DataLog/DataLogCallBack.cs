/*
 * Data-log mode, start, stop and trigger choices; in the trigger enum, MANUAL shares value 0 with
 * KEYPRESS, so the two compare equal.
 */
namespace DPI.DataLog
{
    public enum E_DATALOG_MODE { PERIODIC, EVENT }

    public enum E_DATALOG_START_EVENT { IMMEDIATE, TIME, THRESHOLD, SWITCH }

    public enum E_DATALOG_STOP_EVENT { MANUAL, TIME, SAMPLES }

    public enum E_DATALOG_TRIGGER { KEYPRESS, TIME, THRESHOLD, SWITCH, MANUAL = KEYPRESS }
}
