-- The ERP tables and columns that the back end's queries name, typed as on SQL Server.
CREATE TABLE PECBINFOS (CB nvarchar(50) PRIMARY KEY, TYPE nvarchar(50), LIBELLE nvarchar(255), QTE bit, AUTOVALID bit,
  ISBUTTON bit, BUTTONFILTER nvarchar(50), BUTTONTRI int, LIBBUTTON nvarchar(100), SPDEMCONSO bit, SPBTNETIQU bit,
  SPPEFC bit, TIERS_REF nvarchar(50), SPPCB int, LONGUEUR decimal(18,3), LARGEUR decimal(18,3), EPAISSEUR decimal(18,3),
  ARTICLE nvarchar(50), CBLG nvarchar(50), QTE_UN_STOCK nvarchar(255), SPCBCLI nvarchar(50), LIBART nvarchar(255),
  LONGUEURS nvarchar(255), LARGEURS nvarchar(255), EPAISSEURS nvarchar(255), FAM nvarchar(50),
  SEMAINE_LIVRAISON nvarchar(255), SITE_ENTREPRISE nvarchar(50));
CREATE TABLE PEAbsence (DateDebut datetime, DateFin datetime, DateCreation datetime, DateModification datetime,
  Description nvarchar(255), DebutMidi bit, FinMidi bit, Status nvarchar(50), Tiers nvarchar(50));
CREATE TABLE PEPOINT (TIERS nvarchar(50), BADGE nvarchar(50), DTPOINT datetime, CODES nvarchar(255), NOM nvarchar(100),
  ISNEW bit, ISMODIFIED bit, ISVALID bit, ISCANCELED bit, ISDATEOK bit, ISTREATED bit, DEB bit, FIN bit, PAUSE bit,
  TERMINAL nvarchar(50));
CREATE TABLE tiers_suivi (ID integer PRIMARY KEY, TIERS nvarchar(50), BADGE nvarchar(50), COM1 nvarchar(4000),
  DTAPPLICATION datetime, RAPPEL_VALIDE bit, DTVALIDE datetime);
CREATE VIEW PEMESSAGE AS SELECT ID AS CB, TIERS, BADGE, CASE WHEN RAPPEL_VALIDE = 1 THEN 1 END AS VALIDE, DTVALIDE, COM1,
  DTAPPLICATION FROM tiers_suivi;
CREATE TABLE TIERS (TIERS nvarchar(50), TYPE nvarchar(50), BADGE nvarchar(50), DESIGNATION nvarchar(255),
  AUTORISATION_MVT_STOCK bit, AUTORISATION_LISTING bit);
CREATE TABLE GCTIERS (TIERS nvarchar(50), SITE_ENTREPRISE nvarchar(50), DTNAISSANCE datetime);
CREATE TABLE GCLG_PALETTE (CB integer PRIMARY KEY, CBLG nvarchar(50), ARTICLE nvarchar(50), INDICE nvarchar(50), LOT nvarchar(50),
  LOC nvarchar(50), CONFIGURATION nvarchar(50), DTCREATION datetime, USCREATION nvarchar(50), DTMODIFICATION datetime,
  USMODIFICATION nvarchar(50), QTE_UN_ECH decimal(18,3), CV_STOCK_ECH decimal(18,3), UN_ECH nvarchar(10),
  QTE_UN_STOCK decimal(18,3), UN_STOCK nvarchar(10), CV_STOCK_UTIL decimal(18,3), QTE_UN_UTIL decimal(18,3),
  UN_UTIL nvarchar(10), NOMBRE int, LONGUEUR decimal(18,3), LARGEUR decimal(18,3), EPAISSEUR decimal(18,3),
  RAYON nvarchar(50), DENSITE decimal(18,3), POIDS decimal(18,3), PERIMETRE decimal(18,3), SURFACE decimal(18,3),
  VOLUME decimal(18,3), PALETTE nvarchar(50), BLOQUE bit, TRANSFERT bit, P_NET_HT_DEV decimal(18,3), P_NET_HT decimal(18,3),
  AUTOMATIC bit, CBLGSUIV nvarchar(50), DTPEREMPTION datetime, POURCENT decimal(18,3), SPPRINTED bit, SPCBPOINT nvarchar(50),
  SPREGROUPEMENT nvarchar(50), SPTIERS nvarchar(50), SPNLIVR nvarchar(50));
CREATE TABLE GSMVT (CB integer PRIMARY KEY, CBET int, PALETTE nvarchar(50), ARTICLE nvarchar(50), LONGUEUR decimal(18,3),
  LARGEUR decimal(18,3), EPAISSEUR decimal(18,3), QTE_UN_STOCK decimal(18,3), UN_STOCK nvarchar(10), VALEUR decimal(18,3),
  DTMVT datetime, USCREATION nvarchar(50), DTCREATION datetime, MVT_TYPE nvarchar(50), SPCBPOINT nvarchar(50), SPTIERS nvarchar(50));
