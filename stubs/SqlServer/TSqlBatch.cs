using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer;

public enum SqlType { Bit, Int, Decimal, DateTime, NVarChar }
public record SqlColumn(string Name, SqlType Type, int Scale);
public record SqlResult(List<SqlColumn> Columns, List<object[]> Rows, int RowCount);
public record SqlError(int Number, byte Class, string Message);

/// <summary>
/// Runs a T-SQL batch on SQLite: each statement is rewritten into SQLite's dialect (TOP, INSERT
/// and DELETE without INTO/FROM, CONVERT and CAST, ISNULL, LEFT, LEN, FORMAT, DATEADD, GETDATE,
/// string +, 'True'/'False' bits, French date literals, procedures as tables), and each result
/// column gets the type SQL Server would give it. Dates are stored as sortable text.
/// </summary>
public sealed partial class TSqlBatch : IDisposable
{
    enum Kind { Word, Str, Num, Sym }
    record Tok(Kind Kind, string Text)
    {
        public string Name => Kind == Kind.Word ? Text.Trim('[', ']').ToUpperInvariant() : null;
    }

    static readonly object Gate = new();
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
    static readonly Dictionary<string, string> Renamed = new()
    {
        ["ISNULL"] = "IFNULL", ["LEN"] = "LENGTH", ["LEFT"] = "DXLEFT", ["FORMAT"] = "DXFORMAT", ["GETDATE"] = "DXGETDATE",
    };
    static readonly HashSet<string> Statements = ["SELECT", "INSERT", "UPDATE", "DELETE", "EXEC", "EXECUTE", "WITH", "CREATE", "DROP"];

    readonly string database;
    readonly SqliteConnection keeper;
    readonly Dictionary<string, List<(string Name, string Type)>> tables = new(StringComparer.OrdinalIgnoreCase);

    public TSqlBatch(string database, string schema)
    {
        this.database = database;
        keeper = new SqliteConnection(database);
        keeper.Open();
        using (var create = keeper.CreateCommand())
        {
            create.CommandText = schema;
            create.ExecuteNonQuery();
        }
        using var names = keeper.CreateCommand();
        names.CommandText = "SELECT name FROM sqlite_master WHERE type IN ('table', 'view')";
        foreach (var table in Read(names).Select(x => (string)x[0]).ToList())
        {
            using var info = keeper.CreateCommand();
            info.CommandText = $"PRAGMA table_info([{table}])";
            tables[table] = Read(info).Select(x => ((string)x[1], (string)x[2])).ToList();
        }
    }

    public void Dispose() => keeper.Dispose();

    public static List<object[]> Read(SqliteCommand command)
    {
        using var reader = command.ExecuteReader();
        return Read(reader);
    }

    static List<object[]> Read(SqliteDataReader reader)
    {
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        return rows;
    }

    /// <summary>
    /// One SqlResult per statement (Columns null for a statement that returns no rows); the batch
    /// stops at the first rejected statement, whose SqlError ends the list.
    /// </summary>
    public List<object> Run(string batch)
    {
        var results = new List<object>();
        lock (Gate)
        {
            using var connection = new SqliteConnection(database);
            connection.Open();
            Register(connection);
            try
            {
                foreach (var statement in Split(Tokenize(batch)))
                    results.Add(Execute(connection, statement));
            }
            catch (SqliteException ex)
            {
                results.Add(Classify(ex.Message));
            }
            catch (Exception ex) when (ex is FormatException or ArgumentException or InvalidOperationException)
            {
                results.Add(new SqlError(102, 15, "Incorrect syntax: " + ex.Message));
            }
        }
        return results;
    }

    static SqlError Classify(string message) => message switch
    {
        _ when message.Contains("constraint failed") => new(2627, 14, "Violation of constraint: " + message),
        _ when message.Contains("syntax error") || message.Contains("unrecognized token") || message.Contains("incomplete input") => new(102, 15, "Incorrect syntax: " + message),
        _ when message.Contains("no such table") => new(208, 16, "Invalid object name: " + message),
        _ when message.Contains("no such column") => new(207, 16, "Invalid column name: " + message),
        _ => new(245, 16, message),
    };

    SqlResult Execute(SqliteConnection connection, List<Tok> statement)
    {
        statement = Procedure(statement);
        int select = statement.FindIndex(x => x.Name == "SELECT");
        string limit = "";
        int first = select + 1 < statement.Count && statement[select + 1].Name == "DISTINCT" ? select + 2 : select + 1;
        if (select >= 0 && first + 1 < statement.Count && statement[first].Name == "TOP")
        {
            limit = " LIMIT " + statement[first + 1].Text;
            statement.RemoveRange(first, 2);
        }
        var used = statement.Where((x, i) => i > 0 && statement[i - 1].Name is "FROM" or "JOIN" or "INTO" or "UPDATE")
            .Select(x => x.Name).Where(x => x != null && tables.ContainsKey(x)).Distinct().ToList();

        using var command = connection.CreateCommand();
        command.CommandText = string.Join(" ", Rewrite(statement).Select(Emit)) + limit;
        using var reader = command.ExecuteReader();
        if (reader.FieldCount == 0)
            return new SqlResult(null, null, reader.RecordsAffected);
        var rows = Read(reader);
        var items = select < 0 ? new List<List<Tok>>() : SelectItems(statement, first);
        bool byName = items.Count != reader.FieldCount || items.Any(x => x.Last().Text == "*");
        var columns = new List<SqlColumn>();
        for (int i = 0; i < reader.FieldCount; i++)
        {
            var (name, type) = byName ? (reader.GetName(i), Lookup(used, reader.GetName(i))) : Describe(items[i], used);
            columns.Add(Column(name, type, rows.Select(x => x[i])));
        }
        return new SqlResult(columns, rows, rows.Count);
    }

