/*
 * Shows animal movement records in a data grid bound to an IndRegisterViewModel and lets the user
 * narrow them down, print them and regenerate them. The toolbar controls (date pickers, combo
 * boxes, farm-code, state and number search boxes) push their values into the view model as they
 * change. A right tap on a column header opens a flyout whose controls call ApplyFilter, which
 * replaces the view model's Filter list with a new one. The print buttons gate on the licence days
 * left, pass the view model's register data to a report page, and one variant sorts it by the
 * digits of the animal code first. The init button regenerates movements on a background thread,
 * starting at most four years back.
 */
using CommunityToolkit.WinUI.UI.Controls;
using CommunityToolkit.WinUI.UI.Controls.Primitives;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Windows.Foundation;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Pages.Pigs;
using winreg.Services;
using winreg.ViewModel;

#pragma warning disable CS1591
namespace winreg.Pages
{
    public sealed partial class CRHZPohyby : Page
    {
        public CRHZPohyby()
        {
            this.InitializeComponent();
            // The ViewModel property initializer runs before this constructor body, so the
            // instance assigned here is never null.
            DataContext = this.ViewModel;

            // Both print buttons are enabled only when more than 10 licence days remain.
            if (AppDataDAO.Instance.licenceValidDays <= 10)
            {
                btnPrint_order_by_animal.IsEnabled = btnPrint.IsEnabled = false;
            }
            else
            {
                btnPrint_order_by_animal.IsEnabled = btnPrint.IsEnabled = true;
            }
        }

        private IndRegisterViewModel ViewModel { get; } = new IndRegisterViewModel();

        /// <summary>
        /// Walks the visual tree depth first and yields each element before its own descendants.
        /// For a null root it yields nothing. Only elements already realized in the tree can be
        /// found, which is why it is called from the grid's Loaded handler.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if(depObj == null)
            {
                yield break;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(depObj, i);

                if (child is T)
                {
                    yield return (T)child;
                }

                foreach (T childObj in FindVisualChildren<T>(child))
                {
                    yield return childObj;
                }
            }
        }

        /// <summary>
        /// Header containers exist in the visual tree only once the grid has loaded, so the
        /// right-tap handler is attached here rather than in the constructor.
        /// </summary>
        private void dataGrid_Loaded(object sender, RoutedEventArgs e)
        {

            var columnHeaders = FindVisualChildren<DataGridColumnHeader>(pohybyCRHZDataGrid);

            foreach (var header in columnHeaders)
            {
                header.RightTapped += Header_RightTapped;
            }
        }

        /// <summary>
        /// Returns the path of a bound column's Binding, which ApplyFilter stores as the property a
        /// filter applies to. Columns that are not bound, or whose binding is not a Binding, give
        /// null.
        /// </summary>
        private static string GetBindingPath(DataGridColumn column)
        {
            if (column is DataGridBoundColumn boundColumn && boundColumn.Binding is Microsoft.UI.Xaml.Data.Binding bind)
                return bind.Path?.Path;
            return null;
        }

        /// <summary>
        /// Returns the column's Tag as text, but only for bound columns with a Binding. The header
        /// flyout reads this value to pick the number or checkbox editor.
        /// </summary>
        private static string GetColumnTag(DataGridColumn column)
        {
            if (column is DataGridBoundColumn boundColumn && boundColumn.Binding is Microsoft.UI.Xaml.Data.Binding bind)
                return column.Tag?.ToString();
            return null;
        }

        /// <summary>
        /// Climbs parents from the start element and returns the first one of type T, or null once
        /// the root is passed.
        /// </summary>
        private static T FindAncestor<T>(DependencyObject start)
            where T : DependencyObject
        {
            while (start != null)
            {
                if (start is T found) return found;
                start = VisualTreeHelper.GetParent(start);
            }
            return null;
        }

