/*
 * Runs T-SQL on SQLite. Tokenize splits a batch into tokens, and Split cuts it at top-level
 * semicolons. Procedure turns calls into table statements, and Rewrite changes each statement into
 * SQLite syntax. CAST and CONVERT become calls to DXCONVERT. Register binds the SQL Server
 * functions on each SQLite connection.
 */
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer;

public sealed partial class TSqlBatch
{
    const string Canonical = "yyyy-MM-dd HH:mm:ss.FFF";

    static List<Tok> Tokenize(string sql)
    {
        var tokens = new List<Tok>();
        static bool IsWord(char c) => char.IsLetterOrDigit(c) || c is '_' or '@' or '#' or '$' or '\u00A0';
        for (int i = 0; i < sql.Length;)
        {
            char c = sql[i];
            int start = i;
            if (c is ' ' or '\t' or '\r' or '\n')
                i++;
            else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                i = sql.IndexOf('\n', i) is var end && end < 0 ? sql.Length : end;
            else if (c == '\'' || (c is 'N' or 'n') && i + 1 < sql.Length && sql[i + 1] == '\'')
            {
                var text = new StringBuilder();
                for (i += c == '\'' ? 1 : 2; i < sql.Length; i++)
                {
                    if (sql[i] == '\'' && i + 1 < sql.Length && sql[i + 1] == '\'')
                        text.Append(sql[++i]);
                    else if (sql[i] == '\'')
                        break;
                    else
                        text.Append(sql[i]);
                }
                if (i++ >= sql.Length)
                    throw new FormatException("Unclosed quotation mark after the character string '" + text + "'.");
                tokens.Add(new Tok(Kind.Str, text.ToString()));
            }
            else if (c == '[')
            {
                i = sql.IndexOf(']', i) + 1;
                if (i == 0)
                    throw new FormatException("Unclosed bracket.");
                tokens.Add(new Tok(Kind.Word, sql[start..i]));
            }
            else if (char.IsDigit(c))
            {
                while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                tokens.Add(new Tok(Kind.Num, sql[start..i]));
            }
            else if (IsWord(c))
            {
                while (i < sql.Length && IsWord(sql[i])) i++;
                tokens.Add(new Tok(Kind.Word, sql[start..i]));
            }
            else
            {
                i += i + 1 < sql.Length && sql.Substring(i, 2) is "<=" or ">=" or "<>" or "!=" or "||" ? 2 : 1;
                tokens.Add(new Tok(Kind.Sym, sql[start..i]));
            }
        }
        return tokens;
    }

    static IEnumerable<List<Tok>> Split(List<Tok> tokens) => SplitAtDepth0(tokens, ";").Where(x => x.Count > 0);

    static List<List<Tok>> SplitAtDepth0(List<Tok> tokens, string separator)
    {
        var parts = new List<List<Tok>> { new() };
        int depth = 0;
        foreach (var token in tokens)
        {
            depth += token.Text == "(" ? 1 : token.Text == ")" ? -1 : 0;
            if (depth == 0 && token.Kind == Kind.Sym && token.Text == separator)
                parts.Add([]);
            else
                parts[^1].Add(token);
        }
        return parts;
    }

    /// <summary>
    /// Index of the parenthesis that closes the one at open.
    /// </summary>
    static int Match(List<Tok> tokens, int open)
    {
        for (int i = open, depth = 0; i < tokens.Count; i++)
        {
            depth += tokens[i].Text == "(" ? 1 : tokens[i].Text == ")" ? -1 : 0;
            if (depth == 0)
                return i;
        }
        throw new FormatException("Incorrect syntax near '('.");
    }

    /// <summary>
    /// A procedure is the table of its name: EXEC name @A=x, @B=y records a row (A, B); a call
    /// with positional arguments returns the rows whose first columns hold those arguments.
    /// </summary>
    List<Tok> Procedure(List<Tok> statement)
    {
        // No procedure body ever runs here, unlike SQL Server. The procedure name is used only as
        // a table name.
        bool exec = statement[0].Name is "EXEC" or "EXECUTE";
        if (!exec && (statement[0].Kind != Kind.Word || Statements.Contains(statement[0].Name)))
            return statement;
        var call = statement.Skip(exec ? 1 : 0).SkipWhile(x => x.Name == "DBO" || x.Text == ".").ToList();
        string name = call[0].Text;
        var arguments = call.Count > 1 ? SplitAtDepth0(call.GetRange(1, call.Count - 1), ",") : [];
        string sql;
        if (exec)
            sql = $"INSERT INTO {name} ({string.Join(", ", arguments.Select(x => x[0].Text.TrimStart('@')))}) VALUES ({string.Join(", ", arguments.Select(x => Text(x.Skip(2))))})";
        else
        {
            var columns = tables.TryGetValue(name, out var table) ? table : throw new InvalidOperationException($"Could not find stored procedure '{name}'.");
            sql = $"SELECT * FROM {name}" + string.Concat(arguments.Select((x, i) => (i == 0 ? " WHERE " : " AND ") + columns[i].Name + " = " + Text(x)));
        }
        return Tokenize(sql);
    }

