using System;
using System.Collections.Generic;
using System.Linq;
using Entities;
using SQLite;

namespace DataAccess
{
    /// <summary>
    /// Manage the database connection and operations
    /// </summary>
    public class ManageSQLite
    {
        readonly SQLiteConnection db;
        SQLiteAsyncConnection databaseAsync;
        bool _initialized;

        /// <summary>
        /// Gets or sets the database to be used for async operations
        /// </summary>
        public SQLiteAsyncConnection DatabaseAsync
        {
            get => databaseAsync;
            set => databaseAsync = value;
        }

        /// <summary>
        /// Gets or sets the database connection
        /// </summary>
        public SQLiteConnection Database { get => database; set => database = value; }

        SQLiteConnection database;
        
        /// <summary>
        /// Initializes a new instance of the ManageSQLite class
        /// </summary>
        public ManageSQLite()
        {
            // Both fields start on one connection, but every method below uses db, so assigning
            // Database later does not change which connection they use.
            db = database = new SQLiteConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "sqlite_poiteuse.db"), true);
            // This is a second, separate connection to the same file. The true argument stores
            // DateTime values as ticks, matching the synchronous connection so both read dates the
            // same way.
            databaseAsync = new SQLiteAsyncConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "sqlite_poiteuse.db"), true);
        }

        /// <summary>
        /// Creates all the tables in the database if they don't exist
        /// </summary>
        public void Initialization()
        {
            db.CreateTable<EntitiesSQLite.Button>();
            db.CreateTable<EntitiesSQLite.Personal>();
            db.CreateTable<EntitiesSQLite.Production>();
            db.CreateTable<EntitiesSQLite.Serie>();
            // This creates the queue of pending server queries that SetQuery, GetRecordPendingData
            // and DeletePendingData rely on.
            db.CreateTable<EntitiesSQLite.SPQUERY>();
            db.CreateTable<EntitiesSQLite.TypeOfTask>();
            db.CreateTable<EntitiesSQLite.GCTierstb>();
            db.CreateTable<Ticking>();
            db.CreateTable<Absence>();
            // This flag is set only here. Until Initialization runs, RecordPendingDataCount
            // returns 0 instead of querying a table that may not exist yet.
            _initialized = true;
        }

        /// <summary>
        /// Drops the tables of the database, except the pending data table
        /// </summary>
        public void DropTable()
        {
            db.DropTable<EntitiesSQLite.Button>();
            db.DropTable<EntitiesSQLite.Personal>();
            db.DropTable<EntitiesSQLite.Production>();
            db.DropTable<EntitiesSQLite.Serie>();
            // The pending query table is left out here so that queued queries survive a reset and
            // can still be sent after the other tables are recreated.
            db.DropTable<EntitiesSQLite.TypeOfTask>();
            db.DropTable<EntitiesSQLite.GCTierstb>();
            db.DropTable<Ticking>();
            db.DropTable<Absence>();
        }

        /// <summary>
        /// Retrieves all pending data records from the database.
        /// </summary>
        /// <returns>A list of SPQUERY objects representing all pending data records.</returns>
        public List<EntitiesSQLite.SPQUERY> GetRecordPendingData()
        {
            // The whole queue is loaded into memory, in table order.
            return db.Table<EntitiesSQLite.SPQUERY>().ToList();
        }

        /// <summary>
        /// Deletes a pending data record from the database.
        /// </summary>
        /// <param name="item">The pending data record to delete.</param>
        public void DeletePendingData(EntitiesSQLite.SPQUERY item)
        {
            // sqlite-net deletes by primary key, so the item must carry the key of a stored row.
            // Other field values are not compared.
            db.Delete(item);
        }

        /// <summary>
        /// Gets the number of pending data records in the database.
        /// </summary>
        /// <returns>The number of pending data records.</returns>
        public int RecordPendingDataCount()
        {
            // Par sécurité, retourner 0 si la table n'existe pas
            if (!_initialized)
                return 0;
            
            return db.Table<EntitiesSQLite.SPQUERY>().Count();
        }

        /// <summary>
        /// Inserts a new pending data record into the database.
        /// </summary>
        /// <param name="sPQUERYTb">The pending data record to insert.</param>
        public void SetQuery(EntitiesSQLite.SPQUERY sPQUERYTb)
        {
            // Each call adds a new row, so queuing the same query twice sends it twice.
            db.Insert(sPQUERYTb);
        }

        /// <summary>
        /// Executes a SQL query and returns a list of scalar values.
        /// </summary>
        /// <typeparam name="T">The type of the scalar values to return.</typeparam>
        /// <param name="query">The SQL query to execute.</param>
        /// <param name="args">Optional parameters for the query.</param>
        /// <returns>A list of scalar values returned by the query.</returns>
        /// <example>
        /// var ids = sqliteManager.ExecuteScalars&lt;int&gt;("SELECT id FROM users WHERE active = ?", true);
        /// </example>

        public List<T> ExecuteScalars<T>(string query, params object[] args)
        {
            // Each ? placeholder is bound to args in order, so the count and order of args must
            // match the placeholders.
            return db.QueryScalars<T>(query, args);
        }

        /// <summary>
        /// Executes a SQL query and returns a single scalar value.
        /// </summary>
        /// <typeparam name="T">The type of the scalar value to return.</typeparam>
        /// <param name="query">The SQL query to execute.</param>
        /// <param name="args">Optional parameters for the query.</param>
        /// <returns>The scalar value returned by the query.</returns>
        /// <example>
        /// var id = sqliteManager.ExecuteScalar&lt;int&gt;("SELECT MAX(id) FROM users WHERE active = ?", true);
        /// </example>
        public T ExecuteScalar<T>(string query, params object[] args)
        {
            // The first column of the first row is returned.
            return db.ExecuteScalar<T>(query, args);
        }
    }
}
