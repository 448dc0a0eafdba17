namespace DPI.View
{
    /// <summary>
    /// Reference port of the head correction: OFF is the manual value, ON the barometer.
    /// </summary>
    public enum E_HEAD_CORR_REFERENCE { OFF, ON }
}
