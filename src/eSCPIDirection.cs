/// <summary>
/// Two directions: ESCPIDir_Set is 0 and ESCPIDir_Query is 1.
/// </summary>
public enum eSCPIDirection { ESCPIDir_Set, ESCPIDir_Query }
