namespace DPI.Classes
{
    /// <summary>
    /// Output modes of an analogue output card, in the order the settings store them.
    /// </summary>
    public enum eAO_RANGE { OFF, V_0_TO_10, V_0_TO_5, V_NEG5_TO_5, MA_4_TO_20, MA_0_TO_20, LAST_AO_RANGE }
}
