/*
 * Plain data class with no table mapping that carries a barcode, labels, three decimal dimensions
 * and a product with its label.
 */
namespace EntitiesSQLite
{
    public class Serie
    {
        /// <summary>
        /// Each string property starts empty rather than null.
        /// </summary>
        public string Barcode { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;

        public string FilterButton { get; set; } = string.Empty;

        public string LabelButton { get; set; } = string.Empty;
        public decimal Length { get; set; }
        public decimal Width { get; set; }
        public decimal Tickness { get; set; }

        public string Product { get; set; } = string.Empty;
        public string ProductLabel { get; set; } = string.Empty;
    }
}
