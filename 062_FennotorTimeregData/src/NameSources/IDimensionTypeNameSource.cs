namespace Fennotor.Timereg.Data.NameSources
{
    /// <summary>
    /// A name source keyed by dimension type ID.
    /// </summary>
    public interface IDimensionTypeNameSource : INameSource
    {
    }
}
