/*
 * Shows the breed region list in a data grid and reflects a background region sync that runs
 * elsewhere in the app. While the page is loaded, a 10-second timer polls the shared running flag
 * on AppDataDAO, showing the progress ring and disabling the sync button while it is set. When a
 * poll sees the flag change from running to stopped, the grid is reloaded with the fresh data.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.ViewModel;

namespace winreg.Pages.Ciselniky;

public sealed partial class BreedRegions : Page
{
    BreedRegionsViewModel _breedRegionsSource = new();
    private DispatcherTimer _timer;
    /// <summary>
    /// The running flag seen at the previous poll; comparing it with the current flag is how a
    /// finished sync is detected.
    /// </summary>
    private bool _wasSyncRunning;

    public BreedRegions()
    {
        InitializeComponent();
        _timer = new DispatcherTimer();
        _timer.Interval = TimeSpan.FromSeconds(10);
        _timer.Tick += Timer_Tick;

        Loaded += BreedRegionsLoaded;
        Unloaded += BreedRegionsUnloaded;
    }

    private void Timer_Tick(object sender, object e)
    {
        IsSyncRunning();
    }

    private void IsSyncRunning()
    {
        bool isRunning = AppDataDAO.Instance.regionsSyncRunning;
        progressRingSync.Visibility = isRunning ? Visibility.Visible : Visibility.Collapsed;
        btnSynch.IsEnabled = !isRunning;
        // Example: a poll sees true, and the next poll sees false, so the grid reloads once; later
        // polls see false twice and do nothing.
        if (_wasSyncRunning && !isRunning)
        {
            DataGrid.ItemsSource = _breedRegionsSource.LoadCRHZBreedRegion();
        }
        _wasSyncRunning = isRunning;
    }

    private async void btnSynch_Click(object sender, RoutedEventArgs e)
    {
        btnSynch.IsEnabled = false;
        progressRingSync.Visibility = Visibility.Visible;
        // Marked as running before the await so that the first poll after the shared flag clears
        // still reloads the grid, even if no poll ever saw the flag set.
        _wasSyncRunning = true;
        var syncHelper = Helpers.SyncHelper.Instance;
        await syncHelper.SyncCRHZBreedRegionsAsync();
    }

    private void BreedRegionsLoaded(object sender, RoutedEventArgs e)
    {
        // Starting from the current flag means the first poll reloads nothing unless a sync that
        // is running now later finishes.
        _wasSyncRunning = AppDataDAO.Instance.regionsSyncRunning; // Reset the flag on load

        IsSyncRunning();
        DataGrid.ItemsSource = _breedRegionsSource.LoadCRHZBreedRegion();
        _timer.Start();
    }

    private void BreedRegionsUnloaded(object sender, RoutedEventArgs e)
    {
        _timer.Stop();
    }

    private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
    {
        // Keeps only the cell under the current column, so copying a row puts that one value on
        // the clipboard.
        DataGridClipboardCellContent cell = e.ClipboardRowContent[DataGrid.CurrentColumn.DisplayIndex];
        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(cell);
    }
}
