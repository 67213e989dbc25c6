// Stand-in for SQL Server written for this project's tests and runs: T-SQL functions SQLite lacks,
// registered on each session's SQLite connection (dates are ISO text 'yyyy-MM-dd HH:mm:ss.fff').
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Functions
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static object N(object o) => o is DBNull ? null : o;
    static string Fmt(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
    static string Str(object v) => v switch { double d => d.ToString(Inv), byte[] b => System.Text.Encoding.UTF8.GetString(b), _ => Convert.ToString(v, Inv) };

    /// <summary>dateFirst gives the session's SET DATEFIRST (1 = Monday .. 7 = Sunday), which DATEPART(dw/wk) honour.</summary>
    public static void Register(SqliteConnection c, Func<long> dateFirst)
    {
        c.CreateFunction<object>("getdate", () => Fmt(DateTime.Now), false);
        c.CreateFunction<object>("getutcdate", () => Fmt(DateTime.UtcNow), false);
        c.CreateFunction<object>("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        c.CreateFunction<string, object, object, object>("dateadd", (p, n, d) => N(n) == null || N(d) == null ? null : Fmt(Add(p, Convert.ToDouble(n, Inv), SqlType.ParseDate(d))), true);
        c.CreateFunction<string, object, object, object>("datediff", (p, a, b) => N(a) == null || N(b) == null ? null : Diff(p, SqlType.ParseDate(a), SqlType.ParseDate(b)), true);
        c.CreateFunction<string, object, object>("datepart", (p, d) => N(d) == null ? null : DatePart(p, SqlType.ParseDate(d), (int)dateFirst()), true);
        c.CreateFunction<string, object, object>("datename", (p, d) => N(d) == null ? null : DateName(p, SqlType.ParseDate(d), (int)dateFirst()), true);
        c.CreateFunction<object, object>("tsql_len", s => N(s) == null ? null : (long)Str(s).TrimEnd(' ').Length, true);
        // CHARINDEX here always compares ordinally and ignores case, while SQL Server compares by
        // the collation of its operands.
        c.CreateFunction<object, object, object>("tsql_charindex", (f, s) => CharIndex(f, s, 1), true);
        c.CreateFunction<object, object, object, object>("tsql_charindex", (f, s, st) => CharIndex(f, s, Convert.ToInt32(st, Inv)), true);
        c.CreateFunction<object, object, object>("tsql_left", (s, n) => N(s) == null ? null : Str(s)[..Math.Min(Str(s).Length, Convert.ToInt32(n, Inv))], true);
        c.CreateFunction<object, object, object>("tsql_right", (s, n) => N(s) == null ? null : Str(s)[Math.Max(0, Str(s).Length - Convert.ToInt32(n, Inv))..], true);
        c.CreateFunction<object, object, object>("tsql_add", Add, true);
        c.CreateFunction<object, object>("tsql_str", s => N(s) == null ? null : Str(s), true);
        c.CreateFunction<object, object>("tsql_datetime", d => N(d) == null ? null : Fmt(SqlType.ParseDate(d)), true);
        c.CreateFunction<object, object>("tsql_date", d => N(d) == null ? null : Fmt(SqlType.ParseDate(d).Date), true);
        c.CreateFunction<object, object>("floor", d => N(d) == null ? null : d is long ? d : Math.Floor(Convert.ToDouble(d, Inv)), true);
        c.CreateFunction<object, object>("isnumeric", v => N(v) == null ? 0L : v is long or double || double.TryParse(Str(v).Trim(), NumberStyles.Any, Inv, out _) ? 1L : 0L, true);
        c.CreateFunction<object, object>("ceiling", d => N(d) == null ? null : d is long ? d : Math.Ceiling(Convert.ToDouble(d, Inv)), true);
    }

    static object CharIndex(object find, object s, int start)
    {
        if (N(find) == null || N(s) == null) return null;
        return (long)(Str(s).IndexOf(Str(find), Math.Max(start - 1, 0), StringComparison.OrdinalIgnoreCase) + 1);
    }

    /// <summary>T-SQL '+' on operands whose types the translation could not tell: strings concatenate, else numbers add.</summary>
    static object Add(object a, object b)
    {
        a = N(a); b = N(b);
        if (a == null || b == null) return null;
        if (a is string sa && b is string sb) return sa + sb;
        object x = Number(a), y = Number(b);
        return x is long l1 && y is long l2 ? (object)(l1 + l2) : Convert.ToDouble(x, Inv) + Convert.ToDouble(y, Inv);
    }

    /// <summary>
    /// A string that parses as a decimal, such as '1.5', is added as a double here, while SQL
    /// Server converts a string added to an int into int and fails on it with error 245.
    /// </summary>
    static object Number(object v) => v is not string s ? v
        : long.TryParse(s, NumberStyles.Integer, Inv, out var l) ? l
        : double.TryParse(s, NumberStyles.Float, Inv, out var d) ? d
        : throw new SqlErr(245, $"Conversion failed when converting the varchar value '{s}' to data type int.");

    /// <summary>
    /// Microsecond and nanosecond parts are not mapped and raise error 155 here, while SQL Server
    /// accepts them.
    /// </summary>
    static string Part(string p) => p.ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
        "dw" or "w" or "weekday" => "weekday", "isowk" or "isoww" or "iso_week" => "iso_week", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
        "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond",
        _ => throw new SqlErr(155, $"'{p}' is not a recognized datepart option."),
    };

    static DateTime Add(string p, double n, DateTime d) => Part(p) switch
    {
        "year" => d.AddYears((int)n), "quarter" => d.AddMonths(3 * (int)n), "month" => d.AddMonths((int)n),
        "week" => d.AddDays(7 * (int)n), "hour" => d.AddHours((int)n), "minute" => d.AddMinutes((int)n),
        "second" => d.AddSeconds((int)n), "millisecond" => d.AddMilliseconds((long)n), _ => d.AddDays((int)n),
    };

    /// <summary>DATEDIFF counts the boundaries crossed, like SQL Server.</summary>
    static long Diff(string p, DateTime a, DateTime b)
    {
        long Ticks(long unit) => b.Ticks / unit - a.Ticks / unit;
        // The result is a long, so large counts such as milliseconds over decades come back here,
        // while SQL Server's DATEDIFF returns int and raises an overflow error for them.
        return Part(p) switch
        {
            "year" => b.Year - a.Year,
            "quarter" => b.Year * 4 + (b.Month - 1) / 3 - a.Year * 4 - (a.Month - 1) / 3,
            "month" => b.Year * 12 + b.Month - a.Year * 12 - a.Month,
            "week" => (b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7,
            "hour" => Ticks(TimeSpan.TicksPerHour),
            "minute" => Ticks(TimeSpan.TicksPerMinute),
            "second" => Ticks(TimeSpan.TicksPerSecond),
            "millisecond" => Ticks(TimeSpan.TicksPerMillisecond),
            _ => (b.Date - a.Date).Days,
        };
    }

    /// <summary>Weekdays count from the DATEFIRST day: the position of a DayOfWeek (Sunday = 0) in the week, 0-based.</summary>
    static int InWeek(DayOfWeek w, int dateFirst) => ((int)w - dateFirst % 7 + 7) % 7;

    static long DatePart(string p, DateTime d, int dateFirst) => Part(p) switch
    {
        "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear,
        "week" => (d.DayOfYear + InWeek(new DateTime(d.Year, 1, 1).DayOfWeek, dateFirst) - 1) / 7 + 1,
        "weekday" => InWeek(d.DayOfWeek, dateFirst) + 1, "iso_week" => ISOWeek.GetWeekOfYear(d), "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second,
        "millisecond" => d.Millisecond, _ => d.Day,
    };

    /// <summary>DATENAME in us_english, the language of a default SQL login.</summary>
    static string DateName(string p, DateTime d, int dateFirst) => Part(p) switch
    {
        "weekday" => d.DayOfWeek.ToString(), "month" => Inv.DateTimeFormat.GetMonthName(d.Month),
        _ => DatePart(p, d, dateFirst).ToString(Inv),
    };
}
