/// <summary>
/// Operation byte of the CAN DOWNLOAD_STATUS command.
/// </summary>
public enum DOWNLOAD_OPERATION { BEGIN = 1 }
