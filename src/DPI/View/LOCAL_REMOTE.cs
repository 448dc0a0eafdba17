namespace DPI.View
{
    public static class LOCAL_REMOTE
    {
        /// <summary>
        /// DPI141 mode slot of the remote (USB) port.
        /// </summary>
        public const int REMOTE = (int)CommandParser.eCommunicationsType.USB;
    }
}
