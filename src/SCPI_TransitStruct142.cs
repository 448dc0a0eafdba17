/// <summary>
/// Has the same fields as SCPI_TransitStruct up to dVal2, then cBlock and icBlockLen without dVal3
/// to dVal5, so the two layouts are not interchangeable; CallBackTS passes this one.
/// </summary>
public struct SCPI_TransitStruct142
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
    public unsafe byte* cBlock;
    public int icBlockLen;
}