    /// <summary>
    /// The select list, one token list per column, between SELECT [DISTINCT] and the FROM (or the
    /// end) of the statement's first SELECT.
    /// </summary>
    static List<List<Tok>> SelectItems(List<Tok> statement, int first)
    {
        int depth = 0, end = first;
        for (; end < statement.Count; end++)
        {
            depth += statement[end].Text == "(" ? 1 : statement[end].Text == ")" ? -1 : 0;
            if (depth == 0 && statement[end].Name is "FROM" or "WHERE" or "ORDER" or "GROUP" or "UNION")
                break;
        }
        return SplitAtDepth0(statement.GetRange(first, end - first), ",");
    }

    /// <summary>
    /// Name (alias, column, or none for an unnamed expression) and declared type of a column.
    /// </summary>
    (string, string) Describe(List<Tok> item, List<string> used)
    {
        string alias = null;
        if (item.Count >= 2 && item[^1].Kind == Kind.Word && (item[^2].Name == "AS" || item[^2].Kind == Kind.Word || item[^2].Text == ")"))
        {
            alias = item[^1].Text.Trim('[', ']');
            item = item.GetRange(0, item.Count - (item[^2].Name == "AS" ? 2 : 1));
        }
        bool isColumn = item.Count == 1 && item[0].Kind == Kind.Word || item.Count == 3 && item[1].Text == ".";
        return (alias ?? (isColumn ? item[^1].Text.Trim('[', ']') : ""), TypeOf(item, used));
    }

    string TypeOf(List<Tok> expression, List<string> used)
    {
        if (expression.Count == 1 && expression[0].Kind == Kind.Word || expression.Count == 3 && expression[1].Text == ".")
            return Lookup(used, expression[^1].Name);
        if (expression.Count < 3 || expression[1].Text != "(" || Match(expression, 1) != expression.Count - 1)
            return null;
        var inner = expression.GetRange(2, expression.Count - 3);
        switch (expression[0].Name)
        {
            case "CAST":
                int index = inner.FindLastIndex(x => x.Name == "AS");
                return string.Concat(inner.Skip(index + 1).Select(x => x.Text));
            case "CONVERT":
                return string.Concat(SplitAtDepth0(inner, ",")[0].Select(x => x.Text));
            case "ISNULL" or "SUM" or "MAX" or "MIN":
                var argument = SplitAtDepth0(inner, ",")[0];
                return TypeOf(argument[0].Name == "DISTINCT" ? argument.Skip(1).ToList() : argument, used);
            default:
                return null;
        }
    }

    string Lookup(List<string> used, string column) =>
        used.SelectMany(x => tables[x]).FirstOrDefault(x => string.Equals(x.Name, column, StringComparison.OrdinalIgnoreCase)).Type;

    static (SqlType, int) ParseType(string declared)
    {
        string type = declared.ToUpperInvariant();
        var scale = Regex.Match(type, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
        return type switch
        {
            "BIT" => (SqlType.Bit, 0),
            _ when type.Contains("INT") => (SqlType.Int, 0),
            _ when type.StartsWith("DECIMAL") || type.StartsWith("NUMERIC") => (SqlType.Decimal, scale.Success ? int.Parse(scale.Groups[1].Value) : 0),
            _ when type.StartsWith("FLOAT") || type.StartsWith("REAL") || type.StartsWith("MONEY") => (SqlType.Decimal, -1),
            _ when type.StartsWith("DATE") => (SqlType.DateTime, 0),
            _ => (SqlType.NVarChar, 0),
        };
    }

    /// <summary>
    /// A declared type, or else the values' own: integer → int, real → decimal, text → nvarchar.
    /// </summary>
    static SqlColumn Column(string name, string declared, IEnumerable<object> values)
    {
        var present = values.Where(x => x is not null and not DBNull).ToList();
        var (type, scale) = declared is { Length: > 0 } ? ParseType(declared)
            : present.Count > 0 && present.All(x => x is long l && l is >= int.MinValue and <= int.MaxValue) ? (SqlType.Int, 0)
            : present.Count > 0 && present.All(x => x is long or double) ? (SqlType.Decimal, -1)
            : (SqlType.NVarChar, 0);
        if (scale < 0)
            scale = present.Select(x => (decimal.GetBits(Convert.ToDecimal(x, Invariant))[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
        return new SqlColumn(name, type, scale);
    }
}
