using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using winreg.Helpers.DAO;

namespace winreg.Helpers
{
    /// <summary>
    /// Sign-in to the CRHZ API and to PLIS, and the saved logins. The CRHZ token is kept in the
    /// local setting CehzAccessToken; credentials are kept as {Cehz|Plis}UserName and an encrypted
    /// {Cehz|Plis}Password.
    /// CRHZ: POST {cehzApiPath}auth/login {username,password} -> LoginResponse (access_token, fullName).
    /// PLIS: POST {plisApiPath}auth/login {username,password} -> LoginResponse (access_token is the
    /// login token, serviceToken the plain one).
    /// </summary>
    public class AuthenticationHelper
    {
        public static AuthenticationHelper Instance { get; } = new AuthenticationHelper();

        public class LoginResponse
        {
            [JsonPropertyName("access_token")]
            public string accessToken { get; set; }
            public string serviceToken { get; set; }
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
            catch (FormatException)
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

        private static LoginResponse signIn(string baseUrl, string user, string pwd)
        {
            using (var client = new HttpClient())
            {
                var response = client.PostAsJsonAsync(baseUrl + "auth/login", new { username = user, password = pwd }).GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode) return null;
                return response.Content.ReadFromJsonAsync<LoginResponse>().GetAwaiter().GetResult();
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
                LoginResponse login = signIn(ApiHelper.getCehzUrl(), user, pwd);
                if (login == null || string.IsNullOrEmpty(login.accessToken)) return false;
                AppDataDAO.Instance.loginResponse = login;
                Utils.AddOrUpdateAppSettings("CehzAccessToken", login.accessToken);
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
        /// The saved token is valid when the API accepts it.
        /// </summary>
        public bool ValidateToken()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + CehzToken);
                    return client.GetAsync(ApiHelper.getCehzUrl() + "farmerMyFarms/list").GetAwaiter().GetResult().IsSuccessStatusCode;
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
                LoginResponse login = await Task.Run(() => signIn(PlisUrl, getLocalSettingsValue("PlisUserName"), getLocalSettingsHashedValue("PlisPassword")));
                if (login == null) return;
                PlisLoginToken = login.accessToken;
                PlisToken = login.serviceToken;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "AuthenticationHelper.EnsurePlisLoginAsync", ex.Message);
            }
        }
    }
}
