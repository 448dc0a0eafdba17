/*
 * Two initialise points: POWER_UP is 0 and PER_TASK is 1.
 */
namespace Instrument
{
    public enum E_INITIALISE { POWER_UP, PER_TASK }
}
