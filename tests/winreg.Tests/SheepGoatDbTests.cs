extern alias app;
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using MySql.Data.MySqlClient;
using app::winreg.Helpers;
using app::winreg.Helpers.ApiModel;
using app::winreg.Helpers.DAO;
using app::winreg.Model.Goats;
using app::winreg.Model.Sheeps;
using app::winreg.ViewModel;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The sheep and goat forms' reports (J81, J89), their Excel import (J83) and the herd and register
/// queries (J69, J78) against the schema and the CRHZ stand-in.
/// </summary>
public class SheepGoatDbTests : IClassFixture<SyncFixture>
{
    /// <summary>
    /// Source farm of every report and saved row here; the constructor writes it into
    /// AppDataDAO.Instance.farmCode.
    /// </summary>
    private const string Farm = "SK100001";

    /// <summary>
    /// xUnit makes a new instance for each test, so sign-in and the farm code are restored before
    /// every test; SyncTests' Select writes other farm codes into the same singleton.
    /// </summary>
    public SheepGoatDbTests()
    {
        SyncFixture.SignIn();
        AppDataDAO.Instance.farmCode = Farm;
    }

    /// <summary>What sendSheepReport/sendGoatReport upload: the report under its DTD, without the serializer's namespaces.</summary>
    private static string ReportXml<T>(T report, string type) =>
        Utils.FormatXml(Utils.Serialize(report, type == "Z" ? "ov-z" : "ov-p")
            .Replace(@"xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""", ""));

    /// <summary>The upload with the grid-card code, as the forms send it.</summary>
    private CRHZUploadResponse Upload(string xml, string kod) => new ApiHelper().ApiReportUpload(xml, kod + ".xml", StandIns.GridCode());

    [Fact]
    public void Sheep_reports_of_each_type_are_built_and_accepted()
    {
        // The birth row carries mother, breed, blood share and country besides the event, so the Z
        // report has parentage data to emit.
        var birth = new SheepAnimal { animalCode = "SK900000001", farmCode = Farm, crhzreporttype = "Z", udalost = "01", datumUdalosti = DateOnly.FromDateTime(DateTime.Today),
            bornDate = DateTime.Today, motherCode = "SK900000000", exportStat = "SK", plemeno1 = "ZS", krv = "100", zameranie = "1" };
        var move = new SheepAnimal { animalCode = "SK900000002", farmCode = Farm, crhzreporttype = "PA", udalost = "100", transferFarm = "SK100002",
            datumUdalosti = DateOnly.FromDateTime(DateTime.Today) };

        // The two rows differ in crhzreporttype, and this test expects one report per type, hence
        // a count of two.
        List<CEHZSheepReport> reports = CEHZSheepReport.toCEHZSheepReportList(new List<SheepAnimal> { birth, move }, false);
        Assert.Equal(2, reports.Count);

        CEHZSheepReport z = reports.Single(r => r.crhzreporttype == "Z");
        // One tuple comparison checks species, report type and the header's register number
        // together.
        Assert.Equal(("OV", "Z", Farm), (z.DRUH, z.TYP, z.HLAVICKA.REGCISLO));
        // The birth goes as an event row and a row with its parentage.
        Assert.Equal(2, z.RIADKY.RIADOK.Count);
        // ReportXml picks the ov-z DTD for type Z and ov-p for anything else, and strips the
        // xsi/xsd namespace declarations the serializer adds; the next two asserts check both
        // effects.
        string zXml = ReportXml(z, "Z");
        Assert.Contains("ov-z.dtd", zXml);
        Assert.DoesNotContain("xmlns:xsi", zXml);

        CEHZSheepReport p = reports.Single(r => r.crhzreporttype == "PA");
        // A lamb movement names both farms in its code.
        Assert.Equal("P", p.TYP);
        // Only the code's prefix is fixed: source farm, space, target farm, space; what follows is
        // not checked.
        Assert.StartsWith(Farm + " SK100002 ", p.KOD);
        Assert.Equal(("SK100002", Farm), (p.HLAVICKA.CIELREGCISLO, p.HLAVICKA.ZDROJREGCISLO));
        Assert.Contains("ov-p.dtd", ReportXml(p, "PA"));

        foreach (CEHZSheepReport report in reports)
        {
            // The file name sent is the report's KOD plus ".xml".
            CRHZUploadResponse response = Upload(ReportXml(report, report.crhzreporttype), report.KOD);
            Assert.True(response.correctGrid);
            Assert.NotNull(response.data);

            // The form confirms it with the grid-card code (confirmSheepReports); the report list deletes it (ReportOvViewModel).
            string id = response.data.id.ToString();
            // "0000" must be refused as a grid-card code (correctGrid false) before the real code
            // confirms the report.
            Assert.False(ApiHelper.GetVerifyGridAndConfirmReport(id, "0000").correctGrid);
            Assert.Empty(ApiHelper.GetVerifyGridAndConfirmReport(id, StandIns.GridCode()).messages);
            Assert.Empty(ApiHelper.GetverifyGridAndDeleteReport(id, StandIns.GridCode()).messages);
            Assert.DoesNotContain(StandIns.Crhz.Registry["reports"].AsArray(), r => r["id"].ToString() == id);
        }
    }

