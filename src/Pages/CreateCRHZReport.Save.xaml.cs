/*
 * Handles the Save button on the report page: it checks the inputs, builds one or more CRHZReport
 * records from the form controls and lookups, hands them to saveRequest, and then resets the form.
 * The path depends on animalIdlist.CrhzType. Type 0, or an edit of type 2 or 6, saves a single
 * record. Type 1 builds one record per row in createdGrid. Type 5 builds bare "N" records that
 * carry only the code, the date and the cow flags. The dtActions row that matches the selected
 * report type adjusts the single record through its columns 2, 3, 4, 7, 8 and 9. Any exception is
 * logged and swallowed.
 */
#pragma warning disable CS8618, CS0168, CS8632, CS8510, CS8509, CS0169, CS8981
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Timers;
using System.Runtime.InteropServices.WindowsRuntime;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.Windows.ApplicationModel.Resources;
using Newtonsoft.Json;
using XAct;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Services;


namespace winreg.Pages;

public sealed partial class CreateCRHZReport : Page {
    /// <summary>
    /// The handler is async void, so nothing awaits it. Every exception thrown inside the try,
    /// including bad Substring lengths and null dates, ends in the catch at the bottom and is only
    /// logged.
    /// </summary>
    private async void btnSave_Click(object sender, RoutedEventArgs e) {
        // The flag is cleared on every click before any check runs, so a rejected save also resets
        // it.
        bIsDoubleTapped = false;
        try {
            // New reports of CrhzType 2 or 3 are refused. Edits of type 2 or 6 go on to the
            // single-record branch below.
            if (recordForUpdate == null && animalIdlist.CrhzType is 2 or 3) {
                await ModalView.MessageDialogAsync(this.lblAnimalCode, "Chyba:", "Nepodporovaný typ");
                return;
            }

            string reportText = "";

            // checkInputs returns true when it finds an error and writes the message into
            // reportText. If a modal is already open, no second dialog is shown, no branch below
            // runs, and the click ends without saving.
            if (checkInputs(ref reportText, false)) {
                if (ModalView.bIsOpened) {
                    //ignore
                }
                else {
                    await ModalView.MessageDialogAsync(this.lblAnimalCode, "Chyba:", reportText);
                    return;
                }
            }
            else {
                // Exactly one flag becomes "1". If the dairy box is checked, dairy is "1" and
                // suckler is "0". Otherwise suckler is "1", even when neither box is checked.
                string suklerCow = "0";
                string dairyCow = "0";
                if (lstDairyCow.IsChecked == true) {
                    dairyCow = "1";
                }
                else {
                    suklerCow = "1";
                }


                if (animalIdlist.CrhzType == 0 || ((animalIdlist.CrhzType == 2 || animalIdlist.CrhzType is 6) && recordForUpdate != null)) {
                    DataRow[] rows = null;
                    // The action table is searched for rows whose operationCode equals the Tag of
                    // the selected report type. rows stays null when nothing is selected or the
                    // table is empty, and every rows-based adjustment below is then skipped.
                    if (lstReportType.SelectedItem != null && (lstReportType.SelectedIndex > -1) && dtActions != null && dtActions.Rows.Count > 0) {
                        string selectedUdalost = ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString();
                        rows = dtActions.Select(string.Format("operationCode = '{0}'", selectedUdalost));
                    }

                    string _animalCode = txtAnimalCode.Text;
                    string _motherCode = txtMotherCode.Text;
                    // When the matched action has column 8 equal to "1" and column 9 equal to "0",
                    // the mother's code is saved as the animal code and the mother fields are left
                    // blank.
                    if (rows != null && rows.Length > 0 && rows[0].ItemArray[8].ToString() == "1" && rows[0].ItemArray[9].ToString() == "0") {
                        _animalCode = txtMotherCode.Text;
                        _motherCode = "";
                    }

                    // Each code is split into a two-character prefix and the next 12 characters,
                    // so the text must be at least 14 characters long. For example,
                    // "SK123456789012" gives "SK" and "123456789012". Race names are turned into
                    // codes for the animal's species, and blood values have fromDecimalSeparator
                    // swapped for toDecimalSeparator.
                    CRHZReport record = new CRHZReport(_animalCode.Substring(0, 2), _animalCode.Substring(2, 12),
                        (lstReportType.SelectedIndex > -1 ? ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString() : ""),
                        dtpReportDate.Date!.Value.ToString("dd.MM.yyyy"), (string.IsNullOrEmpty(_motherCode) ? "" : _motherCode.Substring(0, 2)), (string.IsNullOrEmpty(_motherCode) ? "" : _motherCode.Substring(2, 12)),
                        AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace1.Text, animalIdlist.SpeciesCode.ToString()), txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator),
                        AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace2.Text, animalIdlist.SpeciesCode.ToString()), txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator),
                        AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace3.Text, animalIdlist.SpeciesCode.ToString()), txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator),
                        AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace4.Text, animalIdlist.SpeciesCode.ToString()), txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator),
                        lstColor.SelectedIndex > -1 ? ((ComboBoxItem)lstColor.SelectedItem).Tag.ToString() : "", suklerCow, dairyCow, txtOtec.Text);

                    // Carrying over the Id of the record being edited is what ties this new object
                    // to the existing entry.
                    if (recordForUpdate != null) {
                        record.Id = recordForUpdate.Id;
                    }

                    // Optional fields are written only while their input group is visible. Hidden
                    // groups leave whatever the constructor set.
                    if (gvInputsDatUhyn.Visibility == Visibility.Visible) {
                        record.DATUMUHYNU = dtpDatUhynu.Date!.Value.ToString("dd.MM.yyyy");
                    }

                    if (gvInputsDatNarod.Visibility == Visibility.Visible) {
                        record.DATUMNAROD = dtpDatNarod.Date!.Value.ToString("dd.MM.yyyy");
                    }

                    if (gvInputsState.Visibility == Visibility.Visible) {
                        // Only the first two characters of the state text are kept. Text shorter
                        // than two characters gives "".
                        record.TransferState = !string.IsNullOrEmpty(lstStateId.Text) && lstStateId.Text.Length >= 2 ? lstStateId.Text.Substring(0, 2) : "";
                    }

                    if (gvInputsDonor.Visibility == Visibility.Visible) {
                        record.Donorka = txtDonorka.Text;
                    }

                    // Broker and export farms are set only when the group is visible and the text
                    // is non-empty.
                    if (gvInputsBrokerFarm.Visibility == Visibility.Visible && !string.IsNullOrEmpty(txtBrokerFarm.Text)) {
                        record.BrookerFarm = txtBrokerFarm.Text;
                    }

                    if (gvInputsExportFarm.Visibility == Visibility.Visible && !string.IsNullOrEmpty(txtExportFarm.Text)) {
                        record.ExportFarm = txtExportFarm.Text;
                    }


                    if (rows != null && rows.Length > 0) {
                        // Actions whose column 2 is "PA" or "PB" load the animal's stored data. PA
                        // reads it from the local FarmAnimalDAO, and PB fetches it through
                        // ApiHelper.GetOtherAnimals.
                        if (rows[0].ItemArray[2].ToString() == "PB" || rows[0].ItemArray[2].ToString() == "PA") {
                            OtherAnimal OtherAnimals = new OtherAnimal();

                            if (rows[0].ItemArray[2].ToString() == "PA") {
                                OtherAnimals.animals = new List<OtherAnimalAnimal> { FarmAnimalDAO.getFarmAnimalById(txtAnimalCode.Text) };
                            }
                            else {
                                ApiHelper OtherAnimalsApi = new ApiHelper();
                                OtherAnimals = OtherAnimalsApi.GetOtherAnimals(txtAnimalCode.Text);
                            }

                            // Only for new records, the first animal returned overwrites the
                            // mother, races, blood shares, colour, cow flags and sex that were
                            // taken from the form.
                            if (recordForUpdate == null && OtherAnimals.animals != null && OtherAnimals.animals != null && OtherAnimals.animals.Count > 0) {
                                // The stored colour name is mapped back to a colour code. No match
                                // gives an empty SRST.
                                List<HairColourData> hcolour = ColorDAO.getColorByName(OtherAnimals.animals[0].color);

                                string srst = (hcolour?.Count > 0) ? hcolour[0].colorCode.ToString() : "";

                                record.STATMATKA = string.IsNullOrEmpty(OtherAnimals.animals[0].motherCode) ? "" : OtherAnimals.animals[0].motherCode.Substring(0, 2);
                                record.REGCISLOMATKA = string.IsNullOrEmpty(OtherAnimals.animals[0].motherCode) ? "" : OtherAnimals.animals[0].motherCode.Substring(2, 12);
                                // Up to four race and blood pairs are copied by position, and
                                // missing positions become "". With two entries, for example,
                                // PLEMENO3, KRV3, PLEMENO4 and KRV4 are empty.
                                record.PLEMENO1 = OtherAnimals.animals[0].bloodRaces.Count < 1 ? "" : OtherAnimals.animals[0].bloodRaces[0]!.race;
                                record.KRV1 = OtherAnimals.animals[0].bloodRaces.Count < 1 ? "" : OtherAnimals.animals[0].bloodRaces[0]!.blood.ToString();
                                record.PLEMENO2 = OtherAnimals.animals[0].bloodRaces.Count < 2 ? "" : OtherAnimals.animals[0].bloodRaces[1]!.race;
                                record.KRV2 = OtherAnimals.animals[0].bloodRaces.Count < 2 ? "" : OtherAnimals.animals[0].bloodRaces[1]!.blood.ToString();
                                record.PLEMENO3 = OtherAnimals.animals[0].bloodRaces.Count < 3 ? "" : OtherAnimals.animals[0].bloodRaces[2]!.race;
                                record.KRV3 = OtherAnimals.animals[0].bloodRaces.Count < 3 ? "" : OtherAnimals.animals[0].bloodRaces[2]!.blood.ToString();
                                record.PLEMENO4 = OtherAnimals.animals[0].bloodRaces.Count < 4 ? "" : OtherAnimals.animals[0].bloodRaces[3]!.race;
                                record.KRV4 = OtherAnimals.animals[0].bloodRaces.Count < 4 ? "" : OtherAnimals.animals[0].bloodRaces[3]!.blood.ToString();
                                record.SRST = srst;
                                record.SUCKLERCOW = OtherAnimals.animals[0].cowAttributes.Count > 0 && OtherAnimals.animals[0].cowAttributes[0].sucklerCow ? "1" : "0";
                                record.DAIRYCOW = OtherAnimals.animals[0].cowAttributes.Count > 0 && OtherAnimals.animals[0].cowAttributes[0].dairyCow ? "1" : "0";
                                // The sex "samec" maps to 1, any other non-empty value to 2, and
                                // an empty value to null.
                                record.pohlavie = string.IsNullOrEmpty(OtherAnimals.animals[0].sex) ? null : OtherAnimals.animals[0].sex == "samec" ? 1 : 2;
                            }

                            // TransferFarm is set for PA and PB actions on edits as well as on new
                            // records.
                            record.TransferFarm = txtFarmId.Text;
                        }

                        // A column 3 value of "O" stamps today's date as DatumOdsunu. Any other
                        // value clears it, and column 3 is also stored as Typ.
                        if (rows[0].ItemArray[3].ToString() == "O") {
                            record.DatumOdsunu = DateTime.Now.ToString("dd.MM.yyyy");
                        }
                        else {
                            record.DatumOdsunu = null;
                        }
                        record.Typ = rows[0].ItemArray[3].ToString();

                        // A numeric column 4 overrides pohlavie, including the sex copied above.
                        // Non-numeric text leaves pohlavie unchanged.
                        if (!string.IsNullOrEmpty(rows[0].ItemArray[4].ToString())) {
                            int gender = 2;
                            if (int.TryParse(rows[0].ItemArray[4].ToString(), out gender)) {
                                record.pohlavie = gender;
                            }
                        }


                        // A column 7 value of "1" forces both cow flags to "0", after all the
                        // earlier assignments.
                        if (!string.IsNullOrEmpty(rows[0].ItemArray[7].ToString()) && rows[0].ItemArray[7].ToString() == "1") {
                            record.SUCKLERCOW = record.DAIRYCOW = "0";
                        }

                        // Report type "09" clears all four race and blood pairs, whatever the form
                        // or the stored data supplied.
                        if (record.UDALOST == "09") {
                            record.KRV1 = record.KRV2 = record.KRV3 = record.KRV4 = "";

                            record.PLEMENO1 = record.PLEMENO2 = record.PLEMENO3 = record.PLEMENO4 = "";
                        }
                    }

                    // showModalView is true for a new birth or import entry (judged by the
                    // selection box text) whose action column 8 is not "1". In that case the form
                    // is kept for the next animal instead of being cleared.
                    bool showModalView = false;
                    if (recordForUpdate == null && ((lstReportType.SelectionBoxItem).ToString().Contains("Narodenie") || (lstReportType.SelectionBoxItem).ToString().Contains("Import"))) {
                        if (rows != null && rows[0].ItemArray[8].ToString() != "1") {
                            showModalView = true;
                        }
                    }

                    // The record is saved on its own, and the last argument is the inverse of
                    // showModalView. No result from the call is checked here.
                    saveRequest(new List<CRHZReport>() { record }, "", true, !showModalView);
                    // For type 0, the submit button label changes only when the grid is non-empty
                    // and every row in it has UDALOST "01" or "02". Equal counts before and after
                    // the filter mean all rows matched.
                    if (animalIdlist.CrhzType == 0 && createdGrid.ItemsSource is List<CRHZReport> lstoo &&
                        lstoo.Filter(f => f.UDALOST is "01" or "02").ToList() is List<CRHZReport> lstafter &&
                        lstafter.Count == lstoo.Count && lstafter.Count > 0) {
                        btnSubmit.Content = "Odoslať";
                    }

                    btnPrint.Visibility = Visibility.Visible;

                    if (showModalView == true) {
                        // The next animal code is the current one plus one. For example,
                        // "SK000000000123" gives 123, then 124, and "SK124" is handed to
                        // Utils.FullFillAnimalId to rebuild the full code. A 12-digit number above
                        // int.MaxValue fails TryParse and leaves the code unchanged.
                        string countryCode = txtAnimalCode.Text.Substring(0, 2);
                        string _regNo = txtAnimalCode.Text.Substring(2, 12);
                        int _regNoIntegerPart = 0;

                        if (int.TryParse(_regNo, out _regNoIntegerPart)) {
                            _regNoIntegerPart = _regNoIntegerPart + 1;

                            string msg = "";
                            string animalCode = Utils.FullFillAnimalId((countryCode + _regNoIntegerPart.ToString()), ref msg);
                            if (!string.IsNullOrEmpty(msg)) {
                                await ModalView.MessageDialogAsync(this.lblAnimalCode, "Info", msg);
                            }

                            this.txtAnimalCode.Text = animalCode;
                        }

                        // Per-animal fields are cleared. Father and race inputs survive when
                        // bKeepFatherOnSave or bKeepRaceOnSave is set.
                        lstDairyCow.IsChecked = lstSucklerCow.IsChecked = false;

                        txtDonorka.Text = txtMotherCode.Text = "";
                        if (!bKeepFatherOnSave) {
                            txtOtec.Text = lblOtecName.Text = "";
                        }
                        if (!bKeepRaceOnSave) {
                            txtBlood4.Text = txtBlood3.Text = txtBlood2.Text = txtBlood1.Text = lstRace1.Text = lstRace2.Text = lstRace3.Text = lstRace4.Text = "";
                        }
                    }
                    else {
                        // Every other single-record save resets the whole form through
                        // clearInputs(false).
                        clearInputs(false);
                    }

                }
                else if (animalIdlist.CrhzType == 1 && animalIdlist.AnimalIds != null && animalIdlist.AnimalIds.Count > 0) {
                    // In the batch branch, the defaults are an empty date and "P". They switch to
                    // today and "O" when the selected action's column 3 is "O", and both values
                    // are passed to every record built below.
                    string upd_date = "";
                    string flag_o = "P";
                    if (lstReportType.SelectedItem != null && (lstReportType.SelectedIndex > -1) && dtActions != null && dtActions.Rows.Count > 0) {
                        string selectedUdalost = ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString();
                        DataRow[] rows = dtActions.Select(string.Format("operationCode = '{0}'", selectedUdalost));
                        if (rows != null && rows.Length > 0 && rows[0].ItemArray[3].ToString() == "O") {
                            upd_date = DateTime.Now.ToString("dd.MM.yyyy");
                            flag_o = "O";
                        }
                    }

                    // The grid's ItemsSource must be a List<CRHZReport>. Any other source makes
                    // lst null, and the loop then throws into the catch.
                    List<CRHZReport> lst = createdGrid.ItemsSource as List<CRHZReport>;

                    List<CRHZReport> lstReports = new List<CRHZReport>();

                    foreach (CRHZReport record_ in lst) {
                        OtherAnimal OtherAnimals = new OtherAnimal();
                        // Each grid row's animal is looked up locally by its REGCISLO, which
                        // starts with the two-character prefix split off below.
                        OtherAnimalAnimal animalData = FarmAnimalDAO.getFarmAnimalById(record_.REGCISLO);
                        OtherAnimals.animals = new List<OtherAnimalAnimal> { animalData };

                        string _animalCode = record_.REGCISLO.Substring(0, 2);
                        string _regNo = record_.REGCISLO.Substring(2, 12);

                        // The form's report type, date, races, blood and colour apply to every
                        // animal. Cow flags become "0" for a row whose pohlavie is 1 or when the
                        // report tag is "80", and otherwise keep the row's own values. The mother
                        // fields start blank.
                        CRHZReport record = new CRHZReport(_animalCode, _regNo,
                             (lstReportType.SelectedIndex > -1 ? ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString() : ""),
                            dtpReportDate.Date!.Value.ToString("dd.MM.yyyy"), "", "",
                            AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace1.Text, animalIdlist.SpeciesCode.ToString()), txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator),
                            AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace2.Text, animalIdlist.SpeciesCode.ToString()), txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator),
                            AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace3.Text, animalIdlist.SpeciesCode.ToString()), txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator),
                            AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace4.Text, animalIdlist.SpeciesCode.ToString()), txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator),
                            lstColor.SelectedIndex > -1 ? ((ComboBoxItem)lstColor.SelectedItem).Tag.ToString() : "", (record_.pohlavie == 1 || ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString() == "80") ? "0" : record_.SUCKLERCOW, (record_.pohlavie == 1 || ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString() == "80") ? "0" : record_.DAIRYCOW,
                            gvInputsDatUhyn.Visibility != Visibility.Visible ? "" : dtpDatUhynu.Date!.Value.ToString("dd.MM.yyyy"), txtFarmId.Text, !string.IsNullOrEmpty(lstStateId.Text) && lstStateId.Text.Length >= 2 ? lstStateId.Text.Substring(0, 2) : "", "1", upd_date, flag_o, txtExportFarm.Text);


                        if (gvInputsDatUhyn.Visibility == Visibility.Visible) {
                            record.DATUMUHYNU = dtpDatUhynu.Date!.Value.ToString("dd.MM.yyyy");
                        }

                        if (gvInputsDatNarod.Visibility == Visibility.Visible) {
                            record.DATUMNAROD = dtpDatNarod.Date!.Value.ToString("dd.MM.yyyy");
                        }

                        if (gvInputsBrokerFarm.Visibility == Visibility.Visible && !string.IsNullOrEmpty(txtBrokerFarm.Text)) {
                            record.BrookerFarm = txtBrokerFarm.Text;
                        }

                        // The one-element list is built just above, so in practice only the tag
                        // decides this branch. For other tags, the stored colour, mother and races
                        // replace the form values.
                        if (OtherAnimals.animals != null && OtherAnimals.animals.Count() == 1 && ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString() != "80") { //pri fluidovaní nechcem aktualiyovať rasy a farby

                            List<HairColourData> hcolour = ColorDAO.getColorByName(OtherAnimals.animals[0].color);

                            string srst = (hcolour?.Count > 0) ? hcolour[0].colorCode.ToString() : "";
                            record.SRST = srst;

                            record.STATMATKA = string.IsNullOrEmpty(OtherAnimals.animals[0].motherCode) ? "" : OtherAnimals.animals[0].motherCode.Substring(0, 2);
                            record.REGCISLOMATKA = string.IsNullOrEmpty(OtherAnimals.animals[0].motherCode) ? "" : OtherAnimals.animals[0].motherCode.Substring(2, 12);

                            // When bloodRaces is null, the race and blood values taken from the
                            // form stay in the record.
                            if (OtherAnimals.animals[0].bloodRaces != null) {
                                record.PLEMENO1 = OtherAnimals.animals[0].bloodRaces.Count < 1 ? "" : OtherAnimals.animals[0].bloodRaces[0]!.race;
                                record.KRV1 = OtherAnimals.animals[0].bloodRaces.Count < 1 ? "" : OtherAnimals.animals[0].bloodRaces[0]!.blood.ToString();
                                record.PLEMENO2 = OtherAnimals.animals[0].bloodRaces.Count < 2 ? "" : OtherAnimals.animals[0].bloodRaces[1]!.race;
                                record.KRV2 = OtherAnimals.animals[0].bloodRaces.Count < 2 ? "" : OtherAnimals.animals[0].bloodRaces[1]!.blood.ToString();
                                record.PLEMENO3 = OtherAnimals.animals[0].bloodRaces.Count < 3 ? "" : OtherAnimals.animals[0].bloodRaces[2]!.race;
                                record.KRV3 = OtherAnimals.animals[0].bloodRaces.Count < 3 ? "" : OtherAnimals.animals[0].bloodRaces[2]!.blood.ToString();
                                record.PLEMENO4 = OtherAnimals.animals[0].bloodRaces.Count < 4 ? "" : OtherAnimals.animals[0].bloodRaces[3]!.race;
                                record.KRV4 = OtherAnimals.animals[0].bloodRaces.Count < 4 ? "" : OtherAnimals.animals[0].bloodRaces[3]!.blood.ToString();
                            }
                        }

                        lstReports.Add(record);
                    }

                    // All batch records go to saveRequest in one call.
                    saveRequest(lstReports, "", true, true);

                    btnPrint.Visibility = Visibility.Visible;
                    clearInputs(false);
                }
                else if (animalIdlist.CrhzType == 5 && animalIdlist.AnimalIds != null && animalIdlist.AnimalIds.Count > 0) {
                    // Type 5 builds records from scratch instead of through the long constructor,
                    // so any property not set here keeps its default.
                    List<CRHZReport> lst = createdGrid.ItemsSource as List<CRHZReport>;
                    List<CRHZReport> lstReports = new List<CRHZReport>();

                    // If the suckler box is checked, the flags are "1" and "0". Otherwise they are
                    // "0" and "1", even when neither box is checked.
                    string suklerCow_ = "";
                    string dairyCow_ = "";
                    if (lstSucklerCow.IsChecked == true) {
                        suklerCow_ = "1";
                        dairyCow_ = "0";
                    }
                    else {
                        suklerCow_ = "0";
                        dairyCow_ = "1";
                    }

                    foreach (CRHZReport record_ in lst) {
                        CRHZReport record = new CRHZReport();
                        record.Typ = "N";
                        record.Stat = record_.REGCISLO.Substring(0, 2);
                        // REGCISLO keeps the grid's full code, and its first two characters are
                        // also copied into Stat.
                        record.REGCISLO = record_.REGCISLO.ToString();
                        record.STATMATKA = "";
                        record.REGCISLOMATKA = "";
                        record.DATUM = dtpReportDate.Date!.Value.ToString("dd.MM.yyyy");
                        record.SUCKLERCOW = suklerCow_;
                        record.DAIRYCOW = dairyCow_;
                        record.UDALOST = "";
                        record.PLEMENO1 = "";
                        record.PLEMENO2 = "";
                        record.PLEMENO3 = "";
                        record.PLEMENO4 = "";
                        record.KRV1 = "";
                        record.KRV2 = "";
                        record.KRV3 = "";
                        record.KRV4 = "";
                        record.SRST = "";
                        lstReports.Add(record);
                    }

                    saveRequest(lstReports, "", true, true);

                    clearInputs(false);
                    // Once saved, both the save and submit buttons are hidden, so this batch
                    // cannot be saved again from the page.
                    btnSave.Visibility = btnSubmit.Visibility = Visibility.Collapsed;
                }
            }
        }
        catch (Exception ex) {
            // Both the full exception text and its message are logged. The user gets no dialog.
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.btnSave_Click: " + ex.ToString(), ex.Message);
        }
    }
}
