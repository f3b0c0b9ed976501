/*
 * Maps rows of the SQLite table SPQUERY: an auto-numbered key in column _CB plus one query text.
 */
using SQLite;

namespace EntitiesSQLite
{
    [Table("SPQUERY")]
    public class SPQUERY
    {
        [PrimaryKey, AutoIncrement, Column("_CB")]
        public int CB { get; set; }
        public string QUERY { get; set; } = string.Empty;
    }
}
