/*
 * Page that builds a report from the object passed on navigation, and has a back button that
 * returns to the previous page in its frame.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using winreg.Model;

namespace winreg.Reports.ZoznamZvierat;

public sealed partial class ContainerZoznamZvierat : Page
{
    private DevExpress.XtraReports.UI.XtraReport Report { get; set; }
    
    public ContainerZoznamZvierat()
    {
        this.InitializeComponent();
    }
    
    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        
        // Any other parameter, null included, leaves Report unchanged.
        if (e.Parameter is ZoznamZvieratReport parameter)
        {
            Report = new ReportZoznamZvierat(parameter);
        }
    }
    
    private void btnBack_Click(object sender, RoutedEventArgs e)
    {
        // With no earlier page in the history, the click does nothing.
        if (Frame.CanGoBack)
        {
            Frame.GoBack();
        }
    }

}
