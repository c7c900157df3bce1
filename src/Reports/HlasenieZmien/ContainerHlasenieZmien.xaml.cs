/*
 * Page that takes a list of CRHZReport rows as its navigation parameter, builds a
 * ReportHlasenieZmien from them, and offers a back button that returns through the hosting Frame's
 * history.
 */
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using winreg.Model;

namespace winreg.Reports.HlasenieZmien
{
    public sealed partial class ContainerHlasenieZmien : Page
    {
        private XtraReport Report { get; set; }

        public ContainerHlasenieZmien()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Any other parameter type, null included, leaves Report unchanged.
            if (e.Parameter is List<CRHZReport> parameter)
            {
                Report = new ReportHlasenieZmien(parameter);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            if (Frame.CanGoBack)
            {
                Frame.GoBack();
            }
        }
    }
}
