/*
 * Lists message codes in a data grid with a search box. Typing offers matching operation names as
 * suggestions, and submitting a query replaces the grid contents with the matching rows. Copying a
 * row puts only the current cell on the clipboard.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Linq;
using Windows.Foundation;
using winreg.ViewModel;

namespace winreg.Pages.Ciselniky;

public sealed partial class MessageCode : Page
{
    MessageCodesViewModel _messageCodesSource = new MessageCodesViewModel();

    public MessageCode()
    {
        this.InitializeComponent();
        Loaded += MessageCodesPageLoaded;
    }

    private void MessageCodesPageLoaded(object sender, RoutedEventArgs e)
    {
        DataGrid.ItemsSource = _messageCodesSource.LoadCRHZMessageCodes();
    }

    private void SearchButton_Click(object sender, RoutedEventArgs e)
    {
    }

    private void SearchBox_QuerySubmitted(AutoSuggestBox sender, AutoSuggestBoxQuerySubmittedEventArgs args)
    {     
            DataGrid.ItemsSource = _messageCodesSource.SearchMessageCodesDataByName(args.QueryText);       
    }

    private void SearchBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)

    {
        // Only typed text refreshes the suggestions, because choosing a suggestion or setting Text
        // from code also raises this event.
        if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
        {

            var getMyData = _messageCodesSource.SearchMessageCodesDataByName(sender.Text);

            // Filters again, without regard to case, by operationName containing the typed text;
            // the suggestions list holds only the names.
            var AllItemsearch = getMyData.Where(x => x.operationName.ToLower().Contains(sender.Text.ToLower())).ToList();
            sender.ItemsSource = AllItemsearch.Select(l => l.operationName).ToList();
        }
    }

    /// <summary>
    /// Keeps only the cell under the current column's display index, so copying a row yields a
    /// single value.
    /// </summary>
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
