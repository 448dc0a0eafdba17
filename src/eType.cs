/// <summary>
/// Ten type tags, numbered 0 to 9 in the order listed.
/// </summary>
public enum eType { N, UC, C, US, S, UL, L, F, D, Sn }
