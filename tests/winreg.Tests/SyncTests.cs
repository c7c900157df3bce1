extern alias app;
using app::winreg.Helpers;
using app::winreg.Helpers.DAO;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The sync jobs as the program runs them once past the licence check (ManWindow and the pages), against the CRHZ and
/// PLIS stand-ins; each result is read back through the DAOs. Farm SK100001 (id 101) keeps cattle and goats, SK100002
/// (id 102) pigs and sheep.
/// </summary>
public class SyncTests : IClassFixture<SyncFixture>
{
    private static readonly SyncHelper Sync = SyncHelper.Instance;

    public SyncTests(SyncFixture fixture)
    {
        SyncFixture.SignIn();
        // The farm list comes first, as after the login (ManWindow -> SyncTable).
        if (!fixture.FarmsSynced)
        {
            Sync.SyncTable(true);
            fixture.FarmsSynced = true;
        }
    }

    private static void Select(int farmId, string farmCode, string species)
    {
        AppDataDAO.Instance.farmId = farmId;
        AppDataDAO.Instance.farmCode = farmCode;
        AppDataDAO.Instance.speciesName = species;
        AppDataDAO.Instance.speciesCode = species;
        AppDataDAO.Instance.animalType = int.Parse(Utils.SpeciesList.First(s => s.Value == species).Key);
    }

    [Fact]
    public void Farm_list_with_the_pig_register_number_and_PLIS_access()
    {
        var farms = FarmDAO.getAllFarms();
        Assert.Equal(new[] { "SK100001", "SK100002" }, farms.Select(f => f.farmCode.Trim()).OrderBy(c => c));
        Assert.Equal("SK100002-OS", FarmDAO.getFarmOsCodeById(102));
        Assert.Equal("SK100002", FarmDAO.getFarmCodeById(102));

        // With farms stored, the farm list sync asks PLIS which species each farm may use.
        var access = PlisApiHelper.getFarmAccess("farmar1");
        Assert.True(access.Single(a => a.farmid == 101).HD);
        Assert.False(access.Single(a => a.farmid == 101).OS);
    }

    [Theory]
    [InlineData(101, "SK100001", "HD", 4)]   // the dead cow stays in the herd list
    [InlineData(101, "SK100001", "KY", 2)]
    [InlineData(102, "SK100002", "OV", 1)]
    public void Herd_of_a_farm(int farmId, string farmCode, string species, int count)
    {
        Select(farmId, farmCode, species);
        Sync.taskSyncAnimals();

        Assert.Equal(count, FarmAnimalDAO.getFarmAnimalsCount(AppDataDAO.Instance.animalType.ToString(), farmId.ToString()));
    }

    [Fact]
    public async Task Report_headers_and_details_of_each_species()
    {
        DateTime from = new DateTime(2024, 1, 1);
        var db = new DbHelper();
        var api = new ApiHelper();

        Select(101, "SK100001", "HD");
        await Sync.RunSyncHlaseniaToDate(db, api, "SK100001", "1", from);
        var hd = new ReportHeaderDAO().getAllFarmerXmlReportDetail();
        Assert.Contains(hd, h => h.id == 9001 && h.reportCode == "Z SK1000012025.4.2_HD_1");
        Assert.Contains(hd, h => h.id == 9002);
        var hdLines = new ReportDetailsDAO().getHDDetailReportByReportId(9001);
        Assert.Equal(new[] { "SK000100000022", "SK000100000033" }, hdLines.Select(l => l.cisloZviera).OrderBy(c => c));

        Select(102, "SK100002", "OS");
        await Sync.RunSyncHlaseniaToDate(db, api, "SK100002", "2", from);
        Assert.Contains(new ReportHeaderOsDAO().getAllFarmerXmlReportDetail(), h => h.id == 9003);
        Assert.Contains(new ReportHeaderOsDAO().getAllFarmerXmlReportDetailBasedOnFilter(null, null, null, null), h => h.id == 9003);
        var osLine = Assert.Single(new ReportDetailsDAO().getOSDetailReportByReportId(9003, new DateTime(2025, 6, 30), "SK100002_OS_2025_6"));
        Assert.Equal(42, osLine.pocetOsipanych);

        Select(102, "SK100002", "OV");
        await Sync.RunSyncHlaseniaToDate(db, api, "SK100002", "3", from);
        Assert.Contains(new ReportHeaderOvDAO().getAllFarmerXmlReportDetail(), h => h.id == 9004);
        Assert.Equal("SK100002000202", Assert.Single(ReportDetailsOvDAO.getOVDetailReportByReportId(9004)).cisloZviera);
    }

