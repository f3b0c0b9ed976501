/*
 * Reads SQL Server query results into typed objects and sends write queries to SQL Server or a
 * local SQLite store, using the static connection settings and connectivity probe of DataLink.
 * ReadTable and ReadUniqueData fill a DataTable and map it through ConvertData, which copies
 * columns to same-named properties of T or, for string, takes the first column.
 * ExecuteQueryToSqlServer follows the same fallback rules as DataLink.SetQuerySQLServer but
 * reports success as a bool. The retries list is per instance, so the queue-or-abandon rule only
 * spans calls on one object.
 */
using CommunityToolkit.Mvvm.Messaging;
using EntitiesSQLite;
using Microsoft.AppCenter.Crashes;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace DataAccess;

public class DataLinkGeneric<T> where T : class
{
    List<string> retries = [];

    /// <summary>
    /// Rebuilds DataLink.ConnectionString from DataLink.ConfigStream, so DataLink.SetStream must
    /// have run; with ConfigStream null the JSON deserialization throws.
    /// </summary>
    public DataLinkGeneric()
    {
        ConnectionStringManager manager = new(DataLink.ConfigStream);
        DataLink.ConnectionString = manager.ConnectionString;
    }

    /// <summary>
    /// Returns null when the probe fails or the query throws, and an empty list when the query
    /// returns no rows.
    /// </summary>
    public List<T> ReadTable(string query)
    {
        try
        {
            if (!DataLink.TestConnectivity())
            {
                return null;
            }
            using SqlConnection conn = new(DataLink.ConnectionString);
            DataTable dt = new();
            using SqlDataAdapter da = new(query, conn);
            da.Fill(dt);
            var result = ConvertData(dt);
            conn.Close();
            DataLink.Connected = true;
            return result;
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
            return null;
        }
    }
    /// <summary>
    /// force skips the probe; checkbusy is passed to TestConnectivity. Returns the first mapped
    /// row, or null when there is none, the probe fails or the query throws.
    /// </summary>
    public T ReadUniqueData(string query, bool force = false, bool checkbusy = true)
    {
        if (!force)
        {
            if (!DataLink.TestConnectivity(checkbusy))
            {
                return null;
            }

        }
        try
        {

            using SqlConnection conn = new(DataLink.ConnectionString);
            DataTable dt = new();
            using SqlDataAdapter da = new(query, conn);
            da.Fill(dt);
            var first = ConvertData(dt).FirstOrDefault();
            conn.Close();
            DataLink.Connected = true;
            return first;
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
            return null;
        }
    }

    private List<T> ConvertData(DataTable dt)
    {
        List<T> result = [];
        foreach (DataRow row in dt.Rows)
        {
            // Since T is a reference type, only string takes the else branch, which casts the
            // first column of each row.
            if (!typeof(T).IsPrimitive && typeof(T) != typeof(decimal) && typeof(T) != typeof(string))
            {
                T item = (T)Activator.CreateInstance(typeof(T));
                Type type = typeof(T);
                var index = 0;
                // Column names are matched to property names ignoring case, so a column CLIENTID
                // fills a property ClientId; unmatched columns are skipped.
                var names = type.GetProperties().Select(x => x.Name);

                foreach (DataColumn column in dt.Columns)
                {
                    var name = names.FirstOrDefault(x => x.ToLower() == column.ColumnName.ToLower());
                    if (!string.IsNullOrEmpty(name))
                    {

                        PropertyInfo property = type.GetProperty(name);

                        if (property != null)
                        {
                            // DBNull leaves the property at its default value.
                            if (!(row.ItemArray[index] is DBNull))
                            {
                                if (property.PropertyType == typeof(string))
                                {
                                    // Any non-null value is turned into text, so an int 42 becomes
                                    // "42".
                                    property.SetValue(item, row.ItemArray[index].ToString());
                                }
                                else
                                {
                                    // SetValue does not widen a boxed int to decimal, so the value
                                    // is unboxed and converted: 5 becomes 5m. Other type
                                    // mismatches throw, and the caller's catch returns null.
                                    if (property.PropertyType == typeof(decimal) && row.ItemArray[index].GetType() == typeof(int))
                                    {
                                        decimal value = (decimal)(int)row.ItemArray[index];
                                        property.SetValue(item, value);
                                    }
                                    else
                                    {
                                        property.SetValue(item, row.ItemArray[index]);
                                    }
                                }
                            }
                        }
                    }
                    // index advances for every column, matched or not, keeping it aligned with
                    // ItemArray positions.
                    index++;
                }
                result.Add(item);
            }
            else
            {
                result.Add((T)row.ItemArray[0]);
            }
        }
        return result;
    }

    /// <summary>
    /// Returns true on SQL Server success and, when the probe fails, the result of the SQLite
    /// write. Severity 16 and 17 errors are rethrown after tracking.
    /// </summary>
    public bool ExecuteQueryToSqlServer(string query)
    {
        if (DataLink.TestConnectivity())
        {
            try
            {
                using SqlConnection conn = new(DataLink.ConnectionString);
                using SqlCommand command = new(query, conn);
                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();
                return true;
            }
            catch (SqlException sqlex)
            {
                Crashes.TrackError(sqlex);
                if (sqlex.Class == 16 || sqlex.Class == 17)
                {
                    throw;
                }
                else
                {
                    try
                    {
                        // First failure of a text queues it to SQLite and returns that result; a
                        // repeated failure removes it from retries, logs it as abandoned and
                        // returns false.
                        if (!retries.Contains(query))
                        {
                            retries.Add(query);
                            return ExecuteQueryToSqlLite(query);
                        }
                        retries.Remove(query);
                        Crashes.TrackError(new Exception("Requête abandonnée " + query));
                        return false;
                    }
                    catch (Exception)
                    {
                        WeakReferenceMessenger.Default.Send(new DataAccessMessage("Erreur d'accès à la base de données."));
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                try
                {
                    if (!retries.Contains(query))
                    {
                        retries.Add(query);
                        return ExecuteQueryToSqlLite(query);
                    }

                    retries.Remove(query);
                    Crashes.TrackError(new Exception("Requête abandonnée " + query));
                    return false;
                }
                catch (Exception)
                {
                    WeakReferenceMessenger.Default.Send(new DataAccessMessage("Erreur d'accès à la base de données."));
                    return false;
                }

            }
        }
        else
        {
            return ExecuteQueryToSqlLite(query);
        }
    }
    /// <summary>
    /// Returns false instead of throwing when the SQLite write fails, after reporting the error.
    /// </summary>
    public bool ExecuteQueryToSqlLite(string query)
    {
        try
        {
            SPQUERY sPQUERY = new()
            {
                QUERY = query
            };
            ManageSQLite manageSQLite = new();
            manageSQLite.SetQuery(sPQUERY);
            return true;
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
            return false;
        }
    }
}
