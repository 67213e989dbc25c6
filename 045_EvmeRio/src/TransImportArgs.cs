namespace EvmeRio
{
    public class TransImportArgs
    {
        /// <summary>
        /// Placeholder passphrase that TransImportDataCOM.Launch encrypts with and EvmeRio.exe
        /// decrypts with; both sides must use this one.
        /// </summary>
        public const string EncryptionPassphrase = "<AES_PASSPHRASE>";

        /// <summary>
        /// Where appears to hold a filter string.
        /// </summary>
        public UniConnectionInfo ConnectionInfo { get; set; }
        public string Where { get; set; }
    }
}
