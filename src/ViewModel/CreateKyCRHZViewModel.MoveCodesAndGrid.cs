/*
 * Prepares a goat-movement entry form for the report type held in InputData.CrhzType, then reloads
 * its grid as reports are saved and sent. fillConstants resets the form and sets which inputs and
 * buttons show for types 0 to 5. It loads GoatRegister through fillGridForMove or fillGrid, then
 * passes the chosen move type to fillMoveCodes, which rebuilds InputTypeItems and, when asked,
 * InputTypeSelected. rangeChanged and dateChanged copy the current inputs into validationFields,
 * and dateChanged also warns about old events. After a submit, removeSubmitedFromGrid narrows
 * GoatRegister, and saveGridToDb stores grid rows one at a time.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model.Goats;
using XAct;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace winreg.ViewModel;




internal partial class CreateKyCRHZViewModel : ObservableObject
{
    /// <summary>
    /// Rebuilds the allowed values of the "ReportType" validation entry: CrhzType as text, the
    /// fixed "3", and the from/to animal inputs. When validationFields is null or has no such key,
    /// nothing changes.
    /// </summary>
    void rangeChanged()
    {
        if (validationFields != null && validationFields.ContainsKey("ReportType"))
        {
            // The entry is read into a local, changed and stored back under the same key, so the
            // dictionary holds the new list even when the stored value is a copy.
            ValidationStruc control = validationFields["ReportType"];
            control.possibleValues = new List<object> { InputData.CrhzType.ToString(), "3", InputAnimalFrom, InputAnimalTo };
            validationFields["ReportType"] = control;
        }
    }

    /// <summary>
    /// The 180-day check runs first and only warns. Then InputDate becomes the single allowed value
    /// of "InputDatNarod", read and written back the same way as in rangeChanged.
    /// </summary>
    void dateChanged()
    {
        over180Dni(InputDate, InputTypeSelected);
        if (validationFields != null && validationFields.ContainsKey("InputDatNarod"))
        {
            ValidationStruc control = validationFields["InputDatNarod"];
            control.possibleValues = new List<object> { InputDate };
            validationFields["InputDatNarod"] = control;
        }
    }

    /// <summary>
    /// Shows a warning only; the date is kept. It needs a selected type whose Tag is "91", "92" or
    /// "124" (tags come from fillMoveCodes and hold the code's id), and whose label is not "Jatočné
    /// jahňatá". A null typeValue means no check.
    /// </summary>
    private void over180Dni(DateTime inputDate, ComboBoxItem typeValue)
    {
        if (typeValue != null)
        {
            List<string> codes = new List<string> { "91", "92", "124" };
            if (codes.Contains(typeValue.Tag.ToString()) == true && typeValue.Content.ToString() != "Jatočné jahňatá")
            {
                // Adds 180 days and compares with now. An event 200 days back lands 20 days in the
                // past and warns. An event 100 days back lands 80 days ahead and does not.
                if (inputDate.AddDays(180) < DateTime.Now)
                {
                    setMessage(EMessageTypes.Warning, new List<string> { "Dátum udalosti je starší ako 180 dní." });
                }
            }
        }
    }
    

    /// <summary>
    /// Upper-cases the caller's variable in place through ref. A null value is left null.
    /// </summary>
    void stateChanged(ref string countValue)
    {
        if (countValue != null)
        {
            countValue = countValue.ToUpper();
        }
    }

    /// <summary>
    /// Reloads the movement-code combo for the species and moveType ("P", "O", "Z" or ""). If the
    /// lookup returns null or nothing, InputTypeItems and the selection keep their old values.
    /// </summary>
    void fillMoveCodes(string moveType, bool setDefault)
    {
        listActions = MessageCodesDAO.getMessageCodesBySpecAndTyp(InputData.SpeciesCode, moveType);
        if (listActions != null && listActions.Count > 0)
        {
            // For "P" and "O", codes are narrowed by the farm code's first letter. "K" keeps
            // prefix "K" and "B" keeps "B". Any other farm keeps codes with an empty prefix or the
            // literal text "E|O", matched as a whole string, not as a pattern.
            if (moveType == "P" || moveType == "O")
            {
                if (AppDataDAO.Instance.farmCode.ToUpper().StartsWith("K"))
                {
                    listActions = listActions.Filter(f => f.farmPrefix == "K").ToList();
                }
                else if (AppDataDAO.Instance.farmCode.ToUpper().StartsWith("B"))
                {
                    listActions = listActions.Filter(f => f.farmPrefix == "B").ToList();
                }
                else
                {
                    listActions = listActions.Filter(f => f.farmPrefix == "" || f.farmPrefix == "E|O").ToList();
                }
            }          
            // For "Z", only code "39" depends on hideSucklerDairy, and every other code is kept.
            // With null ids or more than one animal, 39 stays when the flag is 0. With exactly one
            // animal, or an empty list, it stays when the flag is 1.
            if (moveType == "Z")
            {
                if (InputData.AnimalIds == null || InputData.AnimalIds.Count > 1)
                {
                    listActions = listActions.Filter(f => f.hideSucklerDairy == 0 || f.operationCode != "39").ToList();
                }
                else
                {
                    listActions = listActions.Filter(f => f.hideSucklerDairy == 1 || f.operationCode != "39").ToList();
                }
            }
            // The blank first item gives a "nothing chosen" state. The default selection further
            // down relies on it being at index 0.
            List<ComboBoxItem> itemsToFill = new List<ComboBoxItem>();
            itemsToFill.Add(new ComboBoxItem { Content = "", Tag = "" });

            // Code "100" is taken out of the normal loop and added once, in bold, right after the
            // blank. This happens only for CrhzType 1 or 2 and when it has a name. Under "P" it is
            // labelled "Jatočné jahňatá"; otherwise it uses its own name. Its Tag is its id, like
            // every other entry.
            MessageCodesData? jatocne = listActions.Find(m => m.operationCode == "100");
            if (jatocne != null && !String.IsNullOrEmpty(jatocne.operationName))
            {
                if (InputData.CrhzType.HasValue)
                {
                    if (InputData.CrhzType.Value == 1 || InputData.CrhzType.Value == 2)
                    {
                        if (moveType == "P")
                        {
                            itemsToFill.Add(new ComboBoxItem { Content = "Jatočné jahňatá", Tag = jatocne.id.ToString(), FontWeight = Microsoft.UI.Text.FontWeights.Bold });
                        }
                        else
                        {
                            itemsToFill.Add(new ComboBoxItem { Content = jatocne.operationName , Tag = jatocne.id.ToString(), FontWeight = Microsoft.UI.Text.FontWeights.Bold });
                        }
                    }
                }

            }

            // The remaining codes are listed unless CrhzType is 1 and moveType is "P". In that
            // case the list holds only the blank and, if present, the bold "100" entry.
            if (!InputData.CrhzType.HasValue || !(InputData.CrhzType.Value == 1 && moveType == "P"))
            { // kvoli P200, 100 Jatočné jahňatá sa dáva ku všetkým
                foreach (MessageCodesData item in listActions)
                {
                    if (item.operationCode != "100")
                    {
                        string cisloUdalosti = item.operationCode;   // int tyMul example 01 -> 1
                        int number = -1;
                        // A code that parses as an integer loses its leading zeros, so "07" with
                        // name X shows as "7 X". A code that does not parse keeps its text as
                        // stored.
                        if (int.TryParse(item.operationCode, out number)) 
                        {
                            cisloUdalosti = number.ToString();

                        }
                        var itemUI = new ComboBoxItem { Content = cisloUdalosti + " " + item.operationName, Tag = item.id.ToString() };

                        // An entry is shown in red when the code carries an info message or its
                        // report type is "PB". A null infoMsg counts as no message.
                        if (!String.IsNullOrEmpty(item.infoMsg?.ToString()) || item.crhzreporttype == "PB")
                            itemUI.Foreground = new SolidColorBrush
                            {
                                Color = Windows.UI.Color.FromArgb(0xFF, 0xCC, 0x00, 0x00) // Red
                            };
                        itemsToFill.Add(itemUI);

                    }
                }
            }
           

            // The whole list is replaced, not edited in place. With setDefault, exactly two items
            // (blank plus one code) selects that code. For example, type 1 under "P" with code 100
            // present gives [blank, Jatočné jahňatá], and the second is picked. Any other count
            // selects the blank.
            InputTypeItems = itemsToFill;
            if (setDefault)
            {
                if (itemsToFill.Count == 2)
                {
                    InputTypeSelected = itemsToFill[1]; // prvy core imenom "" v databaze nie je
                }
                else
                {
                    InputTypeSelected = itemsToFill[0];
                }
            }
        }
    }

    /// <summary>
    /// Resets the form, then sets it up for CrhzType. Each step must finish before fillMoveCodes
    /// runs at the end with the move type chosen by the branches. Any exception, including the one
    /// fillGrid throws for an unsupported type, is logged and swallowed, and everything after the
    /// failing step is skipped.
    /// </summary>
    void fillConstants()
    {
        try
        {
            
            editedRow = null;

            //visibility - zabezpecenie vypnutia viditelnosti prvkov v okne
            InputsTypeVisibility = InputsStateVisibility =
            InputsMatkaVisibility = AnimalGridVisibility = 
            InputsGridVisibility = InputsOtecVisibility = InputsFarmVisibility = InputsBrookerFarmVisibility = InputsZameranieVisibility =
            ReportDateVisibility = BtnSaveVisibility = BtnClearVisibility = InputsNarodVisibility = Visibility.Collapsed;
            // The grid is cleared before the branches decide whether and how to reload it.
            GoatRegister = null;

            InputAnimalEnabled = true;
            // clearContent is told whether the type combo already holds items from an earlier
            // fill.
            if (InputTypeItems != null && InputTypeItems.Count > 0)
            {
                clearContent(true);
            }
            else
            {
                clearContent(false);
            }

            // A null CrhzType also differs from 0, so Excel import shows only for type 0.
            if (InputData.CrhzType != 0)
            {
                ImportExcelVisibility = Visibility.Collapsed;
            }
            else
            {
                ImportExcelVisibility = Visibility.Visible;
            }
            ContentEnabled = true;
            // This is set before the grid is filled, so fillGridForMove stamps every animal with
            // today's date.
            InputDate = DateTime.Now;
            LogMessage.Instance.SaveLogMessage("Info", "CreateKyCRHZViewModel.fillConstants", null);
            // vzdy sa nacita druhovy typ presunu
            string moveType = "P"; //O Prevod, P Presun, Z Zaradenie

            DbHelper db = new DbHelper();
            if (InputData.CrhzType.HasValue)
            {
                // Types 0 and 1 get the save-and-send caption and types 2 and 3 the send-only one.
                // Types 4 and 5, and a null type, keep whatever caption was there before.
                if (new int[] { 0, 1 }.Contains(InputData.CrhzType.Value))
                {
                    SubmitButtonText = "Uložiť a Odoslať";
                }
                if (new int[] { 2, 3 }.Contains(InputData.CrhzType.Value))
                {
                    SubmitButtonText = "Odoslať";
                }
            }
            // In every branch, the submit button shows only when the app is online and the licence
            // has not expired. Types 2 to 5 need at least one id in AnimalIds; without one they
            // show an error and hide the grid and buttons.
            if (InputData.CrhzType != null)
            {
                if (InputData.CrhzType == 0)
                {
                    InputsTypeEnabled = true;
                    BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility =
                    InputsGridVisibility = AnimalGridVisibility =
                    InputsMatkaVisibility = InputsTypeVisibility = InputsOtecVisibility = Visibility.Visible;

                    if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
                    {
                        BtnSubmitVisibility = Visibility.Visible;
                    }
                    else
                    {
                        BtnSubmitVisibility = Visibility.Collapsed;
                    }
                    moveType = "P";
                }
                else if (InputData.CrhzType == 1)
                {
                    InputsTypeEnabled = true;
                    // Type 1 without animals starts an empty "P" entry. With animals, the grid is
                    // filled from those animals and the codes switch to "O".
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                    {
                        BtnClearVisibility = InputsGridVisibility = AnimalGridVisibility =
                        InputsMatkaVisibility = InputsTypeVisibility = ReportDateVisibility = Visibility.Visible;

                        if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
                        {
                            BtnSubmitVisibility = Visibility.Visible;
                        }
                        else
                        {
                            BtnSubmitVisibility = Visibility.Collapsed;
                        }
                        moveType = "P";
                    }
                    else
                    {
                        BtnClearVisibility = ReportDateVisibility =
                        InputsGridVisibility = AnimalGridVisibility =
                        InputsMatkaVisibility = InputsTypeVisibility = Visibility.Visible;

                        if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
                        {
                            BtnSubmitVisibility = Visibility.Visible;
                        }
                        else
                        {
                            BtnSubmitVisibility = Visibility.Collapsed;
                        }
                        fillGridForMove(InputData.AnimalIds, InputDate);
                        moveType = "O";
                    }

                }
                else if (InputData.CrhzType == 2)
                {
                    // Types 2 and 3 show the grid read-only, with the type combo hidden and
                    // disabled. fillMoveCodes is still called with an empty move type.
                    moveType = "";
                    InputsTypeEnabled = false;
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                    {
                        setMessage(EMessageTypes.Error, new List<string> { "Nebolo zvolené ušné číslo." });
                        BtnSubmitVisibility = InputsTypeVisibility = InputsMatkaVisibility =
                        AnimalGridVisibility = InputsGridVisibility =
                        BtnSaveVisibility = BtnClearVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        BtnClearVisibility = InputsTypeVisibility = InputsMatkaVisibility =
                        AnimalGridVisibility = InputsGridVisibility =
                        ReportDateVisibility= BtnSaveVisibility = Visibility.Collapsed;

                        if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
                        {
                            BtnSubmitVisibility = Visibility.Visible;
                        }
                        else
                        {
                            BtnSubmitVisibility = Visibility.Collapsed;
                        }
                        // fillGrid accepts only types 2 to 5, which this and the type 3 and 4
                        // branches always satisfy.
                        fillGrid();
                    }
                }
                else if (InputData.CrhzType == 3)
                {
                    InputsTypeEnabled = false;
                    moveType = "";

                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                    {
                        setMessage(EMessageTypes.Error, new List<string> { "Nebol zvolený záznam na zrušenie." });
                        BtnSubmitVisibility = InputsTypeVisibility = InputsMatkaVisibility =
                        AnimalGridVisibility = InputsGridVisibility =
                        BtnSaveVisibility = BtnClearVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        BtnClearVisibility = BtnSaveVisibility = 
                        InputsGridVisibility = AnimalGridVisibility =
                        InputsMatkaVisibility = InputsTypeVisibility = Visibility.Collapsed;

                        if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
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
                else if (InputData.CrhzType == 4)
                {
                    // Type 4 keeps the report date hidden because the reset above collapsed it and
                    // this branch does not show it again.
                    moveType = "P";
                    InputsTypeEnabled = false;
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                    {
                        setMessage(EMessageTypes.Error, new List<string> { "Nebol zvolený záznam na prijatie." });
                        BtnSubmitVisibility = InputsTypeVisibility = InputsMatkaVisibility =
                        AnimalGridVisibility = InputsGridVisibility =
                        BtnSaveVisibility = BtnClearVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        BtnClearVisibility = InputsTypeVisibility = InputsMatkaVisibility =
                        AnimalGridVisibility = InputsGridVisibility =
                        BtnSaveVisibility = Visibility.Collapsed;

                        if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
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
                else if (InputData.CrhzType == 5)
                {
                    // Type 5 loads its grid per animal like type 1 and offers "Z" codes. It leaves
                    // the parent-animal inputs hidden.
                    moveType = "Z";
                    InputsTypeEnabled = true;
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                    {
                        setMessage(EMessageTypes.Error, new List<string> { "Nebolo zvolené ušné číslo." });
                        BtnSubmitVisibility = InputsTypeVisibility = InputsMatkaVisibility =
                        AnimalGridVisibility = InputsGridVisibility =
                        BtnSaveVisibility = BtnClearVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        BtnClearVisibility = BtnSaveVisibility =
                        InputsGridVisibility = AnimalGridVisibility = InputsTypeVisibility = Visibility.Visible;

                        if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
                        {
                            BtnSubmitVisibility = Visibility.Visible;
                        }
                        else
                        {
                            BtnSubmitVisibility = Visibility.Collapsed;
                        }
                        fillGridForMove(InputData.AnimalIds, InputDate);
                    }
                }

            }
            // This runs with setDefault true for every type, including those whose type combo is
            // hidden.
            fillMoveCodes(moveType, true);
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.fillConstants " , ex.Message.ToString());

        }
    }

    /// <summary>
    /// Looks up each id in turn and sets its event date to the date part of datumUdalosti. The
    /// result is published as a new GoatRegister, and the inputs are filled from the first animal.
    /// Null or empty ids leave GoatRegister untouched.
    /// </summary>
    void fillGridForMove(List<string> animalIds, DateTime datumUdalosti)
    {
        if (animalIds != null && animalIds.Count > 0)
        {
            List<GoatAnimal> listToFill = new List<GoatAnimal>();
            foreach (var animalId in animalIds)
            {
                GoatAnimal item = GoatAnimalsDAO.getZvierataPodlaCisla(animalId);
                item.datumUdalosti = DateOnly.FromDateTime(datumUdalosti);
                listToFill.Add(item);
            }

            ObservableCollection<GoatAnimal> collection = new ObservableCollection<GoatAnimal>();
            // The collection is filled from the whole list in one call, keeping the order of
            // animalIds.
            collection.Add(listToFill);
            GoatRegister = collection;
            if (listToFill.Count > 0)
            {
                fillInputs(listToFill[0]);
            }
        }
    }

    /// <summary>
    /// The type check is outside the try, so an unsupported type reaches the caller as an
    /// exception. Errors inside the try are only logged. Type 5 passes the check but matches no
    /// branch, so GoatRegister stays as it is.
    /// </summary>
    void fillGrid()
    {
        if (InputData.CrhzType == null || !new int[] { 2, 3, 4, 5 }.Contains(InputData.CrhzType.Value))
        {
            throw new Exception("Unsupported type");
        }
        try
        {
            if (InputData.AnimalIds != null && InputData.AnimalIds.Count > 0)
            {
                if (InputData.CrhzType == 2)
                {

                    GoatRegister = GoatAnimalsDAO.getZvierataPodlaCisiel(InputData.AnimalIds);
                }
                else if (InputData.CrhzType == 3)
                {
                    // For type 3, GoatRegister is replaced only when the lookup returns rows;
                    // otherwise it keeps its previous value.
                    var list = GoatAnimalsDAO.getGoatRegisterCancelById(InputData.AnimalIds);
                    if (list != null && list.Count() > 0)
                    {
                        var listCount = list.ToList();
                        GoatRegister = new ObservableCollection<GoatAnimal>(listCount);
                    }


                }
                else if (InputData.CrhzType == 4)
                {
                    GoatRegister = GoatAnimalsDAO.getPodlaReportIds(InputData.AnimalIds);
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.fillGrid " , ex.Message.ToString());

        }
    }

    /// <summary>
    /// Drops every grid row whose crhzreportid equals the given id and publishes the rest as a new
    /// collection. An empty or null id changes nothing. If GoatRegister is null, ToList throws, and
    /// the exception is logged.
    /// </summary>
    void removeSubmitedFromGrid(string crhzReportId)
    {
        try
        {
            if (!String.IsNullOrEmpty(crhzReportId))
            {
                List<GoatAnimal> list = GoatRegister.ToList();
                if (list != null && list.Count > 0)
                {
                    var listFilled = list.Where(d => d.crhzreportid != crhzReportId).ToList();
                    ObservableCollection<GoatAnimal> collection = new ObservableCollection<GoatAnimal>();
                    collection.Add(listFilled);
                    GoatRegister = collection;
                }
            }
            return;
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.removeSubmitedFromGrid: " + ex.ToString(), ex.Message);

        }

    }

    /// <summary>
    /// Acts only when an id is given, and then replaces GoatRegister with a newly built collection.
    /// Exceptions are logged, not rethrown.
    /// </summary>
    void deleteFailedSubmitFromDB(int? crhzReportId)
    {
        try
        {
            if (crhzReportId.HasValue)
            {
                List<GoatAnimal> list = GoatRegister.ToList();
                List<String>? failedAnimalIdsToDelete = null;
                if (failedAnimalIdsToDelete != null && failedAnimalIdsToDelete.Count > 0)
                {
                    PigAnimalsDAO.deletePigAnimalRegister(failedAnimalIdsToDelete);
                }
                List<GoatAnimal> listFilled = null;
                ObservableCollection<GoatAnimal> collection = new ObservableCollection<GoatAnimal>();
                collection.Add(listFilled);
                GoatRegister = collection;
            }
            return;
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.removeSubmitedFromGrid: " + ex.ToString(), ex.Message);

        }
    }

    /// <summary>
    /// Narrows the grid against each row of the sent report in turn. A row removed by one report
    /// row stays removed for the rest. For example, a report row with STAT "AB", REGCISLO "123" and
    /// no UDALOST removes the grid row "AB123" with a matching date, whatever its event. The
    /// survivors become a new GoatRegister instance.
    /// </summary>
    void removeSubmitedFromGrid(CEHZGoatReport item)
    {
        try
        {
            if (item != null)
            {
                if (item.RIADKY != null && item.RIADKY.RIADOK != null && item.RIADKY.RIADOK.Count > 0)
                {
                    List<GoatAnimal> list = GoatRegister.ToList();

                    foreach (RIADOK ciselko in item.RIADKY.RIADOK)
                    {
                        // A row is removed only if its animal code (STAT + REGCISLO), event and
                        // date (ddMMyy, invariant culture) all match the report row; a transfer
                        // row carries no event, so there code and date decide. Differing in any
                        // one of these keeps it. A row with a null date whose code and event match
                        // throws, and the exception is logged.
                        list = list.Filter(g => g.animalCode != ciselko.STAT + ciselko.REGCISLO || (ciselko.UDALOST != null && g.udalost != ciselko.UDALOST) || g.datumUdalosti.Value.ToString("ddMMyy", CultureInfo.InvariantCulture) != ciselko.DATUM).ToList();
                    }

                    GoatRegister = new ObservableCollection<GoatAnimal>(list);
                }

            }
            return;
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.removeSubmitedFromGrid: " + ex.ToString(), ex.Message);

        }
    }

    /// <summary>
    /// When the report has rows, GoatRegister is replaced by a new collection holding the same rows
    /// in the same order. No row is dropped.
    /// </summary>
    void deleteFailedSubmitFromDB(CEHZGoatReport item)
    {
        try
        {
            if (item != null)
            {
                if (item.RIADKY != null && item.RIADKY.RIADOK != null && item.RIADKY.RIADOK.Count > 0)
                {
                    List<GoatAnimal> list = GoatRegister.ToList();

                    GoatRegister = new ObservableCollection<GoatAnimal>(list);
                }

            }
            return;
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.removeSubmitedFromGrid: " + ex.ToString(), ex.Message);

        }
    }

    /// <summary>
    /// Saves each row on its own and returns only the rows the save reported as successful, in
    /// input order. Because the save takes the row by ref, the returned object is whatever the save
    /// left in that variable. Null or empty input gives an empty list. An exception stops the loop,
    /// is logged, and the rows saved so far are still returned.
    /// </summary>
    List<GoatAnimal> saveGridToDb(List<GoatAnimal> registerWitmoveCode)
    {
        List<GoatAnimal> listToReturn = new List<GoatAnimal>();
        try
        {
            if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
            {
                // The loop runs over a copy of the caller's list.
                List<GoatAnimal> list = registerWitmoveCode.ToList();
                foreach (var item in list)
                {
                    GoatAnimal itemToSave = item;
                    if (GoatAnimalsDAO.saveGoatAnimalRegister(ref itemToSave, false))
                    {
                        listToReturn.Add(itemToSave);
                    }
                }

            }
            return listToReturn;
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.saveGridToDb: " + ex.ToString(), ex.Message);

        }
        return listToReturn;

    }

}
