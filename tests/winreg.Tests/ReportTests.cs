/*
 * Builds each DevExpress report class straight from rows and inspects the result. The data source
 * must be the very list passed in. The header band's first control holds the title, and another
 * shows the farm code. The detail table's cells must bind the named fields. The constructor signs
 * in and sets the farm code on the shared AppDataDAO, which the headers print. The CRHZ report
 * differs: it wraps its rows in an ObjectDataSource and hides columns by a visibility set. The
 * change report also differs: it rewrites its rows before printing.
 */
using System.Collections.ObjectModel;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Sheeps;
using winreg.Pages;
using winreg.Reports.Sheeps;
using winreg.ViewModel;
using Xunit;

namespace winreg.Tests;

/// <summary>Each report, built from rows as its container builds it, carries those rows and its header values.</summary>
public class ReportTests : IClassFixture<SyncFixture>
{
    public ReportTests()
    {
        // The report forms look the farm up in the login database.
        SyncFixture.SignIn();
        // The header assertions expect this code after "Chov: ".
        AppDataDAO.Instance.farmCode = "SK123456";
    }

    /// <summary>
    /// Single requires exactly one report header band and throws if there are none or several.
    /// </summary>
    private static List<string> Header(XtraReport report) =>
        report.Bands.OfType<ReportHeaderBand>().Single().Controls.Select(c => c.Text).ToList();

    /// <summary>
    /// Expects one detail band holding one table of one row, each cell with a single expression
    /// binding of the form [field].
    /// </summary>
    private static List<string> Bindings(XtraReport report) =>
        report.Bands.OfType<DetailBand>().Single().Controls.OfType<XRTable>().Single().Rows.Single().Cells
            .Select(c => c.ExpressionBindings.Single().Expression).ToList();

    private static void AssertListReport(XtraReport report, object rows, string title, params string[] fields)
    {
        // Assert.Same checks reference identity, so a report holding a copy of the list fails.
        Assert.Same(rows, report.DataSource);
        // The title must be the first control of the header band in control order.
        Assert.Equal(title, Header(report)[0]);
        Assert.Contains("Chov: SK123456", Header(report));
        foreach (string field in fields)
        {
            // Fields are matched as the whole bracketed expression, so they must be exact property
            // names.
            Assert.Contains("[" + field + "]", Bindings(report));
        }
    }

    [Fact]
    public void FarmAnimals()
    {
        var rows = new List<FarAnimalsGrid> { new FarAnimalsGrid { animalCode = "SK1" } };
        AssertListReport(new Reports.FarmAnimals.ReportFarmAnimals(rows), rows, "Zvieratá na farme", "animalCode", "bornDate");
    }

    [Fact]
    public void DokladOPremiestneni()
    {
        var rows = new List<CRHZReport> { new CRHZReport { REGCISLO = "SK1", TransferFarm = "K1" } };
        AssertListReport(new Reports.DokladOPremiestneni.ReportDokladOPremiestneni(rows), rows, "Doklad o premiestnení", "REGCISLO", "TransferFarm");
    }

    [Fact]
    public void PigReports()
    {
        var rows = new List<PigRegisterDetail> { new PigRegisterDetail { regNr = "OS1", nrAnimals = 5 } };
        AssertListReport(new Reports.DokladOPremiestneniOS.ReportDokladOPremiestneniOS(rows), rows, "Doklad o premiestnení ošípaných", "regNr", "nrAnimals");
        // Several pig reports take the same row type; each is checked against the fields it binds.
        AssertListReport(new Reports.IndividualnyRegisterOS.ReportIndividualnyRegisterOS(rows), rows, "Individuálny register ošípaných", "registerPage", "nrAnimals");
        AssertListReport(new Reports.OSCountChange.ReportOSCountChange(rows), rows, "Zmena stavu ošípaných", "finalNrAnimals");
        AssertListReport(new Reports.SellForOwnUsage.ReportSellForOwnUsage(rows), rows, "Predaj na vlastnú spotrebu", "nrAnimals");
        var register = new List<PigRegister> { new PigRegister { registerPage = 1, nrAnimals = 5 } };
        // The second register variant takes PigRegister rows instead of register details.
        AssertListReport(new Reports.IndividualnyRegisterOS.ReportIndividualnyRegisterOS2(register), register, "Individuálny register ošípaných", "registerRow");
    }

    [Fact]
    public void IndividualnyRegister()
    {
        var rows = new List<IndRegister> { new IndRegister { animalCode = "SK1" } };
        AssertListReport(new Reports.IndividualnyRegister.ReportIndividualnyRegister(rows), rows, "Individuálny register", "animalCode", "datumOdsunu");
        AssertListReport(new Reports.IndividualnyRegister.ReportIndividualnyRegisterOv(rows), rows, "Individuálny register oviec a kôz", "animalCode");
    }

