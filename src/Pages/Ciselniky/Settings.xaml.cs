/*
 * Backs a settings page that picks backup, log and restore locations, saves the database backup or
 * restore, and stores connection and login details, the API address and the log level. Most save
 * handlers write their value through Utils, SettingsDAO or AuthenticationHelper, show a dialog,
 * then exit the app so the new settings are read on the next start. The sync handler reads the
 * farm, year count and animal type from three combo boxes, runs two sync tasks at once, and only
 * after both finish builds the register for that animal type. The sync button stays enabled only
 * while AppDataDAO reports a licence with more than 10 days left; the constructor and the sync
 * handler's finally block both apply this rule.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Services;
using winreg.ViewModel;
using Windows.Networking.Connectivity;

namespace winreg.Pages.Ciselniky;

public sealed partial class Settings : Page
{
    public Settings()
    {
        this.InitializeComponent();
        var role = this.Frame;
        getVersion();

        // The sync button starts disabled and is re-enabled only with more than 10 licence days
        // left, e.g. 10 days keeps it off and 11 turns it on.
        hlaseniaInitBtn.IsEnabled = false;

        if (AppDataDAO.Instance.licenceValidDays > 10)
        {
            hlaseniaInitBtn.IsEnabled = true;
        }
    }
    private async void PickFolderButton_Click(object sender, RoutedEventArgs e)
    {
        PickFolderOutputTextBlock.Text = "";

        // WinUI 3 desktop pickers must be tied to a window handle through InitializeWithWindow, so
        // the main window's handle is fetched first.
        var hwnd = WinRT.Interop.WindowNative.GetWindowHandle(App.m_window);

        // Initialize folder picker  
        var folderPicker = new Windows.Storage.Pickers.FolderPicker();
        WinRT.Interop.InitializeWithWindow.Initialize(folderPicker, hwnd);
        // The folder picker expects at least one entry in its file type filter, so a wildcard is
        // added.
        folderPicker.FileTypeFilter.Add("*");

        // Open folder picker  
        var folder = await folderPicker.PickSingleFolderAsync();
        if (folder != null)
        {
            // Keeping the folder in the future access list under a fixed token lets the app reopen
            // it later without asking again; AddOrReplace overwrites any earlier folder stored
            // under the same token.
            Windows.Storage.AccessCache.StorageApplicationPermissions.FutureAccessList.AddOrReplace("PickedFolderToken", folder);

            PickFolderOutputTextBlock.Text = folder.Path;
        }
        else
        {
            // On cancel the text block shows the cancel message, which the save handler for log
            // settings compares against before saving.
            PickFolderOutputTextBlock.Text = "Operácia bola zrušená.";
        }
    }
    private async void PickLogFolderButton_Click(object sender, RoutedEventArgs e)
    {
        PickFolderOutputTextBlockLog.Text = "";

        var hwnd = WinRT.Interop.WindowNative.GetWindowHandle(App.m_window);

        // Initialize folder picker  
        var folderPicker = new Windows.Storage.Pickers.FolderPicker();
        WinRT.Interop.InitializeWithWindow.Initialize(folderPicker, hwnd);
        folderPicker.FileTypeFilter.Add("*");

        // Open folder picker  
        var folder = await folderPicker.PickSingleFolderAsync();
        if (folder != null)
        {
            // The same token as the backup folder picker is used here, so whichever folder was
            // picked last replaces the other in the access list.
            Windows.Storage.AccessCache.StorageApplicationPermissions.FutureAccessList.AddOrReplace("PickedFolderToken", folder);

            PickFolderOutputTextBlockLog.Text = folder.Path;
        }
        else
        {
            PickFolderOutputTextBlockLog.Text = "Operácia bola zrušená.";
        }
    }
    private async void PickRestoreFileButton_Click(object sender, RoutedEventArgs e)
    {
        PickestoreFileTextBlock.Text = "";

        var hwnd = WinRT.Interop.WindowNative.GetWindowHandle(App.m_window);

        // Initialize file picker  
        var filePicker = new Windows.Storage.Pickers.FileOpenPicker();
        WinRT.Interop.InitializeWithWindow.Initialize(filePicker, hwnd);
        // Only .sql files are offered, as restore expects a SQL dump.
        filePicker.FileTypeFilter.Add(".sql");

        // Open file picker  
        var file = await filePicker.PickSingleFileAsync();
        if (file != null)
        {
            PickestoreFileTextBlock.Text = file.Path;
        }
        else
        {
            PickestoreFileTextBlock.Text = "Operácia bola zrušená.";
        }
    }
    private SettingsViewModel viewModel
    {
        get
        {
            // Returns null when the DataContext is not a SettingsViewModel.
            return DataContext as SettingsViewModel;
        }
    }

    /// <summary>
    /// Restore key operation data
    /// </summary>
    /// <returns></returns>
    private async Task RestoreDb()
    {
        // Runs restoreDB on a worker thread and logs an info line once a second while it runs, so
        // the UI thread stays free between checks.
        DbHelper dbHelper = new DbHelper();
        Task header = Task.Run(() =>
           dbHelper.restoreDB(AppDataDAO.Instance.loginDB, PickestoreFileTextBlock.Text)
        );
        while (!header.IsCompleted)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Restore is running...", null);
            await Task.Delay(1000);
        }
    }
    /// <summary>
    /// Backup database button event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void Backup_Button_ClickAsync(object sender, RoutedEventArgs e)
    {
        // Backup needs a folder path; an empty text block shows an error dialog instead.
        if (!string.IsNullOrEmpty(PickFolderOutputTextBlock.Text))
        {
            progressRingSync.Visibility = Visibility.Visible;
            try
            {
                DbHelper dbHelper = new DbHelper();
                dbHelper.backupDBm(AppDataDAO.Instance.loginDB, PickFolderOutputTextBlock.Text);
                await ModalView.MessageDialogAsync(this, "Info:", "Zálohovanie bolo úspešne dokončené", "OK");
                PickFolderOutputTextBlock.Text = "";
            }
            catch
            {

                await ModalView.MessageDialogAsync(this, "Chyba:", "Nepodarilo sa zálohovať databázu", "OK");
            }
            // The catch swallows the failure, so the progress ring is hidden on both the success
            // and the failure path.
            progressRingSync.Visibility = Visibility.Collapsed;
        }
        else
        {
            await ModalView.MessageDialogAsync(this, "Chyba:", "Prosím vyberte adresár zálohy", "OK");
        }
    }
    /// <summary>
    /// Restore database button event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void Restore_Button_ClickAsync(object sender, RoutedEventArgs e)
    {
        // Restore needs a file path from the picker; with an empty text block only the error
        // dialog is shown.
        if (!string.IsNullOrEmpty(PickestoreFileTextBlock.Text))
        {
            progressRingSync.Visibility = Visibility.Visible;
            try
            {
                DbHelper dbHelper = new DbHelper();
                dbHelper.restoreDB(PickestoreFileTextBlock.Text, AppDataDAO.Instance.loginDB);
                await ModalView.MessageDialogAsync(this, "Info:", "Obnova databázy bola úspešne dokončená", "OK");
                // The path is cleared only after a successful restore, so a failed one can be
                // retried with the same file.
                PickestoreFileTextBlock.Text = "";
            }
            catch (Exception ex)
            {
                await ModalView.MessageDialogAsync(this, "Chyba:", "Obnova databázy bola neúspešná", "OK");
            }
            progressRingSync.Visibility = Visibility.Collapsed;
        }
        else
        {
            await ModalView.MessageDialogAsync(this, "Chyba:", "Prosím vyberte súbor zálohy", "OK");
        }

    }
    private async void Button_Click(object sender, RoutedEventArgs e)
    {
        string animalTypeList = ComboZviera.SelectedItem?.ToString();
        // All three combo boxes must have a selection before anything starts.
        if (ComboFarma.SelectedItem == null || ComboRoky.SelectedItem == null || ComboZviera.SelectedItem == null)
        {
            await ModalView.MessageDialogAsync(this, "Chyba!", "Zvoľte farmu a počet rokov", "OK");
            return;
        }

        DateTime procesStart = DateTime.Now;
        DbHelper dbHelper = new DbHelper();
        SyncHelper syncHelper = new SyncHelper();
        ApiHelper apiHelper = new ApiHelper();

        hlaseniaInitBtn.IsEnabled = false;
        progressRingSync.Visibility = Visibility.Visible;
        try
        {

            // The farm combo text is split at the first hyphen and trimmed, e.g. "ABC - Farm"
            // gives "ABC".
            var myFarmCode = ComboFarma.SelectedItem.ToString().Split("-").First().Trim();

            // Unknown animal types map to an empty code, which also matches no case in the
            // register switch below.
            string animalCode = animalTypeList switch
            {
                "HD" => "1",
                "OV" => "3",
                "KY" => "4",
                _ => "" // Handle other cases
            };
            var farmDAO = new FarmDAO();
            // int.Parse throws if the DAO returns a non-numeric id, and the catch below shows that
            // error in a dialog.
            var farmId = int.Parse(farmDAO.getFarmIdByCode(myFarmCode));

            DateTime? cutoffDate = null;
            // If the year count does not parse as a short, cutoffDate stays null and yearTo stays
            // year 1.
            int yearTo = DateTime.MinValue.Year;

            if (short.TryParse(ComboRoky.SelectedItem.ToString(), out short yearFrom))
            {
                // Choosing "3" sets the cutoff to now minus three years and yearTo to the current
                // year minus 3.
                cutoffDate = DateTime.Now.AddYears(-yearFrom);
                yearTo = DateTime.Now.Year - yearFrom;
            }

            DateTime? minBornDate = FarmAnimalDAO.getFarmMinBornDate(farmId, animalCode);
            // An earlier first birth date on the farm moves both the cutoff and yearTo back to
            // that date; with a null cutoff the lifted comparison is false, so nothing changes.
            if (minBornDate.HasValue &&  minBornDate < cutoffDate)
            {
                cutoffDate = minBornDate.Value;
                yearTo = minBornDate.Value.Year;
            }

            // Both sync tasks share one DbHelper instance and run in parallel on the thread pool.
            Task partSync1 = Task.Run(
                 () =>
                 {
                     syncHelper.CreatePohybyZvierat(dbHelper, animalCode, myFarmCode, cutoffDate);
                 }
             );


            Task partSync2 = Task.Run(async () =>
            {
                await syncHelper.RunSyncHlaseniaZvierat(dbHelper, apiHelper, myFarmCode, yearTo, animalCode);
            });
            
            // WhenAll waits for both tasks and rethrows a failure, which the catch turns into a
            // log line and an error dialog.
            await Task.WhenAll(partSync1, partSync2);

            // Register creation uses the data made by both sync tasks, so it runs only after
            // WhenAll.
            switch (animalCode)
            {
                case "1":
                    syncHelper.CreateIndRegisterHd(farmId, myFarmCode, cutoffDate);
                    break;
                case "3":
                    syncHelper.CreateIndRegisterOv(farmId, myFarmCode, cutoffDate);
                    break;
                case "4":
                    syncHelper.CreateIndRegisterKy(farmId, myFarmCode, cutoffDate);
                    break;
            }
        }
        catch (Exception exception)
        {
            LogMessage.Instance.SaveLogMessage("Info", "Button_Click ended with error: ", exception.Message);
            await ModalView.MessageDialogAsync(this, "Chyba!", exception.Message, "OK");
            // The return still runs the finally block, so the ring is hidden and the button
            // restored on error too.
            return;
        }
        finally
        {
            progressRingSync.Visibility = Visibility.Collapsed;
            if (AppDataDAO.Instance.licenceValidDays > 10)
            {
                hlaseniaInitBtn.IsEnabled = true;
            }
        }

        DateTime procesEnd = DateTime.Now;
        TimeSpan procesTimespan = procesEnd - procesStart;

        // Only the Hours and Minutes parts are shown, unpadded, e.g. 1 hour 5 minutes reads "1:5";
        // whole days are dropped.
        await ModalView.MessageDialogAsync(this, "Hotovo!", "Proces stiahnutia a generovania pohybov bol dokončený\nTrvanie: " + procesTimespan.Hours.ToString() + ":" + procesTimespan.Minutes.ToString(), "OK");
    }
    private async void Button_Click_1(object sender, RoutedEventArgs e)
    {
        string api = "https://api.cehz.sk/";
        if (ApiCEHZtb.SelectedIndex > -1)
        {
            // The chosen combo item's Tag holds the API address; with nothing selected the default
            // address is kept.
            api = ((ComboBoxItem)ApiCEHZtb.SelectedItem).Tag.ToString();
        }
        LogMessage.Instance.SaveLogMessage("Info", api, null);
        Utils.AddOrUpdateAppSettings("cehzApiPath", api);
        // The stored access token is cleared together with the address change.
        Utils.AddOrUpdateAppSettings("CehzAccessToken", "");

        await ModalView.MessageDialogAsync(this, "Uložené!", "Program je nutné pre zmenu reštartovať", "OK");
        // The app exits after the dialog, so the saved address is read on the next start.
        App.Current.Exit();

    }
    private async void Button_Click_2(object sender, RoutedEventArgs e)
    {

        AuthenticationHelper authenticationHelper = AuthenticationHelper.Instance;
        // The login is saved under the "Cehz" key and the stored access token is cleared.
        authenticationHelper.saveLogin(menoCEHZtb.Text, passCEHZtb.Password, "Cehz");
        Utils.AddOrUpdateAppSettings("CehzAccessToken", "");

        await ModalView.MessageDialogAsync(this, "Uložené!", "Program je nutné pre zmenu reštartovať", "OK");
        App.Current.Exit();
    }
    private async void Button_Click_3(object sender, RoutedEventArgs e)
    {
        // Level defaults to "1", so text matching none of the four labels saves level 1.
        string level = "1";
        string levelName = ComboAktivna.SelectedItem.ToString();
        SettingsDAO settingsDAO = new SettingsDAO();
        // The log folder is saved from the text block as it is, unless it holds the cancel
        // message.
        if (PickFolderOutputTextBlockLog.Text != "Operácia bola zrušená.")
            settingsDAO.saveLogDir(PickFolderOutputTextBlockLog.Text);

        // Each label maps to its leading digit, e.g. "3 - Detailný" saves "3".
        if (levelName == "0 - Vypnuté")
        {
            level = "0";

        }
        if (levelName == "1 - Minimum")
        {
            level = "1";

        }
        if (levelName == "2 - Standard")
        {
            level = "2";

        }
        if (levelName == "3 - Detailný")
        {
            level = "3";

        }
        settingsDAO.saveLogLevel(level);

        await ModalView.MessageDialogAsync(this, "Uložené!", "Program je nutné pre zmenu reštartovať", "OK");
        App.Current.Exit();
    }
    private void getVersion()
    {
        Verzia.Content = $"Verzia: {Windows.ApplicationModel.Package.Current.Id.Version.Major}.{Windows.ApplicationModel.Package.Current.Id.Version.Minor}.{Windows.ApplicationModel.Package.Current.Id.Version.Build}.{Windows.ApplicationModel.Package.Current.Id.Version.Revision}";
        // When a newer version is reported, the version button gets a tooltip and a red background
        // and is enabled, so a click starts the update.
        if (Utils.checkVersionIsNew())
        {
            ToolTip verziaHint = new ToolTip();
            verziaHint.Width = 500;
            verziaHint.FontSize = 15;
            verziaHint.FontStyle = Windows.UI.Text.FontStyle.Italic;
            verziaHint.FontWeight = Microsoft.UI.Text.FontWeights.SemiBold;
            verziaHint.Content = $"Je k dispozícii nová verzia. Nainštalujete ju kliknutím na tlačítko verzie";
            ToolTipService.SetToolTip(Verzia, verziaHint);
            Verzia.Background = new Microsoft.UI.Xaml.Media.SolidColorBrush { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
            Verzia.IsEnabled = true;
        }
    }
    private async void btnSavePlisLogin_Click(object sender, RoutedEventArgs e)
    {
        AuthenticationHelper authenticationHelper = AuthenticationHelper.Instance;
        // The login is saved under the "Plis" key, then the app exits so it is used on the next
        // start.
        authenticationHelper.saveLogin(txtPlisName.Text, txtPlisPassword.Password, "Plis");
        await ModalView.MessageDialogAsync(this, "Uložené!", "Program je nutné pre zmenu reštartovať", "OK");

        App.Current.Exit();
    }
    private void Verzia_Click(object sender, RoutedEventArgs e)
    {
        SettingsDAO sdao = SettingsDAO.Instance;
        // Starts the update through the shared SettingsDAO instance; the version button is enabled
        // only when a newer version was found.
        sdao.VersionUpdate_Start();
    }
    private void setFarms_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            string calledFrom = this.GetType().Name;
            // The type name of this page, "Settings", goes to FarmSettings as the navigation
            // parameter.
            Frame.Navigate(typeof(FarmSettings), calledFrom);
        }
        catch (Exception ex)
        {
            // Navigation errors are only logged, so the user stays on this page.
            LogMessage.Instance.SaveLogMessage("Error", "Settings.setFarms_Click: " + ex.ToString(), ex.Message);
        }
    }
    private async void Button_Click_4(object sender, RoutedEventArgs e)
    {
        DbHelper dbHelper = new DbHelper();

        // Saving is allowed only when the connectivity test succeeds.
        if (dbHelper.testConnectivity(serverUserName.Text, serverPass.Password, serverIp.Text, serverPort.Text))
        {
            SettingsDAO settingsDAO = new SettingsDAO();
            settingsDAO.saveDBCredentials(serverUserName.Text, serverPass.Password, serverIp.Text, serverPort.Text);

            await ModalView.MessageDialogAsync(this, "Uložené!", "Program je nutné pre zmenu reštartovať", "OK");
            App.Current.Exit();

        }
        else
        {

            await ModalView.MessageDialogAsync(serverUserName, "Varovanie:", "Zadané prihlasovacie údaje sú neplatné.", "OK");
        }
    }
    private void chbAutoOSmissingAdd_CheckedChange(object sender, RoutedEventArgs e)
    {
        CheckBox checkBox = (CheckBox)sender;
        // The setting key starts with the login name, so each user has their own value; IsChecked
        // is stored as "True" or "False", or as an empty string when it is null.
        Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "AutoOSmissingAdd", checkBox.IsChecked.ToString());
    }

}
