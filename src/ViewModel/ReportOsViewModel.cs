/*
 * Shows farmer XML reports in a filtered, sorted and paged grid, and lets the user delete one
 * report after a grid-card check. Every page load goes through GetReports. It reloads all reports
 * from ReportHeaderOsDAO, sorts and filters them in memory, and puts one page into Reports. The
 * paging commands built in the constructor pass the current filter fields to GetReports. Setting a
 * filter property or PageSize calls Refresh, which reloads from page 1. Row selection lives in
 * _checkedItemsList across page loads; addCheckedMain, removeCheckedMain and btnAllCheckedClick
 * change it, and showButtonVisibility derives BtnDeleteVisibility from it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Windows.Input;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using XAct;
using System.Collections.ObjectModel;
using CommunityToolkit.WinUI.UI.Controls;
using winreg.Services;
using System.Reflection;
namespace winreg.ViewModel
{
    /// <summary>
    /// Derives from ObservableObject, so SetProperty raises change notifications for bound
    /// properties. BtnMoveVisibility has a plain setter and raises none.
    /// </summary>
    internal class ReportOsViewModel : ObservableObject
    {
        /// <summary>
        /// 1-based after GetReports runs. Refresh sets it to 0 just before reloading, and
        /// GetReports lifts that to 1.
        /// </summary>
        private int _pageNumber;
        /// <summary>
        /// Ceiling of the filtered count divided by the page size. With 31 matches and page size 15
        /// it is 3; with no matches it is 0.
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// Filter fields read by every paging command, where null means no filter. The public
        /// properties reload on change, while DeleteReportClick writes these fields directly.
        /// </summary>
        private string _stavHlasenia;
        private string _kodHlasenia;
        private string _sortBy;
        private DateTime? _datumOd;
        private DateTime? _datumDo;
        /// <summary>
        /// Written by GetReports after a sort to record the order it just applied.
        /// </summary>
        private DataGridSortDirection? _sortDirection;
        /// <summary>
        /// Filled once in the constructor; it ends with the extra entry that GetReports matches on
        /// enableReportToRegister.
        /// </summary>
        public List<string> StatusyHlaseni;
        /// <summary>
        /// Passed as the owner to every ModalView dialog in DeleteReportClick; it holds whatever
        /// setFrameworkElement last stored.
        /// </summary>
        private FrameworkElement frameworkElement;
        public void setFrameworkElement(FrameworkElement _frameworkElement)
        {
            frameworkElement = _frameworkElement;
        }
        /// <summary>
        /// Backs Reports. GetReports assigns a new collection on each load rather than editing this
        /// one, so bindings see a Reports change.
        /// </summary>
        private ObservableCollection<ViewFarmerXmlReportDetail> _report = new ObservableCollection<ViewFarmerXmlReportDetail>();
        /// <summary>
        /// Defaults to 15, one of the PageSizes choices.
        /// </summary>
        private int _pageSize = 15;
        /// <summary>
        /// Selected rows, kept across page loads and filter changes. removeCheckedMain replaces the
        /// whole list rather than editing it.
        /// </summary>
        public  List<ViewFarmerXmlReportDetail> _checkedItemsList = new List<ViewFarmerXmlReportDetail>();
        /// <summary>
        /// Supplies the detail rows for expanded grid rows in OnLoadingRowDetails.
        /// </summary>
        private ReportOsDetailViewModel _ReportDetailSource = new ReportOsDetailViewModel();
        /// <summary>
        /// Starts hidden until showButtonVisibility finds exactly one checked report dated today.
        /// </summary>
        private Microsoft.UI.Xaml.Visibility _btnDeleteVisibility = Visibility.Collapsed;

        public ReportOsViewModel()
        {
            try
            {
                // The lambdas capture the fields, not their values, so each command uses the
                // filters current when it runs. On page 1, PredoslaStrana passes 0, and GetReports
                // raises that to 1. DalsiaStrana caps at _pageCount; with no matches it passes 0,
                // which also becomes 1. No command passes a sort direction, so a set _sortBy
                // always sorts ascending.
                NaplnPrvuStranu = new RelayCommand(() => GetReports(1, _pageSize, _kodHlasenia, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                //Načíta hlásenie z posledej strany tabulky
                PoslednaStrana = new RelayCommand(() => GetReports(_pageCount, _pageSize, _kodHlasenia, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                //Načíta hlásenie zo strany pred aktuálnou
                PredoslaStrana = new RelayCommand(() => GetReports(_pageNumber - 1, _pageSize, _kodHlasenia, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                //Načíta hlásenie zo strany za aktuálnou
                DalsiaStrana = new RelayCommand(() => GetReports(Math.Min(_pageNumber + 1, _pageCount), _pageSize, _kodHlasenia, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                //obnoví aktualnu stranu
                ObnovStranu = new RelayCommand(() => GetReports(_pageNumber, _pageSize, _kodHlasenia, _stavHlasenia, _datumOd, _datumDo, _sortBy, null));
                //refresh data
                RefreshCommand = new RelayCommand(() => Refresh());
                // Bound to the delete button, which showButtonVisibility shows only for a single
                // checked report.
                DeleteReport = new RelayCommand(() => DeleteReportClick());
                StatusyHlaseni = GetStatusyHlaseni();
                // All filter fields start null at this point, so the first page is unfiltered.
                Refresh();
            }
            catch (Exception es)
            {
                // A failure while building commands or loading the first page is logged and
                // swallowed, so construction itself does not throw.
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalViewModel.constructor: " + es.ToString(), es.Message);
            }
        }
        /// <summary>
        /// Runs fire-and-forget from the DeleteReport command. Only the first checked report is
        /// deleted. Any exit from the try block, including the early returns, passes through
        /// finally, which clears filters and selection and reloads page 1.
        /// </summary>
        private async void DeleteReportClick()
        {
            LogMessage.Instance.SaveLogMessage("Info", "PigAnimalViewModel.btnDeleteUnpaired_Click() - start");
            // With nothing checked, only the end log entry is written.
            if ( _checkedItemsList != null && _checkedItemsList.Count > 0)
            {
                try
                {
                    // The returned request names the grid-card position the user must read. If it
                    // is null, no dialog appears and control goes straight to finally.
                    var gridCardRequest = ApiHelper.GetFarmerGrid();
                    if (gridCardRequest!=null)
                    {
                        // Cancel stops here. The other choice is passed later to deleteReportById,
                        // deciding whether the local row is kept as unsent (Leave) or removed.
                        var bConfirmDelete = await ModalView.PromptDialogDeleteCEHZReportHD(frameworkElement, "Oznam:", "Zmazať CEHZ report a ponechať ako neodoslané, alebo zmazať aj z WINREG?");
                        if (bConfirmDelete == DialogDeleteCEHZReportHDResult.Cancel) return;
                        var inputGridCardResult= await ModalView.InputTextDialogAsync(frameworkElement, $"Zadajte kód {gridCardRequest.position} na grid karte");
                        var text = inputGridCardResult;
                        // An empty answer ends without calling the API.
                        if (!string.IsNullOrEmpty(text))
                        {
                            // Sends the first checked report's id with the entered code. The API
                            // checks the code and deletes the report on its side.
                            var result = ApiHelper.GetverifyGridAndDeleteReport(_checkedItemsList[0].id.ToString(), text);
                            // A null response means the call failed, and nothing is deleted
                            // locally.
                            if (result == null)
                            {
                                await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Odoslanie sa nepodarilo.", "OK");
                                return;
                            }
                            // A wrong grid code stops before any local change.
                            if (!result.correctGrid)
                            {
                                await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Nesprávna hodnota grid karty.", "OK");
                                return;
                            }
                            // If messages exist and none equals the exact success text, they are
                            // joined and shown as an error. A null or empty list counts as
                            // success, and the local delete runs.
                            if (result.messages!=null && result.messages.Count>0)
                            {
                                 bool bCancel = result.messages.All(a => a.ToString() != "Hlásenie bolo úspešne vymazané");

                                if (bCancel)
                                {
                                    await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", string.Join(' ', result.messages), "OK");
                                    return;
                                }
                            }
                            //mysql update
                            ReportHeaderDAO.deleteReportById(_checkedItemsList[0].id, bConfirmDelete == DialogDeleteCEHZReportHDResult.Leave, "3");
                            // The local delete has already run when this confirmation shows the id
                            // and today's date.
                            await ModalView.MessageDialogAsync(frameworkElement, "Oznam:", $"Zmazanie reportu {_checkedItemsList[0].id.ToString()} bolo úspešné, dňa {DateTime.Now.ToString("dd.MM.yyyy")}", "OK");
                            LogMessage.Instance.SaveLogMessage("Info", "CEHZReport.btnDeleteUnpaired_Click() - delete reports count: " + _checkedItemsList.Count.ToString());
                        }
                    }
                }
                catch (Exception es)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZViewModel.sendPigReport: " + es.ToString(), es.Message);
                }
                finally
                {
                    // Writes the fields, not the properties, so the setters' Refresh calls do not
                    // fire; the single Refresh below reloads once.
                    _kodHlasenia = _stavHlasenia = "";//reset search criteria
                    _datumDo= _datumOd = null;
                    // Clearing the selection first makes showButtonVisibility hide the delete
                    // button.
                    _checkedItemsList.Clear();
                    showButtonVisibility();
                    Refresh();
                }

            }
            else
            {
                // Reached when the button was pressed with no checked rows.
                LogMessage.Instance.SaveLogMessage("Info", "CEHZReport.btnDeleteUnpaired_Click() - end no reports selected");
            }

        }
       
        /// <summary>
        /// Loads page 1 with the current filters; Refresh executes it.
        /// </summary>
        public ICommand NaplnPrvuStranu { get; }
        /// <summary>
        /// Načíta hlásenie zo strany pred aktuálnou
        /// </summary>
        public ICommand PredoslaStrana { get; }
        /// <summary>
        /// Načíta hlásenie zo strany za aktuálnou
        /// </summary>
        public ICommand DalsiaStrana { get; }
        /// <summary>
        /// Načíta hlásenie z posledej strany tabulky
        /// </summary>
        public ICommand PoslednaStrana { get; }
        /// <summary>
        /// Načíta hlásenie pri zmene
        /// </summary>
        public ICommand RegCisloChanged { get; }
        /// <summary>
        /// refresh data
        /// </summary>
        public ICommand RefreshCommand { get; }
        /// <summary>
        /// provede aktualizaci picker vyberu dat
        /// </summary>
        public ICommand CheckboxCommandx { get; }
        /// <summary>
        /// obnoví aktuální stránku
        /// </summary>
        public ICommand ObnovStranu { get; }
        /// <summary>
        /// Runs DeleteReportClick.
        /// </summary>
        public ICommand DeleteReport { get; }
       


        /// <summary>
        /// Builds a page from scratch: load all, sort, filter, count, slice, then re-mark checked
        /// rows. Sorting comes first, and Where keeps that order. Example: 31 matches, page size
        /// 15, pageIndex 3 gives PageCount 3, Skip 30 and Take 15, leaving 1 row.
        /// </summary>
        private void GetReports(int pageIndex, int pageSize, string? kodHlasenia = null, string stavHlasenia = null, DateTime? datumOd = null, DateTime? datumDo = null, string orderBy=null, DataGridSortDirection? sortDirection=null)
        {
            
            // Each page change reloads the full report set from the DAO.
            ObservableCollection<ViewFarmerXmlReportDetail> _result = LoadCRHZOsReportData();
           
            if (orderBy != null)
            {
                 // orderBy must name a public property of ViewFarmerXmlReportDetail, since the
                 // value is read by reflection.
                 PropertyInfo pi = typeof(ViewFarmerXmlReportDetail).GetProperty(orderBy);
                 // A missing or Descending direction sorts ascending and stores Ascending; an
                 // Ascending direction sorts descending and stores Descending.
                 if (!sortDirection.HasValue || sortDirection == DataGridSortDirection.Descending)
                 {
                    _result = new ObservableCollection<ViewFarmerXmlReportDetail>( _result.OrderBy(x => pi.GetValue(x, null))
                                  .ToList());
                     _sortDirection = DataGridSortDirection.Ascending;
                 }else
                 {
                        _result = new ObservableCollection<ViewFarmerXmlReportDetail>(_result.OrderByDescending(x => pi.GetValue(x, null))
                                  .ToList());
                        _sortDirection = DataGridSortDirection.Descending;
                 }
            }
            
            
            // Case-sensitive substring match on reportCode.
            if (kodHlasenia != null)
            {
                _result = new ObservableCollection<ViewFarmerXmlReportDetail>(_result.Where(
                    a => (a.reportCode).Contains(kodHlasenia)).ToList());
            }
            if (stavHlasenia!=null)
            {
                // The extra status entry matches rows with enableReportToRegister true. Any other
                // status matches as a substring of statusName.
                if (stavHlasenia== "Pridaj do registra")
                {
                    _result = new ObservableCollection<ViewFarmerXmlReportDetail>(_result.Where(a => a.enableReportToRegister == true).ToList()); 
                }else
                _result = new ObservableCollection<ViewFarmerXmlReportDetail>(_result.Where(a=>a.statusName.Contains(stavHlasenia)).ToList());
            }
            // Compares full DateTime values, time included. A report at 08:00 passes when datumOd
            // is midnight of that day.
            if (datumOd.HasValue)
            {
                _result = new ObservableCollection<ViewFarmerXmlReportDetail>(_result.Where(a => a.reportDate >= datumOd).ToList());
            }
            if (datumDo.HasValue)
            {
                // The upper bound is inclusive, like datumOd. With datumDo at midnight on a day,
                // reports from that day are kept.
                _result = new ObservableCollection<ViewFarmerXmlReportDetail>(_result.Where(a => a.reportDate.Date <= datumDo.Value.Date).ToList());
            }

            // Counted after all filters, so PageCount reflects the filtered set.
            int totalRecordCount = _result.Count();
            // Only the lower bound is clamped. A pageIndex above PageCount yields an empty page
            // while PageNumber still shows it.
            if (pageIndex < 1) pageIndex = 1;
            PageNumber = pageIndex;
            // The double division makes Ceiling round up a partial page: 16 rows at size 15 give 2
            // pages.
            PageCount = (int)Math.Ceiling((double)totalRecordCount / (double)pageSize);
            // Skip uses (pageIndex - 1) * pageSize, so pages are numbered from 1 and page 1
            // starts at offset 0.
            _result = new ObservableCollection<ViewFarmerXmlReportDetail>(_result.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList());
            // Sets IsChecked on this page's rows that match a selected row.
            if (_checkedItemsList != null && _checkedItemsList.Count>0)
            {
              _result = markChecked(_result);
            }
            // A new collection is assigned so the Reports setter raises a change.
            Reports = new ObservableCollection<ViewFarmerXmlReportDetail>(_result);
        }

        /// <summary>
        //Zmení stav tlačítka odstránenia.
        /// </summary>
        public Microsoft.UI.Xaml.Visibility BtnDeleteVisibility
        {
            get { return _btnDeleteVisibility; }
            // Set only by showButtonVisibility in this class.
            set { SetProperty(ref _btnDeleteVisibility, value); }
        }

        /// <summary>
        /// A page row counts as checked when a selected row has equal values in every public
        /// property except IsChecked. Values are compared with Equals; two nulls are equal, one
        /// null is not. Rows are flagged in place, and the same collection passed in is returned.
        /// </summary>
        private ObservableCollection<ViewFarmerXmlReportDetail> markChecked(ObservableCollection<ViewFarmerXmlReportDetail> reports)
        {
            ObservableCollection<ViewFarmerXmlReportDetail> _result=new ObservableCollection<ViewFarmerXmlReportDetail>();
            // The property list is fetched once per call and reused for every row pair.
            var properties = typeof(ViewFarmerXmlReportDetail).GetProperties();
            foreach (var report in reports)
            {
                var foundObject = _checkedItemsList.FirstOrDefault(item =>
                        properties.All(property => {

                            if(property.Name!="IsChecked") { 
                                var valuePart1 = property.GetValue(item);
                                var valuePart2 = property.GetValue(report);
                                if (valuePart1 == null || valuePart2 == null)
                                    return valuePart1 == valuePart2; // one of them is null, so we can't invoke the Equals method, but we can make sure the other one is not null too...                          
                                return valuePart1.Equals(valuePart2);

                            }
                            return true;
                        })
                       );
                if (foundObject!=null)
                {
                    report.IsChecked = true;
                }
            }
            return reports;
        }
        /// <summary>
        /// Ulož aktuální stranu tabulky - Pro informaci
        /// </summary>
        public int PageNumber
        {
            get { return _pageNumber; }
            // Set by GetReports after clamping, so it always reflects the page actually shown.
            set { SetProperty(ref _pageNumber, value); }
        }
        /// <summary>
        /// Uloží stav hlášení - Pro informaci
        /// </summary>
        public string StavHlasenia
        {
            get { return _stavHlasenia; }
            // Each filter setter stores the value, then reloads from page 1, so changing any
            // filter resets paging.
            set { SetProperty(ref _stavHlasenia, value);
                Refresh(); }
        }
        /// <summary>
        /// Uloží Datum od - Pro informaci
        /// </summary>
        public DateTime? DatumOd
        {
            get { return _datumOd; }
            // GetReports compares this value with its time part.
            set { SetProperty(ref _datumOd, value);
                Refresh(); }
        }
        /// <summary>
        /// Uloží Datum do - Pro informaci
        /// </summary>
        public DateTime? DatumDo
        {
            get { return _datumDo; }
            // GetReports compares by date only, so a time part here is ignored and the whole end
            // day is kept.
            set { SetProperty(ref _datumDo, value);
                Refresh(); }
        }
        /// <summary>
        /// Uloží Kod hlášení - Pro informaci
        /// </summary>
        public string KodHlasenia
        {
            get { return _kodHlasenia; }
            // GetReports matches this as a substring of reportCode.
            set { SetProperty(ref _kodHlasenia, value);
                Refresh(); }
        }
        /// <summary>
        /// Uloží celkový počet stran - Pro informaci
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            // Only GetReports computes it.
            private set { SetProperty(ref _pageCount, value); }
        }

        /// <summary>
        /// Uloží počet zvířat na stranu - Pro informaci
        /// </summary>
        public int PageSize
        {
            get { return _pageSize; }
            // Reloading from page 1 recomputes PageCount for the new size.
            set { SetProperty(ref _pageSize, value);
                Refresh(); }
        }

        /// <summary>
        /// Uloží došlý načtený rozsah
        /// </summary>
        public ObservableCollection<ViewFarmerXmlReportDetail> Reports
        {
            get { return _report; }
            private set
            {
                // Replaced whole on every load; never edited item by item here.
                SetProperty(ref _report, value);
            }
        }
        /// <summary>
        /// Načte reportování zvířat z databáze
        /// </summary>
        public void Refresh()
        {
            
              // The field is set directly so no PageNumber change is raised here. GetReports then
              // sets PageNumber to 1.
              _pageNumber = 0; //jindy 0 first page
               // Runs the first-page command with the current filter fields.
               NaplnPrvuStranu.Execute(null);
        }


        public void RefreshPage()
        {
            // Reloads the current page with the current filters, keeping the page number.
            ObnovStranu.Execute(null);
        }
        /// <summary>
        /// Tracks whether any row is selected; set by addCheckedMain and removeCheckedMain.
        /// </summary>
        private Visibility _btnMoveVisibility ;
        /// <summary>
        //Store the last button visibility state.
        /// </summary>
        public Microsoft.UI.Xaml.Visibility BtnMoveVisibility
        {
            get { return _btnMoveVisibility; }
            // Plain assignment, so bound views are not notified of changes.
            private set { _btnMoveVisibility = value; }
        }

        /// <summary>
        /// Appends without a duplicate check. A row added twice counts twice, and the count of 2
        /// then hides the delete button.
        /// </summary>
        public void addCheckedMain(ViewFarmerXmlReportDetail report)
        {
            BtnMoveVisibility = Visibility.Visible;
            _checkedItemsList.Add(report);
            showButtonVisibility();
        }
        private void showButtonVisibility()
        {
            if (_checkedItemsList != null && _checkedItemsList.Count > 0)
            {
                // Delete is offered only when exactly one report is checked and its reportDate is
                // today's local date. Two checked reports, or one from yesterday, hide it.
                var newFilterItems = _checkedItemsList.ToList().Filter(f => f.reportDate.Date == DateTime.Now.Date).ToList();

                if (newFilterItems.Count == _checkedItemsList.Count && _checkedItemsList.Count==1)
                {
                    //show action buttons
                    BtnDeleteVisibility = Visibility.Visible;
                }
                else
                {
                    //hide action buttons
                    BtnDeleteVisibility = Visibility.Collapsed;
                }
            }
            else 
            {
                //hide action buttons
                BtnDeleteVisibility = Visibility.Collapsed;
            }
        }
        public void removeCheckedMain(ViewFarmerXmlReportDetail report)
        {
            // Removes every selected entry with the same reportCode and statusName, not just the
            // given object. Two distinct reports sharing both values are unchecked together.
            var newCheckedItemsList = _checkedItemsList.ToList().Filter(
                    f => !(f.reportCode == report.reportCode && f.statusName == report.statusName)).ToList();
            if (newCheckedItemsList.Count < 1)
            {
                // Hides the move button once no selection remains.
                BtnMoveVisibility = Visibility.Collapsed;
            }
            _checkedItemsList = newCheckedItemsList;
            showButtonVisibility();
        }

        //Check all reports
        public bool btnAllCheckedClick()
        {
            //filter entire list
            var checkedReports = new ObservableCollection<ViewFarmerXmlReportDetail>(
             this.Reports.ToList().Filter(r => (r.enablecreate==true ) ||  (r.enableReportToRegister == true)).ToList());//include reports enabled for creation or pridanie do regis
            // If every eligible row on this page is already checked, the list is cleared and true
            // is returned. Otherwise the page rows not yet checked are appended.
            if (checkedReports.All(r => _checkedItemsList.Any(c => c.id == r.id)))
            {
                // Reached when every eligible row on this page is already selected. The whole list
                // is cleared, including selections from other pages, and true tells the caller the
                // rows are now unchecked.
                _checkedItemsList.Clear();
                return true;
            }
            else
            {
                // Matches by id, unlike markChecked. Example: eligible ids 1, 2, 3 with 2 already
                // selected adds 1 and 3 and returns false; a second call clears the list.
                _checkedItemsList.AddRange(checkedReports.Where(r => !_checkedItemsList.Any(c => c.id == r.id)).ToList());
                return false;
            }
        }


        /// <summary>
        /// Počet zvířat na stranu
        /// </summary>
        public List<int> PageSizes
        {
            // Returns a new list on each read; 15 matches the default _pageSize.
            get { return new List<int>() {5, 10, 15,20,50, 100 }; }
        }
        /// <summary>
        /// Načte stavy hlášení z dao a kopiruje to do listu
        /// </summary>
        /// <returns>List of string</returns>
        public List<string> GetStatusyHlaseni()
        {
            List<string> statusyList = new List<string>();
            CRHZStatusyDAO _statusyDAO = new CRHZStatusyDAO();
            // Status names are the values of the DAO's dictionary, in its enumeration order.
            statusyList = _statusyDAO.getAllStatuses().Values.ToList();
            // Appended last; GetReports treats this exact text as the enableReportToRegister
            // filter.
            statusyList.Add("Pridaj do registra");
            return statusyList;
        }
        /// <summary>
        /// Row-details handler: loads the detail rows for the header's id, report date and code. It
        /// copies the header's enablecreate onto each row and binds them to the details element.
        /// That element must be a Panel whose first child is a DataGrid, or the casts fail.
        /// </summary>
        public void OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "OnLoadingRowDetails()");
            var row = e.Row;
            var rowData = (ViewFarmerXmlReportDetail)e.Row.DataContext;
            int headerId = rowData.id;
            var createEnable = rowData.enablecreate;
            DateTime pigAnimalReportDate = rowData.reportDate;
            var detailReports=_ReportDetailSource.GetCEHZReportRowsById(headerId, pigAnimalReportDate, rowData.reportCode);
            detailReports.ForEach(x => { x.enablecreate = createEnable; });
            var child = (CommunityToolkit.WinUI.UI.Controls.DataGrid)(e.DetailsElement as Panel).Children[0];
            child.ItemsSource = detailReports;
        }


        /// <summary>
        /// Načte veškerá hlášení zvířat z databazni tebulky
        /// </summary>
        /// <returns>Vrati obserwíble list ViewCrhzReportDetail</returns>
        public ObservableCollection<ViewFarmerXmlReportDetail> LoadCRHZOsReportData()
        {
            //načtení hlásení
            ReportHeaderOsDAO _reportHeaderDAO = new ReportHeaderOsDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> reportData = new ObservableCollection<ViewFarmerXmlReportDetail>();
            // GetReports calls this on every page load and filters the result in memory.
            reportData = _reportHeaderDAO.getAllFarmerXmlReportDetail();
            return reportData;
        }
        public ObservableCollection<ViewFarmerXmlReportDetail> GetCRHZReportDataByIdentNr(string indentNr)
        {
            ReportHeaderOsDAO _reportHeaderDAO = new ReportHeaderOsDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> reportData = new ObservableCollection<ViewFarmerXmlReportDetail>();

            // Passes indentNr to the DAO unchanged. GetReports does not call this method.
            reportData = _reportHeaderDAO.getAllFarmerXmlReportDetailByIdentNr(indentNr);

            return reportData;
        }
        public ObservableCollection<ViewFarmerXmlReportDetail> GetCRHZReportBasedOnFilter(string usneCislo, string stavHlasenia, string sDatStart, string sDatEnd)
        {
            ReportHeaderOsDAO _reportHeaderDAO = new ReportHeaderOsDAO();
            ObservableCollection<ViewFarmerXmlReportDetail> reportData = new ObservableCollection<ViewFarmerXmlReportDetail>();

            // All filters, including both dates as strings, go to the DAO as given; this method
            // does no filtering of its own.
            reportData = _reportHeaderDAO.getAllFarmerXmlReportDetailBasedOnFilter(usneCislo, stavHlasenia, sDatStart, sDatEnd);

            return reportData;
        }
    }

}
