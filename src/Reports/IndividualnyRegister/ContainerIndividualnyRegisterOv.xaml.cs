/*
 * A report page for sheep and goats: navigation passes it a list of IndRegister rows, which it
 * wraps in a ReportIndividualnyRegisterOv kept in Report, and its back button returns to the
 * previous page.
 */
using System.Collections.Generic;
using winreg.Model;

namespace winreg.Reports.IndividualnyRegister
{
    public sealed partial class ContainerIndividualnyRegisterOv : global::Microsoft.UI.Xaml.Controls.Page
    {
        private global::DevExpress.XtraReports.UI.XtraReport Report { get; set; }

        public ContainerIndividualnyRegisterOv()
        {
            this.InitializeComponent();
        }

        protected override void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            if (e.Parameter is List<IndRegister> param)
            {
                Report = new ReportIndividualnyRegisterOv(param);
            }
        }

        private void btnBack_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // The check keeps GoBack from running on an empty back stack, for example when this is
            // the frame's first page.
            if (Frame.CanGoBack)
            {
                Frame.GoBack();
            }
        }
    }
}
