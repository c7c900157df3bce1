using CommunityToolkit.WinUI.UI.Controls;
using System;
using System.Linq;
using Windows.Globalization.NumberFormatting;
using Windows.System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using winreg.ViewModel;

namespace winreg.Pages
{
    using winreg.Helpers;
    using winreg.Helpers.DAO;
    using winreg.Model;
    using Windows.Foundation;

    public sealed partial class CreatePigCRHZReport : Page
    {
        private CreatePigCRHZViewModel viewModel = new CreatePigCRHZViewModel();

        // The report type control is focused when the page is created and again when it is loaded.
        public CreatePigCRHZReport()
        {
            this.InitializeComponent();
            // Required keeps this page instance and its view model across navigations, so
            // OnNavigatedTo runs again on the same instance with its earlier state.
            this.NavigationCacheMode = NavigationCacheMode.Required;
            Focus(FocusState.Programmatic);

            // Focus may not take before the control is in the visual tree, so it is requested
            // again on Loaded.
            lstReportType.Focus(FocusState.Programmatic);
            this.Loaded += UserControl_Loaded;

        }

        /// <summary>
        /// focus on pig registration type class on loading complete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            lstReportType.Focus(FocusState.Programmatic);
        }

        /// <summary>
        /// This method is called whenever the page is navigated to. It takes over the report data passed by the previous page,
        /// or the transferred farm if one is set, and hands the frame and navigation cache mode to the view model.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            try
            {
                base.OnNavigatedTo(e);

                Focus(FocusState.Programmatic);

                //get data from previously opened view
                if (e.Parameter is CRHZCreateReportData obj)
                {
                    // A transferred farm takes precedence over the passed report data, so
                    // InputData is left unchanged whenever transferFarmId is set.
                    if (!string.IsNullOrEmpty(AppDataDAO.Instance.transferFarmId))
                    {
                        // farm deleted
                        if (AppDataDAO.Instance.transferFarmId == "-")
                        { 
                            // The "-" marker means the farm was deleted. The chained assignment
                            // also clears the shared transfer fields, so a later navigation does
                            // not pick the farm up again.
                            viewModel.InputFarm = AppDataDAO.Instance.transferFarmId = "";
                            lblFarmName.Text = AppDataDAO.Instance.transferFarmName = "";
                        }
                        else
                        { 
                            viewModel.InputFarm = AppDataDAO.Instance.transferFarmId;
                            lblFarmName.Text = AppDataDAO.Instance.transferFarmName;
                        }

                    }
                    else
                        viewModel.InputData = obj;
                }

                // These are passed on every navigation because the cached page can be shown in a
                // different frame.
                viewModel.setFrame(this.Frame);
                viewModel.setNavigationCacheMode(this.NavigationCacheMode);
                viewModel.setFrameworkElement(lblReportType);

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown so navigation still completes.
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.OnNavigatedTo: " + ex.ToString(), ex.Message);
            }

        }

        /// <summary>
        /// Pressing the Enter key moves the input focus, with respect of the tab order, going forth to the next control (regardless of the field having
        /// errors or not).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moveNextOnEnterPressed(object? sender, KeyRoutedEventArgs e)
        {
            try
            {

                if (e.Key == VirtualKey.Enter) // enter key
                {
                    // TryMoveFocus in WinUI 3 needs a search root; the window content scopes the
                    // search to the controls in tab order.
                    var options = new FindNextElementOptions { SearchRoot = gvMain.XamlRoot.Content };
                    FocusManager.TryMoveFocus(FocusNavigationDirection.Next, options);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZReport.moveNextOnEnterPressed: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// copy only current column value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createdGrid_CopyingRowClipboardContent(object? sender, DataGridRowClipboardEventArgs e)
        {
            // Only the cell under the current column is kept. DisplayIndex is used because the row
            // content follows the displayed column order.
            var value = e.ClipboardRowContent[createdGrid.CurrentColumn.DisplayIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(value);
        }

        private void createdGrid_LoadingRow(object? sender, DataGridRowEventArgs e)
        {
            var pigRegister = e.Row.DataContext as PigRegisterDetail;
            if (string.IsNullOrEmpty(pigRegister.moveCode))
            {
                e.Row.Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 204, 000, 000));
                return;
            }
            // Rows are recycled while scrolling, so the foreground must be reset to black here.
            // Otherwise a reused row would keep the red of an entry without a movement code.
            e.Row.Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 0, 0));
        }

    }
}
