// The back end as the terminal app uses it: the host's part (MAUI app and device, SQL Server
// stand-in loaded with data.sql), the app's start (settings, local store), then a few jobs.
using DataAccess;
using Entities;
using Repositories;
using SqlServer;
using Stubs;

var host = MauiHost.Start();
var link = new DataLink();
link.SetStream(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json")));
// The port is the part of Server after the comma: "host,1433" gives 1433.
using var erp = new SqlServerStandIn("Data Source=example;Mode=Memory;Cache=Shared", int.Parse(link.Server.Split(',')[1]));
erp.Load(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.sql")));
var store = new ManageSQLite();
// The local store is set up before any repository opens it.
store.Initialization();
Console.WriteLine($"Serveur : {link.Server}");

var barcodes = new BarcodeInfoRepo();
foreach (var code in new[] { "000123", "451200" })
{
    var info = barcodes.GetInformation(code);
    Console.WriteLine($"Code {info.Barcode} : {info.Type}, {info.Libelle} {info.Longueur}");
}

var tickings = new TickingRepo();
// The same badge each time. finish flips the start and end flags.
Ticking Ticking(bool finish) => new()
{
    Barcode = "000123", FullName = "Martin Dupont", Codes = "451200", CheckInTime = DateTime.Now,
    IsValid = true, IsStarted = !finish, IsFinish = finish, Device = Environment.MachineName,
};
Console.WriteLine($"Pointage d'entrée : {tickings.SetTicking(Ticking(false))}");
foreach (var ticking in tickings.GetActivityOfDay("000123"))
    Console.WriteLine($"  {ticking.CheckInTime:HH:mm:ss} {ticking.FullName} {ticking.Codes} début={ticking.IsStarted} fin={ticking.IsFinish}");

host.Online = false;
tickings.SetTicking(Ticking(true));
Console.WriteLine($"Réseau coupé, pointage de sortie : {store.RecordPendingDataCount()} requête(s) en attente");

host.Online = true;
// Pending queries are replayed in order. Each is removed only after SetQuerySQLServer returns, so
// an exception leaves it and the rest queued.
foreach (var pending in store.GetRecordPendingData())
{
    link.SetQuerySQLServer(pending.QUERY);
    store.DeletePendingData(pending);
}
Console.WriteLine($"Réseau rétabli : {store.RecordPendingDataCount()} requête(s) en attente, {tickings.GetActivityOfDay("000123").Count} pointage(s) du jour");
