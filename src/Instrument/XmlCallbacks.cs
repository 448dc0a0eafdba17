/*
 * Delegate type for a callback that takes two objects and returns nothing.
 */
namespace Instrument
{
    public delegate void Delegate_XML_Write(object object1, object object2);
}
