/*
 * Plain data holder with no behavior; the strings start empty, IsAutoValid starts false and
 * DtNaissance starts null.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class Personal
    {
        public string Barcode { get; set; } = string.Empty;
        public string FullName { get; set; } = string.Empty;
        public string SiteEntreprise { get; set; } = string.Empty;
        public bool IsAutoValid { get; set; }
        public DateTime? DtNaissance{ get; set; }
    }
}
