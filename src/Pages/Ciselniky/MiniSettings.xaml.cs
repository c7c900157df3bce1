/*
 * Settings page where each save button writes one group of settings, shows a dialog, and then
 * exits the application so the new values take effect on the next start. The database and API
 * buttons also clear the stored access token. The database button saves credentials only after a
 * connectivity test passes. The folder picker writes the chosen path, or a cancel message, into a
 * text block. The log save button later reads that text block, so a folder is saved only if the
 * picker ran first.
 */
using System;
using System.IO;
using Windows.ApplicationModel.Core;
using System.Linq;
using Windows.UI.ViewManagement;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Windows.Storage;
using Microsoft.UI.Windowing;
using Windows.Graphics;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage.Pickers;
using winreg.Helpers.DAO;
using winreg.Helpers;
using winreg.ViewModel;
using winreg.Services;
using Microsoft.UI;
using Windows.Storage.AccessCache;
using WinRT.Interop;
using Windows.Storage.Pickers.Provider;
using Microsoft.UI.Dispatching;

namespace winreg.Pages.Ciselniky
{
    public sealed partial class MiniSettings : Page
    {
        /// <summary>
        /// Yields null when DataContext is not a SettingsViewModel; none of the handlers below read
        /// it.
        /// </summary>
        private SettingsViewModel viewModel => DataContext as SettingsViewModel;


        public MiniSettings()
        {
            this.InitializeComponent();

        }
        private async void Button_Click_4(object sender, RoutedEventArgs e)
        {

            DbHelper dbHelper = new DbHelper();
            // The checks short-circuit, so testConnectivity runs only when IP, user name and
            // password are non-empty; the port is passed as typed, even if empty.
            if (!string.IsNullOrEmpty(serverIp.Text)  && !string.IsNullOrEmpty(serverUserName.Text) && !string.IsNullOrEmpty(serverPass.Password) && dbHelper.testConnectivity(serverUserName.Text, serverPass.Password, serverIp.Text, serverPort.Text))
            {

                //musime vyresetovat token !
                SettingsDAO settingsDAO = new SettingsDAO();
                // The token is cleared before the new credentials are stored.
                Utils.AddOrUpdateAppSettings("CehzAccessToken", "");

                settingsDAO.saveDBCredentials(serverUserName.Text, serverPass.Password, serverIp.Text, serverPort.Text);

                // Awaiting the dialog makes the exit wait until the user dismisses it.
                await ModalView.MessageDialogAsync(this,"Uložené!", "Program je nutné pre zmenu reštartovať","OK");

                Microsoft.UI.Xaml.Application.Current.Exit();
            }
            else
            {
                // This dialog is anchored on the user name box rather than the page, and nothing
                // is saved on this path.
                await ModalView.MessageDialogAsync(serverUserName, "Varovanie:", "Zadané prihlasovacie údaje sú neplatné.", "OK");
            }
          

        }

        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {

            // This default is used when nothing is selected in the combo box, where SelectedIndex
            // is -1.
            String path = "https://api.cehz.sk/";
            if (ApiCEHZtb.SelectedIndex > -1)
            {
                Microsoft.UI.Xaml.Controls.ComboBoxItem Selected = (Microsoft.UI.Xaml.Controls.ComboBoxItem)ApiCEHZtb.SelectedItem;
                // The path to store is taken from the Tag of the selected item, not from its
                // displayed text.
                path = Selected.Tag.ToString();
            }


            // The chosen path is written to the log at Info level before it is stored.
            LogMessage.Instance.SaveLogMessage("Info", path, null);

            Utils.AddOrUpdateAppSettings("cehzApiPath", path);
            //musime vyresetovat token !
            Utils.AddOrUpdateAppSettings("CehzAccessToken", "");

            await ModalView.MessageDialogAsync(this,"Uložené!", "Program je nutné pre zmenu reštartovať","OK");

            Microsoft.UI.Xaml.Application.Current.Exit();
        }
        private async void Button_Click_3(object sender, RoutedEventArgs e)
        {

            // Stays "1" when nothing is selected or the selected text matches none of the labels
            // below.
            String levelNumber = "1";
            // Null when nothing is selected, and null matches none of the comparisons below.
            String selectedLevel = ComboAktivna.SelectedItem?.ToString();

            SettingsDAO settingsDAO = new SettingsDAO();
            // The log folder is saved before the level, unless it holds the cancel message shown
            // by the picker.
            if (PickFolderOutputTextBlockLog.Text != "Operácia bola zrušená.")
                settingsDAO.saveLogDir(PickFolderOutputTextBlockLog.Text);

            // Each label maps to its leading digit, so "2 - Standard" is saved as "2".
            if (selectedLevel == "0 - Vypnuté")
            {
                levelNumber = "0";
            }

            if (selectedLevel == "1 - Minimum")
            {
                levelNumber = "1";
            }
            if (selectedLevel == "2 - Standard")
            {
                levelNumber = "2";
            }
            if (selectedLevel == "3 - Detailný")
            {
                levelNumber = "3";
            }

            settingsDAO.saveLogLevel(levelNumber);

            await ModalView.MessageDialogAsync(this,"Uložené!", "Program je nutné pre zmenu reštartovať", "OK");

            Microsoft.UI.Xaml.Application.Current.Exit();
        }

        private async void PickLogFolderButton_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first keeps a previous path from lingering if the picker fails before
            // writing a new value.
            PickFolderOutputTextBlockLog.Text = "";

            // A desktop app must give the picker its owner window handle, and this is taken from
            // App.m_window.
            var hwnd = WinRT.Interop.WindowNative.GetWindowHandle(App.m_window);
            var folderPicker = new Windows.Storage.Pickers.FolderPicker();


            WinRT.Interop.InitializeWithWindow.Initialize(folderPicker, hwnd);

            // The wildcard filter places no restriction on the file types shown while browsing.
            folderPicker.FileTypeFilter.Add("*");

            // Null when the user cancels the picker.
            StorageFolder folder = await folderPicker.PickSingleFolderAsync();

            if (folder != null)
            {
                // Application now has read/write access to the picked folder and all files and folders in it including in its subtree

                // Access the file on the persisted folder path after restart or resume of the app 
                // even if the user didn't keep the picked folder or file around from a previous session. 
                StorageApplicationPermissions.FutureAccessList.AddOrReplace("PickedFolderToken", folder);


                PickFolderOutputTextBlockLog.Text = folder.Path;

            }
            else
            {
                // This text must stay identical to the string Button_Click_3 compares against.
                PickFolderOutputTextBlockLog.Text = "Operácia bola zrušená.";
            }


        }

    }
}
