/*
 * Tests the data link against the server that Erp.Connect sets up. It covers picking the site and
 * server from settings, the connectivity check and its IsBusy changes, and writes that run on the
 * server or wait in the pending queue. It also covers how server and local-store errors reach the
 * caller, mapping columns onto properties, and dispatching work to the main thread.
 */
using System.Net;
using System.Net.Sockets;
using CommunityToolkit.Mvvm.Messaging;
using DataAccess;
using DevExpress.Maui.Core.Internal;
using Entities;
using Microsoft.Data.SqlClient;
using Stubs;
using Xunit;

namespace Tests;

public class DataLinkTests
{
    [Fact]
    public void SettingsPickTheIxreraSiteAndNameItsServer()
    {
        var link = Erp.Connect();
        Assert.Equal("IXRERA", link.Config.CurrentSite.Name);
        Assert.StartsWith("127.0.0.1,", link.Server);

        link.SetStream(Erp.Settings("Initial Catalog=ERP;Data Source=srv-erp"));
        Assert.Equal("srv-erp", link.Server);
        Assert.Throws<InvalidOperationException>(() => new DataLink().SetStream("""{"Sites":[{"Name":"Atelier"}]}"""));
        // Connects again so later tests start from the default settings rather than srv-erp.
        Erp.Connect();
    }

    [Fact]
    public void ConnectivityFollowsTheNetworkAndTheServerAndRaisesIsBusy()
    {
        Erp.Connect();
        var busy = new List<bool>();
        var viewModel = Erp.Host.Page.ViewModel;
        viewModel.PropertyChanged += (s, e) => busy.Add(viewModel.IsBusy);
        Assert.True(DataLink.TestConnectivity());
        // A tracked check raises IsBusy true and then false. With checkbusy false nothing more is
        // raised, so the count stays at 2.
        Assert.Equal([true, false], busy);
        Assert.True(DataLink.TestConnectivity(checkbusy: false));
        Assert.Equal(2, busy.Count);

        Erp.Host.Online = false;
        Assert.False(DataLink.TestConnectivity());

        // Starting and stopping a listener frees a loopback port with nothing on it, so a
        // connection there fails within the 2-second timeout.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        var link = Erp.Connect();
        link.SetStream(Erp.Settings($"Data Source=127.0.0.1,{port};Encrypt=False;Connect Timeout=2"));
        Assert.False(DataLink.TestConnectivity());
        // The host is still offline, so the default settings give false too. Setting
        // DataLink.Connected then makes the check pass.
        link.SetStream(Erp.Settings());
        Assert.False(DataLink.TestConnectivity());
        DataLink.Connected = true;
        Assert.True(DataLink.TestConnectivity());
    }

    [Fact]
    public void WritesRunOnTheServerOrWaitInTheLocalQueue()
    {
        var link = Erp.Connect();
        var generic = new DataLinkGeneric<Absence>();
        Erp.Clear("PEAbsence");
        Erp.ClearPending();

        link.SetQuerySQLServer("INSERT INTO PEAbsence (Tiers) VALUES ('A')");
        Assert.True(generic.ExecuteQueryToSqlServer("INSERT INTO PEAbsence (Tiers) VALUES ('B')"));
        Assert.Equal(["A", "B"], Erp.Sql("SELECT Tiers FROM PEAbsence ORDER BY Tiers").Select(x => x[0]));

        // Offline, both write paths report success but put the statement text in the pending
        // queue, in order, and the table keeps only A and B.
        Erp.Host.Online = false;
        link.SetQuerySQLServer("INSERT INTO PEAbsence (Tiers) VALUES ('C')");
        Assert.True(generic.ExecuteQueryToSqlServer("INSERT INTO PEAbsence (Tiers) VALUES ('D')"));
        Assert.Equal(["INSERT INTO PEAbsence (Tiers) VALUES ('C')", "INSERT INTO PEAbsence (Tiers) VALUES ('D')"], Erp.Pending());
        Assert.Equal(2, Erp.Sql("SELECT Tiers FROM PEAbsence").Count);
        Erp.Host.Online = true;
    }

    [Fact]
    public void ServerErrorsOfClass16ReachTheCaller()
    {
        var link = Erp.Connect();
        Erp.ClearPending();
        // Class 16 errors, such as an unknown table or column, are thrown to the caller, and
        // nothing is queued.
        Assert.Equal(16, Assert.Throws<SqlException>(() => link.SetQuerySQLServer("UPDATE NOPE SET A = 1")).Class);
        Assert.Equal(16, Assert.Throws<SqlException>(() => new DataLinkGeneric<Absence>().ExecuteQueryToSqlServer("UPDATE PEAbsence SET Nope = 1")).Class);
        Assert.Empty(Erp.Pending());
    }

