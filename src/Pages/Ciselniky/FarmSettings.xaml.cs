/*
 * Edits per-farm show flags: grid rows are compared with the stored list in _farmSettingsSource,
 * and only new or changed rows are written through FarmDAO. A string navigation parameter marks
 * the opening page, and closing then clears the shared transfer farm fields before going back.
 * After any successful write the user is told and the application exits.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Collections.ObjectModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Services;
using winreg.ViewModel;

namespace winreg.Pages.Ciselniky;

public sealed partial class FarmSettings : Page
{
    private ObservableCollection<string> Items = new ObservableCollection<string>();
    /// <summary>
    /// Its FarmyDB list is the baseline for spotting changed rows on save.
    /// </summary>
    private FarmSettingsViewModel _farmSettingsSource = new FarmSettingsViewModel();
    /// <summary>
    /// Stays null unless navigation passed a string, so the transfer reset on close runs only then.
    /// </summary>
    string originPageName;
    public FarmSettings()
    {
        InitializeComponent();
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);

        if (e.Parameter is string stringParameter)
        {
            originPageName = stringParameter;
        }

    }

    private FarmSettingsViewModel ViewModel => (DataContext as FarmSettingsViewModel);

    /// <summary>
    ///  Zatvorenie okna
    /// </summary>
    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
        if (Frame.CanGoBack)
        {
            //ak je volane z transfer page reset parametrov na prevod cisla farmy
            if (!string.IsNullOrEmpty(originPageName))
            {
                AppDataDAO.Instance.transferFarmId = "-";
                AppDataDAO.Instance.transferFarmName = "";
            }
            //ostatne stranky
            Frame.GoBack();
        }
    }

    /// <summary>
    ///  Tlacitko pre ulozenie prepinaca farmy dostupnej v kalendari a v kartach podskupin
    /// </summary>
    private async void btnSave_Click(object sender, RoutedEventArgs e)
    {
        bool saved=false;
        ObservableCollection<FarmaSettings> lResult = farmySettingsDataGrid.ItemsSource as ObservableCollection<FarmaSettings>;

        if (lResult.Count > 0)
            foreach (var pItem in lResult)
                {
                FarmaSettings? eFarmySettings = _farmSettingsSource.FarmyDB.Find(f => f.id == pItem.id);
                // A row is written if it has no stored match or its SHOWFARM differs, e.g. stored
                // true and grid false.
                if (eFarmySettings == null || (eFarmySettings!=null && eFarmySettings.SHOWFARM != pItem.SHOWFARM))
                    {
                    var FarmDAO= new FarmDAO();
                     var ok = FarmDAO.setShowFarmSwitch(pItem.id, pItem.SHOWFARM);
                     // One successful write is enough to show the dialog and exit; failed writes
                     // are not reported.
                     if (ok) saved = true;
                }
            }

        if (saved)
        {
            await ModalView.MessageDialogAsync(btnSave, "Uložené!", "Program je nutné pre zmenu reštartovať", "OK");
            // Runs only after the dialog is dismissed, because the await finishes first.
            Application.Current.Exit();
        }
    }
}
