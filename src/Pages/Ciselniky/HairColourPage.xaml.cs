/*
 * Shows hair colours in a data grid and keeps the sync button and progress ring in step with the
 * shared flag AppDataDAO.Instance.coloursSyncRunning. While the page is loaded, a DispatcherTimer
 * polls that flag every 10 seconds, and the grid reloads when a running sync is seen to finish.
 * Clicking the button runs the sync itself, reloads the grid, and then re-reads the flag.
 */
using CommunityToolkit.WinUI.UI.Controls;
using System;
using winreg.ViewModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Pages.Ciselniky;
public sealed partial class HairColourPage : Page
{
    private HairColourViewModel _hairColourSource = new HairColourViewModel();
    private DispatcherTimer _timer;
    /// <summary>
    /// Flag value seen at the previous poll, compared with the current value to notice a sync
    /// finishing.
    /// </summary>
    private bool _wasSyncRunning;

    public HairColourPage()
    {
        this.InitializeComponent();
        _timer = new DispatcherTimer();
        _timer.Interval = TimeSpan.FromSeconds(10); // Check every 10 seconds
        _timer.Tick += Timer_Tick;

        this.Loaded += HairColourLoaded;
        this.Unloaded += HairColourUnloaded;
    }

    private void Timer_Tick(object sender, object? e)
    {
        IsSyncRunning();
    }

    private void IsSyncRunning()
    {
        bool currentSyncState = AppDataDAO.Instance.coloursSyncRunning;

        // Update UI immediately
        progressRingSync.Visibility = currentSyncState ? Visibility.Visible : Visibility.Collapsed;
        btnSynch.IsEnabled = !currentSyncState;

        // Check for transition from enabled -> disabled
        if (_wasSyncRunning && !currentSyncState)
        {
            // Only the running-to-idle change reloads: previous true and current false reloads
            // once, while true/true or false/false leave the grid as it is.
            DataGrid.ItemsSource = _hairColourSource.LoadCRHZHairColour();

        }

        //Store current state for next check
        _wasSyncRunning = currentSyncState;
    }

    private async void btnSynch_Click(object sender, RoutedEventArgs e)
    {
        btnSynch.IsEnabled = false;
        progressRingSync.Visibility = Visibility.Visible;

        try
        {
            var helper = SyncHelper.Instance;
            await helper.SyncCRHZHairColoursAsync();

            // The await can end after the user has left the page, so controls are touched only
            // while it is still loaded.
            if (this.IsLoaded)
            {
                DataGrid.ItemsSource = _hairColourSource.LoadCRHZHairColour();
            }
        }
        finally
        {
            if (this.IsLoaded)
            {
                IsSyncRunning();
            }
        }
    }

    private void HairColourLoaded(object sender, RoutedEventArgs e)
    {
        // Seeding with the current flag means the next call sees no change and does not reload;
        // the grid is filled directly below instead.
        _wasSyncRunning = AppDataDAO.Instance.coloursSyncRunning;
        IsSyncRunning();
        DataGrid.ItemsSource = _hairColourSource.LoadCRHZHairColour();
        _timer.Start();
    }

    private void HairColourUnloaded(object sender, RoutedEventArgs e)
    {
        // Stops polling while the page is off screen; Loaded starts it again on return.
        _timer.Stop();
    }

    private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
    {
        // Get the current cell
        DataGridClipboardCellContent currentCell = e.ClipboardRowContent[DataGrid.CurrentColumn.DisplayIndex];

        // Remove other cells
        e.ClipboardRowContent.Clear();

        // Add back the specific one we want
        e.ClipboardRowContent.Add(currentCell);
    }

}
