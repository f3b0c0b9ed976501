/*
 * Plain data holder with no behavior and no initializers, so a new instance has null strings and
 * zero decimals.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class CGLG
    {
        public string CB { get; set; }
        public string ARTICLE { get; set; }
        public decimal LONGUEUR { get; set; }
        public decimal LARGEUR { get; set; }
        public decimal EPAISSEUR { get; set; }
        public string CBET { get; set; }
        public string PALETTE { get; set; }
    }
}
