extern alias app;
using System.Runtime.CompilerServices;
using app::winreg.Helpers;
using CrhzApi;
using MySql.Data.MySqlClient;
using PlisApi;

namespace winreg.Tests;

/// <summary>
/// The CRHZ and PLIS stand-ins, started once for the whole test assembly. The program's settings point at them before
/// any test touches ApiHelper or Utils, which keep the API path they find first.
/// </summary>
internal static class StandIns
{
    public static CrhzServer Crhz { get; private set; }
    public static PlisServer Plis { get; private set; }

    [ModuleInitializer]
    internal static void Start()
    {
        Crhz = CrhzApi.CrhzApi.Start();
        Plis = PlisApi.PlisApi.Start();
        TestEnv.Init();
        PointAt();
        RuntimeHelpers.RunClassConstructor(typeof(ApiHelper).TypeHandle);
        // The PLIS login as Settings saves it.
        AuthenticationHelper.Instance.saveLogin("farmar1", "plisheslo1", "Plis");
    }

    /// <summary>CRHZ, PLIS and the PLIS app host (farm access, versions, new farms) at the stand-ins.</summary>
    public static void PointAt()
    {
        TestEnv.Set("cehzApiPath", Crhz.BaseUrl);
        TestEnv.Set("plisApiPath", Plis.BaseUrl);
        TestEnv.Set("plisAppApiPath", Plis.BaseUrl);
    }

    /// <summary>farmar1's grid-card code at the position the CRHZ stand-in asks for, as the farmer types it in.</summary>
    public static string GridCode() =>
        (string)Crhz.Registry["users"].AsArray().First(u => (string)u["login"] == "farmar1")["gridCard"][ApiHelper.GetFarmerGrid().position];
}

/// <summary>The shared CRHZ stand-in, for the test classes that take it as a class fixture.</summary>
public sealed class CrhzFixture
{
    public CrhzServer Server => StandIns.Crhz;
}

/// <summary>What Login does for farmar1 before the program syncs: sign-in, the per-login database and its migrations.</summary>
public sealed class SyncFixture
{
    public const string LoginDb = "farmar1db";

    /// <summary>Set once the farm list of the fresh database is synced.</summary>
    public bool FarmsSynced { get; set; }

    /// <summary>A fresh login database with the migrations run, for each test class that takes it.</summary>
    public SyncFixture()
    {
        TestEnv.Init();
        StandIns.PointAt();
        using (var connection = new MySqlConnection($"server=127.0.0.1;port={TestEnv.DbPort};user id=winreg;password=winreg"))
        {
            connection.Open();
            new MySqlCommand($"drop database if exists {LoginDb}", connection).ExecuteNonQuery();
        }
        SignIn();
        new DbHelper().runMigrations();
    }

    /// <summary>Signs in again and points the DAOs at the login database (other test classes move them).</summary>
    public static void SignIn()
    {
        TestEnv.Init();
        StandIns.PointAt();
        app::winreg.Helpers.DAO.AppDataDAO.Instance.licenceExpired = false;
        app::winreg.Helpers.DAO.AppDataDAO.Instance.loginName = "farmar1";
        app::winreg.Helpers.DAO.AppDataDAO.Instance.loginDB = LoginDb;
        DbHelper.setConnection();
        if (!AuthenticationHelper.Instance.doLogin("farmar1", "heslo1", false))
            throw new InvalidOperationException("sign-in at the CRHZ stand-in failed");
    }
}
