namespace DPI.Task
{
    public partial class ParameterEntry
    {
        /// <summary>
        /// Most rows a page can hold (the size of sDescription and sData).
        /// </summary>
        public int MAX_PARAMETER
        {
            get { return sDescription.Length; }
        }
    }
}
