/*
 * Loads report headers from the local database, then filters, sorts and pages them for a data
 * grid, and tracks which rows the user has checked. It also drives a delete button that has two
 * modes. Every filter or page-size setter calls Refresh, which runs the first-page command, and
 * every paging command ends in the ten-argument GetReports. That method takes rows from the
 * database (or from the current page when asked to skip the call), sorts, applies the code, state
 * and date filters, and cuts out one page. Checked rows live in _checkedItemsList across pages and
 * are marked again by reportCode on each rebuild. checkButtinVisibility derives the delete
 * button's label, enabled state and visibility from them, DeleteUnpairedClick branches on that
 * label, and setFrameworkElement must be called before any dialog can be shown.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Input;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Services;
using System.Collections.ObjectModel;
using winreg.ViewModel;
using XAct;

namespace winreg.ViewModel
{

    public class ReportKyViewModel : ObservableObject
    {

        /// <summary>
        /// One-based current page; GetReports raises any value below 1 to 1 before storing it.
        /// </summary>
        private int _pageNumber;
        private int _pageCount;
        /// <summary>
        /// Default page size; it is one of the values offered by PageSizes.
        /// </summary>
        private int _pageSize = 15;
        private string _stavHlasenia;
        private string _kodHlasenia;
        private string _sortBy;
        private string _usneCislo;
        private DateTime? _datumOd;
        private DateTime? _datumDo;
        private ObservableCollection<ViewFarmerXmlReportDetail> _report = new ObservableCollection<ViewFarmerXmlReportDetail>();
        private DataGridSortDirection? _sortDirection;
        /// <summary>
        /// Checked rows kept across page changes and reloads; grid rows are matched to it by
        /// reportCode, so a freshly loaded object with the same code still shows as checked.
        /// </summary>
        public List<ViewFarmerXmlReportDetail> _checkedItemsList = new();
        public List<string> StatusyHlaseni;
        /// <summary>
        /// Owner passed to every modal dialog; it stays null until setFrameworkElement is called.
        /// </summary>
        private FrameworkElement frameworkElement;
        private ReportOvDetailViewModel _ReportDetailSource = new ReportOvDetailViewModel();
        private bool _btnDeleteUnpairedEnabled;
        private Microsoft.UI.Xaml.Visibility _btnDeleteUnpairedVisibility = Microsoft.UI.Xaml.Visibility.Collapsed;
        /// <summary>
        /// The label also acts as the mode switch: DeleteUnpairedClick compares
        /// BtnDeleteUnpairedContent against this exact text.
        /// </summary>
        private string _btnDeleteUnpairedContent = "Zmaž nespárované";
        private Microsoft.UI.Xaml.Visibility _btnMoveVisibility;

        public ReportKyViewModel()
        {
            try
            {
                        // The commands are created before Refresh runs, because Refresh executes
                        // NaplnPrvuStranu; running it earlier would hit a null command and end in
                        // the catch below.
                        NaplnPrvuStranu = new RelayCommand(() => GetReports(1, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                        PoslednaStrana = new RelayCommand(() => GetReports(_pageCount, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                        // On page 1 this asks for page 0, which GetReports clamps back to 1.
                        PredoslaStrana = new RelayCommand(() => GetReports(_pageNumber - 1, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                        // Clamped to _pageCount; with no rows _pageCount is 0, so page 0 is
                        // requested and GetReports raises it to 1.
                        DalsiaStrana = new RelayCommand(() => GetReports(Math.Min(_pageNumber + 1, _pageCount), _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                        ObnovStranu = new RelayCommand(() => GetReports(_pageNumber, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                        RefreshCommand = new RelayCommand(() => Refresh());
                        StatusyHlaseni = GetStatusyHlaseni();
                        DeleteUnpaired = new RelayCommand(() => DeleteUnpairedClick());
                        Refresh();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so any command not yet assigned stays
                // null.
                LogMessage.Instance.SaveLogMessage("Error", "SheepViewModel.constructor: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Handles both button modes, chosen by the current label: bulk local removal of old
        /// unpaired transfer reports, or deletion of a single report of today after a grid-card
        /// check with the server.
        /// </summary>
        private async void DeleteUnpairedClick()
        {
            LogMessage.Instance.SaveLogMessage("Info", "ReportKyViewModel.btnDeleteUnpaired_Click() - start", null);
            if (_checkedItemsList != null && _checkedItemsList.Count > 0)
            {
                if (BtnDeleteUnpairedContent == "Zmaž nespárované")
                {
                    // Cutoff is exactly 48 hours before now: at 12.05 10:00 a report from 10.05
                    // 09:00 qualifies, one from 10.05 11:00 does not.
                    var unpairedCheckDate = DateTime.Now.AddDays(-2);
                    var filtered = _checkedItemsList.Filter(f => f.reportState == "Nespárované" && f.reportType == "Doklad o premiestnení" && f.reportDate < unpairedCheckDate).ToList();
                    // Every checked row must qualify; if even one fails, the method ends without
                    // deleting or resetting anything.
                    if (filtered.Count == _checkedItemsList.Count)
                    {
                        bool bConfirmDelete = await ModalView.PromptDialogAsync(frameworkElement, string.Format("Zmazať zvolené záznamy ?"));
                        if (bConfirmDelete)
                        {
                            LogMessage.Instance.SaveLogMessage("Info", "ReportKyViewModel.btnDeleteUnpaired_Click() - delete reports count: " + filtered.Count.ToString(), null);
                            foreach (var item in filtered)
                            {
                                // A row without its own farm code falls back to the application's
                                // current farm code.
                                DelUnconfirmedDAO.create(item.id, string.IsNullOrEmpty(item.farmCode) ? AppDataDAO.Instance.farmCode : item.farmCode);
                            }
                        }

                        // Runs whether or not the user confirmed: the selection is cleared and
                        // filters are reset before a single reload.
                        BtnDeleteUnpairedEnabled = false;
                        _checkedItemsList.Clear();
                        // The backing fields are written directly so the five property setters do
                        // not each trigger a Refresh; usneCislo becomes an empty string, not null.
                        _kodHlasenia = _stavHlasenia = _usneCislo = "";
                        _datumOd = _datumDo = null;
                        Refresh();
                    }
                }
                else
                {
                    //potvrdzovaci dialog a metoda na zmazanie reportu
                    try
                    {
                        // Grid-card challenge; when no card is returned, no dialog appears and
                        // only the reset below runs.
                        FarmerGrid? gridCardRequest = ApiHelper.GetFarmerGrid();                       
                        if (gridCardRequest != null)
                        {
                            DialogDeleteCEHZReportHDResult bConfirmDelete = await ModalView.PromptDialogDeleteCEHZReportHD(frameworkElement, "Oznam:", "Zmazať CEHZ report a ponechať ako neodoslané, alebo zmazať aj z WINREG?");
                            // Cancel stops here; the other two results are told apart later when
                            // the local record is deleted.
                            if (bConfirmDelete != DialogDeleteCEHZReportHDResult.Cancel)
                            {
                                string? dialogResult = await ModalView.InputTextDialogAsync(frameworkElement, String.Format("Zadajte kód {0} na grid karte", gridCardRequest.position));
                                if (!string.IsNullOrEmpty(dialogResult))
                                {
                                    // Only the first checked row is sent; checkButtinVisibility
                                    // offers this mode only when exactly one row is checked.
                                    var requestID = _checkedItemsList[0].id;
                                    VerifyGridAndConfirmReport? verifyGridReport = ApiHelper.GetverifyGridAndDeleteReport(requestID.ToString(), dialogResult);
                                    // A null reply, a wrong grid value, or a non-empty message
                                    // list with no success text each show an error; otherwise the
                                    // report is deleted locally and kept as unsent when the dialog
                                    // returned Leave.
                                    if (verifyGridReport == null)
                                    {
                                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Odoslanie sa nepodarilo.", "OK");
                                    }
                                    else if (!verifyGridReport.correctGrid)
                                    {
                                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Nesprávna hodnota grid karty.", "OK");
                                    }
                                    else if (verifyGridReport.messages != null && verifyGridReport.messages.Count > 0 && verifyGridReport.messages.All(a => a.ToString() != "Hlásenie bolo úspešne vymazané"))
                                    {
                                        await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", string.Join(' ', verifyGridReport.messages), "OK");
                                    }
                                    else
                                    {
                                        //vymaž lokalne reporty
                                        ReportHeaderDAO.deleteReportById(_checkedItemsList[0].id, bConfirmDelete == DialogDeleteCEHZReportHDResult.Leave, "3");
                                        // The confirmation shows the report id and today's date in
                                        // dd.MM.yyyy form.
                                        await ModalView.MessageDialogAsync(frameworkElement, "Oznam:", string.Format("Zmazanie reportu {0} bolo úspešné, dňa {1}", _checkedItemsList[0].id.ToString(), DateTime.Now.ToString("dd.MM.yyyy")), "OK");
                                        LogMessage.Instance.SaveLogMessage("Info", "CEHZReport.btnDeleteUnpaired_Click() - delete reports count: " + _checkedItemsList.Count.ToString(), null);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures from the API or the dialogs are logged, and the reset below
                        // still runs.
                        LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.sendPigReport: " + ex.ToString(), ex.Message);
                    }

                    // After any outcome of this mode, the button returns to its disabled default
                    // label and the list is reloaded with filters cleared.
                    BtnDeleteUnpairedEnabled = false;
                    BtnDeleteUnpairedContent = "Zmaž nespárované";

                    _kodHlasenia = _stavHlasenia = _usneCislo = "";
                    _datumOd = _datumDo = null;
                    Refresh();
                }
            }
            else
            {
                // With nothing checked, the click is only logged.
                LogMessage.Instance.SaveLogMessage("Info", "CEHZReport.btnDeleteUnpaired_Click() - end no reports selected", null);
            }
        }

        public ICommand NaplnPrvuStranu { get; }
        public ICommand PredoslaStrana { get; }
        public ICommand DalsiaStrana { get; }
        public ICommand PoslednaStrana { get; }
        public ICommand RegCisloChanged { get; }
        public ICommand RefreshCommand { get; }
        public ICommand CheckboxCommandx { get; }
        public ICommand ObnovStranu { get; }
        public ICommand DeleteUnpaired { get; }

        #region Functions

        /// <summary>
        ///     Nacitanie reportov z databazy.
        /// </summary>
        /// <param name="pageIndex">cislo nacitavaneho riadku</param>
        /// <param name="pageSize">cislo stranky</param>
        /// <param name="usneCislo">filter usnecislo</param>
        /// <param name="stavHlasenia">filter stav hlasenia</param>
        /// <param name="datumOd"></param>
        /// <param name="datumDo"></param>
        /// <param name="orderBy">zoradenie podla</param>
        /// <param name="sortDirection"></param>
        private void GetReports(int pageIndex, int pageSize, string kodHlasenia, string usneCislo, string stavHlasenia, DateTime? datumOd,
                DateTime? datumDo, string orderBy, DataGridSortDirection? sortDirection)
        {
            // A normal call always reloads from the database.
            GetReports(pageIndex, pageSize, kodHlasenia, usneCislo, stavHlasenia, datumOd, datumDo, orderBy, sortDirection, false);
        }
        private void GetReports(int pageIndex, int pageSize, string kodHlasenia, string usneCislo, string stavHlasenia, DateTime? datumOd,
                DateTime? datumDo, string orderBy, DataGridSortDirection? sortDirection, bool bSkipDbCall)
        {

            ObservableCollection<ViewFarmerXmlReportDetail> listOfReports = new ObservableCollection<ViewFarmerXmlReportDetail>();
            // Skip mode reuses the rows already shown and applies the filters to them again.
            // PageCount and paging are left unchanged, which is enough to redraw check marks.
            if (bSkipDbCall)
            {
                listOfReports = Reports;
            }
            else if (usneCislo != null)
            {
                listOfReports = GetCRHZReportDataByUsneCislo(usneCislo);
            }
            else
            {
                listOfReports = LoadCRHZOvReportData();
            }

            if (orderBy != null)
            {
                // orderBy must name a public property of ViewFarmerXmlReportDetail; otherwise
                // GetProperty returns null and the GetValue call inside the sort throws.
                System.Reflection.PropertyInfo? pi = typeof(ViewFarmerXmlReportDetail).GetProperty(orderBy);
                // A missing or Descending direction sorts ascending and records Ascending, so
                // passing back the recorded direction flips the order on the next call.
                if (!sortDirection.HasValue || sortDirection == DataGridSortDirection.Descending)
                {
                    listOfReports = new ObservableCollection<ViewFarmerXmlReportDetail>(listOfReports.OrderBy(x => pi.GetValue(x, null))
                                                         .ToList());
                    _sortDirection = DataGridSortDirection.Ascending;
                }
                else
                {
                    listOfReports = new ObservableCollection<ViewFarmerXmlReportDetail>(listOfReports.OrderByDescending(x => pi.GetValue(x, null))
                                                         .ToList());
                    _sortDirection = DataGridSortDirection.Descending;
                }
            }

            // Case-sensitive substring match on reportCode.
            if (kodHlasenia != null && !kodHlasenia.IsNullOrEmpty())
            {
                listOfReports = new ObservableCollection<ViewFarmerXmlReportDetail>(listOfReports.Where(a => a.reportCode.Contains(kodHlasenia)).ToList());
            }

            if (stavHlasenia != null)
            {
                // A pseudo-status added by GetStatusyHlaseni that selects rows by
                // enableReportToRegister instead of by text.
                if (stavHlasenia == "Pridaj do registra")
                {
                    listOfReports = new ObservableCollection<ViewFarmerXmlReportDetail>(listOfReports.Where(a => a.enableReportToRegister == true).ToList());
                }
                else
                {
                    // Substring match; an empty stavHlasenia keeps every row whose reportState is
                    // non-null.
                    listOfReports = new ObservableCollection<ViewFarmerXmlReportDetail>(listOfReports.Where(a => a.reportState.Contains(stavHlasenia)).ToList());
                }
            }

            if (datumOd.HasValue)
            {
                // The date range is inclusive at both ends, so reports from the datumDo day are
                // kept.
                listOfReports = new ObservableCollection<ViewFarmerXmlReportDetail>(listOfReports.Where(a => a.reportDate >= datumOd).ToList());
            }

            if (datumDo.HasValue)
            {
                // Compares calendar dates only: with datumDo 10.03 08:00, a report from 10.03
                // 23:59 is kept.
                listOfReports = new ObservableCollection<ViewFarmerXmlReportDetail>(listOfReports.Where(a => a.reportDate.Date <= datumDo.Value.Date).ToList());
            }

            // Counted after filtering and before paging, so PageCount reflects the filtered set.
            long reportsCount = listOfReports.Count();

            if (pageIndex < 1) pageIndex = 1;
            PageNumber = pageIndex;
            if (!bSkipDbCall)
            {
                // Example: 31 rows at page size 15 give 3 pages; page 3 skips 30 rows and takes
                // the 1 left.
                PageCount = (int)Math.Ceiling(reportsCount / (double)pageSize);
                listOfReports = new ObservableCollection<ViewFarmerXmlReportDetail>(listOfReports.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList());
            }

            Reports = new ObservableCollection<ViewFarmerXmlReportDetail>(listOfReports);
            // Check marks are reapplied to the new rows, because the rows are new objects or were
            // reset.
            this.Reports = setIsSelected(this.Reports);
        }

        private ObservableCollection<ViewFarmerXmlReportDetail> setIsSelected(ObservableCollection<ViewFarmerXmlReportDetail> reports)
        {
            // First clears every mark, so a row removed from the selection shows as unchecked.
            reports.ForEach(a => a.IsChecked = false);
            List<string> slist = _checkedItemsList.Select(s => s.reportCode).ToList();
            ObservableCollection<ViewFarmerXmlReportDetail> checkedRecords = new ObservableCollection<ViewFarmerXmlReportDetail>(reports.Filter(s => slist.Contains(s.reportCode)).ToList());
            // All is used only for its side effect: each assignment yields true, so iteration
            // never stops early and every matching row gets marked.
            checkedRecords.All(a => a.IsChecked = true);
            return reports;
        }

        /// <summary>
        /// Marks a row checked when some checked item equals it on every property except IsChecked.
        /// It changes the given collection in place, returns it, and, unlike setIsSelected, never
        /// clears existing marks.
        /// </summary>
        private ObservableCollection<ViewFarmerXmlReportDetail> markChecked(ObservableCollection<ViewFarmerXmlReportDetail> reports)
        {
            ObservableCollection<ViewFarmerXmlReportDetail> newCollection = new();
            PropertyInfo[] properties = typeof(ViewFarmerXmlReportDetail).GetProperties();

            foreach (var item in reports)
            {
                ViewFarmerXmlReportDetail? _bItemToCheck = _checkedItemsList.FirstOrDefault(checkedItem => properties.All(f => f.Name == "IsChecked" || Equals(f.GetValue(checkedItem), f.GetValue(item)))
                );
                if (_bItemToCheck != null) { item.IsChecked = true; }
            }

            return reports;
        }

        /// <summary>
        /// Must be called before any delete dialog, since every ModalView call receives this
        /// element.
        /// </summary>
        public void setFrameworkElement(FrameworkElement _frameworkElement)
        {
            frameworkElement = _frameworkElement;
        }

        public int PageNumber
        {
            get => _pageNumber;
            set => SetProperty(ref _pageNumber, value);
        }

        /// <summary>
        /// Each filter setter reloads from the database and returns to page 1.
        /// </summary>
        public string StavHlasenia
        {
            get => _stavHlasenia;
            set
            {
                SetProperty(ref _stavHlasenia, value);
                Refresh();
            }
        }

        public string UsneCislo
        {
            get => _usneCislo;
            set
            {
                SetProperty(ref _usneCislo, value);
                Refresh();
            }
        }

        public DateTime? DatumOd
        {
            get => _datumOd;
            set
            {
                SetProperty(ref _datumOd, value);
                Refresh();
            }
        }

        public DateTime? DatumDo
        {
            get => _datumDo;
            set
            {
                SetProperty(ref _datumDo, value);
                Refresh();
            }
        }
        public string KodHlasenia
        {
            get => _kodHlasenia;
            set
            {
                SetProperty(ref _kodHlasenia, value);
                Refresh();
            }
        }


        public int PageCount
        {
            get => _pageCount;
            private set => SetProperty(ref _pageCount, value);
        }

        /// <summary>
        /// Changing the size reloads page 1, so PageCount is computed again for the new size.
        /// </summary>
        public int PageSize
        {
            get => _pageSize;
            set
            {
                SetProperty(ref _pageSize, value);
                Refresh();
            }
        }

        public Microsoft.UI.Xaml.Visibility BtnDeleteUnpairedVisibility
        {
            get => _btnDeleteUnpairedVisibility;
            set => SetProperty(ref _btnDeleteUnpairedVisibility, value);
        }

        public bool BtnDeleteUnpairedEnabled
        {
            get => _btnDeleteUnpairedEnabled;
            set => SetProperty(ref _btnDeleteUnpairedEnabled, value);
        }

        public string BtnDeleteUnpairedContent
        {
            get => _btnDeleteUnpairedContent;
            set => SetProperty(ref _btnDeleteUnpairedContent, value);
        }

        /// <summary>
        /// The collection is replaced as a whole rather than edited, so SetProperty raises the
        /// change that rebinds the grid.
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> Reports
        {
            get => _report;
            private set => SetProperty(ref _report, value);
        }

        /// <summary>
        ///     Aktualizacia reportov
        /// </summary>
        public void Refresh()
        {
            // The first-page command passes page 1 itself; GetReports then sets PageNumber through
            // the property so the change is announced.
            _pageNumber = 1; //vzdy nastav prvu stranu v disp. Reports
            NaplnPrvuStranu.Execute(null);
        }

        /// <summary>
        ///     Aktualizacia reportov
        /// </summary>
        public void RefreshPage()
        {
            // Reloads the current page with the current filters and sort.
            ObnovStranu.Execute(null);
        }

        /// <summary>
        /// The setter assigns the field without raising a change notification.
        /// </summary>
        public Microsoft.UI.Xaml.Visibility BtnMoveVisibility { get => _btnMoveVisibility; private set => _btnMoveVisibility = value; }

        /// <summary>
        /// Called when a row is checked; it updates the delete button, then redraws the current
        /// page without a database call so the mark shows.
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
            // Drops every entry with the unchecked row's reportCode and replaces the list with a
            // new instance.
            var chk = _checkedItemsList.ToList().Filter(f => f.reportCode != report.reportCode && f.statusName == f.statusName).ToList();
            if (chk.Count < 1) { BtnMoveVisibility = Microsoft.UI.Xaml.Visibility.Collapsed; }_checkedItemsList = chk;
            checkButtinVisibility();
            GetReports(_pageNumber, _pageSize, _kodHlasenia, _usneCislo, _stavHlasenia, _datumOd, _datumDo, _sortBy, null, true);
        }

        /// <summary>
        /// Decides the delete button state from the checked rows. Unpaired-delete mode needs all of
        /// them to be unpaired transfer reports older than 48 hours; otherwise single-delete mode
        /// needs exactly one row, dated today.
        /// </summary>
        private void checkButtinVisibility()
        {
            if (_checkedItemsList != null && _checkedItemsList.Count > 0)
            {
                // Same cutoff and conditions as in DeleteUnpairedClick, so the label offered and
                // the action taken agree.
                var unpairedCheckDate = DateTime.Now.AddDays(-2);
                var filtered = _checkedItemsList.Filter(f => f.reportState == "Nespárované" && f.reportType == "Doklad o premiestnení" && f.reportDate < unpairedCheckDate).ToList();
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

                if (!BtnDeleteUnpairedEnabled)
                {
                    //je povolene mazat iba reporty do dnesneho dna
                    List<ViewFarmerXmlReportDetail> actualDate = _checkedItemsList.Filter(f => f.reportDate.Date == DateTime.Now.Date).ToList();
                    // Example: one checked row dated today enables "Zmaž"; two rows dated today,
                    // or one from yesterday, hide the button.
                    if (actualDate.Count == _checkedItemsList.Count && _checkedItemsList.Count == 1) //mozem zmazat iba po 1 reporte aj s CEHZ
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
            else
            {
                // With nothing checked, only visibility changes; the enabled flag and label keep
                // their last values.
                BtnDeleteUnpairedVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This acts as a toggle. If the checked count equals the number of selectable rows on the
        /// current page, all checks are cleared and the method returns true. Otherwise those rows
        /// are appended and it returns false. Only the counts are compared, not the items, and
        /// rows already checked are not appended again.
        /// </summary>
        public bool btnAllCheckedClick()
        {
            // Selectable rows are those on the current page with enablecreate or
            // enableReportToRegister set.
            var all = new ObservableCollection<ViewFarmerXmlReportDetail>(Reports.Filter(r => r.enablecreate == true || r.enableReportToRegister == true).ToList());
            if (_checkedItemsList.Count == all.Count)
            {
                _checkedItemsList.Clear();
                return true;
            }
            // Rows whose reportCode is already in the list are skipped, so a row is never added
            // twice here.
            _checkedItemsList.AddRange(all.Where(a => !_checkedItemsList.Any(c => c.reportCode == a.reportCode)).ToList());
            return false;
        }

        /// <summary>
        /// A new list is built on every read.
        /// </summary>
        public List<int> PageSizes => new List<int> { 5, 10, 15, 20, 50, 100 };

        public List<string> GetStatusyHlaseni()
        {
            List<string> statuses = new List<string>();

            CRHZStatusyDAO statusyTable = new CRHZStatusyDAO();
            // Uses the dictionary values, in the dictionary's enumeration order.
            statuses = statusyTable.getAllStatuses().Values.ToList<string>();
            // Appended last so the filter choices include the pseudo-status that GetReports
            // handles specially.
            statuses.Add("Pridaj do registra");
            return statuses;
        }

        /// <summary>
        ///     Funkcia sa spusta po nacitani zaznamu v datagride.
        /// </summary>
        public void OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "OnLoadingRowDetails()", null);
            DataGridRow dgr = e.Row;
            // The row's DataContext must be a ViewFarmerXmlReportDetail, or the cast throws.
            ViewFarmerXmlReportDetail data = (ViewFarmerXmlReportDetail)e.Row.DataContext;
            var id = data.id;
            var enablecreate = data.enablecreate;
            var reportDate = data.reportDate;


            // Detail rows are loaded by header id and reportDate.
            ObservableCollection<ReportOvDetailViewModel> detail = _ReportDetailSource.GetKyCEHZReportRowsById(id, reportDate);
            // Copies the header's enablecreate flag onto each detail row.
            detail.ForEach(x => x.enablecreate = enablecreate);
            // Expects the details template root to be a Panel whose first child is a DataGrid;
            // another layout makes these casts throw.
            var gridPig = ((DataGrid)((Microsoft.UI.Xaml.Controls.Panel)e.DetailsElement).Children[0]);
            gridPig.ItemsSource = detail;
        }

        public ObservableCollection<ViewFarmerXmlReportDetail> LoadCRHZOvReportData()

        {//ziskanie hlavicky a vsetkych reportov z db do ObservableCollection 
            // Loads every KY header without database-side filtering; GetReports filters the rows
            // in memory.
            winreg.Helpers.DAO.ReportHeaderOvDAO a = new winreg.Helpers.DAO.ReportHeaderOvDAO();

            ObservableCollection<ViewFarmerXmlReportDetail> hlavickaReportu = new ObservableCollection<ViewFarmerXmlReportDetail>();
            hlavickaReportu = a.getAllFarmerXmlReportDetail_KY();
            return hlavickaReportu;
        }

        public ObservableCollection<ViewFarmerXmlReportDetail> GetCRHZReportDataByUsneCislo(string usneCislo)
        {
            winreg.Helpers.DAO.ReportHeaderOvDAO reportHeaderOvDAO = new winreg.Helpers.DAO.ReportHeaderOvDAO();

            ObservableCollection<ViewFarmerXmlReportDetail> ReportHeaders = new ObservableCollection<ViewFarmerXmlReportDetail>();
            // Unlike LoadCRHZOvReportData, the selection by usneCislo happens in the DAO query.
            ReportHeaders = reportHeaderOvDAO.getAllFarmerXmlReportDetailByAnimalNr_KY(usneCislo);
            return ReportHeaders;
        }

        #endregion
    }

}
