/*
 * Loads the farm's sheep through SheepAnimalViewDAO.getZvierataPodlaFarmy, counts them by report
 * status, narrows them with reflection-driven column rules and the code, status, sex, date and
 * event choices, sorts them by a property name, and publishes the result as Animals together with
 * the label counts. Nearly every filter setter and paging command ends in one of the two
 * GetAnimals overloads, which rebuild the whole list from the stored filter fields. The overload
 * with bSkipDbCall can reuse the current Animals instead of querying. Selection lives in
 * CheckedItemsList, matched by animalCode. Add and remove calls update that list, mark IsSelected,
 * reload and may raise OnScrollGridToPos. checkButtonsVisibility derives button names from the
 * statuses of the selected animals.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Sheeps;
using XAct;

namespace winreg.ViewModel
{
    /// <summary>
    /// The private fields hold the current filter state that every reload reads. Each setter below
    /// stores its new value first and then reloads, so the reload sees the value that was just set.
    /// </summary>
    public class SheepAnimalViewModel : ObservableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Changing this through PageSize also resets to page 1, because that setter calls Refresh.
        /// </summary>
        private int _pageSize = 20;       // default
        private int _pageCount;
        /// <summary>
        /// One-based page index. PredoslaStrana keeps it at 1 or above, and GetAnimals overwrites
        /// it with the index it was given.
        /// </summary>
        private int _pageNumber = 1;       // default

        /// <summary>
        /// addCheckedMain raises the event with bAdd true and removeCheckedMain raises it with bAdd
        /// false, each only when its scrollToPos argument is true. The animal passed is the one
        /// that was toggled.
        /// </summary>
        public delegate void ScrollGridToPos(SheepAnimal sheepAnimal, bool bAdd);
        public event ScrollGridToPos OnScrollGridToPos;
        public Microsoft.UI.Xaml.Data.ICollectionView InventorySource
        {
            get
            {
                return this.cvs.View;
            }
        }
        /// <summary>
        /// Display texts for the report-status filter. GetAnimals turns them into codes:
        /// "Spracované" is 1, "Neodoslané" is 2 and "Odoslané" is 3. "Všetko" switches status
        /// filtering off.
        /// </summary>
        public List<string> Stavy { get; } = new List<string>
        {
            "Všetko",
            "Spracované",
            "Neodoslané",
            "Odoslané"
        };
        /// <summary>
        /// The blank entry maps to no sex code, so GetAnimals skips sex filtering for it. "Samec"
        /// and "Samica" map to the lowercase values that are compared with sex.
        /// </summary>
        public List<string> Pohlavia { get; } = new List<string>
        {
            " ",
            "Samec",
            "Samica"
        };
        private string _regCislo;
        private DateTime? _datumOd;
        private DateTime? _datumDo;
        private string _sortBy;
        private string _udalost;
        private int _totalAnimals;
        private int _totalOstatne;
        private int _totalPrasnice;
        private int _filteredAnimals;
        /// <summary>
        /// Holds the selected animals. removeCheckedMain, checkButtonsVisibility and markChecked
        /// read it directly. Replacing it through CheckedItemsList keeps the selected count and the
        /// panel visibility in step.
        /// </summary>
        public List<SheepAnimal> _checkedItemsList = new List<SheepAnimal>();
        /// <summary>
        /// A null or empty list means that no column rules are applied.
        /// </summary>
        private List<FilterObject> _filter;
        private MessageCodesDAO messageCodesDAO = new MessageCodesDAO();
        public List<string> _calculatedDatesList;
        private CollectionViewSource cvs = new CollectionViewSource();

        private ObservableCollection<SheepAnimal> _animal;
        /// <summary>
        /// sortAnimals stores the direction it actually applied here. sheepAnimalDataGrid_Sorting
        /// then copies it back onto the grid column.
        /// </summary>
        private DataGridSortDirection? _sortDirection;
        private string _stavHlasenia;
        private string _pohlavie;

        private bool _isMainChecked;

        private List<string> _statusyHlaseni;
        private Visibility _btnMoveVisibility;

        /// <summary>
        /// The label texts show "0" until the first reload fills them.
        /// </summary>
        private string _lblCountAll = "0";
        private string _lblCountFiltered = "0";
        private string _lblCountSprac = "0";
        private string _lblCountNotSent = "0";
        private string _lblCountSent = "0";
        private string _lblCountError = "0";
        private string _lblCountSelected = "0";

        /// <summary>
        /// Holds the count before any filter is applied, so it stays the same while filters change.
        /// </summary>
        public string LblCountAll
        {
            get => _lblCountAll;
            set => SetProperty(ref _lblCountAll, value);
        }

        /// <summary>
        /// Holds the count after all filters are applied.
        /// </summary>
        public string LblCountFiltered
        {
            get => _lblCountFiltered;
            set => SetProperty(ref _lblCountFiltered, value);
        }
        public string LblCountSprac
        {
            get => _lblCountSprac;
            set => SetProperty(ref _lblCountSprac, value);
        }
        public string LblCountNotSent
        {
            get => _lblCountNotSent;
            set => SetProperty(ref _lblCountNotSent, value);
        }
        public string LblCountSent
        {
            get => _lblCountSent;
            set => SetProperty(ref _lblCountSent, value);
        }
        public string LblCountError
        {
            get => _lblCountError;
            set => SetProperty(ref _lblCountError, value);
        }
        public string LblCountSelected
        {
            get => _lblCountSelected;
            set => SetProperty(ref _lblCountSelected, value);
        }
        /// <summary>
        /// Each reload assigns a whole new collection, so bound views are updated through this
        /// property's change notification and not through item-level events.
        /// </summary>
        public ObservableCollection<SheepAnimal> Animals
        {
            get => _animal;
            private set => SetProperty(ref _animal, value);
        }

        public List<String> CalculatedDatesList
        {
            get => _calculatedDatesList;
            private set => SetProperty(ref _calculatedDatesList, value);
        }

        /// <summary>
        /// Every command below except RefreshCommand reloads with the current filter fields. They
        /// differ only in the page index they pass.
        /// </summary>
        public ICommand NaplnPrvuStranu { get; }
        public ICommand PredoslaStrana { get; }
        public ICommand DalsiaStrana { get; }
        public ICommand PoslednaStrana { get; }
        public ICommand RegCisloChanged { get; }
        public ICommand RefreshCommand { get; }
        public ICommand CheckboxCommandx { get; }
        public ICommand ObnovStranu { get; }
        public ICommand Filtruj { get; }

        public int PageNumber { get => _pageNumber; set => SetProperty(ref _pageNumber, value); }
        public int TotalAnimals
        {
            get => _totalAnimals;
            set => SetProperty(ref _totalAnimals, value);
        }

        public int TotalOstatne
        {
            get => _totalOstatne;
            set => SetProperty(ref _totalOstatne, value);
        }

        public int TotalPrasnice
        {
            get => _totalPrasnice;
            set => SetProperty(ref _totalPrasnice, value);
        }

        public int FilteredAnimals
        {
            get => _filteredAnimals;
            set => SetProperty(ref _filteredAnimals, value);
        }

        public bool IsMainChecked
        {
            get => _isMainChecked;
        }

        /// <summary>
        /// Computed in GetAnimals as the ceiling of the filtered count divided by the page size.
        /// For example, 45 animals at size 20 give 3 pages, and no animals give 0.
        /// </summary>
        public int PageCount { get => _pageCount; private set => SetProperty(ref _pageCount, value); }

        /// <summary>
        /// Stores the new size, then Refresh returns to page 1 so the page index cannot refer to
        /// the old page size.
        /// </summary>
        public int PageSize
        {
            get => _pageSize;
            set
            {
                SetProperty(ref _pageSize, value);
                Refresh();
            }
        }

        public Visibility BtnMoveVisibility { get => _btnMoveVisibility; private set => _btnMoveVisibility = value; }


        /// <summary>
        /// Queries RegisterStatusDAO again on every read with the argument 3 and returns only the
        /// status names.
        /// </summary>
        public List<string> StavyHlasenia => RegisterStatusDAO.getAllRegisterStatusByAnimalCode(3).Select(x => x.StatusName).ToList();

        /// <summary>
        /// Stores the chosen text and reloads the current page. The texts GetAnimals recognises are
        /// "Všetko", "Chyba", "Spracované", "Odoslané" and "Neodoslané".
        /// </summary>
        public string StavHlasenia
        {
            get => _stavHlasenia;
            set
            {
                SetProperty(ref _stavHlasenia, value);
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie,_sortBy, _filter, null);
            }
        }
        public string Pohlavie
        {
            get => _pohlavie;
            set
            {
                SetProperty(ref _pohlavie, value);
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, value, _sortBy, _filter, null);
            }
        }

        /// <summary>
        /// Rebuilt from messageCodesDAO on every read and sorted by name. GetAnimals maps the
        /// chosen name back to every code that carries it.
        /// </summary>
        public List<string> Udalosti => messageCodesDAO.getAllMessageCodesData().OrderBy(x => x.operationName).Select(x => x.operationName).ToList();
        public string Udalost
        {
            get => _udalost;
            set
            {
                SetProperty(ref _udalost, value);
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
            }
        }

        /// <summary>
        /// The value is a property name of SheepAnimal that sortAnimals looks up by reflection.
        /// Setting it restarts from page 1.
        /// </summary>
        public string SortBy
        {
            get => _sortBy;
            set
            {
                SetProperty(ref _sortBy, value);
                Refresh();
            }
        }

        /// <summary>
        /// The commands must exist before the final Refresh, because Refresh executes
        /// NaplnPrvuStranu. Any exception is logged and swallowed, so construction still succeeds.
        /// In that case some commands may be null.
        /// </summary>
        public SheepAnimalViewModel()
        {
            try
            {
                NaplnPrvuStranu = new RelayCommand(() =>
                {
                    GetAnimals(1, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
                });

                PoslednaStrana = new RelayCommand(() =>
                {
                    // Jumps to the page count computed by the last reload. If the last reload
                    // found no animals, that count is 0.
                    GetAnimals(_pageCount, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
                });

                PredoslaStrana = new RelayCommand(() =>
                {
                    // On page 1 this stays at 1, because Math.Max(1, 0) is 1.
                    GetAnimals(Math.Max(1, _pageNumber - 1), _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
                });

                DalsiaStrana = new RelayCommand(() =>
                {
                    GetAnimals(_pageNumber + 1, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
                });

                RegCisloChanged = new RelayCommand(() =>
                {
                    GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);                    
                });

                ObnovStranu = new RelayCommand(() =>
                {
                    GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
                });

                Filtruj = new RelayCommand(() =>
                {
                    GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
                });

                RefreshCommand = new RelayCommand(() =>
                {
                    Refresh();
                });

                _statusyHlaseni = new List<string>();

                RefreshCommand = new RelayCommand(() => Refresh());
                // Initial load of page 1 with no filters set.
                Refresh();
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "SheepAnimalViewModel.constructor: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Always reloads from the DAO, so the counts and the list reflect the current database
        /// state. Most callers pass a null sortDirection, which sortAnimals treats as ascending.
        /// Unlike the overload below, this one also applies the date range and the event.
        /// </summary>
        private void GetAnimals(
           int pageIndex, int pageSize,
           string? animalCode,
           string? stavHlasenia,
           string? pohlavie,
           string? orderBy,
           List<FilterObject> filter,
           DataGridSortDirection? sortDirection)
        {
            ObservableCollection<SheepAnimal> zvierata = SheepAnimalViewDAO.getZvierataPodlaFarmy();
            // These status counts are taken from the unfiltered farm list. They use the codes that
            // the status switch below maps: 1 Spracované, 2 Neodoslané, 3 Odoslané and 4 Chyba.
            LblCountAll = zvierata.Count.ToString();
            LblCountSprac = zvierata.Where(a => a.CrhzReportStatus.Equals(1)).ToList().Count.ToString();
            LblCountNotSent = zvierata.Where(a => a.CrhzReportStatus.Equals(2)).ToList().Count.ToString();
            LblCountSent = zvierata.Where(a => a.CrhzReportStatus.Equals(3)).ToList().Count.ToString();
            LblCountError = zvierata.Where(a => a.CrhzReportStatus.Equals(4)).ToList().Count.ToString();

            // Filters narrow the list in a fixed order: column rules, then code, then reporting
            // state, then sex, then dates and event. Each step keeps only animals that passed every
            // step before it.
            if ((filter != null) && (filter.Count > 0))
            {
                zvierata = filterAnimals(zvierata, filter);
            }

            if (animalCode != null)
            {
                // The match is a substring match that ignores case. An empty code keeps every
                // animal that has a code but drops animals whose code is null.
                zvierata = new ObservableCollection<SheepAnimal>(zvierata.Where(a => a.animalCode != null && a.animalCode.Contains(animalCode, StringComparison.OrdinalIgnoreCase)).ToList());
            }

            if (stavHlasenia != null)
            {
                if (stavHlasenia != "Všetko")
                {
                    // Any text outside the four cases leaves the code at 0, so only animals with
                    // status 0 remain.
                    int stavKod = 0;
                    switch (stavHlasenia)
                    {
                        case "Chyba":
                            stavKod = 4;
                            break;
                        case "Spracované":
                            stavKod = 1;
                            break;
                        case "Odoslané":
                            stavKod = 3;
                            break;
                        case "Neodoslané":
                            stavKod = 2;
                            break;
                    }
                    zvierata = new ObservableCollection<SheepAnimal>(zvierata.Where(a => a.CrhzReportStatus.Equals(stavKod)).ToList());
                }
            }

            if (!string.IsNullOrEmpty(pohlavie))
            {
                // Any other value, such as the blank entry " ", leaves the code null, and sex
                // filtering is then skipped.
                string pohlavieKod = null;
                switch (pohlavie)
                {
                    case "Samec":
                        pohlavieKod = "samec";
                        break;
                    case "Samica":
                        pohlavieKod = "samica";
                        break;
                }

                if (!string.IsNullOrEmpty(pohlavieKod))
                {
                    // The comparison is exact and case-sensitive against the lowercase code.
                    zvierata = new ObservableCollection<SheepAnimal>(zvierata.Where(a => a.sex.Equals(pohlavieKod)).ToList());
                }
            }

            // The dates bound the date of birth, as in the cattle herd list. The event keeps the
            // animals whose event code has the chosen name.
            if (_datumOd.HasValue)
                zvierata = new ObservableCollection<SheepAnimal>(zvierata.Where(a => a.bornDate >= _datumOd.Value.Date).ToList());
            // The upper bound is exclusive at the next midnight, so the whole end day is included.
            // For example, 10 May at 15:30 becomes < 11 May 00:00.
            if (_datumDo.HasValue)
                zvierata = new ObservableCollection<SheepAnimal>(zvierata.Where(a => a.bornDate < _datumDo.Value.Date.AddDays(1)).ToList());
            // Reads the _udalost field directly, not a parameter.
            if (!string.IsNullOrEmpty(_udalost))
            {
                // If no message code has that name, the list is empty and no animals remain.
                List<string> kody = messageCodesDAO.getAllMessageCodesData().Where(x => x.operationName == _udalost).Select(x => x.operationCode).ToList();
                zvierata = new ObservableCollection<SheepAnimal>(zvierata.Where(a => kody.Contains(a.udalost)).ToList());
            }

            // The count is taken after filtering and before sorting. Sorting does not change the
            // count.
            long count = zvierata.Count();
            PageNumber = pageIndex;
            PageCount = (int)Math.Ceiling((double)count / pageSize);
            zvierata = sortAnimals(zvierata, orderBy, sortDirection);


            LblCountFiltered = zvierata.Count.ToString();

            // The full filtered and sorted list is published. setIsSelected then marks the
            // selected items on these same objects and returns the same collection.
            Animals = new ObservableCollection<SheepAnimal>(zvierata);
            Animals = setIsSelected(Animals);
        }
        /// <summary>
        /// When bSkipDbCall is true, the current Animals are reused, so both the counts and the
        /// filters work on the list already on screen. Here the not-sent count also requires an
        /// empty crhzreportid and the sent count requires a non-empty one. This overload does not
        /// apply the date range or the event.
        /// </summary>
        private void GetAnimals(
            int pageIndex, int pageSize,
            string? animalCode,
            string? stavHlasenia,
            string? pohlavie,
            string? orderBy,
            List<FilterObject> filter,
            DataGridSortDirection? sortDirection,
            bool bSkipDbCall)
        {
            // addCheckedMain and removeCheckedMain pass true here, so toggling a selection does
            // not query the database again.
            ObservableCollection<SheepAnimal> zvierata = bSkipDbCall ? Animals : SheepAnimalViewDAO.getZvierataPodlaFarmy();

            LblCountAll = zvierata.Count.ToString();
            LblCountSprac = zvierata.Where(a => a.CrhzReportStatus.Equals(1)).ToList().Count.ToString();
            LblCountNotSent = zvierata.Where(a => a.CrhzReportStatus.Equals(2) && string.IsNullOrEmpty(a.crhzreportid)).ToList().Count.ToString();
            LblCountSent = zvierata.Where(a => a.CrhzReportStatus.Equals(3) && !string.IsNullOrEmpty(a.crhzreportid)).ToList().Count.ToString();
            LblCountError = zvierata.Where(a => a.CrhzReportStatus.Equals(4)).ToList().Count.ToString();

            if ((filter != null) && (filter.Count > 0))
            {
                zvierata = filterAnimals(zvierata, filter);
            }

            if (animalCode != null)
            {
                zvierata = new ObservableCollection<SheepAnimal>(zvierata.Where(a => a.animalCode != null && a.animalCode.Contains(animalCode, StringComparison.OrdinalIgnoreCase)).ToList());
            }

            if (stavHlasenia != null)
            {
                if (stavHlasenia != "Všetko")
                {
                    int stavKod = 0;
                    switch (stavHlasenia)
                    {
                        case "Chyba":
                            stavKod = 4;
                            break;
                        case "Spracované":
                            stavKod = 1;
                            break;
                        case "Odoslané":
                            stavKod = 3;
                            break;
                        case "Neodoslané":
                            stavKod = 2;
                            break;
                    }
                    zvierata = new ObservableCollection<SheepAnimal>(zvierata.Where(a => a.CrhzReportStatus.Equals(stavKod)).ToList());
                }
            }

            if (!string.IsNullOrEmpty(pohlavie))
            {
                string pohlavieKod = null;
                switch (pohlavie)
                {
                    case "Samec":
                        pohlavieKod = "samec";
                        break;
                    case "Samica":
                        pohlavieKod = "samica";
                        break;
                }

                if (!string.IsNullOrEmpty(pohlavieKod))
                {
                    zvierata = new ObservableCollection<SheepAnimal>(zvierata.Where(a => a.sex.Equals(pohlavieKod)).ToList());
                }
            }

            long count = zvierata.Count();
            PageNumber = pageIndex;
            // For example, 7 animals at size 5 give Math.Ceiling(1.4), which is 2.
            PageCount = (int)Math.Ceiling((double)count / pageSize);
            zvierata = sortAnimals(zvierata, orderBy, sortDirection);


            LblCountFiltered = zvierata.Count.ToString();

            Animals = new ObservableCollection<SheepAnimal>(zvierata);
            Animals = setIsSelected(Animals);
        }


        /// <summary>
        /// Matches items by animalCode against CheckedItemsList. The matched items are the same
        /// objects as in animals, so setting IsSelected on them changes the returned collection in
        /// place. This method only sets the flag to true and never clears it.
        /// </summary>
        private ObservableCollection<SheepAnimal> setIsSelected(ObservableCollection<SheepAnimal> animals)
        {
            List<string> slist = CheckedItemsList.Select(s => s.animalCode).ToList();

            ObservableCollection<SheepAnimal> tst = new ObservableCollection<SheepAnimal>(animals.Filter(s => slist.Contains(s.animalCode)).ToList());
                // The assignment expression evaluates to true, so All never stops early and visits
                // every match.
                tst.All(a => a.IsSelected = true);

            return animals;
        }

        
        /// <summary>
        /// Combines the rules with AND by chaining lazy Where calls, which run only at the final
        /// ToList. A rule is skipped if its path is blank, it names no public property (looked up
        /// ignoring case), its value does not convert, or its operation does not fit the property
        /// type. A rule whose operation falls outside the switch adds no condition.
        /// </summary>
        private ObservableCollection<SheepAnimal> filterAnimals(ObservableCollection<SheepAnimal> source, List<FilterObject>? filters)
        {
            // Returns early for a null or empty source or filter list. A null source becomes an
            // empty collection, so callers never receive null.
            if (source == null || source.Count == 0 || filters == null || filters.Count == 0)
                return source ?? new ObservableCollection<SheepAnimal>();

            IEnumerable<SheepAnimal> q = source;

            foreach (var f in filters)
            {
                if (string.IsNullOrWhiteSpace(f.PropertyPath)) continue;

                var prop = typeof(SheepAnimal).GetProperty(
                    f.PropertyPath,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop is null) continue;

                // An int? property is treated as int here, so filter values convert to the
                // underlying type.
                var propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;

                // predpriprav hodnotu filtra
                object normalized = null, normalizedMin = null, normalizedMax = null;

                // Between needs each given bound among Min and Max to convert. If either fails, the
                // whole rule is skipped here, before the switch.
                if (f.Op != FilterOperacia.Between)
                {
                    // For string properties, a null Value converts to null. Contains and the other
                    // text tests then treat it as "" and match every non-null value, while Equals
                    // matches nothing.
                    if (!TryNormalize(f.Value, propType, out normalized))
                        continue;
                }
                else
                {

                    if ((f.Min != null && !TryNormalize(f.Min, propType, out normalizedMin)) ||
                        (f.Max != null && !TryNormalize(f.Max, propType, out normalizedMax)))
                        continue;
                }

                // A continue inside this switch moves on to the next rule in the foreach, not out
                // of the switch.
                switch (f.Op)
                {
                    case FilterOperacia.Contains:
                        // len pre stringy
                        if (propType != typeof(string)) continue;
                        // Items whose property value is null never match the text operations.
                        q = q.Where(item =>
                        {
                            var s = prop.GetValue(item) as string;
                            var n = normalized as string ?? "";
                            return s != null &&
                                   s.IndexOf(n, StringComparison.OrdinalIgnoreCase) >= 0;
                        });
                        break;

                    case FilterOperacia.StartsWith:
                        if (propType != typeof(string)) continue;
                        q = q.Where(item =>
                        {
                            var s = prop.GetValue(item) as string;
                            var n = normalized as string ?? "";
                            return s != null && s.StartsWith(n, StringComparison.OrdinalIgnoreCase);
                        });
                        break;

                    case FilterOperacia.EndsWith:
                        if (propType != typeof(string)) continue;
                        q = q.Where(item =>
                        {
                            var s = prop.GetValue(item) as string;
                            var n = normalized as string ?? "";
                            return s != null && s.EndsWith(n, StringComparison.OrdinalIgnoreCase);
                        });
                        break;

                    case FilterOperacia.Equals:
                        // pre stringy ignoruj velkost pism, inak prava rovnost
                        q = q.Where(item =>
                        {
                            var v = prop.GetValue(item);
                            // A null property value or a null filter value never counts as equal.
                            if (v is null || normalized is null) return false;

                            if (propType == typeof(string))
                                return string.Equals((string)v, (string)normalized, StringComparison.OrdinalIgnoreCase);

                            return ValuesEqual(v, normalized, propType);
                        });
                        break;

                    case FilterOperacia.GreaterThan:
                    case FilterOperacia.GreaterOrEqual:
                    case FilterOperacia.LessThan:
                    case FilterOperacia.LessOrEqual:
                        // Strings and enums fail this check, so ordering comparisons on them are
                        // skipped.
                        if (!IsComparableType(propType)) continue;
                        q = q.Where(item =>
                        {
                            var v = prop.GetValue(item);
                            if (v is null || normalized is null) return false;
                            int cmp = Compare(v, normalized, propType);
                            // f is declared inside the loop body, so each lambda keeps its own
                            // rule even though the lambdas run later at ToList.
                            return f.Op switch
                            {
                                FilterOperacia.GreaterThan => cmp > 0,
                                FilterOperacia.GreaterOrEqual => cmp >= 0,
                                FilterOperacia.LessThan => cmp < 0,
                                FilterOperacia.LessOrEqual => cmp <= 0,
                                _ => false
                            };
                        });
                        break;

                    case FilterOperacia.Between:
                        if (IsComparableType(propType))
                        {
                            object minObj = null, maxObj = null;
                            // A null Min or Max fails to convert for the value types allowed here,
                            // so that bound is treated as open. For example, Min 10 and Max null
                            // on an int property keep values of 10 or more.
                            bool hasMin = TryNormalize(f.Min, propType, out minObj) && minObj != null;
                            bool hasMax = TryNormalize(f.Max, propType, out maxObj) && maxObj != null;

                            // ak Min ani Max nevedme, nefiltruje nic
                            if (hasMin || hasMax)
                            {
                                q = q.Where(item =>
                                {
                                    var v = prop.GetValue(item);
                                    // Items with a null value are dropped once at least one bound
                                    // exists.
                                    if (v is null) return false;
                                    bool okMin = !hasMin || Compare(v, minObj, propType) >= 0;
                                    bool okMax = !hasMax || Compare(v, maxObj, propType) <= 0;
                                    return okMin && okMax;
                                });
                            }
                        }
                        break;
                }
            }

            return new ObservableCollection<SheepAnimal>(q.ToList());
        }

        // normalizacia "100" al. na target typ
        static bool TryNormalize(object input, Type targetType, out object result)
        {
            if (input != null && targetType.IsInstanceOfType(input)) { result = input; return true; }

            // stringove vstupy
            if (input is string s)
            {
                if (targetType.IsEnum)
                {
                    if (Enum.TryParse(targetType, s, ignoreCase: true, out var e)) { result = e; return true; }
                    result = null; return false;
                }

                if (targetType == typeof(DateTime))
                {
                    if (DateTime.TryParse(s, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out var dt)
                     || DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                    {
                        result = dt; return true;
                    }
                    result = null; return false;
                }

                try
                {
                    result = Convert.ChangeType(s, targetType, System.Globalization.CultureInfo.InvariantCulture);
                    return true;
                }
                catch
                {
                    try
                    {
                        result = Convert.ChangeType(s, targetType, System.Globalization.CultureInfo.CurrentCulture);
                        return true;
                    }
                    catch { result = null; return false; }
                }
            }

            // cisla, bool, atd
            try
            {
                result = Convert.ChangeType(input, targetType, System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch { result = null; return false; }
        }

        // sposobi rovnost pre floaty/decimaly
        static bool ValuesEqual(object a, object b, Type type)
        {
            if (type == typeof(double)) return (double)a == (double)b;
            if (type == typeof(float)) return (float)a == (float)b;
            if (type == typeof(decimal)) return (decimal)a == (decimal)b;
            if (type == typeof(DateTime)) return (DateTime)a == (DateTime)b;
            return Equals(a, b);
        }

        /// <summary>
        /// Unwraps Nullable again so that an int? passed here is also accepted. Only these six
        /// types support ordering operations.
        /// </summary>
        static bool IsComparableType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(int) || t == typeof(long)
                || t == typeof(double) || t == typeof(float)
                || t == typeof(decimal) || t == typeof(DateTime);
        }

        // komparator pre IComparable typy
        static int Compare(object a, object b, Type type)
        {
            if (type == typeof(int)) return ((int)a).CompareTo((int)b);
            if (type == typeof(long)) return ((long)a).CompareTo((long)b);
            if (type == typeof(double)) return ((double)a).CompareTo((double)b);
            if (type == typeof(float)) return ((float)a).CompareTo((float)b);
            if (type == typeof(decimal)) return ((decimal)a).CompareTo((decimal)b);
            if (type == typeof(DateTime)) return ((DateTime)a).CompareTo((DateTime)b);
            // fallback nech to aj tak skonci
            return ((IComparable)a).CompareTo(b);
        }

        /// <summary>
        /// A null or Descending direction sorts ascending, and Ascending sorts descending. Starting
        /// from an unsorted column, repeated clicks therefore alternate between the two. The
        /// property name is matched case-sensitively. An unknown or null name leaves both the order
        /// and _sortDirection unchanged.
        /// </summary>
        private ObservableCollection<SheepAnimal> sortAnimals(ObservableCollection<SheepAnimal> zvierata, string? orderBy, DataGridSortDirection? sortDirection)
        {
            if (orderBy != null)
            {
                var pi = typeof(SheepAnimal).GetProperty(orderBy);
                if (pi != null)
                {
                    if (!sortDirection.HasValue || sortDirection == DataGridSortDirection.Descending)
                    {
                        zvierata = new ObservableCollection<SheepAnimal>(zvierata.OrderBy(x => pi.GetValue(x, null)).ToList());
                        _sortDirection = DataGridSortDirection.Ascending;
                    }
                    else
                    {
                        zvierata = new ObservableCollection<SheepAnimal>(zvierata.OrderByDescending(x => pi.GetValue(x, null)).ToList());
                        _sortDirection = DataGridSortDirection.Descending;
                    }
                }
            }
            return zvierata;
        }

        public ObservableCollection<SheepAnimalViewModel> animals { get; set; }

        /// <summary>
        /// The search text is matched as a substring. Setting it reloads the current page.
        /// </summary>
        public string RegCislo
        {
            get => _regCislo;
            set
            {
                SetProperty(ref _regCislo, value);
                GetAnimals(_pageNumber , _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
            }
        }

        public List<FilterObject> Filter
        {
            get => _filter;
            set
            {
                SetProperty(ref _filter, value);
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
            }
        }

        public DateTime? DatumOd
        {
            get => _datumOd;
            set
            {
                SetProperty(ref _datumOd, value);
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
            }
        }

        public DateTime? DatumDo
        {
            get => _datumDo;
            set
            {
                SetProperty(ref _datumDo, value);
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
            }
        }

        /// <summary>
        /// A new list is built on every read.
        /// </summary>
        public List<int> PageSizes => new List<int> { 5, 10, 20, 50, 100 };

        public class Stav
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// The field is reset without notification. NaplnPrvuStranu then passes 1, and GetAnimals
        /// sets PageNumber through the property.
        /// </summary>
        public void Refresh()
        {
            _pageNumber = 1;
            NaplnPrvuStranu.Execute(null);
        }

        /// <summary>
        /// Reloads the current page with every stored filter, querying the database again.
        /// </summary>
        public void RefreshPage()
        {
            ObnovStranu.Execute(null);
        }

        private Visibility _selectedGridVisibility = Visibility.Collapsed;
        
        public Visibility SelectedGridVisibility
        {
            get => _selectedGridVisibility;
            set => SetProperty(ref _selectedGridVisibility, value);
        }

        /// <summary>
        /// The label and panel visibility are updated before the value is stored. addCheckedMain
        /// passes back the same list instance, so SetProperty sees no change and raises nothing for
        /// this property, but the label still updates.
        /// </summary>
        public List<SheepAnimal> CheckedItemsList
        {
            get => _checkedItemsList;
            set
            {
                LblCountSelected = value.Count.ToString();

                if (value.Count > 0)
                {
                    SelectedGridVisibility = Visibility.Visible;
                }
                else
                {
                    SelectedGridVisibility = Visibility.Collapsed;
                }

                SetProperty(ref _checkedItemsList, value);
            }
        }


        /// <summary>
        /// Parses with the current culture and keeps only the success flag.
        /// </summary>
        private bool isDecimal(string inValue)
        {
            if (Decimal.TryParse(inValue, out decimal result))
            {
                return true;
            }
            return false;
        }
        public void OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "OnLoadingRowDetails()", null);
        }

        /// <summary>
        /// The column's Tag holds the property name to sort by. Columns without a Tag are ignored,
        /// and any exception here is swallowed.
        /// </summary>
        public void sheepAnimalDataGrid_Sorting(object sender, DataGridColumnEventArgs e)
        {
            try
            {
                if (!(e.Column.Tag is null))
                {
                    // A column the grid has not sorted yet has a null direction and is sorted
                    // ascending.
                    GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, e.Column.Tag.ToString(), _filter, e.Column.SortDirection);

                    // Writes back the direction sortAnimals applied, so the grid's arrow matches
                    // the actual order.
                    e.Column.SortDirection = _sortDirection;
                }
            }
            catch { }
        }

        /// <summary>
        /// Marks the animal in the current list, appends it to the selection, and rebuilds from the
        /// current Animals without a database call. The animal is appended even if its code is
        /// already selected, and the selected count includes each copy.
        /// </summary>
        public void addCheckedMain(SheepAnimal sheepAnimal, bool scrollToPos)
        {
            SheepAnimal sanimal = Animals.ToList().Find(f => f.animalCode == sheepAnimal.animalCode);
            if(sanimal != null)
            {
                sanimal.IsSelected = true;
            }
            // tmplist is the same instance as _checkedItemsList, so Add changes the stored
            // selection directly.
            List<SheepAnimal> tmplist = CheckedItemsList;
            tmplist.Add(sheepAnimal);
            CheckedItemsList = tmplist;
            GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null, true);

            if(scrollToPos)
            {
                OnScrollGridToPos(sheepAnimal, true);
            }
        }

        public void removeCheckedMain(SheepAnimal sheepAnimal, bool scrollToPos)
        {
            // Removes every entry with the same animalCode, including duplicates.
            List<SheepAnimal> removedCheckedItems = _checkedItemsList.ToList().Filter(f => (f.animalCode != sheepAnimal.animalCode)).ToList();
            SheepAnimal sanimal = Animals.ToList().Find(f => f.animalCode == sheepAnimal.animalCode);
            if (sanimal != null)
            {
                sanimal.IsSelected = false;
            }
            CheckedItemsList = removedCheckedItems;
            GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null, true);

            if (scrollToPos)
            {
                OnScrollGridToPos(sheepAnimal, false);
            }
        }


        /// <summary>
        /// Each animal triggers its own reload, so the cost grows with the list size. No scroll
        /// event is raised.
        /// </summary>
        public void addRemoveListSelected(List<SheepAnimal> sheepAnimals, bool bAdd)
        {
            if (bAdd)
            {
                foreach (var sanimal in sheepAnimals)
                {
                    addCheckedMain(sanimal, false);
                }
            }            else
            {
                foreach (var sanimal in sheepAnimals)
                {
                    removeCheckedMain(sanimal, false);
                }
            }
        }



        /// <summary>
        /// "btnCEHZActionAdd" is always included. Other buttons are added only when every selected
        /// animal has the same status: 1 adds Move and Change, and 2 adds Send and Delete. For
        /// example, statuses {1,1} give Add, Move and Change, while {1,2} give only Add.
        /// </summary>
        public List<string> checkButtonsVisibility()
        {
            List<string> showButtons = new List<string>();

            showButtons.Add("btnCEHZActionAdd");
            if(_checkedItemsList != null)
            {
                if(_checkedItemsList.Count > 0)
                {
                    List<int> lstates = _checkedItemsList.Select(t=> t.CrhzReportStatus).Distinct().ToList();
                    if(lstates.Count == 1)
                    {

                        switch (_checkedItemsList[0].CrhzReportStatus)
                        {
                            case 1:
                                showButtons.Add("btnCEHZActionMove");
                                showButtons.Add("btnCEHZActionChange");
                                break;
                            case 2:
                                showButtons.Add("btnCEHZActionSend");
                                showButtons.Add("btnCEHZActionDelete");
                                break;
                        }
                    }
                }
            }

            return showButtons;

        }

        public List<string> checkReportsVisibility()
        {
            List<string> showButtons = new List<string>();

            List<SheepAnimal> invalidItems = new List<SheepAnimal>();

            Debug.WriteLine(_checkedItemsList?.Count);
            Debug.WriteLine(invalidItems?.Count);

            return showButtons;
        }


        /// <summary>
        /// Treats an animal as checked when every property except IsSelected equals that of some
        /// selected animal, comparing with Equals and treating two nulls as equal. It marks the
        /// input items in place and returns the same collection.
        /// </summary>
        private ObservableCollection<SheepAnimal> markChecked(ObservableCollection<SheepAnimal> zvierata)
        {
            ObservableCollection<SheepAnimal> marked = new ObservableCollection<SheepAnimal>();
            PropertyInfo[] properties = typeof(SheepAnimal).GetProperties();
            foreach (var z in zvierata)
            {
                var z2 = _checkedItemsList.FirstOrDefault(item =>
                {
                    foreach (var p in properties)
                    {
                        if (p.Name != "IsSelected")
                        {
                            object v1 = p.GetValue(item);
                            object v2 = p.GetValue(z);
                            if (v1 == null || v2 == null)
                            {
                                if (v1 != v2) return false;
                            }
                            else if (!v1.Equals(v2))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                });
                if (z2 != null)
                {
                    z.IsSelected = true;
                }
            }
            return zvierata;
        }
    }
}
