/*
 * Checks imported spreadsheet rows for this partial view model, and fills its input form from grid
 * rows or typed text. ValidateImport first confirms that the required columns exist. It then tests
 * each row against fixed code lists, the country and breed tables, the current grid and two animal
 * lookups. Only rows without errors are appended to the grid, and one message line is collected
 * for each faulty row. The number of breeds, taken from a row or from the form, decides which
 * blood codes getBloodForRaces allows. A double tap on a grid row fills the edit inputs through
 * fillInputsEdit, and the text-changed handlers resolve autosuggest and breed entries, writing a
 * single match back into a property or into the box text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using XAct;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Linq;
using winreg.Model;

using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml.Controls;
using System.Collections.ObjectModel;
using Microsoft.UI.Xaml;
using winreg.Helpers.DAO;
using winreg.Helpers.ApiModel;
using winreg.Helpers;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;
using Microsoft.UI.Xaml.Navigation;
using winreg.Model.Interface;
using winreg.Model.Goats;
using System.Reflection;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml.Input;
using winreg.Helpers.Validators;
using Newtonsoft.Json;

namespace winreg.ViewModel;

internal partial class CreateKyCRHZViewModel : ObservableObject
{
    /// <summary>
    /// Returns an empty string when every row passed, otherwise one line per rejected row. gridData
    /// is only appended to, never reassigned. Its existing rows take part in the duplicate check,
    /// so a code already on the grid, or repeated further down the same table, is rejected on the
    /// later row.
    /// </summary>
    private string ValidateImport(DataTable dtImport, ref ObservableCollection<GoatAnimal> gridData)
    {
        StringBuilder sb = new StringBuilder();
        // A schema failure returns before any row is read, so no rows are added.
        bool bSchemaValid = ValidateImportSchema(dtImport);
        if (!bSchemaValid)
        {
            return "Nesprávny format dát";
        }

        // Event and focus codes are compared with the raw cell text, without trimming, so a cell
        // holding " 1" fails the check.
        string[] events = { "1", "2", "11", "12" };
        string[] zamerania = { "1", "2", "3" };

        // The country and breed tables are read once per import. If a table is empty its code list
        // stays empty, and every country or breed check then fails.
        ObservableCollection<CountriesData> countries = CountriesDAO.getAllCountriesData();
        ObservableCollection<AnimalRacesData> animalRaces = AnimalRacesDAO.getAllAnimalRacesData();

        List<string> countriesCodes = new List<string>();
        List<string> animalRacesCodes = new List<string>();
        if (countries.Count > 0)
        {
            countriesCodes = countries.ToList().Select(c => c.countryCode).ToList();
        }
        if (animalRaces.Count > 0)
        {
            animalRacesCodes = animalRaces.ToList().Select(c => c.raceCode).ToList();
        }

        // Every check runs even after a row has already failed one, so the message for a row lists
        // all of its problems.
        for (int i = 0; i < dtImport.Rows.Count; i++)
        {
            GoatAnimal rowData = new GoatAnimal();

            bool bRowWarning = false;
            // The reported row number is i + 2, so the first DataTable row (i = 0) is reported as
            // row 2.
            string sWarning = string.Format("Chyba na riadku {0} - ", (i + 2).ToString());


            DateTime dtDatum = DateTime.MinValue;
            // DateTime.TryParse uses the current culture, so the accepted date formats follow the
            // machine's regional settings.
            bool bDatum = DateTime.TryParse(dtImport.Rows[i]["Dátum udalosti"].ToString(), out dtDatum);
            if (!bDatum)
            {
                sWarning = string.Format("{0} nevyplnený alebo nesprávny Dátum udalosti, ", sWarning);
                bRowWarning = true;
            }

            string sUdalostKOD = dtImport.Rows[i]["Udalost"].ToString();
            if (string.IsNullOrEmpty(sUdalostKOD) || !events.Contains(sUdalostKOD))
            {
                sWarning = string.Format("{0} nesprávna udalost, ", sWarning);
                bRowWarning = true;
            }
            else
            {
                // Codes 1 and 2 are padded to two digits ("1" becomes "01"), while 11 and 12 are
                // kept as they are.
                switch (sUdalostKOD)
                {
                    case "1":
                        sUdalostKOD = "01";
                        break;
                    case "2":
                        sUdalostKOD = "02";
                        break;
                }
            }

            string errInfo = "";
            // An empty result from FullFillAnimalId marks the ear number as invalid. The checks
            // below are chained, so only the first one that fails is reported, and the farm
            // lookups run only after the country and grid checks pass.
            string animalCode = Helpers.Utils.FullFillAnimalId(dtImport.Rows[i]["Ušné číslo"].ToString(), ref errInfo);
            if (string.IsNullOrEmpty(animalCode))
            {
                sWarning = string.Format("{0} nesprávne Ušné číslo, ", sWarning);
                bRowWarning = true;
            }
            else if (!countriesCodes.Contains(animalCode.Substring(0, 2)))
            {
                sWarning = string.Format("{0} nesprávny štát v Ušnom čísle, ", sWarning);
                bRowWarning = true;
            }
            else if (gridData.Any(a => a.animalCode == animalCode))
            {
                sWarning = string.Format("{0} Ušné číslo sa v zoname nachádza viackrát, ", sWarning);
                bRowWarning = true;
            }
            else
            {
                // Two separate lookups are made. A non-empty animalCode returned by either one
                // rejects the row with the same message.
                GoatAnimal zviera = GoatAnimalsDAO.getZvierataPodlaCislaGoat(animalCode);
                if (zviera != null && !string.IsNullOrEmpty(zviera.animalCode))
                {
                    sWarning = string.Format("{0} Ušné číslo sa už nachádza na farme, ", sWarning);
                    bRowWarning = true;
                }
                else
                {
                    GoatAnimal zvieraSuper = GoatAnimalsDAO.getZvierataPodlaCisla(animalCode);
                    if (zvieraSuper != null && !string.IsNullOrEmpty(zvieraSuper.animalCode))
                    {
                        sWarning = string.Format("{0} Ušné číslo sa už nachádza na farme, ", sWarning);
                        bRowWarning = true;
                    }
                }
            }
            // rasaCount becomes 1 only when Plemeno 1 is a valid code. Plemeno 2 to 4 are checked
            // against the breed list and counted when they are non-empty and valid. If Plemeno 1
            // is invalid, two filled later columns give a count of 2.
            int rasaCount = 0;
            // Breed cells are trimmed and uppercased before they are compared with the table
            // codes, so " ab " is compared as "AB".
            string sPlemeno1 = dtImport.Rows[i]["Plemeno 1"].ToString().Trim().ToUpper();
            if (string.IsNullOrEmpty(sPlemeno1))
            {
                sWarning = string.Format("{0} nevyplnené Plemeno 1, ", sWarning);
                bRowWarning = true;
            }
            else if (!animalRacesCodes.Contains(sPlemeno1))
            {
                sWarning = string.Format("{0} nesprávne Plemeno 1, ", sWarning);
                bRowWarning = true;
            }
            else
            {
                rasaCount = 1;
            }

            // Plemeno 2 to 4 are optional. An empty cell adds no warning and does not change the
            // count.
            string sPlemeno2 = dtImport.Rows[i]["Plemeno 2"].ToString().Trim().ToUpper();
            if (!string.IsNullOrEmpty(sPlemeno2) && !animalRacesCodes.Contains(sPlemeno2))
            {
                sWarning = string.Format("{0} nesprávne Plemeno 2, ", sWarning);
                bRowWarning = true;
            }
            else if (!string.IsNullOrEmpty(sPlemeno2))
            {
                rasaCount++;
            }

            string sPlemeno3 = dtImport.Rows[i]["Plemeno 3"].ToString().Trim().ToUpper();
            if (!string.IsNullOrEmpty(sPlemeno3) && !animalRacesCodes.Contains(sPlemeno3))
            {
                sWarning = string.Format("{0} nesprávne Plemeno 3, ", sWarning);
                bRowWarning = true;
            }
            else if (!string.IsNullOrEmpty(sPlemeno3))
            {
                rasaCount++;
            }

            string sPlemeno4 = dtImport.Rows[i]["Plemeno 4"].ToString().Trim().ToUpper();
            if (!string.IsNullOrEmpty(sPlemeno4) && !animalRacesCodes.Contains(sPlemeno4))
            {
                sWarning = string.Format("{0} nesprávne Plemeno 4, ", sWarning);
                bRowWarning = true;
            }
            else if (!string.IsNullOrEmpty(sPlemeno4))
            {
                rasaCount++;
            }

            // These copies run after the counting, so they change only the stored values. Trace:
            // with 2 = "A", 3 = "B" and 4 empty, column 4 becomes "B". With 2 = "A" and 3 and 4
            // empty, only column 3 becomes "A", because the check on column 4 has already run.
            if (string.IsNullOrEmpty(sPlemeno4) && !string.IsNullOrEmpty(sPlemeno3))
            {
                sPlemeno4 = sPlemeno3;
            }
            if (string.IsNullOrEmpty(sPlemeno3) && !string.IsNullOrEmpty(sPlemeno2))
            {
                sPlemeno3 = sPlemeno2;
            }
            // "00" stays in place only for rows that fail, and those rows are not stored.
            string sKrv = "00";
            string excelKrv = dtImport.Rows[i]["Krv"].ToString().Trim();
            if (string.IsNullOrEmpty(excelKrv))
            {
                sWarning = string.Format("{0} nevyplnená Krv, ", sWarning);
                bRowWarning = true;
            }
            else
            {
                bool bKrvValid = false;
                // The allowed blood codes depend on rasaCount. A count of 0 gives an empty list,
                // so any Krv value is rejected. The trimmed cell must equal CisKod exactly.
                List<GoatBlood> krvList = getBloodForRaces(rasaCount);
                if (krvList != null && krvList.Count > 0)
                {
                    GoatBlood krv = krvList.Find(k => k.CisKod == excelKrv);
                    if (krv != null && !string.IsNullOrEmpty(krv.CisKod))
                    {
                        bKrvValid = true;
                        sKrv = krv.CisKod;
                    }
                }
                if (!bKrvValid)
                {
                    sWarning = string.Format("{0} nesprávna hodnota Krv, ", sWarning);
                    bRowWarning = true;
                }
            }
            // The focus value is compared untrimmed and must be exactly "1", "2" or "3".
            string sZameranie = dtImport.Rows[i]["Zameranie"].ToString();
            if (string.IsNullOrEmpty(sZameranie) || !zamerania.Contains(sZameranie))
            {
                sWarning = string.Format("{0} nespráve zameranie, ", sWarning);
                bRowWarning = true;
            }
            // The mother's ear number is optional. When FullFillAnimalId returns empty, no check
            // runs. Otherwise only the country prefix is tested, with no farm or grid lookup.
            string motherCode = Helpers.Utils.FullFillAnimalId(dtImport.Rows[i]["Ušné číslo matky"].ToString(), ref errInfo);
            if (!string.IsNullOrEmpty(motherCode) && !countriesCodes.Contains(motherCode.Substring(0, 2)))
            {
                sWarning = string.Format("{0} nesprávny štát v Ušnom čísle matky, ", sWarning);
                bRowWarning = true;
            }
            DateTime dtDatumNarodenia = DateTime.MinValue;
            // The birth date is required, in the same culture-dependent format as the event date.
            bool bDatumNarodenia = DateTime.TryParse(dtImport.Rows[i]["Dátum narodenia"].ToString(), out dtDatumNarodenia);

            if (!bDatumNarodenia)
            {
                sWarning = string.Format("{0} nevyplnený alebo nesprávny Dátum narodenia, ", sWarning);
                bRowWarning = true;
            }

            // The state is trimmed and uppercased, and must equal a country code.
            string exportStat = dtImport.Rows[i]["Štát"].ToString().Trim().ToUpper();
            if (string.IsNullOrEmpty(exportStat) || !countriesCodes.Contains(exportStat))
            {
                sWarning = string.Format("{0} nesprávny alebo nevyplnený štát, ", sWarning);
                bRowWarning = true;
            }
            // The father's ear number is stored as raw cell text, without normalising or checking
            // it.
            string fatherId = dtImport.Rows[i]["Ušné číslo otca"].ToString();

            // A single error drops the whole row, and the collected message gets its own line.
            if (bRowWarning)
            {
                sb.Append(sWarning + System.Environment.NewLine);
            }
            else
            {
                // Only the date part of the parsed event date is kept.
                rowData.datumUdalosti = DateOnly.FromDateTime(dtDatum);
                rowData.udalost = sUdalostKOD;
                rowData.animalCode = animalCode;
                rowData.plemeno1 = sPlemeno1;
                rowData.plemeno2 = sPlemeno2;
                rowData.plemeno3 = sPlemeno3;
                rowData.plemeno4 = sPlemeno4;
                rowData.krv = sKrv;
                rowData.zameranie = sZameranie;
                rowData.motherCode = motherCode;
                // A parsed value equal to DateTime.MinValue leaves bornDate unset.
                if (dtDatumNarodenia != DateTime.MinValue)
                {
                    rowData.bornDate = dtDatumNarodenia;
                }
                rowData.exportStat = exportStat;
                rowData.fatherCode = fatherId;
                // The farm id and farm code come from the shared AppDataDAO instance. Every
                // imported row gets Typ "P" and crhzreporttype "Z", whatever its event code.
                rowData.farmId = AppDataDAO.Instance.farmId;
                rowData.Typ = "P";
                rowData.crhzreporttype = "Z";
                rowData.farmCode = AppDataDAO.Instance.farmCode;

                gridData.Add(rowData);
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Only column presence is checked, not types or values.
    /// </summary>
    private bool ValidateImportSchema(DataTable dtImport)
    {
        bool vysledok = true;
        // Header texts must be spelled as here, diacritics included. The first missing name ends
        // the loop and returns false.
        string[] arrColumns = { "Dátum udalosti", "Udalost", "Ušné číslo", "Plemeno 1", "Plemeno 2", "Plemeno 3", "Plemeno 4", "Krv", "Zameranie", "Ušné číslo matky", "Dátum narodenia", "Štát", "Ušné číslo otca" };

        foreach (var col in arrColumns)
        {
            if (!dtImport.Columns.Contains(col))
            {
                vysledok = false;
                break;
            }
        }

        return vysledok;
    }

    /// <summary>
    /// Delegates to OnRequestFocusFirstField.
    /// </summary>
    public void MoveToAnimalCode()
    {
        OnRequestFocusFirstField();
    }

    /// <summary>
    /// Shows the range inputs and registers validation for both ends of the range. Both entries
    /// share the same visibility property and validator class name, and each key equals the name of
    /// its value property.
    /// </summary>
    private void showMoveRange()
    {
        MoveRangeVisibility = Visibility.Visible;
        validationFields.Add("InputAnimalFrom", new ValidationStruc()
        {
            visibilityFieldName = "MoveRangeVisibility",
            valueFieldName = "InputAnimalFrom",
            foregroundFieldName = "InputAnimalFromForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationAnimalCodeOV",
            bSetValueInError = true
        }
        );
        validationFields.Add("InputAnimalTo", new ValidationStruc()
        {
            visibilityFieldName = "MoveRangeVisibility",
            valueFieldName = "InputAnimalTo",
            foregroundFieldName = "InputAnimalToForeground",
            validationClassName = "winreg.Helpers.Validators.CRHZValidationAnimalCodeOV",
            bSetValueInError = true
        }
        );
    }

    private void GridDoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
    {
        try
        {
            // The double tap is handled only when CrhzType has a value and it is 0, 1, 2 or 5. A
            // null type or any other value ignores it.
            if (InputData.CrhzType != null)
            {
                if (new int[] { 0, 1, 2, 5 }.Contains(InputData.CrhzType.Value))
                {
                    // Uses the grid's SelectedItem rather than the element that was tapped. The as
                    // cast gives null for an item that is not a GoatAnimal.
                    GoatAnimal doubleClickedItem = ((CommunityToolkit.WinUI.UI.Controls.DataGrid)sender).SelectedItem as GoatAnimal;
                    doubleTappedEvent(doubleClickedItem);
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception is written to the log and not rethrown.
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.GoBack: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// typeValue is passed on to fillInputsEdit, where its tag decides whether the move codes are
    /// refilled.
    /// </summary>
    private void doubleTappedEvent(GoatAnimal item, Microsoft.UI.Xaml.Controls.ComboBoxItem typeValue = null)
    {
        fillInputsEdit(item, typeValue);
        InputsTypeEnabled = true;
        if (item.datumUdalosti != null && item.datumUdalosti.HasValue)
        {
            // The stored DateOnly becomes a DateTime at midnight.
            InputDate = item.datumUdalosti.Value.ToDateTime(TimeOnly.MinValue);
        }
        ReportDateVisibility = InputsTypeVisibility = Visibility.Visible;
        BtnSaveVisibility = Visibility.Visible;
    }

    /// <summary>
    /// Fills the type, state, farm and visibility-gated fields only. It does not touch the animal
    /// or breed inputs and does not set editedRow.
    /// </summary>
    private void fillInputs(GoatAnimal item)
    {
        if (item != null)
        {
            // The type is resolved in this order: "P", then item.Typ if present. The message code
            // is looked up with that value, then CrhzType 1 forces "O"; otherwise a found message
            // code's Typ wins.
            string typ = "P";
            if (!string.IsNullOrEmpty(item.Typ))
            {
                typ = item.Typ;
            }
            MessageCodesData messageData = null;
            if (!string.IsNullOrEmpty(item.udalost))
            {
                messageData = MessageCodesDAO.getMessageCodeBySpecCodeTyp(4, item.udalost, typ);
            }
            if (InputData.CrhzType == 1)
            {
                typ = "O";
            }
            else if (messageData != null)
            {
                typ = messageData.Typ;
            }
            // fillMoveCodes runs before the selection, so Find searches InputTypeItems as that
            // call leaves it. The match compares Tag text with the message id, and if nothing
            // matches the selection is set to null.
            fillMoveCodes(typ, false);
            if (InputTypeItems != null && messageData != null)
            {
                ComboBoxItem selected = InputTypeItems.Find(t => t.Tag.ToString() == messageData.id.ToString());
                InputTypeSelected = selected;
            }
            InputState = item.exportStat;
            InputFarm = item.transferFarm;
            InputBrookerFarm = item.brookerFarm;
            // Dependent fields are copied only when their inputs are visible.
            if (InputsUhynVisibility == Visibility.Visible)
            {
                InputDatUhynu = item.deadDate;
            }
            if (InputsStateVisibility == Visibility.Visible)
            {
                InputState = item.exportStat;
            }
            if (InputsExportFarmVisibility == Visibility.Visible)
            {
                InputExportFarm = item.brookerFarm;
            }
        }
    }

    /// <summary>
    /// Works like fillInputs, but also records the row in editedRow, maps CrhzType 5 to "Z", and
    /// fills the animal, breed, blood and family fields.
    /// </summary>
    private void fillInputsEdit(GoatAnimal item, Microsoft.UI.Xaml.Controls.ComboBoxItem typeValue = null)
    {
        if (item != null)
        {
            string typ = "P";
            editedRow = item;
            if (!string.IsNullOrEmpty(item.Typ))
            {
                typ = item.Typ;
            }
            MessageCodesData messageData = null;
            if (!string.IsNullOrEmpty(item.udalost))
            {
                messageData = MessageCodesDAO.getMessageCodeBySpecCodeTyp(4, item.udalost, typ);
            }
            if (InputData.CrhzType == 1)
            {
                typ = "O";
            }
            else if (InputData.CrhzType == 5)
            {
                typ = "Z";
            }
            else if (messageData != null)
            {
                typ = messageData.Typ;
            }
            // fillMoveCodes is skipped only when typeValue is given and its tag is "1105". A null
            // typeValue, an empty tag or any other tag refills the list.
            if (typeValue == null || string.IsNullOrEmpty(typeValue.Tag.ToString())
             || (typeValue != null && typeValue.Tag.ToString() != "1105")
             )
            {
                fillMoveCodes(typ, false);
            }
            // InputTypes enabling here
            if (InputTypeItems != null && messageData != null)
            {
                // When the message id is 93 or 94, the type list is narrowed to the items tagged
                // with those two ids. Any other id keeps the full list.
                string[] enabledTags = { "93", "94" };

                if (enabledTags.Contains(messageData.id.ToString()))
                {
                    var enabled = InputTypeItems.Filter(f => enabledTags.Contains(f.Tag)).ToList();
                    InputTypeItems = enabled;
                }

                ComboBoxItem selected = InputTypeItems.Find(t => t.Tag.ToString() == messageData.id.ToString());
                InputTypeSelected = selected;
            }
            AnimalGridVisibility = Visibility.Visible;
            // The animal input is locked, so the code of the row being edited cannot be changed
            // from here.
            InputAnimalEnabled = false;
            InputAnimal = item.animalCode;
            InputState = item.exportStat;
            InputFarm = item.transferFarm;
            InputBrookerFarm = item.brookerFarm;
            if (InputsGridVisibility == Visibility.Visible)
            {
                // Breed fields are filled only while the grid inputs are visible. Races 2 to 4 are
                // set and enabled only when they are non-empty, so empty ones keep their earlier
                // value and enabled state.
                InputRace1 = item.plemeno1;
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
                // The blood item is chosen by comparing its Tag text with krv. With no match, the
                // earlier selection stays.
                ComboBoxItem matchedBlood = InputBloodItems.Find(b => b.Tag.ToString() == item.krv);
                if (matchedBlood != null)
                {
                    InputBloodSelected = matchedBlood;
                }
            }
            if (InputsUhynVisibility == Visibility.Visible)
            {
                InputDatUhynu = item.deadDate;
            }
            if (InputsNarodVisibility == Visibility.Visible)
            {
                InputDatNarod = item.bornDate;
            }
            if (InputsStateVisibility == Visibility.Visible)
            {
                InputState = item.exportStat;
            }
            if (InputsExportFarmVisibility == Visibility.Visible)
            {
                InputExportFarm = item.brookerFarm;
            }
            if (InputsZameranieVisibility == Visibility.Visible)
            {
                // The focus item is matched the same way, by Tag text against zameranie.
                ComboBoxItem matchedZameranie = InputBearingItems.Find(b => b.Tag.ToString() == item.zameranie);
                if (matchedZameranie != null)
                {
                    InputBearingSelected = matchedZameranie;
                }
            }
            if (InputsMatkaVisibility == Visibility.Visible)
            {
                InputMatka = item.motherCode;
            }
            if (InputsOtecVisibility == Visibility.Visible)
            {
                InputOtec = item.fatherCode;
            }
        }
    }

    private void InputKeyHandler(object sender, KeyRoutedEventArgs e)
    {
        // Key names are uppercased and the keypad prefix is removed. For example, NumberPad5
        // becomes "NUMBERPAD5" and then "5", the same string as the top-row digit, and letter keys
        // such as A give "A".
        string key = e.Key.ToString().ToUpper().Replace("NUMBERPAD", "");
        setComboboxForKey(sender as ComboBox, key);
    }

    private void InputAutoSuggestBoxChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs e)
    {
        try
        {
            // Only typing by the user is processed. Text set from code raises the event with
            // another reason and is ignored here.
            if (e.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
            {
                // AutosuggestDAOPair is keyed by the control's Name. Each entry gives the DAO
                // class name, a condition, the target property name and a minimum character count.
                if (AutosuggestDAOPair.ContainsKey(sender.Name))
                {
                    // The DAO type is resolved from its name at runtime. A null type does nothing.
                    // Otherwise a new instance is created through its parameterless constructor on
                    // each keystroke and used through IAutosuggestPopulate.
                    Type objType = Type.GetType(AutosuggestDAOPair[sender.Name].DAOClassName);
                    if (objType != null)
                    {
                        try
                        {
                            var input_DAO = (IAutosuggestPopulate)Activator.CreateInstance(objType);
                            List<string> filter = input_DAO.AutosuggestData(sender.Text, AutosuggestDAOPair[sender.Name].Condition);
                            if (filter != null && filter.Count == 1)
                            {
                                Type type = this.GetType();
                                System.Reflection.PropertyInfo inputField = type.GetProperty(AutosuggestDAOPair[sender.Name].ValueFieldName);
                                if (inputField != null)
                                {
                                }
                            }
                            else if (AutosuggestDAOPair[sender.Name].MinMatchinCharCount > 0)
                            {
                                // When MinMatchinCharCount is n > 0, only suggestions whose first
                                // n characters equal the typed text exactly (case-sensitive) are
                                // kept. If exactly one survives, it is written by reflection into
                                // the property named by ValueFieldName.
                                List<string> filterList = filter.Filter<string>(f => f.Substring(0, AutosuggestDAOPair[sender.Name].MinMatchinCharCount) == sender.Text).ToList<string>();
                                if (filterList != null && filterList.Count == 1)
                                {
                                    Type type = this.GetType();
                                    System.Reflection.PropertyInfo inputField = type.GetProperty(AutosuggestDAOPair[sender.Name].ValueFieldName);
                                    if (inputField != null)
                                    {
                                        inputField.SetValue(this, filterList[0]);
                                    }
                                }
                            }
                            // The box receives the full DAO result, not the narrowed list.
                            sender.ItemsSource = filter;
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.InputAutoSuggestBoxChanged: " + ex.ToString(), ex.Message);
        }
    }

    private void InputRaceChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs e)
    {
        try
        {
            // This flag returns before anything else, including the suggestions.
            if (bDisableSetBloodItems)
            {
                return;
            }
            string[] excludedRaces = getExcludedRaces(sender.Name);
            if (e.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
            {
                string inputRace = sender.Text;
                // Text longer than two characters is only handled when its first space-separated
                // part is a single character. Trace: "A xb" gives the part "A" and a search for
                // "AB", while "AB - x" returns with no change.
                if (sender.Text.Length > 2)
                {
                    string[] inputParts = inputRace.Split(' ');
                    if (inputParts.Length > 0)
                    {
                        if (inputParts[0].Length > 1)
                        {
                            return;
                        }
                        inputRace = inputParts[0] + sender.Text.Substring(sender.Text.Length - 1).ToUpper();
                    }
                }
                List<AnimalRacesData> filter = AnimalRacesDAO.SearchAnimalRacesByCodeExclude(inputRace, "4", excludedRaces);
                // A single hit replaces the text with "code - fullName". Because this is a
                // programmatic change, the handler does not run again for it.
                if (filter != null && filter.Count == 1)
                {
                    string[] suggestions = filter.Select(a => string.Format("{0} - {1}", a.raceCode, a.fullName)).ToArray<string>();
                    sender.ItemsSource = suggestions;
                    sender.Text = suggestions[0];
                }
                else
                {
                    // With several hits, an exact code match (trimmed, case-insensitive) is
                    // chosen. Otherwise all hits are offered as suggestions and the text is left
                    // as it is.
                    var filterList = filter.Filter<AnimalRacesData>(a => a.raceCode.ToUpper().Trim() == inputRace.ToUpper().Trim()).ToList<AnimalRacesData>();
                    if (filterList != null && filterList.Count == 1)
                    {
                        string[] suggestions = filterList.Select(a => string.Format("{0} - {1}", a.raceCode, a.fullName)).ToArray<string>();
                        sender.ItemsSource = suggestions;
                        sender.Text = suggestions[0];
                    }
                    else
                    {
                        string[] suggestions = filter.Select(a => string.Format("{0} - {1}", a.raceCode, a.fullName)).ToArray<string>();
                        sender.ItemsSource = suggestions;
                    }
                }
                // enableDisableRace runs after every handled user input, whatever the outcome.
                enableDisableRace();
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.InputAutoSuggestBoxChanged: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Null, empty or whitespace input returns "" without a database call. Anything else is
    /// resolved by the DAO, which gets the whole input text.
    /// </summary>
    private string getRaceCode(string raceInput)
    {
        if (raceInput == null || string.IsNullOrEmpty(raceInput.Trim()))
        {
            return "";
        }
        string raceCode = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(raceInput, "4");
        return raceCode;
    }

    /// <summary>
    /// Counts how many of the four inputs resolve to a code, in any position. For example, if only
    /// race 1 and race 3 resolve, the count is 2. The import differs here, because it counts a
    /// valid code only in the first column.
    /// </summary>
    private int getFullfiledRaceCount()
    {
        int rasaCount = 0;
        string race1 = getRaceCode(InputRace1);
        string race2 = getRaceCode(InputRace2);
        string race3 = getRaceCode(InputRace3);
        string race4 = getRaceCode(InputRace4);

        if (!string.IsNullOrEmpty(race1) || !string.IsNullOrEmpty(race2) || !string.IsNullOrEmpty(race3) || !string.IsNullOrEmpty(race4))
        {
            if (!string.IsNullOrEmpty(race1))
            {
                rasaCount++;
            }
            if (!string.IsNullOrEmpty(race2))
            {
                rasaCount++;
            }
            if (!string.IsNullOrEmpty(race3))
            {
                rasaCount++;
            }
            if (!string.IsNullOrEmpty(race4))
            {
                rasaCount++;
            }
        }
        return rasaCount;
    }

    /// <summary>
    /// Selects blood rows by their PL columns. A count of 1 needs PL2 = 0; 2 needs PL2 &gt; 0 and
    /// PL3 = 0; 3 needs PL3 &gt; 0 and PL4 = 0; 4 needs PL4 &gt; 0. Any other count, or an empty
    /// table, gives an empty list, not null. The table is read again on each call.
    /// </summary>
    private List<GoatBlood> getBloodForRaces(int fullfiledRacesCount)
    {
        List<GoatBlood> items = new List<GoatBlood>();

        if (fullfiledRacesCount > 0)
        {
            List<GoatBlood> goatBlood = AnimalRacesDAO.getAllGoatBlood();
            if (goatBlood != null && goatBlood.Count > 0)
            {
                if (fullfiledRacesCount == 1)
                {
                    items = goatBlood.Filter(b => b.PL2 == 0).ToList();
                }
                if (fullfiledRacesCount == 2)
                {
                    items = goatBlood.Filter(b => b.PL2 > 0 && b.PL3 == 0).ToList();
                }
                if (fullfiledRacesCount == 3)
                {
                    items = goatBlood.Filter(b => b.PL3 > 0 && b.PL4 == 0).ToList();
                }
                if (fullfiledRacesCount == 4)
                {
                    items = goatBlood.Filter(b => b.PL4 > 0).ToList();
                }
            }
        }
        return items;
    }

    private void setBloodItems()
    {
        // The parameterless overload passes false to the other overload.
        setBloodItems(false);
    }
}
