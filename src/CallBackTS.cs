/// <summary>
/// Delegate type for a callback handed an SCPI_TransitStruct142 by reference, so changes reach the
/// caller's copy.
/// </summary>
public delegate void CallBackTS(ref SCPI_TransitStruct142 tsMine);
