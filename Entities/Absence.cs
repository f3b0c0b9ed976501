/*
 * Plain data holder for an absence record, with no behaviour. Each date property reads
 * DateTime.Today when the object is built, and a new record starts with the status text "En
 * attente".
 */
namespace Entities
{
    public class Absence
    {
        /// <summary>
        /// Backed by the private field below, which starts as an empty string.
        /// </summary>
        public string Description { get => description; set => description = value; }

        public DateTime DateDebut { get; set; } = DateTime.Today;
        public DateTime DateFin { get; set; } = DateTime.Today;
        public bool FinMidi { get; set; } = false;
        public bool DebutMidi { get; set; } = false;

        public DateTime DateCreation { get; set; } = DateTime.Today;
        public DateTime DateModification { get; set; } = DateTime.Today;

        public string Tiers { get; set; } = string.Empty;
        public string Status { get; set; } = "En attente";

        private string description = string.Empty;
    }
}
