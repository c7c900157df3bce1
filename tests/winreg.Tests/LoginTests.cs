extern alias app;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using app::winreg.Helpers;
using app::winreg.Helpers.DAO;
using app::winreg.Pages;
using Xunit;

// The login tests switch the shared settings and the licence flag of the one program instance.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace winreg.Tests;

/// <summary>Sign-in, remembered logins, the per-login database and the limited mode after a refused licence (jobs J4-J7).</summary>
public class LoginTests
{
    public LoginTests()
    {
        TestEnv.Init();
        StandIns.PointAt();
        TestEnv.Set("CehzAccessToken", "");
        AppDataDAO.Instance.licenceExpired = false;
    }

    [Fact]
    public void SignIn_keeps_the_token_and_refuses_a_wrong_password()
    {
        AuthenticationHelper ah = AuthenticationHelper.Instance;
        Assert.False(ah.doLogin("farmar1", "zle", false));
        Assert.Equal("", ah.CehzToken);

        Assert.True(ah.doLogin("farmar1", "heslo1", false));
        Assert.False(string.IsNullOrEmpty(ah.CehzToken));
        Assert.Equal("Ján Hraško", ah.getLocalSettingsValue("CehzFullname"));
        // The next start of the login page takes the kept, unexpired token as valid, with no server reachable (offline).
        TestEnv.Set("cehzApiPath", "http://127.0.0.1:1/");
        Assert.True(ah.ValidateToken());
        // A token past its expiry is not valid, nor one that carries none.
        string expired = Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(new { exp = DateTimeOffset.UtcNow.AddMinutes(-1).ToUnixTimeSeconds() }));
        TestEnv.Set("CehzAccessToken", "e30." + expired.TrimEnd('=') + ".e30");
        Assert.False(ah.ValidateToken());
        TestEnv.Set("CehzAccessToken", "neplatny");
        Assert.False(ah.ValidateToken());
    }

    [Fact]
    public void A_remembered_login_is_stored_and_forgotten()
    {
        AuthenticationHelper ah = AuthenticationHelper.Instance;
        Assert.True(ah.doLogin("farmar2", "heslo2", true));

        // What the login page offers and fills in (Login.txtUserName_TextChanged).
        Assert.Contains("farmar2", LoginsDAO.getLoginNames("farmar"));
        LoginModel? login = LoginsDAO.getLoginByName("farmar2");
        Assert.NotNull(login);
        Assert.Equal("heslo2", CryptoHelper.Decrypt(login.Value.password));
        Assert.Equal("farmar2", ah.getLocalSettingsValue("CehzUserName"));
        Assert.Equal("heslo2", ah.getLocalSettingsHashedValue("CehzPassword"));

        // Forgetting it (Login.btnDelete_Click).
        LoginsDAO.delete("farmar2");
        Assert.Null(LoginsDAO.getLoginByName("farmar2"));
        Assert.DoesNotContain("farmar2", LoginsDAO.getLoginNames("farmar") ?? new List<string>());
    }

    [Fact]
    public void The_login_database_name_follows_the_API_path()
    {
        // Login.setDatabase is the page's own step; it uses no element of the page.
        Login page = (Login)RuntimeHelpers.GetUninitializedObject(typeof(Login));
        GC.SuppressFinalize(page);
        MethodInfo setDatabase = typeof(Login).GetMethod("setDatabase", BindingFlags.Instance | BindingFlags.NonPublic);

        setDatabase.Invoke(page, new object[] { "farmar1" });
        Assert.Equal("farmar1db", AppDataDAO.Instance.loginDB);

        TestEnv.Set("cehzApiPath", "http://api-test.localhost:1/");
        setDatabase.Invoke(page, new object[] { "farmar1" });
        Assert.Equal("farmar1test_db", AppDataDAO.Instance.loginDB);
    }

    [Fact]
    public void A_refused_licence_leaves_the_program_in_limited_mode()
    {
        Assert.True(AuthenticationHelper.Instance.doLogin("farmar1", "heslo1", false));
        ApiHelper api = new ApiHelper();
        Assert.NotNull(api.GetFarmList());

        // What Login.validateLicence sets when the licence is refused and the user goes on.
        AppDataDAO.Instance.licenceExpired = true;
        try
        {
            Assert.Null(api.GetFarmList());
        }
        finally
        {
            AppDataDAO.Instance.licenceExpired = false;
        }
    }
}
