/*
 * Looks up farms by code or name through ApiHelper and shows the results in a data grid. The
 * submit handler shows a progress ring, runs the lookup, maps the response into view models for
 * the grid, then hides the ring. A key handler sends Enter, Escape and Tab in either text box to a
 * search or a focus change. A copy handler trims copied rows to the current column, and a row
 * button syncs one farm by its code.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.DAO;
using ApiModel = winreg.Helpers.ApiModel;
using winreg.ViewModel;

namespace winreg.Pages
{
  public sealed partial class OtherFarmsPage : Page
  {
    public OtherFarmsPage()
    {
      this.InitializeComponent();
      // In offline mode the search box contents cannot be edited and the button is off.
      if (AppDataDAO.Instance.offlineMode)
      {
        btnSubmit.IsEnabled = false;
        txtFarmName.IsReadOnly = true;
        txtFarmId.IsReadOnly = true;
      }
    }


    private void btnSubmit_Click(object sender, RoutedEventArgs e)
    {
      prLoading.IsIndeterminate = true;
      prLoading.IsActive = true;
      prLoading.Visibility = Visibility.Visible;
      ApiHelper apiHelper = new ApiHelper();
      OtherFarmsViewModel model = new OtherFarmsViewModel();
      ApiModel.OtherFarms otherFarms = null;
      // The code field wins: if both fields are filled, the name is ignored, and if both are
      // empty, otherFarms stays null and the grid is hidden.
      if (!string.IsNullOrEmpty(txtFarmId.Text))
      {
        otherFarms = apiHelper.GetOtherFarmsByCode(txtFarmId.Text);
      } else if (!string.IsNullOrEmpty(txtFarmName.Text))
      {
        otherFarms = apiHelper.GetOtherFarmsByName(txtFarmName.Text);
      }
      // A null response or null data clears old results instead of leaving them on screen.
      if(otherFarms != null && otherFarms.data != null)
      {
        dataGrid.ItemsSource = model.toViewModelList(otherFarms);
        dataGrid.Visibility = Visibility.Visible;
      }else
      {
        dataGrid.ItemsSource = null;
        dataGrid.Visibility = Visibility.Collapsed;
      }
      prLoading.IsActive = false;
      prLoading.Visibility = Visibility.Collapsed;
      prLoading.IsIndeterminate = false;
    }

    private void txt_KeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
    {
      if (e.Key == Windows.System.VirtualKey.Enter)
      {
        // Enter runs the same search as the button.
        btnSubmit_Click(sender, new RoutedEventArgs());
      } else if (e.Key == Windows.System.VirtualKey.Escape)
      {
        // Escape clears only the box that sent the key, then searches again with the other field.
        if ((sender as TextBox).Name == "txtFarmName")
        {
          txtFarmName.Text = "";
        } else if ((sender as TextBox).Name == "txtFarmId")
        {
          txtFarmId.Text = "";
        }
        btnSubmit_Click(sender, new RoutedEventArgs());
      } else if (e.Key == Windows.System.VirtualKey.Tab)
      {
        // Tab swaps focus between the two boxes by name.
        if ((sender as TextBox).Name == "txtFarmName")
        {
          txtFarmId.Focus(Microsoft.UI.Xaml.FocusState.Programmatic);
          this.TabIndex = 2;
        } else if ((sender as TextBox).Name == "txtFarmId")
        {
          txtFarmName.Focus(Microsoft.UI.Xaml.FocusState.Programmatic);
          this.TabIndex = 1;
        }
      }
    }

    private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
    {
      DataGridColumn selectedColumn = dataGrid.CurrentColumn;

      // First throws if no copied cell belongs to the current column.
      var clipboardCellContent = e.ClipboardRowContent.Where(item => item.Column == selectedColumn).First();
      e.ClipboardRowContent.Clear();
      e.ClipboardRowContent.Add(clipboardCellContent);
    }

    private void btnVlozit_Click(object sender, RoutedEventArgs e)
    {
      // The farm code comes from the clicked button's CommandParameter.
      string farmCode = (e.OriginalSource as Button).CommandParameter.ToString();
      ApiHelper apiHelper = new ApiHelper();
      ApiModel.OtherFarms otherFarms = apiHelper.GetOtherFarmsByCode(farmCode);
      SyncHelper syncHelper = new SyncHelper();
      syncHelper.SyncFarmWithCode(farmCode, apiHelper);

    }
  }
}
