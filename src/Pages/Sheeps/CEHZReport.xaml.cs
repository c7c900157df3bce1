/*
 * Shows the current farm's sheep reports (species code "OV") in a grid with a detail grid under
 * each row, and colours each row by its state. The filter controls write into ReportOvViewModel,
 * and Refresh reloads the grid from those values. Rows the user checks are kept in the view
 * model's _checkedItemsList, which the transfer, revert, register and print buttons read. A 2 s
 * DispatcherTimer polls the shared flag AppDataDAO.Instance.crhzReportOVProgressBar.running. The
 * sync button sets that flag, runs SyncHelper and clears it; the next tick then refreshes the grid
 * and stops the timer. Creation and print pages are opened by type name through Frame.Navigate.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using Windows.Devices.Geolocation;
using Windows.Storage.Provider;
using Windows.System;
using Windows.UI;
using Windows.UI.ViewManagement.Core;
using WinRT.Interop;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Sheeps;
using winreg.Reports.Sheeps;
using winreg.Reports.Sheeps.HlasenieZmien;
using winreg.Reports.Sheeps.DokladOPremiestneni;
using winreg.Services;
using winreg.ViewModel;
using XAct;

namespace winreg.Pages.Sheeps;



public sealed partial class CEHZReport : Page
{
    /// <summary>
    /// Holds the filter values, the checked-item list and the grid data; one instance lives as long
    /// as the page.
    /// </summary>
    public ReportOvViewModel ViewModel { get; } = new ReportOvViewModel();
    /// <summary>
    /// Polls the shared sync flag; IsSyncRunning stops it once a sync is seen as finished, and the
    /// sync button starts it again.
    /// </summary>
    private DispatcherTimer _timer;
    /// <summary>
    /// Mirrors the shared running flag as read on the last tick.
    /// </summary>
    private bool wasSyncWasRunning;
    /// <summary>
    /// Passed as the farm id in CRHZCreateReportData by the transfer and revert buttons; this page
    /// only ever sets it to an empty string.
    /// </summary>
    private string sFarmId = string.Empty;
    /// <summary>
    /// Species code passed with every CRHZCreateReportData built here.
    /// </summary>
    private string specCode = "OV";
    private List<int> selectedIds = new List<int>();
    List<StructCreateABReportAnimals> selectedAnimals = new List<StructCreateABReportAnimals>();

    /// <summary>
    /// Static brushes shared by every instance of the page; DataGrid_LoadingRow picks among them in
    /// a fixed priority order.
    /// </summary>
    private static readonly SolidColorBrush BrushRed = new SolidColorBrush(Utils.FromHex("#CC0000"));   // neúplna
    private static readonly SolidColorBrush BrushBlack = new SolidColorBrush(Utils.FromHex("#000000")); // úplná
    private static readonly SolidColorBrush BrushCyan = new SolidColorBrush(Utils.FromHex("#24D6ED"));  // nepárovaná
    private static readonly SolidColorBrush BrushGrey = new SolidColorBrush(Utils.FromHex("#808080"));  // platby
    private static readonly SolidColorBrush BrushYelow = new SolidColorBrush(Utils.FromHex("#aec708"));  // Na vytvorenie
    private static readonly SolidColorBrush BrushBlue = new SolidColorBrush(Utils.FromHex("#327094"));   // Na registre

    /// <summary>
    /// Starting the timer here means the first tick, about 2 s after construction, either shows a
    /// sync already running elsewhere or refreshes the view model and stops the timer.
    /// </summary>
    public CEHZReport()
    {
        this.InitializeComponent();

        _timer = new DispatcherTimer();
        _timer.Interval = TimeSpan.FromSeconds(2);
        _timer.Tick += Timer_Tick;
        _timer.Start();

    }

    /// <summary>
    /// Timer 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Timer_Tick(object sender, object e)
    {
        IsSyncRunning();
    }
    

    /// <summary>
    /// Hands lblPrint to the view model; any exception is logged and not rethrown, so navigation
    /// still completes.
    /// </summary>
    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        try {
            base.OnNavigatedTo(e);

            ViewModel.setFrameworkElement(lblPrint);
        }
        catch (Exception ex) {
            LogMessage.Instance.SaveLogMessage("Error", "Sheeps.CEHZReport.OnNavigatedTo: " + ex.ToString(), ex.Message);
        }
    }


    /// <summary>
    /// While the shared flag is set, keeps the ring visible and the sync button disabled, and fills
    /// in a default progress text when none is set. Once the flag is clear, it clears the text,
    /// re-enables the button, refreshes once and stops the timer. The grid therefore reloads once
    /// per finished sync, not every 2 s.
    /// </summary>
    private void IsSyncRunning()
    {
        if (winreg.Helpers.DAO.AppDataDAO.Instance.crhzReportOVProgressBar.running) {
            progressRingElement.Visibility = Visibility.Visible;
            // spusteny progress bar
            btnSynch.IsEnabled = false;
            wasSyncWasRunning = true;

            if (String.IsNullOrEmpty(winreg.Helpers.DAO.AppDataDAO.Instance.crhzReportOVProgressBar.progressBarText))
                winreg.Helpers.DAO.AppDataDAO.Instance.crhzReportOVProgressBar.progressBarText = "Prebieha synchronizácia";

        }
        else {
            progressRingElement.Visibility = Visibility.Collapsed;
            winreg.Helpers.DAO.AppDataDAO.Instance.crhzReportOVProgressBar.progressBarText = null;
            btnSynch.IsEnabled = true;
            wasSyncWasRunning = false;

            ViewModel.Refresh();
            if (_timer != null && _timer.IsEnabled == true)
                _timer.Stop();

        }
    }


    /// <summary>
    /// Runs each time the grid prepares a row, so colour and checkbox state are set again from the
    /// bound item rather than kept from an earlier item shown in the row.
    /// </summary>
    private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
    {
        LogMessage.Instance.SaveLogMessage("Info", "DataGrid_LoadingRow()");

        System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
        DataGridRow row = e.Row;
        ViewFarmerXmlReportDetail item = (ViewFarmerXmlReportDetail)e.Row.DataContext;
        // Cut-off for the cyan case, exactly 48 hours before now: if it is now day 10 at noon, a
        // report dated day 8 at 11:00 qualifies and one dated day 9 does not.
        var date = System.DateTime.Now.AddDays(-2);

        // The checks run in priority order: error (red), then creatable (yellow), then ready for
        // the register (blue), then an old unpaired transfer document (cyan), else black. For
        // example, a row with both hasError and enablecreate set is red.
        if (item.hasError == true) {
            row.Foreground = BrushRed;
        }
        else if (item.enablecreate.HasValue && item.enablecreate.Value == true) {
            row.Foreground = BrushYelow;
        }
        else if (item.enableReportToRegister.HasValue && item.enableReportToRegister.Value == true) {
            row.Foreground = BrushBlue;
        }
        else if (item.reportState == "Nespárované" &&
            item.reportType == "Doklad o premiestnení" &&
            item.reportDate < date) {
            row.Foreground = BrushCyan;
        }
        else {
            row.Foreground = BrushBlack;
        }

        if (e.Row.DataContext is ViewFarmerXmlReportDetail ctx) {
            // Takes the first CheckBox found in the row's visual tree and sets it from the item's
            // IsChecked.
            var checkBox = FindChild<CheckBox>(e.Row);
            if (checkBox != null) {
                checkBox.IsChecked = ctx.IsChecked;   // zosynchronizuj UI
            }
        }
    }

    /// <summary>
    /// Pomocná metóda na nájdenie potomka v DataGridRow
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static T? FindChild<T>(DependencyObject parent) where T : DependencyObject
    {
        // Depth-first search: each child is tested, then searched recursively, before its next
        // sibling is looked at. It returns the first match, or null when the subtree has no T.
        for (int i = 0; i < Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChildrenCount(parent); i++) {
            var child = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChild(parent, i);
            if (child is T t) return t;
            var result = FindChild<T>(child);
            if (result != null) return result;
        }
        return null;
    }




    /// <summary>
    /// Detail rows are black when errText is null or empty and red otherwise; the brushes are
    /// rebuilt from hex strings on every call.
    /// </summary>
    private void DataGrid_details_LoadingRow(object sender, DataGridRowEventArgs e)
    {
        LogMessage.Instance.SaveLogMessage("Info", "DataGrid_details_LoadingRow()");

        var row = e.Row;
        System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();

        ReportOvDetailViewModel item = (ReportOvDetailViewModel)e.Row.DataContext;

        // cervena - neuplna
        System.Drawing.Color myColor_error = (System.Drawing.Color)colorConverter.ConvertFromString("#cc0000");
        // Copies the A, R, G and B components from the System.Drawing colour into a WinUI colour,
        // because SolidColorBrush needs the latter.
        Windows.UI.Color media_color_error = Microsoft.UI.ColorHelper.FromArgb(myColor_error.A, myColor_error.R, myColor_error.G, myColor_error.B);

        // cierna celkom
        System.Drawing.Color myColor_ok = (System.Drawing.Color)colorConverter.ConvertFromString("#000000");
        Windows.UI.Color media_color_ok = Microsoft.UI.ColorHelper.FromArgb(myColor_ok.A, myColor_ok.R, myColor_ok.G, myColor_ok.B);

        if (String.IsNullOrEmpty(item.errText)) {
            var brush = new SolidColorBrush(media_color_ok);
            row.Foreground = brush;
        }
        else {
            var brush = new SolidColorBrush(media_color_error);
            row.Foreground = brush;
        }
    }

    // metoda na spracovanie autosugest boxu
    private void SearchBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        // kod zvierata
        this.ViewModel.KodHlasenia = SearchBoxIdentKod.Text;
    }


    // metoda na spracovanie autosugest boxu
    private void SearchBox_UsCisloTextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        // usne cislo zvierata
        this.ViewModel.UsneCislo = SearchBoxIdentUsCislo.Text;
    }

    /// <summary>
    /// NewDate is a DateTimeOffset; LocalDateTime converts it to local time. A cleared picker sets
    /// DatumOd to null.
    /// </summary>
    private void dtpStart_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
    {
        if (args.NewDate.HasValue) {
            ViewModel.DatumOd = args.NewDate.Value.LocalDateTime;
        } else {
            ViewModel.DatumOd = null;
        }
    }

    /// <summary>
    /// Same as the start picker, but for DatumDo.
    /// </summary>
    private void dtpEnd_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
    {
        if (args.NewDate.HasValue) {
            ViewModel.DatumDo = args.NewDate.Value.LocalDateTime;
        } else {
            ViewModel.DatumDo = null;
        }
    }


    private void btnClearFilter_Click(object sender, RoutedEventArgs e)
    {
        // Clears both pickers; the date handlers then clear the view model's dates, and Refresh
        // runs on the cleared filter values.
        dtpEnd.Date = dtpStart.Date = null;
        stavHlaseniaCb.SelectedValue = null;
        SearchBoxIdentUsCislo.Text = "";
        SearchBoxIdentKod.Text = "";

        ViewModel.Refresh();
    }


    /// <summary>
    /// Sets the shared flag and starts the timer before the first await, so polling keeps the ring
    /// shown for the whole sync. The year comes from rokSynchronizacie and defaults to the current
    /// year when the box is empty.
    /// </summary>
    private async void btnClearSynch_ClickAsync(object sender, RoutedEventArgs e)
    {
        // Vycisti vysledky synchronizacie

        _timer.Start();
        winreg.Helpers.DAO.AppDataDAO.Instance.crhzReportOVProgressBar.running = true;
        LogMessage.Instance.SaveLogMessage("Info", "btnClearSynch_ClickAsync()");

        progressRingElement.Visibility = Visibility.Visible;
        btnSynch.IsEnabled = false;

        int rok = DateTime.Now.Year;
        if (String.IsNullOrEmpty(rokSynchronizacie.Text))
            rokSynchronizacie.Text = DateTime.Now.ToString("yyyy");

        // TryParse overwrites rok and sets it to 0 on failure. In that case a dialog is shown, the
        // flag is cleared and no sync runs.
        bool success = int.TryParse(rokSynchronizacie.Text, out rok);
        if (!success) {
            await ModalView.MessageDialogAsync(this, "Chyba:", "Zadajte rok!", "OK");
            winreg.Helpers.DAO.AppDataDAO.Instance.crhzReportOVProgressBar.running = false;
        }
        // A year later than the current one is clamped, so current year Y plus 3 becomes Y.
        if (rok > DateTime.Now.Year)
            rok = DateTime.Now.Year;


        if (success) {

            SyncHelper syncHelper = new SyncHelper();
            DbHelper dbHelper = new DbHelper();
            ApiHelper apiHelper = new ApiHelper();
            ReportDetailsOvDAO reportDetailsOvDAO = new ReportDetailsOvDAO();

            // For year N this is 31 December of N-1; it is passed with the farm code to
            // deleteAllOvToCreateDate before the sync runs.
            DateTime dateTime = new DateTime(rok - 1, 12, 31);
            // vratime naspat status nepotrvdene ak je chyba
            UnconfirmedReportDAO.updateUnconfirmedTask();
            reportDetailsOvDAO.deleteAllOvToCreateDate(dateTime, AppDataDAO.Instance.farmCode);


            try {
                // An exception from the sync is only logged. Execution still reaches the flag
                // reset below, so the timer sees the sync as finished and refreshes the grid.
                await syncHelper.RunSyncHlaseniaZvierat(dbHelper, apiHelper, AppDataDAO.Instance.farmCode, rok, "3");
            }
            catch (Exception ex) {
                LogMessage.Instance.SaveLogMessage("Error", "Sheeps.CEHZReport.btnClearSynch_ClickAsync: " + ex.ToString(), ex.Message);
            }

            winreg.Helpers.DAO.AppDataDAO.Instance.crhzReportOVProgressBar.running = false;

        }

    }


    /// <summary>
    /// Only checked reports in state "Nepotvrdené" with enablecreate true are sent, as id strings,
    /// with type TRANSFER. If none qualify, nothing happens. The transfer farm id and name on
    /// AppDataDAO are reset to empty before navigating.
    /// </summary>
    private void btnCreateTransferreport_Click(object sender, RoutedEventArgs e)
    {
        List<string> selectedRows = ViewModel._checkedItemsList
            .Filter(f =>
                f.reportState == "Nepotvrdené" &&
                f.enablecreate == true
            )
            .Select(i => i.id.ToString())
            .ToList();



        if (selectedRows.Count > 0) {
            CRHZCreateReportData data = new CRHZCreateReportData(sFarmId, (int)CRHZCreateReportType.TRANSFER, specCode, selectedRows);
            AppDataDAO.Instance.transferFarmId = string.Empty;
            AppDataDAO.Instance.transferFarmName = string.Empty;

            // JE POTREBNE TYPE.GETTYPE POUZIT
            Frame.Navigate(Type.GetType("winreg.Pages.CreateOvCRHZReport"), data);
        }
        
    }


    /// <summary>
    /// Replaces the copied row content with the single cell of the current column. First throws if
    /// no cell belongs to that column.
    /// </summary>
    private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
    {
        var currentCell = DataGrid.CurrentColumn;
        var addedItem = e.ClipboardRowContent.Where(item => item.Column == currentCell).First();

        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(addedItem);
    }


    /// <summary>
    /// The copied value is read by reflection from the item property whose name equals the column
    /// Tag, compared trimmed and upper-cased. For example, Tag "errText" matches property errText.
    /// Each copyable column therefore needs a Tag naming a property.
    /// </summary>
    private void DataGrid_details_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
    {
        var dataGrid = (DataGrid)sender;
        var columnTag = dataGrid.CurrentColumn.Tag;

        var currentCell = dataGrid.Columns[dataGrid.CurrentColumn.DisplayIndex];
        var value = e.Item.GetType().GetProperties().Where(o => o.Name.Trim().ToUpper() == columnTag.ToString().Trim().ToUpper()).First().GetValue(e.Item);
        var addedItem = new DataGridClipboardCellContent(e.Item, currentCell, value);

        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(addedItem);
    }


    /// <summary>
    /// SelectionChanged can fire while InitializeComponent is still building the page, before
    /// DataGrid is set, hence the null check. These texts carry the "Detaily: " prefix; any other
    /// text leaves the mode unchanged.
    /// </summary>
    private void ComboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
    {
        ComboBox cmbBox = sender as ComboBox;

        if (DataGrid != null) {
            if (cmbBox.SelectedItem.ToString() == "Detaily: Zobrazovať pre vybrané") {
                DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
            }
            else if (cmbBox.SelectedItem.ToString() == "Detaily: Nezobrazovať") {
                DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
            }
            else if (cmbBox.SelectedItem.ToString() == "Detaily: Zobrazovať pre všetky") {
                DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
            }
        }
    }


    /// <summary>
    /// Toggles the clicked element's item in the checked list, deciding by the item's IsChecked,
    /// then calls RefreshPage so the grid shows the change.
    /// </summary>
    private void btnMainChecked_Click(object sender, RoutedEventArgs e)
    {
        var row = e.OriginalSource as FrameworkElement;

        if (row != null) {

            var viewFarmerXmlReportDetail = row.DataContext as ViewFarmerXmlReportDetail;

            if (viewFarmerXmlReportDetail != null && viewFarmerXmlReportDetail.IsChecked == true)
                ViewModel.removeCheckedMain(viewFarmerXmlReportDetail);
            else
                ViewModel.addCheckedMain(viewFarmerXmlReportDetail);

        }
        ViewModel.RefreshPage();
    }


    /// <summary>
    /// Same toggle as btnMainChecked_Click, driven by the item's IsChecked rather than the CheckBox
    /// state, and without RefreshPage.
    /// </summary>
    private void CheckBox_Click(object sender, RoutedEventArgs e)
    {
        var checkbox = sender as CheckBox;
        var row = checkbox?.DataContext as ViewFarmerXmlReportDetail;

        if (row != null) {
            if (row != null && row.IsChecked == true)
                ViewModel.removeCheckedMain(row);
            else
                ViewModel.addCheckedMain(row);
        }
    }

    /// <summary>
    /// For each checked report with enableReportToRegister, loads its processed detail rows and
    /// keeps those that are themselves enabled for the register. All of them go to
    /// SyncHelper.restoreOs in one call, followed by a refresh. With no eligible report, or no
    /// eligible detail, only a dialog is shown. Any exception produces a generic failure dialog and
    /// is not logged.
    /// </summary>
    private async void btnReportToRegister_Click(object sender, RoutedEventArgs e)
    {
        try {
            List<int> selectedRows = ViewModel._checkedItemsList
                .Filter(f =>
                    f.enableReportToRegister.HasValue &&
                    f.enableReportToRegister.Value
                )
                .Select(i => i.id)
                .ToList();

            if (selectedRows.Count > 0) {

                List<ReportOsDetailViewModel> animallist = new List<ReportOsDetailViewModel>();

                foreach (int id in selectedRows) {
                    // Detail rows are looked up by the current farm code and report id.
                    ObservableCollection<ReportOsDetailViewModel> modelList = ReportDetailsDAO.getOSDetailReportSprac(AppDataDAO.Instance.farmCode, id, false);

                    if (modelList.Count > 0) {

                        animallist.AddRange(modelList.ToList().Where(d => d.enableReportToRegister.HasValue && d.enableReportToRegister.Value == true).ToList());

                    }


                }

                ObservableCollection<ReportOsDetailViewModel> modelList_sprac = new ObservableCollection<ReportOsDetailViewModel>();

                if (animallist.Count > 0) {

                    string farmCode = AppDataDAO.Instance.farmCode;
                    modelList_sprac.Add(animallist);

                    SyncHelper.restoreOs(farmCode, modelList_sprac, false);

                    ViewModel.Refresh();
                    await ModalView.MessageDialogAsync(btnClearFilter, "Info", "Register úspešne pridaný");
                }
                else {
                    await ModalView.MessageDialogAsync(btnClearFilter, "Info", "Detail hlásení už existuje");
                }
            }
            else {
                await ModalView.MessageDialogAsync(btnClearFilter, "Info", "Hlásenie nieje spracované, alebo už existuje");
            }
        }
        catch (Exception) {
            await ModalView.MessageDialogAsync(btnClearFilter, "Info", "Nepodarilo sa pridať záznam do registra");
        }
    }


    /// <summary>
    /// The view model's boolean result sets the button label for the next click, and RefreshPage
    /// redraws the checkboxes.
    /// </summary>
    private void btnSelectUnselectAll_Click(object sender, RoutedEventArgs e)
    {
        try {
            if (ViewModel.btnAllCheckedClick()) {
                btnSelectUnselectAll.Content = "Označ všetko";
            }
            else {
                btnSelectUnselectAll.Content = "Odznač všetko";
            }

            ViewModel.RefreshPage();
        }
        catch (Exception ex) {
            LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnSelectUnselectAll_Click: " + ex.ToString(), ex.Message);
        }
    }


    /// <summary>
    /// Like the transfer button, but selects checked reports in state "Spracované" with
    /// enablerevert true and sends type BACK.
    /// </summary>
    private void btnRevert_Click(object sender, RoutedEventArgs e)
    {
        List<string> selectedRows = ViewModel._checkedItemsList
            .Filter(f =>
                f.reportState == "Spracované" &&
                f.enablerevert == true
            )
            .Select(i => i.id.ToString())
            .ToList();


        if (selectedRows.Count > 0) {
            CRHZCreateReportData data = new CRHZCreateReportData(sFarmId, (int)CRHZCreateReportType.BACK, specCode, selectedRows);
            AppDataDAO.Instance.transferFarmId = string.Empty;
            AppDataDAO.Instance.transferFarmName = string.Empty;

            // JE POTREBNE TYPE.GETTYPE POUZIT
            Frame.Navigate(Type.GetType("winreg.Pages.CreateOvCRHZReport"), data);
        }

    }


    /// <summary>
    /// Double-tap hides all row details; the next selection change reapplies the mode chosen in
    /// cmbShowDetail.
    /// </summary>
    private void DataGrid_DoubleTapped(object sender, Microsoft.UI.Xaml.Input.DoubleTappedRoutedEventArgs e)
    {
        DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
    }


    /// <summary>
    /// With nothing chosen in cmbShowDetail, details default to showing for the selected row. These
    /// texts have no "Detaily: " prefix, unlike those in ComboBox_SelectionChanged_1.
    /// </summary>
    private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (cmbShowDetail.SelectedIndex < 0) {
            DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
            return;
        }

        if (cmbShowDetail.SelectedItem.ToString() == "Zobrazovať pre vybrané") {
            DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
        }
        else if (cmbShowDetail.SelectedItem.ToString() == "Nezobrazovať") {
            DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
        }
        else if (cmbShowDetail.SelectedItem.ToString() == "Zobrazovať pre všetky") {
            DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
        }
    }


    /// <summary>
    /// The branch depends on the type of the first checked report. A transfer document prints only
    /// when it is the only checked report, using ContainerDokladOPremiestneni. Otherwise, details
    /// of every checked report that is not a transfer document are merged into one change report.
    /// For example, checked [change A, transfer B] prints A only, while [transfer B, change A]
    /// prints nothing.
    /// </summary>
    private void btnReport_Click(object sender, RoutedEventArgs e)
    {
        ReportDetailsOvDAO reportDetailsOvDao = new ReportDetailsOvDAO();
        try {
            List<ViewFarmerXmlReportDetail> sprList = ViewModel._checkedItemsList;
            if (sprList.Count > 0) {

                if (sprList[0].reportType == "Doklad o premiestnení") {
                    if (sprList.Count == 1) {
                        ObservableCollection<ReportOvDetailViewModel> modelList = reportDetailsOvDao.getOVDetailReportByReportId(sprList[0].id, sprList[0].reportDate);

                        List<DokladOpremiestneniReportModel> reportList = DokladOpremiestneniReportModel.toReport(modelList);

                        string page = "winreg.Reports.Sheeps.DokladOPremiestneni.ContainerDokladOPremiestneni";

                        Frame.Navigate(Type.GetType(page), reportList);
                    }

                }


                else {

                    // zoznam hlaseni kde typ nieje "Doklad o premiestnení"
                    List<ViewFarmerXmlReportDetail> filteredByType = sprList
                        .Filter(f => f.reportType != "Doklad o premiestnení")
                        .ToList();
                    if (filteredByType.Count > 0) {
                        List<ReportOvDetailViewModel> animallist = new List<ReportOvDetailViewModel>();

                        foreach (ViewFarmerXmlReportDetail reportDetail in filteredByType) {
                            ObservableCollection<ReportOvDetailViewModel> modelList = reportDetailsOvDao.getOVDetailReportByReportId(reportDetail.id, reportDetail.reportDate);

                            // Reports without detail rows are skipped; if every report is skipped,
                            // the print page still opens, with an empty list.
                            if (modelList != null && modelList.Count > 0) {
                                animallist.AddRange(modelList.ToList());
                            }

                        }

                        List<SheepAnimal> reportList = SheepAnimal.toReport(animallist);

                        string page = "winreg.Reports.Sheeps.HlasenieZmien.ContainerHlasenieZmien";

                        Frame.Navigate(Type.GetType(page), reportList);
                    }

                }
            }
        }
        catch (Exception ex) {
            // Failures are logged and the page stays where it is.
            LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnReport_Click: " + ex.ToString(), ex.Message);
        }
    }

    private void CheckBox_Checked(object sender, RoutedEventArgs e)
    {
        var row = (sender as FrameworkElement)?.DataContext;

    }

    // nepoužíva sa
    private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
    {
        var row = (sender as FrameworkElement)?.DataContext;
    }
}
