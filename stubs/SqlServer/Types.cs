// Stand-in for SQL Server written for this project's tests and runs: column/variable types, the
// conversions between SQLite values, CLR values and TDS types, and the items a batch produces.
using System.Globalization;

namespace SqlServerStandIn;

enum TypeKind { Int, Bit, Decimal, Money, Float, DateTime, Date, Guid, Binary, String }

/// <summary>A T-SQL type as the stand-in keeps it; written into SQLite declared types as e.g. DECIMAL_18_2.</summary>
sealed record SqlType(string Name, TypeKind Kind, int Size, int P, int S)
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public bool IsString => Kind == TypeKind.String;
    public bool IsNumber => Kind is TypeKind.Int or TypeKind.Bit or TypeKind.Decimal or TypeKind.Money or TypeKind.Float;

    /// <summary>Parses "decimal(18,2)", "DECIMAL_18_2", "nvarchar_max", "INTEGER"; null for types that say nothing.</summary>
    public static SqlType Parse(string text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        var parts = text.ToLowerInvariant().Split(new[] { '_', '(', ')', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string n = parts[0];
        int Arg(int i, int dflt) => parts.Length > i && int.TryParse(parts[i], out var v) ? v : dflt;
        return n switch
        {
            "int" or "integer" => new(n, TypeKind.Int, 4, 0, 0),
            "bigint" => new(n, TypeKind.Int, 8, 0, 0),
            "smallint" => new(n, TypeKind.Int, 2, 0, 0),
            "tinyint" => new(n, TypeKind.Int, 1, 0, 0),
            "bit" => new(n, TypeKind.Bit, 1, 0, 0),
            "decimal" or "numeric" => new(n, TypeKind.Decimal, 17, Arg(1, 18), Arg(2, 0)),
            "money" or "smallmoney" => new(n, TypeKind.Money, 8, 19, 4),
            "float" or "real" or "double" => new(n, TypeKind.Float, 8, 0, 0),
            "datetime" or "smalldatetime" or "datetime2" or "datetimeoffset" => new(n, TypeKind.DateTime, 8, 0, 0),
            "date" => new(n, TypeKind.Date, 3, 0, 0),
            "uniqueidentifier" => new(n, TypeKind.Guid, 16, 0, 0),
            "varbinary" or "binary" or "image" or "timestamp" or "rowversion" or "blob" => new(n, TypeKind.Binary, 0, 0, 0),
            _ => new(n, TypeKind.String, 0, 0, 0),
        };
    }

    public static readonly SqlType Int = Parse("int"), BigInt = Parse("bigint"), NVarChar = Parse("nvarchar"),
        FloatT = Parse("float"), Binary = Parse("varbinary"), DateTimeT = Parse("datetime"), Identity = Parse("decimal_38_0");

    /// <summary>Type of a result column known only from its values (expressions without declared type).</summary>
    public static SqlType Infer(IEnumerable<object> values)
    {
        SqlType t = null;
        foreach (var v in values)
        {
            var vt = v switch { string => NVarChar, byte[] => Binary, double => FloatT, long l => l is >= int.MinValue and <= int.MaxValue ? Int : BigInt, _ => null };
            if (vt == null) continue;
            if (t == null || vt.Kind == TypeKind.String || vt.Kind == TypeKind.Binary || (vt == FloatT && t.Kind == TypeKind.Int) || (vt == BigInt && t == Int)) t = vt;
        }
        return t ?? Int;
    }

    public static DateTime ParseDate(object v) => v switch
    {
        DateTime d => d,
        long l when l >= 10000101 && l <= 99991231 => DateTime.ParseExact(l.ToString(Inv), "yyyyMMdd", Inv),
        string s when s.Length == 8 && s.All(char.IsDigit) => DateTime.ParseExact(s, "yyyyMMdd", Inv),
        string s => DateTime.Parse(s, Inv, DateTimeStyles.AllowWhiteSpaces),
        _ => throw new SqlErr(241, "Conversion failed when converting date and/or time from character string."),
    };

    /// <summary>A SQLite (or CLR) value as the client should read it for this type; null for NULL.</summary>
    public object ToClr(object v)
    {
        if (v == null || v is DBNull) return null;
        try
        {
            return Kind switch
            {
                TypeKind.Int => Size == 8 ? Convert.ToInt64(Num(v), Inv) : Size == 2 ? Convert.ToInt16(Num(v), Inv) : Size == 1 ? Convert.ToByte(Num(v), Inv) : (object)Convert.ToInt32(Num(v), Inv),
                TypeKind.Bit => v is string s ? s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1" : Convert.ToDouble(v, Inv) != 0,
                TypeKind.Decimal or TypeKind.Money => v is double d ? (decimal)d : Convert.ToDecimal(v, Inv),
                TypeKind.Float => Convert.ToDouble(v, Inv),
                TypeKind.DateTime => ParseDate(v),
                TypeKind.Date => ParseDate(v).Date,
                TypeKind.Guid => v is Guid g ? g : v is byte[] b ? new Guid(b) : Guid.Parse(v.ToString()),
                TypeKind.Binary => v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(Convert.ToString(v, Inv)),
                _ => v is byte[] bytes ? System.Text.Encoding.UTF8.GetString(bytes) : v is double dd ? dd.ToString("R", Inv) : v is bool bo ? (bo ? "1" : "0") : v is DateTime dt ? dt.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv) : Convert.ToString(v, Inv),
            };
        }
        catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException)
        {
            throw new SqlErr(245, $"Conversion failed when converting the value '{v}' to data type {Name}.");
        }
    }

    // Integer conversion truncates like CAST(x AS int) does for numbers.
    static object Num(object v) => v is double d ? Math.Truncate(d) : v is decimal m ? Math.Truncate(m) : v is string s && s.Contains('.') ? Math.Truncate(decimal.Parse(s, Inv)) : v;

    /// <summary>A CLR value as it is stored in SQLite (dates as ISO text, bools as 0/1, decimals as REAL, guids as text).</summary>
    public static object ToSqlite(object v) => v switch
    {
        null or DBNull => null,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
        bool b => b ? 1L : 0L,
        decimal m => (double)m,
        float f => (double)f,
        Guid g => g.ToString().ToUpperInvariant(),
        int or short or byte or long => Convert.ToInt64(v),
        _ => v,
    };

    /// <summary>Keeps a value in the shape its variable/column type asks for.</summary>
    public object Coerce(object sqliteValue) => ToSqlite(ToClr(sqliteValue));
}

sealed record Column(string Name, SqlType Type);
sealed record ResultSet(Column[] Cols, List<object[]> Rows);
sealed record DoneItem(long? Count, ushort Cmd);
sealed record EnvItem(byte Type, byte[] New, byte[] Old);
sealed record DatabaseItem(string New, string Old);

/// <summary>An error as the client sees it (SqlException.Number / Message).</summary>
sealed class SqlErr(int number, string message, byte cls = 16) : Exception(message)
{
    public int Number { get; } = number;
    public byte Class { get; } = cls;
}