    static string Text(IEnumerable<Tok> tokens) => string.Join(" ", tokens.Select(Emit));

    static string Emit(Tok token) => token.Kind == Kind.Str ? "'" + token.Text.Replace("'", "''") + "'" : token.Text;

    static string Affinity(string type) => ParseType(type).Item1 switch
    {
        SqlType.Bit or SqlType.Int => "INTEGER",
        SqlType.Decimal => "REAL",
        _ => "TEXT",
    };

    /// <summary>
    /// The T-SQL of one statement in SQLite's dialect.
    /// </summary>
    static List<Tok> Rewrite(List<Tok> t)
    {
        var o = new List<Tok>();
        for (int i = 0; i < t.Count; i++)
        {
            var token = t[i];
            string name = token.Name;
            bool call = i + 1 < t.Count && t[i + 1].Text == "(";
            if (call && name is "CAST" or "CONVERT")
            {
                int close = Match(t, i + 1);
                var inner = t.GetRange(i + 2, close - i - 2);
                List<Tok> type, value, style = null;
                if (name == "CAST")
                {
                    int index = inner.FindLastIndex(x => x.Name == "AS");
                    (value, type) = (inner[..index], inner[(index + 1)..]);
                }
                else
                {
                    var parts = SplitAtDepth0(inner, ",");
                    (type, value, style) = (parts[0], parts[1], parts.Count > 2 ? parts[2] : null);
                }
                string typeName = string.Concat(type.Select(x => x.Text)).ToUpperInvariant();
                o.AddRange([new(Kind.Sym, "CAST"), new(Kind.Sym, "("), new(Kind.Sym, "DXCONVERT"), new(Kind.Sym, "("), new(Kind.Str, typeName), new(Kind.Sym, ",")]);
                o.AddRange(Rewrite(value));
                if (style != null)
                    o.AddRange([new(Kind.Sym, ","), .. Rewrite(style)]);
                o.AddRange([new(Kind.Sym, ")"), new(Kind.Sym, "AS"), new(Kind.Sym, Affinity(typeName)), new(Kind.Sym, ")")]);
                i = close;
            }
            else if (call && name == "DATEADD")
            {
                o.AddRange([token, t[i + 1], new(Kind.Str, t[i + 2].Text)]);
                i += 2;
            }
            else if (call && Renamed.TryGetValue(name, out var renamed))
                o.Add(new(Kind.Word, renamed));
            else if (name == "DBO" && i + 1 < t.Count && t[i + 1].Text == ".")
                i++;
            else if (name == "INSERT" && i + 1 < t.Count && t[i + 1].Name != "INTO" || name == "DELETE" && i + 1 < t.Count && t[i + 1].Name != "FROM")
                o.AddRange([token, new(Kind.Word, name == "INSERT" ? "INTO" : "FROM")]);
            else if (token.Text == "+" && (t[i - 1].Kind == Kind.Str || t[i + 1].Kind == Kind.Str))
                o.Add(new(Kind.Sym, "||"));
            else if (token.Kind == Kind.Str)
                o.Add(Literal(token.Text));
            else
                o.Add(token);
        }
        return o;
    }

    [GeneratedRegex(@"^(\d{2})/(\d{2})/(\d{4})(?: (\d{2}):(\d{2}):(\d{2}))?$")]
    private static partial Regex FrenchDate();

    /// <summary>
    /// 'True' and 'False' are bits; a date written day first (as a French login reads it) is
    /// stored as sortable text.
    /// </summary>
    static Tok Literal(string text)
    {
        // Any 'True' or 'False' literal becomes 1 or 0, and a dd/MM/yyyy literal is reordered,
        // whatever the session's language or DATEFORMAT. SQL Server keeps such strings as text
        // until a conversion needs them, and then reads dates by those settings.
        if (text.Equals("True", StringComparison.OrdinalIgnoreCase) || text.Equals("False", StringComparison.OrdinalIgnoreCase))
            return new(Kind.Num, text.Length == 4 ? "1" : "0");
        if (FrenchDate().Match(text) is { Success: true } m)
        {
            int Part(int group) => m.Groups[group].Success ? int.Parse(m.Groups[group].Value) : 0;
            return new(Kind.Str, new DateTime(Part(3), Part(2), Part(1), Part(4), Part(5), Part(6)).ToString(Canonical, Invariant));
        }
        return new(Kind.Str, text);
    }

    public static bool ToBool(object value) => value switch
    {
        string text => text == "1" || text.Equals("True", StringComparison.OrdinalIgnoreCase),
        _ => Convert.ToDouble(value, Invariant) != 0,
    };

    public static DateTime ToDate(object value) => value is string text
        ? DateTime.Parse(text, Invariant)
        : throw new FormatException("Conversion failed when converting to datetime.");