    [Fact]
    public void A_movement_document_not_yet_confirmed_keeps_the_rows_it_carries()
    {
        Select(101, "SK100001", "HD");
        var db = new DbHelper();
        // Movement document 9002 (state 6) to SK200001, sent from a row the form saved; that farm is in the farm list for this case only.
        db.ExecuteNonQuery("INSERT INTO farmlist (id, farmCode, farmName) VALUES (201, 'SK200001', 'Družstvo Močenok')", System.Data.CommandType.Text);
        db.ExecuteNonQuery("DELETE FROM crhzreport WHERE crhzreportid = 9002", System.Data.CommandType.Text);
        db.ExecuteNonQuery("INSERT INTO crhzreport (farmId, crhzreportid, speciesCode, speciesShortName, REG_CISLO, UDALOST, Typ) VALUES (201, 9002, 1, 'HD', 'SK000100000022', '100', 'O')", System.Data.CommandType.Text);
        TestEnv.Set("farmar1ShowErrorAnimals", "True");
        try
        {
            typeof(SyncHelper).GetMethod("SyncCRHZ_HD_DetailHlaseni", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Sync, new object[] { db, new ApiHelper(), new List<int> { 9002 } });
        }
        finally
        {
            TestEnv.Set("farmar1ShowErrorAnimals", null);
            db.ExecuteNonQuery("DELETE FROM farmlist WHERE id = 201", System.Data.CommandType.Text);
        }
        // Only a confirmed report (state 3) clears the rows it carries.
        Assert.Equal("1", db.ExecuteScalar("SELECT count(*) FROM crhzreport WHERE crhzreportid = 9002", System.Data.CommandType.Text).ToString());
    }

    [Fact]
    public void Movements_with_their_details()
    {
        Select(101, "SK100001", "HD");
        Sync.CreatePohybyZvierat(new DbHelper(), "1", "SK100001", new DateTime(2024, 1, 1));

        var movements = new FarmMovementDAO();
        Assert.True(movements.existsMovement(101, 501));   // from the farm
        Assert.True(movements.existsMovement(101, 502));   // to the farm
        Assert.True(new FarmAnimalMovementDAO().existsAnimalMovement(501001));
    }

    [Fact]
    public void A_blood_race_saved_again_is_updated_not_added()
    {
        var db = new DbHelper();
        db.ExecuteNonQuery("delete from bloodraces where animalCode = 'SK000100000099'", System.Data.CommandType.Text);
        // A blood race with no species code, saved by two movement syncs.
        var blood = new app::winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace { blood = 100, raceOrder = 1, race = "Holštajnské" };
        BloodRacesDAO.createBloodRace(blood, "SK000100000099");
        BloodRacesDAO.createBloodRace(blood, "SK000100000099");
        Assert.Equal("1", db.ExecuteScalar("select count(*) from bloodraces where animalCode = 'SK000100000099'", System.Data.CommandType.Text).ToString());
    }

    [Fact]
    public void Another_farm_found_by_code_goes_to_the_farm_register()
    {
        Sync.SyncFarmWithCode("SK300001", new ApiHelper());
        Assert.Equal(StandIns.Crhz.Registry["farms"]!.AsArray().First(f => (string)f!["farmCode"] == "SK300001")!["farmName"]!.ToString(),
            FarmySRDAO.getFarmByCode("SK300001").farmName);
    }

    [Fact]
    public async Task PLIS_bulls_and_inseminations()
    {
        await SyncHelper.SyncPlisByci();
        Assert.Equal("ADAM", ByciDAO.getByka("HO", 12001)?.MENO);

        // The farm list sync stored the farm's PLIS herds (one thread per farm); the cattle sync then fetches inseminations.
        for (int i = 0; i < 50 && new DbHelper().ExecuteScalar("select count(*) from plischovy where cisfarmy = 'SK100001'", System.Data.CommandType.Text).ToString() == "0"; i++)
            await Task.Delay(100);
        await SyncHelper.syncPlisInsem("SK100001");
        var insem = PlisInsemDAO.getInsemByAnimal("SK000100000011");
        Assert.NotNull(insem);
        Assert.Contains(insem.IVYSE, new[] { "SK000900000101", "SK000900000102" });
    }

}
