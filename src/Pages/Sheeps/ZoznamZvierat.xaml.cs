/*
 * Code-behind for a WinUI page that lists animals and filters them through an AnimalViewModel
 * taken from the page's DataContext. Each keystroke in the search box is copied into the view
 * model, and the clear button empties the sex and age filter controls. The constructor checks a
 * shared flag once to lock the clear button and spin a progress ring while a background
 * animal-state calculation runs. Print hands the view model's animal list to a report page through
 * frame navigation.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Storage;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.ViewModel;
using CommunityToolkit.WinUI.UI.Controls;

namespace winreg.Pages.Sheeps
{
    public sealed partial class ZoznamZvierat : Page
    {
        /// <summary>
        /// The as cast yields null when DataContext is not an AnimalViewModel.
        /// </summary>
        AnimalViewModel ViewModel => DataContext as AnimalViewModel;

        public ZoznamZvierat()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because it reads the named controls that
            // InitializeComponent creates.
            blockAndShow();
        }

        private void SearchBoxUsneCislo_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            ViewModel.UsneCislo = SearchBoxUsneCislo.Text;
        }

        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            pohlavieComboBox.SelectedItem = null;
            vekOdTxtBox.Text = null;
            vekDoTxtBox.Text = null;
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {

        }

        //Zablokuje tlacidlo ak nie je naplnena databaza
        private void blockAndShow()
        {

            // Runs only from the constructor, so the button and ring keep the state read at page
            // creation.
            try
            {
                //Skontroluj ci naplni nahravanie dat
                if (AppDataDAO.Instance.animalStateCalculationRunning == true)
                {
                    //Vypni button aby sa neklikalo
                    btnClearFilter.IsEnabled = false;
                    progressRingSync.IsActive = true;
                }
                else
                {
                    //Zapni button aby sa stlacil
                    btnClearFilter.IsEnabled = true;
                    progressRingSync.IsActive = false;
                }
            }
            catch (Exception ex)
            {
            LogMessage.Instance.SaveLogMessage("Error", "ZoznamZvierat.blockAndShow: " + ex.ToString(), ex.Message);
            }
        }

        private void typyPohybovCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The whole list returned by the view model becomes the navigation parameter.
            var zoznamZvierat = ViewModel.GetAnimals();
            if (zoznamZvierat != null)
            {
                // The report page is resolved from its type name at run time, so renaming that
                // class breaks this lookup.
                Frame.Navigate(Type.GetType("winreg.Reports.ZoznamZvierat.ContainerZoznamZvierat"), zoznamZvierat);
            }
        }
    }
}
