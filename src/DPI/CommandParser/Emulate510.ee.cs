/*
 * Builds a torverio_ee_def from plain ints, storing units, termination and valid.
 */
namespace DPI.CommandParser
{
    public partial class Emulate510
    {
        public partial struct torverio_ee_def
        {
            public torverio_ee_def(int iUnits, int iUnitsLength, int iTermination, int iValid)
            {
                units.FixedElementField = iUnits;
                // Only 0 to 2 map to a terminator; any other value, such as 5 or -1, becomes CRLF.
                termination = ((iTermination >= 0) && (iTermination <= (int)GenericParser.terminators.CRLF))
                    ? (GenericParser.terminators)iTermination : GenericParser.terminators.CRLF;
                valid = iValid;
            }
        }
    }
}
