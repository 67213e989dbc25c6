// Stand-in for SQL Server written for this project's tests and runs: one client session. Runs a
// T-SQL batch statement by statement: control flow, variables and transactions are interpreted
// here; each statement is translated (Translate.cs) and run on SQLite, one file per database.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

sealed class Var(SqlType type, object value)
{
    public SqlType Type = type;
    public object Value = value; // as stored in SQLite
}

sealed partial class Session : IDisposable
{
    readonly string dataDir;
    readonly int spid;
    readonly SqliteConnection db;
    readonly List<string> attached = new(); // least recently used first, so a full session detaches none that the statement uses
    string loginDatabase = "master";
    public string Database { get; private set; } = "master";

    Dictionary<string, Var> vars;
    List<object> output;
    readonly List<string> tableVariables = new();
    readonly Stack<SqlErr> caught = new();
    long rowCount, tranId;
    object scopeIdentity;
    int tranCount;
    bool noCount;
    long dateFirst = 7;
    public bool InError { get; private set; }

    public Session(string dataDir, int spid)
    {
        this.dataDir = dataDir;
        this.spid = spid;
        db = new SqliteConnection("Data Source=:memory:");
        db.Open();
        Functions.Register(db, () => dateFirst);
    }

    public void Dispose() => db.Dispose();

    public void Login(string database)
    {
        loginDatabase = Database = Attach(database);
        foreach (var f in Directory.GetFiles(dataDir, "*.sqlite").Take(6)) Attach(Path.GetFileNameWithoutExtension(f));
    }

    /// <summary>Called when the client reuses a pooled connection (sp_reset_connection).</summary>
    public void Reset()
    {
        if (tranCount > 0) { Sql("ROLLBACK"); tranCount = 0; }
        Database = loginDatabase;
        noCount = false;
        dateFirst = 7;
        var temps = new List<string>();
        using (var r = Cmd("SELECT name FROM temp.sqlite_master WHERE type = 'table'").ExecuteReader())
            while (r.Read()) temps.Add(r.GetString(0));
        foreach (var t in temps) Sql($"DROP TABLE temp.{Q(t)}");
    }

