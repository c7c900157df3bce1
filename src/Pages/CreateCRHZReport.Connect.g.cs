using CommunityToolkit.WinUI.UI.Controls;
using CommunityToolkit.WinUI.UI.Controls.Primitives;
using ExcelDataReader;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using MySql.Data.MySqlClient;
using WinRT;
using winreg.Helpers.Converters;
using winreg.Model.Crhz;
using winreg.Service;
using Page = Microsoft.UI.Xaml.Controls.Page;


namespace winreg.Pages;

public sealed partial class CreateCRHZReport : Page, Microsoft.UI.Xaml.Markup.IComponentConnector
{
    /// <summary>
    /// Called once per named element or event hook in the page markup, with connectionId telling
    /// which one target is. Each case stores the object in its field and, where the page handles
    /// its events, attaches those handlers here. An id with no case, including 1, 9 and 10, is
    /// ignored: nothing is stored or wired for it.
    /// </summary>
    public void Connect(int connectionId, object target)
    {
        // The ids must match the ones assigned in the markup. If the markup is reordered or an
        // element is added, the numbers can shift. A case left on an old id then casts the wrong
        // object, or leaves a field null that the handlers read later.
        switch (connectionId)
        {
            case 2:
                // target.As<T>() is the WinRT cast. It throws if the element is not of type T, so
                // a markup element whose control type changes needs its case changed too.
                DateConverter = target.As<DateFormatConverter>();
                break;
            case 3:
                SucDaiToAnoNie = target.As<StringToAnoNie>();
                break;
            case 4:
                gvMain = target.As<Grid>();
                break;
            case 5:
                progressRingElement = target.As<Border>();
                break;
            case 6:
                progressRingSync = target.As<ProgressRing>();
                break;
            case 7:
                statusText = target.As<TextBlock>();
                break;
            case 8:
                lblEditInfo = target.As<TextBlock>();
                break;
            case 11:
                createdGrid = target.As<DataGrid>();
                // Both grids have their clipboard copy intercepted, so a copied row holds whatever
                // the page's handler produces rather than the default cell text.
                createdGrid.CopyingRowClipboardContent += createdGrid_CopyingRowClipboardContent;
                createdGrid.DoubleTapped += createdGrid_DoubleTapped;
                break;
            case 12:
                DataGridABPair = target.As<DataGrid>();
                // Only the pair grid loads row details through this handler. The created and
                // revert grids get no details hook here.
                DataGridABPair.LoadingRowDetails += DataGrid_LoadingRowDetails;
                DataGridABPair.CopyingRowClipboardContent += DataGridABPair_CopyingRowClipboardContent;
                break;
            case 13:
                revertGrid = target.As<DataGrid>();
                break;
            case 14:
                // The accelerator and the delete button both lead to deleting the selected item.
                // They are kept in locals because nothing else in this method refers to them
                // again.
                var delAccelerator = target.As<KeyboardAccelerator>();
                delAccelerator.Invoked += DeleteKeyboardAccelerator_Invoked;
                break;
            case 15:
                var btnDeleteItem = target.As<Button>();
                btnDeleteItem.Click += this.btnDelete_Click;
                break;
            case 16:
                lblPrevGrid = target.As<TextBlock>();
                break;
            case 17:
                prevGrid = target.As<DataGrid>();
                break;
            case 18:
                gvInputsType = target.As<Grid>();
                break;
            case 19:
                gvInputsAnimal = target.As<Grid>();
                break;
            case 20:
                gvInputsColor = target.As<Grid>();
                break;
            case 21:
                gvInputsMatka = target.As<Grid>();
                break;
            case 22:
                gvInputsOtec = target.As<Grid>();
                break;
            case 23:
                gvInputs = target.As<Grid>();
                break;
            case 24:
                panelSucklerDairy = target.As<StackPanel>();
                break;
            case 25:
                gvInputsFarm = target.As<Grid>();
                break;
            case 26:
                gvInputsDatUhyn = target.As<Grid>();
                break;
            case 27:
                gvInputsDatNarod = target.As<Grid>();
                break;
            case 28:
                gvInputsState = target.As<Grid>();
                break;
            case 29:
                gvInputsExportFarm = target.As<Grid>();
                break;
            case 30:
                gvInputsBrokerFarm = target.As<Grid>();
                break;
            case 31:
                gvInputsDonor = target.As<Grid>();
                break;
            case 32:
                gvInportExcel = target.As<Grid>();
                break;
            case 33:
                btnSave = target.As<Button>();
                btnSave.Click += this.btnSave_Click;
                break;
            case 34:
                btnSubmit = target.As<Button>();
                btnSubmit.Click += this.btnSubmit_Click;
                break;
            case 35:
                btnClose = target.As<Button>();
                btnClose.Click += this.btnClose_Click;
                break;
            case 36:
                btnClear = target.As<Button>();
                btnClear.Click += this.btnClear_Click;
                break;
            case 37:
                lstReports = target.As<ComboBox>();
                lstReports.SelectionChanged += this.lstReports_SelectionChanged;
                break;
            case 38:
                btnPrint = target.As<Button>();
                btnPrint.Click += this.btnPrint_Click;
                break;
            case 39:
                lblPrint = target.As<TextBlock>();
                break;
            case 40:
                DownloadTemplate = target.As<Button>();
                DownloadTemplate.Click += this.DownloadTemplate_Click;
                break;
            case 41:
                PickSingleFileButton = target.As<Button>();
                PickSingleFileButton.Click += this.PickSingleFileButton_Click;
                break;
            case 42:
                lblDonor = target.As<TextBlock>();
                break;
            case 43:
                txtDonorka = target.As<TextBox>();
                // Most input fields share lstReportType_KeyUp, so one handler deals with key
                // presses across the whole form, whatever the control type. Any control added to
                // the form that should join that keyboard flow needs this same subscription.
                txtDonorka.KeyUp += this.lstReportType_KeyUp;
                break;
            case 44:
                lblBrokerFarm = target.As<TextBlock>();
                break;
            case 45:
                txtBrokerFarm = target.As<AutoSuggestBox>();
                // The farm, export farm, broker farm and state boxes each have their own
                // TextChanged handler for suggestions. Their KeyUp still goes to the shared
                // handler.
                txtBrokerFarm.TextChanged += this.txtBrokerFarm_TextChanged;
                txtBrokerFarm.KeyUp += this.lstReportType_KeyUp;
                break;
            case 46:
                lblBrokerFarmName = target.As<TextBlock>();
                break;
            case 47:
                lblExportFarm = target.As<TextBlock>();
                break;
            case 48:
                txtExportFarm = target.As<AutoSuggestBox>();
                txtExportFarm.TextChanged += this.txtExportFarm_TextChanged;
                txtExportFarm.KeyUp += this.lstReportType_KeyUp;
                break;
            case 49:
                lblExportFarmName = target.As<TextBlock>();
                break;
            case 50:
                lblStateId = target.As<TextBlock>();
                break;
            case 51:
                lstStateId = target.As<AutoSuggestBox>();
                lstStateId.TextChanged += this.StateBox_TextChanged;
                lstStateId.KeyUp += this.lstReportType_KeyUp;
                break;
            case 52:
                lblDatNarod = target.As<TextBlock>();
                break;
            case 53:
                dtpDatNarod = target.As<CalendarDatePicker>();
                dtpDatNarod.KeyUp += this.lstReportType_KeyUp;
                break;
            case 54:
                lblDatUhynu = target.As<TextBlock>();
                break;
            case 55:
                dtpDatUhynu = target.As<CalendarDatePicker>();
                dtpDatUhynu.KeyUp += this.lstReportType_KeyUp;
                break;
            case 56:
                lblFarmId = target.As<TextBlock>();
                break;
            case 57:
                lblFarmName = target.As<TextBlock>();
                break;
            case 58:
                txtFarmId = target.As<TextBox>();
                txtFarmId.TextChanged += this.txtFarmId_TextChanged;
                // The farm id box is checked on LosingFocus, not LostFocus. LosingFocus fires
                // before focus actually moves, so the handler runs while focus can still be kept
                // on this box.
                txtFarmId.LosingFocus += this.txtFarmId_LosingFocus;
                txtFarmId.KeyUp += this.lstReportType_KeyUp;
                break;
            case 59:
                var btnFarmAdvancedSearch = target.As<Button>();
                btnFarmAdvancedSearch.Click += this.Button_Click_SelectFarm;
                break;
            case 60:
                lblSucklerCow = target.As<TextBlock>();
                break;
            case 61:
                lstSucklerCow = target.As<CheckBox>();
                lstSucklerCow.KeyUp += this.lstReportType_KeyUp;
                // Each of the three keep and type checkboxes has both a Checked and an Unchecked
                // handler. Changing the state in either direction reaches page code, including
                // when the state is set from code.
                lstSucklerCow.Checked += this.lstSucklerCow_Checked;
                lstSucklerCow.Unchecked += this.lstSucklerCow_Unchecked;
                break;
            case 62:
                lblDairyCow = target.As<TextBlock>();
                break;
            case 63:
                lstDairyCow = target.As<CheckBox>();
                lstDairyCow.KeyUp += this.lstReportType_KeyUp;
                lstDairyCow.Checked += this.lstDairyCow_Checked;
                lstDairyCow.Unchecked += this.lstDairyCow_Unchecked;
                break;
            case 64:
                // The five row definitions are kept so their sizes can be changed at run time.
                // They get no handlers.
                gvrow1 = target.As<RowDefinition>();
                break;
            case 65:
                gvrow2 = target.As<RowDefinition>();
                break;
            case 66:
                gvrow3 = target.As<RowDefinition>();
                break;
            case 67:
                gvrow4 = target.As<RowDefinition>();
                break;
            case 68:
                gvrow5 = target.As<RowDefinition>();
                break;
            case 69:
                lblRace1 = target.As<TextBlock>();
                break;
            case 70:
                stpRace1 = target.As<StackPanel>();
                break;
            case 71:
                lblRace2 = target.As<TextBlock>();
                break;
            case 72:
                stpRace2 = target.As<StackPanel>();
                break;
            case 73:
                lblRace3 = target.As<TextBlock>();
                break;
            case 74:
                stpRace3 = target.As<StackPanel>();
                break;
            case 75:
                lblRace4 = target.As<TextBlock>();
                break;
            case 76:
                stpRace4 = target.As<StackPanel>();
                break;
            case 77:
                keepRaceOnSave = target.As<StackPanel>();
                break;
            case 78:
                lblKeepRaceOnSave = target.As<TextBlock>();
                break;
            case 79:
                lstKeepRaceOnSave = target.As<CheckBox>();
                lstKeepRaceOnSave.KeyUp += this.lstReportType_KeyUp;
                lstKeepRaceOnSave.Checked += this.lstKeepRaceOnSave_Checked;
                lstKeepRaceOnSave.Unchecked += this.lstKeepRaceOnSave_Unchecked;
                break;
            case 80:
                lstRace4 = target.As<AutoSuggestBox>();
                // The four breed boxes, lstRace1 to lstRace4, share the same five handlers, so
                // each handler works out which box fired from its sender. Wired order here runs
                // from 4 down to 1. Each handler list is attached in full for every box, so the
                // order does not change behaviour.
                lstRace4.TextChanged += this.lstRace_TextChanged;
                lstRace4.GotFocus += this.lstRace_GotFocus;
                lstRace4.KeyDown += this.lstRace_KeyDown;
                lstRace4.LostFocus += this.lstRace_LostFocus;
                lstRace4.KeyUp += this.lstReportType_KeyUp;
                break;
            case 81:
                txtBlood4 = target.As<TextBox>();
                // The four share boxes share one KeyUp handler and one LostFocus handler. These
                // are their own handlers, not the shared form KeyUp used elsewhere.
                txtBlood4.KeyUp += this.txtBlood_KeyUp;
                txtBlood4.LostFocus += this.txtBlood_LostFocus;
                break;
            case 82:
                btnRemoveRace4 = target.As<Button>();
                btnRemoveRace4.Click += this.btnRemoveRace4_Click;
                break;
            case 83:
                lstRace3 = target.As<AutoSuggestBox>();
                lstRace3.TextChanged += this.lstRace_TextChanged;
                lstRace3.GotFocus += this.lstRace_GotFocus;
                lstRace3.KeyDown += this.lstRace_KeyDown;
                lstRace3.LostFocus += this.lstRace_LostFocus;
                lstRace3.KeyUp += this.lstReportType_KeyUp;
                break;
            case 84:
                txtBlood3 = target.As<TextBox>();
                txtBlood3.KeyUp += this.txtBlood_KeyUp;
                txtBlood3.LostFocus += this.txtBlood_LostFocus;
                break;
            case 85:
                btnRemoveRace3 = target.As<Button>();
                btnRemoveRace3.Click += this.btnRemoveRace3_Click;
                break;
            case 86:
                lstRace2 = target.As<AutoSuggestBox>();
                lstRace2.TextChanged += this.lstRace_TextChanged;
                lstRace2.GotFocus += this.lstRace_GotFocus;
                lstRace2.KeyDown += this.lstRace_KeyDown;
                lstRace2.LostFocus += this.lstRace_LostFocus;
                lstRace2.KeyUp += this.lstReportType_KeyUp;
                break;
            case 87:
                txtBlood2 = target.As<TextBox>();
                txtBlood2.KeyUp += this.txtBlood_KeyUp;
                txtBlood2.LostFocus += this.txtBlood_LostFocus;
                break;
            case 88:
                btnRemoveRace2 = target.As<Button>();
                btnRemoveRace2.Click += this.btnRemoveRace2_Click;
                break;
            case 89:
                lstRace1 = target.As<AutoSuggestBox>();
                lstRace1.TextChanged += this.lstRace_TextChanged;
                lstRace1.GotFocus += this.lstRace_GotFocus;
                lstRace1.KeyDown += this.lstRace_KeyDown;
                lstRace1.LostFocus += this.lstRace_LostFocus;
                lstRace1.KeyUp += this.lstReportType_KeyUp;
                break;
            case 90:
                txtBlood1 = target.As<TextBox>();
                txtBlood1.KeyUp += this.txtBlood_KeyUp;
                txtBlood1.LostFocus += this.txtBlood_LostFocus;
                break;
            case 91:
                btnRemoveRace1 = target.As<Button>();
                btnRemoveRace1.Click += this.btnRemoveRace1_Click;
                break;
            case 92:
                lblOtec = target.As<TextBlock>();
                break;
            case 93:
                lblOtecName = target.As<TextBlock>();
                break;
            case 94:
                lblOtecInfo = target.As<TextBlock>();
                break;
            case 95:
                keepFatherOnSave = target.As<StackPanel>();
                break;
            case 96:
                lblKeepRaceFatherOnSave = target.As<TextBlock>();
                break;
            case 97:
                lstKeepFatherOnSave = target.As<CheckBox>();
                // The parentage controls use txtMotherCode_KeyUp in place of the shared form
                // handler. These are the keep-father checkbox, the father box and the mother box.
                lstKeepFatherOnSave.KeyUp += this.txtMotherCode_KeyUp;
                lstKeepFatherOnSave.Checked += this.lstKeepFatherOnSave_Checked;
                lstKeepFatherOnSave.Unchecked += this.lstKeepFatherOnSave_Unchecked;
                break;
            case 98:
                txtOtec = target.As<AutoSuggestBox>();
                txtOtec.TextChanged += this.SearchBoxBull_TextChanged;
                txtOtec.KeyUp += this.txtMotherCode_KeyUp;
                // The father box also runs a check on LosingFocus, before focus leaves it.
                txtOtec.LosingFocus += this.txtOtec_LosingFocus;
                break;
            case 99:
                btnSelectOtec = target.As<Button>();
                btnSelectOtec.Click += this.btnSelectOtec_Click;
                break;
            case 100:
                lblMotherCode = target.As<TextBlock>();
                break;
            case 101:
                txtMotherCode = target.As<AutoSuggestBox>();
                txtMotherCode.TextChanged += this.SearchBox_TextChanged;
                // The mother box is the only input that handles both GotFocus and LostFocus here.
                txtMotherCode.LostFocus += this.txtMotherCode_LostFocus;
                txtMotherCode.GotFocus += this.txtMotherCode_GotFocus;
                txtMotherCode.KeyUp += this.txtMotherCode_KeyUp;
                break;
            case 102:
                lblMotherRace = target.As<TextBlock>();
                break;
            case 103:
                lblColor = target.As<TextBlock>();
                break;
            case 104:
                lstColor = target.As<ComboBox>();
                lstColor.KeyUp += this.lstReportType_KeyUp;
                // PreviewKeyDown is attached only to the color and report-type combo boxes. It
                // fires before the combo box deals with the key itself, so the page can act on a
                // key first.
                lstColor.PreviewKeyDown += this.lstReportType_PreviewKeyDown;
                break;
            case 105:
                lblAnimalCode = target.As<TextBlock>();
                break;
            case 106:
                txtAnimalCode = target.As<TextBox>();
                txtAnimalCode.LostFocus += this.txtAnimalCode_LostFocus;
                txtAnimalCode.KeyUp += this.lstReportType_KeyUp;
                txtAnimalCode.TextChanged += this.txtAnimalCode_TextChanged;
                break;
            case 107:
                lblReportDate = target.As<TextBlock>();
                break;
            case 108:
                dtpReportDate = target.As<CalendarDatePicker>();
                dtpReportDate.KeyUp += this.lstReportType_KeyUp;
                // Changing the report date runs page code through DateChanged. The other date
                // pickers only take part in the shared KeyUp.
                dtpReportDate.DateChanged += this.dtpReportDate_DateChanged;
                break;
            case 109:
                lblReportType = target.As<TextBlock>();
                break;
            case 110:
                lstReportType = target.As<ComboBox>();
                // The report type also handles SelectionChanged.
                lstReportType.SelectionChanged += this.lstReportType_SelectionChanged;
                lstReportType.KeyUp += this.lstReportType_KeyUp;
                lstReportType.PreviewKeyDown += this.lstReportType_PreviewKeyDown;
                break;
        }
        // Set after wiring so the page records that its markup connection has run.
        _contentLoaded = true;
    }
}
