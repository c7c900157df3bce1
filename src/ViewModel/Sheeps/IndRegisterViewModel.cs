/*
 * Drives a paged, filterable list of individual register movements. Each filter property (type,
 * operation name, number, dates, farm code, state, grid choice) leads to Refresh, which goes back
 * to page 0 and runs the first-page command. Every paging command calls the same GetIndRegister
 * with the current field values. GetIndRegister clamps the page index, maps the filters to codes,
 * gets a count and one page from IndregisterViewDAO and publishes the rows in cRHZPohybs. The
 * shared _suppressRefresh flag lets grouped changes skip reloads, text inputs go through a 400 ms
 * debounce, and the parameterless GetIndRegister applies the filters without paging for export.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.ViewModel.Sheeps
{
    public class IndRegisterViewModel : ObservableObject
    {
        public IndRegisterViewModel()
        {
            // Each lambda reads the fields when it is executed, so paging always uses the current
            // filters. If PageCount is 0, PoslednaStrana asks for page -1, which GetIndRegister
            // clamps to 0.
            NaplnPrvuStranu = new RelayCommand(() => { GetIndRegister(0, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate,_selectedFarmCode,_selectedState); });
            PoslednaStrana = new RelayCommand(() => { GetIndRegister(PageCount - 1, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode,_selectedState); });
            PredoslaStrana = new RelayCommand(() => { GetIndRegister(this._pageNumber - 1, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode,_selectedState); });
            DalsiaStrana = new RelayCommand(() => { GetIndRegister(this._pageNumber + 1, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode,_selectedState); });
            UsneCisloChanged = new RelayCommand(() => { GetIndRegister(0, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode,_selectedState); });
            OperationTypes = GetOperationTypes();
            
            // The backing field starts at -1, so this assignment is a real change and already
            // loads the first page of grid 0.
            SelectedIndexGrid = 0;

        }

        public System.Windows.Input.ICommand NaplnPrvuStranu { get; }
        public System.Windows.Input.ICommand PredoslaStrana { get; }
        public System.Windows.Input.ICommand DalsiaStrana { get; }
        public System.Windows.Input.ICommand PoslednaStrana { get; }
        public System.Windows.Input.ICommand NaplnMoveNames { get; }

        public System.Windows.Input.ICommand UsneCisloChanged { get; }

        private bool _initialized;

        /// <summary>
        /// The body runs once per instance. The constructor has already set the index to 0, so
        /// SetProperty sees no change here and nothing is reloaded.
        /// </summary>
        public void Initialize()
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;
            SelectedIndexGrid = 0;
        }

        private int _pageNumber;

        /// <summary>
        /// Example: internal page index 2 is displayed as 3.
        /// </summary>
        public int DisplayPageNumber => _pageNumber + 1; // Convert zero-based index to one-based for display

        public int PageNumber
        {
            get => _pageNumber;
            private set
            {
                if (SetProperty(ref _pageNumber, value))
                {
                    // DisplayPageNumber is computed from the index, so it is announced only when
                    // the index actually changes.
                    OnPropertyChanged(nameof(DisplayPageNumber));
                }
            }
        }


        private List<string> _operationNames;

        public List<string> OperationNames
        {
            get { return _operationNames; }
            private set { SetProperty(ref _operationNames, value); }
        }

        private List<string> _operationTypes;

        public List<string> OperationTypes
        {
            get { return _operationTypes; }
            private set { SetProperty(ref _operationTypes, value); }
        }

        private int _pageCount;

        public int PageCount
        {
            get => _pageCount;
            private set => SetProperty(ref _pageCount, value);
        }
        private int _pageSize = 20;
        public int PageSize
        {
            get => _pageSize;
            set
            {
                // Refreshes on every assignment, even if the value is unchanged. Refresh returns
                // to page 0 because the old offset no longer matches the new page size.
                SetProperty(ref _pageSize, value);
                Refresh();
            }
        }

        private string _operationName;
        public string OperationName
        {
            get => _operationName;
            set
            {
                // Nothing happens when the value is unchanged or while a grouped update holds
                // _suppressRefresh.
                if (!SetProperty(ref _operationName, value))
                    return;

                if (_suppressRefresh)
                    return;

                Refresh();
            }
        }

        private string _operationType;
        public string OperationType
        {
            get => _operationType;
            set
            {
                if (!SetProperty(ref _operationType, value))
                    return;

                // Rebuilds the operation name list for the new type and resets the chosen name by
                // writing the backing field. This bypasses the OperationName setter and its
                // Refresh, so only the single Refresh below runs. Example: with type null,
                // MoveNames returns only "Všetky", so the name becomes "Všetky".
                _suppressRefresh = true;
                try
                {
                    OperationNames = MoveNames(_operationType);

                    if (OperationNames?.Contains("Všetky") == true)
                    {
                        _operationName = "Všetky";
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
                    _suppressRefresh = false;
                }

                Refresh();
            }
        }


        private string _usneCislo;

        public string UsneCislo
        {
            get => _usneCislo;
            set
            {
                SetProperty(ref _usneCislo, value);
                // The debounce keeps each keystroke from querying the database.
                DebouncedRefresh();
            }
        }
        bool _suppressRefresh = false;
        private int _selectedIndexGrid = -1;
        private readonly String speciesCode = Helpers.DAO.AppDataDAO.Instance.speciesCode;
        public int SelectedIndexGrid
        {
            get => _selectedIndexGrid;
            set
            {
                // Negative indexes are clamped to 0.
                if (value < 0)
                {
                    value = 0;
                }
                if (SetProperty(ref _selectedIndexGrid, value))
                {
                    _suppressRefresh = true;
                    // These flags tell the view which grid is shown. The Refresh below reloads
                    // page 0 with the query that belongs to the new index.
                    IsGridpohybyCRHZPodlaCislaDataGridLoaded = value == 1;

                    IsGridpohybyCRHZDataGridLoaded = value == 0;
                    _suppressRefresh = false;

                    Refresh();
                }
            }
        }

        private bool _IsGridpohybyCRHZDataGridLoaded = false;

        public bool IsGridpohybyCRHZDataGridLoaded
        {
            get { return _IsGridpohybyCRHZDataGridLoaded; }
            set { SetProperty(ref _IsGridpohybyCRHZDataGridLoaded, value); }
        }
        private bool _isGridpohybyCRHZPodlaCislaDataGridLoaded;

        public bool IsGridpohybyCRHZPodlaCislaDataGridLoaded
        {
            get { return _isGridpohybyCRHZPodlaCislaDataGridLoaded; }
            set { SetProperty(ref _isGridpohybyCRHZPodlaCislaDataGridLoaded, value); }
        }

        private DateTime? _selectedStartDate;

        public DateTime? SelectedStartDate
        {
            get => _selectedStartDate;
            set
            {
                SetProperty(ref _selectedStartDate, value);
                Refresh();

            }
        }

        private DateTime? _selectedEndDate;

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
        /// An empty string counts as no farm filter, as null does, because GetIndRegister tests it
        /// with IsNullOrEmpty.
        /// </summary>
        private String _selectedFarmCode = "";

        public String SelectedFarmCode
        {
            get => _selectedFarmCode;
            set
            {
                SetProperty(ref _selectedFarmCode, value);
                DebouncedRefresh();
            }
        }

        private String _selectedState= "";

        public String SelectedState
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
            // Sets _suppressRefresh while all seven filters are cleared, then calls Refresh so the
            // list ends on page 0 with no filters.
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

        /// <summary>
        /// Every filter change ends here. It resets to page 0 because the old index may be past the
        /// new result's page count, then runs NaplnPrvuStranu.
        /// </summary>
        private void Refresh()
        {
            if (_suppressRefresh)
            {
                return;
            }
            PageNumber = 0;
            NaplnPrvuStranu.Execute(null);
        }

        public ObservableCollection<IndRegisterViewModel> cRHZPohybyViewModels { get; set; }

        public ObservableCollection<IndRegister> cRHZPohybs
        {
            get => _indRegister;
            private set => SetProperty(ref _indRegister, value);
        }

        private ObservableCollection<IndRegister> _indRegister;

        /// <summary>
        /// Builds a new list on each read. These are the page sizes the view can offer for
        /// PageSize.
        /// </summary>
        public List<int> PageSizes => new()
        {
            5, 10, 20, 50, 100
        };

        /// <summary>
        /// Maps the type label to a move type code: Odsun to O, Prísun to P, and Všetky to all
        /// codes. Any other value, including null, leaves the code list empty. Matching message
        /// codes are formatted as "code - name", which GetIndRegister later splits at the first
        /// '-'. "Všetky" is always appended last, so an all-names choice always exists.
        /// </summary>
        public List<String> MoveNames(String operationType)
        {
            
            IndregisterViewDAO indregisterDAO = new IndregisterViewDAO();
            List<String> listMoveCoddes = new List<String> { };
            if(operationType == "Odsun")
            {
                listMoveCoddes = indregisterDAO.getAllMoveCodesByMoveTypeIndRegsiterOv("O");
            }
            if(operationType == "Prísun")
            {
                listMoveCoddes = indregisterDAO.getAllMoveCodesByMoveTypeIndRegsiterOv("P");
            }
            if(operationType == "Všetky")
            {
                listMoveCoddes = indregisterDAO.getAllMoveCodesIndRegsiterOv();
            }

            MessageCodesDAO messageCodesDAO = new MessageCodesDAO();
            List<String> operationMoveDetails = new List<String> { };
            operationMoveDetails = messageCodesDAO.getAllMessageCodesData().Where(x => listMoveCoddes.Contains(x.operationCode)).Select(x => x.operationCode + " - " + x.operationName).ToList();

            operationMoveDetails.Add("Všetky");
            return operationMoveDetails;
        }

        public List<String> GetOperationTypes(){
            List<String> listofTypes = new() { "Prísun", "Odsun", "Všetky" };
            
            return listofTypes;
        }

        private CancellationTokenSource _refreshDebounceCts;
        /// <summary>
        /// Each call cancels the pending wait and starts a new one, so only the last change in a
        /// burst triggers a refresh. Example: three keystrokes 100 ms apart cancel the first two
        /// waits, and Refresh runs 400 ms after the third. A superseded wait ends in the caught
        /// TaskCanceledException.
        /// </summary>
        private async void DebouncedRefresh(int milliseconds = 400)
        {
            _refreshDebounceCts?.Cancel();

            var cts = new CancellationTokenSource();
            _refreshDebounceCts = cts;

            try
            {
                await System.Threading.Tasks.Task.Delay(milliseconds, cts.Token);
                // Checked again in case cancellation was requested after the delay had already
                // completed.
                if (!cts.IsCancellationRequested)
                    Refresh();
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
                // A newer refresh superseded this run.
            }
        }

        /// <summary>
        /// Returns nothing. Its results are stored in PageNumber, PageCount and cRHZPohybs.
        /// </summary>
        private void GetIndRegister(int pageIndex, int pageSize, String usneCislo, String operationName, String operationType, DateTime? startDate, DateTime? endDate,String? selectedFarmCode, String? selectedState)
        {

            IndregisterViewDAO indregisterDAO = new IndregisterViewDAO();
            ObservableCollection<IndRegister> _indRegisters = new ObservableCollection<IndRegister>();

            // Clamps against the page count from the previous query, because PageCount is updated
            // only further down. Example: on the last of 3 pages, DalsiaStrana asks for index 3,
            // which becomes 2.
            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            if (PageCount > 0 && pageIndex > PageCount - 1)
            {
                pageIndex = PageCount - 1;
            }

            // Example: page index 2 with page size 20 skips the first 40 rows.
            int offset = pageIndex * pageSize;


            // Only Prísun and Odsun map to a code. Všetky or null leave the movement type
            // unfiltered.
            string? operationTypeCode= null;
            if (operationType != null)
            {
                if (operationType == "Prísun")
                {
                    operationTypeCode = "P";
                }
                if (operationType == "Odsun")
                {
                    operationTypeCode = "O";
                }
            }

            // "Všetky" means no filter on the operation name.
            if (operationName == "Všetky")
            {
                operationName = null;
            }

            // Any non-empty filter selects the filtered count and page queries. With no filters,
            // the unfiltered queries below are used.
            if (!string.IsNullOrEmpty(operationName) || !string.IsNullOrEmpty(usneCislo) || startDate != null || endDate != null || !string.IsNullOrEmpty(operationTypeCode) || !string.IsNullOrEmpty(selectedFarmCode) || !string.IsNullOrEmpty(selectedState))
            {
                string? operationNameCode = null;
                if (!string.IsNullOrEmpty(operationName))
                {
                    // Keeps the trimmed text before the first '-' of an entry built by MoveNames,
                    // so "code - name" yields "code".
                    operationNameCode = operationName.Substring(0, operationName.IndexOf('-')).Trim();
                }
                long count = indregisterDAO.getFilteredCountOv(usneCislo, operationNameCode, startDate, endDate, operationTypeCode, selectedFarmCode,selectedState);
                PageNumber = pageIndex;
                // Example: 45 matching rows at size 20 give Ceiling(2.25) = 3 pages. 0 rows give 0
                // pages.
                PageCount = (int)Math.Ceiling((double)count/pageSize);

                // Grid 1 uses the plain page query and grid 0 the PodlaCisla query, both with the
                // same filters.
                if (_selectedIndexGrid==1)
                {
                    _indRegisters = indregisterDAO.getStrankuPohybovFilteredOv(offset, pageSize, usneCislo, operationNameCode, startDate, endDate, operationTypeCode, selectedFarmCode,selectedState);
                }
                if (_selectedIndexGrid == 0)
				{
                    _indRegisters = indregisterDAO.getStrankuPohybovFilteredPodlaCislaOv(offset, pageSize, usneCislo, operationNameCode, startDate, endDate, operationTypeCode, selectedFarmCode,selectedState);

                }
                cRHZPohybs = _indRegisters;
                return;
            }
            long count2 = indregisterDAO.getCountOv();
            PageNumber = pageIndex;
            PageCount = (int)Math.Ceiling((double)count2 / pageSize);

            // all data 
            if (_selectedIndexGrid == 1)
            {
                _indRegisters = indregisterDAO.getStrankuPohybovOv(offset, pageSize);
                // On an unfiltered load of grid 1 with no names yet, fills OperationNames in the
                // same "code - name" format as MoveNames, with "Všetky" last. _suppressRefresh is
                // held while the list is set.
                if(OperationNames==null || OperationNames.Count==0)
                {
                    _suppressRefresh = true;
                    try
                    {
                        List<String> listMoveCoddes = indregisterDAO.getAllMoveCodesIndRegsiterOv();
                        MessageCodesDAO messageCodesDAO = new MessageCodesDAO();
                        List<String> operationMoveDetails = new List<String> { };
                        operationMoveDetails = messageCodesDAO.getAllMessageCodesData().Where(x => listMoveCoddes.Contains(x.operationCode)).Select(x => x.operationCode + " - " + x.operationName).ToList();

                        operationMoveDetails.Add("Všetky");
                        OperationNames = operationMoveDetails;
                    }
                    finally
                    {
                        _suppressRefresh = false;
                    }
                }

            }
            // Grid 0 reads its unfiltered page through the PodlaCisla query.
            if (_selectedIndexGrid == 0)
            {
                _indRegisters = indregisterDAO.getStrankuPohybovPodlaCislaOv(offset, pageSize);

            }
            // Publishing a new collection replaces the grid's rows in one change notification.
            cRHZPohybs = _indRegisters;
        }
        /// <summary>
        /// Returns every matching row without paging, for export. It uses the same filter mapping
        /// as the paged query, including farm and state.
        /// </summary>
        internal ObservableCollection<IndRegister> GetIndRegister()
        {
            // Reads the stored filter fields instead of parameters, so it returns the rows that
            // the view's current filters select.
            string operationTypeCode=null;
            if (_operationType != null)
            {
                if (_operationType == "Prísun")
                {
                    operationTypeCode = "P";
                }
                if (_operationType == "Odsun")
                {
                    operationTypeCode = "O";
                }
            }

            if(_operationName=="Všetky" )
            {
                _operationName=null;
            }

            IndregisterViewDAO indregisterDAO = new IndregisterViewDAO();
            if ((_operationName != null || _usneCislo != null || _selectedStartDate != null || _selectedEndDate != null || operationTypeCode != null || !string.IsNullOrEmpty(_selectedFarmCode) || !string.IsNullOrEmpty(_selectedState)))
            {
                string? operationNameCode = null;
                if (_operationName != null)
                {
                    // Takes the code before the first '-', as the paged query does.
                    operationNameCode = _operationName.Substring(0, _operationName.IndexOf('-')).Trim();
                }

                // Grid 1 exports through the plain query and any other index through PodlaCisla.
                // For indexes 0 and 1 this matches the paged queries.
                if(_selectedIndexGrid == 1)
                {
                    return indregisterDAO.getStrankuPohybovFilteredOv(_usneCislo, operationNameCode, _selectedStartDate, _selectedEndDate, operationTypeCode, _selectedFarmCode,_selectedState);
                }

                return indregisterDAO.getStrankuPohybovFilteredPodlaCislaOv(_usneCislo, operationNameCode, _selectedStartDate, _selectedEndDate, operationTypeCode,_selectedFarmCode, _selectedState);
            }
            // With no filters set, all rows are returned through the query that belongs to the
            // current grid.
            if (_selectedIndexGrid == 1)
            {
                return indregisterDAO.getStrankuPohybovOv();
            }
            return indregisterDAO.getStrankuPohybovPodlaCislaOv();




        }

    }
}
