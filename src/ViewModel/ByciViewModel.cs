/*
 * Pages through a bull list, using the DAO for both the row count and one page at a time,
 * optionally narrowed by the SearchLin and SearchReg texts. Pages are 0-based here. The commands
 * compute a target page, and GetByci turns it into a row offset, sets PageNumber and PageCount,
 * and replaces Byci. Any change of page size or search text restarts at page 0 through Refresh.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using winreg.Helpers.DAO;
using winreg.Helpers.PlisApiModel;
using winreg.Model;

namespace winreg.ViewModel
{
    internal class ByciViewModel : ObservableObject
    {
        int _pageNumber;
        int _pageCount;
        string _lin;
        string _reg;
        int _pageSize = 20;
        ObservableCollection<Byk> _byci;
        public ByciViewModel()
        {
            NaplnPrvuStranu = new RelayCommand(() => GetByci(0, _pageSize, _lin, _reg));
            // With no rows PageCount is 0, so the last page computes as -1, which GetByci clamps
            // to 0.
            PoslednaStrana = new RelayCommand(() => GetByci(_pageCount - 1, _pageSize, _lin, _reg));
            PredoslaStrana = new RelayCommand(() => GetByci(_pageNumber - 1, _pageSize, _lin, _reg));
            // Next is capped at the last index, PageCount - 1.
            DalsiaStrana = new RelayCommand(() => GetByci(Math.Min(_pageNumber + 1, _pageCount - 1), _pageSize, _lin, _reg));
            CmdClearFilter = new RelayCommand(() => ClearFilter(0, _pageSize));

            Refresh();
        }
        public ICommand NaplnPrvuStranu { get; }
        public ICommand PredoslaStrana { get; }
        public ICommand DalsiaStrana { get; }
        public ICommand PoslednaStrana { get; }
        public ICommand CmdClearFilter { get; }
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
        public ObservableCollection<Byk> Byci
        {
            get => _byci;
            private set => SetProperty(ref _byci, value);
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
        public string SearchLin
        {
            get => _lin;
            set
            {
                SetProperty(ref _lin, value);
                Refresh();
            }
        }
        public string SearchReg
        {
            get => _reg;
            set
            {
                SetProperty(ref _reg, value);
                Refresh();
            }
        }
        private void GetByci(int pageIndex, int pageSize, string lin, string reg)
        {
            // -1 comes from Previous on page 0 or Last on an empty list, and both map to page 0.
            if (pageIndex  == -1 )
            {
                pageIndex = 0;
            }
            ByciDAO bkDAO = new ByciDAO();

            // Row offset for the DAO; for example, page 2 at size 20 starts at row 40.
            int strana = pageIndex  * pageSize;
            // The unfiltered count and page queries are used only when both search texts are null
            // or empty; otherwise both values go to the search queries, and either may be empty.
            if (string.IsNullOrEmpty(lin) && string.IsNullOrEmpty(reg))
            {
                var allData = bkDAO.getCount();
                var data = bkDAO.getStrankuBykov(strana, pageSize);
                PageNumber = pageIndex;
                PageCount = (int)Math.Ceiling((double)allData / pageSize);               
                Byci = data;
            }
            else
            {
                var allData = bkDAO.getCountSearched(lin, reg);
                var data = bkDAO.getStrankuBykovSearch(strana, pageSize, lin, reg);
                PageNumber = pageIndex;
                PageCount = (int)Math.Ceiling((double)allData / pageSize);
                Byci = data;
            }
        }
        private void ClearFilter( int pageIndex, int pageSize)
        {
            // Each of these setters already reloads page 0 through Refresh before the explicit
            // load below runs with empty filters.
            SearchReg = SearchLin = "";
            GetByci(pageIndex, pageSize, "", "");
        }
        private void Refresh()
        {
            // Sets the property, so the page indicator is notified before the first page loads.
            PageNumber = 0;
            NaplnPrvuStranu.Execute(null);
        }
        public ObservableCollection<ByciViewModel> byciViewModels 
        {
            get; set;
        }

        public List<int> PageSizes
        {
            get
            {

                return new List<int> { 5, 10, 20, 50, 100 };
            }
        }

    }

}
