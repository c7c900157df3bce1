/*
 * Builds the state of a sheep movement report form: it chooses which controls show for the report
 * type in InputData.CrhzType, fills the animal grid (SheepRegister) and the movement-code combo
 * box, keeps date and range validation values current, and drops submitted rows from the grid.
 * fillConstants is the entry point. It resets the form, sets visibilities and a default movement
 * type for the chosen report type, and loads the grid through fillGridForMove or fillGrid. Only
 * after that does it call fillMoveCodes, which builds the combo items from the codes in
 * listActions. The methods share InputData, SheepRegister, InputTypeItems, InputTypeSelected,
 * listActions and validationFields.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Sheeps;
using XAct;

namespace winreg.ViewModel
{
    internal partial class CreateOvCRHZViewModel : ObservableObject
    {
        /// <summary>
        /// Rebuilds the grid from InputData.AnimalIds and keeps animals of one sex: pohlavie 1
        /// keeps "samica" and any other positive value keeps "samec". When pohlavie is zero or
        /// negative, SheepRegister is not reassigned and keeps its previous contents. When there
        /// are no animal ids, the grid becomes an empty collection.
        /// </summary>
        private void filterGrid(int pohlavie)
        {
            if (InputData.AnimalIds != null && InputData.AnimalIds.Count > 0)
            {
                List<SheepAnimal> filtered = new List<SheepAnimal>();
                foreach (String id in InputData.AnimalIds)
                {
                    // Each id is looked up one at a time, so the grid order follows the order of
                    // InputData.AnimalIds.
                    var temp = SheepAnimalsDAO.getZvierataPodlaCisla(id);
                    filtered.Add(temp);
                }
                if (filtered != null && filtered.Count > 0 && pohlavie > 0)
                {
                    filtered = filtered.Where(d => d.sex == (pohlavie == 1 ? "samica" : "samec")).ToList();
                    ObservableCollection<SheepAnimal> newList = new ObservableCollection<SheepAnimal>();
                    // ObservableCollection<T>.Add takes a single item, so passing the whole list
                    // resolves to an Add extension overload from the imported namespaces.
                    newList.Add(filtered);
                    SheepRegister = newList;
                }
            }
            else
            {
                SheepRegister= new ObservableCollection<SheepAnimal>();
            }
        }

     

        private void printChanged(ComboBoxItem typeValue)
        {
        }

        /// <summary>
        /// Refreshes the allowed values of the "ReportType" validation entry so they match the
        /// current report type and animal range. The entry is read, changed and stored back under
        /// the same key, so the dictionary holds the new list whether ValidationStruc is a value
        /// type or a reference type.
        /// </summary>
        private void rangeChanged()
        {            
            if (validationFields != null && (validationFields.ContainsKey("ReportType")))
            {
                ValidationStruc tmpValidation = validationFields["ReportType"];
                tmpValidation.possibleValues = new List<object>() { InputData.CrhzType.ToString(), "3", InputAnimalFrom, InputAnimalTo };
                validationFields["ReportType"] = tmpValidation;
            }            
        }

        /// <summary>
        /// Runs the 180-day warning check before it updates the "InputDatNarod" validation entry.
        /// The user sees the warning as soon as the date changes, and the validation entry then
        /// accepts only the current InputDate.
        /// </summary>
        private void dateChanged()
        {
            over180Dni(InputDate, InputTypeSelected);
            if (validationFields != null && (validationFields.ContainsKey("InputDatNarod")))
            {
                ValidationStruc tmpValidation = validationFields["InputDatNarod"];
                tmpValidation.possibleValues = new List<object>() { InputDate};
                validationFields["InputDatNarod"] = tmpValidation;
            }
        }

        /// <summary>
        /// Warns when the event date is more than 180 days in the past, but only for movement codes
        /// tagged "91", "92" or "124". The item labelled "Jatočné jahňatá" is exempt; fillMoveCodes
        /// gives that label to the code-100 item when the movement type is "P". Example: a date 200
        /// days ago plus 180 days lands 20 days before now, so the warning is set. A date 100 days
        /// ago plus 180 days lands in the future, so no warning appears.
        /// </summary>
        private void over180Dni(DateTime inputDate, ComboBoxItem typeValue)
        {
            if (typeValue != null && (new string[] { "91","92","124" }).Contains(typeValue.Tag.ToString()))
            {
                String typeName = typeValue.Content.ToString();
                if (typeName != "Jatočné jahňatá")                
                {
                    if (inputDate.AddDays(180) < DateTime.Now)
                    {
                        setMessage(EMessageTypes.Warning, new List<string>() { "Dátum udalosti je starší ako 180 dní." });
                        return;
                    }                    
                }
            }
        }

        /// <summary>
        /// Uppercases the caller's string in place through the ref parameter; a null value is left
        /// as null.
        /// </summary>
        private void stateChanged(ref string countValue)
        {
            if(countValue != null)
                countValue = countValue.ToUpper();
        }

        /// <summary>
        /// Loads the movement codes for the current species and moveType into listActions, narrows
        /// them by farm and by animal count, and turns them into combo box items. If the lookup
        /// returns null or nothing, InputTypeItems and InputTypeSelected are left unchanged.
        /// </summary>
        private void fillMoveCodes(string moveType, Boolean setDefault) {
            listActions = MessageCodesDAO.getMessageCodesBySpecAndTyp(InputData.SpeciesCode, moveType);
            if (listActions != null && listActions.Count > 0) {
                //filter podla farmy
                if (moveType == "P" || moveType == "O")
                {
                    // The first letter of the farm code picks the farmPrefix to keep: "K" and "B"
                    // farms see only their own codes. Any other farm sees codes whose prefix is
                    // empty or the literal text "E|O", which is compared as a whole string and not
                    // as a pattern.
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

                // For moveType "Z", rows with operationCode "39" are kept only if hideSucklerDairy
                // matches the number of animals; all other codes always pass. With no id list or
                // more than one id, a "39" row stays only when hideSucklerDairy is 0. With zero or
                // one id, it stays only when hideSucklerDairy is 1.
                if (moveType == "Z")
                {
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count >1)
                    {                       
                        listActions = listActions.Filter(f => f.hideSucklerDairy == 0 || f.operationCode != "39").ToList();
                    }
                    else {                        
                        listActions = listActions.Filter(f => f.hideSucklerDairy == 1 || f.operationCode != "39").ToList();
                    }
                }

                // The combo always starts with an empty item (empty Content and Tag), so index 0
                // stands for "nothing chosen".
                List<ComboBoxItem> inputTypeItems = new List<ComboBoxItem>();
                //prazdna polozka
                inputTypeItems.Add(new ComboBoxItem() { Content = "", Tag = "" });
                //nastavenie kodu narodenia ak je to mozne
                MessageCodesData codeNarodenia = listActions.Find(m => m.operationCode == "100");
                if (codeNarodenia != null && !string.IsNullOrEmpty(codeNarodenia.operationName)) {
                    if (InputData.CrhzType.HasValue)
                    {
                        //v pripade ON alebo OP davam len jeden kod
                        if (InputData.CrhzType.Value == 1 || InputData.CrhzType.Value == 2)
                        {
                            inputTypeItems.Add(new ComboBoxItem() { Content = moveType == "P" ? "Jatočné jahňatá" : codeNarodenia.operationName, Tag = codeNarodenia.id.ToString(), FontWeight = Microsoft.UI.Text.FontWeights.Bold });
                        }
                    }
                }
                //nastavenie vsetkych kodov surovych 
                if (!(InputData.CrhzType.HasValue && (InputData.CrhzType.Value == 1 && moveType == "P")))
                {
                    foreach (MessageCodesData row in listActions)
                    {
                        //100 nechcem lebo by bol dvakrat
                        if (row.operationCode != "100")
                        {
                            int operationCode = -1;
                            string operationCodeText = row.operationCode;
                            // Numeric codes are shown in their integer form, so a stored "039" is
                            // displayed as "39"; codes that are not numbers are shown as stored.
                            if (int.TryParse(row.operationCode, out operationCode))
                            {
                                operationCodeText = operationCode.ToString();
                            }

                            // The Tag holds the code's database id and not the operation code.
                            // over180Dni compares Tag values against its list of ids.
                            ComboBoxItem newItem = new ComboBoxItem() { Content = operationCodeText + " " + row.operationName, Tag = row.id.ToString() };
                            // Codes that carry an info message, or whose report type is "PB", are
                            // drawn in red so they stand out in the list.
                            if (!string.IsNullOrEmpty(row.infoMsg.ToString()) || row.crhzreporttype == "PB"  )
                            {
                                newItem.Foreground = new SolidColorBrush { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                            }

                            inputTypeItems.Add(newItem);
                        }
                    }
                }

                InputTypeItems = inputTypeItems;
                // When exactly two items exist (the empty one and one real code), the real code is
                // preselected; otherwise the empty item is selected. Example: report type 1 with
                // moveType "P" and a named code 100 yields two items, so that code is chosen
                // automatically.
                if (setDefault)
                {
                    if (inputTypeItems.Count == 2)
                    {
                        InputTypeSelected = inputTypeItems[1];
                    }
                    else
                    {
                        InputTypeSelected = inputTypeItems[0];
                    }
                }
            }
        }

        /// <summary>
        /// Resets the form and sets it up for InputData.CrhzType: 0 is the file import, 1 and 5
        /// record movements, and 2, 3 and 4 work on existing animals or records. Every branch sets
        /// tmpDefaultType, which selects the movement codes that load at the end. The whole method
        /// runs inside a try, so an exception is only logged and leaves the form partly set up.
        /// </summary>
        private void fillConstants()
        {
            try {
                editedRow = null;
                // Everything starts collapsed, and each type branch below makes visible only the
                // controls it needs.
                InputsNarodVisibility = BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsZameranieVisibility = InputsBrookerFarmVisibility = InputsFarmVisibility = InputsOtecVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsStateVisibility = InputsTypeVisibility = Visibility.Collapsed;
                SheepRegister = null;
                InputAnimalEnabled = true;

                // The flag passed to clearContent depends only on whether the movement-code combo
                // already holds items from an earlier setup.
                if (InputTypeItems != null && InputTypeItems.Count > 0)
                {
                    clearContent(true);
                }
                else {
                    clearContent(false);
                }
                                

                if (InputData.CrhzType != null && InputData.CrhzType == 0)
                {
                    //zo suboru
                    ImportExcelVisibility = Visibility.Visible;
                    BtnDownloadTemplateText = "Stiahnuť predlohu importu";
                }
                else {
                    ImportExcelVisibility = Visibility.Collapsed;
                }
                ContentEnabled = true;

                // InputDate is set to now before the grid is filled, so fillGridForMove stamps
                // each animal with today's date as its event date.
                InputDate = DateTime.Now;
                LogMessage.Instance.SaveLogMessage("Info", "CreateOvCRHZViewModel.fillConstants", null);

                // Stays "P" when CrhzType is null or outside 0–5, so fillMoveCodes still receives
                // a movement type.
                string tmpDefaultType = "P";
                DbHelper dbHelper = new DbHelper();

                // Only types 0 to 3 set the submit caption here. For types 4 and 5, or a null
                // type, SubmitButtonText keeps whatever value it had.
                if (InputData.CrhzType != null && (new int[] { 0, 1 }).Contains((int)InputData.CrhzType))                
                {                    
                        SubmitButtonText = "Uložiť a Odoslať";                    
                }
                if (InputData.CrhzType != null && (new int[] { 2, 3 }).Contains((int)InputData.CrhzType)) 
                {                    
                    SubmitButtonText = "Odoslať";                    
                }

                if (InputData.CrhzType != null && InputData.CrhzType == 0)
                {
                    //zo suboru
                    InputsTypeEnabled = true;
                    BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility = InputsOtecVisibility = Visibility.Visible;
                    // In this and every branch below, the submit button appears only when the app
                    // is online and its licence has not expired.
                    if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
                    {
                        BtnSubmitVisibility = Visibility.Visible;
                    }
                    else
                    {
                        BtnSubmitVisibility = Visibility.Collapsed;
                    }
                    tmpDefaultType = "P";
                }
                else if (this.InputData.CrhzType != null && InputData.CrhzType == 1)
                {
                    //ONa
                    InputsTypeEnabled = true;
                    
                    // Type 1 with no animals chosen works like the import and shows the Excel
                    // button with the export template. With animals chosen, the grid is filled
                    // from them and the codes switch to movement type "O".
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0){
                        ImportExcelVisibility = Visibility.Visible;
                        BtnDownloadTemplateText = "Stiahnuť predlohu exportu";
                        BtnClearVisibility = ReportDateVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility =  Visibility.Visible;
                        if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
                        {
                            BtnSubmitVisibility = Visibility.Visible;
                        }
                        else
                        {
                            BtnSubmitVisibility = Visibility.Collapsed;
                        }
                        tmpDefaultType = "P";
                    }
                    else
                    {
                        BtnClearVisibility = ReportDateVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility = Visibility.Visible;
                        if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
                        {
                            BtnSubmitVisibility = Visibility.Visible;
                        }
                        else
                        {
                            BtnSubmitVisibility = Visibility.Collapsed;
                        }
                        fillGridForMove(InputData.AnimalIds, InputDate);
                        tmpDefaultType = "O";
                    }
                }
                else if (this.InputData.CrhzType != null && InputData.CrhzType == 2)
                {
                    //OPa - oznámenie o usmrtení zvierat
                    tmpDefaultType = "";
                    InputsTypeEnabled = false;
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                    {
                        // With no animal chosen, only an error message remains and the submit
                        // button is collapsed as well, so nothing can be sent.
                        setMessage(EMessageTypes.Error, new List<string>() { "Nebolo zvolené ušné číslo." });
                        BtnSubmitVisibility = BtnClearVisibility = BtnSaveVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility= Visibility.Collapsed;
                    }
                    else
                    {
                        BtnClearVisibility = BtnSaveVisibility = ReportDateVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility = Visibility.Collapsed;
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
                else if (this.InputData.CrhzType != null && InputData.CrhzType == 3)
                {
                    //OP - zrušenie záznamu
                    InputsTypeEnabled = false;
                    tmpDefaultType = "";
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                    {
                        setMessage(EMessageTypes.Error, new List<string>() { "Nebol zvolený záznam na zrušenie." });
                        BtnSubmitVisibility = BtnClearVisibility = BtnSaveVisibility= InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility=Visibility.Collapsed;                        
                    }
                    else
                    {
                        BtnClearVisibility = BtnSaveVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility = Visibility.Collapsed;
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
                else if (this.InputData.CrhzType != null && InputData.CrhzType == 4)
                {
                    //Ora - prijatie záznamu
                    tmpDefaultType = "P";
                    InputsTypeEnabled = false;
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                    {
                        setMessage(EMessageTypes.Error, new List<string>() { "Nebol zvolený záznam na prijatie." });
                        BtnSubmitVisibility = BtnClearVisibility = BtnSaveVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility = Visibility.Collapsed;

                    }
                    else
                    {
                        BtnClearVisibility = BtnSaveVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility = Visibility.Collapsed;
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
                else if (this.InputData.CrhzType != null && InputData.CrhzType == 5)
                {
                    //prijatie z inej farmy
                    tmpDefaultType = "Z";
                    InputsTypeEnabled = true;
                    if (InputData.AnimalIds == null || InputData.AnimalIds.Count == 0)
                    {
                        setMessage(EMessageTypes.Error, new List<string>() { "Nebolo zvolené ušné číslo." });
                        BtnSubmitVisibility = BtnClearVisibility = BtnSaveVisibility = InputsGridVisibility = AnimalGridVisibility = InputsMatkaVisibility = InputsTypeVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        BtnClearVisibility = BtnSaveVisibility = InputsGridVisibility = AnimalGridVisibility = InputsTypeVisibility = Visibility.Visible;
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
                // Called last because it relies on tmpDefaultType from the branches above. With
                // setDefault true it preselects the code when only one real choice exists.
                fillMoveCodes(tmpDefaultType, true);
            } catch(Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.fillConstants ", e.Message.ToString());
            }
        }

        /// <summary>
        /// Builds the grid from the given animal numbers and gives each one the event date as a
        /// DateOnly, with the time dropped. It then copies the first animal's data into the input
        /// fields through fillInputs. A null or empty id list leaves the grid and inputs unchanged.
        /// </summary>
        private void fillGridForMove(List<string> animalIds, DateTime datumUdalosti)
        {
            if (animalIds != null && animalIds.Count > 0)
            {
                List<SheepAnimal> filtered = new List<SheepAnimal>();
                foreach (String id in animalIds)
                {
                    var temp = SheepAnimalsDAO.getZvierataPodlaCisla(id);
                    temp.datumUdalosti = DateOnly.FromDateTime(datumUdalosti);
                    filtered.Add(temp);
                }
                ObservableCollection<SheepAnimal> newList = new ObservableCollection<SheepAnimal>();
                newList.Add(filtered);
                SheepRegister = newList;
                if (filtered.Count > 0)
                {
                    fillInputs(filtered[0]);
                }

            }
        }
        
        /// <summary>
        /// Loads the grid for report types 2, 3 and 4 from InputData.AnimalIds. For type 2 these
        /// are animal numbers, for type 3 they are records to cancel, and for type 4 they are
        /// report ids. The type check sits outside the try, so an unsupported type throws to the
        /// caller; fillConstants catches and logs it.
        /// </summary>
        private void fillGrid()
        {
            if (InputData.CrhzType == null || !(new int[] { 2, 3, 4, 5 }).Contains((int)InputData.CrhzType))
                throw new Exception("Unsupported type");

            try
            {
                // Type 5 passes the check above but loads nothing here, because fillConstants
                // fills its grid with fillGridForMove.
                if (InputData.AnimalIds != null && InputData.AnimalIds.Count > 0)
                {
                    if (this.InputData.CrhzType == 2)
                    {
                        //oznamenie usmrtenia
                        SheepRegister = SheepAnimalsDAO.getZvierataPodlaCisiel(InputData.AnimalIds);
                    }
                    else if (this.InputData.CrhzType == 3)
                    {
                        ObservableCollection<SheepAnimal> temp = SheepAnimalsDAO.getSheepRegisterCancelById(InputData.AnimalIds);
                        // The grid is replaced only when cancellation records are found. Otherwise
                        // SheepRegister keeps its previous value, which is null right after
                        // fillConstants.
                        if (temp != null && temp.Count() > 0)
                        {
                            List<SheepAnimal> setValues = temp.ToList();
                            SheepRegister = new ObservableCollection<SheepAnimal>((setValues));
                        }
                    }
                    else if (this.InputData.CrhzType == 4)
                    {
                         SheepRegister = SheepAnimalsDAO.getPodlaReportIds(InputData.AnimalIds);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.fillGrid ", e.Message.ToString());
            }
        }

        /// <summary>
        /// Removes from the grid every row whose crhzreportid equals the submitted report id,
        /// keeping the other rows in order. A null or empty id leaves the grid as it is.
        /// </summary>
        private void removeSubmitedFromGrid(String crhzReportId)
        {
            try {
                if (!string.IsNullOrEmpty(crhzReportId))
                {
                    // If SheepRegister is null, LINQ's ToList throws here and the catch below only
                    // logs it.
                    List<SheepAnimal> tmp = SheepRegister.ToList();
                    if (tmp != null && tmp.Count > 0)
                    {
                        List<SheepAnimal> filtered = tmp.Where(d => d.crhzreportid != crhzReportId).ToList();
                        ObservableCollection<SheepAnimal> newList = new ObservableCollection<SheepAnimal>();
                        newList.Add(filtered);
                        SheepRegister = newList;
                    }
                }
            } catch(Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.removeSubmitedFromGrid: " + e.ToString(), e.Message);
            }
        }
        private void deleteFailedSubmitFromDB(int? crhzReportId)
        {
            try
            {
                if (crhzReportId != null)
                {
                    List<SheepAnimal> tmp = SheepRegister.ToList();
                    List<string> idsToDelete = null;
                    if (idsToDelete != null && idsToDelete.Count > 0)
                    {
                        PigAnimalsDAO.deletePigAnimalRegister(idsToDelete);
                    }
                    List<SheepAnimal> filtered = null;

                    ObservableCollection<SheepAnimal> newList = new ObservableCollection<SheepAnimal>();
                    newList.Add(filtered);
                    SheepRegister = newList;
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.removeSubmitedFromGrid: " + e.ToString(), e.Message);
            }
        }

        /// <summary>
        /// Removes from the grid every animal that matches a line of the submitted report. A row
        /// matches when its registration number, event code and event date all agree with the line.
        /// Each line narrows the list left by the lines before it, and the grid is replaced once at
        /// the end.
        /// </summary>
        private void removeSubmitedFromGrid(CEHZSheepReport item)
        {
            try
            {
                if (item != null && item.RIADKY != null && item.RIADKY.RIADOK != null && item.RIADKY.RIADOK.Count > 0)
                {
                    List<SheepAnimal> register = SheepRegister.ToList();
                    foreach (winreg.Model.Sheeps.RIADOK row in item.RIADKY.RIADOK)
                    {
                        // The event date is formatted as two-digit day, month and year with no
                        // separators and the invariant culture, to match the text in DATUM. A grid
                        // row without an event date makes .Value throw, and the catch then logs
                        // the error and leaves the grid unchanged.
                        register = register.Filter(g => !(g.animalCode == row.REGCISLO && g.udalost == row.UDALOST && g.datumUdalosti.Value.ToString("ddMMyy", System.Globalization.CultureInfo.InvariantCulture) == row.DATUM)).ToList();
                    }
                    SheepRegister = new ObservableCollection<SheepAnimal>(register);
                }
            } catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.removeSubmitedFromGrid: " + e.ToString(), e.Message);
            }
        }
    }
}
