/*
 * Reads per-person permissions from the server TIERS table and refreshes the local SQLite copy of
 * GCTIERS. Each authorisation check looks up a Personnel row by badge and reads one flag. On the
 * server, isnull turns an unset flag into 0, which is read as false.
 */
using DataAccess;
using Entities;
using System.Collections.Generic;
using System.Linq;

namespace Repositories
{
    public class GCTIERSRepo
    {
        DataLinkGeneric<GCTIERS> _dataLink;
        public GCTIERSRepo()
        {
            _dataLink = new DataLinkGeneric<GCTIERS>();
        }

        public bool AuthorisationMvtStock(string tiers)
        {
            // Only rows of TYPE 'Personnel' are searched, and they are matched on BADGE.
            string Query = "SELECT isnull(AUTORISATION_MVT_STOCK,0) AUTORISATION_MVT_STOCK FROM TIERS WHERE TYPE = 'Personnel' AND BADGE = '" + Helper.EscapeSql(tiers) + "'";
            List<GCTIERS> Gctiers = _dataLink.ReadTable(Query);
            // No matching badge, or a null result from the read, denies the permission. When
            // several rows match, the first one decides.
            if (Gctiers == null || Gctiers.Count == 0)
                return false;
            else
                return  Gctiers.First().AUTORISATION_MVT_STOCK.Value;
        }
        public bool AuthorisationListing(string tiers)
        {
            string Query = "SELECT isnull(AUTORISATION_LISTING,0) AUTORISATION_LISTING FROM TIERS WHERE TYPE = 'Personnel' AND BADGE = '" + Helper.EscapeSql(tiers) + "'";
            List<GCTIERS> Gctiers = _dataLink.ReadTable(Query);
            if (Gctiers == null || Gctiers.Count == 0)
                return false;
            else
                return Gctiers.First().AUTORISATION_LISTING.Value;
        }
        /// <summary>
        /// Rebuilds the local partner copy; the old rows are deleted only when the server returned
        /// at least one partner.
        /// </summary>
        public void LoadGcTiers()
        {
            // The server rows are mapped straight to the SQLite entity type and then inserted into
            // the local table unchanged.
            List<EntitiesSQLite.GCTierstb> tiers = new DataLinkGeneric<EntitiesSQLite.GCTierstb>().ReadTable("SELECT * FROM GCTIERS");
            if (tiers != null && tiers.Count > 0)
            {
                Repository<EntitiesSQLite.GCTierstb> local = new Repository<EntitiesSQLite.GCTierstb>();
                local.DeleteAll();
                local.InsertAll(tiers);
            }
        }
    }
}
