/*
 * Adds no behaviour of its own; the constructor only runs the SetData base constructor.
 */
using Utils;

namespace DPI.CommandParser.DPI510
{
    class SetData_DPI510 : SetData
    {
        public SetData_DPI510() : base() { }
    }
}