        /// <summary>
        /// Builds a fresh filter flyout on each right tap, so values typed into an earlier flyout
        /// are not kept. The column's binding path is checked first: a path containing "Date" gets
        /// date pickers. Otherwise the Tag decides: "Double" gets number boxes, "suckler" or
        /// "dairy" gets a checkbox, and anything else gets a text box.
        /// </summary>
        private void Header_RightTapped(object sender, RightTappedRoutedEventArgs e)
        {
            var panel = new StackPanel();
            var sourceEl = e.OriginalSource as FrameworkElement;
            if (sourceEl == null) return;

            var column = DataGridColumn.GetColumnContainingElement(sourceEl);
            if (column == null) return;

            var grid = FindAncestor<DataGrid>(sourceEl);
            if (grid == null) return;

            string path = GetBindingPath(column);
            string binding = GetColumnTag(column);

            panel.Children.Add(new TextBlock
            {
                Text = $"Filter: {column.Header}",
                Margin = new Microsoft.UI.Xaml.Thickness(0, 0, 0, 6)
            });

            var btnApply = new Button { Content = "Použiť", Margin = new Microsoft.UI.Xaml.Thickness(0, 8, 8, 0) };
            var btnClear = new Button { Content = "Zruš Filter", Margin = new Microsoft.UI.Xaml.Thickness(0, 8, 0, 0) };

            // The panel and buttons are already built at this point, but a column without a
            // binding path returns here and no flyout is shown.
            if (string.IsNullOrEmpty(path))
                return;

            if (path.Contains("Date"))
            {
                var dtOd = new CalendarDatePicker
                {
                    PlaceholderText = "Vyber dátum od…",
                    MinWidth = 220
                };
                panel.Children.Add(dtOd);

                var dtDo = new CalendarDatePicker
                {
                    PlaceholderText = "Vyber dátum do…",
                    MinWidth = 220
                };
                panel.Children.Add(dtDo);


                btnApply.Click += (_, __) =>
                {
                    // Date keeps only the calendar day, so a range from day A to day B is passed
                    // as midnight of each day.
                    DateTime? datumOd = dtOd.Date?.DateTime.Date;
                    DateTime? datumDo = dtDo.Date?.DateTime.Date;

                    ApplyFilter(column, grid, path, null, datumOd, datumDo, null, null);
                };

                btnClear.Click += (_, __) =>
                {
                    dtOd.Date = null;
                    dtDo.Date = null;

                    // Clearing passes no bounds, but because the path contains "Date", ApplyFilter
                    // still widens the empty bounds to DateTime.MinValue and MaxValue.
                    ApplyFilter(column, grid, path, null, null, null);
                };
            }
            else if (binding.Contains("Double"))
            {
                // Values are rounded half up to steps of 0.25. For example, 3.1 shows as 3.00 and
                // 3.125 as 3.25. IntegerDigits of 1 keeps a leading zero, as in 0.50.
                var increment = new Windows.Globalization.NumberFormatting.IncrementNumberRounder();
                increment.Increment = 0.25;
                increment.RoundingAlgorithm = Windows.Globalization.NumberFormatting.RoundingAlgorithm.RoundHalfUp;

                var numberFormatter = new Windows.Globalization.NumberFormatting.DecimalFormatter();
                numberFormatter.IntegerDigits = 1;
                numberFormatter.FractionDigits = 2;
                numberFormatter.NumberRounder = increment;

                var cisloOd = new NumberBox
                {
                    NumberFormatter = numberFormatter,
                    MinWidth = 220
                };
                panel.Children.Add(cisloOd);

                var cisloDo = new NumberBox
                {
                    NumberFormatter = numberFormatter,
                    MinWidth = 220
                };
                panel.Children.Add(cisloDo);

                btnApply.Click += (_, __) =>
                {
                    // NumberBox.Value is NaN when the box is empty, not null, so an empty field
                    // is turned into an open bound.
                    double? cisloOdValue = double.IsNaN(cisloOd.Value) ? null : cisloOd.Value;
                    double? cisloDoValue = double.IsNaN(cisloDo.Value) ? null : cisloDo.Value;

                    ApplyFilter(column, grid, path, null, null, null, cisloOdValue, cisloDoValue);
                };

                btnClear.Click += (_, __) =>
                {
                    // Setting NaN empties the boxes, matching how the apply handler reads an empty
                    // box.
                    cisloOd.Value = double.NaN;
                    cisloDo.Value = double.NaN;

                    ApplyFilter(column, grid, path, null, null, null);
                };
            }
            else if (binding.Contains("suckler") || binding.Contains("dairy"))
            {
                var chb = new CheckBox() { MinWidth = 20 };

                btnApply.Click += (_, __) =>
                {
                    // The checkbox state is passed as an Equals filter, so an unchecked box
                    // filters for false rather than removing the filter.
                    ApplyFilter(column, grid, path, null, null, null, null, null, chb.IsChecked);
                };

                btnClear.Click += (_, __) =>
                {
                    // ApplyFilter does not read the checkbox, so clearing the filter before
                    // unchecking it gives the same result as the reverse order.
                    ApplyFilter(column, grid, path, null, null, null);
                    chb.IsChecked = false;
                };

                panel.Children.Add(chb);
            }
            else
            {
                var tb = new TextBox
                {
                    PlaceholderText = "Filtrovať…",
                    MinWidth = 220
                };

                btnApply.Click += (_, __) =>
                {
                    // An empty text box still passes an empty string, not null, so ApplyFilter
                    // adds a Contains filter with an empty value.
                    ApplyFilter(column, grid, path, tb.Text);
                };

                btnClear.Click += (_, __) =>
                {
                    ApplyFilter(column, grid, path, null);
                    tb.Text = string.Empty;
                };

                panel.Children.Add(tb);
            }

            var buttons = new StackPanel
            {
                Orientation = Microsoft.UI.Xaml.Controls.Orientation.Horizontal,
                HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Right
            };
            // Clear is added before Apply so Apply ends up on the right of the right-aligned row.
            buttons.Children.Add(btnClear);
            buttons.Children.Add(btnApply);
            panel.Children.Add(buttons);


            Flyout flyout = new Microsoft.UI.Xaml.Controls.Flyout
            {
                Content = panel
            };

            // The flyout opens at the tapped point, which is measured relative to the tapped
            // element.
            var opts = new Microsoft.UI.Xaml.Controls.Primitives.FlyoutShowOptions
            {
                Position = e.GetPosition(sourceEl),
                Placement = Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode.RightEdgeAlignedTop
            };

            flyout.ShowAt(sourceEl, opts);

        }
        /// <summary>
        /// Rows whose moveType is "Prísun" get a green foreground (#008000) and every other row
        /// gets red (#cc0000). Both branches assign a brush, so a grid row that is reused for
        /// another item never keeps the earlier item's colour.
        /// </summary>
        private void pohybyCRHZDataGrid_LoadingRow(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowEventArgs e)
        {
            // The hex strings are parsed with System.Drawing and then copied channel by channel
            // into a WinUI colour, because SolidColorBrush needs the WinUI colour type.
            var converter = new System.Drawing.ColorConverter();

            var row = e.Row;
            var ob = (IndRegister)e.Row.DataContext;

            var CrvPalette = (System.Drawing.Color)converter.ConvertFromString("#cc0000");
            var ColorCrv = Microsoft.UI.ColorHelper.FromArgb(CrvPalette.A, CrvPalette.R, CrvPalette.G, CrvPalette.B);

            var CrdPalette = (System.Drawing.Color)converter.ConvertFromString("#008000");
            var ColorCrd = Microsoft.UI.ColorHelper.FromArgb(CrdPalette.A, CrdPalette.R, CrdPalette.G, CrdPalette.B);

            if (ob.moveType == "Prísun")
            {
                Microsoft.UI.Xaml.Media.Brush br2 = new Microsoft.UI.Xaml.Media.SolidColorBrush(ColorCrd);
                row.Foreground = br2; ; // Foreground is a Brush.
                return;
            }

            Microsoft.UI.Xaml.Media.Brush br = new Microsoft.UI.Xaml.Media.SolidColorBrush(ColorCrv);
            row.Foreground = br; ; // Foreground is a Brush.

        }

