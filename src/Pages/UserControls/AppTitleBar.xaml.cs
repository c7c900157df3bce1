/*
 * Shows the signed-in user's last sync time in the title bar. The value is read once, when the
 * control is built, from the app's local settings and decrypted before it is displayed.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Pages.UserControls
{
    public sealed partial class AppTitleBar : UserControl
    {

        public AppTitleBar()
        {
            this.InitializeComponent();
            // This has to run after InitializeComponent, because AppLastSync exists only once the
            // markup has loaded.
            loadSyncStatus();

        }

        private void loadSyncStatus()
        {
            try
            {
                Windows.Storage.ApplicationDataContainer localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
                // The key is the login name plus "LastSync", so each login name has its own entry.
                string lastSyncTime = CryptoHelper.Decrypt(localSettings.Values[AppDataDAO.Instance.loginName + "LastSync"] as string);
                AppLastSync.Text = lastSyncTime;

            }
            catch (Exception ex)
            {
                // On any failure the error is logged and the text keeps its markup value.
                LogMessage.Instance.SaveLogMessage("Error", "loadSyncStatus" + ex.ToString(), ex.Message);
            }
        }

       
    }
}
