/*
 * Plain data holder with no behavior; when unset, Valid reads false and Application reads
 * DateTime.MinValue, while the strings stay null.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class Message
    {
        public string Id { get; set; }
        public string Barcode { get; set; }
        public string Tiers { get; set; }
        public bool Valid { get; set; }
        public string Communication { get; set; }
        public DateTime Application { get; set; }
    }
}
