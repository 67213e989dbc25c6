/*
 * Holds alias-to-database-name mappings, each as a replacer keyed by its alias, and rewrites text
 * by running every replacer over it in turn. Every change goes through the keyed collection and is
 * followed by RefreshAliases, which copies the replacers into an array; Replace reads only that
 * array. Enumerating yields alias and database-name pairs, which the second constructor accepts,
 * so one collection can seed an independent copy with fresh replacers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Fennotor.Connections.DbAlias
{
    public class DbAliasCollection : IDbAliasCollection, IEnumerable<KeyValuePair<string, string>>
    {
        /// <summary>
        /// Snapshot used by Replace; it stays stale unless RefreshAliases runs after each change.
        /// </summary>
        private IDbAliasReplacer[] aliasReplacerArray;
        private IDbAliasReplacerFactory aliasReplacerFactory;
        private AliasReplacerCollection aliasReplacers;

        public DbAliasCollection(IDbAliasReplacerFactory aliasReplacerFactory)
        {
            this.aliasReplacerFactory = aliasReplacerFactory;
            AliasReplacers = new AliasReplacerCollection();
        }

        public DbAliasCollection(IDbAliasReplacerFactory aliasReplacerFactory, IEnumerable<KeyValuePair<string, string>> aliases)
        {
            this.aliasReplacerFactory = aliasReplacerFactory;

            // Add copy of alias replacers
            var aliasReplacers = new AliasReplacerCollection();
            // A repeated alias makes the keyed collection throw an ArgumentException.
            foreach (var alias in aliases)
            {
                aliasReplacers.Add(this.aliasReplacerFactory.CreateAliasReplacer(alias.Key, alias.Value));
            }
            AliasReplacers = aliasReplacers;
        }

        public int Count
        {
            get { return AliasReplacers.Count; }
        }

        private AliasReplacerCollection AliasReplacers
        {
            get
            {
                // Builds an empty collection only when none has been set; both constructors set
                // one through the setter.
                if (aliasReplacers == null)
                {
                    aliasReplacers = new AliasReplacerCollection();
                    RefreshAliases();
                }
                return aliasReplacers;
            }
            set
            {
                aliasReplacers = value;
                RefreshAliases();
            }
        }

        public string this[string alias]
        {
            // An unknown alias throws KeyNotFoundException from the keyed collection.
            get { return AliasReplacers[alias].DatabaseName; }
            set
            {
                // Replacing an alias removes and re-adds it, so it moves to the end of the order
                // Replace applies.
                if (AliasReplacers.Contains(alias))
                {
                    AliasReplacers.Remove(alias);
                }

                AliasReplacers.Add(aliasReplacerFactory.CreateAliasReplacer(alias, value));
                RefreshAliases();
            }
        }

        public void Add(string alias, string databaseName)
        {
            // Unlike the indexer, adding an alias that already exists throws an ArgumentException.
            AliasReplacers.Add(aliasReplacerFactory.CreateAliasReplacer(alias, databaseName));
            RefreshAliases();
        }

        public bool Contains(string alias)
        {
            return AliasReplacers.Contains(alias);
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            foreach (var alias in AliasReplacers)
            {
                yield return new KeyValuePair<string, string>(alias.Alias, alias.DatabaseName);
            }
        }

        public void Remove(string alias)
        {
            AliasReplacers.Remove(alias);
            RefreshAliases();
        }

        public string Replace(string text)
        {
            // Replacers run in insertion order, each on the previous output; with aliases Sales→S1
            // and Hr→H1, "Sales.dbo.A JOIN Hr.dbo.B" becomes "[S1].dbo.A JOIN [H1].dbo.B".
            foreach (var aliasReplacer in aliasReplacerArray)
            {
                text = aliasReplacer.Replace(text);
            }

            return text;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void RefreshAliases()
        {
            aliasReplacerArray = new IDbAliasReplacer[AliasReplacers.Count];
            AliasReplacers.CopyTo(aliasReplacerArray, 0);
        }

        private class AliasReplacerCollection : KeyedCollection<string, IDbAliasReplacer>
        {
            protected override string GetKeyForItem(IDbAliasReplacer item)
            {
                return item.Alias;
            }
        }
    }
}
