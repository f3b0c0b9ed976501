/*
 * Provides staff records from the server table PECBINFOS, using the rows whose TYPE is
 * 'Personnel', and from the base repository's own store through Get, Count, DeleteAll and
 * InsertAll. Server rows are mapped to Personal with barcode, name and auto-validation flag.
 * Single lookups also take birth date and site from GCTIERS. InitPersonalSQLite refreshes the
 * stored copy from the server list, and GetPersonal(string) falls back to that copy when
 * DataLink.TestConnectivity reports no connection.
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
    public class PersonalRepo : Repository<EntitiesSQLite.Personal>
    {
        DataLinkGeneric<PECBINFOS> _dataLink;
        public PersonalRepo()
        {
            _dataLink = new DataLinkGeneric<PECBINFOS>();

        }
        /// <summary>
        /// Gives an empty list, not null, when the read returns null. Only CB, LIBELLE and
        /// AUTOVALID are used from the many columns selected.
        /// </summary>
        public List<EntitiesSQLite.Personal> GetPersonal()
        {
            List<EntitiesSQLite.Personal> ListReturn = new List<EntitiesSQLite.Personal>();
            string sql = "SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON] FROM [PECBINFOS] WHERE TYPE='Personnel'";
            List<PECBINFOS> listBrut = _dataLink.ReadTable(sql);
            if (listBrut != null)
                ListReturn = listBrut.Select(pers => new EntitiesSQLite.Personal()
                {
                    Barcode = pers.CB,
                    FullName = pers.LIBELLE,
                    IsAutoValid = pers.AUTOVALID,
                }).ToList();
            else
                ListReturn = new List<EntitiesSQLite.Personal>();

            return ListReturn;
        }
        /// <summary>
        /// When the server is reachable but no row matches, the result is a new empty Personal and
        /// not null. The join matches tiers code 'P' followed by the barcode, so barcode 123 looks
        /// for tiers 'P123'. With no tiers row, the left join leaves birth date and site empty.
        /// </summary>
        public EntitiesSQLite.Personal GetPersonal(string value)
        {
            EntitiesSQLite.Personal personal = new EntitiesSQLite.Personal();
            if (DataAccess.DataLink.TestConnectivity()) {
                string sql = "SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],P.[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON], T.DTNAISSANCE, T.SITE_ENTREPRISE FROM [PECBINFOS] P left join GCTIERS T on T.TIERS = 'P'+p.CB WHERE TYPE='Personnel' AND P.CB = '" + value?.Replace("'", "''") + "' ";
                List<PECBINFOS> read = _dataLink.ReadTable(sql);
                PECBINFOS ret = read == null ? null : read.FirstOrDefault();
                if (ret != null)
                {

                    personal = new EntitiesSQLite.Personal()
                    {
                        Barcode = ret.CB,
                        FullName = ret.LIBELLE,
                        IsAutoValid = ret.AUTOVALID,
                        DtNaissance = ret.DTNAISSANCE,
                        SiteEntreprise = ret.SITE_ENTREPRISE,               
                    };
                }
            }
            else
            {
                personal = GetPersonalSQLite(value);    
            }
                
            return personal;
        }
        public EntitiesSQLite.Personal GetPersonalSQLite(string value)
        {
            return Get(x => x.Barcode == value);
        }
        /// <summary>
        /// Replaces the stored list only when the server returns at least one person. An empty list
        /// or an exception gives false and deletes nothing, unless the exception comes from
        /// InsertAll after DeleteAll has already run.
        /// </summary>
        public bool InitPersonalSQLite()
        {
            try
            {
                List<EntitiesSQLite.Personal> listResult = GetPersonal();
                if (listResult.Count > 0)
                {
                    DeleteAll();
                    InsertAll(listResult);
                    return true;
                }
            }
            catch { }
            return false;
            
        }
        /// <summary>
        /// Counts records in the base repository's store, not on the server.
        /// </summary>
        public int CountPersonalSQLite()
        {
            return Count();
        }

    }
}
