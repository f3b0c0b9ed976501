using DataAccess;
using Microsoft.Data.Sqlite;
using SqlServer;
using Stubs;

namespace Tests;

/// <summary>
/// The SQL Server stand-in over an in-memory database that the tests fill themselves, and the
/// MAUI host stand-in, both started once for the run.
/// </summary>
static class Erp
{
    const string Database = "Data Source=erp-tests;Mode=Memory;Cache=Shared";
    static readonly SqlServerStandIn Server = new(Database);

    public static MauiHost Host { get; private set; }

    public static string Settings(string connectionString = null) =>
        $$"""{"Sites":[{"Name":"Atelier","ConnectionString":"Data Source=atelier"},{"Name":"IXRERA","ConnectionString":"{{connectionString ?? $"Data Source=127.0.0.1,{Server.Port};Initial Catalog=ERP;User ID=terminal;Password=pointeuse;Encrypt=False"}}"}]}""";

    /// <summary>
    /// What the app does at its start, on the calling thread: network on, settings read, local
    /// store created.
    /// </summary>
    public static DataLink Connect()
    {
        Host = MauiHost.Start();
        Host.Online = true;
        var link = new DataLink();
        link.SetStream(Settings());
        new ManageSQLite().Initialization();
        return link;
    }

    /// <summary>
    /// Runs SQL straight on the stand-in's database, values as parameters @p0, @p1…
    /// </summary>
    public static List<object[]> Sql(string sql, params object[] values)
    {
        using var connection = new SqliteConnection(Database);
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        for (int i = 0; i < values.Length; i++)
            command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
        return TSqlBatch.Read(command);
    }

    public static void Clear(params string[] tables)
    {
        foreach (var table in tables)
            Sql($"DELETE FROM {table}");
    }

    /// <summary>
    /// Runs the calls offline with the local queue's table dropped, so that the data link can
    /// store no write; the app's start is done again after.
    /// </summary>
    public static T WithNoLocalQueue<T>(Func<T> calls)
    {
        Host.Online = false;
        new ManageSQLite().Database.Execute("DROP TABLE SPQUERY");
        try
        {
            return calls();
        }
        finally
        {
            Connect();
        }
    }

    public static List<string> Pending() =>
        new ManageSQLite().GetRecordPendingData().Select(x => x.QUERY).ToList();

    public static void ClearPending()
    {
        var store = new ManageSQLite();
        store.GetRecordPendingData().ForEach(store.DeletePendingData);
    }
}
