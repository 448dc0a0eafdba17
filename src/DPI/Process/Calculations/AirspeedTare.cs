namespace DPI.Process.Calculations
{
    /// <summary>
    /// Airspeed zero offset stage of Process. Process only creates it: the airspeed pipeline
    /// (Process.CalculateAirspeed) does not apply an offset.
    /// </summary>
    class AirspeedTare
    {
    }
}
