namespace DPI.View
{
    /// <summary>
    /// Contacts of a volt-free contact card (VFC.MAX_CONTACTS).
    /// </summary>
    public enum eCONTACT { CONTACT_1, CONTACT_2, CONTACT_3, LAST_CONTACT }
}
