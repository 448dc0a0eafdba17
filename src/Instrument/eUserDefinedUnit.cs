/*
 * Four user-defined unit indexes, UDU_INDEX_1 (0) through UDU_INDEX_4 (3).
 */
namespace Instrument
{
    public enum eUserDefinedUnit { UDU_INDEX_1, UDU_INDEX_2, UDU_INDEX_3, UDU_INDEX_4 }
}
