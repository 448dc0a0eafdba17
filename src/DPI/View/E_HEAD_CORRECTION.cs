/*
 * Head correction on or off; OFF is 0 and ON is 1.
 */
namespace DPI.View
{
    public enum E_HEAD_CORRECTION { OFF, ON }
}
