/*
 * Control mode with three values: ACTIVE 0, PASSIVE 1, GAUGE 2.
 */
namespace Instrument
{
    public enum E_CONTROL_MODE { ACTIVE, PASSIVE, GAUGE }
}
