namespace Maths.Units
{
    public class DUnits
    {
        /// <summary>
        /// The value is the number of decimal places the quantity is shown with (an index for
        /// DInstrument.FormatSpec(int)).
        /// </summary>
        public enum E_UnitType { AIRSPEED = 1 }
    }
}
