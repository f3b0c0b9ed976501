/*
 * Resolves a scanned code to a BarcodeInfo. When the server answers the connectivity test, it
 * reads that code's PECBINFOS row and copies a subset of its columns. Otherwise it falls back to
 * the local SQLite personnel copy, where only badges are recognised. GetInformationList runs the
 * same server lookup for several codes in one IN query, without the connectivity test or the local
 * fallback.
 */
using DataAccess;
using Entities;
using EntitiesSQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Repositories
{
    public class BarcodeInfoRepo
    {
        DataLinkGeneric<PECBINFOS> _dataLink;

        public BarcodeInfoRepo()
        {
            _dataLink = new DataLinkGeneric<PECBINFOS>();
        }

        public BarcodeInfo GetInformation(string value)
        {
            // The connectivity test picks the source: the server query when it passes, the local
            // personnel lookup when it fails.
            if (DataLink.TestConnectivity(true))
            {
                //On prend le code Barre dans la table des codes barres
                string selectCBINFO = "SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON] FROM [PECBINFOS] WHERE CB = '" + Helper.EscapeSql(value) + "'";
                // A null result means the server has no row for this code, and the method falls
                // through to return null.
                PECBINFOS barCodeInfo = _dataLink.ReadUniqueData(selectCBINFO,false, true);           


                if (barCodeInfo != null)
                {

                    var objTranslate = new BarcodeInfo();
                    objTranslate.Barcode = barCodeInfo.CB;
                    objTranslate.Type = barCodeInfo.TYPE;
                    objTranslate.Libelle = barCodeInfo.LIBELLE;                 
                    objTranslate.ButtonFilter = barCodeInfo.BUTTONFILTER;
                    objTranslate.LibelleButton = barCodeInfo.LIBBUTTON;                  
                    // The dimensions come from the plural columns LARGEURS, LONGUEURS and
                    // EPAISSEURS. The singular LARGEUR, LONGUEUR and EPAISSEUR columns are
                    // selected but not copied.
                    objTranslate.Largeur = barCodeInfo.LARGEURS;
                    objTranslate.Longueur = barCodeInfo.LONGUEURS;
                    objTranslate.Epaisseur = barCodeInfo.EPAISSEURS;
                    return objTranslate;
                }
            }
            else
            {
                return GetInformationSQLite(value);
            }

            return null;

        }

        public List<BarcodeInfo> GetInformationList(List<string> values)
        {
            //On prend le code Barre dans la table des codes barres
            string selectCBINFO = "SELECT [CB], [TYPE], [LIBELLE], [QTE] ,[AUTOVALID], [ISBUTTON] ,[BUTTONFILTER], [BUTTONTRI], [LIBBUTTON], [SPDEMCONSO], [SPBTNETIQU],[SPPEFC],[TIERS_REF],[SPPCB],[LONGUEUR],[LARGEUR],[EPAISSEUR],[ARTICLE],[CBLG],[QTE_UN_STOCK],[SPCBCLI],[LIBART],[LONGUEURS],[LARGEURS], [EPAISSEURS],[FAM],[SEMAINE_LIVRAISON] FROM [PECBINFOS] WHERE CB in(" + String.Join(',', values.Select(x=>"'"+Helper.EscapeSql(x)+"'").ToList())+")";
            List<PECBINFOS> barCodeInfo = _dataLink.ReadTable(selectCBINFO);
            List<BarcodeInfo> barCodeinfolist = new List<BarcodeInfo>();

            // Rows arrive in the order the server returns them, not in the order of values. Codes
            // with no row are simply absent from the list.
            if (barCodeInfo != null)
            {
                foreach(var param in barCodeInfo)
                {
                    var objTranslate = new BarcodeInfo();
                    objTranslate.Barcode = param.CB;
                    objTranslate.Type = param.TYPE;
                    objTranslate.Libelle = param.LIBELLE;
                    objTranslate.ButtonFilter = param.BUTTONFILTER;
                    objTranslate.LibelleButton = param.LIBBUTTON;
                    objTranslate.Largeur = param.LARGEURS;
                    objTranslate.Longueur = param.LONGUEURS;
                    objTranslate.Epaisseur = param.EPAISSEURS;
                    barCodeinfolist.Add(objTranslate);
                }
                return barCodeinfolist;
            }

            // A null table result is passed on as null rather than as an empty list.
            return null;
        }

        /// <summary>
        /// The offline lookup only recognises personnel badges.
        /// </summary>
        public BarcodeInfo GetInformationSQLite(string value)
        {
            //Est il un Personnel? 
            BarcodeInfo barCodeInfo = new BarcodeInfo();

            PersonalRepo personalMan = new PersonalRepo();
            Personal person = personalMan.GetPersonalSQLite(value);
            if (person != null)
            {
                barCodeInfo.Barcode = person.Barcode;
                barCodeInfo.Type = "Personnel";
                barCodeInfo.Libelle = person.FullName;
            }

            return barCodeInfo;
        }

    }
}
