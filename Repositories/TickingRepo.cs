/*
 * Records badge tickings in PEPOINT and queries them. Reads fall back to the local store inherited
 * from Repository<Ticking> when DataLink.TestConnectivity reports no connection. SetTicking calls
 * a stored procedure, tracking any exception with App Center Crashes, and then inserts the row.
 * ValidEnter and ValidExit look at today's latest ticking for a badge to decide whether a start or
 * a finish is allowed. GetServerDate reads the database server's clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Entities;
using DataAccess;

using System.Linq.Expressions;
using Microsoft.AppCenter.Crashes;

namespace Repositories
{
	public class TickingRepo : Repository<Ticking>
	{
		DataLinkGeneric<Ticking> _dataLink;

		public TickingRepo()
		{
			_dataLink = new DataLinkGeneric<Ticking>();
		}

		public bool SetTicking(Entities.Ticking ticking)
		{
			string value = "INSERT INTO PEPOINT  (TIERS, BADGE, DTPOINT, CODES, NOM, ISNEW, ISMODIFIED, ISVALID, ISCANCELED, ISDATEOK, ISTREATED, DEB, FIN, PAUSE, TERMINAL) VALUES ";
			// Booleans interpolate as 'True' or 'False' text, and times use the dd/MM/yyyy
			// HH:mm:ss format.
			value += $"('{ticking.Tiers}', '{ticking.Barcode?.Replace("'", "''")}','{ticking.CheckInTime.ToString("dd/MM/yyyy HH:mm:ss")}','{ticking.Codes?.Replace("'", "''")}','{ticking.FullName?.Replace("'", "''")}', '{ticking.IsNew}', '{ticking.IsUpdated}', ";
			value += $" '{ticking.IsValid}','{ticking.IsCanceled}', '{ticking.IsDateValid}', '{ticking.IsTreated}', '{ticking.IsStarted}', '{ticking.IsFinish}',";
			value += $" '{ticking.IsBreak}', '{ticking.Device}' ) ";
			try
			{
				// The procedure runs before the insert and its result is discarded. An exception
				// is only tracked, so the insert still goes ahead.
				_= _dataLink.ExecuteQueryToSqlServer($"EXEC dbo.CB_TEMPS_ENR @CHCB='{ticking.Barcode?.Replace("'", "''")}', @REPRISE=0, @SORTIE='{(ticking.IsFinish ? "1" : "0")}', @Date='{ticking.CheckInTime.ToString("dd/MM/yyyy HH:mm:ss")}'");
			}
			catch (Exception e)
			{
				Crashes.TrackError(e);
			}
			
			
			// The returned flag reflects only the PEPOINT insert.
			return _dataLink.ExecuteQueryToSqlServer(value);
		}

		public bool ValidEnter(string value)
		{
			// Today's date is sent as dd/MM/yyyy text and cast on the server, so the match depends
			// on the server's date format settings.
			string sql = "SELECT TOP 1 FIN IsFinish, Deb IsStarted, CODES FROM PEPOINT " +
				$"WHERE cast(DTPOINT as date) = cast('{DateTime.Now.ToString("dd/MM/yyyy")}' as date) " +
				"AND BADGE ='" + value?.Replace("'", "''") + "' ORDER BY DTPOINT DESC ";


			// When offline, no check is made and entry is allowed.
			if (DataLink.TestConnectivity(true))
			{
				var pointResult = _dataLink.ReadUniqueData(sql, false, true);

				// Entry is allowed when there is no ticking today or the latest one is not a
				// start. For example, a latest row with DEB=1 blocks a second entry.
				return (pointResult == null || pointResult.IsStarted == false);
			}
			return true;
		}

		public bool ValidExit(string value)
		{

			string sql = "SELECT TOP 1 FIN IsFinish, Deb IsStarted, CODES FROM PEPOINT " +
				$"WHERE cast(DTPOINT as date) = cast('{DateTime.Now.ToString("dd/MM/yyyy")}' as date) " +
				"AND BADGE ='" + value?.Replace("'", "''") + "' ORDER BY DTPOINT DESC ";

			if (DataLink.TestConnectivity(true))
			{
				var pointResult = _dataLink.ReadUniqueData(sql, false, true);

				// Exit requires today's latest ticking to be a start; offline, the method returns
				// true below.
				return (pointResult != null && pointResult.IsStarted == true);
			}
			return true;
		}

		

		public bool UpdateProductionByBarcode(string value, string oldCode, string user)
		{
			// Every row with the old codes and this user name gets the new codes and is flagged as
			// modified.
			string sql = $"UPDATE PEPOINT SET CODES = '{value?.Replace("'", "''")}', ISMODIFIED=1 WHERE CODES = '{oldCode?.Replace("'", "''")}' AND NOM='{user?.Replace("'", "''")}'";
			return _dataLink.ExecuteQueryToSqlServer(sql);
		}

		/// <summary>
		/// Holds the finish and start flags under the same names as the aliases used in the
		/// validation queries.
		/// </summary>
		internal class Pointresult
		{
			public bool IsFinish { get; set; }
			public bool IsStarted { get; set; }
		}

		public List<Ticking> GetTickingByBadge(string value)
		{
			// Returns only valid rows whose codes contain the literal text QTE=?, newest first.
			string sql = "SELECT TIERS, BADGE AS Barcode, DTPOINT AS CheckInTime, CODES as Codes, NOM as FullName, ISNEW as IsNew, ISMODIFIED as IsUpdated," +
				" ISVALID as IsValid, ISCANCELED as IsCanceled, ISDATEOK as IsDateValid, ISTREATED as IsTreated, DEB as IsStarted, FIN as IsFinish, PAUSE as IsBreak, TERMINAL as Device" +
				" FROM PEPOINT WHERE BADGE='" + value?.Replace("'", "''") + "' AND CODES LIKE \'%QTE=?%\' AND ISVALID=1 ORDER BY DTPOINT DESC";

			if (DataLink.TestConnectivity(true))
			{
				return _dataLink.ReadTable(sql);
			}

			return GetTickingByBadgeSQLite(value);
		}

		public List<Ticking> GetTickingByBadgeSQLite(string value)
		{
			// Local counterpart of the server query, with the same filters and descending order.
			return GetMany(x => x.Barcode == value
								&& x.Codes.Contains("QTE=?")
								&& x.IsValid == true
								).OrderByDescending(x => x.CheckInTime).ToList();
		}

		public List<Ticking> GetActivityOfDay(string value)
		{
			// The window runs from midnight to 23:59:59 of today by the client's clock.
			string sql = "SELECT  BADGE AS Barcode, DTPOINT AS CheckInTime, CODES AS Codes, NOM as FullName, Deb as IsStarted, Fin as IsFinish FROM PEPOINT " +
				$"WHERE DTPOINT BETWEEN cast('{DateTime.Now.ToString("dd/MM/yyyy 00:00:00")}' as datetime) AND cast('{DateTime.Now.ToString("dd/MM/yyyy 23:59:59")}' as datetime)" +
				"AND BADGE ='" + value?.Replace("'", "''") + "' ORDER BY DTPOINT DESC ";

			if (DataLink.TestConnectivity(true))
			{
				return _dataLink.ReadTable(sql);
			}

			return GetActivityOfDaySQLite(value);
			
		}
		private List<Ticking> GetActivityOfDaySQLite(string value)
		{
			// Unlike the server query, the local one stops at the current time rather than at the
			// end of the day.
			return GetMany(x => x.Barcode == value && x.CheckInTime >= DateTime.Today && x.CheckInTime <= DateTime.Now
								).OrderByDescending(x => x.CheckInTime).ToList();
		}

		public static DateTime GetServerDate()
		{
			// Style 22 returns US-ordered text with the month first and AM/PM, so it is parsed
			// with the en-US culture below.
			string sql = "SELECT CONVERT(NVARCHAR,GETDATE(),22) ";

			return DateTime.Parse(new DataLinkGeneric<string>().ReadUniqueData(sql, false, true), new CultureInfo("en-US"));
		}
	}
}
