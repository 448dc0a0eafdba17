namespace Instrument
{
    /// <summary>
    /// Pressure units by their index in DPressureUnits.PressureUnitsTags.
    /// </summary>
    public enum E_DISPLAY_UNITS { mbar, bar, Pa, hPa, kPa, MPa, psia }
}
