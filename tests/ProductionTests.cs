/*
 * Checks the production-side repositories against the test server. Each test calls Erp.Connect,
 * clears and seeds the server tables it reads through Erp.Sql, then compares what a repository
 * returns or writes with rows read back directly. Connect restarts the shared link and local store
 * every time. Erp.WithNoLocalQueue is used where an offline write with no SPQUERY table has to
 * report failure. The last test turns Host.Online off to show writes waiting in the local queue.
 */
using DataAccess;
using Entities;
using EntitiesSQLite;
using Repositories;
using Xunit;

namespace Tests;

/// <summary>
/// Jobs 9, 11, 13–15 and 17–19: pallets, lots, stock movements, production and series.
/// </summary>
public class ProductionTests
{
    [Fact]
    public void ProductionListingByItsClearBarcode()
    {
        Erp.Connect();
        Erp.Clear("SPLISTINGPRD");
        Erp.Sql("INSERT INTO SPLISTINGPRD (CBCLAIR, ARTICLE, LONGUEUR, LARGEUR, EPAISSEUR, LIBELLE, CBET) VALUES ('000451', 'CHENE27', 2000.5, 200, 27, 'Chêne', '77')");
        var repo = new CGLGRepo();

        // The row is stored with clear barcode '000451' but is found with "451", and its CB reads
        // back as "451". Any other code, such as "452", counts 0.
        Assert.Equal(1, repo.CountPalette("451"));
        var cglg = repo.GetCGLG("451");
        Assert.Equal(("451", "CHENE27", 2000.5m, 200m, 27m, "77"), (cglg.CB, cglg.ARTICLE, cglg.LONGUEUR, cglg.LARGEUR, cglg.EPAISSEUR, cglg.CBET));
        Assert.Equal(0, repo.CountPalette("452"));
    }

    [Fact]
    public void PalletInformationIsStoredOnceAndReadBack()
    {
        Erp.Connect();
        Erp.Clear("GCLG_PALETTE");
        var repo = new InformationPaletteRepo();
        var info = new InformationPalette { CBLG = "L1", NumberPalette = "3000000001", Product = "CHENE27", Length = 2000, Witdh = 200.5m, Ticks = 27, QuantityOrder = 1.25m, CB = "451200", Client = "C1" };

        Assert.True(repo.SetInformation(info));
        // Setting the same pallet a second time still returns true. The total of 3.25 below is
        // 1.25 plus the 2 of pallet 3000000002, so only one row was kept for 3000000001.
        Assert.True(repo.SetInformation(info));
        Assert.True(repo.ExistPalette("3000000001"));
        var read = repo.GetInformation("3000000001");
        Assert.Equal(("L1", "3000000001", "CHENE27", 2000m, 200.5m, 27m, 1.25m, "C1"),
            (read.CBLG, read.NumberPalette, read.Product, read.Length, read.Witdh, read.Ticks, read.QuantityOrder, read.Client));
        Assert.True(repo.SetInformation(new InformationPalette { CBLG = "L1", NumberPalette = "3000000002", QuantityOrder = 2 }));
        Assert.Equal(3.25m, repo.GetQuantityByGCLG("L1"));
        Assert.True(repo.DeleteInformation(info));
        Assert.False(repo.ExistPalette("3000000001"));
    }

    [Fact]
    public void StockMovementsOfAPallet()
    {
        Erp.Connect();
        Erp.Clear("GSMVT", "ARTICLE");
        Erp.Sql("INSERT INTO ARTICLE (ARTICLE, UN_STOCK) VALUES ('CHENE27', 'M3')");
        var repo = new MouvementStockRepo();
        var movement = new MouvementStock { CB = "451200123", Palette = "3000000001", Article = "CHENE27", longeur = 2000, largeur = 200, Epaisseur = 27, QuantityStock = 1.5m, Tiers = "P000123" };

        Assert.True(repo.SetMouvement(movement));
        // From CB "451200123" the test expects CBET 451200, the stock unit M3 from the ARTICLE row
        // seeded above, movement type Production and creator dbo.
        Assert.Equal([[451200L, "M3", "Production", "dbo"]], Erp.Sql("SELECT CBET, UN_STOCK, MVT_TYPE, USCREATION FROM GSMVT"));
        Assert.Equal("P000123", repo.GetMouvementByPalette("3000000001").Tiers);
        Assert.Equal(1.5m, repo.GetQuantityStock("3000000001"));
        Assert.True(repo.DeleteMvt(movement));
        // Once the movement is deleted, the quantity reads 0. GetMouvementByPalette returns an
        // object whose CB is null, not null itself.
        Assert.Equal(0m, repo.GetQuantityStock("3000000001"));
        Assert.Null(repo.GetMouvementByPalette("3000000001").CB);
    }

