/*
 * Drives a WinUI form for entering pig register moves and sending them as CRHZ reports. Assigning
 * InputData runs fillConstants, which resets the form, lays it out for InputData.CrhzType (0 to
 * 4), loads the grid and, last, loads the move codes. Picking a code runs typeChanged, which opens
 * inputs and rebuilds validationFields; the date, category, OS number and farm setters then keep
 * patching the parameters in those entries. Save validates the visible fields through validator
 * classes created by reflection, builds a PigRegisterDetail and stores it in the local DAO and in
 * the grid. Submit saves where the type allows it, then uploads the grid rows that have a move
 * code as XML reports, or for type 4 confirms existing reports, each after a grid card code
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using XAct;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using static winreg.Helpers.Utils;
using winreg.Helpers.Validators;
using winreg.Model;
using winreg.Model.Enum;
using winreg.Model.Interface;
using winreg.Services;

namespace winreg.ViewModel;


/// <summary>
/// Every setter goes through ObservableObject.SetProperty, so bound controls refresh on change.
/// Several property names also appear as strings in validationFields and AutosuggestDAOPair and are
/// looked up with reflection. If such a property is renamed, those lookups return null, and the
/// matching validation or autosuggest write is then skipped or reads null without any error.
/// </summary>
internal class CreatePigCRHZViewModel : ObservableObject
{
    #region Commands
    /// <summary>
    /// Bound from the view. The constructor wraps each one in a RelayCommand that calls one private
    /// method and has no CanExecute, so the buttons are switched only through the Btn...Visibility
    /// and ContentEnabled properties.
    /// </summary>
    public ICommand GoBackCmd { get; }
    public ICommand CloseMessageCmd { get; }
    public ICommand SaveCmd { get; }
    public ICommand SubmitCmd { get; }
    public ICommand ClearCmd { get; }
    public ICommand FindFarmCmd { get; }
    #endregion

    #region EventHandlers
    /// <summary>
    /// Delegates the view attaches to control events. Each one forwards to a private method of this
    /// class.
    /// </summary>
    public DoubleTappedEventHandler GridDoubleTappedHandler { get; }
    public KeyEventHandler KeyHandler { get; }
    public RoutedEventHandler LostFocus { get; }
    public TypedEventHandler<AutoSuggestBox, AutoSuggestBoxTextChangedEventArgs> AutoSuggestBoxChanged { get; }
    #endregion

    #region Private Variables
    /// <summary>
    /// Validation rules keyed by a logical name. fillValidationFields rebuilds them from scratch on
    /// every type selection that has a non-empty tag. The field stays null until the first such
    /// selection; validateInputs then throws inside its try and returns false.
    /// </summary>
    private Dictionary<string, ValidationStruc> validationFields;
    /// <summary>
    /// Grid row loaded into the inputs by fillInputs. saveData copies its registerPage and
    /// registerRow onto the new row, so the DAO stores it in the same slot. typeChanged uses it to
    /// allow editing for type 2 and to skip the source-category swap for rows that already have a
    /// move code. saveData, submitData and fillConstants clear it.
    /// </summary>
    private PigRegisterDetail editedRow;
    /// <summary>
    /// Colour strings for the input labels. validateInputs writes "#000000" when a field's
    /// validator passes and "#CC0000" when it fails, through the property named in the validation
    /// entry.
    /// </summary>
    private string _inputDateForeground = "#000000";
    private string _inputTypeForeground = "#000000";
    private string _inputCategoryForeground = "#000000";
    private string _inputCountForeground = "#000000";
    private string _inputStateForeground = "#000000";
    private string _inputFarmForeground = "#000000";
    private string _inputBrookerFarmForeground = "#000000";
    private string _inputOsNumberForeground = "#000000";
    private string _inputSelfOsNumberForeground = "#000000";

    /// <summary>
    /// Backing fields for the bound inputs. Most setters run a change hook before storing; the hook
    /// gets the new value as a parameter while the field still holds the old one.
    /// </summary>
    private DateTime _inputDate;
    private ComboBoxItem _inputTypeSelected;
    /// <summary>
    /// _inputFromCategory is not bound. For type 1 codes with hideSucklerDairy set, typeChanged
    /// stores here the category that was selected before it switched the combo, and
    /// preparePigAnimal writes it as fromAnimalCategory. typeChanged and fillConstants reset it to
    /// null.
    /// </summary>
    private ComboBoxItem _inputFromCategory;
    private ComboBoxItem _inputCategory;
    private int _inputCategoryIndex;
    private string _inputCount;
    private string _inputState;
    private string _inputFarm;
    private string _selectedFarmName;
    private string _inputOsNumber;
    private string _inputSelfOsNumber;
    private string _inputBrookerFarm;

    /// <summary>
    /// All input areas and buttons start collapsed. fillConstants opens them per CrhzType and
    /// typeChanged per move code. validateInputs only runs validators whose visibility property is
    /// Visible, so hiding a field also switches off its check.
    /// </summary>
    private Visibility _messageTextVisible = Visibility.Collapsed;
    private Visibility _btnSaveVisibility = Visibility.Collapsed;
    private Visibility _btnSubmitVisibility = Visibility.Collapsed;
    private Visibility _btnClearVisibility = Visibility.Collapsed;
    private Visibility _reportDateVisibility = Visibility.Collapsed;
    private Visibility _inputsTypeVisibility = Visibility.Collapsed;
    private Visibility _inputsCategoryVisibility = Visibility.Collapsed;
    private Visibility _inputsCountVisibility = Visibility.Collapsed;
    private Visibility _inputsStateVisibility = Visibility.Collapsed;
    private Visibility _inputsFarmVisibility = Visibility.Collapsed;
    private Visibility _inputsOsNumberVisibility = Visibility.Collapsed;
    private Visibility _inputsSelfOsNumberVisibility = Visibility.Collapsed;
    private Visibility _inputsBrookerFarmVisibility = Visibility.Collapsed;
    /// <summary>
    /// fillConstants switches the OS number and category off and sets the type combo per CrhzType.
    /// Only type 0 enables all three from the start.
    /// </summary>
    private bool _inputsTypeEnabled = false;
    private bool _inputCategoryEnabled = false;
    private bool _inputOsNumberEnabled = false;

    /// <summary>
    /// Navigation frame from setFrame, used by GoBack and findFarm. A call made before setFrame
    /// throws inside their try and is only logged.
    /// </summary>
    private Frame actFrame;

    private bool _contentEnabled;
    private string _messageText = "";
    private string _messageBackground = "#FFFFFFFF";

    /// <summary>
    /// Initial caption. fillConstants sets it for types 0 to 3, while type 4 keeps whatever caption
    /// the property held before.
    /// </summary>
    private string _submitButtonText = "Uložiť a Odoslať";

    /// <summary>
    /// The request that drives the whole form. Its CrhzType picks the layout and flow (0 to 4),
    /// AnimalIds carries the selected grid keys, and SpeciesCode filters the move codes.
    /// </summary>
    private CRHZCreateReportData _inputData;
    /// <summary>
    /// Stored by setNavigationCacheMode and set to Disabled by GoBack.
    /// </summary>
    private NavigationCacheMode cacheMode;
    /// <summary>
    /// Owner element passed to every ModalView dialog in submitPigReport and sendPigReport. It must
    /// be set through setFrameworkElement before Submit is used.
    /// </summary>
    private FrameworkElement frameworkElement;

    /// <summary>
    /// Move codes currently offered in the type combo, loaded by fillMoveCodes. Each combo item
    /// carries its code's id as Tag. typeChanged and preparePigAnimal find the chosen code by
    /// comparing that Tag with id.ToString().
    /// </summary>
    private List<MessageCodesData> listActions;
    #endregion Private variables

    #region Observable
    /// <summary>
    /// Items for the type combo. fillMoveCodes always puts a blank item with an empty Tag at index
    /// 0, and clearContent(true) selects it to reset the form.
    /// </summary>
    private List<ComboBoxItem> _reportTypeItems;
    /// <summary>
    /// Category items, with the category code as Tag. Many members index this list with
    /// InputCategoryIndex, so fillCategories must fill it before a type or a row is chosen.
    /// </summary>
    private List<ComboBoxItem> _inputCategorySource;

    private List<string> _inputStateSource;
    private List<string> _inputFarmSource;
    private List<string> _inputSelfOsNumberSource;
    private List<string> _inputBrookerFarmSource;

    private ObservableCollection<PigRegisterDetail> _pigRegister;
    /// <summary>
    /// Maps an AutoSuggestBox x:Name to two things: the DAO type created by reflection for its
    /// suggestions, and the property set when a single suggestion matches. Type.GetType with a
    /// namespace-qualified name and no assembly name only finds types in the calling assembly or
    /// the core library, so these DAO classes must live in this assembly. Only the state box sets
    /// MinMatchinCharCount, so only it fills itself from a prefix.
    /// </summary>
    private Dictionary<string, DAOPairStruct> AutosuggestDAOPair = new Dictionary<string, DAOPairStruct>()
        {
            { "txtState", new DAOPairStruct() { DAOClassName = "winreg.Helpers.DAO.CountriesDAO", ValueFieldName = "InputState", MinMatchinCharCount = 2} },
            { "txtFarmId", new DAOPairStruct() { DAOClassName = "winreg.Helpers.DAO.FarmySRDAO", ValueFieldName = "InputFarm"} },
            { "txtBrookerFarmId", new DAOPairStruct() { DAOClassName = "winreg.Helpers.DAO.FarmySRDAO", ValueFieldName = "InputBrookerFarm"} },
            { "txtSelfOsNumber", new DAOPairStruct() { DAOClassName = "winreg.Helpers.DAO.PigAnimalsDAO", ValueFieldName = "InputSelfOsNumber"} },
        };

    /// <summary>
    /// The label colours are set only from inside this class, mostly by validateInputs through
    /// reflection on the names stored in validationFields.
    /// </summary>
    public string InputDateForeground
    {
        get => _inputDateForeground;
        private set => this.SetProperty(ref _inputDateForeground, value);
    }
    public string InputTypeForeground
    {
        get => _inputTypeForeground;
        private set => this.SetProperty(ref _inputTypeForeground, value);
    }
    public string InputCategoryForeground
    {
        get => _inputCategoryForeground;
        private set => this.SetProperty(ref _inputCategoryForeground, value);
    }
    public string InputCountForeground
    {
        get => _inputCountForeground;
        private set => this.SetProperty(ref _inputCountForeground, value);
    }
    public string InputStateForeground
    {
        get => _inputStateForeground;
        private set => this.SetProperty(ref _inputStateForeground, value);
    }
    public string InputFarmForeground
    {
        get => _inputFarmForeground;
        private set => this.SetProperty(ref _inputFarmForeground, value);
    }
    public string InputBrookerFarmForeground
    {
        get => _inputBrookerFarmForeground;
        private set => this.SetProperty(ref _inputBrookerFarmForeground, value);
    }
    public string InputOsNumberForeground
    {
        get => _inputOsNumberForeground;
        private set => this.SetProperty(ref _inputOsNumberForeground, value);
    }
    public string InputSelfOsNumberForeground
    {
        get => _inputSelfOsNumberForeground;
        private set => this.SetProperty(ref _inputSelfOsNumberForeground, value);
    }

    public DateTime InputDate
    {
        get => _inputDate;
        // When the CEHZ URL does not contain "test", an earlier date is raised to a fixed minimum
        // before dateChanged runs. The validators, the saved eventDate and the bound picker then
        // all see the raised value. With a test URL any date is kept.
        set
        {
            if (!ApiHelper.getCehzUrl().Contains("test"))
            {
                if (value < new DateTime(2024, 7, 1))
                {
                    value = new DateTime(2024, 7, 1);
                }
            }
            dateChanged(value);
            this.SetProperty(ref _inputDate, value);
        }
    }
    public ComboBoxItem InputTypeSelected
    {
        get => _inputTypeSelected;
        // typeChanged runs before the new item is stored, so during that call InputTypeSelected
        // still returns the old item and the method must work from its parameter. Assigning the
        // same item again still reruns typeChanged, because the hook does not depend on
        // SetProperty reporting a change.
        set
        {
            typeChanged(value);
            this.SetProperty(ref _inputTypeSelected, value);
        }
    }
    public ComboBoxItem InputCategory
    {
        get => _inputCategory;
        set
        {
            // A null value skips categoryChanged. fillInputs relies on this to clear the combo
            // before selecting again, so that the next assignment is a real change and raises
            // PropertyChanged.
            if (value != null) categoryChanged(value.Tag.ToString());
            this.SetProperty(ref _inputCategory, value);
        }
    }
    public int InputCategoryIndex
    {
        get => _inputCategoryIndex;
        set
        {
            // An index of -1, which a cleared combo reports, only stores the index. Any other
            // value selects the item from InputCategorySource, which already runs categoryChanged
            // through InputCategory, and then calls categoryChanged again with the same tag. An
            // index past the end of the list throws ArgumentOutOfRangeException.
            if (value > -1)
            {
                InputCategory = InputCategorySource[value];
                categoryChanged(InputCategorySource[value].Tag.ToString());
            }
            this.SetProperty(ref _inputCategoryIndex, value);
        }
    }
    public string InputCount
    {
        get => _inputCount;
        set
        {
            // countChanged blanks any text that int.TryParse rejects, so the field only holds
            // parseable text or "". For example, "12" stays "12", while "1a" and "2.5" become "".
            countChanged(ref value);
            this.SetProperty(ref _inputCount, value);
        }
    }
    public string InputState
    {
        get => _inputState;
        set
        {
            // stateChanged upper-cases the text before it is stored; null stays null.
            stateChanged(ref value);
            this.SetProperty(ref _inputState, value);
        }
    }
    public string InputFarm
    {
        get => _inputFarm;
        set
        {
            // farmChanged gets the text as typed and does its farm lookup and label update with
            // it. Only after that is the stored value upper-cased. Null is stored as null.
            farmChanged(ref value);
            this.SetProperty(ref _inputFarm, value == null ? value : value.ToUpper());
        }
    }
    public string SelectedFarmName
    {
        get => _selectedFarmName;
        set
        {
            this.SetProperty(ref _selectedFarmName, value);
        }
    }
    public string InputOsNumber
    {
        // Reads always strip spaces and turn null into "", while the backing field keeps what was
        // assigned. Code that calls Replace on InputOsNumber therefore never meets null.
        get 
        {
            if (!string.IsNullOrEmpty(_inputOsNumber))
            {
                return _inputOsNumber.Replace(" ", string.Empty);
            }
            return "";
        }
        set
        {
            this.SetProperty(ref _inputOsNumber, value);
        }
    }
    public string InputSelfOsNumber
    {
        get => _inputSelfOsNumber;
        set
        {
            // osNumberChanged patches the validation parameters with the new number before it is
            // stored.
            osNumberChanged(value);
            this.SetProperty(ref _inputSelfOsNumber, value);
        }
    }
    public string InputBrookerFarm
    {
        get => _inputBrookerFarm;
        set => this.SetProperty(ref _inputBrookerFarm, value);
    }

    public Visibility MessageTextVisible
    {
        get => _messageTextVisible;
        set => this.SetProperty(ref _messageTextVisible, value);
    }
    /// <summary>
    /// Button visibilities are set only by fillConstants and typeChanged. The Submit button also
    /// requires AppDataDAO to report online mode and an unexpired licence.
    /// </summary>
    public Visibility BtnSaveVisibility
    {
        get => _btnSaveVisibility;
        private set => this.SetProperty(ref _btnSaveVisibility, value);
    }
    public Visibility BtnSubmitVisibility
    {
        get => _btnSubmitVisibility;
        private set => this.SetProperty(ref _btnSubmitVisibility, value);
    }
    public Visibility BtnClearVisibility
    {
        get => _btnClearVisibility;
        private set => this.SetProperty(ref _btnClearVisibility, value);
    }
    public Visibility ReportDateVisibility
    {
        get => _reportDateVisibility;
        private set => this.SetProperty(ref _reportDateVisibility, value);
    }
    public Visibility InputsTypeVisibility
    {
        get => _inputsTypeVisibility;
        private set => this.SetProperty(ref _inputsTypeVisibility, value);
    }
    public Visibility InputsCategoryVisibility
    {
        get => _inputsCategoryVisibility;
        private set => this.SetProperty(ref _inputsCategoryVisibility, value);
    }
    public Visibility InputsCountVisibility
    {
        get => _inputsCountVisibility;
        private set => this.SetProperty(ref _inputsCountVisibility, value);
    }
    public Visibility InputsStateVisibility
    {
        get => _inputsStateVisibility;
        private set => this.SetProperty(ref _inputsStateVisibility, value);
    }
    public Visibility InputsFarmVisibility
    {
        get => _inputsFarmVisibility;
        private set => this.SetProperty(ref _inputsFarmVisibility, value);
    }
    public Visibility InputsOsNumberVisibility
    {
        get => _inputsOsNumberVisibility;
        private set => this.SetProperty(ref _inputsOsNumberVisibility, value);
    }
    public Visibility InputsSelfOsNumberVisibility
    {
        get => _inputsSelfOsNumberVisibility;
        private set => this.SetProperty(ref _inputsSelfOsNumberVisibility, value);
    }
    public Visibility InputsBrookerFarmVisibility
    {
        get => _inputsBrookerFarmVisibility;
        private set => this.SetProperty(ref _inputsBrookerFarmVisibility, value);
    }
    public bool InputsTypeEnabled
    {
        get => _inputsTypeEnabled;
        private set => this.SetProperty(ref _inputsTypeEnabled, value);
    }
    public bool InputCategoryEnabled
    {
        get => _inputCategoryEnabled;
        private set => this.SetProperty(ref _inputCategoryEnabled, value);
    }
    public bool InputOsNumberEnabled
    {
        get => _inputOsNumberEnabled;
        private set => this.SetProperty(ref _inputOsNumberEnabled, value);
    }

    /// <summary>
    /// False while a message panel or a grid-card dialog is showing. setMessage turns it off;
    /// CloseMessage, submitPigReport and sendPigReport turn it back on.
    /// </summary>
    public bool ContentEnabled
    {
        get => _contentEnabled;
        set => this.SetProperty(ref _contentEnabled, value);
    }
    public string MessageText
    {
        get => _messageText;
        set => this.SetProperty(ref _messageText, value);
    }
    /// <summary>
    /// Background colour of the message panel, chosen by setMessage from the message type.
    /// </summary>
    public string MessageBackround
    {
        get => _messageBackground;
        set => this.SetProperty(ref _messageBackground, value);
    }

    public CRHZCreateReportData InputData
    {
        get => _inputData;
        set
        {
            // fillConstants runs after every assignment, even when the same object is assigned
            // again and SetProperty reports no change. Assigning InputData again therefore resets
            // the whole form.
            this.SetProperty(ref _inputData, value);
            fillConstants();
        }
    }

    /// <summary>
    /// These three setters store view objects for later use by navigation and dialogs. Nothing in
    /// this class checks that they were called.
    /// </summary>
    public void setNavigationCacheMode(NavigationCacheMode _cacheMode)
    {
        cacheMode = _cacheMode;
    }
    public void setFrame(Frame _frame)
    {
        actFrame = _frame;
    }

    public void setFrameworkElement(FrameworkElement _frameworkElement)
    {
        frameworkElement = _frameworkElement;
    }
    public List<ComboBoxItem> InputTypeItems
    {
        get => _reportTypeItems;
        private set => SetProperty(ref _reportTypeItems, value);
    }
    public List<ComboBoxItem> InputCategorySource
    {
        get => _inputCategorySource;
        private set => SetProperty(ref _inputCategorySource, value);
    }
    public List<string> InputStateSource
    {
        get => _inputStateSource;
        private set => SetProperty(ref _inputStateSource, value);
    }
    public List<string> InputFarmSource
    {
        get => _inputFarmSource;
        private set => SetProperty(ref _inputFarmSource, value);
    }
    public List<string> InputSelfOsNumberSource
    {
        get => _inputSelfOsNumberSource;
        private set => SetProperty(ref _inputSelfOsNumberSource, value);
    }
    public List<string> InputBrookerFarmSource
    {
        get => _inputBrookerFarmSource;
        private set => SetProperty(ref _inputBrookerFarmSource, value);
    }
    /// <summary>
    /// Rows shown in the grid. The collection is null until a row is saved or a grid is loaded.
    /// Most updates replace the whole collection instead of changing it in place, so the binding
    /// sees a new instance.
    /// </summary>
    public ObservableCollection<PigRegisterDetail> PigRegister
    {
        get => _pigRegister;
        private set => SetProperty(ref _pigRegister, value);
    }
    public string SubmitButtonText
    {
        get => _submitButtonText;
        private set => SetProperty(ref _submitButtonText, value);
    }
    #endregion Observable

    #region Constructor
    /// <summary>
    /// Only wires commands and handlers; no data is loaded until InputData is assigned.
    /// </summary>
    public CreatePigCRHZViewModel()
    {
        GoBackCmd = new RelayCommand(() => GoBack());
        CloseMessageCmd = new RelayCommand(() => CloseMessage());
        SaveCmd = new RelayCommand(() => validateSaveData());
        SubmitCmd = new RelayCommand(() => submitData());
        ClearCmd = new RelayCommand(() => clearContent(true));
        FindFarmCmd = new RelayCommand(() => findFarm());
        GridDoubleTappedHandler = (sender, e) => GridDoubleTapped(sender, e);
        KeyHandler = (sender, e) => InputKeyHandler(sender, e);
        AutoSuggestBoxChanged = (sender, e) => InputAutoSuggestBoxChanged(sender, e);
        LostFocus = (sender, e) => LostFocusmethod(sender, e);
    }
    #endregion Constructor

    #region Figma method

    /// <summary>
    /// Rebuilds validationFields for the chosen move code. Each entry names the visibility property
    /// that enables it, the value property it checks, the colour property it sets, the validator
    /// type created by reflection, whether a failing value is reset, and extra parameters for the
    /// validator. Entries for hidden fields are added too, but validateInputs skips them. The
    /// method reads InputCategorySource at InputCategoryIndex, which throws if the categories were
    /// not loaded.
    /// </summary>
    private void fillValidationFields(bool bValidatePigInit, string farmPrefix, bool bValidateBrookerFarm, bool bValidateInitExist)
    {
        validationFields = new Dictionary<string, ValidationStruc>();
        // Pig init codes check the date against the animal in InputSelfOsNumber and the current
        // category. Other codes only require a date, with InputFarm as the parameter; farmChanged
        // replaces that parameter for type 1.
        if (bValidatePigInit)
        {
            validationFields.Add("InputDate", new ValidationStruc()
            {
                visibilityFieldName = "ReportDateVisibility",
                valueFieldName = "InputDate",
                foregroundFieldName = "InputDateForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationDatePigInit",
                bSetValueInError = true,
                possibleValues = new List<object> { InputSelfOsNumber, InputCategorySource[InputCategoryIndex].Tag.ToString()}
            });
        }
        else
        {
            validationFields.Add("InputDate", new ValidationStruc()
            {
                visibilityFieldName = "ReportDateVisibility",
                valueFieldName = "InputDate",
                foregroundFieldName = "InputDateForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationMissingDateValue",
                bSetValueInError = true,
                possibleValues = new List<object> { InputFarm }
            });
        }
        // The move code combo must hold a real item. bSetValueInError is false, so a failing
        // selection is coloured red but not reset.
        validationFields.Add("ReportType", new ValidationStruc()
        {
            visibilityFieldName = "InputsTypeVisibility",
            valueFieldName = "InputTypeSelected",
            foregroundFieldName = "InputTypeForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationComboBoxItem",
            bSetValueInError = false
        });

        // Set for operation code 76. It adds a second check on the same combo, under another key,
        // that gets the OS number with spaces removed and the category. categoryChanged and
        // osNumberChanged later replace its parameters with three values, adding the date.
        if (bValidateInitExist)
        {
            validationFields.Add("ReportTypeInit", new ValidationStruc()
            {
                visibilityFieldName = "InputsTypeVisibility",
                valueFieldName = "InputTypeSelected",
                foregroundFieldName = "InputTypeForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationPigInitExists",
                bSetValueInError = false,
                possibleValues = new List<object> { InputOsNumber.Replace(" ", string.Empty), InputCategorySource[InputCategoryIndex].Tag.ToString() }
            });
        }
        // A category must be chosen; a failing value is reset to the validator's default.
        validationFields.Add("InputCategory", new ValidationStruc()
        {
            visibilityFieldName = "InputsCategoryVisibility",
            valueFieldName = "InputCategory",
            foregroundFieldName = "InputCategoryForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationComboBoxItem",
            bSetValueInError = true
        });
        // For type 1 without the init-exists check, CRHZValidationPigCount checks the count
        // against stock, using the OS number, the source category and the date. The source
        // category is _inputFromCategory when typeChanged swapped categories. dateChanged and
        // categoryChanged rebuild this list. In every other case the count only has to be a whole
        // number.
        if (InputData.CrhzType.HasValue)
        {
            if (InputData.CrhzType.Value == 1 && !bValidateInitExist)
            {
                validationFields.Add("InputsCount", new ValidationStruc()
                {
                    visibilityFieldName = "InputsCountVisibility",
                    valueFieldName = "InputCount",
                    foregroundFieldName = "InputCountForeground",
                    validationClassName = "winreg.Helpers.Validators.CRHZValidationPigCount",
                    bSetValueInError = true,
                    possibleValues = new List<object>
                    {InputOsNumber.Replace(" ", string.Empty),
                    _inputFromCategory == null ? InputCategorySource[InputCategoryIndex].Tag.ToString() : _inputFromCategory.Tag.ToString(),
                    InputDate.ToString()}
                });
            }
            else
            {
                validationFields.Add("InputsCount", new ValidationStruc()
                {
                    visibilityFieldName = "InputsCountVisibility",
                    valueFieldName = "InputCount",
                    foregroundFieldName = "InputCountForeground",
                    validationClassName = "winreg.Helpers.Validators.CRHZValidationMissingIntegerValue",
                    bSetValueInError = true
                });
            }
        }
        else
        {
            validationFields.Add("InputsCount", new ValidationStruc()
            {
                visibilityFieldName = "InputsCountVisibility",
                valueFieldName = "InputCount",
                foregroundFieldName = "InputCountForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationMissingIntegerValue",
                bSetValueInError = true
            });
        }

        // The state is checked as a country value. The entry exists for every code but only runs
        // while the state area is visible.
        validationFields.Add("InputState", new ValidationStruc()
        {
            visibilityFieldName = "InputsStateVisibility",
            valueFieldName = "InputState",
            foregroundFieldName = "InputStateForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationCountryValue",
            bSetValueInError = true
        });
        // The farm validator gets the selected code's farmPrefix. That is "K" or "B" for incoming
        // codes, as filtered in fillMoveCodes, or an empty string.
        validationFields.Add("InputFarm", new ValidationStruc()
        {
            visibilityFieldName = "InputsFarmVisibility",
            valueFieldName = "InputFarm",
            foregroundFieldName = "InputFarmForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationFarmValue",
            bSetValueInError = true,
            possibleValues = new List<object> { farmPrefix }
        });
        // Added only when showState or a PA code asks for the broker farm. The validator receives
        // the pattern string "E|O".
        if (bValidateBrookerFarm)
        {
            validationFields.Add("InputBookerFarm", new ValidationStruc()
            {
                visibilityFieldName = "InputsBrookerFarmVisibility",
                valueFieldName = "InputBrookerFarm",
                foregroundFieldName = "InputBrookerFarmForeground",
                validationClassName = "winreg.Helpers.Validators.CRHZValidationBrookerFarmValue",
                bSetValueInError = true,
                possibleValues = new List<object> { "E|O" }
            });
        }
        // Both OS number fields use the same validator, but only the explicit one is reset when it
        // fails.
        validationFields.Add("InputOsNumber", new ValidationStruc()
        {
            visibilityFieldName = "InputsOsNumberVisibility",
            valueFieldName = "InputOsNumber",
            foregroundFieldName = "InputOsNumberForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationRegOsNumberValue",
            bSetValueInError = true
        });
        validationFields.Add("InputSelfOsNumber", new ValidationStruc()
        {
            visibilityFieldName = "InputsSelfOsNumberVisibility",
            valueFieldName = "InputSelfOsNumber",
            foregroundFieldName = "InputSelfOsNumberForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationRegOsNumberValue",
            bSetValueInError = false
        });
    }
    /// <summary>
    /// Chooses the panel colour in setMessage. Info and any value without its own case share the
    /// default colour.
    /// </summary>
    private enum EMessageTypes
    {
        Info = 0,
        Warning = 1,
        Error = 2,
    }
    /// <summary>
    /// Because this is a struct, an entry read from validationFields is a copy. The change handlers
    /// must store it back after editing possibleValues, or the change is lost.
    /// </summary>
    private struct ValidationStruc
    {
        public string visibilityFieldName;
        public string valueFieldName;
        public string foregroundFieldName;
        public string validationClassName;
        public bool bSetValueInError;
        public List<object> possibleValues;
    }

    /// <summary>
    /// Navigates back only when the frame has history; with no history nothing happens. Any
    /// exception, for example one raised before setFrame was called, is logged and swallowed.
    /// </summary>
    private void GoBack()
    {
        try
        {
            if (actFrame.CanGoBack)
            {
                cacheMode = NavigationCacheMode.Disabled;
                actFrame.GoBack();
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.GoBack: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// Opens the farm list page and passes this view model's type name as the navigation parameter.
    /// </summary>
    private void findFarm()
    {
        try
        {
            string pageFrom = this.GetType().Name;
            actFrame.Navigate(typeof(winreg.Pages.Ciselniky.FarmySR), pageFrom);
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.findFarm: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// The selected item may be of another type or null. fillInputs ignores null, so a double tap
    /// with nothing selected does nothing.
    /// </summary>
    private void GridDoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
    {
        PigRegisterDetail data = ((CommunityToolkit.WinUI.UI.Controls.DataGrid)sender).SelectedItem as PigRegisterDetail;
        fillInputs(data);
    }
    /// <summary>
    /// Loads a grid row into the inputs for editing, in a fixed order. The move codes are loaded
    /// first so that the row's code exists in InputTypeItems. Then the type is selected, which runs
    /// typeChanged and clears the other inputs through clearContent(false). Only after that are the
    /// category, count, state and farms written.
    /// </summary>
    private void fillInputs(PigRegisterDetail item)
    {
        if (item != null)
        {
            editedRow = item;
            // Move direction used to load the codes. It is "O" for type 1, otherwise the Typ of
            // the row's own code, and "P" when the row has no code or its code is not found.
            string moveType = "P";
            MessageCodesData messageItem = null;
            if (!string.IsNullOrEmpty(item.moveCode))
            {
                messageItem = winreg.Helpers.DAO.MessageCodesDAO.getMessageCodeBySpecAndCode(2, item.moveCode, item.farmCode, item.regNrMoveFarm);
            }
            if (InputData.CrhzType == 1)
            {
                moveType = "O";
            }
            else if (messageItem != null)
            {
                moveType = messageItem.Typ;
            }
            // For type 1 the OS number comes from the row and cannot be edited. It survives
            // typeChanged because clearContent keeps it for that type.
            InputOsNumber = item.regNr.Replace(" ", string.Empty);
            if (InputData.CrhzType == 1)
            {
                InputOsNumberEnabled = false;
                InputsOsNumberVisibility = Visibility.Visible;
            }
            fillMoveCodes(moveType, false);

            // Selects the combo item whose Tag is the found code's id. If no item matches, Find
            // returns null and the type is cleared.
            if (InputTypeItems != null && messageItem != null)
            {
                ComboBoxItem typeItem = InputTypeItems.Find(t => t.Tag.ToString() == messageItem.id.ToString());
                InputTypeSelected = typeItem;
            }

            // If the row's category is not in the list, FindIndex gives -1, the indexer throws
            // ArgumentOutOfRangeException, and the exception leaves fillInputs.
            InputCategory = null;
            int index = InputCategorySource.FindIndex(t => t.Tag.ToString() == item.animalCategory);
            ComboBoxItem ovalue = InputCategorySource[index];
            InputCategory = ovalue;
            InputCategoryIndex = index;
            // Each of these assignments runs its property's hook, so writing InputFarm also looks
            // up the farm name.
            InputCount = item.nrAnimals.ToString();
            InputState = item.krajina;
            InputFarm = item.regNrMoveFarm;
            InputBrookerFarm = item.regNrBrooker;
        }
    }

    private void InputKeyHandler(object sender, KeyRoutedEventArgs e)
    {
        // Turns the key name into the text matched against item captions. NumberPad7 becomes "7"
        // and A stays "A". Top-row digit keys keep longer names such as "NUMBER7", which cannot
        // fit in a three-character prefix and so never match.
        string key = e.Key.ToString().ToUpper().Replace("NUMBERPAD", "");
        setComboboxForKey(sender as ComboBox, key);
    }

    private void InputAutoSuggestBoxChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs e)
    {
        try
        {
            // Serves suggestions for the boxes listed in AutosuggestDAOPair. Text changes made by
            // code are ignored, so values set programmatically do not start another lookup.
            if (e.Reason == AutoSuggestionBoxTextChangeReason.UserInput &&
                AutosuggestDAOPair.ContainsKey(sender.Name))
            {
                // The DAO is created again by reflection on each qualifying change and must
                // implement IAutosuggestPopulate. An unknown type name leaves the box untouched.
                Type daoClassType = Type.GetType(AutosuggestDAOPair[sender.Name].DAOClassName);
                if (daoClassType != null)
                {
                    try
                    {
                        var iautosuggest = (IAutosuggestPopulate)Activator.CreateInstance(daoClassType);
                        var suggestions = iautosuggest.AutosuggestData(sender.Text, AutosuggestDAOPair[sender.Name].Condition);

                        if ((suggestions == null || suggestions.Count != 1) && AutosuggestDAOPair[sender.Name].MinMatchinCharCount > 0) //if text formated country code
                        {
                            // When the lookup does not return exactly one suggestion, the typed
                            // text is compared with the first MinMatchinCharCount characters of
                            // each suggestion. Example with a count of 2: typing "AB" against "AB
                            // one" and "AC two" leaves one match, so "AB one" is written to the
                            // property named by ValueFieldName. Against "AB one" and "AB two"
                            // nothing is written. A suggestion shorter than the count makes
                            // Substring throw, and the empty catch then skips the ItemsSource
                            // update for this change.
                            var matching = suggestions.Filter(f => f.Substring(0, AutosuggestDAOPair[sender.Name].MinMatchinCharCount) == sender.Text).ToList();
                            if (matching != null && matching.Count == 1)
                            {
                                PropertyInfo property = this.GetType().GetProperty(AutosuggestDAOPair[sender.Name].ValueFieldName);
                                if (property != null)
                                {
                                    property.SetValue(this, matching[0]);
                                }
                            }
                        }
                        // The full suggestion list is shown even when a single match was filled
                        // in.
                        sender.ItemsSource = suggestions;
                    }
                    catch 
                    {

                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.InputAutoSuggestBoxChanged: " + ex.ToString(), ex.Message);
        }
    }
    private void LostFocusmethod(object sender, RoutedEventArgs e)
    {
        try
        {
            // Acts only when the farm code box loses focus. If the local farm table has no farm
            // with the trimmed upper-case code, the API is asked. Any farms it returns are saved
            // locally, and the first one's name is shown. A null InputFarm makes ToUpper throw,
            // which is logged.
            if (sender.GetType() == typeof(AutoSuggestBox) && ((AutoSuggestBox)sender).Name == "txtFarmId")
            {
                FarmaSR farma = winreg.Helpers.DAO.FarmySRDAO.getFarmByCode(InputFarm.ToUpper().Trim());
                if (farma == null || string.IsNullOrEmpty(farma.farmCode))
                {
                    ApiHelper api = new ApiHelper();
                    OtherFarms others = api.GetOtherFarmsByCode(InputFarm.ToUpper().Trim());
                    if (others != null && others.data != null && others.data.Count > 0)
                    {
                        SyncHelper syncHelper = new SyncHelper();
                        syncHelper.saveFarmToDb(others.data);
                        SelectedFarmName = others.data[0].farmName;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZReport.LostFocusmethod: " + ex.ToString(), ex.Message);
        }
    }

    #endregion Figma method

    #region Class methods
    private void validateSaveData()
    {
        try
        {
            // Save command. It runs validation with messages and saves only when every visible
            // field passed.
            if (validateInputs(true))
            {
                saveData();
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.validateSaveData: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// Builds the row from the inputs and stores it locally. When a row was being edited, its page
    /// and row numbers are copied over, so the DAO stores the new row in the same slot. The row is
    /// passed by ref so the DAO can hand back a changed instance, and that instance is what the
    /// grid shows. editedRow is cleared before the save, so a failed save also ends the edit.
    /// </summary>
    private void saveData()
    {
        try
        {
            PigRegisterDetail row = preparePigAnimal();
            if (editedRow != null)
            {
                row.registerPage = editedRow.registerPage;
                row.registerRow = editedRow.registerRow;
            }
            editedRow = null;
            if (winreg.Helpers.DAO.PigAnimalsDAO.savePigAnimalRegister(ref row))
            {
                // clearContent(true) selects the blank type. That reruns typeChanged, which hides
                // the save and submit buttons until a code is chosen again.
                clearContent(true);
                if (PigRegister == null)
                {
                    PigRegister = new ObservableCollection<PigRegisterDetail> { row };
                }
                else
                {
                    // For type 1 the OS number is cleared as well. A grid row with the same
                    // number, page and row that already has a move code is removed first, so an
                    // edited row replaces its old line instead of appearing twice.
                    if (InputData.CrhzType.HasValue)
                    {
                        if (InputData.CrhzType.Value == 1)
                        {
                            InputOsNumber = "";
                            PigRegisterDetail existing = PigRegister.ToList().Find(p => p.regNr == row.regNr && !string.IsNullOrEmpty(p.moveCode) && p.registerPage == row.registerPage && p.registerRow == row.registerRow);
                            if (existing != null)
                            {
                                PigRegister.Remove(existing);
                            }
                        }
                    }
                    PigRegister.Add(row);
                }

            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.saveData: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// Submit command. Types 0 and 1 save the current inputs and send every grid row that has a
    /// move code; types 2 to 4 send or confirm the rows already in the grid. editedRow is cleared
    /// first, so the save below adds a new row.
    /// </summary>
    private void submitData()
    {
        try
        {
            editedRow = null;
            if (InputData.CrhzType.HasValue && new int[] { 0, 1 }.Contains(InputData.CrhzType.Value))
            {
                List<PigRegisterDetail> registerWitmoveCode = null;
                if (PigRegister != null && PigRegister.Count > 0)
                {
                    registerWitmoveCode = PigRegister.ToList().Filter(f => !string.IsNullOrEmpty(f.moveCode)).ToList();
                }
                // When the grid already holds coded rows, validation runs without a message (bSave
                // false), and a failure does not stop those rows from being sent. When the grid
                // holds none, a failing validation stops everything. Example: an empty grid with a
                // blank count sends nothing. Two coded rows with a blank count skip the save, show
                // no message and still send the two rows. Silent validation still recolours fields
                // and may reset failing values.
                bool bSave = true;
                if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
                {
                    bSave = false;
                }
                bool valid = validateInputs(bSave);
                if (valid)
                {
                    saveData();
                }

                if ((!bSave || (bSave && valid)) && PigRegister != null && PigRegister.Count > 0)
                {
                    // The list is taken again after saveData, so the row just saved is sent too.
                    registerWitmoveCode = PigRegister.ToList().Filter(f => !string.IsNullOrEmpty(f.moveCode)).ToList();
                    if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
                    {
                        sendPigreports(registerWitmoveCode);
                    }
                }

            }
            if (InputData.CrhzType.HasValue && new int[] { 2, 3, 4 }.Contains(InputData.CrhzType.Value))
            {
                // Types 2 to 4 need a loaded grid; with PigRegister null this throws and is
                // logged.
                List<PigRegisterDetail> registerWitmoveCode = PigRegister.ToList().Filter(f => !string.IsNullOrEmpty(f.moveCode)).ToList();
                if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
                {
                    // Types 3 and 4 store each coded row again and rebuild the grid from what
                    // saveGridToDb reports as saved. The rows sent below are still the ones taken
                    // before that save.
                    if (InputData.CrhzType.Value == 3 || InputData.CrhzType.Value == 4)
                    {
                        var updateGrid = saveGridToDb(registerWitmoveCode);
                        ObservableCollection<PigRegisterDetail> oc = new ObservableCollection<PigRegisterDetail>();
                        oc.Add(updateGrid);
                        PigRegister = oc;
                    }
                    // Type 4 confirms existing reports by id through the grid card check. Types 2
                    // and 3 upload the rows as XML reports.
                    if (InputData.CrhzType.Value == 4)
                    {
                        confirmPigReports(registerWitmoveCode);
                    }
                    else
                    {
                        sendPigreports(registerWitmoveCode);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.submitData: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// This method is async void, so submitData returns before the confirmations finish, and
    /// exceptions thrown here are not caught by its try. Each distinct report id is confirmed in
    /// turn, waiting for its dialog, so only one grid-card prompt is open at a time. Ids that are
    /// not integers are skipped. On success the unconfirmed record is deleted and its rows leave
    /// the grid. On failure the local rows for that report are deleted and also leave the grid.
    /// </summary>
    private async void confirmPigReports(List<PigRegisterDetail> registerWitmoveCode)
    {
        if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
        {
            List<string> bfilterReportIds = registerWitmoveCode.Select(s => s.crhzreportid.ToString()).Distinct().ToList();
            if (bfilterReportIds != null && bfilterReportIds.Count > 0)
            {
                foreach (string crhzReportId in bfilterReportIds)
                {
                    int iReportId = 0;
                    if (int.TryParse(crhzReportId, out iReportId))
                    {
                        bool bSucess = await submitPigReport(crhzReportId);
                        if (bSucess)
                        {
                            winreg.Helpers.DAO.UnconfirmedReportDAO.deleteUnconfirmed(winreg.Helpers.DAO.AppDataDAO.Instance.farmCode, iReportId);
                            removeSubmitedFromGrid(iReportId);
                        }
                        else
                        {
                            deleteFailedSubmitFromDB(iReportId);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Confirms one report. It returns false without any dialog when no grid card is available, and
    /// false when the user leaves the code empty. The verify result is checked in order: no
    /// response, wrong grid value, server messages, and only then success. Success shows the
    /// confirmation, syncs that report and returns true. ContentEnabled is off for the duration and
    /// turned back on at every exit.
    /// </summary>
    private async Task<bool> submitPigReport(string item)
    {
        try
        {
            ContentEnabled = false;
            FarmerGrid farmerGrid = ApiHelper.GetFarmerGrid();
            if (farmerGrid != null)
            {
                string code = await ModalView.InputTextDialogAsync(frameworkElement, $"Zadajte kód {farmerGrid.position} na grid karte");
                if (!string.IsNullOrEmpty(code))
                {
                    VerifyGridAndConfirmReport responseVerify = ApiHelper.GetVerifyGridAndConfirmReport(item, code);
                    if (responseVerify == null)
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Odoslanie sa nepodarilo.", "OK");
                    }
                    else if (!responseVerify.correctGrid)
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Nesprávna hodnota grid karty.", "OK");
                    }
                    else if (responseVerify.messages != null && responseVerify.messages.Count > 0)
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", string.Join(' ', responseVerify.messages), "OK");
                    }
                    else
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Oznam:", $"Potvrdenie bolo úspešné, dňa {DateTime.Now.ToString("dd.MM.yyyy")}", "OK");
                        SyncHelper.UpdateOSHlaseniaPodlaHlasenieId(item);
                        ContentEnabled = true;
                        return true;
                    }
                }
                ContentEnabled = true;
                return false;
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.sendPigReport: " + ex.ToString(), ex.Message);
        }
        ContentEnabled = true;
        return false;
    }

    /// <summary>
    /// Resets the inputs. With bClearAll the blank first type is selected, which needs
    /// InputTypeItems to exist and reruns typeChanged; fillConstants passes false while there are
    /// no items. Type 1 keeps the OS number, which fillInputs took from the selected animals.
    /// </summary>
    private void clearContent(bool bClearAll)
    {
        try
        {
            if (bClearAll)  // after click save or modal view submit
            {
                InputTypeSelected = InputTypeItems[0];
            }
            if (!InputData.CrhzType.HasValue || InputData.CrhzType.Value != 1)
            {
                InputOsNumber = "";
            }
            // Each setter in the chain receives "" and runs its hook. InputFarm also clears
            // SelectedFarmName, and InputSelfOsNumber patches the validation parameters.
            InputSelfOsNumber = InputCount = InputState = InputFarm = InputBrookerFarm = "";
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.clearContent: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Hides the message panel and turns the form back on after setMessage turned it off.
    /// </summary>
    private void CloseMessage()
    {
        MessageText = "";
        MessageTextVisible = Visibility.Collapsed;
        ContentEnabled = true;
    }

    /// <summary>
    /// Jumps through the combo items whose caption has the key within its first three characters.
    /// It picks the first matching item after the current one. It picks the first match overall
    /// when nothing real is selected or the current caption does not match. If every match lies at
    /// or before the current item, it selects index 0 and calls itself, which then lands on the
    /// first match. Example with matches at 1 and 3: from 0 it selects 1, from 1 it selects 3, and
    /// from 3 it wraps to 1.
    /// </summary>
    public void setComboboxForKey(ComboBox selComboBox, string pressedKey)
    {
        try
        {
            int no = 0;
            bool firstFlag = false;
            bool wasSet = false;
            foreach (ComboBoxItem item in selComboBox.Items)
            {
                // Disabled items and the blank caption are skipped. A non-empty caption shorter
                // than three characters makes Substring throw, and the search ends in the log.
                if (item.IsEnabled && !string.IsNullOrEmpty(item.Content.ToString()) && item.Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey))
                {
                    firstFlag = true; // to have sure that some option exists
                    if (selComboBox.SelectedIndex < 1 ||
                        (selComboBox.SelectedIndex > -1 && !string.IsNullOrEmpty(((ComboBoxItem)selComboBox.SelectedValue).Content.ToString()) &&
                        ((ComboBoxItem)selComboBox.SelectedValue).Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey) && selComboBox.SelectedIndex < no ||
                        !((ComboBoxItem)selComboBox.SelectedValue).Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey)))
                    {
                        selComboBox.SelectedValue = item;
                        wasSet = true;
                        break;
                    }
                }
                no++;
            }
            // firstFlag shows that a match exists, so the second call, starting from index 0,
            // always selects one and the recursion stops.
            if (!wasSet && firstFlag)
            {
                selComboBox.SelectedIndex = 0;
                setComboboxForKey(selComboBox, pressedKey);
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.setComboboxForKey: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// Builds a register row from the inputs and the selected move code. It returns null when no
    /// codes are loaded, the blank type is selected, or the type's id is not in listActions.
    /// Exceptions are logged and also give null.
    /// </summary>
    private PigRegisterDetail preparePigAnimal()
    {
        try
        {
            // Defaults for the report type and local code; both are replaced from the found code
            // before use.
            string crhzreporttype = "Z";
            string localoperationCode = "";

            if (listActions != null && listActions.Count > 0 && !string.IsNullOrEmpty(InputTypeSelected.Tag.ToString()))
            {
                MessageCodesData actionMessageCodesData = listActions.Find(a => a.id.ToString() == InputTypeSelected.Tag.ToString());
                if (actionMessageCodesData != null)
                {
                    crhzreporttype = actionMessageCodesData.crhzreporttype;
                    localoperationCode = actionMessageCodesData.localoperationCode;

                    PigRegisterDetail pigAnimal = new PigRegisterDetail();
                    pigAnimal.animalCategory = InputCategorySource[InputCategoryIndex].Tag.ToString();
                    // A count that does not parse, including "", becomes 0.
                    int.TryParse(InputCount, out int actPigsCount);
                    pigAnimal.nrAnimals = actPigsCount;
                    // Type 0 takes the number from the editable OS field when it is shown and
                    // filled. Otherwise it uses the own-animal field, and failing that the farm's
                    // own OS code from FarmDAO. Types other than 0 and 1 leave regNr unset.
                    if (InputData.CrhzType == 0)
                    {
                        if (InputsOsNumberVisibility == Visibility.Visible && InputOsNumberEnabled && !string.IsNullOrEmpty(InputOsNumber))
                        {
                            pigAnimal.regNr = InputOsNumber.ToUpper().Replace(" ", string.Empty);
                        }
                        else if (InputsSelfOsNumberVisibility == Visibility.Visible && !string.IsNullOrEmpty(InputSelfOsNumber)) //own pigs
                        {
                            pigAnimal.regNr = InputSelfOsNumber.ToUpper().Replace(" ", string.Empty);
                        }
                        else
                        {
                            string ospig = winreg.Helpers.DAO.FarmDAO.getFarmOsCodeById(winreg.Helpers.DAO.AppDataDAO.Instance.farmId);
                            pigAnimal.regNr = ospig.Replace(" ", string.Empty);
                        }
                    }
                    else if (InputData.CrhzType == 1)
                    {
                        pigAnimal.regNr = InputOsNumber.ToUpper().Replace(" ", string.Empty);
                        if (_inputFromCategory != null)
                        {
                            pigAnimal.fromAnimalCategory = _inputFromCategory.Tag.ToString();
                        }
                    }
                    // The final count is stock up to the event date, minus the entered count for an
                    // "O" code or plus it otherwise. Example: 40 in stock and 5 entered gives 35
                    // for "O" and 45 otherwise.
                    int lastSum = getFinalAnimalNr(pigAnimal.regNr, pigAnimal.animalCategory, InputDate);
                    pigAnimal.finalNrAnimals = actionMessageCodesData.Typ == "O" ? lastSum - actPigsCount : lastSum + actPigsCount;
                    pigAnimal.regNrMoveFarm = InputFarm;
                    pigAnimal.regNrBrooker = InputBrookerFarm;
                    // The country is the first two characters, upper-cased; for example "xy-text"
                    // gives "XY". Empty or one-character input gives null.
                    pigAnimal.krajina = string.IsNullOrEmpty(InputState) || InputState.Length < 2 ? null : InputState.ToUpper().Substring(0, 2);
                    pigAnimal.eventDate = InputDate;
                    pigAnimal.executionDate = DateTime.Now;
                    pigAnimal.moveCode = actionMessageCodesData.operationCode;
                    pigAnimal.farmCode = winreg.Helpers.DAO.AppDataDAO.Instance.farmCode;
                    pigAnimal.reportState = "1";
                    pigAnimal.crhzreporttype = crhzreporttype;
                    pigAnimal.localoperationCode = localoperationCode;
                    return pigAnimal;
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.preparePigAnimal: " + ex.ToString(), ex.Message);
        }
        return null;
    }
    /// <summary>
    /// Returns the DAO's animal total for this number and category up to the given date.
    /// preparePigAnimal then adds the entered count to it or subtracts the count from it.
    /// </summary>
    private int getFinalAnimalNr(string regNr, string animalCategory, DateTime inputDate)
    {
        int actCountQuantity = winreg.Helpers.DAO.PigAnimalsDAO.getTotalAnimalsByRegNrToDate(regNr, animalCategory, inputDate);
        winreg.Helpers.DAO.PigAnimalsDAO.getRegisterMaxDateByRegNrCategory(regNr, animalCategory, false);
        return actCountQuantity;
    }


    /// <summary>
    /// For type 1, rebuilds the count validator's parameters with the new date. The date comes as a
    /// parameter because the setter has not stored it yet. Does nothing before validationFields
    /// exists or when it has no count entry.
    /// </summary>
    private void dateChanged(DateTime dateValue)
    {
        if (InputData.CrhzType.HasValue)
        {
            if (InputData.CrhzType.Value == 1 && validationFields != null && validationFields.ContainsKey("InputsCount"))
            {
                ValidationStruc validation = validationFields["InputsCount"];
                validation.possibleValues = new List<object> { InputOsNumber.Replace(" ", string.Empty),
                    _inputFromCategory == null ? InputCategorySource[InputCategoryIndex].Tag.ToString() : _inputFromCategory.Tag.ToString(),
                    dateValue.ToString() };
                validationFields["InputsCount"] = validation;
            }
        }
    }
    /// <summary>
    /// Reacts to a move code selection. It first hides the optional inputs. For types 0 and 1, or
    /// for type 2 while a row is being edited, it then clears the inputs and shows the areas and
    /// flags that the code's settings ask for. The flags collected on the way decide which
    /// validations fillValidationFields builds, and finally the save and submit buttons are shown.
    /// The rules run in sequence, so a later rule can undo an earlier one: the type 1 block shows
    /// the OS number that a PB code hid.
    /// </summary>
    private void typeChanged(ComboBoxItem typeValue)
    {
        try
        {
            bool bIsBrookerFarmOut = false;
            bool bIsTransferPig = false;
            bool bInitNewNr = false;
            InputsFarmVisibility = InputsStateVisibility = InputsSelfOsNumberVisibility = InputsStateVisibility = InputsBrookerFarmVisibility = Visibility.Collapsed;
            _inputFromCategory = null; //for Swine sucklinfs or transfer pigs must be put
            if (InputData.CrhzType.HasValue)
            {
                if (InputData.CrhzType.Value == 0)
                {
                    InputsOsNumberVisibility = Visibility.Collapsed;
                }
            }
            string initprefix = "";
            if (InputData.CrhzType.HasValue && (new int[] { 0, 1 }.Contains(InputData.CrhzType.Value) ||
                (InputData.CrhzType.Value == 2 && editedRow != null)))
            {
                // clearContent(false) keeps the chosen type but empties the count, state, farms
                // and own number, so switching codes does not carry those values across.
                clearContent(false);
                // A blank or null item hides the save and submit buttons and stops here.
                if (typeValue != null && typeValue.Tag != null && !string.IsNullOrEmpty(typeValue.Tag.ToString()))
                {
                    InputsCountVisibility = Visibility.Visible;
                    InputsCategoryVisibility = Visibility.Visible;
                    InputsTypeVisibility = Visibility.Visible;
                    ReportDateVisibility = Visibility.Visible;
                    bool bIsPigInit = false;
                    if (listActions != null && listActions.Count > 0 && typeValue != null && !string.IsNullOrEmpty(typeValue.Tag.ToString()))
                    {
                        MessageCodesData actionMessageCodesData = listActions.Find(a => a.id.ToString() == typeValue.Tag.ToString());
                        if (actionMessageCodesData != null)
                        {
                            initprefix = actionMessageCodesData.farmPrefix;
                            // A code with an info message shows it as a warning, which also turns
                            // the form off until CloseMessage.
                            if (!string.IsNullOrEmpty(actionMessageCodesData.infoMsg))
                            {
                                setMessage(EMessageTypes.Warning, new List<string>()
                                {
                                    actionMessageCodesData.infoMsg
                                });
                            }
                            if (actionMessageCodesData.operationCode == "01")   //for boar can be put only category boar
                            {
                                InputCategoryEnabled = false;
                                // FindIndex gives -1 when no category has tag "O", and the indexer
                                // then throws. typeChanged catches and logs this, and the rest of
                                // the setup is skipped.
                                int suckersId = InputCategorySource.FindIndex(t => t.Tag.ToString() == "O");
                                InputCategoryIndex = suckersId;
                                InputCategory = InputCategorySource[suckersId];
                            }
                            // Codes 17, 76 and 77 show the OS number. When the URL does not
                            // contain "test", the date field is hidden and the date is set to the
                            // same fixed minimum that the InputDate setter uses.
                            if (actionMessageCodesData.operationCode == "17" || actionMessageCodesData.operationCode == "76" || actionMessageCodesData.operationCode == "77")
                            {
                                if (actionMessageCodesData.operationCode == "76")
                                {
                                    bInitNewNr = true;
                                }
                                InputsOsNumberVisibility = Visibility.Visible;
                                if (!ApiHelper.getCehzUrl().Contains("test"))
                                {
                                    ReportDateVisibility = Visibility.Collapsed;
                                    InputDate = new DateTime(2024, 7, 1);
                                }
                            }
                            // showState opens the country, OS number and broker farm, and makes
                            // the OS number editable.
                            if (actionMessageCodesData.showState == 1)
                            {
                                InputsStateVisibility = Visibility.Visible;
                                InputsOsNumberVisibility = Visibility.Visible; //But OS number must be filled and is required
                                InputsBrookerFarmVisibility = Visibility.Visible;
                                bIsBrookerFarmOut = true;
                                InputOsNumberEnabled = true;
                            }
                            // PA and PB codes need the target farm. PB hides the save and submit
                            // buttons and the OS number, and marks the code as a transfer so that
                            // the button step below leaves them hidden. PA also asks for the
                            // broker farm.
                            if (actionMessageCodesData.crhzreporttype == "PA" || actionMessageCodesData.crhzreporttype == "PB")
                            {
                                InputsFarmVisibility = Visibility.Visible;
                                if (actionMessageCodesData.crhzreporttype == "PB")
                                {
                                    bIsTransferPig = true;
                                    BtnSaveVisibility = BtnSubmitVisibility = InputsOsNumberVisibility = Visibility.Collapsed;
                                    InputOsNumberEnabled = false;
                                }
                                if (actionMessageCodesData.crhzreporttype == "PA")
                                {
                                    InputsBrookerFarmVisibility = Visibility.Visible;
                                    bIsBrookerFarmOut = true;
                                }
                            }

                            if (InputData.CrhzType.HasValue)
                            {
                                if (InputData.CrhzType.Value == 1)
                                {
                                    // With hideSucklerDairy set and no coded row being edited, the
                                    // current category is kept as the source. The combo then
                                    // switches between the first two categories: index 0 becomes 1
                                    // and any other index becomes 0. The index setter then runs
                                    // categoryChanged with the new tag.
                                    if (actionMessageCodesData.hideSucklerDairy > 0)
                                    {
                                        if (editedRow == null || string.IsNullOrEmpty(editedRow.moveCode))
                                        {
                                            if (InputCategorySource != null && InputCategorySource.Count > 0 && InputCategoryIndex > -1)
                                            {
                                                _inputFromCategory = InputCategorySource[InputCategoryIndex];
                                                InputCategoryIndex = InputCategoryIndex == 0 ? 1 : 0;
                                            }
                                        }
                                    }
                                    // For type 1 codes the OS number is always shown, but it and
                                    // the category are locked.
                                    InputsOsNumberVisibility = Visibility.Visible;
                                    InputCategoryEnabled = InputOsNumberEnabled = false;
                                }
                            }
                            // showExportFarm opens the own-animal OS number field. piginitcode
                            // marks a pig init code, which selects the init date validator.
                            if (actionMessageCodesData.showExportFarm == 1)
                            {
                                InputsSelfOsNumberVisibility = Visibility.Visible;
                            }
                            if (actionMessageCodesData.piginitcode == 1)
                            {
                                bIsPigInit = true;
                            }
                            if (actionMessageCodesData.Typ == "P" &&
                                actionMessageCodesData.showState < 1 &&
                                actionMessageCodesData.crhzreporttype == "Z" &&
                                actionMessageCodesData.showExportFarm > 0) // domaca farma udalosti vytvorenie 
                            {
                                // Own-farm incoming creation fills the locked OS number with the
                                // farm's OS code, spaces removed.
                                InputsOsNumberVisibility = Visibility.Visible;
                                InputOsNumber = winreg.Helpers.DAO.FarmDAO.getFarmOsCodeById(winreg.Helpers.DAO.AppDataDAO.Instance.farmId).Replace(" ", string.Empty);
                                InputOsNumberEnabled = false;
                            }
                        }
                    }
                    // Runs after all flags are known; the prefix passed here is the code's
                    // farmPrefix.
                    fillValidationFields(bIsPigInit, initprefix, bIsBrookerFarmOut, bInitNewNr);
                    // Type 2 never shows Save. Submit appears only in online mode with an
                    // unexpired licence.
                    if (!bIsTransferPig)
                    {
                        if (InputData.CrhzType.Value != 2)
                        {
                            BtnSaveVisibility = Visibility.Visible;
                        }
                        if (!winreg.Helpers.DAO.AppDataDAO.Instance.offlineMode && !winreg.Helpers.DAO.AppDataDAO.Instance.licenceExpired)
                        {
                            BtnSubmitVisibility = Visibility.Visible;
                        }
                        else
                        {
                            BtnSubmitVisibility = Visibility.Collapsed;
                        }
                    }
                }
                else
                {
                    BtnSaveVisibility = Visibility.Collapsed;
                    BtnSubmitVisibility = Visibility.Collapsed;
                }
            }

        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.typeChanged: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// Patches validator parameters after a category change. The type 1 count check, the type 0
    /// init date check and the init-exists check each get the OS number, the new category tag and
    /// the current date. Entries that do not exist are left alone.
    /// </summary>
    private void categoryChanged(string category)
    {
        if (InputData.CrhzType.HasValue)
        {
            if (InputData.CrhzType.Value == 1 && validationFields != null && validationFields.ContainsKey("InputsCount"))
            {
                ValidationStruc validation = validationFields["InputsCount"];
                validation.possibleValues = new List<object> { InputOsNumber.Replace(" ", string.Empty), category, InputDate.ToString() };
                validationFields["InputsCount"] = validation;
            }
        }
        if (InputData.CrhzType.HasValue)
        {
            if (InputData.CrhzType.Value == 0 && validationFields != null && validationFields.ContainsKey("InputDate"))
            {
                ValidationStruc validation = validationFields["InputDate"];
                validation.possibleValues = new List<object> { InputOsNumber.Replace(" ", string.Empty), category, InputDate.ToString() };
                validationFields["InputDate"] = validation;
            }
        }
        if (validationFields != null && validationFields.ContainsKey("ReportTypeInit"))
        {
            ValidationStruc validation = validationFields["ReportTypeInit"];
            validation.possibleValues = new List<object> { InputOsNumber.Replace(" ", string.Empty), category, InputDate.ToString() };
            validationFields["ReportTypeInit"] = validation;
        }
    }
    /// <summary>
    /// Patches the type 0 init date check and the init-exists check with the new number. The number
    /// comes from the parameter because the field is not stored yet. The method reads
    /// InputCategorySource at InputCategoryIndex, so the categories must be loaded.
    /// </summary>
    private void osNumberChanged(string osNumber)
    {
        if (InputData.CrhzType.HasValue)
        {
            if (InputData.CrhzType.Value == 0 && validationFields != null && validationFields.ContainsKey("InputDate"))
            {
                ValidationStruc validation = validationFields["InputDate"];
                validation.possibleValues = new List<object> { osNumber, InputCategorySource[InputCategoryIndex].Tag.ToString() };
                validationFields["InputDate"] = validation;
            }
        }
        if (validationFields != null && validationFields.ContainsKey("ReportTypeInit"))
        {
            ValidationStruc validation = validationFields["ReportTypeInit"];
            validation.possibleValues = new List<object> { osNumber, InputCategorySource[InputCategoryIndex].Tag.ToString(), InputDate.ToString() };
            validationFields["ReportTypeInit"] = validation;
        }
    }
    /// <summary>
    /// Any text that int.TryParse rejects, including null, is replaced by "" through the ref
    /// parameter.
    /// </summary>
    private void countChanged(ref string countValue)
    {
        int actValue = 0;
        if (!int.TryParse(countValue, out actValue))
        {
            countValue = "";
        }
    }
    private void stateChanged(ref string countValue)
    {
        if (countValue != null)
        {
            countValue = countValue.ToUpper();
        }
    }
    /// <summary>
    /// Updates the farm name label for a typed farm code and, for type 1, makes the code the date
    /// validator's parameter. The label shows "name - state" from the local table; in online mode
    /// an API call may then overwrite it with the server's data. Unknown codes, farms without a
    /// name or state, and empty text clear the label.
    /// </summary>
    private void farmChanged(ref string farmCode)
    {
        if (!string.IsNullOrEmpty(farmCode))
        {
            if (InputData.CrhzType.HasValue)
            {
                if (InputData.CrhzType.Value == 1 && validationFields != null && validationFields.ContainsKey("InputDate"))
                {
                    ValidationStruc validation = validationFields["InputDate"];
                    validation.possibleValues = new List<object> { farmCode };
                    validationFields["InputDate"] = validation;
                }
            }
            FarmaSR farm = winreg.Helpers.DAO.FarmySRDAO.getFarmByCode(farmCode);
            if (farm != null && !string.IsNullOrEmpty(farm.farmName) && !string.IsNullOrEmpty(farm.farmState))
            {
                SelectedFarmName = farm.farmName + " - " + farm.farmState;
                if (!winreg.Helpers.DAO.AppDataDAO.Instance.offlineMode)
                {
                    CallApiFarmsDetail(farm.farmCode);
                }        //otherwise it's wasted time
            }
            else
            {
                SelectedFarmName = "";
            }
        }
        else
        {
            SelectedFarmName = "";
        }
    }
    /// <summary>
    /// A synchronous API lookup by code. The label changes only when at least one farm comes back,
    /// and then shows the first one.
    /// </summary>
    private void CallApiFarmsDetail(string farmCode)
    {
        ApiHelper api = new ApiHelper();
        OtherFarms others = api.GetOtherFarmsByCode(farmCode);
        if (others != null && others.data != null && others.data.Count > 0)
        {
            SelectedFarmName = others.data[0].farmName + " - " + others.data[0].farmState;
        }

    }

    /// <summary>
    /// Loads the move codes for InputData.SpeciesCode and the given direction and builds the type
    /// combo items. Codes without a revert code are dropped. For incoming codes ("P"), the code's
    /// farmPrefix must match the farm: "K" for farm codes starting with K, "B" for those starting
    /// with B, and an empty prefix otherwise. If the DAO returns nothing, InputTypeItems keeps its
    /// old items.
    /// </summary>
    private void fillMoveCodes(string moveType, bool setDefault)
    {
        listActions = winreg.Helpers.DAO.MessageCodesDAO.getMessageCodesBySpecAndTyp(InputData.SpeciesCode, moveType);
        if (listActions != null && listActions.Count > 0)
        {
            listActions = listActions.Filter(m => !string.IsNullOrEmpty(m.revertCode)).ToList();    // hide codes which had not revert code
            if (moveType == "P") //incoming animals will have to have actual prefix
            {
                if (winreg.Helpers.DAO.AppDataDAO.Instance.farmCode.ToUpper().StartsWith("K"))
                {
                    listActions = listActions.Filter(f => f.farmPrefix == "K").ToList();
                }
                else if (winreg.Helpers.DAO.AppDataDAO.Instance.farmCode.ToUpper().StartsWith("B"))
                {
                    listActions = listActions.Filter(f => f.farmPrefix == "B").ToList();
                }
                else
                {
                    listActions = listActions.Filter(f => f.farmPrefix == "").ToList();
                }
            }

            List<ComboBoxItem> items = new List<ComboBoxItem>();
            items.Add(new ComboBoxItem()
            {
                Content = "",
                Tag = ""
            });
            foreach (MessageCodesData item in listActions)
            {
                // Numeric codes lose their leading zeros in the caption, so code "01" with name
                // "X" shows as "1 X". Code "100" shows only its name, in bold.
                int act = -1;
                string actstr = item.operationCode;
                if (int.TryParse(item.operationCode, out act))
                {
                    actstr = act.ToString();
                }
                var comboItem = new ComboBoxItem()
                {
                    Content = item.operationCode == "100" ? item.operationName : actstr + " " + item.operationName,
                    Tag = item.id.ToString()
                };
                // Codes with an info message, and PB transfers, are shown in red.
                if (!string.IsNullOrEmpty(item.infoMsg) || item.crhzreporttype == "PB")
                {
                    comboItem.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush
                    {
                        Color = Windows.UI.Color.FromArgb(255, 204, 0, 0)
                    };
                }
                if (item.operationCode.ToString() == "100")
                {
                    comboItem.FontWeight = Microsoft.UI.Text.FontWeights.Bold;
                }
                items.Add(comboItem);
            }
            InputTypeItems = items;
            // With setDefault, a list with exactly one real code selects that code, and any other
            // list selects the blank item. Either way typeChanged runs.
            if (setDefault)
            {
                if (items.Count == 2)
                {
                    InputTypeSelected = items[1];
                }
                else
                {
                    InputTypeSelected = items[0];
                }
            }
        }
    }

    /// <summary>
    /// Builds the category items with the category code as Tag and selects the first one. If the
    /// DAO returns none, InputCategorySource keeps its previous value, which is null on the first
    /// load, and later indexing into it throws.
    /// </summary>
    private void fillCategories()
    {
        List<PigCategory> categories = winreg.Helpers.DAO.PigCategoyDAO.getAllPigCategories();
        if (categories != null && categories.Count > 0)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            foreach (PigCategory item in categories)
            {
                ComboBoxItem comboItem = new ComboBoxItem()
                {
                    Content = item.CategoryName,
                    Tag = item.CategoryCode
                };
                items.Add(comboItem);
            }
            InputCategorySource = items;
            InputCategory = items[0];
            InputCategoryIndex = 0;
        }
    }

    /// <summary>
    /// Resets the form for the current InputData, in order. It hides everything and drops the grid
    /// and edit state, clears the inputs, sets the current date, loads the categories and sets the
    /// submit caption. It then lays out the form and loads the grid for the CrhzType. Last, it
    /// loads the move codes with a default selection, so the typeChanged this triggers sees the
    /// final layout. Exceptions are logged and leave the form partly set up.
    /// </summary>
    private void fillConstants()
    {
        try
        {
            _inputFromCategory = null;
            editedRow = null;
            BtnSaveVisibility = BtnClearVisibility = ReportDateVisibility = InputsBrookerFarmVisibility = InputsSelfOsNumberVisibility = InputsOsNumberVisibility = InputsFarmVisibility =
                InputsCountVisibility = InputsStateVisibility = InputsCountVisibility = InputsCategoryVisibility  = InputsTypeVisibility = Visibility.Collapsed;
            PigRegister = null;
            // clearContent(true) indexes InputTypeItems[0], so it is used only when items from an
            // earlier load exist.
            if (InputTypeItems != null && InputTypeItems.Count > 0)
            {
                clearContent(true);
            }
            else
            {
                clearContent(false);
            }
            ContentEnabled = true;
            // DateTime.Now goes through the setter, so when the URL does not contain "test" it is
            // still raised to the minimum if it is earlier.
            InputDate = DateTime.Now;
            fillCategories();
            LogMessage.Instance.SaveLogMessage("Info", "CreatePigCRHZViewModel.fillConstants", null);
            string moveType = "P";
            DbHelper dbHelper = new DbHelper();
            InputOsNumberEnabled = InputCategoryEnabled = false;
            if (InputData.CrhzType.HasValue && new int[] { 0, 1 }.Contains(InputData.CrhzType.Value))
            {
                SubmitButtonText = "Uložiť a Odoslať";
            }
            if (InputData.CrhzType.HasValue && new int[] { 2, 3 }.Contains(InputData.CrhzType.Value))
            {
                SubmitButtonText = "Odoslať";
            }

            // Type 0 shows every base input, Save and Clear, and Submit only in online mode with
            // an unexpired licence. The OS number and the category are editable.
            if (InputData.CrhzType == 0) // pigInit
            {
                InputsTypeEnabled = true;
                BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsCountVisibility = InputsCategoryVisibility = InputsTypeVisibility = Visibility.Visible;
                if (!winreg.Helpers.DAO.AppDataDAO.Instance.offlineMode && !winreg.Helpers.DAO.AppDataDAO.Instance.licenceExpired)
                {
                    BtnSubmitVisibility = Visibility.Visible;
                }
                else
                {
                    BtnSubmitVisibility = Visibility.Collapsed;
                }
                InputOsNumberEnabled = InputCategoryEnabled = true;
                moveType = "P"; // load incoming
            }
            else if (InputData.CrhzType == 1) //Pig Move
            {
                InputsTypeEnabled = true;
                // Type 1 needs selected animals. Without them an error is shown, the form stays
                // hidden and codes are loaded with an empty direction. Otherwise the grid is
                // filled from the ids, the first animal is loaded into the inputs, and outgoing
                // codes ("O") are offered.
                if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                {
                    setMessage(EMessageTypes.Error, new List<string>()
                    {
                        "Nebolo zvolené registračné číslo ošípaných."
                    });
                    BtnSubmitVisibility = BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsCountVisibility = InputsCategoryVisibility = InputsTypeVisibility = Visibility.Collapsed;   //hide validation button when nothing selected
                    moveType = "";
                }
                else
                {
                    BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsCountVisibility = InputsOsNumberVisibility = InputsCategoryVisibility  = InputsTypeVisibility = Visibility.Visible;
                    if (!winreg.Helpers.DAO.AppDataDAO.Instance.offlineMode && !winreg.Helpers.DAO.AppDataDAO.Instance.licenceExpired)
                    {
                        BtnSubmitVisibility = Visibility.Visible;
                    }
                    else
                    {
                        BtnSubmitVisibility = Visibility.Collapsed;
                    }
                    fillGridForMove(InputData.AnimalIds);
                    moveType = "O";
                }
            }
            else if (InputData.CrhzType == 2) //Pig move out animals
            {
                // Types 2 to 4 only send grid rows. The inputs and Save stay hidden, the type
                // combo is locked, and fillGrid loads the grid; an empty id list shows an error
                // instead. Type 4 loads incoming codes, while types 2 and 3 use an empty
                // direction.
                moveType = "";
                InputsTypeEnabled = false;
                if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                {
                    setMessage(EMessageTypes.Error, new List<string>()
                    {
                        "Nebol zvolený register ošípaných."
                    });
                    BtnSubmitVisibility = BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsCountVisibility = InputsTypeVisibility = Visibility.Collapsed;   //hide validation button when nothing selected
                }
                else
                {
                    BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsCountVisibility = InputsTypeVisibility = Visibility.Collapsed;
                    if (!winreg.Helpers.DAO.AppDataDAO.Instance.offlineMode && !winreg.Helpers.DAO.AppDataDAO.Instance.licenceExpired)
                    {
                        BtnSubmitVisibility = Visibility.Visible;
                    }
                    else
                    {
                        BtnSubmitVisibility = Visibility.Collapsed;
                    }
                    fillGrid();
                }
            }
            else if (InputData.CrhzType == 3) //cancel
            {
                InputsTypeEnabled = false;
                moveType = "";

                InputsOsNumberVisibility = Visibility.Collapsed;
                if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                {
                    setMessage(EMessageTypes.Error, new List<string>()
                    {
                        "Nebol zvolený záznam na zrušenie."
                    });
                    BtnSubmitVisibility = BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsCountVisibility = InputsTypeVisibility = Visibility.Collapsed;   //hide validation button when nothing selected
                }
                else
                {
                    BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsCountVisibility = InputsTypeVisibility = Visibility.Collapsed;
                    if (!winreg.Helpers.DAO.AppDataDAO.Instance.offlineMode && !winreg.Helpers.DAO.AppDataDAO.Instance.licenceExpired)
                    {
                        BtnSubmitVisibility = Visibility.Visible;
                    }
                    else
                    {
                        BtnSubmitVisibility = Visibility.Collapsed;
                    }
                    fillGrid();
                }
            }
            else if (InputData.CrhzType == 4) //MoveInCancel
            {
                moveType = "P";
                InputsTypeEnabled = false;

                InputsOsNumberVisibility = Visibility.Collapsed;
                if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                {
                    setMessage(EMessageTypes.Error, new List<string>()
                    {
                        "Nebol zvolený záznam na prijatie."
                    });
                    BtnSubmitVisibility = BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsCountVisibility = InputsTypeVisibility = Visibility.Collapsed;   //hide validation button when nothing selected
                }
                else
                {
                    BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsCountVisibility = InputsTypeVisibility = Visibility.Collapsed;
                    if (!winreg.Helpers.DAO.AppDataDAO.Instance.offlineMode && !winreg.Helpers.DAO.AppDataDAO.Instance.licenceExpired)
                    {
                        BtnSubmitVisibility = Visibility.Visible;
                    }
                    else
                    {
                        BtnSubmitVisibility = Visibility.Collapsed;
                    }
                    fillGrid();
                }
            }
            // Runs for every type, using the direction chosen above.
            fillMoveCodes(moveType, true);
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.fillConstants ", ex.Message.ToString());
        }
    }
    /// <summary>
    /// Each id has the form "regNr_category": "ABC_X" gives regNr "ABC" and category "X". Parts
    /// after the second are ignored, and ids without an underscore are skipped. If no id is usable,
    /// the list is empty and items[0] throws, which fillConstants logs. The first animal is loaded
    /// into the inputs.
    /// </summary>
    private void fillGridForMove(List<string> animalIds)
    {
        if (animalIds != null && animalIds.Count > 0)
        {
            List<PigRegisterDetail> items = new List<PigRegisterDetail>();
            foreach (string item in animalIds)
            {
                string[] splitted = item.Split('_');
                if (splitted != null && splitted.Length > 1)
                {
                    PigRegisterDetail detail = new PigRegisterDetail();
                    detail.regNr = splitted[0];
                    detail.animalCategory = splitted[1];
                    items.Add(detail);
                }
            }
            ObservableCollection<PigRegisterDetail> observableCollection = new ObservableCollection<PigRegisterDetail>();
            observableCollection.Add(items);
            PigRegister = observableCollection;
            fillInputs(items[0]);
        }
    }
    /// <summary>
    /// Loads the grid for types 2 to 4 from the DAO, using InputData.AnimalIds. Any other type
    /// throws before the try, so that exception reaches the handler in fillConstants.
    /// </summary>
    private void fillGrid()
    {
        if (!InputData.CrhzType.HasValue || !new int[] { 2, 3, 4 }.Contains(InputData.CrhzType.Value))
        {
            throw new Exception("Unsupported type");
        }
        try
        {
            if (InputData.AnimalIds != null && InputData.AnimalIds.Count > 0)
            {
                if (InputData.CrhzType.Value == 2)
                {
                    PigRegister = winreg.Helpers.DAO.PigAnimalsDAO.getPigAnimalRegisterById(InputData.AnimalIds);
                }
                else if (InputData.CrhzType.Value == 3)
                {
                    // Cancellation rows are sorted by register page and then by row. A row whose
                    // cancellation would take stock below zero loses its move code, so submitData
                    // does not send it. Example: 3 animals in stock and a row of 5 gives 3 - 5 =
                    // -2, so the row is blanked. A missing stock record is treated the same way.
                    ObservableCollection<PigRegisterDetail> items = winreg.Helpers.DAO.PigAnimalsDAO.getPigAnimalRegisterCancelById(InputData.AnimalIds);
                    if (items != null && items.Count() > 0)
                    {
                        bool bCheck = false;
                        var ordered = items.OrderBy(p => p.registerPage).ThenBy(r => r.registerRow).ToList();
                        foreach (PigRegisterDetail item in ordered)
                        {
                            if (item.odsunPrisun == "P") //when it's subtraction contrary to add
                            {
                                PigAnimal actPig = winreg.Helpers.DAO.PigAnimalsDAO.getZvierataPodlaFarmyRegNrCategory(item.regNr, item.animalCategory);
                                if (actPig == null || actPig.sumOfAnimals - item.nrAnimals < 0) //no enough animals
                                {
                                    item.moveCode = "";
                                    bCheck = true;
                                }
                            }
                        }

                        if (bCheck)
                        {
                            setMessage(EMessageTypes.Error, new List<string>()
                            {
                                "Hlásenia označené červeno nieje možné zrušiť, pre nedostatočný aktuálny počet zvierat."
                            });
                        }
                        PigRegister = new ObservableCollection<PigRegisterDetail>(ordered);
                    }
                }
                else if (InputData.CrhzType.Value == 4)
                {
                    PigRegister = winreg.Helpers.DAO.PigAnimalsDAO.getPigAnimalRegisterAutoSupply(InputData.AnimalIds);
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.fillGrid ", ex.Message.ToString());
        }
    }
    /// <summary>
    /// Drops every grid row that belongs to the given report id. A null id does nothing. A null
    /// grid makes ToList throw, which is logged.
    /// </summary>
    private void removeSubmitedFromGrid(int? crhzReportId)
    {
        try
        {
            if (crhzReportId.HasValue)
            {
                List<PigRegisterDetail> items = PigRegister.ToList();
                if (items != null && items.Count > 0)
                {
                    List<PigRegisterDetail> pigDetails = items.Where(d => d.crhzreportid != crhzReportId.Value).ToList();
                    ObservableCollection<PigRegisterDetail> observableCollection = new ObservableCollection<PigRegisterDetail>();
                    observableCollection.Add(pigDetails);
                    PigRegister = observableCollection;
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.removeSubmitedFromGrid: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// Deletes the stored rows of a report whose confirmation failed and removes them from the
    /// grid. Rows are identified as "page_row_moveCode"; for example, page 3, row 7 and code "17"
    /// give "3_7_17".
    /// </summary>
    private void deleteFailedSubmitFromDB(int? crhzReportId)
    {
        try
        {
            if (crhzReportId.HasValue)
            {
                List<PigRegisterDetail> items = PigRegister.ToList();
                List<PigRegisterDetail> pigDetails = items.Where(d => d.crhzreportid == crhzReportId.Value).ToList();
                List<string> listId = pigDetails.Select(j => j.registerPage + "_" + j.registerRow + "_" + j.moveCode).ToList();
                if (listId != null && listId.Count > 0)
                {
                    winreg.Helpers.DAO.PigAnimalsDAO.deletePigAnimalRegister(listId);
                }
                List<PigRegisterDetail> pigDetails2 = items.Where(d => d.crhzreportid != crhzReportId.Value).ToList();
                ObservableCollection<PigRegisterDetail> observableCollection = new ObservableCollection<PigRegisterDetail>();
                observableCollection.Add(pigDetails2);
                PigRegister = observableCollection;
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.removeSubmitedFromGrid: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// Drops the grid rows sent in a successful report. Each line's pigAnimalId is split into page,
    /// row and move code. A grid row is removed only when all three match; ids that do not split
    /// into exactly three parts remove nothing.
    /// </summary>
    private void removeSubmitedFromGrid(CEHZPigReport item)
    {
        try
        {
            if (item != null && item.RIADKY != null && item.RIADKY.RIADOK != null && item.RIADKY.RIADOK.Count > 0)
            {
                List<PigRegisterDetail> items = PigRegister.ToList();
                foreach (RIADOK movedAnimals in item.RIADKY.RIADOK) //one could be failed
                {
                    string pigId = movedAnimals.pigAnimalId;
                    if (!string.IsNullOrEmpty(pigId))
                    {
                        string[] pigIdSplit = pigId.Split('_');
                        if (pigIdSplit != null && pigIdSplit.Length == 3)
                        {
                            items = items.Filter(g => (g.registerPage.ToString() != pigIdSplit[0]) ||
                                                      (g.registerRow.ToString() != pigIdSplit[1]) ||
                                                      (g.moveCode != pigIdSplit[2])).ToList();
                        }
                    }
                }
                PigRegister = new ObservableCollection<PigRegisterDetail>(items);
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.removeSubmitedFromGrid: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// Deletes the stored rows of a failed report, using the lines' pigAnimalId keys. The grid is
    /// rebuilt from the same rows it held before, so the deleted rows stay visible until the grid
    /// is reloaded.
    /// </summary>
    private void deleteFailedSubmitFromDB(CEHZPigReport item)
    {
        try
        {
            if (item != null && item.RIADKY != null && item.RIADKY.RIADOK != null && item.RIADKY.RIADOK.Count > 0)
            {
                List<PigRegisterDetail> items = PigRegister.ToList();
                List<string> listId = item.RIADKY.RIADOK.Select(j => j.pigAnimalId).ToList();
                if (listId != null && listId.Count > 0)
                {
                    winreg.Helpers.DAO.PigAnimalsDAO.deletePigAnimalRegister(listId);
                }
                PigRegister = new ObservableCollection<PigRegisterDetail>(items);
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.removeSubmitedFromGrid: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Saves each row through the DAO and returns the rows it reports as saved, in the form the DAO
    /// hands back. An exception stops the loop, and the rows saved so far are returned.
    /// </summary>
    private List<PigRegisterDetail> saveGridToDb(List<PigRegisterDetail> registerWitmoveCode)
    {
        List<PigRegisterDetail> returnList = new List<PigRegisterDetail>();
        try
        {
            if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
            {
                List<PigRegisterDetail> items = registerWitmoveCode.ToList();
                foreach (PigRegisterDetail item in items)
                {
                    PigRegisterDetail mod = item;
                    if (winreg.Helpers.DAO.PigAnimalsDAO.savePigAnimalRegister(ref mod))
                    {
                        returnList.Add(mod);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.saveGridToDb: " + ex.ToString(), ex.Message);
        }
        return returnList;
    }

    /// <summary>
    /// This method is async void, so the caller carries on before the uploads finish.
    /// CEHZPigReport.toCEHZPigReportList turns the rows into reports, which are sent one after
    /// another, each awaiting its dialog. A sent report's rows leave the grid. A failed report is
    /// deleted from the local store only for type 3; otherwise it stays in both the grid and the
    /// store.
    /// </summary>
    private async void sendPigreports(List<PigRegisterDetail> pigRegisterDetails)
    {
        try
        {
            List<CEHZPigReport> pigReports = CEHZPigReport.toCEHZPigReportList(pigRegisterDetails);
            if (pigReports != null && pigReports.Count > 0)
            {
                foreach (var item in pigReports)
                {
                    bool bSucess = await sendPigReport(item);
                    if (bSucess)
                    {
                        removeSubmitedFromGrid(item);
                    }
                    else
                    {
                        if (InputData.CrhzType.HasValue)
                        {
                            if (InputData.CrhzType.Value == 3)
                            {
                                deleteFailedSubmitFromDB(item);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.sendPigreports: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// Uploads one report as XML after the user types the requested grid card code. It returns
    /// false with no dialog when no grid card is available or the code is left empty. It returns
    /// false after an error dialog when there is no response, the grid value is wrong, or the
    /// response has no data.
    /// </summary>
    private async Task<bool> sendPigReport(CEHZPigReport crhzReport)
    {
        try
        {
            ContentEnabled = false;
            // "Z" reports use one root element and all other types use the other. The standard XML
            // Schema namespace declarations added by the serializer are removed from the text
            // before upload.
            string xmlRoot = crhzReport.crhzreporttype == "Z" ? "os-zn" : "os-pn";
            string xmlHeader = "";
            string xmlTest = $"{xmlHeader}{Utils.Serialize(crhzReport, xmlRoot)}";
            xmlTest = xmlTest.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
            ApiHelper apiHelper = new ApiHelper();
            FarmerGrid farmerGrid = ApiHelper.GetFarmerGrid();
            if (farmerGrid != null)
            {
                // The prompt names the event of the first line for "Z" reports and a move
                // otherwise. A "Z" report without lines throws here, and the error is logged.
                string code = await ModalView.InputTextDialogAsync(frameworkElement, $"Zadajte kód {farmerGrid.position} na grid karte, pre udalosť {(crhzReport.crhzreporttype == "Z" ? crhzReport.RIADKY.RIADOK[0].UDALOST : "presun")}");
                if (!string.IsNullOrEmpty(code))
                {
                    // The file name is the report's KOD followed by ".xml".
                    CRHZUploadResponse apiResponse = apiHelper.ApiReportUpload(Utils.FormatXml(xmlTest), crhzReport.KOD + ".xml", code);
                    if (apiResponse == null)
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Odoslanie sa nepodarilo.", "OK");
                    }
                    else if (!apiResponse.correctGrid)
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Nesprávna hodnota grid karty.", "OK");
                    }
                    else if (apiResponse.data == null)
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", string.Join(' ', apiResponse.messages), "OK");
                    }
                    else
                    {
                        string crhzReportId = apiResponse.data.id.ToString();
                        var savePairs = crhzReport.RIADKY.RIADOK.ToDictionary(r => r.pigAnimalId, r => r.LIST + "/" + r.CISLORIADKU);
                        winreg.Helpers.DAO.PigAnimalsDAO.updatePigAnimalRegister(savePairs, crhzReportId, "2");
                        // Every CrhzType shows the same summary, with the server messages and the
                        // line count.
                        switch (InputData.CrhzType.Value)
                        {
                            default:
                                {
                                    await ModalView.MessageDialogAsync(frameworkElement, "Oznam:", $"{string.Join(' ', apiResponse.messages)}. Počet vložených záznamov {crhzReport.RIADKY.RIADOK.Count}, dňa {DateTime.Now.ToString("dd.MM.yyyy")}", "OK");
                                } break;
                        }
                        SyncHelper.SyncOSHlaseniaPodlaHlasenieId(crhzReportId);
                        ContentEnabled = true;
                        return true;
                    }
                }
                ContentEnabled = true;
                return false;
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.sendPigReport: " + ex.ToString(), ex.Message);
        }
        ContentEnabled = true;
        return false;
    }
    /// <summary>
    /// Runs the validator of each entry whose visibility property is Visible. The validator type is
    /// created by reflection and receives the property value, the shared validation and error lists
    /// by ref, and the entry's possibleValues. A pass colours the label black. A failure colours it
    /// red and, with bSetValueInError, writes the validator's default back through the property
    /// setter, which runs that property's hook. All entries are checked, so every failing field is
    /// marked, and any failure makes the result false. An entry whose validator type is missing or
    /// throws counts as passed.
    /// </summary>
    private bool validateInputs(bool bShowMessage)
    {
        try
        {
            bool actResVal = true;
            List<ECRHZReportValidationTypes> validationList = null;
            List<string> errorList = new List<string>();
            foreach (KeyValuePair<string, ValidationStruc> validation in validationFields)
            {
                if (!string.IsNullOrEmpty(validation.Value.visibilityFieldName))
                {
                    PropertyInfo visibilityField = this.GetType().GetProperty(validation.Value.visibilityFieldName);
                    if (visibilityField != null && (Visibility)visibilityField.GetValue(this) == Visibility.Visible)
                    {
                        Type validationClassType = Type.GetType(validation.Value.validationClassName);
                        if (validationClassType != null)
                        {
                            try
                            {
                                var icrhzvalidation = (ICRHZValidation)Activator.CreateInstance(validationClassType);
                                object valueField = null;
                                PropertyInfo valueProperty = this.GetType().GetProperty(validation.Value.valueFieldName);
                                if (valueProperty != null)
                                {
                                    valueField = valueProperty.GetValue(this);
                                }
                                bool res = icrhzvalidation.validate(valueField, ref validationList, validation.Value.possibleValues, ref errorList);

                                if (!string.IsNullOrEmpty(validation.Value.foregroundFieldName))
                                {
                                    PropertyInfo foreGroudField = this.GetType().GetProperty(validation.Value.foregroundFieldName);
                                    if (foreGroudField != null)
                                    {
                                        if (res)
                                        {
                                            foreGroudField.SetValue(this, "#000000");
                                        }
                                        else
                                        {
                                            if (validation.Value.bSetValueInError)
                                            {
                                                object emptyValue = icrhzvalidation.getDefaultValue();
                                                valueProperty.SetValue(this, emptyValue);
                                            }
                                            foreGroudField.SetValue(this, "#CC0000");
                                        }
                                    }
                                }

                                if (!res && actResVal)
                                {
                                    actResVal = false;
                                }
                            }
                            catch
                            {

                            }

                        }
                    }
                }
            }
            // Errors are shown only when asked for; the silent mode used by submitData still
            // colours and resets fields.
            if (bShowMessage)
            {
                showMessageFromError(errorList);
            }
            return actResVal;
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.validateInputs ", ex.Message.ToString());
        }
        return false;
    }
    /// <summary>
    /// Shows the collected errors as one error message; an empty list shows nothing.
    /// </summary>
    private void showMessageFromError(List<string> errorList)
    {
        try
        {
            if (errorList != null && errorList.Count > 0)
            {
                setMessage(EMessageTypes.Error, errorList);
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.showMessageFromError ", ex.Message.ToString());
        }
    }
    /// <summary>
    /// Shows the texts joined by line breaks on a background chosen by type, and turns the form off
    /// until CloseMessage turns it back on.
    /// </summary>
    private void setMessage(EMessageTypes messageType, List<string> messageTexts)
    {
        try
        {
            switch (messageType)
            {
                case EMessageTypes.Warning:
                    MessageBackround = "#f2faac";
                    break;
                case EMessageTypes.Error:
                    MessageBackround = "#fac9c5";
                    break;
                default:
                    MessageBackround = "#c2ddff";
                    break;
            }
            MessageText = string.Join("\n", messageTexts);
            MessageTextVisible = Visibility.Visible;
            ContentEnabled = false;
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.setMessage ", ex.Message.ToString());
        }
    }
    #endregion Class methods

}
