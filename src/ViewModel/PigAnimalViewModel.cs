/*
 * Shows a paged list of pig animal rows, grouped by registration number and category, with
 * expandable movement details and check boxes that decide which toolbar and report buttons appear.
 * Every reload goes through GetAnimals. It reads the farm list, computes totals, applies the
 * status/date query, the sort, the regNr filter and the status-detail filter, computes filtered
 * totals and the page count, clamps the page, re-ticks checked rows and publishes one page as
 * Animals. The paging commands and the filter setters call GetAnimals with the shared fields,
 * while PageSize and SortBy go through Refresh, which returns to page 0. Checked main rows and
 * checked detail rows live in two lists that survive reloads, and the visibility methods read both
 * lists.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Windows.UI.Popups;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Services;
using XAct;

namespace winreg.ViewModel;

internal class PigAnimalViewModel : ObservableObject, INotifyPropertyChanged
{
    /// <summary>
    /// Zero-based index of the shown page; GetAnimals clamps it to the range 0 to PageCount - 1.
    /// </summary>
    private int _pageNumber;

    private int _pageCount;

    private string _regCislo;

    private DateTime? _datumOd;

    private DateTime? _datumDo;

    /// <summary>
    /// Name of a PigAnimal property that paging reloads sort by; null keeps the order the DAO
    /// returned.
    /// </summary>
    private string _sortBy;

    private string _udalost;

    private int _totalAnimals;
    private int _totalOstatne;
    private int _totalPrasnice;

    private int _filteredAnimals;
    private int _filteredOstatne;
    private int _filteredPrasnice;

    public List<string> _calculatedDatesList;

    private ObservableCollection<PigAnimal> _animal;

    /// <summary>
    /// Direction last applied by GetAnimals; the sorting handlers copy it back onto the clicked
    /// column.
    /// </summary>
    private DataGridSortDirection? _sortDirection;

    /// <summary>
    /// Report status filter; Refresh leaves it as "" rather than null.
    /// </summary>
    private string _stavHlasenia;

    private bool _isMainChecked;

    private List<string> _statusyHlaseni;

    private Visibility _btnMoveVisibility;

    /// <summary>
    /// Main rows the user checked; kept across reloads so markChecked can tick them again on any
    /// page, and read by both visibility methods.
    /// </summary>
    public List<PigAnimal> _checkedItemsList = new List<PigAnimal>();

    /// <summary>
    /// Detail movement rows checked in expanded row details; removal matches them by reference.
    /// </summary>
    public List<PigRegisterDetail> _checkedDetailsItemsList = new List<PigRegisterDetail>();
    public ICollectionView InventorySource
    {
        get
        {
            return this.cvs.View;
        }
    }


    /// <summary>
    /// The default is one of the values offered by PageSizes.
    /// </summary>
    private int _pageSize = 20;

    /// <summary>
    /// Source whose methods load the detail rows for EnsureRowDetailsAsync,
    /// OnLoadingNotSpracovaneDetail and the popup.
    /// </summary>
    private PigRegisterDetail _ReportDetailSource = new PigRegisterDetail();

    private readonly MessageCodesDAO messageCodesDAO = new MessageCodesDAO();

    private CollectionViewSource cvs = new CollectionViewSource();

    public PigAnimalViewModel()
    {
        try
        {
            // Each paging command passes a target index and lets GetAnimals clamp it; none passes
            // a sort direction, so sorting by _sortBy is always ascending.
            NaplnPrvuStranu = new RelayCommand(delegate
            {
                GetAnimals(0, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
            });

            PoslednaStrana = new RelayCommand(delegate
            {
                // _pageCount is one past the last index, so GetAnimals clamps it: with 3 pages it
                // becomes index 2.
                GetAnimals(_pageCount, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
            });
            PredoslaStrana = new RelayCommand(delegate
            {
                // On the first page this asks for index -1; GetAnimals keeps the index within
                // the pages.
                GetAnimals(_pageNumber - 1, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
            });
            DalsiaStrana = new RelayCommand(delegate
            {
                GetAnimals(_pageNumber + 1, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
            });
            // RegCisloChanged and ObnovStranu reload the current page with the stored filters.
            RegCisloChanged = new RelayCommand(delegate
            {
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
            });
            ObnovStranu = new RelayCommand(delegate
            {
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
            });
            RefreshCommand = new RelayCommand(delegate
            {
                Refresh();
            });
            _statusyHlaseni = new List<string>();
            // Refresh executes NaplnPrvuStranu, so the commands above must be assigned before this
            // call.
            Refresh();
        }
        catch (Exception ex)
        {
            // Any exception, including one from the first load, is logged and swallowed, so the
            // view model is still created with whatever state was set before the failure.
            LogMessage.Instance.SaveLogMessage("Error", "PigAnimalViewModel.constructor: " + ex.ToString(), ex.Message);
            return;
        }
    }
    /// <summary>
    /// Rebuilds the page from scratch on each call, with no caching. The filter arguments come from
    /// the shared fields, except DatumOd and DatumDo, which are read from the properties directly.
    /// </summary>
    private void GetAnimals(int pageIndex, int pageSize, string regCislo, string stavHlasenia, string orderBy, DataGridSortDirection? sortDirection)
    {
        PigAnimalViewDAO pigAnimalViewDAO = new PigAnimalViewDAO();
        ObservableCollection<PigAnimal> observableCollection = pigAnimalViewDAO.getZvierataPodlaFarmy();
        // Totals come from the unfiltered farm list. Example: rows O=10, P=5 and another
        // category=2 give TotalOstatne 10, TotalPrasnice 5 and TotalAnimals 17; other categories
        // count only in TotalAnimals.
        TotalOstatne = observableCollection.Where(x => x.animalCategory == "O").Select(x => (int)x.sumOfAnimals).Sum();
        TotalPrasnice = observableCollection.Where(x => x.animalCategory == "P").Select(x => (int)x.sumOfAnimals).Sum();
        TotalAnimals = observableCollection.Select(x => (int)x.sumOfAnimals).Sum();

        // A status or either date switches to the status/date query, which replaces the list the
        // totals were computed from.
        if (!string.IsNullOrEmpty(stavHlasenia) || DatumOd.HasValue || DatumDo.HasValue)
        {
            observableCollection = pigAnimalViewDAO.getZvierataPodlaFarmyAStatusu(stavHlasenia, DatumOd, DatumDo);
        }

        // "SelectionButton2" is never sorted on, and a name that matches no PigAnimal property
        // leaves both the order and _sortDirection unchanged.
        if (orderBy != null && orderBy != "SelectionButton2")
        {
            System.Reflection.PropertyInfo propertyInfo = typeof(PigAnimal).GetProperty(orderBy);
            if (propertyInfo != null)
            {
                // The argument is the column's current direction and the result is its opposite:
                // none or Descending gives Ascending, and Ascending gives Descending.
                if (!sortDirection.HasValue || sortDirection == DataGridSortDirection.Descending)
                {
                    observableCollection = new ObservableCollection<PigAnimal>(observableCollection.OrderBy(x => propertyInfo.GetValue(x, null)).ToList());
                    _sortDirection = DataGridSortDirection.Ascending;
                }
                else
                {
                    observableCollection = new ObservableCollection<PigAnimal>(observableCollection.OrderByDescending(x => propertyInfo.GetValue(x, null)).ToList());
                    _sortDirection = DataGridSortDirection.Descending;
                }
            }
        }
        // Case-insensitive substring match; an empty RegCislo matches every row.
        if (regCislo != null)
        {
            observableCollection = new ObservableCollection<PigAnimal>(observableCollection.Where((PigAnimal a) => a.regNr.ToLower().Contains(regCislo.ToLower())).ToList());
        }
        // Also runs for "", which Refresh sets. Only rows whose regNr occurs in the status details
        // are kept, and a null or empty detail result leaves the list unfiltered.
        if (stavHlasenia != null)
        {
            Helpers.DAO.PigAnimalsDAO pigAnimalsDAO = new Helpers.DAO.PigAnimalsDAO();
            ObservableCollection<PigRegisterDetail> detailData = pigAnimalsDAO.getPigAnimalRegisterByStavHlasenia(stavHlasenia);
            if (detailData != null && detailData.Count > 0)
            {
                observableCollection = new ObservableCollection<PigAnimal>(
                    observableCollection.Where(obj1 => detailData.Any(obj2 => obj1.regNr == obj2.regNr)));
            }
        }

        // Filtered totals cover all filters but not paging, so they describe every page together.
        FilteredAnimals = observableCollection.Select(x => (int)x.sumOfAnimals).Sum();

        FilteredOstatne = observableCollection.Where(x => x.animalCategory == "O").Select(x => (int)x.sumOfAnimals).Sum();
        FilteredPrasnice = observableCollection.Where(x => x.animalCategory == "P").Select(x => (int)x.sumOfAnimals).Sum();

        long count = observableCollection.Count();


        // Example: 45 rows at size 20 give PageCount 3. With 0 rows PageCount is 0, the Min gives
        // -1 and the Max then gives page 0.
        PageCount = (int)Math.Ceiling((double)count / (double)pageSize);
        // A page index before the first or past the last page shows that end page.
        pageIndex = Math.Max(0, Math.Min(pageIndex, PageCount - 1));
        PageNumber = pageIndex;

        // zaškrtnutie hlásení, ktoré boli vyselectované pred sortingom
        if (_checkedItemsList != null && _checkedItemsList.Count > 0)
        {
            // markChecked sets IsSelected on the objects in place before paging, so a checked row
            // is ticked again on whichever page it lands.
            observableCollection = markChecked(observableCollection);
        }
        // Example: index 2 at size 20 skips 40 rows; with 45 rows the last page shows 5.
        Animals = new ObservableCollection<PigAnimal>(observableCollection.Skip(pageIndex * pageSize).Take(pageSize));
    }

    public ObservableCollection<PigAnimal> Animals
    {
        get
        {
            return this._animal;
        }
        private set
        {
            SetProperty<ObservableCollection<PigAnimal>>(ref this._animal, value, "Animals");
        }
    }

    public List<string> CalculatedDatesList
    {
        get
        {
            return this._calculatedDatesList;
        }
        private set
        {
            SetProperty<List<string>>(ref this._calculatedDatesList, value, "CalculatedDatesList");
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


    public int PageNumber
    {
        get { return this._pageNumber; } 
        set { SetProperty<int>(ref _pageNumber, value, "PageNumber");  }
    }

    public int TotalAnimals
    {
        get { return this._totalAnimals; } 
        set { SetProperty<int>(ref this._totalAnimals, value, "TotalAnimals");  }
    }

    public int TotalOstatne
    {
        get { return this._totalOstatne; }
        set { SetProperty<int>(ref this._totalOstatne, value, "TotalOstatne"); }
    }

    public int TotalPrasnice
    {
        get { return this._totalPrasnice; }
        set { SetProperty<int>(ref this._totalPrasnice, value, "TotalPrasnice"); }
    }

    public int FilteredAnimals
    {
        get { return this._filteredAnimals; } 
        set { SetProperty<int>(ref this._filteredAnimals, value, "FilteredAnimals");  }
    }

    public int FilteredOstatne
    {
        get { return this._filteredOstatne; }
        set { SetProperty<int>(ref this._filteredOstatne, value, "FilteredOstatne"); }
    }

    public int FilteredPrasnice
    {
        get { return this._filteredPrasnice; }
        set { SetProperty<int>(ref this._filteredPrasnice, value, "FilteredPrasnice"); }
    }

    public bool IsMainChecked
   {
        get { return this._isMainChecked; }
   }


   public int PageCount
    {
        get { return this._pageCount; }
        private set { SetProperty<int>(ref this._pageCount, value, "PageCount");  }
    }

    public int PageSize
    {
        get { return this._pageSize; } 
        // Any assignment, even of the same value, reloads from page 0.
        set { SetProperty<int>(ref this._pageSize, value, "PageSize"); 
            Refresh(); }
    }

    /// <summary>
    /// addCheckedMain sets this to Visible, and removeCheckedMain sets it to Collapsed when no
    /// checked main row remains.
    /// </summary>
    public Visibility BtnMoveVisibility
    {
        get { return _btnMoveVisibility; }
        private set { _btnMoveVisibility = value; }
    }


    // vrati zoznam názvov stavov hlásení
    public List<string> StavyHlasenia
    {
        get
        {
            // Queries the status table on every read.
            var items = PigRegisterStatusDAO.getAllPigregisterStatus();
            return items.Select(x => x.StatusName).ToList();
        }
    }

    // v setteri som prebral hodnotu do filtru stavu hlásenia, ktorý je nastavený v comboboxe
    // prekreslenie stránky
    public string StavHlasenia
    {
        get { return this._stavHlasenia; }
        set { SetProperty<string>(ref this._stavHlasenia, value, "StavHlasenia");

            // Reloads the current page with the new status; the DAO query and the detail filter in
            // GetAnimals both use it.
            GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
        }
    }


    public List<string> Udalosti
    {
        get
        {
            // Queries and sorts the message codes on every read.
            return messageCodesDAO.getAllMessageCodesData().OrderBy(x => x.operationName).Select(x => x.operationName).ToList();
        }
    }

    public string Udalost
    {
        get { return this._udalost; }
        set
        {
            SetProperty<string>(ref this._udalost, value, "Udalost");
            // Reloads the current page with the stored filters.
            GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
        }
    }

    public string SortBy
    {
        get { return this._sortBy; }
        // Refresh goes back to page 0, and because it passes no direction the new column is sorted
        // ascending.
        set { SetProperty<string>(ref this._sortBy, value, "SortBy");
            Refresh(); 
        }
    }

    public void Refresh()
    {
        // The page is reset through the property before the reload, so the change is raised and
        // NaplnPrvuStranu always starts from page 0.
        this.PageNumber = 0;

        this.NaplnPrvuStranu.Execute(null);
        // This runs after the reload, so it only affects the next query. The change is raised
        // through SetProperty so the combobox shows it, and GetAnimals is not re-entered.
        SetProperty<string>(ref this._stavHlasenia, "", "StavHlasenia");
    }

    public ObservableCollection<PigAnimalViewModel> animals { get; set; }


    public string RegCislo
    {
        get { return this._regCislo; }
        set
        {
            SetProperty<string>(ref this._regCislo, value, "RegCislo");
            // Reloads the current page immediately, so each change of the bound text triggers a
            // new query.
            GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
        }
    }

    public DateTime? DatumOd
    {
        get { return this._datumOd; }
        set
        {
            SetProperty<DateTime?>(ref this._datumOd , value, "DatumOd");
            // Setting either date makes GetAnimals use the status/date query instead of the plain
            // farm list.
            GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
        }
    }

    public DateTime? DatumDo
    {
        get { return this._datumDo; }
        set
        {
            SetProperty<DateTime?>(ref this._datumDo, value, "DatumDo");
            GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _sortBy, null);
        }
    }


    public List<int> PageSizes
    {
        get
        {
            // Returns a new list on each read.
            return new List<int>
            {
                5, 10, 20, 50, 100
            };
        }
    }


    public List<PigAnimal> CheckedItemsList
    {
        get { return this._checkedItemsList; }
        set { }
    }

    /// <summary>
    /// Parses with the current culture, so the decimal separator accepted depends on system
    /// settings.
    /// </summary>
    private bool isDecimal(string inValue)
    {
        decimal integerI;

        if (decimal.TryParse(inValue, out integerI))
        {
            return true;

        }
        else
        {
            return false;
        }
    }

    public void OnLoadingNotSpracovaneDetail(string regNr, string animalCategory)
    {
        LogMessage.Instance.SaveLogMessage("Info", "OnLoadingNotSpracovaneDetail()", null);
        var reportData = _ReportDetailSource.PigRegisterNotSpracovane(regNr, animalCategory);
    }

    /// <summary>
    /// Runs synchronously despite the name. It picks the detail source from the row's clickedTag
    /// and sets IsCheckedBoxEnabled on the rows it returns.
    /// </summary>
    public ObservableCollection<PigRegisterDetail> EnsureRowDetailsAsync(PigAnimal record)
    {
        string regNr = record.regNr;
        string animalCategory = record.animalCategory;
        string stavHlasenia = _stavHlasenia;
        ObservableCollection<PigRegisterDetail> filteredDetails = new ObservableCollection<PigRegisterDetail>();

        string tag = record.clickedTag;
        // A "rozdiel" tag returns the unsubmitted movements as loaded, with no check-box rules
        // applied.
        if (tag == "rozdiel")
        {
            filteredDetails = _ReportDetailSource.PigRegisterNotSpracovane(regNr, animalCategory);
            return filteredDetails;
        }
        filteredDetails = _ReportDetailSource.PigRegisterDetailByregNrCategory(regNr, animalCategory, this.DatumOd, this.DatumDo, stavHlasenia);
           // && binds tighter than ||, so the reportCode test applies only to state "7". States 2,
           // 4, 6, 8 and 10 are always locked, and 7 is locked only when it has a reportCode.
           filteredDetails.Where(item => item.reportState == "2" || item.reportState == "4" || item.reportState == "6" || item.reportState == "8" || item.reportState == "10" || item.reportState == "7" && !string.IsNullOrEmpty(item.reportCode))
                .ToList()
                .ForEach(item => 
                item.IsCheckedBoxEnabled = false);

        if (StavHlasenia != null)
        {
            filteredDetails.Where(x => x.StatusName == _stavHlasenia);
        }

        // While any main row is checked, every detail check box is disabled, so checks are made
        // either on main rows or on detail rows.
        if (_checkedItemsList != null && _checkedItemsList.Count > 0) // tzn ze bola vyselectovana aspon 1 polozka
        {
            // ak je vyselekotovaná aspon 1 položka, tak tabuľke sa skryje ckecbox, nedá sa zaskrtávať
            filteredDetails.ToList().ForEach(item => item.IsCheckedBoxEnabled = false);
        }

        return filteredDetails;
    }

    // Event handler for loading row details
    public void OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
    {
        // Details may load for rows that are not PigAnimal records; those are ignored.
        var dataGridRow = e.Row;
        if (dataGridRow == null)
        {
            return;
        }

        var record = dataGridRow.DataContext as PigAnimal;
        if (record == null)
        {
            return;
        }

        // The details template must be a Panel whose first child is a DataGrid, or these casts
        // throw.
        var detailsElement = (Panel)e.DetailsElement;
        var dataGrid = (DataGrid)detailsElement.Children[0];

        

        // Load the details based on the row `regNr` and `animal_category`, and the global filter
        try
        {
            // The finally block clears clickedTag even if loading throws, so the next expansion of
            // this row loads normal details unless the tag is set again.
            ObservableCollection<PigRegisterDetail> popupDetail = EnsureRowDetailsAsync(record);                
            dataGrid.ItemsSource = popupDetail;

        }
        finally
        {
            // Clear the clicked tag after loading
            record.clickedTag = null;
        }

    }


    /// <summary>
    /// The column Tag must hold a PigAnimal property name. The sort is used for this reload only:
    /// _sortBy is unchanged, so later paging sorts by _sortBy again.
    /// </summary>
    public void pohybyCRHZDataGrid_Sorting(object sender, DataGridColumnEventArgs e)
    {
        // prekreslenie stránky, pričom predávam zoradovací stĺpec, DataGridSortDirection
        GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, e.Column.Tag.ToString(), e.Column.SortDirection);

        // Writing back the applied direction makes the next click on this column reverse it.
        e.Column.SortDirection = _sortDirection;
    }

    /// <summary>
    /// Runs the same reload as the main-grid handler, with the clicked detail column's Tag as the
    /// sort name.
    /// </summary>
    public void pohybyCRHZDataGridDetails_Sorting(object sender, DataGridColumnEventArgs e)
    {
        // prekreslenie stránky, pričom predávam zoradovací stĺpec, DataGridSortDirection
        GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, e.Column.Tag.ToString(), e.Column.SortDirection);

        e.Column.SortDirection = _sortDirection;
    }
    // vybraný chceckbox pri hlásení
    public void addCheckedMain ( PigAnimal pigAnimal)
    {
        // There is no duplicate check; removeCheckedMain removes every copy at once.
        BtnMoveVisibility = Visibility.Visible;
        _checkedItemsList.Add(pigAnimal);
    }

    // zrušenie výberu zaškrtávacieho boxu pri hlásení 
    public void removeCheckedMain(PigAnimal pigAnimal)
    {

        // Removes every checked entry with the same regNr and category, so a reloaded copy of the
        // row is matched as well.
        List<PigAnimal> newItemsList = _checkedItemsList.ToList().Filter(f => !(f.regNr == pigAnimal.regNr && f.animalCategory == pigAnimal.animalCategory)).ToList();

       // kontrola, či uživateľ vymazal vsetky zaskrtnute polozky hlásení. Ak áno, tlačidlo presunu sa skryje.
        if (newItemsList.Count < 1)
        {
            BtnMoveVisibility = Visibility.Collapsed;
        }

        // vyfiltrovaný zoznam hlásení, ktoré neboli usheckované
         _checkedItemsList = newItemsList;
    }


    // vrati zoznam vidiaitelnych buttonov v hornej listu tolbare pre CSHZ - podla pozívania hláseniek
    public List<string> checkButtonsVisibility()
    {
        // Main-row checks and detail checks select different button sets, and a mix of both shows
        // none. Only main rows gives Move and Send. Only details gives a button only when all of
        // them share one state group; no checks at all gives an empty list.
        List<string> buttonsToShow = new List<string>();
        // urci zoznam vidiaitelnych tlacidiel

        if (_checkedItemsList == null || _checkedItemsList.Count == 0)
        {
            if (_checkedDetailsItemsList != null && _checkedDetailsItemsList.Count > 0)
            {
                // ziskam počet detailnych položiek v stave 1
                var stav1 = _checkedDetailsItemsList.ToList().Filter(n => n.reportState == "1").ToList();
                var stav5 = _checkedDetailsItemsList.ToList().Filter(n => n.reportState == "5").ToList();

                // počet vyselectovaných pohybov v CEHZ (pohyby bez upravy hlásení na crhz)
                var pohbyCEHZPocetNeodoslanych = _checkedDetailsItemsList.ToList().Filter(n => n.reportState == "7" && string.IsNullOrEmpty(n.reportCode)).ToList();

                // Example: three details in states 1, 1 and 5 give 3 == 2 + 1, so Delete is shown;
                // Send is not, because 3 != 2.
                if ( _checkedDetailsItemsList.Count == stav1.Count + stav5.Count )
                {
                    // ak su vsetky polozky v detaile v stave 1 alebo 5 (Spracovane v cehz), je zobrazene tl.Mazat a tl.Odoslat do crhz
                    buttonsToShow.Add("btnCEHZActionDelete");

                    if (_checkedDetailsItemsList.Count == stav1.Count)
                    {
                        // tl. odoslat do crhz je zobrazene, iba ak je vsetkým vyselektovaným pohybom status 1
                        buttonsToShow.Add("btnCEHZActionSend");
                    }
                } else
                {
                    // This applies only when every detail is state "7" with an empty reportCode.
                    if (_checkedDetailsItemsList.Count == pohbyCEHZPocetNeodoslanych.Count)
                    {                        
                        // ak je pocet vyselektovaných pohybov v stave 7 a reportCode nie je vyplnené, je zobrazené tl vrátenie pohybu do cehz
                        buttonsToShow.Add("btnCEHZActionDeleteCehzDeleted");
                    }
                    else
                    {
                        // ziskam počet detailnych položiek v stave 3 alebo 9 alebo 11
                        var stav4 = _checkedDetailsItemsList.ToList().Filter(n => n.reportState == "3" || n.reportState == "9" || n.reportState == "11").ToList();

                        // The variable stav4 holds states 3, 9 and 11; any mixed selection adds no
                        // button.
                        if (_checkedDetailsItemsList.Count == stav4.Count)
                        {
                            // pre polozky v stave 3, 9 alebo 11 zobraz tlacidlo ZRUSIT
                            buttonsToShow.Add("btnCEHZActionCancel");
                        }
                    }

                }


            }


        } else  if (_checkedDetailsItemsList == null || _checkedDetailsItemsList.Count == 0)
        {
            // Reached only when main rows are checked and no details are.
            buttonsToShow.Add("btnCEHZActionMove");
            buttonsToShow.Add("btnCEHZActionSend");
        }
        return buttonsToShow;
    }


    /// <summary>
    /// Collects the directly checked details plus all details of the checked main rows, then offers
    /// report buttons from their move codes. With no such details it returns an empty list.
    /// </summary>
    public List<string> checkReportsVisibility()
    {

        // v tomto zozname su vsetky vyselektovane hlásenia
        List<PigRegisterDetail> _checkedDetailsAll = new List<PigRegisterDetail>();

        if (_checkedDetailsItemsList != null && _checkedDetailsItemsList.Count > 0)
        {
           _checkedDetailsAll = new List<PigRegisterDetail>(_checkedDetailsItemsList);
        }
        if (_checkedItemsList != null && _checkedItemsList.Count > 0)
        {
            // skusim ziskat detail z tych vyselektovaných
            List<string> regNrCategoryAnimals = _checkedItemsList.Select(s => s.regNr + "_" + s.animalCategory).ToList();


            // Each checked main row becomes a key of the form regNr + "_" + animalCategory.
            ObservableCollection<PigRegisterDetail> detailAll = PigAnimalsDAO.getPigAnimalRegisterByRegNrCategoryStatus(regNrCategoryAnimals);
            
            if (detailAll != null && detailAll.Count > 0)
            {
                _checkedDetailsAll.AddRange(detailAll);
            }

        }


        if (_checkedDetailsAll != null && _checkedDetailsAll.Count > 0)
        {
            // The individual register report is offered whenever any detail is present.
            List<string> buttonsToShow = new List<string> { "OSIndividualnyRegister" };

            if (_checkedDetailsAll.Contains(p => p.moveCode == "61"))
            {

                buttonsToShow.Add("OSSellForOwnUsage");
            }

            if (_checkedDetailsAll.Contains(p => p.moveCode == "100"))
            {

                buttonsToShow.Add("OSDokladOPremiestneni");
            }
            // Example: a single detail with moveCode "61" yields OSIndividualnyRegister,
            // OSSellForOwnUsage and OSCountChange.
            List<string> listCodes = new List<string> { "01", "90", "80", "40", "61", "62" };
            if (_checkedDetailsAll.Contains(p => listCodes.Contains(p.moveCode)))
            {

                buttonsToShow.Add("OSCountChange");
            }
            return buttonsToShow;
        }

        return new List<string>();

    }

    /// <summary>
    /// There is no duplicate check; removeCheckedDetail drops every entry holding the same
    /// reference.
    /// </summary>
    public void addCheckedDetail(PigRegisterDetail pigAnimal)
    {
        _checkedDetailsItemsList.Add(pigAnimal);
    }

    public void removeCheckedDetail(PigRegisterDetail pigAnimal)
    {

        // This removes only the unchecked movement itself, matched by reference.
        List<PigRegisterDetail> newItemsList = _checkedDetailsItemsList.ToList().Filter(f => !ReferenceEquals(f, pigAnimal)).ToList();

        // vyfiltrovaný zoznam hlásení, ktoré neboli usheckované
        _checkedDetailsItemsList = newItemsList;
    }

    /// <summary>
    /// Returns the same collection it was given. Rows are matched to checked items by comparing
    /// every public property except IsSelected, so values must be equal rather than the same
    /// object.
    /// </summary>
    private ObservableCollection<PigAnimal> markChecked (ObservableCollection<PigAnimal> zvierata)
    {
        ObservableCollection<PigAnimal> lzvierata = new ObservableCollection<PigAnimal>();
        PropertyInfo[] properties = typeof(PigAnimal).GetProperties();
        foreach(PigAnimal ch in zvierata)
        {
            PigAnimal checkedItem =
                _checkedItemsList.FirstOrDefault(item =>
                {
                    foreach (var property in properties)
                    {
                        // IsSelected is skipped because it is the flag being restored, and it
                        // differs between a fresh row and the stored one.
                        if (property.Name != "IsSelected")
                        {
                            var valueItem = property.GetValue(item);
                            var valueCh = property.GetValue(ch);

                            // A null matches only another null; otherwise Equals compares the
                            // values.
                            if (valueItem == null || valueCh == null)
                            {
                                if (valueItem != valueCh)
                                    return false;
                            }
                            else if (!valueItem.Equals(valueCh))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                });


            if (checkedItem != null)
            {
                // This only sets the flag, never clears it; unchecked rows keep the value they
                // came with from the DAO.
                ch.IsSelected = true;
            }
        }
        return zvierata;
    }
    // toto zavrieme po vyselectovani udalosti v comboboxu
    internal void ClearFilter()
    {
        // Each setter below reloads on its own, so clearing runs GetAnimals four times before the
        // Refresh.
        DatumOd = null;
        DatumDo = null;
        RegCislo = "";
        StavHlasenia = null;  // v comborboxe naplnenie prazdnym retazcom, tym padom na 2reload sa nesiltra stav hlasenia
        // Refresh reloads page 0 and then leaves the status as "".
        Refresh();
    }



    // pri zobrazeni okna s hláseniami, ktoré neboli odoslané na CRHZ
    public async Task<ObservableCollection<PigRegisterDetail>> GetPopupDetailsAsync(PigAnimal row)
    {

        // The query runs synchronously on the caller's thread; the task is already completed when
        // returned.
        ObservableCollection<PigRegisterDetail> list = _ReportDetailSource.PigRegisterNotSpracovane(row.regNr, row.animalCategory);
        return await Task.FromResult(list);
    }


}