    [Fact]
    public void SawingAndPanelLots()
    {
        Erp.Connect();
        Erp.Clear("SPLOTSCIAGE", "SPPRDPANNEAU");
        var repo = new PaletteRepo();
        var launch = Guid.NewGuid();

        // SetConso returns a pair of flags. The first write of C1 gives (true, false) and the
        // second gives (true, true). The single row then holds NOMBRE 5, so the second call
        // replaced the quantity instead of adding a row.
        Assert.Equal((true, false), repo.SetConso(new Palette { Code = "C1", QteUse = 4 }, "SCIAGE"));
        Assert.Equal((true, true), repo.SetConso(new Palette { Code = "C1", QteUse = 5 }, "SCIAGE"));
        Assert.Equal([[0L, 5L, "SCIAGE"]], Erp.Sql("SELECT DONE, NOMBRE, PROVENANCE FROM SPLOTSCIAGE WHERE PALETTE = 'C1'"));
        Assert.True(repo.DeletePalette("C1"));
        Assert.False(repo.ExistPalette("C1"));
        // With no PANNEAUX lot left, there is no current panel launch and null comes back.
        Assert.Null(repo.GetActualLaunchNumberPanel());

        Assert.True(repo.SetLot(new Palette { Code = "L1", NoLnc = launch, Ticks = 27, QteUse = 10, Width = 200.5m, Origin = "PANNEAUX" }));
        // L2 is inserted straight on the server, one minute older than L1. The launch therefore
        // lists two pallets, only one of them written by SetLot.
        Erp.Sql("INSERT INTO SPLOTSCIAGE (PALETTE, NOLNC, PROVENANCE, DTCREATION) VALUES ('L2', @p0, 'PANNEAUX', @p1)", launch.ToString(), DateTime.Now.AddMinutes(-1));
        Assert.True(repo.ExistPalette("L1"));
        Assert.Equal(launch, repo.GetActualLaunchNumberPanel());
        Assert.True(repo.HavePaletteWithNumberLaunch(launch.ToString()));
        Assert.Equal(["L1", "L2"], repo.GetPaletteForLaunchNumberPanel(launch.ToString()).Select(x => x.PALETTE).Order());
        Assert.Empty(repo.GetPaletteForLaunchNumberSawing(launch.ToString()));

        // Pausing the launch makes GetActualLaunchNumberPanel return null. FinishLaunch then
        // records NBML 12.5, NBPALEPA 2 and NBPALREC 1 as one SPPRDPANNEAU row, and the launch is
        // no longer current.
        Assert.True(repo.BreakOrNotPalette(launch.ToString(), true));
        Assert.Null(repo.GetActualLaunchNumberPanel());
        Assert.True(repo.BreakOrNotPalette(launch.ToString(), false));
        Assert.True(repo.FinishLaunch(launch.ToString(), 12.5m, 2, 1));
        Assert.Null(repo.GetActualLaunchNumberPanel());
        Assert.Equal([[launch.ToString(), 12.5, 2L, 1L]], Erp.Sql("SELECT NOLNC, NBML, NBPALEPA, NBPALREC FROM SPPRDPANNEAU"));

        var sawing = Guid.NewGuid();
        repo.SetLot(new Palette { Code = "S1", NoLnc = sawing, Origin = "SCIAGE" });
        Assert.Equal(sawing, repo.GetActualLaunchNumberSawing());
        Assert.Equal("S1", Assert.Single(repo.GetPaletteForLaunchNumberSawing(sawing.ToString())).PALETTE);
        Assert.True(repo.FinishBatch(sawing.ToString()));
        Assert.Null(repo.GetActualLaunchNumberSawing());
        // The host is offline and SPQUERY is dropped, so each of the four writes has nowhere to go
        // and returns false. The tuple is built inside the lambda, so all four calls run before
        // Connect restores the store.
        Assert.Equal((false, false, false, false), Erp.WithNoLocalQueue(() => (repo.DeletePalette("S1"), repo.BreakOrNotPalette(launch.ToString(), true),
            repo.FinishLaunch(launch.ToString(), 1, 1, 1), repo.FinishBatch(sawing.ToString()))));
    }

