/*
 * Drives a WinUI page for entering a report, with all input state held in one view model that gets
 * the page's Frame, cache mode and report-type label on every navigation. Incoming navigation data
 * either fills the farm fields from values shared through AppDataDAO.Instance or becomes the view
 * model's InputData. The view model can ask the page to focus the animal code field through an
 * event. Enter moves focus forward through the page, and the grid copies a single cell and colours
 * each row by its move code.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Newtonsoft.Json;
using System;
using Windows.ApplicationModel.DataTransfer;
using Windows.System;
using winreg.Helpers;
using winreg.Helpers.Converters;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.ViewModel;
namespace winreg.Pages
{
    public sealed partial class CreateOvCRHZReport : Page
    {
        /// <summary>
        /// The page is cached (see the constructor), so this one view model and its state are
        /// reused on every visit.
        /// </summary>
        private CreateOvCRHZViewModel viewModel = new CreateOvCRHZViewModel();
        public CreateOvCRHZReport()
        {
            InitializeComponent();
            // Subscribed once here; the handler puts focus on txtAnimalCode and selects its text.
            viewModel.OnRequestFocusFirstField += ViewModel_OnRequestFocusFirstField;

            // Required caching means the constructor runs only once, while OnNavigatedTo runs on
            // every visit.
            NavigationCacheMode = Microsoft.UI.Xaml.Navigation.NavigationCacheMode.Required;
            Focus(FocusState.Programmatic);
            lstReportType.Focus(FocusState.Programmatic);

            // Focus is requested again on Loaded because the list may not accept focus before it
            // is in the visual tree.
            this.Loaded += UserControl_Loaded;
        }

        private void ViewModel_OnRequestFocusFirstField()
        {
            txtAnimalCode.Focus(FocusState.Programmatic);
            // Selecting the text lets the next typed value replace the old one.
            txtAnimalCode.SelectAll();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            lstReportType.Focus(FocusState.Programmatic);
        }

        protected override void OnNavigatedTo(Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            try
            {
                base.OnNavigatedTo(e);

                Focus(FocusState.Programmatic);
                lstReportType.Focus(FocusState.Programmatic);

                // A parameter of another type or a null parameter gives null, so only the view
                // model setup below runs.
                CRHZCreateReportData crhzCreateReportData = e.Parameter as CRHZCreateReportData;
                if (crhzCreateReportData != null)
                {
                    SetTooltipText();

                    // Order matters: a pending farm transfer comes first, then a pending
                    // vytvorZvieraOtec value, and only when neither is set does the parameter
                    // replace InputData.
                    if (!string.IsNullOrEmpty(AppDataDAO.Instance.transferFarmId))
                    {
                        // A value of "-" clears the farm id and name both on the page and in the
                        // shared store.
                        if (AppDataDAO.Instance.transferFarmId == "-")
                        {
                            txtFarmId.Text = AppDataDAO.Instance.transferFarmId = "";
                            lblFarmName.Text = AppDataDAO.Instance.transferFarmName = "";
                        }
                        else
                        {
                            txtFarmId.Text = AppDataDAO.Instance.transferFarmId;
                            lblFarmName.Text = AppDataDAO.Instance.transferFarmName;
                            // For ids that start with K or VZP in any case, the gvInputsDatUhyn
                            // inputs are shown and take the report date.
                            if (AppDataDAO.Instance.transferFarmId.ToUpper().StartsWith("K") || AppDataDAO.Instance.transferFarmId.ToUpper().StartsWith("VZP"))
                            {
                                gvInputsDatUhyn.Visibility = Visibility.Visible;
                                // An empty report date leaves the death date as it was.
                                if (dtpReportDate.Date.HasValue)
                                    dtpDatUhynu.Date = dtpReportDate.Date.Value;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(AppDataDAO.Instance.vytvorZvieraOtec))
                    {
                        // Only clears both shared values; InputData keeps what it already held.
                        AppDataDAO.Instance.vytvorZvieraOtecMeno = AppDataDAO.Instance.vytvorZvieraOtec = null;
                    }
                    else
                    {
                        viewModel.InputData = crhzCreateReportData;
                    }
                }

                // These run even when the parameter was not report data.
                viewModel.setFrame(Frame);
                viewModel.setNavigationCacheMode(NavigationCacheMode);
                viewModel.setFrameworkElement(lblReportType);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so navigation still completes.
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZReport.OnNavigatedTo: " + ex.ToString(), ex.Message);
            }
        }
        private void SetTooltipText()
        {
            try
            {
                // Built and attached on each navigation that brings report data; it explains the
                // accepted date formats, where the missing month and year parts are filled from
                // the current date.
                TextBlock textBlock = new TextBlock
                {
                    Text = "Zadajte dátum vo formáte dd.MM.rrrr, v prípade zadania len deň, je použitý aktuálny mesiac a rok, tak isto je možné zadať len deň a mesiac",
                    FontSize = 18,
                    TextWrapping = TextWrapping.Wrap,
                };

                ToolTipService.SetToolTip(txtInputDate, textBlock);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZReport.SetTooltipText: " + ex.ToString(), ex.Message);
            }
        }
        private void moveNextOnEnterPressed(object sender, KeyRoutedEventArgs e)
        {
            try
            {
                // Other keys do nothing, and Enter is not marked as handled.
                if (e.Key == VirtualKey.Enter)
                {
                    FindNextElementOptions options = new FindNextElementOptions
                    {
                        SearchRoot = gvMain.XamlRoot.Content
                    };
                    // The search is limited to the content of the grid's XamlRoot.
                    FocusManager.TryMoveFocus(FocusNavigationDirection.Next, options);

                    // Exact type match, so a class derived from TextBox is not treated as
                    // txtInputDate.
                    if (sender.GetType() == typeof(TextBox) && ((TextBox)sender).Name == "txtInputDate")
                    {
                        // With the move above, Enter in txtInputDate moves focus three times,
                        // passing over the next two focusable elements.
                        FocusManager.TryMoveFocus(FocusNavigationDirection.Next, options);
                        FocusManager.TryMoveFocus(FocusNavigationDirection.Next, options);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZReport.moveNextOnEnterPressed: " + ex.ToString(), ex.Message);
            }
        }
        private void createdGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // DisplayIndex of the current column selects that column's cell, so a copied row holds
            // only the focused cell.
            DataGridClipboardCellContent currentCellContent = e.ClipboardRowContent[createdGrid.CurrentColumn.DisplayIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(currentCellContent);
        }
        private void createdGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            PigRegisterDetail item = e.Row.DataContext as PigRegisterDetail;
            // Rows with a null or empty moveCode are drawn in red (255, 204, 0, 0) and all other
            // rows in black.
            if (string.IsNullOrEmpty(item.moveCode))
            {
                e.Row.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
            }
            else
            {
                e.Row.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush { Color = Windows.UI.Color.FromArgb(255, 0, 0, 0) };
            }
        }
        private void txtInputDate_GotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                textBox.SelectAll();
            }
        }
    }
}
