/*
 * Data holder of codes, labels, dimensions, quantities and durations, with no logic. Only RESIZED
 * and SousEnsemble have initializers, and both start false. Every other string starts null and
 * every number at zero.
 */
namespace Entities
{
    public class SPFiche_SUIVEUSE
    {
        public int CBET { get; set; }
        public string NO_SERIE { get; set; }
        public string ET_TYPE { get; set; }
        /// <summary>
        /// DTLIVR is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime DTLIVR { get; set; }
        public string TIERS { get; set; }
        public string NOM_TIERS { get; set; }
        public string ARTICLE { get; set; }
        public string LIB_ARTICLE { get; set; }
        /// <summary>
        /// LONGUEURART is a string while LARGEURART and EPAISSEURART are decimals, so code that
        /// compares or sorts these three must convert it first.
        /// </summary>
        public string LONGUEURART { get; set; }
        public decimal LARGEURART { get; set; }
        public decimal EPAISSEURART { get; set; }
        public string DESIGNATION_2 { get; set; }
        public string DESIGNATION_3 { get; set; }
        public string DESIGNATION_4 { get; set; }
        public decimal QTE_A_REALISE { get; set; }
        /// <summary>
        /// CB12 and CB12code, like CB14 and CB14code below, are independent strings, and nothing
        /// here derives one from the other.
        /// </summary>
        public string CB12 { get; set; }
        public string CB12code { get; set; }
        public int OP { get; set; }
        public string RESSOURCE { get; set; }
        public string LIB_RESSOURCE { get; set; }
        public string COM1 { get; set; }
        public decimal LONGUEURGAM { get; set; }
        public decimal LARGEURGAM { get; set; }
        public decimal EPAISSEURGAM { get; set; }
        public decimal DUREE_CH { get; set; }
        public string CB14 { get; set; }
        public string CB14code { get; set; }
        public decimal QTE_UNITAIRE { get; set; }
        public decimal EN_STOCK { get; set; }
        public string DIM_DEBIT { get; set; }
        public string PLAN { get; set; }
        public string CBMACHINE { get; set; }
        public string ARBO { get; set; }
        public string SPREF_PLAN { get; set; }
        public decimal NBPIECEH { get; set; }
        /// <summary>
        /// CBLG is an int here but a string in the other data classes, so values copied between
        /// them need conversion.
        /// </summary>
        public int CBLG { get; set; }
        public bool RESIZED { get; set; } = false;
        public string COM2 { get; set; }
        public bool SousEnsemble { get; set; } = false;
    }
}
