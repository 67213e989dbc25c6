namespace CyteDex
{
    /// <summary>
    /// Options for one import run: the server connection and an optional filter limiting which
    /// transaction rows are read.
    /// </summary>
    public class TransImportArgs
    {
        /// <summary>
        /// Placeholder passphrase that TransImportCOM.Launch encrypts with and CyteDex.exe decrypts
        /// with; both sides must use this one.
        /// </summary>
        public const string EncryptionPassphrase = "<ENCRYPTION_PASSPHRASE>";

        public UniConnectionInfo ConnectionInfo { get; set; }

        public string Where { get; set; }
    }
}
