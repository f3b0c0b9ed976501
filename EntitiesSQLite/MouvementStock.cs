/*
 * Plain data holder with no behavior; with no initializers, a new instance has null strings and
 * zero dimensions and QuantityStock.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class MouvementStock
    {
        public string CB { get; set; }
        public string Palette { get; set; }
        public string Article { get; set; }
        public decimal longeur { get; set; }
        public decimal largeur { get; set; }
        public decimal Epaisseur { get; set; }
        public decimal QuantityStock { get; set; }
        public string Tiers { get; set; }
    }
}
