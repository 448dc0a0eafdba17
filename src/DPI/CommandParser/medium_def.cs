/*
 * Three media numbered nitrogen 0, air 1 and liquid 2, an order that differs from E_MEDIUM.
 */
namespace DPI.CommandParser
{
    public enum medium_def { M_NITROGEN, M_AIR, M_LIQUID }

}
