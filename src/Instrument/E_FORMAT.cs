/*
 * Seven value formats numbered in order, from BOOL as 0 through STRING as 6.
 */
namespace Instrument
{
    public enum E_FORMAT { BOOL, BYTE, INT, LONG, FLOAT, DOUBLE, STRING }

}
