namespace Fennotor.Timereg.Data.NameSources
{
    /// <summary>
    /// A name source keyed by customer account number.
    /// </summary>
    public interface ICustomerNameSource : INameSource
    {
    }
}
