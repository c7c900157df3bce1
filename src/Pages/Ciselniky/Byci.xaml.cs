/*
 * Shows a data grid of records, lets the user start a sync and see whether one is running, and
 * lets the user pick a row to hand back to the page it was opened from. A 10-second
 * DispatcherTimer polls AppDataDAO.Instance.byciSyncRunning so the progress ring and sync button
 * follow that shared flag. The timer stops on navigating away and restarts on return. Double-tap
 * writes the chosen row into AppDataDAO.Instance before going back, and Close writes "unselected"
 * instead.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Collections.ObjectModel;
using winreg.Helpers;
using winreg.Helpers.DAO;
using PlisApiModel = winreg.Helpers.PlisApiModel;
using winreg.ViewModel;

namespace winreg.Pages.Ciselniky
{
    public sealed partial class Byci : Page
    {
        private ObservableCollection<string> Items = new ObservableCollection<string>();
        private ByciViewModel _byciSource = new ByciViewModel();
        private DispatcherTimer _timer;
        private string originPageName;
        public Byci()
        {
            InitializeComponent();
            // Sets the ring and button at once, so they don't wait up to 10 seconds for the first
            // tick.
            IsSyncRunning();
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(10);
            _timer.Tick += Timer_Tick;
            _timer.Start();
        }

        private void Timer_Tick(object sender, object e)
        {
            IsSyncRunning();
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            // Stops the timer touching this page's controls while it is off screen; OnNavigatedTo
            // restarts it.
            _timer.Stop();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            _timer.Start();
            // Only a string parameter is kept; null or any other type leaves originPageName as it
            // was.
            string navigationParameter = e.Parameter as string;
            if (navigationParameter != null)
            {
                originPageName = navigationParameter;
            }
        }

        private void IsSyncRunning()
        {
            if (AppDataDAO.Instance.byciSyncRunning)
            {
                progressRingSync.Visibility = Visibility.Visible;
                btnSynch.IsEnabled = false;
            }
            else
            {
                progressRingSync.Visibility = Visibility.Collapsed;
                btnSynch.IsEnabled = true;
            }
        }

        private async void btnSynch_Click(object sender, RoutedEventArgs e)
        {
            // Disabled at once so a second click can't start another sync; nothing here re-enables
            // it, the next timer tick sets it from the flag.
            btnSynch.IsEnabled = false;
            progressRingSync.Visibility = Visibility.Visible;

            await SyncHelper.SyncPlisByci();
        }

        private ByciViewModel ViewModel
        {
            get { return this.DataContext as ByciViewModel; }
        }

        private void byciDataGrid_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
        {
            PageHelper pageHelper = new PageHelper();
            if (Frame.CanGoBack)
            {
                if (!string.IsNullOrEmpty(originPageName))
                {
                    var selectedItem = byciDataGrid.SelectedItem as PlisApiModel.Byk;

                    if (selectedItem != null)
                    {
                        AppDataDAO.Instance.vytvorZvieraOtec = selectedItem.USCISLO;
                        // Example: LIN "A", REG "12", MENO "X" gives "A-12 X".
                        AppDataDAO.Instance.vytvorZvieraOtecMeno = $"{selectedItem.LIN}-{selectedItem.REG} {selectedItem.MENO}";
                    }
                }
                // Goes back even with no selected row or no origin page, leaving the shared values
                // untouched.
                Frame.GoBack();
            }
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            var dataGrid = byciDataGrid;

            // Keeps only the cell in the current column, found by display index, so a copy holds
            // one cell instead of the whole row.
            var cellContent = e.ClipboardRowContent[dataGrid.CurrentColumn.DisplayIndex];

            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellContent);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Frame.CanGoBack)
                {
                    AppDataDAO.Instance.vytvorZvieraOtec = "unselected";
                    AppDataDAO.Instance.vytvorZvieraOtecMeno = "";
                    Frame.GoBack();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so if going back fails the user stays on this
                // page.
                LogMessage.Instance.SaveLogMessage("Error", $"Byci.btnClose_Click: {ex.ToString()}", ex.Message);
            }
        }
    }
}
