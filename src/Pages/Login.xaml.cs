/*
 * Login page that decides whether the app may open ManWindow and on what terms. At startup it
 * pre-fills the saved credentials. On submit it picks a per-user local database and compares the
 * typed credentials and the stored access token, to choose between reusing the token and calling
 * the login service again. validateLicence then prepares the database, saves or clears credentials
 * and checks the licence against server time before navigating. State is shared through the
 * AppDataDAO.Instance singleton (loginName, loginDB, licenceExpired, licenceValidDays) and through
 * app local settings. Every failure branch must hide the progress bar that btnSubmit_Click shows.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices.JavaScript;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage;
using Windows.System;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Services;
using Microsoft.UI;
using Windows.UI.WebUI;
using winreg.Model;
using winreg.Helpers.PlisApiModel;

namespace winreg.Pages
{
    public sealed partial class Login : Page
    {
        /// <summary>
        /// When true, checkRequirements skips the simple cut-off check and validateLicence runs
        /// checkAplicationNotExpiredPlisValidation. No shown code assigns this field after it is
        /// initialised.
        /// </summary>
        bool bUseLicenceValidation = true;   
        public Login()
        {
            // The controls must exist before checkRequirements writes to txtUserName, txtPassword,
            // chckUlozit and txtMessage.
            this.InitializeComponent();

            checkRequirements();
        }

        /// <summary>
        /// async void, so the constructor returns before the awaited dialog closes. It subscribes
        /// to the singleton SyncHelper so a finished sync hides the progress bar, applies the
        /// guards, and then pre-fills the saved login.
        /// </summary>
        private async void checkRequirements()
        {
            SyncHelper syncHelper = SyncHelper.Instance;
            syncHelper.OnSyncFinished += SyncHelper_OnSyncFinished;

            if (!bUseLicenceValidation)
            {
                if (!checkAplicationNotExpired())
                {
                    // The chained assignment disables all four inputs in one statement, so the
                    // expired page cannot be submitted.
                    txtUserName.IsEnabled = btnSubmit.IsEnabled = txtPassword.IsEnabled = chckUlozit.IsEnabled = false;
                    txtMessage.Text = string.Format("Vaša licencia expirovala.{0}Kontaktujte podporu.", Environment.NewLine);
                    txtMessage.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.Red);
                    return;
                }
            }
            AuthenticationHelper ah = AuthenticationHelper.Instance;

            // In offline mode, a first login cannot succeed because there is no saved user name to
            // fall back on. The method stops here and leaves the fields empty.
            if(AppDataDAO.Instance.offlineMode)
            {
                string userName = ah.getLocalSettingsValue("CehzUserName");
                if (string.IsNullOrEmpty(userName))
                {
                    await ModalView.MessageDialogAsync(this, "Chyba:", @"Pre prvé prihlásenie je potrebné pripojenie na internet", "OK");
                    return;
                }
            }

            string _userName = ah.getLocalSettingsValue("CehzUserName");
            // The password comes from the hashed getter, the same one doLogin uses for
            // saved_userPwd. An untouched pre-filled password therefore equals the saved value,
            // and doLogin takes the "same login" branch.
            string _userPwd = ah.getLocalSettingsHashedValue("CehzPassword");
            txtUserName.Text = _userName;
            txtPassword.Password = _userPwd;
            // The box is ticked even when nothing was saved, so a later submit keeps saving the
            // credentials unless the user unticks it.
            chckUlozit.IsChecked = true;
        }

        private void SyncHelper_OnSyncFinished()
        {
            setProgressBar(false);
        }

        /// <summary>
        /// Showing sets Visible at once and again through the queue. Hiding goes only through
        /// DispatcherQueue.TryEnqueue, so it also works from SyncHelper_OnSyncFinished, whatever
        /// thread raises that event.
        /// </summary>
        private void setProgressBar(bool bVisible)
        {
            if (bVisible)
            {
                this.loginProgressContainer.Visibility = Visibility.Visible;
                DispatcherQueue.TryEnqueue(() =>
                {
                    this.loginProgressContainer.Visibility = Visibility.Visible;
                });
            }
            else
            {
                DispatcherQueue.TryEnqueue(() =>
                {
                    this.loginProgressContainer.Visibility = Visibility.Collapsed;
                });
            }
        }

        /// <summary>
        /// Control values are read here on the UI thread and passed as plain values. doLogin runs
        /// later from the dispatcher queue and does not read the text boxes itself.
        /// </summary>
        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            setProgressBar(true);
            try
            {
                // loginName must be set before the licence checks, which build the settings key
                // loginName + "LastSync" from it.
                string userName = AppDataDAO.Instance.loginName = txtUserName.Text;
                string userPwd = txtPassword.Password;
                bool? bUlozit = chckUlozit.IsChecked;
                var mFrame = mainFrame;

                // The 100 ms await yields to the dispatcher, so the visibility change can be drawn
                // before doLogin's blocking connectivity waits. Because doLogin is async void,
                // exceptions thrown inside it are not caught by the surrounding try.
                DispatcherQueue.TryEnqueue(async () =>
                {
                    await Task.Delay(100);
                    doLogin(userName, userPwd, bUlozit, mFrame);
                });
            }
            catch(Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error","Login.doLogin: " + ex.ToString(),ex.Message);
            }
        }

        /// <summary>
        /// Chooses one of three routes. It calls the login service when no saved name or full name
        /// exists or when the typed name or password differs from the saved one. It only validates
        /// the stored token when everything matches and a token exists. It logs in again when the
        /// token is invalid or empty. Example: same name but a new password means 137 is true, so
        /// the service is called and validateLicence receives bSaveLogin true.
        /// </summary>
        private async void doLogin(string _userName, string _userPwd, bool? _bUlozit, Microsoft.UI.Xaml.Controls.Frame _frame)
        {
            try
            {
                // setDatabase must succeed first, because validateLicence and the DAO calls depend
                // on the per-user database connection.
                setDatabase(_userName);
            }
            catch (Exception ex)
            {
                setProgressBar(false);
                LogMessage.Instance.SaveLogMessage("Error",@"Login.cs",ex.Message.ToString());
                await ModalView.MessageDialogAsync(this, "Chyba:", @"Nepodarilo sa pripojiť na lokálnu databázu", "OK");
                return;
            }
            AuthenticationHelper ah = AuthenticationHelper.Instance;
            string saved_userName = ah.getLocalSettingsValue("CehzUserName");
            string saved_userPwd = ah.getLocalSettingsHashedValue("CehzPassword");
            string saved_fullUserName = ah.getLocalSettingsValue("CehzFullname");

            if (string.IsNullOrEmpty(ah.getLocalSettingsValue("CehzUserName")) || string.IsNullOrEmpty(saved_fullUserName) || _userName != saved_userName || _userPwd != saved_userPwd)
            {
                try
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Login.btnSubmit_Click() - submit login", null);
                    // Clearing the stored token before the fresh attempt means a failed login
                    // leaves no earlier token behind for the "same login" branch.
                    Utils.AddOrUpdateAppSettings("CehzAccessToken", "");

                    var task = Task.Run(() => Utils.CheckForInternetConnection());
                    // Wait blocks the calling thread until the connectivity check completes, and
                    // Result is then read synchronously.
                    task.Wait();
                    if (!task.Result)
                    {
                        setProgressBar(false);
                        LogMessage.Instance.SaveLogMessage("Info", "Login.btnSubmit_Click() - no internet connection", null);
                        await ModalView.MessageDialogAsync(this, "Chyba:", @"Pre prihlásenie je potrebné pripojenie na internet", "OK");
                        return;
                    }

                    if (ah.doLogin(_userName, _userPwd, _bUlozit))
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "Login.btnSubmit_Click() - login api call success", null);
                        // The typed credentials are passed as both pairs. The test at 316 is
                        // therefore false on this path, so an unticked box does not clear a saved
                        // login here.
                        validateLicence(ah, true, _userName, _userPwd, _userName, _userPwd, _frame);
	                    return;
                    }
                    else
                    {
                        setProgressBar(false);
                        LogMessage.Instance.SaveLogMessage("Info", "Login.btnSubmit_Click() - login api call failed", null);
                        await ModalView.MessageDialogAsync(this, "Chyba:", @"Nesprávne prihlasovacie údaje", "OK");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    setProgressBar(false);
                    LogMessage.Instance.SaveLogMessage("Error",@"Login.cs",ex.Message.ToString());
                    await ModalView.MessageDialogAsync(this, "Chyba:", @"Nepodarilo sa overiť vaše prihlasovacie údaje", "OK");
                    return;
                }
            }
            else //same login exits
            {
                if (!string.IsNullOrEmpty(ah.getLocalSettingsValue("CehzAccessToken")))
                {
                    // ValidateToken succeeding means no network call is made on this route.
                    // bSaveLogin is false because the credentials already match the saved ones.
                    if (ah.ValidateToken())
                    {
                        validateLicence(ah, false, null, null, _userName, _userPwd, _frame);
                    }
                    else
                    {
                        var task = Task.Run(() => Utils.CheckForInternetConnection());
                        task.Wait();
                        if (!task.Result)
                        {
                            setProgressBar(false);
                            await ModalView.MessageDialogAsync(this, "Chyba:", @"Pre prihlásenie je potrebné pripojenie na internet", "OK");
                            return;
                        }
                        if (ah.doLogin(_userName, _userPwd, _bUlozit))
                        {
                            validateLicence(ah, false, null, null, _userName, _userPwd, _frame);
                        }
                        else
                        {
                            setProgressBar(false);
                            await ModalView.MessageDialogAsync(this, "Chyba:", @"Nesprávne prihlasovacie údaje", "OK");
                            return;
                        }
                    }
                }
                else //not valid token
                {
                    var task = Task.Run(() => Utils.CheckForInternetConnection());
                    task.Wait();
                    if (!task.Result)
                    {
                        setProgressBar(false);
                        await ModalView.MessageDialogAsync(this, "Chyba:", @"Pre prihlásenie je potrebné pripojenie na internet", "OK");
                        return;
                    }
                    if (ah.doLogin(_userName, _userPwd, _bUlozit))
                    {
                        validateLicence(ah, false, null, null, _userName, _userPwd, _frame);
                    }
                    else
                    {
                        setProgressBar(false);
                        await ModalView.MessageDialogAsync(this, "Chyba:", @"Nesprávne prihlasovacie údaje", "OK");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Compares server time with a fixed cut-off date. When no server time is available, it
        /// falls back to the decrypted per-user LastSync value. The fallback returns false only
        /// when LastSync lies more than 30 days after the current local time. An unparseable
        /// LastSync leaves DateTime.MinValue, so that branch returns true.
        /// </summary>
        private bool checkAplicationNotExpired()
        {
            DateTime? actualDate = actualOnlineDate();
            DateTime validUntil = new DateTime(2025, 3, 28);

            if (actualDate != null)
            {
                if (actualDate <= validUntil)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                var localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
                var lastSync = CryptoHelper.Decrypt(localSettings.Values[AppDataDAO.Instance.loginName + "LastSync"] as string);
                DateTime dtLastSync;
                DateTime.TryParse(lastSync, out dtLastSync);
                DateTime plus31Days = DateTime.Now.AddDays(30);
                if (dtLastSync > plus31Days)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Keeps a "|-|"-joined list of names under the settings key "CrhzLogins". Example: stored
        /// "anna|-|peter" plus login "jan " becomes "anna|-|peter|-|jan". The first name is stored
        /// untrimmed, while later names are trimmed before both the duplicate test and the append.
        /// </summary>
        private void setSettingLoginName(string loginName)
        {
            var logins = Utils.getLocalSettingsValue("CrhzLogins");
            if(string.IsNullOrEmpty(logins))
            {
                Utils.AddOrUpdateAppSettings("CrhzLogins", loginName);
                return;
            }
            var items = logins.Split("|-|");
            if(items.Length  == 0)
            {
                Utils.AddOrUpdateAppSettings("CrhzLogins", loginName);
                return;
            }
            if(!items.Contains(loginName.Trim()))
            {
                var itemsList = items.ToList();
                itemsList.Add(loginName.Trim());
                Utils.AddOrUpdateAppSettings("CrhzLogins", string.Join("|-|",itemsList));
            }

        }
        /// <summary>
        /// Runs after a successful login or token check. It notifies SyncHelper, records the login
        /// name, reconnects and migrates the local database, saves or clears credentials, and
        /// evaluates the licence. An expired licence gives the user a choice between retrying
        /// through revalidateLicence and continuing into ManWindow with licenceExpired left true.
        /// </summary>
        private async void validateLicence(AuthenticationHelper authenticationHelper, bool bSaveLogin, string username, string password, string _userName, string _userPwd, Microsoft.UI.Xaml.Controls.Frame _frame)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Login.validateLicence() - start", null);
            SyncHelper syncHelper = SyncHelper.Instance;
            syncHelper.doLoginFinished();

            setSettingLoginName(_userName);

            try
            {
                DbHelper dbHelper = new DbHelper();
                winreg.Helpers.DbHelper.setConnection();
                dbHelper.runMigrations();
                // The status dictionary is loaded only after runMigrations has run against the
                // current connection.
                AppDataDAO.Instance.pigRegisterStatusList = winreg.Helpers.DAO.PigRegisterStatusDAO.pigRegisterStatusToDictionary();
            }
            catch
            {
                setProgressBar(false);
                await ModalView.MessageDialogAsync(this, "Chyba:", @"Nepodarilo sa pripojiť na lokálnu databázu", "OK");
                return;
            }

            if (bSaveLogin)
            {
                // chckUlozit is read from the control here rather than from the value captured at
                // submit time. It is safe to read because this method runs on the dispatcher
                // thread.
                if (chckUlozit.IsChecked == true)
                {
                    authenticationHelper.saveLogin(_userName, _userPwd, "Cehz");
                }
                if (chckUlozit.IsChecked == false)
                {
                    // username and password are null on the token routes, but bSaveLogin is false
                    // there, so this comparison only runs on the fresh-login route.
                    if (_userName != username || _userPwd != password)
                    {
                        authenticationHelper.saveLogin("", "", "Cehz");
                    }
                }
            }
            string licenceMessage = "";
            // Reset before the check so a value from an earlier attempt on this page does not
            // carry over. When validation is disabled it stays false and licenceMessage stays
            // empty.
            AppDataDAO.Instance.licenceExpired = false;
            if (bUseLicenceValidation)
            {
                if (!checkAplicationNotExpiredPlisValidation(_userName, _userPwd, ref licenceMessage))
                {
                    AppDataDAO.Instance.licenceExpired = true;
                }
            }

            if (AppDataDAO.Instance.licenceExpired)
            {
                string errorMsg = licenceMessage;
                if (string.IsNullOrEmpty(licenceMessage))
                {
                    errorMsg = string.Format("Vaša licencia expirovala.{0}Kontaktujte podporu.{0}Pre opätovné zistenie licencie, stlačte OK", Environment.NewLine);
                }
                else
                {
                    // Argument {1} is the licence message and {0} a line break. Example: message
                    // "X" yields "X", a new line, then the retry hint.
                    errorMsg = string.Format("{1}{0}Pre opätovné zistenie licencie, stlačte OK", Environment.NewLine, licenceMessage);
                }
                var ok = await ModalView.LoginMessageDialogAsync(this, "Info:", errorMsg);
                if (ok)
                {
                    revalidateLicence(_userName, _userPwd);
                }
                else
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Login.validateLicence() - licence expired, continue with limited access", null);
                    if (Frame != null)
                    {
                        Frame.Navigate(typeof(ManWindow));
                    }
                }
            }
            else
            {
                // A valid licence can still carry a message, such as the days remaining in the
                // last 30 days or the download-failure grace text. It is shown before navigating.
                if (!string.IsNullOrEmpty(licenceMessage))
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Login.validateLicence() - licence success, continue with message.", licenceMessage);
                    await ModalView.MessageDialogAsync(this, "Info:", licenceMessage, "OK");
                    if (Frame != null)
                    {
                        Frame.Navigate(typeof(ManWindow));
                    }
                }
                else
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Login.validateLicence() - licence success, continue unlimited access", null);
                    // This branch navigates the captured mainFrame, while the other branches use
                    // the page's Frame property.
                    if (_frame != null)
                    {
                        _frame.Navigate(typeof(ManWindow));
                    }
                }
            }
        }

        /// <summary>
        /// Repeats only the licence check, not the database or credential steps. Each OK on the
        /// dialog calls this method again, so retries continue until the licence validates or the
        /// user declines and enters ManWindow with licenceExpired true.
        /// </summary>
        private async void revalidateLicence(string _userName, string _userPwd)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Login.revalidateLicence() - start", null);
            string licenceMessage = "";
            if (!checkAplicationNotExpiredPlisValidation(_userName, _userPwd, ref licenceMessage))
            {
                LogMessage.Instance.SaveLogMessage("Info", "Login.revalidateLicence() - licence expired", null);
                AppDataDAO.Instance.licenceExpired = true;
                string errorMsg = licenceMessage;
                if (string.IsNullOrEmpty(licenceMessage))
                {
                    errorMsg = string.Format("Vaša licencia expirovala.{0}Kontaktujte podporu.{0}Pre opätovné zistenie licencie, stlačte OK", Environment.NewLine);
                }
                else
                {
                    errorMsg = string.Format("{1}{0}Pre opätovné zistenie licencie, stlačte OK", Environment.NewLine, licenceMessage);
                }
                var ok = await ModalView.LoginMessageDialogAsync(this, "Info:", errorMsg);
                if (ok)
                {
                    revalidateLicence(_userName, _userPwd);
                }
                else
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Login.revalidateLicence() - licence expired, continue with limited access", null);
                    if (Frame != null)
                    {
                        Frame.Navigate(typeof(ManWindow));
                    }
                }
            }
            else
            {
                LogMessage.Instance.SaveLogMessage("Info", "Login.revalidateLicence() - licence success, continue unlimited access", null);
                AppDataDAO.Instance.licenceExpired = false;
                if (Frame != null)
                {
                    Frame.Navigate(typeof(ManWindow));
                }
            }
        }


        /// <summary>
        /// Derives the per-user database name from the user name and the service URL. Example: user
        /// "jan" gives "jantest_db" when ApiHelper.getCehzUrl() contains "test", otherwise "jandb".
        /// loginDB is assigned before setConnection is called.
        /// </summary>
        private void setDatabase(string _userName)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Login.setDatabase() - start", null);
            if (ApiHelper.getCehzUrl().Contains("test"))
            {
                AppDataDAO.Instance.loginDB = _userName + "test_db";
            }
            else
            {
                AppDataDAO.Instance.loginDB = _userName + "db";
            }
            LogMessage.Instance.SaveLogMessage("Info", "Login.setDatabase() - database name:" + AppDataDAO.Instance.loginDB, null);
            DbHelper dbHelper = new DbHelper();
            winreg.Helpers.DbHelper.setConnection();
            LogMessage.Instance.SaveLogMessage("Info", "Login.setDatabase() - end", null);
        }
        /// <summary>
        /// Returns whether the licence is usable and may set msg even when returning true. With no
        /// internet, msg explains that and the result depends only on the 30-day LastSync rule at
        /// the end. With internet but no server date, the same rule applies with msg unchanged.
        /// With a server date, the PLIS licence decides, and farm access is refreshed first
        /// whatever the outcome.
        /// </summary>
        private bool checkAplicationNotExpiredPlisValidation(string _userName, string _userPwd, ref string msg)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Login.checkAplicationNotExpiredPlisValidation() - start", null);
            var localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
            var lastSync = CryptoHelper.Decrypt(localSettings.Values[AppDataDAO.Instance.loginName + "LastSync"] as string);
            DateTime dtLastSync;
            DateTime.TryParse(lastSync, out dtLastSync);
            DateTime? actualDate = null;

            DateTime validUntil = new DateTime(2025, 3, 28);

            var task = Task.Run(() => Utils.CheckForInternetConnection());
            task.Wait();

            if (!task.Result)
            {
                msg = "Nieje internetové pripojenie na overenie licencie";
            }
            else
            {
                actualDate = actualOnlineDate();
                if (actualDate != null)
                {
                    PlisApiHelper plisApiHelper = new PlisApiHelper();
                    string plisMessage = "";
                    PlisLicence plisLicence = plisApiHelper.getLicence(_userName, ref plisMessage);
                    updateFarmAccess(_userName);

                    // Without licence data, a grace period applies only when the helper reported
                    // "PLIS token missing" and the last sync is within 10 days of server time.
                    // Example: last sync 3 days ago sets validUntil to server time plus 10 days.
                    // Every path reaching the comparison below has assigned validUntil.
                    if (plisLicence == null || plisLicence.data == null || plisLicence.data.Count == 0)
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "Login.checkAplicationNotExpiredPlisValidation() - plis get licence failed", null);
                        if (plisMessage == "PLIS token missing")
                        {
                            if (dtLastSync > actualDate.Value.AddDays(-10))
                            {
                                msg = string.Format("Nepodarilo sa stiahnuť licenčné dáta", Array.Empty<object>());
                                validUntil = actualDate.Value.AddDays(10);
                            }
                            else
                            {
                                msg = string.Format("Nepodarilo sa stiahnuť licenčné dáta", Array.Empty<object>());
                                return false;
                            }
                        }
                        else
                        {
                            msg = string.Format("Nepodarilo sa stiahnuť licenčné dáta", Array.Empty<object>());
                            return false;
                        }
                    }
                    else
                    {
                        // Only the first licence record's EXPIRATION_DATE is used.
                        validUntil = plisLicence.data[0].EXPIRATION_DATE;
                    }

                    TimeSpan? diffDays = validUntil - actualDate;
                    if (diffDays != null)
                    {
                        // Days is the whole-day part. Example: 12 days 6 hours stores 12.
                        AppDataDAO.Instance.licenceValidDays = diffDays.Value.Days;
                    }

                    if (actualDate <= validUntil)
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "Login.checkAplicationNotExpiredPlisValidation() - plis licence valid", null);

                        // The remaining-days message appears only in the final 30 days. It does
                        // not replace the grace-period text, which stays in msg so the caller
                        // shows that instead.
                        if ((actualDate >= validUntil.AddDays(-30)) && msg != "Nepodarilo sa stiahnuť licenčné dáta")
                        {
                            if (diffDays != null)
                            {
                                msg = string.Format("Platnost licencie vyprśí za {0} dní.", diffDays.Value.Days);
                            }
                            //30dni pred ukozat info co chcu
                        }
                        return true;

                    }
                    else
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "Login.checkAplicationNotExpiredPlisValidation() - plis licence expired", null);
                        return false;
                    }

                }
            }
            // Offline fallback uses the local clock. Example: last sync 40 days ago is earlier
            // than minus30, so the result is false. An unparseable LastSync is DateTime.MinValue
            // and also fails.
            DateTime minus30 = DateTime.Now.AddDays(-30);
            if (dtLastSync < minus30)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Login.checkAplicationNotExpiredPlisValidation() - last sync day is more than 30 dais", null);
                msg = "Dátum poslednej synchronizácie je viac ako 30 dní, je nutné internetové pripojenie pri prihlasovaní";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves each enabled-animals record, then passes the distinct farm ids to
        /// EnabledAnimalsDAO.deleteNotEnabled. Example: records for farms 4, 4 and 7 give [4, 7]. A
        /// null or empty result saves and deletes nothing, so existing records stay.
        /// </summary>
        private void updateFarmAccess(string userLogin)
        {
            List<EnabledAnimals> farmAccess = PlisApiHelper.getFarmAccess(userLogin);
            if (farmAccess != null && farmAccess.Count > 0)
            {
                foreach (EnabledAnimals fa in farmAccess)
                {
                    EnabledAnimalsDAO.saveEnabledAnimals(fa);
                }
                
                List<int> farmIds = farmAccess.Select(s => s.farmid).Distinct().ToList();
                EnabledAnimalsDAO.deleteNotEnabled(farmIds);
            }
        }

        /// <summary>
        /// Returns null in offline mode or when the request throws, which callers treat as "no
        /// server time". A response without a Date header falls back to the local clock, as does an
        /// exception outside the inner try. Only response headers are awaited, and .Result blocks
        /// until they arrive.
        /// </summary>
        private DateTime? actualOnlineDate()
        {
            DateTime? date;

            try
            {
                if(AppDataDAO.Instance.offlineMode == true)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Login.actualOnlineDate() - unable get during offline mode", null);
                    return null;
                }
                using (HttpClient httpClient = new HttpClient())
                {
                    try
                    {
                        HttpResponseMessage response = httpClient.GetAsync("https://google.com", HttpCompletionOption.ResponseHeadersRead).Result;
                        if (response.Headers.Date != null)
                        {
                            // The HTTP Date header is converted from its offset to local time, so
                            // it can be compared with local DateTime values.
                            return response.Headers.Date.Value.LocalDateTime;
                        }
                        else
                        {
                            LogMessage.Instance.SaveLogMessage("Error", "Login.actualOnlineDate()", "Tcp Client call https://google.com - timeout");
                            return DateTime.Now;
                        }
                    }
                    catch 
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Login.actualOnlineDate()", ex.Message);
                date = DateTime.Now;
            }

            return date;
        }

        private void btnMiniSettigs_Click(object sender, RoutedEventArgs e)
        {
            if (Frame != null)
            {
                Frame.Navigate(typeof(winreg.Pages.Ciselniky.MiniSettings));
            }
        }

        /// <summary>
        /// While the user types, matching saved login names become the suggestions. An empty match
        /// keeps the previous list, and clearing the text clears the password. For any other change
        /// reason, such as a chosen suggestion, the stored login fills the decrypted password. Its
        /// last sync date is written, encrypted, under username + "LastSync" for the licence checks
        /// to read.
        /// </summary>
        private void txtUserName_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            try
            {
                if (args.Reason == Microsoft.UI.Xaml.Controls.AutoSuggestionBoxTextChangeReason.UserInput)
                {
                    var qeury = sender.Text;
                    if (string.IsNullOrEmpty(sender.Text))
                    {
                        txtPassword.Password = string.Empty;
                    }
                    var logins = LoginsDAO.getLoginNames(qeury);
                    if (logins != null && logins.Count > 0)
                    {
                        sender.ItemsSource = logins;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(sender.Text))
                    {
                        txtPassword.Password = string.Empty;
                        return;
                    }

                    var login = LoginsDAO.getLoginByName(sender.Text);
                    if (login == null)
                    {
                        txtPassword.Password = string.Empty;
                        return;
                    }

                    txtPassword.Password = CryptoHelper.Decrypt(login.Value.password);
                    if (login.Value.lastSyncDate != null)
                    {
                        // The settings key uses the stored username, not the box text, so it
                        // matches the key the licence checks build from loginName when the names
                        // are equal.
                        Utils.AddOrUpdateAppSettings(login.Value.username + "LastSync", CryptoHelper.Encrypt(login.Value.lastSyncDate.Value.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Login.txtUserName_TextChanged: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// After confirmation, the saved credential settings and token are cleared only when the
        /// typed name equals the saved CehzUserName. The LoginsDAO entry for the typed name is
        /// deleted in either case.
        /// </summary>
        private async void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var ok = await ModalView.PromptDialogAsync(btnDelete, string.Format("Zrušiť zapamätanie prihlásenia ?", Array.Empty<object>()));
                if (ok)
                {
                    if(txtUserName.Text == AuthenticationHelper.Instance.getLocalSettingsValue("CehzUserName"))
                    {
                        txtPassword.Password = "";
                        chckUlozit.IsChecked = false;
                        Utils.AddOrUpdateAppSettings("CehzUserName", "");
                        Utils.AddOrUpdateAppSettings("CehzPassword", "");
                        Utils.AddOrUpdateAppSettings("CehzFullname", "");
                        Utils.AddOrUpdateAppSettings("CehzAccessToken", "");
                        // The LastSync key is built from AppDataDAO.Instance.loginName, the name
                        // recorded at the last submit, rather than from the text box.
                        Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "LastSync", "");
                    }
                    LoginsDAO.delete(txtUserName.Text);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Login.btnDelete_Click: " + ex.ToString(), ex.Message);
            }
        }
    }
}