    [Fact]
    public void HlaseniaZmienOV()
    {
        var rows = new List<SheepAnimal> { new SheepAnimal { animalCode = "SK1", udalost = "10" } };
        AssertListReport(new Reports.Sheeps.HlasenieZmien.ReportHlaseniaZmienOV(rows), rows, "Hlásenie zmien oviec", "animalCode", "udalost");
    }

    [Fact]
    public void ZoznamZvierat()
    {
        // The sex and age filters are printed in the header alongside the farm code.
        var input = new ZoznamZvieratReport { animalData = new ObservableCollection<Animal> { new Animal { animalCode = "SK1" } }, flterPohlavie = "F", flterVekOd = "2", flterVekDo = "5" };
        var report = new Reports.ZoznamZvierat.ReportZoznamZvierat(input);
        AssertListReport(report, input.animalData, "Zoznam zvierat", "animalCode");
        Assert.Contains("Pohlavie: F", Header(report));
        Assert.Contains("Vek od: 2 do: 5", Header(report));
    }

    [Fact]
    public void SheepDokladOpremiestneni()
    {
        var rows = new List<DokladOpremiestneniReportModel> { new DokladOpremiestneniReportModel { farmaOdkial = "F1", farmaKam = "F2", zvieraA = "SK1" } };
        var report = new Reports.Sheeps.DokladOPremiestneni.ReportDokladOpremiestneni(rows);
        Assert.Same(rows, report.DataSource);
        Assert.Contains("Z farmy: F1", Header(report));
        Assert.Contains("Na farmu: F2", Header(report));
        // This report is checked without a title; it prints both farms in the header and binds
        // zvieraB among its cells.
        Assert.Contains("[zvieraB]", Bindings(report));
    }

    [Fact]
    public void CrhzReport()
    {
        // As ContainerCrhzReport builds it: every column off, then five on.
        var fields = new CRHZReportVisibleFields { REGCISLO = true, DATUM = true, UDALOST = true, Stav = true, PLEMENO = true };
        var rows = new List<CRHZReport> { new CRHZReport { REGCISLO = "SK1", UDALOST = "10" } };
        var report = new Reports.CrhzReport.ReportCrhzReport(new DataForCrhzReport(fields, rows));
        // The rows sit inside an ObjectDataSource, so identity is checked on its inner DataSource.
        Assert.Same(rows, ((ObjectDataSource)report.DataSource).DataSource);
        var headerCells = report.Bands.OfType<PageHeaderBand>().Single().Controls.OfType<XRTable>().Single().Rows.Single().Cells;
        // Only the five chosen columns stay visible, and they come out in table order, not the
        // order the flags are set in.
        Assert.Equal(new[] { "REG_CISLOCell", "UDALOSTCell", "StavCell", "DATUMCell", "PLEMENOCell" }, headerCells.Where(c => c.Visible).Select(c => c.Name));
    }

    [Fact]
    public void HlasenieZmien()
    {
        // A record with a birth date takes two rows; the second carries the birth date and the mother.
        var rows = new List<CRHZReport>
        {
            new CRHZReport { REGCISLO = "SK1", UDALOST = "40", DATUM = "01.02.2024", speciesCode = "2" },
            new CRHZReport { REGCISLO = "SK2", UDALOST = "10", DATUM = "03.02.2024", DATUMNAROD = "01.01.2024", REGCISLOMATKA = "SK9", PLEMENO1 = "A", KRV1 = "100" },
        };
        // The report expands its input: the record with a birth date gets a second row, so two
        // records print as three rows numbered 1 to 3.
        var report = new Reports.HlasenieZmien.ReportHlasenieZmien(rows);
        // The printed list differs from the input, since it holds three rows.
        var printed = (List<CRHZReport>)((ObjectDataSource)report.DataSource).DataSource;
        Assert.Equal(new[] { 1, 2, 3 }, printed.Select(r => r.CisloRiadku));
        // The added row has an empty REGCISLO. It takes the birth date as DATUM and the mother's
        // number, and joins breed and blood share as "A - 100".
        Assert.Equal(new[] { "SK1", "SK2", "" }, printed.Select(r => r.REGCISLO));
        Assert.Equal("01.01.2024", printed[2].DATUM);
        Assert.Equal("SK9", printed[2].REGCISLOMATKA);
        Assert.Equal("A - 100", printed[2].PLEMENO1);
        // Chov comes from the farm code set on AppDataDAO. speciesCode matches the value set on
        // the first record, the only one that has it.
        Assert.Equal("SK123456", report.Parameters.Single(p => p.Name == "Chov").Value);
        Assert.Equal("2", report.Parameters.Single(p => p.Name == "speciesCode").Value);
    }
}
