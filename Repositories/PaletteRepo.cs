/*
 * Reads and writes pallet and launch rows in the SPLOTSCIAGE table, plus one insert into
 * SPPRDPANNEAU, by building SQL text and passing it to a DataLinkGeneric<SPLOTSCIAGE> created in
 * the constructor. Every string argument is put between single quotes, with each quote inside it
 * doubled. Rows are grouped by launch number (NOLNC) and split by PROVENANCE into panel
 * ('PANNEAUX') and sawing ('SCIAGE') batches. The PAUSE and DONE flags decide which batch is
 * current, and the Finish and BreakOrNot methods set those flags for a whole launch at once.
 * Several methods catch exceptions, report them to App Center and return false or null.
 */
using DataAccess;
using Entities;
using EntitiesSQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Repositories
{
    public class PaletteRepo : Repository<Palette>
    {
        /// <summary>
        /// Shared by every method and created once per repository instance, so all reads come back
        /// as SPLOTSCIAGE entities.
        /// </summary>
        DataLinkGeneric<SPLOTSCIAGE> _dataLink;
        public PaletteRepo()
        {
            _dataLink = new DataLinkGeneric<SPLOTSCIAGE>();
        }
        /// <summary>
        /// Upserts a consumption row by pallet code. A lookup decides between an INSERT and an
        /// UPDATE of the existing row's count and provenance. The pair returned is (write
        /// succeeded, row already existed), so a code already in the table gives (true, true) when
        /// the UPDATE succeeds.
        /// </summary>
        public (bool,bool) SetConso(Palette palette,string provenance="")
        {
            string sql = "SELECT PALETTE AS CODE FROM SPLOTSCIAGE WHERE PALETTE = '" + palette.Code?.Replace("'", "''") + "'";
            var read = _dataLink.ReadUniqueData(sql);
            bool IsUpdated = false;
            // A null from ReadUniqueData means no row with this pallet code exists yet.
            if(read == null)
            {
                sql = "INSERT INTO SPLOTSCIAGE "+
                $" (PALETTE, DONE, DTCREATION, NOMBRE, Provenance) " +
                $"VALUES ('{palette.Code?.Replace("'", "''")}', {1}, '{DateTime.Now}', {palette.QteUse}, '{provenance?.Replace("'", "''")}')";
            }
            else
            {
                sql = $"UPDATE SPLOTSCIAGE SET DONE=0, NOMBRE={palette.QteUse}, provenance = '{provenance?.Replace("'", "''")}' WHERE PALETTE='{palette.Code?.Replace("'", "''")}'";
                IsUpdated = true;
            }      
            return (_dataLink.ExecuteQueryToSqlServer(sql), IsUpdated);
        }

        /// <summary>
        /// True when at least one row has this pallet code; a null read counts as none.
        /// </summary>
        public bool ExistPalette(string paletteNumber)
        {
            string sql = "SELECT * FROM SPLOTSCIAGE WHERE PALETTE = '" + paletteNumber?.Replace("'", "''") + "' ";
            var read = _dataLink.ReadTable(sql);
            return !(read == null || read.Count == 0);
        }
        /// <summary>
        /// Inserts a new lot row stamped with the current time. It makes no check for an existing
        /// row with the same code.
        /// </summary>
        public bool SetLot(Palette palette)
        {
            // Numeric fields go into the SQL unquoted, so a value whose text is empty is written
            // as NULL to keep the statement valid; an empty Ticks, for example, gives EPAISSEUR
            // NULL.
            string Thickness = palette.Ticks.ToString() == string.Empty? "NULL": palette.Ticks.ToString();
            string Quantity = palette.QteUse.ToString() == string.Empty ? "NULL" : palette.QteUse.ToString();
            string Width = palette.Width.ToString() == string.Empty ? "NULL" : palette.Width.ToString();
            // Booleans are written as the bit literals 0 and 1.
            string Break = palette.Break==false ?"0":"1";
            string Done = palette.Done == false?"0":"1";
            string sql = "INSERT INTO SPLOTSCIAGE " +
                $" (PALETTE, PAUSE, DONE,  NOLNC, EPAISSEUR, DTCREATION, NOMBRE, LARGEUR, PROVENANCE) " +
                $"VALUES ('{palette.Code?.Replace("'", "''")}', {Break}, {Done}, '{Convert.ToString(palette.NoLnc)?.Replace("'", "''")}', {Thickness}, '{DateTime.Now}', {Quantity}, {Width}, '{palette.Origin?.Replace("'", "''")}')";
            return _dataLink.ExecuteQueryToSqlServer(sql);
        }
        public Guid? GetActualLaunchNumberPanel()
        {
            // Returns the launch number of the newest panel batch that is neither paused nor done.
            // The rows are ordered by DTCREATION DESC, so a single-row read gets the most recent
            // one.
            string sql = "SELECT DISTINCT NOLNC, DTCREATION FROM SPLOTSCIAGE WHERE (PAUSE=0 OR PAUSE IS NULL) AND (DONE=0 OR DONE IS NULL) AND PROVENANCE = 'PANNEAUX' ORDER BY DTCREATION DESC";
            SPLOTSCIAGE lot = null;
            // A failing read is swallowed and treated like no open batch, so the caller gets null
            // in both cases.
            try
            {
                lot = _dataLink.ReadUniqueData(sql);
            }catch { }
            if (lot == null)
                return null;
            else
            {
                // NOLNC must parse as a Guid; a null or malformed value is logged to App Center
                // and yields null instead of throwing.
                try
                {
                    return new Guid(lot.NOLNC);
                }
                catch (Exception err)
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(err); 
                    Microsoft.AppCenter.AppCenterLog.Error(err.Message, "GetActualLaunchNumberPanel");  
                    return null;
                }
            }
        }
        /// <summary>
        /// Same lookup as GetActualLaunchNumberPanel, but for PROVENANCE 'SCIAGE'. It gives null
        /// when there is no open sawing launch, when the read fails, or when NOLNC is not a Guid.
        /// </summary>
        public Guid? GetActualLaunchNumberSawing()
        {
            string sql = "SELECT DISTINCT NOLNC, DTCREATION FROM SPLOTSCIAGE WHERE (PAUSE=0 OR PAUSE IS NULL) AND (DONE=0 OR DONE IS NULL) AND PROVENANCE = 'SCIAGE' ORDER BY DTCREATION DESC";
            SPLOTSCIAGE lot = null;
            try
            {
                lot = _dataLink.ReadUniqueData(sql);
            }catch { }
            if (lot == null)
                return null;
            else
            {
                try
                {
                    return new Guid(lot.NOLNC);
                }
                catch (Exception err)
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(err);
                    Microsoft.AppCenter.AppCenterLog.Error(err.Message, "GetActualLaunchNumberSawing");
                    return null;
                }
            }
        }

        /// <summary>
        /// Removes every SPLOTSCIAGE row for this pallet code. An exception, or a write that the
        /// data link drops, gives false; deleting zero rows still gives true.
        /// </summary>
        public bool DeletePalette(string barcode)
        {
            string sql = "DELETE FROM SPLOTSCIAGE WHERE PALETTE='" + barcode?.Replace("'", "''") + "'";
            try
            {
                return _dataLink.ExecuteQueryToSqlServer(sql);
            }
            catch (Exception err)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(err);
                Microsoft.AppCenter.AppCenterLog.Error(err.Message, "DeletePalette");
                return false;
            }
        }

        /// <summary>
        /// True when any row carries this launch number, whatever its provenance or state.
        /// </summary>
        public bool HavePaletteWithNumberLaunch(string numberLaunch)
        {
            string sql = "SELECT * FROM SPLOTSCIAGE WHERE NOLNC = '" + numberLaunch?.Replace("'", "''") + "' ";
            var read = _dataLink.ReadTable(sql);
            return (read.Count != 0);
        }

        /// <summary>
        /// Closes a panel launch with one batch of two statements. First every SPLOTSCIAGE row of
        /// the launch gets DONE = 1, then one SPPRDPANNEAU row records the three quantities and the
        /// current time. The decimals are sent as quoted text for the server to convert. An
        /// exception gives false after it is reported.
        /// </summary>
        public bool FinishLaunch(string numberLaunch, decimal qteML, decimal qtePM, decimal qtePC)
        {
            string sql = $"UPDATE SPLOTSCIAGE SET DONE = 1 WHERE NOLNC = '{numberLaunch?.Replace("'", "''")}'; " +
                $"INSERT INTO SPPRDPANNEAU (NOLNC, NBML, NBPALEPA, NBPALREC, DTCREATION) " +
                $"VALUES ('{numberLaunch?.Replace("'", "''")}', '{qteML}', '{qtePM}', '{qtePC}', '{DateTime.Now}') ; ";
            try
            {
                return _dataLink.ExecuteQueryToSqlServer(sql);
            }catch(Exception err)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(err);
                Microsoft.AppCenter.AppCenterLog.Error(err.Message, "FinishLaunch");
                return false;
            }
        }

        /// <summary>
        /// Marks every row of the launch done, but unlike FinishLaunch it writes no production
        /// quantities.
        /// </summary>
        public bool FinishBatch(string numberLaunch)
        {
            string sql = "UPDATE SPLOTSCIAGE SET DONE = 1 WHERE NOLNC = '" + numberLaunch?.Replace("'", "''") + "';";
            try
            {
                return _dataLink.ExecuteQueryToSqlServer(sql);
            }
            catch (Exception err)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(err);
                Microsoft.AppCenter.AppCenterLog.Error(err.Message, "FinishLaunch");
                return false;
            }
        }


        public List<SPLOTSCIAGE> GetPaletteForLaunchNumberPanel(string numberLaunch)
        {
            // Rows whose DONE is 0 or null are open. DTCREATION comes back as a French-formatted
            // string.
            string sql = "SELECT PALETTE, NOLNC,  FORMAT(DTCREATION, 'dd/MM/yyyy HH:mm:ss', 'fr-FR') AS DTCREATION FROM SPLOTSCIAGE WHERE (DONE = 0 OR DONE IS NULL) AND PROVENANCE = 'PANNEAUX' AND NOLNC = '" + numberLaunch?.Replace("'", "''") + "' ";
            return _dataLink.ReadTable(sql);
        }
        public List<SPLOTSCIAGE> GetPaletteForLaunchNumberSawing(string numberLaunch)
        {
            string sql = "SELECT PALETTE, NOLNC,  FORMAT(DTCREATION, 'dd/MM/yyyy HH:mm:ss', 'fr-FR') AS DTCREATION FROM SPLOTSCIAGE WHERE (DONE = 0 OR DONE IS NULL) AND PROVENANCE = 'SCIAGE' AND NOLNC = '" + numberLaunch?.Replace("'", "''") + "' ";
            return _dataLink.ReadTable(sql);
        }

        /// <summary>
        /// Pauses or resumes every row of the launch at once. The bool is interpolated as the text
        /// 'True' or 'False', which SQL Server converts to a bit. Only SPLOTSCIAGE is touched;
        /// PaletteSciageRepo.BreakOrNotPalette sets the same flag on SPPALETTESCIAGE.
        /// </summary>
        public bool BreakOrNotPalette(string numberLaunch, bool IsBreak)
        {
            string sql = $"UPDATE SPLOTSCIAGE SET PAUSE = '{IsBreak}' WHERE NOLNC='{numberLaunch?.Replace("'", "''")}'";
            try
            {
                return _dataLink.ExecuteQueryToSqlServer(sql);
            }catch(Exception err)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(err);
                Microsoft.AppCenter.AppCenterLog.Error(err.Message,"BreakOrNotPalette");
                return false;
            }
        }



        public List<SPLOTSCIAGE> GetLotBreak()
        {
            // One row per paused, unfinished sawing launch. ConcatPipe joins each of the launch's
            // pallets once with '|' and puts its sections one per line.
            string sql = "SELECT dbo.ConcatPipe(DISTINCT LS.PALETTE) PALETTE, REPLACE(dbo.ConcatPipe(DISTINCT PS.SECTIO),'|',CHAR(10)) SECTIO, LS.NOLNC FROM SPLOTSCIAGE LS INNER JOIN SPPALETTESCIAGE PS ON PS.NOLNC = LS.NOLNC WHERE LS.PAUSE = 1 AND (LS.DONE = 0 OR LS.DONE is null) AND PS.PAUSE = 1 AND (PS.DONE = 0 OR PS.DONE is null)  AND LS.PROVENANCE = 'SCIAGE' GROUP BY  LS.NOLNC ";
            var read = _dataLink.ReadTable(sql);
            List<SPLOTSCIAGE> returns = new List<SPLOTSCIAGE>();
            SPLOTSCIAGE newLot;
            string articles;
            // The query already returns one row per launch. These loops regroup the rows by the
            // joined PALETTE text and build SECTIO by putting ' - ' before each matching row's
            // sections. For example, pallet text 'P1|P2' with sections 'S1' and 'S2' on separate
            // lines gives SECTIO ' - S1', a line break, then 'S2'.
            foreach (var item in read.DistinctBy(x => x.PALETTE))
            {
                newLot = new SPLOTSCIAGE();
                articles = string.Empty;
                newLot.PALETTE = item.PALETTE;
             
                newLot.NOLNC = item.NOLNC;
                foreach (var l in read.Where(x => x.PALETTE == item.PALETTE))
                {
                    articles = articles + " - " + l.SECTIO;
                }
                newLot.SECTIO = articles;
                returns.Add(newLot);
            }

            return returns; 
        }
        
    }
}
