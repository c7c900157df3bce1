/*
 * Fills a tab view with three tabs when it loads. Each tab holds its own Frame, which is navigated
 * with the parameter this page received. OnNavigatedTo stores that parameter in a field that the
 * tab factory reads later, so it has to be set before the tab view loads. Errors are written to
 * the shared log rather than thrown.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System;
using Windows.Foundation;
using Windows.Foundation.Collections;

using winreg.Helpers;
namespace winreg.Pages
{
    public sealed partial class FarmAnimalsPage : Page
    {
        /// <summary>
        /// Navigation parameter handed on to every tab frame; it stays null until the page is
        /// navigated to.
        /// </summary>
        private object? farmParams;

        public FarmAnimalsPage()
        {
            this.InitializeComponent();
        }

        private void TabView_TabItemsChanged(TabView sender, IVectorChangedEventArgs args)
        {
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            farmParams = e.Parameter;
            base.OnNavigatedTo(e);
        }

        private TabViewItem? CreateNewTab(int index)
        {
            Helpers.LogMessage.Instance.SaveLogMessage("Info", "CreateNewTab");
            try
            {
                TabViewItem tab = new();

                tab.Header = $"Document {index}";

                tab.IconSource = new SymbolIconSource() { Symbol = Symbol.Document };

                Frame frame = new();

                // The index modulo 3 picks the header, so index 4 gives 1 and "PLIS". A negative
                // index leaves a negative remainder that matches no case, which keeps the
                // "Document" header and leaves the frame unnavigated.
                switch (index % 3)
                {
                    case 0:
                        {
                            tab.Header = "CRHZ";
                            frame.Navigate(typeof(CRHZAnimals), farmParams);
                            break;
                        }

                    case 1: 
                        {
                            tab.Header = "PLIS";
                            frame.Navigate(typeof(CRHZAnimals), farmParams);
                            break;
                        }

                    case 2:
                        {
                            tab.Header = "CRHZ + PLIS";
                            frame.Navigate(typeof(CRHZAnimals), farmParams);
                            break;
                        }
                }

                tab.Content = frame;

                return tab;
            }
            catch (Exception ex)
            {
                Helpers.LogMessage.Instance.SaveLogMessage("Error", "CreateNewTab: " + ex.ToString(), ex.Message);
                // On failure this logs and returns null, and the caller adds that null as a tab
                // item.
                return default;
            }
        }

        private void tabFarmAnimals_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Indexes 0, 1 and 2 give one tab for each case of the switch in CreateNewTab.
                for (int i = 0; i < 3; i++)
                {
                    (sender as TabView)!.TabItems.Add(CreateNewTab(i));
                }
            }
            catch (Exception ex)
            {
                Helpers.LogMessage.Instance.SaveLogMessage("Error", "tabFarmAnimals_Loaded", ex.Message);
            }

        }
    }
}
