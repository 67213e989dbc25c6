// Stand-in for SQL Server written for this project's tests and runs: translates the T-SQL the
// jobs send (parsed by ScriptDom) into SQLite SQL. Variables become bound parameters; db..t and
// db.dbo.t become "db".t on the attached database file; #t and @t live in SQLite's temp schema.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

sealed partial class Session
{
    Dictionary<string, object> binds = new();

    string P(object value)
    {
        var name = "@p" + binds.Count;
        binds[name] = value;
        return name;
    }

    static SqlErr Unsupported(TSqlFragment f)
    {
        var text = f.ScriptTokenStream == null ? "" : string.Concat(f.ScriptTokenStream.Skip(f.FirstTokenIndex).Take(f.LastTokenIndex - f.FirstTokenIndex + 1).Select(t => t.Text));
        return new SqlErr(50000, $"The stand-in does not support {f.GetType().Name}: {text}");
    }

    public static string TypeName(DataTypeReference dt)
    {
        var n = dt.Name.BaseIdentifier.Value.ToLowerInvariant();
        if (n == "sysname") return "nvarchar_128";
        if (dt is ParameterizedDataTypeReference p && p.Parameters.Count > 0) n += "_" + string.Join("_", p.Parameters.Select(x => x.Value.ToLowerInvariant()));
        return n;
    }

    // ---------------------------------------------------------------- names

    string Table(SchemaObjectName n)
    {
        var name = n.BaseIdentifier.Value;
        if (name.StartsWith('#')) return "temp." + Q(name);
        var database = n.DatabaseIdentifier?.Value;
        // The schema part of the name is not used, so dbo.t and another schema's t reach the same
        // table, whereas SQL Server keeps each schema's tables apart.
        return Q(Attach(string.IsNullOrEmpty(database) ? Database : database)) + "." + Q(name);
    }

    string TableRef(TableReference t, bool alias) => t switch
    {
        NamedTableReference n => Table(n.SchemaObject) + (alias && n.Alias != null ? " AS " + Q(n.Alias.Value) : ""),
        VariableTableReference v => "temp." + Q(v.Variable.Name) + (alias && v.Alias != null ? " AS " + Q(v.Alias.Value) : ""),
        _ => throw Unsupported(t),
    };

    /// <summary>The name a statement's target table is known by in its FROM clause (alias or table name).</summary>
    static string RefName(TableReference t) => t switch
    {
        NamedTableReference n => n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value,
        VariableTableReference v => v.Alias?.Value ?? v.Variable.Name,
        _ => null,
    };

    static string TargetName(TableReference t) => t is NamedTableReference n ? n.SchemaObject.BaseIdentifier.Value : RefName(t);

    static TableReference Find(TableReference t, string name) => t switch
    {
        QualifiedJoin j => Find(j.FirstTableReference, name) ?? Find(j.SecondTableReference, name),
        UnqualifiedJoin u => Find(u.FirstTableReference, name) ?? Find(u.SecondTableReference, name),
        JoinParenthesisTableReference p => Find(p.Join, name),
        _ => string.Equals(RefName(t), name, StringComparison.OrdinalIgnoreCase) ? t : null,
    };

    string Col(ColumnReferenceExpression c)
    {
        if (c.ColumnType == ColumnType.Wildcard) return "*";
        if (c.MultiPartIdentifier == null) throw Unsupported(c);
        var ids = c.MultiPartIdentifier.Identifiers.Select(i => i.Value).ToList();
        // INSERTED.c and DELETED.c both become the plain column. SQLite's RETURNING gives a
        // column's value after the change for an UPDATE, so DELETED.c in an UPDATE's OUTPUT gives
        // the new value, whereas SQL Server gives the old one.
        if (ids.Count == 2 && ids[0].ToUpperInvariant() is "INSERTED" or "DELETED") return Q(ids[1]);
        return ids.Count switch
        {
            1 => Q(ids[0]),
            2 => Q(ids[0]) + "." + Q(ids[1]),
            3 => Q(ids[1]) + "." + Q(ids[2]),
            _ => Q(Attach(ids[^4] is "" ? Database : ids[^4])) + "." + Q(ids[^2]) + "." + Q(ids[^1]),
        };
    }

    static string LastId(ColumnReferenceExpression c) => c.MultiPartIdentifier.Identifiers[^1].Value;

    // ---------------------------------------------------------------- queries

    string With(WithCtesAndXmlNamespaces w) => w == null ? "" :
        "WITH " + string.Join(", ", w.CommonTableExpressions.Select(c => Q(c.ExpressionName.Value)
            + (c.Columns.Count > 0 ? " (" + string.Join(", ", c.Columns.Select(x => Q(x.Value))) + ")" : "")
            + " AS (" + Query(c.QueryExpression) + ")")) + " ";

