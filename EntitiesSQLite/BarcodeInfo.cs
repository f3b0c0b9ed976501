/*
 * Plain data holder with no behavior; each string property starts as empty rather than null.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class BarcodeInfo
    {
        public string Barcode { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public string Libelle { get; set; } = string.Empty;
        public string ButtonFilter { get; set; } = string.Empty;
        public string LibelleButton { get; set; } = string.Empty;
        /// <summary>
        /// These three are strings here, while CGLG holds LARGEUR, LONGUEUR and EPAISSEUR as
        /// decimals.
        /// </summary>
        public string Largeur { get; set; } = string.Empty;
        public string Longueur { get; set; } = string.Empty;
        public string Epaisseur { get; set; } = string.Empty;
    }
}
