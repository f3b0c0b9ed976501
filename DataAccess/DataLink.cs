/*
 * Runs SQL text against a SQL Server database when a connectivity probe succeeds, and otherwise
 * hands write queries to a local SQLite store through ManageSQLite. ConnectionStringManager parses
 * a JSON settings string into Setting and picks the site whose connection string is used.
 * SetStream must run first: it stores the JSON and the connection string in static properties that
 * every DataLink and DataLinkGeneric instance shares. TestConnectivity gates reads and writes,
 * records the outcome in the static Connected flag and throttles new probes after a failure.
 * Errors are reported to App Center Crashes, and failed fallback writes raise a DataAccessMessage
 * through WeakReferenceMessenger.
 */
using EntitiesSQLite;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.Maui.Controls;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using System.Timers;
using System.Threading;
using Microsoft.Maui.Storage;
using System.Linq;
using Microsoft.Maui.Networking;
using System.Net;
using CommunityToolkit.Mvvm.Messaging;
using System.Globalization;

namespace DataAccess;

/// <summary>
/// Built from the same JSON text that DataLink.SetStream stores; a JSON "null" deserializes to null
/// and leaves Config and ConnectionString null.
/// </summary>
public class ConnectionStringManager
{
    public Setting Config { get; set; }
    public string ConnectionString { get; set; }

    public ConnectionStringManager(string configStream)
    {
        Config = System.Text.Json.JsonSerializer.Deserialize<Setting>(configStream);
        if (Config != null)
        {
            // First throws when no site named "ixrera" exists (compared lowercased) or when
            // Sites is null, so the configuration must contain that site.
            Config.CurrentSite = Config.Sites.First(x => x.Name.ToLower() == "ixrera");
            ConnectionString = Config.CurrentSite.ConnectionString;
        }
    }
}
/// <summary>
/// Payload sent through WeakReferenceMessenger.Default when the SQLite fallback of a write throws,
/// carrying the text to display.
/// </summary>
public class DataAccessMessage(string messageContent)
{
    public string MessageContent { get; set; } = messageContent;
}

public class DataLink
{
    public Setting Config { get; private set; }

    /// <summary>
    /// Static, so the settings JSON given to SetStream is visible to DataLinkGeneric and to
    /// TestConnectivity, which rebuilds ConnectionString from it when that string is empty.
    /// </summary>
    public static string ConfigStream { get; private set; }
    public static string ConnectionString { get; set; } = string.Empty;

    public string Server
    {
        get
        {
            // Captures the text between "Data Source=" and the next semicolon or the end, so a
            // Data Source written as the last entry is found too.
            Regex regex = new(@"Data Source=([^;]*)");
            var matches = regex.Matches(ConnectionString);
            // For "Data Source=srv01;Initial Catalog=db" the first match's last group is group 1,
            // giving "srv01"; with no Data Source key the result is empty.
            if (matches.Count > 0)
                return matches.First().Groups.Values.Last().Value;
            else
                return string.Empty;
        }
    }
    /// <summary>
    /// Outcome of the last probe; while false, TestConnectivity refuses new probes until 30 seconds
    /// have passed since _lastUpdateTime.
    /// </summary>
    public static bool Connected { get; set; }

    /// <summary>
    /// Time of the last probe attempt, shared by all instances; it is set before the attempt, so a
    /// failed probe starts the 30-second window.
    /// </summary>
    static DateTime _lastUpdateTime;

    /// <summary>
    /// Query texts whose SQL Server execution already failed once on this instance; a second
    /// failure of the same text drops it instead of queuing it again.
    /// </summary>
    List<string> retries = [];

    public DataLink()
    {
        // CurrentCulture may be read-only, so a writable clone is changed and assigned back; the
        // change applies only to the thread that constructs the DataLink.
        CultureInfo customCulture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
        customCulture.NumberFormat.NumberDecimalSeparator = ".";      // Pour toutes les opération décimales dans l'application

        System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;
    }

