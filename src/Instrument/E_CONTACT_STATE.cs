/*
 * State of a contact: OPEN_CONTACT is 0, CLOSED_CONTACT is 1.
 */
namespace Instrument
{
    public enum E_CONTACT_STATE { OPEN_CONTACT, CLOSED_CONTACT }
}
