/*
 * Provides the bindable state for a sheep report form and the logic that reshapes that form when
 * the report type or farm changes. Almost every property stores its value through
 * ObservableObject.SetProperty, so WinUI bindings refresh when it changes. Most setters are
 * private, which leaves visibility, enabled state and button text to the class itself. typeChanged
 * first resets the form and then shows inputs according to InputData.CrhzType and the listActions
 * entry whose id matches the selected item's Tag. prepareSheepAnimal reads the same selected
 * action together with the bound inputs to build one SheepAnimal record.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Sheeps;

namespace winreg.ViewModel
{
    internal partial class CreateOvCRHZViewModel : ObservableObject
    {
        /// <summary>
        /// Bound export-farm text. prepareSheepAnimal puts it into brookerFarm only when the
        /// selected action's operation code is "80"; for every other code InputBrookerFarm is used.
        /// </summary>
        public string InputExportFarm
        {
            get { return _inputExportFarm; }
            set
            {
                // SetProperty raises PropertyChanged only when the new value differs from the
                // stored one; the same holds for every property below that uses it.
                SetProperty(ref _inputExportFarm, value);
            }
        }

        /// <summary>
        /// Bound broker-farm text that prepareSheepAnimal copies into SheepAnimal.brookerFarm
        /// unless the operation code is "80".
        /// </summary>
        public string InputBrookerFarm
        {
            get { return _inputBrookerFarm; }
            set
            {
                SetProperty(ref _inputBrookerFarm, value);
            }
        }

        /// <summary>
        /// Bound text for the father code. prepareSheepAnimal can overwrite it with the value
        /// returned by Utils.FullFillAnimalId, so after a record is prepared the field shows what
        /// was sent as fatherCode.
        /// </summary>
        public string InputOtec
        {
            get { return _inputOtec; }
            set
            {
                SetProperty(ref _inputOtec, value);
            }
        }

        public Visibility MessageTextVisible
        {
            get { return _messageTextVisible; }
            set
            {
                SetProperty(ref _messageTextVisible, value);
            }
        }

        /// <summary>
        /// typeChanged shows this for usable types, except when CrhzType is 2; a "PB" action
        /// collapses it.
        /// </summary>
        public Visibility BtnSaveVisibility
        {
            get { return _btnSaveVisibility; }
            private set
            {
                SetProperty(ref _btnSaveVisibility, value);
            }
        }

        /// <summary>
        /// typeChanged makes this visible only when the app is not in offline mode and the licence
        /// has not expired. A "PB" action leaves its previous state untouched.
        /// </summary>
        public Visibility BtnSubmitVisibility
        {
            get { return _btnSubmitVisibility; }
            private set
            {
                SetProperty(ref _btnSubmitVisibility, value);
            }
        }

        public Visibility BtnClearVisibility
        {
            get { return _btnClearVisibility; }
            private set
            {
                SetProperty(ref _btnClearVisibility, value);
            }
        }

        /// <summary>
        /// Shown with the type input when a type with a Tag is chosen. In CrhzType 5 it is hidden
        /// again when the action has no Pohlavie, and shown once more only on the Typ "Z" /
        /// hideSucklerDairy path.
        /// </summary>
        public Visibility ReportDateVisibility
        {
            get { return _reportDateVisibility; }
            private set
            {
                SetProperty(ref _reportDateVisibility, value);
            }
        }

        /// <summary>
        /// typeChanged shows the type input but never collapses it, unlike most of the input
        /// visibilities below.
        /// </summary>
        public Visibility InputsTypeVisibility
        {
            get { return _inputsTypeVisibility; }
            private set { SetProperty(ref _inputsTypeVisibility, value); }
        }

        /// <summary>
        /// Shown when the action's showState is 1; the same branch passes visibleStat = true to
        /// fillValidationFields.
        /// </summary>
        public Visibility InputsStateVisibility
        {
            get { return _inputsStateVisibility; }
            private set { SetProperty(ref _inputsStateVisibility, value); }
        }

        /// <summary>
        /// Shown only for "PA" and "PB" actions.
        /// </summary>
        public Visibility InputsFarmVisibility
        {
            get { return _inputsFarmVisibility; }
            private set { SetProperty(ref _inputsFarmVisibility, value); }
        }

        /// <summary>
        /// Shown only for "PA" actions.
        /// </summary>
        public Visibility InputsBrookerFarmVisibility
        {
            get { return _inputsBrookerFarmVisibility; }
            private set { SetProperty(ref _inputsBrookerFarmVisibility, value); }
        }

        public Visibility InputsOtecVisibility
        {
            get { return _inputsOtecVisibility; }
            private set { SetProperty(ref _inputsOtecVisibility, value); }
        }

        public Visibility AnimalGridVisibility
        {
            get { return _animalGridVisibility; }
            private set { SetProperty(ref _animalGridVisibility, value); }
        }

        public Visibility InputsGridVisibility
        {
            get { return _inputsGridVisibility; }
            private set { SetProperty(ref _inputsGridVisibility, value); }
        }

        public Visibility InputsZameranieVisibility
        {
            get { return _inputsZameranieVisibility; }
            private set { SetProperty(ref _inputsZameranieVisibility, value); }
        }

        public Visibility InputsMatkaVisibility
        {
            get { return _inputsMatkaVisibility; }
            private set { SetProperty(ref _inputsMatkaVisibility, value); }
        }

        /// <summary>
        /// typeChanged does not reset this one. inputFarm_changed drives it from the farm code,
        /// together with InputDatUhynu.
        /// </summary>
        public Visibility InputsUhynVisibility
        {
            get { return _inputsUhynVisibility; }
            private set { SetProperty(ref _inputsUhynVisibility, value); }
        }

        /// <summary>
        /// Shown when the action's localoperationCode is "1". prepareSheepAnimal copies
        /// InputDatNarod into bornDate only while this is Visible.
        /// </summary>
        public Visibility InputsNarodVisibility
        {
            get { return _inputsNarodVisibility; }
            private set { SetProperty(ref _inputsNarodVisibility, value); }
        }
        /// <summary>
        /// Shown when the action's showExportFarm is 1; the export farm value itself is used only
        /// for operation code "80".
        /// </summary>
        public Visibility InputsExportFarmVisibility
        {
            get { return _inputsExportFarmVisibility; }
            private set { SetProperty(ref _inputsExportFarmVisibility, value); }
        }
        /// <summary>
        /// Collapsed on every type change. Only the showMoveRange call in typeChanged (CrhzType 1,
        /// "PA"/"PB", no AnimalIds) follows it.
        /// </summary>
        public Visibility MoveRangeVisibility
        {
            get { return _moveRangeVisibility; }
            private set { SetProperty(ref _moveRangeVisibility, value); }
        }

        public Visibility PrintVisibility
        {
            get { return _printVisibility; }
            private set
            {
                SetProperty(ref _printVisibility, value);
            }
        }

        /// <summary>
        /// typeChanged makes this visible when no type with a Tag is chosen, or when CrhzType is 1
        /// and there are fewer than three type items.
        /// </summary>
        public Visibility ImportExcelVisibility
        {
            get { return _importExcelVisibility; }
            private set
            {
                SetProperty(ref _importExcelVisibility, value);
            }
        }
        public string BtnDownloadTemplateText
        {
            get { return _btnDownloadTemplateText; }
            private set
            {
                SetProperty(ref _btnDownloadTemplateText, value);
            }
        }

        public bool InputsTypeEnabled
        {
            get { return _inputsTypeEnabled; }
            private set
            {
                SetProperty(ref _inputsTypeEnabled, value);
            }
        }

        public bool InputsRace2Enabled
        {
            get { return _inputsRace2Enabled; }
            private set
            {
                SetProperty(ref _inputsRace2Enabled, value);
            }
        }

        public bool InputsRace3Enabled
        {
            get { return _inputsRace3Enabled; }
            private set
            {
                SetProperty(ref _inputsRace3Enabled, value);
            }
        }

        public bool InputsRace4Enabled
        {
            get { return _inputsRace4Enabled; }
            private set
            {
                SetProperty(ref _inputsRace4Enabled, value);
            }
        }

        /// <summary>
        /// General enabled flag for the form content. Its setter is public, so code outside this
        /// part can lock or unlock the inputs.
        /// </summary>
        public bool ContentEnabled
        {
            get { return _contentEnabled; }
            set
            {
                SetProperty(ref _contentEnabled, value);
            }
        }

        public string MessageText
        {
            get { return _messageText; }
            set
            {
                SetProperty(ref _messageText, value);
            }
        }

        /// <summary>
        /// Bound background for the message area. The property is spelled MessageBackround while
        /// its field is _messageBackground; bindings must use the property's spelling.
        /// </summary>
        public string MessageBackround
        {
            get { return _messageBackground; }
            set
            {
                SetProperty(ref _messageBackground, value);
            }
        }
        /// <summary>
        /// fillConstants runs after every assignment, even when SetProperty found the value
        /// unchanged and raised nothing.
        /// </summary>
        public CRHZCreateReportData InputData
        {
            get { return _inputData; }
            set
            {
                SetProperty(ref _inputData, value);
                fillConstants();
            }
        }

        /// <summary>
        /// Stores the cache mode passed in by the page.
        /// </summary>
        public void setNavigationCacheMode(Microsoft.UI.Xaml.Navigation.NavigationCacheMode _cacheMode)
        {
            cacheMode = _cacheMode;
        }

        /// <summary>
        /// Besides storing the frame, this replaces printReports with a new empty dictionary, so
        /// report entries kept from an earlier frame are dropped each time a frame is set.
        /// </summary>
        public void setFrame(Microsoft.UI.Xaml.Controls.Frame _frame)
        {
            actFrame = _frame;
            printReports = new Dictionary<int, CEHZSheepReport>();
        }

        public void setFrameworkElement(Microsoft.UI.Xaml.FrameworkElement _frameworkElement)
        {
            frameworkElement = _frameworkElement;
        }

        /// <summary>
        /// Backed by _reportTypeItems. typeChanged reads its Count to decide whether Excel import
        /// is offered when CrhzType is 1.
        /// </summary>
        public List<ComboBoxItem> InputTypeItems
        {
            get { return _reportTypeItems; }
            private set
            {
                SetProperty(ref _reportTypeItems, value);
            }
        }

        public List<ComboBoxItem> InputBloodItems
        {
            get { return _reportBloodItems; }
            private set
            {
                SetProperty(ref _reportBloodItems, value);
            }
        }

        /// <summary>
        /// Getter-only, so this property raises no change notification; replacing
        /// _inputBearingItems will not update a binding.
        /// </summary>
        public List<ComboBoxItem> InputBearingItems
        {
            get { return _inputBearingItems; }
        }

        public List<ComboBoxItem> PrintItems
        {
            get { return _printItems; }
            private set
            {
                SetProperty(ref _printItems, value);
            }
        }
        public List<string> InputStateSource
        {
            get { return _inputStateSource; }
            private set
            {
                SetProperty(ref _inputStateSource, value);
            }
        }
        public List<string> InputFarmSource
        {
            get { return _inputFarmSource; }
            private set
            {
                SetProperty(ref _inputFarmSource, value);
            }
        }
        public List<string> InputSelfOsNumberSource
        {
            get { return _inputSelfOsNumberSource; }
            private set
            {
                SetProperty(ref _inputSelfOsNumberSource, value);
            }
        }
        public List<string> InputBrookerFarmSource
        {
            get { return _inputBrookerFarmSource; }
            private set
            {
                SetProperty(ref _inputBrookerFarmSource, value);
            }
        }

        /// <summary>
        /// Animals shown in the grid. In CrhzType 5, typeChanged checks its Count to choose between
        /// the multi-animal and single-animal layouts.
        /// </summary>
        public ObservableCollection<SheepAnimal> SheepRegister
        {
            get { return _sheepRegister; }
            private set
            {
                SetProperty(ref _sheepRegister, value);
            }
        }

        public string SubmitButtonText
        {
            get { return _submitButtonText; }
            private set
            {
                SetProperty(ref _submitButtonText, value);
            }
        }

        public string LblReportDateText
        {
            get { return _lblReportDateText; }
            private set
            {
                SetProperty(ref _lblReportDateText, value);
            }
        }

        public bool DownloadTemplateEnabled
        {
            get { return _downloadTemplateEnabled; }
            set
            {
                SetProperty(ref _downloadTemplateEnabled, value);
            }
        }

        public bool UploadTemplateEnabled
        {
            get { return _uploadTemplateEnabled; }
            set
            {
                SetProperty(ref _uploadTemplateEnabled, value);
            }
        }

        /// <summary>
        /// Selects the next enabled item whose first three characters, upper-cased, contain
        /// pressedKey, and cycles back to the first match after the last one. Example: items "",
        /// "ABC…", "ABD…", "XYZ", key "A" and index 1 selected. Index 1 is skipped because it is
        /// not past the selection, and index 2 is selected. On the next press nothing lies past
        /// index 2, so the selection resets to 0 and the recursive call picks index 1. pressedKey
        /// must be upper case to match letters.
        /// </summary>
        public void setComboboxForKey(ComboBox selComboBox, string pressedKey)
        {
            try
            {
                int i = 0;
                bool foundItem = false, foundItemSel = false;
                foreach (ComboBoxItem comboItem in selComboBox.Items)
                {
                    // Each item's content needs at least three characters for Substring(0, 3). A
                    // shorter one raises an exception, which the catch block logs, and the search
                    // stops.
                    if (comboItem.IsEnabled && !string.IsNullOrEmpty(comboItem.Content.ToString()) && comboItem.Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey))
                    {
                        foundItem = true;
                        // An item is taken when the current selection is none or index 0, or when
                        // it lies past a selection that also matches, or when the current
                        // selection does not match the key at all.
                        if (selComboBox.SelectedIndex < 1 || (selComboBox.SelectedIndex > -1 && !string.IsNullOrEmpty(((ComboBoxItem)selComboBox.SelectedValue).Content.ToString()) && ((ComboBoxItem)selComboBox.SelectedValue).Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey) && selComboBox.SelectedIndex < i || !(((ComboBoxItem)selComboBox.SelectedValue).Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey))))
                        {
                            selComboBox.SelectedValue = comboItem;
                            foundItemSel = true;
                            break;
                        }
                    }
                    i++;
                }
                // A match exists but none lies after the current selection. Resetting to index 0
                // makes the recursive call take the first match, so the recursion stops after one
                // level.
                if (!foundItemSel && foundItem)
                {
                    selComboBox.SelectedIndex = 0;
                    setComboboxForKey(selComboBox, pressedKey);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.setComboboxForKey: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// A farm code that starts with "K" or "VZP" (case-insensitive) shows the InputDatUhynu
        /// input and presets it to now; any other code hides it and clears it to null. farmCode
        /// must not be null, because nothing here catches the exception ToUpper would throw.
        /// </summary>
        private void inputFarm_changed(string farmCode)
        {
            if (farmCode.ToUpper().StartsWith('K') || farmCode.ToUpper().StartsWith("VZP"))
            {
                InputsUhynVisibility = Visibility.Visible;
                InputDatUhynu = DateTime.Now;
            }
            else
            {
                InputsUhynVisibility = Visibility.Collapsed;
                InputDatUhynu = null;
            }
            // InputFarmName becomes the name from FarmySRDAO, or an empty string when the code is
            // unknown.
            FarmaSR farmSR = FarmySRDAO.getFarmByCode(farmCode);
            if (farmSR != null)
            {
                InputFarmName = farmSR.farmName;
            }
            else
            {
                InputFarmName = "";
            }
        }

        /// <summary>
        /// An empty code makes the main overload take the animal code from InputAnimal.
        /// </summary>
        private SheepAnimal prepareSheepAnimal()
        {
            return prepareSheepAnimal("");
        }

        /// <summary>
        /// Returns null when listActions is null or empty, when no action matches the selected Tag,
        /// or when any step throws. The exception is logged, and a null InputTypeSelected or
        /// InputBloodSelected ends up here as well.
        /// </summary>
        private SheepAnimal prepareSheepAnimal(string animalCode)
        {
            try
            {
                string crhzReportType = "Z", localOperationCode = "";
                if (listActions != null && listActions.Count > 0 && !string.IsNullOrEmpty(InputTypeSelected.Tag.ToString()))
                {
                    var selVal = listActions.Find(a => a.id.ToString() == InputTypeSelected.Tag.ToString());
                    if (selVal != null)
                    {
                        crhzReportType = selVal.crhzreporttype;
                        localOperationCode = selVal.localoperationCode;
                        string koniec = "";
                        // A caller-supplied animalCode is used as given; only InputAnimal goes
                        // through Utils.FullFillAnimalId.
                        var animalValue = string.IsNullOrEmpty(animalCode) ? Utils.FullFillAnimalId(InputAnimal, ref koniec) : animalCode;
                        var matkaValue = Utils.FullFillAnimalId(InputMatka, ref koniec);
                        // The value is written back only when FullFillAnimalId changed it, so the
                        // form ends up showing exactly what goes into motherCode.
                        if (InputMatka != matkaValue) InputMatka = matkaValue;
                        var otecValue = Utils.FullFillAnimalId(InputOtec, ref koniec);
                        if (InputOtec != otecValue) InputOtec = otecValue;
                        // exportStat and brookerFarm set in this initializer are assigned again
                        // further down, and those later values are the ones returned.
                        SheepAnimal sheepAnimal = new SheepAnimal()
                        {
                            Typ = selVal.Typ,
                            animalCode = animalValue,
                            brookerFarm = InputBrookerFarm,
                            exportStat = (string.IsNullOrEmpty(InputState) || InputState.Length < 2) ? null : InputState.ToUpper().Substring(0, 2),
                            datumUdalosti = DateOnly.FromDateTime(InputDate),
                            udalost = selVal.operationCode,
                            farmCode = AppDataDAO.Instance.farmCode,
                            transferFarm = InputFarm,
                            motherCode = matkaValue,
                            fatherCode = otecValue,
                            plemeno1 = getRaceCode(InputRace1),
                            plemeno2 = getRaceCode(InputRace2),
                            plemeno3 = getRaceCode(InputRace3),
                            plemeno4 = getRaceCode(InputRace4)
                        };
                        // These three steps move a non-empty race code one slot up into an empty
                        // slot before it, in order 4→3, 3→2, 2→1. Example: empty, "X", empty, "Y"
                        // becomes "X", "", "Y", "". One pass moves each code by at most one slot.
                        if (string.IsNullOrEmpty(sheepAnimal.plemeno3) && !string.IsNullOrEmpty(sheepAnimal.plemeno4))
                        {
                            sheepAnimal.plemeno3 = sheepAnimal.plemeno4;
                            sheepAnimal.plemeno4 = "";
                        }

                        if (string.IsNullOrEmpty(sheepAnimal.plemeno2) && !string.IsNullOrEmpty(sheepAnimal.plemeno3))
                        {
                            sheepAnimal.plemeno2 = sheepAnimal.plemeno3;
                            sheepAnimal.plemeno3 = "";
                        }
                        if (string.IsNullOrEmpty(sheepAnimal.plemeno1) && !string.IsNullOrEmpty(sheepAnimal.plemeno2))
                        {
                            sheepAnimal.plemeno1 = sheepAnimal.plemeno2;
                            sheepAnimal.plemeno2 = "";
                        }
                        // An empty blood Tag is stored as an empty string. A null
                        // InputBloodSelected throws, and the method then returns null.
                        sheepAnimal.krv = string.IsNullOrEmpty(InputBloodSelected.Tag.ToString()) ? "" : InputBloodSelected.Tag.ToString();
                        // Unlike blood, a null bearing selection is allowed and gives an empty
                        // zameranie.
                        sheepAnimal.zameranie = InputBearingSelected == null || string.IsNullOrEmpty(InputBearingSelected.Tag.ToString()) ? "" : InputBearingSelected.Tag.ToString();
                        sheepAnimal.deadDate = InputDatUhynu;
                        // This replaces the two-letter state prefix set in the initializer with
                        // the result of Utils.SplitStatForReport.
                        sheepAnimal.exportStat = Utils.SplitStatForReport(InputState);
                        sheepAnimal.brookerFarm = InputBrookerFarm;
                        if (sheepAnimal.udalost == "80")
                        {
                            sheepAnimal.brookerFarm = InputExportFarm;
                        }
                        if (InputsNarodVisibility == Visibility.Visible)
                        {
                            sheepAnimal.bornDate = InputDatNarod;
                        }
                        // Comes from the matched action. The "Z" default above is never returned,
                        // because a null result is returned when no action matches.
                        sheepAnimal.crhzreporttype = crhzReportType;
                        return sheepAnimal;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.prepareSheepAnimal: " + ex.ToString(), ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns the animal total for regNr and animalCategory up to inputDate, as reported by
        /// PigAnimalsDAO.getTotalAnimalsByRegNrToDate.
        /// </summary>
        private int getFinalAnimalNr(string regNr, string animalCategory, DateTime inputDate)
        {
            var animalNr = PigAnimalsDAO.getTotalAnimalsByRegNrToDate(regNr, animalCategory, inputDate);
            var regMaxDate = PigAnimalsDAO.getRegisterMaxDateByRegNrCategory(regNr, animalCategory, false);
            return animalNr;
        }

        /// <summary>
        /// Resets the foreground of the validated inputs to "#000000". typeChanged calls it first,
        /// so colours from an earlier validation do not carry over to a new type.
        /// </summary>
        private void clearForeground()
        {
            InputTypeForeground = InputStateForeground = InputFarmForeground = "#000000";
            InputDateUhynForeground = InputDateForeground = InputBrookerFarmForeground = InputAnimalToForeground = InputAnimalFromForeground = InputAnimalForeground = "#000000";
            InputCountForeground = InputCategoryForeground = "#000000";
        }

        /// <summary>
        /// Rebuilds the form for the chosen type. It resets colours and collapses the optional
        /// inputs, then shows inputs and buttons from InputData.CrhzType and the matching
        /// listActions entry. disableClearInput only keeps the entered values when CrhzType is 0;
        /// any exception is logged and leaves the form as reset so far.
        /// </summary>
        private void typeChanged(ComboBoxItem typeValue, bool disableClearInput)
        {
            try
            {
                clearForeground();
                bool hideButtons = false, visibleStat = false;
                ImportExcelVisibility = InputsNarodVisibility = InputsStateVisibility = InputsFarmVisibility = InputsExportFarmVisibility 
                    = MoveRangeVisibility = InputsZameranieVisibility = InputsBrookerFarmVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsOtecVisibility = Visibility.Collapsed;
                string farmPrefixVal = "";
                bool farmSumReport = false;
                // A null type or an empty Tag offers Excel import. A non-null type with a null Tag
                // throws here instead, and the catch block ends the method.
                if (typeValue == null || string.IsNullOrEmpty(typeValue.Tag.ToString()))
                {
                    ImportExcelVisibility = Visibility.Visible;
                }
                else if (InputData.CrhzType == 1 && InputTypeItems.Count < 3)
                {
                    ImportExcelVisibility = Visibility.Visible;
                }
                else
                {
                    ImportExcelVisibility = Visibility.Collapsed;
                }
                if (InputData != null)
                {
                    if (InputData.CrhzType.HasValue)
                    {
                        // CrhzType 0, 1 and 5 are always handled, and 2 only while a row is being
                        // edited. For any other value, or none, nothing beyond the reset above
                        // happens and both buttons keep their earlier state.
                        if ((new[] { 0, 1, 5 }.Contains(InputData.CrhzType.Value)) || (InputData.CrhzType.Value == 2 && editedRow != null))
                        {
                            // over180Dni receives the current InputDate and type before
                            // clearContent runs.
                            over180Dni(InputDate, typeValue);
                            if (InputData.CrhzType.Value == 0)
                            {
                                AnimalGridVisibility = Visibility.Visible;
                            }
                            if (editedRow == null)
                            {
                                // Clearing happens only for a new entry. It is skipped only when
                                // disableClearInput is set and CrhzType is 0.
                                if (!disableClearInput || InputData.CrhzType.Value != 0)
                                    clearContent(false);
                            }
                            if (typeValue != null && typeValue.Tag != null && !string.IsNullOrEmpty(typeValue.Tag.ToString()))
                            {
                                // Tags "91" and "92" get a different date label from every other
                                // type.
                                if (new[] { "91", "92" }.Contains(typeValue.Tag.ToString()))
                                {
                                    LblReportDateText = "Dátum narodenia:";
                                }
                                else
                                {
                                    LblReportDateText = "Dátum:";
                                }

                                InputsTypeVisibility = ReportDateVisibility = Visibility.Visible;
                                if (listActions != null && listActions.Count > 0 && typeValue != null && !string.IsNullOrEmpty(typeValue.Tag.ToString()))
                                {
                                    var selVal = listActions.Find(a => a.id.ToString() == typeValue.Tag.ToString());
                                    if (selVal != null)
                                    {
                                        farmPrefixVal = selVal.farmPrefix;
                                        // The displayed text is compared literally, so changing
                                        // that item's text also changes which farm prefixes apply.
                                        // For CrhzType 0 with a "PA" or "PB" action, the "B|Z"
                                        // prefix below replaces this one.
                                        if (typeValue.Content.ToString() == "Jatočné jahňatá")
                                        {
                                            farmPrefixVal = "B|Z|VZP";
                                        }
                                        // Grid, zameranie, mother and father inputs appear for
                                        // actions with Typ "P", report type "Z" and hideInput 0.
                                        if (selVal.Typ == "P" && selVal.crhzreporttype == "Z" && selVal.hideInput == 0)
                                        {
                                            InputsZameranieVisibility = InputsGridVisibility = InputsMatkaVisibility = InputsOtecVisibility = Visibility.Visible;
                                        }

                                        if (selVal.localoperationCode == "1")
                                        {
                                            InputsNarodVisibility = Visibility.Visible;
                                        }
                                        if (!string.IsNullOrEmpty(selVal.infoMsg))
                                        {
                                            setMessage(EMessageTypes.Warning, new List<string>() { selVal.infoMsg });
                                        }
                                        if (selVal.showState == 1)
                                        {
                                            InputsStateVisibility = Visibility.Visible;
                                            visibleStat = true;
                                        }
                                        if (selVal.showExportFarm == 1)
                                        {
                                            InputsExportFarmVisibility = Visibility.Visible;
                                        }
                                        // "PA" and "PB" are farm summary reports. They show the
                                        // farm input and hide the animal grid, even when CrhzType
                                        // 0 made the grid visible earlier.
                                        if (selVal.crhzreporttype == "PA" || selVal.crhzreporttype == "PB")
                                        {
                                            farmSumReport = true;
                                            if (InputData.CrhzType.Value == 0)
                                            {
                                                farmPrefixVal = "B|Z";
                                            }
                                            InputsFarmVisibility = Visibility.Visible;
                                            AnimalGridVisibility = Visibility.Collapsed;
                                            // "PB" hides Save and sets hideButtons, so the button
                                            // block below neither shows Save nor touches Submit
                                            // for it.
                                            if (selVal.crhzreporttype == "PB")
                                            {
                                                hideButtons = true;
                                                BtnSaveVisibility = Visibility.Collapsed;
                                            }
                                            if (selVal.crhzreporttype == "PA")
                                            {
                                                InputsBrookerFarmVisibility = Visibility.Visible;
                                                visibleStat = true;
                                            }
                                        }
                                        // In CrhzType 5, an action with a Pohlavie above zero
                                        // filters the grid by that value. Otherwise the date is
                                        // hidden and the grid, zameranie, mother and father inputs
                                        // are shown whatever the register count.
                                        if (InputData.CrhzType.Value == 5)
                                        {
                                            if (selVal.Pohlavie > 0)
                                            {
                                                filterGrid(selVal.Pohlavie);
                                            }
                                            else
                                            {
                                                ReportDateVisibility = Visibility.Collapsed;
                                                if (SheepRegister != null)
                                                {
                                                    if (SheepRegister.Count > 1)
                                                    {
                                                        InputsZameranieVisibility = InputsGridVisibility = InputsMatkaVisibility = InputsOtecVisibility = Visibility.Visible;
                                                    }
                                                    else
                                                    {
                                                        InputsZameranieVisibility = InputsGridVisibility = InputsMatkaVisibility = InputsOtecVisibility = Visibility.Visible;
                                                        // With at most one animal and a Typ "Z" action with
                                                        // hideSucklerDairy 1, the date comes back. Exactly
                                                        // one animal also fills the inputs from that row and
                                                        // takes its bornDate, when it has one, as InputDate.
                                                        if (selVal.Typ == "Z" && selVal.hideSucklerDairy == 1)
                                                        {
                                                            if (SheepRegister.Count == 1)
                                                            {
                                                                fillInputsEdit(SheepRegister[0], typeValue);
                                                            }
                                                            ReportDateVisibility = Visibility.Visible;
                                                            if (SheepRegister.Count == 1 && SheepRegister[0].bornDate.HasValue)
                                                            {
                                                                InputDate = SheepRegister[0].bornDate.Value;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }

                                // Called even when no action matched; the prefix is then an empty
                                // string and visibleStat is false.
                                fillValidationFields(farmPrefixVal, visibleStat);
                                if (farmSumReport)
                                {
                                    // A summary report in CrhzType 1 that was opened without
                                    // preselected AnimalIds offers the move range.
                                    if (InputData.CrhzType.Value == 1)
                                    {
                                        if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                                        {
                                            showMoveRange();
                                        }
                                    }
                                }
                                if (!hideButtons)
                                {
                                    // CrhzType 2 (editing) never gets Save from this block,
                                    // whatever the button showed before.
                                    if (InputData.CrhzType.Value != 2)
                                    {
                                        BtnSaveVisibility = Visibility.Visible;
                                    }
                                    if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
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
                                // No usable type Tag, so neither Save nor Submit is offered.
                                BtnSaveVisibility = BtnSubmitVisibility = Visibility.Collapsed;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.typeChanged: " + ex.ToString(), ex.Message);
            }
        }
    }
}
