/*
 * Shows a paged register of individual movements and lets the user filter it. Most property
 * setters reset to page 0 through Refresh, which runs the NaplnPrvuStranu command. UsneCislo and
 * SelectedFarmCode first wait for a pause in input through DebouncedRefresh. The private
 * GetIndRegister turns the operation type and name selections into codes, asks IndregisterViewDAO
 * for a total count and one page (filtered or unfiltered), and publishes the page with PageNumber
 * and PageCount. filterPohyby then applies any FilterObject list in memory, finding IndRegister
 * properties by name through reflection. The public GetIndRegister overload reads the same fields
 * to load every matching row at once.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ExcelDataReader.Log;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.ViewModel
{
    /// <summary>
    /// Holds the current filter selections in private fields. Every command and loader reads these
    /// fields at the moment it runs, so a command always uses the latest selections.
    /// </summary>
    class IndRegisterViewModel : ObservableObject
    {
        private int _pageNumber;
        private int _pageCount;
        /// <summary>
        /// Starts at 20, which is one of the entries offered by PageSizes.
        /// </summary>
        private int _pageSize = 20;
        private string _operationName;
        private string _operationType;
        private string _usneCislo;
        /// <summary>
        /// Read once from the shared AppDataDAO instance when the view model is created.
        /// </summary>
        private readonly string speciesCode = winreg.Helpers.DAO.AppDataDAO.Instance.speciesCode;
        private DateTime? _selectedStartDate;
        private DateTime? _selectedEndDate;
        /// <summary>
        /// Starts as an empty string, which the IsNullOrEmpty checks in the paged loader treat as
        /// no filter. clearFilter sets it to null, which those checks treat the same way.
        /// </summary>
        private string _selectedFarmCode = "";
        private string _selectedState = "";
        public List<string> OperationNames;
        public List<string> OperationTypes;
        private ObservableCollection<IndRegister> _indRegister;
        /// <summary>
        /// Token source of the pending debounced refresh. DebouncedRefresh replaces it on each call
        /// after cancelling the previous one.
        /// </summary>
        private CancellationTokenSource? _refreshDebounceCts;
        /// <summary>
        /// FilterObject list applied in memory after each load. Null or empty means no extra
        /// filtering.
        /// </summary>
        private List<FilterObject> _filter;
        /// <summary>
        /// The commands must be created before Refresh runs, because Refresh executes
        /// NaplnPrvuStranu. Constructing the view model therefore loads the first page from the DAO
        /// straight away.
        /// </summary>
        public IndRegisterViewModel()
        {
            // The lambdas capture this rather than the field values, so each execution passes the
            // selections current at that time.
            NaplnPrvuStranu = new RelayCommand(() => GetIndRegister(0, _pageSize, _usneCislo, _operationName, _operationType,_selectedStartDate, _selectedEndDate, _selectedFarmCode,_selectedState,_filter));
            // When PageCount is 0 this asks for page -1, which GetIndRegister clamps to 0.
            PoslednaStrana = new RelayCommand(() => GetIndRegister(_pageCount - 1, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate,  _selectedEndDate, _selectedFarmCode, _selectedState, _filter));
            // On the first page this also requests -1 and is clamped to 0; the next page is
            // capped at the last page.
            PredoslaStrana = new RelayCommand(() => GetIndRegister(_pageNumber - 1, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode, _selectedState, _filter));
            // Example: with PageCount 5 and PageNumber 4, Math.Min keeps the request at page 4.
            DalsiaStrana = new RelayCommand(() => GetIndRegister(Math.Min(_pageNumber + 1, _pageCount - 1), _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode, _selectedState, _filter));
            // Loads the first page, like the UsneCislo setter, which goes through
            // DebouncedRefresh.
            UsneCisloChanged = new RelayCommand(() => GetIndRegister(0, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode, _selectedState, _filter));
            // _operationType is still null here, so MoveNames asks the DAO with a null type.
            OperationNames = MoveNames(_operationType);
            OperationTypes = GetOperationTypes();
            Refresh();
        }
        public ICommand NaplnPrvuStranu { get; }
        public ICommand PredoslaStrana { get; }
        public ICommand DalsiaStrana { get; }
        public ICommand PoslednaStrana { get; }
        public ICommand NaplnMoveNames { get; }
        public ICommand UsneCisloChanged { get; }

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

        /// <summary>
        /// Changing the page size reloads from page 0, since the old page index would point to
        /// different rows.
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
        /// <summary>
        /// Unlike the other setters, this one calls the loader directly for page 0 and passes the
        /// new list. The in-memory filter then narrows only that page.
        /// </summary>
        public List<FilterObject> Filter
        {
            get => _filter;
            set
            {
                SetProperty(ref _filter, value);
                GetIndRegister(0, _pageSize, _usneCislo, _operationName, _operationType, _selectedStartDate, _selectedEndDate, _selectedFarmCode, _selectedState, _filter);
            }
        }

        public string OperationName
        {
            get => _operationName;
            set
            {
                SetProperty(ref _operationName, value);
                Refresh();
            }
        }
        /// <summary>
        /// OperationNames is rebuilt for the new type before the reload. The name list shown then
        /// matches the type selection.
        /// </summary>
        public string OperationType
        {
            get => _operationType;
            set
            {
                SetProperty(ref _operationType, value);
                OperationNames = MoveNames(_operationType);
                Refresh();
            }
        }
        /// <summary>
        /// Debounced, so a run of changes less than 400 ms apart leads to a single load of page 0.
        /// </summary>
        public string UsneCislo
        {
            get => _usneCislo;
            set
            {
                SetProperty(ref _usneCislo, value);
                DebouncedRefresh();

            }
        }        
        
        public DateTime? SelectedStartDate
        {
            get => _selectedStartDate;
            set
            {
                SetProperty(ref _selectedStartDate, value);
                Refresh();
            }
        }
        public DateTime? SelectedEndDate
        {
            get => _selectedEndDate;
            set
            {
                SetProperty(ref _selectedEndDate, value);
                Refresh();
            }
        }
        public string SelectedFarmCode
        {
            get => _selectedFarmCode;
            set
            {

                SetProperty(ref _selectedFarmCode, value);
                DebouncedRefresh();
            }
        }
        /// <summary>
        /// Example: calls at 0 ms and 300 ms. The first delay is cancelled at 300 ms, and only the
        /// second refresh runs, at about 700 ms. The IsCancellationRequested check also covers a
        /// cancel that arrives after the delay has finished but before the code resumes.
        /// </summary>
        private async void DebouncedRefresh(int milliseconds = 400)
        {
            // Zruší predchádzajúci delay, aby sme nemali stackované refresh-y
            _refreshDebounceCts?.Cancel();
            var cts = new CancellationTokenSource();
            _refreshDebounceCts = cts;

            try
            {
                await Task.Delay(milliseconds, cts.Token);

                if (!cts.IsCancellationRequested)
                {
                    Refresh(); // až keď príde ticho, spusti sa jeden refresh
                }
            }
            catch (TaskCanceledException)
            {
                // niekto píše ďalej -> zrušíme staré
            }
        }
        public string SelectedState
        {
            get => _selectedState;
            set
            {
                SetProperty(ref _selectedState, value);
                Refresh();
            }
        }

        /// <summary>
        /// Resets every selection and the in-memory filter, then loads page 0 without any criteria.
        /// </summary>
        public void clearFilter()
        {
            _filter = null;
            // Fields are cleared directly, bypassing the setters, and change notifications are
            // raised afterwards so that only one load runs.
            _usneCislo = _operationName = _operationType = _selectedFarmCode = _selectedState = null;
            _selectedStartDate = _selectedEndDate = null;
            OnPropertyChanged(nameof(Filter));
            OnPropertyChanged(nameof(UsneCislo));
            OnPropertyChanged(nameof(OperationName));
            OnPropertyChanged(nameof(OperationType));
            OnPropertyChanged(nameof(SelectedFarmCode));
            OnPropertyChanged(nameof(SelectedState));
            OnPropertyChanged(nameof(SelectedStartDate));
            OnPropertyChanged(nameof(SelectedEndDate));
            Refresh();
        }

        /// <summary>
        /// The page currently shown. Each load assigns a new collection instead of changing the old
        /// one.
        /// </summary>
        public ObservableCollection<IndRegister> cRHZPohybs
        {
            get => _indRegister;
            private set => SetProperty(ref _indRegister, value);
        }


        /// <summary>
        /// Works out the row offset as pageIndex * pageSize. Example: page 2 with size 20 starts at
        /// row 40. It then chooses the filtered DAO calls when any criterion is present and the
        /// unfiltered calls otherwise.
        /// </summary>
        private void GetIndRegister(int pageIndex, int pageSize, string usneCislo, string operationName, string operationType,DateTime? startDate ,DateTime? endDate, string selectedFarmCode , string selectedState, List<FilterObject> filter)
        {
            var indRegisterViewDAO = new IndregisterViewDAO();

            if (pageIndex == -1)
            {
                pageIndex = 0;
            }
            int start = pageIndex * pageSize;

            // Only "Prísun" and "Odsun" map to a type code. "Všetky" or any other text leaves it
            // null, which means no type filter.
            string typUdalosti = null;
            if (!string.IsNullOrEmpty(operationType))
            {
                if (operationType == "Prísun")
                    typUdalosti = "P";
                if (operationType == "Odsun")
                    typUdalosti = "O";
            }

            // "Všetky" is the catch-all entry that MoveNames appends, so choosing it removes the
            // operation filter. Only the parameter is cleared here; the field keeps its value.
            if (operationName == "Všetky") 
            { 
                operationName = null; 
            }
            

            ObservableCollection<IndRegister> cRHZpohyby = null;
            // An empty UsneCislo, farm code or state does not count as a criterion. With nothing
            // set, the unfiltered count and page are used.
            if (!string.IsNullOrEmpty(operationName) || !string.IsNullOrEmpty(usneCislo) || startDate != null || endDate != null || !string.IsNullOrEmpty(typUdalosti) || !string.IsNullOrEmpty(selectedFarmCode) || !string.IsNullOrEmpty(selectedState))
            {
                string operationString = null;
                // Keeps the code before the first '-', so "AB - Name" becomes "AB". This needs a
                // '-' in the name. MoveNames builds every entry that way, and the one exception,
                // "Všetky", was cleared above.
                if (!string.IsNullOrEmpty(operationName)) { operationString = operationName.Substring(0, operationName.IndexOf('-')).Trim(); }
                long cRHZpohybyCount = indRegisterViewDAO.getFilteredCount(usneCislo, operationString, startDate, endDate, typUdalosti, selectedFarmCode, selectedState);
                cRHZpohyby = indRegisterViewDAO.getStrankuPohybovFiltered(start, pageSize, usneCislo, operationString, startDate, endDate, typUdalosti, selectedFarmCode, selectedState);
                PageNumber = pageIndex;
                // Rounds up. Example: 45 rows with page size 20 give 3 pages; 0 rows give 0 pages.
                PageCount = (int)Math.Ceiling(cRHZpohybyCount / (double)pageSize);
            }
            else
            {
                long cRHZpohybyCount = indRegisterViewDAO.getCount();
                cRHZpohyby = indRegisterViewDAO.getStrankuPohybov(start, pageSize);
                PageNumber = pageIndex;
                PageCount = (int)Math.Ceiling(cRHZpohybyCount / (double)pageSize);
            }

            // The FilterObject list narrows only the loaded page. PageCount still comes from the
            // DAO count.
            if (filter != null && filter.Count > 0)
            {
                cRHZpohyby = filterPohyby(cRHZpohyby, filter);
            }

            cRHZPohybs = cRHZpohyby;
        }
        /// <summary>
        /// Each usable filter adds one Where clause, so all filters must match (AND). Filters with
        /// an empty or unknown property name, or a value that can't be converted, are skipped.
        /// Nothing is evaluated until ToList at the end.
        /// </summary>
        private ObservableCollection<IndRegister> filterPohyby(ObservableCollection<IndRegister> source, List<FilterObject> filters)
        {
            // A null source comes back as an empty collection, and an empty source is returned as
            // it is.
            if (source == null || source.Count == 0 || filters == null || filters.Count == 0)
                return source ?? new ObservableCollection<IndRegister>();

            IEnumerable<IndRegister> q = source;

            // Each loop pass declares its own prop, val, min, max and f. Every deferred Where
            // lambda therefore keeps the values of its own filter.
            foreach (var f in filters)
            {
                if (string.IsNullOrWhiteSpace(f.PropertyPath)) continue;

                // nájdeme CLR property na IndRegister
                var prop = typeof(IndRegister).GetProperty(
                    f.PropertyPath,
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);

                if (prop == null) continue; // zlý názov v PropertyPath => preskoč

                // Nullable property types are unwrapped, so an int? property is compared as int
                // against values converted to int.
                var propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;

                // pripravíme normalizované hodnoty
                object val = null;
                object min = null;
                object max = null;

                bool single = f.Op != FilterOperacia.Between;

                if (single)
                {
                    // Between is normalized here as well and dropped only when both bounds fail,
                    // since the Between case below allows a missing bound.
                    if (!TryNormalize(f.Value, propType, out val)) continue;
                }
                else
                {
                    // Max is converted only when Min fails. The Between case below converts both
                    // bounds again on its own.
                    if (!TryNormalize(f.Min, propType, out min) && !TryNormalize(f.Max, propType, out max))
                        continue;
                }

                
                switch (f.Op)
                {
                    case FilterOperacia.Contains:
                        // A string operator on a non-string property adds no condition, so the
                        // filter matches everything.
                        if (propType != typeof(string)) break;
                        q = q.Where(item =>
                        {
                            var s = prop.GetValue(item) as string;
                            // If the value became null, the needle is empty and every non-null
                            // string contains it.
                            var needle = (val as string) ?? "";
                            return s != null && s.IndexOf(needle, StringComparison.OrdinalIgnoreCase) >= 0;
                        });
                        break;

                    case FilterOperacia.StartsWith:
                        if (propType != typeof(string)) break;
                        q = q.Where(item =>
                        {
                            var s = prop.GetValue(item) as string;
                            var needle = (val as string) ?? "";
                            return s != null && s.StartsWith(needle, StringComparison.OrdinalIgnoreCase);
                        });
                        break;

                    case FilterOperacia.EndsWith:
                        if (propType != typeof(string)) break;
                        q = q.Where(item =>
                        {
                            var s = prop.GetValue(item) as string;
                            var needle = (val as string) ?? "";
                            return s != null && s.EndsWith(needle, StringComparison.OrdinalIgnoreCase);
                        });
                        break;

                    case FilterOperacia.Equals:
                        // case-insensitive pre stringy
                        q = q.Where(item =>
                        {
                            var cur = prop.GetValue(item);
                            // A null property value or a null filter value never counts as equal.
                            if (cur == null || val == null) return false;
                            if (propType == typeof(string))
                                return string.Equals((string)cur, (string)val, StringComparison.OrdinalIgnoreCase);
                            return ValuesEqual(cur, val, propType);
                        });
                        break;

                    case FilterOperacia.GreaterThan:
                    case FilterOperacia.GreaterOrEqual:
                    case FilterOperacia.LessThan:
                    case FilterOperacia.LessOrEqual:
                        // porovnateľné len pre čísla a dátumy (DateTime)
                        if (!IsComparableType(propType)) break;

                        // The lambda reads f.Op when it runs, which picks the comparison for this
                        // filter.
                        q = q.Where(item =>
                        {
                            var cur = prop.GetValue(item);
                            if (cur == null || val == null) return false;

                            int cmp = Compare(cur, val, propType);
                            switch (f.Op)
                            {
                                case FilterOperacia.GreaterThan: return cmp > 0;
                                case FilterOperacia.GreaterOrEqual: return cmp >= 0;
                                case FilterOperacia.LessThan: return cmp < 0;
                                case FilterOperacia.LessOrEqual: return cmp <= 0;
                                default: return false;
                            }
                        });
                        break;

                    case FilterOperacia.Between:
                        // podporované pre čísla/dátumy
                        if (IsComparableType(propType))
                        {
                            object minObj = null, maxObj = null;
                            // A bound counts only if it converts to a non-null value. Example: Min
                            // "10" with no Max on an int property keeps rows with a value of 10 or
                            // more.
                            bool hasMin = TryNormalize(f.Min, propType, out minObj) && minObj != null;
                            bool hasMax = TryNormalize(f.Max, propType, out maxObj) && maxObj != null;

                            if (hasMin || hasMax)
                            {
                                q = q.Where(item =>
                                {
                                    var cur = prop.GetValue(item);
                                    // Rows whose property is null are dropped whenever a Between
                                    // condition applies.
                                    if (cur == null) return false;

                                    bool okMin = !hasMin || Compare(cur, minObj, propType) >= 0;
                                    bool okMax = !hasMax || Compare(cur, maxObj, propType) <= 0;
                                    return okMin && okMax;
                                });
                            }
                        }
                        break;
                }
            }

            // Runs the whole query once and copies the result into a new collection.
            return new ObservableCollection<IndRegister>(q.ToList());
        }

        /// <summary>
        /// Tries the conversions in this order: input already of the target type; string to enum,
        /// ignoring case; string to DateTime, first in the current culture and then in the
        /// invariant culture; string to another type through Convert.ChangeType, first invariant
        /// and then current culture; any other input through Convert.ChangeType with the invariant
        /// culture. Example: "12" for int gives 12.
        /// </summary>
        private static bool TryNormalize(object input, Type targetType, out object result)
        {
            // už správny typ?
            if (input != null && targetType.IsInstanceOfType(input)) { result = input; return true; }

            // string → cieľový typ
            if (input is string s)
            {
                // enum
                if (targetType.IsEnum)
                {
                    if (Enum.TryParse(targetType, s, true, out var e)) { result = e; return true; }
                    result = null; return false;
                }

                // DateTime
                if (targetType == typeof(DateTime))
                {
                    if (DateTime.TryParse(s, System.Globalization.CultureInfo.CurrentCulture,
                                          System.Globalization.DateTimeStyles.None, out var dt) ||
                        DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture,
                                          System.Globalization.DateTimeStyles.None, out dt))
                    { result = dt; return true; }
                    result = null; return false;
                }

                // čísla/bool/char…
                try { result = Convert.ChangeType(s, targetType, System.Globalization.CultureInfo.InvariantCulture); return true; }
                catch
                {
                    try { result = Convert.ChangeType(s, targetType, System.Globalization.CultureInfo.CurrentCulture); return true; }
                    catch { result = null; return false; }
                }
            }
         
            // iný vstup → pokús sa o konverziu (InvariantCulture)
            try { result = Convert.ChangeType(input, targetType, System.Globalization.CultureInfo.InvariantCulture); return true; }
            catch { result = null; return false; }
        }

        /// <summary>
        /// Both values arrive boxed as the unwrapped property type, so the casts unbox them
        /// directly. Types not listed here fall back to object.Equals.
        /// </summary>
        private static bool ValuesEqual(object a, object b, Type type)
        {
            // pre bežné typy
            if (type == typeof(double)) return (double)a == (double)b;
            if (type == typeof(float)) return (float)a == (float)b;
            if (type == typeof(decimal)) return (decimal)a == (decimal)b;
            if (type == typeof(DateTime)) return (DateTime)a == (DateTime)b;
            return object.Equals(a, b);
        }

        /// <summary>
        /// Only these six types allow range filters. Range filters on other types, such as short or
        /// bool, add no condition.
        /// </summary>
        private static bool IsComparableType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(int) || t == typeof(long) || t == typeof(double) || t == typeof(float)
                || t == typeof(decimal) || t == typeof(DateTime);
        }

        /// <summary>
        /// Both arguments must be boxed as exactly the given type for the casts to succeed, which
        /// TryNormalize and the unwrapped property value provide.
        /// </summary>
        private static int Compare(object a, object b, Type type)
        {
            // rýchle špeciálne prípady
            if (type == typeof(int)) return ((int)a).CompareTo((int)b);
            if (type == typeof(long)) return ((long)a).CompareTo((long)b);
            if (type == typeof(double)) return ((double)a).CompareTo((double)b);
            if (type == typeof(float)) return ((float)a).CompareTo((float)b);
            if (type == typeof(decimal)) return ((decimal)a).CompareTo((decimal)b);
            if (type == typeof(DateTime)) return ((DateTime)a).CompareTo((DateTime)b);

            // fallback cez IComparable
            return ((IComparable)a).CompareTo(b);
        }
        /// <summary>
        /// Unpaged variant returning every matching row. Its filter condition includes farm code and
        /// state, like the paged loader, and it permanently clears _operationName when it is
        /// "Všetky".
        /// </summary>
        public ObservableCollection<IndRegister> GetIndRegister() {
          
                // Uses null checks rather than IsNullOrEmpty for the name and UsneCislo. An empty
                // UsneCislo therefore still selects the filtered query here.
                ObservableCollection<IndRegister> cRHZpohyby = null;
                string typUdalosti = null;
                if (_operationType != null)
                {
                    if (_operationType == "Prísun")
                        typUdalosti = "P";
                    if (_operationType == "Odsun")
                        typUdalosti = "O";
                }

            if (_operationName == "Všetky")
            {
                _operationName = null;
            }
            var indRegisterViewDAO = new IndregisterViewDAO();

            if (_operationName != null || _usneCislo != null || _selectedStartDate != null || _selectedEndDate != null || typUdalosti != null || !string.IsNullOrEmpty(_selectedFarmCode) || !string.IsNullOrEmpty(_selectedState))
            { 
                string operationString = null;
                // Same code extraction as the paged loader, which likewise needs a '-' in the
                // name.
                if (_operationName != null) {operationString = _operationName.Substring(0, _operationName.IndexOf('-')).Trim();}
                cRHZpohyby = indRegisterViewDAO.getStrankuPohybovFiltered(_usneCislo, operationString, _selectedStartDate, _selectedEndDate, typUdalosti,  _selectedFarmCode, _selectedState);

            }
            else
            {
                cRHZpohyby = indRegisterViewDAO.getStrankuPohybov();
            }
            // Reads the Filter property and applies the same in-memory filtering to the full
            // result.
            if (Filter != null && Filter.Count > 0)
            {
                cRHZpohyby = filterPohyby(cRHZpohyby, Filter);
            }
            return cRHZpohyby;
        }

        private void Refresh() 
        {
            // Set through the property so the reset to the first page raises the notification.
            PageNumber = 0;
            NaplnPrvuStranu.Execute(null);
        }

        public ObservableCollection<IndRegisterViewModel> cRHZPohybyViewModels { get; set; }

        /// <summary>
        /// Returns a new list on each read, and it includes the default size 20.
        /// </summary>
        public List<int> PageSizes => new() { 5,10, 20, 50, 100 };

        /// <summary>
        /// Maps the display type to its one-letter code before querying. Null or "Všetky" goes to
        /// the DAO unchanged. Each entry has the form "code - name", which GetIndRegister splits at
        /// '-'. "Všetky" is added last.
        /// </summary>
        public List<string> MoveNames(string operationType)
        {
            if (operationType == "Odsun")
                operationType = "O";
            if (operationType == "Prísun")
                operationType = "P";

            var MessageCodesDAO = new MessageCodesDAO();
            List<string> messageCodes = new List<string>();
            messageCodes = MessageCodesDAO.getAllMessageCodesDataByMoveType(operationType).Select(x => x.operationCode + " - "+ x.operationName).ToList();
            messageCodes.Add("Všetky");
            return messageCodes;
        }

        /// <summary>
        /// "Všetky" maps to no type code in GetIndRegister, so selecting it loads both movement
        /// types.
        /// </summary>
        public List<string> GetOperationTypes()
        {
            List<string> operationTypes = new List<string>();
            operationTypes.Add("Prísun");
            operationTypes.Add("Odsun");
            operationTypes.Add("Všetky");
            return operationTypes;
        }

        /// <summary>
        /// Maps the DAO's code back to the display names that OperationType uses. Returns null for
        /// an empty name, and any other code is returned as the DAO gives it.
        /// </summary>
        public string GetOperationTypeByOperationName(string operationName)
        {
            string typUdalosti = null;
            var MessageCodesDAO = new MessageCodesDAO();
            if (!string.IsNullOrEmpty(operationName)) {
                typUdalosti = MessageCodesDAO.getOperationTypeByOperationName(operationName);
                if (typUdalosti == "O")
                    typUdalosti = "Odsun";
                if (typUdalosti == "P")
                    typUdalosti = "Prísun";
            }
            
            return typUdalosti;
        }

    }
}
