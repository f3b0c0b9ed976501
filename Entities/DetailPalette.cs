/*
 * Data holder for one detail row: decimal sizes and quantities, two strings and a Guid, and no
 * property has a default.
 */
namespace Entities
{
    public class DetailPalette
    {
        public decimal Longueur { get; set; }
        public decimal Largeur { get; set; }
        public decimal Epaisseur { get; set; }
        public decimal Qte { get; set; }
        public string CBLG { get; set; }
        public string Semaine { get; set; }
        public decimal QuantiteRestante { get; set; }
        public Guid Id { get; set; }
    }
}
