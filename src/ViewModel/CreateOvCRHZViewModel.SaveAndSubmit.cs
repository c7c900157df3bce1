/*
 * Holds the bindable input fields, the validation colour properties and the save/submit logic for
 * a register screen whose working rows live in SheepRegister. Most input setters store the value
 * with SetProperty and also run a hook (rangeChanged, setBloodItems, validateMother, dateChanged,
 * typeChanged, stateChanged, inputFarm_changed), so resetting the form in clearContent fires those
 * hooks too. saveData writes rows through SheepAnimalsDAO.saveSheepAnimalRegister, choosing a
 * branch by InputData.CrhzType and keeping SheepRegister in step with what was saved. submitData
 * validates, saves, and then sends or confirms the grid rows. Confirming goes through
 * submitReport, which asks the user for a grid card code. editedRow, SheepRegister and
 * ContentEnabled are shared across these methods.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI;
using Microsoft.UI.Composition.SystemBackdrops;
using Microsoft.UI.Input;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using MySqlX.XDevAPI.CRUD;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Sheeps;
using winreg.Services;
using XAct;
using static System.Runtime.InteropServices.JavaScript.JSType;
using static winreg.Helpers.Utils;

namespace winreg.ViewModel;
#pragma warning disable CS8625
#pragma warning disable CS8603
internal partial class CreateOvCRHZViewModel : ObservableObject
{
    #region Inputs Validation Indicators
    /// <summary>
    /// The indicator setters are private, so only this class changes them. Each goes through
    /// SetProperty, which raises PropertyChanged only when the new string differs from the stored
    /// one.
    /// </summary>
    public string InputDateForeground
    {
        get => _inputDateForeground;
        private set => SetProperty(ref _inputDateForeground, value);
    }
    public string InputDateUhynForeground
    {
        get => _inputDateUhynForeground;
        private set => SetProperty(ref _inputDateUhynForeground, value);
    }
    public string InputDatNarodForeground
    {
        get => _inputDatNarodForeground;
        private set => SetProperty(ref _inputDatNarodForeground, value);
    }
    public string InputTypeForeground
    {
        get => _inputTypeForeground;
        private set => SetProperty(ref _inputTypeForeground, value);
    }
    public string InputCategoryForeground
    {
        get => _inputCategoryForeground;
        private set => SetProperty(ref _inputCategoryForeground, value);
    }
    public string InputCountForeground
    {
        get => _inputCountForeground;
        private set => SetProperty(ref _inputCountForeground, value);
    }
    public string InputStateForeground
    {
        get => _inputStateForeground;
        private set => SetProperty(ref _inputStateForeground, value);
    }
    public string InputExportFarmForeground
    {
        get => _inputExportFarmForeground;
        private set => SetProperty(ref _inputExportFarmForeground, value);
    }
    public string InputAnimalForeground
    {
        get => _inputAnimalForeground;
        private set => SetProperty(ref _inputAnimalForeground, value);
    }
    public string InputAnimalFromForeground
    {
        get => _inputAnimalFromForeground;
        private set => SetProperty(ref _inputAnimalFromForeground, value);
    }
    public string InputRaceForeground
    {
        get => _inputRaceForeground;
        private set => SetProperty(ref _inputRaceForeground, value);
    }
    public string InputBloodForeground
    {
        get => _inputBloodForeground;
        private set => SetProperty(ref _inputBloodForeground, value);
    }
    public string InputAnimalToForeground
    {
        get => _inputAnimalToForeground;
        private set => SetProperty(ref _inputAnimalToForeground, value);
    }
    public string InputFarmForeground
    {
        get => _inputFarmForeground;
        private set => SetProperty(ref _inputFarmForeground, value);
    }
    public string InputBrookerFarmForeground
    {
        get => _inputBrookerFarmForeground;
        private set => SetProperty(ref _inputBrookerFarmForeground, value);
    }
    /// <summary>
    /// The property is named InputsZameranieForeground but is backed by _inputZameranieForeground.
    /// </summary>
    public string InputsZameranieForeground
    {
        get => _inputZameranieForeground;
        private set => SetProperty(ref _inputZameranieForeground, value);
    }
    #endregion
    #region Inputs
    public string InputAnimal
    {
        get => _inputAnimal;
        set => SetProperty(ref _inputAnimal, value);
    }
    public bool InputAnimalEnabled
    {
        get => _inputAnimalEnabled;
        set => SetProperty(ref _inputAnimalEnabled, value);
    }
    /// <summary>
    /// rangeChanged runs after the field is stored, so it reads the new value. It runs on every
    /// assignment, even when SetProperty found no change; clearContent sets both range ends and so
    /// calls it twice.
    /// </summary>
    public string InputAnimalFrom
    {
        get => _inputAnimalFrom;
        set
        {
            SetProperty(ref _inputAnimalFrom, value);
            rangeChanged();
        }
    }
    public string InputAnimalTo
    {
        get => _inputAnimalTo;
        set
        {
            SetProperty(ref _inputAnimalTo, value);
            rangeChanged();
        }
    }
    /// <summary>
    /// Each of the four race setters calls setBloodItems. The chained reset in clearContent and
    /// fillNextAnimalCode assigns all four, so setBloodItems runs four times.
    /// </summary>
    public string InputRace1
    {
        get => _inputRace1;
        set
        {
            SetProperty(ref _inputRace1, value);
            setBloodItems();
        }
    }
    public string InputRace2
    {
        get => _inputRace2;
        set
        {
            SetProperty(ref _inputRace2, value);
            setBloodItems();
        }
    }
    public string InputRace3
    {
        get => _inputRace3;
        set
        {
            SetProperty(ref _inputRace3, value);
            setBloodItems();
        }
    }
    public string InputRace4
    {
        get => _inputRace4;
        set
        {
            SetProperty(ref _inputRace4, value);
            setBloodItems();
        }
    }
    public bool ChbKeepRace
    {
        get => _chbKeepRace;
        set
        {
            SetProperty(ref _chbKeepRace, value);
        }
    }
    public string InputMatka
    {
        get => _inputMatka;
        set
        {
            // The old value is captured before SetProperty overwrites the field, so that
            // re-entering the same code does not validate again.
            var sOldValue = _inputMatka;
            SetProperty(ref _inputMatka, value);
            // validateMother fires only for a 14-character value that differs from the previous
            // one. Resetting to "" (length 0) never triggers it. value.Length is read directly, so
            // callers assign "" and not null.
            if (value.Length == 14 && value != sOldValue)
            {
                validateMother();
            }
        }
    }
    public DateTime InputDate
    {
        get => _inputDate;
        set
        {
            SetProperty(ref _inputDate, value);
            // The date is formatted as two-digit day, two-digit month and four-digit year,
            // separated by dots. dateChanged then runs with both the date and its text already
            // updated.
            InputDateText = value.ToString("dd.MM.yyyy") ?? "";
            dateChanged();
            // InputDateText is announced once more, after dateChanged has run, in addition to the
            // notification SetProperty raised when the text was set.
            OnPropertyChanged("InputDateText");
        }
    }
    public string InputDateText
    {
        get => _inputDateText;
        set => SetProperty(ref _inputDateText, value);
    }
    public bool IsDatePickerOpen
    {
        get => _isDatePickerOpen;
        set => SetProperty(ref _isDatePickerOpen, value);
    }
    public DateTime? InputDatUhynu
    {
        get => _inputDatUhynu;
        set => SetProperty(ref _inputDatUhynu, value);
    }
    public DateTime? InputDatNarod
    {
        get => _inputDatNarod;
        set => SetProperty(ref _inputDatNarod, value);
    }
    public ComboBoxItem? InputTypeSelected
    {
        get => _inputTypeSelected;
        set
        {
            ComboBoxItem? oldItem = value;
            // typeChanged is called before SetProperty, so _inputTypeSelected still holds the
            // previous selection here. The flag is true only when both items are non-null and the
            // Tag switches between "91" and "92" in either direction. For example, 91 to 92 gives
            // true, while 91 to 115 or null to 92 gives false.
            typeChanged(oldItem, value != null && _inputTypeSelected != null && (((FrameworkElement)value).Tag.ToString() == "91" && ((FrameworkElement)_inputTypeSelected).Tag.ToString() == "92" || ((FrameworkElement)value).Tag.ToString() == "92" && ((FrameworkElement)_inputTypeSelected).Tag.ToString() == "91"));
            SetProperty(ref _inputTypeSelected, value);
        }
    }
    public ComboBoxItem? PrintSelected
    {
        get => _printSelected;
        set
        {
            // printChanged receives the new item while _printSelected still holds the previous
            // one.
            printChanged(value);
            SetProperty(ref _printSelected, value);
        }
    }
    public ComboBoxItem? InputBloodSelected
    {
        get => _inputBloodSelected;
        set => SetProperty(ref _inputBloodSelected, value);
    }
    public ComboBoxItem? InputBearingSelected
    {
        get => _inputBearingSelected;
        set => SetProperty(ref _inputBearingSelected, value);
    }
    public string InputState
    {
        get => _inputState;
        set
        {
            // value is passed by ref, so stateChanged can rewrite it before it is stored.
            stateChanged(ref value);
            SetProperty(ref _inputState, value);
        }
    }
    public string InputFarm
    {
        get => _inputFarm;
        set
        {

            // inputFarm_changed runs while _inputFarm still holds the old farm code.
            inputFarm_changed(value);
            SetProperty(ref _inputFarm, value);
        }
    }
    public string InputFarmName
    {
        get => _inputFarmName;
        set => SetProperty(ref _inputFarmName, value);
    }
    #endregion
    #region Methods
    /// <summary>
    /// Saves without clearing the grid in the import path; submitData uses this overload.
    /// </summary>
    private async Task saveData()
    {
        await saveData(false);
    }
    /// <summary>
    /// The paths are chosen by CrhzType: 0 with the import panel visible and rows present saves
    /// every grid row; 0 otherwise saves one record built from the form; 1 or 2 saves a range or
    /// updates grid rows; 5 updates every grid row.
    /// </summary>
    private async Task saveData(bool clearGrid)
    {
        try
        {
            if (InputData.CrhzType != null && InputData.CrhzType == 0 && ImportExcelVisibility == Visibility.Visible && SheepRegister.Count>0)
            {
                foreach (SheepAnimal item in SheepRegister)
                {
                    // A foreach iteration variable cannot be passed by ref, so each row is copied
                    // to a local first.
                    var temp = item;
                    // false is passed on every path here; only the edited-row path below passes
                    // true.
                    SheepAnimalsDAO.saveSheepAnimalRegister(ref temp, false);
                }
                if (clearGrid)
                {
                    // Setting SheepRegister to null empties the grid, and both action buttons are
                    // hidden until new rows arrive.
                    SheepRegister = null;
                    BtnSaveVisibility = BtnSubmitVisibility = Visibility.Collapsed;
                }
            }
            else if (InputData.CrhzType != null && InputData.CrhzType == 0)
            {
                SheepAnimal sheepAnimal = prepareSheepAnimal();
                // editedRow is cleared before saving, so a later save does not take the edit path
                // for this record.
                editedRow = null;
                if (SheepAnimalsDAO.saveSheepAnimalRegister(ref sheepAnimal, false))
                {
                    List<string> _checkReporttype = new() { "91", "92", "115", "116" };
                    // For report types 91, 92, 115 and 116 the form stays filled and advances to
                    // the next animal code, so consecutive animals can be entered quickly. Other
                    // types reset the whole form, including the type. InputTypeSelected must be
                    // non-null because its Tag is read directly.
                    if (_checkReporttype.Contains(((FrameworkElement)InputTypeSelected).Tag.ToString()))
                    {
                        await fillNextAnimalCode();
                    }
                    else
                    {
                        clearContent(true);
                    }
                    // The grid collection is created with the first saved record; later records
                    // are appended.
                    if (SheepRegister == null)
                    {
                        SheepRegister = new ObservableCollection<SheepAnimal> { sheepAnimal };
                    }
                    else
                    {
                        SheepRegister.Add(sheepAnimal);
                    }
                }
            }
        
            if (InputData.CrhzType != null && (InputData.CrhzType == 1 || InputData.CrhzType == 2))
            {
                // For OvceKozy with no preselected AnimalIds, only event "100" is handled, and it
                // is handled as a numeric range of animal codes.
                if (InputData.CrhzType != null && InputData.CrhzType == (int)ViewEnums.OvCRCHZType.OvceKozy && (InputData.AnimalIds == null || InputData.AnimalIds.Count==0))
                {
                        SheepAnimal updated = prepareSheepAnimal();
                        if (updated.udalost == "100")
                        {
                            if (!string.IsNullOrEmpty(InputAnimalFrom) && !string.IsNullOrEmpty(InputAnimalTo))
                            {
                                // saveRange returns null for an unusable range. Saved copies are
                                // appended by building a new collection, so the grid binding
                                // receives a new instance.
                                var _new = saveRange(updated, InputAnimalFrom, InputAnimalTo);
                                if (_new != null && _new.Count > 0)
                                {
                                    // The form is cleared only when at least one code in the range
                                    // was saved.
                                    clearContent(true);
                                    List<SheepAnimal> temp = new List<SheepAnimal>();
                                    if (SheepRegister != null)
                                    {
                                        temp = SheepRegister.ToList();
                                    }
                                    temp.AddRange(_new);
                                    SheepRegister = new ObservableCollection<SheepAnimal>(temp);
                                }
                            }
                        }
                }
                else
                {
                    // bOne records whether any save succeeded; only then are the date and type
                    // inputs hidden and the submit button shown.
                    bool bOne = false;
                    if(editedRow != null)
                    {
                        // Edit path: the form values are rebuilt under the edited row's animal
                        // code and saved with true. The old grid row is then removed and the
                        // updated one appended, so it moves to the end of the grid.
                        SheepAnimal updatedData = prepareSheepAnimal(editedRow.animalCode);
                        editedRow = null;
                        if(SheepAnimalsDAO.saveSheepAnimalRegister(ref updatedData,true))
                        {
                            bOne = true;
                            var row = SheepRegister.ToList().Find(p => p.animalCode == updatedData.animalCode);
                            if (row != null)
                            {
                                SheepRegister.Remove(row);
                            }
                            SheepRegister.Add(updatedData);
                        }
                    }
                    else
                    {
                        // The loop iterates a ToList copy because rows are removed and added
                        // inside it, and changing an ObservableCollection during its own
                        // enumeration throws. Every row receives the current form values under its
                        // own animal code.
                        foreach (SheepAnimal row in SheepRegister.ToList())
                        {
                            SheepAnimal updatedData = prepareSheepAnimal(row.animalCode);
                            editedRow = null;
                            if (SheepAnimalsDAO.saveSheepAnimalRegister(ref updatedData, false))
                            {
                                bOne = true;
                                var deleted = SheepRegister.ToList().Find(p => p.animalCode == row.animalCode);
                                if (deleted != null)
                                {
                                    SheepRegister.Remove(deleted);
                                }
                                SheepRegister.Add(updatedData);
                            }
                        }
                    }
                    // The form is reset whether or not any row was saved.
                    clearContent(true);
                    if (bOne)
                    {
                        ReportDateVisibility = InputsTypeVisibility = Visibility.Collapsed;
                        BtnSubmitVisibility = Visibility.Visible;
                    }
                }
            }
            // Type 5 repeats the bulk update above: every grid row is replaced by a saved copy
            // carrying the form values.
            if (InputData.CrhzType != null && InputData.CrhzType == 5)
            {
                var bOne = false;
                foreach (SheepAnimal row in SheepRegister.ToList())
                {
                    SheepAnimal updatedData = prepareSheepAnimal(row.animalCode);
                    editedRow = null;
                    if (SheepAnimalsDAO.saveSheepAnimalRegister(ref updatedData, false))
                    {
                        bOne = true;
                        var deleted = SheepRegister.ToList().Find(p => p.animalCode == row.animalCode);
                        if (deleted != null)
                        {
                            SheepRegister.Remove(deleted);
                        }
                        SheepRegister.Add(updatedData);
                    }
                }
                
                clearContent(true);
                if (bOne)
                {
                    ReportDateVisibility = InputsTypeVisibility = Visibility.Collapsed;
                    BtnSubmitVisibility = Visibility.Visible;
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged and not rethrown. Rows saved before the failure stay saved,
            // and the grid may show only part of the change.
            LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.saveData: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// InputAnimal must hold at least 14 characters: a 2-character prefix followed by 12 digits.
    /// For example "AB000000000041" parses to 41, becomes 42, and "AB42" is passed to
    /// FullFillAnimalId to be rebuilt into a full code, because the leading zeros are lost in
    /// ToString.
    /// </summary>
    private async Task fillNextAnimalCode()
    {
        var prefix = InputAnimal.Substring(0, 2);
        var id = InputAnimal.Substring(2, 12);
        long idSeq = 0;
        if (long.TryParse(id, out idSeq))
        {
            idSeq++;
            var valueXX = "";
            string _animalCode = Utils.FullFillAnimalId(prefix + idSeq.ToString(), ref valueXX);
            // A non-empty valueXX from FullFillAnimalId is shown to the user before the new code
            // is applied.
            if (!string.IsNullOrEmpty(valueXX))
            {
                await ModalView.MessageDialogAsync(frameworkElement, "Info", valueXX);
            }
            // If the 12 characters do not parse, the animal code stays unchanged, but parents and
            // races are still reset below.
            InputAnimal = _animalCode;
        }
        InputMatka = "";
        InputOtec = "";
        if (!ChbKeepRace)
        {
            InputRace3 = InputRace4 = InputRace2 = InputRace1 = "";
            // InputBloodItems must have at least one item here.
            InputBloodSelected = InputBloodItems[0];
        }
    }
    /// <summary>
    /// Both range ends lose their first two characters before parsing, and only the From prefix is
    /// used to build codes. Returns null when either end is empty or unparsable, or when From
    /// exceeds To. The result is an empty list when no code saved.
    /// </summary>
    private List<SheepAnimal> saveRange(SheepAnimal sheepAnimal, string inputAnimalFrom, string inputAnimalTo)
    {
        if (!string.IsNullOrEmpty(inputAnimalFrom) && !string.IsNullOrEmpty(inputAnimalTo))
        {
            long iFrom = 0;
            long iTo = 0;
            if (long.TryParse(inputAnimalFrom.Substring(2), out iFrom))
            {
                if (long.TryParse(inputAnimalTo.Substring(2), out iTo))
                {
                    if (iFrom <= iTo)
                    {
                        List<SheepAnimal> result = new();
                        var valueXX = "";
                        // The range is inclusive: From 10 to To 12 attempts three saves. The same
                        // sheepAnimal instance is re-coded and saved each time, then copied, so
                        // each result entry keeps its own code.
                        for (long i = iFrom; i <= iTo; i++)
                        {
                            // valueXX is reused across iterations and not shown to the user here.
                            string _animalCode = Utils.FullFillAnimalId(inputAnimalFrom.Substring(0, 2) + i.ToString(), ref valueXX);
                            if (!string.IsNullOrEmpty(_animalCode))
                            {
                                sheepAnimal.animalCode = _animalCode;
                                if (SheepAnimalsDAO.saveSheepAnimalRegister(ref sheepAnimal, false))
                                {
                                    SheepAnimal _temp = new SheepAnimal(sheepAnimal);
                                    result.Add(_temp);
                                }
                            }
                        }
                        return result;
                    }
                }
            }
        }
        return null;
    }
    private async Task submitData()
    {
        try
        {
            editedRow = null;
            if (InputData.CrhzType != null && new List<int>() { (int)ViewEnums.OvCRCHZType.Data, (int)ViewEnums.OvCRCHZType.OvceKozy }.Contains(InputData.CrhzType.Value))
            {
                // Only rows with a non-empty udalost count as pending reports.
                List<SheepAnimal> SheepRegisterValidation = null;
                if (SheepRegister != null && SheepRegister.Count > 0)
                {
                    SheepRegisterValidation = SheepRegister.ToList().ToList().Filter(f => !string.IsNullOrEmpty(f.udalost)).ToList();
                }
                // When pending rows exist, validateInputs runs silently, because the form may
                // legitimately be empty while the grid is submitted.
                bool bShowValidationMessage = true;
                if (SheepRegisterValidation != null && SheepRegisterValidation.Count > 0)
                {
                    bShowValidationMessage = false;
                }
                bool bValidationResult = validateInputs(bShowValidationMessage);
                if (bValidationResult)
                {
                    await saveData();
                }
                // Sending happens when pending rows exist, even if form validation failed, or when
                // there were none and validation passed. Example: two pending rows and an invalid
                // form give no save, but both grid rows are still sent.
                if ((bShowValidationMessage == false || (bShowValidationMessage & bValidationResult)) && SheepRegister != null && SheepRegister.Count > 0)
                {
                    sendSheepRports(SheepRegister.ToList());
                }
            }
            // SheepRegister is read without a null check on this path, so it must already exist
            // for these four types.
            if (InputData.CrhzType != null && new List<int>() { (int)ViewEnums.OvCRCHZType.OdosliatNaVykrm, (int)ViewEnums.OvCRCHZType.OdosliatProtiStavu, (int)ViewEnums.OvCRCHZType.Vyhoden, (int)ViewEnums.OvCRCHZType.NahodSaObanSaPovazuje }.Contains(InputData.CrhzType.Value))
            {
                List<SheepAnimal> SheepRegisterValidation = null;
                SheepRegisterValidation = SheepRegister.ToList().ToList().Filter(f => !string.IsNullOrEmpty(f.udalost)).ToList();
                if (InputData.CrhzType.Value == (int)ViewEnums.OvCRCHZType.NahodSaObanSaPovazuje)
                {
                    bool bSingleRecord;
                    SheepAnimal updatedData = prepareSheepAnimal();
                    // The action is looked up by comparing each listActions id with the selected
                    // type's Tag. If none matches, the rows keep their values but all of them are
                    // still submitted below.
                    var codesItem = listActions.Find(a => a.id.ToString() == ((FrameworkElement)InputTypeSelected).Tag.ToString());
                    if (codesItem != null)
                    {
                        bSingleRecord = SheepRegister.Count == 1;
                        // ToList copies only references, so the lambda changes the grid's own row
                        // objects.
                        SheepRegister.ToList().ForEach(a =>
                        {
                            a.crhzreporttype = codesItem.crhzreporttype;
                            a.udalost = codesItem.operationCode;
                            // The event date is kept only for a single-row grid whose operation
                            // code is not 31 or 32. With three rows, every row gets a null date.
                            a.datumUdalosti = !bSingleRecord || (new List<string>() { "31", "32" }.Contains(codesItem.operationCode)) ? null : updatedData.datumUdalosti;
                            a.plemeno1 = !string.IsNullOrEmpty(updatedData.plemeno1) ? updatedData.plemeno1 : "";
                            a.plemeno2 = !string.IsNullOrEmpty(updatedData.plemeno2) ? updatedData.plemeno2 : "";
                            a.plemeno3 = !string.IsNullOrEmpty(updatedData.plemeno3) ? updatedData.plemeno3 : "";
                            a.plemeno4 = !string.IsNullOrEmpty(updatedData.plemeno4) ? updatedData.plemeno4 : "";
                            a.krv = !string.IsNullOrEmpty(updatedData.krv) ? updatedData.krv : "";
                            a.motherCode = !string.IsNullOrEmpty(updatedData.motherCode) ? updatedData.motherCode : "";
                            a.fatherCode = !string.IsNullOrEmpty(updatedData.fatherCode) ? updatedData.fatherCode : "";
                            a.zameranie = !string.IsNullOrEmpty(updatedData.zameranie) ? updatedData.zameranie : "";
                        });
                    }
                    // For this type, the whole grid is submitted, not just the rows with an event.
                    SheepRegisterValidation = SheepRegister.ToList();
                    
                }

                if (SheepRegisterValidation != null && SheepRegisterValidation.Count > 0)
                {
                    // For Vyhoden, the rows returned by saveGridToDb become the new grid contents.
                    // This type then also falls into the else branch below, which sends the
                    // earlier SheepRegisterValidation list.
                    if (InputData.CrhzType.Value == (int)ViewEnums.OvCRCHZType.Vyhoden)
                    {
                        List<SheepAnimal> res = saveGridToDb(SheepRegisterValidation);
                        ObservableCollection<SheepAnimal> animals = new ObservableCollection<SheepAnimal>();
                        animals.Add(res);
                        SheepRegister = animals;
                    }
                    // OdosliatProtiStavu confirms the existing reports through the grid card
                    // dialog. Every other type in this group clears the form and sends the rows.
                    if (InputData.CrhzType.Value == (int)ViewEnums.OvCRCHZType.OdosliatProtiStavu)
                    {
                        confirmSheepReports(SheepRegisterValidation);
                    }
                    else
                    {
                        clearContent(true);
                        sendSheepRports(SheepRegisterValidation);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.submitData: " + ex.ToString(), ex.Message);
        }
    }
    /// <summary>
    /// async void: submitData continues without awaiting this, and its try/catch does not cover
    /// exceptions raised here. Rows are grouped by distinct crhzreportid, and each id is submitted
    /// one at a time, so the dialogs never overlap.
    /// </summary>
    private async void confirmSheepReports(List<SheepAnimal> registerWitmoveCode)
    {
        if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
        {
            var reportIds = registerWitmoveCode.Select(s => s.crhzreportid.ToString()).Distinct().ToList();
            if (reportIds != null && reportIds.Count > 0 )
            {
                foreach(var item in reportIds)
                {
                    int iReportId = 0;
                    if (int.TryParse(item, out iReportId))
                    {
                        // A cancelled or empty code entry also returns false, which sends the
                        // report down the failure path.
                        var bCanSubmitted = await submitReport(item);
                        if (bCanSubmitted)
                        {
                            // On success, the unconfirmed record for the current farm is deleted
                            // and the report's rows are removed from the grid.
                            UnconfirmedReportDAO.deleteUnconfirmed(AppDataDAO.Instance.farmCode, iReportId);
                            removeSubmitedFromGrid(item);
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
    /// Input is disabled while the dialogs are open and re-enabled on every exit. The user is asked
    /// for the grid card value at the position the API returns, and then that value is verified
    /// together with the report id. Only a correct grid with no messages returns true.
    /// </summary>
    private async Task<bool> submitReport(string item)
    {
        try
        {
            ContentEnabled = false;
            var data = ApiHelper.GetFarmerGrid();
            if (data != null)
            {
                var input = await ModalView.InputTextDialogAsync(frameworkElement, $"Zadajte kód {data.position} na grid karte");
                if (!string.IsNullOrEmpty(input))
                {
                    var result = ApiHelper.GetVerifyGridAndConfirmReport(item, input);

                    // A null result, an incorrect grid value and server messages are each reported
                    // in a dialog, and all three return false.
                    if (result == null)
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Odoslanie sa nepodarilo.", "OK");
                    }
                    else if (!result.correctGrid)
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Nesprávna hodnota grid karty.", "OK");
                    }
                    else if (result.messages != null && result.messages.Count > 0)
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", string.Join(' ', result.messages), "OK");
                    }
                    else
                    {
                        await ModalView.MessageDialogAsync(frameworkElement, "Oznam:", $"Potvrdenie bolo úspešné, dňa {DateTime.Now.ToString("dd.MM.yyyy")}", "OK");
                        // After a successful confirmation, the report is synced by its id before
                        // control returns.
                        SyncHelper.SyncOVHlaseniaPodlaHlasenieId(item);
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
            LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.sendSheepReport: " + ex.ToString(), ex.Message);
        }
        ContentEnabled = true;
        return false;
    }

    private void clearContent(bool bClearAll)
    {
        try
        {
            // The report type is reset only on a full clear; setting it fires typeChanged with the
            // first item, or with null when the list is empty.
            if (bClearAll)
            {
                if (InputTypeItems != null && InputTypeItems.Count > 0)
                {
                    InputTypeSelected = InputTypeItems[0];
                }
                else
                {
                    InputTypeSelected = null;
                }
            }

            if (!ChbKeepRace)
            {
                InputRace3 = InputRace4 = InputRace2 = InputRace1 = "";
                // The blood selection is set after the races, whose setters have already run
                // setBloodItems, so the first item is chosen from the list as it stands after
                // those calls.
                InputBloodSelected = InputBloodItems[0];
            }
            if (InputBearingItems != null && InputBearingItems.Count > 0)
            {
                InputBearingSelected = InputBearingItems[0];
            }
            InputDatNarod = InputDatUhynu = null;
            // Each of these assignments goes through its setter: InputFarm runs inputFarm_changed,
            // the range ends run rangeChanged, and InputState runs stateChanged. InputMatka set to
            // "" does not trigger validateMother.
            InputOtec = InputMatka = InputExportFarm = InputBrookerFarm = InputFarm = "";
            InputAnimalTo = InputAnimalFrom = InputAnimal = InputState = "";

        }
        catch (Exception ex)
        {
            // An exception stops the reset part-way, leaving later fields unchanged; it is only
            // logged.
            LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.clearContent: " + ex.ToString(), ex.Message);

        }
    }
    /// <summary>
    /// Hides the message banner and re-enables the form content.
    /// </summary>
    private void CloseMessage()
    {
        MessageText = "";
        MessageTextVisible = Visibility.Collapsed;
        ContentEnabled = true;
    }
    #endregion
}
#pragma warning restore CS8625
#pragma warning restore CS8603
