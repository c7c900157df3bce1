extern alias app;
using System.Data;
using System.Text.RegularExpressions;
using app::winreg.Helpers;
using app::winreg.Helpers.DAO;
using MySql.Data.MySqlClient;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The per-login database the migrations build, and the round trips through the views the screens read that the
/// other test files don't take: each species' herd with its blood races, and the movements screen.
/// </summary>
public class SchemaTests : IClassFixture<SyncFixture>
{
    private static bool farmsSynced;

    public SchemaTests()
    {
        SyncFixture.SignIn();
        if (!farmsSynced)
        {
            // The farm list, as after the login.
            SyncHelper.Instance.SyncFarmList(new ApiHelper(), new DbHelper());
            farmsSynced = true;
        }
    }

    private static List<string> Objects(DbHelper db) =>
        db.ExecuteQuery("SELECT table_name FROM information_schema.tables WHERE table_schema = DATABASE() ORDER BY table_name", CommandType.Text)
            .Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString().ToLowerInvariant()).ToList();

    [Fact]
    public void A_fresh_login_database_gets_the_whole_schema_once()
    {
        const string name = "farmar9db";
        using (var server = new MySqlConnection(DbHelper.connectionStringServer))
        {
            server.Open();
            new MySqlCommand($"DROP DATABASE IF EXISTS {name}", server).ExecuteNonQuery();
        }
        AppDataDAO.Instance.loginDB = name;
        DbHelper.setConnection();
        var db = new DbHelper();
        db.runMigrations();

        // Every table and view the scripts create is there, and every script ran without an error.
        string folder = Path.Combine(AppContext.BaseDirectory, "Migration", "MigrationScripts");
        var created = Directory.GetFiles(folder).SelectMany(f => Regex.Matches(File.ReadAllText(f),
            @"CREATE (?:TABLE IF NOT EXISTS|OR REPLACE VIEW) `(\w+)`", RegexOptions.IgnoreCase).Select(m => m.Groups[1].Value.ToLowerInvariant()));
        List<string> objects = Objects(db);
        Assert.Empty(created.Except(objects));
        var runs = db.ExecuteQuery("SELECT migration, error FROM migrations", CommandType.Text).Tables[0].Rows.Cast<DataRow>().ToList();
        Assert.Equal(Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f), runs.Select(r => r["migration"].ToString()).OrderBy(f => f));
        Assert.All(runs, r => Assert.Equal("", r["error"].ToString()));

        // At the next login nothing runs again.
        db.runMigrations();
        Assert.Equal(objects, Objects(db));
        Assert.Equal(runs.Count, Convert.ToInt32(db.ExecuteScalar("SELECT count(*) FROM migrations", CommandType.Text)));
    }

    private static void Select(int farmId, string farmCode, string species)
    {
        AppDataDAO.Instance.farmId = farmId;
        AppDataDAO.Instance.farmCode = farmCode;
        AppDataDAO.Instance.speciesName = species;
        AppDataDAO.Instance.speciesCode = species;
        AppDataDAO.Instance.animalType = int.Parse(Utils.SpeciesList.First(s => s.Value == species).Key);
        SyncHelper.Instance.taskSyncAnimals();
    }

    [Fact]
    public async Task Each_species_herd_is_listed_with_its_blood_races()
    {
        // The breeds code list, as the daily sync loads it; the herd lists name the breeds by its codes.
        await SyncHelper.Instance.SyncCRHZRacesAsync();
        // The herd pages: cattle (FarmAnimals), sheep and goats (their summary views).
        Select(101, "SK100001", "HD");
        Assert.Matches(@"^HO - 75(\.0+)?, SL - 25(\.0+)?$", new AnimalViewDAO().getZvierataPodlaFarmy(DateTime.MinValue).Single(a => a.animalCode == "SK000100000011").plemSkladba);
        Select(102, "SK100002", "OV");
        Assert.Contains(SheepAnimalViewDAO.getZvierataPodlaFarmy(), a => a.animalCode == "SK100002000201" && a.plemSkladba.Contains("100"));
        Select(101, "SK100001", "KY");
        Assert.Equal(2, GoatAnimalViewDAO.getZvierataPodlaFarmy().Count(a => a.plemSkladba.Contains("100")));
    }

    [Fact]
    public void Movements_are_listed_with_the_moved_animal()
    {
        // The movements screen (CRHZPohyby) after the movement sync of a cattle farm.
        Select(101, "SK100001", "HD");
        SyncHelper.Instance.CreatePohybyZvierat(new DbHelper(), "1", "SK100001", new DateTime(2024, 1, 1));

        var moved = new CRHZPohybyViewDAO().getAllCRHZPohyby(1).Single(p => p.animalCode == "SK000100000022");
        Assert.Equal(("SK100001", "SK200001"), (moved.farmFromCode, moved.farmToCode));
        Assert.Equal(("Holštajnské", 100m), (moved.plemeno_1, decimal.Parse(moved.krv_1, System.Globalization.CultureInfo.InvariantCulture)));
    }
}
