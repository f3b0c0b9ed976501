/*
 * Maps the SQLite table TypeOfTask: an auto-numbered key stored in column _Id, plus a text label.
 */
using SQLite;

namespace EntitiesSQLite
{
    [Table("TypeOfTask")]
    public class TypeOfTask
    {
        [PrimaryKey, AutoIncrement, Column("_Id")]
        public int Id { get; set; }
        public string Label { get; set; } = string.Empty;
    }
}
