namespace Fennotor.Timereg.Data.NameSources
{
    /// <summary>
    /// A name source keyed by hour activity ID.
    /// </summary>
    public interface IHourActivityNameSource : INameSource
    {
    }
}
