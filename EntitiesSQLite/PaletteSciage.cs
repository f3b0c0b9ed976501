/*
 * Plain data holder with no behavior; its flags and numbers are non-nullable, so an unset instance
 * has false flags, zero quantities and null strings.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class PaletteSciage
    {
        public string NumberPalette { get; set; }
        /// <summary>
        /// Break and Done are plain bools here, unlike the nullable ones in Palette.
        /// </summary>
        public bool Break { get; set; }
        public bool Done { get; set; }
        public string Section { get; set; }
        public string Product { get; set; }
        public decimal Length { get; set; }
        public decimal Width { get; set; }
        public decimal Tickness { get; set; }
        public decimal QuantityPallet { get; set; }
        public string NumberLauching { get; set; }
        public decimal Number { get; set; }
    }
}