    public static string ToText(object value) => Convert.ToString(value, Invariant);

    static object Nullable(object value) => value is DBNull ? null : value;

    /// <summary>
    /// CONVERT and CAST: int truncates or parses, decimal rounds to its scale, date and datetime
    /// give sortable text, text takes style 22 (US "MM/dd/yy hh:mm:ss AM") for a date.
    /// </summary>
    static object ConvertTo(object[] arguments)
    {
        string type = (string)arguments[0];
        object value = Nullable(arguments[1]);
        if (value == null)
            return null;
        var (kind, scale) = ParseType(type);
        string text = ToText(value).Trim();
        switch (kind)
        {
            case SqlType.Int or SqlType.Bit:
                if (value is double number)
                    return (long)Math.Truncate(number);
                return long.TryParse(text, NumberStyles.Integer, Invariant, out long integer) ? integer
                    : throw new InvalidOperationException($"Conversion failed when converting the value '{text}' to data type int.");
            // A decimal comes back as a double rounded to its scale, not as SQL Server's exact
            // decimal, so long values can lose digits.
            case SqlType.Decimal:
                return double.TryParse(text, NumberStyles.Float, Invariant, out double real) ? (scale >= 0 ? Math.Round(real, scale) : real)
                    : throw new InvalidOperationException($"Error converting data type nvarchar '{text}' to numeric.");
            case SqlType.DateTime:
                return ToDate(value).ToString(type.StartsWith("DATETIME") ? Canonical : "yyyy-MM-dd", Invariant);
            default:
                bool isDate = value is string && DateTime.TryParseExact(text, ["yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd"], Invariant, DateTimeStyles.None, out _);
                // Only style 22 is applied here. Any other CONVERT style gives the text unchanged,
                // whereas SQL Server formats by many styles.
                return arguments.Length > 2 && Convert.ToInt32(arguments[2]) == 22 && isDate
                    ? ToDate(value).ToString("MM/dd/yy hh:mm:ss tt", CultureInfo.GetCultureInfo("en-US"))
                    : text;
        }
    }

    static string DateAdd(string unit, long count, object date)
    {
        DateTime value = ToDate(date);
        // Only units from year down to second are known here. Quarter, week, millisecond and the
        // other parts SQL Server accepts throw instead.
        return (unit.ToLowerInvariant() switch
        {
            "year" or "yy" or "yyyy" => value.AddYears((int)count),
            "month" or "mm" or "m" => value.AddMonths((int)count),
            "day" or "dd" or "d" => value.AddDays(count),
            "hour" or "hh" => value.AddHours(count),
            "minute" or "mi" or "n" => value.AddMinutes(count),
            "second" or "ss" or "s" => value.AddSeconds(count),
            _ => throw new InvalidOperationException($"'{unit}' is not a recognized dateadd option."),
        }).ToString(Canonical, Invariant);
    }

    /// <summary>
    /// The text of an RTF string: groups of destinations dropped, \par as a line break, \'hh
    /// as its character, other control words removed.
    /// </summary>
    static string RtfToPlain(string rtf)
    {
        if (rtf == null || !rtf.TrimStart().StartsWith(@"{\rtf"))
            return rtf;
        string text = Regex.Replace(rtf, @"\{\\(\*|fonttbl|colortbl|stylesheet|info)[^{}]*(\{[^{}]*\}[^{}]*)*\}", "");
        text = Regex.Replace(text, @"\\par[d]?\b ?", "\n");
        text = Regex.Replace(text, @"\\'([0-9a-fA-F]{2})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
        text = Regex.Replace(text, @"\\[a-zA-Z]+-?\d* ?", "");
        return text.Replace("{", "").Replace("}", "").Trim('\r', '\n');
    }

    static void Register(SqliteConnection connection)
    {
        connection.CreateFunction("DXCONVERT", (Func<object[], object>)ConvertTo);
        connection.CreateFunction("DXGETDATE", () => DateTime.Now.ToString(Canonical, Invariant));
        connection.CreateFunction("DXLEFT", (object text, long count) => Nullable(text) is { } value ? ToText(value)[..(int)Math.Min(count, ToText(value).Length)] : null);
        connection.CreateFunction("DXFORMAT", (object date, string format, string culture) =>
            Nullable(date) is { } value ? ToDate(value).ToString(format, CultureInfo.GetCultureInfo(culture)) : null);
        connection.CreateFunction("DATEADD", (string unit, long count, object date) => Nullable(date) is { } value ? DateAdd(unit, count, value) : null);
        // Always gives dbo, whereas SQL Server gives the database user of the session.
        connection.CreateFunction("USER_NAME", () => "dbo");
        connection.CreateFunction("RtfToPlain", (object rtf) => RtfToPlain(Nullable(rtf) as string));
        connection.CreateAggregate("ConcatPipe", (string)null, (string joined, object value) =>
            Nullable(value) is { } text ? joined == null ? ToText(text) : joined + "|" + ToText(text) : joined, joined => joined);
    }
}
