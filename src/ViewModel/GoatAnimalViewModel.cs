/*
 * Backs a filterable grid of goat animals. Every reload fetches the farm's animals through
 * GoatAnimalViewDAO, counts them by report status, and narrows them by the custom FilterObject
 * list, registration code, status, sex, birth date and event. It then sorts the result and
 * publishes it as Animals. The filter properties, paging commands and the grid's Sorting handler
 * all go through GetAnimals with the current field values, so each of them reapplies every other
 * active filter. Checked animals stay in CheckedItemsList across reloads, and after each reload
 * setIsSelected copies that membership onto IsSelected of the new items, matched by animalCode.
 * The checked list also decides which button names checkButtonsVisibility returns, and
 * OnScrollGridToPos tells the view to scroll after a single check or uncheck.
 */
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Goats;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI.UI.Controls;
using WinRT;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Windows.UI.Popups;
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System.ComponentModel;
using System.Windows.Input;
using System.Data;
using System.Data.Common;
using XAct;

namespace winreg.ViewModel
{
    public class GoatAnimalViewModel : ObservableObject, INotifyPropertyChanged
    {
        private int _pageCount;
        /// <summary>
        /// Rows per page; starts at 20, one of the PageSizes choices, and is the divisor for
        /// PageCount.
        /// </summary>
        private int _pageSize = 20;
        /// <summary>
        /// 1-based current page. Refresh writes this field directly, and GetAnimals then sets it
        /// again through PageNumber so the view is notified.
        /// </summary>
        private int _pageNumber = 1;
        /// <summary>
        /// Registration-code search text. Null means no code filter, while an empty string still
        /// drops animals whose animalCode is null (see GetAnimals).
        /// </summary>
        private string _regCislo;
        private DateTime? _datumOd;
        /// <summary>
        /// Lower bound on date of birth. Each set reloads the current page, even when the value is
        /// the same, since SetProperty's result is not checked. GetAnimals compares against the
        /// date part only, so the time of day has no effect.
        /// </summary>
        public DateTime? DatumOd
        {
            get => _datumOd;
            set { SetProperty(ref _datumOd, value); GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null); }
        }
        private DateTime? _datumDo;
        /// <summary>
        /// Upper bound on date of birth, including the whole chosen day; like DatumOd, every set
        /// reloads the current page.
        /// </summary>
        public DateTime? DatumDo
        {
            get => _datumDo;
            set { SetProperty(ref _datumDo, value); GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null); }
        }
        /// <summary>
        /// Property name used for sorting by command and filter reloads. It is set only through
        /// SortBy, so a column sort from the grid is not kept here.
        /// </summary>
        private string _sortBy;
        /// <summary>
        /// Event name chosen from Udalosti; GetAnimals turns it into every operation code that
        /// carries this name.
        /// </summary>
        private string _udalost;
        public List<string> _calculatedDatesList;

        /// <summary>
        /// bAdd is true after an animal was checked and false after it was unchecked.
        /// </summary>
        public delegate void ScrollGridToPos(GoatAnimal goatAnimal, bool bAdd);
        /// <summary>
        /// Raised only when addCheckedMain or removeCheckedMain gets scrollToPos true. With no
        /// handler attached the event is null and those calls throw on Invoke.
        /// </summary>
        public event ScrollGridToPos OnScrollGridToPos;

        private int _totalAnimals;
        private int _totalOstatne;
        private int _totalPrasnice;
        private int _filteredAnimals;

        public class Stav
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Display names of report states. GetAnimals maps each one except Všetko to a status code,
        /// and Všetko means no status filter.
        /// </summary>
        public List<string> Stavy { get; } = new List<string> { "Všetko", "Spracované", "Neodoslané", "Odoslané" };
        /// <summary>
        /// The blank entry is a non-empty string that maps to no sex code, so choosing it turns the
        /// sex filter off.
        /// </summary>
        public List<string> Pohlavia { get; } = new List<string> { " ", "Samec", "Samica" };

        /// <summary>
        /// Custom column filters applied by filterAnimals before the built-in filters; null or
        /// empty skips that step.
        /// </summary>
        private List<FilterObject> _filter;
        private ObservableCollection<GoatAnimal> _animal;
        public ICollectionView InventorySource => cvs.View;

        public ObservableCollection<GoatAnimalViewModel> animals { get; set; }

        /// <summary>
        /// Direction sortAnimals used last. The Sorting handler writes it back to the clicked
        /// column so the next click flips it.
        /// </summary>
        private DataGridSortDirection? _sortDirection = null;

        private CollectionViewSource cvs = new CollectionViewSource();

        /// <summary>
        /// _stavHlasenia holds a Stavy name and _pohlavie a Pohlavia name; both reach GetAnimals as
        /// text and are mapped to codes there.
        /// </summary>
        private string _stavHlasenia, _pohlavie;
        private bool _isMainChecked;
        /// <summary>
        /// This public field and CheckedItemsList share one list. addCheckedMain appends to it in
        /// place, while removeCheckedMain replaces it.
        /// </summary>
        public List<GoatAnimal> _checkedItemsList = new List<GoatAnimal>();
        private List<string> _statusyHlaseni;
        private Visibility _btnMoveVisibility;

        /// <summary>
        /// Source of message codes, read for the Udalosti names and again on each reload that has
        /// an event filter.
        /// </summary>
        private MessageCodesDAO messageCodesDAO = new MessageCodesDAO();
        /// <summary>
        /// Count labels held as text. The status labels are computed before filtering,
        /// LblCountFiltered after it, and LblCountSelected from CheckedItemsList.
        /// </summary>
        private string _lblCountAll = "0", _lblCountFiltered = "0", _lblCountSprac = "0",
                _lblCountNotSent = "0", _lblCountSent = "0", _lblCountError = "0", _lblCountSelected = "0";

        /// <summary>
        /// Wires each paging and filter command to GetAnimals, then loads the first page. The
        /// lambdas read the fields when executed, not at construction, so every command uses the
        /// live filter values. Any exception, including one thrown by the data source during the
        /// first load, is logged through LogMessage and not rethrown.
        /// </summary>
        public GoatAnimalViewModel()
        {
            try
            {
                // commands
                NaplnPrvuStranu = new RelayCommand(() => GetAnimals(1,      _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null));
                // Jumps to the last page computed by the previous reload; before any reload
                // _pageCount is 0.
                PoslednaStrana = new RelayCommand(() => GetAnimals(_pageCount,    _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null));
                // The neighbouring page index is passed with no bounds check, and GetAnimals
                // stores it as given, so from page 1 this passes 0.
                PredoslaStrana = new RelayCommand(() => GetAnimals(_pageNumber-1, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null));
                DalsiaStrana = new RelayCommand(() => GetAnimals( _pageNumber+1, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null));
                // RegCisloChanged, ObnovStranu and Filtruj all reload the current page with every
                // current filter and differ only in name.
                RegCisloChanged = new RelayCommand(() => GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null));
                ObnovStranu = new RelayCommand(() => GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null));
                Filtruj = new RelayCommand(() => GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null));
                this.RefreshCommand = new RelayCommand(() => Refresh());
                _statusyHlaseni = new List<string>();
                this.RefreshCommand = new RelayCommand(() => Refresh());
                // Refresh resets to page 1 and runs NaplnPrvuStranu, so the commands above must
                // already exist when this line runs.
                this.Refresh();
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "GoatAnimalViewModel.constructor: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the visible list from the farm's animals. The order matters: status counts come
        /// from the full unfiltered set, then the custom filters, code, status, sex, date and event
        /// filters run, then paging counts, then sorting. Each step makes a new collection, so the
        /// data source's collection is never changed.
        /// </summary>
        private void GetAnimals(int pageIndex, int pageSize, string animalCode, string stavHlasenia, string pohlavie, string orderBy, List<FilterObject> filter, DataGridSortDirection? sortDirection)
        {
            // Fresh data on every call: the source is queried each time a filter or page changes.
            ObservableCollection<GoatAnimal> sheepAnimals = GoatAnimalViewDAO.getZvierataPodlaFarmy();

            LblCountAll = sheepAnimals.Count.ToString();
            // Status codes are 1 Spracované, 2 Neodoslané, 3 Odoslané and 4 Chyba, the same
            // mapping as the switch below. Animals with any other code count only in LblCountAll,
            // so the four labels may add up to less.
            LblCountSprac = sheepAnimals.Where(a => a.CrhzReportStatus.Equals(1)).ToList().Count.ToString();
            LblCountNotSent = sheepAnimals.Where(a => a.CrhzReportStatus.Equals(2)).ToList().Count.ToString();
            LblCountSent = sheepAnimals.Where(a => a.CrhzReportStatus.Equals(3)).ToList().Count.ToString();
            LblCountError = sheepAnimals.Where(a => a.CrhzReportStatus.Equals(4)).ToList().Count.ToString();

            if (filter != null && filter.Count > 0)
            {
                sheepAnimals = filterAnimals(sheepAnimals, filter);
            }

            // Case-insensitive substring match on animalCode. An empty search text matches every
            // non-null code, so it still removes animals that have no code; only null skips this
            // step.
            if (animalCode != null)
                sheepAnimals = new ObservableCollection<GoatAnimal>(sheepAnimals.Where(a => a.animalCode != null && a.animalCode.Contains(animalCode, StringComparison.OrdinalIgnoreCase)).ToList());

            // A name not in the switch leaves stavKod at 0, so only animals with status 0 remain;
            // Všetko and null skip the filter.
            if (stavHlasenia != null && stavHlasenia != "Všetko")
            {
                int stavKod = 0;
                switch (stavHlasenia)
                {
                    case "Chyba": { stavKod = 4; break; }
                    case "Spracované": { stavKod = 1; break; }
                    case "Odoslané": { stavKod = 3; break; }
                    case "Neodoslané": { stavKod = 2; break; }
                }
                sheepAnimals = new ObservableCollection<GoatAnimal>(sheepAnimals.Where(a => a.CrhzReportStatus.Equals(stavKod)).ToList());
            }

            // The blank Pohlavia entry reaches here as a non-empty string, maps to no code and
            // leaves the list unchanged. Samec and Samica compare exactly and case-sensitively
            // with the sex values samec and samica. An animal whose sex is null throws on Equals.
            if (!string.IsNullOrEmpty(pohlavie))
            {
                string pohlavieKod = null;
                switch (pohlavie)
                {
                    case "Samec": { pohlavieKod = "samec"; break; }
                    case "Samica": { pohlavieKod = "samica"; break; }
                }
                if (!string.IsNullOrEmpty(pohlavieKod))
                {
                    sheepAnimals = new ObservableCollection<GoatAnimal>(sheepAnimals.Where(a => a.sex.Equals(pohlavieKod)).ToList());
                }
            }

            // The dates bound the date of birth, as in the cattle herd list. The event keeps the
            // animals whose event code has the chosen name.
            if (_datumOd.HasValue)
                sheepAnimals = new ObservableCollection<GoatAnimal>(sheepAnimals.Where(a => a.bornDate >= _datumOd.Value.Date).ToList());
            // The upper bound is the start of the next day and is excluded, so an animal born at
            // any time on the chosen day is kept. The lower bound above is the start of the chosen
            // day and is included. Unlike the other filters, dates and event are read from fields,
            // not parameters.
            if (_datumDo.HasValue)
                sheepAnimals = new ObservableCollection<GoatAnimal>(sheepAnimals.Where(a => a.bornDate < _datumDo.Value.Date.AddDays(1)).ToList());
            if (!string.IsNullOrEmpty(_udalost))
            {
                // Several codes can share one operationName, so every matching code is collected;
                // an animal is kept when its udalost equals any of them.
                List<string> kody = messageCodesDAO.getAllMessageCodesData().Where(x => x.operationName == _udalost).Select(x => x.operationCode).ToList();
                sheepAnimals = new ObservableCollection<GoatAnimal>(sheepAnimals.Where(a => kody.Contains(a.udalost)).ToList());
            }

            // PageCount rounds up: 45 matches with page size 20 give 2.25, hence 3 pages, and no
            // matches give 0 pages.
            long totalRecords = sheepAnimals.Count();
            PageNumber = pageIndex;
            PageCount = (int)Math.Ceiling((double)totalRecords / (double)pageSize);

            // Sorting runs after the counts because it does not change them. A null orderBy, or a
            // name GoatAnimal lacks, keeps the filtered order.
            sheepAnimals = sortAnimals(sheepAnimals, orderBy, sortDirection);

            this.LblCountFiltered = sheepAnimals.Count.ToString();

            this.Animals = new ObservableCollection<GoatAnimal>(sheepAnimals);

            // setIsSelected marks the checked items on the collection just published and returns
            // that same collection.
            this.Animals = setIsSelected(this.Animals);
        }

        /// <summary>
        /// Same pipeline as the overload above, used after a check or uncheck. With bSkipDbCall
        /// true it starts from the current Animals, which are already filtered, instead of the data
        /// source, so LblCountAll and the status counts then describe the visible list. This
        /// overload applies no date or event filter.
        /// </summary>
        private void GetAnimals(int pageIndex, int pageSize, string animalCode, string stavHlasenia, string pohlavie, string orderBy, List<FilterObject> filter, DataGridSortDirection? sortDirection, bool bSkipDbCall)
        {
            ObservableCollection<GoatAnimal> sheepAnimals;
            if (bSkipDbCall)
                sheepAnimals = this.Animals;
            else
                sheepAnimals = GoatAnimalViewDAO.getZvierataPodlaFarmy();

            LblCountAll = sheepAnimals.Count.ToString();
            LblCountSprac = sheepAnimals.Where(a => a.CrhzReportStatus.Equals(1)).ToList().Count.ToString();
            // Here Neodoslané counts only status 2 with no report id, and Odoslané only status 3
            // with one. The status filter below still looks at CrhzReportStatus alone.
            LblCountNotSent = sheepAnimals.Where(a => a.CrhzReportStatus.Equals(2) && String.IsNullOrEmpty(a.crhzreportid)).ToList().Count.ToString();
            LblCountSent = sheepAnimals.Where(a => a.CrhzReportStatus.Equals(3) && !String.IsNullOrEmpty(a.crhzreportid)).ToList().Count.ToString();
            LblCountError = sheepAnimals.Where(a => a.CrhzReportStatus.Equals(4)).ToList().Count.ToString();

            if (filter != null && filter.Count > 0)
            {
                sheepAnimals = filterAnimals(sheepAnimals, filter);
            }

            if (animalCode != null)
                sheepAnimals = new ObservableCollection<GoatAnimal>(sheepAnimals.Where(a => a.animalCode != null && a.animalCode.Contains(animalCode, StringComparison.OrdinalIgnoreCase)).ToList());

            if (stavHlasenia != null && stavHlasenia != "Všetko")
            {
                int stavKod = 0;
                switch (stavHlasenia)
                {
                    case "Chyba": { stavKod = 4; break; }
                    case "Spracované": { stavKod = 1; break; }
                    case "Odoslané": { stavKod = 3; break; }
                    case "Neodoslané": { stavKod = 2; break; }
                }
                sheepAnimals = new ObservableCollection<GoatAnimal>(sheepAnimals.Where(a => a.CrhzReportStatus.Equals(stavKod)).ToList());
            }

            if (!string.IsNullOrEmpty(pohlavie))
            {
                string pohlavieKod = null;
                switch (pohlavie)
                {
                    case "Samec": { pohlavieKod = "samec"; break; }
                    case "Samica": { pohlavieKod = "samica"; break; }
                }
                if (!string.IsNullOrEmpty(pohlavieKod))
                {
                    sheepAnimals = new ObservableCollection<GoatAnimal>(sheepAnimals.Where(a => a.sex.Equals(pohlavieKod)).ToList());
                }
            }

            long totalRecords = sheepAnimals.Count();
            PageNumber = pageIndex;
            PageCount = (int)Math.Ceiling((double)totalRecords / (double)pageSize);

            sheepAnimals = sortAnimals(sheepAnimals, orderBy, sortDirection);

            this.LblCountFiltered = sheepAnimals.Count.ToString();

            this.Animals = new ObservableCollection<GoatAnimal>(sheepAnimals);

            this.Animals = setIsSelected(this.Animals);
        }

        /// <summary>
        /// Marks as selected each animal whose animalCode appears in CheckedItemsList, and returns
        /// the collection it was given. Because matching is by code, an item checked during an
        /// earlier reload still marks its counterpart in the new list. It only sets the flag to
        /// true; items no longer checked keep whatever IsSelected value they carry.
        /// </summary>
        private ObservableCollection<GoatAnimal> setIsSelected(ObservableCollection<GoatAnimal> animals)
        {
            List<string> slist = CheckedItemsList.Select(s => s.animalCode).ToList();
            var v = new ObservableCollection<GoatAnimal>(animals.Filter(s => slist.Contains(s.animalCode)).ToList());
            // All is used for its side effect: the assignment yields true, so All walks every
            // item.
            v.All(a => a.IsSelected = true);
            return animals;
        }

        /// <summary>
        /// Applies each FilterObject in turn, all ANDed together, by reading the named GoatAnimal
        /// property through reflection. A filter is skipped rather than failed when its path is
        /// blank or names no public instance property (matched ignoring case). It is also skipped
        /// when its value cannot be converted to the property type, or when its operator does not
        /// suit that type, such as Contains on a number. The Where calls are lazy: each lambda
        /// keeps its own val and f, and all of them run in the final ToList.
        /// </summary>
        private ObservableCollection<GoatAnimal> filterAnimals(ObservableCollection<GoatAnimal> source, List<FilterObject> filters)
        {
            // Null or empty input returns at once, and a null source becomes an empty collection
            // so callers can read Count.
            if (source == null || source.Count == 0 || filters == null || filters.Count == 0)
                return source ?? new ObservableCollection<GoatAnimal>();

            IEnumerable<GoatAnimal> query = source;

            foreach (var f in filters)
            {
                if (string.IsNullOrWhiteSpace(f.PropertyPath))
                    continue;

                PropertyInfo prop = typeof(GoatAnimal).GetProperty(f.PropertyPath, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop == null)
                    continue;

                // A nullable property such as DateTime? is filtered as DateTime; GetValue then
                // yields the boxed DateTime or null.
                var propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;

                // Normalize values according to property type
                object val = null, min = null, max = null;

                bool needsSingle = f.Op != FilterOperacia.Between;
                bool needsRange = f.Op == FilterOperacia.Between;

                // Every operator except Between needs Value. Between needs both Min and Max to
                // convert, so a missing bound on a numeric or date property drops the whole
                // Between filter, because converting null to a value type fails.
                if (needsSingle && !TryNormalize(f.Value, propType, out val))
                    continue;

                if (needsRange)
                {
                    if (!TryNormalize(f.Min, propType, out min) || !TryNormalize(f.Max, propType, out max))
                        continue;
                }

                switch (f.Op)
                {
                    case FilterOperacia.Contains:
                        // The text operators apply only to string properties, and an empty search
                        // string matches every non-null value.
                        if (propType != typeof(string)) break;
                        query = query.Where(item =>
                        {
                            var v = prop.GetValue(item) as string;
                            var s = (val as string) ?? string.Empty;
                            return v != null && v.IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0;
                        });
                        break;

                    case FilterOperacia.StartsWith:
                        if (propType != typeof(string)) break;
                        query = query.Where(item =>
                        {
                            var v = prop.GetValue(item) as string;
                            var s = (val as string) ?? string.Empty;
                            return v != null && v.StartsWith(s, StringComparison.OrdinalIgnoreCase);
                        });
                        break;

                    case FilterOperacia.EndsWith:
                        if (propType != typeof(string)) break;
                        query = query.Where(item =>
                        {
                            var v = prop.GetValue(item) as string;
                            var s = (val as string) ?? string.Empty;
                            return v != null && v.EndsWith(s, StringComparison.OrdinalIgnoreCase);
                        });
                        break;

                    case FilterOperacia.Equals:
                        // Null on either side never matches. Strings compare ignoring case, and
                        // other types go to ValuesEqual, where val already has the property's type
                        // thanks to TryNormalize.
                        query = query.Where(item =>
                        {
                            var v = prop.GetValue(item);
                            if (v == null || val == null) return false;
                            if (propType == typeof(string))
                                return string.Equals((string)v, (string)val, StringComparison.OrdinalIgnoreCase);
                            return ValuesEqual(v, val, propType);
                        });
                        break;

                    case FilterOperacia.GreaterThan:
                    case FilterOperacia.GreaterOrEqual:
                    case FilterOperacia.LessThan:
                    case FilterOperacia.LessOrEqual:
                        // Ordering operators work only on the six types IsComparableType accepts.
                        // c is the sign of the property value against the filter value: a value of
                        // 5 checked GreaterThan 3 gives c > 0 and keeps the item.
                        if (!IsComparableType(propType)) break;
                        query = query.Where(item =>
                        {
                            var v = prop.GetValue(item);
                            if (v == null || val == null) return false;
                            int c = Compare(v, val, propType);
                            return f.Op switch
                            {
                                FilterOperacia.GreaterThan => c > 0,
                                FilterOperacia.GreaterOrEqual => c >= 0,
                                FilterOperacia.LessThan => c < 0,
                                FilterOperacia.LessOrEqual => c <= 0,
                                _ => false
                            };
                        });
                        break;

                    case FilterOperacia.Between:
                        if (!IsComparableType(propType)) break;
                        {
                            object minObj = null, maxObj = null;
                            bool hasMin = TryNormalize(f.Min, propType, out minObj) && minObj != null;
                            bool hasMax = TryNormalize(f.Max, propType, out maxObj) && maxObj != null;
                            if (hasMin || hasMax)
                            {
                                query = query.Where(item =>
                                {
                                    var v = prop.GetValue(item);
                                    if (v == null) return false;
                                    bool okMin = !hasMin || Compare(v, minObj, propType) >= 0;
                                    bool okMax = !hasMax || Compare(v, maxObj, propType) <= 0;
                                    return okMin && okMax;
                                });
                            }
                        }
                        break;
                }
            }

            // Return filtered in the same concrete type as source
            return new ObservableCollection<GoatAnimal>(query.ToList());
        }

        /// <summary>
        /// Converts a filter value to the property type, returning false rather than throwing. A
        /// value already of the type is used as is. A string is parsed as an enum name ignoring
        /// case, as a DateTime in the current then invariant culture, or through Convert.ChangeType
        /// in invariant then current culture. Any other value goes straight through
        /// Convert.ChangeType. For example, the string "12" becomes int 12, while null for a value
        /// type fails because ChangeType cannot turn null into it.
        /// </summary>
        private static bool TryNormalize(object input, Type targetType, out object result)
        {
            if (input != null && targetType.IsInstanceOfType(input))
            {
                result = input;
                return true;
            }

            if (input is string s)
            {
                // Handle enums
                if (targetType.IsEnum)
                {
                    // An enum string that does not parse fails at once, without a
                    // Convert.ChangeType attempt.
                    if (Enum.TryParse(targetType, s, true, out var enumVal))
                    {
                        result = enumVal;
                        return true;
                    }
                    result = null;
                    return false;
                }

                // DateTime
                if (targetType == typeof(DateTime))
                {
                    if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out var dt) ||
                        DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                    {
                        result = dt;
                        return true;
                    }
                    result = null;
                    return false;
                }

                // Numeric and others via Convert.ChangeType with invariant/current culture
                try
                {
                    result = Convert.ChangeType(s, targetType, CultureInfo.InvariantCulture);
                    return true;
                }
                catch
                {
                    try
                    {
                        result = Convert.ChangeType(s, targetType, CultureInfo.CurrentCulture);
                        return true;
                    }
                    catch
                    {
                        result = null;
                        return false;
                    }
                }
            }

            // Non-string inputs: try straight conversion
            try
            {
                result = Convert.ChangeType(input, targetType, CultureInfo.InvariantCulture);
                return true;
            }
            catch
            {
                result = null;
                return false;
            }
        }

        /// <summary>
        /// Both values arrive already of type. The double, float, decimal and DateTime branches
        /// compare by value with ==, and every other type falls back to object.Equals, which for
        /// two boxed values of one type also compares values.
        /// </summary>
        private static bool ValuesEqual(object a, object b, Type type)
        {
            // Basic equality for primitives
            if (type == typeof(double)) return (double)a == (double)b;
            if (type == typeof(float)) return (float)a == (float)b;
            if (type == typeof(decimal)) return (decimal)a == (decimal)b;
            if (type == typeof(DateTime)) return (DateTime)a == (DateTime)b;
            return object.Equals(a, b);
        }

        /// <summary>
        /// Types such as short, byte, TimeSpan or string are not accepted, so ordering and Between
        /// filters on such properties are ignored.
        /// </summary>
        private static bool IsComparableType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(int) || t == typeof(long) || t == typeof(double)
                   || t == typeof(float) || t == typeof(decimal) || t == typeof(DateTime);
        }

        /// <summary>
        /// Returns negative, zero or positive like CompareTo. Each branch unboxes both sides to
        /// type: TryNormalize gave the filter value that type, and GetValue returns the unwrapped
        /// value of a nullable property.
        /// </summary>
        private static int Compare(object a, object b, Type type)
        {
            if (type == typeof(int)) return ((int)a).CompareTo((int)b);
            if (type == typeof(long)) return ((long)a).CompareTo((long)b);
            if (type == typeof(double)) return ((double)a).CompareTo((double)b);
            if (type == typeof(float)) return ((float)a).CompareTo((float)b);
            if (type == typeof(decimal)) return ((decimal)a).CompareTo((decimal)b);
            if (type == typeof(DateTime)) return ((DateTime)a).CompareTo((DateTime)b);
            return ((IComparable)a).CompareTo(b);
        }

        /// <summary>
        /// Orders by the property whose name matches orderBy exactly (case-sensitive), read through
        /// reflection for each item, and records the direction used in _sortDirection. A null
        /// direction or Descending gives ascending order, and only Ascending gives descending, so
        /// passing the column's current direction flips it: unsorted, then ascending, then
        /// descending, then ascending. Keys go through the default object comparer, so the property
        /// type must be comparable, and null values come first in ascending order.
        /// </summary>
        private ObservableCollection<GoatAnimal> sortAnimals(ObservableCollection<GoatAnimal> zvierata, string orderBy, DataGridSortDirection? sortDirection)
        {
            if (orderBy != null)
            {
                PropertyInfo pi = typeof(GoatAnimal).GetProperty(orderBy);
                if (pi != null)
                {
                    if (!sortDirection.HasValue || sortDirection == DataGridSortDirection.Descending)
                    {
                        zvierata = new ObservableCollection<GoatAnimal>(zvierata.OrderBy(x => pi.GetValue(x, null)).ToList());
                        this._sortDirection = DataGridSortDirection.Ascending;
                    }
                    else
                    {
                        zvierata = new ObservableCollection<GoatAnimal>(zvierata.OrderByDescending(x => pi.GetValue(x, null)).ToList());
                        this._sortDirection = DataGridSortDirection.Descending;
                    }
                }
            }
            return zvierata;
        }

        public ICommand NaplnPrvuStranu { get; }
        public ICommand PredoslaStrana { get; }
        public ICommand DalsiaStrana { get; }
        public ICommand PoslednaStrana { get; }
        public ICommand RegCisloChanged { get; }
        public ICommand RefreshCommand { get; }
        public ICommand CheckboxCommandx { get; }
        public ICommand ObnovStranu { get; }
        public ICommand Filtruj { get; }

        /// <summary>
        /// These label properties use plain field setters. Unlike the SetProperty-backed
        /// properties, they raise no PropertyChanged when GetAnimals or CheckedItemsList update
        /// them.
        /// </summary>
        public string LblCountAll { get => _lblCountAll; set => _lblCountAll = value; }
        public string LblCountFiltered { get => _lblCountFiltered; set => _lblCountFiltered = value; }
        public string LblCountSprac { get => _lblCountSprac; set => _lblCountSprac = value; }
        public string LblCountNotSent { get => _lblCountNotSent; set => _lblCountNotSent = value; }
        public string LblCountSent { get => _lblCountSent; set => _lblCountSent = value; }
        public string LblCountError { get => _lblCountError; set => _lblCountError = value; }
        public string LblCountSelected { get => _lblCountSelected; set => _lblCountSelected = value; }
        public int PageNumber
        {
            get => _pageNumber;
            set => SetProperty(ref _pageNumber, value);
        }

        public int TotalAnimals { get => _totalAnimals; set => SetProperty(ref _totalAnimals, value); }
        public int TotalOstatne { get => _totalOstatne; set => SetProperty(ref _totalOstatne, value); }
        public int TotalPrasnice { get => _totalPrasnice; set => SetProperty(ref _totalPrasnice, value); }
        public int FilteredAnimals { get => _filteredAnimals; set => SetProperty(ref _filteredAnimals, value); }
        public ObservableCollection<GoatAnimal> Animals {
            get => _animal;
            private set => SetProperty(ref _animal, value);
        }
        public bool IsMainChecked => _isMainChecked;

        public int PageCount
        {
            get => _pageCount;
            private set => SetProperty(ref _pageCount, value);
        }

        /// <summary>
        /// Changing the page size goes back to page 1 through Refresh.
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

        public Visibility BtnMoveVisibility {
            get => _btnMoveVisibility;
            private set => _btnMoveVisibility = value;
        }

        /// <summary>
        /// Queried from RegisterStatusDAO anew on every read.
        /// </summary>
        public List<string> StavyHlasenia
        {
            get
            {
                return RegisterStatusDAO.getAllRegisterStatusByAnimalCode(3).Select(x => x.StatusName).ToList();
            }
        }

        public string StavHlasenia
        {
            get => _stavHlasenia;
            set {
                SetProperty(ref _stavHlasenia, value);
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
            }
        }

        /// <summary>
        /// Reloads with value, which equals _pohlavie once SetProperty has stored it.
        /// </summary>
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
        /// Queried on every read and sorted by name. Duplicates remain when several codes share a
        /// name, and choosing that name as Udalost selects all of them.
        /// </summary>
        public List<string> Udalosti
        {
            get
            {
                return messageCodesDAO.getAllMessageCodesData().OrderBy(x => x.operationName).Select(x => x.operationName).ToList();
            }            
        }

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
        /// A new sort key restarts at page 1 and sorts ascending, since Refresh passes no
        /// direction.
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
        /// Sets the field rather than PageNumber; NaplnPrvuStranu then reloads page 1 and raises
        /// PageNumber's change.
        /// </summary>
        public void Refresh()
        {
            _pageNumber = 1;
            NaplnPrvuStranu.Execute(null);
        }

        /// <summary>
        /// Reloads the current page with every current filter.
        /// </summary>
        public void RefreshPage()
        {
            ObnovStranu.Execute(null);
        }

        public string RegCislo
        {
            get => _regCislo;
            set
            {
                SetProperty(ref _regCislo, value);
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
            }
        }

        /// <summary>
        /// Replacing the list reloads, but changing items inside the same list does not take effect
        /// until another reload runs.
        /// </summary>
        public List<FilterObject> Filter
        {
            get => _filter;
            set
            {
                SetProperty(ref _filter, value);
                GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null);
            }
        }
        public List<string> CalculatedDatesList { get => _calculatedDatesList; private set => SetProperty(ref _calculatedDatesList, value); }

        /// <summary>
        /// Builds a new list on each read; the default _pageSize of 20 is one of these choices.
        /// </summary>
        public List<int> PageSizes
        {
            get
            {
                return new List<int>() { 5, 10, 20, 50, 100 };
            }
        }

        private Visibility _selectedGridVisibility = Visibility.Collapsed;
        public Visibility SelectedGridVisibility
        {
            get => _selectedGridVisibility;
            set => SetProperty(ref _selectedGridVisibility, value);
        }
        /// <summary>
        /// The setter updates LblCountSelected and shows the selected-items panel when at least one
        /// item is checked, before storing the list. SetProperty compares references, so assigning
        /// the same list instance back raises no PropertyChanged for this property, while the label
        /// and visibility still update.
        /// </summary>
        public List<GoatAnimal> CheckedItemsList
        {
            get
            {
                return _checkedItemsList;
            }
            set
            {
                LblCountSelected = value.Count.ToString();
                if (value.Count > 0)
                    SelectedGridVisibility = Visibility.Visible;
                else
                    SelectedGridVisibility = Visibility.Collapsed;
                SetProperty(ref _checkedItemsList, value);
            }
        }

        /// <summary>
        /// Parses with the current culture and reports only whether parsing worked.
        /// </summary>
        bool isDecimal(string inValue)
        {
            decimal dValue;
            if (Decimal.TryParse(inValue, out dValue))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Only writes an Info log entry; the row details are left unchanged.
        /// </summary>
        public void OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {
            LogMessage.Instance.SaveLogMessage("Info", "OnLoadingRowDetails()", null);
        }

        /// <summary>
        /// Reacts only to columns that have a Tag. The Tag must be an
        /// exact GoatAnimal property name. After loading, the column shows the direction
        /// sortAnimals actually used, so repeated clicks alternate. Any exception is swallowed.
        /// </summary>
        public void sheepAnimalDataGrid_Sorting(object sender, DataGridColumnEventArgs e)
        {
            try
            {
                // Uses the Tag as orderBy for this load only; _sortBy keeps the SortBy value for
                // later reloads.
                if (e.Column.Tag != null)
                {
                    GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, e.Column.Tag.ToString(), _filter, e.Column.SortDirection);
                    // Writes back the direction sortAnimals chose, which is the opposite of the
                    // one the column had.
                    e.Column.SortDirection = _sortDirection;
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks one animal: flags the matching visible item by animalCode, appends the animal to
        /// the checked list, reloads from the current Animals without querying the data source, and
        /// optionally asks the view to scroll. The same animal can be appended twice, and it then
        /// counts twice in LblCountSelected.
        /// </summary>
        public void addCheckedMain(GoatAnimal goatAnimal, bool scrollToPos)
        {
            GoatAnimal goatAnimal1 = Animals.ToList().Find(f => f.animalCode == goatAnimal.animalCode);
            if (goatAnimal1 != null)
            {
                goatAnimal1.IsSelected = true;
            }

            List<GoatAnimal> il = CheckedItemsList;
            il.Add(goatAnimal);
            
            // il is the list already held, so this assignment updates LblCountSelected and
            // SelectedGridVisibility, but SetProperty sees no new reference.
            CheckedItemsList = il;

            // With bSkipDbCall true the current Animals are filtered again, so the status counts
            // then reflect the visible list.
            GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null, true);

            if (scrollToPos) 
               this.OnScrollGridToPos.Invoke(goatAnimal, true);
        }

        public void removeCheckedMain(GoatAnimal goatAnimal, bool scrollToPos)
        {
            // Builds a new list without any entry of this animalCode, so duplicates are removed
            // too, and the assignment below stores a new reference.
            List<GoatAnimal> il = _checkedItemsList.ToList().Filter(f => f.animalCode != goatAnimal.animalCode).ToList();

            GoatAnimal goatAnimal1 = Animals.ToList().Find(f => f.animalCode == goatAnimal.animalCode);
            if (goatAnimal1 != null)
            {
                goatAnimal1.IsSelected = false;
            }

            CheckedItemsList = il;

            GetAnimals(_pageNumber, _pageSize, _regCislo, _stavHlasenia, _pohlavie, _sortBy, _filter, null, true);

            if (scrollToPos)
                this.OnScrollGridToPos.Invoke(goatAnimal, false);
        }

        /// <summary>
        /// Each item runs its own reload through addCheckedMain or removeCheckedMain with scrolling
        /// off, so a list of n animals means n reload passes.
        /// </summary>
        public void addRemoveListSelected(List<GoatAnimal> sheepAnimals, bool bAdd)
        {
            if (bAdd)
            {
                foreach (GoatAnimal sheepAnimal in sheepAnimals)
                {
                    addCheckedMain(sheepAnimal, false);
                }
            }
            else
            {
                foreach (GoatAnimal sheepAnimal in sheepAnimals)
                {
                    removeCheckedMain(sheepAnimal, false);
                }
            }
        }

        /// <summary>
        /// Returns button names for the current checked set, and btnCEHZActionAdd is always
        /// present. Other buttons appear only when every checked animal has the same
        /// CrhzReportStatus: status 1 adds Move and Change, status 2 adds Send and Delete, and any
        /// other shared status adds nothing. For example, statuses 2 and 2 give Add, Send and
        /// Delete, while statuses 1 and 2 give only Add.
        /// </summary>
        public List<string> checkButtonsVisibility()
        {
            List<string> btnVisibility = new List<string>();

            btnVisibility.Add("btnCEHZActionAdd");

            if (_checkedItemsList != null && _checkedItemsList.Count > 0)
            {
                List<int> statusList = _checkedItemsList.Select(t => t.CrhzReportStatus).Distinct().ToList();
                if (statusList.Count == 1)
                {
                    switch (_checkedItemsList[0].CrhzReportStatus)
                    {
                        case 1: 
                            btnVisibility.Add("btnCEHZActionMove"); 
                            btnVisibility.Add("btnCEHZActionChange"); 
                            break;
                        case 2: 
                            btnVisibility.Add("btnCEHZActionSend");
                            btnVisibility.Add("btnCEHZActionDelete"); 
                            break;
                    }
                }
            }

            return btnVisibility;
        }

        public List<string> checkReportsVisibility()
        {
            List<string> btnVisibility = new List<string>();
            List<PigRegisterDetail> sheepAnimalDetails = new List<PigRegisterDetail>();

            if (sheepAnimalDetails != null && sheepAnimalDetails.Count > 0)
            {
                btnVisibility.Add("OSIndividualnyRegister");
                if (sheepAnimalDetails.Contains(p => p.moveCode == "61"))
                    btnVisibility.Add("OSSellForOwnUsage");
                if (sheepAnimalDetails.Contains(p => p.moveCode == "100"))
                    btnVisibility.Add("OSDokladOPremiestneni");
                List<string> listCodes = new List<string>() { "01", "90", "80", "40", "61", "62" };
                if (sheepAnimalDetails.Contains(p => listCodes.Contains(p.moveCode)))
                    btnVisibility.Add("OSCountChange");
            }

            return btnVisibility;
        }

        /// <summary>
        /// Marks an animal as selected when some checked item equals it on every public property
        /// except IsSelected, compared with Equals, with two nulls counting as equal. Unlike
        /// setIsSelected, it needs a full match, so an animal whose data changed since it was
        /// checked stays unmarked. The work grows with animals times checked items times
        /// properties, each read through reflection. It returns the same collection it was given.
        /// </summary>
        private ObservableCollection<GoatAnimal> markChecked(ObservableCollection<GoatAnimal> zvierata)
        {
            ObservableCollection<GoatAnimal> sheepsa = new ObservableCollection<GoatAnimal>();
            PropertyInfo[] itemProps = typeof(GoatAnimal).GetProperties();

            foreach (GoatAnimal sheepAnimal1 in zvierata)
            {
                GoatAnimal sheepAnimal = _checkedItemsList.FirstOrDefault(item =>
                {
                    // Porovnanie všetkých vlastností okrem "IsSelected"
                    foreach (PropertyInfo prop in itemProps)
                    {
                        // IsSelected is left out, so its value never prevents a match.
                        if (prop.Name == "IsSelected") continue;

                        var selectedValue = prop.GetValue(item);
                        var objectValue = prop.GetValue(sheepAnimal1);

                        // Ak sú obe hodnoty null, alebo ak sa hodnoty nachádzajú rovnako
                        if (selectedValue == null || objectValue == null)
                        {
                            if (selectedValue != objectValue) return false;
                        }
                        else if (!selectedValue.Equals(objectValue)) return false;
                    }

                    // Ak nenastane žiadna nezhoda, položky sú rovnaké
                    return true;
                });

                if (sheepAnimal != null)
                {
                    sheepAnimal1.IsSelected = true;
                }
            }

            return zvierata;
        }
    }
}
