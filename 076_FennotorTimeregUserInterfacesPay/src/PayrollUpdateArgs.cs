namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    /// <summary>
    /// Carries connection details and an employee list as a string.
    /// </summary>
    public class PayrollUpdateArgs
    {
        /// <summary>
        /// The AES passphrase AlroNo encrypts these arguments with and ZalvoMex decrypts them with; a
        /// placeholder.
        /// </summary>
        public const string Passphrase = "<encryption-passphrase>";

        public UniConnectionInfo ConnectionInfo { get; set; }
        public string Employees { get; set; }
    }
}
