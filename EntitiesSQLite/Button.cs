/*
 * Plain data holder with no behavior; Rank starts at 0 and each string property starts empty
 * rather than null.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class Button
    {
        public int Rank { get; set; }
        public string Illustration { get; set; } = string.Empty;
        public string Barcode { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;
        public string SITE_ENTREPRISE { get; set; } = string.Empty;
    }
}
