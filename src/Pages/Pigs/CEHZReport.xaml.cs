/*
 * Code-behind for a report page. It forwards the grid's filters (date range, state, search code)
 * to a ReportOsViewModel taken from DataContext, colors grid rows and limits clipboard copies to
 * one cell. It also runs actions that synchronize reports for a year, open a transfer-report page
 * or push processed details to the register. A DispatcherTimer polls the shared progress flag in
 * AppDataDAO every two seconds and restores the controls once that flag is false. The sync button
 * restarts the timer and sets the flag itself, so the page and the sync work cooperate only
 * through that shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using winreg.Helpers;
using winreg.Model;
using winreg.Helpers.DAO;
using winreg.Services;
using CommunityToolkit.WinUI.UI.Controls;
using System.Reflection;
using CommunityToolkit.WinUI.Controls;
using CommunityToolkit.WinUI.UI;
using winreg.ViewModel;
using winreg.Helpers.ApiModel;
using static Microsoft.UI.Xaml.Visibility;
using DataGrid = CommunityToolkit.WinUI.UI.Controls.DataGrid;
using ColorConverter = winreg.Helpers.Converters.ColorConverter;
using System.Collections.ObjectModel;
using Microsoft.UI.Dispatching;
using XAct;

namespace winreg.Pages.Pigs
{
    public sealed partial class CEHZReport : Page
    {
        /// <summary>
        /// Passed as they stand into CRHZCreateReportData when a transfer report is created.
        /// </summary>
        private string sFarmId = "";
        private string specCode = "OS";

        /// <summary>
        /// Created and started once in the constructor, stopped by IsSyncRunning on the first idle
        /// tick, and restarted only by the sync button.
        /// </summary>
        private Microsoft.UI.Xaml.DispatcherTimer _timer;
        private bool wasSyncWasRunning;

        private List<int> selectedIds = new List<int>();
        private List<StructCreateABReportAnimals> selectedAnimals = new List<StructCreateABReportAnimals>();

        public CEHZReport()
        {
            this.InitializeComponent();

            // The timer starts at once because the progress flag lives in the AppDataDAO
            // singleton, so a sync started before this page was shown is still picked up. The
            // first check happens two seconds after construction.
            _timer = new Microsoft.UI.Xaml.DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(2);
            _timer.Tick += (object sender, object e) => { Timer_Tick(sender,e); };

            _timer.Start();
        }

        /// <summary>
        /// Read from DataContext on every access. The as cast yields null for any other DataContext
        /// type, and the handlers dereference it without a check, so DataContext must be a
        /// ReportOsViewModel before any handler or tick runs.
        /// </summary>
        private ReportOsViewModel ViewModel
        {
            get { return DataContext as ReportOsViewModel; }
        }

        private void Timer_Tick(object sender, object e)
        {
            IsSyncRunning();
        }

        protected override void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            try
            {
                base.OnNavigatedTo(e);
                // Any exception here is logged and swallowed, so navigation to the page still
                // completes.
                this.ViewModel.setFrameworkElement(btnDelete);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Sheeps.CEHZReport.OnNavigatedTo: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// While the flag is set, it shows the ring, disables btnSynch and supplies default
        /// progress text. Once the flag is clear, it hides the ring, clears the text, re-enables
        /// the button, refreshes the view model and stops the timer. Refresh therefore runs once
        /// per stop, and later syncs need the button to restart polling.
        /// </summary>
        private void IsSyncRunning()
        {
            bool isRunning = AppDataDAO.Instance.crhzReportOSProgressBar.running;

            if (isRunning)
            {
                progressRingElement.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                btnSynch.IsEnabled = false;
                wasSyncWasRunning = true;

                // Default text is written only when none is set, so text supplied by whoever
                // started the sync is kept.
                if (string.IsNullOrEmpty(AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText))
                {
                    AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = "Prebieha synchronizácia";
                }
            }
            else
            {
                progressRingElement.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
                AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = null;
                btnSynch.IsEnabled = true;
                wasSyncWasRunning = false;
                this.ViewModel.Refresh();
                if (_timer != null && _timer.IsEnabled)
                {
                    _timer.Stop();
                }
            }
        }

        /// <summary>
        /// The first matching rule wins: hasError gives #cc0000, otherwise enablecreate true gives
        /// #999900, otherwise enableReportToRegister true gives #327094, otherwise black. A null
        /// flag counts as not set. For example, hasError false, enablecreate null and
        /// enableReportToRegister true gives #327094. Every path assigns Foreground, so a row
        /// reused for another item never keeps the earlier item's color.
        /// </summary>
        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "DataGrid_LoadingRow()");
            System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
            DataGridRow row = e.Row;

            // Every row item must be a ViewFarmerXmlReportDetail, or the cast throws
            // InvalidCastException.
            var viewTest = (ViewFarmerXmlReportDetail)e.Row.DataContext;

            System.Drawing.Color intColorBlack = (System.Drawing.Color)colorConverter.ConvertFromString("#000000");
            Windows.UI.Color winUIColorBlack = ColorHelper.FromArgb(intColorBlack.A, intColorBlack.R, intColorBlack.G, intColorBlack.B);

            if (viewTest.hasError == true)
            { 
                row.Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#cc0000"));
                return;
            }

            if (viewTest.enablecreate.HasValue)
            {
                if (viewTest.enablecreate.Value)
                {
                    row.Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#999900"));
                    return;
                }
            }

            if (viewTest.enableReportToRegister.HasValue)
            {
                if (viewTest.enableReportToRegister.Value)
                {
                    row.Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#327094"));
                    return;
                }
            }

            row.Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#000000"));
        }

        private void DataGrid_details_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "DataGrid_details_LoadingRow()");
            DataGridRow row = e.Row;
            System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
            // Detail rows must carry ReportOsDetailViewModel items.
            var reportOvceCRHZDetailViewModel = (ReportOsDetailViewModel)e.Row.DataContext;

            System.Drawing.Color intColorBlack = (System.Drawing.Color)colorConverter.ConvertFromString("#cc0000");
            Windows.UI.Color winUIColorBlack = ColorHelper.FromArgb(intColorBlack.A, intColorBlack.R, intColorBlack.G, intColorBlack.B);

            System.Drawing.Color intColorRed = (System.Drawing.Color)colorConverter.ConvertFromString("#000000");
            Windows.UI.Color winUIColorRed = ColorHelper.FromArgb(intColorRed.A, intColorRed.R, intColorRed.G, intColorRed.B);

            // Rows with empty or null errText get the brush built from #000000, and rows with any
            // error text get the brush built from #cc0000.
            if (String.IsNullOrEmpty(reportOvceCRHZDetailViewModel.errText))
            {
                Brush seccondBrushcKolor = new SolidColorBrush(winUIColorRed);
                row.Foreground = seccondBrushcKolor;
            }
            else
            {
                Brush seccondBrushcKolor = new SolidColorBrush(winUIColorBlack);
                row.Foreground = seccondBrushcKolor;
            }
        }

        private void SearchBox_TextChanged(Microsoft.UI.Xaml.Controls.AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            // The search text is copied on every change, and the filtering itself is left to the
            // view model's KodHlasenia setter.
            this.ViewModel.KodHlasenia = SearchBoxIdentKod.Text;
        }

        /// <summary>
        /// A cleared date produces a null NewDate, which clears DatumOd.
        /// </summary>
        private void dtpStart_DateChanged(Microsoft.UI.Xaml.Controls.CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            if (args.NewDate != null)
            {
                // LocalDateTime converts the picker's DateTimeOffset to local time and drops the
                // offset.
                this.ViewModel.DatumOd = args.NewDate.Value.LocalDateTime;
            }
            else
            {
                this.ViewModel.DatumOd = null;
            }
        }

        /// <summary>
        /// A cleared date clears DatumDo in the same way.
        /// </summary>
        private void dtpEnd_DateChanged(Microsoft.UI.Xaml.Controls.CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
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

        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // Setting both pickers to null raises their DateChanged handlers, which clear DatumOd
            // and DatumDo before Refresh runs.
            dtpStart.Date = dtpEnd.Date = null;
            stavHlaseniaCb.SelectedValue = null;
            SearchBoxIdentKod.Text = "";
            this.ViewModel.Refresh();
        }

        /// <summary>
        /// The timer is started and the flag set before any awaits, so the ticks show progress for
        /// the whole operation. The year comes from rokSynchronizacie and defaults to the current
        /// year when the box is empty.
        /// </summary>
        private async void btnClearSynch_ClickAsync(object sender, RoutedEventArgs e)
        {
            _timer.Start();
            AppDataDAO.Instance.crhzReportOSProgressBar.running = true;

            LogMessage.Instance.SaveLogMessage("Info", "btnClearSynch_ClickAsync()");
            progressRingElement.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            btnSynch.IsEnabled = false;

            // This initial value is always overwritten by TryParse, which sets rok to 0 when
            // parsing fails.
            int rok = DateTime.Now.Year;

            if (String.IsNullOrEmpty(rokSynchronizacie.Text))
            {
                rokSynchronizacie.Text = DateTime.Now.ToString("yyyy");
            }

            bool result = Int32.TryParse(rokSynchronizacie.Text, out rok);

            // The flag is cleared before returning, so the next tick re-enables btnSynch and stops
            // the timer.
            if (!result || rok < 2)
            {
                await ModalView.MessageDialogAsync(this, "Chyba:", "Zadajte rok!", "OK");
                AppDataDAO.Instance.crhzReportOSProgressBar.running = false;
                return;
            }

            // A year later than the current one is replaced by the current year.
            if (rok > DateTime.Now.Year)
                rok = DateTime.Now.Year;

            SyncHelper syncHelper = new SyncHelper();
            DbHelper _db = new DbHelper();
            ApiHelper apiHelper = new ApiHelper();

            // For rok = N, the cutoff is 31 December of N-1, and pig reports up to that date are
            // deleted before the sync refills them.
            DateTime dt = new DateTime(rok-1, 12, 31);
            try
            {
                // If the delete or the update throws, the sync call is skipped. In every case the
                // finally block clears the polled flag, so the page does not stay locked.
                ReportDetailsDAO.deleteAllPigReportsToCreateDate(dt, AppDataDAO.Instance.farmCode);
                UnconfirmedReportDAO.updateUnconfirmedTask();
                await syncHelper.RunSyncHlaseniaOS(_db,apiHelper,AppDataDAO.Instance.farmCode,rok);
            }
            finally
            {
                AppDataDAO.Instance.crhzReportOSProgressBar.running = false;
            }
            try
            {
                // The restore step runs after the polled flag is already cleared. Its failure is
                // logged and resets only crhzRestoreOSProgressBar, which the timer does not read.
                await SyncHelper.restoreOsForFarmTask(AppDataDAO.Instance.farmCode);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Pigs.CEHZReport.restoreOsForFarmTask", ex.ToString());
                AppDataDAO.Instance.crhzRestoreOSProgressBar.running = false;
            }
        }

        private void btnCreateTransferreport_Click(object sender, RoutedEventArgs e)
        {
            // Only checked items whose reportState is "4" and whose enablecreate is true are sent,
            // with their ids as strings. When none match, the click does nothing and shows no
            // message.
            var reportIds = this.ViewModel._checkedItemsList.Filter(f => f.reportState == "4" && f.enablecreate == true)
                .Select(i => i.id.ToString()).ToList();

            if (reportIds.Count > 0)
            {
                var newStructCreateABReport = new CRHZCreateReportData(this.sFarmId, 4, this.specCode, reportIds);
                // The transfer farm fields are cleared before navigating, so the target page
                // starts with no transfer farm set.
                AppDataDAO.Instance.transferFarmId = "";
                AppDataDAO.Instance.transferFarmName = "";
                // The target page is resolved by type name at runtime, and the payload carries the
                // farm id, the constant 4, specCode and the ids.
                Frame.Navigate(Type.GetType("winreg.Pages.CreatePigCRHZReport"), newStructCreateABReport);    
            }
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // DataGrid here is the named main grid, not the sender. Only the content of its
            // current column is kept, so a copy yields one cell.
            DataGridColumn column = DataGrid.CurrentColumn;

            // First throws if no entry matches the current column.
            DataGridClipboardCellContent content =
            e.ClipboardRowContent.Where(item => item.Column == column).First();

            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(content);
        }  

        private void DataGrid_details_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // The detail grid copies the raw property value whose name matches the current
            // column's Tag, ignoring case and surrounding spaces. For example, a Tag of " errtext
            // " selects the errText property. A null Tag or a name with no matching property makes
            // the lookup throw.
            DataGrid dataGrid = (DataGrid)sender;
            object columnTag = dataGrid.CurrentColumn.Tag;
            DataGridColumn column = dataGrid.Columns[dataGrid.CurrentColumn.DisplayIndex];
            object itemTag = e.Item.GetType().GetProperties().Where(o => o.Name.Trim().ToUpper() == columnTag.ToString().Trim().ToUpper()).First().GetValue(e.Item, null);

            DataGridClipboardCellContent content = new DataGridClipboardCellContent(e.Item, column, itemTag);

            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(content);
        }

        /// <summary>
        /// Each of the three captions maps to one details mode, and any other item leaves the mode
        /// unchanged. The null check skips calls that arrive while DataGrid is not yet assigned
        /// during XAML loading.
        /// </summary>
        private void ComboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            var combobox = sender as ComboBox;
            if (DataGrid != null)
            {
                if (combobox.SelectedItem.ToString() == "Detaily: Zobrazovať pre vybrané")
                {
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
                }
                else if (combobox.SelectedItem.ToString() == "Detaily: Nezobrazovať")
                {
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
                }
                else if (combobox.SelectedItem.ToString() == "Detaily: Zobrazovať pre všetky")
                {
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
                }
            }
        }

        private void btnMainChecked_Click(object sender, RoutedEventArgs e)
        {
            // The row item comes from the clicked element's DataContext, and its current IsChecked
            // value decides whether it is removed from or added to the checked list.
            var viewFarmerchecked = (ViewFarmerXmlReportDetail)((FrameworkElement)e.OriginalSource).DataContext;

            if (viewFarmerchecked != null && viewFarmerchecked.IsChecked)
            {
                this.ViewModel.removeCheckedMain(viewFarmerchecked);
            }
            else
            {
                this.ViewModel.addCheckedMain(viewFarmerchecked);
            }

            this.ViewModel.RefreshPage();
        }

        /// <summary>
        /// It takes checked reports flagged enableReportToRegister, loads each one's processed
        /// details and keeps only the details also flagged enableReportToRegister. It then hands
        /// them to SyncHelper.restoreOs and refreshes. The three messages distinguish no eligible
        /// report, eligible reports with no detail left, and success. Any exception shows a generic
        /// failure message and is not logged.
        /// </summary>
        private async void btnReportToRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var reportIdArr = this.ViewModel._checkedItemsList.Filter(f => f.enableReportToRegister == true && f.enableReportToRegister == true)
                    .Select(i => i.id) .ToList();

                if (reportIdArr.Count > 0)
                { 
                    var checkedReportOvceCRHZs = new List<ReportOsDetailViewModel>();
                    foreach (int reportId in reportIdArr)
                    {
                        // The farm code comes from AppDataDAO, so details are read for the
                        // currently selected farm.
                        var reportOvceCRHZDetailss = ReportDetailsDAO.getOSDetailReportSprac(AppDataDAO.Instance.farmCode, reportId, false);

                        if (reportOvceCRHZDetailss.Count > 0)
                        {
                            checkedReportOvceCRHZs.AddRange(reportOvceCRHZDetailss.ToList().Where(d => d.enableReportToRegister == true).ToList());
                        }
                    }

                    if (checkedReportOvceCRHZs.Count > 0)
                    {
                        string farmCode = AppDataDAO.Instance.farmCode;
                        ObservableCollection<ReportOsDetailViewModel> osReportOsDetails = new ObservableCollection<ReportOsDetailViewModel>();
                        osReportOsDetails.Add(checkedReportOvceCRHZs);
                        // Refresh follows restoreOs so that the grid shows the register changes
                        // before the confirmation dialog opens.
                        SyncHelper.restoreOs(farmCode, osReportOsDetails, false);
                        this.ViewModel.Refresh();
                        await ModalView.MessageDialogAsync(btnReportToRegister, "Info", "Register úspešne pridaný");
                    }
                    else
                    {
                        await ModalView.MessageDialogAsync(btnReportToRegister, "Info", "Detail hlásení už existuje");
                    }

                }
                else
                {
                    await ModalView.MessageDialogAsync(btnReportToRegister, "Info", "Hlásenie nieje spracované, alebo už existuje");
                }
            }
            catch (Exception)
            {
                await ModalView.MessageDialogAsync(btnReportToRegister, "Info", "Nepodarilo sa pridať záznam do registra");
            }
        }

        private void btnSelectUnselectAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The boolean from btnAllCheckedClick picks the caption: true sets "Označ všetko"
                // and false sets "Odznač všetko". RefreshPage then redraws the check state, and
                // any error is logged instead of thrown.
                if (this.ViewModel.btnAllCheckedClick())
                {
                    btnSelectUnselectAll.Content = "Označ všetko";
                }
                else
                {
                    btnSelectUnselectAll.Content = "Odznač všetko";
                }

                this.ViewModel.RefreshPage();
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnSelectUnselectAll_Click: " + ex.ToString(), ex.Message);
            }
        }
    }
}
