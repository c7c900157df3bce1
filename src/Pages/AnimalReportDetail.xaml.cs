/*
 * Shows the report details for one animal. Navigation passes an animal code string, and the page
 * asks the report DAO for records matching that one code. Fields of the first returned record are
 * copied into labels, and the breed and blood-share rows are collected for a grid. The detail
 * panel is made visible only after that. The back button and the Escape key both return to the
 * previous page in the frame, if there is one.
 */
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Collections.Generic;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;

#pragma warning disable 618 // Obsolete

namespace winreg.Pages
{
    public sealed partial class AnimalReportDetail : Page
    {
        public AnimalReportDetail()
        {
            this.InitializeComponent();
        }
        protected override void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Parameter is the animal code string
            if (e.Parameter is string animalCode)
            {
                fillDetail(animalCode);
            }
        }
        private void fillDetail(string animalCode)
        {
            var lResultData = CRHZReportDAO.getCRHZReportByAnimalsText(new List<string>() { animalCode });
            // A null or empty result skips all filling and leaves the panel's visibility
            // unchanged. If several records come back, only the first is shown.
            if (lResultData != null && lResultData.Count > 0)
            {
                lblKodZvieraVal.Text = lResultData[0].REGCISLO;
                lblDruhZvieraVal.Text = lResultData[0].SpeciesShortName;
                lblPohlavieVal.Text = lResultData[0].pohlavie.ToString();
                lblFarbaVal.Text = lResultData[0].SRST;
                lbludalostVal.Text = lResultData[0].UDALOST;
                lblDatumVal.Text = lResultData[0].DATUM;
                lblMatkaVal.Text = lResultData[0].REGCISLOMATKA;

                // If both flags are "1", the dairy text wins because it is assigned second. If
                // neither flag is "1", the label keeps whatever text it already had.
                if (lResultData[0].SUCKLERCOW == "1")
                {
                    lblSucklerDairyVal.Text = "Dojčiaca";
                }
                if (lResultData[0].DAIRYCOW == "1")
                {
                    lblSucklerDairyVal.Text = "Dojnica";
                }
                lblDatUhynuVal.Text = lResultData[0].DATUMUHYNU;
                lblTransferFarmVal.Text = lResultData[0].TransferFarm;
                lblTransferStateVal.Text = lResultData[0].TransferState;
                lblDatOdsunVal.Text = lResultData[0].DatumOdsunu;
                lblDatNarodVal.Text = lResultData[0].DATUMNAROD;
                lblDonorkaVal.Text = lResultData[0].Donorka;
                lblStavVal.Text = lResultData[0].Stav;

                // The first breed row is always added, even with an empty name. Breeds 2 to 4 are
                // added only when their name is non-empty, so a record with breeds 1 and 3 gives
                // rows labelled "1" and "3".
                List<AnimalBloodRaces> lAnimalBloodRacesList = [];
                lAnimalBloodRacesList.Add(new AnimalBloodRaces("1", lResultData[0].PLEMENO1, lResultData[0].KRV1.ToString()));
                if (!string.IsNullOrEmpty(lResultData[0].PLEMENO2))
                    lAnimalBloodRacesList.Add(new AnimalBloodRaces("2", lResultData[0].PLEMENO2, lResultData[0].KRV2.ToString()));
                if (!string.IsNullOrEmpty(lResultData[0].PLEMENO3))
                    lAnimalBloodRacesList.Add(new AnimalBloodRaces("3", lResultData[0].PLEMENO3, lResultData[0].KRV3.ToString()));
                if (!string.IsNullOrEmpty(lResultData[0].PLEMENO4))
                    lAnimalBloodRacesList.Add(new AnimalBloodRaces("4", lResultData[0].PLEMENO4, lResultData[0].KRV4.ToString()));
                raceGrid.ItemsSource = lAnimalBloodRacesList;

                detailPanel.Visibility = Visibility.Visible;
            }
        }

        private void ButtonSpat_Click(object sender, RoutedEventArgs e)
        {
            if (Frame.CanGoBack)
            {
                this.Frame.GoBack();
            }
        }
        
        private void OnKeyUp(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Escape && Frame.CanGoBack)
            {
                // Marking the key as handled stops the Escape event from routing further.
                e.Handled = true;
                this.Frame.GoBack();
            }
        }
    }
}
