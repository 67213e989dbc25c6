namespace Fennotor.Timereg.Data.NameSources
{
    /// <summary>
    /// A name source keyed by order number.
    /// </summary>
    public interface IOrderNameSource : INameSource
    {
    }
}
