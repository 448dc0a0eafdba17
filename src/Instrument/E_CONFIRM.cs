/*
 * Confirmation setting with two values: DISABLED is 0, ENABLED is 1.
 */
namespace Instrument
{
    public enum E_CONFIRM { DISABLED, ENABLED }
}