    string Query(QueryExpression q)
    {
        string Part(QueryExpression x) => x is QuerySpecification { TopRowFilter: null, OrderByClause: null } or BinaryQueryExpression ? Query(x) : "SELECT * FROM (" + Query(x) + ")";
        switch (q)
        {
            case QuerySpecification s: return Spec(s);
            case QueryParenthesisExpression p: return Query(p.QueryExpression) is var inner && p.OrderByClause == null && p.OffsetClause == null ? inner : "SELECT * FROM (" + inner + ")" + OrderBy(p.OrderByClause) + Limit(null, p.OffsetClause);
            case BinaryQueryExpression b:
                var op = b.BinaryQueryExpressionType switch
                {
                    BinaryQueryExpressionType.Union => b.All ? " UNION ALL " : " UNION ",
                    BinaryQueryExpressionType.Except => " EXCEPT ",
                    _ => " INTERSECT ",
                };
                return Part(b.FirstQueryExpression) + op + Part(b.SecondQueryExpression) + OrderBy(b.OrderByClause) + Limit(null, b.OffsetClause);
            default: throw Unsupported(q);
        }
    }

    string Spec(QuerySpecification s)
    {
        var sb = new StringBuilder("SELECT ");
        if (s.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
        sb.Append(string.Join(", ", s.SelectElements.Select(SelectElement)));
        if (s.FromClause != null) sb.Append(" FROM ").Append(From(s.FromClause.TableReferences));
        if (s.WhereClause != null) sb.Append(" WHERE ").Append(B(s.WhereClause.SearchCondition));
        if (s.GroupByClause != null)
            sb.Append(" GROUP BY ").Append(string.Join(", ", s.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification x ? E(x.Expression) : throw Unsupported(g))));
        if (s.HavingClause != null) sb.Append(" HAVING ").Append(B(s.HavingClause.SearchCondition));
        return sb.Append(OrderBy(s.OrderByClause)).Append(Limit(s.TopRowFilter, s.OffsetClause)).ToString();
    }

    string SelectElement(SelectElement e) => e switch
    {
        SelectScalarExpression s => E(s.Expression) + (s.ColumnName != null ? " AS " + Q(s.ColumnName.Value) : ""),
        SelectStarExpression st => st.Qualifier == null ? "*" : string.Join(".", st.Qualifier.Identifiers.Select(i => Q(i.Value))) + ".*",
        SelectSetVariable v => E(v.Expression),
        _ => throw Unsupported(e),
    };

    string Limit(TopRowFilter top, OffsetClause offset)
    {
        if (offset != null) return $" LIMIT {(offset.FetchExpression != null ? E(offset.FetchExpression) : "-1")} OFFSET {E(offset.OffsetExpression)}";
        if (top == null) return "";
        // TOP with PERCENT or WITH TIES is refused with error 50000, though SQL Server runs both.
        if (top.Percent || top.WithTies) throw Unsupported(top);
        return " LIMIT " + E(top.Expression);
    }

    string OrderBy(OrderByClause o) => o == null ? "" :
        " ORDER BY " + string.Join(", ", o.OrderByElements.Select(x => E(x.Expression) + (x.SortOrder == SortOrder.Descending ? " DESC" : "")));

    string From(IEnumerable<TableReference> refs) => string.Join(", ", refs.Select(TRef));

    string TRef(TableReference t) => t switch
    {
        NamedTableReference or VariableTableReference => TableRef(t, true),
        QualifiedJoin j => TRef(j.FirstTableReference) + Join(j.QualifiedJoinType) + TRef(j.SecondTableReference) + " ON " + B(j.SearchCondition),
        UnqualifiedJoin { UnqualifiedJoinType: UnqualifiedJoinType.CrossJoin } u => TRef(u.FirstTableReference) + " CROSS JOIN " + TRef(u.SecondTableReference),
        QueryDerivedTable d => "(" + Query(d.QueryExpression) + ") AS " + Q(d.Alias.Value),
        JoinParenthesisTableReference p => "(" + TRef(p.Join) + ")",
        _ => throw Unsupported(t),
    };

    static string Join(QualifiedJoinType t) => t switch
    {
        QualifiedJoinType.LeftOuter => " LEFT JOIN ",
        QualifiedJoinType.RightOuter => " RIGHT JOIN ",
        QualifiedJoinType.FullOuter => " FULL JOIN ",
        _ => " JOIN ",
    };

