/*
 * Holds a shared off/on enum, where OFF is 0 and ON is 1.
 */
namespace Utils
{
    public static class Globals
    {
        public enum E_ON_OFF { OFF, ON }
    }
}
