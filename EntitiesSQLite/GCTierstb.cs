/*
 * Plain data holder with no behavior, carrying many string, date, number and flag fields; no
 * property has an initializer, so every string and the PHOTO array start null.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class GCTierstb
    {
        public string TIERS { get; set; }
        public string TIERS_TYPE { get; set; }
        public string COMPTE { get; set; }
        public string SITE_ENTREPRISE { get; set; }
        public string GENRE { get; set; }
        public string NOM { get; set; }
        public string ADRESSE { get; set; }
        public string CP { get; set; }
        public string VILLE { get; set; }
        public string PAYS { get; set; }
        public string TEL { get; set; }
        public string PORTABLE { get; set; }
        public string FAX { get; set; }
        public string CONTACT { get; set; }
        public string MAIL { get; set; }
        public string SITE_INTERNET { get; set; }
        public string CLASSEMENT { get; set; }
        public string RGFISC { get; set; }
        public string RGCPT { get; set; }
        public string MOYENPAIEMENT { get; set; }
        public string REGLEMENT { get; set; }
        public string CPORT { get; set; }
        public string TRANSPORTEUR { get; set; }
        public string DEV { get; set; }
        public string REPRESENTANT { get; set; }
        /// <summary>
        /// Nullable flags such as BLOQUE have three states: true, false, or null when no value is
        /// set, and a new instance starts at null.
        /// </summary>
        public bool? BLOQUE { get; set; }
        /// <summary>
        /// Nullable dates like DATE_BLOCAGE stay null until assigned, so an absent date is kept
        /// apart from DateTime.MinValue.
        /// </summary>
        public DateTime? DATE_BLOCAGE { get; set; }
        public string BLOQUE_PAR { get; set; }
        public DateTime? DTCREATION { get; set; }
        public DateTime? DTMODIFICATION { get; set; }
        public string USCREATION { get; set; }
        public string USMODIFICATION { get; set; }
        /// <summary>
        /// Unlike the other dates, MOD_GCTIERS is not nullable, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime MOD_GCTIERS { get; set; }
        public string GROUPE { get; set; }
        public string PAYEUR { get; set; }
        public string SIRET { get; set; }
        public string APE { get; set; }
        public string RCS { get; set; }
        /// <summary>
        /// Nullable decimals such as CAPITAL and the EC_ amounts keep null apart from an explicit
        /// 0.
        /// </summary>
        public decimal? CAPITAL { get; set; }
        public decimal? EC_AUTORISE { get; set; }
        public decimal? EC_DIRECTION { get; set; }
        public decimal? EC_DEMANDE { get; set; }
        public string STATUS { get; set; }
        /// <summary>
        /// The byte array stays null until assigned, and the property holds whatever array
        /// reference it is given.
        /// </summary>
        public byte[] PHOTO { get; set; }
        public string LANGUE { get; set; }
        /// <summary>
        /// Guid is a value type, so an unset ID reads as Guid.Empty rather than null.
        /// </summary>
        public Guid ID { get; set; }
        public string TVA_INTRA { get; set; }
        public string COM1 { get; set; }
        public string COM2 { get; set; }
        public string COM3 { get; set; }
        public string COM4 { get; set; }
        public string AGREMENT { get; set; }
        public string AGENCE { get; set; }
        public DateTime? EC_FIN { get; set; }
        public DateTime? EC_DT_AUTORISE { get; set; }
        public string EC_OBS { get; set; }
        public string SECTEUR { get; set; }
        public bool? DEFAUT { get; set; }
        /// <summary>
        /// The coordinates are nullable decimals, so a missing position is null rather than 0, 0.
        /// </summary>
        public decimal? LONGITUDE { get; set; }
        public decimal? LATITUDE { get; set; }
        public string REGION { get; set; }
        public string DEPARTEMENT { get; set; }
        public string BQE { get; set; }
        public string COMPTEFACTOR { get; set; }
        public string HORAIRE_TYPE { get; set; }
        public DateTime? DTENTREE { get; set; }
        public DateTime? DTNAISSANCE { get; set; }
        public string PAYE_TYPE { get; set; }
        public string SPGENCOD { get; set; }
        public string SPCONTACT_INTERNE { get; set; }
        public string PLCOULEUR { get; set; }
        public DateTime? DTSORTIE { get; set; }
        public bool? SPPEFC { get; set; }
        public string SPMATRICULE { get; set; }
        public bool? SPTERMINAUX { get; set; }
        public bool? SPNPEFC { get; set; }
        /// <summary>
        /// P_ARRONDI and T_ARRONDI are nullable ints, where null marks no value and is distinct
        /// from 0.
        /// </summary>
        public int? P_ARRONDI { get; set; }
        public int? T_ARRONDI { get; set; }
        public bool? SPBF { get; set; }
        public bool? SPPAUSEAUTO { get; set; }
        /// <summary>
        /// The last flags, like the earlier ones, are nullable bools that start null.
        /// </summary>
        public bool? AUTORISATION_MVT_STOCK { get; set; }
    }
}
