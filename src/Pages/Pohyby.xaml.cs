/*
 * Shows a grid of records from PohybyViewModel and narrows it as the user edits the filter
 * controls. The grid gets the full list when the page loads. Each filter change handler calls
 * FilterPohyby, which reads the combo boxes, the farm text box and both date pickers into strings
 * and swaps in a freshly queried collection. Picking a value in ComboTypPohybu also refills
 * ComboUdalost with message codes from MessageCodesViewModel. Rows are tinted by UdalostType as
 * they load, and copying a row keeps only the current column's cell.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using winreg.Helpers.ApiModel;
using winreg.ViewModel;
using Microsoft.UI;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using System.Data;
using System.Drawing;
using Microsoft.UI.Xaml.Media;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace winreg.Pages;

public sealed partial class Pohyby : Page
{
    /// <summary>
    /// Query source for the grid; both GetAllPohyby and GetAllPohybyByFilter return a collection
    /// that replaces the grid's ItemsSource.
    /// </summary>
    private PohybyViewModel _ReportSource = new();
    
    //<!-----Filtre----->
    private MessageCodesViewModel _messageCodesSource = new ();
    
    public Pohyby()
    {
        InitializeComponent();
        // Records are fetched when the page raises Loaded, not in the constructor.
        Loaded += PohybyLoaded;
    }

    private void PohybyLoaded(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        ObservableCollection<PohybyViewModel> reportSource = _ReportSource.GetAllPohyby();
        PohybyDataGrid.ItemsSource = reportSource;
    }

    /// <summary>
    /// Unset filters are not all sent the same way. An unselected type, event or status stays "",
    /// while "všetky" and an empty farm text become null.
    /// </summary>
    private void FilterPohyby()
    {
        string typPohybu = "";
        string udalost = "";
        string farma = "";
        string stat = "";
        string dateStart = "";
        string dateEnd = "";

        //Typ Pohybu
        if (ComboTypPohybu.SelectedValue != null && !string.IsNullOrEmpty(ComboTypPohybu.SelectedValue.ToString()))
        {
            typPohybu = ComboTypPohybu.SelectedValue.ToString();
            if (typPohybu == "všetky")
            {
                // The "všetky" choice is sent as null instead of as a literal filter value.
                typPohybu = null;
            }
        }
        //Udalost
        if (ComboUdalost.SelectedValue != null && !string.IsNullOrEmpty(ComboUdalost.SelectedValue.ToString()))
        {
            udalost = ComboUdalost.SelectedValue.ToString();
        }
        //Farma
        if (TbFarma.Text != null && !string.IsNullOrEmpty(TbFarma.Text.ToString()))
        {
            
            farma = TbFarma.Text;
        } else {
            // Empty farm text is sent as null, unlike udalost and stat, which stay "" when unset.
            farma = null;
        }
        // Status
        if (ComboStat.SelectedValue != null && !string.IsNullOrEmpty(ComboStat.SelectedValue.ToString()))
        {
            stat = ComboStat.SelectedValue.ToString();
        }
        //DateStart
        if (dtpStart.Date.HasValue)
        {
            // A date range is applied only when both pickers have a date. A start date alone
            // leaves both strings empty. Dates are formatted as yyyy-MM-dd.
            if (dtpEnd.Date.HasValue) {
                dateStart = dtpStart.Date.Value.ToString("yyyy-MM-dd");
                dateEnd = dtpEnd.Date.Value.ToString("yyyy-MM-dd");
            }
        }
        // Each call replaces the grid's items with a new collection rather than filtering the
        // existing one.
        ObservableCollection<PohybyViewModel> reportSource = _ReportSource.GetAllPohybyByFilter(typPohybu, udalost, farma, stat, dateStart, dateEnd);
        PohybyDataGrid.ItemsSource = reportSource;
        
    }

    /// <summary>
    /// After filtering, refills ComboUdalost to match the chosen type. "prísun" loads type "P",
    /// "odsun" loads type "O", and "všetky" loads every code. Any other value leaves the list as it
    /// was. Comparisons are exact and case-sensitive.
    /// </summary>
    private void stavHlaseniaCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        FilterPohyby();
        string udalosti = "";
        if (ComboTypPohybu.SelectedValue != null && !string.IsNullOrEmpty(ComboTypPohybu.SelectedValue.ToString()))
        {
            if (ComboTypPohybu.SelectedValue.ToString() == "prísun")
            {
                udalosti = "P";
                fillUdalosti(udalosti);
            }
            if (ComboTypPohybu.SelectedValue.ToString() == "odsun")
            {
                udalosti = "O";
                fillUdalosti(udalosti);
            }
            if (ComboTypPohybu.SelectedValue.ToString() == "všetky")
            {
                udalosti = "O";
                getAllUdalosti();
            }
        }
       
    }

    private void filterGrid()
    {
    }
    
    /// <summary>
    /// Each item is a plain string joined as code, " - ", name, so code X with name Y shows as "X -
    /// Y".
    /// </summary>
    private void fillUdalosti(string typUdalosti)
    {
        ObservableCollection<MessageCodesData> hlaseniaSnapshot = _messageCodesSource.LoadCRHZMessageCodesByType(typUdalosti); 
        ComboUdalost.ItemsSource = hlaseniaSnapshot.Select(l => l.operationCode + " - " + l.operationName).ToList(); ;
    }

    /// <summary>
    /// Same item format as fillUdalosti, but loads codes of every type.
    /// </summary>
    private void getAllUdalosti()
    {
        ObservableCollection<MessageCodesData> hlaseniaSnapshot = _messageCodesSource.LoadCRHZMessageCodes(); 
        ComboUdalost.ItemsSource = hlaseniaSnapshot.Select(l => l.operationCode + " - " + l.operationName).ToList();
    }
    private void ComboUdalost_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        FilterPohyby();
    }
    
    private void TbFarma_TextChanged(object sender, TextChangedEventArgs e)
    {
        FilterPohyby();
    }
    
    private void dtpStart_DateChanged(Microsoft.UI.Xaml.Controls.CalendarDatePicker sender,
        Microsoft.UI.Xaml.Controls.CalendarDatePickerDateChangedEventArgs args)
    {
        FilterPohyby();
    }

    private void dtpEnd_DateChanged(Microsoft.UI.Xaml.Controls.CalendarDatePicker sender, Microsoft.UI.Xaml.Controls.CalendarDatePickerDateChangedEventArgs args)
    {
        FilterPohyby();
    }
    private void btnClearFilter_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {

        // The chained assignment clears both pickers to no date.
        dtpEnd.Date = dtpStart.Date = null;
        ComboTypPohybu.SelectedValue = "všetky";
        ComboUdalost.SelectedValue = null;
        ComboStat.SelectedValue = null;
        TbFarma.Text = "";
        // Reloads the unfiltered list directly instead of going through FilterPohyby.
        ObservableCollection<PohybyViewModel> reportSource = _ReportSource.GetAllPohyby();
        PohybyDataGrid.ItemsSource = reportSource;
    }
    
    private void btnReport_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
    {
        // The page type is resolved from its namespace-qualified name at run time.
        Type myType = Type.GetType("winreg.Reports.IndRegisterPage");
        Microsoft.UI.Xaml.Controls.Frame myFrame = new Microsoft.UI.Xaml.Controls.Frame();
        // set content prop first to force the assembly to be loaded
        this.Content = myFrame;
        myFrame.Navigate(myType);
        this.Content = myFrame;   
    }
    
    

    /// <summary>
    /// Used to color prisun/odsun in table rows
    /// </summary>
    private void PohybyDataGrid_LoadingRow(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowEventArgs e)
    {
        System.Drawing.ColorConverter converter = new ColorConverter();
        var row = e.Row;
        // The cast assumes every row's DataContext is a PohybyViewModel.
        PohybyViewModel item = (PohybyViewModel)e.Row.DataContext;

        // Hex strings are parsed with System.Drawing and rebuilt as Windows.UI.Color, because
        // SolidColorBrush takes that type.
        var colorRed = ((System.Drawing.Color)converter.ConvertFromString("#fff5f5"));
        Windows.UI.Color windowsColorRed = Microsoft.UI.ColorHelper.FromArgb(colorRed.A, colorRed.R, colorRed.G, colorRed.B);

        var colorGreen = ((System.Drawing.Color)converter.ConvertFromString("#f0fcf3"));
        Windows.UI.Color windowsColorGreen = Microsoft.UI.ColorHelper.FromArgb(colorGreen.A, colorGreen.R,
            colorGreen.G, colorGreen.B);


        // Only the exact string "Prísun" gets the green-named brush. Every other value, including
        // the lowercase combo text "prísun", gets the red-named one.
        if (item.UdalostType == "Prísun")
        {
            Microsoft.UI.Xaml.Media.Brush brush = new SolidColorBrush(windowsColorGreen);
            row.Background = brush;
        }
        else
        {
            Microsoft.UI.Xaml.Media.Brush brush = new SolidColorBrush(windowsColorRed);
            row.Background = brush;
        }

    }
    
    /// <summary>
    /// Replaces the row's clipboard content with the single cell from the grid's current column, so
    /// a paste yields one value instead of the whole row.
    /// </summary>
    private void PohybyDataGrid_CopyingRowClipboardContent(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowClipboardEventArgs e)
    {
        // Get the column which was right-clicked on
        CommunityToolkit.WinUI.UI.Controls.DataGridColumn column = PohybyDataGrid.CurrentColumn;

        // Get the cell content for that column
        CommunityToolkit.WinUI.UI.Controls.DataGridClipboardCellContent cellToCopy = e.ClipboardRowContent.Where(item => item.Column == column).First();

        // Clear all the cell contents and add only the one cell
        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(cellToCopy);
    }



}
