/*
 * Holds one record as a flat set of upper-case auto-properties, with no logic or validation of its
 * own. Every reference-type member starts as null, whether or not it is declared nullable. The
 * value-type members either start empty as nullable types or hold their type's default value.
 * Anything reading this object must check each member for null, or HasValue, before use.
 */
namespace Entities
{
    public class GCTIERS
    {
        /// <summary>
        /// TIERS is declared nullable, and the null! initializer only silences the compiler's
        /// nullable warning, so TIERS starts as null.
        /// </summary>
        public string? TIERS { get; set; } = null!;
        /// <summary>
        /// The non-nullable strings TIERS_TYPE, COMPTE, SITE_ENTREPRISE, GENRE, NOM and LANGUE
        /// still start as null, because null! assigns null and only suppresses the warning. Code
        /// reading them cannot assume they hold a value until one is assigned.
        /// </summary>
        public string TIERS_TYPE { get; set; } = null!;
        public string COMPTE { get; set; } = null!;
        public string SITE_ENTREPRISE { get; set; } = null!;
        public string GENRE { get; set; } = null!;
        public string NOM { get; set; } = null!;
        public string? ADRESSE { get; set; } = null!;
        public string? CP { get; set; } = null!;
        public string? VILLE { get; set; } = null!;
        public string? PAYS { get; set; } = null!;
        public string? TEL { get; set; } = null!;
        public string? PORTABLE { get; set; } = null!;
        public string? FAX { get; set; } = null!;
        public string? CONTACT { get; set; } = null!;
        public string? MAIL { get; set; } = null!;
        public string? SITE_INTERNET { get; set; } = null!;
        public string? CLASSEMENT { get; set; } = null!;
        public string? RGFISC { get; set; } = null!;
        public string? RGCPT { get; set; } = null!;
        public string? MOYENPAIEMENT { get; set; } = null!;
        public string? REGLEMENT { get; set; } = null!;
        public string? CPORT { get; set; } = null!;
        public string? TRANSPORTEUR { get; set; } = null!;
        public string? DEV { get; set; } = null!;
        public string? REPRESENTANT { get; set; } = null!;
        /// <summary>
        /// BLOQUE is tri-state, and null is distinct from false. DATE_BLOCAGE and BLOQUE_PAR are
        /// separate members that nothing in this class keeps in step with it.
        /// </summary>
        public bool? BLOQUE { get; set; }
        public DateTime? DATE_BLOCAGE { get; set; } = null!;
        public string? BLOQUE_PAR { get; set; } = null!;
        public DateTime? DTCREATION { get; set; }
        public DateTime? DTMODIFICATION { get; set; }
        public string? USCREATION { get; set; } = null!;
        public string? USMODIFICATION { get; set; } = null!;
        /// <summary>
        /// MOD_GCTIERS is a non-nullable DateTime, so a new object holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime MOD_GCTIERS { get; set; }
        public string? GROUPE { get; set; } = null!;
        public string? PAYEUR { get; set; } = null!;
        public string? SIRET { get; set; } = null!;
        public string? APE { get; set; } = null!;
        public string? RCS { get; set; } = null!;
        /// <summary>
        /// The decimal amounts are nullable, so an unset amount is null rather than zero. With C#'s
        /// lifted operators, adding an amount of 5 to an unset one gives null, not 5.
        /// </summary>
        public decimal? CAPITAL { get; set; }
        public decimal? EC_AUTORISE { get; set; }
        public decimal? EC_DIRECTION { get; set; }
        public decimal? EC_DEMANDE { get; set; }
        public string? STATUS { get; set; } = null!;
        /// <summary>
        /// PHOTO holds raw bytes and is null by default; this class enforces no size or format.
        /// </summary>
        public byte[]? PHOTO { get; set; } = null!;
        public string LANGUE { get; set; } = null!;
        /// <summary>
        /// ID is a non-nullable Guid that holds the default Guid until assigned; nothing here
        /// generates one.
        /// </summary>
        public Guid ID { get; set; }
        public string? TVA_INTRA { get; set; } = null!;
        public string? COM1 { get; set; } = null!;
        public string? COM2 { get; set; } = null!;
        public string? COM3 { get; set; } = null!;
        public string? COM4 { get; set; } = null!;
        public string? AGREMENT { get; set; } = null!;
        public string? AGENCE { get; set; } = null!;
        public DateTime? EC_FIN { get; set; }
        public DateTime? EC_DT_AUTORISE { get; set; }
        public string? EC_OBS { get; set; } = null!;
        public string? SECTEUR { get; set; } = null!;
        /// <summary>
        /// On a nullable value type such as this bool?, null! simply stores null. DEFAUT and the
        /// similar decimal? and DateTime? members therefore start empty, just like those without an
        /// initializer.
        /// </summary>
        public bool? DEFAUT { get; set; } = null!;
        public decimal? LONGITUDE { get; set; } = null!;
        public decimal? LATITUDE { get; set; } = null!;
        public string? REGION { get; set; } = null!;
        public string? DEPARTEMENT { get; set; } = null!;
        public string? BQE { get; set; } = null!;
        public string? COMPTEFACTOR { get; set; } = null!;
        public string? HORAIRE_TYPE { get; set; } = null!;
        public DateTime? DTENTREE { get; set; }
        public DateTime? DTNAISSANCE { get; set; } = null!;
        public string? PAYE_TYPE { get; set; } = null!;
        public string? SPGENCOD { get; set; } = null!;
        public string? SPCONTACT_INTERNE { get; set; } = null!;
        public string? PLCOULEUR { get; set; } = null!;
        public DateTime? DTSORTIE { get; set; } = null!;
        public bool? SPPEFC { get; set; } = null!;
        public string? SPMATRICULE { get; set; } = null!;
        public bool? SPTERMINAUX { get; set; } = null!;
        public bool? SPNPEFC { get; set; } = null!;
        /// <summary>
        /// P_ARRONDI and T_ARRONDI are nullable ints with no default, so null has to be handled
        /// before any arithmetic.
        /// </summary>
        public int? P_ARRONDI { get; set; }
        public int? T_ARRONDI { get; set; }
        public bool? SPBF { get; set; }
        public bool? SPPAUSEAUTO { get; set; } = null!;
        /// <summary>
        /// The two AUTORISATION flags are tri-state, and whether null counts as true or false is
        /// left to the code that reads them.
        /// </summary>
        public bool? AUTORISATION_MVT_STOCK { get; set; }
        public bool? AUTORISATION_LISTING { get; set; }

       
    }
}
