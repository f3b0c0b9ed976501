/*
 * Reads and writes per-pallet sawing rows in SPPALETTESCIAGE through a
 * DataLinkGeneric<PaletteSciage> created in the constructor. Reads alias each column to a
 * PaletteSciage property name, and each string parameter is quoted with its single quotes doubled.
 * Rows belong to a launch through NOLNC. The launch-wide pause set here is separate from the one
 * PaletteRepo sets on SPLOTSCIAGE, so both must be called to pause a launch in both tables.
 */
using DataAccess;
using EntitiesSQLite;
using System;
using System.Collections.Generic;

namespace Repositories
{
    public class PaletteSciageRepo: Repository<PaletteSciage>
    {

        DataLinkGeneric<PaletteSciage> _dataLink;
        public PaletteSciageRepo()
        {
            _dataLink = new DataLinkGeneric<PaletteSciage>();    
        }
        public List<PaletteSciage> GetPaletteSciagesForLaucher(string numberOfLauncher)
        {
            // Returns every pallet of the launch, paused or not, with the columns aliased to the
            // PaletteSciage property names.
            string sql = "SELECT PALETTE AS NumberPalette, PAUSE AS [Break], DONE AS Done, SECTIO AS Section, ARTICLE AS Product, LONGUEUR AS Length, LARGEUR AS Width, EPAISSEUR AS Tickness, NBPAL AS QuantityPallet, NOLNC AS NumberLauching, NOMBRE AS Number FROM SPPALETTESCIAGE WHERE NOLNC ='" + numberOfLauncher?.Replace("'", "''") + "'";
            return _dataLink.ReadTable(sql);
        }
        /// <summary>
        /// Lists the launch's unpaused pallets, whether done or not. A result of exactly one row
        /// with no pallet code becomes null, so callers get null instead of a row without a code.
        /// An empty list is returned unchanged.
        /// </summary>
        public List<PaletteSciage> GetPaletteSciageActual(string numberOfLauncher)
        {
            string sql = "SELECT PALETTE AS NumberPalette, PAUSE AS [Break], DONE  AS Done, SECTIO AS Section, ARTICLE AS Product, LONGUEUR AS Length, LARGEUR AS Width, EPAISSEUR AS Tickness , NBPAL AS QuantityPallet, NOLNC AS NumberLauching , NOMBRE AS Number FROM SPPALETTESCIAGE WHERE (PAUSE=0 OR PAUSE IS NULL) AND  NOLNC = '" + numberOfLauncher?.Replace("'", "''")+"'";
            var read = _dataLink.ReadTable(sql);
            if (read?.Count == 1) if (read[0].NumberPalette == null) return null;
            return read;
        }
        /// <summary>
        /// True when any row has this pallet code.
        /// </summary>
        public bool ExistPalette(string paletteNumber)
        {
            string sql = "SELECT * FROM SPPALETTESCIAGE WHERE PALETTE = '" + paletteNumber?.Replace("'", "''") + "' ";
            var read = _dataLink.ReadTable(sql);
            return !(read.Count == 0);
        }

        /// <summary>
        /// Inserts one pallet row. Text fields and the Break and Done values are quoted, while the
        /// dimensions, the pallet count and Number are written bare, so each must render as a valid
        /// SQL number.
        /// </summary>
        public bool SetPalette(PaletteSciage palette)
        {
            string sql = $"INSERT INTO SPPALETTESCIAGE (PALETTE, PAUSE, DONE, SECTIO, ARTICLE, LONGUEUR, LARGEUR, EPAISSEUR, NBPAL, NOLNC, NOMBRE) " +
            $"VALUES ('{palette.NumberPalette?.Replace("'", "''")}', '{palette.Break}', '{palette.Done}', '{palette.Section?.Replace("'", "''")}', '{palette.Product?.Replace("'", "''")}', {palette.Length}, {palette.Width}, {palette.Tickness},{palette.QuantityPallet}, '{palette.NumberLauching?.Replace("'", "''")}', {palette.Number} ) ";
            return _dataLink.ExecuteQueryToSqlServer(sql);
        }

        /// <summary>
        /// Closes one pallet by its code by setting DONE = 1 and recording its final length and
        /// Number; all other columns stay unchanged.
        /// </summary>
        public bool UdpatePalette(PaletteSciage palette)
        {
         
            string sql = $"UPDATE SPPALETTESCIAGE SET DONE=1,LONGUEUR={palette.Length},NOMBRE={palette.Number}  WHERE PALETTE='{palette.NumberPalette?.Replace("'", "''")}' ;  ";
            return _dataLink.ExecuteQueryToSqlServer(sql);
        }

        /// <summary>
        /// Deletes every row with this pallet code. An exception is reported to App Center and
        /// gives false.
        /// </summary>
        public bool DeletePalette(string barcode)
        {
            string sql = "DELETE FROM SPPALETTESCIAGE WHERE PALETTE='" + barcode?.Replace("'", "''") + "'";
            try
            {
                return _dataLink.ExecuteQueryToSqlServer(sql);
            }catch (Exception err)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(err);
                Microsoft.AppCenter.AppCenterLog.Error(err.Message, "DeletePalette");
                return false;
            }
        }

        /// <summary>
        /// Pauses or resumes every pallet row of the launch; PaletteRepo.BreakOrNotPalette makes
        /// the matching update on SPLOTSCIAGE.
        /// </summary>
        public bool BreakOrNotPalette(string numberLaunch, bool IsBreak)
        {
            string sql = $"UPDATE SPPALETTESCIAGE SET PAUSE = '{IsBreak}' WHERE NOLNC='{numberLaunch?.Replace("'", "''")}'";
            try
            {
                return _dataLink.ExecuteQueryToSqlServer(sql);
            }catch(Exception err)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(err);
                Microsoft.AppCenter.AppCenterLog.Error(err.Message, "BreakOrNotPalette");
                return false;
            }
        }



    }
}
