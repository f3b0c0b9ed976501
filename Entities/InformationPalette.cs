/*
 * Data holder with an order quantity, three decimal sizes, strings and two flags that start false.
 * CB is the only string declared nullable, but the other strings also start null.
 */
namespace Entities
{
    public class InformationPalette
    {
        public decimal QuantityOrder { get; set; }
        public string Product { get; set; }
        public decimal Length { get; set; }
        public decimal Witdh { get; set; }
        public decimal Ticks { get; set; }
        public bool Recovery { get; set; } = false;
        public bool IsNew { get; set; } = false;
        public string Client { get; set; }
        public string NumberPalette { get; set; }
        public string CBLG { get; set; }
        public string? CB { get; set; } = null;
    }

}
