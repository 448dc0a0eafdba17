namespace DPI.Classes
{
    /// <summary>
    /// Index of an analogue output or volt-free contact card; two of each can be fitted.
    /// </summary>
    public enum eMEASURE_DEVICE { DEVICE_1, DEVICE_2, LAST_MEASURE_DEVICE }
}
