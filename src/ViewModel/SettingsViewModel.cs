/*
 * Backs a settings page: it loads credentials, API endpoints, logging and database values from
 * SettingsDAO into bindable properties and exposes commands that persist them again. The
 * constructor builds the fixed choice lists first and then calls Refresh, which runs NaplnData and
 * so GetNastavenia to fill the properties. API selections are stored as URL strings and turned
 * into ComboBoxItem entries by matching each item's Tag. Per-user switches are read from and
 * written to local app settings under keys prefixed with the current login name, on every access
 * rather than through SettingsDAO.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.ViewModel
{
    internal class SettingsViewModel : ObservableObject
    {
      
        private string _menoCEHZ;
        private string _menoPLIS;
        /// <summary>
        /// Hold the stored base URL strings, not ComboBoxItem objects; apiCEHZ and apiPLIS convert
        /// between the two.
        /// </summary>
        private string _apiCEHZ;
        private string _apiPLIS;
        private string _logDir;
        private string _logLevel;
        private string _farm;
        private string _year;
        private string _animalCode;
        private string _dbServer;
        private string _dbPort;
        private string _dbUser;
        /// <summary>
        /// Each item's Tag carries the base URL that apiCEHZ or apiPLIS compares with the stored
        /// string, so a selection only shows when the two match exactly.
        /// </summary>
        private List<ComboBoxItem> _CEHZApiNames;
        private List<ComboBoxItem> _PlisApiNames;
        private List<string> _logLevels;
        private List<string> _farmList;
        private List<string> _nrOfYears;
        private List<string> _listAnimalCodes;
        /// <summary>
        /// Cache the last value read or written for the per-user switches; the Save*Settings toggle
        /// commands flip these cached values.
        /// </summary>
        private bool _autoOSmissingAddUtils;
        private bool _addRaceSettings;
        private bool _addFatherSettings;
        private bool _showErrorAnimals;
        private string _passCEHZ = "****";
        private string _passPLIS = "****";
        private string _dbPassword = "****";
        /// <summary>
        /// Read once at construction from the same per-user key: a stored "suckler" makes only this
        /// flag true, "diary" makes only _defaultDiary true, and an empty or any other value leaves
        /// both false.
        /// </summary>
        private bool _defaultSuckler =
            Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "DefaultSucklerDiary") == "suckler" ? true : false;
        private bool _defaultDiary =
            Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "DefaultSucklerDiary") == "diary" ? true : false;
        /// <summary>
        /// The choice lists and both API item lists are filled before Refresh, because loading
        /// settings and the apiCEHZ and apiPLIS getters that a view binds to depend on those lists
        /// being present.
        /// </summary>
        public SettingsViewModel()
        {
            NaplnData = new RelayCommand(() => GetNastavenia());
            SaveCEHZCredentailsCmd = new RelayCommand(() => SaveCEHZCredentials(_menoCEHZ, _passCEHZ));
            SavePLISCredentailsCmd = new RelayCommand(() => SavePLISCredentails(_menoPLIS, _passPLIS));
            SaveDbCredentialsCmd = new RelayCommand(() => SaveDBCredentials(_dbUser, _dbPassword, _dbServer, _dbPort));
            SavePLISApiCmd = new RelayCommand(() => SavePLISApi(_apiPLIS));
            SaveCEHZApiCmd = new RelayCommand(() => SaveCEHZApi(_apiCEHZ));
            SaveLogSettingsCmd = new RelayCommand(() => SaveLogSettings(_logLevel, _logDir));
            SaveAddMissingOSSettingsCmd = new RelayCommand(() => SaveAddMissingOSSettings());
            SaveAddRaceSettingsCmd = new RelayCommand(() => SaveAddRaceSettings());
            SaveAddFatherSettingsCmd = new RelayCommand(() => SaveAddFatherSettings());
            SaveShowErrorAnimalsCmd = new RelayCommand(() => SaveShowErrorAnimals());
            // The command parameter names which of the two defaults was toggled; see
            // SaveDefaultSucklerDiary.
            SaveDefaultSucklerDiaryCmd = new RelayCommand<object>((e) => SaveDefaultSucklerDiary(e));
            getLogLevel();
            getFarmList();
            getNrOfYears();
            getAnimalCodes();
            CEHZApiNames = fillCEHZApiNames();
            PlisApiNames = fillPlisApiNames();
            this.Refresh();
        }

        /// <summary>
        /// Two PLIS endpoints, the live one in green and the test one in red, with the base URL
        /// kept in Tag; the trailing slash is part of the string that must match the stored value.
        /// </summary>
        private List<ComboBoxItem> fillPlisApiNames()
        {
            List<ComboBoxItem> apis = new List<ComboBoxItem>();
            apis.Add(new ComboBoxItem { Tag = "https://plis.sk/", Content = "Ostrá verzia api", Foreground = new SolidColorBrush(Colors.Green) });
            apis.Add(new ComboBoxItem { Tag = "https://test.plis.sk/", Content = "Testovacia verzia api", Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 204, 0, 0)) });
            return apis;
        }

        private List<ComboBoxItem> fillCEHZApiNames()
        {
            List<ComboBoxItem> apis = new List<ComboBoxItem>();
            apis.Add(new ComboBoxItem { Tag = "https://api.cehz.sk/", Content = "Ostrá verzia api", Foreground = new SolidColorBrush(Colors.Green) });
            apis.Add(new ComboBoxItem { Tag = "https://apitest.cehz.sk/", Content = "Testovacia verzia api", Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 204, 0, 0)) });
            return apis;
        }

        public System.Windows.Input.ICommand NaplnData { get; }
        public System.Windows.Input.ICommand SaveCEHZCredentailsCmd { get; }
        public System.Windows.Input.ICommand SavePLISCredentailsCmd { get; }
        public System.Windows.Input.ICommand SaveDbCredentialsCmd { get; }
        public System.Windows.Input.ICommand SaveCEHZApiCmd { get; }
        public System.Windows.Input.ICommand SavePLISApiCmd { get; }
        public System.Windows.Input.ICommand SaveLogSettingsCmd { get; }
        public System.Windows.Input.ICommand SaveAddMissingOSSettingsCmd { get; }
        public System.Windows.Input.ICommand SaveAddRaceSettingsCmd { get; }
        public System.Windows.Input.ICommand SaveAddFatherSettingsCmd { get; }
        public System.Windows.Input.ICommand SaveShowErrorAnimalsCmd { get; }
        public System.Windows.Input.ICommand SaveDefaultSucklerDiaryCmd { get; }

        /// <summary>
        /// Reloads every loaded field from SettingsDAO, so after a save the page shows what was
        /// actually persisted.
        /// </summary>
        void Refresh()
        {
            this.NaplnData.Execute(null);
        }
        public string dbServer
        {
            get => _dbServer;
            set => SetProperty(ref _dbServer, value, nameof(dbServer));
        }
        public string dbPort
        {
            get => _dbPort;
            set => SetProperty(ref _dbPort, value, nameof(dbPort));
        }
        public string dbPassword
        {
            get => _dbPassword;
            set => SetProperty(ref _dbPassword, value, nameof(dbPassword));
        }
        public string dbUser
        {
            get => _dbUser;
            set => SetProperty(ref _dbUser, value, nameof(dbUser));
        }
        public string menoCEHZ
        {
            get => _menoCEHZ;
            set => SetProperty(ref _menoCEHZ, value, nameof(menoCEHZ));
        }
        public string passCEHZ
        {
            get => _passCEHZ;
            set => SetProperty(ref _passCEHZ, value, nameof(passCEHZ));
        }
        public ComboBoxItem apiCEHZ
        {
            get {

                if(CEHZApiNames.Count == 0)
                {
                    return null;
                }
                else
                {
                    ComboBoxItem inde = CEHZApiNames.Find(f => f.Tag.ToString() == this._apiCEHZ);
                    return inde;
                }

            }
            // Only the Tag string of the chosen item is kept; the item itself is found again on
            // each get.
            set => SetProperty(ref _apiCEHZ, value.Tag.ToString(), nameof(apiCEHZ));
        }

        public List<ComboBoxItem> CEHZApiNames
        {
            get => _CEHZApiNames;
            set => SetProperty(ref _CEHZApiNames, value, nameof(CEHZApiNames));
        }

        public ComboBoxItem apiPLIS
        {
            get
            {
                if (PlisApiNames.Count == 0)
                {
                    return null;
                }
                else
                {
                    ComboBoxItem inde = PlisApiNames.Find(f => f.Tag.ToString()== this._apiPLIS);
                    return inde;
                }
            }
            set => SetProperty(ref _apiPLIS, value.Tag.ToString(), nameof(apiPLIS));
        }

        public List<ComboBoxItem> PlisApiNames
        {
            get => _PlisApiNames;
            set => SetProperty(ref _PlisApiNames, value, nameof(PlisApiNames));
        }

        public string menoPLIS
        {
            get => _menoPLIS;
            set => SetProperty(ref _menoPLIS, value, nameof(menoPLIS));
        }

        public string passPLIS
        {
            get => _passPLIS;
            set => SetProperty(ref _passPLIS, value, nameof(passPLIS));
        }

        public string logDir
        {
            get => _logDir;
            set => SetProperty(ref _logDir, value, nameof(logDir));
        }

        public string year
        {
            get => _year;
            set => SetProperty(ref _year, value, nameof(year));
        }

        public string animalCode
        {
            get => _animalCode;
            set => SetProperty(ref _animalCode, value, nameof(animalCode));
        }

        /// <summary>
        /// Stored levels are bare digits, so the setter expands them to the labels in LogLevels so
        /// a bound selection can find its entry; "2" becomes "2 - Standard". Any other value,
        /// including a full label, is kept as given.
        /// </summary>
        public string logLevel
        {
            get => _logLevel;
            set
            {
                if (value == "0") { value = "0 - Vypnuté"; }
                if (value == "1") { value = "1 - Minimum"; }
                if (value == "2") { value = "2 - Standard"; }
                if (value == "3") { value = "3 - Detailný"; }
                SetProperty(ref _logLevel, value, nameof(logLevel)); 
            }
        }

        public string farm
        {
            get => _farm;
            set
            {
                if (!string.IsNullOrEmpty(value))
                {

                    // The whole "code - name" entry is kept, so the ComboBox bound to it still
                    // finds it in FarmList; the page splits off the code itself.
                    SetProperty(ref _farm, value, nameof(farm));
                }
            }
        }

        public List<string> LogLevels
        {
            get => _logLevels;
            private set => SetProperty(ref _logLevels, value, nameof(LogLevels));
        }

        

        public List<string> NrOfYears
        {
            get => _nrOfYears;
            private set => SetProperty(ref _nrOfYears, value, nameof(NrOfYears));
        }

        public List<string> ListAnimalCodes
        {
            get => _listAnimalCodes;
            private set => SetProperty(ref _listAnimalCodes, value, nameof(ListAnimalCodes));
        }

        public List<string> FarmList
        {
            get => _farmList;
            private set => SetProperty(ref _farmList, value, nameof(FarmList));
        }

        /// <summary>
        /// Each get re-reads the local setting; bool.TryParse writes false into the field when the
        /// key is missing or not a boolean, so the default is off. The setter stores "True" or
        /// "False", which TryParse reads back regardless of case, and raises no PropertyChanged.
        /// </summary>
        public bool AutoOSmissingAddUtils
        {
            get
            {
                _ = bool.TryParse(Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "AutoOSmissingAdd"), out _autoOSmissingAddUtils);
                return _autoOSmissingAddUtils;
            }
            set
            {
                Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "AutoOSmissingAdd", value.ToString());
                _autoOSmissingAddUtils = value;
            }
        }

        public bool AddRaceSettings
        {
            get
            {
                _ = bool.TryParse(Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "AddRaceSettings"), out _addRaceSettings);
                return _addRaceSettings;
            }
            set
            {
                Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "AddRaceSettings", value.ToString());
                _addRaceSettings = value;
            }
        }

        public bool AddFatherSettings
        {
            get
            {
                _ = bool.TryParse(Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "AddFatherSettings"), out _addFatherSettings);
                return _addFatherSettings;
            }
            set
            {
                Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "AddFatherSettings", value.ToString());
                _addFatherSettings = value;
            }
        }

        public bool ShowErrorAnimals
        {
            get
            {
                _ = bool.TryParse(Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "ShowErrorAnimals"), out _showErrorAnimals);
                return _showErrorAnimals;
            }
            set
            {
                Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "ShowErrorAnimals", value.ToString());
                _showErrorAnimals = value;
            }
        }

        /// <summary>
        /// Unlike the switches above, these two flags only live in memory until
        /// SaveDefaultSucklerDiary writes the shared key.
        /// </summary>
        public bool DefaultSuckler
        {
            get { return _defaultSuckler; }
            set { _defaultSuckler = value; OnPropertyChanged(nameof(DefaultSuckler)); }
        }

        public bool DefaultDiary
        {
            get { return _defaultDiary; }
            set { _defaultDiary = value; OnPropertyChanged(nameof(DefaultDiary)); }
        }

        /// <summary>
        /// The API URLs go straight into the backing fields because the public setters expect
        /// ComboBoxItem values; the getters then resolve them against the item lists. logLevel goes
        /// through its setter so the digit is expanded to a label.
        /// </summary>
        private void GetNastavenia()
        {
            SettingsDAO daoSett = new SettingsDAO();
            Settings settings = daoSett.getAllSettings();
            menoCEHZ = settings.cehzMeno;
            passCEHZ = settings.cehzHeslo;
            menoPLIS = settings.plisMeno;
            passPLIS = settings.plisHeslo;
            _apiCEHZ = settings.apiCEHZ;
            _apiPLIS = settings.apiPLIS;
            logDir = settings.logDir;
            logLevel = settings.logLevel;
            dbServer = settings.dbServer;
            dbPort = settings.dbPort;
            dbUser = settings.dbUser;
        }


        /// <summary>
        /// The log directory is saved first, then the label chosen in the list is shrunk back to
        /// the bare digit that the logLevel setter expands, so "3 - Detailný" is stored as "3". A
        /// value matching no label is saved unchanged.
        /// </summary>
        private void SaveLogSettings(string logLevel, string logDir)

        {
            SettingsDAO daoSett = new SettingsDAO();
            daoSett.saveLogDir(logDir);
            if(logLevel == "0 - Vypnuté") logLevel = "0";
            if(logLevel == "1 - Minimum") logLevel = "1";
            if(logLevel == "2 - Standard") logLevel = "2";
            if(logLevel == "3 - Detailný") logLevel = "3";
            daoSett.saveLogLevel(logLevel);
        }

        /// <summary>
        /// Flips the cached value and writes it back through the property setter, which persists it
        /// under the per-user key.
        /// </summary>
        private void SaveAddMissingOSSettings()
        {
            AutoOSmissingAddUtils = !_autoOSmissingAddUtils;
        }

        private void SaveAddRaceSettings()
        {
            AddRaceSettings = !_addRaceSettings;
        }

        private void SaveAddFatherSettings()
        {
            AddFatherSettings = !_addFatherSettings;
        }

        private void SaveShowErrorAnimals()
        {
            ShowErrorAnimals = !_showErrorAnimals;
        }

        /// <summary>
        /// A null parameter does nothing. The bound flag has already changed by the time this runs:
        /// if the named flag is now true it becomes the only default and its name is stored, and if
        /// it was switched off the key is cleared, so neither is the default on the next load. Any
        /// parameter other than "suckler" is handled as the diary choice.
        /// </summary>
        private void SaveDefaultSucklerDiary(object subject)
        {
            if (subject != null)
            {
                if (subject.ToString() == "suckler")
                {
                    if (DefaultSuckler == true)
                    {
                        DefaultSuckler = true;
                        DefaultDiary = false;
                        Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "DefaultSucklerDiary", "suckler");
                    }
                    else
                    {
                        Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "DefaultSucklerDiary", "");
                    }
                }
                else
                {
                    if (DefaultDiary == true)
                    {
                        DefaultDiary = true;
                        DefaultSuckler = false;
                        Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "DefaultSucklerDiary", "diary");
                    }
                    else
                    {
                        Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "DefaultSucklerDiary", "");
                    }
                }
            }
        }
        /// <summary>
        /// The credentials are persisted only when a login with them succeeds; on a failed login
        /// nothing is saved and the fields keep the typed values.
        /// </summary>
        private void SaveCEHZCredentials(string username, string password)
        {
           AuthenticationHelper authHelper = AuthenticationHelper.Instance;
           bool login= authHelper.doLogin(username, password, false);
           if (login == true){
                SettingsDAO settDao = new SettingsDAO();
                settDao.saveCEHZCredentials(username, password);
            }
        }
        /// <summary>
        /// Saving follows the same rule as the CEHZ credentials: the user name and password must
        /// pass AuthenticationHelper.doLogin before the server, port and credentials are written.
        /// </summary>
        private void SaveDBCredentials(string username, string password, string server, string port)
        {
            AuthenticationHelper authHelper = AuthenticationHelper.Instance;
            bool login = authHelper.doLogin(username, password, false);
            if (login == true)
            {
                SettingsDAO settDao = new SettingsDAO();
                settDao.saveDBCredentials(username, password, server, port);
            }
        }

        private void SavePLISCredentails(string username, string password)
        {
            LogMessage.Instance.SaveLogMessage("Info", username, null);
            Refresh();
        }

        /// <summary>
        /// The chosen URL is written under the global "plisApiPath" key, which is not prefixed with
        /// the login name, and Refresh then reloads the page.
        /// </summary>
        private void SavePLISApi(string apiPlis)
        {
            
            LogMessage.Instance.SaveLogMessage("Info", apiPlis, null);
            Utils.AddOrUpdateAppSettings("plisApiPath", apiPlis);
            Refresh();
        }
        /// <summary>
        /// Stored under the global "cehzApiPath" key, then reloaded like the PLIS endpoint.
        /// </summary>
        private void SaveCEHZApi(string apiCehz)
        {
            LogMessage.Instance.SaveLogMessage("Info", apiCehz, null);
            Utils.AddOrUpdateAppSettings("cehzApiPath", apiCehz);
            Refresh();
        }

        /// <summary>
        /// The label order matches the digits 0 to 3 that the logLevel setter and SaveLogSettings
        /// translate to and from.
        /// </summary>
        private void getLogLevel()
        {
            List<string> logLevels = new List<string>
            {
                "0 - Vypnuté",
                "1 - Minimum",
                "2 - Standard",
                "3 - Detailný",
        };
            LogLevels = logLevels;
        }

        /// <summary>
        /// Each entry is "code - name", for example code 12 and name North gives "12 - North". Any
        /// exception from FarmDAO is swallowed, which leaves FarmList unset and the farm list
        /// empty.
        /// </summary>
        private void getFarmList()
        {
            
            try
            {
                List<FarmaSettings> allFarms = FarmDAO.getAllFarms();

                List<string> farmList = allFarms.Select(x => x.farmCode + " - " + x.farmName).ToList();

                FarmList = farmList;
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Ten numeric choices followed by one entry for the whole history, so code reading year
        /// must accept a non-numeric value.
        /// </summary>
        private void getNrOfYears()
        {
            List<string> nrOfYears = new List<string> { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "Celá história" };

            NrOfYears = nrOfYears;
        }

        /// <summary>
        /// Fixed set of three codes offered for the animalCode selection.
        /// </summary>
        private void getAnimalCodes()
        {
            List<string> animalCodes = new List<string> { "HD", "OV", "KY" };

            ListAnimalCodes = animalCodes;
        }

       
    }
}
