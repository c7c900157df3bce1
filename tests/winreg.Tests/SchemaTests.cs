extern alias app;
using System.Data;
using app::winreg.Helpers;
using app::winreg.Helpers.ApiModel;
using app::winreg.Helpers.DAO;
using app::winreg.Model;
using MySql.Data.MySqlClient;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The schema of the per-login database (src/Migration/MigrationScripts): the login's migration gives a fresh
/// database every table and view the code names, a second run changes nothing, and each area's DAOs write rows
/// that the views of the screens read back.
/// </summary>
public class SchemaTests
{
    private const string Db = "schematest_db";
    private static string Server => $"server=127.0.0.1;port={TestEnv.DbPort};user id=winreg;password=winreg";

    private static readonly string[] Names = {
        "aborts", "abortz", "animalraces", "animals", "bloodraces", "breedregion", "byci", "color", "countries", "cowattributes",
        "crhzreport", "deletedunpairedreports", "enabledanimals", "farmanimals", "farmlist", "farmmovement", "farmmovementdetail",
        "farmysr", "goat_animals", "indregisterhd", "indregisterky", "indregisterov", "messagecodes", "migrations", "otec",
        "pig_animals", "pig_reportdetail", "plisinsem", "reportdetail", "reportdetailerror", "reportheader", "sheep_animals",
        "sheep_reportdetail", "unconfirmedreports", "versions", "countriescodes", "crhzreportstatus", "pig_animal_category",
        "pig_status", "plischovy", "register_status", "sheep_podkrvi", "checkrevertview", "crhzhlaseniaparab", "crhzhlaseniaview",
        "crhzpohybyview", "goat_crhzhlaseniaview", "goat_reportdetailview", "goatanimalssummaryview", "indregisterview",
        "indregisterviewky", "indregisterviewov", "pig_reportdetailview", "pig_rhzhlaseniaview", "piganimalsdetailview",
        "piganimalssummaryview", "pohybyview", "reportdetailview", "sheep_crhzhlaseniaview", "sheep_reportdetailview",
        "sheepanimalssummaryview", "zoznamzvieratview" };

    private static DataTable Query(string sql)
    {
        using var connection = new MySqlConnection(Server);
        connection.Open();
        var table = new DataTable();
        new MySqlDataAdapter(new MySqlCommand(sql, connection)).Fill(table);
        return table;
    }

    private static string Shape() => string.Join("\n", Query($"select table_name, column_name, column_type from information_schema.columns " +
        $"where table_schema = '{Db}' order by table_name, ordinal_position").Rows.Cast<DataRow>().Select(r => $"{r[0]}.{r[1]} {r[2]}"));

    private static DbHelper Fresh()
    {
        TestEnv.Init();
        TestEnv.Set("cehzApiPath", "http://127.0.0.1:9/");
        Query($"drop database if exists {Db}");
        AppDataDAO.Instance.loginDB = Db;
        DbHelper.setConnection();
        var db = new DbHelper();
        db.runMigrations();
        return db;
    }

    [Fact]
    public void Migration_creates_every_table_and_view_once()
    {
        Fresh();
        var present = Query($"select lower(table_name) from information_schema.tables where table_schema = '{Db}'").Rows.Cast<DataRow>()
            .Select(r => (string)r[0]).ToHashSet();
        Assert.DoesNotContain(Names, n => !present.Contains(n));
        Assert.All(Query($"select error from {Db}.migrations").Rows.Cast<DataRow>(), r => Assert.Equal("", r[0]));
        Assert.Contains("winregdb", Query("show databases").Rows.Cast<DataRow>().Select(r => (string)r[0]));
        // The shipped event codes: each form mode of each species lists its events (P in, O out, Z changes).
        foreach (var (species, typ) in new[] { (1, "P"), (1, "O"), (2, "P"), (2, "O"), (3, "P"), (3, "O"), (3, "Z"), (4, "P"), (4, "O"), (4, "Z") })
            Assert.NotEmpty(MessageCodesDAO.getMessageCodesBySpecAndTyp(species, typ));

        string shape = Shape();
        long runs = Query($"select count(*) from {Db}.migrations").Rows[0].Field<long>(0);
        new DbHelper().runMigrations();
        Assert.Equal(shape, Shape());
        Assert.Equal(runs, Query($"select count(*) from {Db}.migrations").Rows[0].Field<long>(0));
    }

