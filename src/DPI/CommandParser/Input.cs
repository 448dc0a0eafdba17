namespace DPI.CommandParser
{
    /// <summary>
    /// Front-panel input as seen by the emulators.
    /// </summary>
    public class Input
    {
        public class Mouse
        {
        }
    }
}
