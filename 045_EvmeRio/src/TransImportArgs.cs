namespace EvmeRio
{
    public class TransImportArgs
    {
        /// <summary>
        /// Where appears to hold a filter string.
        /// </summary>
        public UniConnectionInfo ConnectionInfo { get; set; }
        public string Where { get; set; }
    }
}
