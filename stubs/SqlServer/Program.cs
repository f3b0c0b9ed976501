// Stand-in for the company's SQL Server (the ERP database), which cannot run on these machines:
// a TDS 7.4 endpoint on 127.0.0.1 that the real Microsoft.Data.SqlClient reaches, handing each
// T-SQL batch to SQLite. Usage: dotnet run --project stubs/SqlServer -- PORT [DATA.sql…]
using SqlServer;

int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
using var server = new SqlServerStandIn("Data Source=erp;Mode=Memory;Cache=Shared", port);
foreach (var file in args.Skip(1))
    server.Load(File.ReadAllText(file));
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{server.Port}");
await Task.Delay(Timeout.Infinite);
