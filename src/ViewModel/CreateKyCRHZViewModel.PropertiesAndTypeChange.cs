/*
 * Holds the bindable state for a WinUI page that builds CRHZ animal reports, and reconfigures that
 * page whenever the report type changes. The view binds to the properties, which raise change
 * notices through SetProperty. When a type is chosen, typeChanged looks up the matching
 * MessageCodesData in listActions. It uses that entry's flags and the current InputData.CrhzType
 * to show or hide input groups and buttons, pick a farm prefix for validation, and sometimes load
 * animals into GoatRegister. preparegoatAnimal later reads the same selected type and the inputs
 * to build the GoatAnimal record. listActions, InputData and the selected combo items must be set
 * before either step does anything.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using System.Collections.ObjectModel;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using XAct;
using winreg.Model.Goats;
using ExcelDataReader;
using System.Data;
using Windows.Storage;
using Microsoft.UI.Xaml.Input;
using System.Security.Cryptography;
using Windows.Storage.FileProperties;
using Windows.UI.Core;
using Windows.System;


namespace winreg.ViewModel
{
    internal partial class CreateKyCRHZViewModel : ObservableObject
    {
        /// <summary>
        /// Each property here follows one pattern: the getter returns the backing field and the
        /// setter calls SetProperty. SetProperty stores the value and raises PropertyChanged only
        /// when the new value differs from the stored one, so assigning the same value again never
        /// refreshes the view.
        /// </summary>
        public string InputFarmName
        {
            get
            {
                return _inputFarmName;
            }
            set
            {
                SetProperty(ref _inputFarmName, value);
            }
        }
        public string InputExportFarm
        {
            get
            {
                return _inputExportFarm;
            }
            set
            {
                SetProperty(ref _inputExportFarm, value);
            }
        }
        public string InputBrookerFarm
        {
            get
            {
                return _inputBrookerFarm;
            }
            set
            {
                SetProperty(ref _inputBrookerFarm, value);
            }
        }
        public string InputOtec
        {
            get
            {
                return _inputOtec;
            }
            set
            {
                SetProperty(ref _inputOtec, value);
            }
        }
        /// <summary>
        /// Visibility properties from here onward have private setters unless marked otherwise, so
        /// only this view model decides which parts of the page are shown. typeChanged and the
        /// methods it calls are the main place they are set.
        /// </summary>
        public Visibility MessageTextVisible
        {
            get
            {
                return _messageTextVisible;
            }
            set
            {
                SetProperty(ref _messageTextVisible, value);
            }
        }
        /// <summary>
        /// Both typeChanged and the buttons' own state decide this value. typeChanged leaves it
        /// untouched in some branches, so it can keep the value from the previous type.
        /// </summary>
        public Visibility BtnSaveVisibility
        {
            get
            {
                return _btnSaveVisibility;
            }
            private set
            {
                SetProperty(ref _btnSaveVisibility, value);
            }
        }
        public Visibility BtnSubmitVisibility
        {
            get
            {
                return _btnSubmitVisibility;
            }
            private set
            {
                SetProperty(ref _btnSubmitVisibility, value);
            }
        }
        public Visibility BtnClearVisibility
        {
            get
            {
                return _btnClearVisibility;
            }
            private set
            {
                SetProperty(ref _btnClearVisibility, value);
            }
        }
        public Visibility ReportDateVisibility
        {
            get
            {
                return _reportDateVisibility;
            }
            private set
            {
                SetProperty(ref _reportDateVisibility, value);
            }
        }
        public Visibility InputsTypeVisibility
        {
            get
            {
                return _inputsTypeVisibility;
            }
            private set
            {
                SetProperty(ref _inputsTypeVisibility, value);
            }
        }
        public Visibility InputsStateVisibility
        {
            get
            {
                return _inputsStateVisibility;
            }
            private set
            {
                SetProperty(ref _inputsStateVisibility, value);
            }
        }
        public Visibility InputsFarmVisibility
        {
            get
            {
                return _inputsFarmVisibility;
            }
            private set
            {
                SetProperty(ref _inputsFarmVisibility, value);
            }
        }
        public Visibility InputsBrookerFarmVisibility
        {
            get
            {
                return _inputsBrookerFarmVisibility;
            }
            private set
            {
                SetProperty(ref _inputsBrookerFarmVisibility, value);
            }
        }
        public Visibility InputsOtecVisibility
        {
            get
            {
                return _inputsOtecVisibility;
            }
            private set
            {
                SetProperty(ref _inputsOtecVisibility, value);
            }
        }
        public Visibility AnimalGridVisibility
        {
            get
            {
                return _animalGridVisibility;
            }
            private set
            {
                SetProperty(ref _animalGridVisibility, value);
            }
        }
        public Visibility InputsGridVisibility
        {
            get
            {
                return _inputsGridVisibility;
            }
            private set
            {
                SetProperty(ref _inputsGridVisibility, value);
            }
        }
        public Visibility InputsZameranieVisibility
        {
            get
            {
                return _inputsZameranieVisibility;
            }
            private set
            {
                SetProperty(ref _inputsZameranieVisibility, value);
            }
        }
        public Visibility InputsMatkaVisibility
        {
            get
            {
                return _inputsMatkaVisibility;
            }
            private set
            {
                SetProperty(ref _inputsMatkaVisibility, value);
            }
        }
        public Visibility InputsUhynVisibility
        {
            get
            {
                return _inputsUhynVisibility;
            }
            private set
            {
                SetProperty(ref _inputsUhynVisibility, value);
            }
        }
        public Visibility InputsNarodVisibility
        {
            get
            {
                return _inputsNarodVisibility;
            }
            private set
            {
                SetProperty(ref _inputsNarodVisibility, value);
            }
        }
        public Visibility InputsExportFarmVisibility
        {
            get
            {
                return _inputsExportFarmVisibility;
            }
            private set
            {
                SetProperty(ref _inputsExportFarmVisibility, value);
            }
        }
        public Visibility MoveRangeVisibility
        {
            get
            {
                return _moveRangeVisibility;
            }
            private set
            {
                SetProperty(ref _moveRangeVisibility, value);
            }
        }
        public Visibility PrintVisibility
        {
            get
            {
                return _printVisibility;
            }
            private set
            {
                SetProperty(ref _printVisibility, value);
            }
        }
        public Visibility ImportExcelVisibility
        {
            get
            {
                return _importExcelVisibility;
            }
            private set
            {
                SetProperty(ref _importExcelVisibility, value);
            }
        }
        /// <summary>
        /// The enabled flags have private setters, so the page can read them but only this class
        /// can switch the type box and the extra race boxes on or off.
        /// </summary>
        public bool InputsTypeEnabled
        {
            get
            {
                return _inputsTypeEnabled;
            }
            private set
            {
                SetProperty(ref _inputsTypeEnabled, value);
            }
        }
        public bool InputsRace2Enabled
        {
            get
            {
                return _inputsRace2Enabled;
            }
            private set
            {
                SetProperty(ref _inputsRace2Enabled, value);
            }
        }
        public bool InputsRace3Enabled
        {
            get
            {
                return _inputsRace3Enabled;
            }
            private set
            {
                SetProperty(ref _inputsRace3Enabled, value);
            }
        }
        public bool InputsRace4Enabled
        {
            get
            {
                return _inputsRace4Enabled;
            }
            private set
            {
                SetProperty(ref _inputsRace4Enabled, value);
            }
        }
        /// <summary>
        /// Public setter, unlike most flags here: code outside this class can enable or disable the
        /// whole content area.
        /// </summary>
        public bool ContentEnabled
        {
            get
            {
                return _contentEnabled;
            }
            set
            {
                SetProperty(ref _contentEnabled, value);
            }
        }
        public string MessageText
        {
            get
            {
                return _messageText;
            }
            set
            {
                SetProperty(ref _messageText, value);
            }
        }
        public string MessageBackround
        {
            get
            {
                return _messageBackground;
            }
            set
            {
                SetProperty(ref _messageBackground, value);
            }
        }
        /// <summary>
        /// Replacing InputData refills the constants straight away. The CrhzType and AnimalIds
        /// carried here drive most branches of typeChanged and filterGrid.
        /// </summary>
        public CRHZCreateReportData InputData
        {
            get
            {
                return _inputData;
            }
            set
            {
                SetProperty(ref _inputData, value);
                // Runs after SetProperty even when the value did not change, so setting the same
                // object twice still repeats fillConstants.
                fillConstants();
            }
        }
        /// <summary>
        /// Stores the cache mode handed in by the page for later use by this view model.
        /// </summary>
        public void setNavigationCacheMode(NavigationCacheMode _cacheMode)
        {
            cacheMode = _cacheMode;
        }

        /// <summary>
        /// Besides storing the frame, this starts a fresh, empty printReports dictionary. Every
        /// call drops any print reports collected before.
        /// </summary>
        public void setFrame(Frame _frame)
        {
            actFrame = _frame;
            printReports = new Dictionary<int, Model.Goats.CEHZGoatReport>();
        }
        /// <summary>
        /// Stores the page element so other parts of the view model can reach it.
        /// </summary>
        public void setFrameworkElement(FrameworkElement _frameworkElement)
        {
            frameworkElement = _frameworkElement;
        }
        /// <summary>
        /// The combo box item lists are replaced as whole lists. Adding to an existing list would
        /// raise no change notice, so the view would not update.
        /// </summary>
        public List<ComboBoxItem> InputTypeItems
        {
            get
            {
                return _reportTypeItems;
            }
            private set
            {
                SetProperty(ref _reportTypeItems, value);
            }
        }
        public List<ComboBoxItem> InputBloodItems
        {
            get
            {
                return _reportBloodItems;
            }
            private set
            {
                SetProperty(ref _reportBloodItems, value);
            }
        }
        /// <summary>
        /// Read-only with no setter, so this class raises no change notice for it; the list is
        /// whatever _inputBearingItems holds when the view reads it.
        /// </summary>
        public List<ComboBoxItem> InputBearingItems
        {
            get
            {
                return _inputBearingItems;
            }
        }
        public List<ComboBoxItem> PrintItems
        {
            get
            {
                return _printItems;
            }
            private set
            {
                SetProperty(ref _printItems, value);
            }
        }
        public List<string> InputStateSource
        {
            get
            {
                return _inputStateSource;
            }
            private set
            {
                SetProperty(ref _inputStateSource, value);
            }
        }
        public List<string> InputFarmSource
        {
            get
            {
                return _inputFarmSource;
            }
            private set
            {
                SetProperty(ref _inputFarmSource, value);
            }
        }
        public List<string> InputSelfOsNumberSource
        {
            get
            {
                return _inputSelfOsNumberSource;
            }
            private set
            {
                SetProperty(ref _inputSelfOsNumberSource, value);
            }
        }
        public List<string> InputBrookerFarmSource
        {
            get
            {
                return _inputBrookerFarmSource;
            }
            private set
            {
                SetProperty(ref _inputBrookerFarmSource, value);
            }
        }
        /// <summary>
        /// Swapped as a whole through the private setter, as filterGrid does. The view then rebinds
        /// to the new collection instead of watching edits to the old one.
        /// </summary>
        public ObservableCollection<GoatAnimal> GoatRegister
        {
            get { return _goatRegister; }
            private set
            {
                SetProperty(ref _goatRegister, value);
            }

        }
        /// <summary>
        /// Text of the submit button, set only inside this class.
        /// </summary>
        public string SubmitButtonText
        {
            get { return _submitButtonText; }
            private set
            {
                SetProperty(ref _submitButtonText, value);
            }

        }
        /// <summary>
        /// typeChanged sets this label to "Dátum narodenia:" for type tags "91" and "92" and to
        /// "Dátum:" for every other selected type.
        /// </summary>
        public string LblReportDateText
        {
            get { return _lblReportDateText; }
            private set
            {
                SetProperty(ref _lblReportDateText, value);
            }

        }

        /// <summary>
        /// Template download and upload switches have public setters, so outside code can toggle
        /// them directly.
        /// </summary>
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

      

        #region prive methods

        /// <summary>
        /// Moves a combo box's selection to the next enabled item whose first three upper-cased
        /// characters contain pressedKey, cycling back to the first match once the last one is
        /// passed. pressedKey is compared as given, so it must already be upper case to match.
        /// Example with items "", "ABC", "AXY" and key "A": with "ABC" (index 1) selected, "ABC" is
        /// skipped and "AXY" (index 2) is chosen. With "AXY" selected, no item qualifies, so the
        /// method resets to index 0 and calls itself, and that call picks "ABC".
        /// </summary>
        public void setComboboxForKey(ComboBox selComboBox, string pressedKey)
        {
            try
            {
                int nr = 0;
                bool contains = false;
                bool selectedContains = false;

                // nr tracks the index of the current item. It is incremented for every item,
                // disabled or empty ones too, so it stays equal to the item's position in Items.
                foreach (ComboBoxItem typItem in selComboBox.Items)
                {
                    if (typItem.IsEnabled)
                    {
                        if (!string.IsNullOrEmpty(typItem.Content.ToString()))
                        {
                            // An item whose text is shorter than three characters makes Substring
                            // throw. The exception lands in the catch below, which logs it and
                            // leaves the selection as it was.
                            if (typItem.Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey))
                            {
                                contains = true;
                                // A matching item is taken in any of three cases. First, nothing
                                // past the first slot is selected (SelectedIndex < 1). Second, the
                                // current selection also matches the key and this item lies after
                                // it (SelectedIndex < nr). Third, the current selection does not
                                // match the key at all. Together these step forward through the
                                // matches in order.
                                if (selComboBox.SelectedIndex < 1 || ((selComboBox.SelectedIndex > -1 && !string.IsNullOrEmpty(((ComboBoxItem)selComboBox.SelectedValue).Content.ToString()) && ((ComboBoxItem)selComboBox.SelectedValue).Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey)) && selComboBox.SelectedIndex < nr) || !((ComboBoxItem)selComboBox.SelectedValue).Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey))
                                {
                                    selComboBox.SelectedValue = typItem;
                                    selectedContains =true;
                                    break;
                                }
                            }
                        }
                    }
                    // Only reached for items that were not selected, because the break above
                    // leaves the loop before nr is incremented.
                    nr++;

                }
                // Some item matched but none was taken, which means the selection already sits on
                // the last match. Resetting to index 0 makes the recursive call's SelectedIndex <
                // 1 case pick the first match. The recursion stops after one level because that
                // case always takes the first matching item.
                if (!selectedContains & contains)
                {
                    selComboBox.SelectedIndex = 0;
                    // The non-short-circuit & evaluates both flags, but the result is the same as
                    // with &&.
                    setComboboxForKey(selComboBox, pressedKey);
                }
            }
            catch (Exception ex)
            {
                // Any failure while walking the items is only logged; the caller gets no signal
                // and the selection stays where it was when the exception occurred.
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.setComboboxForKey: " + ex.ToString(), ex.Message);
            }
        }

      
        /// <summary>
        /// Reacts to a new farm code. Codes starting with "K" or "VZP", in any case, show the Uhyn
        /// inputs and prefill InputDatUhynu with the current time. Any other code hides those
        /// inputs and clears the date. It then shows the farm's name, or an empty name when
        /// FarmySRDAO finds no farm for the code.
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
            // The lookup runs for every code, including ones that just changed the Uhyn inputs, so
            // InputFarmName always tracks the latest code.
            FarmaSR farma = FarmySRDAO.getFarmByCode(farmCode);
            if (farma != null)
            {
                InputFarmName = farma.farmName;
            }
            else
            {
                InputFarmName = "";
            }
        }

        /// <summary>
        /// Builds the record from InputAnimal. The empty string tells the overload below to
        /// normalize the typed animal id instead of using a given code.
        /// </summary>
        private GoatAnimal preparegoatAnimal()
        {
            return preparegoatAnimal("");
        }
        /// <summary>
        /// Builds a GoatAnimal from the current inputs and the MessageCodesData whose id matches
        /// the selected type's Tag. It returns null when listActions is null or empty, when the Tag
        /// is empty or matches no entry, or when any step throws. The exception is logged, so
        /// callers must treat null as "nothing to save".
        /// </summary>
        private GoatAnimal preparegoatAnimal(string animalCode)
        {
            try
            {
                string rType = "Z";
                string localOperation = "";
                if (listActions != null)
                {
                    if (listActions.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(InputTypeSelected.Tag.ToString()))
                        {
                            // The Tag holds the action id as text, so both sides are compared as
                            // strings.
                            MessageCodesData messageCodes = listActions.Find(a => a.id.ToString() == InputTypeSelected.Tag.ToString());
                            if (messageCodes != null)
                            {
                                rType = messageCodes.crhzreporttype;
                                localOperation = messageCodes.localoperationCode;
                                string brAnimalCode = "";
                                // animalCode, when given, is used as is without normalization.
                                // Otherwise InputAnimal goes through Utils.FullFillAnimalId. The
                                // same brAnimalCode variable is passed by ref to all three calls,
                                // so it ends up holding whatever the last call (for InputOtec)
                                // wrote.
                                string finalValue = string.IsNullOrEmpty(animalCode) ? Utils.FullFillAnimalId(InputAnimal, ref brAnimalCode) : animalCode;
                                string finalMatka = Utils.FullFillAnimalId(InputMatka, ref brAnimalCode);
                                // Writes the normalized ids back only when they differ, so the
                                // form shows the same ids that go into the record.
                                if (InputMatka != finalMatka)
                                {
                                    InputMatka = finalMatka;
                                }
                                string finalOtec = Utils.FullFillAnimalId(InputOtec, ref brAnimalCode);
                                if (InputOtec != finalOtec)
                                {
                                    InputOtec = finalOtec;
                                }
                                GoatAnimal goatAnimal = new GoatAnimal();
                                goatAnimal.Typ = messageCodes.Typ;
                                goatAnimal.animalCode = finalValue;
                                // farmCode and exportStat are each assigned twice in this block.
                                // The record keeps the later values: AppDataDAO.Instance.farmCode
                                // as farmCode and Utils.SplitStatForReport(InputState) as
                                // exportStat. InputFarm ends up in transferFarm.
                                goatAnimal.farmCode = InputFarm;
                                goatAnimal.brookerFarm = InputBrookerFarm;
                                goatAnimal.exportStat = string.IsNullOrEmpty(InputState) || InputState.Length < 2 ? null : InputState.ToUpper().Substring(0, 2);
                                goatAnimal.datumUdalosti = DateOnly.FromDateTime(InputDate);

                                goatAnimal.udalost = messageCodes.operationCode;
                                goatAnimal.farmCode = AppDataDAO.Instance.farmCode;
                                goatAnimal.transferFarm = InputFarm;
                                goatAnimal.motherCode = finalMatka;
                                goatAnimal.fatherCode = finalOtec;
                                goatAnimal.plemeno1 = getRaceCode(InputRace1);
                                goatAnimal.plemeno2 = getRaceCode(InputRace2);
                                goatAnimal.plemeno3 = getRaceCode(InputRace3);
                                goatAnimal.plemeno4 = getRaceCode(InputRace4);
                                // Shifts race codes left into empty slots. Each slot is checked
                                // once, from the back, and each move fills one gap. Example: ("",
                                // "A", "", "B") → slot 3 takes "B" giving ("", "A", "B", "") →
                                // slot 2 is already filled → slot 1 takes "A" giving ("A", "",
                                // "B", ""). A gap can therefore remain after one pass.
                                if (string.IsNullOrEmpty(goatAnimal.plemeno3))
                                {
                                    if (!string.IsNullOrEmpty(goatAnimal.plemeno4))
                                    {
                                        goatAnimal.plemeno3 = goatAnimal.plemeno4;
                                        goatAnimal.plemeno4 = "";
                                    }
                                }
                                if (string.IsNullOrEmpty(goatAnimal.plemeno2))
                                {
                                    if (!string.IsNullOrEmpty(goatAnimal.plemeno3))
                                    {
                                        goatAnimal.plemeno2 = goatAnimal.plemeno3;
                                        goatAnimal.plemeno3 = "";
                                    }
                                }
                                if (string.IsNullOrEmpty(goatAnimal.plemeno1))
                                {
                                    if (!string.IsNullOrEmpty(goatAnimal.plemeno2))
                                    {
                                        goatAnimal.plemeno1 = goatAnimal.plemeno2;
                                        goatAnimal.plemeno2 = "";
                                    }
                                }
                                // Blood and bearing store the selected item's Tag text, or "" when
                                // the Tag text is empty. A missing bearing selection also gives
                                // "", while the blood selection is read without a null check.
                                goatAnimal.krv = string.IsNullOrEmpty(InputBloodSelected.Tag.ToString()) ? "" : InputBloodSelected.Tag.ToString();
                                goatAnimal.zameranie = InputBearingSelected == null ? "" : (string.IsNullOrEmpty(InputBearingSelected.Tag.ToString()) ? "" : InputBearingSelected.Tag.ToString());
                                goatAnimal.deadDate = InputDatUhynu;
                                goatAnimal.exportStat = Utils.SplitStatForReport(InputState);
                                goatAnimal.brookerFarm = InputBrookerFarm;
                                // For operation code "80", the export farm input replaces the
                                // brooker farm just set above.
                                if (goatAnimal.udalost == "80")
                                {
                                    goatAnimal.brookerFarm = InputExportFarm;
                                }
                                // bornDate is filled only when the Narod date input is visible.
                                // typeChanged shows that input only for actions whose
                                // localoperationCode is "1", so a hidden value never leaks into
                                // other report types.
                                if (InputsNarodVisibility == Visibility.Visible)
                                {
                                    goatAnimal.bornDate = InputDatNarod;
                                }

                                
                                // rType starts as "Z" but is overwritten from the matched entry
                                // before this point, so the record always carries that entry's
                                // crhzreporttype.
                                goatAnimal.crhzreporttype = rType;
                                return goatAnimal;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.preparegoatAnimal: " + ex.ToString(), ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns the count from PigAnimalsDAO.getTotalAnimalsByRegNrToDate for the given register
        /// number and category up to inputDate. The maximum register date is also queried, and
        /// every branch returns that same count.
        /// </summary>
        private int getFinalAnimalNr(string regNr, string animalCategory, DateTime inputDate)
        {
            int totalRegisterAnimals = PigAnimalsDAO.getTotalAnimalsByRegNrToDate(regNr, animalCategory, inputDate);
            DateTime? registerMaxDate = PigAnimalsDAO.getRegisterMaxDateByRegNrCategory(regNr, animalCategory, false);
            if (registerMaxDate != null)
            {
                if (registerMaxDate > inputDate)
                {
                    return totalRegisterAnimals;
                }
                else
                    return totalRegisterAnimals;
            }
            else return totalRegisterAnimals;
        }


        /// <summary>
        /// Resets the foreground of each listed input to black in one chained assignment.
        /// typeChanged calls it first, so colours set for the previous type don't carry over to the
        /// new one.
        /// </summary>
        private void clearForeground()
        {
            InputAnimalForeground =
                         InputAnimalFromForeground =
                         InputAnimalToForeground =
                         InputBrookerFarmForeground =
                         InputCategoryForeground =
                         InputCountForeground =
                         InputDateForeground =
                         InputDateUhynForeground =
                         InputFarmForeground =
                         InputStateForeground =
                         InputTypeForeground = "#000000";
        }

        /// <summary>
        /// Reconfigures the page for the chosen report type. Most input groups are first collapsed,
        /// then reopened according to InputData.CrhzType and the flags of the matching
        /// MessageCodesData. A farm prefix and self-number flag are handed to fillValidationFields,
        /// and the save and submit buttons are finally set. disableClearInput keeps the inputs for
        /// CrhzType 0 only. Errors are logged and leave the page partly configured.
        /// </summary>
        private void typeChanged(ComboBoxItem typeValue, bool disableClearInput)
        {
            try
            {
                // Save, submit, clear, report date and type visibility are not in this reset. Each
                // branch below sets them explicitly or leaves their earlier value.
                ImportExcelVisibility = InputsNarodVisibility = InputsStateVisibility = InputsFarmVisibility = InputsExportFarmVisibility = MoveRangeVisibility = InputsZameranieVisibility = InputsBrookerFarmVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsOtecVisibility = Visibility.Collapsed;
                clearForeground();
                string farmPrefix = "";
                bool populateReport = false;
                bool clearInputs = false;
                bool containSelfOsNumber = false;
                // The Excel import is offered only while no real type is chosen. A null typeValue
                // is checked first, so its Tag is never read in that case.
                if (typeValue == null || string.IsNullOrEmpty(typeValue.Tag.ToString()))
                {
                    ImportExcelVisibility = Visibility.Visible;
                }
                else
                {
                    ImportExcelVisibility = Visibility.Collapsed;
                }
                if (InputData != null)
                {
                    if (InputData.CrhzType != null)
                    {
                        // Only CrhzType 0, 1 and 5 are configured here, plus 2 while a row is
                        // being edited. Any other type, or a null InputData or CrhzType, leaves
                        // every group collapsed and the buttons as they were.
                        if (new int[] { 0, 1, 5 }.Contains(InputData.CrhzType.Value) || (InputData.CrhzType.Value == 2 && editedRow != null))
                        {
                            // Called with the current report date and the new type before any
                            // clearing, so it sees the values the user had entered.
                            over180Dni(InputDate, typeValue);
                            if (InputData.CrhzType.Value == 0)
                            {
                                AnimalGridVisibility = Visibility.Visible;
                            }
                            // Inputs are cleared only when no row is being edited. For CrhzType 0,
                            // passing disableClearInput = true keeps them too; for every other
                            // type the flag has no effect.
                            if (editedRow == null)
                            {
                                if (!disableClearInput || InputData.CrhzType.Value != 0)
                                {
                                    clearContent(false);
                                }
                            }
                            if ((typeValue != null) && (typeValue.Tag != null) && (!string.IsNullOrEmpty(typeValue.Tag.ToString())))
                            {
                                // Type tags "91" and "92" relabel the report date field as a birth
                                // date.
                                if ((new string[] { "91", "92" }).Contains(typeValue.Tag.ToString()))
                                {
                                    LblReportDateText = "Dátum narodenia:";
                                }
                                else
                                {
                                    LblReportDateText = "Dátum:";
                                }
                                InputsTypeVisibility = Visibility.Visible;
                                ReportDateVisibility = Visibility.Visible;
                                if (listActions != null)
                                {
                                    if (listActions.Count > 0)
                                    {
                                        if (typeValue != null)
                                        {
                                            if (!string.IsNullOrEmpty(typeValue.Tag.ToString()))
                                            {
                                                MessageCodesData messageCodes = listActions.Find(a => a.id.ToString() == typeValue.Tag.ToString());
                                                if (messageCodes != null)
                                                {
                                                    // The prefix from the action entry is the default;
                                                    // the checks below can replace it. The last one
                                                    // wins: "B|Z" for PA/PB actions under CrhzType 0
                                                    // overrides the "B|Z|VZP" set for the "Jatočné
                                                    // jahňatá" entry.
                                                    farmPrefix = messageCodes.farmPrefix;
                                                    if (typeValue.Content.ToString() == "Jatočné jahňatá")
                                                    {
                                                        farmPrefix = "B|Z|VZP";
                                                    }
                                                    // Matka, Otec, bearing and the inputs grid are shown
                                                    // only for Typ "P" actions of report type "Z" whose
                                                    // hideInput is 0.
                                                    if (messageCodes.Typ == "P" && messageCodes.crhzreporttype == "Z" && messageCodes.hideInput == 0)
                                                    {
                                                        InputsZameranieVisibility = Visibility.Visible;
                                                        InputsGridVisibility = Visibility.Visible;
                                                        InputsMatkaVisibility = Visibility.Visible;
                                                        InputsOtecVisibility = Visibility.Visible;
                                                    }
                                                    // localoperationCode "1" shows the Narod date, which
                                                    // preparegoatAnimal then copies into bornDate.
                                                    if (messageCodes.localoperationCode == "1")
                                                    {
                                                        InputsNarodVisibility = Visibility.Visible;
                                                    }


                                                    // An action's infoMsg is shown as a warning as soon
                                                    // as the type is picked, before anything is saved.
                                                    if (!string.IsNullOrEmpty(messageCodes.infoMsg))
                                                    {
                                                        setMessage(EMessageTypes.Warning, new List<string>() { messageCodes.infoMsg });
                                                    }
                                                    // Actions with showState = 1 show the state input
                                                    // and mark the validation as having a self number.
                                                    // PA actions below set the same flag.
                                                    if (messageCodes.showState == 1)
                                                    {
                                                        InputsStateVisibility = Visibility.Visible;
                                                        containSelfOsNumber = true;
                                                    }
                                                    if (messageCodes.showExportFarm == 1)
                                                    {
                                                        InputsExportFarmVisibility = Visibility.Visible;
                                                    }
                                                    
                                                    // PA and PB actions show the farm input and hide the
                                                    // animal grid. The report is filled from the
                                                    // register afterwards, and only for CrhzType 1
                                                    // without preset animal ids.
                                                    if (new string[] { "PA", "PB" }.Contains(messageCodes.crhzreporttype))
                                                    {
                                                        populateReport = true;
                                                        if (InputData.CrhzType.Value == 0)
                                                        {
                                                            farmPrefix = "B|Z";
                                                        }
                                                        InputsFarmVisibility = Visibility.Visible;
                                                        AnimalGridVisibility = Visibility.Collapsed;
                                                        // PB hides Save and sets clearInputs, which skips
                                                        // the button setup at the end. Submit therefore
                                                        // keeps whatever visibility it had before.
                                                        if (messageCodes.crhzreporttype == "PB")
                                                        {
                                                            clearInputs = true;
                                                            BtnSaveVisibility = Visibility.Collapsed;
                                                        }
                                                        if (messageCodes.crhzreporttype == "PA")
                                                        {
                                                            InputsBrookerFarmVisibility = Visibility.Visible;
                                                            containSelfOsNumber = true;
                                                        }
                                                      
                                                    }
                                                    // For CrhzType 5, a positive Pohlavie narrows the
                                                    // grid to one sex. Otherwise the report date is
                                                    // hidden and the four detail inputs are shown.
                                                    if (InputData.CrhzType.Value == 5)
                                                    {
                                                        if (messageCodes.Pohlavie > 0)
                                                        {
                                                            filterGrid(messageCodes.Pohlavie);
                                                        }
                                                        else
                                                        {
                                                            ReportDateVisibility = Visibility.Collapsed;
                                                            if (GoatRegister != null)
                                                            {
                                                                if (GoatRegister.Count > 1)
                                                                {
                                                                    InputsZameranieVisibility = Visibility.Visible;
                                                                    InputsGridVisibility = Visibility.Visible;
                                                                    InputsMatkaVisibility = Visibility.Visible;
                                                                    InputsOtecVisibility = Visibility.Visible;
                                                                }
                                                                else
                                                                {
                                                                    InputsZameranieVisibility = Visibility.Visible;
                                                                    InputsGridVisibility = Visibility.Visible;
                                                                    InputsMatkaVisibility = Visibility.Visible;
                                                                    InputsOtecVisibility = Visibility.Visible;
                                                                    if (messageCodes.Typ == "Z")
                                                                    {
                                                                        // With Typ "Z" and hideSucklerDairy = 1, the report
                                                                        // date is shown again. A single animal in the
                                                                        // register also fills the inputs from that animal.
                                                                        if (messageCodes.hideSucklerDairy == 1)
                                                                        {
                                                                            if (GoatRegister.Count == 1)
                                                                            {
                                                                                fillInputsEdit(GoatRegister[0],typeValue);

                                                                            }
                                                                            ReportDateVisibility = Visibility.Visible;
                                                                            // The birth date is read only when the register
                                                                            // holds exactly one animal.
                                                                            if (GoatRegister.Count == 1 && GoatRegister[0].bornDate != null)
                                                                            {
                                                                                InputDate = (DateTime)GoatRegister[0].bornDate;
                                                                            }
                                                                        }
                                                                    }
                                                                        
                                                                }
                                                                
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                // Runs for every selected type in the handled CrhzTypes, even when
                                // no action entry matched. In that case farmPrefix is "" and the
                                // self-number flag is false.
                                fillValidationFields(farmPrefix, containSelfOsNumber);
                                // Move-range selection is offered only for PA/PB actions under
                                // CrhzType 1 when InputData carries no preset animal ids.
                                if (populateReport)
                                {
                                    if (InputData.CrhzType.Value == 1)
                                    {
                                        if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                                        {
                                            showMoveRange();
                                        }

                                    }
                                }
                                if (!clearInputs)
                                {
                                    // CrhzType 2 (an edited row) never gets a Save button from
                                    // here. Submit appears only when the app is online and the
                                    // licence has not expired.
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
                                // A type without a Tag hides both Save and Submit, so nothing can
                                // be sent until a real type is picked.
                                BtnSaveVisibility = BtnSubmitVisibility = Visibility.Collapsed;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Logged only; visibility set before the failure stays as it is, and nothing is
                // rolled back.
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.typeChanged: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Loads each animal listed in InputData.AnimalIds through GoatAnimalsDAO and replaces
        /// GoatRegister with those of the requested sex. Pohlavie 1 keeps "samica" and any other
        /// positive value keeps "samec". With no ids, the register becomes an empty collection. A
        /// non-positive pohlavie with ids present leaves the register unchanged.
        /// </summary>
        private void filterGrid(int pohlavie)
        {
            if (InputData.AnimalIds != null && InputData.AnimalIds.Count > 0)
            {
                List<GoatAnimal> localList = new List<GoatAnimal>();
                foreach (string animalId in InputData.AnimalIds)
                {
                    // One DAO lookup per id, so the cost grows with the number of ids passed in
                    // InputData.
                    GoatAnimal goatAnimal = GoatAnimalsDAO.getZvierataPodlaCisla(animalId);
                    localList.Add(goatAnimal);
                }
                if ((localList != null) && (localList.Count > 0))
                {
                    if (pohlavie > 0)
                    {
                        // Sex is compared as exact text, so an animal whose sex is stored in
                        // different case or wording is dropped from the grid.
                        List<GoatAnimal> filteredList = localList.Where(d => d.sex == (pohlavie == 1 ? "samica" : "samec")).ToList();
                        ObservableCollection<GoatAnimal> tempCollection = new ObservableCollection<GoatAnimal>();
                        tempCollection.Add(filteredList);
                        // Assigns a new collection instead of editing the old one, so the private
                        // setter raises a change notice and the grid rebinds.
                        GoatRegister = tempCollection;
                    }
                }
            }
            else
            {
                // No preset ids: the register is emptied, and typeChanged's CrhzType 5 branch then
                // finds no animals to show.
                GoatRegister = new ObservableCollection<GoatAnimal>();
            }
        }

       
        private void printChanged(ComboBoxItem typeValue)
        {
        }



        #endregion

      
    }

}
