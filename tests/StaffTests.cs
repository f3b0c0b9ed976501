/*
 * Checks the staff, clock-in, message, button and terminal repositories against the test server,
 * each test seeding server tables through Erp.Sql after Erp.Connect. Several tests copy server
 * rows into the local store with the Init or Load calls, then set Host.Online to false. This shows
 * which reads fall back to the local copy and which return null or an empty object. They set it
 * back to true at the end so that later tests start online.
 */
using DataAccess;
using Entities;
using EntitiesSQLite;
using Repositories;
using Xunit;

namespace Tests;

/// <summary>
/// Jobs 6–8, 10, 12, 16, 20 and 21: staff, clock-ins, messages, buttons and the terminal.
/// </summary>
public class StaffTests
{
    /// <summary>
    /// Seeds a PECBINFOS row of the given type, Personnel by default, with AUTOVALID 1. The
    /// IsAutoValid true read back further down comes from this value.
    /// </summary>
    static void Staff(string badge, string name, string type = "Personnel") =>
        Erp.Sql("INSERT INTO PECBINFOS (CB, TYPE, LIBELLE, AUTOVALID) VALUES (@p0, @p1, @p2, 1)", badge, type, name);

    [Fact]
    public void AbsencesOfTheLastTwelveMonths()
    {
        Erp.Connect();
        Erp.Clear("PEAbsence");
        // A P42 absence from thirteen months back must not be listed, so GetAll returns only the
        // absence added next. It reads back with status "En attente" and DebutMidi false, neither
        // of which was set.
        Erp.Sql("INSERT INTO PEAbsence (DateDebut, DateFin, Tiers) VALUES (@p0, @p0, 'P42')", DateTime.Today.AddMonths(-13));
        var repo = new AbsenceRepo();
        var absence = new Absence { DateDebut = DateTime.Today.AddDays(3), DateFin = DateTime.Today.AddDays(4), Description = "Congé d'été", FinMidi = true, Tiers = "P42" };

        Assert.True(repo.AddNew(absence));
        var read = Assert.Single(repo.GetAll("P42"));
        Assert.Equal((absence.DateDebut, absence.DateFin, "Congé d'été", true, false, "En attente"),
            (read.DateDebut, read.DateFin, read.Description, read.FinMidi, read.DebutMidi, read.Status));
        Assert.True(repo.Delete(absence));
        Assert.Empty(repo.GetAll("P42"));
    }

    [Fact]
    public void BarcodesAreLookedUpOnTheServerOrInTheLocalStaffCopy()
    {
        Erp.Connect();
        Erp.Clear("PECBINFOS", "GCTIERS");
        Staff("000123", "Martin Dupont");
        Erp.Sql("INSERT INTO PECBINFOS (CB, TYPE, LIBELLE, LARGEURS) VALUES ('451200', 'Production', 'Planches', '200|250')");
        var repo = new BarcodeInfoRepo();

        var article = repo.GetInformation("451200");
        Assert.Equal(("451200", "Production", "Planches", "200|250"), (article.Barcode, article.Type, article.Libelle, article.Largeur));
        // An unknown barcode looked up online gives null. GetInformationList returns the two codes
        // in no fixed order, so they are sorted before comparing.
        Assert.Null(repo.GetInformation("999"));
        Assert.Equal(["000123", "451200"], repo.GetInformationList(["451200", "000123"]).Select(x => x.Barcode).Order());

        Assert.True(new PersonalRepo().InitPersonalSQLite());
        // Offline, the badge is found in the local staff copy filled just above. The Production
        // code, which is not in that copy, gives an object with an empty Barcode rather than null.
        Erp.Host.Online = false;
        var badge = repo.GetInformation("000123");
        Assert.Equal(("000123", "Personnel", "Martin Dupont"), (badge.Barcode, badge.Type, badge.Libelle));
        Assert.Equal("", repo.GetInformation("451200").Barcode);
        Erp.Host.Online = true;
    }

