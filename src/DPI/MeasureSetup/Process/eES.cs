namespace DPI.MeasureSetup.Process
{
    /// <summary>
    /// Filter state as stored; also the row of the state page.
    /// </summary>
    public enum eES { DISABLE, ENABLE }
}
