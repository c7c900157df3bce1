/*
 * Builds and maintains the parents, races and blood part of a create form. When the mother or
 * father field loses focus, their IDs are completed and both parents' blood-race records are
 * merged into up to four race codes with shares, which then pick a blood composition from the
 * combo list rebuilt by setBloodItems. Other focus handlers complete animal codes, normalise the
 * date text and look up a farm locally or through the API. The bDisableSetBloodItems flag is
 * shared state: parent lookup sets it to hold back blood-list rebuilds, focusing a race box clears
 * it, and fullfillRaces passes it with a forced rebuild. The validation helpers warn about the
 * mother and enable the race fields in order, and validateSaveData saves only after validateInputs
 * passes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using Windows.System;
using Windows.UI;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Goats;
using XAct;
using CrhzModel = winreg.Model.CRHZCreateReportData;
using DispatcherQueueHandler = Microsoft.UI.Dispatching.DispatcherQueueHandler;

namespace winreg.ViewModel
{
    partial class CreateKyCRHZViewModel : ObservableObject
    {
        /// <summary>
        /// Rebuilds InputBloodItems from the blood compositions that fit the number of filled race
        /// fields. bForce skips the bDisableSetBloodItems guard; fullfillRaces uses it so its own
        /// rebuild runs even while parent lookup holds the flag.
        /// </summary>
        private void setBloodItems(bool bForce = false)
        {
            if (!bForce && bDisableSetBloodItems)
            {
                return;
            }

            List<ComboBoxItem> input = new List<ComboBoxItem>();

            // The blank first item keeps index 0 as the no-selection entry that setBloodItem_Auto
            // falls back to when no composition matches.
            input.Add(new ComboBoxItem() { Content = "", Tag = "" });

            var fullFilledRacesCount = getFullfiledRaceCount();
            // With no race filled in, the list holds only the blank item.
            if (fullFilledRacesCount > 0)
            {
                var racesBlood = getBloodForRaces(fullFilledRacesCount);
                if (racesBlood != null && racesBlood.Count > 0)
                {
                    foreach (var d in racesBlood)
                    {
                        // PL1 is always shown, even when it is zero, and PL2 to PL4 only when
                        // positive, each with a leading space. Example: PL1 75, PL2 25, PL3 0, PL4
                        // 0 gives "75 % 25 %".
                        string sBlood = string.Format("{0}{1}{2}{3}", d.PL1.ToString() + " %",
                                                d.PL2 > 0 ? " " + d.PL2.ToString() + " %" : "",
                                                d.PL3 > 0 ? " " + d.PL3.ToString() + " %" : "",
                                                d.PL4 > 0 ? " " + d.PL4.ToString() + " %" : "");

                        // Tag carries only the code, which setBloodItem_Auto matches against;
                        // Content adds the readable shares after a dash.
                        input.Add(new ComboBoxItem() { Content = String.Format("{0} - {1}", d.CisKod, sBlood), Tag = d.CisKod });
                    }
                }
            }
            // A new list instance is assigned on every call rather than changing the previous list
            // in place.
            InputBloodItems = input;
        }

        /// <summary>
        /// Fixed list of three options tagged "1" to "3", plus a leading blank item.
        /// </summary>
        private static List<ComboBoxItem> setBearingItems()
        {
            List<ComboBoxItem> input = new List<ComboBoxItem>();
            input.Add(new ComboBoxItem() { Content = "", Tag = "" });
            input.Add(new ComboBoxItem() { Content = "1 - mlieko", Tag = "1" }); ;
            input.Add(new ComboBoxItem() { Content = "2 - mäso", Tag = "2" });
            input.Add(new ComboBoxItem() { Content = "3 - iná", Tag = "3" });
            return input;
        }

        /// <summary>
        /// Backspace in a race box clears the whole text or trims the code part, instead of
        /// deleting one character of the displayed text. Example: "AB CD" splits into "AB" and
        /// "CD", so the text becomes "A"; a single word, or text that starts with a space, clears
        /// the box.
        /// </summary>
        private void InputRaceKeyDown(object sender, KeyRoutedEventArgs e)
        {
            if ((e.Key == VirtualKey.Back) && !string.IsNullOrEmpty(((AutoSuggestBox)sender).Text))
            {
                var split = ((AutoSuggestBox)sender).Text.Split(' ');
                if (split.Length > 0)
                {
                    if (split.Length == 1 || (split.Length > 1 && string.IsNullOrEmpty(split[0])))
                    {
                        ((AutoSuggestBox)sender).Text = "";
                        return;
                    }

                    ((AutoSuggestBox)sender).Text = split[0].Substring(0, split[0].Length - 1);
                    return;
                }

                ((AutoSuggestBox)sender).Text = "";
            }
        }

        private void InputCalendarKeyDown(object sender, KeyRoutedEventArgs e)
        {
            var vir = e.Key;
            switch (vir)
            {
                case VirtualKey.Back:
                    break;
                default:
                    break;
            }
        }

        //LostFocus - Single Trigger , operáciu (transformácia 109001234 na SK109001234, a naplnenie Rasy ) vykonáme iba raz.
        private async void LostFocusmethod(object sender, RoutedEventArgs e)
        {
            System.Threading.Thread.Sleep(500);
            try
            {
                // Dispatches first on the exact control type and then on the control Name, so one
                // handler serves several fields; a control of a derived type matches neither
                // branch.
                if (sender.GetType() == typeof(TextBox))
                {
                    if (((TextBox)sender).Name == "txtAnimalCode")
                    {
                        string sOhlasenie = "";
                        // FullFillAnimalId rewrites the typed code into its completed form;
                        // whatever it writes to sOhlasenie is not used here.
                        InputAnimal = Helpers.Utils.FullFillAnimalId(InputAnimal, ref sOhlasenie);

                        if (InputData.CrhzType.HasValue)
                        {
                            // Only for the Prirastok report type, a code that already has a record
                            // in the local goat table is rejected: an error message is shown and
                            // the field is cleared so it has to be entered again.
                            if (InputData.CrhzType.Value == (int)ECRHZType.Prirastok)
                            {
                                var zvierater = GoatAnimalsDAO.getZvierataPodlaCislaGoat(InputAnimal);
                                if (zvierater != null && !string.IsNullOrEmpty(zvierater.animalCode))
                                {
                                    setMessage(CreateKyCRHZViewModel.EMessageTypes.Error, new List<string>() { string.Format("Zadané ušné číslo {0} existuje.", InputAnimal) });
                                    InputAnimal = "";
                                }
                            }
                        }
                    }
                    // The From and To codes get the same completion, without the existing-record
                    // check.
                    if (((TextBox)sender).Name == "txtAnimalCodeFrom")
                    {
                        string sOhlasenie = "";
                        InputAnimalFrom = Helpers.Utils.FullFillAnimalId(InputAnimalFrom, ref sOhlasenie);
                    }
                    if (((TextBox)sender).Name == "txtAnimalCodeTo")
                    {
                        string sOhlasenie = "";
                        InputAnimalTo = Helpers.Utils.FullFillAnimalId(InputAnimalTo, ref sOhlasenie);
                    }
                    if (((TextBox)sender).Name == "txtInputDate")
                    {
                        var split = (InputDateText ?? "").Split('.');

                        // Missing date parts fall back to today's values, so "5.3" keeps day and
                        // month from the text and takes the current year, and empty text yields
                        // today.
                        string sDay = !string.IsNullOrEmpty(InputDateText) && split.Length > 0 ? Helpers.Utils.fullfillZero(2, true, split[0]) : DateTime.Now.ToString("dd");
                        string sMonth = !string.IsNullOrEmpty(InputDateText) && split.Length > 1 ? Helpers.Utils.fullfillZero(2, true, split[1]) : DateTime.Now.ToString("MM");
                        string sYear = !string.IsNullOrEmpty(InputDateText) && split.Length > 2 ? split[2] : DateTime.Now.ToString("yyyy");

                        string sFullDate = string.Format("{0}.{1}.{2}", sDay, sMonth, sYear);

                        DateTime dTest = new DateTime();
                        // Parses with the sk-SK culture and the exact dd.MM.yyyy pattern; any
                        // combination that does not form a real date, such as day 31 in February,
                        // resets InputDate to now instead of keeping the typed text.
                        if (DateTime.TryParseExact(sFullDate, "dd.MM.yyyy", CultureInfo.GetCultureInfo("sk-SK"), DateTimeStyles.None, out dTest))
                        {
                            InputDate = dTest;
                            OnPropertyChanged("InputDate");
                        }
                        else
                        {
                            InputDate = DateTime.Now;
                            OnPropertyChanged("InputDate");
                        }
                    }
                }
                else if (sender.GetType() == typeof(AutoSuggestBox))
                {
                    if (((AutoSuggestBox)sender).Name == "txtFarmId")
                    {
                        //skusi sa najst farma v lokalnej db, alebo sa stiahne z Api
                        var f = FarmySRDAO.getFarmByCode(InputFarm.ToUpper().Trim());
                        // The API is queried only when the local lookup finds nothing; a hit is
                        // stored locally so the next lookup is answered from the database.
                        // InputFarmName is set only on this path, from the first returned farm.
                        if (f == null || string.IsNullOrEmpty(f.farmCode))
                        {
                            var helper = new ApiHelper();
                            var farmFromApi = helper.GetOtherFarmsByCode(InputFarm.ToUpper().Trim());

                            if (farmFromApi != null && farmFromApi.data != null && farmFromApi.data.Count > 0)
                            {
                                //ulozime farmu do db
                                var syncHelper = new SyncHelper();
                                syncHelper.saveFarmToDb(farmFromApi.data);

                                InputFarmName = farmFromApi.data[0].farmName;
                            }
                        }
                    }
                    if (((AutoSuggestBox)sender).Name == "txtMotherCode")
                    {
                        try
                        {
                            // Short delay, then the mother work is queued on the dispatcher. Any
                            // exception from this is caught and ignored here, so it reaches
                            // neither the outer log nor the caller.
                            await Task.Delay(100);
                            await fullFillMotherDisp();
                        }
                        catch
                        {
                        }
                    }
                    // Same flow as the mother branch, for the father field.
                    if (((AutoSuggestBox)sender).Name == "txtOtec")
                    {
                        try
                        {
                            await Task.Delay(100);
                            await fullFillFatherDisp();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the text-box and farm branches are logged with the full exception
                // text and not rethrown.
                winreg.Helpers.LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtAnimalCode_LostFocus: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Focusing any race box, meaning any AutoSuggestBox named with the lstRace prefix, turns
        /// automatic blood-list rebuilds back on after parent lookup has switched them off.
        /// </summary>
        private void GotFocusmethod(object sender, RoutedEventArgs e)
        {
            if (sender.GetType() == typeof(AutoSuggestBox))
            {
                if (((AutoSuggestBox)sender).Name.StartsWith("lstRace"))
                {
                    bDisableSetBloodItems = false;
                }
            }
        }

        /// <summary>
        /// Sets the suppression flag at once and queues fullFillMother on the dispatcher queue. The
        /// returned task is already complete, so awaiting it does not wait for the queued work.
        /// </summary>
        private Task fullFillMotherDisp()
        {
            bDisableSetBloodItems = true;
            dispatcherQueue.TryEnqueue(new DispatcherQueueHandler(() =>
            {
                fullFillMother();
            }));

            return Task.CompletedTask;
        }

        /// <summary>
        /// Father counterpart of fullFillMotherDisp, queuing fullFillFather.
        /// </summary>
        private Task fullFillFatherDisp()
        {
            bDisableSetBloodItems = true;
            dispatcherQueue.TryEnqueue(new DispatcherQueueHandler(() =>
            {
                fullFillFather();
            }));

            return Task.CompletedTask;
        }

        private void fullFillMother()
        {
            // Codes shorter than 14 characters are treated as incomplete and expanded; longer ones
            // are kept as typed. InputMatka must not be null here, because its Length is read
            // directly.
            if (InputMatka.Length < 14)
            {
                var c = "";
                var m = Helpers.Utils.FullFillAnimalId(InputMatka, ref c);
                InputMatka = m;
            }

            fullfillRaces();
        }

        private void fullFillFather()
        {
            // Same completion rule as for the mother: under 14 characters the code is expanded,
            // and InputOtec must be non-null.
            if (InputOtec.Length < 14)
            {
                var c = "";
                var o = Helpers.Utils.FullFillAnimalId(InputOtec, ref c);
                InputOtec = o;
            }

            fullfillRaces();
        }

        /// <summary>
        /// Merges the mother's and father's blood-race records into up to four race fields with
        /// shares. Each parent's share is divided by the number of parents that have records, so
        /// with both known each contributes half, and with one known that parent's shares count
        /// whole. Father records are added first with priority 1, mother records with priority 2,
        /// and a race present in both is summed.
        /// </summary>
        private void fullfillRaces()
        {
            List<Helpers.ApiModel.FarmerAnimalMovement.BloodRace> mBlood = new List<Helpers.ApiModel.FarmerAnimalMovement.BloodRace>();
            List<Helpers.ApiModel.FarmerAnimalMovement.BloodRace> fBlood = new List<Helpers.ApiModel.FarmerAnimalMovement.BloodRace>();

            if (!string.IsNullOrEmpty(InputMatka))
            {
                mBlood = BloodRacesDAO.getBloodRaces(InputMatka);
            }

            if (!string.IsNullOrEmpty(InputOtec))
            {
                fBlood = BloodRacesDAO.getBloodRaces(InputOtec);
            }

            // When neither parent has records, the race fields and the blood selection are left
            // untouched.
            if (mBlood.Count == 0 && fBlood.Count == 0)
            {
                return;
            }

            // Clears all four race fields before refilling them, so races from an earlier lookup
            // do not linger.
            InputRace4 = InputRace3 = InputRace2 = InputRace1 = "";

            // Example: father 100 of race A, mother 50 of A and 50 of B gives racesCount 2, so A =
            // 50 + 25 = 75 and B = 25.
            var racesCount = mBlood.Count > 0 && fBlood.Count > 0 ? 2 : 1;

            List<string> sRaces = new List<string>();
            List<BloodStruct> sSourceRaces = new List<BloodStruct>();

            ////vyskladame vstupy od otca
            foreach (var item in fBlood)
            {
                if (!string.IsNullOrEmpty(item.raceCode))
                {
                    // A code already seen, from either parent, is added onto the existing entry
                    // instead of being listed twice.
                    if (!sRaces.Contains(item.raceCode))
                    {
                        sRaces.Add(item.raceCode);
                        sSourceRaces.Add(new BloodStruct() { raceCode = item.raceCode, raceName = "", blood = item.blood / racesCount, priority = 1 });
                    }
                    else
                    {
                        ////ak existujú v mBlood aj v fBlood tak vypočíta hodnotu

                        for (int i = 0; i < sSourceRaces.Count; i++)
                        {
                            if (sSourceRaces[i].raceCode == item.raceCode)
                            {
                                // The entry is replaced by a new BloodStruct carrying the summed
                                // share and the name and priority from when the race was first
                                // seen.
                                sSourceRaces[i] = new BloodStruct() { raceCode = sSourceRaces[i].raceCode, raceName = sSourceRaces[i].raceName, blood = sSourceRaces[i].blood + (item.blood / racesCount), priority = sSourceRaces[i].priority };
                            }
                        }
                    }
                }
            }

            ////vyskladame vstupy od mamy
            foreach (var item in mBlood)
            {
                if (!string.IsNullOrEmpty(item.raceCode))
                {
                    if (!sRaces.Contains(item.raceCode))
                    {
                        sRaces.Add(item.raceCode);
                        sSourceRaces.Add(new BloodStruct() { raceCode = item.raceCode, raceName = "", blood = item.blood / racesCount, priority = 2 });
                    }
                    else
                    {
                        ////ak existujú v mBlood aj v fBlood tak vypočíta hodnotu

                        for (int i = 0; i < sSourceRaces.Count; i++)
                        {
                            if (sSourceRaces[i].raceCode == item.raceCode)
                            {
                                sSourceRaces[i] = new BloodStruct() { raceCode = sSourceRaces[i].raceCode, raceName = sSourceRaces[i].raceName, blood = sSourceRaces[i].blood + (item.blood / racesCount), priority = sSourceRaces[i].priority };
                            }
                        }
                    }
                }
            }

            // Sorts by share, largest first; on a tie the father's race (priority 1) comes first.
            // Example: A 50 from the father and B 50 from the mother puts A into InputRace1.
            var lRaces = sSourceRaces.OrderByDescending<BloodStruct, double>(b => b.blood).ThenBy<BloodStruct, int>(p => p.priority).ToList();

            ////PL1, PL2, PL3, PL4
            double PL1, PL2, PL3, PL4;
            PL4 = PL3 = PL2 = PL1 = 0;

            int iCount = 0;
            for (int i = 0; i < lRaces.Count; i++)
            {
                // Index 0 always fills race 1. For indexes 1 to 3, a share under 3.5 gets no field
                // of its own and is added to PL1, and from index 4 on every share goes to PL1.
                // Because the list is sorted, once one share is under 3.5 all later ones are too,
                // so the filled fields stay contiguous. Example: 60, 30, 8, 2 gives PL1 62, PL2
                // 30, PL3 8 and iCount 3.
                if (i == 0)
                {
                    iCount = 1;
                    PL1 = Math.Round(lRaces[i].blood, 2);
                    if (InputRace1 != lRaces[i].raceCode)
                    {
                        InputRace1 = lRaces[i].raceCode;
                    }
                }
                if (i == 1)
                {
                    if (lRaces[i].blood < 3.5)
                    {
                        PL1 = Math.Round(lRaces[0].blood + lRaces[i].blood, 2);
                    }
                    else
                    {
                        iCount = 2;
                        PL2 = Math.Round(lRaces[i].blood, 2);
                        if (InputRace2 != lRaces[i].raceCode)
                        {
                            InputRace2 = lRaces[i].raceCode;
                        }
                    }
                }
                if (i == 2)
                {
                    if (lRaces[i].blood < 3.5)
                    {
                        PL1 = Math.Round(PL1 + lRaces[i].blood, 2);
                    }
                    else
                    {
                        iCount = 3;
                        PL3 = Math.Round(lRaces[i].blood, 2);
                        if (InputRace3 != lRaces[i].raceCode)
                        {
                            InputRace3 = lRaces[i].raceCode;
                        }
                    }
                }
                if (i == 3)
                {
                    if (lRaces[i].blood < 3.5)
                    {
                        PL1 = Math.Round(PL1 + lRaces[i].blood, 2);
                    }
                    else
                    {
                        iCount = 4;
                        PL4 = Math.Round(lRaces[i].blood, 2);
                        if (InputRace4 != lRaces[i].raceCode)
                        {
                            InputRace4 = lRaces[i].raceCode;
                        }
                    }
                }
                if (i > 3)
                {
                    PL1 = Math.Round(PL1 + lRaces[i].blood, 2);
                }
            }

            System.Threading.Thread.Sleep(100);

            // The forced rebuild makes the list reflect the race fields just written, even though
            // the suppression flag is still set. The best match is then chosen, with iCount as the
            // number of filled races.
            setBloodItems(true);
            if (InputBloodItems != null && InputBloodItems.Count > 0)
            {
                setBloodItem_Auto(iCount, PL1, PL2, PL3, PL4);
            }
        }

        /// <summary>
        /// Snaps the computed shares onto a fixed set of combinations and selects the matching list
        /// item. PL1 is rounded to the nearest value in pracadni, and depending on that value and
        /// on which other shares are non-zero, PL2 to PL4 are replaced by fixed values. Example:
        /// 80, 20, 0, 0 snaps PL1 to 75, and with no third race PL2 becomes 25. If no composition
        /// matches exactly, the blank item at index 0 is selected.
        /// </summary>
        private void setBloodItem_Auto(int fullfiledRacesCount, double iRace1, double iRace2, double iRace3, double iRace4)
        {
            var pracadni = new List<double> { 100, 87.5, 75, 62.5, 50, 75, 62.5, 50, 50, 37.5, 62.5, 50, 37.5, 37.5, 25 };
            // On a tie, First keeps the earlier list entry: 81.25 is 6.25 from both 87.5 and 75,
            // and 87.5 wins because it comes first.
            double closestP1 = pracadni.OrderBy(x => Math.Abs(x - iRace1)).First();

            if (closestP1 == 100)
            {
                iRace2 = iRace4 = iRace3 = 0;
            }

            if (closestP1 == 87.5)
            {
                iRace2 = 12.5;
                iRace4 = iRace3 = 0;
            }

            if (closestP1 == 75)
            {
                if (iRace3 > 0)
                {
                    iRace2 = iRace3 = 12.5;
                }
                else
                {
                    iRace2 = 25;
                    iRace4 = iRace3 = 0;
                }
            }

            if (closestP1 == 62.5)
            {
                if (iRace3 > 0)
                {
                    if (iRace4 > 0)
                    {
                        iRace2 = iRace3 = iRace4 = 12.5;
                    }
                    else
                    {
                        iRace2 = 25;
                        iRace3 = 12.5; iRace4 = 0;
                    }
                }
                else
                {
                    iRace2 = 37.5;
                    iRace4 = iRace3 = 0;
                }
            }

            if (closestP1 == 50)
            {
                if (iRace3 > 0)
                {
                    if (iRace4 > 0)
                    {
                        iRace2 = 25;
                        iRace3 = iRace4 = 12.5;
                    }
                    else
                    {
                        // Exact equality of the rounded PL2 and PL3 decides between an even 25 and
                        // 25 split and a 37.5 and 12.5 split.
                        if (iRace2 == iRace3)
                        {
                            iRace2 = iRace3 = 25;
                            iRace4 = 0;
                        }
                        else
                        {
                            iRace2 = 37.5;
                            iRace3 = 12.5; iRace4 = 0;
                        }

                    }
                }
                else
                {
                    iRace2 = 50;
                    iRace4 = iRace3 = 0;
                }
            }

            if (closestP1 == 37.5)
            {
                if (iRace4 > 0)
                {
                    if (iRace2 == iRace3)
                    {
                        iRace2 = iRace3 = 25;
                        iRace4 = 12.5;
                    }
                    else
                    {
                        iRace2 = 37.5;
                        iRace3 = iRace4 = 12.5;
                    }
                }
                else
                {
                    iRace2 = 37.5;
                    iRace3 = 25; iRace4 = 0;
                }
            }

            if (closestP1 == 25)
            {
                iRace2 = iRace3 = iRace4 = 25;
            }

            var aBloodValues = getBloodForRaces(fullfiledRacesCount);
            // The values compared are the fixed values assigned above, so a match needs the stored
            // composition for this race count to hold exactly those numbers.
            var findBlood = aBloodValues.Find(f => f.PL1 == closestP1 && f.PL2 == iRace2 && f.PL3 == iRace3 && f.PL4 == iRace4);

            if (findBlood != null && !string.IsNullOrEmpty(findBlood.CisKod))
            {
                // The item is found by comparing each item's Tag text with the matched code.
                var isSource = InputBloodItems.Find(k => k.Tag.ToString() == findBlood.CisKod);
                if (isSource != null && InputBloodSelected != isSource)
                {
                    InputBloodSelected = isSource;
                    return;
                }
            }

            InputBloodSelected = InputBloodItems[0];
        }

        /// <summary>
        /// Only warns and never blocks. A mother with no local record on this farm, or one recorded
        /// as male, ends the checks with a single warning; otherwise the interval and sibling-date
        /// findings are collected and shown together.
        /// </summary>
        private void validateMother()
        {
            var resultFilter = FarmAnimalDAO.getFarmAnimalByIdAndFarm(InputMatka, winreg.Helpers.DAO.AppDataDAO.Instance.farmId.ToString());
            if (resultFilter == null)
            {
                setMessage(CreateKyCRHZViewModel.EMessageTypes.Warning, new List<string>() { "Zadané ušné číslo sa nenachádza na chove." });
                return;
            }

            if (resultFilter.sex == "samec")
            {
                setMessage(CreateKyCRHZViewModel.EMessageTypes.Warning, new List<string>() { "Zadané ušné číslo je býk." });
                return;
            }

            List<string> lMessages = new List<string>();

            var LastBornDate = FarmAnimalDAO.getFarmLastBornDate(InputMatka);
            if (LastBornDate.HasValue)
            {
                // InputTypeSelected must be a ComboBoxItem here, because its Tag is read through a
                // direct cast.
                var mType = ((ComboBoxItem)InputTypeSelected).Tag.ToString();
                // Only for type tags "91" and "92", the last birth must be at least 150 days
                // before InputDate. Example: a last birth 100 days earlier adds the warning, while
                // exactly 150 days does not.
                if (mType == "91" || mType == "92")
                {
                    if (LastBornDate.Value.AddDays(150) > InputDate.Date)
                    {
                        lMessages.Add(String.Format("Dátum posledného otelenia je {0}. Nieje dodržaná lehota medziobdobia 150 dní.", LastBornDate.Value.ToString("dd.MM.yyyy")));
                    }
                }
            }

            // Other animals recorded with this mother, apart from the one being entered, are
            // expected to share InputDate as their event date; each one that differs is listed
            // once in a single warning.
            var found = GoatAnimalsDAO.getZvierataPodlaMatky(InputMatka);
            if (found.Count > 0)
            {
                var e = found.Filter(f => f.animalCode != this.InputAnimal).ToList();
                if (e.Count > 0)
                {
                    // datumUdalosti is read through Value, so every sibling record is expected to
                    // carry a date.
                    if (e.Any(a => a.datumUdalosti.Value != DateOnly.FromDateTime(InputDate)))
                    {
                        List<string> dvojicky = new List<string>();

                        e.ForEach(a =>
                        {
                            if (!dvojicky.Contains(a.animalCode))
                            {
                                if (a.datumUdalosti.Value != DateOnly.FromDateTime(InputDate))
                                {
                                    dvojicky.Add(a.animalCode + " : " + a.datumUdalosti.ToString());
                                }
                            }
                        });

                        lMessages.Add($"Dátum narodenia dvojičiek {String.Join(", ", dvojicky.ToArray())}. Sa nezhoduje so zadaným dátumom {InputDate.ToString("dd.MM.yyyy")}.");
                    }
                }
            }
            if (lMessages.Count > 0)
            {
                setMessage(CreateKyCRHZViewModel.EMessageTypes.Warning, lMessages);
            }
        }

        /// <summary>
        /// Enables race fields 2 to 4 only when the field just before each one has a value, using
        /// reflection on the names InputRace{i} and InputsRace{i+1}Enabled. Example: i = 3 reads
        /// InputRace3 and sets InputsRace4Enabled. A name that this type lacks is skipped without
        /// error.
        /// </summary>
        private void enableDisableRace()
        {
            var s = new List<string>();
            for (int i = 3; i > 0; i--)
            {
                var t = "InputRace" + i.ToString();
                var d = String.Format("InputsRace{0}Enabled", (i + 1).ToString());

                PropertyInfo propertyInfo1 = this.GetType().GetProperty(t);
                PropertyInfo propertyInfo2 = this.GetType().GetProperty(d);

                if (propertyInfo1 != null && propertyInfo2 != null)
                {
                    var v = propertyInfo1.GetValue(this);
                    if (v != null && !string.IsNullOrEmpty(v.ToString()))
                    {
                        propertyInfo2.SetValue(this, true, null);
                    }
                    else
                    {
                        propertyInfo2.SetValue(this, false, null);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the race codes already entered in the other race fields so the box named by
        /// sourceInput can leave them out. sourceInput is compared with the control names lstRace1
        /// to lstRace4, so that box's own value is skipped, and each other value contributes only
        /// its first word.
        /// </summary>
        private string[] getExcludedRaces(string sourceInput)
        {
            List<string> lExec = new List<string>();
            for (int i = 1; i <= 4; i++)
            {
                var t = "InputRace" + i.ToString();
                var d = "lstRace" + i.ToString();

                if (d != sourceInput)
                {
                    PropertyInfo propertyInfo1 = this.GetType().GetProperty(t);
                    if (propertyInfo1 != null)
                    {
                        var v = propertyInfo1.GetValue(this);
                        if (v != null && !string.IsNullOrEmpty(v.ToString()))
                        {
                            var exec = getExcludedRace(v.ToString());
                            if (!string.IsNullOrEmpty(exec))
                            {
                                lExec.Add(exec);
                            }
                        }
                    }
                }
            }
            return lExec.ToArray();
        }

        /// <summary>
        /// Returns the first space-separated word, trimmed, or null for empty input. Example: "AB
        /// Name" gives "AB", while " AB" gives null because the part before the first space is
        /// empty.
        /// </summary>
        private string getExcludedRace(string inputVaue)
        {
            if (!string.IsNullOrEmpty(inputVaue))
            {
                var split = inputVaue.Split(' ');
                if (split.Length > 0)
                {
                    if (!string.IsNullOrEmpty(split[0].Trim()))
                        return split[0].Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// Saves with the true flag only when validateInputs(true) passes. Exceptions are logged,
        /// and MoveToAnimalCode runs in every case, whether validation fails, the save succeeds or
        /// it throws.
        /// </summary>
        private async Task validateSaveData()
        {
            try
            {
                if (validateInputs(true))
                {
                    await saveData(true);
                }
            }
            catch (Exception ex)
            {
                winreg.Helpers.LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.validateSaveData: " + ex.ToString(), ex.Message);
            }
            finally
            {
                MoveToAnimalCode();
            }
        }

        /// <summary>
        /// Parameterless overload that forwards false to saveData(bool).
        /// </summary>
        private async Task saveData() => await saveData(false);
    }
}