        private void SearchBoxUsneCislo_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            // The view model receives every text change, including the empty text set by
            // btnClearFilter_Click.
            this.ViewModel.UsneCislo = SearchBoxUsneCislo.Text;
        }

        private void dtpStart_DateChanged(Microsoft.UI.Xaml.Controls.CalendarDatePicker sender, Microsoft.UI.Xaml.Controls.CalendarDatePickerDateChangedEventArgs args)
        {
            // A cleared picker clears its date in the ViewModel too.
            if (args.NewDate.HasValue)
            {
                // LocalDateTime turns the picker's offset value into local time before it reaches
                // the view model.
                this.ViewModel.SelectedStartDate = args.NewDate.Value.LocalDateTime;
            }
            else
            {
                this.ViewModel.SelectedStartDate = null;
            }
        }

        private void dtpEnd_DateChanged(Microsoft.UI.Xaml.Controls.CalendarDatePicker sender, Microsoft.UI.Xaml.Controls.CalendarDatePickerDateChangedEventArgs args)
        {
            if (args.NewDate.HasValue)
            {
                this.ViewModel.SelectedEndDate = args.NewDate.Value.LocalDateTime;
            }
            else
            {
                this.ViewModel.SelectedEndDate = null;
            }
        }

        /// <summary>
        /// Resetting these controls in code raises their change handlers, which write null dates
        /// and empty texts back into the view model. ViewModel.clearFilter therefore runs last,
        /// after those writes.
        /// </summary>
        private void btnClearFilter_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            dtpStart.Date = null;
            dtpEnd.Date = null;

            typyPohybovCb.SelectedValue = null;
            typPohybuCb.SelectedValue = null;

            txtFarmCode.Text =  txtState.Text = SearchBoxUsneCislo.Text = "";

            this.ViewModel.clearFilter();
        }


        /// <summary>
        /// Builds a new filter list from whichever inputs are set and assigns it to
        /// ViewModel.Filter. Because the list starts empty on each call, the list assigned holds
        /// only this column's conditions. Text supports a single wildcard: "SK12*" becomes
        /// StartsWith "SK12", "*45" becomes EndsWith "45", and anything else becomes Contains.
        /// </summary>
        private void ApplyFilter(CommunityToolkit.WinUI.UI.Controls.DataGridColumn column, CommunityToolkit.WinUI.UI.Controls.DataGrid grid, string propertyPath, string query = null, DateTime? datumOd = null, DateTime? datumDo = null, double? cisloOd = null, double? cisloDo = null, bool? isChecked = null)
        {
            var filters = new List<FilterObject>();

            if (propertyPath.Contains("Date"))
            {
                // Open date bounds are widened to the extreme DateTime values, so a date column
                // always gets a Between filter, even when both pickers are empty.
                datumOd ??= DateTime.MinValue;
                datumDo ??= DateTime.MaxValue;
            }

            if (query != null && !datumDo.HasValue && !datumDo.HasValue)
            {
                if (query.EndsWith('*'))
                {
                    // Remove drops the trailing asterisk. A query of just "*" becomes StartsWith
                    // with an empty value.
                    filters.Add(new FilterObject
                    {
                        PropertyPath = propertyPath,
                        Op = FilterOperacia.StartsWith,
                        Value = query.Remove(query.Length - 1)

                    });
                }
                else if (query.StartsWith('*'))
                {
                    filters.Add(new FilterObject
                    {
                        PropertyPath = propertyPath,
                        Op = FilterOperacia.EndsWith,
                        Value = query.Substring(1)
                    });
                }
                else
                {
                    filters.Add(new FilterObject
                    {
                        PropertyPath = propertyPath,
                        Op = FilterOperacia.Contains,
                        Value = query
                    });
                }

                this.ViewModel.Filter = filters;
            }

            if (datumOd.HasValue || datumDo.HasValue)
            {
                filters.Add(new FilterObject
                {
                    PropertyPath = propertyPath,
                    Op = FilterOperacia.Between,
                    Min = datumOd,
                    Max = datumDo
                });

                this.ViewModel.Filter = filters;
            }

            if (isChecked.HasValue)
            {
                filters.Add(new FilterObject
                {
                    PropertyPath = propertyPath,
                    Op = FilterOperacia.Equals,
                    Value = isChecked
                });

                this.ViewModel.Filter = filters;
            }

            // A number range may be open on one side. For example, a lower bound of 2 with an
            // empty upper box gives Min 2 and Max null.
            if (cisloOd.HasValue || cisloDo.HasValue)
            {
                filters.Add(new FilterObject
                {
                    PropertyPath = propertyPath,
                    Op = FilterOperacia.Between,
                    Min = cisloOd,
                    Max = cisloDo
                });

                this.ViewModel.Filter = filters;
            }

            // When any input is set, the column header takes the FilterHeaderStyle resource from
            // this page's resources.
            if (query != null || datumOd.HasValue || datumDo.HasValue || cisloOd.HasValue || cisloDo.HasValue || isChecked.HasValue)
            {
                var style = new Microsoft.UI.Xaml.Style(typeof(DataGridColumnHeader));
                style.Setters.Add(new Microsoft.UI.Xaml.Setter(DataGridColumnHeader.ForegroundProperty, new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.Red)));
                column.HeaderStyle = (Microsoft.UI.Xaml.Style)Resources["FilterHeaderStyle"];
            }
            else
            {
                // This branch is reached only when nothing was added, so the list assigned below
                // is empty. The header ends up with the gray style built here, which replaces the
                // DefaultHeaderStyle assigned just before it.
                filters.RemoveAll(f => f.PropertyPath == propertyPath);

                var style = new Microsoft.UI.Xaml.Style(typeof(DataGridColumnHeader));
                style.Setters.Add(new Microsoft.UI.Xaml.Setter(DataGridColumnHeader.ForegroundProperty, new Microsoft.UI.Xaml.Media.SolidColorBrush(Microsoft.UI.Colors.Gray))); // siva = default
                column.HeaderStyle = (Microsoft.UI.Xaml.Style)Resources["DefaultHeaderStyle"];
                column.HeaderStyle = style;
                this.ViewModel.Filter = filters;
            }
        }


        /// <summary>
        /// The information dialog is always shown first. The report opens only after it is closed,
        /// and only when at least 10 licence days remain.
        /// </summary>
        private async void btnPrint_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            await ModalView.MessageDialogAsync(pohybyGrid, "Info", "Pred tlačou individuálneho registra pre kontrolu je potrebne inicializovať individuálny register v nastaveniach programu.");

            if (AppDataDAO.Instance.licenceValidDays >= 10)
            {
                var data = this.ViewModel.GetIndRegister();
                // The report page is looked up by its full type name at run time and receives the
                // register data as a list.
                Frame.Navigate(Type.GetType("winreg.Reports.IndividualnyRegister.ContainerIndividualnyRegister"), data.ToList());
            }
        }
        /// <summary>
        /// A column filter handler for a WinUI.TableView table that holds a SheepAnimalViewModel.
        /// Its Filter method hands every decision to the base handler.
        /// </summary>
        public class FilterHandler : WinUI.TableView.ColumnFilterHandler
        {
            private readonly WinUI.TableView.TableView _tableView;
            private readonly SheepAnimalViewModel _viewModel;
            public FilterHandler(WinUI.TableView.TableView tableView, SheepAnimalViewModel viewModel) : base(tableView)
            {
                _tableView = tableView;
                _viewModel = viewModel;

                _tableView.CollectionView.Count();
            }
            public override void ApplyFilter(WinUI.TableView.TableViewColumn column)
            {
                base.ApplyFilter(column);
                _tableView.CollectionView.Count();
                _tableView.Items.Count();
            }
            public override bool Filter(WinUI.TableView.TableViewColumn column, object item)
            {
                return base.Filter(column, item);
            }
        }

        /// <summary>
        /// Replaces the copied row content with the single cell of the current column, so a copy
        /// yields one value instead of the whole row.
        /// </summary>
        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGridColumn column = pohybyCRHZDataGrid.CurrentColumn;
            var binding = e.ClipboardRowContent;

            DataGridClipboardCellContent dataGridClipboardCellContent = binding.Where(item => item.Column == column).First();
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(dataGridClipboardCellContent);
        }


        /// <summary>
        /// Each selection change reassigns the OperationNames collection as the item source of
        /// typyPohybovCb.
        /// </summary>
        private void typPohybovCb_SelectionChanged(object sender, Microsoft.UI.Xaml.Controls.SelectionChangedEventArgs e)
        {
            typyPohybovCb.ItemsSource = ViewModel.OperationNames;
        }

        /// <summary>
        /// Typing queries the API for farms matching the text and lists their farm codes as
        /// suggestions. An empty or null result leaves the previous suggestions in place. Any other
        /// change reason, such as choosing a suggestion or setting the text in code, stores the
        /// text as SelectedFarmCode. Errors are logged, not shown.
        /// </summary>
        private void txtFarmCode_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            try
            {
                if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
                {
                    var countryName = sender.Text;
                    ApiHelper api = new ApiHelper();

                    var farms = api.GetOtherFarmsByCode(countryName);

                    if (farms != null && farms.data != null && farms.data.Count > 0)
                    {
                        sender.ItemsSource = farms.data.Select(s => s.farmCode).ToList();
                    }
                }
                else
                {
                    ViewModel.SelectedFarmCode = sender.Text;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZPohyby.xaml.cs.txtFarmCode_TextChanged: " + ex.ToString(), ex.Message);
            }
        }

        private void txtState_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            try
            {
                if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
                {
                    // The typed text is wrapped in % on both sides and passed as a parameter, so
                    // typing "sk" matches any country code or name containing "sk".
                    var SQLcountryName = new List<MySqlParameter>()
                    {
                        new MySqlParameter("@countryName", "%" + sender.Text + "%"),
                    };

                    var countryList = new List<string>();

                    var db = new DbHelper();
                    var temp = db.ExecuteQuery(@"select concat(countryCode, ' - ', countryName) as countryName, countryCode 
                                                            from countries where countryCode like @countryName or countryName like @countryName", CommandType.Text, SQLcountryName.ToArray());

                    if (temp != null && temp.Tables.Count > 0 && temp.Tables[0].Rows.Count > 0)
                    {
                        // Suggestions have the form "code - name", and that whole string later
                        // becomes SelectedState when a suggestion is chosen.
                        sender.ItemsSource = temp.Tables[0].Rows.OfType<DataRow>().Select(dr => dr.Field<string>("countryName")).ToList();
                    }
                }
                else
                {
                    ViewModel.SelectedState = sender.Text;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.StateBox_TextChanged: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Regenerates movement records for the current farm, starting one year before the oldest
        /// living animal's date. That start is clamped so it is never more than four years before
        /// now: an animal from ten years ago gives a start four years back, while one from two
        /// years ago gives three years back.
        /// </summary>
        private async void hlaseniaInitBtn_ClickAsync(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            DateTime procesStart = DateTime.Now;

            DbHelper dbHelper = new DbHelper();
            SyncHelper syncHelper = new SyncHelper();
            progressRingSync.Visibility = Visibility.Visible;

            var farmCode = AppDataDAO.Instance.farmCode;

            AnimalViewDAO animalViewDAO = new AnimalViewDAO();
            // This lookup runs outside the try block, so its errors are not caught by the handler
            // below.
            var oldest = animalViewDAO.getOldestLivingAnimal().AddYears(-1);

            if (oldest <= DateTime.Now.AddYears(-4))
            {
                oldest = DateTime.Now.AddYears(-4);
            }

            try
            {
                // The sync work runs on a thread-pool thread so the UI and the progress ring stay
                // responsive while it runs.
                await Task.Run(() =>
                {
                    syncHelper.CreatePohybyZvierat(dbHelper, "1", farmCode, oldest);
                });
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZPohyby.xaml.cs.hlaseniaInitBtn_ClickAsync: " + ex.ToString(), ex.Message);
                progressRingSync.Visibility = Visibility.Collapsed;
                // On failure the error is logged and the ring hidden, and no completion dialog is
                // shown.
                return;
            }

            progressRingSync.Visibility = Visibility.Collapsed;
            DateTime procesEnd = DateTime.Now;

            TimeSpan diff = procesEnd - procesStart;

            // Hours and minutes are printed without padding, so a run of five minutes shows as
            // 0:5.
            await ModalView.MessageDialogAsync(this, "Hotovo!", "Proces stiahnutia a generovania pohybov bol dokončený \nTrvanie: " + diff.Hours.ToString() + ":" + diff.Minutes.ToString(), "OK");
        }

        /// <summary>
        /// Prints the register ordered by animal: only records whose animalCode contains a digit
        /// are kept. They are sorted by the number formed from all digits of the code, and records
        /// with the same number are sorted by dateMove, newest first.
        /// </summary>
        private async void btnPrint_order_by_animal_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            await ModalView.MessageDialogAsync(pohybyGrid, "Info", "Pred tlačou individuálneho registra pre kontrolu je potrebne inicializovať individuálny register.");

            if (AppDataDAO.Instance.licenceValidDays >= 10)
            {
                var data = this.ViewModel.GetIndRegister();

                if (data == null) return;

                var dataToPrint = new ObservableCollection<IndRegister>(data.Where(f => !string.IsNullOrEmpty(f.animalCode) && f.animalCode.Any(char.IsDigit)).ToList());

                // The pattern matches every non-digit character, so replacing matches with nothing
                // turns "SK000123456" into "000123456", which parses as 123456.
                Regex digitsOnly = new Regex(@"[^\d]");

                ObservableCollection<IndRegister> dataReadyToPrint = new ObservableCollection<IndRegister>();

                try
                {
                    // The constructor enumerates the sort inside this try block, so parse errors
                    // are caught here. Each kept code has at least one digit, so the parse can
                    // fail only when the digits exceed the range of long.
                    dataReadyToPrint = new ObservableCollection<IndRegister>(dataToPrint.OrderBy(o => long.Parse(digitsOnly.Replace(o.animalCode, ""))).ThenByDescending(d => d.dateMove));
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.btnPrint_order_by_animal_Click: " + ex.ToString(), ex.Message);

                    // The fallback sorts the codes as plain strings, with the same newest-first
                    // order by dateMove among equal codes.
                    dataReadyToPrint = new ObservableCollection<IndRegister>(dataToPrint.OrderBy(o => o.animalCode).ThenByDescending(d => d.dateMove));
                }

                Frame.Navigate(Type.GetType("winreg.Reports.IndividualnyRegister.ContainerIndividualnyRegister"), dataReadyToPrint.ToList());
            }
        }
    }
}
#pragma warning restore CS1591