    [Fact]
    public void Areas_write_through_their_DAOs_and_read_back_through_the_views()
    {
        DbHelper db = Fresh();

        // Farms: the farm list sync's insert, read as the settings and report pages read it.
        FarmDAO.insertFarm(new FarmListDetail { id = 101, farmCode = "SK100001", farmName = "Farma pri potoku", lat = 48.1, lng = 17.1 }, "OS1");
        Assert.Equal("Farma pri potoku", FarmDAO.getFarmByCode("SK100001").farmName);
        Assert.Equal("SK100001", FarmDAO.getFarmCodeById(101));
        // A synced farm is shown until hidden in Settings (ManWindow.loadFarms lists those with SHOWFARM).
        Assert.Contains(FarmDAO.getAllFarms().Where(f => f.SHOWFARM), f => f.farmCode == "SK100001");

        // Code lists: the colour sync runs its upsert twice, one row stays.
        ColorDAO.createColor(new HairColourData { id = 7, colorCode = 3, colorName = "strakatá" });
        ColorDAO.createColor(new HairColourData { id = 7, colorCode = 3, colorName = "strakatá červená" });
        Assert.Equal("strakatá červená", Assert.Single(ColorDAO.getAllColors()).colorName);

        // Local report rows (crhzreport) read back by the movements list (pohybyview), split into state and number.
        new CRHZReportDAO().createCRHZReportRecord(new CRHZReport { FarmId = "101", speciesCode = "1", SpeciesShortName = "HD", Stat = "SK",
            REGCISLO = "123456789012", UDALOST = "80", DATUM = "1.3.2024", STATMATKA = "SK", REGCISLOMATKA = "000000000001",
            PLEMENO1 = "SM", KRV1 = "100", SRST = "1", Typ = "P" });
        AppDataDAO.Instance.farmId = 101;
        var pohyb = Assert.Single(new PohybyViewDAO().getAllPohyby());
        Assert.Equal(("SK", "123456789012", "000000000001"), (pohyb.AnimalState, pohyb.AnimalNr, pohyb.MNr));
        Assert.Equal(new DateTime(2024, 3, 1), pohyb.Datum);
        // The page's type box passes the direction's name in lower case.
        AppDataDAO.Instance.animalType = 1;
        Assert.Single(new PohybyViewDAO().GetAllPohybyByFilter("prísun", null, null, null, null, null));
        Assert.Empty(new PohybyViewDAO().GetAllPohybyByFilter("odsun", null, null, null, null, null));

        // Report headers and details per species: a cattle header with two lines, a sheep header; each species' view
        // lists only its own, with the row count.
        db.ExecuteNonQuery("insert into reportheader (id, reportCode, reportDate, reportType, reportState, speciesCode, speciesShortName, farmCode, farmName, hasError) values " +
            "(501, 'HD_Z_SK100001_1', '2024-03-02 10:00:00', 'Z', 3, 1, 'HD', 'SK100001', 'Farma pri potoku', 0)," +
            "(502, 'OV_Z_SK100001_1', '2024-03-03 10:00:00', 'Z', 3, 3, 'OV', 'SK100001', 'Farma pri potoku', 0)", CommandType.Text);
        db.ExecuteNonQuery("insert into reportdetail (reportId, pageNr, lineNr, cislo, udalost, datum, farmCode) values " +
            "(501, 1, 1, 'SK123456789012', '80', '2024-03-01', 'SK100001'), (501, 1, 2, 'SK123456789013', '80', '2024-03-01', 'SK100001')", CommandType.Text);
        AppDataDAO.Instance.farmCode = "SK100001";
        AppDataDAO.Instance.speciesCode = "HD";
        var header = Assert.Single(new ReportHeaderDAO().getAllFarmerXmlReportDetail());
        Assert.Equal((501, 2L, new DateTime(2024, 3, 2, 10, 0, 0)), (header.id, header.nrOfRows, header.reportDate));
        Assert.Equal(new[] { "502" }, Query($"select ID from {Db}.sheep_crhzhlaseniaview").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        // The lists compare the state by its name, and the cattle state filter passes the name.
        Assert.Equal("Spracované", header.reportState);
        Assert.Single(new ReportHeaderDAO().getAllFarmerXmlReportDetailBasedOnFilter(null, "Spracované", null, null, null));
        Assert.Empty(new ReportHeaderDAO().getAllFarmerXmlReportDetailBasedOnFilter(null, "Nespárované", null, null, null));
        // A goat farm's reports are stored under species 3, and the goat list reads them there.
        Assert.Equal("Spracované", Assert.Single(new ReportHeaderOvDAO().getAllFarmerXmlReportDetail_KY()).reportState);

        // Animals per species with their blood races: the animal sync's rows, a goat and a sheep of one farm; each
        // species' herd list shows only its own animal with the breed make-up.
        db.ExecuteNonQuery("insert into farmanimals (id, farmId, farmCode, farmName, animalCode, bornDate, sex, speciesCode, speciesShortName, abortCount) values " +
            "(9001, 101, 'SK100001', 'Farma pri potoku', 'SK400000001', '2023-05-01', 'samica', 4, 'KY', 0)," +
            "(9002, 101, 'SK100001', 'Farma pri potoku', 'SK300000001', '2023-05-01', 'samica', 3, 'OV', 0)", CommandType.Text);
        BloodRacesDAO.createBloodRace(new app::winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace { blood = 100, raceOrder = 1, speciesCode = 4, race = "Sánska" }, "SK400000001");
        var goat = Assert.Single(GoatAnimalViewDAO.getZvierataPodlaFarmy());
        Assert.Equal("SK400000001", goat.animalCode);
        Assert.Contains("Sánska", goat.plemSkladba);
        Assert.Equal("SK300000001", Assert.Single(SheepAnimalViewDAO.getZvierataPodlaFarmy()).animalCode);

        // Movements from CRHZ: a movement with one moved calf, read by the movements page per species.
        db.ExecuteNonQuery("insert into farmmovement (id, dateMove, farmFromCode, farmToCode, moveCode, moveOpFullName, speciesCodeInt, animalMovementsCount) values " +
            "(701, '2024-04-01 08:00:00', 'SK100001', 'SK200002', 'PR', 'Predaj', 1, 1)", CommandType.Text);
        db.ExecuteNonQuery("insert into farmmovementdetail (id, farmMovementId, animalCode, ageInMonths, bornDate, sex) values (801, 701, 'SK123456789012', 1, '2024-03-01', 'M')", CommandType.Text);
        var move = Assert.Single(new CRHZPohybyViewDAO().getAllCRHZPohyby(1));
        Assert.Equal(("SK123456789012", new DateTime(2024, 4, 1, 8, 0, 0), 801), (move.animalCode, move.dateMove, move.movementDetailId));
        Assert.Empty(new CRHZPohybyViewDAO().getAllCRHZPohyby(3));
    }
}
