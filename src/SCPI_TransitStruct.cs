/// <summary>
/// Holds integer, unsigned and double slots plus a raw byte pointer and its length; dVal3 to dVal5
/// come before cBlock, so the layout differs from SCPI_TransitStruct142 after dVal2, and touching
/// cBlock needs an unsafe context.
/// </summary>
public struct SCPI_TransitStruct
{
    public int iCommand;
    public int iDirection;
    public int iError;
    public int iOutCounter;
    public int iIndex;
    public int iIndex2;
    public int iIndex3;
    public int iVal1;
    public int iVal2;
    public int iVal3;
    public uint uiVal1;
    public double dVal1;
    public double dVal2;
    public double dVal3;
    public double dVal4;
    public double dVal5;
    public unsafe byte* cBlock;
    public int icBlockLen;
}
