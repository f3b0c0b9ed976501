/*
 * Reads barcode rows of type 'Série' from PECBINFOS through a DataLinkGeneric and maps them to
 * Serie objects, either all at once or by one barcode. InitSerieSQLite copies the fetched list
 * into the local store through the base repository's DeleteAll and InsertAll. The server read
 * happens before the local wipe.
 */
using System.Collections.Generic;
using Entities;
using DataAccess;
using EntitiesSQLite;
using System.Linq;

namespace Repositories
{
	public class SerieRepo : Repository<Serie>
	{
		DataLinkGeneric<PECBINFOS> _dataLink;

		public SerieRepo()
		{
			_dataLink = new DataLinkGeneric<PECBINFOS>();
		}

		public List<Serie> GetSeries()
		{
			List<Serie> GlobalList = new List<Serie>();

			// Many columns are selected, but only nine are mapped onto Serie below.
			string sql = @$"SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON] FROM [PECBINFOS] WHERE TYPE='Série'";

			var res = _dataLink.ReadTable(sql);
			// A null read yields an empty list, so callers never receive null.
			if (res == null)
				GlobalList = new List<Serie>();
			else
				GlobalList = (from serie in res
							  select new Serie
							  {
								  Barcode = serie.CB,
								  Label = serie.LIBELLE,
								  LabelButton = serie.LIBBUTTON,
								  FilterButton = serie.BUTTONFILTER,
								  Length = serie.LONGUEUR,
								  Width = serie.LARGEUR,
								  Tickness = serie.EPAISSEUR,
								  ProductLabel = serie.LIBART,
								  Product = serie.ARTICLE
							  }).ToList();

			return GlobalList;
		}

		public Serie GetSerieByBarCode(string value)
		{
			// When no row matches, this default Serie is returned instead of null, so callers must
			// check a field such as Barcode to detect a miss.
			Serie result = new Serie();

			string sql = @"SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON] FROM [PECBINFOS] WHERE TYPE='Série' AND CB='" + value?.Replace("'", "''") + "'";
			var res = _dataLink.ReadTable(sql);
			PECBINFOS serie = res?.FirstOrDefault();
			if (serie == null)
				return result;

			result.Barcode = serie.CB;
			result.Label = serie.LIBELLE;
			result.LabelButton = serie.LIBBUTTON;
			result.FilterButton = serie.BUTTONFILTER;
			result.Length = serie.LONGUEUR;
			result.Width = serie.LARGEUR;
			result.Tickness = serie.EPAISSEUR;
			result.ProductLabel = serie.LIBART;
			result.Product = serie.ARTICLE;

			return result;
		}

		public void InitSerieSQLite()
		{
			List<Serie> serieInfosList = GetSeries();

			// The local rows are replaced only when the server returned at least one serie. An
			// empty or failed read leaves the existing local data untouched.
			if (serieInfosList.Count > 0)
			{
				// Clearing first keeps a repeated sync from duplicating rows.
				this.DeleteAll();
				this.InsertAll(serieInfosList);
			}
		}

		/// <summary>
		/// Counts rows in the local store, not on the server.
		/// </summary>
		public int CountSerieSQLite()
		{
			return this.Count();
		}
	}
}
