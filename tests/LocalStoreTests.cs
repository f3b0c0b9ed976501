/*
 * Exercises the local SQLite store by itself: the queue of pending queries kept in SPQUERY, how
 * that queue and the entity tables behave across DropTable and Initialization, and the generic
 * Repository calls in sync and async form. Each test starts from EmptyQueue, which runs
 * Initialization and then deletes every pending row, so queue counts start at zero whatever an
 * earlier test left behind.
 */
using DataAccess;
using EntitiesSQLite;
using Repositories;
using Xunit;

namespace Tests;

public class LocalStoreTests
{
    /// <summary>
    /// Initialization has to run first, because a store that has not been initialized reports a
    /// count of 0 even when rows are queued.
    /// </summary>
    static ManageSQLite EmptyQueue()
    {
        var store = new ManageSQLite();
        store.Initialization();
        store.GetRecordPendingData().ForEach(store.DeletePendingData);
        return store;
    }

    [Fact]
    public void PendingQueueKeepsEachQueryUntilDeleted()
    {
        var store = EmptyQueue();
        store.SetQuery(new SPQUERY { QUERY = "UPDATE A" });
        store.SetQuery(new SPQUERY { QUERY = "UPDATE A" });
        store.SetQuery(new SPQUERY { QUERY = "UPDATE B" });

        // Identical queries are kept as separate rows. Two "UPDATE A" calls plus one "UPDATE B"
        // give 3, and deleting the first returned row leaves one row of each.
        Assert.Equal(3, store.RecordPendingDataCount());
        var pending = store.GetRecordPendingData();
        store.DeletePendingData(pending[0]);
        Assert.Equal(["UPDATE A", "UPDATE B"], store.GetRecordPendingData().Select(x => x.QUERY));
        Assert.Equal(1, store.ExecuteScalar<int>("SELECT COUNT(*) FROM SPQUERY WHERE QUERY = ?", "UPDATE B"));
        Assert.Equal(["UPDATE A", "UPDATE B"], store.ExecuteScalars<string>("SELECT QUERY FROM SPQUERY ORDER BY QUERY"));
    }

    [Fact]
    public void CountIsZeroBeforeInitializationAndTheQueueSurvivesDropTable()
    {
        EmptyQueue().SetQuery(new SPQUERY { QUERY = "UPDATE C" });

        // A new ManageSQLite that has not been initialized counts 0, although the store above has
        // just queued "UPDATE C".
        Assert.Equal(0, new ManageSQLite().RecordPendingDataCount());
        var store = new ManageSQLite();
        store.DropTable();
        // After DropTable the TypeOfTask table no longer exists, so Count throws. Initialization
        // recreates it empty, and the queued "UPDATE C" row is still counted as 1.
        Assert.Throws<SQLite.SQLiteException>(() => new Repository<TypeOfTask>().Count());
        store.Initialization();
        Assert.Equal(1, store.RecordPendingDataCount());
        Assert.Equal(0, new Repository<TypeOfTask>().Count());
    }

    [Fact]
    public async Task RepositoryReadsAndWritesSyncAndAsync()
    {
        EmptyQueue();
        var repo = new Repository<TypeOfTask>();
        repo.DeleteAll();
        repo.InsertAll([new TypeOfTask { Label = "Sciage" }, new TypeOfTask { Label = "Panneaux" }]);
        var sawing = repo.Get(x => x.Label == "Sciage");
        sawing.Label = "Sciage long";
        repo.Update(sawing);
        Assert.Equal("Sciage long", repo.Get(sawing.Id).Label);
        Assert.Equal(["Panneaux", "Sciage long"], repo.Get<string>(orderBy: x => x.Label).Select(x => x.Label));
        repo.Delete(sawing);
        Assert.Equal(1, repo.Count());

        await repo.InsertAsync(new TypeOfTask { Label = "Pause" });
        var pause = await repo.GetAsync(x => x.Label == "Pause");
        pause.Label = "Pause repas";
        await repo.UpdateAsync(pause);
        Assert.Equal("Pause repas", (await repo.GetAsync(pause.Id)).Label);
        Assert.Equal(["Panneaux"], (await repo.GetAsync<int>(x => x.Id != pause.Id)).Select(x => x.Label));
        await repo.DeleteAsync(pause);
        Assert.Equal(1, await repo.CountAsync());
        Assert.Single(await repo.GetAsync());
    }
}
