/*
 * Shows countries in a data grid, with name search through an AutoSuggestBox and a button that
 * starts a country sync. A 10-second DispatcherTimer polls the shared countriesSyncRunning flag on
 * AppDataDAO.Instance, showing the progress ring and disabling the sync button while it is set.
 * The grid is filled when the page loads and is replaced by search results when a query is
 * submitted. Copying a row puts only the current column's cell on the clipboard.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.ViewModel;

namespace winreg.Pages.Ciselniky
{
    /// <summary>
    /// Prehľad krajin
    /// </summary>
    public sealed partial class CountriesPage : Page
    {
        #region private types

        private enum DataGridDisplayMode { Default, UserSorted, Filtered, Grouped, Search };

        #endregion

        #region private member variables

        private CountryViewModel _countrySource = new CountryViewModel();

        private DispatcherTimer _timer;

        #endregion

        #region construction/initialization
        /// <summary>
        /// initializes a new instance of the <see cref="CountriesPage"/> class.
        /// </summary>
        public CountriesPage()
        {
            InitializeComponent();
            // Sets the ring and button state at once, because the timer's first tick comes only
            // after 10 seconds.
            IsSyncRunning();
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(10);
            _timer.Tick += Timer_Tick;
            _timer.Start();
            this.Loaded += CountryPageLoaded;
            // Stopping on unload is undone by the restart in CountryPageLoaded, so polling resumes
            // when the page is shown again.
            this.Unloaded += (s, e) => _timer.Stop();
            SearchBox.Text = "";
            // Calls the handler directly with Reason set to UserInput so the reason check passes
            // and suggestions are filled for the empty text.
            SearchBox_TextChanged(SearchBox, new AutoSuggestBoxTextChangedEventArgs() { Reason = AutoSuggestionBoxTextChangeReason.UserInput });                   
        }

        private void Timer_Tick(object sender, object e)
        {
            IsSyncRunning();
        }

        private void IsSyncRunning()
        {
            if (AppDataDAO.Instance.countriesSyncRunning)
            {
                this.progressRingSync.Visibility = Visibility.Visible;
                this.btnSynch.IsEnabled = false;
            }
            else
            {
                this.progressRingSync.Visibility = Visibility.Collapsed;
                this.btnSynch.IsEnabled = true;
            }
        }

        void CountryPageLoaded(object sender, RoutedEventArgs e)
        {
            _timer.Start();
            // The grid is reloaded on each Loaded event, which drops any earlier search result.
            this.DataGrid.ItemsSource = _countrySource.LoadCRHZCountries();
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void SearchBox_QuerySubmitted(AutoSuggestBox sender, AutoSuggestBoxQuerySubmittedEventArgs args)
        {
            this.DataGrid.ItemsSource = _countrySource.SearchCountriesDataByName(args.QueryText);
        }

        private void SearchBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
            {
                ObservableCollection<CountryViewModel> groups = _countrySource.SearchCountriesDataByName(sender.Text);
                // Suggestions hold only country names; submitting one searches again by the query
                // text.
                sender.ItemsSource = groups.Select(l => l.nazovKrajiny).ToList();
            }
        }

        #endregion

        #region data grid events

        private async void btnSynch_Click(object sender, RoutedEventArgs e)
        {
            btnSynch.IsEnabled = false;
            progressRingSync.Visibility = Visibility.Visible;
            try
            {
                SyncHelper helper = SyncHelper.Instance;
                await helper.SyncCRHZCountriesAsync();
            }
            catch (Exception)
            {
               
            }
            finally
            {
                // Restores the UI from the shared flag rather than just re-enabling the button, so
                // the button stays disabled while the flag is still set.
                this.IsSyncRunning();
            }    
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // DisplayIndex of the current column selects which cell of the row is kept.
            DataGridClipboardCellContent cellContent = e.ClipboardRowContent[DataGrid.CurrentColumn.DisplayIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellContent);
        }
        #endregion
    }
}
