/*
 * Validates rows imported from a DataTable against lookup lists and stored animals, and also holds
 * the UI handlers that load a grid row into the input fields and fill the autosuggest boxes.
 * ValidateImport and ValidateExport each check the table's columns first and return one fixed
 * message if any required column is missing. After that they read every row and build a combined
 * text of per-row errors. ValidateImport appends the valid rows to the grid collection as new
 * SheepAnimal entries, while ValidateExport collects the ear codes of animals that are already
 * stored. A double tap on the grid goes through doubleTappedEvent to fillInputsEdit, which records
 * editedRow, rebuilds the type choices and copies the row's values into the inputs that are
 * currently visible.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Data;
using System.Text;
using static System.Runtime.InteropServices.JavaScript.JSType;
using winreg.Helpers.DAO;
using Windows.Storage;
using System.Linq;
using winreg.Helpers.ApiModel;
using Microsoft.UI.Xaml.Data;
using winreg.Helpers;
using winreg.Helpers.Validators;
using XAct;
using winreg.Model.Interface;
using Windows.UI;
using winreg.Model;
using winreg.Model.Sheeps;
using System.Reflection;
using winreg.Services;
using System.Net.Http;
using Microsoft.UI.Xaml.Shapes;
using Windows.Media.Protection.PlayReady;
using System.Diagnostics.CodeAnalysis;

namespace winreg.ViewModel
{
    partial class CreateOvCRHZViewModel : ObservableObject
    {
        /// <summary>
        /// Returns an empty string when every row passes, otherwise one line per failing row. Valid
        /// rows are appended to gridData as they are read, so a file with some bad rows still adds
        /// its good ones. The country and breed code lists are loaded once before the loop, and
        /// every row is checked against those same lists.
        /// </summary>
        private string ValidateImport(DataTable dtImport, ref ObservableCollection<SheepAnimal> gridData)
        {
            StringBuilder errors = new StringBuilder();
            // A missing column makes the method return before any row is read, so the column
            // lookups by name inside the loop cannot fail on an absent column.
            if(!ValidateImportSchema(dtImport))
            {
                return "Nesprávny format dát";
            }
            // Udalost and Zameranie must match one of these strings exactly. The cells are not
            // trimmed, so a value such as " 1" is rejected.
            string[] crhzTypes = { "1", "2", "11", "12" };
            string[] zameranieTypes = { "1", "2", "3" };
            ObservableCollection<CountriesData> countriesData = CountriesDAO.getAllCountriesData();
            ObservableCollection<AnimalRacesData> races = AnimalRacesDAO.getAllAnimalRacesData();
            List<string> countryCodes = new List<string>();
            List<string> raceCodes = new List<string>();
            // If a lookup table is empty, its code list stays empty, and every row then fails the
            // country or breed checks that use that list.
            if(countriesData.Count > 0)
            {
                countryCodes = countriesData.ToList().Select(c => c.countryCode).ToList();
            }
            if(races.Count > 0)
            {
                raceCodes = races.ToList().Select(c => c.raceCode).ToList();
            }
            for(int i = 0; i < dtImport.Rows.Count; i++)
            {
                SheepAnimal newRow = new SheepAnimal();
                bool hasError = false;
                // Row index i is reported as i + 2, so the first data row (i = 0) appears as row
                // 2. Each later finding is prepended by string.Format and keeps extending this
                // text.
                var erroMsg = string.Format("Chyba na riadku {0} - ", (i + 2).ToString());
                // validate Datum udalosti
                DateTime datUdalosti = new DateTime();
                if (!DateTime.TryParse(dtImport.Rows[i]["Dátum udalosti"].ToString(), out datUdalosti))
                {
                    erroMsg = string.Format("{0} nevyplnený alebo nesprávny Dátum udalosti, ", erroMsg);
                    hasError = true;
                }
                // validate Udalost
                var udalost = dtImport.Rows[i]["Udalost"].ToString();
                if (string.IsNullOrEmpty(udalost) || !crhzTypes.Contains(udalost))
                {
                    erroMsg = string.Format("{0} nesprávna udalost, ", erroMsg);
                    hasError = true;
                }
                else
                {
                    // Only the one-digit events are padded: "1" becomes "01" and "2" becomes "02".
                    // "11" and "12" pass through unchanged.
                    switch(udalost)
                    {
                        case ("1"):
                            udalost = "01";
                            break;
                        case ("2"):
                            udalost = "02";
                            break;
                    }
                }

                // validate Ušné číslo 
                string error = "";
                // FullFillAnimalId normalises the raw cell, and an empty result counts as invalid.
                // The first two characters of the result must be a known country code.
                var animalCode = Utils.FullFillAnimalId(dtImport.Rows[i]["Ušné číslo"].ToString(), ref error);
                if (string.IsNullOrEmpty(animalCode))
                {
                    erroMsg = string.Format("{0} nesprávne Ušné číslo, ", erroMsg);
                    hasError = true;
                }
                else if (!countryCodes.Contains(animalCode.Substring(0, 2)))
                {
                    erroMsg = string.Format("{0} nesprávny štát v Ušnom čísle, ", erroMsg);
                    hasError = true;
                }
                else if(gridData.Any(a => a.animalCode == animalCode))
                {
                    erroMsg = string.Format("{0} Ušné číslo sa v zoname nachádza viackrát, ", erroMsg);
                    hasError = true;
                } 
                else 
                {
                    // Two different DAO lookups are made. A hit in either one means the animal is
                    // already stored, and both cases produce the same message.
                    SheepAnimal zviera = SheepAnimalsDAO.getZvierataPodlaCislaSheep(animalCode);
                    if(zviera != null && !string.IsNullOrEmpty(zviera.animalCode))
                    {
                        erroMsg = string.Format("{0} Ušné číslo sa už nachádza na farme, ", erroMsg);
                        hasError = true;
                    } 
                    else 
                    {
                        SheepAnimal zvieraNF = SheepAnimalsDAO.getZvierataPodlaCisla(animalCode);
                        if (zvieraNF != null && !string.IsNullOrEmpty(zvieraNF.animalCode))
                        {
                            erroMsg = string.Format("{0} Ušné číslo sa už nachádza na farme, ", erroMsg);
                            hasError = true;
                        }
                    }
                }
                // Counts the breeds that are valid and present. It is computed before the breed
                // slots are filled in below, so that copying does not change the count.
                int racesCount = 0;
                // validate Plemeno 1
                var race1 = dtImport.Rows[i]["Plemeno 1"].ToString().Trim().ToUpper();
                // Plemeno 1 is required. Plemeno 2 to 4 are optional, but any that are filled must
                // be known codes. All four are trimmed and upper-cased before the check.
                if (string.IsNullOrEmpty(race1))
                {
                    erroMsg = string.Format("{0} nevyplnené Plemeno 1, ", erroMsg);
                    hasError = true;
                }
                else if (!raceCodes.Contains(race1))
                {
                    erroMsg = string.Format("{0} nesprávne Plemeno 1, ", erroMsg);
                    hasError = true;
                }
                else
                {
                    racesCount = 1;
                } 
                // validate Plemeno 2
                var race2 = dtImport.Rows[i]["Plemeno 2"].ToString().Trim().ToUpper();
                if (!string.IsNullOrEmpty(race2) && !raceCodes.Contains(race2))
                {
                    erroMsg = string.Format("{0} nesprávne Plemeno 2, ", erroMsg);
                    hasError = true;
                }
                else if (!string.IsNullOrEmpty(race2))
                {
                    racesCount++;
                }
                // validate Plemeno 3
                var race3 = dtImport.Rows[i]["Plemeno 3"].ToString().Trim().ToUpper();
                if (!string.IsNullOrEmpty(race3) && !raceCodes.Contains(race3))
                {
                    erroMsg = string.Format("{0} nesprávne Plemeno 3, ", erroMsg);
                    hasError = true;
                }
                else if (!string.IsNullOrEmpty(race3))
                {
                    racesCount++;
                }
                // validate Plemeno 4
                var race4 = dtImport.Rows[i]["Plemeno 4"].ToString().Trim().ToUpper();
                if (!string.IsNullOrEmpty(race4) && !raceCodes.Contains(race4))
                {
                    erroMsg = string.Format("{0} nesprávne Plemeno 4, ", erroMsg);
                    hasError = true;
                }
                else if (!string.IsNullOrEmpty(race4))
                {
                    racesCount++;
                }
          
                // fill race plemeno 3 & 4
                if (string.IsNullOrEmpty(race4) && !string.IsNullOrEmpty(race3))
                {
                    race4 = race3;
                }
                if (string.IsNullOrEmpty(race3) && !string.IsNullOrEmpty(race2))
                {
                    race3 = race2;
                }

                // validate Krv
                var blood = "00";
                var krv = dtImport.Rows[i]["Krv"].ToString().Trim();
                if (string.IsNullOrEmpty(krv))
                {
                    erroMsg = string.Format("{0} nevyplnená Krv, ", erroMsg);
                    hasError = true;
                }
                else
                {
                    bool isValid = false;
                    // The allowed blood codes depend on how many breeds are present. racesCount
                    // stays 0 when Plemeno 1 is missing or unknown, and unknown breeds 2 to 4
                    // are not counted.
                    var bloodItems = getBloodForRaces(racesCount);
                    if (bloodItems != null && bloodItems.Count > 0) {
                        // The trimmed Krv cell must equal a CisKod exactly, and only the codes
                        // returned for the current breed count are searched.
                        var foundBlood = bloodItems.Find(k => k.CisKod == krv);
                        if (foundBlood != null && !string.IsNullOrEmpty(foundBlood.CisKod))
                        {
                            isValid = true;
                            blood = foundBlood.CisKod;
                        }   
                    }
                    if(!isValid)
                    {
                        erroMsg = string.Format("{0} nesprávna hodnota Krv, ", erroMsg);
                        hasError = true;
                    }
                }

                // validate Zameranie
                var zameranie = dtImport.Rows[i]["Zameranie"].ToString();
                if (string.IsNullOrEmpty(zameranie) || !zameranieTypes.Contains(zameranie))
                {
                    erroMsg = string.Format("{0} nespráve zameranie, ", erroMsg);
                    hasError = true;
                }
                // validate Ušné číslo matky
                var animalCodeMother = Utils.FullFillAnimalId(dtImport.Rows[i]["Ušné číslo matky"].ToString(), ref error);
                if (!string.IsNullOrEmpty(animalCodeMother) && !countryCodes.Contains(animalCodeMother.Substring(0, 2)))
                {
                    erroMsg = string.Format("{0} nesprávny štát v Ušnom čísle matky, ", erroMsg);
                    hasError = true;
                }
                // validate Datum narodenia
                DateTime datumNarodenia = DateTime.MinValue;
                if (!DateTime.TryParse(dtImport.Rows[i]["Dátum narodenia"].ToString(), out datumNarodenia))
                {
                    erroMsg = string.Format("{0} nevyplnený alebo nesprávny Dátum narodenia, ", erroMsg);
                    hasError = true;
                }
                // validate Štát
                var state = dtImport.Rows[i]["Štát"].ToString().Trim().ToUpper();
                if (string.IsNullOrEmpty(state) || !countryCodes.Contains(state))
                {
                    erroMsg = string.Format("{0} nesprávny alebo nevyplnený štát, ", erroMsg);
                    hasError = true;
                }
                // Ušné číslo otca
                var animalCodeFather = dtImport.Rows[i]["Ušné číslo otca"].ToString();
                // Every field is checked even after the first failure, so one error line lists all
                // the problems found in that row.
                if (hasError)
                {
                    errors.Append(erroMsg + Environment.NewLine);
                }
                else
                {
                    // Only rows with no errors reach this point, so both dates parsed successfully
                    // here. Only the date part of the event date is kept.
                    newRow.datumUdalosti = DateOnly.FromDateTime(datUdalosti);
                    newRow.udalost = udalost;
                    newRow.animalCode = animalCode;
                    newRow.plemeno1 = race1;
                    newRow.plemeno2 = race2;
                    newRow.plemeno3 = race3;
                    newRow.plemeno4 = race4;
                    newRow.krv = blood;
                    newRow.zameranie = zameranie;
                    newRow.motherCode = animalCodeMother;
                    if (datumNarodenia != DateTime.MinValue)
                    {
                        newRow.bornDate = datumNarodenia;
                    }
                    newRow.exportStat = state;
                    newRow.fatherCode = animalCodeFather;
                    // Farm id and farm code come from the shared AppDataDAO instance, and every
                    // imported row gets the fixed Typ "P" and report type "Z".
                    newRow.farmId = AppDataDAO.Instance.farmId;
                    newRow.Typ = "P";
                    newRow.crhzreporttype = "Z";
                    newRow.farmCode = AppDataDAO.Instance.farmCode;
                    gridData.Add(newRow);
                }
            }
            return errors.ToString();
        }

        /// <summary>
        /// Mirrors ValidateImport for a table with only an ear code column. Here a row is valid
        /// only when the animal is already stored, which is the opposite rule to import. Valid
        /// codes are appended to animalIds, and the error lines are returned.
        /// </summary>
        private string ValidateExport(DataTable dtImport, ref List<string> animalIds)
        {
            StringBuilder errors = new StringBuilder();
            if (!ValidateExportSchema(dtImport))
            {
                return "Nesprávny format dát";
            }
            ObservableCollection<CountriesData> countriesData = CountriesDAO.getAllCountriesData();
            List<string> countryCodes = new List<string>();
            if (countriesData.Count > 0)
            {
                countryCodes = countriesData.ToList().Select(c => c.countryCode).ToList();
            }
            for (int i = 0; i < dtImport.Rows.Count; i++)
            {
                SheepAnimal newRow = new SheepAnimal();
                bool hasError = false;
                var erroMsg = string.Format("Chyba na riadku {0} - ", (i + 2).ToString());
                string error = "";
                var animalCode = Utils.FullFillAnimalId(dtImport.Rows[i]["Ušné číslo"].ToString(), ref error);
                if (string.IsNullOrEmpty(animalCode))
                {
                    // The code is placed into the message. In this branch it is empty, so the line
                    // ends with a blank where the code would be.
                    erroMsg = string.Format("{0} nesprávne Ušné číslo {1}, ", erroMsg, animalCode);
                    hasError = true;
                }
                else if (!countryCodes.Contains(animalCode.Substring(0, 2)))
                {
                    erroMsg = string.Format("{0} nesprávny štát v Ušnom čísle {1}, ", erroMsg, animalCode);
                    hasError = true;
                }
                else if (animalIds.Contains(animalCode))
                {
                    erroMsg = string.Format("{0} Ušné číslo {1} sa v zoname nachádza viackrát, ", erroMsg, animalCode);
                    hasError = true;
                }
                else
                {
                    SheepAnimal zvieraNF = SheepAnimalsDAO.getZvierataPodlaCisla(animalCode);
                    if (zvieraNF == null || string.IsNullOrEmpty(zvieraNF.animalCode))
                    {
                        erroMsg = string.Format("{0} Ušné číslo {1} sa nenachádza na farme, ", erroMsg, animalCode);
                        hasError = true;
                    }
                }
                if (hasError)
                {
                    errors.Append(erroMsg + Environment.NewLine);
                }
                else
                {
                    animalIds.Add(animalCode);
                }
            }
            return errors.ToString();
        }

        private bool ValidateImportSchema(DataTable dtImport)
        {
            bool isValid = true;

            // Only the presence of the columns is checked.
            string[] requiredFields = { "Dátum udalosti", "Udalost", "Ušné číslo", "Plemeno 1", "Plemeno 2", "Plemeno 3", "Plemeno 4", "Krv", "Zameranie", "Ušné číslo matky", "Dátum narodenia", "Štát", "Ušné číslo otca" };
            // Stops at the first missing column, so the result says only that something is
            // missing, not which column.
            foreach (var field in requiredFields)
            {
                if (!dtImport.Columns.Contains(field))
                {
                    isValid = false;
                    break;
                }
            }

            return isValid;
        }

        private bool ValidateExportSchema(DataTable dtImport)
        {
            bool isValid = true;

            // Only the ear code column is required for this path. Any other columns are ignored.
            string[] requiredFields = { "Ušné číslo" };
            foreach (var field in requiredFields)
            {
                if (!dtImport.Columns.Contains(field))
                {
                    isValid = false;
                    break;
                }
            }

            return isValid;
        }

        public void MoveToAnimalCode()
        {
            // Asks the view to focus the first input. OnRequestFocusFirstField is the link between
            // this view model and the view.
            OnRequestFocusFirstField();
        }

        /// <summary>
        /// Shows the range inputs and registers both range fields for validation. Each entry names
        /// the visibility property, the value property and the foreground property, along with the
        /// validator class, all as strings. Renaming any of those members therefore needs these
        /// strings updated as well, because the compiler does not check them.
        /// </summary>
        private void showMoveRange()
        {
            MoveRangeVisibility = Microsoft.UI.Xaml.Visibility.Visible;
            validationFields.Add(
                "InputAnimalFrom",
                new ValidationStruc()
                {
                    visibilityFieldName = "MoveRangeVisibility",
                    valueFieldName = "InputAnimalFrom",
                    foregroundFieldName = "InputAnimalFromForeground",
                    validationClassName = "winreg.Helpers.Validators.CRHZValidationAnimalCodeOV",
                    bSetValueInError= true
                }
            );
            validationFields.Add(
                "InputAnimalTo",
                new ValidationStruc()
                {
                    visibilityFieldName = "MoveRangeVisibility",
                    valueFieldName = "InputAnimalTo",
                    foregroundFieldName = "InputAnimalToForeground",
                    validationClassName = "winreg.Helpers.Validators.CRHZValidationAnimalCodeOV",
                    bSetValueInError = true
                }
            );
        }

        /// <summary>
        /// Only loads the tapped row into the form when CrhzType is set and is one of 0, 1, 2 or 5.
        /// Otherwise a double tap does nothing. Any exception is logged rather than passed to the
        /// UI.
        /// </summary>
        private void GridDoubleTapped(object sender, Microsoft.UI.Xaml.Input.DoubleTappedRoutedEventArgs e)
        {
            try
            {
                // hlaseniam, ktore umoznuju stahnutie data z formularu, zobrazit vybrane udalosti
                if (InputData.CrhzType.HasValue)
                {
                    if (new int[] { 0,1,2,5 }.Contains(InputData.CrhzType.Value))
                    {
                        // SelectedItem is cast with as, so a selection that is not a SheepAnimal
                        // arrives as null.
                        SheepAnimal item = ((DataGrid)sender).SelectedItem as SheepAnimal;
                        doubleTappedEvent(item, null);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.GoBack: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// fillInputsEdit runs first because it sets InputTypeSelected. The tag check below reads
        /// that new selection. For tags "91" and "92" the type input stays editable and the report
        /// date is shown and filled. For every other tag both are collapsed.
        /// </summary>
        private void doubleTappedEvent(SheepAnimal item, ComboBoxItem typeValue)
        {
            fillInputsEdit(item, typeValue);
            var enabledTags = new string[] { "91", "92" };
            if (InputTypeSelected != null && !string.IsNullOrEmpty(InputTypeSelected.Tag.ToString()) && enabledTags.Contains(InputTypeSelected.Tag.ToString()))
            {
                InputsTypeEnabled = true;
                if (item.datumUdalosti != null)
                {
                    var dateOnly = item.datumUdalosti.Value;
                    // The stored DateOnly is turned into a DateTime at midnight, because the date
                    // input is bound to a DateTime.
                    InputDate = dateOnly.ToDateTime(TimeOnly.MinValue);
                }
                ReportDateVisibility = InputsTypeVisibility = Microsoft.UI.Xaml.Visibility.Visible;
            }
            else
            {
                ReportDateVisibility = InputsTypeVisibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            }
            // The save button is shown whichever branch ran.
            BtnSaveVisibility = Microsoft.UI.Xaml.Visibility.Visible;
        }

        /// <summary>
        /// Loads a row into the type and destination inputs, without the breed and parent fields
        /// that fillInputsEdit also fills. A null item leaves all inputs as they are.
        /// </summary>
        private void fillInputs(SheepAnimal item)
        {
            if(item != null)
            {
                var type = "P";
                if (!string.IsNullOrEmpty(item.Typ))
                {
                    type = item.Typ;
                }
                MessageCodesData messageCodesData = null;
                if (!string.IsNullOrEmpty(item.udalost))
                {
                    // The message code is looked up with the row's own type, "P" if Typ is empty.
                    // Only afterwards is the type replaced by "O" when CrhzType is 1, or else by
                    // the type of the message code that was found.
                    messageCodesData = MessageCodesDAO.getMessageCodeBySpecCodeTyp(3, item.udalost, type);
                }
                if (InputData.CrhzType == 1)
                {
                    type = "O";
                }
                else if (messageCodesData != null)
                {
                    type = messageCodesData.Typ;
                }
                // The lookup of the selected item below runs after fillMoveCodes, so it searches
                // whatever list that call leaves in InputTypeItems.
                fillMoveCodes(type, false);
                if (InputTypeItems != null && messageCodesData != null)
                {
                    var inputType = InputTypeItems.Find(t => t.Tag.ToString() == messageCodesData.id.ToString());
                   InputTypeSelected = inputType;
                }

                InputState = item.exportStat;
                InputFarm = item.transferFarm;
                InputBrookerFarm = item.brookerFarm;

                // These fields are copied only when their inputs are visible at this point, that
                // is, after the type selection above. A hidden input keeps its previous value.
                if (InputsUhynVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputDatUhynu = item.deadDate;
                }
                if (InputsStateVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputState = item.exportStat;
                }
                if (InputsExportFarmVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputExportFarm = item.brookerFarm;
                }
            }
        }

        /// <summary>
        /// Stores the tapped row in editedRow so a later save can refer to it. It then picks the
        /// type choices, selects the row's message code and copies the row's values into the
        /// visible inputs. A null item changes nothing.
        /// </summary>
        private void fillInputsEdit(SheepAnimal item, ComboBoxItem typeValue)
        {
            if (item != null)
            {
                editedRow = item;
                var type = "P";
                if (!string.IsNullOrEmpty(item.Typ))
                {
                    type = item.Typ;
                }
                MessageCodesData messageCodesData = null;
                if (!string.IsNullOrEmpty(item.udalost))
                {
                    messageCodesData = MessageCodesDAO.getMessageCodeBySpecCodeTyp(3, item.udalost, type);
                }
                // Type comes from CrhzType 1 ("O") or 5 ("Z") first, then from the message code
                // found, and falls back to the row's Typ or "P". The lookup itself always uses the
                // row's Typ or "P".
                if (InputData.CrhzType == 1)
                {
                    type = "O";
                } 
                else if (InputData.CrhzType == 5)
                {
                    type = "Z";
                }
                else if (messageCodesData != null)
                {
                    type = messageCodesData.Typ;
                }
                if (!(typeValue != null && !string.IsNullOrEmpty(typeValue.Tag.ToString()) && (typeValue != null && typeValue.Tag.ToString() == "1007")))
                {
                    // unassigned exports -> exports from brooker
                    fillMoveCodes(type, false);
                }
                if (InputTypeItems != null && messageCodesData != null)
                {
                    var enabledTags = new string[] { "91", "92" };
                    // When the row's message code is 91 or 92, the type list is cut down to just
                    // those two entries. The list stays cut down until something refills
                    // InputTypeItems.
                    if (enabledTags.Contains(messageCodesData.id.ToString()))
                    {
                        var filtered = InputTypeItems.Filter(f => enabledTags.Contains(f.Tag)).ToList();
                        InputTypeItems = filtered;
                    }
                    var inputType = InputTypeItems.Find(t => t.Tag.ToString() == messageCodesData.id.ToString());
                    InputTypeSelected = inputType;
                }

                AnimalGridVisibility = Microsoft.UI.Xaml.Visibility.Visible;
                // The ear code is shown but cannot be edited, so an edit cannot move the data to
                // another animal.
                InputAnimalEnabled = false;
                InputAnimal = item.animalCode;
                InputState = item.exportStat;
                InputFarm = item.transferFarm;
                InputBrookerFarm = item.brookerFarm;

                if (InputsGridVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputRace1 = item.plemeno1;
                    // Breeds 2 to 4 are set and enabled only when the row has a value for them. An
                    // empty slot leaves its input and its enabled state as they were before.
                    if (!string.IsNullOrEmpty(item.plemeno2))
                    {
                        InputRace2 = item.plemeno2;
                        InputsRace2Enabled = true;
                    }
                    if (!string.IsNullOrEmpty(item.plemeno3))
                    {
                        InputRace3 = item.plemeno3;
                        InputsRace3Enabled = true;
                    }
                    if (!string.IsNullOrEmpty(item.plemeno4))
                    {
                        InputRace4 = item.plemeno4;
                        InputsRace4Enabled = true;
                    }
                    // Blood and Zameranie are selected by matching the item Tag to the stored
                    // code. When nothing matches, the current selection stays.
                    var selectedBlood = InputBloodItems.Find(k => k.Tag.ToString() == item.krv);
                    if (selectedBlood != null)
                    {
                        InputBloodSelected = selectedBlood;
                    }
                }

                if (InputsUhynVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputDatUhynu = item.deadDate;
                }
                if (InputsNarodVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputDatNarod = item.bornDate;
                }
                if (InputsStateVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputState = item.exportStat;
                }
                if (InputsExportFarmVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputExportFarm = item.brookerFarm;
                }
                if (InputsZameranieVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    var inputBearing = InputBearingItems.Find(k => k.Tag.ToString() == item.zameranie);
                    if (inputBearing != null)
                    {
                        InputBearingSelected = inputBearing;
                    }
                }
                if (InputsMatkaVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputMatka = item.motherCode;
                }
                if (InputsOtecVisibility == Microsoft.UI.Xaml.Visibility.Visible)
                {
                    InputOtec = item.fatherCode;
                }
            }
        }

        private void InputKeyHandler(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {         
            // Turns the key name into a short upper-case string, so that VirtualKey.NumberPad7
            // becomes "7" and the letter key A becomes "A". The result is used to pick a combobox
            // entry.
            var key = e.Key.ToString().ToUpper().Replace("NUMBERPAD", "");
            setComboboxForKey(sender as Microsoft.UI.Xaml.Controls.ComboBox, key);
        }

        /// <summary>
        /// Runs only for text the user typed, and only for boxes whose Name is a key in
        /// AutosuggestDAOPair. Setting ItemsSource or a bound property from code therefore does not
        /// start another lookup.
        /// </summary>
        private void InputAutoSuggestBoxChanged(Microsoft.UI.Xaml.Controls.AutoSuggestBox sender, Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs e)
        {

            try
            {
                if (e.Reason == AutoSuggestionBoxTextChangeReason.UserInput && AutosuggestDAOPair.ContainsKey(sender.Name))
                {
                    // The DAO type is resolved from its stored class name and created through its
                    // parameterless constructor. It is then used through IAutosuggestPopulate. Any
                    // exception in this step, or in the filtering below, is swallowed by the inner
                    // catch, and ItemsSource is then left unchanged.
                    Type daoType = Type.GetType(AutosuggestDAOPair[sender.Name].DAOClassName);
                    if (daoType != null)
                    {
                        try
                        {
                            var currentUser = Activator.CreateInstance(daoType) as IAutosuggestPopulate;
                            List<string> values = currentUser.AutosuggestData(sender.Text, AutosuggestDAOPair[sender.Name].Condition);
                            // When the lookup does not return exactly one value, the value is
                            // picked only if exactly one suggestion starts with the typed text.
                            // For example, with MinMatchinCharCount 3, text "ABC" and values
                            // "ABC1" and "ABD2", the property named by ValueFieldName is set to
                            // "ABC1". Because the comparison uses exactly the first
                            // MinMatchinCharCount characters, only text of that length can ever
                            // match.
                            if ((values == null || values.Count != 1) && AutosuggestDAOPair[sender.Name].MinMatchinCharCount > 0)
                            {
                                var filtered = values.Filter(f => f.Substring(0, AutosuggestDAOPair[sender.Name].MinMatchinCharCount) == sender.Text).ToList();
                                if (filtered != null && filtered.Count == 1)
                                {
                                    PropertyInfo prop = this.GetType().GetProperty(AutosuggestDAOPair[sender.Name].ValueFieldName);
                                    if (prop != null)
                                    {
                                        prop.SetValue(this, filtered[0]);
                                    }
                                }
                            }
                            sender.ItemsSource = values;
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.InputAutoSuggestBoxChanged: " + ex.ToString(), ex.Message);
            }


        }

        /// <summary>
        /// Looks up breed codes as the user types, skipping the breeds returned by getExcludedRaces
        /// for this box. The lookup does nothing while bDisableSetBloodItems is set.
        /// </summary>
        private void InputRaceChanged(Microsoft.UI.Xaml.Controls.AutoSuggestBox sender, Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs e)
        {

            try
            {
                if(bDisableSetBloodItems)
                {
                    return;
                }
                var excludedRaces = getExcludedRaces(sender.Name);
                if (e.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
                {
                    string inputRace = sender.Text;
                    List<AnimalRacesData> foundRaces;
                    // Text longer than two characters is treated as a displayed "code - name"
                    // entry. When its code has more than one character the handler stops, so a
                    // full entry is not searched again. When the code has one character, the last
                    // typed character is appended to it. For example, "A - XyzB" becomes the code
                    // "AB".
                    if (sender.Text.Length > 2)
                    {
                        var pieces = inputRace.Split(' ');
                        if (pieces.Length > 0)
                        {
                            if(pieces[0].Length > 1)
                            {
                                return;
                            }
                            inputRace = pieces[0] + sender.Text.Substring(sender.Text.Length - 1).ToUpper();
                        } 
                    }
                    foundRaces = AnimalRacesDAO.SearchAnimalRacesByCodeExclude(inputRace, "3", excludedRaces);

                    // A single hit is written back as "code - name". Setting Text from code raises
                    // TextChanged with a non-user reason, and that call is ignored by the
                    // UserInput check.
                    if (foundRaces != null && foundRaces.Count == 1)
                    {
                        string[] racesFiltered = foundRaces.Select(a => string.Format("{0} - {1}", a.raceCode, a.fullName)).ToArray();
                        sender.ItemsSource = racesFiltered;
                        sender.Text = racesFiltered[0];
                    }
                    else
                    {
                        // When there are several hits, the one whose code equals the input exactly
                        // is chosen if it is the only such hit. For example, "AB" picks AB even
                        // when "ABC" was also found. Otherwise the whole list is offered as
                        // suggestions.
                        var filtered = foundRaces.Filter(a => a.raceCode.ToUpper().Trim() == inputRace.ToUpper().Trim()).ToList();
                        if (filtered != null && filtered.Count == 1)
                        {
                            string[] racesFiltered = filtered.Select(a => string.Format("{0} - {1}", a.raceCode, a.fullName)).ToArray();
                            sender.ItemsSource = racesFiltered;
                            sender.Text = racesFiltered[0];
                        } 
                        else
                        {
                            string[] foundAnimalRaces = foundRaces.Select(a => string.Format("{0} - {1}", a.raceCode, a.fullName)).ToArray();
                            sender.ItemsSource = foundAnimalRaces;
                        }

                    }
                    // Runs after every user edit, whether or not a breed was picked.
                    enableDisableRace();
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.InputAutoSuggestBoxChanged: " + ex.ToString(), ex.Message);
            }


        }

        /// <summary>
        /// Returns an empty string for null, empty or whitespace-only input, without querying the
        /// DAO. Any other input is passed to the DAO search by name and code, and its result is
        /// returned as it comes.
        /// </summary>
        private string getRaceCode(string raceInput)
        {
            if(raceInput == null || string.IsNullOrEmpty(raceInput.Trim()))
            {
                return "";
            }
            var raceCode = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(raceInput, "3");
            return raceCode;
        }

    }
}