    [Fact]
    public void ButtonsComeInTheirRankAndAreCopiedLocally()
    {
        Erp.Connect();
        Erp.Clear("PECBINFOS");
        Erp.Sql("INSERT INTO PECBINFOS (CB, TYPE, LIBELLE, ISBUTTON, BUTTONTRI, SITE_ENTREPRISE) VALUES " +
            "('900002', 'Improductif', 'Réunion', 1, 2, 'S1'), ('900001', 'Improductif', 'Pause', 1, 1, 'S1'), ('900003', 'Improductif', 'Caché', 0, 0, 'S1')");
        var repo = new ButtonRepo();

        // Only rows with ISBUTTON set come back, in BUTTONTRI order: Pause (rank 1) before Réunion
        // (rank 2), although Pause was inserted after it. The hidden 900003 is left out of both
        // the list and the local copy.
        var buttons = repo.GetButtons();
        Assert.Equal([("900001", "Pause", 1, "S1"), ("900002", "Réunion", 2, "S1")], buttons.Select(x => (x.Barcode, x.Label, x.Rank, x.SITE_ENTREPRISE)));
        repo.InitButtonSQLite();
        Assert.Equal(2, repo.CountButtonSQLite());
        Assert.Equal(["Pause", "Réunion"], repo.GetButtonsSQLite().Select(x => x.Label).Order());
    }

    [Fact]
    public void StaffRightsAndPartners()
    {
        Erp.Connect();
        Erp.Clear("TIERS", "GCTIERS");
        Erp.Sql("INSERT INTO TIERS (TYPE, BADGE, AUTORISATION_MVT_STOCK, AUTORISATION_LISTING) VALUES ('Personnel', '000123', 1, 0), ('Personnel', '000124', NULL, 1)");
        Erp.Sql("INSERT INTO GCTIERS (TIERS, SITE_ENTREPRISE) VALUES ('P000123', 'S1'), ('C1', 'S2')");
        var repo = new GCTIERSRepo();

        // A NULL authorisation reads as false, and an unknown badge gives false. LoadGcTiers
        // copies both GCTIERS rows whatever their site.
        Assert.Equal((true, false), (repo.AuthorisationMvtStock("000123"), repo.AuthorisationListing("000123")));
        Assert.Equal((false, true), (repo.AuthorisationMvtStock("000124"), repo.AuthorisationListing("000124")));
        Assert.False(repo.AuthorisationMvtStock("999"));

        repo.LoadGcTiers();
        Assert.Equal(["C1", "P000123"], new Repository<GCTierstb>().Get().Select(x => x.TIERS).Order());
    }

    [Fact]
    public void AMessageIsShownUntilConfirmed()
    {
        Erp.Connect();
        Erp.Clear("tiers_suivi");
        // Message 5 is already due and its COM1 holds RTF, which GetMessage returns as plain text
        // with the paragraph mark turned into a newline. Message 6 is dated tomorrow and is not
        // shown.
        Erp.Sql("INSERT INTO tiers_suivi (ID, BADGE, COM1, DTAPPLICATION) VALUES (5, '000123', @p0, @p1), (6, '000123', 'Plus tard', @p2)",
            @"{\rtf1\ansi{\fonttbl\f0 Arial;}\f0 R\'e9union \b demain\b0\par 8 h}", DateTime.Now.AddHours(-1), DateTime.Now.AddDays(1));
        var repo = new MessageRepo();

        var message = repo.GetMessage("000123");
        Assert.Equal(("5", "000123", "Réunion demain\n8 h"), (message.Id, message.Barcode, message.Communication));
        // After confirmation, the online read returns an object with a null Id. Offline,
        // GetMessage returns null itself.
        Assert.True(repo.UpdateMessageConfirm(message.Id));
        Assert.Null(repo.GetMessage("000123").Id);
        Erp.Host.Online = false;
        Assert.Null(repo.GetMessage("000123"));
        Erp.Host.Online = true;
    }

    [Fact]
    public void StaffIsReadFromTheServerOrTheLocalCopy()
    {
        Erp.Connect();
        Erp.Clear("PECBINFOS", "GCTIERS");
        Staff("000123", "Martin Dupont");
        Staff("000124", "Julie Petit");
        Erp.Sql("INSERT INTO GCTIERS (TIERS, SITE_ENTREPRISE, DTNAISSANCE) VALUES ('P000123', 'S1', @p0)", new DateTime(1980, 5, 17));
        var repo = new PersonalRepo();

        // Site and birth date come from the GCTIERS row P000123 seeded for badge 000123. An
        // unknown badge gives an empty Barcode online but null once offline, when the local copy
        // is read.
        Assert.Equal(["Julie Petit", "Martin Dupont"], repo.GetPersonal().Select(x => x.FullName).Order());
        var person = repo.GetPersonal("000123");
        Assert.Equal(("Martin Dupont", true, "S1", new DateTime(1980, 5, 17)), (person.FullName, person.IsAutoValid, person.SiteEntreprise, person.DtNaissance));
        Assert.Equal("", repo.GetPersonal("999").Barcode);

        Assert.True(repo.InitPersonalSQLite());
        Assert.Equal(2, repo.CountPersonalSQLite());
        Erp.Host.Online = false;
        Assert.Equal("Julie Petit", repo.GetPersonal("000124").FullName);
        Assert.Null(repo.GetPersonal("999"));
        Erp.Host.Online = true;
    }

