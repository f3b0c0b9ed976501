/*
 * Reads product and barcode settings from the server table PECBINFOS and maps each raw row into a
 * local Production entity. The two GetProduction overloads fetch 'Production' rows, either all of
 * them or only those whose BUTTONFILTER is in a given list. GetProductionByCode looks one row up
 * by barcode, and GetSerieProductionByCode looks one 'Série' row up by filter value.
 * GetFicheSuiveuse runs a stored procedure and sorts its rows. InitProductionSQLite feeds the
 * unfiltered GetProduction result into the inherited DeleteAll and InsertAll, and
 * CountProductionSQLite reports the inherited Count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Entities;
using DataAccess;
using System.Linq.Expressions;

namespace Repositories
{
    /// <summary>
    /// The base Repository is typed on Production, which is the local copy, while the data link
    /// reads server rows as PECBINFOS. Rows therefore cross from one store to the other only
    /// through the mappings below.
    /// </summary>
    public class ProductionRepo : Repository<EntitiesSQLite.Production>
    {
        /// <summary>
        /// Shared by every query method except GetFicheSuiveuse, which builds its own link typed
        /// for SPFiche_SUIVEUSE.
        /// </summary>
        DataLinkGeneric<PECBINFOS> _dataLink;
        public ProductionRepo()
        {
            _dataLink = new DataLinkGeneric<PECBINFOS>();
        }

        public List<EntitiesSQLite.Production> GetProduction()
        {
            List<EntitiesSQLite.Production> ListReturn = new List<EntitiesSQLite.Production>();
            // Many columns are selected but only some are mapped, and this overload leaves
            // Longueurs, Largeurs and Epaisseurs unset, unlike the filtered overload.
            string sql = "SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON] FROM [PECBINFOS] WHERE TYPE='Production'";
            List<PECBINFOS> listBrut = _dataLink.ReadTable(sql);
            // A null read keeps the empty list, so this method never returns null and
            // InitProductionSQLite can read Count directly.
            if (listBrut != null)
                ListReturn = listBrut.Select(prod => new EntitiesSQLite.Production()
                {
                    Barcode = prod.CB,
                    AskConso = prod.SPDEMCONSO,
                    FilterButton = prod.BUTTONFILTER,
                    Label = prod.LIBELLE,
                    LabelButton = prod.LIBBUTTON,
                    Product = prod.ARTICLE,
                    ProductLabel = prod.LIBART,
                    Rank = prod.BUTTONTRI,
                    Length = prod.LONGUEUR,
                    Width = prod.LARGEUR,
                    Tickness = prod.EPAISSEUR
                }).ToList();
            return ListReturn;
        }

        public List<EntitiesSQLite.Production> GetProduction(List<string> values)
        {
            List<EntitiesSQLite.Production> ListReturn = new List<EntitiesSQLite.Production>();
            // Builds an IN list of quoted filters; an empty values list matches nothing and is not
            // sent, since SQL Server rejects "IN ()". A null entry throws on Replace.
            if (values.Count == 0)
                return ListReturn;
            // Example: values ["A", "B'C"] produce BUTTONFILTER in ('A','B''C'), with each quote
            // doubled inside its literal.
            string sql = "SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON] FROM [PECBINFOS] WHERE TYPE='Production' and BUTTONFILTER in (" + string.Join(',',values.Select(x=>"'"+x.Replace("'", "''") + "'")) + ")";
            List<PECBINFOS> listBrut = _dataLink.ReadTable(sql);
            // A null read gives the empty list, as in GetProduction().
            if (listBrut != null)
                ListReturn = listBrut.Select(prod => new EntitiesSQLite.Production()
            {
                Barcode = prod.CB,
                AskConso = prod.SPDEMCONSO,
                FilterButton = prod.BUTTONFILTER,
                Label = prod.LIBELLE,
                LabelButton = prod.LIBBUTTON,
                Product = prod.ARTICLE,
                ProductLabel = prod.LIBART,
                Rank = prod.BUTTONTRI,
                Length = prod.LONGUEUR,
                Width = prod.LARGEUR,
                Tickness = prod.EPAISSEUR,
                Largeurs = prod.LARGEURS,
                Epaisseurs = prod.EPAISSEURS,
                Longueurs=prod.LONGUEURS,
            }).ToList();
            return ListReturn;
        }


        public EntitiesSQLite.Production GetProductionByCode(string value)
        {
            EntitiesSQLite.Production returns = new EntitiesSQLite.Production();
            // The lookup is by barcode CB with no TYPE filter, so rows of any type can match.
            string sql = "SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON], [SPPCB] FROM [PECBINFOS] WHERE  CB='" + value?.Replace("'", "''") + "' ";
            List<PECBINFOS> read = _dataLink.ReadTable(sql);
            // With several matches only the first row read is used, and with no ORDER BY that row
            // is not fixed by the query.
            PECBINFOS ret = read == null ? null : read.FirstOrDefault();
            // A miss returns a new Production whose fields stay at their defaults, not null, so
            // callers must inspect the fields to detect it.
            if (ret != null)
            {
                returns.Barcode = ret.CB;
                returns.AskConso = ret.SPDEMCONSO;
                returns.FilterButton = ret.BUTTONFILTER;
                returns.Label = ret.LIBELLE;
                returns.LabelButton = ret.LIBBUTTON;
                returns.Product = ret.ARTICLE;
                returns.ProductLabel = ret.LIBART;
                returns.Rank = ret.BUTTONTRI;
                returns.Length = ret.LONGUEUR;
                returns.Width = ret.LARGEUR;
                returns.Tickness = ret.EPAISSEUR;
                returns.Conditionnement = ret.SPPCB;
                // SEMAINE_LIVRAISON feeds both NumberOfWeekDelivrery and Semaines.
                returns.NumberOfWeekDelivrery = ret.SEMAINE_LIVRAISON;
                // Pipe separators are removed from the stock quantity, and an empty value becomes
                // "0". Quantites keeps the raw value with its pipes.
                returns.QuantityStock = string.IsNullOrEmpty(ret.QTE_UN_STOCK) ? "0" : ret.QTE_UN_STOCK.Replace("|", "");
                returns.CBLG = ret.CBLG;
                returns.Longueurs=ret.LONGUEURS;
                returns.Largeurs=ret.LARGEURS;
                returns.Epaisseurs = ret.EPAISSEURS;
                returns.Semaines=ret.SEMAINE_LIVRAISON;
                // Example: a stock value "1|2" gives Quantites "1|2" while QuantityStock holds
                // "12".
                returns.Quantites = ret.QTE_UN_STOCK;
                returns.Family=ret.FAM; 
            }
            return returns;
        }
        /// <summary>
        /// Maps fewer fields than GetProductionByCode: packaging, stock, week, CBLG and family are
        /// not filled in.
        /// </summary>
        public EntitiesSQLite.Production GetSerieProductionByCode(string value)
        {
            EntitiesSQLite.Production returns = new EntitiesSQLite.Production();
            // value is not null-checked and throws on null. Only 'Série' rows match.
            string sql = "SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON] FROM [PECBINFOS] WHERE  BUTTONFILTER='" + value.Replace("'", "''") +  "' AND TYPE = 'Série'";
            List<PECBINFOS> read = _dataLink.ReadTable(sql);
            // With no match or a null read, an empty Production is returned, not null.
            PECBINFOS ret = read == null ? null : read.FirstOrDefault();
            if (ret != null)
            {
                returns.Barcode = ret.CB;
                returns.AskConso = ret.SPDEMCONSO;
                returns.FilterButton = ret.BUTTONFILTER;
                returns.Label = ret.LIBELLE;
                returns.LabelButton = ret.LIBBUTTON;
                returns.Product = ret.ARTICLE;
                returns.ProductLabel = ret.LIBART;
                returns.Rank = ret.BUTTONTRI;
                returns.Length = ret.LONGUEUR;
                returns.Width = ret.LARGEUR;
                returns.Tickness = ret.EPAISSEUR;
                returns.Largeurs=ret.LARGEURS;
                returns.Longueurs = ret.LONGUEURS;
                returns.Epaisseurs=ret.EPAISSEURS;
            }
            return returns;
        }

        public List<SPFiche_SUIVEUSE> GetFicheSuiveuse(string value)
        {
            // A fresh link per call, because its row type differs from the shared PECBINFOS link.
            DataLinkGeneric<SPFiche_SUIVEUSE> dataLink = new DataLinkGeneric<SPFiche_SUIVEUSE>();
            // Calls the stored procedure, passing the same value for both parameters.
            string sql = $"SPPointeuseFicheSuiveuse '{value?.Replace("'", "''")}', '{value?.Replace("'", "''")}'";
            // The rows read here are then sorted by ARBO length first. Example: ARBO values "10",
            // "2" and "1.1" come back as "2", "10", "1.1".
            List<SPFiche_SUIVEUSE> read = dataLink.ReadTable(sql);
            // Sorted by ARBO length, then by ARBO text.
            return read == null ? null : read.OrderBy(x => x.ARBO.Length).ThenBy(x => x.ARBO).ToList();
        }

        /// <summary>
        /// Replaces the local production copy only when the server returned rows. An empty fetch
        /// leaves the previous copy in place.
        /// </summary>
        public void InitProductionSQLite()
        {
            // GetProduction never returns null, so the count check needs no null guard.
            List<EntitiesSQLite.Production> listData = GetProduction();
            if (listData.Count > 0)
            {
                // The local table is cleared before the insert so that it ends up holding only the
                // rows from this fetch, with none left over from the previous load.
                DeleteAll();
                InsertAll(listData);
            }
        }
        /// <summary>
        /// Counts rows in the local store through the base Repository, not on the server.
        /// </summary>
        public int CountProductionSQLite()
        {
            return Count();
        }
    }
}