    /// <summary>Column names and types the client should see, when the select list says them (no *).</summary>
    List<Column> Hints(QueryExpression q) => q switch
    {
        QuerySpecification s => HintsFrom(s),
        BinaryQueryExpression b => Hints(b.FirstQueryExpression),
        QueryParenthesisExpression p => Hints(p.QueryExpression),
        _ => null,
    };

    List<Column> Hints(IList<SelectElement> elements) => elements.All(e => e is SelectScalarExpression)
        ? elements.Cast<SelectScalarExpression>().Select(e => new Column(
            e.ColumnName?.Value ?? (e.Expression is ColumnReferenceExpression { MultiPartIdentifier: { } m } ? m.Identifiers[^1].Value : ""),
            TypeOf(e.Expression))).ToList()
        : null;

    /// <summary>The FROM of the select list being typed: a column of one of its tables (joins included) has that column's declared type (so MAX(Year) over a smallint stays smallint).</summary>
    FromClause hintFrom;

    List<Column> HintsFrom(QuerySpecification s)
    {
        hintFrom = s.FromClause;
        try { return Hints(s.SelectElements); } finally { hintFrom = null; }
    }

    SqlType DeclaredType(NamedTableReference n, ColumnReferenceExpression c) => DeclaredType(Table(n.SchemaObject), LastId(c));

    /// <summary>The declared type of a column of the FROM being typed: of the table its qualifier names, else of the first table that has it.</summary>
    SqlType DeclaredType(ColumnReferenceExpression c)
    {
        var ids = c.MultiPartIdentifier.Identifiers;
        var tables = hintFrom.TableReferences.SelectMany(Named);
        if (ids.Count > 1) tables = tables.Where(n => string.Equals(RefName(n), ids[^2].Value, StringComparison.OrdinalIgnoreCase));
        return tables.Select(n => DeclaredType(n, c)).FirstOrDefault(t => t != null);
    }

    static IEnumerable<NamedTableReference> Named(TableReference t) => t switch
    {
        NamedTableReference n => new[] { n },
        QualifiedJoin j => Named(j.FirstTableReference).Concat(Named(j.SecondTableReference)),
        UnqualifiedJoin u => Named(u.FirstTableReference).Concat(Named(u.SecondTableReference)),
        JoinParenthesisTableReference p => Named(p.Join),
        _ => Enumerable.Empty<NamedTableReference>(),
    };

    SqlType DeclaredType(string table, string column)
    {
        var schema = table[..table.IndexOf('.')].Trim('"');
        var name = table[(table.IndexOf('.') + 1)..].Trim('"').Replace("\"\"", "\"");
        var decl = Scalar("SELECT type FROM pragma_table_info(@t, @s) WHERE name = @c COLLATE NOCASE", new() { ["@t"] = name, ["@s"] = schema, ["@c"] = column }) as string;
        return string.IsNullOrEmpty(decl) || decl.ToUpperInvariant() is "INTEGER" or "REAL" or "TEXT" or "BLOB" or "NUM" or "INT" ? null : SqlType.Parse(decl);
    }

    // ---------------------------------------------------------------- data modification

