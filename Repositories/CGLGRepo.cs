/*
 * Looks up SPLISTINGPRD production listing rows by their clear barcode and maps them to CGLG
 * objects. The barcode is compared after the server converts it to an integer. Both methods send
 * the same query; one counts the matches, the other keeps the first.
 */
using DataAccess;
using Entities;
using EntitiesSQLite;
using System.Collections.Generic;
using System.Linq;

namespace Repositories
{
   public class CGLGRepo : Repository<CGLG>
    {

        DataLinkGeneric<CGLG> _dataLink;

        public CGLGRepo()
        {
            _dataLink = new DataLinkGeneric<CGLG>();
        }

        public int CountPalette(string barcode)
        {
            // CBCLAIR is compared as an INT, so the barcodes '00123' and '123' match the same row.
            string Query = "SELECT CONVERT(INT,CBCLAIR) CB,CONVERT(VARCHAR(255),P.ARTICLE) ARTICLE,CONVERT(DECIMAL(18,2),P.LONGUEUR) LONGUEUR,CONVERT(DECIMAL(18,2),P.LARGEUR) LARGEUR,CONVERT(DECIMAL(18,2),P.EPAISSEUR) EPAISSEUR,LIBELLE,CBET FROM SPLISTINGPRD P WHERE CONVERT(INT,CBCLAIR) = '" + Helper.EscapeSql(barcode) + "'";
            List<CGLG> palettes = _dataLink.ReadTable(Query);
            return palettes.Count;
        }

        public CGLG GetCGLG(string barcode)
        {
            string Query = "SELECT CONVERT(INT,CBCLAIR) CB,CONVERT(VARCHAR(255),P.ARTICLE) ARTICLE,CONVERT(DECIMAL(18,2),P.LONGUEUR) LONGUEUR,CONVERT(DECIMAL(18,2),P.LARGEUR) LARGEUR,CONVERT(DECIMAL(18,2),P.EPAISSEUR) EPAISSEUR,LIBELLE,CBET FROM SPLISTINGPRD P WHERE CONVERT(INT,CBCLAIR) = '" + Helper.EscapeSql(barcode) + "'";
            List<CGLG> palettes = _dataLink.ReadTable(Query);

            // With no match this returns null; with several matches, it returns the first row the
            // server sent.
            return palettes.FirstOrDefault();
        }
	}
}
