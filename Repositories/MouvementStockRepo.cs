/*
 * Records and reverses 'Production' stock movements in the server table GSMVT and reads movements
 * back by pallet. SetMouvement takes the stock unit from the ARTICLE table through INSERT …
 * SELECT, so nothing is inserted when the article is unknown. DeleteMvt matches the same fields
 * SetMouvement wrote, limited to rows created today. The two readers return a pallet's latest
 * movement and its summed quantity.
 */
using DataAccess;
using Entities;
using EntitiesSQLite;
using System;
using System.Linq;

namespace Repositories
{
   public  class MouvementStockRepo : Repository<MouvementStock>
    {
        DataLinkGeneric<MouvementStock> _dataLink;

        public MouvementStockRepo()
        {
            _dataLink = new DataLinkGeneric<MouvementStock>();
        }
        public bool SetMouvement(MouvementStock mouvement)
        {
            string Query = "INSERT GSMVT([CBET],[PALETTE],[ARTICLE],[LONGUEUR],[LARGEUR],[EPAISSEUR],[QTE_UN_STOCK],[UN_STOCK],[VALEUR],[DTMVT],[USCREATION],[DTCREATION],[MVT_TYPE],[SPCBPOINT],[SPTIERS]) "
            + $" SELECT  CONVERT(INT, LEFT('{Helper.EscapeSql(mouvement.CB)}', 6)), '{Helper.EscapeSql(mouvement.Palette)}','{mouvement.Article.Replace("'", "''")}',{mouvement.longeur}, {mouvement.largeur} ,{mouvement.Epaisseur} , {mouvement.QuantityStock}, A.UN_STOCK, 0 ,GETDATE(),USER_NAME(),GETDATE(),'Production','{Helper.EscapeSql(mouvement.CB)}','{Helper.EscapeSql(mouvement.Tiers)}' "
            + " FROM ARTICLE A WHERE A.ARTICLE='" + mouvement.Article.Replace("'", "''") + "'";
            return _dataLink.ExecuteQueryToSqlServer(Query);
        }

        public bool DeleteMvt(MouvementStock mouvement)
        {
            // The same-day condition on DTCREATION means a movement can only be removed on the day
            // it was created.
            string Query = $"Delete GSMVT where CBET = CONVERT(INT, LEFT('{Helper.EscapeSql(mouvement.CB)}', 6)) and PALETTE = '{Helper.EscapeSql(mouvement.Palette)}' and article = '{mouvement.Article.Replace("'", "''")}' and QTE_UN_STOCK = {mouvement.QuantityStock} and MVT_TYPE = 'Production' and SPCBPOINT= '{Helper.EscapeSql(mouvement.CB)}' and SPTIERS = '{Helper.EscapeSql(mouvement.Tiers)}' and cast([DTCREATION] as date) = cast(getdate() as date)";
            return _dataLink.ExecuteQueryToSqlServer(Query);
        }

        public MouvementStock GetMouvementByPalette(string palette)
        {
            var mouvementStock = new MouvementStock();
            string Query = "SELECT CB, SPTIERS AS Tiers FROM GSMVT WHERE PALETTE = '" + Helper.EscapeSql(palette) + "' ORDER BY DTCREATION DESC";
            // Rows are sorted newest first, so FirstOrDefault picks the latest movement. When
            // there is none, an empty MouvementStock is returned instead of null.
            MouvementStock msSQL = _dataLink.ReadTable(Query).FirstOrDefault();

            if (msSQL != null)
                mouvementStock = new MouvementStock { CB = msSQL.CB, Tiers = msSQL.Tiers };

            return mouvementStock;
        }

        public decimal GetQuantityStock(string palette)
        {
            // SUM folds all of the pallet's movements into one row; movements of 10 and 5 give 15.
            string Query = "SELECT SUM(QTE_UN_STOCK) QuantityStock FROM GSMVT WHERE PALETTE = '" + Helper.EscapeSql(palette) + "' ";
            MouvementStock mouvementStock = _dataLink.ReadUniqueData(Query, false, true);
            return mouvementStock.QuantityStock;
        }

    }
}