    (string sql, string target, DataModificationSpecification spec) Dml(DataModificationStatement s)
    {
        var with = With(s.WithCtesAndXmlNamespaces);
        switch (s)
        {
            case InsertStatement { InsertSpecification: var sp }:
            {
                var target = TableRef(sp.Target, false);
                var cols = sp.Columns.Count > 0 ? " (" + string.Join(", ", sp.Columns.Select(c => Q(LastId(c)))) + ")" : "";
                // A string given for a datetime column is stored as a date, as SQL Server converts it.
                var types = sp.InsertSource is ValuesInsertSource { IsDefaultValues: false }
                    ? (sp.Columns.Count > 0 ? sp.Columns.Select(LastId).ToList() : TableColumns(target)).Select(c => DeclaredType(target, c)).ToList() : null;
                string Value(ScalarExpression x, int i) => i < types.Count && types[i]?.Kind is TypeKind.DateTime or TypeKind.Date && TypeOf(x)?.IsString == true ? $"tsql_{(types[i].Kind == TypeKind.Date ? "date" : "datetime")}({E(x)})" : E(x);
                var source = sp.InsertSource switch
                {
                    ValuesInsertSource { IsDefaultValues: true } => " DEFAULT VALUES",
                    ValuesInsertSource v => " VALUES " + string.Join(", ", v.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select(Value)) + ")")),
                    SelectInsertSource sel when sp.TopRowFilter != null => " SELECT * FROM (" + Query(sel.Select) + ")" + Limit(sp.TopRowFilter, null),
                    SelectInsertSource sel => " " + Query(sel.Select),
                    _ => throw Unsupported(sp.InsertSource),
                };
                return (with + "INSERT INTO " + target + cols + source + Returning(sp), target, sp);
            }
            case UpdateStatement { UpdateSpecification: var sp }:
            {
                var target = TableRef(sp.Target, false);
                var sets = string.Join(", ", sp.SetClauses.Select(SetClause));
                var where = sp.WhereClause != null ? B(sp.WhereClause.SearchCondition) : null;
                if (sp.FromClause == null && sp.TopRowFilter == null) return ($"{with}UPDATE {target} SET {sets}{Where(where)}{Returning(sp)}", target, sp);
                if (sp.FromClause == null) throw Unsupported(sp.TopRowFilter);
                var refs = sp.FromClause.TableReferences;
                var name = TargetName(sp.Target);
                // The target is the leftmost table, inner-joined to the rest: it becomes the UPDATE target under its alias.
                var left = refs[0];
                var joins = new List<QualifiedJoin>();
                while (left is QualifiedJoin j) { joins.Insert(0, j); left = j.FirstTableReference; }
                if (string.Equals(RefName(left), name, StringComparison.OrdinalIgnoreCase) && (joins.Count == 0 || joins[0].QualifiedJoinType == QualifiedJoinType.Inner))
                {
                    var conds = new List<string>();
                    var rest = new StringBuilder();
                    for (int i = 0; i < joins.Count; i++)
                    {
                        if (i > 0) rest.Append(Join(joins[i].QualifiedJoinType));
                        rest.Append(TRef(joins[i].SecondTableReference));
                        if (i == 0) conds.Add(B(joins[i].SearchCondition)); else rest.Append(" ON ").Append(B(joins[i].SearchCondition));
                    }
                    foreach (var r in refs.Skip(1)) rest.Append(rest.Length > 0 ? ", " : "").Append(TRef(r));
                    if (where != null) conds.Add(where);
                    // TOP (n): only the first n target rows the FROM and WHERE give.
                    var rowid = Q(RefName(left)) + ".rowid";
                    if (sp.TopRowFilter != null) conds.Add($"{rowid} IN (SELECT {rowid} FROM {From(refs)}{Where(where)}{Limit(sp.TopRowFilter, null)})");
                    var sql = $"{with}UPDATE {TableRef(left, true)} SET {sets}{(rest.Length > 0 ? " FROM " + rest : "")}{Where(conds.Count > 0 ? string.Join(" AND ", conds.Select(c => "(" + c + ")")) : null)}{Returning(sp)}";
                    return (sql, TableRef(left, false), sp);
                }
                if (sp.TopRowFilter != null) throw Unsupported(sp.TopRowFilter);
                var found = refs.Select(r => Find(r, name)).FirstOrDefault(r => r != null);
                if (found != null)
                {
                    var t = TableRef(found, false);
                    return ($"{with}UPDATE {t} AS \"__t\" SET {sets} FROM {From(refs)} WHERE \"__t\".rowid = {Q(RefName(found))}.rowid{(where != null ? " AND (" + where + ")" : "")}{Returning(sp)}", t, sp);
                }
                return ($"{with}UPDATE {target} SET {sets} FROM {From(refs)}{Where(where)}{Returning(sp)}", target, sp);
            }
            case DeleteStatement { DeleteSpecification: var sp }:
            {
                var target = TableRef(sp.Target, false);
                var where = sp.WhereClause != null ? B(sp.WhereClause.SearchCondition) : null;
                if (sp.FromClause == null)
                    return sp.TopRowFilter == null
                        ? ($"{with}DELETE FROM {target}{Where(where)}{Returning(sp)}", target, sp)
                        : ($"{with}DELETE FROM {target} WHERE rowid IN (SELECT rowid FROM {target}{Where(where)}{Limit(sp.TopRowFilter, null)}){Returning(sp)}", target, sp);
                if (sp.TopRowFilter != null) throw Unsupported(sp.TopRowFilter);
                var refs = sp.FromClause.TableReferences;
                var found = refs.Select(r => Find(r, TargetName(sp.Target))).FirstOrDefault(r => r != null);
                if (found == null) return ($"{with}DELETE FROM {target} WHERE EXISTS (SELECT 1 FROM {From(refs)}{Where(where)}){Returning(sp)}", target, sp);
                var t = TableRef(found, false);
                return ($"{with}DELETE FROM {t} WHERE rowid IN (SELECT {Q(RefName(found))}.rowid FROM {From(refs)}{Where(where)}){Returning(sp)}", t, sp);
            }
            default: throw Unsupported(s);
        }
    }

    static string Where(string condition) => condition == null ? "" : " WHERE " + condition;

    string SetClause(SetClause c)
    {
        if (c is not AssignmentSetClause { Column: not null, Variable: null } a) throw Unsupported(c);
        var col = Q(LastId(a.Column));
        var value = E(a.NewValue);
        return a.AssignmentKind == AssignmentKind.Equals ? $"{col} = {value}"
            : $"{col} = ({col} {Operator(Compound(a.AssignmentKind))} {value})";
    }

    string Returning(DataModificationSpecification sp)
    {
        var cols = sp.OutputClause?.SelectColumns ?? sp.OutputIntoClause?.SelectColumns;
        return cols == null ? "" : " RETURNING " + string.Join(", ", cols.Select(SelectElement)).Replace("\"INSERTED\".*", "*").Replace("\"DELETED\".*", "*");
    }

    // ---------------------------------------------------------------- tables

    string CreateTable(string target, TableDefinition d)
    {
        binds = new();
        var identity = d.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null);
        var keys = d.TableConstraints.OfType<UniqueConstraintDefinition>().Where(u => u.IsPrimaryKey).SelectMany(u => u.Columns.Select(c => LastId(c.Column)));
        var parts = d.ColumnDefinitions.Select(c => ColumnDef(c, identity, keys.Contains(c.ColumnIdentifier.Value, StringComparer.OrdinalIgnoreCase))).ToList();
        foreach (var u in d.TableConstraints.OfType<UniqueConstraintDefinition>())
        {
            var cols = u.Columns.Select(c => LastId(c.Column)).ToList();
            if (identity != null && u.IsPrimaryKey && cols.Count == 1 && cols[0].Equals(identity.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase)) continue;
            parts.Add((u.IsPrimaryKey && identity == null ? "PRIMARY KEY" : "UNIQUE") + " (" + string.Join(", ", cols.Select(Q)) + ")");
        }
        return $"CREATE TABLE {target} ({string.Join(", ", parts)})";
    }

    string ColumnDef(ColumnDefinition c, ColumnDefinition identity, bool key = false)
    {
        var name = Q(c.ColumnIdentifier.Value);
        // The IDENTITY seed and increment are not used, so values follow SQLite's AUTOINCREMENT,
        // starting at 1 and rising by 1. The identity column also becomes the primary key even
        // when SQL Server's key is another column, and that key is then emitted as UNIQUE.
        if (c == identity) return name + " INTEGER PRIMARY KEY AUTOINCREMENT";
        if (c.DataType == null) throw Unsupported(c);
        var type = TypeName(c.DataType);
        var sb = new StringBuilder(name + " " + type.ToUpperInvariant());
        if (key || c.Constraints.Any(k => k is NullableConstraintDefinition { Nullable: false } or UniqueConstraintDefinition { IsPrimaryKey: true })) sb.Append(" NOT NULL");
        // Column constraints other than NULL, NOT NULL, PRIMARY KEY and UNIQUE, such as CHECK or
        // FOREIGN KEY, are dropped without an error, as are table-level constraints other than
        // PRIMARY KEY and UNIQUE. Rows that SQL Server would reject are therefore accepted here.
        foreach (var k in c.Constraints)
            if (k is NullableConstraintDefinition) continue;
            else if (k is UniqueConstraintDefinition u) sb.Append(u.IsPrimaryKey && identity == null ? " PRIMARY KEY" : " UNIQUE");
        if (c.DefaultConstraint != null) sb.Append(" DEFAULT (" + E(c.DefaultConstraint.Expression) + ")");
        // String columns compare with SQLite's NOCASE, which folds only the ASCII letters A to Z,
        // so é and É differ here, whereas SQL Server's case-insensitive collations treat them as
        // equal.
        if (SqlType.Parse(type).IsString) sb.Append(" COLLATE NOCASE");
        return sb.ToString();
    }

    object ObjectId(string name)
    {
        var parts = name.Split('.').Select(p => p.Trim('[', ']')).ToArray();
        var schema = parts[^1].StartsWith('#') ? "temp" : Attach(parts.Length >= 3 && parts[0] != "" ? parts[0] : Database);
        // OBJECT_ID gives the rowid of the object's sqlite_master entry and finds only tables and
        // views, matching the name without case. SQL Server returns the object's own id and also
        // finds procedures, functions and other objects.
        return Scalar($"SELECT rowid FROM {Q(schema)}.sqlite_master WHERE type IN ('table', 'view') AND name = @n COLLATE NOCASE", new() { ["@n"] = parts[^1] });
    }

    // ---------------------------------------------------------------- expressions

    string B(BooleanExpression b) => b switch
    {
        BooleanComparisonExpression c => $"{E(c.FirstExpression)} {Comparison(c.ComparisonType)} {E(c.SecondExpression)}",
        BooleanBinaryExpression x => $"({B(x.FirstExpression)} {(x.BinaryExpressionType == BooleanBinaryExpressionType.And ? "AND" : "OR")} {B(x.SecondExpression)})",
        BooleanNotExpression n => $"NOT ({B(n.Expression)})",
        BooleanParenthesisExpression p => $"({B(p.Expression)})",
        BooleanIsNullExpression n => $"{E(n.Expression)} IS {(n.IsNot ? "NOT " : "")}NULL",
        InPredicate i => $"{E(i.Expression)} {(i.NotDefined ? "NOT " : "")}IN ({(i.Subquery != null ? Query(i.Subquery.QueryExpression) : string.Join(", ", i.Values.Select(E)))})",
        LikePredicate l => $"{E(l.FirstExpression)} {(l.NotDefined ? "NOT " : "")}LIKE {E(l.SecondExpression)}{(l.EscapeExpression != null ? " ESCAPE " + E(l.EscapeExpression) : "")}",
        BooleanTernaryExpression t => $"{E(t.FirstExpression)} {(t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? "NOT " : "")}BETWEEN {E(t.SecondExpression)} AND {E(t.ThirdExpression)}",
        ExistsPredicate x => $"EXISTS ({Query(x.Subquery.QueryExpression)})",
        _ => throw Unsupported(b),
    };

    static string Comparison(BooleanComparisonType t) => t switch
    {
        BooleanComparisonType.Equals => "=",
        BooleanComparisonType.GreaterThan => ">",
        BooleanComparisonType.LessThan => "<",
        BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => ">=",
        BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => "<=",
        _ => "<>",
    };

    static string Operator(BinaryExpressionType t) => t switch
    {
        BinaryExpressionType.Add => "+",
        BinaryExpressionType.Subtract => "-",
        BinaryExpressionType.Multiply => "*",
        BinaryExpressionType.Divide => "/",
        BinaryExpressionType.Modulo => "%",
        BinaryExpressionType.BitwiseAnd => "&",
        BinaryExpressionType.BitwiseOr => "|",
        _ => throw new SqlErr(50000, $"The stand-in does not support the operator {t}."),
    };

    /// <summary>
    /// CURRENT_USER, SESSION_USER, SYSTEM_USER and USER all give the fixed text 'sa', whereas SQL
    /// Server gives the name of the current login or user.
    /// </summary>
    string E(ScalarExpression e) => e switch
    {
        IntegerLiteral or NumericLiteral or RealLiteral => ((Literal)e).Value,
        MoneyLiteral m => m.Value.TrimStart('$'),
        StringLiteral s => "'" + s.Value.Replace("'", "''") + "'",
        NullLiteral => "NULL",
        BinaryLiteral b => "X'" + b.Value[2..] + "'",
        VariableReference v => P(GetVar(v.Name).Value),
        GlobalVariableExpression g => P(Global(g.Name)),
        ColumnReferenceExpression c => Col(c),
        ParenthesisExpression p => "(" + E(p.Expression) + ")",
        UnaryExpression u => (u.UnaryExpressionType switch { UnaryExpressionType.Negative => "-", UnaryExpressionType.BitwiseNot => "~", _ => "" }) + E(u.Expression),
        BinaryExpression b => Binary(b),
        ScalarSubquery q => "(" + Query(q.QueryExpression) + ")",
        CastCall c => Cast(c.Parameter, c.DataType),
        ConvertCall c => Cast(c.Parameter, c.DataType),
        TryCastCall c => Cast(c.Parameter, c.DataType),
        TryConvertCall c => Cast(c.Parameter, c.DataType),
        SearchedCaseExpression c => "CASE" + string.Concat(c.WhenClauses.Select(w => $" WHEN {B(w.WhenExpression)} THEN {E(w.ThenExpression)}")) + (c.ElseExpression != null ? " ELSE " + E(c.ElseExpression) : "") + " END",
        SimpleCaseExpression c => "CASE " + E(c.InputExpression) + string.Concat(c.WhenClauses.Select(w => $" WHEN {E(w.WhenExpression)} THEN {E(w.ThenExpression)}")) + (c.ElseExpression != null ? " ELSE " + E(c.ElseExpression) : "") + " END",
        CoalesceExpression c => "coalesce(" + string.Join(", ", c.Expressions.Select(E)) + ")",
        NullIfExpression n => $"nullif({E(n.FirstExpression)}, {E(n.SecondExpression)})",
        IIfCall i => $"CASE WHEN {B(i.Predicate)} THEN {E(i.ThenExpression)} ELSE {E(i.ElseExpression)} END",
        ParameterlessCall p => p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "getdate()" : "'sa'",
        LeftFunctionCall l => $"tsql_left({string.Join(", ", l.Parameters.Select(E))})",
        RightFunctionCall r => $"tsql_right({string.Join(", ", r.Parameters.Select(E))})",
        FunctionCall f => Function(f),
        _ => throw Unsupported(e),
    };

    string Binary(BinaryExpression b)
    {
        string l = E(b.FirstExpression), r = E(b.SecondExpression);
        if (b.BinaryExpressionType == BinaryExpressionType.Add)
        {
            SqlType lt = TypeOf(b.FirstExpression), rt = TypeOf(b.SecondExpression);
            if (lt?.IsString == true || rt?.IsString == true) return $"({l} || {r})";
            if (lt?.IsNumber != true && rt?.IsNumber != true) return $"tsql_add({l}, {r})";
        }
        return $"({l} {Operator(b.BinaryExpressionType)} {r})";
    }

    string Cast(ScalarExpression x, DataTypeReference dt)
    {
        var t = SqlType.Parse(TypeName(dt));
        var v = E(x);
        // CONVERT's style argument is not used, and TRY_CAST and TRY_CONVERT translate exactly as
        // CAST. An int cast of text that is not a number gives 0 in SQLite, where SQL Server's
        // CAST raises an error and TRY_CAST gives NULL. Decimal and money casts go through a
        // double rounded to the scale, so digits beyond about 15 significant ones are lost and
        // precision is never checked. SQL Server's decimal, by contrast, is exact to 38 digits and
        // raises an overflow error.
        return t.Kind switch
        {
            TypeKind.Int => $"CAST({v} AS INTEGER)",
            TypeKind.Bit => $"(CASE WHEN {v} IS NULL THEN NULL WHEN {v} <> 0 THEN 1 ELSE 0 END)",
            TypeKind.Decimal or TypeKind.Money => $"round(CAST({v} AS REAL), {t.S})",
            TypeKind.Float => $"CAST({v} AS REAL)",
            TypeKind.DateTime => $"tsql_datetime({v})",
            TypeKind.Date => $"tsql_date({v})",
            TypeKind.Guid => $"upper(CAST({v} AS TEXT))",
            TypeKind.Binary => $"CAST({v} AS BLOB)",
            _ => $"tsql_str({v})",
        };
    }

    string Function(FunctionCall f)
    {
        if (f.CallTarget != null) throw Unsupported(f);
        var name = f.FunctionName.Value.ToLowerInvariant();
        var ps = f.Parameters;
        string Args(int from = 0) => string.Join(", ", ps.Skip(from).Select(E));
        string Part() => "'" + (ps[0] is ColumnReferenceExpression c ? LastId(c) : ps[0] is Literal l ? l.Value : throw Unsupported(ps[0])) + "'";
        switch (name)
        {
            case "getdate" or "sysdatetime" or "current_timestamp": return "getdate()";
            case "getutcdate" or "sysutcdatetime": return "getutcdate()";
            case "dateadd" or "datediff" or "datepart" or "datename": return $"{name}({Part()}, {Args(1)})";
            case "year" or "month" or "day": return $"datepart('{name}', {Args()})";
            case "isnull": return $"ifnull({Args()})";
            case "len": return $"tsql_len({Args()})";
            case "charindex": return $"tsql_charindex({Args()})";
            case "substring": return $"substr({Args()})";
            case "scope_identity": return P(scopeIdentity);
            case "error_message" or "error_number" or "error_severity" or "error_state" or "error_line" or "error_procedure": return P(ErrorInfo(name));
            // XACT_STATE gives 1 inside any transaction and 0 outside, never -1, whereas SQL
            // Server gives -1 once an error has left the transaction uncommittable.
            case "xact_state": return P(tranCount > 0 ? 1L : 0L);
            case "db_name": return P(Database);
            case "object_id": return P(ps[0] is StringLiteral s ? ObjectId(s.Value) : throw Unsupported(f));
            case "count_big": name = "count"; break;
        }
        var distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
        // A ROWS or RANGE frame in OVER is not copied, so SQLite's default frame applies, whereas
        // SQL Server uses the frame given.
        var over = f.OverClause == null ? "" : " OVER (" + (f.OverClause.Partitions.Count > 0 ? "PARTITION BY " + string.Join(", ", f.OverClause.Partitions.Select(E)) : "") + OrderBy(f.OverClause.OrderByClause) + ")";
        return $"{name}({distinct}{Args()}){over}";
    }

    // ---------------------------------------------------------------- types of expressions

    /// <summary>The T-SQL type of an expression when the translation can tell (else null: declared type or values decide).</summary>
    SqlType TypeOf(ScalarExpression e) => e switch
    {
        null => null,
        CastCall c => SqlType.Parse(TypeName(c.DataType)),
        ConvertCall c => SqlType.Parse(TypeName(c.DataType)),
        TryCastCall c => SqlType.Parse(TypeName(c.DataType)),
        TryConvertCall c => SqlType.Parse(TypeName(c.DataType)),
        VariableReference v => vars.TryGetValue(v.Name, out var x) ? x.Type : null,
        ColumnReferenceExpression { MultiPartIdentifier: not null } c when hintFrom != null => DeclaredType(c),
        GlobalVariableExpression g => g.Name.ToUpperInvariant() switch
        {
            "@@IDENTITY" => SqlType.Identity,
            "@@VERSION" or "@@SERVERNAME" or "@@SERVICENAME" or "@@LANGUAGE" => SqlType.NVarChar,
            _ => SqlType.Int,
        },
        IntegerLiteral => SqlType.Int,
        NumericLiteral n => SqlType.Parse($"decimal_{Math.Max(n.Value.Replace(".", "").TrimStart('-').Length, 1)}_{(n.Value.Contains('.') ? n.Value.Length - n.Value.IndexOf('.') - 1 : 0)}"),
        StringLiteral => SqlType.NVarChar,
        ParenthesisExpression p => TypeOf(p.Expression),
        UnaryExpression u => TypeOf(u.Expression),
        ScalarSubquery { QueryExpression: QuerySpecification { SelectElements: [SelectScalarExpression x] } } => TypeOf(x.Expression),
        SearchedCaseExpression c => Common(c.WhenClauses.Select(w => w.ThenExpression).Append(c.ElseExpression)),
        SimpleCaseExpression c => Common(c.WhenClauses.Select(w => w.ThenExpression).Append(c.ElseExpression)),
        CoalesceExpression c => Common(c.Expressions),
        NullIfExpression n => TypeOf(n.FirstExpression),
        IIfCall i => Common(new[] { i.ThenExpression, i.ElseExpression }),
        BinaryExpression b => Arithmetic(TypeOf(b.FirstExpression), TypeOf(b.SecondExpression)),
        ParameterlessCall { ParameterlessCallType: ParameterlessCallType.CurrentTimestamp } => SqlType.DateTimeT,
        LeftFunctionCall or RightFunctionCall => SqlType.NVarChar,
        FunctionCall f => f.FunctionName.Value.ToLowerInvariant() switch
        {
            "count" or "len" or "charindex" or "datediff" or "datepart" or "year" or "month" or "day" or "error_number" or "error_severity"
                or "error_state" or "error_line" or "object_id" or "xact_state" or "datalength" or "isnumeric" => SqlType.Int,
            "count_big" or "row_number" or "rank" or "dense_rank" => SqlType.BigInt,
            "scope_identity" => SqlType.Identity,
            "getdate" or "getutcdate" or "sysdatetime" or "sysutcdatetime" or "dateadd" => SqlType.DateTimeT,
            "newid" => SqlType.Parse("uniqueidentifier"),
            "isnull" or "sum" or "max" or "min" or "avg" or "abs" or "round" or "floor" or "ceiling" => f.Parameters.Count > 0 ? TypeOf(f.Parameters[0]) : null,
            "error_message" or "error_procedure" or "db_name" or "datename" or "upper" or "lower" or "ltrim" or "rtrim" or "trim" or "substring" or "replace" or "concat" => SqlType.NVarChar,
            _ => null,
        },
        _ => null,
    };

    /// <summary>Type shared by CASE branches / COALESCE arguments: known only if every non-NULL branch is known.</summary>
    SqlType Common(IEnumerable<ScalarExpression> es)
    {
        var types = es.Where(x => x is not (null or NullLiteral)).Select(TypeOf).ToList();
        return types.Count == 0 || types.Any(t => t == null) ? null : types[0];
    }

    static SqlType Arithmetic(SqlType a, SqlType b)
    {
        if (a == null || b == null) return null;
        if (a.IsString && b.IsString) return SqlType.NVarChar;
        if (a.Kind is TypeKind.DateTime or TypeKind.Date) return a;
        foreach (var k in new[] { TypeKind.Float, TypeKind.Decimal, TypeKind.Money })
        {
            if (a.Kind == k && b.Kind == k) return k == TypeKind.Decimal ? SqlType.Parse($"decimal_38_{Math.Max(a.S, b.S)}") : a;
            if (a.Kind == k) return a;
            if (b.Kind == k) return b;
        }
        return a.Size >= b.Size ? a : b;
    }
}
