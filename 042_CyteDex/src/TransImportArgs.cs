namespace CyteDex
{
    /// <summary>
    /// Options for one import run: the server connection and an optional filter limiting which
    /// transaction rows are read.
    /// </summary>
    public class TransImportArgs
    {
        public UniConnectionInfo ConnectionInfo { get; set; }

        public string Where { get; set; }
    }
}