CREATE TABLE SPLOTSCIAGE (PALETTE nvarchar(50) PRIMARY KEY, PAUSE bit, DONE bit, NOLNC nvarchar(50), EPAISSEUR decimal(18,3),
  DTCREATION datetime, NOMBRE int, LARGEUR decimal(18,3), PROVENANCE nvarchar(50));
CREATE TABLE ARTICLE (ARTICLE nvarchar(50) PRIMARY KEY, DESIGNATION nvarchar(255), UN_STOCK nvarchar(10), UNITE_STOCK nvarchar(10),
  REF_INTERNE nvarchar(50));
CREATE TABLE SPLISTINGPRD (CBCLAIR nvarchar(50), ARTICLE nvarchar(50), LONGUEUR decimal(18,3), LARGEUR decimal(18,3),
  EPAISSEUR decimal(18,3), LIBELLE nvarchar(255), CBET nvarchar(50));
CREATE TABLE SPPALETTESCIAGE (PALETTE nvarchar(50), PAUSE bit, DONE bit, SECTIO nvarchar(50), ARTICLE nvarchar(50),
  LONGUEUR decimal(18,3), LARGEUR decimal(18,3), EPAISSEUR decimal(18,3), NBPAL decimal(18,3), NOLNC nvarchar(50), NOMBRE decimal(18,3));
CREATE TABLE SPPRDPANNEAU (NOLNC nvarchar(50), NBML decimal(18,3), NBPALEPA decimal(18,3), NBPALREC decimal(18,3), DTCREATION datetime);
CREATE TABLE GPTERMINAUX (TERMINAL nvarchar(50), GROUPE nvarchar(50), LIBELLE nvarchar(255), NEEDUPDATE bit, MAXPAL nvarchar(50), NUM int);
CREATE TABLE BESOIN (ET_GLOBAL nvarchar(50), COMPOSANT nvarchar(50), BESOIN_BRUT decimal(18,3));
CREATE TABLE ET_GLOBAL (ET_GLOBAL nvarchar(50), REF_INTERNE nvarchar(50), TIERS nvarchar(50), SOLDE bit, NO_ORDRE nvarchar(50));
CREATE TABLE UNITE (UNITE nvarchar(10), ARRONDI int);
CREATE TABLE STOCK_MVT (ET_GLOBAL nvarchar(50), ARTICLE_PREVU nvarchar(50), QUANTITE decimal(18,3));
CREATE TABLE SYS_LISTE (SYS_LISTE nvarchar(50), VALEUR nvarchar(50), OBSERVATION nvarchar(255));
-- Procedures: EXEC dbo.CB_TEMPS_ENR records its call; SPPointeuseFicheSuiveuse returns the rows of its two codes.
CREATE TABLE CB_TEMPS_ENR (CHCB nvarchar(50), REPRISE bit, SORTIE bit, Date datetime);
CREATE TABLE SPPointeuseFicheSuiveuse (CODE1 nvarchar(50), CODE2 nvarchar(50), CBET int, NO_SERIE nvarchar(50), ET_TYPE nvarchar(50),
  DTLIVR datetime, TIERS nvarchar(50), NOM_TIERS nvarchar(255), ARTICLE nvarchar(50), LIB_ARTICLE nvarchar(255),
  LONGUEURART nvarchar(50), LARGEURART decimal(18,3), EPAISSEURART decimal(18,3), DESIGNATION_2 nvarchar(255),
  DESIGNATION_3 nvarchar(255), DESIGNATION_4 nvarchar(255), QTE_A_REALISE decimal(18,3), CB12 nvarchar(50), CB12code nvarchar(50),
  OP int, RESSOURCE nvarchar(50), LIB_RESSOURCE nvarchar(255), COM1 nvarchar(4000), LONGUEURGAM decimal(18,3),
  LARGEURGAM decimal(18,3), EPAISSEURGAM decimal(18,3), DUREE_CH decimal(18,3), CB14 nvarchar(50), CB14code nvarchar(50),
  QTE_UNITAIRE decimal(18,3), EN_STOCK decimal(18,3), DIM_DEBIT nvarchar(50), [PLAN] nvarchar(50), CBMACHINE nvarchar(50),
  ARBO nvarchar(50), SPREF_PLAN nvarchar(50), NBPIECEH decimal(18,3), CBLG int, RESIZED bit, COM2 nvarchar(4000), SousEnsemble bit);
