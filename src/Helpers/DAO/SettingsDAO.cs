/*
 * Provides one shared SettingsDAO that turns the app's local settings store into a Settings
 * object. It writes credentials and log options back through Utils.AddOrUpdateAppSettings under
 * the same key names getAllSettings reads, and raises a version-update event to any subscribers.
 */
using winreg.Model;

namespace winreg.Helpers.DAO
{
    class SettingsDAO
    {
        private static SettingsDAO instance = null;
        private static readonly object padlock = new object();

        /// <summary>
        /// The instance is created on first access. The lock is taken on every read, so two threads
        /// cannot build two instances.
        /// </summary>
        public static SettingsDAO Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new SettingsDAO();
                    }
                    return instance;
                }
            }
        }

        public delegate void VersionUpdateStart();
        public event VersionUpdateStart OnVersionUpdateStart;

        /// <summary>
        /// Raises OnVersionUpdateStart synchronously; with no subscribers the call does nothing.
        /// </summary>
        public void VersionUpdate_Start()
        {
            OnVersionUpdateStart?.Invoke();
        }


        public Settings getAllSettings()
        {

            var localSettings = global::Windows.Storage.ApplicationData.Current.LocalSettings;

            Settings settings = new Settings();

            var objKeys = localSettings.Values.Keys;
            // Only keys present in the store are visited, so a missing key leaves its Settings
            // field at its default and unknown keys are ignored. The "as string" cast yields null
            // for a stored value of another type.
            foreach (string key in objKeys)
            {
                if (key == "CehzUserName")
                    settings.cehzMeno = localSettings.Values[key] as string;
                if (key == "dbServer")
                    settings.dbServer = localSettings.Values[key] as string;
                if (key == "dbPort")
                    settings.dbPort = localSettings.Values[key] as string;
                if (key == "dbPassword")
                    settings.dbPassword = localSettings.Values[key] as string;
                if (key == "dbUser")
                    settings.dbUser = localSettings.Values[key] as string;
                if (key == "CehzPassword")
                    settings.cehzHeslo = localSettings.Values[key] as string;
                if (key == "PlisUserName")
                    settings.plisMeno = localSettings.Values[key] as string;
                if (key == "PlisPassword")
                    settings.plisHeslo = localSettings.Values[key] as string;
                if (key == "cehzApiPath")
                    settings.apiCEHZ = localSettings.Values[key] as string;
                if (key == "plisApiPath")
                    settings.apiPLIS = localSettings.Values[key] as string;
                if (key == "logLevel")
                {
                    // An empty or non-string logLevel becomes "0", but this fallback applies only
                    // when the key exists.
                    if (string.IsNullOrEmpty(localSettings.Values[key] as string))
                        settings.logLevel = "0";
                    else
                        settings.logLevel = localSettings.Values[key] as string;
                }
                if (key == "logDir")
                {
                    // An empty or non-string logDir falls back to the app's local folder path; as
                    // with logLevel, only when the key exists.
                    if (string.IsNullOrEmpty(localSettings.Values[key] as string))
                        settings.logDir = global::Windows.Storage.ApplicationData.Current.LocalFolder.Path.ToString();
                    else
                        settings.logDir = localSettings.Values[key] as string;
                }
            }

           
            return settings;
        }

        /// <summary>
        /// Stored under CehzUserName and CehzPassword, which getAllSettings reads back into
        /// cehzMeno and cehzHeslo.
        /// </summary>
        public void saveCEHZCredentials(string username, string password)
        {
            Utils.AddOrUpdateAppSettings("CehzUserName", username);
            Utils.AddOrUpdateAppSettings("CehzPassword", password);
        }

        /// <summary>
        /// Each value is stored under its own key, which getAllSettings maps back to dbServer,
        /// dbUser, dbPassword and dbPort.
        /// </summary>
        public void saveDBCredentials(string username, string password, string server, string port)
        {
            Utils.AddOrUpdateAppSettings("dbServer", server);
            Utils.AddOrUpdateAppSettings("dbUser", username);
            Utils.AddOrUpdateAppSettings("dbPassword", password);
            Utils.AddOrUpdateAppSettings("dbPort", port);
        }
        public void saveLogDir(string logDir)
        {
            Utils.AddOrUpdateAppSettings("logDir", logDir);
        }

        public void saveLogLevel(string logLevel)
        {
            Utils.AddOrUpdateAppSettings("logLevel", logLevel);

        }
    }
}
