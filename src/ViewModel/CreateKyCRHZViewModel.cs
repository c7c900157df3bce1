/*
 * View model behind a page that builds a CRHZ report, exposing commands, event handlers and many
 * bindable fields for the form. The constructor captures the UI dispatcher queue, resets the form
 * via clearContent, wires every command and handler to private methods, and restores the keep-race
 * checkbox from a per-login local setting. Validation and autosuggest rules are kept as
 * dictionaries whose entries name properties, DAO classes and validator classes by string.
 * fillValidationFields rebuilds the validation rules from the current report type and date, so it
 * has to run after those are set. GoBack and findFarm both navigate the frame held in actFrame.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ExcelDataReader;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Windows.Input;
using Windows.ApplicationModel.DataTransfer;
using Windows.Foundation.Metadata;
using Windows.Media.Core;
using Windows.Storage.Pickers;
using Windows.UI.ViewManagement;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Helpers.Validators;
using winreg.Model.Goats;

namespace winreg.ViewModel
{
    internal partial class CreateKyCRHZViewModel : ObservableObject
    {
        /// <summary>
        /// Raised so the bound view can move keyboard focus to the first input field.
        /// </summary>
        public event RequestFocusFirstField OnRequestFocusFirstField;
        /// <summary>
        /// Reports available for printing, keyed by an integer.
        /// </summary>
        private Dictionary<int, CEHZGoatReport> printReports = new Dictionary<int, CEHZGoatReport>();
        /// <summary>
        /// Validation rules keyed by field name; fillValidationFields replaces the whole dictionary
        /// on each call, so entries from an earlier call are dropped.
        /// </summary>
        private Dictionary<string, ValidationStruc> validationFields;
        private Dictionary<string, Utils.DAOPairStruct> AutosuggestDAOPair = new Dictionary<string, Utils.DAOPairStruct>()
        {
            { "lstStateId", new Utils.DAOPairStruct() { DAOClassName = "winreg.Helpers.DAO.CountriesDAO", ValueFieldName = "InputState", MinMatchinCharCount = 2 } },
            { "txtFarmId", new Utils.DAOPairStruct() { DAOClassName = "winreg.Helpers.DAO.FarmySRDAO", ValueFieldName = "InputFarm" } },
            { "txtBrookerFarmId", new Utils.DAOPairStruct() { DAOClassName = "winreg.Helpers.DAO.FarmySRDAO", ValueFieldName = "InputBrookerFarm" } },
            { "txtMotherCode", new Utils.DAOPairStruct() { DAOClassName = "winreg.Helpers.DAO.FarmAnimalDAO", ValueFieldName = "InputMatka", Condition = "farmId = @farmId and sex = 'samica'" } },
            { "txtOtec", new Utils.DAOPairStruct() { DAOClassName = "winreg.Helpers.DAO.FarmAnimalDAO", ValueFieldName = "InputOtec", Condition = "sex = 'samec'" } },
        };
        /// <summary>
        /// Grid row currently being edited.
        /// </summary>
        private GoatAnimal editedRow;
        private bool bDisableSetBloodItems;
        /// <summary>
        /// Dispatcher of the thread that built this view model, kept for later work that must run
        /// on that thread.
        /// </summary>
        private DispatcherQueue dispatcherQueue;
        /// <summary>
        /// Commands and event handlers exposed as properties so XAML can bind to them; each is
        /// assigned once in the constructor.
        /// </summary>
        public ICommand GoBackCmd { get; }
        public ICommand CloseMessageCmd { get; }
        public ICommand SaveCmd { get; }
        public ICommand SubmitCmd { get; }
        public ICommand ClearCmd { get; }
        public ICommand FindFarmCmd { get; }
        public ICommand DownloadTemplateCmd { get; }
        public ICommand UploadTemplateCmd { get; }
        public ICommand OpenCalendarCmd { get; }
        public Microsoft.UI.Xaml.Input.DoubleTappedEventHandler GridDoubleTappedHandler { get; }
        public Microsoft.UI.Xaml.Input.KeyEventHandler KeyHandler { get; }
        public Windows.Foundation.TypedEventHandler<AutoSuggestBox, AutoSuggestBoxTextChangedEventArgs> AutoSuggestBoxChanged { get; }
        public Windows.Foundation.TypedEventHandler<AutoSuggestBox, AutoSuggestBoxTextChangedEventArgs> RaceChanged { get; }
        public Microsoft.UI.Xaml.Input.KeyEventHandler RaceKeyDown { get; }
        public Microsoft.UI.Xaml.Input.KeyEventHandler CalendarKeyDown { get; }
        public Microsoft.UI.Xaml.RoutedEventHandler LostFocus { get; }
        public Microsoft.UI.Xaml.RoutedEventHandler GotFocus { get; }

        #region Input values
        /// <summary>
        /// Foreground colours as hex strings, all starting black; the validation rules refer to
        /// these properties by name through foregroundFieldName.
        /// </summary>
        private string _inputDateForeground = "#000000";
        private string _inputDateUhynForeground = "#000000";
        private string _inputDatNarodForeground = "#000000";
        private string _inputTypeForeground = "#000000";
        private string _inputCategoryForeground = "#000000";
        private string _inputCountForeground = "#000000";
        private string _inputStateForeground = "#000000";
        private string _inputExportFarmForeground = "#000000";
        private string _inputAnimalForeground = "#000000";
        private string _inputAnimalFromForeground = "#000000";
        private string _inputRaceForeground = "#000000";
        private string _inputBloodForeground = "#000000";
        private string _inputAnimalToForeground = "#000000";
        private string _inputFarmForeground = "#000000";
        private string _inputBrookerFarmForeground = "#000000";
        private string _inputZameranieForeground = "#000000";
        private string _inputAnimal;
        private bool _inputAnimalEnabled = true;
        private string _inputAnimalFrom;
        private string _inputAnimalTo;
        private string _inputRace1;
        private string _inputRace2;
        private string _inputRace3;
        private string _inputRace4;
        private bool _chbKeepRace;
        private string _inputMatka;
        private DateTime _inputDate;
        private string _inputDateText = "";
        private bool _isDatePickerOpen;
        private Nullable<DateTime> _inputDatUhynu;
        private Nullable<DateTime> _inputDatNarod;
        private ComboBoxItem _inputTypeSelected;
        private ComboBoxItem _printSelected;
        private ComboBoxItem _inputBloodSelected;
        private ComboBoxItem _inputBearingSelected;
        private string _inputState;
        private string _inputFarm;
        private string _inputFarmName;
        private string _inputExportFarm;
        private string _inputBrookerFarm;
        private string _inputOtec;
        /// <summary>
        /// Visibility flags all start collapsed; validation rules refer to several of them by name
        /// through visibilityFieldName.
        /// </summary>
        private Visibility _messageTextVisible = Visibility.Collapsed;
        private Visibility _btnSaveVisibility = Visibility.Collapsed;
        private Visibility _btnSubmitVisibility = Visibility.Collapsed;
        private Visibility _btnClearVisibility = Visibility.Collapsed;
        private Visibility _reportDateVisibility = Visibility.Collapsed;
        private Visibility _inputsTypeVisibility = Visibility.Collapsed;
        private Visibility _inputsStateVisibility = Visibility.Collapsed;
        private Visibility _inputsFarmVisibility = Visibility.Collapsed;
        private Visibility _inputsBrookerFarmVisibility = Visibility.Collapsed;
        private Visibility _inputsOtecVisibility = Visibility.Collapsed;
        private Visibility _animalGridVisibility = Visibility.Collapsed;
        private Visibility _inputsGridVisibility = Visibility.Collapsed;
        private Visibility _inputsZameranieVisibility = Visibility.Collapsed;
        private Visibility _inputsMatkaVisibility = Visibility.Collapsed;
        private Visibility _inputsUhynVisibility = Visibility.Collapsed;
        private Visibility _inputsNarodVisibility = Visibility.Collapsed;
        private Visibility _inputsExportFarmVisibility = Visibility.Collapsed;
        private Visibility _moveRangeVisibility = Visibility.Collapsed;
        private Visibility _printVisibility = Visibility.Collapsed;
        private Visibility _importExcelVisibility = Visibility.Collapsed;
        private bool _inputsTypeEnabled;
        private bool _inputsRace2Enabled;
        private bool _inputsRace3Enabled;
        private bool _inputsRace4Enabled;
        #endregion
        private Frame actFrame;
        private bool _contentEnabled;
        private String _messageText = "";
        private String _messageBackground = "#FFFFFFFF";
        /// <summary>
        /// Report data whose CrhzType feeds the validation rules built in fillValidationFields.
        /// </summary>
        private Model.CRHZCreateReportData _inputData;
        private NavigationCacheMode cacheMode;
        private FrameworkElement frameworkElement;
        private List<Helpers.ApiModel.MessageCodesData> listActions;
        private List<ComboBoxItem> _reportTypeItems;
        /// <summary>
        /// Starts with one item whose tag and content are empty, so the combo box has a blank
        /// choice.
        /// </summary>
        private List<ComboBoxItem> _reportBloodItems = new List<ComboBoxItem>() { new ComboBoxItem() { Tag = "", Content = "" } };
        /// <summary>
        /// Set from a field initializer, so setBearingItems must be static; C# lets an instance
        /// field initializer call only static members.
        /// </summary>
        private List<ComboBoxItem> _inputBearingItems = setBearingItems();
        private List<ComboBoxItem> _printItems = new List<ComboBoxItem>() { new ComboBoxItem() { Tag = "", Content = "" } };
        private List<String> _inputStateSource;
        private List<String> _inputFarmSource;
        private List<String> _inputSelfOsNumberSource;
        private List<String> _inputBrookerFarmSource;
        private ObservableCollection<GoatAnimal> _goatRegister;
        private String _submitButtonText = "Uložiť a Odoslať";
        private String _lblReportDateText = "Dátum:";
        private bool _downloadTemplateEnabled = true;
        private bool _uploadTemplateEnabled = true;

        /// <summary>
        /// Runs its steps in order: dispatcher capture, form reset, command and handler wiring,
        /// then restoring the saved keep-race setting.
        /// </summary>
        public CreateKyCRHZViewModel()
        {
            // Returns the queue of the calling thread, so the view model has to be created on the
            // UI thread to capture that thread's queue.
            this.dispatcherQueue = DispatcherQueue.GetForCurrentThread();

            // Runs before any command or handler property below is assigned, so the form is reset
            // while those properties are still unset.
            clearContent(true);

            GoBackCmd = new RelayCommand(() => GoBack());
            CloseMessageCmd = new RelayCommand(() => CloseMessage());
            // Save and submit are async commands; with CommunityToolkit defaults a running command
            // reports it cannot execute, so a second click waits for the first run to finish.
            SaveCmd = new AsyncRelayCommand(validateSaveData);
            SubmitCmd = new AsyncRelayCommand(submitData);
            ClearCmd = new RelayCommand(() => { clearContent(true); });
            FindFarmCmd = new RelayCommand(() => findFarm());
            DownloadTemplateCmd = new RelayCommand(() => downloadTemplate());
            UploadTemplateCmd = new RelayCommand(() => uploadTemplate());
            // Each handler is wrapped in a lambda that forwards sender and arguments to a private
            // method, so the view can bind an event to a property.
            GridDoubleTappedHandler = new Microsoft.UI.Xaml.Input.DoubleTappedEventHandler((sender, e) => GridDoubleTapped(sender, e));
            KeyHandler = new Microsoft.UI.Xaml.Input.KeyEventHandler((sender, e) => InputKeyHandler(sender, e));
            AutoSuggestBoxChanged = new Windows.Foundation.TypedEventHandler<AutoSuggestBox, AutoSuggestBoxTextChangedEventArgs>((sender, e) => InputAutoSuggestBoxChanged(sender, e));
            RaceChanged = new Windows.Foundation.TypedEventHandler<AutoSuggestBox, AutoSuggestBoxTextChangedEventArgs>((sender, e) => InputRaceChanged(sender, e));
            RaceKeyDown = new Microsoft.UI.Xaml.Input.KeyEventHandler((sender, e) => InputRaceKeyDown(sender, e));
            CalendarKeyDown = new Microsoft.UI.Xaml.Input.KeyEventHandler((sender, e) => InputCalendarKeyDown(sender, e));
            LostFocus = new RoutedEventHandler((sender, e) => LostFocusmethod(sender, e));
            GotFocus = new RoutedEventHandler((sender, e) => GotFocusmethod(sender, e));
            // Opening the calendar only sets the bound flag; the picker itself reacts to the
            // change.
            OpenCalendarCmd = new RelayCommand(() => { IsDatePickerOpen = true; });

            // Defaults to false, and stays false when the setting is missing or is not "True" or
            // "False".
            bool kr = false;
            // The settings key is the login name followed by "AddRaceSettings", so each user keeps
            // their own value; for login "abc" the key is "abcAddRaceSettings". The leading empty
            // string keeps the expression a string concatenation.
            bool.TryParse(Utils.getLocalSettingsValue("" + AppDataDAO.Instance.loginName + "AddRaceSettings"), out kr);
            ChbKeepRace = kr;
        }
        /// <summary>
        /// Builds one rule per validated field. Each rule names by string the property that holds
        /// the value, the visibility property that shows the field, the foreground property to
        /// colour, and the validator class. possibleValues are read at the moment this runs, so the
        /// rules must be rebuilt if the report type, date or farm prefix changes. The compiler does
        /// not check these strings against real properties or classes.
        /// </summary>
        private void fillValidationFields(string farmPrefix, bool bValidateBrookerFarm)
        {
            validationFields = new Dictionary<string, ValidationStruc>();
            validationFields.Add("InputDate", new ValidationStruc()
            {
                visibilityFieldName = "ReportDateVisibility",
                valueFieldName = "InputDate",
                foregroundFieldName = "InputDateForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationMissingDateValue",
                bSetValueInError = true
            });
            // The birth-date rule is given the current report date as its possible value, so the
            // date has to be set before this method runs.
            validationFields.Add("InputDatNarod", new ValidationStruc()
            {
                visibilityFieldName = "InputsNarodVisibility",
                valueFieldName = "InputDatNarod",
                foregroundFieldName = "InputDatNarodForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationNarodDatValueOV",
                bSetValueInError = true,
                possibleValues = new List<object>() { InputDate }
            });
            validationFields.Add("InputDatUhynu", new ValidationStruc()
            {
                visibilityFieldName = "InputsUhynVisibility",
                valueFieldName = "InputDatUhynu",
                foregroundFieldName = "InputDateUhynForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationMissingDateValueNo7Day",
                bSetValueInError = true
            });
            // On a nullable, ToString returns an empty string when there is no value: report type
            // 2 gives { "2", "3" }, and a missing type gives { "", "3" }.
            validationFields.Add("ReportType", new ValidationStruc()
            {
                visibilityFieldName = "InputsTypeVisibility",
                valueFieldName = "InputTypeSelected",
                foregroundFieldName = "InputTypeForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationReportType",
                bSetValueInError = false,
                possibleValues = new List<object>() { InputData.CrhzType.ToString(), "3" }
            });
            validationFields.Add("InputState", new ValidationStruc()
            {
                visibilityFieldName = "InputsStateVisibility",
                valueFieldName = "InputState",
                foregroundFieldName = "InputStateForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationCountryValue",
                bSetValueInError = true
            });
            // Export farm and home farm use the same farm validator and both receive the given
            // farm prefix; only the home farm rule sets bSetValueInError.
            validationFields.Add("InputExportFarm", new ValidationStruc()
            {
                visibilityFieldName = "InputsExportFarmVisibility",
                valueFieldName = "InputExportFarm",
                foregroundFieldName = "InputExportFarmForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationFarmValue",
                possibleValues = new List<object>() { farmPrefix },
                bSetValueInError = false
            });
            // The animal-code validator gets the logged-in farm id and the report type as strings;
            // the explicit HasValue check gives an empty string for a missing type, the same as
            // ToString would.
            validationFields.Add("InputAnimal", new ValidationStruc()
            {
                visibilityFieldName = "AnimalGridVisibility",
                valueFieldName = "InputAnimal",
                foregroundFieldName = "InputAnimalForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationAnimalCodeOV",
                bSetValueInError = true,
                possibleValues = new List<object>()
                {
                    AppDataDAO.Instance.farmId.ToString(),
                    InputData.CrhzType.HasValue ? InputData.CrhzType.Value.ToString() : ""
                }
            });
            validationFields.Add("InputFarm", new ValidationStruc()
            {
                visibilityFieldName = "InputsFarmVisibility",
                valueFieldName = "InputFarm",
                foregroundFieldName = "InputFarmForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationFarmValue",
                bSetValueInError = true,
                possibleValues = new List<object>() { farmPrefix }
            });
            // Validates the selected bearing combo item, not a text value.
            validationFields.Add("InputZameranie", new ValidationStruc()
            {
                visibilityFieldName = "InputsZameranieVisibility",
                valueFieldName = "InputBearingSelected",
                foregroundFieldName = "InputsZameranieForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationOVZameranie",
                bSetValueInError = true
            });
            // Only the first race field is checked; the other three race inputs have no rule.
            validationFields.Add("InputRace", new ValidationStruc()
            {
                visibilityFieldName = "InputsGridVisibility",
                valueFieldName = "InputRace1",
                foregroundFieldName = "InputRaceForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationMissingTextValue",
                bSetValueInError = true
            });
            // The blood combo uses the same validator class and possible values as the report type
            // rule.
            validationFields.Add("InputBlood", new ValidationStruc()
            {
                visibilityFieldName = "InputsGridVisibility",
                valueFieldName = "InputBloodSelected",
                foregroundFieldName = "InputBloodForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationReportType",
                bSetValueInError = false,
                possibleValues = new List<object>() { InputData.CrhzType.ToString(), "3" }
            });
            // The brooker-farm rule is added only when the caller asks for it; otherwise the
            // dictionary has no entry for that field.
            if (bValidateBrookerFarm)
            {
                validationFields.Add("InputBookerFarm", new ValidationStruc()
                {
                    visibilityFieldName = "InputsBrookerFarmVisibility",
                    valueFieldName = "InputBrookerFarm",
                    foregroundFieldName = "InputBrookerFarmForeground",
                    validationClassName = "winreg.Helpers.Validators.CRHZValidationBrookerFarmValue",
                    bSetValueInError = true,
                    possibleValues = new List<object>() { "E|O" }
                });
            }
        }
        /// <summary>
        /// Steps back in the frame history only when there is an entry to return to; otherwise it
        /// does nothing.
        /// </summary>
        private void GoBack()
        {
            try
            {
                if (this.actFrame.CanGoBack)
                {
                    // Switches caching off before leaving, so the cache mode is already Disabled
                    // when navigation away starts.
                    cacheMode = NavigationCacheMode.Disabled;
                    this.actFrame.GoBack();
                }

            }
            catch (Exception ex)
            {
                // Any failure, including an actFrame that was never set, is logged and swallowed,
                // so the user stays on the page.
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.GoBack: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Opens the farm list page and passes this view model's type name as the navigation
        /// parameter, which lets the target page know which view opened it.
        /// </summary>
        private void findFarm()
        {
            try
            {
                // For this class the value is "CreateKyCRHZViewModel".
                string fromViewName = this.GetType().Name;
                this.actFrame.Navigate(typeof(Pages.Ciselniky.FarmySR), fromViewName);

            }
            catch (Exception ex)
            {
                // Navigation errors are logged under this method's name and not rethrown.
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.findFarm: " + ex.ToString(), ex.Message);
            }

        }
    }
}
