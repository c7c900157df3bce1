/*
 * Page that, on navigation with a list of PigRegisterDetail records, builds a ReportOSCountChange
 * from them into Report, and whose back button returns to the frame's previous page.
 */
using DevExpress.WinUI.DocumentViewer;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using Windows.Storage;
using Windows.Storage.Streams;
using winreg.ViewModel;


using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using System.CodeDom.Compiler;
using Windows.Foundation;

namespace winreg.Reports.OSCountChange
{
    public sealed partial class ContainerOSCountChange : Page
    {
        private XtraReport Report { get; set; }

        public ContainerOSCountChange()
        {
            this.InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // The cast gives null for a missing parameter or one of another type, so Report is
            // left as it was.
            List<PigRegisterDetail> list = e.Parameter as List<PigRegisterDetail>;

            if (list != null)
            {
                Report = new ReportOSCountChange(list);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // With no earlier page in the frame's history, the click does nothing.
            if (this.Frame.CanGoBack)
            {
                this.Frame.GoBack();
            }
        }
    }
}
