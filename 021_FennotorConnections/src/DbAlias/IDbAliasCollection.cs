using System.Collections.Generic;

namespace Fennotor.Connections.DbAlias
{
    /// <summary>
    /// Database aliases by name; Replace rewrites each qualified use of an alias in a text.
    /// </summary>
    public interface IDbAliasCollection : IEnumerable<KeyValuePair<string, string>>
    {
        int Count { get; }
        string this[string alias] { get; set; }
        void Add(string alias, string databaseName);
        bool Contains(string alias);
        void Remove(string alias);
        string Replace(string text);
    }
}
