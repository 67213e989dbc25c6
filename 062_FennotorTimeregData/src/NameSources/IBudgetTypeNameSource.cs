namespace Fennotor.Timereg.Data.NameSources
{
    /// <summary>
    /// A name source keyed by budget type ID.
    /// </summary>
    public interface IBudgetTypeNameSource : INameSource
    {
    }
}
