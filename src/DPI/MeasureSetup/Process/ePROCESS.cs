namespace DPI.MeasureSetup.Process
{
    /// <summary>
    /// Rows of a filter page; the state row is first because it is the only one shown while the
    /// filter is disabled.
    /// </summary>
    public enum ePROCESS { DISABLE_ENABLE, TIME_CONSTANT, PERMISSIBLE_CHANGE }
}
