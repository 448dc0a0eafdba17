using DPI.CommandParser;

namespace DPI
{
    static partial class Program
    {
        /// <summary>
        /// The parsers of the IEEE 488 and RS232 ports, for asking whether either holds the
        /// instrument in remote.
        /// </summary>
        public static GenericParser mIEEE488Parser;
        public static GenericParser mSerialParser;
    }
}
