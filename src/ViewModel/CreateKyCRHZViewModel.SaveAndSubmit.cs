/*
 * Saves and submits goat register records for a form whose behaviour is chosen by
 * InputData.CrhzType. saveData builds GoatAnimal records from the bound inputs with
 * preparegoatAnimal, stores them through GoatAnimalsDAO and mirrors each stored record in the
 * observable GoatRegister grid. submitData then either sends the grid rows or, for type 4,
 * confirms the reports behind them one by one through a grid-card prompt. GoatRegister and
 * editedRow are shared by all these methods: editedRow marks the row being edited and is cleared
 * as soon as it is used. Many input property setters also run change handlers, so assigning them,
 * as clearContent does, has side effects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using XAct;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Services;
using winreg.Model.Goats;
using winreg.Helpers.ApiModel;
using MySqlX.XDevAPI.Relational;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Collections.ObjectModel;
using System.Windows;
using winreg.Model;
using static winreg.Helpers.Utils;
using static winreg.ViewModel.CreateKyCRHZViewModel;
using CommunityToolkit.Mvvm.ComponentModel;
using winreg.ViewModel;
using Microsoft.UI.Xaml.Media;
using Windows.UI.Notifications;
using CommunityToolkit.Mvvm.Input;
using System.Xml.Linq;
using MySqlX.XDevAPI;
using Windows.System;
using Microsoft.UI.Xaml.Data;
using System.Xml.Serialization;
using Windows.Gaming.Input;
using static winreg.Helpers.ApiHelper;
using ExcelDataReader;

namespace winreg.ViewModel
{
    internal partial class CreateKyCRHZViewModel : ObservableObject
    {
        /// <summary>
        /// Saves the current form according to CrhzType and updates the grid so it matches what was
        /// stored. Types 0, 1/2 and 5 each have their own block, and any other type saves nothing.
        /// Exceptions are logged rather than rethrown, so a failure part-way through leaves any
        /// records already saved in place.
        /// </summary>
        private async Task saveData(bool clearGrid)
        {
            try
            {
                if (InputData.CrhzType == 0)    //narodenie = 91,92, 115, 116
                {
                    // Imported Excel rows are already in the grid, so each one is stored as a new
                    // record and no form input is read.
                    if(ImportExcelVisibility == Visibility.Visible && GoatRegister.Count > 0)
                    {
                        foreach(GoatAnimal animal in this.GoatRegister)
                        {
                            // A foreach iteration variable cannot be passed by ref, so each row is
                            // copied to a local first.
                            GoatAnimal ga = animal;
                            GoatAnimalsDAO.saveGoatAnimalRegister(ref ga, false);
                        }
                        if(clearGrid)
                        {
                            // The grid is set to null rather than emptied, so the next single save
                            // builds a new collection.
                            GoatRegister = null;
                            BtnSaveVisibility = BtnSubmitVisibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        GoatAnimal item = preparegoatAnimal();

                        // When a grid row was picked for editing, the save becomes an update of
                        // that row's id. editedRow is cleared first, so a failed update still
                        // leaves edit mode.
                        bool bIsEdit = false;
                        if (editedRow is not null)
                        {
                            bIsEdit = true;
                            item.id = editedRow!.id;
                            editedRow = null;
                        }
                        if (GoatAnimalsDAO.saveGoatAnimalRegister(ref item, bIsEdit))
                        {
                            // For the listed tags the form stays filled and the animal code moves
                            // on to the next number, ready for a run of animals. Every other type
                            // resets the whole form.
                            if (new string[] { "91", "92", "115", "116" }.Contains(((FrameworkElement)this.InputTypeSelected!).Tag.ToString()!))
                            {
                                await fillNextAnimalCode();
                            }
                            else
                            {
                                clearContent(bClearAll: true);
                            }

                            if (GoatRegister == null)
                            {
                                GoatRegister = new ObservableCollection<GoatAnimal>() { item };
                            }
                            else
                            {
                                //remove edited row
                                if (bIsEdit)
                                {
                                    // The old row is found by animalCode, not by id. Because the
                                    // record is removed and then added again, an edited record
                                    // moves to the end of the grid.
                                    GoatAnimal? row = GoatRegister.ToList().Find((p) => p.animalCode == item.animalCode);
                                    if (row != null)
                                        GoatRegister.Remove(row!);
                                }
                                GoatRegister.Add(item);
                            }
                        }
                    }
                }

                if (InputData.CrhzType == 1 || InputData.CrhzType == 2)
                {
                    bool submitSeccess = false;

                    // Type 1 with no preselected AnimalIds is the range entry path. Type 2, or
                    // type 1 with ids, re-saves rows that are already in the grid.
                    if (InputData.CrhzType == 1 && (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0))
                    {
                        GoatAnimal item = preparegoatAnimal();
                        // A range is saved only for event code "100" and only when both bounds are
                        // filled. In any other case this path saves nothing.
                        if (item.udalost == "100" && !string.IsNullOrEmpty(InputAnimalFrom) && !string.IsNullOrEmpty(InputAnimalTo))
                        {
                            List<GoatAnimal>? save = saveRange(item, InputAnimalFrom, InputAnimalTo);
                            if (save != null && save.Count > 0)
                            {
                                clearContent(bClearAll: true);

                                // The grid gets a new collection holding the old rows followed by
                                // the newly saved ones.
                                List<GoatAnimal> temp = new List<GoatAnimal>();
                                if (GoatRegister != null)
                                {
                                    temp = GoatRegister.ToList();
                                }

                                temp.AddRange(save);
                                GoatRegister = new ObservableCollection<GoatAnimal>(temp);
                            }
                        }
                    }
                    else
                    {
                        if (editedRow is not null)
                        {
                            // The edited row is rebuilt from the current inputs but keeps its own
                            // animal code and id.
                            GoatAnimal item = preparegoatAnimal(editedRow.animalCode);
                            item.id = editedRow!.id;
                            editedRow = null;

                            if (GoatAnimalsDAO.saveGoatAnimalRegister(ref item, true))
                            {
                                submitSeccess = true;

                                //replace in grid
                                GoatAnimal? row = GoatRegister.ToList().Find((p) => p.animalCode == item.animalCode);
                                if (row != null)
                                    GoatRegister.Remove(row!);
                                GoatRegister.Add(item);
                            }
                        }
                        else
                        {
                            // The loop runs over a snapshot because its body removes rows from
                            // GoatRegister and adds them back. Changing a collection while
                            // enumerating it directly would throw.
                            foreach (GoatAnimal goatAnimal in GoatRegister.ToList())
                            {
                                // Every grid row gets the same current input values and keeps only
                                // its own animal code. Each one is then saved as a new record.
                                GoatAnimal item = preparegoatAnimal(goatAnimal.animalCode);
                                editedRow = null;
                                if (GoatAnimalsDAO.saveGoatAnimalRegister(ref item, false))
                                {
                                    submitSeccess = true;

                                    //replace in grid
                                    GoatAnimal? row = GoatRegister.ToList().Find((p) => p.animalCode == goatAnimal.animalCode);
                                    if (row != null)
                                        GoatRegister.Remove(row!);
                                    GoatRegister.Add(item);
                                }
                            }
                        }

                        //if one success clear and show submit button
                        clearContent(bClearAll: true);
                        // A single successful save is enough to hide the date and type inputs and
                        // show the submit button.
                        if (submitSeccess)
                        {
                            ReportDateVisibility = InputsTypeVisibility = Visibility.Collapsed;
                            BtnSubmitVisibility = Visibility.Visible;
                        }
                    }

                }

                if (InputData.CrhzType == 5)
                {
                    bool submitSeccess = false;
                    // Type 5 applies the current inputs to every grid row in the same way as the
                    // loop in the type 1/2 branch.
                    foreach (GoatAnimal goatAnimal in GoatRegister.ToList())
                    {
                        GoatAnimal item = preparegoatAnimal(goatAnimal.animalCode);
                        editedRow = null;
                        if (GoatAnimalsDAO.saveGoatAnimalRegister(ref item, false))
                        {
                            submitSeccess = true;


                            //replace in grid
                            GoatAnimal? row = GoatRegister.ToList().Find((p) => p.animalCode == goatAnimal.animalCode);
                            if (row != null)
                                GoatRegister.Remove(row!);
                            GoatRegister.Add(item);
                        }
                    }
                    //if one success clear and show submit button
                    clearContent(bClearAll: true);
                    if (submitSeccess)
                    {
                        ReportDateVisibility = InputsTypeVisibility = Visibility.Collapsed;
                        BtnSubmitVisibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception e) { LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.saveData: " + e.ToString(), e.Message); }
        }

        /// <summary>
        /// Moves InputAnimal on to the next animal number after a birth record is saved, and clears
        /// the parent fields.
        /// </summary>
        private async Task fillNextAnimalCode()
        {
            // Assumes a code of at least 14 characters: a 2-character prefix followed by a
            // 12-digit number. A shorter code throws here.
            string prefix = InputAnimal.Substring(0, 2);
            string code = InputAnimal.Substring(2, 12);
            long pocet = 0;
            // Example: for "XX000000000123" the digits parse to 123, which becomes 124, and
            // "XX124" is passed to FullFillAnimalId. If the digits do not parse, InputAnimal stays
            // unchanged, but the parents are still cleared.
            if (long.TryParse(code, out pocet))
            {
                pocet = pocet + 1;
                string err = "";
                string _animalCode = Utils.FullFillAnimalId(prefix + pocet.ToString(), ref err);

                // An error from FullFillAnimalId is shown to the user, but the returned code is
                // still assigned.
                if (!string.IsNullOrEmpty(err))
                {
                    await ModalView.MessageDialogAsync(frameworkElement, "Info", err);
                }

                InputAnimal = _animalCode;
            }

            InputMatka = "";
            InputOtec = "";
            // With ChbKeepRace set, breed and blood values carry over to the next animal, as they
            // do in clearContent.
            if (!ChbKeepRace)
            {
                InputRace1 = InputRace2 = InputRace3 = InputRace4 = "";
                InputBloodSelected = InputBloodItems[0];
            }
        }

        /// <summary>
        /// Saves one record for each animal number in an inclusive range. The same template is used
        /// for each one and only animalCode changes. Returns the records that were saved, an empty
        /// list if none succeeded, or null when a bound is empty, does not parse or the bounds are
        /// in the wrong order.
        /// </summary>
        private List<GoatAnimal>? saveRange(GoatAnimal goatAnimal, string inputAnimalFrom, string inputAnimalTo)
        {
            if (!string.IsNullOrEmpty(inputAnimalFrom) && !string.IsNullOrEmpty(inputAnimalTo))
            {
                long from = 0;
                long to = 0;
                // The first two characters are skipped before parsing. Example: "XX000000000010"
                // to "XX000000000012" gives from = 10 and to = 12, so three codes are built and
                // saved.
                if (long.TryParse(inputAnimalFrom.Substring(2), out from) && long.TryParse(inputAnimalTo.Substring(2), out to) && from <= to)
                {
                    List<GoatAnimal> list = new List<GoatAnimal>();
                    string err = "";
                    for (long i = from; i <= to; i++)
                    {
                        // The prefix always comes from the lower bound, so the upper bound's
                        // prefix is never used. The same err is shared by every iteration and is
                        // never read.
                        string _animalCode = Utils.FullFillAnimalId(inputAnimalFrom.Substring(0, 2) + i.ToString(), ref err);

                        if (!string.IsNullOrEmpty(_animalCode))
                        {
                            // One GoatAnimal instance is reused and passed by ref for every
                            // number. A copy is taken after each successful save so that every
                            // list entry keeps its own code.
                            goatAnimal.animalCode = _animalCode;
                            bool bsuccess = GoatAnimalsDAO.saveGoatAnimalRegister(ref goatAnimal, false);
                            if (bsuccess)
                            {
                                GoatAnimal item = new GoatAnimal(goatAnimal);
                                list.Add(item);
                            }
                        }
                    }
                    return list;
                }
            }
            return null;
        }

        /// <summary>
        /// Handles the submit action. Types 0 and 1 validate, save and then send the grid. Types 2
        /// to 5 send or confirm the grid rows that carry an event code, and type 5 first stamps the
        /// selected action onto every row.
        /// </summary>
        private async Task submitData()
        {
            try
            {
                editedRow = null;
                if (InputData.CrhzType != null && new int[] { 0, 1 }.Contains(InputData.CrhzType!.Value))
                {

                    // Rows that already have an event code count as prepared. If any exist,
                    // validation runs silently, because the grid can still be sent when the form
                    // inputs are empty.
                    List<GoatAnimal>? registerWitmoveCode = GoatRegister?.ToList().Filter((f) => !String.IsNullOrEmpty(f.udalost))?.ToList();

                    bool bShowValidationMessage = true;
                    if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
                    {
                        bShowValidationMessage = false;
                    }

                    bool bValidationResult = validateInputs(bShowValidationMessage);

                    if (bValidationResult)
                    {
                        await saveData();
                    }

                    // This reduces to bShowValidationMessage && !bValidationResult. It returns
                    // only when no prepared rows exist and the form failed validation. In every
                    // other case a non-empty grid is sent in full, not just the filtered rows.
                    if (bShowValidationMessage && !(bShowValidationMessage && bValidationResult))
                    {
                        return;
                    }
                    else if (GoatRegister != null && GoatRegister.Count > 0)
                    {
                        sendGoatRports(GoatRegister.ToList());
                    }
                }
                else if (InputData.CrhzType != null && new int[] { 2, 3, 4, 5 }.Contains(InputData.CrhzType!.Value))
                {
                    List<winreg.Model.Goats.GoatAnimal>? registerWitmoveCode = GoatRegister.ToList().Filter((f) => !(String.IsNullOrEmpty(f.udalost))).ToList();
                    if (InputData.CrhzType!.Value == 5)
                    {
                        GoatAnimal updatedData = preparegoatAnimal();
                        // The action is found by comparing its id with the Tag of the selected
                        // type item. If nothing matches, the rows keep their values but are still
                        // all sent.
                        MessageCodesData codesItem = listActions.Find((a) => a.id.ToString() == ((FrameworkElement)this.InputTypeSelected!).Tag.ToString()!);
                        if (codesItem != null)
                        {
                            // The event date from the inputs is copied only when exactly one row
                            // is submitted and the code is not 31 or 32. Example: three rows, or
                            // code "31", leave datumUdalosti null on every row.
                            bool bSingleRecord = GoatRegister.Count == 1;
                            // ToList copies only the list, so this lambda changes the GoatAnimal
                            // objects that the grid itself holds.
                            GoatRegister.ToList().ForEach((a) =>
                            {
                                a.crhzreporttype = codesItem.crhzreporttype;
                                a.udalost = codesItem.operationCode;
                                a.datumUdalosti = bSingleRecord && !(new string[] { "31", "32" }.Contains(codesItem.operationCode)) ? updatedData.datumUdalosti!.Value : null;
                                // Each empty input field writes "" to the row, so a blank field
                                // clears the row's earlier value.
                                a.plemeno1 = !String.IsNullOrEmpty(updatedData.plemeno1) ? updatedData.plemeno1 : "";
                                a.plemeno2 = !String.IsNullOrEmpty(updatedData.plemeno2) ? updatedData.plemeno2 : "";
                                a.plemeno3 = !String.IsNullOrEmpty(updatedData.plemeno3) ? updatedData.plemeno3 : "";
                                a.plemeno4 = !String.IsNullOrEmpty(updatedData.plemeno4) ? updatedData.plemeno4 : "";
                                a.krv = !String.IsNullOrEmpty(updatedData.krv) ? updatedData.krv : "";
                                a.motherCode = !String.IsNullOrEmpty(updatedData.motherCode) ? updatedData.motherCode : "";
                                a.fatherCode = !String.IsNullOrEmpty(updatedData.fatherCode) ? updatedData.fatherCode : "";
                                a.zameranie = !String.IsNullOrEmpty(updatedData.zameranie) ? updatedData.zameranie : "";
                            });
                        }

                        // For type 5 all grid rows are submitted, whatever their earlier event
                        // code.
                        registerWitmoveCode = GoatRegister.ToList();
                    }

                    if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
                    {
                        if (InputData.CrhzType!.Value == 3)
                        {
                            // Type 3 first replaces the grid with the result of saveGridToDb. It
                            // then falls through to the send branch with the rows collected before
                            // that save.
                            this.GoatRegister = new ObservableCollection<GoatAnimal>(this.saveGridToDb(registerWitmoveCode));
                        }

                        if (InputData.CrhzType!.Value == 4)
                        {
                            // confirmGoatReports is async void and is not awaited, so submitData
                            // returns while the confirmations may still be waiting on dialogs.
                            confirmGoatReports(registerWitmoveCode);
                        }
                        else
                        {
                            clearContent(bClearAll: true);

                            sendGoatRports(registerWitmoveCode);
                        }
                    }
                }
            }
            catch (Exception e) { LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.submitData: " + e.ToString(), e.Message); }
        }

        /// <summary>
        /// Confirms each distinct report behind the given rows. On success the unconfirmed entry is
        /// removed and its rows leave the grid. On failure the report is removed through
        /// deleteFailedSubmitFromDB.
        /// </summary>
        private async void confirmGoatReports(List<GoatAnimal> registerWitmoveCode)
        {
            if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
            {
                // Several rows can belong to one report, so each report id is confirmed only once.
                // The reports are handled one at a time, and each one prompts the user separately.
                List<string> distinctGoatReport = registerWitmoveCode.Select(s => s.crhzreportid.ToString()).Distinct().ToList();
                if (distinctGoatReport != null && distinctGoatReport.Count > 0)
                {
                    foreach (string item in distinctGoatReport)
                    {
                        int iReportId = 0;
                        // An id that does not parse as an int is skipped without any message.
                        if (int.TryParse(item, out iReportId))
                        {
                            if (await submitReport(item))
                            {
                                UnconfirmedReportDAO.deleteUnconfirmed(AppDataDAO.Instance.farmCode, iReportId);
                                {
                                    //remove from grid with report id
                                    removeSubmitedFromGrid(item);
                                }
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
        /// Asks the user for the code at the position shown on the farmer's grid card, then has the
        /// API verify it and confirm report item. Returns true only when the card is correct and
        /// the API sends back no messages. The content is disabled while this runs and is enabled
        /// again on every exit.
        /// </summary>
        private async Task<bool> submitReport(string item)
        {
            try
            {
                ContentEnabled = false;

                FarmerGrid grid = ApiHelper.GetFarmerGrid();

                // With no grid card available, no prompt appears and the method returns false.
                if (grid != null)
                {
                    string? gridCode = await ModalView.InputTextDialogAsync(frameworkElement, string.Format("Zadajte kód {0} na grid karte", grid.position));
                    // If the user cancels or enters an empty code, the method returns false
                    // without a message.
                    if (!String.IsNullOrEmpty(gridCode))
                    {
                        VerifyGridAndConfirmReport verifyGridAndConfirmReport = ApiHelper.GetVerifyGridAndConfirmReport(item, gridCode!);

                        // These checks run in order: no response, then a wrong grid code, then any
                        // API messages, which are joined into one error. Only when all three pass
                        // does it count as success.
                        if (verifyGridAndConfirmReport == null)
                        {
                            await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Odoslanie sa nepodarilo.", "OK");
                        }
                        else if (!verifyGridAndConfirmReport.correctGrid)
                        {
                            await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Nesprávna hodnota grid karty.", "OK");
                        }
                        else if (verifyGridAndConfirmReport.messages != null && verifyGridAndConfirmReport.messages.Count > 0)
                        {
                            await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", String.Join(' ', verifyGridAndConfirmReport.messages), "OK");
                        }
                        else
                        {
                            await ModalView.MessageDialogAsync(frameworkElement, "Oznam:", string.Format("Potvrdenie bolo úspešné, dňa {0}", DateTime.Now.ToString("dd.MM.yyyy")), "OK");

                            // After confirmation, the local report data for this report id is
                            // synced from the server.
                            SyncHelper.SyncOVHlaseniaPodlaHlasenieId(item);
                            ContentEnabled = true;
                            return true;
                        }
                    }
                    ContentEnabled = true;
                    return false;
                }

            }
            catch (Exception e) { LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.sendGoatReport: " + e.ToString(), e.Message); }
            ContentEnabled = true;
            return false;
        }

        /// <summary>
        /// Resets the form inputs. When bClearAll is set, it also resets the selected report type,
        /// which runs typeChanged through the property setter.
        /// </summary>
        private void clearContent(bool bClearAll)
        {
            try
            {
                if (bClearAll)
                {
                    if (InputTypeItems != null && InputTypeItems.Count > 0)
                    {
                        this.InputTypeSelected = InputTypeItems[0];
                    }
                    else
                    {
                        this.InputTypeSelected = null;
                    }
                }

                // The blood item is picked only after all four breed setters have run
                // setBloodItems. This needs InputBloodItems to contain at least one item.
                if (!ChbKeepRace)
                {
                    InputRace1 = InputRace2 = InputRace3 = InputRace4 = "";
                    InputBloodSelected = InputBloodItems[0];
                }
                if (InputBearingItems != null && InputBearingItems.Count > 0)
                {
                    this.InputBearingSelected = InputBearingItems[0];
                }
                // Clearing goes through the property setters, so rangeChanged, stateChanged and
                // inputFarm_changed all run. InputFarm and InputBrookerFarm are assigned twice in
                // this chain.
                InputBrookerFarm = InputExportFarm = InputFarm = InputMatka = InputOtec = InputAnimal = InputAnimalFrom = InputAnimalTo = InputState = InputFarm = InputBrookerFarm = "";
                InputDatNarod = InputDatUhynu = null;
            }
            catch (Exception e) { LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.clearContent: " + e.ToString(), e.Message); }
        }

        #region Boilerplate code
        #region Command methods
        /// <summary>
        /// Hides the message banner and enables the content again. That undoes the disabling done
        /// by submitReport and the other message paths.
        /// </summary>
        void CloseMessage()
        {
            MessageText = "";
            MessageTextVisible = Visibility.Collapsed;
            ContentEnabled = true;
        }
        #endregion

        #region Fileds and Properties

        /// <summary>
        /// The Foreground properties hold colours for the input labels. Their setters are private,
        /// so only this class can change them.
        /// </summary>
        public string InputDateForeground { get => _inputDateForeground; private set => SetProperty(ref _inputDateForeground, value); }

        public string InputDateUhynForeground { get => _inputDateUhynForeground; private set => SetProperty(ref _inputDateUhynForeground, value); }
        public string InputDatNarodForeground { get => _inputDatNarodForeground; private set => SetProperty(ref _inputDatNarodForeground, value); }

        public string InputTypeForeground { get => _inputTypeForeground; private set => SetProperty(ref _inputTypeForeground, value); }

        public string InputCategoryForeground { get => _inputCategoryForeground; private set => SetProperty(ref _inputCategoryForeground, value); }
        public string InputCountForeground { get => _inputCountForeground; private set => SetProperty(ref _inputCountForeground, value); }
        public string InputStateForeground { get => _inputStateForeground; private set => SetProperty(ref _inputStateForeground, value); }
        public string InputExportFarmForeground { get => _inputExportFarmForeground; private set => SetProperty(ref _inputExportFarmForeground, value); }
        public string InputAnimalForeground { get => _inputAnimalForeground; private set => SetProperty(ref _inputAnimalForeground, value); }
        public string InputAnimalFromForeground { get => _inputAnimalFromForeground; private set => SetProperty(ref _inputAnimalFromForeground, value); }
        public string InputRaceForeground { get => _inputRaceForeground; private set => SetProperty(ref _inputRaceForeground, value); }
        public string InputBloodForeground { get => _inputBloodForeground; private set => SetProperty(ref _inputBloodForeground, value); }
        public string InputAnimalToForeground { get => _inputAnimalToForeground; private set => SetProperty(ref _inputAnimalToForeground, value); }
        public string InputFarmForeground { get => _inputFarmForeground; private set => SetProperty(ref _inputFarmForeground, value); }

        public string InputBrookerFarmForeground { get => _inputBrookerFarmForeground; private set => SetProperty(ref _inputBrookerFarmForeground, value); }
        public string InputsZameranieForeground { get => _inputZameranieForeground; private set => SetProperty(ref _inputZameranieForeground, value); }

        public string InputAnimal { get { return _inputAnimal; } set { SetProperty(ref _inputAnimal, value); } }
        public bool InputAnimalEnabled { get { return _inputAnimalEnabled; } set { SetProperty(ref _inputAnimalEnabled, value); } }
        /// <summary>
        /// Both range bounds run rangeChanged after the new value is stored, so rangeChanged sees
        /// the updated range.
        /// </summary>
        public string InputAnimalFrom { get { return _inputAnimalFrom; } set { SetProperty(ref _inputAnimalFrom, value); rangeChanged(); } }
        public string InputAnimalTo { get { return _inputAnimalTo; } set { SetProperty(ref _inputAnimalTo, value); rangeChanged(); } }
        public string InputRace1 { get { return _inputRace1; } set { SetProperty(ref _inputRace1, value); setBloodItems(); } }
        public string InputRace2 { get { return _inputRace2; } set { SetProperty(ref _inputRace2, value); setBloodItems(); } }
        public string InputRace3 { get { return _inputRace3; } set { SetProperty(ref _inputRace3, value); setBloodItems(); } }
        public string InputRace4 {get { return _inputRace4; } set { SetProperty(ref _inputRace4, value); setBloodItems(); } }

        public bool ChbKeepRace { get { return _chbKeepRace; } set { SetProperty(ref _chbKeepRace, value); } }

        public string InputMatka
        {
            get { return _inputMatka; }
            set
            {
                string oldValue = _inputMatka;
                SetProperty(ref _inputMatka, value);

                // The mother code is validated only when the new value is exactly 14 characters
                // long and differs from the old one. Clearing it to "" never triggers validation.
                if (value.Length == 14 && value != oldValue)
                {
                    validateMother();
                }
            }
        }

        #region Input Date
        /// <summary>
        /// Setting the date also refreshes InputDateText in dd.MM.yyyy format and runs dateChanged.
        /// Both happen before change notification is raised for the text.
        /// </summary>
        public DateTime InputDate { get => _inputDate; set { SetProperty(ref _inputDate, value); InputDateText = value.ToString("dd.MM.yyyy") ?? ""; dateChanged(); OnPropertyChanged(nameof(InputDateText)); } }

        public string InputDateText { get => _inputDateText; set { SetProperty(ref _inputDateText, value); } }
        public bool IsDatePickerOpen { get => _isDatePickerOpen; set { SetProperty(ref _isDatePickerOpen, value); } }

        public DateTime? InputDatUhynu { get => _inputDatUhynu; set { SetProperty(ref _inputDatUhynu, value); } }
        public DateTime? InputDatNarod { get => _inputDatNarod; set { SetProperty(ref _inputDatNarod, value); } }

        #endregion Input Date
        /// <summary>
        /// typeChanged runs before the value is stored, so _inputTypeSelected still holds the
        /// previous item during that call.
        /// </summary>
        public ComboBoxItem? InputTypeSelected { get => _inputTypeSelected;
            set {
                // The flag is true only for a direct switch between tags 91 and 92. Example: 91 to
                // 92 gives true, 91 to 115 gives false, and it is false whenever the old or new
                // item is null.
                typeChanged(value!, value != null && _inputTypeSelected != null && ((((FrameworkElement)value).Tag.ToString() == "91" && ((FrameworkElement)_inputTypeSelected).Tag.ToString() == "92") || (((FrameworkElement)value).Tag.ToString() == "92" && ((FrameworkElement)_inputTypeSelected).Tag.ToString() == "91")));

                SetProperty(ref _inputTypeSelected, value);
            }
        }
        /// <summary>
        /// printChanged receives the new item before it is stored.
        /// </summary>
        public ComboBoxItem? PrintSelected { get => _printSelected; set { printChanged(value!); SetProperty(ref _printSelected, value); } }
        public ComboBoxItem? InputBloodSelected { get => _inputBloodSelected; set { SetProperty(ref _inputBloodSelected, value); } }
        public ComboBoxItem? InputBearingSelected { get => _inputBearingSelected; set { SetProperty(ref _inputBearingSelected, value); } }
        /// <summary>
        /// stateChanged takes the value by ref, so it can change what is finally stored in
        /// _inputState.
        /// </summary>
        public string? InputState { get => _inputState; set { stateChanged(ref value);  SetProperty(ref _inputState, value); } }
        /// <summary>
        /// inputFarm_changed runs with the new value before it is stored.
        /// </summary>
        public string? InputFarm { get => _inputFarm; set { inputFarm_changed(value!); SetProperty(ref _inputFarm, value); } }
        #endregion
        #endregion
    }
}
