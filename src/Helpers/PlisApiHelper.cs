/*
 * Wraps GET and POST calls to the PLIS transfer endpoints and turns the JSON responses into model
 * objects. Synchronous methods go through ApiGet or ApiPost, which run the async ApiGetTask or
 * ApiPostTask on the thread pool and block for the result; the Async methods await those tasks
 * directly. Every request first awaits EnsurePlisLoginAsync on the shared AuthenticationHelper,
 * appends a token chosen by a flag, and picks a host by the data kind in the path. The public
 * wrappers mostly turn any failure into a null or false return, and the Async ones also log the
 * exception. getFarmAccess can register local farms with the server and then retry once.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using winreg.Model;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml;
using winreg.Helpers.DAO;
using System.Threading.Tasks;
using System.Text;
using Newtonsoft.Json;
using Windows.ApplicationModel;
using System.Linq;
using winreg.Helpers.PlisApiModel;
using System.Net.Http.Headers;

namespace winreg.Helpers
{
    internal class PlisApiHelper
    {
        /// <summary>
        /// Supplies the tokens, the login step, the PlisUrl host and the user settings used by
        /// every request.
        /// </summary>
        static AuthenticationHelper authenticationHelper = AuthenticationHelper.Instance;
        static HttpClient client = new HttpClient();
        /// <summary>Host of farm access, versions and new farms; setting plisAppApiPath, else the fixed host. The licence request keeps the fixed host.</summary>
        static string PlisAppUrl => Utils.getLocalSettingsValue("plisAppApiPath") ?? "https://test.plis.sk/";

        public PlisApiHelper()
                {
           
            // Registers code-page encodings process-wide so that Encoding.GetEncoding can resolve
            // legacy code pages, which .NET Core does not include by default.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
           
        }

       


        public PlisChovy GetChovByFarmCode(string farmCode)
        {
            try
            {
                // The true argument selects the login token. The farm code is inserted into the
                // query unescaped, and any failure, including a non-success status, returns null
                // without logging.
                var result = ApiGet<PlisChovy>($"transfer/download.aspx?data=chovcisfarmy&cisfarmy={farmCode}", true);
                return result;
            }
            catch
            {

            }
            return null;
        }

        public PlistAnimalOffsprings getAnimalOffsprings(string chov, string animalId)
        {
            try
            {

                // The false argument selects PlisToken. The herd lookup, the bull list, the
                // licence, the farm calls and the last-version calls use the login token instead.
                var result = ApiGet<PlistAnimalOffsprings>($"transfer/download.aspx?data=telatakravy&chov={chov}&zviera={animalId}",false);
                return result;
            }
            catch
            {

            }
            return null;
        }

        public PlisInseminacie getAnimalInsem(string chov)
        {
            try
            {

                var result = ApiGet<PlisInseminacie>($"transfer/download.aspx?data=inseminacie&chov={chov}",false);
                return result;
            }
            catch
            {

            }
            return null;
        }

        //getAnimalInsem	PLIS token
        //	http://plis.sk/transfer/download.aspx?data=inseminacie&chov={CHOV}&zviera={ZVIERE_ID}

        //Vracia v JSON formáte údaje o ošemenených krávach
        //Parameter	chov obsahuje Hosp. číslo chovu(CHOV)
        //Parameter	zviera obsahuje PLIS ID zviera,krávy(ZVIERE_ID)


        public async Task<PlistAnimalOffsprings> getAnimalOffspringsAsync(string chov, string animalId)
        {
            try
            {
                // Values are escaped with Uri.EscapeDataString, so an ID containing & or a space
                // stays a single query parameter.
                var result = await ApiGetTask<PlistAnimalOffsprings>("transfer/download.aspx?data=telatakravy&chov=" + Uri.EscapeDataString(chov) + "&zviera=" + Uri.EscapeDataString(animalId), false);
                return result;
            }
            catch(Exception ex)
            {
                // Logged through the background logger, so the entry is written only when the
                // configured log level is 2 or higher.
                LogMessage.Instance.SaveLogMessage("Error", "getAnimalOffspringsAsync() failed", ex.ToString());
                return null;
            }
            
        }

        public async Task<PlisInseminacie> getAnimalInsemAsync(string chov, string animalId)
        {
            try
            {
                var result = await ApiGetTask<PlisInseminacie>("transfer/download.aspx?data=inseminacie&chov=" + Uri.EscapeDataString(chov) + "&zviera=" + Uri.EscapeDataString(animalId), false);

                return result;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "getAnimalInsemAsync() failed", ex.ToString());
                return null;
            }
           
        }

        public async Task<PlisInseminacie> getAnimalInsemAsync(string chov)
        {
            try
            {
                // Sends the same request as the two-argument overload, minus the zviera parameter.
                var result = await ApiGetTask<PlisInseminacie>("transfer/download.aspx?data=inseminacie&chov=" + Uri.EscapeDataString(chov), false);

                return result;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PlisApiHelper.getAnimalInsemAsync() failed", ex.ToString());
                return null;
            }

            
        }

        public PlisInseminacie getAnimalInsem(string chov, string animalId)
        {
            try
            {

                var result = ApiGet<PlisInseminacie>($"transfer/download.aspx?data=inseminacie&chov={chov}&zviera={animalId}",false);
                return result;
            }
            catch
            {

            }
            return null;
        }

        public PlisByci getByci()
        {
            try
            {
                var result = ApiGet<PlisByci>($"transfer/download.aspx?data=zoznam_byk", true);
                return result;
            }
            catch
            {

            }
            return null;
        }

        public async Task<PlisByci> getByciAsync()
        {
            try
            {
                var result = await ApiGetTask<PlisByci>($"transfer/download.aspx?data=zoznam_byk", true);
                return result;
            }
            catch(Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PlisApiHelper.getByciAsync() failed", ex.ToString());
                return null;
            }
           
        }

        /// <summary>
        /// On failure, msg receives the exception text, which from ApiGet starts with "PLIS Api
        /// failed: ". On success, msg is left unchanged.
        /// </summary>
        public PlisLicence getLicence(string login,ref string msg)
        {
            try
            {
                var result = ApiGet<PlisLicence>($"transfer/download.aspx?data=winregapplicence&crhzlogin={login}", true);
                return result;
            }
            catch(Exception ex)
            {
                var exceptionMessage = ex.Message;
                msg = exceptionMessage;
            }

            return null;
        }

        public static List<PlisVersionsData>? getAllVersions()
        {
            try
            {
                var result = ApiGet<PlisVersions>("transfer/download.aspx?data=winregappversions", false);
                // An empty list is reported as null, the same as a failed call, so callers cannot
                // tell the two apart.
                if (result != null && result.data.Count > 0)
                {
                    return result.data;
                }
            }
            catch
            {

            }
            return null;
        }


        public static List<EnabledAnimals> getFarmAccess(string login)
        {
            // The default path allows one attempt at registering local farms when the server
            // returns none for this login.
            return getFarmAccess(login, true);
        }

        public static List<EnabledAnimals> getFarmAccess(string login, bool createFarms)
        {
            LogMessage.Instance.SaveLogMessage("Info", "PlisApiHelper.getFarmAccess() - start", null);
            try
            {
                // Local farms are required. With none, nothing is requested and null is returned
                // after logging.
                var farms = FarmDAO.getAllFarms();
                    if (farms != null && farms.Count > 0)
                    {
                        try
                        {
                            // The user's full name from local settings goes into the query
                            // unescaped, along with the login.
                            var result = ApiGet<PlisEnabledAnimals>($"transfer/download.aspx?data=winregappfarms&crhzlogin={login}&userName={authenticationHelper.getLocalSettingsValue("CehzFullname")}", true);
                            if (result != null && result.data != null)
                            {
                                LogMessage.Instance.SaveLogMessage("Info", "PlisApiHelper.getFarmAccess() - success, end", null);
                                return result.data;
                            }
                        else
                        {
                            LogMessage.Instance.SaveLogMessage("Info", "PlisApiHelper.getFarmAccess() - null farms, end", null);
                            // The createFarms flag bounds the retry: the recursive call passes
                            // false, so at most one registration and one extra request happen.
                            if (createFarms)
                            {
                                // Distinct uses PlisNewFarms' equality to drop repeated entries
                                // before posting.
                                var newFarms = farms.Select(s => new PlisNewFarms(s.id,s.farmCode ,s.farmName)).Distinct().ToList();
                                if (postAppNewFarms(login, authenticationHelper.getLocalSettingsValue("CehzFullname").ToString(), newFarms))
                                {
                                    LogMessage.Instance.SaveLogMessage("Info", "PlisApiHelper.getFarmAccess() - end", null);
                                    return getFarmAccess(login, false);
                                }
                            }
                        }

                    }
                catch (Exception ex)
                {
                    // ApiGet wraps failures, so the check looks one level in for this exact server
                    // message. Only that message triggers registration; any other failure falls
                    // through to the null return.
                    if (createFarms && (ex.InnerException ?? ex).Message == "Nenašiel sa zadaný crhzlogin.")
                    {
                        var newFarms = farms.Select(s => new PlisNewFarms(s.id,s.farmCode, s.farmName)).Distinct().ToList();
                        if (postAppNewFarms(login, authenticationHelper.getLocalSettingsValue("CehzFullname").ToString(), newFarms))
                        {
                            return getFarmAccess(login, false);
                        }
                    }

                }
                LogMessage.Instance.SaveLogMessage("Info", "PlisApiHelper.getFarmAccess() - failed, end", null);
                return null;
            }
            else
            {
                LogMessage.Instance.SaveLogMessage("Info", "PlisApiHelper.getFarmAccess() - no cehz farms, end", null);
            }
            
            }
            catch(Exception ex)
            {
                // Errors raised outside the inner request, such as from FarmDAO, end up here and
                // return null.
                LogMessage.Instance.SaveLogMessage("Error", "PlisApiHelper.getFarmAccess() - end", ex.Message);
                var exceptionMessage = ex.Message;
            }
            return null;
        }



        public string getLastVersion()
        {
            try
            {
                // Offline mode returns before any token or network work.
                if(AppDataDAO.Instance.offlineMode) return null;
                var result = ApiGet<string>("transfer/download.aspx?data=winregapplastversion", true);
                if (!string.IsNullOrEmpty(result))
                {
                    int version = 0;
                    // Numeric replies are normalized by int.TryParse, so "042" becomes "42".
                    // Anything non-numeric is returned as received.
                    if (int.TryParse(result, out version))
                    {
                        return version.ToString();
                    }                }
                    return result;
               
            }
            catch (Exception ex)
            {
                var exceptionMessage = ex.Message;
            }
            return null;

        }

        public static PlisVersions? getLastVersion_new(ushort major, ushort minor, ushort build, ushort revision)
        {
            try
            {
                if (AppDataDAO.Instance.offlineMode) return null;
                // The query order differs from the parameter order: for (1, 2, 3, 4) it sends
                // major=1&minor=2&build=4&release=3.
                var result = ApiGet<PlisVersions>($"transfer/download.aspx?data=winregapplastversion&isnew=true&major={major}&minor={minor}&build={revision}&release={build}", true);
                return result;

            }
            catch (Exception ex)
            {
                var exceptionMessage = ex.Message;
            }
            return null;

        }

        public bool postAppStatus(List<PlisAppInfo> plisAppInfo)
        {
            try
            {
                // The whole list is sent as one JSON array.
                string tmpJsonData = JsonConvert.SerializeObject(plisAppInfo);

                var result = ApiPost<PlisAppInfoResponse>("transfer/upload.aspx?data=winregappinfo", tmpJsonData, true);

                // A true result only means the post returned a success status and the body
                // deserialized; the response contents are not checked.
                return true;
            }
            catch (Exception ex)
            {
                var exceptionMessage = ex.Message;
                
            }
            return false;

        }

        static bool postAppNewFarms(string crhzlogin, string userName, List<PlisNewFarms> farmList)
        {
            LogMessage.Instance.SaveLogMessage("Info", "PlisApiHelper.postAppNewFarms() - start", null);
            try
            {
                string tmpJsonData = JsonConvert.SerializeObject(farmList);

                // The login and user name are placed in the query unescaped, and containsCode=true
                // is sent with every registration.
                var result = ApiPost<PlisAppInfoResponse>($"transfer/upload.aspx?data=winregappnewfarms&crhzlogin={crhzlogin}&userName={userName}&containsCode=true", tmpJsonData, true);
                LogMessage.Instance.SaveLogMessage("Info", "PlisApiHelper.postAppNewFarms() - success, end", null);
                return true;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PlisApiHelper.postAppNewFarms() - end", ex.Message);
                var exceptionMessage = ex.Message;

            }
            return false;
        }

        #region private_methodsGET

        static T ApiGet<T>(string apiPath, bool bUserDefaultToken)
        {
            try
            {
                // Running the async call on the thread pool before blocking keeps its
                // continuations off the caller's synchronization context, so a caller on the UI
                // thread does not deadlock waiting on itself.
                var task = Task.Run(() => ApiGetTask<T>(apiPath, bUserDefaultToken));
                return task.GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                // GetResult rethrows the original exception rather than an AggregateException. It
                // is wrapped once more with a prefix and kept as InnerException, which the message
                // check in getFarmAccess relies on.
                throw new Exception("PLIS Api failed: " + ex.Message, ex);
            }
        }

        static T ApiPost<T>(string apiPath, string jsonData, bool bUserDefaultToken)
        {
            try
            {
                var task = Task.Run(() => ApiPostTask<T>(apiPath, jsonData, bUserDefaultToken));
                return task.GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                throw new Exception("PLIS Api failed: " + ex.Message, ex);
            }
        }
        static async Task<T> ApiGetTask<T>(string apiPath, bool bUserDefaultToken)
        {
            await authenticationHelper.EnsurePlisLoginAsync();
            // True picks PlisLoginToken and false picks PlisToken. An empty token fails before any
            // request is sent.
            var apiToken = bUserDefaultToken ? authenticationHelper.PlisLoginToken : authenticationHelper.PlisToken;
            if (string.IsNullOrEmpty(apiToken))
            {
                throw new InvalidOperationException("PLIS token missing");
            }
            // The token goes last. For example, "transfer/download.aspx?data=zoznam_byk" becomes
            // "transfer/download.aspx?data=zoznam_byk&TOKEN=" followed by the token, while a path
            // without a query gets "?TOKEN=".
            if (apiPath.Contains("?"))
            {
                apiPath = apiPath + "&TOKEN=" + apiToken;
            }
            else
            {
                apiPath = apiPath + "?TOKEN=" + apiToken;
            }
            // These three data kinds go to the fixed host (farms and versions to plisAppApiPath when set) instead of the configured
            // PlisUrl; the match is a substring test on the whole path, including the token.
            var baseUrl = apiPath.Contains("winregapplicence") ? "https://test.plis.sk/" : (apiPath.Contains("winregappfarms") || apiPath.Contains("winregapplastversion")) ? PlisAppUrl : authenticationHelper.PlisUrl;
            string fullPath = $"{baseUrl}{apiPath}";

            // A new client is created per request and disposed afterwards, so its default headers
            // are set fresh each time.
            using (var client = new HttpClient())
            {

                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Add("Accept", "*/*");
                HttpResponseMessage response = await client.GetAsync(fullPath);

                // Any non-success status ends in the generic exception below, with neither the
                // status code nor the body passed on.
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    var jsonObj = JsonConvert.DeserializeObject<T>(content);

                    return jsonObj;

                }
            }
            throw new Exception("PLIS ApiGetTask failed");
        }

        static async Task<T> ApiPostTask<T>(string apiPath, string jsonData, bool bUserDefaultToken)
        {
            await authenticationHelper.EnsurePlisLoginAsync();
            var apiToken = bUserDefaultToken ? authenticationHelper.PlisLoginToken : authenticationHelper.PlisToken;
            if (string.IsNullOrEmpty(apiToken))
            {
                throw new InvalidOperationException("PLIS token missing");
            }
            if (apiPath.Contains("?"))
            {
                apiPath = apiPath + "&TOKEN=" + apiToken;
            }
            else
            {
                apiPath = apiPath + "?TOKEN=" + apiToken;
            }
            // Only the new-farms upload is routed to the app host; other posts use PlisUrl.
            var baseUrl = (apiPath.Contains("winregappnewfarms")) ? PlisAppUrl : authenticationHelper.PlisUrl;
            string fullPath = $"{baseUrl}{apiPath}";
            using (var client = new HttpClient())
            {

                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Add("Accept", "*/*");
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json")
                { CharSet = Encoding.UTF8.WebName });

                // The body is sent as UTF-8 JSON with content type application/json.
                var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(fullPath, content);

                if (response.IsSuccessStatusCode)
                {
                    var content2 = await response.Content.ReadAsStringAsync();
                    var jsonObj = JsonConvert.DeserializeObject<T>(content2);

                    return jsonObj;

                }
            }
            // The failure text is the same as for GET, so the wrapped message does not show which
            // method failed.
            throw new Exception("PLIS ApiGetTask failed");
        }
        #endregion
    }
}
