/// <summary>
/// Delegate type for a callback that receives a single byte value.
/// </summary>
public delegate void CallBackSRQ(byte bValue);