    /// <summary>Attaches the file of a Uni database as a SQLite schema of the same name (created if missing).</summary>
    string Attach(string name)
    {
        name = name.ToLowerInvariant();
        if (name == "tempdb") return "temp";
        if (attached.Remove(name)) { attached.Add(name); return name; }
        // Names with characters other than letters, digits and underscore are reported as missing
        // here, though SQL Server allows such database names.
        if (!Regex.IsMatch(name, "^[a-z0-9_]+$")) throw new SqlErr(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        if (tranCount > 0) throw new SqlErr(50000, $"The stand-in cannot open database '{name}' inside a transaction; use it once before the transaction.");
        if (attached.Count >= 9)
        {
            var drop = attached.First(a => a != Database);
            Sql($"DETACH DATABASE {Q(drop)}");
            attached.Remove(drop);
        }
        using (var c = Cmd($"ATTACH DATABASE @f AS {Q(name)}"))
        {
            c.Parameters.AddWithValue("@f", Path.Combine(dataDir, name + ".sqlite"));
            c.ExecuteNonQuery();
        }
        using (var c = Cmd($"PRAGMA {Q(name)}.journal_mode = WAL")) c.ExecuteScalar();
        attached.Add(name);
        return name;
    }

    static string Q(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";

    SqliteCommand Cmd(string sql, Dictionary<string, object> binds = null)
    {
        var c = db.CreateCommand();
        c.CommandText = sql;
        if (binds != null) foreach (var (k, v) in binds) c.Parameters.AddWithValue(k, v ?? DBNull.Value);
        return c;
    }

    int Sql(string sql, Dictionary<string, object> binds = null) { using var c = Cmd(sql, binds); return c.ExecuteNonQuery(); }

    object Scalar(string sql, Dictionary<string, object> binds)
    {
        using var c = Cmd(sql, binds);
        var v = c.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    /// <summary>Runs a query and reads all rows, typing the columns by hint, declared type or values.</summary>
    ResultSet Query(string sql, Dictionary<string, object> binds, List<Column> hints)
    {
        using var c = Cmd(sql, binds);
        using var r = c.ExecuteReader();
        int n = r.FieldCount;
        var rows = new List<object[]>();
        var names = Enumerable.Range(0, n).Select(r.GetName).ToArray();
        var decl = Enumerable.Range(0, n).Select(i => { try { return r.GetDataTypeName(i); } catch (InvalidOperationException) { return ""; } }).ToArray();
        while (r.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
            rows.Add(row);
        }
        if (hints != null && hints.Count != n) hints = null;
        var cols = new Column[n];
        for (int i = 0; i < n; i++)
        {
            var declared = decl[i].ToUpperInvariant() is "" or "INTEGER" or "REAL" or "TEXT" or "BLOB" or "NUM" or "INT" ? null : SqlType.Parse(decl[i]);
            var type = hints?[i].Type ?? declared ?? SqlType.Infer(rows.Select(x => x[i]));
            cols[i] = new Column(hints?[i].Name ?? names[i], type);
            foreach (var row in rows) row[i] = type.ToClr(row[i]);
        }
        return new ResultSet(cols, rows);
    }

    // ---------------------------------------------------------------- batches

    public List<object> RunBatch(string sql, List<RpcParam> ps)
    {
        output = new List<object>();
        InError = false;
        vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        foreach (var p in ps ?? new()) vars[p.Name] = new Var(p.Type, SqlType.ToSqlite(p.Value));
        try
        {
            var fragment = new TSql160Parser(true).Parse(new StringReader(sql), out var errors);
            if (errors.Count > 0) throw new SqlErr(102, errors[0].Message);
            // Like SQL Server, a DECLARE anywhere in the batch declares its variable (NULL) for the whole batch.
            var declarations = new Declarations();
            fragment.Accept(declarations);
            foreach (var d in declarations.Found) vars.TryAdd(d.VariableName.Value, new Var(SqlType.Parse(TypeName(d.DataType)), null));
            foreach (var batch in ((TSqlScript)fragment).Batches)
                foreach (var s in batch.Statements) Exec(s);
        }
        catch (ReturnSignal) { }
        catch (Exception e)
        {
            output.Add(ToSqlErr(e));
            InError = true;
        }
        finally
        {
            foreach (var t in tableVariables) try { Sql($"DROP TABLE IF EXISTS temp.{Q(t)}"); } catch (SqliteException) { }
            tableVariables.Clear();
            caught.Clear();
        }
        return output;
    }

    public object OutputValue(RpcParam p) => p.Type.ToClr(vars.TryGetValue(p.Name, out var v) ? v.Value : null);

    static SqlErr ToSqlErr(Exception e)
    {
        if (e is SqlErr s) return s;
        if (e is not SqliteException x) return new SqlErr(50000, e.Message);
        var m = x.Message;
        var detail = Regex.Match(m, @"SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline) is { Success: true } g ? g.Groups[1].Value : m;
        detail = Regex.Replace(detail.Replace(" - should this be a string literal in single-quotes?", ""), "\"([^\"]*)\"", "$1");
        Match Find(string pattern) => Regex.Match(detail, pattern);
        if (Find(@"no such table: (?:\w+\.)?(.+)") is { Success: true } t) return new SqlErr(208, $"Invalid object name '{t.Groups[1].Value}'.");
        if (Find(@"no such column: (?:.+\.)?(.+)") is { Success: true } c) return new SqlErr(207, $"Invalid column name '{c.Groups[1].Value}'.");
        if (Find(@"(?:UNIQUE|PRIMARY KEY) constraint failed: (.+)") is { Success: true } u) return new SqlErr(2627, $"Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key ({u.Groups[1].Value}).");
        if (Find(@"NOT NULL constraint failed: (.+)") is { Success: true } nn) return new SqlErr(515, $"Cannot insert the value NULL into column '{nn.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
        if (Find(@"table (.+) already exists") is { Success: true } ex) return new SqlErr(2714, $"There is already an object named '{ex.Groups[1].Value}' in the database.");
        if (detail.Contains("syntax error")) return new SqlErr(102, "Incorrect syntax: " + detail);
        return new SqlErr(50000, detail);
    }

    sealed class Declarations : TSqlFragmentVisitor
    {
        public readonly List<DeclareVariableElement> Found = new();
        public override void Visit(DeclareVariableElement node) => Found.Add(node);
    }

    sealed class ReturnSignal : Exception { }
    sealed class BreakSignal : Exception { }
    sealed class ContinueSignal : Exception { }

    void Done(long? count, ushort cmd)
    {
        rowCount = count ?? rowCount;
        output.Add(new DoneItem(noCount ? null : count, cmd));
    }

    void Exec(TSqlStatement s)
    {
        switch (s)
        {
            case BeginEndBlockStatement b: foreach (var x in b.StatementList.Statements) Exec(x); break;
            case IfStatement i:
                if (Condition(i.Predicate)) Exec(i.ThenStatement);
                else if (i.ElseStatement != null) Exec(i.ElseStatement);
                break;
            case WhileStatement w:
                while (Condition(w.Predicate))
                {
                    try { Exec(w.Statement); }
                    catch (BreakSignal) { break; }
                    catch (ContinueSignal) { }
                }
                break;
            case BreakStatement: throw new BreakSignal();
            case ContinueStatement: throw new ContinueSignal();
            case ReturnStatement: throw new ReturnSignal();
            case TryCatchStatement tc:
                try { foreach (var x in tc.TryStatements.Statements) Exec(x); }
                catch (Exception e) when (e is not (ReturnSignal or BreakSignal or ContinueSignal))
                {
                    caught.Push(ToSqlErr(e));
                    try { foreach (var x in tc.CatchStatements.Statements) Exec(x); }
                    finally { caught.Pop(); }
                }
                break;
            case DeclareVariableStatement d:
                foreach (var v in d.Declarations)
                {
                    var type = SqlType.Parse(TypeName(v.DataType));
                    vars[v.VariableName.Value] = new Var(type, v.Value == null ? null : type.Coerce(Eval(v.Value)));
                }
                break;
            case DeclareTableVariableStatement dt:
            {
                var name = dt.Body.VariableName.Value;
                Sql(CreateTable("temp." + Q(name), dt.Body.Definition));
                tableVariables.Add(name);
                break;
            }
            case SetVariableStatement sv:
            {
                var v = GetVar(sv.Variable.Name);
                var value = sv.AssignmentKind == AssignmentKind.Equals ? Eval(sv.Expression)
                    : Eval(new BinaryExpression { FirstExpression = sv.Variable, SecondExpression = sv.Expression, BinaryExpressionType = Compound(sv.AssignmentKind) });
                v.Value = v.Type.Coerce(value);
                rowCount = 1;
                break;
            }
            case PredicateSetStatement ps:
                if (ps.Options.HasFlag(SetOptions.NoCount)) noCount = ps.IsOn;
                break;
            case SetCommandStatement sc:
                // Of the general SET commands only DATEFIRST takes effect here, and others such as
                // SET LANGUAGE or SET DATEFORMAT are accepted and ignored, while SQL Server
                // applies them.
                foreach (var g in sc.Commands.OfType<GeneralSetCommand>().Where(g => g.CommandType == GeneralSetCommandType.DateFirst))
                    dateFirst = Convert.ToInt64(Eval(g.Parameter));
                break;
            // These statements do nothing here: PRINT sends no message, SET ROWCOUNT limits no
            // rows and SET IDENTITY_INSERT has no effect, unlike in SQL Server.
            case SetOnOffStatement or SetTransactionIsolationLevelStatement or SetRowCountStatement
                or SetIdentityInsertStatement or PrintStatement or SetErrorLevelStatement:
                break;
            case UseStatement u:
            {
                var old = Database;
                Database = Attach(u.DatabaseName.Value);
                output.Add(new DatabaseItem(Database, old));
                break;
            }
            case BeginTransactionStatement: BeginTran(); break;
            case CommitTransactionStatement: CommitTran(); break;
            case RollbackTransactionStatement r: RollbackTran(r.Name?.Value); break;
            // Outside a transaction SQL Server rejects SAVE TRANSACTION, while SQLite's SAVEPOINT
            // opens a transaction that tranCount does not count.
            case SaveTransactionStatement sv: Sql("SAVEPOINT " + Q(sv.Name.Value)); break;
            case ThrowStatement th:
                if (th.ErrorNumber == null) throw caught.Count > 0 ? caught.Peek() : new SqlErr(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                throw new SqlErr(Convert.ToInt32(Eval(th.ErrorNumber)), Convert.ToString(Eval(th.Message), CultureInfo.InvariantCulture));
            case RaiseErrorStatement re:
            {
                // RAISERROR here always uses number 50000, takes its first argument as the text
                // without substituting further arguments, and sends nothing at severity 10 or
                // less, while SQL Server formats the message and sends a low-severity one as an
                // informational message.
                var severity = Convert.ToInt32(Eval(re.SecondParameter));
                if (severity > 10) throw new SqlErr(50000, Convert.ToString(Eval(re.FirstParameter), CultureInfo.InvariantCulture), (byte)severity);
                break;
            }
            case SelectStatement sel: Select(sel); break;
            case InsertStatement or UpdateStatement or DeleteStatement: Modify((DataModificationStatement)s); break;
            case CreateTableStatement ct:
                Sql(CreateTable(Table(ct.SchemaObjectName), ct.Definition));
                break;
            case DropTableStatement dt:
                foreach (var o in dt.Objects) Sql($"DROP TABLE {(dt.IsIfExists ? "IF EXISTS " : "")}{Table(o)}");
                break;
            // TRUNCATE TABLE runs as a DELETE, so unlike in SQL Server it does not reset the
            // identity seed of the table.
            case TruncateTableStatement tt: Sql($"DELETE FROM {Table(tt.TableName)}"); break;
            case CreateViewStatement cv:
                binds = new();
                Sql($"CREATE VIEW {Table(cv.SchemaObjectName)}{(cv.Columns.Count > 0 ? " (" + string.Join(", ", cv.Columns.Select(c => Q(c.Value))) + ")" : "")} AS {Query(cv.SelectStatement.QueryExpression)}");
                break;
            case DropViewStatement dv:
                foreach (var o in dv.Objects) Sql($"DROP VIEW {(dv.IsIfExists ? "IF EXISTS " : "")}{Table(o)}");
                break;
            case CreateIndexStatement ci:
            {
                var table = Table(ci.OnName);
                var schema = table[..table.IndexOf('.')];
                // Only the column names are kept, so sort order, INCLUDE columns and the clustered
                // option are dropped, which SQL Server would apply.
                Sql($"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX {schema}.{Q(ci.Name.Value)} ON {Q(ci.OnName.BaseIdentifier.Value)} ({string.Join(", ", ci.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers[^1].Value)))})");
                break;
            }
            case AlterTableAddTableElementStatement at:
                // Only new column definitions are added, and table constraints in the same ALTER
                // TABLE ADD are skipped, while SQL Server adds them.
                foreach (var c in at.Definition.ColumnDefinitions) Sql($"ALTER TABLE {Table(at.SchemaObjectName)} ADD COLUMN {ColumnDef(c, null)}");
                break;
            // Every EXECUTE fails with error 2812 as if the procedure did not exist, because no
            // stored procedure runs here.
            case ExecuteStatement ex: throw new SqlErr(2812, $"Could not find stored procedure '{(ex.ExecuteSpecification.ExecutableEntity as ExecutableProcedureReference)?.ProcedureReference?.ProcedureReference?.Name?.BaseIdentifier?.Value}'.");
            default: throw new SqlErr(50000, $"The stand-in does not support the statement {s.GetType().Name}.");
        }
    }

    static BinaryExpressionType Compound(AssignmentKind k) => k switch
    {
        AssignmentKind.AddEquals => BinaryExpressionType.Add,
        AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
        AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply,
        AssignmentKind.DivideEquals => BinaryExpressionType.Divide,
        _ => throw new SqlErr(50000, $"The stand-in does not support {k}."),
    };

    Var GetVar(string name) => vars.TryGetValue(name, out var v) ? v : throw new SqlErr(137, $"Must declare the scalar variable \"{name}\".");

    object Eval(ScalarExpression e)
    {
        binds = new();
        var sql = "SELECT " + E(e);
        return Scalar(sql, binds);
    }

    bool Condition(BooleanExpression b)
    {
        binds = new();
        var sql = $"SELECT CASE WHEN {B(b)} THEN 1 ELSE 0 END";
        return Convert.ToInt64(Scalar(sql, binds)) == 1;
    }

    void Select(SelectStatement s)
    {
        binds = new();
        var sql = With(s.WithCtesAndXmlNamespaces) + Query(s.QueryExpression);
        var spec = s.QueryExpression as QuerySpecification;
        if (spec != null && spec.SelectElements.Any(e => e is SelectSetVariable))
        {
            var rs = Query(sql, binds, null);
            var targets = spec.SelectElements.Cast<SelectSetVariable>().ToList();
            foreach (var row in rs.Rows)
                for (int i = 0; i < targets.Count; i++)
                {
                    var v = GetVar(targets[i].Variable.Name);
                    v.Value = v.Type.Coerce(SqlType.ToSqlite(row[i]));
                }
            rowCount = rs.Rows.Count;
            return;
        }
        var result = Query(sql, binds, Hints(s.QueryExpression));
        if (s.Into != null)
        {
            var target = Table(s.Into);
            Sql($"CREATE TABLE {target} ({string.Join(", ", result.Cols.Select(c => Q(c.Name) + " " + c.Type.Name.ToUpperInvariant() + (c.Type.IsString ? " COLLATE NOCASE" : "")))})");
            InsertRows(target, result.Cols.Select(c => c.Name).ToList(), result.Rows);
            Done(result.Rows.Count, 0xC3);
            return;
        }
        output.Add(result);
        Done(result.Rows.Count, 0xC1);
    }

    void InsertRows(string table, List<string> cols, List<object[]> rows)
    {
        var sql = $"INSERT INTO {table} ({string.Join(", ", cols.Select(Q))}) VALUES ({string.Join(", ", cols.Select((_, i) => "@v" + i))})";
        foreach (var row in rows) Sql(sql, row.Select((v, i) => ("@v" + i, SqlType.ToSqlite(v))).ToDictionary(x => x.Item1, x => x.Item2));
    }

    void Modify(DataModificationStatement s)
    {
        binds = new();
        var (sql, target, spec) = Dml(s);
        ushort cmd = s is InsertStatement ? (ushort)0xC3 : s is UpdateStatement ? (ushort)0xC5 : (ushort)0xC4;
        long count;
        if (spec.OutputClause != null || spec.OutputIntoClause != null)
        {
            var elems = (spec.OutputClause ?? (OutputClause)null)?.SelectColumns ?? spec.OutputIntoClause.SelectColumns;
            var rs = Query(sql, binds, Hints(elems));
            count = rs.Rows.Count;
            if (spec.OutputIntoClause is { } into)
            {
                var intoTable = TableRef(into.IntoTable, false);
                var cols = into.IntoTableColumns.Count > 0 ? into.IntoTableColumns.Select(c => c.MultiPartIdentifier.Identifiers[^1].Value).ToList() : TableColumns(intoTable);
                InsertRows(intoTable, cols, rs.Rows);
            }
            else output.Add(rs);
        }
        else count = Sql(sql, binds);
        if (s is InsertStatement && count > 0 && target != null && HasIdentity(target))
            scopeIdentity = Scalar("SELECT last_insert_rowid()", null);
        Done(count, cmd);
    }

    List<string> TableColumns(string table)
    {
        var schema = table[..table.IndexOf('.')];
        var name = table[(table.IndexOf('.') + 1)..].Trim('"').Replace("\"\"", "\"");
        var cols = new List<string>();
        using var r = Cmd($"SELECT name FROM pragma_table_info(@t, @s)", new() { ["@t"] = name, ["@s"] = schema.Trim('"') }).ExecuteReader();
        while (r.Read()) cols.Add(r.GetString(0));
        return cols;
    }

    bool HasIdentity(string table)
    {
        var schema = table[..table.IndexOf('.')];
        var name = table[(table.IndexOf('.') + 1)..].Trim('"').Replace("\"\"", "\"");
        return Scalar($"SELECT count(*) FROM {schema}.sqlite_master WHERE type = 'table' AND name = @n COLLATE NOCASE AND sql LIKE '%AUTOINCREMENT%'", new() { ["@n"] = name }) is long n && n > 0;
    }

    // ---------------------------------------------------------------- transactions

    byte[] TranDescriptor => BitConverter.GetBytes(tranId);

    void BeginTran()
    {
        if (tranCount++ > 0) return;
        Sql("BEGIN");
        tranId++;
        output.Add(new EnvItem(8, TranDescriptor, Array.Empty<byte>()));
    }

    void CommitTran()
    {
        if (tranCount == 0) throw new SqlErr(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--tranCount > 0) return;
        Sql("COMMIT");
        output.Add(new EnvItem(9, Array.Empty<byte>(), TranDescriptor));
    }

    void RollbackTran(string savepoint)
    {
        if (tranCount == 0) throw new SqlErr(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (!string.IsNullOrEmpty(savepoint))
        {
            try { Sql("ROLLBACK TO " + Q(savepoint)); return; }
            catch (SqliteException) { } // not a savepoint: the transaction's name, roll back all
        }
        Sql("ROLLBACK");
        tranCount = 0;
        output.Add(new EnvItem(10, Array.Empty<byte>(), TranDescriptor));
    }

    /// <summary>TDS transaction manager request (SqlConnection.BeginTransaction, SqlTransaction.Commit/Rollback/Save).</summary>
    public List<object> TransactionRequest(int kind, string name)
    {
        output = new List<object>();
        InError = false;
        try
        {
            switch (kind)
            {
                case 5: BeginTran(); break;
                case 7: CommitTran(); break;
                case 8: if (string.IsNullOrEmpty(name)) { tranCount = Math.Min(tranCount, 1); RollbackTran(null); } else RollbackTran(name); break;
                case 9: Sql("SAVEPOINT " + Q(name)); break;
                default: throw new SqlErr(50000, $"The stand-in does not support transaction request {kind}.");
            }
        }
        catch (Exception e) { output.Add(ToSqlErr(e)); InError = true; }
        return output;
    }

    // ---------------------------------------------------------------- values the translation binds

    object Global(string name) => name.ToUpperInvariant() switch
    {
        "@@ROWCOUNT" => rowCount,
        "@@IDENTITY" => scopeIdentity,
        "@@TRANCOUNT" => (long)tranCount,
        "@@ERROR" => (long)(caught.Count > 0 ? caught.Peek().Number : 0),
        "@@SPID" => (long)spid,
        "@@VERSION" => "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (stand-in on SQLite)",
        "@@SERVERNAME" or "@@SERVICENAME" => "standin",
        "@@DATEFIRST" => dateFirst,
        "@@LANGUAGE" => "us_english",
        _ => throw new SqlErr(50000, $"The stand-in does not support {name}."),
    };

    object ErrorInfo(string function)
    {
        if (caught.Count == 0) return null;
        var e = caught.Peek();
        // ERROR_STATE and ERROR_LINE always give 1 here, while SQL Server gives the state and line
        // of the error.
        return function switch
        {
            "error_message" => e.Message,
            "error_number" => (long)e.Number,
            "error_severity" => (long)e.Class,
            "error_state" => 1L,
            "error_line" => 1L,
            _ => null,
        };
    }
}
