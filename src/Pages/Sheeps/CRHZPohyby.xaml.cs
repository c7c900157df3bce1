/*
 * Code-behind for a WinUI page whose controls feed filter values into an IndRegisterViewModel,
 * which the constructor makes the page's DataContext. Loading the page calls Initialize on the
 * view model. The date pickers and the search box copy their values into the view model as they
 * change, and the clear button resets both the controls and the view model's filter. Rows copied
 * from the data grid are reduced to the current column's cell, passed through
 * Utils.SanitizeClipboardText. Printing shows an info dialog, then navigates to a report page with
 * the view model's register list.
 */
using System;
using System.Linq;
using Windows.Graphics;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using CommunityToolkit.WinUI.UI.Controls;
using WinRT;
using winreg.ViewModel.Sheeps;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Services;

namespace winreg.Pages.Sheeps;

public sealed partial class CRHZPohyby : Page
{
    public IndRegisterViewModel ViewModel { get; } = new IndRegisterViewModel();

    public CRHZPohyby()
    {
        this.InitializeComponent();
        DataContext = this.ViewModel;
        // The print button starts enabled only when more than 10 licence days remain, so with
        // exactly 10 it stays disabled.
        btnPrint.IsEnabled = AppDataDAO.Instance.licenceValidDays > 10;
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
       this.ViewModel.Initialize();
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
        // Text is read on every change, so the view model holds whatever is typed, including an
        // empty string once the box is cleared.
        ViewModel.UsneCislo = SearchBoxUsneCislo.Text;
    }

    private void pohybyCRHZDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
    {
    }

    private void dtpStart_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
    {
        // A cleared picker clears the view model's date too.
        if (args.NewDate.HasValue)
        {
            // LocalDateTime turns the picked DateTimeOffset into a local DateTime for the view
            // model.
            ViewModel.SelectedStartDate = args.NewDate.Value.LocalDateTime;
        }
        else
        {
            ViewModel.SelectedStartDate = null;
        }
    }

    private void dtpEnd_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
    {
        if (args.NewDate.HasValue)
        {
            ViewModel.SelectedEndDate = args.NewDate.Value.LocalDateTime;
        }
        else
        {
            ViewModel.SelectedEndDate = null;
        }
    }

    private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
    {
        // get the dataGrid that has been copied from
        DataGrid dataGrid = sender as DataGrid;
        if (dataGrid == null)
            return;

        // get the column that has been copied
        DataGridColumn column = dataGrid.CurrentColumn;

        if (column == null)
            return;

        // replace the clipboard content that belongs to the current column with escaped text
        DataGridClipboardCellContent clipboardCelleContent = e.ClipboardRowContent.FirstOrDefault(x => x.Column == column);
        string escapedClipboardText = Utils.SanitizeClipboardText(clipboardCelleContent.Content?.ToString());
        DataGridClipboardCellContent replacement = new DataGridClipboardCellContent(clipboardCelleContent.Item, clipboardCelleContent.Column, escapedClipboardText);

        //Replace the clipboardcontent
        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(replacement);
    }

    private async void btnPrint_Click(object sender, RoutedEventArgs e)
    {

            // The dialog is awaited before the licence check, so it appears on every click even
            // when no navigation follows.
            await ModalView.MessageDialogAsync(btnPrint, "Info", "Pred tlačou individuálneho registra pre kontrolu je potrebne inicializovať individuálny register.");

        if (AppDataDAO.Instance.licenceValidDays >= 10)
        {
            var indRegisterList = ViewModel.GetIndRegister();

            // The report page type is resolved by name at run time, and the register entries go to
            // Frame.Navigate as a List parameter.
            Frame.Navigate(Type.GetType("winreg.Reports.IndividualnyRegister.ContainerIndividualnyRegisterOv"), indRegisterList.ToList());
        }
    }


    private void btnClearFilter_Click(object sender, RoutedEventArgs e)
    {
        dtpStart.Date = null;
        dtpEnd.Date = null;
        typyPohybovCb.SelectedValue = null;
        typPohybuCb.SelectedValue = null;
        txtFarmCode.Text = txtState.Text = SearchBoxUsneCislo.Text = "";
        // Runs after the pickers, combo boxes and text boxes have been reset above.
        ViewModel.clearFilter();
    }
}
