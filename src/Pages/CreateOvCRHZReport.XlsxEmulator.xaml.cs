/*
 * Code-behind for a WinUI page that builds its view model from the main window's _ViewModel and
 * has it load whenever the page is navigated to.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Windows.Storage;
using Windows.Storage.Pickers;
using winreg.Types;
using winreg.Utils;
using Application = Microsoft.UI.Xaml.Application;

namespace winreg.Pages;

public sealed partial class CreateOvCRHZReport: Page
{
    public CreateOvCRHZReportViewModel viewModel { get; set; }

    public CreateOvCRHZReport()
    {
        InitializeComponent();
        viewModel = new CreateOvCRHZReportViewModel(
            StatusBarViewModel: ((App)Application.Current).MainWindow._ViewModel
        );
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        // Loading runs on every navigation here rather than once in the constructor, so returning
        // to the page loads again.
        viewModel.LoadOnNavigatedTo();
    }
}