    [Fact]
    public void AFailedWriteIsQueuedOnceThenDropped()
    {
        var link = Erp.Connect();
        var generic = new DataLinkGeneric<Absence>();
        Erp.Clear("SPLOTSCIAGE");
        Erp.ClearPending();
        Erp.Sql("INSERT INTO SPLOTSCIAGE (PALETTE) VALUES ('P1')");
        const string duplicate = "INSERT INTO SPLOTSCIAGE (PALETTE) VALUES ('P1')";

        // The repeated insert fails on the server. Each write path queues the failing statement
        // once, and a second identical failure on the same path adds nothing.
        // ExecuteQueryToSqlServer gives true when it queues and false when it does not.
        link.SetQuerySQLServer(duplicate);
        Assert.Single(Erp.Pending());
        link.SetQuerySQLServer(duplicate);
        Assert.Single(Erp.Pending());

        Assert.True(generic.ExecuteQueryToSqlServer(duplicate));
        Assert.False(generic.ExecuteQueryToSqlServer(duplicate));
        Assert.Equal([duplicate, duplicate], Erp.Pending());
    }

    class Recipient { public string Message; }

    [Fact]
    public void WhenTheLocalStoreFailsTooTheUserIsWarned()
    {
        var link = Erp.Connect();
        var recipient = new Recipient();
        WeakReferenceMessenger.Default.Register<Recipient, DataAccessMessage>(recipient, (r, m) => r.Message = m.MessageContent);
        try
        {
            // Inside WithNoLocalQueue, the failed write cannot be queued either. So a
            // DataAccessMessage warns the user and ExecuteQueryToSqlServer returns false.
            Assert.False(Erp.WithNoLocalQueue(() =>
            {
                link.SetQuerySQLServer("INSERT INTO PEAbsence (Tiers) VALUES ('E')");
                Assert.Equal("Erreur d'accès à la base de données.", recipient.Message);
                return new DataLinkGeneric<Absence>().ExecuteQueryToSqlServer("INSERT INTO PEAbsence (Tiers) VALUES ('E')");
            }));
        }
        finally
        {
            // Unregistering in finally stops the recipient from catching messages in other tests,
            // even when an assert fails.
            WeakReferenceMessenger.Default.UnregisterAll(recipient);
        }
    }

    public class Mapped
    {
        public string Name { get; set; } = "sans nom";
        public decimal Quantity { get; set; }
        public string Label { get; set; } = "sans libellé";
        public bool NeedUpdate { get; set; }
    }

    [Fact]
    public void ReadsFillPropertiesByNameOrGiveNothingOffline()
    {
        var link = Erp.Connect();
        Erp.Clear("GPTERMINAUX");
        // Aliases differ from property names only in case (name, QUANTITY, needupdate), so
        // matching ignores case. The NULL MAXPAL leaves Label at "sans libellé", and NUM 7 arrives
        // as decimal 7.
        Erp.Sql("INSERT INTO GPTERMINAUX (TERMINAL, NUM, MAXPAL, NEEDUPDATE) VALUES ('T1', 7, NULL, 1), ('T2', 8, 'P9', 0)");
        const string query = "SELECT TERMINAL AS name, NUM AS QUANTITY, MAXPAL AS Label, NEEDUPDATE AS needupdate FROM GPTERMINAUX ORDER BY TERMINAL";
        var generic = new DataLinkGeneric<Mapped>();

        var rows = generic.ReadTable(query);
        Assert.Equal(["T1", "T2"], rows.Select(x => x.Name));
        Assert.Equal([7m, 8m], rows.Select(x => x.Quantity));
        Assert.Equal(["sans libellé", "P9"], rows.Select(x => x.Label));
        Assert.True(rows[0].NeedUpdate);
        Assert.Equal("T1", generic.ReadUniqueData(query).Name);
        Assert.Equal(2, link.GetDataTable(query).Rows.Count);
        Assert.Equal("T1", link.ReadUniqueData(query));
        // A query with an unknown column makes both reads return null instead of throwing.
        Assert.Null(generic.ReadTable("SELECT NOPE FROM GPTERMINAUX"));
        Assert.Null(link.ReadUniqueData("SELECT NOPE FROM GPTERMINAUX"));

        // Offline, reads give null or an empty table, unless force is passed, which still reads
        // the rows.
        Erp.Host.Online = false;
        Assert.Null(generic.ReadTable(query));
        Assert.Null(generic.ReadUniqueData(query));
        Assert.Equal("T1", generic.ReadUniqueData(query, force: true).Name);
        Assert.Empty(link.GetDataTable(query).Rows);
        Erp.Host.Online = true;
    }

    [Fact]
    public void RunSafeRunsInlineOnTheMainThreadAndDispatchesFromAnother()
    {
        var host = MauiHost.Start();
        var ran = new List<string>();
        // On the main thread RunSafe runs the action at once. From a worker it only queues the
        // action, which runs when the host calls RunPending.
        Assert.True(ThreadUtils.IsMainThread);
        ThreadUtils.RunSafe(() => ran.Add("main"));
        bool workerIsMain = true;
        var worker = new Thread(() =>
        {
            workerIsMain = ThreadUtils.IsMainThread;
            ThreadUtils.RunSafe(() => ran.Add("worker"));
        });
        worker.Start();
        worker.Join();
        Assert.False(workerIsMain);
        Assert.Equal(["main"], ran);
        host.RunPending();
        Assert.Equal(["main", "worker"], ran);
    }
}
