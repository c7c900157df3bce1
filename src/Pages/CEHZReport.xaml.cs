/*
 * Lists farm report headers in a grid, filtered by animal number, report state, date range and
 * operation type. Each header row can be expanded to show its animal lines. Header and line
 * checkboxes fill shared selection lists: selectedIds, selectedHeaderRows, selectedAnimals and
 * selectedAnimalsPrint. Those lists enable the create, print, delete and revert buttons, which
 * navigate to other pages or call DAO and API helpers. A DispatcherTimer polls the sync progress
 * state shared through AppDataDAO and reloads the grid once a running sync ends. Row-details
 * loading reads the selections that the header checkbox handlers write, so the two must stay
 * consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.WinUI.UI.Controls;
using System.Data;
using System.Reflection;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using winreg.Helpers;
using winreg.Helpers.Converters;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Reports.DokladOPremiestneni;
using winreg.Reports.HlasenieZmien;
using winreg.Services;
using winreg.ViewModel;
using static winreg.Helpers.ApiHelper;
using winreg.Helpers.ApiModel;
using System.Collections.ObjectModel;
using Microsoft.UI.Text;
using Windows.UI;
using XAct;

namespace winreg.Pages
{
    public sealed partial class CEHZReport : Page
    {
        /// <summary>
        /// Polls every 2 seconds. It is started by the constructor and by the sync button, and
        /// IsSyncRunning stops it on the first tick that finds no sync running.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// Set while a poll sees a running sync. The first later poll that finds the sync finished
        /// reloads the grid once and then clears this flag.
        /// </summary>
        private bool wasSyncWasRunning;
        /// <summary>
        /// Details grid of the header row whose details loaded most recently. The header checkbox
        /// handlers change it only when its first line's reportId equals the clicked header id.
        /// </summary>
        DataGrid selectedGrid;
        
        /// <summary>
        /// No code in this class assigns it again. Both navigation handlers pass it as is into
        /// CRHZCreateReportData.
        /// </summary>
        private String sFarmId = "";
        /// <summary>
        /// Passed with sFarmId into CRHZCreateReportData when creating or reverting.
        /// </summary>
        private String specCode = "HD";

        /// <summary>
        /// Supplies the header rows for the main grid, both filtered and unfiltered.
        /// </summary>
        ReportViewModel _ReportSource = new ReportViewModel();
        /// <summary>
        /// Supplies the animal lines of one header or of several headers.
        /// </summary>
        ReportDetailViewModel _ReportDetailSource = new ReportDetailViewModel();
        /// <summary>
        /// Ids of the headers whose header checkbox is checked. DataGrid_LoadingRowDetails uses it
        /// to decide whether a newly shown detail should start checked, and btnReport_Click uses it
        /// to pick what to print.
        /// </summary>
        private List<int> selectedIds = new List<int>();
        /// <summary>
        /// Pairs of reportId and animal code for a new report. OnNavigatedTo sets it to null, so
        /// the handlers that add to it or filter it check for null first. Entries are kept unique
        /// by animal code, not by report.
        /// </summary>
        private List<StructCreateABReportAnimals> selectedAnimals = new List<StructCreateABReportAnimals>();
        /// <summary>
        /// Detail lines whose enablecreate is not true, collected when a header is checked. It is
        /// reset to an empty list each time the Loaded handler runs.
        /// </summary>
        private List<ReportDetailViewModel> selectedAnimalsPrint = new List<ReportDetailViewModel>();
        /// <summary>
        /// Header rows currently checked, at most one per id. Their state, type, date and
        /// enablerevert values decide the delete and revert buttons.
        /// </summary>
        private List<ViewFarmerXmlReportDetail> selectedHeaderRows = new List<ViewFarmerXmlReportDetail>();

        /// <summary>
        /// The page uses NavigationCacheMode.Enabled, so one instance is reused across navigations.
        /// OnNavigatedTo, not this constructor, resets the selections each time.
        /// </summary>
        public CEHZReport()
        {
            LogMessage.Instance.SaveLogMessage("Info", $"public CEHZReport()");
            this.InitializeComponent();
            // Runs before _timer exists. The null check inside IsSyncRunning makes the no-sync
            // branch here skip stopping the timer.
            IsSyncRunning();
            // Fills the operation type combo before any filtering reads its SelectedValue.
            FilltypyPohybovCb();
            this.NavigationCacheMode = NavigationCacheMode.Enabled;

            // Started unconditionally. If no sync is running, the first tick stops it again
            // through IsSyncRunning.
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(2);
            _timer.Tick += Timer_Tick;
            _timer.Start();
            this.Loaded += CEHZReportLoaded;

            // Creating a transfer report is hidden while the app is offline or the licence has
            // expired.
            if (AppDataDAO.Instance.offlineMode || AppDataDAO.Instance.licenceExpired)
            {
                btnCreateTransferreport.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnCreateTransferreport.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Each tick only re-reads the shared sync state.
        /// </summary>
        private void Timer_Tick(object? sender, object e)
        {

            IsSyncRunning();
        }

        /// <summary>
        /// Reads the progress object that the sync code and btnClearSynch_ClickAsync share through
        /// AppDataDAO. It shows or hides the progress UI and the sync button to match that state.
        /// </summary>
        private void IsSyncRunning()
        {
            LogMessage.Instance.SaveLogMessage("Info", $"IsSyncRunning()");
            if (AppDataDAO.Instance.crhzReportHDProgressBar.running)
            {
                progressRingElement.Visibility = Visibility.Visible;
                
                // Only a non-empty text replaces statusText, so the last message stays visible
                // between updates.
                if (AppDataDAO.Instance.crhzReportHDProgressBar.progressBarText != null && AppDataDAO.Instance.crhzReportHDProgressBar.progressBarText != "")
                {
                    statusText.Text = AppDataDAO.Instance.crhzReportHDProgressBar.progressBarText;
                }
                // Blocks a second sync from being started while one is running.
                btnSynch.IsEnabled = false;
                wasSyncWasRunning = true;
            }
            else
            {
                // Reloads only on the change from running to not running, not on every idle tick.
                if (wasSyncWasRunning)
                {
                    FilterDataGrid();
                }
                progressRingElement.Visibility = Visibility.Collapsed;
                btnSynch.IsEnabled = true;
                wasSyncWasRunning = false;
                // Clears the text so the next sync does not first show a stale message.
                AppDataDAO.Instance.crhzReportHDProgressBar.progressBarText = null;
                // Stops polling once idle. btnClearSynch_ClickAsync starts the timer again.
                if (_timer != null && _timer.IsEnabled)
                    _timer.Stop();
            }
        }

        /// <summary>
        /// Resets the selection state each time the cached page is shown. The date range is set to
        /// one month back up to now.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Set to null rather than emptied. Later handlers create a new list the first time an
            // animal is added.
            selectedAnimals = null;
            selectedIds = new List<int>();
            dtpStart.Date = DateTime.Now.AddMonths(-1);
            dtpEnd.Date = DateTime.Now;
            selectedHeaderRows = new List<ViewFarmerXmlReportDetail>();
            this.Loaded += CEHZReportLoaded;
        }

        /// <summary>
        /// Reloads the print list. Fills the grid directly only when both date pickers are empty.
        /// In that case it sets the end date to now and the start date to the first day of the
        /// current month.
        /// </summary>
        private void CEHZReportLoaded(object sender, RoutedEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"CEHZReportLoaded()");
            try
            {
                selectedAnimalsPrint = new List<ReportDetailViewModel>();
                if (!dtpStart.Date.HasValue)
                {
                    if (!dtpEnd.Date.HasValue)
                    {
                        dtpEnd.Date = DateTimeOffset.Now;
                        string end = dtpEnd.Date.Value.ToString("yyyy-MM-dd");

                        // Example: on the 17th of a month the start date becomes the 1st of that
                        // month at midnight. Both dates are formatted as yyyy-MM-dd for the query.
                        dtpStart.Date = new DateTimeOffset(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
                        string start = dtpStart.Date.Value.ToString("yyyy-MM-dd");

                        //zobraz grid                    
                        ObservableCollection<ViewFarmerXmlReportDetail> listCRHZReportData = _ReportSource.GetCRHZReportBasedOnFilter(null, null, start, end, null);
                        DataGrid.ItemsSource = listCRHZReportData;

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and the grid keeps its previous content.
                LogMessage.Instance.SaveLogMessage("Error", $"CEHZReportLoaded()", ex.Message);
            }
        }

        /// <summary>
        /// Sorts the main grid by the clicked column's Tag. Only reportDate, reportCode and
        /// reportState are handled. A column with no direction or with Descending becomes
        /// Ascending, and Ascending becomes Descending.
        /// </summary>
        private void dg_Sorting(object sender, DataGridColumnEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"dg_Sorting()");
            ObservableCollection<ViewFarmerXmlReportDetail> carHerdViewData = DataGrid.ItemsSource as ObservableCollection<ViewFarmerXmlReportDetail>;

            if (e.Column.Tag.ToString() == "reportDate")
            {
                if (e.Column.SortDirection == null || e.Column.SortDirection == DataGridSortDirection.Descending)
                {
                    // Sorting builds a new ObservableCollection, so other handlers that cast
                    // ItemsSource to that type still work afterwards.
                    DataGrid.ItemsSource = new ObservableCollection<ViewFarmerXmlReportDetail>(carHerdViewData.OrderBy(x => x.reportDate).ToList());
                    e.Column.SortDirection = DataGridSortDirection.Ascending;
                }
                else
                {
                    DataGrid.ItemsSource = new ObservableCollection<ViewFarmerXmlReportDetail>(carHerdViewData.OrderByDescending(x => x.reportDate).ToList());
                    e.Column.SortDirection = DataGridSortDirection.Descending;
                }
            }
            if (e.Column.Tag.ToString() == "reportCode")
            {
                if (e.Column.SortDirection == null || e.Column.SortDirection == DataGridSortDirection.Descending)
                {
                    DataGrid.ItemsSource = new ObservableCollection<ViewFarmerXmlReportDetail>(carHerdViewData.OrderBy(x => x.reportCode).ToList());
                    e.Column.SortDirection = DataGridSortDirection.Ascending;
                }
                else
                {
                    DataGrid.ItemsSource = new ObservableCollection<ViewFarmerXmlReportDetail>(carHerdViewData.OrderByDescending(x => x.reportCode).ToList());
                    e.Column.SortDirection = DataGridSortDirection.Descending;
                }
            }
            if (e.Column.Tag.ToString() == "reportState")
            {
                if (e.Column.SortDirection == null || e.Column.SortDirection == DataGridSortDirection.Descending)
                {
                    DataGrid.ItemsSource = new ObservableCollection<ViewFarmerXmlReportDetail>(carHerdViewData.OrderBy(x => x.reportState).ToList());
                    e.Column.SortDirection = DataGridSortDirection.Ascending;
                }
                else
                {
                    DataGrid.ItemsSource = new ObservableCollection<ViewFarmerXmlReportDetail>(carHerdViewData.OrderByDescending(x => x.reportState).ToList());
                    e.Column.SortDirection = DataGridSortDirection.Descending;
                }
            }
            // Clears the sort indicator on every other column, so only the clicked one shows a
            // direction. Every column needs a non-null Tag, because Tag.ToString() is called on
            // each.
            foreach (DataGridColumn col in DataGrid.Columns)
            {
                if (col.Tag.ToString() != e.Column.Tag.ToString())
                {
                    col.SortDirection = null;
                }
            }
        }

        private void dg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Fills the details grid of a header row when its details are shown. It sets which columns
        /// are visible, loads the header's animal lines and decides each line's check state from
        /// selectedIds and selectedAnimals.
        /// </summary>
        private void DataGrid_LoadingRowDetails(object? sender, DataGridRowDetailsEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"DataGrid_LoadingRowDetails()");

            DataGridRow selectedRow = e.Row;
            ViewFarmerXmlReportDetail rowView = e.Row.DataContext as ViewFarmerXmlReportDetail;
            int recordId = rowView.id;
            bool isChecked = false;
            // The details element is expected to be a Panel whose first child is the details
            // DataGrid. The same grid is also kept in selectedGrid for the checkbox handlers.
            DataGrid? selectedReportDetailsGrid = ((Panel)e.DetailsElement).Children[0] as DataGrid;
            selectedGrid = (DataGrid)((Panel)e.DetailsElement).Children[0];
            // The first column is shown only for headers with enablecreate true. Only then can the
            // header's entry in selectedIds make the lines start checked.
            if (rowView.enablecreate.HasValue && rowView.enablecreate.HasValue && rowView.enablecreate.Value)
            {
                selectedReportDetailsGrid.Columns[0].Visibility = Visibility.Visible;
                if (selectedIds.Contains(recordId))
                {
                    isChecked = true;
                }
            }
            else
            {
                selectedReportDetailsGrid.Columns[0].Visibility = Visibility.Collapsed;
            }
            // Each column is found by its Tag. First throws InvalidOperationException if a tag is
            // missing, so the details grid must define all eighteen tags.
            DataGridColumn colRiadok = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "riadok").First();
            DataGridColumn colCisZvierata = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "cisloZviera").First();
            DataGridColumn colStrana = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "strana").First();
            DataGridColumn colDojciaca = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "dojciaca").First();
            DataGridColumn colDojnica = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "dojnica").First();
            DataGridColumn colRace1Text = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "race1Text").First();
            DataGridColumn colRace1Rate = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "race1Rate").First();
            DataGridColumn colRace2Text = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "race2Text").First();
            DataGridColumn colRace2Rate = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "race2Rate").First();
            DataGridColumn colRace3Text = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "race3Text").First();
            DataGridColumn colRace3Rate = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "race3Rate").First();
            DataGridColumn colRace4Text = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "race4Text").First();
            DataGridColumn colRace4Rate = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "race4Rate").First();
            DataGridColumn colFarbaSrsti = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "farbaSrsti").First();
            DataGridColumn colErrText = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "errText").First();
            DataGridColumn colDatum = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "datum").First();
            DataGridColumn colFarmToCode = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "farmToCode").First();
            DataGridColumn colFarmToName = selectedReportDetailsGrid.Columns.Where(c => c.Tag.ToString() == "farmToName").First();


            // Transfer reports, matched on the literal reportType, show the farm and breed
            // columns. All other types show the date and error columns. This code only sets
            // columns to Visible and never collapses them.
            if (rowView.reportType == "Doklad o premiestnení")
            {
                colFarmToName.Visibility = Visibility.Visible;
                colFarmToCode.Visibility = Visibility.Visible;
                colRace1Text.Visibility = Visibility.Visible;
                colRace2Text.Visibility = Visibility.Visible;
                colRace3Text.Visibility = Visibility.Visible;
                colRace4Text.Visibility = Visibility.Visible;
                colFarbaSrsti.Visibility = Visibility.Visible;
                colDojnica.Visibility = Visibility.Visible;
                colDojciaca.Visibility = Visibility.Visible;
                colRace1Rate.Visibility = Visibility.Visible;
                colRace2Rate.Visibility = Visibility.Visible;
                colRace3Rate.Visibility = Visibility.Visible;
                colRace4Rate.Visibility = Visibility.Visible;
            }
            else
            {
                colDatum.Visibility = Visibility.Visible;
                colErrText.Visibility = Visibility.Visible;
            }


            // Lines are read from the source every time the details are shown, so their IsChecked
            // is rebuilt here rather than kept from before.
            ObservableCollection<ReportDetailViewModel> listCRHZReportData = _ReportDetailSource.GetCRHZReportRowsById(recordId);
            // There are three cases. A checked header with no lines of this report in
            // selectedAnimals checks every creatable line and adds it. A checked header that
            // already has entries restores each creatable line from selectedAnimals. An unchecked
            // header unchecks all lines and drops this report's entries.
            if (isChecked)
            {
                if (selectedAnimals == null || selectedAnimals.Count == 0 || !selectedAnimals.Any(s => s.reportId == recordId))
                {
                    if (selectedAnimals == null)
                    {
                        selectedAnimals = new List<StructCreateABReportAnimals>();
                    }
                    listCRHZReportData.ForEach(d =>
                    {
                        if (d.enablecreate.HasValue && d.enablecreate.Value)
                        {
                            d.IsChecked = true;
                        }
                        else
                        {
                            d.IsChecked = false;
                        }
                        // Each line is stamped with its header id. The detail checkbox handler
                        // copies reportId into selectedAnimals, and the header handlers compare it
                        // to tell which header the open grid belongs to.
                        d.reportId = recordId;
                        // Duplicates are checked by animal code across all reports. An animal
                        // already chosen under another header is therefore not added a second
                        // time.
                        if (d.IsChecked && !selectedAnimals.Contains(s => s.animalCode == d.cisloZviera))
                        {
                            selectedAnimals.Add(new StructCreateABReportAnimals()
                            {
                                reportId = recordId,
                                animalCode = d.cisloZviera
                            });
                        }
                    });
                }
                else
                {
                    listCRHZReportData.ForEach(d =>
                    {
                        if (d.enablecreate.HasValue && d.enablecreate.Value)
                        {
                            // A line counts as checked only if the pair of this report and its
                            // animal code was recorded earlier.
                            if (selectedAnimals.Any(s => s.reportId == recordId && s.animalCode == d.cisloZviera))
                            {
                                d.IsChecked = true;
                            }
                            else
                            {
                                d.IsChecked = false;
                            }
                        }
                        else
                        {
                            d.IsChecked = false;
                        }
                        d.reportId = recordId;

                    });
                }
            }
            else
            {
                listCRHZReportData.ForEach(d =>
                {
                    d.IsChecked = false;
                    d.reportId = recordId;
                });

                if (selectedAnimals != null && selectedAnimals.Count > 0)
                {
                    // Drops every entry belonging to this header and keeps the entries of other
                    // headers.
                    selectedAnimals = selectedAnimals.Where(s => s.reportId != recordId).ToList();
                }
            }
            // The create button is enabled exactly when at least one animal is selected.
            if (selectedAnimals == null || selectedAnimals.Count == 0)
            {
                btnCreateTransferreport.IsEnabled = false;
            }
            else
            {
                btnCreateTransferreport.IsEnabled = true;
            }
            // ItemsSource is assigned after IsChecked is set, so the grid's rows are created with
            // the values computed above.
            selectedReportDetailsGrid.ItemsSource = listCRHZReportData;
        }
        /// <summary>
        /// These brushes are shared by all rows. They are built once through FromHex when the class
        /// is first used.
        /// </summary>
        private static readonly SolidColorBrush BrushRed = new SolidColorBrush(FromHex("#CC0000"));
        private static readonly SolidColorBrush BrushBlack = new SolidColorBrush(FromHex("#000000"));
        private static readonly SolidColorBrush BrushCyan = new SolidColorBrush(FromHex("#24D6ED"));
        private static readonly SolidColorBrush BrushGrey = new SolidColorBrush(FromHex("#808080"));
        /// <summary>
        /// Parses "#RRGGBB" as opaque or "#AARRGGBB" with alpha. Example: "#CC0000" becomes a=255,
        /// r=0xCC=204, g=0, b=0. Any other length throws ArgumentException, and non-hex digits make
        /// Convert.ToByte throw FormatException.
        /// </summary>
        private static Color FromHex(string hex)
        {
            hex = hex.TrimStart('#');

            byte a = 255;
            byte r, g, b;

            if (hex.Length == 6)
            {
                r = Convert.ToByte(hex.Substring(0, 2), 16);
                g = Convert.ToByte(hex.Substring(2, 2), 16);
                b = Convert.ToByte(hex.Substring(4, 2), 16);
            }
            else if (hex.Length == 8)
            {
                a = Convert.ToByte(hex.Substring(0, 2), 16);
                r = Convert.ToByte(hex.Substring(2, 2), 16);
                g = Convert.ToByte(hex.Substring(4, 2), 16);
                b = Convert.ToByte(hex.Substring(6, 2), 16);
            }
            else
            {
                throw new ArgumentException("Invalid color hex: " + hex);
            }

            return Microsoft.UI.ColorHelper.FromArgb(a, r, g, b);
        }
        /// <summary>
        /// Colors each header row by a fixed priority. A true hasError comes first, then a deletion
        /// flag of "áno" on a row whose hasError is false, then an unpaired transfer older than two
        /// days, and otherwise the default brush.
        /// </summary>
        private void DataGrid_LoadingRow(object? sender, DataGridRowEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"DataGrid_LoadingRow()");
            try
            {
                DataGridRow selectedRow = e.Row;
                ViewFarmerXmlReportDetail rowView = (e.Row.DataContext) as ViewFarmerXmlReportDetail;
                // Rows with no ViewFarmerXmlReportDetail data context are left unchanged.
                if (rowView == null)
                    return;

                // Example: a report dated three days ago is before now minus two days and
                // qualifies, while one from yesterday does not. The delete-unpaired rules use the
                // same two-day cutoff.
                DateTime dateConfirmForDelete = DateTime.Now.AddDays(-2);
                if (rowView.hasError.GetValueOrDefault())
                {
                    selectedRow.Foreground = BrushRed;
                }
                else if (rowView.hasError == false && rowView.deletion == "áno")
                {
                    selectedRow.Foreground = BrushGrey;
                }
                else if (rowView.reportState == "Nespárované" && rowView.reportType == "Doklad o premiestnení" && rowView.reportDate < dateConfirmForDelete)
                {
                    selectedRow.Foreground = BrushCyan;
                }
                else
                {
                    // Every branch assigns a brush, so a row container reused for another item
                    // does not keep the previous item's color.
                    selectedRow.Foreground = BrushBlack;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CRHZReport.xml.cs => DataGrid_LoadingRow()", ex.Message);
            }
        }

        /// <summary>
        /// Sets the default brush on detail lines with an empty errCode. Lines that have an error
        /// code are not touched here.
        /// </summary>
        private void DataGrid_details_LoadingRow(object? sender, DataGridRowEventArgs e)
        {
            try
            {
                DataGridRow selectedRow = e.Row;
                // A direct cast that throws if the data context has another type. The catch below
                // logs that case.
                ReportDetailViewModel rowView = (ReportDetailViewModel)e.Row.DataContext;
                if (string.IsNullOrEmpty(rowView.errCode))
                {
                    selectedRow.Foreground = BrushBlack;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $" CRHZReport.xml.cs => DataGrid_details_LoadingRow()", ex.Message);
            }
        }

        private void SearchBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"SearchBox_TextChanged()");
            // Filters again on every text change of the search box.
            FilterDataGrid();
        }

        /// <summary>
        /// Fills the operation type combo. Each item's Id is the operation code, and its Text is
        /// the code plus " - " plus the operation name. A last item with an empty Id stands for no
        /// operation filter.
        /// </summary>
        private void FilltypyPohybovCb()
        {
            MessageCodesDAO messageCodesDAO = new MessageCodesDAO();
            var items = messageCodesDAO.getAllMessageCodesData().Select(x => new IdTextItem<string, string>(x.operationCode, x.operationCode + " - " + x.operationName)).ToList();
            // Its empty Id leaves sTypPohybu as "" in FilterDataGrid, the same as having nothing
            // selected.
            items.Add(new IdTextItem<string, string>("", "Všetky"));
            typyPohybovCb.ItemsSource = items;
            typyPohybovCb.DisplayMemberPath = "Text";
            typyPohybovCb.SelectedValuePath = "Id";
        }

        /// <summary>
        /// Collects every filter control into strings and replaces the grid with the result of
        /// GetCRHZReportBasedOnFilter. Combos and the search box give "" when unset. The dates are
        /// formatted as yyyy-MM-dd, or null when a picker has no date.
        /// </summary>
        private void FilterDataGrid()
        {
            string sCisloZv = "";
            string sStav = "";
            string sDatumOd = "";
            string sDatumDo = "";
            string sTypPohybu = "";
            // Both the combo's null value and its empty Id give no operation filter.
            if (typyPohybovCb.SelectedValue != null && !string.IsNullOrEmpty(typyPohybovCb.SelectedValue.ToString()))
            {
                sTypPohybu = typyPohybovCb.SelectedValue.ToString();
            }

            if (!string.IsNullOrEmpty(SearchBoxUsneCislo.Text.ToString()))
            {
                sCisloZv = SearchBoxUsneCislo.Text;
            }

            if (stavHlaseniaCb.SelectedValue != null && !string.IsNullOrEmpty(stavHlaseniaCb.SelectedValue.ToString()))
            {
                sStav = stavHlaseniaCb.SelectedValue.ToString();
            }
            sDatumOd = dtpStart.Date.HasValue ? dtpStart.Date.Value.ToString("yyyy-MM-dd") : null;
            sDatumDo = dtpEnd.Date.HasValue ? dtpEnd.Date.Value.ToString("yyyy-MM-dd") : null;
            ObservableCollection<ViewFarmerXmlReportDetail> listCRHZReportData = _ReportSource.GetCRHZReportBasedOnFilter(sCisloZv, sStav, sDatumOd, sDatumDo, sTypPohybu);
            // Clearing ItemsSource first makes the grid rebind even if the source returns the same
            // collection instance.
            DataGrid.ItemsSource = null;
            DataGrid.ItemsSource = listCRHZReportData;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any change to the state combo reruns the query.
            FilterDataGrid();
        }

        private void dtpStart_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            // A change to either date reruns the query with the new range.
            FilterDataGrid();
        }

        private void dtpEnd_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            FilterDataGrid();
        }

        /// <summary>
        /// Empties all filter controls and then shows LoadCRHZReportData. The unfiltered load is
        /// assigned last, so it replaces whatever the clears may have shown. The delete handler
        /// also uses this method to refresh the grid.
        /// </summary>
        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            dtpEnd.Date = dtpStart.Date = null;
            stavHlaseniaCb.SelectedValue = null;
            SearchBoxUsneCislo.Text = "";
            typyPohybovCb.SelectedValue = null;
            var carHerdView = _ReportSource.LoadCRHZReportData();
            DataGrid.ItemsSource = carHerdView;
        }

        /// <summary>
        /// Starts a resync of one year's reports. It disables the sync button and restarts the
        /// polling timer, so IsSyncRunning reflects progress during the awaits below.
        /// </summary>
        private async void btnClearSynch_ClickAsync(object sender, RoutedEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"btnClearSynch_ClickAsync()");
            progressRingSync.Visibility = Visibility.Visible;
            btnSynch.IsEnabled = false;
            _timer.Start();
            
            // The year defaults to the current one. It is used only when the text box holds a
            // valid integer.
            int year = DateTime.Now.Year;
            // With an empty year box nothing more happens here. The next timer tick finds no sync
            // running and enables btnSynch again.
            if (!string.IsNullOrEmpty(rokSynchronizacie.Text))
            {
                if (!int.TryParse(rokSynchronizacie.Text, out year))
                {
                    // A non-numeric year shows this dialog only. The sync button comes back on the
                    // next tick in the same way.
                    await ModalView.MessageDialogAsync(this, "Chyba:", "Zadajte rok!");
                }
                else
                {
                    SyncHelper synchronizeHelper = new SyncHelper();
                    DbHelper dbHelper = new DbHelper();
                    ApiHelper apiHelper = new ApiHelper();
                    // Example: entering year N gives 31 December of N−1. That date and the farm
                    // code are passed to deleteAllToCreateDate before the sync of year N runs.
                    DateTime endOfLastYear = new DateTime((year - 1), 12, 31);

                    // Marked as running before any awaited work, so the timer keeps the progress
                    // ring shown and the sync button disabled.
                    AppDataDAO.Instance.crhzReportHDProgressBar.running = true;

                    AppDataDAO.Instance.crhzReportHDProgressBar.progressBarText = "Mažem zoznam hlásení ...";
                    winreg.Helpers.DAO.ReportDetailsDAO.deleteAllToCreateDate(endOfLastYear, AppDataDAO.Instance.farmCode);

                    AppDataDAO.Instance.crhzReportHDProgressBar.progressBarText = "Začínam synchronizovať hlásenia ...";
                    // Runs the sync for the entered year with fresh helper instances and the
                    // current farm code.
                    await synchronizeHelper.RunSyncHlasenia(dbHelper, apiHelper, AppDataDAO.Instance.farmCode, year);

                }

            }
        }

        /// <summary>
        /// Adds the header with this id to selectedHeaderRows if it is in the grid's current items
        /// and not already selected. An id that is not in the grid is ignored.
        /// </summary>
        private void addSelectedHeaderRow(int id)
        {
            ObservableCollection<ViewFarmerXmlReportDetail> carHerdViewData = DataGrid.ItemsSource as ObservableCollection<ViewFarmerXmlReportDetail>;
            if (carHerdViewData != null && carHerdViewData.Count > 0)
            {
                List<ViewFarmerXmlReportDetail> filteredCarHerdViewData = carHerdViewData.ToArray().Filter(f => (f.id == id)).ToList();
                if (filteredCarHerdViewData != null && filteredCarHerdViewData.Count > 0 && !selectedHeaderRows.Contains(c => c.id == id))
                {
                    selectedHeaderRows.Add(filteredCarHerdViewData[0]);
                }
            }
            return;
        }

        /// <summary>
        /// Rebuilds selectedHeaderRows without every entry that has this id.
        /// </summary>
        private void removeSelectedHeaderRow(int id)
        {
            if (selectedHeaderRows.Contains(c => c.id == id))
            {
                selectedHeaderRows = selectedHeaderRows.ToArray().Filter(f => (f.id != id)).ToList();
            }
            return;
        }

        /// <summary>
        /// Handles checking a header checkbox, whose CommandParameter holds the header id. It
        /// records the header in selectedIds and selectedHeaderRows, selects its creatable lines,
        /// collects its other lines for printing, then updates the print, delete and revert
        /// buttons.
        /// </summary>
        private void CheckBoxAll_Checked(object sender, RoutedEventArgs e)
        {
            if (((CheckBox)e.OriginalSource).CommandParameter != null)
            {
                int recordId = -1;
                // If parsing fails, TryParse sets recordId to 0, and 0 passes the > -1 test below.
                Int32.TryParse(((CheckBox)e.OriginalSource).CommandParameter.ToString(), out recordId);
                if (((CheckBox)e.OriginalSource).IsChecked != null)
                {
                    if (((bool)((CheckBox)e.OriginalSource).IsChecked) && recordId > -1)
                    {
                        addSelectedHeaderRow(recordId);
                        if (!selectedIds.Contains(recordId))
                        {
                            selectedIds.Add(recordId);
                        }
                        // Stays true unless the open details grid already shows this header. In
                        // that case the lines are updated in place and not loaded again.
                        bool refreshCehzReportHD = true;
                        if (selectedGrid != null)
                        {
                            ObservableCollection<ReportDetailViewModel> listCRHZReportData = (ObservableCollection<ReportDetailViewModel>)selectedGrid.ItemsSource;
                            // The reportId stamped in DataGrid_LoadingRowDetails tells whether the
                            // open grid belongs to the clicked header.
                            if (listCRHZReportData.Count > 0 && listCRHZReportData[0].reportId == recordId)
                            {
                                refreshCehzReportHD = false;
                                listCRHZReportData.ForEach(d =>
                                {
                                    if (d.enablecreate.HasValue && d.enablecreate.Value)
                                    {
                                        d.IsChecked = true;
                                        // New entries are added only for animal codes not already
                                        // present under any report.
                                        if (selectedAnimals == null || selectedAnimals.Count == 0 || !selectedAnimals.Contains(s => s.animalCode == d.cisloZviera))
                                        {
                                            if (selectedAnimals == null)
                                            {
                                                selectedAnimals = new List<StructCreateABReportAnimals>();
                                            }
                                            selectedAnimals.Add(new StructCreateABReportAnimals()
                                            {
                                                reportId = recordId,
                                                animalCode = d.cisloZviera
                                            });
                                        }
                                    }
                                    else
                                    {
                                        // Lines that cannot be created from are kept for printing
                                        // instead of being selected.
                                        selectedAnimalsPrint.Add(d);
                                    }
                                });
                                // Setting ItemsSource to null and back redraws the grid with the
                                // changed IsChecked values.
                                selectedGrid.ItemsSource = null;
                                selectedGrid.ItemsSource = listCRHZReportData;
                            }
                        }
                        if (refreshCehzReportHD)
                        {
                            // The header's data comes from the DataContext of the checkbox's
                            // parent DataGridCell. Its lines are read only to collect the
                            // non-creatable ones for printing.
                            var row = ((DataGridCell)((CheckBox)e.OriginalSource).Parent).DataContext as ViewFarmerXmlReportDetail;
                            ObservableCollection<ReportDetailViewModel> listCRHZReportData = _ReportDetailSource.GetCRHZReportRowsById(row.id);
                            if (listCRHZReportData.Count > 0)
                            {
                                listCRHZReportData.ForEach(d =>
                                {
                                    if (!d.enablecreate.HasValue || !d.enablecreate.Value)
                                    {
                                        selectedAnimalsPrint.Add(d);
                                    }
                                });
                            }
                        }
                    }
                }
            }
            if (selectedAnimals == null || selectedAnimals.Count == 0)
            {
                btnCreateTransferreport.IsEnabled = false;

                if (selectedAnimalsPrint != null && selectedAnimalsPrint.Count > 0)
                {
                    var operationAnimalsCount = selectedAnimalsPrint.ToList().FindAll(f => f.operationCode == "100" ||  f.operationCode == "");
                    var animals = selectedAnimalsPrint.Select(c => c.cisloZviera).ToList();
                    var data2 = CRHZReportDAO.getCRHZReportByAnimalsForXtraReport(animals);
                    if (operationAnimalsCount.Count == selectedAnimalsPrint.Count)
                    {
                        var filteredCarHerdViewData = selectedAnimalsPrint.ToList().FindAll(f => f.farmToCode == selectedAnimalsPrint[0].farmToCode);
                        if (filteredCarHerdViewData.Count == selectedAnimalsPrint.Count)
                        {
                            btnReport.IsEnabled = true;
                        }
                        else
                        {
                            btnReport.IsEnabled = true;
                        }
                    }
                    else
                    {
                        btnReport.IsEnabled = true;
                    }
                }
                else
                {
                    btnReport.IsEnabled = true;
                }
            }
            else
            {
                btnReport.IsEnabled = true;
            }
            // The delete and revert buttons depend on every selected header. For example, with two
            // headers selected of which only one is an old unpaired transfer, the filtered count
            // of 1 does not equal 2 and delete-unpaired is turned off.
            if (selectedHeaderRows != null && selectedHeaderRows.Count > 0)
            {
                var filteredCarHerdViewData = selectedHeaderRows.ToArray().Filter(f => (f.reportState == "Nespárované" && f.reportType == "Doklad o premiestnení" && f.reportDate < DateTime.Now.AddDays(-2))).ToList();
                if (filteredCarHerdViewData.Count == selectedHeaderRows.Count)
                {
                    btnDeleteUnpaired.IsEnabled = true;
                    // The Content text chosen here also decides which branch
                    // btnDeleteUnpaired_Click takes.
                    btnDeleteUnpaired.Content = "Zmaž nespárované";
                    btnDeleteUnpaired.Visibility = Visibility.Visible;
                }
                else
                {
                    btnDeleteUnpaired.IsEnabled = false;
                    btnDeleteUnpaired.Visibility = Visibility.Collapsed;
                }


                // Revert is offered only when every selected header has enablerevert true.
                var revertCarHerdViewData = selectedHeaderRows.ToArray().Filter(f => (f.enablerevert.HasValue && f.enablerevert.Value)).ToList();
                if (revertCarHerdViewData.Count == selectedHeaderRows.Count)
                {
                    btnRevertMove.IsEnabled = true;
                    btnRevertMove.Visibility = Visibility.Visible;
                }
                else
                {
                    btnRevertMove.IsEnabled = false;
                    btnRevertMove.Visibility = Visibility.Collapsed;
                }

                // A second rule for the single "Zmaž" delete applies when the unpaired rule fails.
                // Exactly one header must be selected, dated today, or with a reportCode
                // containing "HD_A" and state "Nespárované".
                if (btnDeleteUnpaired.IsEnabled == false)
                {
                    var filteredCarHerdViewData2 = selectedHeaderRows.ToArray().Filter(f => (f.reportDate.Date == DateTime.Now.Date || (f.reportCode.Contains("HD_A") && f.reportState == "Nespárované"))).ToList();
                    // The count check ensures the single-report delete path always acts on
                    // selectedHeaderRows[0] alone.
                    if (filteredCarHerdViewData2.Count == selectedHeaderRows.Count && selectedHeaderRows.Count == 1)
                    {
                        btnDeleteUnpaired.IsEnabled = true;
                        btnDeleteUnpaired.Content = "Zmaž";
                        btnDeleteUnpaired.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        btnDeleteUnpaired.IsEnabled = false;
                        btnDeleteUnpaired.Content = "Zmaž nespárované";
                    }

                }
            }
            else
            {
                btnDeleteUnpaired.IsEnabled = false;
            }
        }

        /// <summary>
        /// Undoes a header check. It removes the header from selectedHeaderRows and selectedIds,
        /// drops its animals from selectedAnimals and unchecks its lines if its details grid is
        /// open. The delete button is then recomputed with the unpaired rule only, and its text and
        /// the revert button are left as they were.
        /// </summary>
        private void CheckBoxAll_UnChecked(object sender, RoutedEventArgs e)
        {
            if (((CheckBox)e.OriginalSource).CommandParameter != null)
            {
                int recordId = -1;
                Int32.TryParse(((CheckBox)e.OriginalSource).CommandParameter.ToString(), out recordId);
                if (((CheckBox)e.OriginalSource).IsChecked != null)
                {
                    if ((!(bool)((CheckBox)e.OriginalSource).IsChecked) && recordId > -1)
                    {
                        removeSelectedHeaderRow(recordId);
                        selectedIds.Remove(recordId);
                        if (selectedAnimals != null && selectedAnimals.Count > 0)
                        {
                            // Keeps only the animals that belong to other headers.
                            selectedAnimals = selectedAnimals.Where(s => s.reportId != recordId).ToList();
                        }
                        if (selectedGrid != null)
                        {
                            ObservableCollection<ReportDetailViewModel> listCRHZReportData = (ObservableCollection<ReportDetailViewModel>)selectedGrid.ItemsSource;
                            // Lines are unchecked in place only if the open details grid belongs
                            // to this header.
                            if (listCRHZReportData.Count > 0 && listCRHZReportData[0].reportId == recordId)
                            {
                                listCRHZReportData.ForEach(d =>
                                {
                                    d.IsChecked = false;
                                });
                                selectedGrid.ItemsSource = null;
                                selectedGrid.ItemsSource = listCRHZReportData;
                            }
                        }
                    }
                }
            }
            if (selectedAnimals == null || selectedAnimals.Count == 0)
            {
                btnCreateTransferreport.IsEnabled = false;
            }
            else
            {
                btnCreateTransferreport.IsEnabled = true;
            }

            if (selectedHeaderRows != null && selectedHeaderRows.Count > 0)
            {
                var filteredCarHerdViewData = selectedHeaderRows.ToArray().Filter(f => (f.reportState == "Nespárované" && f.reportType == "Doklad o premiestnení" && f.reportDate < DateTime.Now.AddDays(-2))).ToList();
                if (filteredCarHerdViewData.Count == selectedHeaderRows.Count)
                {
                    btnDeleteUnpaired.IsEnabled = true;
                }
                else
                {
                    btnDeleteUnpaired.IsEnabled = false;
                }
            }
            else
            {
                btnDeleteUnpaired.IsEnabled = false;
            }
        }

        /// <summary>
        /// Adds the line's animal, taken from CommandParameter, with the line's reportId unless
        /// that animal code is already selected. It then sets the create button from whether any
        /// animal is selected.
        /// </summary>
        private void CheckBoxDetail_Checked(object sender, RoutedEventArgs e)
        {
            if (((CheckBox)e.OriginalSource).CommandParameter != null)
            {
                string _animalCode = ((CheckBox)e.OriginalSource).CommandParameter.ToString();
                ReportDetailViewModel row = (ReportDetailViewModel)((CheckBox)e.OriginalSource).DataContext;
                if (selectedAnimals == null || selectedAnimals.Count == 0 || !selectedAnimals.Any(s => s.animalCode == _animalCode) && row != null && row.reportId > -1)
                {
                    if (selectedAnimals == null)
                    {
                        selectedAnimals = new List<StructCreateABReportAnimals>();
                    }
                    selectedAnimals.Add(new StructCreateABReportAnimals()
                    {
                        reportId = row.reportId,
                        animalCode = _animalCode
                    });
                }
            }

            if (selectedAnimals == null || selectedAnimals.Count == 0)
            {
                btnCreateTransferreport.IsEnabled = false;
            }
            else
            {
                btnCreateTransferreport.IsEnabled = true;
            }
        }

        /// <summary>
        /// Removes every entry with this animal code, whichever report it came from, then updates
        /// the create button.
        /// </summary>
        private void CheckBoxDetail_UnChecked(object sender, RoutedEventArgs e)
        {
            if (((CheckBox)e.OriginalSource).CommandParameter != null)
            {
                string _animalCode = ((CheckBox)e.OriginalSource).CommandParameter.ToString();
                if (selectedAnimals != null && (selectedAnimals.Count > -1 || selectedAnimals.Any(s => s.animalCode == _animalCode)))
                {
                    selectedAnimals = selectedAnimals.Where(s => s.animalCode != _animalCode).ToList();
                }
            }
            if (selectedAnimals == null || selectedAnimals.Count == 0)
            {
                btnCreateTransferreport.IsEnabled = false;
            }
            else
            {
                btnCreateTransferreport.IsEnabled = true;
            }
        }

        /// <summary>
        /// Opens CreateCRHZReport with mode value 4 and the selected animals. The shared transfer
        /// farm id, farm name and print animals are cleared first.
        /// </summary>
        private void btnCreateTransferreport_Click(object sender, RoutedEventArgs e)
        {
            CRHZCreateReportData newAnimalsData = new CRHZCreateReportData(sFarmId, 4, specCode, null, selectedAnimals);
            AppDataDAO.Instance.transferFarmId = "";
            AppDataDAO.Instance.transferFarmName = "";
            AppDataDAO.Instance.printAnimals = null;
            this.Frame.Navigate(typeof(winreg.Pages.CreateCRHZReport), newAnimalsData);
        }

        /// <summary>
        /// Copies only the cell of the current column, not the whole row. First throws if the row
        /// holds no cell for that column.
        /// </summary>
        private void DataGrid_CopyingRowClipboardContent(object? sender, DataGridRowClipboardEventArgs e)
        {
            DataGridColumn column = this.DataGrid.CurrentColumn;
            DataGridClipboardCellContent cell = e.ClipboardRowContent.Where(item => item.Column == column).First();
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cell);
        }

        /// <summary>
        /// Copies the current column of a detail line. The property is found by comparing the
        /// column Tag with property names, trimmed and ignoring case, and its value is read by
        /// reflection. Example: Tag "cisloZviera" copies the line's cisloZviera value.
        /// </summary>
        private void DataGrid_details_CopyingRowClipboardContent(object? sender, DataGridRowClipboardEventArgs e)
        {
            var dataGrid = (DataGrid)sender;
            object? columnTag = dataGrid.CurrentColumn.Tag;
            DataGridColumn column = dataGrid.Columns[dataGrid.CurrentColumn.DisplayIndex];

            // First throws if no property name matches the Tag.
            PropertyInfo prop = e.Item.GetType().GetProperties().First(o => o.Name.Trim().ToUpper() == columnTag.ToString().Trim().ToUpper());
            object? objPropertyValue = prop.GetValue(e.Item);

            DataGridClipboardCellContent cell = new DataGridClipboardCellContent(e.Item, column, objPropertyValue);
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cell);
        }

        /// <summary>
        /// Maps the three combo texts to the main grid's RowDetailsVisibilityMode. Any other text
        /// leaves the mode unchanged.
        /// </summary>
        private void ComboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // Guards against the event firing before the DataGrid field is set.
            if (DataGrid != null)
            {
                if (comboBox.SelectedItem.ToString() == "Detaily: Zobrazovať pre vybrané")
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
                else if (comboBox.SelectedItem.ToString() == "Detaily: Nezobrazovať")
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
                else if (comboBox.SelectedItem.ToString() == "Detaily: Zobrazovať pre všetky")
                    DataGrid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
            }
        }

        /// <summary>
        /// Prints the checked headers that are in the grid's current items. Their lines are loaded
        /// and converted to CRHZReport, and a report container is chosen by type. The container
        /// class is resolved by its name through Type.GetType, and the page navigates to it with
        /// the data.
        /// </summary>
        private async void btnReport_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<ViewFarmerXmlReportDetail> carHerdViewData = DataGrid.ItemsSource as ObservableCollection<ViewFarmerXmlReportDetail>;
            if (selectedIds != null && selectedIds.Count > 0 && carHerdViewData != null && carHerdViewData.Count > 0)
            {
                // Headers checked but filtered out of the grid are not printed.
                List<ViewFarmerXmlReportDetail> filteredData = carHerdViewData.ToArray().Filter(f => (selectedIds.Contains(f.id))).ToList();
                if (filteredData != null && filteredData.Count > 0)
                {
                    string container = "winreg.Reports.FarmAnimals.ContainerFarmAnimals";
                    List<CRHZReport> data = new List<CRHZReport>();
                    var ids = filteredData.Select(s => s.id.ToString()).ToList();
                    var data2 = _ReportDetailSource.GetCRHZReportRowsByIds(ids).ToList();
                    data = toPrinData(data2);
                    List<ViewFarmerXmlReportDetail> operationCheckData = filteredData.Filter(f => (f.reportType == "Doklad o premiestnení")).ToList();
                    // Only a selection made entirely of transfer reports uses the transfer
                    // container. Any other mix uses the change-report container.
                    if (operationCheckData.Count == filteredData.Count)
                    {
                        // Asks about sorting only when some line's TransferFarm starts with "K" or
                        // "B".
                        if (data != null && data.Any(a => a.TransferFarm.StartsWith("K") || a.TransferFarm.StartsWith("B")))
                        {
                            bool bConfirmSorting = await ModalView.PromptDialogAsync(lblPrint, $"Zoradiť podľa dátumu úhynu ?");
                            if (bConfirmSorting)
                            {
                                data = data.OrderBy(s => s.DATUMUHYNU).ToList();
                            }
                        }
                        container = "winreg.Reports.DokladOPremiestneni.ContainerDokladOPremiestneni";
                    }
                    else
                    {
                        container = "winreg.Reports.HlasenieZmien.ContainerHlasenieZmien";
                    }
                    if (data != null)
                    {
                        // Navigation happens only when there is data to print. toPrinData returns
                        // null for an empty line list.
                        _ = this.Frame.Navigate(Type.GetType(container), data);
                    }
                }

            }
        }

        /// <summary>
        /// Converts detail lines into CRHZReport rows in list order, passing the constructor
        /// arguments by position. It returns null for a null or empty input.
        /// </summary>
        private List<CRHZReport> toPrinData(List<ReportDetailViewModel> data)
        {
            if (data != null && data.Count > 0)
            {
                var printData = new List<CRHZReport>();
                int i = 0;
                data.ForEach(f =>
                {
                    printData.Add(new CRHZReport(
                            f.statZviera,
                            f.cisloZviera,
                            f.operationCode,
                            f.datum.Value.ToString("dd.MM.yyyy"),
                            f.statM,
                            (f.cisloM.Length > 0 && f.cisloM.Length < 12) ? f.cisloM.PadLeft(12) : f.cisloM,
                            f.race1Code,
                            f.race1Rate,
                            f.race2Code,
                            f.race2Rate,
                            f.race3Code,
                            f.race3Rate,
                            f.race4Code,
                            f.race4Rate,
                            f.farbaSrstiKod,
                            f.dojciacaKrava,
                            f.dojnica,
                            f.dateOfDeath.HasValue ? f.dateOfDeath.Value.ToString("dd.MM.yyyy") : "",
                            f.farmToCode,
                            "", //assignNumberOdchchovy
                            "HD", //prodLine
                            f.datum.Value.ToString("dd.MM.yyyy"),
                            "",
                            ""
                            )
                    {
                        FarmId = f.farmCode,
                        Cislo = f.reportCode,
                        CisloRiadku = ++i
                    });
                });

                return printData;
            }
            return null;
        }

        /// <summary>
        /// Has two paths, chosen by the button's Content text. "Zmaž nespárované" bulk-deletes old
        /// unpaired transfers after a confirmation. The other text deletes the single selected
        /// report through the grid-card API check.
        /// </summary>
        private async void btnDeleteUnpaired_Click(object sender, RoutedEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"CEHZReport.btnDeleteUnpaired_Click() - start");
            if (selectedHeaderRows != null && selectedHeaderRows.Count > 0)
            {
                if (btnDeleteUnpaired.Content.ToString() == "Zmaž nespárované")
                {
                    // The unpaired rule is checked again before deleting. The bulk delete runs
                    // only if every selected header still matches it.
                    var filteredData = selectedHeaderRows.ToArray().Filter(f => (f.reportState == "Nespárované" && f.reportType == "Doklad o premiestnení" && f.reportDate < DateTime.Now.AddDays(-2))).ToList();
                    if (filteredData.Count == selectedHeaderRows.Count)
                    {
                        bool bConfirmDelete = await ModalView.PromptDialogAsync(lblPrint, $"Zmazať zvolené záznamy ?");
                        if (bConfirmDelete)
                        {
                            LogMessage.Instance.SaveLogMessage("Info", $"CEHZReport.btnDeleteUnpaired_Click() - delete reports count: " + filteredData.Count);
                            foreach (var item in filteredData)
                            {
                                // Each deletion is recorded with the header's own farmCode, or
                                // with the app's farm code when that is empty.
                                winreg.Helpers.DAO.DelUnconfirmedDAO.create(item.id, String.IsNullOrEmpty(item.farmCode) ? AppDataDAO.Instance.farmCode : item.farmCode);
                            }
                        }
                        // Whether the user confirms or declines, the button is disabled and the
                        // grid is reloaded unfiltered.
                        btnDeleteUnpaired.IsEnabled = false;
                        btnClearFilter_Click(sender, e);
                    }
                }
                else
                {
                    try
                    {
                        // Fetches the grid card request that supplies the position shown in the
                        // code prompt. Without a result, nothing is deleted.
                        FarmerGrid gridCardRequest = ApiHelper.GetFarmerGrid();
                        if (gridCardRequest != null)
                        {
                            var bConfirmDelete = await ModalView.PromptDialogDeleteCEHZReportHD(mainGrid, $"Oznam:", "Zmazať CEHZ report a ponechať ako neodoslané, alebo zmazať aj z WINREG?");
                            // Any choice other than Cancel goes on. A choice of Leave is passed on
                            // to deleteReportById as true.
                            if(bConfirmDelete != Services.DialogDeleteCEHZReportHDResult.Cancel)
                            {
                                
                                string verifyCode = await ModalView.InputTextDialogAsync(lblPrint, $"Zadajte kód {gridCardRequest.position} na grid karte");
                                if (!string.IsNullOrEmpty(verifyCode))
                                {
                                    // The API gets the id of the first selected header with the
                                    // code the user typed. The single-delete mode is enabled only
                                    // when exactly one header is selected.
                                    VerifyGridAndConfirmReport verify = ApiHelper.GetverifyGridAndDeleteReport(selectedHeaderRows[0].id.ToString(), verifyCode);
                                    if (verify == null)
                                    {
                                        await ModalView.MessageDialogAsync(lblPrint, "Chyba:", "Odoslanie sa nepodarilo.");
                                    }
                                    else if (!verify.correctGrid)
                                    {
                                        await ModalView.MessageDialogAsync(lblPrint, "Chyba:", "Nesprávna hodnota grid karty.");
                                    }
                                    else if (verify.messages != null && verify.messages.Count > 0 && verify.messages.All(a => a.ToString() != "Hlásenie bolo úspešne vymazané"))
                                    {
                                        await ModalView.MessageDialogAsync(lblPrint, "Chyba:", string.Join(' ', verify.messages));
                                    }
                                    else
                                    {
                                        ReportHeaderDAO.deleteReportById(selectedHeaderRows[0].id, bConfirmDelete == Services.DialogDeleteCEHZReportHDResult.Leave, "1");
                                        await ModalView.MessageDialogAsync(lblPrint, "Oznam:", $"Zmazanie reportu {selectedHeaderRows[0].id.ToString()} bolo úspešné, dňa {DateTime.Now.ToString("dd.MM.yyyy")}");
                                        LogMessage.Instance.SaveLogMessage("Info", $"CEHZReport.btnDeleteUnpaired_Click() - delete reports count: " + selectedHeaderRows.Count);
                                    }
                                }
                            }
                           

                        }
                    }
                    catch (Exception ex)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", $"CreatePigCRHZViewModel.sendPigReport: {ex.ToString()}", ex.Message);
                    }
                    // These lines run after every outcome of this path, including logged
                    // exceptions. They reset the button to bulk mode and reload the grid.
                    btnDeleteUnpaired.IsEnabled = false;
                    btnDeleteUnpaired.Content = "Zmaž nespárované";
                    btnClearFilter_Click(sender, e);
                    
                }
            }
            else
            {
                LogMessage.Instance.SaveLogMessage("Info", $"CEHZReport.btnDeleteUnpaired_Click() - end no reports selected");
            }
        }

        /// <summary>
        /// Opens CreateCRHZReport with mode value 7 for every selected header that has enablerevert
        /// true. Each entry has the header id and an empty animal code. This local list hides the
        /// field of the same name.
        /// </summary>
        private void btnRevertMove_Click(object sender, RoutedEventArgs e)
        {
            var selectedAnimals = selectedHeaderRows.Filter(f => (f.enablerevert.HasValue && f.enablerevert.Value)).Select(s => new StructCreateABReportAnimals()
            {
                reportId = s.id,
                animalCode = ""
            }).ToList();
            // With no revertable header selected, nothing happens.
            if (selectedAnimals != null && selectedAnimals.Count > 0)
            {
                CRHZCreateReportData newAnimalsData = new CRHZCreateReportData(sFarmId, 7, specCode, null, selectedAnimals);
                AppDataDAO.Instance.transferFarmId = "";
                AppDataDAO.Instance.transferFarmName = "";
                AppDataDAO.Instance.printAnimals = null;
                this.Frame.Navigate(typeof(winreg.Pages.CreateCRHZReport), newAnimalsData);
            }
        }

        private void typyPohybovCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change of operation type reruns the query.
            FilterDataGrid();
        }
    }
}
