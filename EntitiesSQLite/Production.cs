/*
 * Plain data holder with no behavior that mixes initialized and uninitialized properties, so what
 * a new instance holds differs by property.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class Production
    {
        public string Barcode { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;
        /// <summary>
        /// The decimal dimensions and Rank start at 0, and AskConso starts false.
        /// </summary>
        public decimal Length { get; set; }= default(decimal);
        public decimal Width { get; set; } = default(decimal);
        public decimal Tickness { get; set; } = default(decimal);
        public string FilterButton { get; set; } = string.Empty;
        public string LabelButton { get; set; } = string.Empty;
        public int Rank { get; set; } = 0;
        /// <summary>
        /// Though declared nullable, Product and ProductLabel start empty, while Family, which has
        /// no initializer, starts null.
        /// </summary>
        public string? Product { get; set; } = string.Empty;
        public string? ProductLabel { get; set; } = string.Empty;
        public bool AskConso { get; set; } = false;
        public int Conditionnement { get; set; }
        /// <summary>
        /// These string properties, including QuantityStock, have no initializer and start null
        /// despite their non-nullable declaration.
        /// </summary>
        public string NumberOfWeekDelivrery { get; set; }
        public string QuantityStock { get; set; }
        public string CBLG { get; set; }
        public string? Family { get; set; }
        public string Longueurs { get; set; }
        public string Largeurs { get; set; }
        public string Epaisseurs { get; set; }
        public string Semaines { get; set; }
        public string Quantites { get; set; }
    }
}
