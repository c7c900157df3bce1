#pragma warning disable CS1591
#pragma warning disable CS0105
#pragma warning disable CS0108
#pragma warning disable CS1573
#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS8981
#pragma warning disable CS1998

namespace winreg.Pages
{
    [global::WinRT.WinRTRuntimeClassNameAttribute("Microsoft.UI.Xaml.IUIElementOverrides")]
    [global::WinRT.WinRTExposedTypeAttribute(typeof(global::WinRT.winregVtableClasses.winreg_Pages_Pigs_FarmPigsPageDifferencesWinRTTypeDetails))]
    public sealed partial class CreateOvCRHZReport : 
        global::Microsoft.UI.Xaml.Controls.Page, 
        global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2503")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Connect(int connectionId, object target)
        {
            switch(connectionId)
            {
            case 2:
                this.DateTimeConverter = (global::winreg.Helpers.Converters.TimeConverter)target;
                break;
            case 3:
                this.DateConverter = (global::winreg.Helpers.Converters.DateFormatConverter)target;
                break;
            case 4:
                this.gvMain = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 5:
                this.progressRingElement = (global::Microsoft.UI.Xaml.Controls.Border)target;
                break;
            case 6:
                this.progressRingSync = (global::Microsoft.UI.Xaml.Controls.ProgressRing)target;
                break;
            case 7:
                this.statusText = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 8:
                this.messageContainer = (global::Microsoft.UI.Xaml.Controls.Border)target;
                break;
            case 9:
                this.content = (global::Microsoft.UI.Xaml.Controls.ContentControl)target;
                break;
            case 10:
                this.gvInputsType = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 11:
                this.gvInputsMoveRange = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 12:
                this.gvInputsAnimal = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 13:
                this.gvInputsMatka = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 14:
                this.gvInputsOtec = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 15:
                this.gvInputs = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 16:
                this.gvInputsZameranie = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 17:
                this.gvInputsFarm = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 18:
                this.gvInputsDatUhyn = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 19:
                this.gvInputsDatNarod = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 20:
                this.gvInputsState = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 21:
                this.gvInputsExportFarm = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 22:
                this.gvInputsBrokerFarm = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 23:
                this.gvInputsDonor = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 24:
                this.gvInportExcel = (global::Microsoft.UI.Xaml.Controls.Grid)target;
                break;
            case 27:
                this.createdGrid = (global::CommunityToolkit.WinUI.UI.Controls.DataGrid)target;
                ((global::CommunityToolkit.WinUI.UI.Controls.DataGrid)this.createdGrid).CopyingRowClipboardContent += this.createdGrid_CopyingRowClipboardContent;
                break;
            case 28:
                this.DataGridABPair = (global::CommunityToolkit.WinUI.UI.Controls.DataGrid)target;
                break;
            case 29:
                this.revertGrid = (global::CommunityToolkit.WinUI.UI.Controls.DataGrid)target;
                break;
            case 31:
                this.btnSave = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 32:
                this.btnSubmit = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 33:
                this.btnClose = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 34:
                this.btnClear = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 35:
                this.lstReports = (global::Microsoft.UI.Xaml.Controls.ComboBox)target;
                break;
            case 36:
                this.DownloadTemplate = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 37:
                this.PickSingleFileButton = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 38:
                this.lblDonor = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 39:
                this.txtDonorka = (global::Microsoft.UI.Xaml.Controls.TextBox)target;
                break;
            case 40:
                this.lblBrokerFarm = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 41:
                this.txtBrokerFarm = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtBrokerFarm).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 42:
                this.lblBrokerFarmName = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 43:
                this.lblExportFarm = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 44:
                this.txtExportFarm = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtExportFarm).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 45:
                this.lblExportFarmName = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 46:
                this.lblStateId = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 47:
                this.lstStateId = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.lstStateId).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 48:
                this.lblDatNarod = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 49:
                this.dtpDatNarod = (global::Microsoft.UI.Xaml.Controls.CalendarDatePicker)target;
                break;
            case 50:
                this.lblDatUhynu = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 51:
                this.dtpDatUhynu = (global::Microsoft.UI.Xaml.Controls.CalendarDatePicker)target;
                break;
            case 52:
                this.lblFarmId = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 53:
                this.lblFarmName = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 54:
                this.txtFarmId = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtFarmId).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 56:
                this.lblZameranie = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 57:
                this.txtZameranie = (global::Microsoft.UI.Xaml.Controls.ComboBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtZameranie).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 58:
                this.gvrow1 = (global::Microsoft.UI.Xaml.Controls.RowDefinition)target;
                break;
            case 59:
                this.gvrow2 = (global::Microsoft.UI.Xaml.Controls.RowDefinition)target;
                break;
            case 60:
                this.gvrow3 = (global::Microsoft.UI.Xaml.Controls.RowDefinition)target;
                break;
            case 61:
                this.gvrow4 = (global::Microsoft.UI.Xaml.Controls.RowDefinition)target;
                break;
            case 62:
                this.gvrow5 = (global::Microsoft.UI.Xaml.Controls.RowDefinition)target;
                break;
            case 63:
                this.gvrow6 = (global::Microsoft.UI.Xaml.Controls.RowDefinition)target;
                break;
            case 64:
                this.lblRace1 = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 65:
                this.stpRace1 = (global::Microsoft.UI.Xaml.Controls.StackPanel)target;
                break;
            case 66:
                this.lblRace2 = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 67:
                this.stpRace2 = (global::Microsoft.UI.Xaml.Controls.StackPanel)target;
                break;
            case 68:
                this.lblRace3 = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 69:
                this.stpRace3 = (global::Microsoft.UI.Xaml.Controls.StackPanel)target;
                break;
            case 70:
                this.lblRace4 = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 71:
                this.stpRace4 = (global::Microsoft.UI.Xaml.Controls.StackPanel)target;
                break;
            case 72:
                this.lblKrv = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 73:
                this.txtKrv = (global::Microsoft.UI.Xaml.Controls.ComboBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtKrv).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 74:
                this.keepRaceOnSave = (global::Microsoft.UI.Xaml.Controls.StackPanel)target;
                break;
            case 75:
                this.lblKeepRaceOnSave = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 76:
                this.lstKeepRaceOnSave = (global::Microsoft.UI.Xaml.Controls.CheckBox)target;
                break;
            case 77:
                this.lstRace4 = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.lstRace4).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 78:
                this.btnRemoveRace4 = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 79:
                this.lstRace3 = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.lstRace3).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 80:
                this.btnRemoveRace3 = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 81:
                this.lstRace2 = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.lstRace2).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 82:
                this.btnRemoveRace2 = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 83:
                this.lstRace1 = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.lstRace1).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 84:
                this.btnRemoveRace1 = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 85:
                this.lblOtec = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 86:
                this.lblOtecName = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 87:
                this.txtOtec = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtOtec).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 88:
                this.lblMotherCode = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 89:
                this.txtMotherCode = (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtMotherCode).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 90:
                this.lblAnimalCode = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 91:
                this.txtAnimalCode = (global::Microsoft.UI.Xaml.Controls.TextBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtAnimalCode).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 92:
                this.lblAnimalCodeFrom = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 93:
                this.txtAnimalCodeFrom = (global::Microsoft.UI.Xaml.Controls.TextBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtAnimalCodeFrom).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 94:
                this.lblAnimalCodeTo = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 95:
                this.txtAnimalCodeTo = (global::Microsoft.UI.Xaml.Controls.TextBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtAnimalCodeTo).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 96:
                this.lblReportDate = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 98:
                this.lblReportType = (global::Microsoft.UI.Xaml.Controls.TextBlock)target;
                break;
            case 99:
                this.lstReportType = (global::Microsoft.UI.Xaml.Controls.ComboBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.lstReportType).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 100:
                this.txtInputDate = (global::Microsoft.UI.Xaml.Controls.TextBox)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtInputDate).KeyUp += this.moveNextOnEnterPressed;
                ((global::Microsoft.UI.Xaml.UIElement)this.txtInputDate).GotFocus += this.txtInputDate_GotFocus;
                break;
            case 101:
                this.dtpReportDate = (global::Microsoft.UI.Xaml.Controls.CalendarDatePicker)target;
                ((global::Microsoft.UI.Xaml.UIElement)this.dtpReportDate).KeyUp += this.moveNextOnEnterPressed;
                break;
            case 102:
                this.btnTmp = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 103:
                this.btnCloseMessage = (global::Microsoft.UI.Xaml.Controls.Button)target;
                break;
            case 104:
                this.txtMessage = (global::Microsoft.UI.Xaml.Documents.Paragraph)target;
                break;
            default:
                break;
            }
            this._contentLoaded = true;
        }

        /// <summary>
        /// GetBindingConnector(int connectionId, object target)
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2503")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
        {
            global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
            
            if(connectionId == 1)
            {
                global::Microsoft.UI.Xaml.Controls.Page element1 = (global::Microsoft.UI.Xaml.Controls.Page)target;
                CreateOvCRHZReport_obj1_Bindings bindings = new CreateOvCRHZReport_obj1_Bindings();
                returnValue = bindings;
                bindings.SetDataRoot(this);
                bindings.SetConverterLookupRoot(this);
                this.Bindings = bindings;
                element1.Loading += bindings.Loading;
            }
            return returnValue;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2503")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static class XamlBindingSetters
        {
            public static void Set_Microsoft_UI_Xaml_UIElement_Visibility(global::Microsoft.UI.Xaml.UIElement obj, global::Microsoft.UI.Xaml.Visibility value)
            {
                obj.Visibility = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_Border_Background(global::Microsoft.UI.Xaml.Controls.Border obj, global::Microsoft.UI.Xaml.Media.Brush value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), targetNullValue);
                }
                obj.Background = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(global::Microsoft.UI.Xaml.Controls.Control obj, bool value)
            {
                obj.IsEnabled = value;
            }

            public static void Set_CommunityToolkit_WinUI_UI_Controls_DataGrid_ItemsSource(global::CommunityToolkit.WinUI.UI.Controls.DataGrid obj, global::System.Collections.IEnumerable value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::System.Collections.IEnumerable)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Collections.IEnumerable), targetNullValue);
                }
                obj.ItemsSource = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase obj, global::System.Windows.Input.ICommand value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::System.Windows.Input.ICommand)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Windows.Input.ICommand), targetNullValue);
                }
                obj.Command = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(global::Microsoft.UI.Xaml.Controls.ContentControl obj, object value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (object)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(object), targetNullValue);
                }
                obj.Content = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(global::Microsoft.UI.Xaml.Controls.ItemsControl obj, object value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (object)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(object), targetNullValue);
                }
                obj.ItemsSource = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(global::Microsoft.UI.Xaml.Controls.Primitives.Selector obj, object value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (object)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(object), targetNullValue);
                }
                obj.SelectedItem = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(global::Microsoft.UI.Xaml.Controls.TextBlock obj, global::Microsoft.UI.Xaml.Media.Brush value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), targetNullValue);
                }
                obj.Foreground = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(global::Microsoft.UI.Xaml.Controls.AutoSuggestBox obj, string value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Text = value ?? global::System.String.Empty;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_Date(global::Microsoft.UI.Xaml.Controls.CalendarDatePicker obj, global::System.DateTimeOffset? value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::System.DateTimeOffset)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.DateTimeOffset), targetNullValue);
                }
                obj.Date = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(global::Microsoft.UI.Xaml.Controls.TextBlock obj, string value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Text = value ?? global::System.String.Empty;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, bool? value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (bool)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(bool), targetNullValue);
                }
                obj.IsChecked = value;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_TextBox_Text(global::Microsoft.UI.Xaml.Controls.TextBox obj, string value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Text = value ?? global::System.String.Empty;
            }

            public static void Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_IsCalendarOpen(global::Microsoft.UI.Xaml.Controls.CalendarDatePicker obj, bool value)
            {
                obj.IsCalendarOpen = value;
            }

            public static void Set_Microsoft_UI_Xaml_Documents_Run_Text(global::Microsoft.UI.Xaml.Documents.Run obj, string value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Text = value ?? global::System.String.Empty;
            }
        };
    }
}
