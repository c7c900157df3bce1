/*
 * Shows FarmaSR records from FarmySRDAO one page at a time, optionally filtered by a farm state
 * and search text. The constructor binds four paging commands to GetFarmy, loads the state list
 * and then loads page 0. Setting PageSize, FarmState or SearchText calls Refresh, which resets
 * PageNumber to 0 and runs the first-page command. GetFarmy picks the unfiltered or filtered DAO
 * queries and sets PageNumber, PageCount and FarmaSRs from the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.ViewModel
{
    public class FarmySRViewModel : ObservableObject
    {
        /// <summary>
        /// The commands are assigned before Refresh runs, because Refresh executes NaplnPrvuStranu
        /// and would otherwise find it null.
        /// </summary>
        public FarmySRViewModel()
        {
            // Funkcie na ovládanie stránkovania
            NaplnPrvuStranu = new RelayCommand(() => GetFarmy(0, _pageSize, _farmState, _searchText));
            // With no records PageCount is 0, so this passes -1, which GetFarmy turns into page 0.
            PoslednaStrana = new RelayCommand(() => GetFarmy(_pageCount - 1, _pageSize, _farmState, _searchText));
            // From page 0 this passes -1, which GetFarmy maps back to page 0.
            PredoslaStrana = new RelayCommand(() => GetFarmy(_pageNumber - 1, _pageSize, _farmState, _searchText));
            // The next page is capped at the last page, so moving past it reloads the last page.
            DalsiaStrana = new RelayCommand(() => GetFarmy(Math.Min(_pageNumber + 1, _pageCount - 1), _pageSize, _farmState, _searchText));
            //doplnenie filtrov
            getFarmStates();
            // Naplnenie prvej stránky
            Refresh();
        }
        //----------
        //stránkovanie
        //----------------
        public ICommand NaplnPrvuStranu { get; }
        public ICommand PredoslaStrana { get; }
        public ICommand DalsiaStrana { get; }
        public ICommand PoslednaStrana { get; }

        private int _pageNumber;
        public int PageNumber
        {
            get { return _pageNumber; }
            private set { SetProperty(ref _pageNumber, value); }
        }

        private int _pageCount;
        public int PageCount
        {
            get { return _pageCount; }
            private set { SetProperty(ref _pageCount, value); }
        }

        private List<string> _farmStates;
        public List<string> FarmStates
        {
            get { return _farmStates; }
            private set { SetProperty(ref _farmStates, value); }
        }

        private ObservableCollection<FarmaSR> _farmySR;
        public ObservableCollection<FarmaSR> FarmaSRs
        {
            get { return _farmySR; }
            private set { SetProperty(ref _farmySR, value); }
        }

        public ObservableCollection<FarmySRViewModel> farmySRViewModels { get; set; }

        //velkosti pre ComboBox
        public List<int> PageSizes
        {
            get
            {
                return new List<int> { 5, 10, 20, 50, 100 };
            }

        }
        /// <summary>
        /// PageSize starts at 20, one of the PageSizes options; changing it reloads from page 0.
        /// </summary>
        private int _pageSize = 20;
        public int PageSize
        {
            get { return _pageSize; }
            set { SetProperty(ref _pageSize, value); Refresh(); }

        }

        private string _farmState;
        public string FarmState
        {
            get { return _farmState; }
            set
            {
                SetProperty(ref _farmState, value); // Notification
                Refresh();
            }
        }

        private string _searchText;
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                SetProperty(ref _searchText, value); // Notification
                Refresh();
            }
        }



        //------------------
        //načítanie dát
        //------------------
        private void GetFarmy(int pageIndex, int pageSize, string farmState, string searchText)
        {
            // Ak by sa pohožadila prvná stránka vrátime 0
            if (pageIndex == -1)
            {
                pageIndex = 0;
            }

            // A new DAO is created on every load; nothing is cached between pages.
            FarmySRDAO farmyDAO = new FarmySRDAO();

            //vypočítaj začiatočný riadok k = 0*5
            int k = pageIndex * (pageSize);

            // The "Všetky" entry appended by getFarmStates is mapped to null here, so choosing it
            // removes the state filter.
            if (farmState == "Všetky")
            {
                farmState = null;
            }
            // The unfiltered queries are used only when both filters are empty; a state alone or a
            // search text alone takes the filtered branch, where the other argument may be null or
            // empty.
            if (string.IsNullOrEmpty(searchText) && string.IsNullOrEmpty(farmState))
            {
                //  načítanie farmen na stránke počet zoznamov na stránke je pevný.
                long totalCount = farmyDAO.getCount();
                var offers = farmyDAO.getStrankuFariem(k, pageSize);
                //nastav číslo stránky a počet stránok
                PageNumber = pageIndex;
                // PageCount rounds up so a partial last page counts, e.g. 45 records at size 20
                // gives ceiling of 2.25, which is 3 pages, and page 2 starts at row k = 40.
                PageCount = (int)Math.Ceiling(totalCount / (double)pageSize);
                // načítaj obsah stránky
                FarmaSRs = offers;
            }
            else
            {
                long totalCount = farmyDAO.getCountSearched(farmState, searchText);
                var offers = farmyDAO.getStrankuFariemSearch(k, pageSize, farmState, searchText);
                //nastav číslo stránky a počet stránok
                PageNumber = pageIndex;
                PageCount = (int)Math.Ceiling(totalCount / (double)pageSize);
                // načítaj obsah stránky
                FarmaSRs = offers;
            }

        }

        private void getFarmStates()
        {
            FarmySRDAO farmyDAO = new FarmySRDAO();
            List<string> farmStates = farmyDAO.getFarmSates();
            // The "Všetky" option is added last, after the states returned by the DAO.
            farmStates.Add("Všetky");
            FarmStates = farmStates;
        }
        //pomocná metóda pre vkladanie prvej strany
        private void Refresh()
        {
            
            // Set through the property so the reset to the first page raises the notification.
            PageNumber = 0;
            NaplnPrvuStranu.Execute(null);
        }
    }
}
