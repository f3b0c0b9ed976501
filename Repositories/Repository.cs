/*
 * Generic SQLite table access through sqlite-net for any entity type that has a parameterless
 * constructor. Each instance takes a synchronous and an asynchronous connection from a new
 * ManageSQLite. The plain methods pass straight through to the blocking connection, and the Async
 * methods to the async one. Server-facing repositories derive from it to mirror server data
 * locally, as ButtonRepo does with DeleteAll followed by InsertAll.
 */
using DataAccess;
using System.Linq.Expressions;

namespace Repositories;

using SQLite;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using System.Linq;

public class Repository<T> : IRepository<T> where T : class, new()
{
    private readonly SQLiteAsyncConnection databaseAsync;
    /// <summary>
    /// The synchronous methods use this connection with no null check, so they depend on
    /// ManageSQLite providing it.
    /// </summary>
    private readonly SQLiteConnection? database;
    public Repository()
    {
        ManageSQLite manageSQLite = new ManageSQLite();
        databaseAsync = manageSQLite.DatabaseAsync;
        database = manageSQLite.Database;
    }

    /// <inheritdoc/>
    public List<T> Get()
    {
            return database.Table<T>().ToList();
    }

    /// <inheritdoc/>
    public List<T> Get<TValue>(Expression<Func<T, bool>> predicate = null, Expression<Func<T, TValue>> orderBy = null)
    {
        // The TableQuery is composed lazily: Where and OrderBy are translated into SQL, and
        // nothing runs until ToList.
        TableQuery<T> query = database.Table<T>();
        if (predicate != null)
        {
            query = query.Where(predicate);
        }
        if (orderBy != null)
        {
            query = query.OrderBy(orderBy);
        }

        return query.ToList();
    }

    /// <inheritdoc/>
    public T Get(int id)
    {
            // Find by primary key returns null when no row has that id.
            return database.Find<T>(id);
    }

    /// <inheritdoc/>
    public T Get(Expression<Func<T, bool>> predicate)
    {
            // Returns the first row matching the predicate, or null when none does.
            return database.Find<T>(predicate);
    }

    /// <inheritdoc/>
    public List<T> GetMany(Expression<Func<T, bool>> predicate)
    {
            return database.Table<T>().Where(predicate).ToList();
    }

    /// <inheritdoc/>
    public TableQuery<T> AsQueryable()
    {
        // Returns the query unexecuted, so callers can add further clauses before running it.
        return database.Table<T>();
    }
    /// <inheritdoc/>
    public int Insert(T entity)
    {
            return database.Insert(entity);
    }

    /// <inheritdoc/>
    public int InsertAll(List<T> entities)
    {
            // sqlite-net runs InsertAll in one transaction by default and returns the number of
            // rows inserted.
            return database.InsertAll(entities);
    }

    /// <inheritdoc/>
    public int Update(T entity)
    {
            // Update locates the row by T's primary key and returns the number of rows changed,
            // which is 0 when no row matched.
            return database.Update(entity);
    }

    /// <inheritdoc/>
    public int Delete(T entity)
    {
            // Delete also works through the primary key, so the entity must carry a key value.
            return database.Delete(entity);
    }

    /// <inheritdoc/>
    public void DeleteAll()
    {
            // Removes every row of T's table, but the table itself remains.
            database.DeleteAll<T>();
    }

    /// <inheritdoc/>
    public int Count()
    {
        // The count is computed in SQL, without loading any rows.
        return database.Table<T>().Count();
    }

   
    /// <inheritdoc/>
    public async Task<List<T>> GetAsync()
    {
            return await databaseAsync.Table<T>().ToListAsync();
    }

    /// <inheritdoc/>
    public async Task<List<T>> GetAsync<TValue>(Expression<Func<T, bool>> predicate = null, Expression<Func<T, TValue>> orderBy = null)
    {
        AsyncTableQuery<T> query = databaseAsync.Table<T>();
        if (predicate != null)
        {
            query = query.Where(predicate);
        }
        if (orderBy != null)
        {
            query = query.OrderBy(orderBy);
        }

        // Built the same way as the synchronous overload, but run on the async connection.
        return await query.ToListAsync();
    }

    /// <inheritdoc/>
    public async Task<T> GetAsync(int id)
    {
            return await databaseAsync.FindAsync<T>(id);
    }

    /// <inheritdoc/>
    public async Task<T> GetAsync(Expression<Func<T, bool>> predicate)
    {
            return await databaseAsync.FindAsync(predicate);
    }

    /// <inheritdoc/>
    public AsyncTableQuery<T> AsQueryableAsync()
    {
        return databaseAsync.Table<T>();
    }
    /// <inheritdoc/>
    public async Task<int> InsertAsync(T entity)
    {
            return await databaseAsync.InsertAsync(entity);
    }

    /// <inheritdoc/>
    public async Task<int> InsertAllAsync(List<T> entities)
    {
            return await databaseAsync.InsertAllAsync(entities);
    }

    /// <inheritdoc/>
    public async Task<int> UpdateAsync(T entity)
    {
            return await databaseAsync.UpdateAsync(entity);
    }

    /// <inheritdoc/>
    public async Task<int> DeleteAsync(T entity)
    {
            return await databaseAsync.DeleteAsync(entity);
    }

    /// <inheritdoc/>
    public async Task<int> CountAsync()
    {
        // Counts in SQL on the async connection, without loading any rows.
        return await databaseAsync.Table<T>().CountAsync();
    }

}
