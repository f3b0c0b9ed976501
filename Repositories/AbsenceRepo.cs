/*
 * Writes, deletes and reads absence rows in the server table PEAbsence, building each SQL
 * statement as text and handing it to the generic data link. String fields pass through
 * Helper.EscapeSql, which doubles single quotes, while dates and half-day flags are interpolated
 * in their default text form.
 */
using DataAccess;
using Entities;
using System.Collections.Generic;
using System.Linq;

namespace Repositories
{
   public class AbsenceRepo
    {
        DataLinkGeneric<Absence> _dataLink;

        public AbsenceRepo()
        {
            _dataLink = new DataLinkGeneric<Absence>();
        }


  
        public bool AddNew(Absence absence)
        {
            // DateCreation comes from the server clock through getdate(), and DateModification
            // starts as null.
            string Query = "INSERT INTO PEAbsence  (DateDebut, DateFin, DateCreation, DateModification, Description, DebutMidi, FinMidi, Status, Tiers) VALUES "
                + $"('{absence.DateDebut}', '{absence.DateFin}',getdate(),null,'{Helper.EscapeSql(absence.Description)}', '{absence.DebutMidi}', '{absence.FinMidi}', "
               + $" '{Helper.EscapeSql(absence.Status)}','{Helper.EscapeSql(absence.Tiers)}' ) ";
            return _dataLink.ExecuteQueryToSqlServer(Query);
        }
        public bool Delete(Absence absence)
        {
            // A row is matched on start date, end date and tiers together, so every row sharing
            // all three is removed.
            string Query = "Delete PEAbsence  where DateDebut = " + $"'{absence.DateDebut}' and DateFin= '{absence.DateFin}' and TIERS = '{Helper.EscapeSql(absence.Tiers)}'  ";
            return _dataLink.ExecuteQueryToSqlServer(Query);
        }
        public List<Absence> GetAll(string Tiers)
        {
            // Only absences that started within the 12 months before the server date are returned.
            string Query = "Select DateDebut, DateFin, DateCreation, DateModification, Description, DebutMidi, FinMidi, Status, Tiers from PEAbsence where Tiers = '" + Helper.EscapeSql(Tiers) + "' and DateDebut > dateadd(month, -12, getdate())";
            return _dataLink.ReadTable(Query);
        }

       

    }
}