    /// <summary>
    /// GetLotBreak is expected to give one entry per launch that has paused SCIAGE lots. Only N1
    /// qualifies, with PALETTE "P1|P3" and SECTIO " - " followed by N1's paused sections, one per
    /// line. N2's paused section 27x100 is left out because its lot is not paused. Both lists are
    /// sorted before comparing, since their order is not fixed.
    /// </summary>
    [Fact]
    public void PausedSawingLaunchesListTheirPalletsAndSections()
    {
        Erp.Connect();
        Erp.Clear("SPLOTSCIAGE", "SPPALETTESCIAGE");
        Erp.Sql("INSERT INTO SPLOTSCIAGE (PALETTE, NOLNC, PAUSE, PROVENANCE) VALUES ('P1', 'N1', 1, 'SCIAGE'), ('P3', 'N1', 1, 'SCIAGE'), ('P2', 'N2', 0, 'SCIAGE')");
        Erp.Sql("INSERT INTO SPPALETTESCIAGE (PALETTE, NOLNC, PAUSE, SECTIO) VALUES ('S1', 'N1', 1, '27x200'), ('S2', 'N1', 1, '27x150'), ('S3', 'N2', 1, '27x100')");

        var lot = Assert.Single(new PaletteRepo().GetLotBreak());
        Assert.Equal("N1", lot.NOLNC);
        Assert.Equal(["P1", "P3"], lot.PALETTE.Split('|').Order());
        Assert.StartsWith(" - ", lot.SECTIO);
        Assert.Equal(["27x150", "27x200"], lot.SECTIO[3..].Split('\n').Order());
    }

    [Fact]
    public void SawingPalletsOfALaunch()
    {
        Erp.Connect();
        Erp.Clear("SPPALETTESCIAGE");
        var repo = new PaletteSciageRepo();
        var pallet = new PaletteSciage { NumberPalette = "S1", Section = "27x200", Product = "CHENE27", Length = 2000, Width = 200, Tickness = 27, QuantityPallet = 2, NumberLauching = "N1", Number = 40 };

        // S2 is written with Break true. GetPaletteSciageActual then returns only S1, the pallet
        // that is not paused.
        Assert.True(repo.SetPalette(pallet));
        Assert.True(repo.SetPalette(new PaletteSciage { NumberPalette = "S2", NumberLauching = "N1", Break = true }));
        Assert.True(repo.ExistPalette("S1"));
        var all = repo.GetPaletteSciagesForLaucher("N1");
        var read = all.Single(x => x.NumberPalette == "S1");
        Assert.Equal(("27x200", "CHENE27", 2000m, 200m, 27m, 2m, "N1", 40m, false), (read.Section, read.Product, read.Length, read.Width, read.Tickness, read.QuantityPallet, read.NumberLauching, read.Number, read.Break));
        Assert.True(all.Single(x => x.NumberPalette == "S2").Break);
        Assert.Equal(["S1"], repo.GetPaletteSciageActual("N1").Select(x => x.NumberPalette));

        // UdpatePalette changes length and count and sets DONE to 1, as the row read back shows.
        Assert.True(repo.UdpatePalette(new PaletteSciage { NumberPalette = "S1", Length = 2500, Number = 38 }));
        Assert.Equal([[1L, 2500L, 38L]], Erp.Sql("SELECT DONE, LONGUEUR, NOMBRE FROM SPPALETTESCIAGE WHERE PALETTE = 'S1'"));
        Assert.True(repo.BreakOrNotPalette("N1", true));
        Assert.Empty(repo.GetPaletteSciageActual("N1"));
        Assert.True(repo.DeletePalette("S1"));
        Assert.False(repo.ExistPalette("S1"));
        // Offline with no local queue, deleting and resuming both return false.
        Assert.Equal((false, false), Erp.WithNoLocalQueue(() => (repo.DeletePalette("S2"), repo.BreakOrNotPalette("N1", false))));

        // A launch whose only row holds nothing but NOLNC makes GetPaletteSciageActual return null
        // rather than an empty list.
        Erp.Sql("INSERT INTO SPPALETTESCIAGE (NOLNC) VALUES ('N3')");
        Assert.Null(repo.GetPaletteSciageActual("N3"));
    }

