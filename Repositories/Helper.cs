/*
 * Shared helpers for the repositories. One measures the offset between the server clock and the
 * local clock; the other escapes values for use inside SQL text literals.
 */
using DataAccess;
using System;

namespace Repositories
{
    public static class Helper
    {
        //Last value
        static double lastdecalage;
        /// <summary>
        /// Returns server time minus local time, in seconds. For example, server 10:00:30 against
        /// local 10:00:00 gives 30. An exception returns the last stored offset, which starts at 0,
        /// and a null reply returns 0 without updating it.
        /// </summary>
        public static double GetDiffDateServer()
        {
            try
            {
                var query = "SELECT CONVERT(NVARCHAR,GETDATE(),22) ";
                var dataLink = new DataLinkGeneric<string>();
                string serverDate = dataLink.ReadUniqueData(query,false, false);

                if (serverDate != null)
                {
                    // Style 22 is SQL Server's US date format with AM/PM, so the text is parsed
                    // with the en-US culture.
                    DateTime fromServer = DateTime.Parse(serverDate, new System.Globalization.CultureInfo("en-US"));

                    return lastdecalage = (fromServer - DateTime.Now).TotalSeconds;
                }
                else
                    return 0;
            }
            catch
            {
                return lastdecalage;
            }
        }

        internal static string EscapeSql(object value)
        {
            // Doubles each single quote so the value can sit between '...', turning l'atelier into
            // l''atelier. A null value stays null.
            return value?.ToString()?.Replace("'", "''");
        }
    }
}
