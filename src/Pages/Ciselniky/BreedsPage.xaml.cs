/*
 * Shows the breed list in a data grid, which can be narrowed by a name search and a species combo
 * box. An autosuggest box offers matching full names while the user types. Submitting a query
 * shows the name-search result and ignores the species selection. A 10-second timer, running only
 * while the page is loaded, polls the shared breed sync flag on AppDataDAO. It only toggles the
 * progress ring and the sync button. Unlike the regions page, the grid is not reloaded when a sync
 * finishes; it keeps its rows until the next load, search or filter change.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.ViewModel;

namespace winreg.Pages.Ciselniky;

public sealed partial class BreedsPage : Page
{
    AnimalRacesViewModel _animalRacesSource = new();
    private DispatcherTimer _timer;

    public BreedsPage()
    {
        InitializeComponent();
        _timer = new DispatcherTimer();
        _timer.Interval = TimeSpan.FromSeconds(10);
        _timer.Tick += Timer_Tick;

        Loaded += BreedsPageLoaded;
        Unloaded += BreedsPageUnloaded;
    }

    private void Timer_Tick(object sender, object e)
    {
        IsSyncRunning();
    }

    private void IsSyncRunning()
    {
        // Only the UI state follows the flag; the button comes back only when a poll sees the flag
        // cleared.
        if (AppDataDAO.Instance.breedsSyncRunning)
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

    private void BreedsPageLoaded(object sender, RoutedEventArgs e)
    {
        IsSyncRunning();
        DataGrid.ItemsSource = _animalRacesSource.LoadCRHZAnimalRacesData();
        _timer.Start();
    }

    private void BreedsPageUnloaded(object sender, RoutedEventArgs e)
    {
        _timer.Stop();
    }

    private void SearchBox_QuerySubmitted(AutoSuggestBox sender, AutoSuggestBoxQuerySubmittedEventArgs args)
    {
        DataGrid.ItemsSource = _animalRacesSource.SearchAnimalRacesDataDataByName(args.QueryText);
    }

    private void druhZvierataComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // A null or empty selection shows the full list and drops any text in the search box.
        if (druhZvierataComboBox.SelectedValue != null && !string.IsNullOrEmpty(druhZvierataComboBox.SelectedValue.ToString()))
        {
            // Combines the current search text with an exact, case-sensitive match of speciesName
            // against the selected value's string form.
            DataGrid.ItemsSource = _animalRacesSource.SearchAnimalRacesDataDataByName(SearchBox.Text)
                .Where(x => x.speciesName.Equals(druhZvierataComboBox.SelectedValue.ToString()));
        }
        else
        {
            DataGrid.ItemsSource = _animalRacesSource.LoadCRHZAnimalRacesData();
        }
    }

    public MenuFlyout getSpecies()
    {
        MenuFlyout flyout = new MenuFlyout();
        foreach (AnimalSpeciesEnum e in Enum.GetValues(typeof(AnimalSpeciesEnum)))
        {
            // Each item's text is the enum member name, and no Click handler is attached here.
            MenuFlyoutItem item = new MenuFlyoutItem { Text = e.ToString(), Margin = new Thickness(0), Padding = new Thickness(5) };
            flyout.Items.Add(item);
        }
        return flyout;
    }

    //This is how we handle displaying suggestions
    private void SearchBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        // We only want to get results when it was a user typing, 
        // otherwise we assume the value got filled in by TextMemberPath 
        // or the handler for SuggestionChosen.
        if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
        {
            //Set the ItemsSource to be your filtered dataset
            var sugg = _animalRacesSource.SearchAnimalRacesDataDataByName(sender.Text);
            // With a species selected, suggestions must also match it exactly, in addition to the
            // case-insensitive substring test on fullName.
            if (druhZvierataComboBox.SelectedValue != null && !string.IsNullOrEmpty(druhZvierataComboBox.SelectedValue.ToString()))
            {
                List<AnimalRacesData> converted = sugg.Where(x => x.fullName.ToLower().Contains(sender.Text.ToLower())).Where(x => x.speciesName.Equals(druhZvierataComboBox.SelectedValue.ToString())).ToList();
                // Suggestions are plain fullName strings, so picking one fills the box with that
                // full name.
                sender.ItemsSource = converted.Select(l => l.fullName).ToList();
                return;
            }
            List<AnimalRacesData> convert = sugg.Where(x => x.fullName.ToLower().Contains(sender.Text.ToLower())).ToList();
            sender.ItemsSource = convert.Select(l => l.fullName).ToList();
        }
    }

    private async void btnSynch_Click(object sender, RoutedEventArgs e)
    {
        // Nothing after the await re-enables the button; a timer poll that sees the flag cleared
        // does that.
        btnSynch.IsEnabled = false;
        progressRingSync.Visibility = Visibility.Visible;
        var syncHelper = Helpers.SyncHelper.Instance;
        await syncHelper.SyncCRHZRacesAsync();
    }

    private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
    {
        // Keeps only the cell under the current column, so a row copy yields that single value.
        DataGridClipboardCellContent cell = e.ClipboardRowContent[DataGrid.CurrentColumn.DisplayIndex];
        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(cell);
    }
}