    /// <summary>
    /// Seeds one PECBINFOS row with fixed article fields and the given barcode, type, button
    /// filter, label and rank. The fixed values back the Length, Longueurs, Quantites, week, family
    /// and Conditionnement checks below.
    /// </summary>
    static void Code(string cb, string type, string filter, string label, int rank = 0) =>
        Erp.Sql("INSERT INTO PECBINFOS (CB, TYPE, BUTTONFILTER, LIBELLE, LIBART, ARTICLE, BUTTONTRI, SPDEMCONSO, LONGUEUR, LARGEUR, EPAISSEUR, QTE_UN_STOCK, LONGUEURS, SEMAINE_LIVRAISON, FAM, SPPCB) " +
            "VALUES (@p0, @p1, @p2, @p3, 'Chêne 27', 'CHENE27', @p4, 1, 2000, 200, 27, '1|2', '2000|2500', '51', 'Chêne', 6)", cb, type, filter, label, rank);

    [Fact]
    public void ProductionCodesAndTheFollowUpSheet()
    {
        Erp.Connect();
        Erp.Clear("PECBINFOS", "SPPointeuseFicheSuiveuse");
        Code("A1", "Production", "F1", "Planches", 2);
        Code("A2", "Production", "F2", "Chevrons");
        Code("S1", "Série", "F1", "Série 1");
        Erp.Sql("INSERT INTO SPPointeuseFicheSuiveuse (CODE1, CODE2, ARBO, OP, QTE_A_REALISE) VALUES ('E1', 'E1', '1.10', 20, 4), ('E1', 'E1', '1.2', 10, 2.5), ('E1', 'E1', '1', 5, 1), ('E2', 'E2', '2', 5, 1)");
        var repo = new ProductionRepo();

        // Only the Production codes are listed, so S1 is left out. Filtering on F1 keeps A1 alone,
        // and SPDEMCONSO 1 reads back as AskConso true.
        Assert.Equal(["A1", "A2"], repo.GetProduction().Select(x => x.Barcode).Order());
        var filtered = Assert.Single(repo.GetProduction(["F1"]));
        Assert.Equal(("Planches", "Chêne 27", "CHENE27", 2, true, 2000m, "2000|2500"), (filtered.Label, filtered.ProductLabel, filtered.Product, filtered.Rank, filtered.AskConso, filtered.Length, filtered.Longueurs));
        var byCode = repo.GetProductionByCode("A1");
        Assert.Equal(("12", "1|2", "51", "Chêne", 6), (byCode.QuantityStock, byCode.Quantites, byCode.NumberOfWeekDelivrery, byCode.Family, byCode.Conditionnement));
        // An unknown code gives an object with an empty Barcode, not null.
        Assert.Equal("", repo.GetProductionByCode("X").Barcode);
        Assert.Equal("S1", repo.GetSerieProductionByCode("F1").Barcode);
        // ARBO values are ordered as dotted numbers, not as text: "1", then "1.2", then "1.10".
        // The E2 row is left out.
        Assert.Equal(["1", "1.2", "1.10"], repo.GetFicheSuiveuse("E1").Select(x => x.ARBO));
        Assert.Equal(2.5m, repo.GetFicheSuiveuse("E1")[1].QTE_A_REALISE);

        // InitProductionSQLite copies the two Production codes into the local store.
        repo.InitProductionSQLite();
        Assert.Equal(2, repo.CountProductionSQLite());
    }

