using DataAccess;
using Entities;
using System.Collections.Generic;
using System.Linq;

namespace Repositories
{
    public class GCTIERSRepo
    {
        DataLinkGeneric<GCTIERS> DataLink;
        public GCTIERSRepo()
        {
            DataLink = new DataLinkGeneric<GCTIERS>();
        }

        public bool AuthorisationMvtStock(string tiers)
        {
            string Query = "SELECT isnull(AUTORISATION_MVT_STOCK,0) FROM TIERS WHERE TYPE = 'Personnel' AND BADGE = '" + Helper.EscapeSql(tiers) + "'";
            List<GCTIERS> Gctiers = DataLink.ReadTable(Query);
            if (Gctiers == null || Gctiers.Count == 0)
                return false;
            else
                return  Gctiers.First().AUTORISATION_MVT_STOCK.Value;
        }
        public bool AuthorisationListing(string tiers)
        {
            string Query = "SELECT isnull(AUTORISATION_LISTING,0) FROM TIERS WHERE TYPE = 'Personnel' AND BADGE = '" + Helper.EscapeSql(tiers) + "'";
            List<GCTIERS> Gctiers = DataLink.ReadTable(Query);
            if (Gctiers == null || Gctiers.Count == 0)
                return false;
            else
                return Gctiers.First().AUTORISATION_MVT_STOCK.Value;
        }
        public void LoadGcTiers()
        {

        }
    }
}
