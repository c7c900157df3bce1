/*
 * The page shows a filterable grid of farm reports held by ReportKyViewModel, colours each row by
 * its flags, and lets the user check rows and act on them. The view model's _checkedItemsList
 * drives the create, revert, register and print actions: each one filters that list by report
 * state or flag, then navigates to another page or calls SyncHelper. A two-second DispatcherTimer
 * polls the progress state shared in AppDataDAO. While its running flag is set, the sync button is
 * disabled and a ring is shown; once the flag clears, the grid is refreshed and the timer stops.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.Converters;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Sheeps;
using winreg.Reports.Sheeps;
using winreg.ViewModel;
using XAct;

namespace winreg.Pages.Goats
{
    public sealed partial class CEHZReport : Page
    {

        /// <summary>
        /// This single instance is created with the page and cannot be replaced. Bindings and every
        /// handler below read and change it.
        /// </summary>
        public ReportKyViewModel ViewModel { get; } = new ReportKyViewModel();

        /// <summary>
        /// sFarmId and specCode are handed to CRHZCreateReportData by the create and revert
        /// actions.
        /// </summary>
        private string sFarmId = "";
        private string specCode = "KY";
        private DispatcherTimer _timer;
        /// <summary>
        /// IsSyncRunning sets this to mirror the shared running flag it saw on the last tick.
        /// </summary>
        private bool wasSyncWasRunning;
        List<StructCreateABReportAnimals> selectedAnimals = new List<StructCreateABReportAnimals>();

        /// <summary>
        /// The brushes are static, so row loading reuses one brush per colour instead of allocating
        /// a new one for each row.
        /// </summary>
        private static readonly SolidColorBrush BrushRed = new SolidColorBrush(Utils.FromHex("#CC0000"));
        private static readonly SolidColorBrush BrushBlack = new SolidColorBrush(Utils.FromHex("#000000"));
        private static readonly SolidColorBrush BrushCyan = new SolidColorBrush(Utils.FromHex("#24D6ED"));
        private static readonly SolidColorBrush BrushGrey = new SolidColorBrush(Utils.FromHex("#808080"));
        private static readonly SolidColorBrush BrushYelow = new SolidColorBrush(Utils.FromHex("#aec708"));
        private static readonly SolidColorBrush BrushBlue = new SolidColorBrush(Utils.FromHex("#327094"));

       
        /// <summary>
        /// The timer starts at once, so the first tick comes two seconds after construction. If no
        /// sync is running then, that tick refreshes the grid and stops the timer.
        /// </summary>
        public CEHZReport()
        {
            this.InitializeComponent();
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(2);
            _timer.Tick += Timer_Tick;
            _timer.Start();


        }

        private void Timer_Tick(object sender, object e)
        {
            IsSyncRunning();
        }

        /// <summary>
        /// lblPrint is handed to the view model. Any exception is logged rather than rethrown, so
        /// navigation to the page still completes.
        /// </summary>
        protected override void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            try
            {
                base.OnNavigatedTo(e);
                this.ViewModel.setFrameworkElement(lblPrint);

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Sheeps.CEHZReport.OnNavigatedTo: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Zmena stavu tlačidla či prebieha synchronizácia, alebo nie
        /// </summary>
        private void IsSyncRunning()
        {
            // The flag lives on the AppDataDAO singleton rather than on the page, so this reads
            // whatever the sync handler last set.
            if (AppDataDAO.Instance.crhzReportOVProgressBar.running)
            {

                progressRingElement.Visibility = Visibility.Visible;
                btnSynch.IsEnabled = false;
                wasSyncWasRunning = true;
                // A default caption is written only when none is set, so text already placed there
                // by other code is kept.
                if (String.IsNullOrEmpty(AppDataDAO.Instance.crhzReportOVProgressBar.progressBarText))
                {
                    AppDataDAO.Instance.crhzReportOVProgressBar.progressBarText = "Prebieha synchronizácia";
                }

            }
            else
            {

                progressRingElement.Visibility = Visibility.Collapsed;
                // The caption is cleared so the next run starts empty and gets the default text
                // again.
                AppDataDAO.Instance.crhzReportOVProgressBar.progressBarText = null;
                btnSynch.IsEnabled = true;
                wasSyncWasRunning = false;
                // Reaching this branch stops the timer just below, so the grid is refreshed once
                // per finished sync rather than on every tick.
                ViewModel.Refresh();
                if (_timer != null && _timer.IsEnabled)
                {
                    _timer.Stop();
                }
            }
        }


        /// <summary>
        /// The colour is chosen in a fixed order of precedence, and the first matching case wins.
        /// An error beats enablecreate, which beats enableReportToRegister, which beats the stale
        /// unpaired-transfer case; everything else is black.
        /// </summary>
        private void DataGrid_LoadingRow(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "DataGrid_LoadingRow()", null);
            var color = new System.Drawing.ColorConverter();
            DataGridRow row = e.Row;
            // This is a direct cast, so a row whose DataContext is another type throws here.
            ViewFarmerXmlReportDetail report_type = (ViewFarmerXmlReportDetail)e.Row.DataContext;
            // The cutoff is now minus two days, time of day included. If the current moment is
            // noon on the 10th, the cutoff is noon on the 8th. A report dated the 8th at 09:00
            // turns cyan, but one dated the 8th at 13:00 does not.
            DateTime dtNow = DateTime.Now.AddDays(-2);
            if (report_type.hasError == true)
            {
                row.Foreground = BrushRed;
            }
            else if (report_type.enablecreate == true)
            {
                row.Foreground = BrushYelow;

            }
            else if (report_type.enableReportToRegister == true)
            {
                row.Foreground = BrushBlue;

            }
            else if (report_type.reportState == "Nespárované" && report_type.reportType == "Doklad o premiestnení" && report_type.reportDate < dtNow)
            {
                row.Foreground = BrushCyan;

            }
            else
            {
                row.Foreground = BrushBlack;

            }
            // The checkbox is set from item.IsChecked on every row load, because the grid can
            // reuse a row container for another item while scrolling.
            var item = e.Row.DataContext as ViewFarmerXmlReportDetail;
            if (item != null)
            {
                CheckBox checkBox = FindChild<CheckBox>(e.Row);
                if (checkBox != null)
                    checkBox.IsChecked = item.IsChecked;
            }
        }
        /// <summary>
        /// This searches the visual tree depth first and returns the first descendant of type T in
        /// pre-order, checking a child before its own children. It returns null when nothing
        /// matches or the row has no children yet.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (child is T t)
                {
                    return t;
                }

                var foundedChild = FindChild<T>(child);
                if (foundedChild != null)
                {
                    return foundedChild;
                }
            }

            return default;
        }

        /// <summary>
        /// Rows of the details grid are black when errText is null or empty and red otherwise. Both
        /// colours are parsed and a new brush is built for every row loaded.
        /// </summary>
        private void DataGrid_details_LoadingRow(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "DataGrid_details_LoadingRow()", null);
            DataGridRow row = e.Row;
            var color = new System.Drawing.ColorConverter();
            ReportOvDetailViewModel item = (ReportOvDetailViewModel)e.Row.DataContext;

            System.Drawing.Color colorRed = (System.Drawing.Color)color.ConvertFromString("#cc0000");
            Windows.UI.Color UIColorRed = Microsoft.UI.ColorHelper.FromArgb(colorRed.A, colorRed.R, colorRed.G, colorRed.B);
            System.Drawing.Color colorBlack = (System.Drawing.Color)color.ConvertFromString("#000000");
            Windows.UI.Color UIColorBlack = Microsoft.UI.ColorHelper.FromArgb(colorBlack.A, colorBlack.R, colorBlack.G, colorBlack.B);
            if (string.IsNullOrEmpty(item.errText))
            {
                Microsoft.UI.Xaml.Media.Brush color3 = new Microsoft.UI.Xaml.Media.SolidColorBrush(UIColorBlack);
                row.Foreground = color3;
            }
            else
            {
                Microsoft.UI.Xaml.Media.Brush color2 = new Microsoft.UI.Xaml.Media.SolidColorBrush(UIColorRed);
                row.Foreground = color2;
            }
        }



        /// <summary>
        /// The search boxes only push their text into the view model, which applies the filter.
        /// </summary>
        private void SearchBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            this.ViewModel.KodHlasenia = SearchBoxIdentKod.Text;
        }
        private void SearchBox_UsCisloTextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            this.ViewModel.UsneCislo = SearchBoxIdentUsCislo.Text;

        }
        /// <summary>
        /// Clearing the picker gives a null NewDate, which removes the lower bound. Otherwise the
        /// DateTimeOffset is converted to local time.
        /// </summary>
        private void dtpStart_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            if (args.NewDate != null)
            {
                this.ViewModel.DatumOd = args.NewDate.Value.LocalDateTime;
            }
            else
            {
                this.ViewModel.DatumOd = null;
            }
        }

        /// <summary>
        /// This works the same way for the upper bound, DatumDo.
        /// </summary>
        private void dtpEnd_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            if (args.NewDate != null)
            {
                this.ViewModel.DatumDo = args.NewDate.Value.LocalDateTime;
            }
            else
            {
                this.ViewModel.DatumDo = null;
            }
        }

        /// <summary>
        /// The date pickers, state combo and both search boxes are reset, then Refresh reloads the
        /// grid from the view model.
        /// </summary>
        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            dtpEnd.Date = null;
            dtpStart.Date = null;
            stavHlaseniaCb.SelectedValue = null;
            SearchBoxIdentUsCislo.Text = "";
            SearchBoxIdentKod.Text = "";
            ViewModel.Refresh();

        }
        /// <summary>
        /// The timer is restarted and the shared flag set before anything is awaited. The first
        /// tick then sees a running sync and keeps the ring visible.
        /// </summary>
        private async void btnClearSynch_ClickAsync(object sender, RoutedEventArgs e)
        {
            _timer.Start();
            AppDataDAO.Instance.crhzReportOVProgressBar.running = true;


            LogMessage.Instance.SaveLogMessage("Info", "btnClearSynch_ClickAsync()", null);

            progressRingElement.Visibility = Visibility.Visible;
            btnSynch.IsEnabled = false;
            int rok = DateTime.Now.Year;
            // An empty year box defaults to the current year, and that text is written back into
            // the box.
            if (String.IsNullOrEmpty(rokSynchronizacie.Text))
            {
                rokSynchronizacie.Text = DateTime.Now.ToString("yyyy");
            }

            // On a non-numeric year, the flag is cleared and a dialog is shown. The ring and
            // disabled button remain until the next tick sees the cleared flag and resets them.
            Boolean res = int.TryParse(rokSynchronizacie.Text, out rok);
            if (!res)
            {
                AppDataDAO.Instance.crhzReportOVProgressBar.running = false;
                await Services.ModalView.MessageDialogAsync(this, "Chyba:", "Zadajte rok!", "OK");
                return;
            }
            // A year above the current one is lowered to the current year, so a sync never asks
            // for a future year.
            if (rok > DateTime.Now.Year)
            {
                rok = DateTime.Now.Year;
            }

            SyncHelper sync = new SyncHelper();
            DbHelper db = new DbHelper();
            ApiHelper api = new ApiHelper();
            ReportDetailsOvDAO rDao = new ReportDetailsOvDAO();
            // This is the last day of the year before the chosen one: a year N gives 31 December
            // of N-1. It is the date passed to deleteAllOvToCreateDate for the current farm.
            var userdefinedDate = new DateTime(rok - 1, 12, 31);
            try
            {
                // The order is: update unconfirmed tasks, delete stored records for the farm
                // against that date, then await the sync for the farm and year. An exception at
                // any step is logged and skips the steps after it.
                UnconfirmedReportDAO.updateUnconfirmedTask();
                rDao.deleteAllOvToCreateDate(userdefinedDate, AppDataDAO.Instance.farmCode);

                await sync.RunSyncHlaseniaZvierat(db, api, AppDataDAO.Instance.farmCode, rok, "3");
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CEHZReport.btnClearSynch_ClickAsync: " + ex.ToString(), ex.Message);
            }
            finally
            {
                // The flag is cleared only after the awaited sync returns or fails. The next tick
                // then hides the ring and refreshes the grid.
                AppDataDAO.Instance.crhzReportOVProgressBar.running = false;
            }
        }
        private void btnCreateTransferreport_Click(object sender, RoutedEventArgs e)
        {
            // Only checked rows in state "Nepotvrdené" that allow creation are sent, with their
            // ids as strings. If none qualify, the click does nothing.
            List<string> ids = ViewModel._checkedItemsList.Filter(f => f.reportState == "Nepotvrdené" && f.enablecreate == true).Select(i => i.id.ToString()).ToList();
            if (ids.Count > 0)
            {
                // The shared transfer farm id and name are emptied before navigation, so the
                // target page does not start with values left from an earlier transfer.
                CRHZCreateReportData data = new CRHZCreateReportData(this.sFarmId, 4, this.specCode, ids);
                AppDataDAO.Instance.transferFarmId = "";
                AppDataDAO.Instance.transferFarmName = "";
                // The page type is looked up by its full name at run time rather than referenced
                // directly.
                this.Frame.Navigate(Type.GetType("winreg.Pages.CreateKyCRHZReport"), data); // navigate with param
            }
        }


        /// <summary>
        /// Kopírovanie row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // Only the cell of the current column is kept, so copying a row copies that single
            // value. ElementAt(0) throws if the row content has no cell for that column.
            DataGridColumn column = DataGrid.CurrentColumn;


            DataGridClipboardCellContent selected = e.ClipboardRowContent.Where(item => item.Column == column).ElementAt(0);

            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(selected);
        }

        /// <summary>
        /// The copied value is read by reflection from the property whose name, trimmed and
        /// upper-cased, equals the current column's Tag. First throws when no property matches, and
        /// a null Tag throws as well.
        /// </summary>
        private void DataGrid_details_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid dataGrid = (DataGrid)sender;
            object columnTag = dataGrid.CurrentColumn.Tag;
            DataGridColumn column = dataGrid.Columns[dataGrid.CurrentColumn.DisplayIndex];
            var selected = e.Item.GetType().GetProperties().First((o) => (o as System.Reflection.PropertyInfo).Name.Trim().ToUpper() == columnTag.ToString().Trim().ToUpper()).GetValue(e.Item);

            DataGridClipboardCellContent newClipboardItem = new DataGridClipboardCellContent(e.Item, column, selected);

            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(newClipboardItem);
        }

        /// <summary>
        /// The choice is matched on the exact item strings. The null check covers this handler
        /// running before the grid field is set while the page is still loading.
        /// </summary>
        private void ComboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmb = sender as ComboBox;

            if (DataGrid != null)
            {
                if (cmb.SelectedItem.ToString() == "Detaily: Zobrazovať pre vybrané")
                {
                    this.DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
                }
                else if (cmb.SelectedItem.ToString() == "Detaily: Nezobrazovať")
                {
                    this.DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
                }
                else if (cmb.SelectedItem.ToString() == "Detaily: Zobrazovať pre všetky")
                {
                    this.DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
                }

            }

        }

        /// <summary>
        /// The bound item's IsChecked decides the action: a checked item is removed from the
        /// checked list, anything else is added. RefreshPage then redraws the grid.
        /// </summary>
        private void btnMainChecked_Click(object sender, RoutedEventArgs e)
        {

            ViewFarmerXmlReportDetail item = (ViewFarmerXmlReportDetail)((FrameworkElement)e.OriginalSource).DataContext;
            if (item != null && item.IsChecked == true)
            {
                this.ViewModel.removeCheckedMain(item);
            }
            else
            {
                this.ViewModel.addCheckedMain(item);

            }
            this.ViewModel.RefreshPage();
        }

        /// <summary>
        /// The toggle is decided by the item's IsChecked, not by the checkbox state. Unlike the
        /// main button, this handler does not call RefreshPage.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            ViewFarmerXmlReportDetail item = (sender as FrameworkElement)?.DataContext as ViewFarmerXmlReportDetail;
            if (item != null)
            {
                if (item != null && item.IsChecked == true)
                {
                    this.ViewModel.removeCheckedMain(item);
                }
                else
                {
                    this.ViewModel.addCheckedMain(item);

                }
            }
        }
        /// <summary>
        /// Checked reports that allow registration are expanded into their detail rows, keeping
        /// only rows with enableReportToRegister set, and the result is restored through
        /// SyncHelper.restoreOs. Each empty stage shows its own dialog: no qualifying report, or no
        /// qualifying detail.
        /// </summary>
        private async void btnReportToRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<int> ids = ViewModel._checkedItemsList.Filter(f => f.enableReportToRegister == true).Select(i => i.id).ToList();
                if (ids.Count > 0)
                {
                    List<ReportOsDetailViewModel> lstData = new List<ReportOsDetailViewModel>();

                    foreach (int id in ids)
                    {
                        ObservableCollection<ReportOsDetailViewModel> report = ReportDetailsDAO.getOSDetailReportSprac(AppDataDAO.Instance.farmCode,id,false);
                        // Reports with no detail rows are skipped, so they add nothing to lstData.
                        if (report.Count > 0)
                        {
                            lstData.AddRange(report.ToList().Where(d => d.enableReportToRegister == true).ToList());
                        }
                    }

                    if (lstData.Count > 0)
                    {
                        string farmCode = AppDataDAO.Instance.farmCode;
                        ObservableCollection<ReportOsDetailViewModel> lstreports = new ObservableCollection<ReportOsDetailViewModel>();

                        lstreports.Add(lstData);

                        // The grid is refreshed only after restoreOs returns, so the user sees the
                        // updated state before the success dialog.
                        SyncHelper.restoreOs(farmCode, lstreports, false);
                        this.ViewModel.Refresh();
                        await Services.ModalView.MessageDialogAsync(this.btnClearFilter, "Info", "Register úspešne pridaný");

                    }
                    else
                    {
                        await Services.ModalView.MessageDialogAsync(this.btnClearFilter, "Info", "Detail hlásení už existuje");

                    }
                }
                else
                {
                    await Services.ModalView.MessageDialogAsync(this.btnClearFilter, "Info", "Hlásenie nieje spracované, alebo už existuje");


                }

            }
            catch (Exception ex)
            {
                // Any exception from loading or restoring shows one generic dialog, and the
                // exception is not logged.
                await Services.ModalView.MessageDialogAsync(this.btnClearFilter, "Info", "Nepodarilo sa pridať záznam do registra");

            }
        }



        /// <summary>
        /// The boolean from btnAllCheckedClick picks which of the two captions the button shows.
        /// RefreshPage then redraws the check marks.
        /// </summary>
        private void btnSelectUnselectAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ViewModel.btnAllCheckedClick() == true)
                {
                    btnSelectUnselectAll.Content = "Označ všetko";
                }
                else
                {
                    btnSelectUnselectAll.Content = "Odznač všetko";
                }


                ViewModel.RefreshPage();
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnSelectUnselectAll_Click: " + ex.ToString(), ex.Message);

            }
        }
        /// <summary>
        /// Only checked rows in state "Spracované" that allow reverting are sent. The page and data
        /// shape are the same as for create, with a different mode number.
        /// </summary>
        private void btnRevert_Click(object sender, RoutedEventArgs e)
        {
            List<string> ids = ViewModel._checkedItemsList.Filter(f => f.reportState == "Spracované" && f.enablerevert == true).Select(i => i.id.ToString()).ToList();
            if (ids.Count > 0)
            {
                CRHZCreateReportData data = new CRHZCreateReportData(this.sFarmId, 3, this.specCode, ids);
                AppDataDAO.Instance.transferFarmId = "";
                AppDataDAO.Instance.transferFarmName = "";
                this.Frame.Navigate(Type.GetType("winreg.Pages.CreateKyCRHZReport"), data); // navigate with param
            }
        }

        /// <summary>
        /// A double tap collapses the details for every row until the next selection change sets
        /// the mode again.
        /// </summary>
        private void DataGrid_DoubleTapped(object sender, Microsoft.UI.Xaml.Input.DoubleTappedRoutedEventArgs e)
        {
            DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
        }

        /// <summary>
        /// Each selection change reapplies the mode chosen in cmbShowDetail. With nothing chosen,
        /// details show for the selected row.
        /// </summary>
        private void DataGrid_SelectionChanged(object sender, Microsoft.UI.Xaml.Controls.SelectionChangedEventArgs e)
        {
            if (cmbShowDetail.SelectedIndex < 0)
            {
                this.DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
            }
            else if (cmbShowDetail.SelectedItem.ToString() == "Zobrazovať pre vybrané")
            {
                this.DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
            }
            else if (cmbShowDetail.SelectedItem.ToString() == "Nezobrazovať")
            {
                this.DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
            }
            else if (cmbShowDetail.SelectedItem.ToString() == "Zobrazovať pre všetky")
            {
                this.DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
            }
        }
        /// <summary>
        /// The type of the first checked report decides the printout. A transfer document prints
        /// only when it is the single checked item. Otherwise, every checked item that is not a
        /// transfer is gathered into one change report. For example, with a transfer checked first
        /// and another report second, nothing prints. With the other report first, only the other
        /// report prints.
        /// </summary>
        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            ReportDetailsKyDAO rDao = new ReportDetailsKyDAO();
            try
            {
                List<ViewFarmerXmlReportDetail> lstData = ViewModel._checkedItemsList;
                if(lstData.Count > 0)
                {
                    if (lstData[0].reportType == "Doklad o premiestnení")
                    {
                        if (lstData.Count == 1)
                        {


                            ObservableCollection<ReportOvDetailViewModel> ovDetailsReports = rDao.getKyDetailReportByReportId(lstData[0].id, lstData[0].reportDate);
                            List<DokladOpremiestneniReportModel> lstReport = DokladOpremiestneniReportModel.toReport(ovDetailsReports);
                            string rType = "winreg.Reports.Sheeps.DokladOPremiestneni.ContainerDokladOPremiestneni";

                            this.Frame.Navigate(Type.GetType(rType), lstReport);
                        }
                    }
                    else
                    {


                        List<ViewFarmerXmlReportDetail> lstOdhlasenie = lstData.Filter(f => f.reportType != "Doklad o premiestnení").ToList();
                        if (lstOdhlasenie.Count > 0)
                        {


                            List<ReportOvDetailViewModel> ovDetailsReports = new List<ReportOvDetailViewModel>();
                            foreach (ViewFarmerXmlReportDetail report in lstOdhlasenie)
                            {
                                ObservableCollection<ReportOvDetailViewModel> ovDetails = rDao.getKyDetailReportByReportId(report.id, report.reportDate);
                                // Null or empty detail results are skipped, so such reports add no
                                // rows to the printout.
                                if(ovDetails != null)
                                if (ovDetails.Count > 0)
                                {
                                    ovDetailsReports.AddRange(ovDetails.ToList());
                                }
                            }
                            List<SheepAnimal> lstReport = SheepAnimal.toReport(ovDetailsReports);
                            string rType = "winreg.Reports.Sheeps.HlasenieZmien.ContainerHlasenieZmien";
                            this.Frame.Navigate(Type.GetType(rType), lstReport);
                        }
                    }



                }

            }
            catch (Exception ex)
            {
                // Failures while loading details or navigating are logged, and the page stays
                // where it is.
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnReport_Click: " + ex.ToString(), ex.Message);
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            ViewFarmerXmlReportDetail item = (sender as FrameworkElement)?.DataContext as ViewFarmerXmlReportDetail;
        }


        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            ViewFarmerXmlReportDetail item = (sender as FrameworkElement)?.DataContext as ViewFarmerXmlReportDetail;
        }
    }

}
