/*
 * Code-behind that copies the user's date range and search text into one view model and, on print,
 * opens a report page with that view model's reports. The view model is created with the page and
 * set as DataContext, so bindings and handlers share the same state.
 */
#nullable disable
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using winreg.ViewModel;

namespace winreg.Pages.Pigs;

public sealed partial class Register : Page
{

    public Register()
    {
        this.InitializeComponent();
        // The ViewModel property initializer runs before this constructor body, so the DataContext
        // is never null here.
        DataContext = this.ViewModel;
    }

    /// <summary>
    /// Clearing the picker raises DateChanged with no date, which clears the start date in the
    /// view model.
    /// </summary>
    private void dtpStart_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
    {
        if (args.NewDate.HasValue)
        {
            // LocalDateTime converts the picked date to local time and drops its offset.
            this.ViewModel.DatumOd = args.NewDate?.LocalDateTime;
        }
        else
        {
            this.ViewModel.DatumOd = null;
        }
    }

    private void dtpEnd_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
    {
        if (args.NewDate.HasValue)
        {
            this.ViewModel.DatumDo = args.NewDate?.LocalDateTime;
        }
        else
        {
            this.ViewModel.DatumDo = null;
        }
    }

    private RegisterOsViewModel ViewModel { get; } = new RegisterOsViewModel();

    private void SearchBoxRegCislo_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        this.ViewModel.KodHlasenia = this.SearchBoxKodHlasenia.Text;
    }

    private void btnPrint_Click(object sender, RoutedEventArgs e)
    {
        // Printing proceeds only when licenceValidDays is above 9: 10 navigates, 9 does nothing.
        if (Helpers.DAO.AppDataDAO.Instance.licenceValidDays > 9)
        {
            var rep = this.ViewModel.GetReports();
            // The reports are copied into a list and passed as the navigation parameter of a page
            // type looked up by name at runtime.
            Frame.Navigate(Type.GetType("winreg.Reports.IndividualnyRegisterOS.ContainerIndividualnyRegisterOS2"), rep.ToList());
        }
    }
}
