/*
 * Builds a ReportIndividualnyRegisterOS when navigated to with a List of
 * ViewModel.PigRegisterDetail and keeps it in Report, and its back button returns to the previous
 * page in the frame.
 */
#pragma warning disable 1591

using System.Collections.Generic;

namespace winreg.Reports.IndividualnyRegisterOS
{
    /// <summary>
    /// Interaction logic for ContainerIndividualnyRegisterOS.xaml
    /// </summary>
    public sealed partial class ContainerIndividualnyRegisterOS : global::Microsoft.UI.Xaml.Controls.Page
    {
        private global::DevExpress.XtraReports.UI.XtraReport Report
        {
            get;
            set;
        }
        public ContainerIndividualnyRegisterOS()
        {
            this.InitializeComponent();
        }
        protected override void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Any other parameter, including null, leaves Report as it was, so it stays null on a
            // first visit.
            if (e.Parameter is List<ViewModel.PigRegisterDetail> param)
            {
                Report = new ReportIndividualnyRegisterOS(param); // tutaj przekaż parametr swojego raportu
            }
        }
        private void btnBack_Click(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Without back history the click does nothing.
            if (Frame.CanGoBack)
            {
                Frame.GoBack();
            }
        }
    }
}

#pragma warning restore 1591
