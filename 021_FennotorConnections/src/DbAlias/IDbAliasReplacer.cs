/*
 * Rewrites text that names an alias so it names a database instead.
 */
namespace Fennotor.Connections.DbAlias
{
    public interface IDbAliasReplacer
    {
        string Alias { get; }
        string DatabaseName { get; }
        string Replace(string text);
    }
}
