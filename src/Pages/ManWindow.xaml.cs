using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Services.DialogPages;

namespace winreg.Pages
{
    /// <summary>
    /// The main menu after login. The farm and species choice sets the farm and species on
    /// AppDataDAO; the menu items open the top-level pages in contentFrame. An item's Tag is the
    /// page's full type name, resolved with Type.GetType as the other pages navigate by name.
    /// </summary>
    public sealed partial class ManWindow : Page
    {
        private static readonly Dictionary<string, string> speciesNames = new Dictionary<string, string>
        {
            { "HD", "Hovädzí dobytok" },
            { "OS", "Ošípané" },
            { "OV", "Ovce" },
            { "KY", "Kozy" }
        };

        private readonly Dictionary<string, NavigationViewItem> speciesGroups;
        private List<FarmaSettings> farms = new List<FarmaSettings>();
        private List<string> farmSpecies = new List<string>();
        // The parameter the species pages read: { farmId: speciesCode }.
        private Dictionary<string, string> farmParams;

        public ManWindow()
        {
            this.InitializeComponent();
            speciesGroups = new Dictionary<string, NavigationViewItem> { { "HD", navHD }, { "OS", navOS }, { "OV", navOV }, { "KY", navKY } };
        }

        private async void Page_Loaded(object sender, RoutedEventArgs e)
        {
            SettingsDAO.Instance.OnVersionUpdateStart += SettingsDAO_OnVersionUpdateStart;
            loadFarms();

            // The daily sync; it also fills the farm list on the first login.
            syncProgress.Visibility = Visibility.Visible;
            await Task.Run(() => SyncHelper.Instance.SyncTable(false));
            syncProgress.Visibility = Visibility.Collapsed;
            loadFarms();
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            SettingsDAO.Instance.OnVersionUpdateStart -= SettingsDAO_OnVersionUpdateStart;
        }

        /// <summary>
        /// Lists the farms shown in the farm settings (SHOWFARM) and keeps the chosen farm.
        /// </summary>
        private void loadFarms()
        {
            string selectedCode = AppDataDAO.Instance.farmCode;
            List<FarmaSettings> shownFarms = (FarmDAO.getAllFarms() ?? new List<FarmaSettings>()).Where(f => f.SHOWFARM).ToList();
            // An unchanged list keeps the choice and the open page.
            if (shownFarms.Select(f => f.farmCode).SequenceEqual(farms.Select(f => f.farmCode)) && cbFarm.SelectedIndex >= 0)
            {
                return;
            }
            farms = shownFarms;
            cbFarm.ItemsSource = farms.Select(f => f.farmCode + " - " + f.farmName).ToList();
            int index = farms.FindIndex(f => f.farmCode == selectedCode);
            cbFarm.SelectedIndex = index >= 0 ? index : (farms.Count > 0 ? 0 : -1);
        }

        /// <summary>
        /// Offers the species the farm access from PLIS enables for the farm; a farm with no access
        /// record offers all four.
        /// </summary>
        private void cbFarm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbFarm.SelectedIndex < 0)
            {
                return;
            }
            FarmaSettings farm = farms[cbFarm.SelectedIndex];
            AppDataDAO.Instance.farmId = farm.id;
            AppDataDAO.Instance.farmCode = farm.farmCode;

            EnabledAnimals access = EnabledAnimalsDAO.getAll()?.Find(a => a.farmid == farm.id);
            farmSpecies = speciesNames.Keys.Where(s => access == null
                || (s == "HD" && access.HD) || (s == "OS" && access.OS) || (s == "OV" && access.OV) || (s == "KY" && access.KY)).ToList();
            string selectedSpecies = AppDataDAO.Instance.speciesName;
            cbSpecies.ItemsSource = farmSpecies.Select(s => speciesNames[s]).ToList();
            int index = farmSpecies.IndexOf(selectedSpecies);
            cbSpecies.SelectedIndex = index >= 0 ? index : (farmSpecies.Count > 0 ? 0 : -1);
        }

        private void cbSpecies_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbSpecies.SelectedIndex < 0 || cbFarm.SelectedIndex < 0)
            {
                return;
            }
            string speciesCode = farmSpecies[cbSpecies.SelectedIndex];
            AppDataDAO.Instance.speciesName = speciesCode;
            AppDataDAO.Instance.speciesCode = speciesCode;
            AppDataDAO.Instance.animalType = int.Parse(Utils.SpeciesList.First(s => s.Value == speciesCode).Key);
            farmParams = new Dictionary<string, string> { { AppDataDAO.Instance.farmId.ToString(), speciesCode } };

            foreach (var group in speciesGroups)
            {
                group.Value.Visibility = group.Key == speciesCode ? Visibility.Visible : Visibility.Collapsed;
            }
            // Opens the species' first page for the new farm or species.
            openPage((string)((NavigationViewItem)speciesGroups[speciesCode].MenuItems[0]).Tag, true);
        }

        private void navView_ItemInvoked(NavigationView sender, NavigationViewItemInvokedEventArgs args)
        {
            if (args.IsSettingsInvoked)
            {
                openPage("winreg.Pages.Ciselniky.Settings", false);
                return;
            }
            if (args.InvokedItemContainer?.Tag is string tag)
            {
                bool speciesPage = speciesGroups.Values.Any(g => g.MenuItems.Contains(args.InvokedItemContainer));
                openPage(tag, speciesPage);
            }
        }

        private void openPage(string pageName, bool speciesPage)
        {
            Type pageType = Type.GetType(pageName);
            if (pageType == null)
            {
                LogMessage.Instance.SaveLogMessage("Error", "ManWindow.openPage", "Page not found: " + pageName);
                return;
            }
            contentFrame.Navigate(pageType, speciesPage ? farmParams : null);
        }

        /// <summary>
        /// Raised by the version button in Settings: shows what the new version brings and opens
        /// its download.
        /// </summary>
        private void SettingsDAO_OnVersionUpdateStart()
        {
            DispatcherQueue.TryEnqueue(async () =>
            {
                try
                {
                    Utils.appVersionData? versionData = Utils.GetVersionData();
                    string[] description = (versionData?.versionDescripption ?? "").Replace("\r", "").Split('\n');
                    ContentDialog dialog = new ContentDialog
                    {
                        Title = "Nová verzia " + versionData?.versionString,
                        Content = new DialogVersionUpdate(description),
                        PrimaryButtonText = "Inštalovať",
                        CloseButtonText = "Zrušiť",
                        XamlRoot = this.XamlRoot
                    };
                    if (await dialog.ShowAsync() == ContentDialogResult.Primary)
                    {
                        Utils.openLatestVersionOnBrowser();
                    }
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "ManWindow.SettingsDAO_OnVersionUpdateStart", ex.Message);
                }
            });
        }
    }
}
