namespace Fennotor.Timereg.Data.NameSources
{
    /// <summary>
    /// A name source keyed by payroll row ID.
    /// </summary>
    public interface IPayrollNameSource : INameSource
    {
    }
}
