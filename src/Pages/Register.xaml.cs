/*
 * Lists RegisterViewModel records in RegisterDataGrid, fetched once when the page raises Loaded.
 * The page also declares handlers for filter controls, date pickers and buttons. Copying a row
 * from the grid puts on the clipboard only the cell of the grid's current column instead of the
 * full row.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using winreg.ViewModel;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace winreg.Pages;

public sealed partial class Register : Page
{
    /// <summary>
    /// Query source whose GetAllRegister result becomes the grid's ItemsSource.
    /// </summary>
    private RegisterViewModel _ReportSource = new();
    
    public Register()
    {
        InitializeComponent();
        // Loading waits for the Loaded event rather than running in the constructor.
        Loaded += RegisterLoaded;
    }

    private void RegisterLoaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        // Binds the whole, unfiltered record list.
        ObservableCollection<RegisterViewModel> reportSource = _ReportSource.GetAllRegister();
        RegisterDataGrid.ItemsSource = reportSource;
    }

    private void RegisterDataGrid_LoadingRow(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowEventArgs e)
    {
    }

    private void stavHlaseniaCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
       
    }

    private void ComboUdalost_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
       
    }
    
    private void TbFarma_TextChanged(object sender, TextChangedEventArgs e)
    {
    }
    
    private void dtpStart_DateChanged(Microsoft.UI.Xaml.Controls.CalendarDatePicker sender,
        Microsoft.UI.Xaml.Controls.CalendarDatePickerDateChangedEventArgs args)
    {
    }

    private void dtpEnd_DateChanged(Microsoft.UI.Xaml.Controls.CalendarDatePicker sender, Microsoft.UI.Xaml.Controls.CalendarDatePickerDateChangedEventArgs args)
    {
       
    }
    private void btnClearFilter_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
    }
    
    private void btnReport_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
    }
    
    private void PohybyDataGrid_LoadingRow(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowEventArgs e)
    {
    }

    private void TbUsneCislo_TextChanged(object sender, TextChangedEventArgs e)
    {
    }


    /// <summary>
    /// Keeps the cell whose Column equals the grid's CurrentColumn, clears the rest of the row's
    /// clipboard cells, and re-adds that one cell, so pasting gives a single value.
    /// </summary>
    private void RegisterDataGrid_CopyingRowClipboardContent(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowClipboardEventArgs e)
    {
        // Get the column which was right-clicked on
        CommunityToolkit.WinUI.UI.Controls.DataGridColumn column = RegisterDataGrid.CurrentColumn;

        // Get the cell content for that column
        CommunityToolkit.WinUI.UI.Controls.DataGridClipboardCellContent cellToCopy = e.ClipboardRowContent.Where(item => item.Column == column).First();

        // Clear all the cell contents and add only the one cell
        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(cellToCopy);
    }



}
