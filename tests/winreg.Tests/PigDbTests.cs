using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.ViewModel;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The pig register against the schema: the report XML that CreatePigCRHZViewModel builds from saved register rows
/// and uploads (sendPigReport), the count check of FarmPigsPage and the restore of the register from processed
/// reports (SyncHelper.restoreOs).
/// </summary>
public class PigDbTests : IClassFixture<SyncFixture>
{
    private const string Farm = "SK100002";   // a pig farm of farmar1 at the CRHZ stand-in

    public PigDbTests()
    {
        SyncFixture.SignIn();
        AppDataDAO.Instance.farmCode = Farm;
        // The farm as the farm sync stores it, with CRHZ's pig count.
        var farm = new FarmListDetail { id = 990001, farmCode = Farm, farmName = "Farma", osipCount = 40 };
        if (FarmDAO.getFarmByCode(Farm) == null) FarmDAO.insertFarm(farm, "SK1234567"); else FarmDAO.updateFarm(farm, "SK1234567");
        PigAnimalsDAO.deletePigAnimalAll(Farm);
    }

    /// <summary>A row as preparePigAnimal fills it from the form, saved as saveData saves it.</summary>
    private static PigRegisterDetail Saved(string moveCode, string reportType, int count, string moveFarm = null)
    {
        var row = new PigRegisterDetail
        {
            animalCategory = "P", nrAnimals = count, finalNrAnimals = count, regNr = "SK1234567", regNrMoveFarm = moveFarm, krajina = "SK",
            eventDate = new DateTime(2025, 3, 14), executionDate = DateTime.Now, moveCode = moveCode, farmCode = Farm,
            reportState = "1", crhzreporttype = reportType
        };
        Assert.True(PigAnimalsDAO.savePigAnimalRegister(ref row));
        return row;
    }

    /// <summary>The upload body as sendPigReport makes it.</summary>
    private static string UploadText(CEHZPigReport report)
    {
        string xml = Utils.Serialize(report, report.crhzreporttype == "Z" ? "os-zn" : "os-pn");
        Assert.Contains("encoding=\"utf-8\"", xml);
        xml = xml.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
        return Utils.FormatXml(xml);
    }

    private static XDocument UploadXml(CEHZPigReport report) => XDocument.Parse(UploadText(report));

    [Fact]
    public void EachMoveTypeGivesItsOwnReportHeaderAndRows()
    {
        var init = Saved("01", "Z", 40);
        var move = Saved("100", "PA", 5, "SK777001");
        var transfer = Saved("101", "PB", 3, "SK777002");

        List<CEHZPigReport> reports = CEHZPigReport.toCEHZPigReportList(new List<PigRegisterDetail> { init, move, transfer });
        Assert.Equal(3, reports.Count);

        // Herd event: "Z" report, the farm alone in the header, the event code in the row.
        XDocument z = UploadXml(reports.Single(r => r.crhzreporttype == "Z"));
        Assert.Equal("http://www.cehz.sk/dtd/os-zn.dtd", z.DocumentType.SystemId);
        Assert.Equal("Z", z.Root.Element("TYP").Value);
        Assert.Equal(Farm, z.Root.Element("HLAVICKA").Element("REG_CISLO").Value);
        XElement zRow = z.Root.Element("RIADKY").Element("RIADOK");
        Assert.Equal("r1", zRow.Attribute("cislo").Value);
        Assert.Equal("01", zRow.Element("UDALOST").Value);
        Assert.Equal("40", zRow.Element("POCET").Value);
        Assert.Equal("P", zRow.Element("KATEGORIA1").Value);
        Assert.Equal("140325", zRow.Element("DATUM").Value);
        Assert.Equal("SK", zRow.Element("STAT").Value);
        Assert.Equal("1234567", zRow.Element("REG_CISLO").Value);

        // Move out: "P" report from this farm to the other one, cancellable by its revert code.
        XDocument p = UploadXml(reports.Single(r => r.crhzreporttype == "PA"));
        Assert.Equal("http://www.cehz.sk/dtd/os-pn.dtd", p.DocumentType.SystemId);
        Assert.Equal("P", p.Root.Element("TYP").Value);
        XElement pHead = p.Root.Element("HLAVICKA");
        Assert.Equal(Farm, pHead.Element("ZDROJ_REG_CISLO").Value);
        Assert.Equal("SK777001", pHead.Element("CIEL_REG_CISLO").Value);
        Assert.Equal("0", pHead.Element("RUSENIE").Value);
        Assert.Null(p.Root.Element("RIADKY").Element("RIADOK").Element("UDALOST"));
        Assert.Equal("5", p.Root.Element("RIADKY").Element("RIADOK").Element("POCET").Value);

        // Cancelled transfer in (B part, 101): the partner farm is the source, this farm the target, the code names both.
        CEHZPigReport pbReport = reports.Single(r => r.crhzreporttype == "PB");
        Assert.StartsWith(Farm + " SK777002 ", pbReport.KOD);
        XElement pbHead = UploadXml(pbReport).Root.Element("HLAVICKA");
        Assert.Equal("SK777002", pbHead.Element("ZDROJ_REG_CISLO").Value);
        Assert.Equal(Farm, pbHead.Element("CIEL_REG_CISLO").Value);
        Assert.Equal("1", pbHead.Element("RUSENIE").Value);

        // Sent as sendPigReport sends it: the upload with the grid-card code, then the rows carry the report id and the sheet
        // and line the report gave them (updatePigAnimalRegister).
        CEHZPigReport zReport = reports.Single(r => r.crhzreporttype == "Z");
        int id = new ApiHelper().ApiReportUpload(UploadText(zReport), zReport.KOD + ".xml", StandIns.GridCode()).data.id;
        Assert.True(PigAnimalsDAO.updatePigAnimalRegister(zReport.RIADKY.RIADOK.ToDictionary(r => r.pigAnimalId, r => r.LIST + "/" + r.CISLORIADKU), id.ToString(), "2"));
        PigRegisterDetail sent = PigAnimalsDAO.getPigAnimalRegisterByFarmCode(Farm).Single(r => r.moveCode == "01");
        Assert.Equal((id, "2", "1/1"), (sent.crhzreportid, sent.reportState, sent.reportPageRow));

        // The report's detail synced back (SyncOSHlaseniaPodlaHlasenieId): the row gets the report's state (waiting for
        // confirmation) and the line comes back with its category.
        typeof(SyncHelper).GetMethod("SyncCRHZ_OS_DetailHlaseni", BindingFlags.Static | BindingFlags.NonPublic)
            .Invoke(null, new object[] { new DbHelper(), new ApiHelper(), new List<int> { id }, true });
        Assert.Equal("9", PigAnimalsDAO.getPigAnimalRegisterByFarmCode(Farm).Single(r => r.moveCode == "01").reportState);
        var line = Assert.Single(new ReportDetailsDAO().getOSDetailReportByReportId(id, DateTime.Today, zReport.KOD));
        Assert.Equal(("01", "P", 40), (line.operationCode, line.kategoriaOsipanych, line.pocetOsipanych));
    }

