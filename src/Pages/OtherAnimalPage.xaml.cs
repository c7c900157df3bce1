/*
 * Lets the user look up an animal by code and shows its details on the page. Submitting, by button
 * or Enter, normalizes the typed code with Utils.FullFillAnimalId and queries
 * ApiHelper.GetOtherAnimals. It then fills the labels and race grid from the first returned animal
 * before showing detailPanel. Escape clears the code and hides the panel, and the race grid copies
 * only the current cell to the clipboard.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System;
using System.Linq;
using Windows.System;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;

namespace winreg.Pages;

public sealed partial class OtherAnimalPage : Page
{
    public OtherAnimalPage()
    {
        InitializeComponent();
        // The detail panel starts hidden and is shown only after a lookup returns at least one
        // animal.
        this.detailPanel.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// In offline mode, blocks lookups by disabling the submit button and making the code box
    /// read-only; otherwise both controls are left as they are.
    /// </summary>
    private void setOffline()
    {
        if (AppDataDAO.Instance.offlineMode)
        {
            btnSubmit.IsEnabled = false;
            txtAnimalCode.IsReadOnly = true;

        }
    }

    private void btnSubmit_Click(object sender, RoutedEventArgs e)
    {
        ApiHelper apiHelper = new ApiHelper();

        string mess = "";
        var animalCode = Utils.FullFillAnimalId(txtAnimalCode.Text, ref mess);
        // The normalized code is written back so the box shows the value that is actually queried.
        txtAnimalCode.Text = animalCode;

        // An empty normalized code hides the panel, while a code whose lookup returns no animals
        // leaves the panel in its previous state.
        if (!string.IsNullOrEmpty(animalCode))
        {
            var otherAnimal = apiHelper.GetOtherAnimals(animalCode);

            if (otherAnimal.animals != null && otherAnimal.animals != null && otherAnimal.animals.Count() > 0)
            {
                // Only the first returned animal is displayed, even if the lookup returns several.
                this.lblKodZvieraVal.Text = otherAnimal.animals[0].animalCode;
                this.lblDruhZvieraVal.Text = otherAnimal.animals[0].speciesFullName;
                this.lblPohlavieVal.Text = otherAnimal.animals[0].sex;
                this.lblFarbaVal.Text = otherAnimal.animals[0].color;
                this.raceGrid.ItemsSource = otherAnimal.animals[0].bloodRaces;

                this.lblKódVal.Text = otherAnimal.animals[0].farmCode;
                this.lblNázovVal.Text = otherAnimal.animals[0].farmName;
                this.lblObecVal.Text = otherAnimal.animals[0].villageName;
                this.lblIČOVal.Text = otherAnimal.animals[0].ownerFiscalNumber;
                this.lblNázovDrzitelVal.Text = otherAnimal.animals[0].ownerName;
                this.lblTelefónVal.Text = otherAnimal.animals[0].ownerPhone;

                // Birth date is shown as day.month.year, for example 05.03.2021.
                this.lblDátumnarodeniaVal.Text = otherAnimal.animals[0].bornDate.ToString("dd.MM.yyyy");
                this.lblFarmanarodeniaVal.Text = otherAnimal.animals[0].bornFarmCode;
                this.lblNázovfarmyVal.Text = otherAnimal.animals[0].bornFarmName;
                this.lblObecValNarod.Text = otherAnimal.animals[0].bornVillageName;
                this.lblETVal.Text = otherAnimal.animals[0].et;
                this.lblImportVal.Text = otherAnimal.animals[0].imported;
                this.lblKodmatkyVal.Text = otherAnimal.animals[0].motherCode;

                
                this.detailPanel.Visibility = Visibility.Visible;
            }

        }else
        {
            this.detailPanel.Visibility = Visibility.Collapsed;
        }
    }

    private void txtAnimalCode_KeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key == VirtualKey.Enter)
        {
           
            // Enter runs the same lookup path as clicking the button.
            btnSubmit_Click(sender, new RoutedEventArgs());
        }
        else if (e.Key == VirtualKey.Escape)
        {
            this.txtAnimalCode.Text = "";
            this.detailPanel.Visibility = Visibility.Collapsed;
        }
    }

    //copy only the current cell instead of the whole row
    private void raceGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
    {
        // The copy covers only the column holding the current cell.
        var currentColumn = raceGrid.CurrentColumn;
        var clipboardContentCell = e.ClipboardRowContent.Where(item => item.Column == currentColumn).First();
        // Replacing the row content with the single matched cell makes the clipboard hold just
        // that value.
        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(clipboardContentCell);
    }
}
