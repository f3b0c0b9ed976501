/*
 * Every member, DTCREATION included, is a string without a default, so each starts null and any
 * date or number must be parsed first.
 */
namespace Entities
{
    public class SPLOTSCIAGE
    {
        public string PALETTE { get; set; }
        public string PAUSE { get; set; }
        public string DONE { get; set; }
        public string NOLNC { get; set; }
        public string EPAISSEUR { get; set; }
        public string DTCREATION { get; set; }
        public string NOMBRE { get; set; }
        public string LARGEUR { get; set; }
        public string SECTIO { get; set; }
    }
}
