using System.Data.Common;

namespace Fennotor.Connections.Uni
{
    /// <summary>
    /// A connection factory for one Uni client and year, with the provider it creates from.
    /// </summary>
    public interface IFennotorUniConnectionFactory : IFennotorConnectionFactory
    {
        DbProviderFactory DbProviderFactory { get; }
    }
}
