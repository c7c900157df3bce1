/*
 * Code-behind for a page that filters a list of movement records and can open a report: it creates
 * the view model, makes it the page's data context and passes date and search-text changes on to
 * it. Page_Loaded calls Initialize on that same instance once the page is shown. The grid's copy
 * handler replaces each copied row with one sanitized cell. The clear button resets both the
 * controls and the view model's filter.
 */
using System.Linq;
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using winreg.Helpers.DAO;
using winreg.Helpers;
using winreg.Model;
using winreg.Services;
using winreg.Helpers.Converters;

namespace winreg.Pages.Goats
{
    public sealed partial class CRHZPohyby : Page
    {
        /// <summary>
        /// Created with the page and set as DataContext in the constructor, so XAML bindings
        /// resolve against this same instance.
        /// </summary>
        public ViewModel.Goats.IndRegisterViewModel ViewModel { get; } = new ViewModel.Goats.IndRegisterViewModel();

        public CRHZPohyby()
        {
            InitializeComponent();
            DataContext = ViewModel;
            // The print button is enabled only when more than 10 licence days remain, so exactly
            // 10 days leaves it disabled.
            btnPrint.IsEnabled = AppDataDAO.Instance.licenceValidDays > 10;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.Initialize();
        }

        private void typPohybuCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void txtState_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {

        }

        private void txtFarmCode_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {

        }

        private void SearchBoxUsneCislo_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            // Runs on every text change, so clearing the box writes an empty string to UsneCislo.
            ViewModel.UsneCislo = SearchBoxUsneCislo.Text;
        }

        private void pohybyCRHZDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
           
        }

        private void dtpStart_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            var newDate = args.NewDate;

            // A cleared picker clears the view model's date too.
            if (newDate.HasValue)
            {
                // LocalDateTime turns the picker's DateTimeOffset into a local DateTime for the
                // view model.
                ViewModel.SelectedStartDate = newDate.Value.LocalDateTime;
            }
            else
            {
                ViewModel.SelectedStartDate = null;
            }
        }

        private void dtpEnd_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            var newDate = args.NewDate;

            if (newDate.HasValue)
            {
                // Same conversion as the start date: a local DateTime, or null when the picker is
                // cleared.
                ViewModel.SelectedEndDate = newDate.Value.LocalDateTime;
            }
            else
            {
                ViewModel.SelectedEndDate = null;
            }
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            var grid = sender as DataGrid;
            // If the sender is not a DataGrid or no column is current, the row's default clipboard
            // content is left unchanged.
            if (grid == null) return;

            var currentColumn = grid.CurrentColumn;
            if (currentColumn == null) return;

            var cellContent = e.ClipboardRowContent.FirstOrDefault(x => x.Column == currentColumn);
            var cleanText = Utils.SanitizeClipboardText(cellContent.Content?.ToString());

            // The whole row is replaced by this one cell, so a copy gives only the current
            // column's value, passed through Utils.SanitizeClipboardText.
            var newCell = new DataGridClipboardCellContent(cellContent.Item, cellContent.Column, cleanText);
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(newCell);
        }

        private async void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The info dialog is awaited first, so navigation waits until the user closes it, and
            // it appears whatever the licence state.
            await ModalView.MessageDialogAsync(this.btnPrint, "Info", "Pred tlačou individuálneho registra pre kontrolu je potrebne inicializovať individuálny register.");
            if (AppDataDAO.Instance.licenceValidDays >= 10)
            {
                var indRegisterModel = ViewModel.GetIndRegister();
                // The register is turned into a list and handed to the report page as its
                // navigation parameter; that page's type is looked up by name at runtime.
                var indRegisterList = indRegisterModel.ToList();
                Frame.Navigate(Type.GetType("winreg.Reports.IndividualnyRegister.ContainerIndividualnyRegisterOv"), indRegisterList);
            }
        }

        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // Setting the pickers to null raises DateChanged with no value, which clears the view
            // model's dates; clearFilter below resets them as well.
            dtpStart.Date = null;
            dtpEnd.Date = null;
            typyPohybovCb.SelectedValue = null;
            typPohybuCb.SelectedValue = null;
            // Emptying SearchBoxUsneCislo also raises its TextChanged handler, which sets
            // UsneCislo to an empty string.
            txtFarmCode.Text = txtState.Text = SearchBoxUsneCislo.Text = "";
            ViewModel.clearFilter();
        }
    }
}
