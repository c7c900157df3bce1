using DevExpress.CodeParser;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices.JavaScript;

namespace winreg.Pages;
public sealed partial class CreateOvCRHZReport : Page
{
    private partial class CreateOvCRHZReport_obj1_Bindings :
        global::Microsoft.UI.Xaml.Markup.IComponentConnector,
        CreateOvCRHZReport.ICreateOvCRHZReport_Bindings
    {
        private void Update_viewModel_ChbKeepRace(global::System.Boolean obj, int phase)
        {
            // The value is pushed on a full, unphased update, on a data change, or in phase 0.
            // Other phases leave the control as it is.
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(obj76, obj, null);
            }
        }
        private void Update_viewModel_InputsRace4Enabled(global::System.Boolean obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                // The same box also gets its text from InputRace4. Enabling and content are
                // separate view-model properties, so disabling the box leaves its text in place.
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj77, obj);
            }
        }
        private void Update_viewModel_InputRace4(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(obj77, obj, null);
            }
        }
        private void Update_viewModel_InputsRace3Enabled(global::System.Boolean obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                // This box also gets its text from InputRace3. Its enabled state is set on its
                // own.
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj79, obj);
            }
        }
        private void Update_viewModel_InputRace3(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(obj79, obj, null);
            }
        }
        private void Update_viewModel_InputsRace2Enabled(global::System.Boolean obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                // This box also gets its text from InputRace2. Its enabled state is set on its
                // own.
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj81, obj);
            }
        }
        private void Update_viewModel_InputRace2(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(obj81, obj, null);
            }
        }
        private void Update_viewModel_InputRace1(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(obj83, obj, null);
            }
        }
        private void Update_viewModel_InputOtec(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(obj87, obj, null);
            }
        }
        private void Update_viewModel_InputMatka(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(obj89, obj, null);
            }
        }
        private void Update_viewModel_InputAnimalForeground(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                // The view model supplies the colour as a string, which is turned into a Brush
                // here. The string must be a form the XAML brush conversion accepts.
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(obj90, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
            }
        }
        private void Update_viewModel_InputAnimalEnabled(global::System.Boolean obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj91, obj);
            }
        }
        private void Update_viewModel_InputAnimal(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBox_Text(obj91, obj, null);
            }
        }
        private void Update_viewModel_InputAnimalFromForeground(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(obj92, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
            }
        }
        private void Update_viewModel_InputAnimalFrom(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBox_Text(obj93, obj, null);
            }
        }
        private void Update_viewModel_InputAnimalToForeground(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(obj94, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
            }
        }
        private void Update_viewModel_InputAnimalTo(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBox_Text(obj95, obj, null);
            }
        }
        private void Update_viewModel_LblReportDateText(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(obj96, obj, null);
            }
        }
        private void Update_viewModel_ReportDateVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                // One visibility value drives three elements together: the date label, the element
                // next to it and the date picker. The report date row therefore shows or hides as
                // a unit.
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj96, obj);
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj97, obj);
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj101, obj);
            }
        }
        private void Update_viewModel_InputDateForeground(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(obj96, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
            }
        }
        private void Update_viewModel_InputTypeForeground(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(obj98, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
            }
        }
        private void Update_viewModel_InputsTypeVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                // The type label and the type selector share this visibility, so they appear and
                // disappear together.
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj98, obj);
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(obj99, obj);
            }
        }
        private void Update_viewModel_InputsTypeEnabled(global::System.Boolean obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(obj99, obj);
            }
        }
        private void Update_viewModel_InputTypeItems(global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Controls.ComboBoxItem> obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                // ItemsSource must hold ComboBoxItem objects, because the selection written back
                // in UpdateTwoWay_99_SelectedItem is cast to ComboBoxItem.
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(obj99, obj, null);
            }
        }
        private void Update_viewModel_InputTypeSelected(global::Microsoft.UI.Xaml.Controls.ComboBoxItem obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(obj99, obj, null);
            }
        }
        private void Update_viewModel_InputDateText(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBox_Text(obj100, obj, null);
            }
        }
        private void Update_viewModel_InputDate(global::System.DateTime obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                // DateTimeConverter turns the view model's DateTime into the DateTimeOffset? that
                // CalendarDatePicker.Date expects.
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_Date(obj101, (global::System.Nullable<global::System.DateTimeOffset>)LookupConverter("DateTimeConverter").Convert(obj, typeof(global::System.Nullable<global::System.DateTimeOffset>), null, null), null);
            }
        }
        private void Update_viewModel_IsDatePickerOpen(global::System.Boolean obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                // Opening the calendar is driven from the view model.
                // UpdateTwoWay_101_IsCalendarOpen carries the user's open or close state back the
                // other way.
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_IsCalendarOpen(obj101, obj);
            }
        }
        private void Update_viewModel_OpenCalendarCmd(global::System.Windows.Input.ICommand obj, int phase)
        {
            // DATA_CHANGED is absent from this mask. The command is set on the initial or phase-0
            // update only, so replacing the command on the view model later does not reach the
            // button.
            if ((phase & (NOT_PHASED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj102, obj, null);
            }
        }
        private void Update_viewModel_CloseMessageCmd(global::System.Windows.Input.ICommand obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(obj103, obj, null);
            }
        }
        private void Update_viewModel_MessageText(global::System.String obj, int phase)
        {
            if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
            {
                CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Documents_Run_Text(obj105, obj, null);
            }
        }
        /// <summary>
        /// Each control-to-view-model write below follows the same guard. Nothing is written before
        /// initialization finishes, so values pushed into controls during setup do not echo back.
        /// With no data root or no view model, the control's change is dropped without error.
        /// </summary>
        private void UpdateTwoWay_35_SelectedItem()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        // The selected item is cast to ComboBoxItem. The selector's items must be
                        // ComboBoxItem instances, or the cast fails.
                        this.dataRoot.viewModel.PrintSelected = (global::Microsoft.UI.Xaml.Controls.ComboBoxItem)(((global::Microsoft.UI.Xaml.Controls.Primitives.Selector)(this.obj35)).SelectedItem);
                    }
                }
            }
        }
        private void UpdateTwoWay_41_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputBrookerFarm = this.obj41.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_44_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputExportFarm = this.obj44.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_47_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputState = this.obj47.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_49_Date()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        // The nullable target type lets a cleared date picker store null in
                        // InputDatNarod.
                        this.dataRoot.viewModel.InputDatNarod = (global::System.Nullable<global::System.DateTime>)LookupConverter("DateTimeConverter").ConvertBack(this.obj49.Date, typeof(global::System.Nullable<global::System.DateTime>), null, null);
                    }
                }
            }
        }
        private void UpdateTwoWay_51_Date()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        // Same nullable conversion as InputDatNarod: an empty picker gives null in
                        // InputDatUhynu.
                        this.dataRoot.viewModel.InputDatUhynu = (global::System.Nullable<global::System.DateTime>)LookupConverter("DateTimeConverter").ConvertBack(this.obj51.Date, typeof(global::System.Nullable<global::System.DateTime>), null, null);
                    }
                }
            }
        }
        private void UpdateTwoWay_54_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputFarm = this.obj54.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_57_SelectedItem()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputBearingSelected = (global::Microsoft.UI.Xaml.Controls.ComboBoxItem)(((global::Microsoft.UI.Xaml.Controls.Primitives.Selector)(this.obj57)).SelectedItem);
                    }
                }
            }
        }
        private void UpdateTwoWay_73_SelectedItem()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputBloodSelected = (global::Microsoft.UI.Xaml.Controls.ComboBoxItem)(((global::Microsoft.UI.Xaml.Controls.Primitives.Selector)(this.obj73)).SelectedItem);
                    }
                }
            }
        }
        private void UpdateTwoWay_76_IsChecked()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        // IsChecked is a bool?, and only its Value is stored. The view-model
                        // property holds a plain bool.
                        this.dataRoot.viewModel.ChbKeepRace = (((global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton)(this.obj76)).IsChecked).Value;
                    }
                }
            }
        }
        private void UpdateTwoWay_77_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        // The text is copied as typed, with no trimming or validation. Any checks
                        // belong to the view model's setter.
                        this.dataRoot.viewModel.InputRace4 = this.obj77.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_79_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputRace3 = this.obj79.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_81_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputRace2 = this.obj81.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_83_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputRace1 = this.obj83.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_87_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputOtec = this.obj87.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_89_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputMatka = this.obj89.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_91_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputAnimal = this.obj91.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_93_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputAnimalFrom = this.obj93.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_95_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputAnimalTo = this.obj95.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_99_SelectedItem()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        this.dataRoot.viewModel.InputTypeSelected = (global::Microsoft.UI.Xaml.Controls.ComboBoxItem)(((global::Microsoft.UI.Xaml.Controls.Primitives.Selector)(this.obj99)).SelectedItem);
                    }
                }
            }
        }
        private void UpdateTwoWay_100_Text()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        // The typed date text and the picker's date (UpdateTwoWay_101_Date) are
                        // separate view-model properties. Keeping them in step is up to the view
                        // model.
                        this.dataRoot.viewModel.InputDateText = this.obj100.Text;
                    }
                }
            }
        }
        private void UpdateTwoWay_101_Date()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        // Unlike InputDatNarod, this target is a non-nullable DateTime. The
                        // converter's result for the picker's date is cast straight to it.
                        this.dataRoot.viewModel.InputDate = (global::System.DateTime)LookupConverter("DateTimeConverter").ConvertBack(this.obj101.Date, typeof(global::System.DateTime), null, null);
                    }
                }
            }
        }
        private void UpdateTwoWay_101_IsCalendarOpen()
        {
            if (this.initialized)
            {
                if (this.dataRoot is object)
                {
                    if (this.dataRoot.viewModel is object)
                    {
                        // Mirrors the picker's own open and close actions into the view model, so
                        // its IsDatePickerOpen stays in step with what the user did.
                        this.dataRoot.viewModel.IsDatePickerOpen = this.obj101.IsCalendarOpen;
                    }
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2503")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private partial class CreateOvCRHZReport_obj1_BindingsTracking
        {
            /// <summary>
            /// Held weakly so that this tracker never keeps the binding object alive; the page's
            /// binding object owns the tracker, not the other way round.
            /// </summary>
            private global::System.WeakReference<CreateOvCRHZReport.CreateOvCRHZReport_obj1_Bindings> weakRefToBindingObj;

            /// <summary>
            /// Last view model seen, kept so that its change listeners can be detached when it is
            /// replaced or released.
            /// </summary>
            private global::winreg.ViewModel.CreateOvCRHZViewModel cache_viewModel;
            /// <summary>
            /// Last register collection seen, kept so that its collection-changed listener can be
            /// detached when it is replaced or released.
            /// </summary>
            private global::System.Collections.ObjectModel.ObservableCollection<global::winreg.Model.Sheeps.SheepAnimal> cache_viewModel_SheepRegister;

            public CreateOvCRHZReport_obj1_BindingsTracking(CreateOvCRHZReport.CreateOvCRHZReport_obj1_Bindings obj)
            {
                weakRefToBindingObj = new global::System.WeakReference<CreateOvCRHZReport.CreateOvCRHZReport_obj1_Bindings>(obj);
            }

            /// <summary>
            /// Returns null once the binding object has been collected. The first call that finds
            /// it gone also drops the weak reference and detaches every listener, so later calls
            /// return null at once.
            /// </summary>
            public CreateOvCRHZReport.CreateOvCRHZReport_obj1_Bindings TryGetBindingObject()
            {
                CreateOvCRHZReport.CreateOvCRHZReport_obj1_Bindings bindingObject = null;
                if (weakRefToBindingObj != null)
                {
                    weakRefToBindingObj.TryGetTarget(out bindingObject);
                    if (bindingObject == null)
                    {
                        // Cleared before releasing so that any re-entry during the release takes
                        // the fast null path.
                        weakRefToBindingObj = null;
                        ReleaseAllListeners();
                    }
                }
                return bindingObject;
            }

            /// <summary>
            /// Passing null detaches from the cached view model and collection and clears the
            /// caches. Both must be released, or the register collection keeps calling back into a
            /// dead binding.
            /// </summary>
            public void ReleaseAllListeners()
            {
                // The view model is released before its register collection; the collection was
                // reached through it.
                UpdateChildListeners_viewModel(null);
                UpdateChildListeners_viewModel_SheepRegister(null);
            }
        }
    }
}
