/*
 * Shows a paged, filtered and sortable grid of farmer report rows, and drives a delete button that
 * depends on which rows the user has checked. The paging commands and every filter setter lead
 * into GetReports. It loads rows from ReportHeaderOvDAO, sorts them by reflection, filters them by
 * code, state and dates, then sets PageNumber and PageCount and puts one page into Reports.
 * Checking or unchecking a row changes _checkedItemsList, re-evaluates the delete button through
 * checkButtinVisibility, and redraws the current page without a database call. DeleteUnpairedClick
 * then acts on the button's current text: either a bulk local delete or a grid-card-verified
 * delete of a single report.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using Microsoft.UI.Xaml;
using System.Collections.ObjectModel;
using System.Reflection;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Services;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml.Controls;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows.Input;
using winreg.Helpers.DAO;
using XAct;

namespace winreg.ViewModel
{
    /// <summary>
    /// The filter values, paging state and checked rows live in fields that each command lambda
    /// reads when it runs, so commands use the current filters, not values captured at
    /// construction.
    /// </summary>
    public class ReportOvViewModel : ObservableObject
    {

        /// <summary>
        /// The current page number.
        /// </summary>
        private int _pageNumber;

        /// <summary>
        /// The total number of pages.
        /// </summary>
        private int _pageCount;

        /// <summary>
        /// An exact value of "Pridaj do registra" selects rows by enableReportToRegister; any other
        /// non-null value is matched as a substring of reportState.
        /// </summary>
        private string _stavHlasenia;
        /// <summary>
        /// Matched as a case-sensitive substring of reportCode; null or empty applies no code
        /// filter.
        /// </summary>
        private string _kodHlasenia;
        /// <summary>
        /// Name of a ViewFarmerXmlReportDetail property looked up by reflection in GetReports; null
        /// keeps the order the DAO returned.
        /// </summary>
        private string _sortBy;
        /// <summary>
        /// Any non-null value, the empty string included, makes GetReports load through the
        /// animal-number query instead of loading all rows.
        /// </summary>
        private string _usneCislo;
        /// <summary>
        /// Compared with the full timestamp of reportDate, so a time of day on this value excludes
        /// earlier reports from the same day.
        /// </summary>
        private DateTime? _datumOd;
        private DateTime? _datumDo;
        /// <summary>
        /// Records the direction GetReports last applied. The commands pass null as the direction,
        /// so a sort they trigger is always ascending.
        /// </summary>
        private DataGridSortDirection? _sortDirection;

        /// <summary>
        /// Filled once in the constructor with the DAO statuses, followed by the extra "Pridaj do
        /// registra" entry that GetReports handles specially.
        /// </summary>
        public List<string> StatusyHlaseni;

        /// <summary>
        /// FrameworkElement used for interactions.
        /// </summary>
        private FrameworkElement frameworkElement;

        /// <summary>
        /// The setter assigns this field directly, not through SetProperty, so changing it raises
        /// no property-changed notification.
        /// </summary>
        private Visibility _btnMoveVisibility;

        /// <summary>
        /// Holds only the rows of the current page. GetReports replaces it with a new collection on
        /// each load.
        /// </summary>
        private ObservableCollection<ViewFarmerXmlReportDetail> _report = new ObservableCollection<ViewFarmerXmlReportDetail>();

        /// <summary>
        /// Used by every paging command. The PageSize setter changes it and reloads from page 1.
        /// </summary>
        private int _pageSize = 15;

        /// <summary>
        /// List of checked items.
        /// </summary>
        public List<ViewFarmerXmlReportDetail> _checkedItemsList = new List<ViewFarmerXmlReportDetail>();

        /// <summary>
        /// Used only as the source of detail rows when a grid row expands in OnLoadingRowDetails.
        /// </summary>
        private ReportOvDetailViewModel _ReportDetailSource = new ReportOvDetailViewModel();
        /// <summary>
        /// The button starts hidden and disabled. checkButtinVisibility shows it once a qualifying
        /// selection exists.
        /// </summary>
        private Visibility _btnDeleteUnpairedVisibility = Visibility.Collapsed;
        private bool _btnDeleteUnpairedEnabled;
        /// <summary>
        /// The text also acts as the mode switch that DeleteUnpairedClick reads: this value means
        /// bulk unpaired deletion, and any other value means a single-report delete.
        /// </summary>
        private string _btnDeleteUnpairedContent = "Zmaž nespárované";

        /// <summary>
        /// Initializes a new instance of the ReportOvViewModel class.
        /// </summary>
        public ReportOvViewModel()
        {
            // The try covers all command setup and the first Refresh, which reads the database. If
            // something fails, the commands assigned before the failure stay in place.
            try
            {
                NaplnPrvuStranu = new RelayCommand(() => GetReports(1, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                // Right after construction _pageCount equals the last computed value. When no rows
                // match it is 0, so this asks for page 0 and shows page 1.
                PoslednaStrana = new RelayCommand(() => GetReports(_pageCount, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                // From page 1 this asks for page 0, which GetReports raises to page 1.
                PredoslaStrana = new RelayCommand(() => GetReports(_pageNumber - 1, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                // Clamped to the last page. On page 3 of 3, Math.Min(4, 3) reloads page 3. With no
                // rows, Math.Min(2, 0) gives 0, and GetReports raises that to 1.
                DalsiaStrana = new RelayCommand(() => GetReports(Math.Min(_pageNumber + 1, _pageCount), _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                // Reloads the same page number with the current filters. If the data shrank, for
                // example to 40 rows at size 15, page 4 skips 45 rows and shows an empty page,
                // while PageNumber stays 4.
                ObnovStranu = new RelayCommand(() => GetReports(_pageNumber, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                RefreshCommand = new RelayCommand(() => Refresh());
                // Statuses are read once here; the list is not reloaded later.
                StatusyHlaseni = GetStatusyHlaseni();
                DeleteUnpaired = new RelayCommand(() => DeleteUnpairedClick());
                // This must run after NaplnPrvuStranu is assigned, because Refresh executes that
                // command. All filter fields are still null, so all rows load.
                Refresh();
            }
            catch (Exception ex)
            {
                // Errors from the constructor body are logged here, not rethrown.
                LogMessage.Instance.SaveLogMessage("Error", "SheepViewModel.constructor: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Deletes the selected unpaired reports, or a single same-day report after grid card verification.
        /// </summary>
        private async void DeleteUnpairedClick()
        {
            // This is an async void command handler: the dialogs are awaited on the UI thread, and
            // the command does not wait for the deletion to finish.
            LogMessage.Instance.SaveLogMessage("Info", "ReportOvViewModel.btnDeleteUnpaired_Click() - start");

            // With nothing checked, the method only logs and leaves the filters, the button and
            // the grid untouched.
            if (_checkedItemsList != null && _checkedItemsList.Count > 0)
            {
                bool bConfirmDelete;
                // checkButtinVisibility sets this text. "Zmaž nespárované" means every checked row
                // is an old unpaired record, while "Zmaž" means exactly one checked row dated
                // today.
                if (BtnDeleteUnpairedContent == "Zmaž nespárované")
                {
                    // The cutoff includes the time of day. If it is now the 12th at 10:00, the
                    // cutoff is the 10th at 10:00: a report from the 10th at 09:00 qualifies, one
                    // from the 10th at 11:00 does not.
                    DateTime unpairedCheckDate = DateTime.Now.AddDays(-2);
                    List<ViewFarmerXmlReportDetail> filtered = _checkedItemsList.Filter(f => f.reportState == "Nespárované"
                                                                                            && f.reportType == "Doklad o premiestnení"
                                                                                            && f.reportDate < unpairedCheckDate).ToList();
                    // The delete proceeds only if every checked row passes the test. If even one
                    // fails, nothing else happens here: no reload and no change to the button.
                    if (filtered.Count == _checkedItemsList.Count)
                    {
                        // If the user declines, the checked list is kept, but the filters are
                        // still cleared and the grid reloads below.
                        bConfirmDelete = await ModalView.PromptDialogAsync(frameworkElement, string.Format($"Zmazať zvolené záznamy ?"));
                        if (bConfirmDelete)
                        {
                            LogMessage.Instance.SaveLogMessage("Info", "ReportOvViewModel.btnDeleteUnpaired_Click() - delete reports count: " + filtered.Count);
                            foreach (var item in filtered)
                                DelUnconfirmedDAO.create(item.id, String.IsNullOrEmpty(item.farmCode) ? AppDataDAO.Instance.farmCode : item.farmCode);
                            _checkedItemsList.Clear();
                        }
                        // The button is disabled whether or not the user confirmed.
                        BtnDeleteUnpairedEnabled = false;
                        // Filters are cleared before Refresh so the reloaded list is not limited
                        // by the old criteria. The checked list is cleared only after a confirmed deletion.
                        this._stavHlasenia = _usneCislo = _kodHlasenia = this._usneCislo = "";
                        this._datumDo = this._datumOd = null;
                        // _usneCislo is now an empty string, not null, so this reload goes through
                        // GetCRHZReportDataByUsneCislo("") rather than LoadCRHZOvReportData.
                        Refresh();
                    }
                }
                else
                {
                    // Any exception from the API calls or dialogs is logged below, and the cleanup
                    // after the catch still runs.
                    try
                    {
                        // The API supplies a grid card challenge. A null result skips all dialogs
                        // and goes straight to the cleanup.
                        FarmerGrid gridCardRequest = ApiHelper.GetFarmerGrid();
                        if (gridCardRequest != null)
                        {
                            // Cancel stops the delete. Otherwise, whether the user chose Leave
                            // decides the flag later passed to deleteReportById.
                            DialogDeleteCEHZReportHDResult bConfirmDelete2 = await winreg.Services.ModalView.PromptDialogDeleteCEHZReportHD(frameworkElement, "Oznam:", "Zmazať CEHZ report a ponechať ako neodoslané, alebo zmazať aj z WINREG?");

                            if (!(bConfirmDelete2 == DialogDeleteCEHZReportHDResult.Cancel))
                            {
                                // The user types the grid card value at the position the challenge
                                // names; an empty answer ends the attempt with no message.
                                string sGridValue = await winreg.Services.ModalView.InputTextDialogAsync(frameworkElement, string.Format("Zadajte kód {0} na grid karte", gridCardRequest.position));
                                if (!String.IsNullOrEmpty(sGridValue))
                                {
                                    // Only the first checked row is sent. checkButtinVisibility
                                    // offers this mode only when exactly one row is checked.
                                    VerifyGridAndConfirmReport gridVerificationResponse = ApiHelper.GetverifyGridAndDeleteReport(_checkedItemsList[0].id.ToString(), sGridValue);

                                    // The checks run in order: no response, then a wrong grid
                                    // value, then error messages. Only a response that passes all
                                    // three reaches the local delete.
                                    if (gridVerificationResponse == null)
                                    {
                                        await winreg.Services.ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Odoslanie sa nepodarilo.", "OK");
                                    }
                                    else if (!gridVerificationResponse.correctGrid)
                                    {
                                        await winreg.Services.ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Nesprávna hodnota grid karty.", "OK");
                                    }
                                    else if (gridVerificationResponse.messages != null && gridVerificationResponse.messages.Count > 0
                                             && gridVerificationResponse.messages.All(a => a.ToString() != "Hlásenie bolo úspešne vymazané"))
                                    {
                                        // Shown when the response has messages and none of them
                                        // equals the success text. A response with no messages, or
                                        // with the success text among them, falls through to the
                                        // local delete.
                                        await winreg.Services.ModalView.MessageDialogAsync(frameworkElement, "Chyba:", string.Join(' ', gridVerificationResponse.messages), "OK");
                                    }
                                    else
                                    {
                                        // The local record is removed only after the remote delete
                                        // succeeds. The second argument is true only when the user
                                        // picked Leave, and "3" is passed through as given.
                                        ReportHeaderDAO.deleteReportById(_checkedItemsList[0].id, bConfirmDelete2 == DialogDeleteCEHZReportHDResult.Leave, "3");


                                        // The notice shows the report id and today's date in
                                        // dd.MM.yyyy format.
                                        await winreg.Services.ModalView.MessageDialogAsync(frameworkElement, "Oznam:", string.Format("Zmazanie reportu {0} bolo úspešné, dňa {1}", _checkedItemsList[0].id.ToString(), DateTime.Now.ToString("dd.MM.yyyy")), "OK");
                                        LogMessage.Instance.SaveLogMessage("Info", "CEHZReport.btnDeleteUnpaired_Click() - delete reports count: " + _checkedItemsList.Count);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged, and control continues to the cleanup below.
                        LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.sendPigReport: " + ex.ToString(), ex.Message);
                    }
                    // The button returns to bulk mode and is disabled, and the filters are cleared
                    // before the reload. Unlike the bulk branch, this path does not clear
                    // _checkedItemsList.
                    BtnDeleteUnpairedEnabled = false;
                    BtnDeleteUnpairedContent = "Zmaž nespárované";
                    this._stavHlasenia = _usneCislo = _kodHlasenia = this._usneCislo = "";
                    this._datumDo = this._datumOd = null;
                    Refresh();
                }
            }
            else
            {
                // Reached only when the checked list is null or empty.
                LogMessage.Instance.SaveLogMessage("Info", "CEHZReport.btnDeleteUnpaired_Click() - end no reports selected");
            }
        }

        /// <summary>
        /// Loads page 1 with the current filters; Refresh also goes through this command.
        /// </summary>
        public ICommand NaplnPrvuStranu { get; }

        public ICommand PredoslaStrana { get; }

        public ICommand DalsiaStrana { get; }

        public ICommand PoslednaStrana { get; }
        public ICommand RegCisloChanged { get; }
        /// <summary>
        /// Refreshes through Refresh, which starts again from page 1.
        /// </summary>
        public ICommand RefreshCommand { get; }
        public ICommand CheckboxCommandx { get; }

        /// <summary>
        /// Reloads the current page with the current filters; RefreshPage runs this command.
        /// </summary>
        public ICommand ObnovStranu { get; }

        /// <summary>
        /// Runs DeleteUnpairedClick, which branches on the button's current text.
        /// </summary>
        public ICommand DeleteUnpaired { get; }


        #region Filtering/paging
        /// <summary>
        /// Gets Reports data with optional filtering and sorting.
        /// </summary>
        private void GetReports(int pageIndex, int pageSize, string kodHlasenia, string usneCislo, string stavHlasenia, DateTime? datumOd, DateTime? datumDo, string orderBy, DataGridSortDirection? sortDirection)
        {
            // This overload always reads from the database, because it passes false for
            // bSkipDbCall.
            GetReports(pageIndex, pageSize, kodHlasenia, usneCislo, stavHlasenia, datumOd, datumDo, orderBy, sortDirection, false);
        }

        /// <summary>
        /// Gets Reports data with optional filtering and sorting.
        /// </summary>
        private void GetReports(int pageIndex, int pageSize, string kodHlasenia, string usneCislo, string stavHlasenia, DateTime? datumOd, DateTime? datumDo, string orderBy, DataGridSortDirection? sortDirection, bool bSkipDbCall)
        {
            ObservableCollection<ViewFarmerXmlReportDetail> filteredReports = new ObservableCollection<ViewFarmerXmlReportDetail> { };
            // Wrapping the current Reports items in a new collection means the Reports setter sees
            // a different instance and raises change notification. PageNumber and PageCount are
            // left as they are.
            if (bSkipDbCall)
            {
                // With bSkipDbCall the already filtered and paged Reports collection is kept as it
                // is, and only the checked marks are refreshed.
                Reports = setIsSelected(new ObservableCollection<ViewFarmerXmlReportDetail>(Reports));
                return;
            }
            else
            {
                // Only null loads all rows; an empty string still takes the animal-number path.
                if (usneCislo is not null)
                {
                    filteredReports = GetCRHZReportDataByUsneCislo(usneCislo);

                }
                else
                {
                    //get all report data
                    filteredReports = LoadCRHZOvReportData();
                }
            }

            // Sort the data
            if (orderBy != null)
            {
                // Each row's sort key is read from the named property through reflection, and the
                // keys are compared as objects by the default comparer.
                PropertyInfo pi = typeof(ViewFarmerXmlReportDetail).GetProperty(orderBy);
                // A null or Descending request sorts ascending, and an Ascending request sorts
                // descending. Passing in the last applied direction therefore flips the order.
                if (sortDirection == null || sortDirection == DataGridSortDirection.Descending)
                {
                    filteredReports = new ObservableCollection<ViewFarmerXmlReportDetail> (filteredReports.OrderBy(x => pi.GetValue(x, null)).ToList());
                    _sortDirection = DataGridSortDirection.Ascending;
                }
                else
                {
                    filteredReports = new ObservableCollection<ViewFarmerXmlReportDetail>(filteredReports.OrderByDescending(x => pi.GetValue(x, null))?.ToList());
                    _sortDirection = DataGridSortDirection.Descending;
                }
            }

            // Now filter the data
            if (kodHlasenia != null && !kodHlasenia.IsNullOrEmpty())
            {
                // Where keeps the sorted order, so filtering after sorting leaves the sequence
                // intact. The match is ordinal and case-sensitive.
                filteredReports = new ObservableCollection<ViewFarmerXmlReportDetail>(filteredReports.Where(a => a.reportCode.Contains(kodHlasenia))?.ToList());
            }
            if (stavHlasenia != null)
            {
                if (stavHlasenia == "Pridaj do registra")
                {
                    // Only rows whose enableReportToRegister is true pass; false and null are both
                    // dropped.
                    filteredReports = new ObservableCollection<ViewFarmerXmlReportDetail>(filteredReports.Where(a => a.enableReportToRegister.HasValue && a.enableReportToRegister.Value == true)?.ToList());
                }
                else
                {
                    filteredReports = new ObservableCollection<ViewFarmerXmlReportDetail>(filteredReports.Where(a => a.reportState.Contains(stavHlasenia))?.ToList());
                }
            }
            if (datumOd.HasValue)
            {
                // A date-only value of the 10th keeps every report from 00:00 on the 10th onward.
                filteredReports = new ObservableCollection<ViewFarmerXmlReportDetail>(filteredReports.Where(a => a.reportDate >= datumOd)?.ToList());
            }
            if (datumDo.HasValue)
            {
                // The end date is inclusive. A date-only value of the 10th keeps reports of the
                // whole 10th.
                filteredReports = new ObservableCollection<ViewFarmerXmlReportDetail>(filteredReports.Where(a => a.reportDate.Date <= datumDo.Value.Date)?.ToList());
            }


            // The count is taken after all filters, so PageCount reflects only the matching rows.
            long numOfFilteredReports = filteredReports.Count();

            // Only the lower bound is clamped. A page number above PageCount is kept and gives an
            // empty page.
            if (pageIndex < 1) pageIndex = 1;
            PageNumber = pageIndex;
            // For example, 31 rows at size 15 gives Math.Ceiling(2.07), so 3 pages; 0 rows gives 0
            // pages.
            PageCount = (int)Math.Ceiling((double)numOfFilteredReports / pageSize);

            // Now that we have the filtered and sorted data, paginate the whole set.
            filteredReports = new ObservableCollection<ViewFarmerXmlReportDetail>(filteredReports.Skip((pageIndex - 1) * pageSize)
                                                  .Take(pageSize)
                                                  .ToList());
            Reports = new ObservableCollection<ViewFarmerXmlReportDetail>(filteredReports);
            // The check marks are reapplied to this page from _checkedItemsList, so selections
            // survive paging and reloads.
            Reports = setIsSelected(Reports);
        }

        /// <summary>
        /// First clears IsChecked on every row, then sets it on rows whose reportCode matches a
        /// checked item's reportCode. finalData holds the same objects, so the marks appear in the
        /// returned reports.
        /// </summary>
        private ObservableCollection<ViewFarmerXmlReportDetail> setIsSelected(ObservableCollection<ViewFarmerXmlReportDetail> reports)
        {
            reports.ForEach(a => a.IsChecked = false);
            List<string> slist = _checkedItemsList.Select(s => s.reportCode).ToList();
            ObservableCollection<ViewFarmerXmlReportDetail> finalData = new ObservableCollection<ViewFarmerXmlReportDetail>(reports.Filter(s => slist.Contains(s.reportCode)).ToList());

            // All is used here for its side effect: each lambda assigns true and returns true, so
            // it visits every matching row.
            finalData.All(a => a.IsChecked = true);
            return reports;
        }

        /// <summary>
        /// A row counts as checked only if every public property except IsChecked equals the same
        /// property of some checked item. Matching rows are set to true; no row is ever cleared,
        /// and the same collection is returned.
        /// </summary>
        private ObservableCollection<ViewFarmerXmlReportDetail> markChecked(ObservableCollection<ViewFarmerXmlReportDetail> reports)
        {
            ObservableCollection<ViewFarmerXmlReportDetail> result = new ObservableCollection<ViewFarmerXmlReportDetail>();
            PropertyInfo[] properties = typeof(ViewFarmerXmlReportDetail).GetProperties();

            foreach (ViewFarmerXmlReportDetail current in reports)
            {
                ViewFarmerXmlReportDetail found = _checkedItemsList.FirstOrDefault(item =>
                {
                    foreach (PropertyInfo prop in properties)
                    {
                        if (prop.Name != "IsChecked")
                        {
                            object checkedValue = prop.GetValue(item);
                            object currentValue = prop.GetValue(current);
                            // When both values are non-null, they are compared with Equals, so
                            // boxed values such as ints and dates compare by value.
                            if (checkedValue != null && currentValue != null)
                            {
                                if (!checkedValue.Equals(currentValue))
                                    return false;
                            }
                            else
                            {
                                // With at least one null, != on object compares references: two
                                // nulls match, while a null and a non-null do not.
                                if (checkedValue != currentValue)
                                    return false;
                            }
                        }
                    }
                    return true;
                });
                if (found != null)
                {
                    current.IsChecked = true;
                }
            }

            return reports;
        }
        /// <summary>
        /// Every dialog shown by this class is passed this element, so it should be set before the
        /// delete command runs.
        /// </summary>
        public void setFrameworkElement(FrameworkElement _frameworkElement)
        {
            frameworkElement = _frameworkElement;
        }

        /// <summary>
        /// Gets or sets the current page number.
        /// </summary>
        public int PageNumber
        {
            get { return _pageNumber; }
            // Setting PageNumber only raises notification; the commands read _pageNumber and do
            // not reload on their own.
            set { SetProperty(ref _pageNumber, value); }
        }
        /// <summary>
        /// Gets or sets the current Status Hlasenia .
        /// </summary>
        public String StavHlasenia
        {
            get { return _stavHlasenia; }
            // Refresh runs even when the value has not changed, so any set reloads from page 1
            // with all current filters.
            set { SetProperty(ref _stavHlasenia, value); Refresh(); }
        }

        /// <summary>
        /// Gets or sets the current animal number.
        /// </summary>
        public string UsneCislo
        {
            get { return _usneCislo; }
            // Clearing the text to "" still keeps the animal-number query path, because only null
            // switches to loading all rows.
            set { SetProperty(ref _usneCislo, value); Refresh(); }
        }
        /// <summary>
        /// Gets or sets the start date of the filter.
        /// </summary>
        public DateTime? DatumOd
        {
            get { return _datumOd; }
            set { SetProperty(ref _datumOd, value); Refresh(); }
        }
        /// <summary>
        /// Gets or sets the end date of the filter.
        /// </summary>
        public DateTime? DatumDo
        {
            get { return _datumDo; }
            // The end date is compared by date only, so it includes that whole day.
            set { SetProperty(ref _datumDo, value); Refresh(); }
        }

        /// <summary>
        /// Gets or sets the current Kod Hlasenia .
        /// </summary>
        public String KodHlasenia
        {
            get { return _kodHlasenia; }
            set { SetProperty(ref _kodHlasenia, value); Refresh(); }
        }

        /// <summary>
        /// Gets the total number of pages.
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            // Only GetReports sets this, from the filtered row count.
            private set { SetProperty(ref _pageCount, value); }
        }

        /// <summary>
        /// Gets or sets the size of the page.
        /// </summary>
        public int PageSize
        {
            get { return _pageSize; }
            // A new size reloads from page 1, because the old page number may not exist at the new
            // size.
            set { SetProperty(ref _pageSize, value); Refresh(); }
        }

        public Visibility BtnDeleteUnpairedVisibility
        {
            get => _btnDeleteUnpairedVisibility; set
            {
                SetProperty(ref _btnDeleteUnpairedVisibility, value);
            }
        }
        public bool BtnDeleteUnpairedEnabled
        {
            // Set only by checkButtinVisibility and DeleteUnpairedClick.
            get => _btnDeleteUnpairedEnabled; set
            {
                SetProperty(ref _btnDeleteUnpairedEnabled, value);
            }
        }
        public string BtnDeleteUnpairedContent
        {
            get => _btnDeleteUnpairedContent; set
            {
                SetProperty(ref _btnDeleteUnpairedContent, value);
            }
        }
        /// <summary>
        /// Gets the reports of the current page.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> Reports
        {
            get { return _report; }
            // Only GetReports assigns this. Each assignment is a new collection, which raises
            // change notification.
            private set { SetProperty(ref _report, value); }
        }
        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public void Refresh()
        {
            // Start at the first page.
            _pageNumber = 1;
            // This command always requests page 1, whatever _pageNumber holds; the field is also
            // reset for the commands that read it.
            NaplnPrvuStranu.Execute(null);
        }
        public void RefreshPage()
        {
            // Unlike Refresh, this keeps the current page number.
            ObnovStranu.Execute(null);
        }
        public Visibility BtnMoveVisibility
        {
            get => _btnMoveVisibility;
            private set => _btnMoveVisibility = value;
        }
        /// <summary>
        /// Adding happens before checkButtinVisibility so the new row counts in the button rules.
        /// The redraw skips the database and only reapplies marks. No duplicate check is made.
        /// </summary>
        public void addCheckedMain(ViewFarmerXmlReportDetail report)
        {
            BtnMoveVisibility = Visibility.Visible;
            _checkedItemsList.Add(report);
            checkButtinVisibility();
            GetReports(_pageNumber, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null, true);
        }
        public void removeCheckedMain(ViewFarmerXmlReportDetail report)
        {
            // Keeps every entry whose reportCode differs from the given row's, so all checked
            // entries with that code are removed. The result replaces the list rather than
            // changing it in place.
            List<ViewFarmerXmlReportDetail> newList = _checkedItemsList.ToList().Filter(f => f.reportCode != report.reportCode || f.statusName != f.statusName).ToList();
            if (newList.Count < 1)
            {
                BtnMoveVisibility = Visibility.Collapsed;
            }

            _checkedItemsList = newList;
            checkButtinVisibility();
            GetReports(_pageNumber, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null, true);
        }

        /// <summary>
        /// Bulk mode applies when every checked row is "Nespárované", of type "Doklad o
        /// premiestnení" and older than two days. Otherwise "Zmaž" mode applies when exactly one
        /// row is checked and it is dated today. For example, one unpaired row from today fails the
        /// age test but gets "Zmaž", while two rows from today hide the button.
        /// </summary>
        private void checkButtinVisibility()
        {
            if (_checkedItemsList != null && _checkedItemsList.Count > 0)
            {
                DateTime unpairedCheckDate = DateTime.Now.AddDays(-2);
                List<ViewFarmerXmlReportDetail> filtered = _checkedItemsList.Filter(
                                                                              f => f.reportState == "Nespárované" && f.reportType == "Doklad o premiestnení" && f.reportDate < unpairedCheckDate)
                                                            .ToList();
                if (filtered.Count == _checkedItemsList.Count)
                {
                    BtnDeleteUnpairedEnabled = true;
                    BtnDeleteUnpairedContent = "Zmaž nespárované";
                    BtnDeleteUnpairedVisibility = Visibility.Visible;
                }
                else
                {
                    BtnDeleteUnpairedEnabled = false;
                    BtnDeleteUnpairedVisibility = Visibility.Collapsed;
                }
                // Runs only when the bulk test failed, so an eligible bulk selection keeps "Zmaž
                // nespárované".
                if (!BtnDeleteUnpairedEnabled)
                {
                    List<ViewFarmerXmlReportDetail> filtered2 = _checkedItemsList.Filter(
                                                                             f => f.reportDate.Date == DateTime.Now.Date)
                                                           .ToList();
                    // The three conditions together mean exactly one checked row, dated today by
                    // calendar day.
                    if (filtered2.Count > 0 && filtered2.Count == _checkedItemsList.Count && _checkedItemsList.Count == 1)
                    {
                        BtnDeleteUnpairedEnabled = true;
                        BtnDeleteUnpairedContent = "Zmaž";
                        BtnDeleteUnpairedVisibility = Visibility.Visible;
                    }
                    else
                    {
                        BtnDeleteUnpairedEnabled = false;
                        BtnDeleteUnpairedContent = "Zmaž nespárované";
                        BtnDeleteUnpairedVisibility = Visibility.Collapsed;
                    }
                }
            }
            else { BtnDeleteUnpairedVisibility = Visibility.Collapsed; }
        }
        /// <summary>
        /// Returns true when it cleared the selection and false when it added rows. It neither
        /// redraws nor re-evaluates the button. For example, with 4 eligible rows on the page and 2
        /// checked, it adds 2 and returns false; the next click sees 4 equal 4 and clears.
        /// </summary>
        public bool btnAllCheckedClick()
        {
            // Only rows that can be created or added to the register count. If the checked count
            // equals this page's eligible count, the click clears the selection; otherwise it
            // appends the eligible rows that are not checked yet.
            ObservableCollection<ViewFarmerXmlReportDetail> itemsToCompare = new ObservableCollection<ViewFarmerXmlReportDetail>(Reports.Filter(r => (r.enablecreate.HasValue && r.enablecreate.Value == true) || (r.enableReportToRegister.HasValue && r.enableReportToRegister.Value == true)).ToList());

            if (_checkedItemsList.Count == itemsToCompare.Count)
            {
                _checkedItemsList.Clear();
                return true;
            }
            // Duplicates are avoided by id here, while setIsSelected matches rows by reportCode.
            _checkedItemsList.AddRange(itemsToCompare.Where(i => !_checkedItemsList.Any(c => c.id == i.id)).ToList());
            return false;
        }

        public List<int> PageSizes
        {
            get
            {
                // A new list is built on each read, with the fixed size choices.
                return new List<int> { 5, 10, 15, 20, 50, 100 };
            }
        }
        public List<string> GetStatusyHlaseni()
        {
            List<String> lst = new List<string>();
            // Get data from database.

            winreg.Helpers.DAO.CRHZStatusyDAO crhzStatusy = new winreg.Helpers.DAO.CRHZStatusyDAO();
            // The statuses come from the dictionary's values in its enumeration order; the special
            // entry is always appended last.
            lst = crhzStatusy.getAllStatuses().Values.ToList();
            lst.Add("Pridaj do registra");
            return lst;
        }
        #endregion
        #region Zoznam hlaseni
        public void OnLoadingRowDetails(Object sender, DataGridRowDetailsEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "OnLoadingRowDetails()");

            DataGridRow gridRow = e.Row;
            ViewFarmerXmlReportDetail rowData = (ViewFarmerXmlReportDetail)e.Row.DataContext;
            int Id = rowData.id;
            bool? enablecreate = rowData.enablecreate;
            DateTime reportDate = rowData.reportDate;
            // Detail rows are fetched for the expanded row by its id and reportDate, and the
            // parent's enablecreate is copied onto each one.
            ObservableCollection<ReportOvDetailViewModel> detailData = _ReportDetailSource.GetCEHZReportRowsById(Id, reportDate);
            detailData.ForEach(x => x.enablecreate = enablecreate);
            // Expects the details element to be a Panel whose first child is a DataGrid; the casts
            // throw if the template differs.
            DataGrid gridDetail = (DataGrid)((Panel)e.DetailsElement).Children[0];
            gridDetail.ItemsSource = detailData;
        }

        #endregion
        #region CRHZ Report
        public ObservableCollection<ViewFarmerXmlReportDetail> LoadCRHZOvReportData()
        {
            ReportHeaderOvDAO crhzReport = new ReportHeaderOvDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> reportDetailsSource = new ObservableCollection<ViewFarmerXmlReportDetail>();
            // A new DAO is created on each call, and the empty collection above is replaced by the
            // DAO's result.
            reportDetailsSource = crhzReport.getAllFarmerXmlReportDetail();
            return reportDetailsSource;

        }
        public ObservableCollection<ViewFarmerXmlReportDetail> GetCRHZReportDataByUsneCislo(string usneCislo)
        {
            ReportHeaderOvDAO crhzReport = new ReportHeaderOvDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> reportDetailsSource = new ObservableCollection<ViewFarmerXmlReportDetail>();
            // Passes the animal number straight to the DAO query; GetReports calls this for any
            // non-null _usneCislo.
            reportDetailsSource = crhzReport.getAllFarmerXmlReportDetailByAnimalNr(usneCislo);
            return reportDetailsSource;

        }
        public ObservableCollection<ViewFarmerXmlReportDetail> GetCRHZReportBasedOnFilter(string usneCislo, string stavHlasenia, string sDatStart, string sDatEnd)
        {
            ReportHeaderOvDAO crhzReport = new ReportHeaderOvDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> reportDetailsSource = new ObservableCollection<ViewFarmerXmlReportDetail>();
            // The dates are passed as strings, and filtering happens in the DAO query, not in
            // memory.
            reportDetailsSource = crhzReport.getAllFarmerXmlReportDetailBasedOnFilter(usneCislo, stavHlasenia, sDatStart, sDatEnd);
            return reportDetailsSource;

        }
        #endregion
    }
}
