/*
 * Five areas of use, numbered 0 to 4 from AREA_EUROPE to AREA_ROW.
 */
namespace Instrument
{
    public enum E_AREA_OF_USE
    {
        AREA_EUROPE,
        AREA_NORTH_AMERICA,
        AREA_JAPAN,
        AREA_ASIA,
        AREA_ROW
    };
}
