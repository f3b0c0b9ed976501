/*
 * Builds raw SQL strings and runs them through a caller-supplied DataLink, returning untyped
 * DataTables. One query reports production consumption for an order; the other two read
 * observations from one fixed system list. The class keeps no state besides the DataLink.
 */
using System;

using DataAccess;
using System.Data;

namespace Repositories
{
    public class ProductionTempusRepo
    {
        /// <summary>
        /// List key shared by both SYS_LISTE queries.
        /// </summary>
        const string _cListing = "TactileTempus Listing";

        private DataLink _dataLink;

        public ProductionTempusRepo(DataLink datalink)
        {
            _dataLink = datalink;
        }

        public DataTable GetProductionConso(string ordre, string ref_interne)
        {
            // QUANTITE adds the summed gross need of a component to the net stock movement for the
            // same order line and article, with ISNULL turning a missing side into zero; for
            // example, needs of 10 and movements of -3 give 7. M.QTE is in the GROUP BY, so it is
            // added once per group. Single quotes in the inputs are doubled, and a null argument
            // becomes an empty literal.
            string sql = $@"SELECT E.ET_GLOBAL, E.REF_INTERNE, T.DESIGNATION DES_CLIENT, E.SOLDE, A.ARTICLE, A.DESIGNATION DES_ARTICLE, ISNULL(SUM(B.BESOIN_BRUT), 0) + ISNULL(M.QTE, 0) AS QUANTITE, U.ARRONDI
FROM BESOIN B
INNER JOIN ET_GLOBAL E ON B.ET_GLOBAL = E.ET_GLOBAL
INNER JOIN TIERS T ON E.TIERS = T.TIERS
INNER JOIN ARTICLE A ON B.COMPOSANT = A.ARTICLE
INNER JOIN UNITE U ON A.UNITE_STOCK = U.UNITE
LEFT JOIN (
	SELECT ET_GLOBAL, ARTICLE_PREVU, SUM(QUANTITE) QTE
	FROM STOCK_MVT
	GROUP BY ET_GLOBAL, ARTICLE_PREVU
	) AS M ON E.ET_GLOBAL = M.ET_GLOBAL AND A.ARTICLE = M.ARTICLE_PREVU
WHERE E.NO_ORDRE = '{ordre?.Replace("'", "''")}' AND A.REF_INTERNE = '{ref_interne?.Replace("'", "''")}'
GROUP BY E.ET_GLOBAL, E.REF_INTERNE, T.DESIGNATION, E.SOLDE, A.ARTICLE, A.DESIGNATION, ISNULL(M.QTE, 0), U.ARRONDI";
            return _dataLink.GetDataTable(sql);
        }

        public DataTable GetProductionSysList()
        {
            string sql = $@"SELECT OBSERVATION
FROM SYS_LISTE
WHERE SYS_LISTE = '{_cListing}'";
            return _dataLink.GetDataTable(sql);
        }

        public DataTable GetProductionPG(string valeur)
        {
            // Replace is called directly here, so a null valeur throws NullReferenceException
            // instead of matching an empty value.
            string sql = $@"SELECT OBSERVATION
FROM SYS_LISTE
WHERE SYS_LISTE = '{_cListing}' AND VALEUR = '{valeur.Replace("'", "''")}'";
            return _dataLink.GetDataTable(sql);
        }
    }
}
