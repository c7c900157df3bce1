/*
 * Backs a paged, filterable list of animals, a separate list of selected rows, and action buttons
 * whose labels depend on what is selected. Every filter or page-size setter calls Refresh, which
 * resets to page 0 and runs the first-page command. All paging commands go through
 * GetCRHZAnimalsData, which reads farm and species from AppDataDAO, asks CRHZAnimalsDAO for a
 * count and one page of rows, and then syncs the button texts. Row selection goes through
 * addRemoveSelected, which rebuilds SelectedAnimalsGrid keyed by animal code and recomputes button
 * labels and layout.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using winreg.Helpers.Converters;
using winreg.Helpers.DAO;
using winreg.Model;


namespace winreg.ViewModel
{
    class CRHZAnimalsViewModel : ObservableObject
    {
        public readonly DelegateCommand<string> CheckboxCommand;
        public ICommand? NaplnPrvuStranu { get; }
        public ICommand? PredoslaStrana { get; }
        public ICommand? DalsiaStrana { get; }
        public ICommand? PoslednaStrana { get; }
        public ICommand? ZrusFilter { get; }
        public ICommand? SelectionChangedAll { get; }


        private int _pageNumber;
        public int PageNumber { 
            get => _pageNumber; 
            private set => SetProperty(ref _pageNumber, value);
        }
            

        private int _pageCount;
        public int PageCount { 
            get => _pageCount; 
            private set => SetProperty(ref _pageCount, value); 
        }

        private int _pageSize = 10;
        public int PageSize
        {
            get => _pageSize;
            // Refresh runs on every assignment, even an unchanged one, because the result of
            // SetProperty is ignored. A new size therefore always reloads from page 0.
            set { 
                SetProperty(ref _pageSize, value);
                Refresh();
            }
        }

        /// <summary>
        /// DoSelectionChanged reads this label back to decide which way to toggle, so the exact
        /// strings "Označ všetko" and "Odznač všetko" carry state.
        /// </summary>
        private string? _btnSelectAllText;
        public string? BtnSelectAllText
        {
            get => _btnSelectAllText;
            set => SetProperty(ref _btnSelectAllText, value);
        }

        /// <summary>
        /// The four action-button properties are written only by SetButtonsText.
        /// </summary>
        private bool _btnCEHZActionAddVisible;
        public bool BtnCEHZActionAddVisible
        {
            get => _btnCEHZActionAddVisible;
            set => SetProperty(ref _btnCEHZActionAddVisible, value);
        }

        private string? _btnCEHZActionAddText;
        public string? BtnCEHZActionAddText
        {
            get => _btnCEHZActionAddText;
            set => SetProperty(ref _btnCEHZActionAddText, value);
        }

        private bool _btnCEHZActionRemoveVisible;
        public bool BtnCEHZActionRemoveVisible
        {
            get => _btnCEHZActionRemoveVisible;
            set => SetProperty(ref _btnCEHZActionRemoveVisible, value);
        }

        private string? _btnCEHZActionRemoveText;
        public string? BtnCEHZActionRemoveText
        {
            get => _btnCEHZActionRemoveText;
            set => SetProperty(ref _btnCEHZActionRemoveText, value);
        }

        private string? _animalCode;
        public string? AnimalCode
        {
            get => _animalCode;
            // Like every filter setter, any assignment reloads page 0 using the new filter values.
            set { 
                SetProperty(ref _animalCode, value);
                Refresh(); 
            }
        }

        private DateTime? _bornDateStart;
        public DateTime? BornDateStart {
            get => _bornDateStart;
            set { 
                SetProperty(ref _bornDateStart, value);
                Refresh();
            } 
        }

        private DateTime? _bornDateEnd;
        public DateTime? BornDateEnd {
            get => _bornDateEnd ;
            set {
                SetProperty(ref _bornDateEnd, value);
                Refresh();
            } 
        }

        private string? _sex;
        public string? Sex { 
            get => _sex;
            set {
                SetProperty(ref _sex, value);
                Refresh();
            } 
        }

        /// <summary>
        /// Tri-state filter exposed as text: true reads as "áno", false as "nie", and null as "-".
        /// </summary>
        private bool? _sucklerCow;
        public string? SucklerCow {
            get {
                if (_sucklerCow != null)
                {
                    bool val = (bool)_sucklerCow;
                    if (val == true) return "áno";
                    else return "nie";

                }
                else return "-";
            }
            set {
                bool? setObjb;
                // Only the exact strings "áno" and "nie" map to a bool; any other value, including
                // "-" or null, stores null.
                switch (value)
                {
                    case "áno":
                        setObjb = true;
                        break;
                    case "nie":
                        setObjb = false;
                        break;
                    default:
                        setObjb = null;
                        break;
                }
                SetProperty(ref _sucklerCow, setObjb);
                Refresh();
            }
        }


        /// <summary>
        /// Uses the same text mapping as SucklerCow.
        /// </summary>
        private bool? _dairyCow;
        public string? DairyCow { 
            get {
                if (_dairyCow != null)
                {
                    bool val = (bool)_dairyCow;
                    if (val == true) return "áno";
                    else return "nie";

                }
                else return "-"; 
            }
            set
            {
                bool? setObjb;
                switch (value)
                {
                    case "áno":
                        setObjb = true;
                        break;
                    case "nie":
                        setObjb = false;
                        break;
                    default:
                        setObjb = null;
                        break;
                }
                SetProperty(ref _dairyCow, setObjb);
                Refresh();
            }
        }

        /// <summary>
        /// Holds the Tag string "0" to "4" of one CrhzTypes entry.
        /// </summary>
        private string? _crhzType;
        public ComboBoxItem CrhzType
        {
            get {
                // Null or any unrecognised tag falls back to entry 0, "Všetko".
                switch (_crhzType)
                {
                    case "0":
                        return CrhzTypes[0];
                    case "1":
                        return CrhzTypes[1];
                    case "2":
                        return CrhzTypes[2];
                    case "3":
                        return CrhzTypes[3];
                    case "4":
                        return CrhzTypes[4];
                    default:
                        return CrhzTypes[0];
                }
            }
            set { 
                // Only the Tag is stored; the getter maps it back to the matching entry of
                // CrhzTypes.
                string val = value.Tag.ToString();
                SetProperty(ref _crhzType, val);
                Refresh(); 
            }
        }


        /// <summary>
        /// A new list is built on each read.
        /// </summary>
        public List<int> PageSizes => new List<int> { 5, 10, 20, 50, 100 };

        private List<ComboBoxItem>? _crhzTypes;

        public List<ComboBoxItem> CrhzTypes
        {
            get
            {
                // The list is built once and cached, so the items returned by the CrhzType getter
                // are the same instances that are in this list.
                if (_crhzTypes != null) return _crhzTypes;
                List<ComboBoxItem> resultList = new List<ComboBoxItem>();
                resultList.Add(new ComboBoxItem { Tag = "0", Content = "Všetko" });
                resultList.Add(new ComboBoxItem{ Tag = "1", Foreground = new SolidColorBrush(Colors.Black), Content = "Spracované" });
                resultList.Add(new ComboBoxItem { Tag = "2", Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#327094")), Content = "Neodoslané" });
                resultList.Add(new ComboBoxItem { Tag = "3", Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#999900")), Content = "Odoslané" });
                resultList.Add(new ComboBoxItem { Tag = "4", Foreground = new SolidColorBrush(ColorConverter.ConvertStringToColor("#cc0000")), Content = "Chyba" });
                _crhzTypes = resultList;
                return resultList;
            }
        }

        /// <summary>
        /// Static, so the current page of rows is shared by every instance of this view model.
        /// </summary>
        private static ObservableCollection<CRHZAnimalsDataSource>? _crhzAnimals;
        public ObservableCollection<CRHZAnimalsDataSource>? CrhzAnimals
        {
            get => _crhzAnimals;
            set => SetProperty(ref _crhzAnimals, value);
        }

        private CRHZAnimalsDataSource? _selectedCrhzAnimalRow;
        public CRHZAnimalsDataSource? SelectedCrhzAnimalRow
        {
            get => _selectedCrhzAnimalRow;
            set
            {
                // Selecting a row adds it to, or removes it from, SelectedAnimalsGrid according to
                // its IsSelected flag; this happens before the selection itself is stored.
                if (value != null) {
                    CRHZAnimalsDataSource val = value;
                    addRemoveSelected(val, val.IsSelected);
                }

                SetProperty(ref _selectedCrhzAnimalRow, value); 
            }
        }

        private ObservableCollection<CRHZAnimalsDataSource>? _selectedAnimalsGrid;
        public ObservableCollection<CRHZAnimalsDataSource>? SelectedAnimalsGrid
        {
            get => _selectedAnimalsGrid;
            set => SetProperty(ref _selectedAnimalsGrid, value);
        }

        private ObservableCollection<CRHZAnimalsDataSource>? selectedGridLines = new ObservableCollection<CRHZAnimalsDataSource>();

        private bool _selectedAnimalsGridVisible;
        public bool SelectedAnimalsGridVisible
        {
            get => _selectedAnimalsGridVisible;
            set => SetProperty(ref _selectedAnimalsGridVisible, value);
        }

        /// <summary>
        /// Kept as a string: "1" while SelectedAnimalsGrid has rows, and "2" otherwise.
        /// </summary>
        private string? _crhzAnimalsColspan;
        public string? CrhzAnimalsColspan
        {
            get => _crhzAnimalsColspan;
            set => SetProperty(ref _crhzAnimalsColspan, value);
        }

        public CRHZAnimalsViewModel()
        {
            // The lambdas read the backing fields when they run, so each page command uses the
            // filters that are current at that moment. They must exist before the Refresh below,
            // because Refresh executes NaplnPrvuStranu.
            NaplnPrvuStranu = new RelayCommand(() => GetCRHZAnimalsData(0, _pageSize, _animalCode, _bornDateStart, _bornDateEnd, _sex, _sucklerCow, _dairyCow, _crhzType));
            PoslednaStrana = new RelayCommand(() => GetCRHZAnimalsData(_pageCount - 1, _pageSize, _animalCode, _bornDateStart, _bornDateEnd, _sex, _sucklerCow, _dairyCow, _crhzType));
            PredoslaStrana = new RelayCommand(() => GetCRHZAnimalsData(_pageNumber - 1, _pageSize, _animalCode, _bornDateStart, _bornDateEnd, _sex, _sucklerCow, _dairyCow, _crhzType));
            // Caps at the last page. For example, with 3 pages on index 2 this stays at 2. With 0
            // pages it yields Math.Min(1, -1) = -1, which GetCRHZAnimalsData turns into 0.
            DalsiaStrana = new RelayCommand(() => GetCRHZAnimalsData(Math.Min(_pageNumber + 1, _pageCount - 1), _pageSize, _animalCode, _bornDateStart, _bornDateEnd, _sex, _sucklerCow, _dairyCow, _crhzType));
            ZrusFilter = new RelayCommand(() => ClearFilter());
            SelectionChangedAll = new RelayCommand(() => DoSelectionChanged(true));
            CheckboxCommand = new DelegateCommand<String>((s) => { }, (s) => !String.IsNullOrEmpty(""));
            // Initial load of page 0 with empty filters.
            Refresh();
        }

        /// <summary>
        /// Toggles selection of every row on the current page. Only the bAll == true path does
        /// anything.
        /// </summary>
        private void DoSelectionChanged(bool bAll)
        {
            if(bAll) 
            {
                // An empty label is treated like "Odznač všetko", so the first toggle deselects.
                if (String.IsNullOrEmpty(BtnSelectAllText) || BtnSelectAllText == "Odznač všetko")
                {
                    BtnSelectAllText = "Označ všetko";
                    // The rows are removed from the selection before their flags are cleared.
                    addRemoveListSelected(CrhzAnimals.ToList(), false);

                    ObservableCollection<CRHZAnimalsDataSource> setList = new ObservableCollection<CRHZAnimalsDataSource>
                        (CrhzAnimals.ToList().Select(c => {  c.IsSelected = false; return c; }));
                    CrhzAnimals = setList;
                }
                else
                {
                    BtnSelectAllText = "Odznač všetko";

                    ObservableCollection<CRHZAnimalsDataSource> setList = new ObservableCollection<CRHZAnimalsDataSource>
                        (CrhzAnimals.ToList().Select(c => { c.IsSelected = true; return c; }));
                    CrhzAnimals = setList;
                    // The rows are added only after IsSelected is set to true, because
                    // addRemoveSelected builds the button state from rows whose flag is true.
                    addRemoveListSelected(CrhzAnimals.ToList(), true);
                }
            }
        }

        private void CRHZAnimalsViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e){}

        private void Refresh()
        {
            // Set through the property so the reset to the first page raises the notification.
            PageNumber = 0;
            NaplnPrvuStranu.Execute(null);
        }

        /// <summary>
        /// Loads one page with the given filters and updates PageNumber, PageCount and CrhzAnimals
        /// from the result.
        /// </summary>
        private void GetCRHZAnimalsData(int pageIndex, int pageSize,
            string? animalCode, DateTime? bornDateStart, DateTime? bornDateEnd,
            string? sex, bool? sucklerCow, bool? dairyCow, string? crhzType)
        {
            // Only -1 is corrected, which covers Last page and Previous page from page 0. Next
            // page is capped at the last page by its command.
            if (pageIndex == -1) pageIndex = 0;
            // Zero-based offset; for example, page index 2 with page size 10 starts at row 20.
            int firstRow = pageIndex * pageSize;

            string farmId = AppDataDAO.Instance.farmId.ToString();
            string speciesName = AppDataDAO.Instance.speciesName;
            CRHZAnimalsDAO cRHZAnimalsDAO = new CRHZAnimalsDAO();
            long ctOfRec = cRHZAnimalsDAO.getCount(farmId, speciesName, animalCode, bornDateStart, bornDateEnd, sex, sucklerCow, dairyCow, crhzType);
            // The current selection is passed along with the filters and paging range.
            ObservableCollection<CRHZAnimalsDataSource> boardgames = cRHZAnimalsDAO.getCRHZAnimals(farmId, speciesName, animalCode, bornDateStart, bornDateEnd, sex, sucklerCow, dairyCow, crhzType, SelectedAnimalsGrid, firstRow, pageSize);

            PageNumber = pageIndex;
            // Rounds up. For example, 23 records at size 10 give 3 pages, and 0 records give 0
            // pages.
            PageCount = (int)Math.Ceiling((double)ctOfRec / pageSize);
            CrhzAnimals = boardgames;
            // Resyncs the select-all label and action buttons with the newly loaded page.
            CheckAlllSelected();
        }

        private void ClearFilter()
        {
            // Chained assignment: AnimalCode gets "" first, then Sex. Each setter refreshes, so
            // clearing runs four reloads. SucklerCow, DairyCow and CrhzType are left unchanged.
            Sex = AnimalCode = "";
            DateTime? nullVal = null;
            BornDateStart = BornDateEnd = nullVal;
        }

        /// <summary>
        /// Derives the select-all label from the current page, and the action buttons and column
        /// span from the full selection list.
        /// </summary>
        private void CheckAlllSelected()
        {
            if (CrhzAnimals != null && CrhzAnimals.Count > 0)
            {
                List<CRHZAnimalsDataSource> checkList = CrhzAnimals.ToList<CRHZAnimalsDataSource>().FindAll(c => c.IsSelected == true).ToList<CRHZAnimalsDataSource>();
                // The label becomes "Odznač všetko" only when every row on the page is flagged. An
                // empty page leaves the label untouched.
                if (checkList.Count == CrhzAnimals.Count)
                {
                    BtnSelectAllText = "Odznač všetko";
                }
                else
                {
                    BtnSelectAllText = "Označ všetko";

                }
            }
            // Only rows still flagged IsSelected drive the buttons.
            if (SelectedAnimalsGrid != null && SelectedAnimalsGrid.Count > 0)
            {
                List<CRHZAnimalsDataSource> checkList = SelectedAnimalsGrid.ToList<CRHZAnimalsDataSource>().FindAll(c => c.IsSelected == true).ToList<CRHZAnimalsDataSource>();
                SetButtonsText(checkList);
                CrhzAnimalsColspan = "1";
            }
            else
            {
                CrhzAnimalsColspan = "2";
                SetButtonsText(null);

            }
        }

        /// <summary>
        /// Shows specific actions only when all given rows share one CrhzReportStatus. Null, empty
        /// or mixed input falls back to the default "Prijať zvieratá." label with the second button
        /// hidden.
        /// </summary>
        private void SetButtonsText(List<CRHZAnimalsDataSource>selectedRows)
        {
            bool setText = false;
            if (selectedRows == null || selectedRows.Count == 0) setText = true;
            else
            {
                // For example, statuses [3, 3] match in full and reach case 3, while [3, 4] give 1
                // match out of 2 and take the default path.
                List<CRHZAnimalsDataSource> checkList = selectedRows.FindAll(f => f.CrhzReportStatus == selectedRows[0].CrhzReportStatus);
                if (checkList.Count != selectedRows.Count)
                {
                    setText = true;
                }
            }
            if(setText)
            {
                BtnCEHZActionAddVisible = true;
                BtnCEHZActionAddText = "Prijať zvieratá.";
                BtnCEHZActionRemoveVisible = false;
                BtnCEHZActionRemoveText = string.Empty;
            }
            else
            {
                // A shared status outside 1 to 4 leaves all four button properties as they were.
                switch (selectedRows[0].CrhzReportStatus)
                {
                    case 1:
                        BtnCEHZActionAddVisible = true;
                        BtnCEHZActionAddText = "Prijať zvieratá";
                        BtnCEHZActionRemoveVisible = true;
                        BtnCEHZActionRemoveText = "Odoslať zvieratá";
                        break;
                    case 2:
                        BtnCEHZActionAddVisible = true;
                        BtnCEHZActionAddText = "Prijať zvieratá";
                        BtnCEHZActionRemoveVisible = false;
                        BtnCEHZActionRemoveText = string.Empty;
                        break;
                    case 3:
                        BtnCEHZActionAddVisible = true;
                        BtnCEHZActionAddText = "Vymazať";
                        // Offline mode hides the second button for status 3.
                        if (AppDataDAO.Instance.offlineMode) BtnCEHZActionRemoveVisible = false;
                        else BtnCEHZActionRemoveVisible = true;
                        BtnCEHZActionRemoveText = "Odoslať hlásenie";
                        break;
                    case 4:
                        BtnCEHZActionAddVisible = true;
                        BtnCEHZActionAddText = "Prijať zvieratá";
                        BtnCEHZActionRemoveVisible = true;
                        BtnCEHZActionRemoveText = "Zmazať hlásenie";
                        break;
                }
            }
        }

        private void addRemoveListSelected(List<CRHZAnimalsDataSource> animalRows, bool add)
        {

            foreach (CRHZAnimalsDataSource animalRow in animalRows)
            {
                addRemoveSelected(animalRow, add);
            }
        }

        /// <summary>
        /// Rebuilds SelectedAnimalsGrid so that it contains at most the given row for its animal
        /// code. It then recomputes the buttons, the column span and the visibility of the
        /// selection grid.
        /// </summary>
        public void addRemoveSelected(CRHZAnimalsDataSource animalRow, bool add)
        {
            // Lazily creates the selection list on first use.
            if (SelectedAnimalsGrid == null) SelectedAnimalsGrid = new ObservableCollection<CRHZAnimalsDataSource>();
            List<CRHZAnimalsDataSource> setList = new List<CRHZAnimalsDataSource>(SelectedAnimalsGrid.ToList());
            // Entries match by animalCode rather than by reference, so a row reloaded from a later
            // page query replaces its earlier copy.
            List<CRHZAnimalsDataSource> removeList = setList.FindAll(f => f.animalCode == animalRow.animalCode);
            if (add)
            {
                if (removeList.Count > 0)
                {
                    // The index comes from SelectedAnimalsGrid, but setList is an unchanged copy
                    // in the same order, so the index is valid for setList. This removes a run of
                    // removeList.Count entries starting at the first match; then the row is
                    // appended at the end.
                    setList.RemoveRange(SelectedAnimalsGrid.IndexOf(removeList[0]), removeList.Count);
                }
                setList.Add(animalRow);
            }
            else
            {
                if (removeList.Count > 0)
                {
                    setList.RemoveRange(SelectedAnimalsGrid.IndexOf(removeList[0]), removeList.Count);

                }
            }
            // Assigning a new collection, instead of editing in place, raises the property change
            // for the bound grid.
            SelectedAnimalsGrid = new ObservableCollection<CRHZAnimalsDataSource>(setList);
            List<CRHZAnimalsDataSource> checkList = SelectedAnimalsGrid.ToList().FindAll(c => c.IsSelected == true).ToList<CRHZAnimalsDataSource>();
            SetButtonsText(checkList);

            if (SelectedAnimalsGrid == null || SelectedAnimalsGrid.Count < 1)
            {
                CrhzAnimalsColspan = "2";
                SelectedAnimalsGridVisible = false;
            }
            else
            {
                CrhzAnimalsColspan = "1";
                SelectedAnimalsGridVisible = true;
            }
        }

        /// <summary>
        /// Decides whether the transfer-farm values in AppDataDAO are kept. They are kept only when
        /// every selected row shares status 3 or 4; otherwise both are cleared.
        /// </summary>
        private void btnCEHZActionAdd_Click(object sender, RoutedEventArgs e)
        {
            bool removeTransferFarm = false;
            if (CrhzAnimals != null && CrhzAnimals.Count > 0)
            {
                if (SelectedAnimalsGrid != null && SelectedAnimalsGrid.Count > 0)
                {
                    // Only the first selected row's status is checked here; the comparison below
                    // confirms that all the others match it.
                    if (SelectedAnimalsGrid[0].CrhzReportStatus == 3 ||
                        SelectedAnimalsGrid[0].CrhzReportStatus == 4)
                    {
                        List<CRHZAnimalsDataSource> checkList = SelectedAnimalsGrid.ToList().FindAll(f => f.CrhzReportStatus == SelectedAnimalsGrid[0].CrhzReportStatus).ToList<CRHZAnimalsDataSource>();
                        if (SelectedAnimalsGrid.Count == checkList.Count) removeTransferFarm = true;
                    }
                }
            }
            if (!removeTransferFarm)
            {
                CRHZCreateReportData data = new CRHZCreateReportData(
            string.Empty, 0, string.Empty, null);

                AppDataDAO.Instance.transferFarmId = string.Empty;
                AppDataDAO.Instance.transferFarmName = string.Empty;
            }
        }
    }
}
