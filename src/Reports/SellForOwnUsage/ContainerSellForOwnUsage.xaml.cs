/*
 * Builds a report from a list of pig register details passed in as the navigation parameter, keeps
 * it in a property, and offers a back button.
 */
using DevExpress.XtraReports.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using System.Collections.Generic;
using winreg.ViewModel;

namespace winreg.Reports.SellForOwnUsage
{
    public sealed partial class ContainerSellForOwnUsage : Page
    {

        private XtraReport Report { get; set; }

        public ContainerSellForOwnUsage()
        {
            this.InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // A missing parameter or one of another type gives null here, which leaves Report
            // unchanged.
            var detailList = e.Parameter as List<PigRegisterDetail>;

            if (detailList != null)
            {
                Report = new ReportSellForOwnUsage(detailList);
            }
        }
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // With nothing on the back stack, the button does nothing.
            if (this.Frame.CanGoBack)
            {
                this.Frame.GoBack();
            }
        }
    }
}
