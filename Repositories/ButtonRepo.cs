/*
 * Keeps a local SQLite copy of the 'Improductif' buttons. GetButtons reads them from the server's
 * PECBINFOS table and maps code, label, rank and site. InitButtonSQLite replaces the local table
 * with that list, and the SQLite getter and counter read the local copy through the base
 * repository.
 */
using DataAccess;
using Entities;
using EntitiesSQLite;
using System.Collections.Generic;
using System.Linq;

namespace Repositories
{
    public class ButtonRepo : Repository<EntitiesSQLite.Button>
    {

        DataLinkGeneric<PECBINFOS> _dataLink;
        public ButtonRepo()
        {
            _dataLink = new DataLinkGeneric<PECBINFOS>();
        }
        public List<EntitiesSQLite.Button> GetButtons()
        {
            List<EntitiesSQLite.Button> Buttons = new List<EntitiesSQLite.Button>();
            // Only rows of type Improductif with ISBUTTON=1 are taken. They are sorted by
            // BUTTONTRI, so list order follows Rank.
            var Query = "SELECT [CB], [LIBELLE], [BUTTONTRI], SITE_ENTREPRISE FROM [PECBINFOS] WHERE TYPE='Improductif' AND ISBUTTON=1 ORDER BY BUTTONTRI";
            List<PECBINFOS> SQLButtons = _dataLink.ReadTable(Query);

            // A null server result becomes an empty list, never null, so callers can safely test
            // Count.
            if (SQLButtons == null)
                Buttons = new List<EntitiesSQLite.Button>();
            else
                Buttons = SQLButtons.Select(btn => new EntitiesSQLite.Button
                                                                {
                                                                    Barcode = btn.CB,
                                                                    Label = btn.LIBELLE,
                                                                    Rank = btn.BUTTONTRI,
                                                                    SITE_ENTREPRISE = btn.SITE_ENTREPRISE
                }).ToList();

            return Buttons;
        }

        public List<EntitiesSQLite.Button> GetButtonsSQLite()
        {
            return Get();
        }

        public void InitButtonSQLite()
        {
            List<EntitiesSQLite.Button> Buttons = GetButtons();
            // The local table is wiped only when the server returned at least one button. An empty
            // or null server result therefore leaves the previous local copy in place.
            if (Buttons.Count > 0)
            {
                DeleteAll();
                InsertAll(Buttons);
            }
        }

        public int CountButtonSQLite()
        {
            return Count();
        }

    }
}