    [Fact]
    public void TheReportSyncKeepsRegisterRowsNotYetSent()
    {
        // The report sync drops rows whose report is gone (deleteOldSendMissingInReports); a saved, unsent row has none.
        Saved("01", "Z", 40);
        PigAnimalsDAO.deleteOldSendMissingInReports(Farm);
        Assert.Single(PigAnimalsDAO.getPigAnimalRegisterByFarmCode(Farm));
    }

    [Fact]
    public void EachReportOfABatchGetsItsOwnCodeAndNoRowIsLeftOut()
    {
        // Two herd events, one of them naming a partner farm: one report per farm plus one for the rest.
        var birth = Saved("01", "Z", 40);
        var other = Saved("02", "Z", 3, "SK777003");

        List<CEHZPigReport> reports = CEHZPigReport.toCEHZPigReportList(new List<PigRegisterDetail> { birth, other });
        Assert.Equal(2, reports.Count);
        Assert.Equal(2, reports.Select(r => r.KOD).Distinct().Count());
    }

    [Fact]
    public void CountCheckComparesTheRegisterWithTheFarmsCount()
    {
        Saved("01", "Z", 40);
        Assert.Equal(40, FarmDAO.getOsipCount(Farm));
        Assert.Equal(40m, PigAnimalsDAO.getOsipCount(Farm));

        Saved("100", "PA", 5, "SK777001");
        Assert.NotEqual((decimal?)FarmDAO.getOsipCount(Farm), PigAnimalsDAO.getOsipCount(Farm));
    }

    [Fact]
    public void RestoreReplacesTheRegisterWithTheProcessedReportsOldestFirst()
    {
        Saved("01", "Z", 99);
        var reports = new ObservableCollection<ReportOsDetailViewModel>
        {
            new ReportOsDetailViewModel { strana = 1, riadok = 2, reportId = 71, reportType = "PB", operationCode = "100", pocetOsipanych = 5,
                kategoriaOsipanych = "P", identifikacnyKod = "SK1234567", farmCode = Farm, kodKrajiny = "SK", datum = new DateTime(2025, 3, 21),
                datumUdalosti = new DateTime(2025, 3, 20), farmToCode = "SK777001", reportState = "3", localOperationCode = "30" },
            new ReportOsDetailViewModel { strana = 1, riadok = 1, reportId = 70, reportType = "Z", operationCode = "01", pocetOsipanych = 40,
                kategoriaOsipanych = "P", identifikacnyKod = "SK1234567", farmCode = Farm, kodKrajiny = "SK", datum = new DateTime(2025, 3, 15),
                datumUdalosti = new DateTime(2025, 3, 14), reportState = "3" },
        };

        SyncHelper.restoreOs(Farm, reports);

        Assert.False(AppDataDAO.Instance.crhzRestoreOSProgressBar.running);
        List<PigRegisterDetail> register = PigAnimalsDAO.getPigAnimalRegisterByFarmCode(Farm).OrderBy(r => r.registerRow).ToList();
        Assert.Equal(new[] { "01", "100" }, register.Select(r => r.moveCode));
        Assert.Equal(new[] { 40, 5 }, register.Select(r => r.nrAnimals));
        Assert.Equal(new[] { "1/1", "1/2" }, register.Select(r => r.reportPageRow));
        Assert.Equal(new[] { 70, 71 }, register.Select(r => r.crhzreportid));
        // The herd count: the move in from another farm (100 with local code 30, the B part) adds to it.
        Assert.Equal(45m, PigAnimalsDAO.getOsipCount(Farm));
    }
}
