/*
 * Creates a replacer from an alias and a database name.
 */
namespace Fennotor.Connections.DbAlias
{
    public interface IDbAliasReplacerFactory
    {
        IDbAliasReplacer CreateAliasReplacer(string alias, string databaseName);
    }
}
