/*
 * Lists farms in a data grid and lets the user either start a farm synchronisation or pick a farm
 * to hand back to the page that navigated here. A 10-second DispatcherTimer polls the shared
 * AppDataDAO.Instance.farmySRSyncRunning flag, so the sync button and progress ring follow a
 * running sync even after leaving and returning to the page. The calling page passes its name as
 * the navigation parameter. When that name is set, choosing, double-tapping or closing writes the
 * farm's code and name, or the "-" and empty markers, into the AppDataDAO transfer fields before
 * going back. The caller reads the result from those fields, not from a return value.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.ViewModel;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI.Xaml.Automation.Peers;


// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace winreg.Pages.Ciselniky
{
    public sealed partial class FarmySR : Page
    {
        private DispatcherTimer _timer;
        ObservableCollection<string> Items = new ObservableCollection<string>();
        FarmySRViewModel _farmySRSource = new FarmySRViewModel();
        string originPageName;

        public FarmySR()
        {
            this.InitializeComponent();
            IsSyncRunning();
            // The timer runs from construction; OnNavigatedFrom stops it and OnNavigatedTo
            // restarts it, so polling happens only while the page is shown.
            _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(10) };
            _timer.Tick += Timer_Tick;
            _timer.Start();
        }

        private void Timer_Tick(object sender, object e)
        {
            IsSyncRunning();
        }

        /// <summary>
        /// Sets the UI from the shared flag alone: while the flag is true the sync button is
        /// disabled and the ring is visible, otherwise both are reset, so a click can't start a
        /// second sync while one is flagged as running.
        /// </summary>
        private void IsSyncRunning()
        {
            if (AppDataDAO.Instance.farmySRSyncRunning == true)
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

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            _timer.Stop();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            _timer.Start();
            // Any string parameter is stored as originPageName and later enables the transfer
            // writes; only "CreateCRHZReport" also reveals the choose button.
            if (e.Parameter is string stringObject)
            {
                originPageName = stringObject;
                switch (originPageName)
                {
                    case "CreateCRHZReport":
                        btnChooseFarm.Visibility = Visibility.Visible;
                        break;
                }
            }
        }
        private async void btnSynch_Click(object sender, RoutedEventArgs e)
        {
            // The UI is marked busy at once instead of waiting up to 10 seconds for the next tick;
            // only a later tick that reads the flag as false restores it.
            btnSynch.IsEnabled = false;
            progressRingSync.Visibility = Visibility.Visible;

            var syncHelper = SyncHelper.Instance;
            await syncHelper.SyncFarmWithCode();
        }


        private void btnChooseFarm_Click(object sender, RoutedEventArgs e)
        {
            PageHelper pageHelper = new PageHelper();
            // With no back entry, nothing is written and the page stays open.
            if (Frame.CanGoBack)
            {
                if (!string.IsNullOrEmpty(originPageName))
                {
                    FarmaSR farm = (FarmaSR)farmySRDataGrid.SelectedItem;
                    // No selection writes "-" as the id marker and an empty name, the same values
                    // btnClose_Click writes.
                    if (farm == null) 
                    {
                        AppDataDAO.Instance.transferFarmId = "-";
                        AppDataDAO.Instance.transferFarmName = "";
                    }
                    else
                    {
                        AppDataDAO.Instance.transferFarmId = farm.farmCode;
                        AppDataDAO.Instance.transferFarmName = farm.farmName;
                    }
                }
                Frame.GoBack();
            }
        }

        /// <summary>
        /// Returns null when DataContext is not a FarmySRViewModel.
        /// </summary>
        private ViewModel.FarmySRViewModel ViewModel { get => this.DataContext as ViewModel.FarmySRViewModel; }
        /// <summary>
        /// Follows the same selection-and-return path as btnChooseFarm_Click, triggered by
        /// double-tapping the grid.
        /// </summary>
        private void farmySRDataGrid_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
        {
            PageHelper pageHelper = new PageHelper();
            if (Frame.CanGoBack)
            {
                if (!string.IsNullOrEmpty(originPageName))
                {
                    FarmaSR farm = (FarmaSR)farmySRDataGrid.SelectedItem;
                    if (farm == null)
                    {
                        AppDataDAO.Instance.transferFarmId = "-";
                        AppDataDAO.Instance.transferFarmName = "";
                    }
                    else
                    {
                        AppDataDAO.Instance.transferFarmId = farm.farmCode;
                        AppDataDAO.Instance.transferFarmName = farm.farmName;
                    }
                }
                Frame.GoBack();
            }
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // Replaces the row's clipboard content with only the current column's cell, so a copy
            // yields one value; the column's DisplayIndex is used as its position in
            // ClipboardRowContent.
            DataGridClipboardCellContent content = e.ClipboardRowContent[farmySRDataGrid.CurrentColumn.DisplayIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(content);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (Frame.CanGoBack)
            {
                // Closing from a calling page overwrites the transfer fields with the markers, so
                // values left from an earlier selection are not handed back.
                if (!string.IsNullOrEmpty(originPageName))
                {
                    AppDataDAO.Instance.transferFarmId = "-";
                    AppDataDAO.Instance.transferFarmName = "";
                }
                Frame.GoBack();
            }
        }
    }
}
