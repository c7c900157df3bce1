/*
 * Backs a paged, filterable animal grid. Every load goes through the string-parameter GetAnimals,
 * which fetches the rows for a calculated date from AnimalViewDAO, sorts them by reflection on an
 * Animal property name, and then narrows them by code, sex, lactation flags and an age range. The
 * paging overload counts that result and slices one page into Animals. Filter setters and paging
 * commands re-run this chain with the stored filter fields. The grid's sorting handler records the
 * clicked column in sortingField/sortinfDirection, and paging reuses it. The parameterless
 * GetAnimals builds an unpaged report with the same filters.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.ViewModel
{
    internal class AnimalViewModel : ObservableObject
    {
        int _pageNumber;
        int _pageCount;
        int _pocetZvierat;
        int _pocetSamcov;
        int _pocetSamic;
        /// <summary>
        /// Default page size; the PageSize setter changes it and reloads from page 1.
        /// </summary>
        int _pageSize = 20;
        string _calculatedDate;
        string _usneCislo;
        string _pohlavie;
        string _dojciaca;
        string _sortBy;
        public List<string> _calculatedDatesList;
        private ObservableCollection<Model.Animal> _animal;
        /// <summary>
        /// Direction actually applied by the last sort; the sorting handler writes it back to the
        /// grid column so the header arrow matches the data.
        /// </summary>
        private DataGridSortDirection? _sortDirection;
        private string _vekOd;
        private string _vekDo;
        /// <summary>
        /// sortingField and sortinfDirection hold the last grid column click, and when set they
        /// take precedence over _sortBy in the paging commands.
        /// </summary>
        private string sortingField;
        private DataGridSortDirection? sortinfDirection;
        /// <summary>
        /// Source of the per-animal detail rows shown in the grid's row details.
        /// </summary>
        ReportDetailViewModel _ReportDetailSource = new ReportDetailViewModel();
        public AnimalViewModel()
        {
            // Pages here are treated as 1-based by the slicing in GetAnimals, so the first page is
            // index 1.
            NaplnPrvuStranu = new RelayCommand(() => GetAnimals(1, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, sortingField ?? _sortBy, sortinfDirection));
            PoslednaStrana = new RelayCommand(() => GetAnimals(_pageCount, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, sortingField ?? _sortBy, sortinfDirection));
            PredoslaStrana = new RelayCommand(() => GetAnimals(_pageNumber - 1, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, sortingField ?? _sortBy, sortinfDirection));
            // Next is capped at PageCount, so repeated clicks stay on the last page; for example,
            // 45 rows at size 20 give PageCount 3, and page 3 stays page 3.
            DalsiaStrana = new RelayCommand(() => GetAnimals(Math.Min(_pageNumber + 1, _pageCount), _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, sortingField ?? _sortBy, sortinfDirection));
            // Changing the ear-tag filter goes back to the first page.
            UsneCisloChanged = new RelayCommand(() => GetAnimals(1, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null));
        
            // The commands must exist before this Refresh call, because Refresh executes
            // NaplnPrvuStranu to fill page 1 and then loads the calculated-date list.
            RefreshCommand = new RelayCommand(() => Refresh());
            Refresh();
        }
        /// <summary>
        /// Reloads the whole filtered set and derives the totals and the page from it. PocetZvierat
        /// counts all matches, and PocetSamcov and PocetSamic count rows whose sex is exactly
        /// "samec" or "samica". PageCount rounds up: 45 matches at size 20 give 3 pages, page 2
        /// skips 20 rows and takes rows 21 to 40, and page 3 holds the last 5.
        /// </summary>
        private void GetAnimals(int pageIndex, int pageSize, string usneCislo, string CalculatedDate, string pohlavie, string dojciaca, string vekOd, string vekDo, string orderBy, DataGridSortDirection? sortDirection)
        {
            var tmp = GetAnimals(usneCislo, CalculatedDate, pohlavie, dojciaca, vekOd, vekDo, orderBy, sortDirection);
            var allData = tmp.Count();
            PocetZvierat = tmp.Count();
            PocetSamcov = tmp.Where(x => x.sex == "samec").Count();
            PocetSamic = tmp.Where(x => x.sex == "samica").Count();
            PageNumber = pageIndex;
            PageCount = (int)Math.Ceiling((double)allData / pageSize);
            // The page is a new collection, so the grid rebinds through the Animals change
            // notification instead of seeing item-level changes.
            Animals = new ObservableCollection<Animal>(tmp.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList());
            
        }
        /// <summary>
        /// Builds an unpaged report: every row matching the current filters, ordered by _sortBy,
        /// then reordered by the last clicked grid column if there is one, together with the filter
        /// values that produced it.
        /// </summary>
        public ZoznamZvieratReport GetAnimals()
        {
            ZoznamZvieratReport rep = new ZoznamZvieratReport();
            rep.animalData = GetAnimals(_usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null);
            
            if (!string.IsNullOrEmpty(sortingField))
            {
                PropertyInfo pi = typeof(Animal).GetProperty(sortingField);
                // Same flip as the filter method: the stored pre-click direction null or
                // Descending gives ascending, and Ascending gives descending.
                if (sortinfDirection == null || sortinfDirection == DataGridSortDirection.Descending)
                {
                    rep.animalData = new ObservableCollection<Animal>(rep.animalData.OrderBy(x => pi.GetValue(x, null)).ToList());
                    _sortDirection = DataGridSortDirection.Ascending;
                }
                else
                {
                    rep.animalData = new ObservableCollection<Animal>(rep.animalData.OrderByDescending(x => pi.GetValue(x, null)).ToList());
                    _sortDirection = DataGridSortDirection.Descending;
                }
            }
            rep.flterUsneCislo = _usneCislo;
            rep.flterCalculatedDate = _calculatedDate;
            rep.flterPohlavie = _pohlavie;
            rep.flterDojciaca = _dojciaca;
            rep.flterVekDo = _vekDo;
            rep.flterVekOd = _vekOd;
            return rep;
        }
        /// <summary>
        /// Returns the filtered, sorted list without paging. Each step builds a new collection from
        /// the previous one, and because Where keeps order, the sort applied first survives the
        /// filters.
        /// </summary>
        public ObservableCollection<Animal> GetAnimals(string usneCislo, string CalculatedDate, string pohlavie, string dojciaca, string vekOd, string vekDo, string orderBy, DataGridSortDirection? sortDirection)
        {
            DateTime sdate1;
            DateTime? sdate = null;
            // When CalculatedDate does not parse, sdate1 keeps default(DateTime), and that is the
            // value the DAO receives.
            bool isDate = DateTime.TryParse(CalculatedDate, out sdate1);
            if (isDate)
            {
                sdate = sdate1;
            }
            AnimalViewDAO aViewDAO = new AnimalViewDAO();
            ObservableCollection<Animal> data = aViewDAO.getZvierataPodlaFarmy(sdate1);
            if (orderBy != null)
            {
                // orderBy must be a public property name of Animal; GetProperty returns null for
                // any other name, and the ordering lambda then throws.
                PropertyInfo pi = typeof(Animal).GetProperty(orderBy);
                // The direction argument is the column's state before the click, so it is flipped
                // and _sortDirection records the result. For example, clicking a column showing
                // Ascending applies and stores Descending.
                if (sortDirection == null || sortDirection == DataGridSortDirection.Descending)
                {
                    data = new ObservableCollection<Animal>(data.OrderBy(x => pi.GetValue(x, null)).ToList());
                    _sortDirection = DataGridSortDirection.Ascending;
                }
                else
                {
                    data = new ObservableCollection<Animal>(data.OrderByDescending(x => pi.GetValue(x, null)).ToList());
                    _sortDirection = DataGridSortDirection.Descending;
                }                   
            }
            // Substring match on animalCode; an empty string keeps every row, and only null skips
            // the filter.
            if (usneCislo != null)
            {
                data = new ObservableCollection<Animal>(data.Where(a => (a.animalCode.Contains(usneCislo))).ToList());
            }
            // Values come from Pohlavia and are trimmed and lowercased, so "Samec" matches
            // "samec". The blank " " entry trims to an empty string, which every sex contains, so
            // it keeps all rows.
            if (!String.IsNullOrEmpty(pohlavie) || pohlavie==" ")
            {
                data = new ObservableCollection<Animal>(data.Where(a => (a.sex.Contains(pohlavie.Trim().ToLower()))).ToList());
            }
            // Only the two listed options narrow the rows, each keeping animals whose matching
            // flag contains "áno". The blank " " option or any other value leaves the rows
            // unchanged.
            if (!String.IsNullOrEmpty(dojciaca) || dojciaca == " ")
            {
                if (dojciaca == "Dojnica")
                {
                    data = new ObservableCollection<Animal>(data.Where(a => (a.dojnica.Contains("áno"))).ToList());
                }
                if (dojciaca == "Dojčiaca")
                {
                    data = new ObservableCollection<Animal>(data.Where(a => (a.dojciaca.Contains("áno"))).ToList());
                }
            }
            // Age bounds are in months: vekOd is inclusive and vekDo exclusive, so 12 and 24 keep
            // ages from 12 up to but not including 24. The setters store only values that pass
            // isDecimal, so through them Parse sees a parseable number.
            if (!String.IsNullOrEmpty(vekOd))
            {

                decimal vekOdDecimal = decimal.Parse(vekOd);
                data = new ObservableCollection<Animal>(data.Where(a => (a.vekMesiace>= vekOdDecimal)).ToList());
            }
            if (!String.IsNullOrEmpty(vekDo))
            {               
                decimal vekDoDecimal = decimal.Parse(vekDo);
                data = new ObservableCollection<Animal>(data.Where(a => (a.vekMesiace < vekDoDecimal)).ToList());
            }

            return data;
        }
        public ObservableCollection<Animal> Animals
        {
            get => _animal;
            private set => SetProperty(ref _animal, value);
        }
        /// <summary>
        /// Calculated dates offered for CalculatedDate, fetched again on each Refresh.
        /// </summary>
        public List<string> CalculatedDatesList
        {
            get => _calculatedDatesList;
            private set => SetProperty(ref _calculatedDatesList, value); 
        }



        public ICommand NaplnPrvuStranu { get; }
        public ICommand PredoslaStrana { get; }
        public ICommand DalsiaStrana { get; }
        public ICommand PoslednaStrana { get; }
        public ICommand NaplnMoveNames { get; }
        public ICommand UsneCisloChanged { get; }
        public ICommand RefreshCommand { get; }



        public int PageNumber
        {
            get => _pageNumber;
            private set => SetProperty(ref _pageNumber, value);
        }
        public int PageCount
        {
            get => _pageCount;
            private set => SetProperty(ref _pageCount, value);
        }
        public int PocetZvierat
        {
            get => _pocetZvierat;
            private set => SetProperty(ref _pocetZvierat, value);
        }
        public int PocetSamic
        {
            get => _pocetSamic;
            private set => SetProperty(ref _pocetSamic, value);
        }
        public int PocetSamcov
        {
            get => _pocetSamcov;
            private set => SetProperty(ref _pocetSamcov, value);
        }
        public int PageSize
        {
            get => _pageSize;
            // Changing the size restarts at page 1, because Refresh runs NaplnPrvuStranu.
            set
            {
             
                SetProperty(ref _pageSize, value);
                Refresh();
            }
        }
        
        public string VekOd
        {
            get => _vekOd;
            // Input that is not a decimal is stored as null, which drops the lower bound. The
            // reload keeps the current page and orders by _sortBy without the clicked column,
            // unlike the other filter setters, which return to page 1.
            set
            {
                if (isDecimal(value))
                {
                    SetProperty(ref _vekOd, value);
                    GetAnimals(_pageNumber, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null);                  
                }
                else
                {
                    SetProperty(ref _vekOd, null);
                    GetAnimals(_pageNumber, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null);
                }
                
            }
        }
        public string VekDo
        {
            get => _vekDo;
            // Same handling as VekOd, for the exclusive upper bound.
            set
            {
                if (isDecimal(value))
                {
                    SetProperty(ref _vekDo, value);
                    GetAnimals(_pageNumber, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null);
                }
                else
                {
                    SetProperty(ref _vekDo, null);
                    GetAnimals(_pageNumber, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null);
                }
            }
        }
        public string SortBy
        {
            get => _sortBy;
            // Choosing SortBy discards the clicked column sort, so sortingField no longer
            // overrides it in the paging commands, and then reloads from page 1.
            set
            {

                SetProperty(ref _sortBy, value);
                sortingField = null;
                sortinfDirection = null;
                Refresh();
            }
        }
        /// <summary>
        /// Shows page 1 through NaplnPrvuStranu, applying the current filters and sort, and then
        /// fetches the calculated dates again from AnimalDAO.
        /// </summary>
        private void Refresh()
        {
            _pageNumber = 0;
            NaplnPrvuStranu.Execute(null);
            CalculatedDatesList = CalculatedDates();
        }
        public ObservableCollection<AnimalViewModel> animals
        {
            get; set;
        }
        public string CalculatedDate
        {
            get => _calculatedDate;
            // Each filter setter stores the value before reloading, because the reload reads the
            // fields; it then shows page 1 ordered by _sortBy.
            set
            {
                SetProperty(ref _calculatedDate, value);
                GetAnimals(1, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null);
            }
        }
        public string UsneCislo
        {
            get => _usneCislo;
            set
            {
                SetProperty(ref _usneCislo, value);
                GetAnimals(1, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null);
            }
        }
        public string Pohlavie
        {
            get => _pohlavie;
            set
            {
                SetProperty(ref _pohlavie, value);
                GetAnimals(1, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null);
            }
        }
        public string Dojciaca
        {
            get => _dojciaca;
            set
            {
                SetProperty(ref _dojciaca, value);
                GetAnimals(1, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, _sortBy, null);
            }
        }
        /// <summary>
        /// Option lists are rebuilt on every get; the trailing " " entry is the blank choice the
        /// filter method treats as no filter.
        /// </summary>
        public List<string> Pohlavia
        {
            get
            {

                return new List<string> { "Samec", "Samica", " " };

            }
        }
        public List<string> Dojciace
        {
            get
            {

                return new List<string> { "Dojčiaca", "Dojnica", " " };

            }
        }
        public List<int> PageSizes
        {
            get
            {

                return new List<int> { 5, 10, 20, 50, 100 };

            }
        }
        public List<string> CalculatedDates()
        {
            Helpers.DAO.AnimalDAO aDAO = new Helpers.DAO.AnimalDAO();
            List<string> animalCalculatedDates = new List<string>();

            animalCalculatedDates = aDAO.getCalculatedDates();
            return animalCalculatedDates;
        }
        /// <summary>
        /// Uses the same current-culture decimal parsing as decimal.Parse in the filter method;
        /// null input returns false.
        /// </summary>
        private bool isDecimal(string inValue)
        {
            decimal d;
            if (decimal.TryParse(inValue, out d))
                return true;
            return false;
        }
        /// <summary>
        /// Fills a row's details area. The row's DataContext must be an Animal, and the details
        /// element must be a Panel whose first child is a DataGrid; that grid receives the report
        /// rows for the animal's code from _ReportDetailSource. Any other layout makes the casts
        /// throw.
        /// </summary>
        public void OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {

            LogMessage.Instance.SaveLogMessage("Info", "OnLoadingRowDetails()",null);
            var row = e.Row;
            Animal ani = (Animal)e.Row.DataContext;

            string _animalCode = ani.animalCode;
            var rows = _ReportDetailSource.GetCRHZReportRowsByAnimalCode(_animalCode);
         

            var dataGridDocuments = (DataGrid)((Panel)e.DetailsElement).Children.First();
            
            dataGridDocuments.ItemsSource = rows;
        }

        /// <summary>
        /// Each column's Tag must name an Animal property. The pre-click direction is stored for
        /// paging and passed to the filter method, which flips it; the applied direction is then
        /// written back to the column.
        /// </summary>
        public void pohybyCRHZDataGrid_Sorting(object sender, DataGridColumnEventArgs e)
        { 
            sortingField = (e.Column.Tag).ToString();
            sortinfDirection = e.Column.SortDirection;
            GetAnimals(_pageNumber, _pageSize, _usneCislo, _calculatedDate, _pohlavie, _dojciaca, _vekOd, _vekDo, e.Column.Tag.ToString(), e.Column.SortDirection);
            e.Column.SortDirection = _sortDirection;
        }
        
    }
}
