namespace Fennotor.Timereg.Data.NameSources
{
    /// <summary>
    /// A name source keyed by Uni user ID.
    /// </summary>
    public interface IUserNameSource : INameSource
    {
    }
}
