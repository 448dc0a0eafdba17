/// <summary>
/// Status byte of the CAN DOWNLOAD_STATUS command.
/// </summary>
public enum DOWNLOAD_STATUS { IN_PROGRESS = 0, COMPLETE = 1 }
