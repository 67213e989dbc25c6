namespace Fennotor.Timereg.Main
{
    /// <summary>
    /// Uni module numbers the Timereg code logs in with (IUniConnectionInfo.ModuleId).
    /// </summary>
    public static class ModuleSpecificationID
    {
        public const int Timereg = 0;
    }
}
