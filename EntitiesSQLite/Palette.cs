/*
 * Plain data holder with no behavior whose properties are mostly nullable; the strings start empty
 * and Break and Done start false.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class Palette
    {
        public string Code { get; set; } = string.Empty;
        public bool? Break { get; set; } = false;
        public bool? Done { get; set; } = false;
        public Guid? NoLnc { get; set; }
        /// <summary>
        /// For a nullable type, default is null, so Ticks, DateTime, QteUse and Width start null,
        /// not 0.
        /// </summary>
        public decimal? Ticks { get; set; } = default;
        public DateTime? DateTime { get; set; } = default;
        public string IconWork { get; set; } = string.Empty;
        public int? QteUse { get; set; } = default;
        public decimal? Width { get; set; } = default;
        public string Origin { get; set; } = string.Empty;
    }
}
