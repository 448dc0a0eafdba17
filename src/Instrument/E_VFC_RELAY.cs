namespace Instrument
{
    /// <summary>
    /// Relay of the volt-free contact card, as index into its contacts.
    /// </summary>
    public enum E_VFC_RELAY { AUX_1, AUX_2, SPEAKER }
}
