namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    /// <summary>
    /// Carries connection details and an employee list as a string.
    /// </summary>
    public class PayrollUpdateArgs
    {
        public UniConnectionInfo ConnectionInfo { get; set; }
        public string Employees { get; set; }
    }
}
