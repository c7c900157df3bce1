using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.ViewModel;
using Windows.Storage;
using Windows.Storage.FileProperties;
using Windows.UI.Core;
using Windows.UI.Input.Preview.Injection;
using Windows.UI.Text;
using WinRT.Interop;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace winreg.Pages
{
    /// <summary>
    /// An empty page that can be used on its own or navigated to within a Frame.
    /// </summary>
    public sealed partial class CreateKyCRHZReport : Page
    {
        private CreateKyCRHZViewModel viewModel = new CreateKyCRHZViewModel();
        

        public CreateKyCRHZReport()
        {
            this.InitializeComponent();
            viewModel.OnRequestFocusFirstField += ViewModel_OnRequestFocusFirstField;
            
            // Enabled caching keeps this instance, its view model and its field values between
            // navigations, so the constructor runs once while OnNavigatedTo runs on each visit.
            this.NavigationCacheMode = NavigationCacheMode.Enabled;

            this.Focus(FocusState.Programmatic);

            lstReportType.Focus(FocusState.Programmatic);
            this.Loaded += UserControl_Loaded;
        }

        /// <summary>
        /// Raised by the view model; focus moves to the animal code field with its text selected,
        /// so the next entry replaces it.
        /// </summary>
        private void ViewModel_OnRequestFocusFirstField()
        {
            txtAnimalCode.Focus(FocusState.Programmatic);
            txtAnimalCode.SelectAll();
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus set in the constructor can be lost before the page is in the visual tree, so
            // it is set again once loaded.
            lstReportType.Focus(FocusState.Programmatic);
        }

        /// <summary>
        /// Invoked when this page is about to be displayed in a Frame.
        /// </summary>
        /// <param name="e">Event data that describes how this page was reached.
        /// This parameter is typically used to configure the page.</param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            try
            {
                base.OnNavigatedTo(e);

                this.Focus(FocusState.Programmatic);
                lstReportType.Focus(FocusState.Programmatic);

                // Only a CRHZCreateReportData parameter triggers the pre-fill below; any other
                // parameter, or none, skips it, but the frame and focus wiring after the block
                // always runs.
                CRHZCreateReportData parameters = e.Parameter as CRHZCreateReportData;
                if (parameters != null)
                {
                    SetTooltipText();
                    if (!string.IsNullOrEmpty(AppDataDAO.Instance.transferFarmId))
                    {
                        // A farm id of "-" clears both the shared transfer values and the fields,
                        // so the next navigation sees an empty id and does not pre-fill again.
                        if (AppDataDAO.Instance.transferFarmId == "-")
                        {
                            txtFarmId.Text = AppDataDAO.Instance.transferFarmId = "";
                            lblFarmName.Text = AppDataDAO.Instance.transferFarmName = "";
                        }
                        else
                        {
                            txtFarmId.Text = AppDataDAO.Instance.transferFarmId;
                            lblFarmName.Text = AppDataDAO.Instance.transferFarmName;
                            // Farm ids starting with "K" or "VZP", compared in upper case, show
                            // the death-date inputs, with the date initialised from the report
                            // date.
                            if (AppDataDAO.Instance.transferFarmId.ToUpper().StartsWith("K")  ||
                                AppDataDAO.Instance.transferFarmId.ToUpper().StartsWith("VZP")    )
                            {
                                gvInputsDatUhyn.Visibility = Visibility.Visible;
                                // dátum uhynutia sa zadá na aktuálny deň vytvorenia hlásenia
                                if (dtpReportDate.Date.HasValue)
                                    dtpDatUhynu.Date = dtpReportDate.Date.Value;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(AppDataDAO.Instance.vytvorZvieraOtec))
                    {
                        // Clearing these shared values means only the first navigation after they
                        // are set takes this branch; that navigation keeps the previous view-model
                        // input.
                        AppDataDAO.Instance.vytvorZvieraOtec = AppDataDAO.Instance.vytvorZvieraOtecMeno = null;
                    }
                    else
                    {
                        // Input data is passed to the view model only when neither a transfer farm
                        // nor these values are set.
                        viewModel.InputData = parameters;
                    }
                }
                // The view model receives the frame, cache mode and a label element on every
                // navigation, because the page is cached and reused.
                viewModel.setFrame(Frame);
                viewModel.setNavigationCacheMode(NavigationCacheMode);
                viewModel.setFrameworkElement(lblReportType);

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZReport.OnNavigatedTo: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Nastaví tooltip s popisom formátu dátumu pre pole "txtInputDate"
        /// </summary>
        private void SetTooltipText()
        {
            try
            {
                TextBlock msg = new TextBlock()
                {
                    Text = "Zadajte dátum vo formáte dd.MM.rrrr, v prípade zadania len deň, je použitý aktuálny mesiac a rok, tak isto je možné zadať len deň a mesiac",
                    FontSize = 18,
                    TextWrapping = TextWrapping.Wrap,
                };
                ToolTipService.SetToolTip(txtInputDate, msg);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZReport.SetTooltipText: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Metóda na ovládanie TabOrder stlačením Enter na niektorých UIElement prvkoch na "moje" ovládanie TabOrder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moveNextOnEnterPressed(object sender, KeyRoutedEventArgs e)
        {
            try
            {
                if (e.Key == Windows.System.VirtualKey.Enter)
                {
                    // The search is rooted at the window content, so Enter can move focus to
                    // elements outside gvMain.
                    FindNextElementOptions findNextElementOptions = new FindNextElementOptions
                    {
                        SearchRoot = gvMain.XamlRoot.Content,
                    };
                    FocusManager.TryMoveFocus(FocusNavigationDirection.Next, findNextElementOptions);
                    // After the date box, two more moves skip the report-date calendar picker,
                    // three moves in total.
                    if (sender.GetType() == typeof(TextBox) && ((TextBox)sender).Name == "txtInputDate")
                    {
                        // pretože sa používa ešte jeden prvok so zadávaním dátumu - dtpReportDate CalendarDatePicker
                        FocusManager.TryMoveFocus(FocusNavigationDirection.Next, findNextElementOptions);
                        FocusManager.TryMoveFocus(FocusNavigationDirection.Next, findNextElementOptions);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log tag names CreatePigCRHZReport rather than this page; searches in the log
                // must use that text.
                LogMessage.Instance.SaveLogMessage("Error", "CreatePigCRHZReport.moveNextOnEnterPressed: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Metóda je zavolaná pred kopírovaním riadka do schránky. Deklarované je v CreateKyCRHZReport.xaml
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createdGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // Kopíruje do schránky len aktuálny stĺpec
            // z https://stackoverflow.com/questions/3265112/datagrid-copy-paste-only-few-columns-from-cell-selected
            // a https://stackoverflow.com/questions/15575155/how-to-stop-columns-from-copying-to-the-clipboard

            DataGridClipboardCellContent data = e.ClipboardRowContent[createdGrid.CurrentColumn.DisplayIndex];
            // The row content is reduced to the current column's cell, so copying a row puts a
            // single cell in the clipboard.
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(data);
        }
        /// <summary>
        /// Spustá metódu pri načítaní riadku datagridu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createdGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Nevyhnutné pre zmenu farby podľa obsahu pre konkrétny riadok
            PigRegisterDetail detail = e.Row.DataContext as PigRegisterDetail;
            // The cast yields null when the row context is not a PigRegisterDetail, and the member
            // access then throws.
            if (string.IsNullOrEmpty(detail.moveCode))
            {                
                // Rows are recycled, so each row gets its colour set every time: red when there is
                // no movement code, black otherwise, which keeps a reused row from showing the
                // previous colour.
                e.Row.Foreground = new SolidColorBrush { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                return;
            }
            e.Row.Foreground = new SolidColorBrush { Color = Windows.UI.Color.FromArgb(255, 0, 0, 0) };
        }
        /// <summary>
        /// Pri získaní fokusu označí celý text v poli
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInputDate_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox _sender = sender as TextBox;
            if (_sender != null)
            {
                _sender.SelectAll();
            }
        }
    }
}