    [Fact]
    public void TheTerminalAndItsPalletNumbers()
    {
        Erp.Connect();
        Erp.Clear("GPTERMINAUX", "GSMVT", "GCLG_PALETTE");
        // The terminal row is keyed by Environment.MachineName. The expected 3000000020 beats the
        // terminal's MAXPAL of 3000000012. 4000000090, with another leading digit, and the
        // nine-digit 300000099 are not taken. Once UpdateNumberPalette has run, the maximum
        // becomes 3000000021.
        Erp.Sql("INSERT INTO GPTERMINAUX (TERMINAL, GROUPE, LIBELLE, NEEDUPDATE, MAXPAL, NUM) VALUES (@p0, 'Scierie', 'Poste 3', 1, '3000000012', 3)", Environment.MachineName);
        Erp.Sql("INSERT INTO GSMVT (PALETTE) VALUES ('3000000020'), ('4000000090'), ('300000099')");
        var repo = new TerminalRepo();

        var terminal = repo.GetTerminal();
        Assert.Equal((Environment.MachineName, "Scierie", "Poste 3", true, "3000000012", 3),
            (terminal.Name, terminal.Group, terminal.Label, terminal.NeedUpdate, terminal.MaxPal, terminal.Number));
        Assert.Equal("3000000020", repo.GetMaxPal(3));
        Assert.True(repo.UpdateNumberPalette("3000000021"));
        Assert.Equal("3000000021", repo.GetMaxPal(3));
    }

    [Fact]
    public void ClockInsAreRecordedAndReadBack()
    {
        Erp.Connect();
        Erp.Clear("PEPOINT", "CB_TEMPS_ENR");
        var now = DateTime.Now;
        // The time is cut to whole seconds so that it still compares equal after the server stores
        // Date as "yyyy-MM-dd HH:mm:ss".
        var checkIn = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
        var repo = new TickingRepo();

        // The clock-in lands in CB_TEMPS_ENR with REPRISE and SORTIE 0, and reads back with
        // IsFinish false. UpdateProductionByBarcode then replaces the old codes, and both
        // server-date checks allow 5 seconds of drift.
        Assert.True(repo.SetTicking(new Ticking { Tiers = "P000123", Barcode = "000123", FullName = "Martin Dupont", Codes = "QTE=?;451200", CheckInTime = checkIn, IsValid = true, IsStarted = true, Device = "T3" }));
        Assert.Equal([["000123", 0L, 0L, checkIn.ToString("yyyy-MM-dd HH:mm:ss")]], Erp.Sql("SELECT CHCB, REPRISE, SORTIE, Date FROM CB_TEMPS_ENR"));
        var ticking = Assert.Single(repo.GetTickingByBadge("000123"));
        Assert.Equal(("P000123", "Martin Dupont", checkIn, true, false, "T3"), (ticking.Tiers, ticking.FullName, ticking.CheckInTime, ticking.IsStarted, ticking.IsFinish, ticking.Device));
        Assert.True(repo.UpdateProductionByBarcode("QTE=?;451300", "QTE=?;451200", "Martin Dupont"));
        Assert.Equal("QTE=?;451300", Assert.Single(repo.GetActivityOfDay("000123")).Codes);
        Assert.True(Math.Abs((TickingRepo.GetServerDate() - DateTime.Now).TotalSeconds) < 5);
        Assert.True(Math.Abs(Helper.GetDiffDateServer()) < 5);
    }

