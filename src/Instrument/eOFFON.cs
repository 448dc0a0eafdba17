/*
 * Plain off/on switch, where OFF is 0 and ON is 1.
 */
namespace Instrument
{
    public enum eOFFON { OFF, ON }
}
