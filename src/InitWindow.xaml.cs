/*
 * Sets up the main window: it resets the login database reference, blocks on an internet check to
 * choose online or offline mode, fills the custom title bar with a title and the package version,
 * subscribes to sync completion, and then opens the Login page in the root frame. Any exception in
 * the constructor is only logged, so the window may still appear partly initialised.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Windows.ApplicationModel;
using Windows.Storage;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Pages;

namespace winreg
{
    /// <summary>
    /// Main window hosting the custom title bar and the root navigation frame.
    /// </summary>
    public sealed partial class InitWindow : Window
    {
        public InitWindow()
        {
            try
            {
                this.Closed += AppClosed;
                LogMessage.Instance.SaveLogMessage("Info", "InitWindow started", null);
                AppDataDAO.Instance.loginDB = null;
                this.InitializeComponent();

                // Waiting here blocks the UI thread, but offlineMode must be known before the
                // title text below is chosen.
                Task<bool> internetCheck = Task.Run(() => Utils.CheckForInternetConnection());
                internetCheck.Wait();
                AppDataDAO.Instance.offlineMode = !internetCheck.Result;

                this.ExtendsContentIntoTitleBar = true;
                AppTitleTextBlock.Text = !AppDataDAO.Instance.offlineMode
                    ? "WinReg - Vzorové chovateľské združenie"
                    : "OFFLINE REŽIM - WinReg - Vzorové chovateľské združenie";
                verziaprog.Text = " Verzia programu: " + getVersion();

                // When the API URL contains "test", the title gets a test-database label and the
                // bar turns red so that data is not mistaken for production.
                if (ApiHelper.getCehzUrl().Contains("test"))
                {
                    AppTitleTextBlock.Text = AppTitleTextBlock.Text + " TESTOVACIA DATABÁZA ";
                    Brush testBrush = new SolidColorBrush { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                    AppTitleBar.Background = testBrush;
                }

                // AppTitleBar only becomes the draggable title region because content was extended
                // into the title bar above.
                this.SetTitleBar(AppTitleBar);
                loadSyncStatus();

                if (rootFrame != null)
                {
                    rootFrame.Navigate(typeof(Login));
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "Init failed", e.Message);
            }
        }

        private void AppClosed(object sender, WindowEventArgs args)
        {
            DbHelper.closeAllConnections();
        }

        private void loadSyncStatus()
        {
            try
            {
                SyncHelper syncHelper = SyncHelper.Instance;
                syncHelper.OnSyncFinished += SyncHelper_OnSyncFinished;
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "loadSyncStatus" + e.ToString(), e.Message);
            }
        }

        private void SyncHelper_OnSyncFinished()
        {
            ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
            LogMessage.Instance.SaveLogMessage("Info", "SyncHelper_OnSyncFinished", null);
            // The stored value is encrypted under a key built from the login name plus "LastSync",
            // so it must be decrypted before display.
            string LastSync = CryptoHelper.Decrypt(((IDictionary<string, object>)localSettings.Values)[AppDataDAO.Instance.loginName + "LastSync"] as string);
            // The event may fire off the UI thread, so the text update is queued to this window's
            // dispatcher.
            this.DispatcherQueue.TryEnqueue(() =>
            {
                AppLastSync.Text = LastSync;
            });
        }

        private string getVersion()
        {
            PackageVersion version = Package.Current.Id.Version;
            // Produces four dot-separated parts, for example 1.0.5.0.
            return string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
        }
    }
}
