/*
 * Three media: AIR is 0, NITROGEN is 1 and LIQUID is 2, an order that differs from medium_def.
 */
namespace Instrument
{
    public enum E_MEDIUM { AIR, NITROGEN, LIQUID }
}