    [Fact]
    public void EnterAndExitFollowTheDaysLastClockIn()
    {
        Erp.Connect();
        Erp.Clear("PEPOINT");
        var repo = new TickingRepo();
        // With no rows, entering is allowed and leaving is not. A start yesterday and a finish
        // five minutes ago leave the day closed. A start one minute ago makes today's last
        // clock-in a start, so only leaving is valid. Offline, both are allowed.
        Assert.Equal((true, false), (repo.ValidEnter("000123"), repo.ValidExit("000123")));

        Erp.Sql("INSERT INTO PEPOINT (BADGE, DTPOINT, DEB, FIN) VALUES ('000123', @p0, 1, 0), ('000123', @p1, 0, 1)", DateTime.Now.AddDays(-1), DateTime.Now.AddMinutes(-5));
        Assert.Equal((true, false), (repo.ValidEnter("000123"), repo.ValidExit("000123")));
        Erp.Sql("INSERT INTO PEPOINT (BADGE, DTPOINT, DEB, FIN) VALUES ('000123', @p0, 1, 0)", DateTime.Now.AddMinutes(-1));
        Assert.Equal((false, true), (repo.ValidEnter("000123"), repo.ValidExit("000123")));

        Erp.Host.Online = false;
        Assert.Equal((true, true), (repo.ValidEnter("000123"), repo.ValidExit("000123")));
        Erp.Host.Online = true;
    }

    [Fact]
    public void OfflineClockInsComeFromTheLocalCopy()
    {
        Erp.Connect();
        var repo = new TickingRepo();
        // Offline, GetTickingByBadge keeps only this badge's "QTE=?" codes, newest first,
        // including the one an hour ahead. GetActivityOfDay keeps today's clock-ins up to now,
        // newest first: 451300 at one second ago, then 451200 at midnight. The 23:00 entry of
        // yesterday and the future one are not included.
        repo.DeleteAll();
        repo.InsertAll([
            new Ticking { Barcode = "000123", Codes = "451100", IsValid = true, CheckInTime = DateTime.Today.AddHours(-1) },
            new Ticking { Barcode = "000123", Codes = "QTE=?;451200", IsValid = true, CheckInTime = DateTime.Today },
            new Ticking { Barcode = "000123", Codes = "451300", IsValid = true, CheckInTime = DateTime.Now.AddSeconds(-1) },
            new Ticking { Barcode = "000123", Codes = "QTE=?;451400", IsValid = true, CheckInTime = DateTime.Now.AddHours(1) },
            new Ticking { Barcode = "000124", Codes = "QTE=?;451200", IsValid = true, CheckInTime = DateTime.Now.AddHours(-1) }]);

        Erp.Host.Online = false;
        Assert.Equal(["QTE=?;451400", "QTE=?;451200"], repo.GetTickingByBadge("000123").Select(x => x.Codes));
        Assert.Equal(["451300", "QTE=?;451200"], repo.GetActivityOfDay("000123").Select(x => x.Codes));
        Erp.Host.Online = true;
    }

    /// <summary>
    /// After the server tables are emptied, InitPersonalSQLite returns false. Each local copy keeps
    /// the single row loaded before, so all five counts stay at 1.
    /// </summary>
    [Fact]
    public void LocalCopiesAreKeptWhenTheServerReturnsNothing()
    {
        Erp.Connect();
        Erp.Clear("PECBINFOS", "GCTIERS");
        Staff("000123", "Martin Dupont");
        Staff("S1", "Série 1", "Série");
        Staff("A1", "Production 1", "Production");
        Staff("900001", "Pause", "Improductif");
        Erp.Sql("UPDATE PECBINFOS SET ISBUTTON = 1 WHERE CB = '900001'");
        Erp.Sql("INSERT INTO GCTIERS (TIERS) VALUES ('C1')");
        var personal = new PersonalRepo();
        var series = new SerieRepo();
        var production = new ProductionRepo();
        var buttons = new ButtonRepo();
        var tiers = new GCTIERSRepo();
        personal.InitPersonalSQLite();
        series.InitSerieSQLite();
        production.InitProductionSQLite();
        buttons.InitButtonSQLite();
        tiers.LoadGcTiers();

        Erp.Clear("PECBINFOS", "GCTIERS");
        Assert.False(personal.InitPersonalSQLite());
        series.InitSerieSQLite();
        production.InitProductionSQLite();
        buttons.InitButtonSQLite();
        tiers.LoadGcTiers();
        Assert.Equal((1, 1, 1, 1, 1), (personal.CountPersonalSQLite(), series.CountSerieSQLite(), production.CountProductionSQLite(), buttons.CountButtonSQLite(), new Repository<GCTierstb>().Count()));
    }
}