    public void SetQuerySQLServer(string query)
    {
        // Writes go to SQL Server only when the probe succeeds; otherwise the query goes straight
        // to SQLite.
        if (TestConnectivity())
        {
            try
            {
                using SqlConnection connection = new(ConnectionString);
                using SqlCommand command = new(query, connection);
                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();
            }
            catch (SqlException sqlex)
            {
                Crashes.TrackError(new Exception(query + " " + sqlex.Message, sqlex.InnerException));
                // Severity 16 and 17 errors (user-correctable errors and insufficient resources)
                // are rethrown to the caller after tracking, so they are neither queued nor
                // dropped here.
                if (sqlex.Class == 16 || sqlex.Class == 17)
                {
                    throw;
                }
                else
                {
                    try
                    {
                        // First failure: the text is remembered and stored in SQLite. When the
                        // same text fails again, it is removed from retries and logged as
                        // abandoned, so on repeated failures a query alternates between being
                        // queued and dropped.
                        if (!retries.Contains(query))
                        {
                            retries.Add(query);
                            SetQuerySQLite(query);
                        }
                        else
                        {
                            retries.Remove(query);
                            Crashes.TrackError(new Exception("Requête abandonnée " + query));
                        }
                    }
                    catch (Exception)
                    {
                        WeakReferenceMessenger.Default.Send(new DataAccessMessage("Erreur d'accès à la base de données."));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure takes the same queue-or-abandon path without rethrowing.
                Crashes.TrackError(new Exception(query + " " + ex.Message, ex.InnerException));
                try
                {
                    if (!retries.Contains(query))
                    {
                        retries.Add(query);
                        SetQuerySQLite(query);
                    }
                    else
                    {
                        retries.Remove(query);
                        Crashes.TrackError(new Exception("Requête abandonnée " + query));
                    }
                }
                catch (Exception exx)
                {
                    WeakReferenceMessenger.Default.Send(new DataAccessMessage("Erreur d'accès à la base de données."));
                    Crashes.TrackError(new Exception(query + " " + exx.Message, ex.InnerException));
                }

            }
        }
        else
        {
            try
            {
                SetQuerySQLite(query);
            }
            catch (Exception ex)
            {
                WeakReferenceMessenger.Default.Send(new DataAccessMessage("Erreur d'accès à la base de données."));
                Crashes.TrackError(new Exception(query + " " + ex.Message, ex.InnerException));
            }
        }
    }
    /// <summary>
    /// Wraps the text in an SPQUERY and passes it to a new ManageSQLite; exceptions propagate to
    /// the caller, which reports them.
    /// </summary>
    public void SetQuerySQLite(string query)
    {
        SPQUERY sPQUERY = new()
        {
            QUERY = query
        };
        ManageSQLite manageSQLite = new();
        manageSQLite.SetQuery(sPQUERY);
    }
    /// <summary>
    /// Returns an empty table when the probe fails and when the query throws, so an empty result
    /// means no rows, no connection or a failed query.
    /// </summary>
    public DataTable GetDataTable(string query)
    {
        DataTable resultDataTable = new();
        if (TestConnectivity())
        {
            try
            {
                using SqlConnection connection = new(ConnectionString);
                using SqlDataAdapter adapter = new(query, connection);
                adapter.Fill(resultDataTable);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return resultDataTable;
        }
        else
        {
            return resultDataTable;
        }
    }



    /// <summary>
    /// Skips TestConnectivity and uses ConnectionString as it stands; returns the first column of
    /// the first row, or null when there are no rows or the query throws. A NULL cell comes back as
    /// DBNull.Value.
    /// </summary>
    public object ReadUniqueData(string query)
    {
        try
        {
            using SqlConnection conn = new(ConnectionString);
            using DataTable dt = new();
            using SqlDataAdapter da = new(query, conn);
            da.Fill(dt);
            if (dt.Rows.Count == 0)
                return null;

            return dt.Rows[0].ItemArray.FirstOrDefault();
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
            return null;
        }
    }

    /// <summary>
    /// Probes SQL Server by opening a connection within 3 seconds. Example: a call 10 seconds after
    /// a failed probe returns false at once, while one 31 seconds after tries again. checkbusy
    /// false skips the IsBusy toggle.
    /// </summary>
    public static bool TestConnectivity(bool checkbusy = true)
    {
        try
        {
            if (Connectivity.NetworkAccess == NetworkAccess.None)
                return false;
            if ((DateTime.Now - _lastUpdateTime).TotalSeconds < 30 && !Connected)
                return false;

            _lastUpdateTime = DateTime.Now;

            try
            {
                // Lazily loads the connection string from ConfigStream, which SetStream must have
                // set.
                if (string.IsNullOrEmpty(ConnectionString))
                {
                    ConnectionStringManager manager = new(ConfigStream);
                    ConnectionString = manager.ConnectionString;
                }
                using CancellationTokenSource source = new();
                using var con = new SqlConnection(ConnectionString);
                // When Shell.Current is null this throws into the inner catch, which reports no
                // connection.
                var page = Shell.Current.CurrentPage;
                var isBusy = false;
                // Get the `IsBusy` property from the ViewModel and set it to true
                if (page is not null && checkbusy)
                {
                    var viewModelProperty = page.GetType().GetProperty("ViewModel");

                    if (viewModelProperty is not null)
                    {
                        var viewModel = viewModelProperty.GetValue(page);
                        var isBusyProperty = viewModel.GetType().GetProperty("IsBusy");
                        if (isBusyProperty is not null)
                        {
                            // IsBusy is only raised when it was false, and isBusy records that
                            // this call raised it, so only this call lowers it afterward and a
                            // busy state set elsewhere is left untouched.
                            if (isBusyProperty.GetValue(viewModel).Equals(false))
                            {
                                isBusyProperty.SetValue(viewModel, true);
                                isBusy = true;
                            }
                        }
                    }
                }




                CancellationToken ct = source.Token;
                using ManualResetEvent mre = new(false);
                // The open runs on a worker task that signals mre on success; a failed open leaves
                // it unset, so the wait below lasts the full 3000 ms.
                Task task = Task.Run(async () =>
                {
                    try
                    {
                        await con.OpenAsync(ct);
                        mre.Set();
                    }
                    catch
                    {

                    }
                });

                bool opened = mre.WaitOne(3000);


                if (isBusy)
                {
                    var viewModelProperty = page.GetType().GetProperty("ViewModel");

                    var viewModel = viewModelProperty.GetValue(page);
                    var isBusyProperty = viewModel.GetType().GetProperty("IsBusy");
                    isBusyProperty.SetValue(viewModel, false);
                }



                // On timeout the pending open is cancelled and awaited before the connection is
                // disposed; the thrown exception lands in the inner catch, which sets Connected
                // false.
                if (!opened)
                {
                    source.Cancel();
                    task.Wait();
                    throw new Exception("Erreur de connexion");
                }
                con.Close();
                Connected = true;
                return true;
            }
            catch
            {
                Connected = false;
                return false;
            }
        }
        catch (Exception ex)
        {
            // Reached only by failures outside the inner try, such as reading NetworkAccess.
            Crashes.TrackError(ex);
            return false;
        }
    }

    /// <summary>
    /// Must be called before any query: it fills the static ConfigStream and ConnectionString used
    /// by every instance, and Config for this instance only.
    /// </summary>
    public void SetStream(string stream)
    {
        ConfigStream = stream;
        ConnectionStringManager manager = new(ConfigStream);
        ConnectionString = manager.ConnectionString;
        Config = manager.Config;
    }
   
}
