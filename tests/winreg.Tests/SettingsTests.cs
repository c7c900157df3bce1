extern alias app;
using System.Data;
using System.Reflection;
using app::winreg.Helpers;
using app::winreg.Helpers.DAO;
using app::winreg.ViewModel;
using MySqlParameter = MySql.Data.MySqlClient.MySqlParameter;
using Xunit;

namespace winreg.Tests;

/// <summary>
/// The code-list screens and the settings screen against the CRHZ stand-in and a per-login database built by the
/// program's migrations: the code lists synced and searched as the screens do (J92-J96) and the initial download
/// of a farm's reports with its individual register (J101). Backup and restore (J102) run in CoreDbTests.
/// </summary>
public class SettingsTests : IClassFixture<SyncFixture>
{
    public SettingsTests() => SyncFixture.SignIn();

    [Fact]
    public async Task Code_lists_synced_from_CRHZ_are_searched_as_the_screens_search_them()
    {
        SyncHelper sync = SyncHelper.Instance;
        // The synchronise buttons of BreedsPage, CountriesPage, HairColourPage and BreedRegions.
        await sync.SyncCRHZRacesAsync();
        await sync.SyncCRHZCountriesAsync();
        await sync.SyncCRHZHairColoursAsync();
        await sync.SyncCRHZBreedRegionsAsync();
        // Nothing in the program starts the message-code sync; it is called as it stands.
        typeof(SyncHelper).GetMethod("SyncCRHZMessageCodes", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(sync, new object[] { new DbHelper(), new ApiHelper() });

        // The code lists as the forms and validators look them up.
        Assert.Equal("Rakúsko", CountriesDAO.SearchCountryByCode("AT").countryName);
        Assert.Equal("Lacaune", AnimalRacesDAO.SearchAnimalRaceByCode("LC", "3").fullName);
        Assert.Contains(new HairColourDAO().getAllHairColourData(), c => c.colorCode == 12 && c.colorName == "červenostrakatá");
        Assert.Contains(new BreedRegionsDAO().getAllBreedRegionsData(), r => r.code == "VY" && r.name == "Východ");
        Assert.Equal("Úhyn", MessageCodesDAO.getMessageCodeBySpecAndCode(1, "U")?.operationName);

        AnimalRacesViewModel races = new AnimalRacesViewModel();
        // The program asks CRHZ for the breeds of cattle, sheep and goats (AnimalSpeciesEnum), not of pigs.
        Assert.Equal(6, races.LoadCRHZAnimalRacesData().Count);
        Assert.Equal(new[] { "Holštajnské" }, races.SearchAnimalRacesDataDataByName("štajn").Select(r => r.fullName));
        // Each breed carries the species name (AnimalSpeciesEnum) that BreedsPage's species filter compares.
        Assert.Equal(3, races.SearchAnimalRacesDataDataByName("").Count(r => r.speciesName == "HD"));

        CountryViewModel country = Assert.Single(new CountryViewModel().SearchCountriesDataByName("Ukraj"));
        Assert.Equal(("UA", "nie"), (country.kodKrajiny, country.jeVEU));
        Assert.Equal(2, new HairColourViewModel().SearchHairColourDataByName("strakat").Count());
        Assert.Equal("ZA", Assert.Single(new BreedRegionsViewModel().SearchBreedRegionDataByName("Záp")).code);
    }

    [Fact]
    public async Task The_initial_download_builds_the_individual_register_of_a_farm()
    {
        DbHelper db = new DbHelper();
        SyncHelper sync = new SyncHelper();
        ApiHelper api = new ApiHelper();
        sync.SyncFarmList(api, db);

        // Settings.Button_Click for farm SK100001, cattle, the last three years.
        const string farmCode = "SK100001";
        int farmId = int.Parse(new FarmDAO().getFarmIdByCode(farmCode));
        DateTime? cutoffDate = DateTime.Now.AddYears(-3);
        int yearTo = DateTime.Now.Year - 3;
        DateTime? minBornDate = FarmAnimalDAO.getFarmMinBornDate(farmId, "1");
        if (minBornDate.HasValue && minBornDate < cutoffDate)
        {
            cutoffDate = minBornDate.Value;
            yearTo = minBornDate.Value.Year;
        }
        await Task.WhenAll(
            Task.Run(() => sync.CreatePohybyZvierat(db, "1", farmCode, cutoffDate)),
            Task.Run(() => sync.RunSyncHlaseniaZvierat(db, api, farmCode, yearTo, "1")));
        sync.CreateIndRegisterHd(farmId, farmCode, cutoffDate);

        MySqlParameter[] farm() => new[] { new MySqlParameter("@farmCode", farmCode) };
        Assert.True(Convert.ToInt32(db.ExecuteScalar("SELECT count(*) FROM reportheader WHERE farmCode = @farmCode", CommandType.Text, farm())) > 0);
        Assert.True(Convert.ToInt32(db.ExecuteScalar("SELECT count(*) FROM indregisterhd WHERE farmCode = @farmCode", CommandType.Text, farm())) > 0);
    }

    [Fact]
    public void The_settings_screen_shows_each_stored_login_with_its_own_password()
    {
        // The screen's model is built without its constructor, which fills WinUI combo items; NaplnData runs GetNastavenia.
        var settings = (SettingsViewModel)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(SettingsViewModel));
        TestEnv.Set("PlisUserName", "plis1");
        TestEnv.Set("PlisPassword", "heslo-plis");
        try
        {
            typeof(SettingsViewModel).GetMethod("GetNastavenia", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(settings, null);
        }
        finally
        {
            TestEnv.Set("PlisUserName", null);
            TestEnv.Set("PlisPassword", null);
        }
        Assert.Equal(("plis1", "heslo-plis"), (settings.menoPLIS, settings.passPLIS));
    }
}
