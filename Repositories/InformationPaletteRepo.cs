/*
 * Reads and writes pallet rows in the server table GCLG_PALETTE, where each pallet is identified
 * by its PALETTE number and tied to a line code CBLG. The long SELECT renames columns with aliases
 * to the property names used throughout the class: Product, QuantityOrder, Length, Witdh, Ticks,
 * NumberPalette and Client. SetInformation inserts a row only when the pallet number is new.
 * DeleteInformation removes a row only when every compared field matches the object.
 */
using DataAccess;
using Entities;
using System.Collections.Generic;
using System.Linq;


namespace Repositories
{
    public class InformationPaletteRepo : Repository<Entities.InformationPalette>
    {
        DataLinkGeneric<InformationPalette> _dataLink;

        public InformationPaletteRepo()
        {
            _dataLink = new DataLinkGeneric<InformationPalette>();
           
        }


        public InformationPalette GetInformation(string palette) 
        {
            // QTE_UN_STOCK is read back as QuantityOrder, the same property that SetInformation
            // writes into QTE_UN_STOCK. The other aliased columns pair up the same way.
            string Query = "SELECT  [CB],[CBLG],[ARTICLE] AS Product,[INDICE],[LOT],[LOC],[CONFIGURATION],[DTCREATION],[USCREATION],[DTMODIFICATION],[USMODIFICATION],[QTE_UN_ECH],[CV_STOCK_ECH],[UN_ECH],[QTE_UN_STOCK] AS QuantityOrder,[UN_STOCK],[CV_STOCK_UTIL],[QTE_UN_UTIL],[UN_UTIL],[NOMBRE],[LONGUEUR] AS Length,[LARGEUR] AS Witdh,[EPAISSEUR] AS Ticks,[RAYON],[DENSITE],[POIDS],[PERIMETRE],[SURFACE],[VOLUME],[PALETTE] AS NumberPalette,[BLOQUE],[TRANSFERT],[P_NET_HT_DEV],[P_NET_HT],[AUTOMATIC],[CBLGSUIV],[DTPEREMPTION],[POURCENT],[SPPRINTED],[SPCBPOINT],[SPREGROUPEMENT],[SPTIERS] AS Client,[SPNLIVR] FROM GCLG_PALETTE WHERE PALETTE = '" + Helper.EscapeSql(palette) + "' ";
            return _dataLink.ReadUniqueData(Query, false, true);
        }

        public bool ExistPalette(string paletteNumber)
        {
            string Query = "SELECT TOP 1 * FROM GCLG_PALETTE WHERE PALETTE = '" + Helper.EscapeSql(paletteNumber) + "' ";
            List<Entities.InformationPalette> infos = _dataLink.ReadTable(Query);
            // TOP 1 limits the read to at most one row; any row at all means the pallet exists.
            return infos.Count != 0;
        }

        public decimal GetQuantityByGCLG(string gclg)
        {
            string Query = "SELECT CB, QTE_UN_STOCK AS QuantityOrder FROM GCLG_PALETTE WHERE CBLG = '" + Helper.EscapeSql(gclg) + "'";
            List<Entities.InformationPalette> infos = _dataLink.ReadTable(Query);
            // Sums stock quantity over all pallets of the line code. Pallets of 12 and 8 give 20,
            // and no pallet gives 0.
            return infos.Sum(x => x.QuantityOrder);
        }

        public bool SetInformation(Entities.InformationPalette info)
        {
            // The INSERT … SELECT … WHERE NOT EXISTS form checks and inserts in a single
            // statement. A duplicate pallet number therefore inserts nothing.
            string Query = "INSERT GCLG_PALETTE([CBLG],[PALETTE],[ARTICLE],[LONGUEUR],[LARGEUR],[EPAISSEUR],[QTE_UN_STOCK],[SPCBPOINT],[SPTIERS]) "
                + $"SELECT '{Helper.EscapeSql(info.CBLG)}', '{Helper.EscapeSql(info.NumberPalette)}', '{Helper.EscapeSql(info.Product)}', '{info.Length}', '{info.Witdh}', '{info.Ticks}', '{info.QuantityOrder}', '{Helper.EscapeSql(info.CB)}', '{Helper.EscapeSql(info.Client)}' "
                + "WHERE NOT EXISTS(SELECT PALETTE FROM GCLG_PALETTE WHERE PALETTE='" + Helper.EscapeSql(info.NumberPalette) + "')";
            return _dataLink.ExecuteQueryToSqlServer(Query);
        }

        public bool DeleteInformation(Entities.InformationPalette info)
        {
            // Every listed column must equal the object's value. A row whose quantity or client
            // has changed since it was read is left in place, while the dimensions are not
            // compared at all.
            string Query = $"delete GCLG_PALETTE where CBLG = '{Helper.EscapeSql(info.CBLG)}' and PALETTE = '{Helper.EscapeSql(info.NumberPalette)}' and article = '{Helper.EscapeSql(info.Product)}' and QTE_UN_STOCK = '{info.QuantityOrder}' and SPCBPOINT = '{Helper.EscapeSql(info.CB)}' and SPTIERS = '{Helper.EscapeSql(info.Client)}'";
            return _dataLink.ExecuteQueryToSqlServer(Query);
        }

    }
}
