/*
 * Hosts the change-report page: navigating to it with a list of SheepAnimal builds a
 * ReportHlaseniaZmienOV from that list and keeps it in Report. The back button returns to the
 * previous page when the frame has one.
 */
using DevExpress.XtraReports.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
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

namespace winreg.Reports.Sheeps.HlasenieZmien
{
    public sealed partial class ContainerHlasenieZmien : Microsoft.UI.Xaml.Controls.Page
    {
        public ContainerHlasenieZmien()
        {
            this.InitializeComponent();
        }

        private DevExpress.XtraReports.UI.XtraReport Report { get; set; }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Any other parameter type, null included, leaves Report as it was.
            if (e.Parameter is List<SheepAnimal> list)
            {
                Report = new ReportHlaseniaZmienOV(list);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            if (base.Frame.CanGoBack)
                base.Frame.GoBack();
        }
    }

}
