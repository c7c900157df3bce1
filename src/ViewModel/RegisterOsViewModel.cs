/*
 * Backs a paged, filterable and sortable grid of PigRegister rows. Every reload goes through
 * GetReports, which fetches the rows for the chosen registration number and category from
 * PigRegisterDAO. It then narrows them in memory by status, report code, movement type and date
 * range, and sorts them by the property named in a grid column's Tag. Finally it publishes one
 * page into Reports and updates PageNumber and PageCount. The paging commands and every filter
 * setter call into GetReports with the current field values, and the filter setters also restart
 * at page one. The sort direction is kept in _sortDirection between calls.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI.UI.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Input;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
namespace winreg.ViewModel
{
    internal class RegisterOsViewModel : ObservableObject, INotifyPropertyChanged
    {
        private int _pageNumber;
        private int _pageCount;
        private ObservableCollection<PigRegister> _report = [];
        /// <summary>
        /// _pageSize starts at 20, which is one of the values offered by PageSizes.
        /// </summary>
        private int _pageSize = 20; private string _typPohybu;
        private string _kodHlasenia;
        private string _identCisloOs;
        private string _kategOs;
        private string _statusFilter = Vsetky;
        private string _sortBy;
        private DateTime? _datumOd;
        private DateTime? _datumDo;
        /// <summary>
        /// Holds the direction of the last applied sort; the paging commands pass null and so reuse
        /// it.
        /// </summary>
        private DataGridSortDirection? _sortDirection;
        private ReportOsDetailViewModel _ReportDetailSource = new ReportOsDetailViewModel();
        /// <summary>
        /// Filled once in the constructor from the DAO, with Vsetky as the first entry.
        /// </summary>
        public List<string> IdentifCislaOs;
        public List<string> KategorieOs;

        #region Prikazy stranok

        public ICommand NaplnPrvuStranu { get; private set; }
        public ICommand PredoslaStrana { get; private set; }
        public ICommand DalsiaStrana { get; private set; }
        public ICommand PoslednaStrana { get; private set; }
        public ICommand RegCisloChanged { get; private set; }
        public ICommand RefreshCommand { get; private set; }
        public ICommand CheckboxCommandx { get; private set; }
        public ICommand ObnovStranu { get; private set; }

        #endregion 

        #region Private methods

        /// <summary>
        /// Returns the whole filtered and sorted list, not just the page. The page itself is
        /// published through the Reports setter as a side effect, together with PageNumber and
        /// PageCount.
        /// </summary>
        private ObservableCollection<PigRegister> GetReports(int pageIndex, int pageSize, string kodHlasenia, string typPohybu, DateTime? datumOd, DateTime? datumDo, string kategoriaOs, string identifOs, string statusFilter, string orderBy, DataGridSortDirection? sortDirection)
        {
            // A Vsetky selection is sent to the DAO as null, so the database query is not narrowed
            // by that value.
            string actionKategoriaOs = kategoriaOs != Vsetky ? kategoriaOs : null;
            string actionIdentifOs = identifOs != Vsetky ? identifOs : null;

            // Fetch all data from database first
            var allReports = LoadCRHZOsRegisterData(actionIdentifOs, actionKategoriaOs);

            // Keeps only rows with a non-empty reportCode. Together with the StatusFilter check
            // further down, the "Len spracované" choice also requires statusName "Spracované".
            if (statusFilter == "Len spracované")
            {
                allReports = [.. allReports.Where(a => a.reportCode != null && a.reportCode != "")];
            }

            if (kodHlasenia != null)
            {
                // Matches kodHlasenia as a substring of reportCode, treating a null reportCode as
                // empty. An empty kodHlasenia matches every row, because Contains of an empty
                // string is true.
                allReports = [.. allReports.Where(x => ((x.reportCode ?? "").Contains(kodHlasenia)))];
            }

            if (!string.IsNullOrWhiteSpace(typPohybu) && typPohybu != Vsetky)
            {
                // Matches by substring, so the selected TypyPohybov value only has to appear
                // somewhere within the row's typPohybu.
                allReports = [.. allReports.Where(x => (x.typPohybu.Contains(typPohybu)))];
            }

            if (datumOd != null)
            {
                // The lower bound compares full date-time values, so if datumOd carries a time of
                // day, earlier events on that same day are dropped.
                allReports = [.. allReports.Where(x => (x.eventDate >= datumOd))];
            }

            if (datumDo != null)
            {
                // The upper date bound is inclusive: events of the whole datumDo day are kept.
                allReports = [.. allReports.Where(x => (x.eventDate.Date <= datumDo.Value.Date))];
            }

            // These checks read the properties, which hold the same values as the kategoriaOs and
            // identifOs arguments in every call from this class. They therefore repeat the DAO's
            // narrowing on the loaded rows.
            if (!string.IsNullOrWhiteSpace(KategOs) && KategOs != Vsetky)
            {
                allReports = [.. allReports.Where(x => x.animalCategory == KategOs)];
            }

            if (!string.IsNullOrWhiteSpace(IdentCisloOs) && IdentCisloOs != Vsetky)
            {
                allReports = [.. allReports.Where(x => x.regNr == IdentCisloOs)];
            }

            if (StatusFilter == "Len spracované")
            {
                allReports = [.. allReports.Where(x => x.statusName == "Spracované")];
            }

            // Apply sorting if needed
            if (!string.IsNullOrEmpty(orderBy))
            {
                // orderBy must be a public property name of PigRegister. An unknown name leaves
                // the rows in the DAO's order, and so does a null or empty orderBy.
                var pi = typeof(PigRegister).GetProperty(orderBy);
                if (pi != null)
                {
                    if (sortDirection.HasValue)
                    {
                        // A direction from the grid is the column's current one, so it is flipped:
                        // Ascending becomes Descending, and any other value becomes Ascending.
                        // With null, which the commands pass, the previous direction stays,
                        // defaulting to Ascending on first use.
                        _sortDirection = sortDirection == DataGridSortDirection.Ascending ? DataGridSortDirection.Descending : DataGridSortDirection.Ascending;
                    }
                    else if (!_sortDirection.HasValue)
                    {
                        _sortDirection = DataGridSortDirection.Ascending;
                    }

                    if (_sortDirection == DataGridSortDirection.Descending)
                    {
                        // Values are read by reflection and compared as objects, so the property
                        // type must be comparable with itself, as string, int and DateTime are.
                        allReports = [.. allReports.OrderByDescending(x => pi.GetValue(x, null))];
                    }
                    else
                    {
                        allReports = [.. allReports.OrderBy(x => pi.GetValue(x, null))];
                    }
                }
            }

            var totalCount = allReports.Count();

            // Update total pages for pagination
            if (pageIndex < 1) pageIndex = 1;
            PageNumber = pageIndex;
            // PageCount rounds up: 45 rows at a PageSize of 20 give 3 pages, and no rows give 0
            // pages.
            PageCount = (int)Math.Ceiling(totalCount / (double)pageSize);

            // Apply pagination to the filtered and sorted collection
            Reports = [.. allReports.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList()];

            return allReports;
        }
        #endregion


        #region Instancne

        /// <summary>
        /// Fields are written directly here rather than through the setters. Each setter calls
        /// Refresh, which executes NaplnPrvuStranu and would hit a null command before the commands
        /// below exist. The final Refresh loads page one. Any exception, including one from the
        /// DAO, is logged and leaves the view model with whatever had been set before it.
        /// </summary>
        public RegisterOsViewModel()
        {

            try
            {
                IdentifCislaOs = GetIdentifCislaOs();
                KategorieOs = GetKategoriaOs();
                _identCisloOs = Vsetky;
                _kategOs = Vsetky;
                _statusFilter = Vsetky;
                NaplnPrvuStranu = new RelayCommand(() => { GetReports(1, _pageSize, _kodHlasenia, _typPohybu, _datumOd, _datumDo, _kategOs, _identCisloOs, _statusFilter, _sortBy, null); });
                // Uses _pageCount from the last load; when that is 0, GetReports raises the
                // request to page 1.
                PoslednaStrana = new RelayCommand(() => { GetReports(_pageCount, _pageSize, _kodHlasenia, _typPohybu, _datumOd, _datumDo, _kategOs, _identCisloOs, _statusFilter, _sortBy, null); });
                // On page 1 this requests page 0, which GetReports raises to 1.
                PredoslaStrana = new RelayCommand(() => { GetReports(_pageNumber - 1, _pageSize, _kodHlasenia, _typPohybu, _datumOd, _datumDo, _kategOs, _identCisloOs, _statusFilter, _sortBy, null); });
                // Math.Min keeps the next page at or below _pageCount, so on the last page this
                // reloads that same page.
                DalsiaStrana = new RelayCommand(() => { GetReports(Math.Min(_pageNumber + 1, _pageCount), _pageSize, _kodHlasenia, _typPohybu, _datumOd, _datumDo, _kategOs, _identCisloOs, _statusFilter, _sortBy, null); });
                ObnovStranu = new RelayCommand(() => { GetReports(_pageNumber, _pageSize, _kodHlasenia, _typPohybu, _datumOd, _datumDo, _kategOs, _identCisloOs, _statusFilter, _sortBy, null); });
                RefreshCommand = new RelayCommand(() => { Refresh(); });

                Refresh();

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "RegisterOsViewModel.constructor: " + ex.ToString(), ex.Message);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// These are the same Vsetky and "Len spracované" strings that GetReports compares against,
        /// so the texts must match exactly.
        /// </summary>
        public List<string> StatusFilterItems { get; } = [
            Vsetky,
            "Len spracované"];

        /// <summary>
        /// Changing any filter, or PageSize, reloads from page one, because each setter calls
        /// Refresh after storing the value.
        /// </summary>
        public string StatusFilter
        {
            get => _statusFilter;
            set
            {
                SetProperty(ref _statusFilter, value);
                Refresh();
            }
        }

        public int PageNumber
        {
            get => _pageNumber;
            set => SetProperty(ref _pageNumber, value);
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

        public int PageSize
        {
            get => _pageSize;
            set
            {
                SetProperty(ref _pageSize, value);
                Refresh();
            }
        }

        public ObservableCollection<PigRegister> Reports
        {
            get => _report;
            private set => SetProperty(ref _report, value);
        }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// _pageNumber is reset directly; the reload through NaplnPrvuStranu then sets PageNumber
        /// to 1 with notification.
        /// </summary>
        public void Refresh()
        {
            _pageNumber = 1;
            NaplnPrvuStranu.Execute(null);
        }

        /// <summary>
        /// Reloads the current page with the current filters and keeps the current sort direction.
        /// </summary>
        public void RefreshPage()
        {
            ObnovStranu.Execute(null);
        }

        /// <summary>
        /// Loads page one as a side effect and returns the full filtered list rather than just the
        /// page.
        /// </summary>
        internal ObservableCollection<PigRegister> GetReports()
        {
            return GetReports(1, _pageSize, _kodHlasenia, _typPohybu, _datumOd, _datumDo, _kategOs, _identCisloOs, _statusFilter, _sortBy, null);
        }

        #region Filtre
        /// <summary>
        /// Sentinel shared by all the filter lists; a filter equal to it is not applied.
        /// </summary>
        private const string Vsetky = "Všetky";
        /// <summary>
        /// Builds a new list on each read. Values other than Vsetky are matched as substrings of
        /// typPohybu in GetReports.
        /// </summary>
        public List<string> TypyPohybov
        {
            get
            {
                return
                [
                    Vsetky,
                    "Prísun",
                    "Odsun",
                ];
            }
        }

        public string TypPohybu
        {
            get => _typPohybu;
            set
            {
                SetProperty(ref _typPohybu, value);
                Refresh();
            }
        }

        public string IdentCisloOs
        {
            get => _identCisloOs;
            set
            {
                SetProperty(ref _identCisloOs, value);
                Refresh();
            }
        }

        public string KategOs
        {
            get => _kategOs;
            set
            {
                SetProperty(ref _kategOs, value);
                Refresh();
            }
        }

        /// <summary>
        /// Builds a new list on each read; the default _pageSize of 20 is among the values.
        /// </summary>
        public List<int> PageSizes
        {
            get => [5, 10, 15, 20, 50, 100];
        }

        /// <summary>
        /// Inserts Vsetky at index 0 of the list returned by the DAO, so the sentinel is the first
        /// choice.
        /// </summary>
        public List<string> GetIdentifCislaOs()
        {
            List<string> identifCislaOs = [];
            PigRegisterDAO pgda = new();

            identifCislaOs = pgda.getIdentifikacneCislaOsPodlaFarmy();
            identifCislaOs.Insert(0,Vsetky);

            return identifCislaOs;
        }

        public List<string> GetKategoriaOs()
        {
            List<string> kategorieOs = [];
            PigRegisterDAO pgda = new();

            kategorieOs = pgda.getKategorieOsPodlaFarmy();
            kategorieOs.Insert(0, Vsetky);

            return kategorieOs;
        }
        #endregion
        /// <summary>
        /// Returns the DAO's collection directly. Null arguments, which GetReports sends for a
        /// Vsetky selection, are passed on unchanged.
        /// </summary>
        public ObservableCollection<PigRegister> LoadCRHZOsRegisterData(string regNr, string animalCategory)
        {
            var pgda = new PigRegisterDAO();
            ObservableCollection<PigRegister> pigRegistersDb = new ObservableCollection<PigRegister>();
            pigRegistersDb = pgda.getAllRegisterPodlaFarmy(regNr, animalCategory);

            return pigRegistersDb;
        }

        /// <summary>
        /// The column's Tag must name a PigRegister property for any sorting to happen. The current
        /// page is kept. After the reload the column is given _sortDirection, so the grid's sort
        /// indicator matches the order actually applied.
        /// </summary>
        public void registerCRHZDataGrid_Sorting(object sender, DataGridColumnEventArgs e)
        {
            // Update the sort column and direction
            _sortBy = e.Column.Tag?.ToString();

            // Reload the data with sorting applied
            GetReports(_pageNumber, _pageSize, _kodHlasenia, _typPohybu, _datumOd, _datumDo, _kategOs, _identCisloOs, _statusFilter, _sortBy, e.Column.SortDirection);

            e.Column.SortDirection = _sortDirection;
        }


        #endregion Public methods
    }
}
