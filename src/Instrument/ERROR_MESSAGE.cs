namespace Instrument
{
    /// <summary>
    /// One entry of the ErrorMessage queue. Two entries are the same error when source, ID and
    /// error code match; TimeCount is the hold-back time and takes no part in the match.
    /// </summary>
    public class ERROR_MESSAGE
    {
        public byte Source;
        public ushort ID;
        public byte error;
        public int TimeCount;

        public override bool Equals(object obj)
        {
            ERROR_MESSAGE other = obj as ERROR_MESSAGE;
            if (other == null)
            {
                return false;
            }
            return (Source == other.Source) && (ID == other.ID) && (error == other.error);
        }

        public override int GetHashCode()
        {
            return (Source << 24) ^ (ID << 8) ^ error;
        }
    }
}
