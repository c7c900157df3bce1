/*
 * Serves a paged, filterable list of IndRegister rows that can be shown in two grid variants,
 * chosen by SelectedIndexGrid. Each filter property (operation type and name, UsneCislo, date
 * range, farm code, state) and the page size feed into Refresh, which resets to page 0 and runs
 * the first-page command; UsneCislo and SelectedFarmCode wait 400 ms first. Every paging command
 * ends in GetIndRegister, which turns the current selections into DAO filter values, reads a row
 * count to set PageCount and replaces cRHZPohybs with the requested page. The _suppressRefresh
 * flag lets code that sets several properties in a row skip their separate reloads. The
 * parameterless GetIndRegister returns the rows for the current filter without paging.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using WinRT;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;


namespace winreg.ViewModel.Goats
{
    public class IndRegisterViewModel : ObservableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Zero-based index of the loaded page, stored only after GetIndRegister has clamped the
        /// requested index.
        /// </summary>
        private int _pageNumber;
        private int _pageCount;
        private string _operationName;
        private string _operationType;
        private string _usneCislo;
        private DateTime? _selectedStartDate;
        private DateTime? _selectedEndDate;

        private List<string> _operationNames;
        private List<string> _operationTypes;
        /// <summary>
        /// While true, Refresh returns at once, so setters reached from other setters skip their
        /// own reload and the outer code can reload once.
        /// </summary>
        private bool _suppressRefresh;
        public int DisplayPageNumber => _pageNumber + 1; // ak UI používa 1-based
        public IndRegisterViewModel()
        {
            // Each command lambda reads the fields when it runs, not when it is created, so a page
            // request always uses the filter values current at that moment.
            NaplnPrvuStranu = new RelayCommand(() =>
             GetIndRegister(0, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode, _selectedState));


            // When no rows or no count have been loaded, PageCount - 1 is -1, which GetIndRegister
            // clamps to 0.
            PoslednaStrana = new RelayCommand(() =>
                GetIndRegister(
                    PageCount - 1,
                    _pageSize,
                    _usneCislo,
                    _operationName,
                    _operationType,
                    _selectedStartDate,
                    _selectedEndDate ,
                    _selectedFarmCode, _selectedState
                ));

            // On page 0 this requests -1, which GetIndRegister clamps back to 0, so page 0 is
            // reloaded.
            PredoslaStrana = new RelayCommand(() =>
                GetIndRegister(
                    _pageNumber - 1,
                    _pageSize,
                    _usneCislo,
                    _operationName,
                    _operationType,
                    _selectedStartDate,
                    _selectedEndDate,
                    _selectedFarmCode, _selectedState
                ));

            // Past the last page the index is clamped to PageCount - 1 when PageCount is above 0.
            // For example, with PageCount 3 on page 2, the command requests 3 and page 2 is
            // reloaded.
            DalsiaStrana = new RelayCommand(() =>
                GetIndRegister(
                    _pageNumber + 1,
                    _pageSize,
                    _usneCislo,
                    _operationName,
                    _operationType,
                    _selectedStartDate,
                    _selectedEndDate,
                    _selectedFarmCode, _selectedState
                ));

            // Loads the first page at once, without the wait that the UsneCislo setter adds.
            UsneCisloChanged = new RelayCommand(() =>
                    GetIndRegister(0, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode, _selectedState));

            OperationTypes = GetOperationTypes();
            // The index starts at -1, so assigning 0 here counts as a change: it sets the grid
            // flags and, through Refresh, loads the first page while the object is being built.
            SelectedIndexGrid = 0;


        }
        private bool _initialized;
        public ICommand NaplnPrvuStranu { get; }
        public ICommand PredoslaStrana { get; }
        public ICommand DalsiaStrana { get; }
        public ICommand PoslednaStrana { get; }
        public ICommand NaplnMoveNames { get; }
        public ICommand UsneCisloChanged { get; }

        /// <summary>
        /// Repeated calls return at once. Because the constructor already set the index to 0, this
        /// assignment reloads only if the index has changed since then.
        /// </summary>
        public void Initialize()
        {
            if (_initialized) return;
            _initialized = true;
            SelectedIndexGrid = 0;
        }
        public int PageNumber
        {
            get => _pageNumber;
            private set
            {
                // DisplayPageNumber is derived from the index, so its change is raised by hand,
                // and only when the stored index really changed.
                if (SetProperty(ref _pageNumber, value))
                {
                    OnPropertyChanged(nameof(DisplayPageNumber));
                }
            }
        }

        public List<string> OperationNames
        {
            get => _operationNames;
            private set => SetProperty(ref _operationNames, value);
        }

        public List<string> OperationTypes
        {
            get => _operationTypes;
            private set => SetProperty(ref _operationTypes, value);
        }
        public int PageCount
        {
            get => _pageCount;
            private set => SetProperty(ref _pageCount, value);
        }
        private int _pageSize = 20;
        public int PageSize
        {
            get => _pageSize;
            // Reloads the first page on every assignment, even with an unchanged value, because
            // the result of SetProperty is not checked. A new size changes both the row offsets
            // and PageCount.
            set
            {
                SetProperty(ref _pageSize, value);
                Refresh();
            }
        }
        public string OperationName
        {
            get => _operationName;
            set
            {
                // An unchanged value returns early, so picking the same entry again does not
                // reload.
                if (!SetProperty(ref _operationName, value))
                    return;

                if (_suppressRefresh)
                    return;
                Refresh();
            }
        }
        public string OperationType
        {
            get => _operationType;
            set
            {
                if (!SetProperty(ref _operationType, value))
                    return;

                // The type change rebuilds OperationNames and resets the name through its backing
                // field, which skips the OperationName setter and its Refresh. The flag also
                // covers any OperationName assignment that arrives while the list is being
                // replaced. The single Refresh at the end then reloads with the new type and name.
                _suppressRefresh = true;
                try
                {
                    OperationNames = MoveNames(_operationType);
                    var all = "Všetky";
                    // MoveNames appends "Všetky" to every list it returns, so after a type change
                    // the name resets to that entry, which GetIndRegister treats as no name
                    // filter.
                    if (OperationNames?.Contains(all) == true)
                    {
                        _operationName = all;
                        OnPropertyChanged(nameof(OperationName));
                    }
                    else
                    {
                        _operationName = null;
                        OnPropertyChanged(nameof(OperationName));
                    }
                }
                finally
                {
                    // The finally block clears the flag even if MoveNames throws, so later edits
                    // still reload.
                    _suppressRefresh = false;
                }

                Refresh();
            }
        }
        public string UsneCislo
        {
            get => _usneCislo;
            set
            {
                SetProperty(ref _usneCislo, value);
                // Each change restarts a 400 ms wait (the default), so during typing only the last
                // keystroke leads to a reload.
                DebouncedRefresh();

            }
        }
        private int _selectedIndexGrid = -1;
        public int SelectedIndexGrid
        {
            get => _selectedIndexGrid;
            set
            {
                // Negative values become 0, the first grid variant.
                if (value < 0)
                    value = 0;

                if (SetProperty(ref _selectedIndexGrid, value))
                {
                    _suppressRefresh = true;   // guard
                    // For index 0 or 1 exactly one of the two flags is true, which tells the view
                    // which grid to show. The Refresh that follows uses the query that belongs to
                    // the new index.
                    IsGridpohybyCRHZPodlaCislaDataGridLoaded = value == 1;
                    IsGridpohybyCRHZDataGridLoaded = value == 0;
                    _suppressRefresh = false;
                    Refresh();
                }
            }
        }

        private bool _IsGridpohybyCRHZDataGridLoaded;

        public bool IsGridpohybyCRHZDataGridLoaded
        {
            get => _IsGridpohybyCRHZDataGridLoaded;
            set
            {
                SetProperty(ref _IsGridpohybyCRHZDataGridLoaded, value);
            }
        }
        private bool _isGridpohybyCRHZPodlaCislaDataGridLoaded;

        public bool IsGridpohybyCRHZPodlaCislaDataGridLoaded
        {
            get => _isGridpohybyCRHZPodlaCislaDataGridLoaded;
            set
            {
                SetProperty(ref _isGridpohybyCRHZPodlaCislaDataGridLoaded, value);
            }
        }

        public DateTime? SelectedStartDate
        {
            get => _selectedStartDate;
            set
            {
                SetProperty(ref _selectedStartDate, value);
                Refresh();
            }
        }

        public DateTime? SelectedEndDate
        {
            get => _selectedEndDate;
            set
            {
                SetProperty(ref _selectedEndDate, value);
                Refresh();
            }
        }

        /// <summary>
        /// Read once from the AppDataDAO singleton when the instance is created.
        /// </summary>
        private readonly string speciesCode = AppDataDAO.Instance.speciesCode;


        /// <summary>
        /// Starts as an empty string. GetIndRegister treats empty and null the same way, so neither
        /// value filters by farm.
        /// </summary>
        private string _selectedFarmCode = "";
        public string SelectedFarmCode
        {
            get => _selectedFarmCode;
            set
            {
                SetProperty(ref _selectedFarmCode, value);
                // Uses the same 400 ms debounce as UsneCislo.
                DebouncedRefresh(400);
            }
        }
        private string _selectedState = "";
        public string SelectedState
        {
            get => _selectedState;
            set
            {
                SetProperty(ref _selectedState, value);
                Refresh();
            }
        }

        public void clearFilter()
        {
            // Sets every filter to null under the flag so the setters skip their own reloads, then
            // reloads the first page once. Setting OperationType to null rebuilds OperationNames
            // through MoveNames(null), which returns only "Všetky".
            _suppressRefresh = true;
            try
            {
                UsneCislo = null;
                OperationType = null;
                OperationName = null;
                SelectedFarmCode = null;
                SelectedState = null;
                SelectedStartDate = null;
                SelectedEndDate = null;
            }
            finally
            {
                _suppressRefresh = false;
            }

            Refresh();
        }

        private ObservableCollection<IndRegister> _indRegister;
        /// <summary>
        /// Replaced with a new collection on each load instead of being edited in place. The setter
        /// raises the change that rebinds the grid.
        /// </summary>
        public ObservableCollection<IndRegister> cRHZPohybs
        {
            get => _indRegister;
            private set => SetProperty(ref _indRegister, value);
        }
        /// <summary>
        /// Loads one page for the given filters. The offset is pageIndex * pageSize; for example,
        /// page 2 at size 20 starts at row 40.
        /// </summary>
        private void GetIndRegister(int pageIndex, int pageSize, string usneCislo, string operationName, string operationType, DateTime? startDate, DateTime? endDate, string selectedFarmCode, string selectedState)
        {
            IndregisterViewDAO indregisterViewDAO = new IndregisterViewDAO();
            ObservableCollection<IndRegister> cRHZPohyb = new ObservableCollection<IndRegister>();


            if (pageIndex < 0) pageIndex = 0;
            // The upper clamp uses the PageCount from the previous load, because the new count is
            // read below. While PageCount is 0, nothing limits the index.
            if (PageCount > 0 && pageIndex > PageCount - 1) pageIndex = PageCount - 1;

            int offset = pageIndex * pageSize;

            string operation = null;

            // Only "Prísun" and "Odsun" map to a move type code ("P" or "O"). "Všetky" or any
            // other value leaves operation null, which means no type filter.
            if (!string.IsNullOrEmpty(operationType))
            {
                if (operationType == "Prísun") operation = "P";
                if (operationType == "Odsun") operation = "O";
            }

            // "Všetky" is the catch-all list entry and means no name filter.
            if (operationName == "Všetky")
            {
                operationName = null;
            }

            // If any filter is set, the filtered count and page queries are used; otherwise the
            // unfiltered ones are used.
            if (!string.IsNullOrEmpty(operationName) ||
                !string.IsNullOrEmpty(usneCislo) ||
                startDate != null ||
                endDate != null ||
                !string.IsNullOrEmpty(operation) ||
                !string.IsNullOrEmpty(selectedFarmCode) ||
                !string.IsNullOrEmpty(selectedState))
            {
                string moveCode = null;

                if (!string.IsNullOrEmpty(operationName))
                {
                    // List entries are built as code + " - " + name, so the code is the text
                    // before the first '-', trimmed; "A1 - text" gives "A1". The name must contain
                    // '-', because IndexOf returns -1 without it and Substring then throws.
                    moveCode = operationName.Substring(0, operationName.IndexOf('-')).Trim();
                }

                long count = indregisterViewDAO.getFilteredCountKy(usneCislo, moveCode, startDate, endDate, operation, selectedFarmCode, selectedState);

                PageNumber = pageIndex;
                // The page count rounds up: 45 rows at size 20 give ceil(2.25) = 3 pages, and 0
                // rows give 0.
                PageCount = (int)Math.Ceiling((double)count / pageSize);

                // Only indexes 0 and 1 pick a query. For any other value the empty collection
                // created above is shown.
                if (_selectedIndexGrid == 0)
                {
                    cRHZPohyb = indregisterViewDAO.getStrankuPohybovFilteredKy(offset, pageSize, usneCislo, moveCode, startDate, endDate, operation, selectedFarmCode, selectedState);
                }

                if (_selectedIndexGrid == 1)
                {
                    cRHZPohyb = indregisterViewDAO.getStrankuPohybovFilteredPodlaCislaKy(offset, pageSize, usneCislo, moveCode, startDate, endDate, operation, selectedFarmCode, selectedState);
                }

                cRHZPohybs = cRHZPohyb;
                return;
            }
            else
            {
                long count = indregisterViewDAO.getCountKy();

                PageNumber = pageIndex;
                PageCount = (int)Math.Ceiling((double)count / pageSize);

                if (_selectedIndexGrid == 0)
                {
                    cRHZPohyb = indregisterViewDAO.getStrankuPohybovKy(offset, pageSize);

                    // The name list is filled here only on the unfiltered path for grid 0, and
                    // only while it is still null or empty. It is built from every move code in
                    // the register, not from one type. The flag keeps any OperationName change
                    // caused by the new list from starting a reload inside this load.
                    if (OperationNames == null || OperationNames.Count == 0)
                    {
                        _suppressRefresh = true;
                        try
                        {
                            List<string> listMoveCoddes = indregisterViewDAO.getAllMoveCodesIndRegsiterKy();

                            var messageCodesDAO = new MessageCodesDAO();
                            List<string> moveNames = new List<string>();
                            var messageCodes = messageCodesDAO.getAllMessageCodesData();
                            // Codes found in the register but not in the message code data are
                            // left out. The list follows the order of the message code data, with
                            // "Všetky" added last.
                            var matches = messageCodes.Where(x => listMoveCoddes.Contains(x.operationCode)).ToList();
                            moveNames = matches.Select(x => x.operationCode + " - " + x.operationName).ToList();
                            moveNames.Add("Všetky");
                            OperationNames = moveNames;
                        }
                        finally
                        {
                            _suppressRefresh = false;
                        }
                    }
                }

                if (_selectedIndexGrid == 1)
                {
                    cRHZPohyb = indregisterViewDAO.getStrankuPohybovPodlaCislaKy(offset, pageSize);
                }

                cRHZPohybs = cRHZPohyb;
            }





        }

        private void Refresh()
        {
            // Every filter change ends up here: the page index is reset to 0 and the first-page
            // command reloads with the current field values.
            if (_suppressRefresh)
                return;
            PageNumber = 0;
            NaplnPrvuStranu.Execute(null);
        }

        public ObservableCollection<IndRegisterViewModel> cRHZPohybyViewModels { get; set; }
        /// <summary>
        /// A new list is created on every read; it holds the choices offered for PageSize.
        /// </summary>
        public List<int> PageSizes => new List<int> { 5, 10, 20, 50, 100 };

        /// <summary>
        /// "Odsun" and "Prísun" fetch codes by move type "O" or "P", and "Všetky" fetches all
        /// codes. Any other value, null included, leaves the code list empty, so the result is just
        /// "Všetky". Each code that has a message code entry becomes "code - name".
        /// </summary>
        public List<string> MoveNames(string operationType)
        {
            IndregisterViewDAO iDAO = new IndregisterViewDAO();
            List<string> moveNames = new List<string>();

            List<string> listMoveCoddes = new List<string>();

            if (operationType == "Odsun")
            {
                listMoveCoddes = iDAO.getAllMoveCodesByMoveTypeIndRegsiterKy("O");
            }

            if (operationType == "Prísun")
            {
                listMoveCoddes = iDAO.getAllMoveCodesByMoveTypeIndRegsiterKy("P");
            }

            if (operationType == "Všetky")
            {
                listMoveCoddes = iDAO.getAllMoveCodesIndRegsiterKy();
            }

            var messageCodesDAO = new MessageCodesDAO();
            var messageCodes = messageCodesDAO.getAllMessageCodesData();
            var matches = messageCodes.Where(x => listMoveCoddes.Contains(x.operationCode)).ToList();
            moveNames = matches.Select(x => x.operationCode + " - " + x.operationName).ToList();
            moveNames.Add("Všetky");

            return moveNames;

        }

        /// <summary>
        /// These labels must match the strings compared in MoveNames and GetIndRegister, or no type
        /// filter and no code list is applied.
        /// </summary>
        public List<string> GetOperationTypes()
        {
            List<string> operationTypes = new List<string>();
            operationTypes.Add("Prísun");
            operationTypes.Add("Odsun");
            operationTypes.Add("Všetky");
            return operationTypes;
        }

        /// <summary>
        /// Holds the source of the pending debounce wait so the next call can cancel it.
        /// </summary>
        private CancellationTokenSource _refreshDebounceCts;

        /// <summary>
        /// Each call cancels the previous wait and starts its own, so a burst of calls within the
        /// delay produces one Refresh. For example, with three keystrokes 100 ms apart, the first
        /// two waits are cancelled and Refresh runs about 400 ms after the third.
        /// </summary>
        private async void DebouncedRefresh(int milliseconds = 400)
        {
            // Zruš predchádzajúci delay (ak ešte bežal)
            _refreshDebounceCts?.Cancel();

            // Vytvor nový CTS pre aktuálny delay
            var cts = new CancellationTokenSource();
            _refreshDebounceCts = cts;

            try
            {
                // A cancelled Task.Delay throws TaskCanceledException. The catch below treats this
                // as the normal result of a newer call.
                await Task.Delay(milliseconds, cts.Token);

                // Ak sme sa medzitým nezačali súvisiaci delay, urobíme Refresh
                if (!cts.IsCancellationRequested)
                {
                    Refresh();
                }
            }
            catch (TaskCanceledException)
            {
            }
        }


        /// <summary>
        /// Returns all matching rows without paging. The filter check here covers the move,
        /// number, dates, type, farm and state.
        /// Unlike the paged path, it also clears the stored "Všetky" selection.
        /// </summary>
        internal  ObservableCollection<IndRegister> GetIndRegister()
        {
            // Reads the fields directly and uses the same type mapping as the paged overload.
            string operation = null;

            if (_operationType != null)
            {
                if (_operationType == "Prísun") operation = "P";
                if (_operationType == "Odsun") operation = "O";
            }

            if (_operationName == "Všetky")
            {
                _operationName = null;
            }

            IndregisterViewDAO indregisterViewDAO = new IndregisterViewDAO();
            if (_operationName != null ||
                 _usneCislo != null ||
                 _selectedStartDate != null ||
                 _selectedEndDate != null ||
                 operation != null ||
                 !string.IsNullOrEmpty(_selectedFarmCode) ||
                 !string.IsNullOrEmpty(_selectedState))
            {
                string moveCode = null;

                if (_operationName != null)
                {
                    // Uses the same code extraction as the paged path: the text before the first
                    // '-', trimmed.
                    moveCode = _operationName.Substring(0, _operationName.IndexOf('-')).Trim();
                }

                // This filtered overload takes no offset or size, so every matching row is
                // returned.
                return indregisterViewDAO.getStrankuPohybovFilteredKy(_usneCislo, moveCode, _selectedStartDate, _selectedEndDate, operation, _selectedFarmCode, _selectedState);
            }
            else
            {
                // With no filter set, this returns the by-number query whatever the value of
                // SelectedIndexGrid.
                return indregisterViewDAO.getStrankuPohybovPodlaCislaKy();
            }
        }


    }
}
