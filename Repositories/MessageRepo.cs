/*
 * Fetches the pending message for a badge from the server table PEMESSAGE and marks reminders as
 * confirmed.
 */
using DataAccess;
using Entities;
using EntitiesSQLite;
using System.Linq;

namespace Repositories
{
   public class MessageRepo : Repository<EntitiesSQLite.Message>
    {
        DataLinkGeneric<EntitiesSQLite.Message> _dataLink;
        public MessageRepo()
        {
            _dataLink = new DataLinkGeneric<EntitiesSQLite.Message>();
        }
        public EntitiesSQLite.Message GetMessage(string badge)
        {
            // Offline, this returns null. Online, it always returns a message object, which is
            // empty when nothing is pending, so callers can tell the two cases apart.
            if (DataLink.TestConnectivity(true))
            {
                // A message is pending when it is not yet validated and its application date has
                // arrived. COM1 is passed through the server function dbo.RtfToPlain and read as
                // Communication.
                string Query = "SELECT CB AS Id, TIERS, BADGE AS Barcode, VALIDE, DTVALIDE, dbo.RtfToPlain(COM1) AS Communication, DTAPPLICATION FROM PEMESSAGE WHERE BADGE = '" + Helper.EscapeSql(badge) + "' AND VALIDE is null AND DTAPPLICATION <= GETDATE() ";
                EntitiesSQLite.Message objMsg = new EntitiesSQLite.Message();
                EntitiesSQLite.Message data = _dataLink.ReadTable(Query)?.FirstOrDefault();

                if (data != null)
                    objMsg = new EntitiesSQLite.Message
                    {
                        Id = data.Id,
                        Communication = data.Communication,
                        Barcode = data.Barcode
                    };

                return objMsg;
            }
            else
                return null;

        }

        public bool UpdateMessageConfirm(string Id)
        {
            // Confirmation does not touch PEMESSAGE. It sets RAPPEL_VALIDE to 1 in tiers_suivi for
            // the given ID.
            string Query = "update tiers_suivi set RAPPEL_VALIDE=1 where ID = '" + Helper.EscapeSql(Id) + "'";
            return _dataLink.ExecuteQueryToSqlServer(Query);
        }

    }
}
