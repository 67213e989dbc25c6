/*
 * Builds SQL WHERE text as a chain of immutable nodes. Each And or Or call returns a new node that
 * points back at the node it was called on, so a shared prefix can be extended in several
 * directions. Rendering walks from the root outward.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public class SqlWhere
    {
        private WhereType Type;
        private string[] Conditions;
        private SqlWhere Parent;

        private SqlWhere(WhereType type, IEnumerable<string> conditions, SqlWhere parent)
        {
            Type = type;
            // The conditions are copied here, so later changes to the caller's sequence do not
            // change the rendered text.
            Conditions = conditions.ToArray<string>();
            Parent = parent;
        }

        public static SqlWhere Where(IEnumerable<string> conditions)
        {
            return new SqlWhere(WhereType.Root, conditions, null);
        }

        public static SqlWhere Where(params string[] conditions)
        {
            return Where((IEnumerable<string>)conditions);
        }

        public SqlWhere And(IEnumerable<string> conditions)
        {
            return new SqlWhere(WhereType.And, conditions, this);
        }

        public SqlWhere And(params string[] conditions)
        {
            return And((IEnumerable<string>)conditions);
        }

        public SqlWhere Or(IEnumerable<string> conditions)
        {
            return new SqlWhere(WhereType.Or, conditions, this);
        }

        public SqlWhere Or(params string[] conditions)
        {
            return Or((IEnumerable<string>)conditions);
        }

        public override string ToString()
        {
            string comparer;
            // Root nodes also take AND, but they have no parent, so only one part is joined and
            // the operator never appears.
            if (Type == WhereType.Or)
            {
                comparer = " OR ";
            }
            else
            {
                comparer = " AND ";
            }
            var lines = new List<string>();
            if (Parent != null)
            {
                lines.Add(Parent.ToString());
            }
            // For example, Where("a=1","b=2").Or("c=3").And("d=4") renders as (a=1 AND b=2) OR
            // (c=3) AND (d=4). SQL binds AND tighter than OR, so this is not grouped left to
            // right.
            lines.Add(String.Format("({0})", String.Join(" AND ", Conditions)));
            return String.Join(comparer, lines);
        }

        /// <summary>
        /// The keyword is added only when includeKeyword is true; ToString always yields at least "()".
        /// </summary>
        public string ToString(bool includeKeyword)
        {
            string whereStr = ToString();
            if (includeKeyword && whereStr.Length > 0)
            {
                return String.Format("WHERE {0}", whereStr);
            }
            return whereStr;
        }

        private enum WhereType
        {
            None,
            Root,
            And,
            Or,
        }
    }
}
