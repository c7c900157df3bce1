using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using winreg.Helpers.DAO;

namespace winreg.Helpers
{
    /// <summary>
    /// Sign-in to the CRHZ API and to PLIS, and the saved logins. The CRHZ token is kept in the
    /// local setting CehzAccessToken; credentials are kept as {Cehz|Plis}UserName and an encrypted
    /// {Cehz|Plis}Password.
    /// CRHZ: POST {cehzApiPath}auth/login {username,password} -> LoginResponse, 401 when wrong.
    /// PLIS: GET {plisApiPath}transfer/login.aspx?login=..&amp;password=.. -> {token}, with the saved
    /// PLIS login; the token serves both as login and as service token.
    /// </summary>
    public class AuthenticationHelper
    {
        public static AuthenticationHelper Instance { get; } = new AuthenticationHelper();

        public class LoginResponse
        {
            public string access_token { get; set; }
            public string token_type { get; set; }
            public string username { get; set; }
            public string fullName { get; set; }
        }

        public string CehzToken => getLocalSettingsValue("CehzAccessToken");
        public string PlisToken { get; private set; }
        public string PlisLoginToken { get; private set; }
        public string PlisUrl => getLocalSettingsValue("plisApiPath");

        public string getLocalSettingsValue(string key) => Utils.getLocalSettingsValue(key);

        public string getLocalSettingsHashedValue(string key)
        {
            string value = Utils.getLocalSettingsValue(key);
            try
            {
                return CryptoHelper.Decrypt(value);
            }
            catch (Exception)
            {
                // SettingsDAO.saveCEHZCredentials stores the password as typed.
                return value;
            }
        }

        public void saveLogin(string userName, string password, string prefix)
        {
            Utils.AddOrUpdateAppSettings(prefix + "UserName", userName);
            Utils.AddOrUpdateAppSettings(prefix + "Password", string.IsNullOrEmpty(password) ? "" : CryptoHelper.Encrypt(password));
            // A remembered CRHZ login is offered again by the login page (LoginsDAO.getLoginNames).
            if (prefix == "Cehz" && !string.IsNullOrEmpty(userName))
            {
                LoginsDAO.create(userName, CryptoHelper.Encrypt(password), AppDataDAO.Instance.loginResponse?.fullName);
            }
        }

        /// <summary>
        /// Signs in to the CRHZ API; on success keeps the token and full name, and the
        /// credentials when save is true.
        /// </summary>
        public bool doLogin(string user, string pwd, bool? save)
        {
            try
            {
                LoginResponse login;
                using (var client = new HttpClient())
                {
                    var response = client.PostAsJsonAsync(ApiHelper.getCehzUrl() + "auth/login", new { username = user, password = pwd }).GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) return false;
                    login = response.Content.ReadFromJsonAsync<LoginResponse>().GetAwaiter().GetResult();
                }
                if (login == null || string.IsNullOrEmpty(login.access_token)) return false;
                AppDataDAO.Instance.loginResponse = login;
                Utils.AddOrUpdateAppSettings("CehzAccessToken", login.access_token);
                Utils.AddOrUpdateAppSettings("CehzFullname", login.fullName);
                if (save == true) saveLogin(user, pwd, "Cehz");
                return true;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "AuthenticationHelper.doLogin", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The saved token is valid until the expiry it carries, read without the network so that a
        /// remembered login signs in offline: the bearer token is header.payload.signature
        /// (base64url), its payload holding "exp" in Unix seconds.
        /// </summary>
        public bool ValidateToken()
        {
            try
            {
                string payload = CehzToken.Split('.')[1].Replace('-', '+').Replace('_', '/');
                using (var json = JsonDocument.Parse(Convert.FromBase64String(payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '='))))
                {
                    return DateTimeOffset.FromUnixTimeSeconds(json.RootElement.GetProperty("exp").GetInt64()) > DateTimeOffset.UtcNow;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Signs in to PLIS with the saved PLIS login once; a failure leaves the tokens empty.
        /// </summary>
        public async Task EnsurePlisLoginAsync()
        {
            if (!string.IsNullOrEmpty(PlisLoginToken)) return;
            try
            {
                using (var client = new HttpClient())
                {
                    string url = string.Format("{0}transfer/login.aspx?login={1}&password={2}", PlisUrl,
                        Uri.EscapeDataString(getLocalSettingsValue("PlisUserName") ?? ""), Uri.EscapeDataString(getLocalSettingsHashedValue("PlisPassword") ?? ""));
                    var response = await client.GetAsync(url);
                    if (!response.IsSuccessStatusCode) return;
                    using (var json = JsonDocument.Parse(await response.Content.ReadAsStringAsync()))
                    {
                        PlisLoginToken = PlisToken = json.RootElement.GetProperty("token").GetString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "AuthenticationHelper.EnsurePlisLoginAsync", ex.Message);
            }
        }
    }
}
