/*
 * Hosts a report on a page: navigating to it with a list of DokladOpremiestneniReportModel rows
 * builds a ReportDokladOpremiestneni from that list and keeps it in Report. The back button
 * returns to the previous page when the frame has one.
 */
using DevExpress.XtraReports.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage;
using WinRT;
using winreg.Model.Sheeps;
using winreg.Services;
using winreg.ViewModel;

namespace winreg.Reports.Sheeps.DokladOPremiestneni
{
    public sealed partial class ContainerDokladOPremiestneni : Microsoft.UI.Xaml.Controls.Page
    {
        
        private DevExpress.XtraReports.UI.XtraReport Report { get; set;}

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Any other parameter type, null included, leaves Report unchanged, so a freshly
            // created page keeps it null.
            if (e.Parameter is List<DokladOpremiestneniReportModel> list)
            {
                Report = new ReportDokladOpremiestneni(list);
                
            }
        }

        public ContainerDokladOPremiestneni()
        {
            this.InitializeComponent();
        }
        

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            if (base.Frame.CanGoBack)
                base.Frame.GoBack();
        }
    }

}
