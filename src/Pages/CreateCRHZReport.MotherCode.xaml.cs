/*
 * Handles the mother code field on the CRHZ report page. Losing focus waits 100 ms and then queues
 * motherCodeChanged on the UI dispatcher, which normalizes the code and fills the mother's race
 * label. From the mother's insemination record it fills the father and the calf's race and blood
 * slots, then validates the mother unless the report type turns validation off. Validation sets
 * the suckler/dairy checkboxes, warns about unknown or male animals and checks the last calving
 * interval for the selected report type. prevMotherCode stops repeat validation of one code, and
 * work is put off by subscribing ModalView_ModalClosedMother whenever ModalView.bIsOpened says
 * another dialog is showing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Windows.Foundation;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Data = System.Data;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Helpers;
using static winreg.Helpers.ApiModel.FarmerAnimalMovement;
using winreg.Helpers.ApiModel;
using PlisApiModel = winreg.Helpers.PlisApiModel;
using winreg.Services;

namespace winreg.Pages
{
    public sealed partial class CreateCRHZReport : Page
    {
        /// <summary>
        /// Validates a mother code that is already normalized. When the text box is empty it only
        /// enables the save button. It is async void, so callers cannot await it, and an exception
        /// thrown after an await is not caught by a caller's try block.
        /// </summary>
        async void validateInsertedMotherCode(string animalCode)
        {
            if (!String.IsNullOrEmpty(txtMotherCode.Text))
            {
                // The default breed setting is stored per login name; an empty value means there
                // is no default, and then the farm record's cow attributes are used further down.
                string sDefaultBreed = Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "DefaultSucklerDiary");
                bool bFound = false;
                // Looks the mother up in the local CRHZ data; a hit sets bFound, which stops the
                // default breed from overriding the checkboxes later.
                List<FarAnimalsGrid> lstMotherFarm = CRHZAnimalsDAO.getByMotherCode(animalCode);

                if (lstMotherFarm != null && lstMotherFarm.Count > 0)
                {
                    bFound = true;

                    // The checkbox pair is set from the local record's sucklerCow text, and a
                    // non-empty default is rewritten to match it; an empty default stays empty.
                    if (lstMotherFarm[0].sucklerCow == "áno")
                    {
                        if (!String.IsNullOrEmpty(sDefaultBreed))
                        {
                            sDefaultBreed = "suckler";
                        }

                        lstSucklerCow.IsChecked = true;
                        lstDairyCow.IsChecked = false;
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(sDefaultBreed))
                        {
                            sDefaultBreed = "diary";
                        }

                        lstSucklerCow.IsChecked = false;
                        lstDairyCow.IsChecked = true;
                    }
                }

                // Everything below runs only when the code differs from the last validated one, so
                // leaving the field again without a change shows no dialogs.
                if (prevMotherCode != animalCode)
                {
                    // The default breed is applied only when the local lookup found nothing, so a
                    // local record always wins over the setting.
                    if (!String.IsNullOrEmpty(sDefaultBreed) && !bFound)
                    { 
                        if (sDefaultBreed == "suckler")
                        {
                            lstSucklerCow.IsChecked = true;
                            lstDairyCow.IsChecked = false;
                        }
                        else
                        {
                            lstSucklerCow.IsChecked = false;
                            lstDairyCow.IsChecked = true;
                        }
                    }

                    // While another dialog is open, no dialog can be shown; the close handler is
                    // subscribed and prevMotherCode is left unchanged, so a later call with this
                    // code is not skipped.
                    if (ModalView.bIsOpened)
                    {
                        ModalView.OnModalClosed += ModalView_ModalClosedMother;
                    }
                    else
                    {
                        // The handler is removed first so repeated deferrals do not leave it
                        // subscribed more than once; prevMotherCode is set before the first await
                        // so that a reentrant call with the same code is skipped.
                        ModalView.OnModalClosed -= ModalView_ModalClosedMother;
                        prevMotherCode = animalCode;

                        // call api methods for actual animal
                        DbHelper dbHelper = new DbHelper();
                        // The mother is looked up on the farm of the current animal list, not on
                        // all farms.
                        OtherAnimalAnimal animalMother = FarmAnimalDAO.getFarmAnimalByIdAndFarm(animalCode, animalIdlist.FarmId);

                        if (animalMother == null)
                        {
                            // A missing animal only produces a warning; the calving interval check
                            // below still runs for the code.
                            await ModalView.MessageDialogAsync(lblMotherCode, "Varovanie:", "Zadané ušné číslo sa nenachádza na chove.", "OK");
                        }
                        else if (animalMother.sex == "samec")
                        {
                            // If a dialog opened meanwhile, prevMotherCode is reset to empty so
                            // that the code is validated again later; otherwise the warning is
                            // shown and both the field and prevMotherCode are cleared.
                            if (ModalView.bIsOpened)
                            {
                                prevMotherCode = "";
                                ModalView.OnModalClosed += ModalView_ModalClosedMother;
                            }
                            else
                            {
                                ModalView.OnModalClosed -= ModalView_ModalClosedMother;
                                await ModalView.MessageDialogAsync(lblMotherCode, "Varovanie:", "Zadané ušné číslo je býk.", "OK");
                                prevMotherCode = txtMotherCode.Text = "";
                            }
                        }
                        else
                        {
                            // Farm cow attributes are used only when there is no default breed;
                            // dairyCow is checked after sucklerCow, so dairy wins if both flags
                            // are set.
                            if (animalMother.cowAttributes != null && animalMother.cowAttributes.Count > 0 && String.IsNullOrEmpty(sDefaultBreed))
                            {
                                if (animalMother.cowAttributes[0].sucklerCow)
                                {
                                    lstSucklerCow.IsChecked = true;
                                    lstDairyCow.IsChecked = false;
                                }

                                if (animalMother.cowAttributes[0].dairyCow)
                                {
                                    lstSucklerCow.IsChecked = false;
                                    lstDairyCow.IsChecked = true;
                                }
                            }
                        }

                        // check last birth interval
                        DateTime? dtLastCalvingDate = FarmAnimalDAO.getFarmLastBornDate(animalCode);
                        // The local last calving date is preferred; the API is asked only when
                        // there is none and the app is online.
                        if (!dtLastCalvingDate.HasValue && !AppDataDAO.Instance.offlineMode)
                        {
                            dtLastCalvingDate = getApiLastBornDate(animalCode);
                        }

                        if (dtLastCalvingDate.HasValue)
                        {
                            // The selected report type's Tag selects the interval rule below;
                            // report types not listed produce no message.
                            string selectedReport = ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString();
                            string sMessageBox = "";
                            switch (selectedReport)
                            {
                                case "01":
                                case "02":
                                    // For types 01 and 02 there is a warning when fewer than 240
                                    // days have passed, e.g. last calving 200 days before the
                                    // report date gives +240 = 40 days after it, so the message is
                                    // set.
                                    if (dtLastCalvingDate.Value.AddDays(240) > dtpReportDate.Date.Value.Date)
                                    {
                                        sMessageBox = String.Format("Dátum posledného otelenia je {0}. Nieje dodržaná lehota medziobdobia 240 dní.", dtLastCalvingDate.Value.ToString("dd.MM.yyyy"));
                                    }
                                    break;
                                case "08":
                                    // For type 08 the warning is for the opposite case: the report
                                    // date is more than 210 days after the last calving, e.g. 250
                                    // days after.
                                    if (dtLastCalvingDate.Value.AddDays(210) < dtpReportDate.Date.Value.Date)
                                    {
                                        sMessageBox = String.Format("Dátum posledného otelenia je {0}. Nieje dodržaná lehota medziobdobia pre zmetanie 210 dní.", dtLastCalvingDate.Value.ToString("dd.MM.yyyy"));
                                    }
                                    break;
                                case "09":
                                    // For type 09 the warning applies when the report date is 210
                                    // days or less after the last calving; exactly 210 days still
                                    // warns because the comparison is >=.
                                    if (dtLastCalvingDate.Value.AddDays(210) >= dtpReportDate.Date.Value.Date)
                                    {
                                        sMessageBox = String.Format("Dátum posledného otelenia je {0}. Nieje dodržaná lehota medziobdobia pre narodenie mŕtveho telata viac ako 210 dní.", dtLastCalvingDate.Value.ToString("dd.MM.yyyy"));
                                    }
                                    break;
                                default:
                                    sMessageBox = "";
                                    break;
                            }

                            if (!string.IsNullOrEmpty(sMessageBox))
                            {
                                // Same deferral as above: while another dialog is open the
                                // interval message is not shown now and the close handler is
                                // subscribed instead.
                                if (ModalView.bIsOpened)
                                {
                                    ModalView.OnModalClosed += ModalView_ModalClosedMother;
                                }
                                else
                                {
                                    ModalView.OnModalClosed -= ModalView_ModalClosedMother;
                                    await ModalView.MessageDialogAsync(lblAnimalCode, "Info", sMessageBox);
                                }
                            }
                        }
                    }
                }
            }

            // enable save button
            btnSave.IsEnabled = true;
        }

        /// <summary>
        /// Asks the API synchronously for the animal and returns the latest bornDate among the
        /// first returned animal's children. It returns null when there are no animals or children,
        /// or when the call throws; the exception is logged and not shown.
        /// </summary>
        DateTime? getApiLastBornDate(string animalCode)
        {
            try
            {
                ApiHelper apiHelper = new ApiHelper();
                OtherAnimal og = apiHelper.GetOtherAnimals(animalCode);
                if (og != null && og.animals != null && og.animals.Count > 0 &&
                    og.animals[0].animalChilds != null && og.animals[0].animalChilds.Count > 0)
                {
                    return og.animals[0].animalChilds.Max(c => c.bornDate);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.getApiLastBornDate: " + ex.ToString(), ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Entry point for a mother code change. bForce bypasses the bSerachMotherStart gate.
        /// Errors are logged and not shown to the user.
        /// </summary>
        private async void motherCodeChanged(bool bForce, string motherCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "CreateCRHZReport.motherCodeChanged: start " + motherCode, "");
            if (bForce || !bSerachMotherStart)
            {
                try
                {
                    // validate mother 
                    bool validateMother = true;
                    string fixMessage = "";
                    string animalCode = Utils.FullFillAnimalId(motherCode, ref fixMessage);
                    if (!string.IsNullOrEmpty(fixMessage))
                    {
                        await ModalView.MessageDialogAsync(lblAnimalCode, "Info", fixMessage);
                    }

                    string reportType = "";
                    // The selected report type is looked up in dtActions by operationCode; when
                    // the sixth column of the first matching row is "1", mother validation is
                    // skipped for that type.
                    if (lstReportType.SelectedItem != null && lstReportType.SelectedIndex > -1 && dtActions != null && dtActions.Rows.Count > 0)
                    {
                        reportType = ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString();

                        Data.DataRow[] rows = dtActions.Select(String.Format("operationCode = '{0}'", reportType));
                        if (rows != null && rows.Length > 0 && rows[0].ItemArray[5].ToString() == "1")
                        {
                            validateMother = false;
                        }
                    }

                    // The normalized code is written back to the field, and
                    // validateInsertedMotherCode later checks this text for emptiness.
                    txtMotherCode.Text = animalCode;

                    // Race label, father and race filling all depend on the mother having blood
                    // race records; without them only validation can run.
                    List<BloodRace> mRace = BloodRacesDAO.getBloodRaces(animalCode);
                    if (mRace != null && mRace.Count > 0)
                    {
                        fullfillMotherRaceLabel(mRace);

                        PlisApiModel.Insem insem = PlisInsemDAO.getInsemByAnimal(animalCode);
                        // The insemination record names the bull by IBLIN and IBREG; both must be
                        // present (IBREG > 0) before the bull is looked up.
                        if (insem != null && !string.IsNullOrEmpty(insem.IBLIN) && insem.IBREG > 0)
                        {
                            PlisApiModel.Byk byk = ByciDAO.getByka(insem.IBLIN, insem.IBREG);
                            if (byk != null)
                            {
                                // The father field is overwritten unless keep-father is checked
                                // and the field already has a value.
                                if (!lstKeepFatherOnSave.IsChecked.HasValue || !lstKeepFatherOnSave.IsChecked.Value || String.IsNullOrEmpty(txtOtec.Text))
                                {
                                    txtOtec.Text = byk.USCISLO;
                                }

                                // Race slots are not refilled while bIsDoubleTapped is set, and
                                // keep-race with a non-empty first race also keeps them.
                                if (!bIsDoubleTapped)
                                { 
                                    //vyplnenie rasy
                                    if (!lstKeepRaceOnSave.IsChecked.HasValue || !lstKeepRaceOnSave.IsChecked.Value || String.IsNullOrEmpty(lstRace1.Text))
                                    { 
                                        fullfillRaces(mRace, byk);
                                    }
                                }
                            }
                        }
                    }

                    if (validateMother)
                    {
                        if (!String.IsNullOrEmpty(txtMotherCode.Text))
                        { 
                            // The call is not awaited, so it runs synchronously up to its first
                            // await; by the check below it may already have set prevMotherCode to
                            // this code.
                            validateInsertedMotherCode(animalCode);

                            // enable save button
                            if (prevMotherCode != animalCode)
                            {
                                btnSave.IsEnabled = true;
                            }
                        }        
                    }

                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.motherCodeChanged: " + ex.ToString(), ex.Message);
                }
            }
        }

        /// <summary>
        /// Builds the mother's race label as "code-blood" pairs ordered by raceOrder and joined by
        /// ", ", e.g. S with 75 and H with 25 gives "S-75, H-25". An empty list leaves the label
        /// unchanged.
        /// </summary>
        private void fullfillMotherRaceLabel(List<BloodRace> bloodRace)
        {
            if (bloodRace != null && bloodRace.Count > 0) 
            {
                List<BloodRace> orderedRaces = bloodRace.OrderBy(s => s.raceOrder).ToList();

                StringBuilder stringBuilder = new StringBuilder();
                bool bFirst = true;

                foreach (BloodRace race in orderedRaces) 
                {
                    if (!bFirst)
                    {
                        stringBuilder.Append(", ");
                    }

                    stringBuilder.Append(String.Format("{0}-{1}", race.raceCode, race.blood.ToString()));

                    bFirst = false;
                }

                string result = stringBuilder.ToString();
                if (!string.IsNullOrEmpty(result))
                { 
                    lblMotherRace.Text = result;
                }
            }
        }

        /// <summary>
        /// Works out the calf's expected race composition as half the bull's shares plus half the
        /// mother's, then fills up to four race/blood slots so that the slots add up to 100.
        /// </summary>
        private void fullfillRaces(List<BloodRace> bloodRace, PlisApiModel.Byk byk)
        {
            try
            {
                // All four slots are cleared and slots 2–4 disabled first; only slots that get a
                // share of at least minBlood are enabled again below.
                lstRace1.Text = txtBlood1.Text = lstRace2.Text = txtBlood2.Text = lstRace3.Text = txtBlood3.Text = lstRace4.Text = txtBlood4.Text = "";
                lstRace1.ItemsSource = lstRace2.ItemsSource = lstRace3.ItemsSource = lstRace4.ItemsSource = null;
                lstRace2.IsEnabled = txtBlood2.IsEnabled = lstRace3.IsEnabled = txtBlood3.IsEnabled = lstRace4.IsEnabled = txtBlood4.IsEnabled = false;

                List<string> lstRacesInList = new List<string>();
                // Each entry holds a race code, its calf share and a priority: 1 for the bull and
                // 2 for the mother, which breaks ties when sorting.
                List<BloodStruct> lstRacesWithBloodPerformance = new List<BloodStruct>();
                
                // byk
                if (!String.IsNullOrEmpty(byk.PL1))
                {
                    // The bull's PLn/KRn pairs give race code and share; each share is halved, and
                    // a bull code is added only at its first slot.
                    lstRacesInList.Add(byk.PL1);
                    lstRacesWithBloodPerformance.Add(new BloodStruct() { raceCode = byk.PL1, raceName = "", blood = (double)byk.KR1 / 2, priority = 1 });
                }
                
                if (!String.IsNullOrEmpty(byk.PL2) && !lstRacesInList.Contains(byk.PL2))
                {
                    lstRacesInList.Add(byk.PL2);
                    lstRacesWithBloodPerformance.Add(new BloodStruct() { raceCode = byk.PL2, raceName = "", blood = (double)byk.KR2 / 2, priority = 1 });
                }

                if (!String.IsNullOrEmpty(byk.PL3) && !lstRacesInList.Contains(byk.PL3))
                {
                    lstRacesInList.Add(byk.PL3);
                    lstRacesWithBloodPerformance.Add(new BloodStruct() { raceCode = byk.PL3, raceName = "", blood = (double)byk.KR3 / 2, priority = 1 });
                }

                if (!String.IsNullOrEmpty(byk.PL4) && !lstRacesInList.Contains(byk.PL4))
                {
                    lstRacesInList.Add(byk.PL4);
                    lstRacesWithBloodPerformance.Add(new BloodStruct() { raceCode = byk.PL4, raceName = "", blood = (double)byk.KR4 / 2, priority = 1 });
                }

                // A mother race already in the list has half its share added to the existing
                // entry, e.g. bull H 100 (50) plus mother H 50, S 50 gives H 75 and S 25.
                foreach (BloodRace race in bloodRace)
                {
                    if (!String.IsNullOrEmpty(race.raceCode))
                    {
                        if (!lstRacesInList.Contains(race.raceCode))
                        {
                            lstRacesInList.Add(race.raceCode);
                            lstRacesWithBloodPerformance.Add(new BloodStruct() { raceCode = race.raceCode, raceName = "", blood = race.blood / 2, priority = 2 });
                        }
                        else
                        {
                            for (int j = 0; j < lstRacesWithBloodPerformance.Count; j++)
                            {
                                if (lstRacesWithBloodPerformance[j].raceCode == race.raceCode)
                                {
                                    lstRacesWithBloodPerformance[j] = new BloodStruct() { raceCode = lstRacesWithBloodPerformance[j].raceCode, raceName = lstRacesWithBloodPerformance[j].raceName, blood = lstRacesWithBloodPerformance[j].blood + race.blood / 2, priority = lstRacesWithBloodPerformance[j].priority };
                                }
                            }
                        }
                    }
                }

                // Full race names are fetched for all collected codes; codes with no match keep an
                // empty name, so the slot shows "code - ".
                List<AnimalRacesData> lstRaces = AnimalRacesDAO.SearchAnimalRaceByCodeList(lstRacesInList, "1");

                // add full name for races
                for (int i = 0; i < lstRacesWithBloodPerformance.Count; i++)
                {
                    AnimalRacesData race = lstRaces.Find(r => r.raceCode == lstRacesWithBloodPerformance[i].raceCode);
                    if (race != null)
                    {
                        lstRacesWithBloodPerformance[i] = new BloodStruct() { raceCode = lstRacesWithBloodPerformance[i].raceCode, raceName = race.fullName, blood = lstRacesWithBloodPerformance[i].blood, priority = lstRacesWithBloodPerformance[i].priority };
                    }
                }

                // order races by blood and priority
                List<BloodStruct> orderedRacesWithBloodPerformance = lstRacesWithBloodPerformance.OrderByDescending(b => b.blood).ThenBy(p => p.priority).ToList();
                // Shares below minBlood (6) after the first are folded into slot 1 instead of
                // taking their own slot.
                double minBlood = 6;

                double actualBlood = 0;
                // Only the first four sorted entries are looked at; any later share is missing
                // from the slots until the sum correction at the end adds it to slot 1.
                for (int i = 0; i < orderedRacesWithBloodPerformance.Count; i++)
                {
                    if (i == 0)
                    {
                        // A leading race S with more than 87.5 after rounding is shown as 100 in
                        // slot 1 alone, and the loop stops; the sum check below then finds 100 and
                        // changes nothing.
                        if (orderedRacesWithBloodPerformance[i].raceCode == "S" && Math.Round(orderedRacesWithBloodPerformance[i].blood, 2) > 87.50)
                        {
                            lstRace1.Text = orderedRacesWithBloodPerformance[i].raceCode + " - " + orderedRacesWithBloodPerformance[i].raceName;
                            txtBlood1.Text = "100";
                            break;
                        }
                        else
                        {
                            lstRace1.Text = orderedRacesWithBloodPerformance[i].raceCode + " - " + orderedRacesWithBloodPerformance[i].raceName;
                            txtBlood1.Text = Math.Round(orderedRacesWithBloodPerformance[i].blood, 2).ToString();
                        }
                    }

                    if (i == 1)
                    { 
                        if (orderedRacesWithBloodPerformance[i].blood < minBlood)
                        {
                            // For the second entry the first share is still in the sorted list, so
                            // it is added directly; for later entries slot 1 may already hold a
                            // folded sum, so its text is parsed back.
                            txtBlood1.Text = Math.Round(orderedRacesWithBloodPerformance[0].blood + orderedRacesWithBloodPerformance[i].blood, 2).ToString();
                        }
                        else
                        { 
                            lstRace2.IsEnabled = txtBlood2.IsEnabled = true;
                            lstRace2.Text = orderedRacesWithBloodPerformance[i].raceCode + " - " + orderedRacesWithBloodPerformance[i].raceName;
                            txtBlood2.Text = Math.Round(orderedRacesWithBloodPerformance[i].blood, 2).ToString();
                        }
                    }

                    if (i == 2)
                    { 
                        if (orderedRacesWithBloodPerformance[i].blood < minBlood)
                        {
                            // ToString writes the current decimal separator, so
                            // fromDecimalSeparator is replaced with toDecimalSeparator before
                            // parsing; a failed parse gives 0.
                            double.TryParse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out actualBlood);
                            txtBlood1.Text = Math.Round(actualBlood + orderedRacesWithBloodPerformance[i].blood, 2).ToString();
                        }
                        else
                        {
                            lstRace3.IsEnabled = txtBlood3.IsEnabled = true;
                            lstRace3.Text = orderedRacesWithBloodPerformance[i].raceCode + " - " + orderedRacesWithBloodPerformance[i].raceName;
                            txtBlood3.Text = Math.Round(orderedRacesWithBloodPerformance[i].blood, 2).ToString();
                        }
                    }

                    if (i == 3)
                    { 
                        if (orderedRacesWithBloodPerformance[i].blood < minBlood)
                        {
                            double.TryParse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out actualBlood);
                            txtBlood1.Text = Math.Round(actualBlood + orderedRacesWithBloodPerformance[i].blood, 2).ToString();
                        }
                        else
                        {
                            lstRace4.IsEnabled = txtBlood4.IsEnabled = true;
                            lstRace4.Text = orderedRacesWithBloodPerformance[i].raceCode + " - " + orderedRacesWithBloodPerformance[i].raceName;
                            txtBlood4.Text = Math.Round(orderedRacesWithBloodPerformance[i].blood, 2).ToString();
                        }
                    }
                }

                // Each slot is parsed back, clamped at 0 and rounded to 2 places; empty slots
                // count as 0.
                double dblBlood1 = 0, dblBlood2 = 0, dblBlood3 = 0, dblBlood4 = 0;
                double.TryParse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out dblBlood1);
                if (dblBlood1 < 0)
                {
                    dblBlood1 = 0;
                }

                dblBlood1 = Math.Round(dblBlood1, 2);

                double.TryParse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out dblBlood2);
                if (dblBlood2 < 0)
                {
                    dblBlood2 = 0;
                }

                dblBlood2 = Math.Round(dblBlood2, 2);

                double.TryParse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out dblBlood3);
                if (dblBlood3 < 0)
                {
                    dblBlood3 = 0;
                }

                dblBlood3 = Math.Round(dblBlood3, 2);

                double.TryParse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out dblBlood4);
                if (dblBlood4 < 0)
                {
                    dblBlood4 = 0;
                }

                dblBlood4 = Math.Round(dblBlood4, 2);

                double dblSum = Math.Round(dblBlood1 + dblBlood2 + dblBlood3 + dblBlood4, 2);
                // Any difference from 100 is put onto slot 1, e.g. shares 50, 30, 10, 5, 5 give
                // slots 55, 30, 10 (sum 95), so slot 1 becomes 60; 33.33 ×3 gives 99.99, so slot 1
                // becomes 33.34.
                if (dblSum != 100)
                {
                    txtBlood1.Text = Math.Round(dblBlood1 - (dblSum - 100), 2).ToString();
                }
            }
            catch (Exception ex)
            {
                // On error the slots stay as far as they were filled and the error is only logged.
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.fullfillRaces: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Runs motherCodeChanged on the UI thread, since it is called from a task continuation and
        /// touches controls; bForce is false, so the bSerachMotherStart gate applies, and the text
        /// is read when the queued delegate runs.
        /// </summary>
        private void motherCodeDisp()
        {
            DispatcherQueue.TryEnqueue(delegate
            {
                motherCodeChanged(false, txtMotherCode.Text);
            });
        }

        private void txtMotherCode_LostFocus(object sender, RoutedEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "CreateCRHZReport.txtMotherCode_LostFocus: start " + txtMotherCode.Text, "");

            try
            {
                // The continuation runs on a thread-pool thread after 100 ms and hands off to the
                // dispatcher; the try covers only the scheduling, not errors raised later in the
                // continuation.
                Task.Delay(100).ContinueWith(t => motherCodeDisp());
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtMotherCode_LostFocus: " + ex.ToString(), ex.Message);
            }
        }
    }
}