    [Fact]
    public void Goat_reports_of_each_type_are_built_and_accepted()
    {
        var birth = new GoatAnimal { animalCode = "SK910000001", farmCode = Farm, crhzreporttype = "Z", udalost = "01", datumUdalosti = DateOnly.FromDateTime(DateTime.Today),
            bornDate = DateTime.Today, motherCode = "SK910000000", exportStat = "SK", plemeno1 = "BK", krv = "100", zameranie = "1" };
        var move = new GoatAnimal { animalCode = "SK910000002", farmCode = Farm, crhzreporttype = "PA", udalost = "100", transferFarm = "SK100002",
            datumUdalosti = DateOnly.FromDateTime(DateTime.Today) };

        List<CEHZGoatReport> reports = CEHZGoatReport.toCEHZGoatReportList(new List<GoatAnimal> { birth, move }, false);
        // Sorting the types makes the check independent of the order in which the list is built.
        Assert.Equal(new[] { "PA", "Z" }, reports.Select(r => r.crhzreporttype).OrderBy(t => t));
        foreach (CEHZGoatReport report in reports)
        {
            string xml = ReportXml(report, report.crhzreporttype);
            // Type Z must carry the ov-z DTD and PA the ov-p DTD.
            Assert.Contains(report.crhzreporttype == "Z" ? "ov-z.dtd" : "ov-p.dtd", xml);
            CRHZUploadResponse response = Upload(xml, report.KOD);
            Assert.True(response.correctGrid);
            Assert.NotNull(response.data);
        }
    }

