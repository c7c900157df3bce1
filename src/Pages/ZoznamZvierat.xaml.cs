/*
 * Drives a page that lists farm animals, filters them through the AnimalViewModel taken from
 * DataContext, and rebuilds the animal stock as of a chosen past date. The calculate button asks
 * for a date and rejects dates already calculated or not in the past. It then sets a shared
 * running flag in AppDataDAO and awaits the calculation. The calculation syncs reports from six
 * months before that date, rebuilds movement data, replays movement records against the current
 * local animal list and saves the result under the date. blockAndShow reads the shared flag to
 * lock buttons and spin the progress ring, and other handlers delete calculated records, toggle
 * dairy columns and open the print report.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI;
using Microsoft.UI.Content;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Reports.ZoznamZvierat;
using winreg.Services;
using winreg.ViewModel;

namespace winreg.Pages
{
    public sealed partial class ZoznamZvierat : Page
    {
        /// <summary>
        /// Evaluates to null when DataContext is not an AnimalViewModel; the handlers below
        /// dereference it without a check.
        /// </summary>
        AnimalViewModel ViewModel => DataContext as AnimalViewModel;
        public ZoznamZvierat()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because it touches named controls; the flag lives in
            // the AppDataDAO singleton, so a page created while a calculation is still running
            // opens already locked.
            this.blockAndShow();
        }

        private void pohybyCRHZDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {

        }

        private void SearchBoxUsneCislo_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            // Each text change writes the raw search text into UsneCislo, so any filtering by it
            // is left to the view model.
            this.ViewModel.UsneCislo = SearchBoxUsneCislo.Text;
        }

        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // Resets the filter controls only; the UsneCislo search box keeps its text.
            pohlavieComboBox.SelectedItem = null;
            dojciacaDojnicaComboBox.SelectedItem = null;
            vekOdTxtBox.Text = null;
            vekDoTxtBox.Text = null;
            typyPohybovCb.SelectedItem = null;
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {

        }

        /// <summary>
        /// The first dialog is awaited, so the calculation starts only after the user dismisses the
        /// notice. Any failure is reduced to a fixed message here, because the inner method has
        /// already logged the details before rethrowing.
        /// </summary>
        public async System.Threading.Tasks.Task VypocetStavuZvieratKuDnu(DateTime poDatum)
        {
            await ModalView.MessageDialogAsync(this, "Výpočet stavu zvierat ku dňu " + poDatum.ToString("dd.MM.yyyy") + " bol spustený.", " Môžete pokračovať v práci o ukončení vás bude informovať dialógové okno", "OK");
            string vysledok = "Hotovo";
            try
            {
                await this.SamotnyVypocetStavuZvieratKuDnu(poDatum);
            }
            catch (Exception)
            {
                // The exception is not rethrown here, so callers of this method never see a
                // failure.
                vysledok = "Výpočet stavu zvierat zlyhal";
            }
            finally
            {

                await ModalView.MessageDialogAsync(this, "Výsledok spracovania", vysledok, "OK");
                // The flag is cleared after the result dialog closes and before blockAndShow, so
                // the buttons unlock only once the user has acknowledged the result.
                AppDataDAO.Instance.animalStateCalculationRunning = false;
                this.blockAndShow();
                // Refreshes the page's own view model so the grid picks up the animals just saved
                // for the date.
                this.ViewModel.RefreshCommand.Execute(this);
            }
        }

        /// <summary>
        /// Steps run in a fixed order: delete old report data, sync reports, build movements and
        /// the register header, replay register records onto the animal list, then save. Each later
        /// step reads what the earlier ones wrote.
        /// </summary>
        private async System.Threading.Tasks.Task SamotnyVypocetStavuZvieratKuDnu(DateTime poDatum)
        {
            LogMessage.Instance.SaveLogMessage("Info", "ZoznamZvierat.SamotnyVypocetStavuZvieratKuDnu ()", "");
            try
            {
                // ideme vypocitat zvieratka oproti syncu (predtym spravime sync)

                SyncHelper sync = new SyncHelper();
                DbHelper dbHelper = new DbHelper();
                ApiHelper ah = new ApiHelper();
                LogMessage.Instance.SaveLogMessage("Info", "ZoznamZvierat.SamotnyVypocetStavuZvieratKuDnu - reportDetailDAO.deleteAllDetailsToDate", "");
                winreg.Helpers.DAO.ReportDetailsDAO reportDetailDAO = new winreg.Helpers.DAO.ReportDetailsDAO();
                // Cutoff is six calendar months before poDatum; AddMonths clamps the day, so the
                // 31st of a month maps to the last day of a shorter target month.
                reportDetailDAO.deleteAllDetailsToDate(poDatum.AddMonths(-6), AppDataDAO.Instance.farmCode);
                LogMessage.Instance.SaveLogMessage("Info", "ZoznamZvierat.SamotnyVypocetStavuZvieratKuDnu - ReportHeaderDAO.deleteAllHeadersToDate", "");
                ReportHeaderDAO.deleteAllHeadersToDate(poDatum.AddMonths(-6), AppDataDAO.Instance.farmCode);
                LogMessage.Instance.SaveLogMessage("Info", "ZoznamZvierat.SamotnyVypocetStavuZvieratKuDnu - sync.RunSyncHlaseniaToDate", "");
                // Deletion and sync use the same cutoff, so the report rows removed above are the
                // window that this awaited sync covers.
                await sync.RunSyncHlaseniaToDate(dbHelper, ah, AppDataDAO.Instance.farmCode, poDatum.AddMonths(-6));

                // potom prejdem iba hlasenie o pohybe zvierat a vytvorim zoznam podla neho

                LogMessage.Instance.SaveLogMessage("Info", "ZoznamZvierat.SamotnyVypocetStavuZvieratKuDnu - sync.CreatePohybyZvierat", "");
                // Both builders are synchronous and take the same six-month cutoff; the "1"
                // argument is passed as written.
                sync.CreatePohybyZvierat(dbHelper, "1", AppDataDAO.Instance.farmCode, poDatum.AddMonths(-6));
                LogMessage.Instance.SaveLogMessage("Info", "ZoznamZvierat.SamotnyVypocetStavuZvieratKuDnu - sync.CreateIndRegisterHd", "");
                sync.CreateIndRegisterHd(AppDataDAO.Instance.farmId, AppDataDAO.Instance.farmCode, poDatum.AddMonths(-6));

                // teraz uz mam k dispozicii vsetky lokalne zvierata ako new Animal()
                List<Animal> calculatedAnimals = new List<Animal>();
                AnimalViewDAO animalDAO = new AnimalViewDAO();
                LogMessage.Instance.SaveLogMessage("Info", "ZoznamZvierat.SamotnyVypocetStavuZvieratKuDnu - av.getVsetkyZvierata()", "");
                // Starts from every animal currently stored locally. The loop below then takes an
                // animal out for each arrival record and puts one in for each departure record.
                calculatedAnimals = animalDAO.getVsetkyZvierata().ToList();
                List<IndRegister> listInd = new List<IndRegister>();
                IndregisterViewDAO indregisterViewDAO = new IndregisterViewDAO();
                LogMessage.Instance.SaveLogMessage("Info", "ZoznamZvierat.SamotnyVypocetStavuZvieratKuDnu - indregisterViewDAO.getAllIndRegsiterToDate(", "");
                // Only register records returned for poDatum are replayed; moveType values other
                // than the two literals checked below are skipped.
                listInd = indregisterViewDAO.getAllIndRegsiterToDate(poDatum);

                foreach (var indRegister in listInd)
                {
                    if (indRegister.moveType == "Prísun")
                    {
                        // ignorujem hlasenia o narodeni
                        if (calculatedAnimals.Count(m => m.animalCode == indRegister.animalCode) == 1 && indRegister.moveCode != "09") // je uz vytvorene
                        {
                            // First cannot fail here because the count check guarantees exactly
                            // one match. An animal code present twice, or not at all, is left
                            // untouched.
                            var foundAnimal = calculatedAnimals.Where(m => m.animalCode.Equals(indRegister.animalCode)).First();
                            calculatedAnimals.Remove(foundAnimal);
                        }

                    }
                    if (indRegister.moveType == "Odsun") // create New
                    {
                        // Adds an animal only if its code is absent, so repeated departures for
                        // one code add it once. A later arrival for that code then finds a count
                        // of 1 and removes it again.
                        if (calculatedAnimals.Count(m => m.animalCode == indRegister.animalCode) == 0)  // este nie je vytvorene
                        {
                            // tu upravim hodnoty podla ind register
                            if (string.IsNullOrEmpty(indRegister.farmaNarodeniaName) && !string.IsNullOrEmpty(indRegister.farmaNarodeniaCode))
                            {
                                // Fills the missing birth-farm name from the farm list by code,
                                // mutating the register record itself; the name then flows into
                                // bornFarmName below.
                                FarmaSR farmFromCode = FarmySRDAO.getFarmByCode(indRegister.farmaNarodeniaCode);
                                indRegister.farmaNarodeniaName = farmFromCode.farmName;
                            }
                            // tu vytvorim zviera

                            Animal newAnimal = new Animal();
                            newAnimal.animalCode = indRegister.animalCode;
                            newAnimal.bornDate = indRegister.bornDate;
                            newAnimal.color = indRegister.color;
                            newAnimal.dojnica = indRegister.dairyCow.ToString();
                            newAnimal.deadDate = indRegister.deadDate;
                            newAnimal.bornFarmCode = indRegister.farmaNarodeniaCode == null ? null : indRegister.farmaNarodeniaCode.ToString();
                            newAnimal.bornFarmName = indRegister.farmaNarodeniaName == null ? null : indRegister.farmaNarodeniaName.ToString();
                            newAnimal.speciesCode = AppDataDAO.Instance.animalType;
                            newAnimal.speciesShortName = AppDataDAO.Instance.speciesCode;
                            newAnimal.motherCode = indRegister.motherCode;
                            newAnimal.motherColor = indRegister.motherColor;
                            newAnimal.sex = indRegister.sex;
                            newAnimal.dojciaca = indRegister.sucklerCow.ToString();
                            newAnimal.farmId = AppDataDAO.Instance.farmId;
                            newAnimal.farmCode = AppDataDAO.Instance.farmCode;
                            newAnimal.villageName =indRegister.farmFromName == null ? null: indRegister.farmFromName.ToString();

                            // The animal is added to the list before its blood shares are written,
                            // and the shares go straight to BloodRacesDAO rather than waiting for
                            // saveAnimals.
                            calculatedAnimals.Add(newAnimal);
                            // Up to four blood and breed pairs are stored with raceOrder 1 to 4
                            // matching the krv_N and plemeno_N fields. double.Parse uses the
                            // current culture, and a value that does not parse throws into the
                            // catch below, failing the whole run.
                            if(!string.IsNullOrEmpty(indRegister.krv_1))
                            {
                                winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace blood = new winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace();
                                blood.blood = double.Parse(indRegister.krv_1);
                                blood.raceOrder = 1;
                                blood.race = indRegister.plemeno_1;
                                blood.speciesCode = AppDataDAO.Instance.animalType;
                                BloodRacesDAO.createBloodRace(blood, indRegister.animalCode);

                            }
                            if (!string.IsNullOrEmpty(indRegister.krv_2))
                            {
                                winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace blood = new winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace();
                                blood.blood = double.Parse(indRegister.krv_2);
                                blood.raceOrder = 2;
                                blood.race = indRegister.plemeno_2;
                                blood.speciesCode = AppDataDAO.Instance.animalType;
                                BloodRacesDAO.createBloodRace(blood, indRegister.animalCode);
                            }
                            if (!string.IsNullOrEmpty(indRegister.krv_3))
                            {
                                winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace blood = new winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace();
                                blood.blood = double.Parse(indRegister.krv_3);
                                blood.raceOrder = 3;
                                blood.race = indRegister.plemeno_3;
                                blood.speciesCode = AppDataDAO.Instance.animalType;
                                BloodRacesDAO.createBloodRace(blood, indRegister.animalCode);
                            }
                            if (!string.IsNullOrEmpty(indRegister.krv_4))
                            {
                                winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace blood = new winreg.Helpers.ApiModel.FarmerAnimalMovement.BloodRace();
                                blood.blood = double.Parse(indRegister.krv_4);
                                blood.raceOrder = 4;
                                blood.race = indRegister.plemeno_4;
                                blood.speciesCode = AppDataDAO.Instance.animalType;
                                BloodRacesDAO.createBloodRace(blood, indRegister.animalCode);
                            }

                        }


                    }
                }
                // tu ulozim zvierata do tabulky

                AnimalDAO addAnimal = new AnimalDAO();
                // Saves the rebuilt list under poDatum; the saved dates are what
                // btnCalculate_Click later checks for duplicates.
                addAnimal.saveAnimals(calculatedAnimals, poDatum);
                AnimalViewModel animalViewModel = new AnimalViewModel();

                // Calls CalculatedDates on a fresh AnimalViewModel, separate from the page's
                // DataContext, which the caller refreshes instead.
                animalViewModel.CalculatedDates();
            }
            catch (Exception ex)
            {
                // Logs the full exception text and rethrows with the original stack, so
                // VypocetStavuZvieratKuDnu can show its failure message.
                LogMessage.Instance.SaveLogMessage("Error", "ZoznamZvierat.SamotnyVypocetStavuZvieratKuDnu: " + ex.ToString(), ex.Message);
                throw;
            }

        }

        /// <summary>
        /// Locks or unlocks the calculate and clear buttons and the progress ring from the shared
        /// flag. Exceptions are logged and swallowed, so a failure here never interrupts the
        /// constructor or the calculation's finally block.
        /// </summary>
        void blockAndShow()
        {
            try
            {
                if (AppDataDAO.Instance.animalStateCalculationRunning)
                {
                    btnCalculate.IsEnabled = false;
                    btnClearFilter.IsEnabled = false;
                    progressRingSync.IsActive = true;
                }
                else
                {
                    btnCalculate.IsEnabled = true;
                    btnClearFilter.IsEnabled = true;
                    progressRingSync.IsActive = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "ZoznamZvierat.blockAndShow: " + ex.ToString(), ex.Message);

            }

        }
        private async void btnCalculate_Click(object sender, RoutedEventArgs e)
      {
          var dp = new DatePicker();

          // Limits the picker to years from five years ago up to the current year.
          dp.MinYear = (DateTimeOffset.Now).AddYears(-5);
          dp.MaxYear = DateTimeOffset.Now;
          TextBlock textBlock = new TextBlock()
          {
              Text = "Zvoľte dátum ku ktorému spočítať stav zvierat",
              Margin = new Thickness(0, 0, 0, 10),
              FontSize = 14,
              FontWeight = FontWeights.SemiBold
          };

          TextBlock textBlock2 = new TextBlock()
          {
              Text = "* výpočet je platný len ak rozdiel medzi dátumom hlásenia a dátumom pohybu nie je väčší ako 6 mesiacov.",
              Margin = new Thickness(0, 0, 0, 10),
              FontSize = 10,
              FontWeight = FontWeights.SemiBold,
              TextWrapping = TextWrapping.Wrap,
              Width = 300,
          };


          StackPanel stackPanel = new StackPanel
          {
              Orientation = Microsoft.UI.Xaml.Controls.Orientation.Vertical,
              VerticalAlignment = VerticalAlignment.Center
          };


          stackPanel.Children.Add(textBlock);
          stackPanel.Children.Add(dp);
          stackPanel.Children.Add(textBlock2);
          ContentDialog contentDialog = new ContentDialog();
          contentDialog.Content = stackPanel;
          contentDialog.PrimaryButtonText = "Ok";
          contentDialog.CloseButtonText = "Zrušiť";
          contentDialog.XamlRoot = this.XamlRoot;

          ContentDialogResult res = await contentDialog.ShowAsync();
          if (res == ContentDialogResult.Primary && dp.SelectedDate.HasValue)
          {
                  var dateTimeOffset = dp.SelectedDate;
                  // Keeps only the calendar day, dropping time and offset, so fullDate is at
                  // midnight.
                  DateTime fullDate = new DateTime(dateTimeOffset.Value.Year, dateTimeOffset.Value.Month, dateTimeOffset.Value.Day);// convert to DateTime object
              AnimalDAO dAO = new AnimalDAO();
              // Stored dates are parsed with the fixed "dd/MM/yyyy" pattern; a stored string in
              // any other shape makes ParseExact throw instead of matching.
              bool exists = dAO.getCalculatedDates().Any(x => DateTime.ParseExact(x, "dd/MM/yyyy", null).Date == fullDate.Date);
              
              if (exists)
              {
                  await ModalView.MessageDialogAsync(this,"Chyba!", "Výpočet pre zvolený dátum už existuje", "OK");
              }
              else
              { if (fullDate >= DateTime.Now || fullDate > (DateTime.Now).AddYears(5))
                {
                    // fullDate is at midnight, so a date equal to today is below DateTime.Now and
                    // passes this check, while any later day is rejected with this message.
                    if(fullDate >= DateTime.Now)
                    {
                        await ModalView.MessageDialogAsync(this, "Chyba!", "Zvolený dátum musí byť menší ako dnešný dátum", "OK");
                    }
                    else
                    {
                        if (fullDate > (DateTime.Now).AddYears(5))
                        {
                            await ModalView.MessageDialogAsync(this, "Chyba!", "Maximum pre výpočet je 5 rokov.", "OK");
                        }
                    }
                }
                  else
                  {
                      // Sets the flag before locking the UI and awaiting the run;
                      // VypocetStavuZvieratKuDnu clears it in its finally block.
                      AppDataDAO.Instance.animalStateCalculationRunning = true;
                      this.blockAndShow();
                      await this.VypocetStavuZvieratKuDnu(fullDate);
                  }
              }
          }
      }

        private async void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Deletion needs both a confirmed prompt and a selected value in typyPohybovCb, whose
            // selected value is the key handed to deleteRecords.
            var result = await ModalView.PromptDialogAsync(this.typyPohybovCb, String.Format("Chcete zmazať vypočítané záznamy zvieat za dátum ?"));
            if (result && this.typyPohybovCb.SelectedValue != null)
            {
                winreg.Helpers.DAO.AnimalDAO animalDAO = new winreg.Helpers.DAO.AnimalDAO();
                DbHelper dbHelper = new DbHelper();
                
                animalDAO.deleteRecords(this.typyPohybovCb.SelectedValue.ToString());
                // Reuses the refresh button's bound command so the grid reloads after the delete.
                this.btnRefresh.Command.Execute(null);  
                    
            }  
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null-conditional turns a cleared selection into a null Pohlavie rather than
            // throwing.
            this.ViewModel.Pohlavie = this.pohlavieComboBox.SelectedValue?.ToString();
        }

        /// <summary>
        /// With a value selected in typyPohybovCb, the dairy filter and the "Dojnica" and
        /// "Dojčiaca" columns are hidden, and clearing the selection shows them again. Columns are
        /// matched by header text, so renaming a header in XAML stops this toggle.
        /// </summary>
        private void typyPohybovCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(this.typyPohybovCb.SelectedValue != null)
            {
                this.dojciacaDojnicaComboBox.Visibility = Visibility.Collapsed;
                // nastavenie skrytia stlpcov dojciaca a dojnica
                foreach(var columns in this.pohybyCRHZDataGrid.Columns)
                {
                    if(columns.Header != null)
                    {
                        if (columns.Header.ToString() == "Dojnica" || columns.Header.ToString() == "Dojčiaca")
                        {
                            columns.Visibility = Visibility.Collapsed;
                        }
                    }
                

                }
            }
            else
            {
                this.dojciacaDojnicaComboBox.Visibility = Visibility.Visible;
                // nastavenie zobrazenia stlpcov dojciaca a dojnica
                foreach (var columns in this.pohybyCRHZDataGrid.Columns)
                {
                    if (columns.Header != null)
                    {
                        if (columns.Header.ToString() == "Dojnica" || columns.Header.ToString() == "Dojčiaca")
                        {
                            columns.Visibility = Visibility.Visible;
                        }
                    }
                }
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Only a non-null result leads to navigation, and that data becomes the parameter of
            // the report page.
            var data = this.ViewModel.GetAnimals();
            if (data != null)
            {
               
                // Type.GetType resolves the report page by its full name string, so the name must
                // stay in step with the class's namespace and name.
                this.Frame.Navigate(Type.GetType("winreg.Reports.ZoznamZvierat.ContainerZoznamZvierat"), data);

            }
            
        }
    }
}
