/*
 * Fills the race and blood-share inputs of a sheep registration form from the parents' records,
 * checks the mother's data, and handles the focus and key events of the form's fields. When a
 * parent field loses focus, its id is completed on the dispatcher queue. The two parents' race
 * shares are then merged into up to four race slots, the blood combo list is rebuilt for that slot
 * count, and an entry is picked by snapping the shares to fixed steps. bDisableSetBloodItems is
 * set while this automatic fill runs, so unforced rebuilds of the blood list return early, and
 * focusing a race box clears it again. Other methods complete animal ids and the typed date, look
 * up farm codes, switch race slots on as earlier ones fill, and validate before saving.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Hosting;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using winreg.Model;
using winreg.Model.Sheeps;
using Windows.Storage;
using Windows.System;
using winreg.Helpers;
using winreg.Helpers.DAO;
using Windows.Graphics.DirectX;
using static winreg.Helpers.ApiModel.FarmerAnimalMovement;
using winreg.Helpers.ApiModel;
using XAct;

namespace winreg.ViewModel
{
    internal partial class CreateOvCRHZViewModel : ObservableObject
    {
        /// <summary>
        /// Counts the race slots whose getRaceCode result is non-empty, wherever they sit. For
        /// example, slots 1 and 3 filled with slots 2 and 4 empty gives 2. With all four empty the
        /// result is 0.
        /// </summary>
        private int getFullfiledRaceCount()
        {
            int iReturn = 0;
            string race1 = getRaceCode(InputRace1);
            string race2 = getRaceCode(InputRace2);
            string race3 = getRaceCode(InputRace3);
            string race4 = getRaceCode(InputRace4);

            if (!(string.IsNullOrEmpty(race1) && string.IsNullOrEmpty(race2) && string.IsNullOrEmpty(race3) && string.IsNullOrEmpty(race4)))
            {
                if (!string.IsNullOrEmpty(race1))
                {
                    iReturn++;
                }
                if (!string.IsNullOrEmpty(race2))
                {
                    iReturn++;
                }
                if (!string.IsNullOrEmpty(race3))
                {
                    iReturn++;
                }
                if (!string.IsNullOrEmpty(race4))
                {
                    iReturn++;
                }
            }

            return iReturn;
        }

        /// <summary>
        /// Picks the blood-share rows whose number of nonzero share columns matches the count of
        /// filled race slots. Count 1 keeps rows with PL2 == 0, and count 2 keeps rows with PL2
        /// &gt; 0 and PL3 == 0. Count 0, a count above 4, or an empty table returns an empty list,
        /// not null.
        /// </summary>
        private List<SheepBlood> getBloodForRaces(int fullfiledRacesCount)
        {
            List<SheepBlood> bloods = new List<SheepBlood>();

            // Any count outside 1..4 leaves bloods as the empty list created above.
            if (fullfiledRacesCount > 0)
            {
                List<SheepBlood> codeBLood = AnimalRacesDAO.getAllSheepBlood();
                if (codeBLood != null && codeBLood.Count > 0)
                {
                    if (fullfiledRacesCount == 1)
                    {
                        bloods = codeBLood.Filter(b => b.PL2 == 0).ToList();
                    }
                    if (fullfiledRacesCount == 2)
                    {
                        bloods = codeBLood.Filter(b => (b.PL2 > 0) && (b.PL3 == 0)).ToList();
                    }
                    if (fullfiledRacesCount == 3)
                    {
                        bloods = codeBLood.Filter(b => (b.PL3 > 0) && (b.PL4 == 0)).ToList();
                    }
                    if (fullfiledRacesCount == 4)
                    {
                        bloods = codeBLood.Filter(b => (b.PL4 > 0)).ToList();
                    }
                }
            }
            return bloods;
        }
        /// <summary>
        /// The unforced overload, used for ordinary race edits; it does nothing while
        /// bDisableSetBloodItems is set.
        /// </summary>
        private void setBloodItems()
        {
            setBloodItems(false);
        }
        /// <summary>
        /// Rebuilds InputBloodItems from the rows matching the current number of filled race slots.
        /// bForce = true rebuilds even while the automatic parent fill has the flag set, which is
        /// how fullfillRaces refreshes the list after writing the race slots.
        /// </summary>
        private void setBloodItems(bool bForce)
        {
            if (!bForce && bDisableSetBloodItems) return;

            List<ComboBoxItem> iBloodItems = new List<ComboBoxItem>();

            // The empty first item keeps the list non-empty and serves as the "no selection" entry
            // that setBloodItem_Auto falls back to at index 0.
            iBloodItems.Add(new ComboBoxItem()
            {
                Content = "",
                Tag = ""
            });
            int fullfiledRacesCount = getFullfiledRaceCount();
            if (fullfiledRacesCount > 0)
            {
                List<SheepBlood> lstBlood = getBloodForRaces(fullfiledRacesCount);
                if (lstBlood != null && lstBlood.Count > 0)
                {
                    foreach (SheepBlood blood in lstBlood)
                    {
                        // Only nonzero shares after the first are shown. For example, PL1 = 75,
                        // PL2 = 25, PL3 = PL4 = 0 gives "75 % 25 %", so the item reads "CisKod -
                        // 75 % 25 %".
                        var bloodValue = string.Format("{0}{1}{2}{3}",
                            blood.PL1.ToString() + " %",
                            blood.PL2 > 0 ? " " + blood.PL2.ToString() + " %" : "",
                            blood.PL3 > 0 ? " " + blood.PL3.ToString() + " %" : "",
                            blood.PL4 > 0 ? " " + blood.PL4.ToString() + " %" : "");

                        // Tag holds CisKod so setBloodItem_Auto can find the item for a matched
                        // row by comparing tags.
                        iBloodItems.Add(new ComboBoxItem()
                        {
                            Content = string.Format("{0} - {1}", blood.CisKod, bloodValue),
                            Tag = blood.CisKod
                        });
                    }
                }
            }
            InputBloodItems = iBloodItems;
        }

        /// <summary>
        /// Builds the fixed bearing choice list: an empty entry first, then codes 1 to 3. Each
        /// item's Tag is the code string alone, without its label text.
        /// </summary>
        private static List<ComboBoxItem> setBearingItems()
        {
            List<ComboBoxItem> iBearingItems = new List<ComboBoxItem>();

            iBearingItems.Add(new ComboBoxItem()
            {
                Content = "",
                Tag = ""
            });
            iBearingItems.Add(new ComboBoxItem()
            {
                Content = "1 - mlieko",
                Tag = "1"
            });
            iBearingItems.Add(new ComboBoxItem()
            {
                Content = "2 - mäso",
                Tag = "2"
            });
            iBearingItems.Add(new ComboBoxItem()
            {
                Content = "3 - iná",
                Tag = "3"
            });

            return iBearingItems;
        }

        /// <summary>
        /// On Backspace in a race box, the code-and-name text is trimmed rather than edited
        /// character by character. Text without a space, or text starting with a space, is cleared
        /// entirely. Otherwise only the first token minus its last character is kept, so "ABC Name"
        /// becomes "AB".
        /// </summary>
        void InputRaceKeyDown(object sender, KeyRoutedEventArgs e)
        {
            if (e.Key == VirtualKey.Back)
            {
                if (!string.IsNullOrEmpty(((AutoSuggestBox)sender).Text))
                {
                    string[] values = ((AutoSuggestBox)sender).Text.Split(' ');
                    if (values.Length != 0)
                    {
                        if (values.Length == 1 || (values.Length > 1 && string.IsNullOrEmpty(values[0])))
                        {
                            ((AutoSuggestBox)sender).Text = "";
                        }
                        else
                        {
                            ((AutoSuggestBox)sender).Text = values[0].Substring(0, values[0].Length - 1);
                        }
                    }
                    else
                    {
                        ((AutoSuggestBox)sender).Text = "";
                    }
                }
            }
        }

        void InputCalendarKeyDown(object sender, KeyRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Handles lost focus for several fields by checking the sender's type and Name; a field
        /// whose Name matches no branch is left alone. Exceptions from the TextBox branches and the
        /// farm lookup are logged by the outer catch. The parent branches have their own empty
        /// catch, so their exceptions never reach that log.
        /// </summary>
        private async void LostFocusmethod(object sender, RoutedEventArgs e)
        {
            System.Threading.Thread.Sleep(500);
            try
            {
                if (sender.GetType() == typeof(TextBox))
                {
                    if (((TextBox)sender).Name == "txtAnimalCode")
                    {
                        string errorValidationString = "";
                        // The completed id replaces what the user typed, whatever
                        // Utils.FullFillAnimalId reports in errorValidationString.
                        string fullfilledInputAnimal = Utils.FullFillAnimalId(InputAnimal, ref errorValidationString);
                        InputAnimal = fullfilledInputAnimal;
                        // Only for the Prirastok record type, an id that already exists as a sheep
                        // is rejected: an error message is shown and the field is emptied.
                        if (this.InputData.CrhzType.HasValue && this.InputData.CrhzType.Value == (int)ECRHZType.Prirastok)
                        {
                            SheepAnimal animal = SheepAnimalsDAO.getZvierataPodlaCislaSheep(fullfilledInputAnimal);
                            if (animal != null && !string.IsNullOrEmpty(animal.animalCode))
                            {
                                setMessage(EMessageTypes.Error, new List<string>() { string.Format("Zadané ušné číslo {0} existuje.", InputAnimal) });
                                InputAnimal = "";
                            }
                        }
                    }
                    if (((TextBox)sender).Name == "txtAnimalCodeFrom")
                    {
                        string errorValidationString = "";
                        string fullfilledInputAnimal = Utils.FullFillAnimalId(InputAnimalFrom, ref errorValidationString);
                        InputAnimalFrom = fullfilledInputAnimal;
                    }
                    if (((TextBox)sender).Name == "txtAnimalCodeTo")
                    {
                        string errorValidationString = "";
                        string fullfilledInputAnimal = Utils.FullFillAnimalId(InputAnimalTo, ref errorValidationString);
                        InputAnimalTo = fullfilledInputAnimal;
                    }
                    // Each missing part of a typed "d.M.yyyy" date is taken from today. For
                    // example, "5.3" keeps day 5 and month 3 and adds the current year. Day and
                    // month go through Utils.fullfillZero with length 2, while the year part is
                    // used as typed.
                    if (((TextBox)sender).Name == "txtInputDate")
                    {
                        string[] dateParts = InputDateText.Split('.');
                        string day = string.IsNullOrEmpty(InputDateText) ? DateTime.Now.ToString("dd") : (dateParts.Length > 0 ? Utils.fullfillZero(2, true, dateParts[0]) : DateTime.Now.ToString("dd"));
                        string month = string.IsNullOrEmpty(InputDateText) ? DateTime.Now.ToString("MM") : (dateParts.Length > 1 ? Utils.fullfillZero(2, true, dateParts[1]) : DateTime.Now.ToString("MM"));
                        string year = string.IsNullOrEmpty(InputDateText) ? DateTime.Now.ToString("yyyy") : (dateParts.Length > 2 ? dateParts[2] : DateTime.Now.ToString("yyyy"));

                        string preparedDateString = string.Format("{0}.{1}.{2}", day, month, year);
                        DateTime parsedDate;
                        // Exact parsing with "dd.MM.yyyy" under sk-SK. A string that is not a real
                        // date, such as "31.02.2024", fails and falls back to DateTime.Now, which
                        // also carries the current time of day.
                        if (DateTime.TryParseExact(preparedDateString, "dd.MM.yyyy", System.Globalization.CultureInfo.GetCultureInfo("sk-SK"), System.Globalization.DateTimeStyles.None, out parsedDate))
                        {
                            InputDate = parsedDate;
                            this.OnPropertyChanged(nameof(InputDate));
                        }
                        else
                        {
                            InputDate = DateTime.Now;
                            this.OnPropertyChanged(nameof(InputDate));
                        }
                    }
                }
                else if (sender.GetType() == typeof(AutoSuggestBox))
                {
                    if (((AutoSuggestBox)sender).Name == "txtFarmId")
                    {
                        // The farm code is upper-cased and trimmed before lookup. A null InputFarm
                        // throws here, and the exception ends in the outer log.
                        FarmaSR farm = FarmySRDAO.getFarmByCode(InputFarm.ToUpper().Trim());
                        // When the farm is not in the local table, it is fetched through the API.
                        // Every returned record is stored locally, and the first one supplies
                        // InputFarmName. A farm found locally leaves InputFarmName unchanged here.
                        if (farm == null || string.IsNullOrEmpty(farm.farmCode))
                        {
                            ApiHelper apiHelper = new ApiHelper();
                            OtherFarms otherFarms = apiHelper.GetOtherFarmsByCode(InputFarm.ToUpper().Trim());
                            if (otherFarms != null && otherFarms.data != null && otherFarms.data.Count > 0)
                            {
                                SyncHelper sync = new SyncHelper();
                                sync.saveFarmToDb(otherFarms.data);
                                InputFarmName = otherFarms.data[0].farmName;
                            }
                        }
                    }

                    if (((AutoSuggestBox)sender).Name == "txtMotherCode")
                    {
                        try
                        {
                            // The short delay lets the bound value settle before
                            // fullFillMotherDisp queues the fill on the UI thread.
                            await Task.Delay(100);
                            await fullFillMotherDisp();
                        }
                        catch
                        {
                        }
                    }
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
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtAnimalCode_LostFocus: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Focusing any control whose Name starts with "lstRace" clears the flag set by the
        /// automatic parent fill. After that, manual race edits can rebuild the blood list through
        /// the unforced setBloodItems again.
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
        /// Sets the flag before queueing, so unforced setBloodItems calls return early while
        /// fullfillRaces rewrites the race slots. The returned task is already complete, so the
        /// awaiting caller does not wait for the queued fill to run.
        /// </summary>
        private Task fullFillMotherDisp()
        {
            bDisableSetBloodItems = true;
            // Enqueue the update on the UI thread
            dispatcherQueue.TryEnqueue(() => fullFillMother());
            return Task.CompletedTask;
        }

        /// <summary>
        /// Same sequence as fullFillMotherDisp, but for the InputOtec field.
        /// </summary>
        private Task fullFillFatherDisp()
        {
            bDisableSetBloodItems = true;
            // Enqueue the update on the UI thread
            dispatcherQueue.TryEnqueue(() => fullFillFather());
            return Task.CompletedTask;
        }

        /// <summary>
        /// Ids shorter than 14 characters are passed through Utils.FullFillAnimalId, and longer
        /// ones are kept as typed. Races are then recomputed from both parents, not only from
        /// InputMatka.
        /// </summary>
        private void fullFillMother()
        {
            if (this.InputMatka.Length < 14)
            {
                string error = "";
                this.InputMatka = Utils.FullFillAnimalId(this.InputMatka, ref error);
            }
            fullfillRaces();
        }
        private void fullFillFather()
        {
            if (this.InputOtec.Length < 14)
            {
                string error = "";
                this.InputOtec = Utils.FullFillAnimalId(this.InputOtec, ref error);
            }
            fullfillRaces();
        }

        /// <summary>
        /// Derives the lamb's races from the parents' BloodRace rows and writes them into
        /// InputRace1..4. The largest shares go first, shares below 3.5 are folded into the first
        /// slot's value, and the blood list is rebuilt and auto-selected afterwards. When neither
        /// parent has rows, it returns early and the existing race inputs stay untouched.
        /// </summary>
        private void fullfillRaces()
        {
            List<BloodRace> matkaRaces = new List<BloodRace>();
            List<BloodRace> otecRaces = new List<BloodRace>();
            if (!string.IsNullOrEmpty(InputMatka))
            {
                matkaRaces = BloodRacesDAO.getBloodRaces(InputMatka);
            }
            if (!string.IsNullOrEmpty(InputOtec))
            {
                otecRaces = BloodRacesDAO.getBloodRaces(InputOtec);
            }

            if (matkaRaces.Count == 0 && otecRaces.Count == 0)
                return;

            InputRace1 = InputRace2 = InputRace3 = InputRace4 = "";
            // Each parent contributes half only when both have data. With a single known parent,
            // that parent's shares are used whole.
            int dividor = (matkaRaces.Count > 0 && otecRaces.Count > 0) ? 2 : 1;
            List<string> uniqueRaces = new List<string>();
            List<BloodStruct> genetikaStruct = new List<BloodStruct>();
            // Father rows are added first with priority 1 and mother rows with priority 2; a code
            // seen again adds its halved share to the existing entry. Example: father A 100 and
            // mother A 50, B 50 with dividor 2 give A = 50 + 25 = 75 and B = 25.
            foreach (var race in otecRaces)
            {
                if (string.IsNullOrEmpty(race.raceCode)) continue;
                if (!uniqueRaces.Contains(race.raceCode))
                {
                    uniqueRaces.Add(race.raceCode);
                    genetikaStruct.Add(new BloodStruct()
                    {
                        raceCode = race.raceCode,
                        raceName = "",
                        blood = race.blood / dividor,
                        priority = 1
                    });
                }
                else
                {
                    for (int i = 0; i < genetikaStruct.Count; i++)
                    {
                        if (genetikaStruct[i].raceCode == race.raceCode)
                        {
                            // The entry is replaced by a new BloodStruct holding the summed share,
                            // with its code, name and priority unchanged.
                            genetikaStruct[i] = new BloodStruct()
                            {
                                raceCode = genetikaStruct[i].raceCode,
                                raceName = genetikaStruct[i].raceName,
                                blood = genetikaStruct[i].blood + race.blood / dividor,
                                priority = genetikaStruct[i].priority
                            };
                        }
                    }
                }
            }
            foreach (var race in matkaRaces)
            {
                if (string.IsNullOrEmpty(race.raceCode)) continue;
                if (!uniqueRaces.Contains(race.raceCode))
                {
                    uniqueRaces.Add(race.raceCode);
                    genetikaStruct.Add(new BloodStruct()
                    {
                        raceCode = race.raceCode,
                        raceName = "",
                        blood = race.blood / dividor,
                        priority = 2
                    });
                }
                else
                {
                    for (int i = 0; i < genetikaStruct.Count; i++)
                    {
                        if (genetikaStruct[i].raceCode == race.raceCode)
                        {
                            genetikaStruct[i] = new BloodStruct()
                            {
                                raceCode = genetikaStruct[i].raceCode,
                                raceName = genetikaStruct[i].raceName,
                                blood = genetikaStruct[i].blood + race.blood / dividor,
                                priority = genetikaStruct[i].priority
                            };
                        }
                    }
                }
            }
            // Sorted by share, largest first. On equal shares the lower priority number wins, so
            // the father's race comes before the mother's.
            var defGenetika = genetikaStruct.OrderByDescending(b => b.blood).ThenBy(p => p.priority).ToList();
            // iRace1 ends as the number of filled race slots, and iRace1value as the first slot's
            // share plus all folded shares.
            int iRace1 = 0;
            double iRace1value = 0;
            double iRace2value = 0;
            double iRace3value = 0;
            double iRace4value = 0;
            // Slots 2 to 4 are disabled here and re-enabled only when a share fills them.
            InputsRace2Enabled = InputsRace3Enabled = InputsRace4Enabled = false;
            for (int i = 0; i < defGenetika.Count; i++)
            {
                if (i == 0)
                {
                    iRace1 = 1;
                    iRace1value = Math.Round(defGenetika[i].blood, 2);
                    if (InputRace1 != defGenetika[i].raceCode)
                        InputRace1 = defGenetika[i].raceCode;
                }

                // The list is sorted descending, so once a share is below 3.5 every later one is
                // too. The filled slots are therefore always contiguous from slot 1. In the
                // example, B at 25 fills slot 2 and makes iRace1 = 2.
                if (i == 1)
                {
                    if (defGenetika[i].blood < 3.5)
                    {
                        iRace1value = Math.Round(defGenetika[0].blood + defGenetika[i].blood, 2);
                    }
                    else
                    {
                        InputsRace2Enabled = true;
                        iRace1 = 2;
                        iRace2value = Math.Round(defGenetika[i].blood, 2);
                        if (InputRace2 != defGenetika[i].raceCode)
                            InputRace2 = defGenetika[i].raceCode;
                    }
                }
                if (i == 2)
                {
                    if (defGenetika[i].blood < 3.5)
                    {
                        iRace1value = Math.Round(iRace1value + defGenetika[i].blood, 2);
                    }
                    else
                    {
                        InputsRace3Enabled = true;
                        iRace1 = 3;
                        iRace3value = Math.Round(defGenetika[i].blood, 2);
                        if (InputRace3 != defGenetika[i].raceCode)
                            InputRace3 = defGenetika[i].raceCode;
                    }
                }
                if (i == 3)
                {
                    if (defGenetika[i].blood < 3.5)
                    {
                        iRace1value = Math.Round(iRace1value + defGenetika[i].blood, 2);
                    }
                    else
                    {
                        InputsRace4Enabled = true;
                        iRace1 = 4;
                        iRace4value = Math.Round(defGenetika[i].blood, 2);
                        if (InputRace4 != defGenetika[i].raceCode)
                            InputRace4 = defGenetika[i].raceCode;
                    }
                }
                // Races past the fourth are always folded into the first slot's value, whatever
                // their size.
                if (i > 3)
                {
                    iRace1value = Math.Round(iRace1value + defGenetika[i].blood, 2);
                }
            }

            System.Threading.Thread.Sleep(100);
            // Forced, because the flag set by fullFillMotherDisp or fullFillFatherDisp would
            // otherwise make the rebuild return early.
            setBloodItems(true);
            if (InputBloodItems != null && InputBloodItems.Count > 0)
            {
                // The example above ends as setBloodItem_Auto(2, 75, 25, 0, 0).
                setBloodItem_Auto(iRace1, iRace1value, iRace2value, iRace3value, iRace4value);
            }
        }

        /// <summary>
        /// Snaps the computed shares to a fixed pattern and selects the blood item whose row
        /// matches it exactly. The first parameter is the filled-slot count, and the other four are
        /// the shares of slots 1 to 4.
        /// </summary>
        private void setBloodItem_Auto(int fullfiledRacesCount, double iRace1, double iRace2, double iRace3, double iRace4)
        {
            // Duplicated values do not change the outcome. Because OrderBy is stable, an exact tie
            // goes to the value listed earlier: 56.25 is equally far from 62.5 and 50 and yields
            // 62.5. A value of 80 yields 75.
            List<double> closestNumbers = new()
            {
                100, 87.5, 75, 62.5, 50,
                75, 62.5, 50,
                50, 37.5,
                62.5, 50, 37.5,
                37.5, 25
            };
            double closestP1 = closestNumbers.OrderBy(x => Math.Abs(x - iRace1)).First();

            //pl1 100
            if (closestP1 == 100)
            {
                iRace2 = iRace3 = iRace4 = 0;
            }
            //pl1 87,5
            if (closestP1 == 87.5)
            {
                iRace2 = 12.5;
                iRace3 = iRace4 = 0;
            }
            //pl1 75
            if (closestP1 == 75)
            {
                // The nonzero checks below read the unsnapped incoming shares. They only decide
                // which pattern is used, and the pattern then overwrites the shares. For example,
                // 75 with slot 3 empty becomes 75/25/0/0.
                if (iRace3 > 0)
                {
                    iRace3 = iRace2 = 12.5;
                }
                else
                {
                    iRace2 = 25;
                    iRace3 = iRace4 = 0;
                }
            }
            //pl1 62.5
            if (closestP1 == 62.5)
            {
                if (iRace3 > 0)
                {
                    if (iRace4 > 0)
                    {
                        iRace4 = 12.5;
                        iRace3 = iRace2 = 12.5;
                    }
                    else
                    {
                        iRace2 = 25;
                        iRace3 = 12.5;
                        iRace4 = 0;
                    }
                }
                else
                {
                    iRace2 = 37.5;
                    iRace3 = iRace4 = 0;
                }
            }
            //pl1 50
            if (closestP1 == 50)
            {
                if (iRace3 > 0)
                {
                    if (iRace4 > 0)
                    {
                        iRace4 = 12.5;
                        iRace3 = iRace2 = 12.5;
                    }
                    else
                    {
                        //nastavit rasy
                        if (iRace2 == iRace3)
                        {
                            iRace3 = iRace2 = 25;
                            iRace4 = 0;
                        }
                        else
                        {
                            iRace2 = 37.5;
                            iRace3 = 12.5;
                            iRace4 = 0;
                        }
                    }
                }
                else
                {
                    iRace2 = 50;
                    iRace3 = iRace4 = 0;
                }
            }
            //pl1 37,5
            if (closestP1 == 37.5)
            {
                if (iRace4 > 0)
                {
                    //nastavit rasy
                    if (iRace2 == iRace3)
                    {
                        iRace3 = iRace2 = 25;
                        iRace4 = 12.5;
                    }
                    else
                    {
                        iRace2 = 37.5;
                        iRace4 = iRace3 = 12.5;
                    }
                }
                else
                {
                    iRace2 = 37.5;
                    iRace3 = 25;
                    iRace4 = 0;
                }
            }
            //pl1 25
            if (closestP1 == 25)
            {
                iRace4 = 25;
                iRace3 = iRace2 = 25;
            }

            // The row must match the snapped values exactly in all four columns, and it is
            // searched only among rows with the same filled-slot count.
            List<SheepBlood> lstBlood = getBloodForRaces(fullfiledRacesCount);
            var findBlood = lstBlood.Find(f => f.PL1 == closestP1 && f.PL2 == iRace2 && f.PL3 == iRace3 && f.PL4 == iRace4);
            if (findBlood != null && !string.IsNullOrEmpty(findBlood.CisKod))
            {
                // The matching combo item is found through the CisKod stored in its Tag by
                // setBloodItems.
                ComboBoxItem value = InputBloodItems.Find(k => ((string)k.Tag) == findBlood.CisKod);
                if (value != null && InputBloodSelected != value)
                {
                    InputBloodSelected = value;
                    return;
                }
            }
            // When no row matches, or its item is not in the list, the empty placeholder at index
            // 0 is selected.
            InputBloodSelected = InputBloodItems[0];
        }

        /// <summary>
        /// Checks InputMatka against farm animals of the current farmId and shows at most one
        /// warning message per call. An animal not found or with sex "samec" gets its own message
        /// and ends the check. Otherwise, the lambing-interval and sibling-date problems are
        /// gathered into a single warning list.
        /// </summary>
        private void validateMother()
        {
            string inputValue = InputMatka;
            var animal = FarmAnimalDAO.getFarmAnimalByIdAndFarm(inputValue, AppDataDAO.Instance.farmId.ToString());
            if (animal == null)
            {
                setMessage(EMessageTypes.Warning, new List<string>() { "Zadané ušné číslo sa nenachádza na chove." });
            }
            else
            {
                if (animal.sex == "samec")
                {
                    setMessage(EMessageTypes.Warning, new List<string>() { "Zadané ušné číslo je býk." });
                }
                else
                {
                    List<string> lstErrMessages = new List<string>();
                    //vyber z tabuly datum narodenia posledneho zvierata
                    var motherLastDate = FarmAnimalDAO.getFarmLastBornDate(InputMatka);
                    if (motherLastDate != null)
                    {
                        string id = ((string)this.InputTypeSelected.Tag);
                        // The 150-day interval is checked only for type tags "91" and "92".
                        // Exactly 150 days after the last date passes, and 149 days warns.
                        if (id == "91" || id == "92")
                        {
                            if (motherLastDate.Value.AddDays(150) > this.InputDate.Date)
                                lstErrMessages.Add(string.Format("Dátum posledného otelenia je {0}. Nieje dodržaná lehota medziobdobia 150 dní.", motherLastDate.Value.ToString("dd.MM.yyyy")));
                        }
                    }

                    // Other lambs of the same mother, excluding the animal being entered, are
                    // compared with InputDate by calendar day. Each differing code is listed once,
                    // together with its date, in a single message.
                    var animals = SheepAnimalsDAO.getZvierataPodlaMatky(inputValue);
                    if (animals.Count > 0)
                    {
                        var dvojice = animals.Filter(f => f.animalCode != this.InputAnimal).ToList();
                        if (dvojice.Count > 0 && dvojice.Any(a => a.datumUdalosti.Value != DateOnly.FromDateTime(this.InputDate)))
                        {
                            List<string> dvojicky = new List<string>();
                            dvojice.ForEach(a =>
                            {
                                if (!dvojicky.Contains(a.animalCode))
                                {
                                    if (a.datumUdalosti.Value != DateOnly.FromDateTime(this.InputDate))
                                    {
                                        dvojicky.Add(a.animalCode + " : " + a.datumUdalosti.ToString());
                                    }
                                }
                            });
                            lstErrMessages.Add(string.Format("Dátum narodenia dvojičiek {0}. Sa nezhoduje so zadaným dátumom {1}.", string.Join(", ", dvojicky.ToArray()), this.InputDate.ToString("dd.MM.yyyy")));
                        }
                    }

                    if (lstErrMessages.Count > 0)
                    {
                        setMessage(EMessageTypes.Warning, lstErrMessages);
                    }
                }

            }
        }

        /// <summary>
        /// Walks slots 3 down to 1 by reflection and enables slot i+1 only when InputRace{i} holds
        /// text. Filling slot 1 therefore turns on slot 2, and clearing it turns slot 2 off. A
        /// property name that does not resolve is skipped.
        /// </summary>
        private void enableDisableRace()
        {
            List<string> excludedRaces = new List<string>();
            for (int i = 3; i > 0; i--)
            {
                string attribute = "InputRace" + i.ToString();
                string attributeVisible = string.Format("InputsRace{0}Enabled", (i + 1).ToString());
                PropertyInfo prop = this.GetType().GetProperty(attribute);
                PropertyInfo propVisible = this.GetType().GetProperty(attributeVisible);

                if (prop != null && propVisible != null)
                {
                    object value = prop.GetValue(this);
                    if (value != null && !string.IsNullOrEmpty(value.ToString()))
                    {
                        propVisible.SetValue(this, true);
                    }
                    else
                    {
                        propVisible.SetValue(this, false);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the race codes already entered in the other three slots. sourceInput is a
        /// control name such as "lstRace2", and the slot with that name is skipped. For example,
        /// with InputRace1 = "AB Name", InputRace3 empty and source "lstRace2", the result is
        /// ["AB"].
        /// </summary>
        private string[] getExcludedRaces(string sourceInput)
        {
            List<string> excludedRaces = new List<string>();
            for (int i = 1; i <= 4; i++)
            {
                string attribute = "InputRace" + i.ToString();
                string compareAttribute = "lstRace" + i.ToString();
                if (compareAttribute != sourceInput)
                {
                    PropertyInfo prop = this.GetType().GetProperty(attribute);
                    if (prop != null)
                    {
                        object value = prop.GetValue(this);
                        if (value != null && !string.IsNullOrEmpty(value.ToString()))
                        {
                            string exRace = getExcludedRace(value.ToString());
                            if (!string.IsNullOrEmpty(exRace))
                            {
                                excludedRaces.Add(exRace);
                            }
                        }
                    }
                }
            }
            return excludedRaces.ToArray();
        }

        /// <summary>
        /// Returns the first space-separated token, trimmed, taken as the race code. Empty input or
        /// text starting with a space gives null; " AB" splits into "" and "AB", so it yields null.
        /// </summary>
        private string? getExcludedRace(string inputVaue)
        {
            if (!string.IsNullOrEmpty(inputVaue))
            {
                string[] arrValue = inputVaue.Split(' ');
                if (arrValue.Length != 0)
                {
                    if (!string.IsNullOrEmpty(arrValue[0].Trim()))
                    {
                        return arrValue[0].Trim();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Saves only when validateInputs(true) passes. Exceptions are logged rather than rethrown,
        /// and MoveToAnimalCode runs in every case, including failed validation.
        /// </summary>
        private async Task validateSaveData()
        {
            try
            {
                bool bValidationResult = validateInputs(true);
                if (bValidationResult)
                {
                    await saveData(true);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.validateSaveData: " + ex.ToString(), ex.Message);
            }
            finally
            {
                MoveToAnimalCode();
            }
        }
    }
}