    [Fact]
    public void A_sent_goat_report_takes_only_its_own_rows_out_of_the_grid()
    {
        // Two births on the same day in the goat form's grid; the report sent holds the first (sendGoatRports).
        GoatAnimal Birth(string code) => new GoatAnimal { animalCode = code, farmCode = Farm, crhzreporttype = "Z", udalost = "01",
            datumUdalosti = DateOnly.FromDateTime(DateTime.Today), bornDate = DateTime.Today, exportStat = "SK", plemeno1 = "BK", krv = "100", zameranie = "1" };
        // Both rows match except for the ear tag, so only the report's own rows can decide which
        // one is removed.
        GoatAnimal sent = Birth("SK000910000011"), kept = Birth("SK000910000012");
        // The report is built from the first row alone.
        CEHZGoatReport report = CEHZGoatReport.toCEHZGoatReportList(new List<GoatAnimal> { sent }, false).Single();

        // GetUninitializedObject skips the view model's constructor, so only the field set next by
        // reflection holds data; removeSubmitedFromGrid has to work from _goatRegister alone.
        object form = RuntimeHelpers.GetUninitializedObject(typeof(CreateKyCRHZViewModel));
        typeof(CreateKyCRHZViewModel).GetField("_goatRegister", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(form, new ObservableCollection<GoatAnimal> { sent, kept });
        // Passing the parameter types selects the overload that takes a CEHZGoatReport.
        typeof(CreateKyCRHZViewModel).GetMethod("removeSubmitedFromGrid", BindingFlags.Instance | BindingFlags.NonPublic, new[] { typeof(CEHZGoatReport) })
            .Invoke(form, new object[] { report });

        // GoatRegister exposes the grid; Assert.Single both checks that one row is left and
        // returns it, and it must be the row not sent.
        Assert.Equal("SK000910000012", Assert.Single(((CreateKyCRHZViewModel)form).GoatRegister).animalCode);
    }

    [Fact]
    public void Each_report_of_a_batch_gets_its_own_code_and_no_animal_is_left_out()
    {
        // Two herd events, one of them naming a partner farm: one report per farm plus one for the rest.
        DateOnly today = DateOnly.FromDateTime(DateTime.Today);
        // The rows differ only in transferFarm, so two distinct codes show that the partner farm
        // splits them into separate reports.
        List<CEHZGoatReport> goats = CEHZGoatReport.toCEHZGoatReportList(new List<GoatAnimal> {
            new GoatAnimal { animalCode = "SK910000011", farmCode = Farm, crhzreporttype = "Z", udalost = "01", datumUdalosti = today },
            new GoatAnimal { animalCode = "SK910000012", farmCode = Farm, crhzreporttype = "Z", udalost = "01", datumUdalosti = today, transferFarm = "SK100002" } }, false);
        Assert.Equal(2, goats.Select(r => r.KOD).Distinct().Count());

        List<CEHZSheepReport> sheep = CEHZSheepReport.toCEHZSheepReportList(new List<SheepAnimal> {
            new SheepAnimal { animalCode = "SK900000011", farmCode = Farm, crhzreporttype = "Z", udalost = "01", datumUdalosti = today },
            new SheepAnimal { animalCode = "SK900000012", farmCode = Farm, crhzreporttype = "Z", udalost = "01", datumUdalosti = today, transferFarm = "SK100002" } }, false);
        Assert.Equal(2, sheep.Select(r => r.KOD).Distinct().Count());
    }

    [Fact]
    public async Task A_template_row_passes_the_sheep_import_into_the_grid()
    {
        // The code books the import checks against, from the CRHZ stand-in as the daily sync loads them.
        await SyncHelper.Instance.SyncCRHZCountriesAsync();
        await SyncHelper.Instance.SyncCRHZRacesAsync();
        // Using the first synced breed keeps the test from depending on any particular breed code.
        string race = AnimalRacesDAO.getAllAnimalRacesData().First().raceCode;

        // ReadTemplate yields a DataTable with the template's columns; the rows below fill them in
        // column order.
        DataTable dt = SheepGoatTemplateTests.ReadTemplate("ImportSheeps.xlsx");
        // Date cells come out of the sheet as dates.
        dt.Rows.Add(DateTime.Today, "1", "SK920000001", race, "", "", "", "100", "1", "SK920000000", DateTime.Today, "SK", "");
        // Several fields a valid row fills are blank or malformed here, so this row must be
        // refused.
        dt.Rows.Add("", "7", "XX1", race, "", "", "", "100", "1", "", "", "SK", "");

        object form = RuntimeHelpers.GetUninitializedObject(typeof(CreateOvCRHZViewModel));
        // The upload's check in mode 0, whose download hands out this template.
        typeof(CreateOvCRHZViewModel).GetField("_inputData", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(form, new app::winreg.Model.CRHZCreateReportData(null, 0, "OV", null));
        var grid = new ObservableCollection<SheepAnimal>();
        // ValidateUpload takes the sheet, a string list and the grid; it adds accepted rows to the
        // grid and returns the error text.
        object[] args = { dt, new List<string>(), grid };
        string errors = (string)typeof(CreateOvCRHZViewModel).GetMethod("ValidateUpload", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        SheepAnimal row = Assert.Single(grid);
        // The ear tag is filled up to its full length (Utils.FullFillAnimalId).
        Assert.Equal(("SK000920000001", "01"), (row.animalCode, row.udalost));
        // The second row is refused and named by its spreadsheet row.
        Assert.Contains("Chyba na riadku 3", errors);
        Assert.DoesNotContain("riadku 2", errors);
    }

    [Fact]
    public void A_goat_born_on_the_farm_gets_one_birth_in_the_register_however_often_the_sync_runs()
    {
        var db = new DbHelper();
        // Deleting the animal's rows first lets the test run again on a database that keeps
        // earlier runs.
        db.ExecuteNonQuery("delete from farmanimals where animalCode = 'SK940000001'", CommandType.Text);
        db.ExecuteNonQuery("delete from indregisterky where animalCode = 'SK940000001'", CommandType.Text);
        // bornFarmCode equals farmCode, which marks the goat as born on this farm; speciesCode 4
        // and 'KY' mark it as a goat.
        db.ExecuteNonQuery("insert into farmanimals (farmId, farmCode, bornFarmCode, animalCode, bornDate, sex, speciesCode, speciesShortName, abortCount) " +
            "values (109, 'SK100009', 'SK100009', 'SK940000001', '2024-05-01', 'samica', 4, 'KY', 0)", CommandType.Text);
        // The goat sync adds the missing births at every run (createMissingBornsKy).
        new IndregisterKyDAO().createMissingBornsKy("SK100009");
        // The second run must add nothing, so the count below stays 1.
        new IndregisterKyDAO().createMissingBornsKy("SK100009");
        Assert.Equal("1", db.ExecuteScalar("select count(*) from indregisterky where animalCode = 'SK940000001'", CommandType.Text).ToString());
        // The farm's goats are listed from the goat data, not the sheep data.
        Assert.Equal(new[] { "SK940000001" }, GoatAnimalsDAO.getZvierataPodlaFarmy("SK100009").Select(a => a.animalCode));
    }

    [Fact]
    public async Task The_sheep_import_refuses_a_row_with_an_unknown_second_breed()
    {
        await SyncHelper.Instance.SyncCRHZCountriesAsync();
        await SyncHelper.Instance.SyncCRHZRacesAsync();
        string race = AnimalRacesDAO.getAllAnimalRacesData().First().raceCode;

        DataTable dt = SheepGoatTemplateTests.ReadTemplate("ImportSheeps.xlsx");
        // Two breeds at half blood each ("50"), the second not in the breed list.
        dt.Rows.Add(DateTime.Today, "1", "SK920000002", race, "ZZZ", "", "", "50", "1", "SK920000000", DateTime.Today, "SK", "");

        object form = RuntimeHelpers.GetUninitializedObject(typeof(CreateOvCRHZViewModel));
        typeof(CreateOvCRHZViewModel).GetField("_inputData", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(form, new app::winreg.Model.CRHZCreateReportData(null, 0, "OV", null));
        var grid = new ObservableCollection<SheepAnimal>();
        object[] args = { dt, new List<string>(), grid };
        string errors = (string)typeof(CreateOvCRHZViewModel).GetMethod("ValidateUpload", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        // A refused row never reaches the grid.
        Assert.Empty(grid);
        Assert.Contains("nesprávne Plemeno 2", errors);
    }

    [Fact]
    public void The_herd_lists_a_saved_sheep_and_the_register_its_movement()
    {
        var sheep = new SheepAnimal { animalCode = "SK930000001", farmCode = Farm, crhzreporttype = "Z", udalost = "01", Typ = "P",
            datumUdalosti = DateOnly.FromDateTime(DateTime.Today), bornDate = DateTime.Today, sex = "samica" };
        // The row is passed by ref, so the save can change the caller's object.
        Assert.True(SheepAnimalsDAO.saveSheepAnimalRegister(ref sheep, false));
        // The herd page's actions find a local row by its CRHZStatus: 2 not sent, 3 once its report is uploaded.
        Assert.Equal(2, SheepAnimalViewDAO.getZvierataPodlaFarmy().Single(a => a.animalCode == "SK930000001").CrhzReportStatus);
        // Storing report id "9301" against farm, animal, event and date moves the row to status 3.
        Assert.True(SheepAnimalsDAO.updateCrhzReportId(Farm, "SK930000001", "01", DateTime.Today, "9301", "0"));
        Assert.Equal(3, SheepAnimalViewDAO.getZvierataPodlaFarmy().Single(a => a.animalCode == "SK930000001").CrhzReportStatus);

        // A P/01 move into this farm, which the sheep register view model must list.
        new IndregisterOvDAO().createIndRegistersOv(new ApiIndRegister { animalCode = "SK930000001", farmCode = Farm, datumPohybu = DateTime.Today,
            moveType = "P", moveCode = "01", farmToCode = Farm });
        // The view model is built after speciesCode is set, and cRHZPohybs is read right after
        // construction, so the list is filled by then.
        AppDataDAO.Instance.speciesCode = "OV";
        var register = new app::winreg.ViewModel.Sheeps.IndRegisterViewModel();
        Assert.Contains(register.cRHZPohybs, r => r.animalCode == "SK930000001");
    }

    [Fact]
    public void The_register_export_keeps_a_partner_farm_filter()
    {
        var ov = new IndregisterOvDAO();
        ov.createIndRegistersOv(new ApiIndRegister { animalCode = "SK930000011", farmCode = Farm, datumPohybu = DateTime.Today,
            moveType = "P", moveCode = "13", farmFromCode = "SK300001", farmToCode = Farm });
        // Same move as above, but from another partner farm, so the filter must keep one row and
        // drop the other.
        ov.createIndRegistersOv(new ApiIndRegister { animalCode = "SK930000012", farmCode = Farm, datumPohybu = DateTime.Today,
            moveType = "P", moveCode = "13", farmFromCode = "SK300002", farmToCode = Farm });
        AppDataDAO.Instance.speciesCode = "OV";
        var register = new app::winreg.ViewModel.Sheeps.IndRegisterViewModel();
        // The partner-farm filter is written straight into the private field, so it is in place
        // without any page selection.
        typeof(app::winreg.ViewModel.Sheeps.IndRegisterViewModel).GetField("_selectedFarmCode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(register, "SK300001");
        // The print/export list (CRHZPohyby) takes the same partner-farm filter as the page.
        var export = register.GetIndRegister().Select(r => r.animalCode).ToList();
        Assert.Contains("SK930000011", export);
        Assert.DoesNotContain("SK930000012", export);
    }

    [Fact]
    public void A_register_move_without_birth_or_departure_dates_reads_back_without_them()
    {
        // Neither a birth date nor a departure date is given for this move.
        new IndregisterOvDAO().createIndRegistersOv(new ApiIndRegister { animalCode = "SK930000002", farmCode = Farm, datumPohybu = DateTime.Today,
            moveType = "P", moveCode = "01", farmToCode = Farm });
        AppDataDAO.Instance.speciesCode = "OV";
        var move = new app::winreg.ViewModel.Sheeps.IndRegisterViewModel().cRHZPohybs.First(r => r.animalCode == "SK930000002");
        // Both dates must read back as null rather than a default date.
        Assert.Equal(((DateTime?)null, (DateTime?)null), (move.bornDate, move.datumOdsunu));
    }
}
