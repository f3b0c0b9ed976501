/*
 * Data holder with flags, counters, strings, decimal sizes and an optional date, with no logic.
 * Every string starts as string.Empty rather than null, so callers can test for emptiness without
 * a null check.
 */
namespace Entities
{
    public class PECBINFOS
    {
        /// <summary>
        /// Backing field for DTNAISSANCE, where null means no date has been set.
        /// </summary>
        private DateTime? dtNaissance = null;
        public bool QTE { get; set; } = false;
        public bool AUTOVALID { get; set; } = false;
        public bool ISBUTTON { get; set; } = false;
        public int BUTTONTRI { get; set; } = 0;
        public bool SPDEMCONSO { get; set; } = false;
        public bool SPBTNETIQU { get; set; } = false;
        /// <summary>
        /// SPPEFC has no initializer, but a bool still defaults to false, like the flags above.
        /// </summary>
        public bool SPPEFC { get; set; }
        public int SPPCB { get; set; } = 0;

        public string CB { get; set; } = string.Empty;
        public string TYPE { get; set; } = string.Empty;
        public string LIBELLE { get; set; } = string.Empty;
        public string BUTTONFILTER { get; set; } = string.Empty;
        public string LIBBUTTON { get; set; } = string.Empty;
        public string TIERS_REF { get; set; } = string.Empty;
        public string ARTICLE { get; set; } = string.Empty;
        public string CBLG { get; set; } = string.Empty;
        public string QTE_UN_STOCK { get; set; } = string.Empty;
        public string SPCBCLI { get; set; } = string.Empty;
        public string LIBART { get; set; } = string.Empty;
        /// <summary>
        /// Sizes are held twice, as decimals here and as strings in LONGUEURS, LARGEURS and
        /// EPAISSEURS. Nothing in this class converts between the two forms, so each must be set on
        /// its own.
        /// </summary>
        public decimal LONGUEUR { get; set; }
        public decimal LARGEUR { get; set; }
        public decimal EPAISSEUR { get; set; } = 0;

        public string LONGUEURS { get; set; } = string.Empty;
        public string LARGEURS { get; set; } = string.Empty;
        public string EPAISSEURS { get; set; } = string.Empty;

        public string FAM { get; set;} = string.Empty;

        public DateTime? DTNAISSANCE { get => dtNaissance; set => dtNaissance = value; }

        public string SEMAINE_LIVRAISON { get; set; } = string.Empty;
        public string SITE_ENTREPRISE { get; set; } = string.Empty;
        
    }
}
