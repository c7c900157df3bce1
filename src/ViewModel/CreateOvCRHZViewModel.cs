/*
 * Bindable state and behaviour behind a form that builds a report from typed or imported data. It
 * holds input values, hex foreground colours, section visibilities and combo-box item lists, and
 * exposes commands and event-handler properties that the view binds to, each forwarding to a
 * private method. The constructor captures the UI dispatcher, resets the form, wires every command
 * and handler, then restores the keep-race checkbox from per-login local settings. Validation and
 * autosuggest are table driven: dictionaries map field or control names to property names and to
 * validator or DAO class names given as strings. Navigation goes through a shared frame, and
 * errors are logged rather than rethrown.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Windows.Foundation;
using Windows.Storage;
using winreg.Helpers.DAO;
using static winreg.Helpers.Utils;
using winreg.Helpers.Validators;
using winreg.Model;
using winreg.Model.Sheeps;
using Microsoft.UI.Xaml.Input;
using winreg.Pages.Ciselniky;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.Converters;
using Microsoft.UI.Dispatching;
using Windows.Storage.Pickers;

namespace winreg.ViewModel;

internal partial class CreateOvCRHZViewModel : ObservableObject
{

  private Dictionary<int, CEHZSheepReport> printReports = new Dictionary<int, CEHZSheepReport>();
  
   /// <summary>
   /// Rebuilt from scratch on each fillValidationFields call; each entry refers to view-model
   /// properties by name string, so those strings must match the property names exactly for the
   /// entry to reach the right property.
   /// </summary>
   private Dictionary<string, ValidationStruc> validationFields;
   private Dictionary<string, DAOPairStruct> AutosuggestDAOPair = new Dictionary<string, DAOPairStruct>()
    {
      {"lstStateId", new DAOPairStruct{DAOClassName = "winreg.Helpers.DAO.CountriesDAO", ValueFieldName = "InputState", MinMatchinCharCount = 2} },
      {"txtFarmId", new DAOPairStruct{DAOClassName = "winreg.Helpers.DAO.FarmySRDAO", ValueFieldName = "InputFarm"} },
      {"txtBrookerFarmId", new DAOPairStruct{DAOClassName = "winreg.Helpers.DAO.FarmySRDAO", ValueFieldName = "InputBrookerFarm"} },
      {"txtMotherCode", new DAOPairStruct{DAOClassName = "winreg.Helpers.DAO.FarmAnimalDAO", ValueFieldName = "InputMatka", Condition="farmId = @farmId and sex = 'samica'"} },
      {"txtOtec", new DAOPairStruct{DAOClassName = "winreg.Helpers.DAO.FarmAnimalDAO", ValueFieldName = "InputOtec", Condition="sex = 'samec'"} },
    };
   
   private SheepAnimal editedRow;
   private bool bDisableSetBloodItems;

   /// <summary>
   /// Taken from the constructing thread, so it is null unless the view model is created on a
   /// thread that owns a dispatcher queue, normally the UI thread.
   /// </summary>
   private DispatcherQueue dispatcherQueue;

   public event RequestFocusFirstField OnRequestFocusFirstField;
   
   #region [--- PROPERTIES - VIEW ---]

   #region VISIBILITY
   
   /// <summary>
   /// Colours are hex strings, black by default; validation entries name these properties through
   /// foregroundFieldName so a failing field can be recoloured.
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

   /// <summary>
   /// Up to four breed codes; the InputRace validation entry checks only InputRace1, so the other
   /// three are optional.
   /// </summary>
   private string _inputRace1;
   private string _inputRace2;
   private string _inputRace3;
   private string _inputRace4;
   
   /// <summary>
   /// Initialised in the constructor from local settings stored per login name.
   /// </summary>
   private bool _chbKeepRace;
   private string _inputMatka;

   private DateTime _inputDate;
   /// <summary>
   /// IsDatePickerOpen is set to true by OpenCalendarCmd, which opens the calendar from a button or
   /// key.
   /// </summary>
   private string _inputDateText = "";
   private bool _isDatePickerOpen;
   
   /// <summary>
   /// Nullable, unlike InputDate, so death and birth dates can stay empty.
   /// </summary>
   private DateTime? _inputDatUhynu;
   private DateTime? _inputDatNarod;
   
   private ComboBoxItem _inputTypeSelected;
   private ComboBoxItem _printSelected;
   private ComboBoxItem _inputBloodSelected;
   private ComboBoxItem _inputBearingSelected;
   private List<ComboBoxItem> _reportTypeItems;
   /// <summary>
   /// Starts with one item whose Tag and Content are empty strings, giving the combo box an empty
   /// choice before real items are loaded.
   /// </summary>
   private List<ComboBoxItem> _reportBloodItems = new() { new() { Tag="", Content=""}};
   /// <summary>
   /// Filled by the static setBearingItems during field initialisation, before the constructor body
   /// runs.
   /// </summary>
   private List<ComboBoxItem> _inputBearingItems = setBearingItems();
   private List<ComboBoxItem> _printItems = new() { new() { Tag="", Content=""}};
   
   private string _inputState;
   
   private List<String> _inputStateSource;

   private string _inputFarm;
   private string _inputFarmName;
   private List<String> _inputFarmSource;

   private string _inputExportFarm;

   private List<String> _inputSelfOsNumberSource;
   
   private string _inputBrookerFarm;
   private List<String> _inputBrookerFarmSource;
   
   private string _inputOtec;

   private ObservableCollection<SheepAnimal> _sheepRegister;
   
   
   /// <summary>
   /// Every section starts collapsed; validation entries name these properties through
   /// visibilityFieldName, tying each checked field to the section that shows it.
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
   private string _submitButtonText = "Uložiť a Odoslať";
   
   private string _lblReportDateText = "Dátum:";
   private string _btnDownloadTemplateText = "Stiahnuť predlohu importu";
   private bool _downloadTemplateEnabled = true;
   private bool _uploadTemplateEnabled = true;
   private bool _inputsTypeEnabled = false;
   private bool _inputsRace2Enabled;
   private bool _inputsRace3Enabled;
   private bool _inputsRace4Enabled;

   #endregion
   
   /// <summary>
   /// Used by GoBack and findFarm; if it is null when they run, the resulting exception is caught
   /// and logged instead of navigating.
   /// </summary>
   private Frame actFrame;

   private bool _contentEnabled;
   
   private string _messageText = "";
   private string _messageBackground = "#FFFFFFFF";
   
   private CRHZCreateReportData _inputData;
   /// <summary>
   /// Set to Disabled by GoBack just before leaving the page.
   /// </summary>
   private NavigationCacheMode cacheMode;
   private FrameworkElement frameworkElement;
   private List<MessageCodesData> listActions;
   #endregion

   #region COMMANDS - VIEW

    public ICommand GoBackCmd { get; }

    public ICommand CloseMessageCmd { get; }
   
    public ICommand SaveCmd { get; }
   
    public ICommand SubmitCmd { get; }
   
    public ICommand ClearCmd { get; }
   
    public ICommand FindFarmCmd { get; }

    public ICommand DownloadTemplateCmd { get; }
    public ICommand UploadTemplateCmd { get; }

    public ICommand OpenCalendarCmd { get; }

    #endregion
   
    #region EVENT HANDLERS - VIEW
    
    /// <summary>
    /// Exposed as properties so the XAML can bind event handlers to the view model; each lambda
    /// forwards sender and arguments to a private method.
    /// </summary>
    public DoubleTappedEventHandler GridDoubleTappedHandler { get; }
    public KeyEventHandler KeyHandler { get; }
    public TypedEventHandler<AutoSuggestBox, AutoSuggestBoxTextChangedEventArgs> AutoSuggestBoxChanged { get; }

    public TypedEventHandler<AutoSuggestBox, AutoSuggestBoxTextChangedEventArgs> RaceChanged { get; }

    public KeyEventHandler RaceKeyDown { get; }
    public KeyEventHandler CalendarKeyDown { get; }
    
    public RoutedEventHandler LostFocus { get; }
    public RoutedEventHandler GotFocus { get; }
    
    #endregion
    
    public CreateOvCRHZViewModel()
    {
        // Must run first so later UI updates made from background work have a queue to post to.
        dispatcherQueue = DispatcherQueue.GetForCurrentThread();

        // Resets the form with the same call ClearCmd uses, before any command or handler exists.
        clearContent(true);
        
        GoBackCmd = new RelayCommand(() => GoBack());
        CloseMessageCmd = new RelayCommand(() => CloseMessage());
        
        // AsyncRelayCommand by default refuses a second execution while one is still running, so
        // repeated clicks on save or submit do not start overlapping operations.
        SaveCmd = new AsyncRelayCommand(validateSaveData);
        SubmitCmd = new AsyncRelayCommand(submitData);
        
        ClearCmd = new RelayCommand(() => clearContent(true));
        FindFarmCmd = new RelayCommand(() => findFarm());
        DownloadTemplateCmd = new RelayCommand(() => downloadTemplate());
        UploadTemplateCmd = new RelayCommand(() => uploadTemplate());

        GridDoubleTappedHandler = (sender, e) => GridDoubleTapped(sender, e);
        KeyHandler = (sender, e) => InputKeyHandler(sender, e);

        AutoSuggestBoxChanged = (sender, e) => InputAutoSuggestBoxChanged(sender, e);
        RaceChanged = (sender, e) => InputRaceChanged(sender, e);
        RaceKeyDown = (sender, e) => InputRaceKeyDown(sender, e);
        CalendarKeyDown = (sender, e) => InputCalendarKeyDown(sender, e);

        LostFocus = (sender, e) => LostFocusmethod(sender, e);
        GotFocus = (sender, e) => GotFocusmethod(sender, e);
        
        // The lambda only flips the bound flag; the date picker itself reacts through binding.
        OpenCalendarCmd = new RelayCommand(() => IsDatePickerOpen = true);
        
        // init chbKeepRace
        bool bParsedValue = false;
        // The key is the login name followed by AddRaceSettings, e.g. login "abc" gives
        // "abcAddRaceSettings". TryParse leaves the value false when the setting is missing or not
        // "true"/"false", so the checkbox starts unchecked in that case.
        Boolean.TryParse(Utils.getLocalSettingsValue($"{AppDataDAO.Instance.loginName}AddRaceSettings"), out bParsedValue);
        ChbKeepRace = bParsedValue;
    }

    /// <summary>
    /// Builds the table used to validate the form. possibleValues are captured at call time, namely
    /// InputDate, InputData.CrhzType, the farm id and farmPrefix, so the method must be called
    /// again after any of them changes. InputData is dereferenced and must not be null. A null
    /// CrhzType becomes an empty string both through Nullable.ToString and through the explicit
    /// HasValue test below, e.g. CrhzType 2 gives { "2", "3" } while null gives { "", "3" }.
    /// </summary>
    private void fillValidationFields(string farmPrefix, bool bValidateBrookerFarm)
    {
        validationFields = new Dictionary<string, ValidationStruc>();

        validationFields.Add("InputDate", new ValidationStruc
        {
            visibilityFieldName = "ReportDateVisibility",
            valueFieldName = "InputDate",
            foregroundFieldName = "InputDateForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationMissingDateValue",
            bSetValueInError = true,
            possibleValues = new List<object> { false }
        });

        // The birth date is checked against the report date held in InputDate at the moment this
        // table is built.
        validationFields.Add("InputDatNarod", new ValidationStruc
        {
            visibilityFieldName = "InputsNarodVisibility",
            valueFieldName = "InputDatNarod",
            foregroundFieldName = "InputDatNarodForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationNarodDatValueOV",
            bSetValueInError = true,
            possibleValues = new List<object> { InputDate }
        });

        // No possibleValues, so the validator sees only the field value itself.
        validationFields.Add("InputDatUhynu", new ValidationStruc
        {
            visibilityFieldName = "InputsUhynVisibility",
            valueFieldName = "InputDatUhynu",
            foregroundFieldName = "InputDateUhynForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationMissingDateValueNo7Day",
            bSetValueInError = true
        });

        // The same validator and the same { CrhzType, "3" } list are used again for the blood
        // combo further down.
        validationFields.Add("ReportType", new ValidationStruc
        {
            visibilityFieldName = "InputsTypeVisibility",
            valueFieldName = "InputTypeSelected",
            foregroundFieldName = "InputTypeForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationReportType",
            bSetValueInError = false,
            possibleValues = new List<object> { InputData.CrhzType.ToString(), "3" }
        });

        validationFields.Add("InputState", new ValidationStruc
        {
            visibilityFieldName = "InputsStateVisibility",
            valueFieldName = "InputState",
            foregroundFieldName = "InputStateForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationCountryValue",
            bSetValueInError = true
        });

        // Shares its validator and farmPrefix argument with InputFarm, but with bSetValueInError
        // false where InputFarm uses true.
        validationFields.Add("InputExportFarm", new ValidationStruc
        {
            visibilityFieldName = "InputsExportFarmVisibility",
            valueFieldName = "InputExportFarm",
            foregroundFieldName = "InputExportFarmForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationFarmValue",
            possibleValues = new List<object> { farmPrefix },
            bSetValueInError = false
        });

        // Receives the logged-in farm id and the report type as strings, so the animal code is
        // judged against both.
        validationFields.Add("InputAnimal", new ValidationStruc
        {
            visibilityFieldName = "AnimalGridVisibility",
            valueFieldName = "InputAnimal",
            foregroundFieldName = "InputAnimalForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationAnimalCodeOV",
            bSetValueInError = true,
            possibleValues = new List<object>
            {
                AppDataDAO.Instance.farmId.ToString(),
                InputData.CrhzType.HasValue ? InputData.CrhzType.Value.ToString() : ""
            }
        });

        validationFields.Add("InputFarm", new ValidationStruc
        {
            visibilityFieldName = "InputsFarmVisibility",
            valueFieldName = "InputFarm",
            foregroundFieldName = "InputFarmForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationFarmValue",
            bSetValueInError = true,
            possibleValues = new List<object> { farmPrefix }
        });

        validationFields.Add("InputZameranie", new ValidationStruc
        {
            visibilityFieldName = "InputsZameranieVisibility",
            valueFieldName = "InputBearingSelected",
            foregroundFieldName = "InputsZameranieForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationOVZameranie",
            bSetValueInError = true
        });

        // The whole race and blood pair is tied to one grid visibility, InputsGridVisibility.
        validationFields.Add("InputRace", new ValidationStruc
        {
            visibilityFieldName = "InputsGridVisibility",
            valueFieldName = "InputRace1",
            foregroundFieldName = "InputRaceForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationMissingTextValue",
            bSetValueInError = true
        });

        validationFields.Add("InputBlood", new ValidationStruc
        {
            visibilityFieldName = "InputsGridVisibility",
            valueFieldName = "InputBloodSelected",
            foregroundFieldName = "InputBloodForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationReportType",
            bSetValueInError = false,
            possibleValues = new List<object> { InputData.CrhzType.ToString(), "3" }
        });

        // The broker farm is validated only when the caller asks for it; when false, its key is
        // never added.
        if (bValidateBrookerFarm)
        {
            // The key is spelled InputBookerFarm, so any lookup by key has to use this exact
            // spelling.
            validationFields.Add("InputBookerFarm", new ValidationStruc
            {
                visibilityFieldName = "InputsBrookerFarmVisibility",
                valueFieldName = "InputBrookerFarm",
                foregroundFieldName = "InputBrookerFarmForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationBrookerFarmValue",
                bSetValueInError = true,
                possibleValues = new List<object> { "E|O" }
            });
        }
    }
    
    private void GoBack()
    {
        try
        {
            // Navigates only when the back stack has an entry; otherwise the call does nothing.
            if (actFrame.CanGoBack)
            {
                //Not cashed when going back to previous page
                cacheMode = NavigationCacheMode.Disabled;
                actFrame.GoBack();
            }
        }
        catch (Exception e)
        {
            // Failures are logged with the full exception text and message, and the user stays on
            // the current page.
            LogMessage.Instance.SaveLogMessage("Error", $"CreateOvCRHZViewModel.GoBack: {e.ToString()}", e.Message);
        }
    }

    private void findFarm()
    {
        try
        {
            // The view model's own type name becomes the navigation parameter, letting the farm
            // lookup page know which form opened it.
            string vmSource = GetType().Name;
            actFrame.Navigate(typeof(FarmySR), vmSource);
        }
        catch (Exception e)
        {
            // Navigation failures are logged in the same form as in GoBack and are not rethrown.
            LogMessage.Instance.SaveLogMessage("Error", $"CreateOvCRHZViewModel.findFarm: {e.ToString()}", e.Message);
        }
    }


}
