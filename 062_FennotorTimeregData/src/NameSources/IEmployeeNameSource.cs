namespace Fennotor.Timereg.Data.NameSources
{
    /// <summary>
    /// A name source keyed by employee number.
    /// </summary>
    public interface IEmployeeNameSource : INameSource
    {
    }
}
