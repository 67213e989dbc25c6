/*
 * Builds regular-expression replacers that swap an alias used as the first part of a dotted SQL
 * name for the bracketed database name.
 */
using System.Text.RegularExpressions;

namespace Fennotor.Connections.DbAlias
{
    public class SqlAliasReplacerFactory : IDbAliasReplacerFactory
    {
        public IDbAliasReplacer CreateAliasReplacer(string alias, string databaseName)
        {
            return new SqlAliasReplacer(alias, databaseName);
        }

        private class SqlAliasReplacer : IDbAliasReplacer
        {
            private Regex regex;
            private string replacement;

            public SqlAliasReplacer(string alias, string databaseName)
            {
                this.Alias = alias;
                this.DatabaseName = databaseName;

                // Matches the alias after the start of the text, whitespace or '(' when it is
                // followed by '.', an optional bracketed word and '.'; with alias Sales and
                // database S1, "FROM Sales..T" becomes "FROM [S1]..T".
                regex = new Regex("(^|\\s|\\()(" + Alias + ")(\\.\\[?\\w*\\]?\\.)");
                replacement = "$1[" + DatabaseName + "]$3";
            }

            public string Alias { get; private set; }

            public string DatabaseName { get; private set; }

            public string Replace(string text)
            {
                return regex.Replace(text, replacement);
            }
        }
    }
}