    [Fact]
    public void TempusProductionConsumptionAndLists()
    {
        // This repository takes the DataLink from Connect. The expected QUANTITE of 5 equals 2.5 +
        // 1.5 from the two BESOIN rows plus 1 from STOCK_MVT. ARRONDI 3 comes from the M3 unit.
        // The list holds only the two 'TactileTempus Listing' rows, not the 'Autre' one.
        var link = Erp.Connect();
        Erp.Clear("ET_GLOBAL", "TIERS", "ARTICLE", "UNITE", "BESOIN", "STOCK_MVT", "SYS_LISTE");
        Erp.Sql("INSERT INTO ET_GLOBAL (ET_GLOBAL, REF_INTERNE, TIERS, SOLDE, NO_ORDRE) VALUES ('E1', 'R1', 'C1', 0, 'O1')");
        Erp.Sql("INSERT INTO TIERS (TIERS, DESIGNATION) VALUES ('C1', 'Client SA')");
        Erp.Sql("INSERT INTO ARTICLE (ARTICLE, DESIGNATION, UNITE_STOCK, REF_INTERNE) VALUES ('CHENE27', 'Chêne 27', 'M3', 'R1')");
        Erp.Sql("INSERT INTO UNITE (UNITE, ARRONDI) VALUES ('M3', 3)");
        Erp.Sql("INSERT INTO BESOIN (ET_GLOBAL, COMPOSANT, BESOIN_BRUT) VALUES ('E1', 'CHENE27', 2.5), ('E1', 'CHENE27', 1.5)");
        Erp.Sql("INSERT INTO STOCK_MVT (ET_GLOBAL, ARTICLE_PREVU, QUANTITE) VALUES ('E1', 'CHENE27', 1)");
        Erp.Sql("INSERT INTO SYS_LISTE (SYS_LISTE, VALEUR, OBSERVATION) VALUES ('TactileTempus Listing', 'PG1', 'Programme 1'), ('TactileTempus Listing', 'PG2', 'Programme 2'), ('Autre', 'PG1', 'Non')");
        var repo = new ProductionTempusRepo(link);

        var row = Assert.Single(repo.GetProductionConso("O1", "R1").Rows.Cast<System.Data.DataRow>());
        Assert.Equal(("E1", "Client SA", "Chêne 27", 5m, 3), ((string)row["ET_GLOBAL"], (string)row["DES_CLIENT"], (string)row["DES_ARTICLE"], Convert.ToDecimal(row["QUANTITE"]), (int)row["ARRONDI"]));
        Assert.Equal(2, repo.GetProductionSysList().Rows.Count);
        Assert.Equal("Programme 2", repo.GetProductionPG("PG2").Rows[0]["OBSERVATION"]);
    }

    [Fact]
    public void SeriesAndTheirLocalCopy()
    {
        Erp.Connect();
        Erp.Clear("PECBINFOS");
        Code("S1", "Série", "F1", "Série 1");
        Code("S2", "Série", "F2", "Série 2");
        Code("A1", "Production", "F1", "Planches");
        var repo = new SerieRepo();

        // GetSeries lists only the Série codes, leaving A1 out. An unknown barcode gives an empty
        // Barcode, and the local copy ends with the two series.
        Assert.Equal(["S1", "S2"], repo.GetSeries().Select(x => x.Barcode).Order());
        var serie = repo.GetSerieByBarCode("S2");
        Assert.Equal(("Série 2", "F2", "CHENE27", "Chêne 27", 27m), (serie.Label, serie.FilterButton, serie.Product, serie.ProductLabel, serie.Tickness));
        Assert.Equal("", repo.GetSerieByBarCode("X").Barcode);
        repo.InitSerieSQLite();
        Assert.Equal(2, repo.CountSerieSQLite());
    }

    /// <summary>
    /// ClearPending empties the queue so the count starts at zero. With the host offline, the three
    /// calls all return true and leave four queued queries. The pause is written as the literal
    /// 'True', and the third queued query carries the clock-in time written day first.
    /// </summary>
    [Fact]
    public void WritesMadeOfflineWaitInTheLocalQueue()
    {
        Erp.Connect();
        Erp.ClearPending();
        Erp.Host.Online = false;
        Assert.True(new TerminalRepo().UpdateNumberPalette("3000000030"));
        Assert.True(new PaletteSciageRepo().BreakOrNotPalette("N1", true));
        Assert.True(new TickingRepo().SetTicking(new Ticking { Barcode = "000123", CheckInTime = new DateTime(2026, 12, 14, 7, 30, 0) }));
        Erp.Host.Online = true;
        Assert.Equal(4, Erp.Pending().Count);
        Assert.Contains("UPDATE SPPALETTESCIAGE SET PAUSE = 'True' WHERE NOLNC='N1'", Erp.Pending());
        Assert.Contains("@Date='14/12/2026 07:30:00'", Erp.Pending()[2]);
    }
}
