/*
 * Reads and updates the GPTERMINAUX row of the current machine, matched by
 * Environment.MachineName. It also finds the highest ten-character pallet number that begins with
 * a terminal's digit.
 */
using DataAccess;
using Entities;
using System;
using System.Linq;

namespace Repositories
{
	public class TerminalRepo : Repository<Terminal>
	{
		DataLinkGeneric<Terminal> _dataLink;

		public TerminalRepo()
		{
			_dataLink = new DataLinkGeneric<Terminal>();
		}

		public Terminal GetTerminal()
		{
			string sql = "SELECT TERMINAL as [Name], GROUPE as [Group], LIBELLE as [Label], NEEDUPDATE as NeedUpdate," +
				" MAXPAL as MaxPal, NUM as Number FROM GPTERMINAUX WHERE TERMINAL = '" + Environment.MachineName + "' ";

			var res = _dataLink.ReadTable(sql);

			// Returns null when no terminal row has this machine name.
			return res.FirstOrDefault();
		}

		public string GetMaxPal(int terminalNumber)
		{
			// Takes the maximum over pallet numbers from movements, pallet lines and the stored
			// MAXPAL. Terminal 3 considers only values like '3xxxxxxxxx'. LEFT takes one
			// character, so a terminalNumber of 10 or more never matches.
			string sql = $@"SELECT MAX(PALETTE) MaxPal FROM (SELECT PALETTE FROM GSMVT WHERE LEN(PALETTE)=10 AND LEFT(PALETTE,1)='{terminalNumber}' UNION SELECT PALETTE FROM GCLG_PALETTE WHERE LEN(PALETTE)=10 AND LEFT(PALETTE,1)='{terminalNumber}' UNION SELECT MAXPAL FROM GPTERMINAUX WHERE LEN(MAXPAL)=10 AND LEFT(MAXPAL,1)='{terminalNumber}') R";

			return _dataLink.ReadUniqueData(sql, false, true).MaxPal;
		}

		public bool UpdateNumberPalette(string numberPalette)
		{
			// Stores the given pallet number as this machine's MAXPAL.
			string sql = $"UPDATE GPTERMINAUX SET MAXPAL = '{numberPalette?.Replace("'", "''")}' WHERE TERMINAL = '{Environment.MachineName}' ";

			return _dataLink.ExecuteQueryToSqlServer(sql);
		}
	}
}
