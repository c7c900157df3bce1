using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.ViewModel
{
    /// <summary>
    /// View model for the farm settings screen: pages the settings list with an optional text
    /// search, and keeps a cloned copy of the current page in FarmyDB.
    /// </summary>
    public class FarmSettingsViewModel : ObservableObject
    {
        public FarmSettingsViewModel()
        {
            // Funkcie na ovládanie stránkovania
            NaplnPrvuStranu = new RelayCommand(() => GetFarmy(0, _pageSize, _searchText));
            PoslednaStrana = new RelayCommand(() => GetFarmy(_pageCount - 1, _pageSize, _searchText));
            PredoslaStrana = new RelayCommand(() => GetFarmy(_pageNumber - 1, _pageSize, _searchText));
            DalsiaStrana = new RelayCommand(() => GetFarmy(Math.Min(_pageNumber + 1, _pageCount - 1), _pageSize, _searchText));
            // Clearing the search goes through the SearchText setter, which already reloads page
            // 0; the follow-up load then fetches the first page again with an empty
            // search.
            CmdClearFilter = new RelayCommand(() => ClearFilter(0, _pageSize));
            // Naplnenie prvej stránky
            Refresh();
        }
        private void ClearFilter(int pageIndex, int pageSize)
        {
            SearchText = "";
            GetFarmy(pageIndex, pageSize, "");
        }
        //----------
        //stránkovanie
        //----------------
        public ICommand NaplnPrvuStranu { get; }
        public ICommand PredoslaStrana { get; }
        public ICommand DalsiaStrana { get; }
        public ICommand PoslednaStrana { get; }
        public ICommand CmdClearFilter { get; }

        /// <summary>
        /// Zero-based page index; the setter is private so only GetFarmy moves it.
        /// </summary>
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

        private ObservableCollection<FarmaSettings> _farmy;
        public ObservableCollection<FarmaSettings> FarmaSettingss
        {
            get { return _farmy; }
            private set { SetProperty(ref _farmy, value); }
        }

        private List<FarmaSettings> _farmyDB;
        public List<FarmaSettings> FarmyDB
        {
            get { return _farmyDB; }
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
        private int _pageSize = 20;
        public int PageSize
        {
            get { return _pageSize; }
            // Any page size change restarts from the first page, since the old index may lie past
            // the new last page.
            set { SetProperty(ref _pageSize, value); Refresh(); }

        }

        private string _searchText;
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                SetProperty(ref _searchText, value); // Notification
                // Every keystroke-driven change reloads from the first page, so results never
                // start mid-list.
                Refresh();
            }
        }



        //------------------
        //načítanie dát
        //------------------
        private void GetFarmy(int pageIndex, int pageSize, string searchText)
        {
           
            // Ak by sa pohožadila prvná stránka vrátime 0
            if (pageIndex == -1)
            {
                // Guards the step back from page 0 and the "last page" jump when PageCount is 0
                // (an empty result gives 0 - 1 = -1).
                pageIndex = 0;
            }

            FarmDAO farmyDAO = new FarmDAO();

            //vypočítaj začiatočný riadok k = 0*5
            int k = pageIndex * (pageSize);
            if (string.IsNullOrEmpty(searchText))
            {
                //  načítanie farmen na stránke počet zoznamov na stránke je pevný.
                long totalCount = farmyDAO.getCount();
                var offers = farmyDAO.getStrankuFariem(k, pageSize);
                //nastav číslo stránky a počet stránok
                PageNumber = pageIndex;
                // Rounded up so a partial last page counts, e.g. 41 rows at size 20 give 3 pages;
                // 0 rows give 0.
                PageCount = (int)Math.Ceiling(totalCount / (double)pageSize);
                // načítaj obsah stránky
                FarmaSettingss = offers;
                // Deep copies via Clone, so edits made through FarmaSettingss leave FarmyDB
                // holding the values as loaded.
                _farmyDB = offers.ToList().ConvertAll(c => c.Clone()); ;
            }
            else
            {
                // inak načítavaj vyfiltrované záznamy
                //  načítanie farmen na stránke počet zoznamov na stránke je pevný.
                long totalCount = farmyDAO.getCountSearched(searchText);
                var offers = farmyDAO.getStrankuFariemSearch(k, pageSize, searchText);
                //nastav číslo stránky a počet stránok
                PageNumber = pageIndex;
                PageCount = (int)Math.Ceiling(totalCount / (double)pageSize);
                // načítaj obsah stránky
                FarmaSettingss = offers;
                _farmyDB = offers.ToList().ConvertAll(c => c.Clone());
            }
           
            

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
