/*
 * Shows one farm's pig register in a grid with row details and turns the user's selections into
 * report actions. Construction starts a background sync and two two-second dispatcher timers. The
 * first timer polls the shared report progress flag in AppDataDAO and refreshes the view model
 * while the flag is set. The second waits until both the report and the restore flags are clear,
 * then compares two pig counts for the farm. Checkbox handlers fill the view model's checked main
 * and detail lists. The action buttons turn those lists into underscore-joined keys that go to
 * CreatePigCRHZReport with an action number from 0 to 3, or into deletions, while other handlers
 * filter, export to CSV, open report pages or open a differences window.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Windows.Storage;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Pages.Pigs;
using winreg.Reports.DokladOPremiestneniOS;
using winreg.Reports.SellForOwnUsage;
using winreg.Services;
using winreg.ViewModel;
using CommunityToolkit.WinUI.UI.Controls;
using winreg.Helpers.Converters;
using Windows.System;
using System.Collections.ObjectModel;
using winreg.Reports.OSCountChange;
using Windows.Data.Text;
using System.Reflection;
using winreg.Reports.IndividualnyRegisterOS;
using Microsoft.UI;
using Microsoft.UI.Xaml.Media;
using System.Data;
using WinRT.Interop;
using Windows.UI.Popups;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.ApplicationModel;
using Microsoft.UI.Windowing;
using System.Runtime.InteropServices;
using XAct;

namespace winreg.Pages
{
    public sealed partial class FarmPigsPage : Page
    {
        /// <summary>
        /// Raw navigation parameter, kept as it arrives in OnNavigatedTo.
        /// </summary>
        private object farmParams;
        /// <summary>
        /// Polls the sync started by syncFarmData and stops itself once the shared report progress
        /// flag is clear.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// Polls until neither the report nor the restore flag is set and then runs the count
        /// check; btnCountInconsistency_Click starts it again.
        /// </summary>
        private DispatcherTimer _timer_Reports;
        /// <summary>
        /// Farm id taken from the first key of the navigation parameter and passed to every
        /// CRHZCreateReportData. It stays empty if no parameter or an empty one arrives.
        /// </summary>
        string sFarmId = "";
        /// <summary>
        /// Species code string from the OS member of Utils.SpeciesCodeCRHZ. It is written to
        /// AppDataDAO on navigation and sent with each report request.
        /// </summary>
        private string specCode = Utils.SpeciesCodeCRHZ.OS.ToString();

        public FarmPigsPage() 
        {
            this.InitializeComponent();

            // The sync is started here, before OnNavigatedTo has read any parameter, so it does
            // not depend on sFarmId.
            syncFarmData(false);

            // Any db server other than "localhost" selects the details template with the name.
            DataGrid.RowDetailsTemplate = (AppDataDAO.Instance.dbServer == "localhost") ? RowDetailsTemplate : RowDetailsTemplateVithName;

        }
        /// <summary>
        /// The shared flag is set before the task starts, so the first tick of _timer already sees
        /// it set even if the task has not begun. The task is not awaited. On failure the error is
        /// logged and the flag is cleared, which lets both timers finish. Each call creates and
        /// starts two new timers.
        /// </summary>
        private void syncFarmData(bool bForce)
        {
            progressRingSync.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            AppDataDAO.Instance.crhzReportOSProgressBar.running = true;


            // The lambda itself touches only the shared flag and the log, not page elements.
            var syncTask = Task.Run(async () =>
            {
                try
                {
                    await syncFarmDataTask(bForce);
                }
                catch (Exception ex)
                {
                    // After the flag is cleared here, the next tick of _timer hides the ring and
                    // stops that timer.
                    LogMessage.Instance.SaveLogMessage("Error", "FarmPigsPage.syncFarmDataTask", ex.ToString());
                    AppDataDAO.Instance.crhzReportOSProgressBar.running = false;
                }
            });

            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(2);
            _timer.Tick += Timer_Tick;
            _timer.Start();

            //start timer for compare stav dat
            _timer_Reports = new DispatcherTimer();
            _timer_Reports.Interval = TimeSpan.FromSeconds(2);
            _timer_Reports.Tick += Timer_Reports_Tick;
            _timer_Reports.Start();
        }
        /// <summary>
        /// bForce is passed unchanged to SyncActFarmDetails on a new SyncHelper.
        /// </summary>
        private async Task syncFarmDataTask(bool bForce)
        {
            SyncHelper sh = new SyncHelper();

            await sh.SyncActFarmDetails(bForce);
        }
        private void Timer_Tick(object sender, object e)
        {
            IsSyncRunning();
        }
        private void Timer_Reports_Tick(object sender, object e)
        {
            IsSyncRunning_Reports();
        }
        /// <summary>
        /// Each tick writes an info log entry. While the flag is set, the tick shows the ring,
        /// refreshes the view model so rows written by the sync appear, and copies any progress
        /// text to statusText. Once the flag is clear, it hides the ring, resets the flag and the
        /// text, and stops _timer.
        /// </summary>
        private void IsSyncRunning()
        {
            LogMessage.Instance.SaveLogMessage("Info", "IsSyncRunning()", null);

            if (AppDataDAO.Instance.crhzReportOSProgressBar.running)
            {
                progressRingElement.Visibility = Microsoft.UI.Xaml.Visibility.Visible;

                ViewModel.Refresh();

                // Empty progress text leaves the previous status text on screen.
                if (!string.IsNullOrEmpty(AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText))
                {
                    statusText.Text = AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText;
                }
            }
            else
            {
                progressRingElement.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
                AppDataDAO.Instance.crhzReportOSProgressBar.running = false;
                AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = null;

                if (_timer != null && _timer.IsEnabled)
                    _timer.Stop();
            }
        }
        /// <summary>
        /// The count check runs only when both flags are false. The timer is stopped first, so one
        /// start of the timer leads to at most one check.
        /// </summary>
        private void IsSyncRunning_Reports()
        {
            if (!AppDataDAO.Instance.crhzReportOSProgressBar.running && !AppDataDAO.Instance.crhzRestoreOSProgressBar.running)
            {
                if (_timer_Reports != null && _timer_Reports.IsEnabled)
                    _timer_Reports.Stop();
                checkCountInconsistency();
            }
            else
            {
                if (AppDataDAO.Instance.crhzReportOSProgressBar.running || AppDataDAO.Instance.crhzRestoreOSProgressBar.running)
                {
                    if (!string.IsNullOrEmpty(AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText))
                    {
                        lblCountInconsistencyMsg.Text = AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText;
                    }

                    // The restore text is assigned after the report text, so when both have text
                    // the restore text is the one shown.
                    if (!string.IsNullOrEmpty(AppDataDAO.Instance.crhzRestoreOSProgressBar.progressBarText))
                    {
                        lblCountInconsistencyMsg.Text = AppDataDAO.Instance.crhzRestoreOSProgressBar.progressBarText;
                    }

                }
            }
        }
        /// <summary>
        /// Hides the button and both labels first. If either count is null, nothing more happens
        /// and all three stay hidden. Different counts show the button and its label. Equal counts
        /// are recorded through FarmDAO.updateFarmOsMatchAt.
        /// </summary>
        private void checkCountInconsistency()
        {
            btnCountInconsistency.Visibility = lblCountInconsistency.Visibility = lblCountInconsistencyMsg.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;

            int? osipCountHistory = FarmDAO.getOsipCount(AppDataDAO.Instance.farmCode);

            if (osipCountHistory != null)
            {
                decimal? osipCountNotUnigned = PigAnimalsDAO.getOsipCount(AppDataDAO.Instance.farmCode);

                if (osipCountNotUnigned != null)
                {
                    // This is a lifted comparison of int? with decimal?, and both values are
                    // non-null here; for example, 120 and 120.0 count as equal.
                    if (osipCountNotUnigned != osipCountHistory)
                    {
                        btnCountInconsistency.Visibility = lblCountInconsistency.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                        return;
                    }
                    else
                    {
                        FarmDAO.updateFarmOsMatchAt(AppDataDAO.Instance.farmCode);
                    }
                }
            }
        }
        /// <summary>
        /// The parameter is round-tripped through JSON into a string dictionary, so any object
        /// whose JSON is a flat object with string-convertible values works. Only the first key is
        /// used and the values are ignored. A parameter whose JSON is not an object, such as a
        /// plain string, makes DeserializeObject throw.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            farmParams = e.Parameter;
            if (farmParams != null)
            {
                var jdata = JsonConvert.SerializeObject(e.Parameter);
                var data = JsonConvert.DeserializeObject<Dictionary<string, string>>(jdata);
                // The species code is written only when a parameter is present.
                AppDataDAO.Instance.speciesCode = specCode;

                if (data.Keys.Count > 0)
                {
                    var first = data.First();
                    sFarmId = first.Key;
                }
            }
        }
        /// <summary>
        /// Action 0 is sent with no ids. Like the other three report actions, it clears the
        /// transfer farm id and name in AppDataDAO before navigating, and the target page type is
        /// resolved from its name string.
        /// </summary>
        private void btnCEHZActionAdd_Click(object sender, RoutedEventArgs e)
        {
            CRHZCreateReportData createOSReportParams = new CRHZCreateReportData(sFarmId, 0, specCode, null);

            AppDataDAO.Instance.transferFarmId = "";
            AppDataDAO.Instance.transferFarmName = "";

            Frame.Navigate(System.Type.GetType("winreg.Pages.CreatePigCRHZReport"), createOSReportParams);
        }
        /// <summary>
        /// Action 1 uses one key per checked main row in the form regNr_animalCategory; for
        /// example, regNr "SK1" with category "P" gives "SK1_P". With no checked main row, an info
        /// dialog is shown instead, anchored on btncsv.
        /// </summary>
        private async void btnCEHZActionMove_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel.CheckedItemsList != null && ViewModel.CheckedItemsList.Count > 0)
            {
                List<string> ids = new List<string>();

                ids = ViewModel.CheckedItemsList.Select(i => i.regNr + "_" + i.animalCategory).ToList();

                CRHZCreateReportData createOSReportParams = new CRHZCreateReportData(sFarmId, 1, specCode, ids);

                AppDataDAO.Instance.transferFarmId = "";
                AppDataDAO.Instance.transferFarmName = "";

                Frame.Navigate(System.Type.GetType("winreg.Pages.CreatePigCRHZReport"), createOSReportParams);
            }
            else
            {
                await ModalView.MessageDialogAsync(btncsv, "Info", "Zvoľte neodoslané hlásenie.");
            }
        }
        /// <summary>
        /// Action 2 builds keys in the form registerPage_registerRow_moveCode; for example, page 3,
        /// row 12 and move code 61 give "3_12_61". When any main row is checked, that main row's
        /// register rows are fetched with status argument "1" and the checked detail rows are
        /// ignored. Otherwise the checked detail rows are used. In both cases only rows whose
        /// reportState is "1" are kept.
        /// </summary>
        private async void btnCEHZActionSend_Click(object sender, RoutedEventArgs e)
        {
            List<string> ids = new List<string>();

            if(ViewModel.CheckedItemsList != null && ViewModel.CheckedItemsList.Count > 0)
            {
                List<string> ids_reg = new List<string>();

                ids_reg = ViewModel.CheckedItemsList.Select(s => s.regNr + "_" + s.animalCategory).ToList();

                ObservableCollection<PigRegisterDetail> pigRegisters = PigAnimalsDAO.getPigAnimalRegisterByRegNrCategoryStatus(ids_reg, "1");

                if (pigRegisters != null && pigRegisters.Count > 0)
                {
                    ids = pigRegisters.ToList().Filter(f => f.reportState == "1").Select(i => i.registerPage.ToString() + "_" + i.registerRow.ToString() + "_" + i.moveCode).ToList();
                }
            }
            else
            {
                ids = ViewModel._checkedDetailsItemsList.Filter(f => f.reportState == "1").Select(i => i.registerPage.ToString() + "_" + i.registerRow.ToString() + "_" + i.moveCode).ToList();
            }

            if (ids.Count > 0)
            {
                CRHZCreateReportData createOSReportParams = new CRHZCreateReportData(sFarmId, 2, specCode, ids);

                AppDataDAO.Instance.transferFarmId = "";
                AppDataDAO.Instance.transferFarmName = "";

                Frame.Navigate(System.Type.GetType("winreg.Pages.CreatePigCRHZReport"), createOSReportParams);
            }
            else
            {
                await ModalView.MessageDialogAsync(btncsv, "Info", "Zvoľte Identif. kód OŠ na odsun");
            }
        }
        /// <summary>
        /// Action 3 looks only at checked detail rows whose reportState is "3", "9" or "11";
        /// checked main rows are not considered.
        /// </summary>
        private async void btnCEHZActionCancel_Click(object sender, RoutedEventArgs e)
        {
            List<string> ids = ViewModel._checkedDetailsItemsList.Filter(f => f.reportState == "3" || f.reportState == "9" || f.reportState == "11").Select(i => i.registerPage.ToString() + "_" + i.registerRow.ToString() + "_" + i.moveCode).ToList();

            if (ids.Count > 0)
            {
                CRHZCreateReportData createOSReportParams = new CRHZCreateReportData(sFarmId, 3, specCode, ids);

                AppDataDAO.Instance.transferFarmId = "";
                AppDataDAO.Instance.transferFarmName = "";

                Frame.Navigate(System.Type.GetType("winreg.Pages.CreatePigCRHZReport"), createOSReportParams);
            }
            else
            {
                await ModalView.MessageDialogAsync(btncsv, "Info", "Zvoľte hlásenie na zrušenie.");
            }
        }
        /// <summary>
        /// Two separate passes run over the checked detail rows, each with its own confirmation.
        /// Rows with reportState "1" or "5" go to deletePigAnimalRegister. Rows with reportState
        /// "7" and no reportCode go to deletePigAnimalRegisterCehzDeleted. The info message appears
        /// only when both lists are empty; declining a prompt shows nothing.
        /// </summary>
        private async void btnCEHZActionDelete_Click(object sender, RoutedEventArgs e)
        {   
            //delete add
            List<string> joinedIds = ViewModel._checkedDetailsItemsList.Filter(f => f.reportState == "1" || f.reportState == "5").Select(i => i.registerPage.ToString() + "_" + i.registerRow.ToString() + "_" + i.moveCode).ToList();

            if (joinedIds.Count > 0)
            {
                bool dialogResultDelete = await ModalView.PromptDialogAsync(lblReport, $"Zmazať zvolené záznamy ?");
                if (dialogResultDelete)
                {
                    PigAnimalsDAO.deletePigAnimalRegister(joinedIds);
                    ViewModel.Refresh();
                    setButtonsVisibility();
                }
            }

            //delete od server
            List<string> joinedIdsd = ViewModel._checkedDetailsItemsList.Filter(f => f.reportState == "7" && string.IsNullOrEmpty(f.reportCode)).Select(i => i.registerPage.ToString() + "_" + i.registerRow.ToString() + "_" + i.moveCode).ToList();

            if (joinedIdsd.Count > 0)
            {
                bool dialogResultDelete = await ModalView.PromptDialogAsync(lblReport, $"Zmazať zvolené záznamy ?");
                if (dialogResultDelete)
                {
                    PigAnimalsDAO.deletePigAnimalRegisterCehzDeleted(joinedIdsd);
                    ViewModel.Refresh();
                    setButtonsVisibility();
                }
            }

            if (joinedIds.Count == 0 && joinedIdsd.Count == 0)
            {
                await ModalView.MessageDialogAsync(btncsv, "Info", "Zvoľte hlásenie na zmazanie.");
            }
        }
        /// <summary>
        /// After confirmation, the processed reports from getOSDetailReportSprac are passed with
        /// the farm code to SyncHelper.restoreOs. The button is hidden again whether or not the
        /// user confirmed, so it reappears only through the code typed in the search box.
        /// </summary>
        private async void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            bool dialogResponse = await ModalView.PromptDialogAsync(lblReport, string.Format($"Obnova zmaže všetky zvieratá a obnoví zo spracovaných a synchronizovaných hlásení. Pokračovať ?"));

            if (dialogResponse)
            {
                ObservableCollection<ReportOsDetailViewModel> reports = ReportDetailsDAO.getOSDetailReportSprac();

                SyncHelper.restoreOs(AppDataDAO.Instance.farmCode, reports);
            }

            btnRestoreAnimals.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;

        }
        /// <summary>
        /// This is null when DataContext is not a PigAnimalViewModel, and the handlers below
        /// dereference it without a check.
        /// </summary>
        private PigAnimalViewModel ViewModel
        {
            get { return DataContext as PigAnimalViewModel; }
        }
        /// <summary>
        /// Uses the PigAnimal bound to the checkbox. If its IsSelected is already true, the pig is
        /// removed from the checked main list; otherwise it is added. The report combo is rebuilt
        /// before the view refreshes.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            PigAnimal mainPig = (PigAnimal)((FrameworkElement)e.OriginalSource).DataContext;

            if (mainPig != null && mainPig.IsSelected)
            {
                ViewModel.removeCheckedMain(mainPig);
            }
            else
            {
                ViewModel.addCheckedMain(mainPig);
            }

            setButtonsVisibility();

            ViewModel.Refresh();
        }
        /// <summary>
        /// Rebuilds the report combo from the names returned by checkReportsVisibility, and each
        /// item's Tag keeps the name for lstReports_SelectionChanged. Clearing first keeps repeated
        /// calls from adding duplicates. A null or empty result leaves the combo empty. Any name
        /// not listed in the cases gets the default label.
        /// </summary>
        private void setButtonsVisibility()
        {
            lstReports.Items.Clear();
            List<string> reportVisibility = ViewModel.checkReportsVisibility();
            if (reportVisibility != null && reportVisibility.Count > 0)
            {
                foreach (string item in reportVisibility)
                {
                    switch (item)
                    {
                        case "OSSellForOwnUsage":
                            lstReports.Items.Add(new ComboBoxItem() { Content = "Predaj ošípanej na domácu spotrebu", Tag = item });
                            break;
                        case "OSCountChange":
                            lstReports.Items.Add(new ComboBoxItem() { Content = "Hlásenie zmien v počte ošípaných", Tag = item });
                            break;
                        case "OSDokladOPremiestneni":
                            lstReports.Items.Add(new ComboBoxItem() { Content = "Doklad o premiestnení ošípaných", Tag = item });
                            break;
                        default:
                            lstReports.Items.Add(new ComboBoxItem() { Content = "Register ošípaných v chove", Tag = item });
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Adds the bound detail row to the checked detail list and rebuilds the report combo.
        /// </summary>
        private void CheckBox_DetailChecked(object sender, RoutedEventArgs e)
        {
            PigRegisterDetail detailPig = (PigRegisterDetail)((FrameworkElement)e.OriginalSource).DataContext;

            ViewModel.addCheckedDetail(detailPig);

            setButtonsVisibility();
        }
        /// <summary>
        /// Removes the bound detail row from the checked detail list and rebuilds the report combo.
        /// </summary>
        private void CheckBox_DetailUnchecked(object sender, RoutedEventArgs e)
        {
            PigRegisterDetail detailPig = (PigRegisterDetail)((FrameworkElement)e.OriginalSource).DataContext;
            ViewModel.removeCheckedDetail(detailPig);
            setButtonsVisibility();
        }
        /// <summary>
        /// Every text change is pushed to the RegCislo filter. Typing the fixed code clears the box
        /// and shows the restore button; clearing the box raises this handler again, which resets
        /// RegCislo to empty.
        /// </summary>
        private void SearchBoxRegCislo_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            ViewModel.RegCislo = SearchBoxRegCislo.Text;

            if (SearchBoxRegCislo.Text == "ADMIN_CODE_PLACEHOLDER")
            {
                SearchBoxRegCislo.Text = "";
                btnRestoreAnimals.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            }
        }
        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // Setting both dates to null raises the DateChanged handlers, which also clear DatumOd
            // and DatumDo before ClearFilter runs.
            dtpStart.Date = dtpEnd.Date = null;
            SearchBoxRegCislo.Text = null;

            ViewModel.ClearFilter();
        }
        /// <summary>
        /// The selected item's ToString() is compared with three labels. A value matching none of
        /// them leaves the details mode unchanged. DataGrid may still be null while the page is
        /// initialising.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var items = sender as ComboBox;

            if (DataGrid != null)
            {
                if (items.SelectedItem.ToString() == "Zobrazovať pre vybrané")
                {
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
                }
                if (items.SelectedItem.ToString() == "Nezobrazovať")
                {
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
                }
                if (items.SelectedItem.ToString() == "Zobrazovať pre všetky")
                {
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
                }
            }
        }
        private void DataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Colours rows that hold a PigRegisterDetail by statusCode. Code "1", the group from "2"
        /// to "11", and code "5" each get their own brush. Any other code leaves the foreground
        /// unchanged.
        /// </summary>
        private void DataGrid_details_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            var row = e.Row;

            if (row != null)
            {
                if (row.DataContext != null && row.DataContext.GetType() == typeof(PigRegisterDetail))
                {
                    PigRegisterDetail detailOS = (PigRegisterDetail)row.DataContext;

                    switch (detailOS.statusCode)
                    {
                        case "1":
                            row.Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#327094"));
                            break;
                        case "2":
                        case "6":
                        case "7":
                        case "8":
                        case "9":
                        case "10":
                        case "11":
                            row.Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#999900"));
                            break;
                        case "5":
                            row.Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#cc0000"));
                            break;
                    }
                }

            }
        }
        /// <summary>
        /// After the rows are combined, the Tag of the chosen item picks the target page and a move
        /// code filter. The register report, which is the default case, keeps every row. The page
        /// is opened only if rows remain after filtering. A change caused by Items.Clear in
        /// setButtonsVisibility has no added item, so it does not navigate.
        /// </summary>
        private void lstReports_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            List<PigRegisterDetail> pigRegisters = new List<PigRegisterDetail>();

            // The rows for the report combine the checked detail rows with every register row of
            // the checked main pigs. A row reachable both ways is added only once.
            if (ViewModel._checkedDetailsItemsList != null && ViewModel._checkedDetailsItemsList.Count > 0)
            {
                pigRegisters = ViewModel._checkedDetailsItemsList.ToList();
            }

            if (ViewModel.CheckedItemsList != null && ViewModel.CheckedItemsList.Count > 0)
            {
                List<string> ids_reg = ViewModel.CheckedItemsList.Select(s => s.regNr + "_" + s.animalCategory).ToList();

                ObservableCollection<PigRegisterDetail> pigRegistersDetail = PigAnimalsDAO.getPigAnimalRegisterByRegNrCategoryStatus(ids_reg);

                if (pigRegistersDetail != null && pigRegistersDetail.Count > 0)
                {
                    // A fetched row counts as a duplicate when page, row, move code and category
                    // all match an existing row.
                    pigRegisters.AddRange(pigRegistersDetail.Where(d => !pigRegisters.Any(p => p.registerPage == d.registerPage && p.registerRow == d.registerRow && p.moveCode == d.moveCode && p.animalCategory == d.animalCategory)).ToList());
                }
            }

            if (pigRegisters.Count > 0)
            {
                if (sender != null && e != null && e.AddedItems != null && e.AddedItems.Count > 0 && e.AddedItems[0].GetType() == typeof(ComboBoxItem))
                {
                    string targetPage = "winreg.Reports.IndividualnyRegisterOS.ContainerIndividualnyRegisterOS";

                    switch (((ComboBoxItem)e.AddedItems[0]).Tag)
                    {
                        case "OSSellForOwnUsage":
                            pigRegisters = pigRegisters.Filter(p => p.moveCode == "61").ToList();
                            targetPage = "winreg.Reports.SellForOwnUsage.ContainerSellForOwnUsage";
                            break;
                        case "OSDokladOPremiestneni":
                            pigRegisters = pigRegisters.Filter(p => p.moveCode == "100").ToList();
                            targetPage = "winreg.Reports.DokladOPremiestneniOS.ContainerDokladOPremiestneniOS";
                            break;
                        case "OSCountChange":
                            List<string> listCodes = new List<string>() { "01", "90", "80", "40", "61", "62" };
                            pigRegisters = pigRegisters.Filter(p => listCodes.Contains(p.moveCode)).ToList();
                            targetPage = "winreg.Reports.OSCountChange.ContainerOSCountChange";
                            break;
                        default:
                        break;
                    }

                    if (pigRegisters.Count > 0)
                    {
                        // Rows are sorted by regNr, and within one regNr the row with the later
                        // eventDate comes first.
                        pigRegisters = pigRegisters.OrderBy(p => p.regNr).ThenByDescending(d => d.eventDate).ToList();
                        Frame.Navigate(System.Type.GetType(targetPage), pigRegisters);
                    }
                }
            }
        }
        private void dtpStart_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            // LocalDateTime converts the picker's DateTimeOffset to local time before it reaches
            // the filter.
            if (args.NewDate.HasValue)
                ViewModel.DatumOd = args.NewDate.Value.LocalDateTime;
            else
                ViewModel.DatumOd = null;
        }
        private void dtpEnd_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            if (args.NewDate.HasValue)
                ViewModel.DatumDo = args.NewDate.Value.LocalDateTime;
            else
                ViewModel.DatumDo = null;
        }
        /// <summary>
        /// Cuts the copied row down to the cell of the current column, so a copy yields a single
        /// value.
        /// </summary>
        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            var column = DataGrid.CurrentColumn;

            var cc = e.ClipboardRowContent.Where(item => item.Column == column).First();

            e.ClipboardRowContent.Clear();

            e.ClipboardRowContent.Add(cc);
        }
        /// <summary>
        /// The copied value is read by reflection from the property whose name equals the column
        /// Tag, ignoring case and surrounding spaces. Every copyable column therefore needs a Tag
        /// that names a property of the row type.
        /// </summary>
        private void DataGrid_details_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            var grid = (DataGrid)sender;
            var columnTag = grid.CurrentColumn.Tag;
            var column = grid.Columns[grid.CurrentColumn.DisplayIndex];

            var dataItem = e.Item.GetType().GetProperties().Where(o => o.Name.Trim().ToUpper() == columnTag.ToString().Trim().ToUpper()).First().GetValue(e.Item, null);

            var cc = new DataGridClipboardCellContent(e.Item, column, dataItem);

            e.ClipboardRowContent.Clear();

            e.ClipboardRowContent.Add(cc);
        }
        /// <summary>
        /// Exports every register row of the farm, not only the filtered grid, as
        /// semicolon-separated text with each field in double quotes. The header line is written
        /// once, before the first data row. The button is hidden during the export and shown again
        /// at the end, even when there are no rows and no file is written.
        /// </summary>
        private async void btncsv_Click(object sender, RoutedEventArgs e)
        {
            var csv = new StringBuilder();
            // Each key is the property name read from a row and each value is its column title;
            // the columns follow the dictionary's enumeration order.
            Dictionary<string, string> headar = new Dictionary<string, string> { { "eventDate", "Dátum udalosti" }, { "executionDate", "Dátum vytvorenia" }, { "regNr", "Identif. kód OŠ" }, { "nrAnimals", "Počet zvierat" }, { "regNrMoveFarm", "Cieľová/Zdrojová farma" }, { "moveCode", "Udalosť" }, { "animalCategory", "Kategória zvierat" }, { "operationName", "Názov udalosti" }, { "StatusName", "Stav" }, { "fromAnimalCategory", "Zdrojová kategória" }, { "errorText", "Chyba" }, { "typPohybu", "Druh pohybu" }, { "computerName", "Vytvoril" } };

            btncsv.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;

            var pigRegisters = PigAnimalsDAO.getPigAnimalRegisterByFarmCode(AppDataDAO.Instance.farmCode);

            if (pigRegisters != null && pigRegisters.Count > 0)
            {

                csv = new StringBuilder();
                Boolean first = true;

                foreach (var item in pigRegisters)
                {
                    var key2 = new StringBuilder();
                    var value2 = new StringBuilder();

                    foreach (var t in headar)
                    {
                        if (first)
                        {
                            if (key2.Length == 0)
                            {
                                key2.Append("\"" + t.Value.ToString() + "\"");
                            }
                            else
                            {
                                key2.Append(";" + "\"" + t.Value.ToString() + "\"");
                            }
                            
                        }
                        // The property is looked up by exact, case-sensitive name. A missing
                        // property or a null value gives an empty quoted field.
                        PropertyInfo p = item.GetType().GetProperty(t.Key);
                        
                        object? tValue = p == null ? null : p.GetValue(item, null);
                        string value = tValue == null ? "" : tValue.ToString();

                        if (value2.Length == 0)
                        {
                            value2.Append("\"" + value.ToString() + "\"");
                        }
                        else
                        {
                            value2.Append(";" + "\"" + value.ToString() + "\"");
                        }
                    }
                    if (first)
                    {
                        csv.AppendLine(key2.ToString());
                        first = false;
                    }

                    csv.AppendLine(value2.ToString());
                }

                // The Downloads folder of the current user is located through UserDataPaths.
                string downloadsPath = UserDataPaths.GetDefault().Downloads;

                StorageFolder folder = await StorageFolder.GetFolderFromPathAsync(downloadsPath);

                string fileName = "data.csv";

                // The suffix starts at one more than the number of existing data*.csv files whose
                // name contains "(" and is raised until no file with that name exists. For example,
                // data.csv and data(2).csv give data(3).csv.
                string[] fileCount = System.IO.Directory.GetFiles(downloadsPath, "data*.csv");

                if (fileCount.Length > 0)
                {
                    int i = 1;

                    foreach (string file in fileCount)
                    {
                        var s = file.Split('(');

                        if (s.Length > 1)
                        {
                            i = i + 1;
                        }
                    }
                    fileName = "data(" + i.ToString() + ").csv";
                    while (System.IO.File.Exists(System.IO.Path.Combine(downloadsPath, fileName)))
                    {
                        i = i + 1;
                        fileName = "data(" + i.ToString() + ").csv";
                    }
                }

                // The text is first written to the app's local folder, replacing any earlier file
                // with the same name, and then copied into Downloads under the name chosen above.
                var localfolder = Windows.Storage.ApplicationData.Current.LocalFolder;
                var tempFile = await localfolder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);
                await Windows.Storage.FileIO.WriteTextAsync(tempFile, csv.ToString());
                StorageFile f = await (tempFile).CopyAsync(folder);

                await ModalView.MessageDialogAsync(btncsv, "Info", "Súbor data.csv bol uložený do stiahnutých súborov");
            }

            btncsv.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
        }
        /// <summary>
        /// Clearing the selection raises DataGrid_SelectionChanged. In the VisibleWhenSelected
        /// mode, this also collapses the open details.
        /// </summary>
        private void DataGrid_DoubleTapped(object sender, Microsoft.UI.Xaml.Input.DoubleTappedRoutedEventArgs e)
        {
            DataGrid.SelectedItem = null;
        }
        /// <summary>
        /// The details mode is reapplied from cmbShowDetail on each selection change. With nothing
        /// chosen in that combo, VisibleWhenSelected is used.
        /// </summary>
        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbShowDetail.SelectedIndex == -1)
            {
                DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
            }
            else
            {
                if (cmbShowDetail.SelectedItem.ToString() == "Zobrazovať pre vybrané")
                {
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
                }
                if (cmbShowDetail.SelectedItem.ToString() == "Nezobrazovať")
                {
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
                }
                if (cmbShowDetail.SelectedItem.ToString() == "Zobrazovať pre všetky")
                {
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
                }
            }
        }
        /// <summary>
        /// Rebuilds the farm's data from a start date: the stored match date, or a fixed fallback
        /// when none is stored, minus one day. It deletes pig animals and pig reports for that date
        /// and farm, updates unconfirmed tasks, runs the report sync from that date, and then
        /// restores the animals. Setting the report flag and restarting _timer_Reports sends
        /// progress text to lblCountInconsistencyMsg until both flags clear and the count check
        /// runs again.
        /// </summary>
        private async void btnCountInconsistency_Click(object sender, RoutedEventArgs e)
        {
            btnCountInconsistency.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            lblCountInconsistencyMsg.Visibility = Microsoft.UI.Xaml.Visibility.Visible;

            DateTime? osMatchDate = FarmDAO.getFarmOsMatchAt(AppDataDAO.Instance.farmCode);

            if (osMatchDate == null)
            {
                osMatchDate = new DateTime(2024, 7, 1);
            }

            // For a stored match date on day D, the sync and the deletions use day D minus one.
            osMatchDate = osMatchDate.Value.AddDays(-1);

            _timer_Reports.Start();

            AppDataDAO.Instance.crhzReportOSProgressBar.running = true;

            LogMessage.Instance.SaveLogMessage("Info", "btnClearSynch_ClickAsync()", null);

            SyncHelper _sync = new SyncHelper();

            DbHelper _dbHelper = new DbHelper();
            ApiHelper _apiHelper = new ApiHelper();

            PigAnimalsDAO.deleteAllPigAnimalsToCreateDate(osMatchDate.Value, AppDataDAO.Instance.farmCode);
            ReportDetailsDAO.deleteAllPigReportsToCreateDate(osMatchDate.Value, AppDataDAO.Instance.farmCode);
            UnconfirmedReportDAO.updateUnconfirmedTask();
            await _sync.RunSyncHlaseniaOS(_dbHelper, _apiHelper, AppDataDAO.Instance.farmCode, osMatchDate.Value);
            // Moving from the report flag to the restore flag keeps _timer_Reports polling, and
            // the restore text now takes priority in the message label.
            AppDataDAO.Instance.crhzRestoreOSProgressBar.running = true;
            AppDataDAO.Instance.crhzReportOSProgressBar.running = false;
            try
            {
                await SyncHelper.restoreOsForFarmTask(AppDataDAO.Instance.farmCode, true);
            }
            catch (Exception ex)
            {
                // On failure the restore flag is cleared, so the next timer tick can run the count
                // check.
                LogMessage.Instance.SaveLogMessage("Error", "FarmPigsPage.restoreOsForFarmTask", ex.ToString());
                AppDataDAO.Instance.crhzRestoreOSProgressBar.running = false;
            }

            ViewModel.Refresh();
            
        }
        /// <summary>
        /// Opens a separate 1200 by 800 window for the PigAnimal bound to the tapped element. A
        /// Frame in that window is navigated to FarmPigsPageDifferences with the pig, and the title
        /// carries its regNr and category. The icon comes from the Assets folder of the installed
        /// package. Taps on elements without a PigAnimal context are ignored.
        /// </summary>
        private void TextBlock_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            var clickedBorder = sender as FrameworkElement;
            if (clickedBorder == null) return;

            var pigAnimal = clickedBorder.DataContext as PigAnimal;
            if (pigAnimal == null) return;

            Window newWindow = new Window();

            string assetsPath = System.IO.Path.Combine(Package.Current.InstalledLocation.Path, "Assets\\logo_ralratro-4.png");


            // Nastavenie rozmeru okna
            newWindow.AppWindow.Resize(new Windows.Graphics.SizeInt32(1200, 800));

            // Vytvorenie Frame na navigáciu
            var frame = new Frame();

            IntPtr hWnd = WindowNative.GetWindowHandle(newWindow);
            WindowId myWndId = Microsoft.UI.Win32Interop.GetWindowIdFromWindow(hWnd);
            AppWindow appWindow = AppWindow.GetFromWindowId(myWndId);
            newWindow.Title = "Rozdiel v počte ziverat - " + pigAnimal.regNr + " / " + pigAnimal.animalCategory;
            newWindow.Content = frame;

            newWindow.AppWindow.SetIcon(assetsPath);

            // Navigácia na stránku
            frame.Navigate(typeof(Pages.Pigs.FarmPigsPageDifferences), pigAnimal);

            // Otvorenie nového okna
            newWindow.Activate();
            // HWND_TOPMOST with NOMOVE and NOSIZE makes the window topmost without changing the
            // position or size set above.
            Win32.SetWindowPos(hWnd, Win32.HWND_TOPMOST, 0, 0, 0, 0, Win32.SWP_NOMOVE | Win32.SWP_NOSIZE | Win32.SWP_SHOWWINDOW);
            Win32.SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// P/Invoke declarations for two user32 functions and the flag values that TextBlock_Tapped
        /// passes to them.
        /// </summary>
        internal static class Win32
        {
            internal const uint SWP_NOSIZE = 0x0001;
            internal const uint SWP_NOMOVE = 0x0002;
            internal const uint SWP_SHOWWINDOW = 0x0040;
            internal const uint SWP_NOACTIVATE = 0x0010;

            /// <summary>
            /// SetLastError lets Marshal.GetLastWin32Error report the cause after a false return.
            /// </summary>
            [DllImport("user32.dll", SetLastError = true)]
            internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
            [DllImport("user32.dll")]
            internal static extern bool SetForegroundWindow(IntPtr hWnd);

            internal static readonly IntPtr HWND_TOPMOST = new IntPtr(-1); // Always on top
            internal static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2); // Not always on top
        }

        /// <summary>
        /// Only Border senders change; any other sender type is ignored.
        /// </summary>
        private void Clickable_PointerEntered(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            var border = sender as Microsoft.UI.Xaml.Controls.Border;
            if (border != null)
            {
               border.Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.LightGray);
            }
        }

        /// <summary>
        /// On exit the background is set to transparent, not back to whatever background the Border
        /// had before.
        /// </summary>
        private void Clickable_PointerExited(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            var border = sender as Microsoft.UI.Xaml.Controls.Border;
            if (border != null)
            {
                border.Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.Transparent); // Späť na transparentnú farbu
            }
        }
    }
}
