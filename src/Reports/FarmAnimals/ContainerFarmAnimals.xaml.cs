/*
 * Builds a ReportFarmAnimals from the list of FarAnimalsGrid rows passed as the navigation
 * parameter and keeps it in Report; the back button returns to the previous page of the hosting
 * Frame.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Navigation;
using System.Collections.Generic;
using winreg.Model;
using winreg.Pages;

namespace winreg.Reports.FarmAnimals
{
    public sealed partial class ContainerFarmAnimals : Page, IComponentConnector
    {
        /// <summary>
        /// Stays null unless the navigation parameter is a List&lt;FarAnimalsGrid&gt;; any other
        /// parameter, including null, leaves it unset.
        /// </summary>
        private DevExpress.XtraReports.UI.XtraReport Report { get; set; }

        public ContainerFarmAnimals()
        {
            this.InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Sprawdzanie czy przekazano odpowiedni parametr
            if (e.Parameter is List<FarAnimalsGrid> sourceData)
            {
                // Inicjalizacja raportu z otrzymanymi danymi
                Report = new ReportFarmAnimals(sourceData);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Skips GoBack when the back stack is empty, such as when this page was the first one
            // shown.
            if (Frame.CanGoBack)
            {
                Frame.GoBack();
            }
        }
    }
}
