using Utils;

namespace DPI.CommandParser.DPI510
{
    /// <summary>
    /// DPI510 variant that adds nothing to GetData.
    /// </summary>
    class GetData_DPI510 : GetData
    {
        public GetData_DPI510() : base() { }
    }
}
