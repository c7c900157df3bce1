using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Input;
using winreg.Helper;
using winreg.Model;
using winreg.Model.Animals;
using winreg.Model.Contracts;
using winreg.Model.Sheeps;
using winreg.ViewModel;

namespace winreg.Pages
{
    public sealed partial class CreateOvCRHZReport : global::Microsoft.UI.Xaml.Controls.Page, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        private partial class CreateOvCRHZReport_obj1_Bindings: global::Microsoft.UI.Xaml.Markup.IComponentConnector, ICreateOvCRHZReport_Bindings
        {
            /// <summary>
            /// Always returns null because no element on this page needs a connector of its own.
            /// Callers must treat null as "nothing to connect", not as a failure.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2503")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
                return returnValue;
            }
            /// <summary>
            /// Runs the first full push of view-model values into the controls. It does nothing
            /// while the bindings count as initialized, so repeated Loading or Activated events
            /// don't redo the work. Only StopTracking clears the flag and lets the next call push
            /// everything again.
            /// </summary>
            public void Initialize()
            {
                if (!this.initialized)
                {
                    this.Update();
                }
            }
            
            /// <summary>
            /// Pushes every bound value again with NOT_PHASED, whether or not it changed. Then it
            /// marks the bindings initialized so that a later Initialize call is skipped.
            /// </summary>
            public void Update()
            {
                this.Update_(this.dataRoot, NOT_PHASED);
                this.initialized = true;
            }

            /// <summary>
            /// Detaches every change listener before clearing the flag. After this, edits on the
            /// view model or SheepRegister reach no control until Initialize or Update runs again.
            /// </summary>
            public void StopTracking()
            {
                this.bindingsTracking.ReleaseAllListeners();
                this.initialized = false;
            }

            /// <summary>
            /// This page has no elements that can be unloaded and reloaded on their own, so any
            /// call here is a caller error and throws ArgumentException.
            /// </summary>
            public void DisconnectUnloadedObject(int connectionId)
            {
                throw new global::System.ArgumentException("No unloadable elements to disconnect.");
            }

            /// <summary>
            /// Listeners are released before the root is swapped, so the old view model can no
            /// longer push values into this page. A null root returns false and keeps the previous
            /// dataRoot, but that root's listeners are already gone at that point.
            /// </summary>
            public bool SetDataRoot(object newDataRoot)
            {
                this.bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    // The cast throws InvalidCastException if the root is not this page type. Only
                    // the page itself is expected as the data root.
                    this.dataRoot = (global::winreg.Pages.CreateOvCRHZReport)newDataRoot;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Window activation is one of the triggers for the first update. Because Initialize
            /// checks its flag, an activation after the page is initialized is ignored.
            /// </summary>
            public void Activated(object obj, global::Microsoft.UI.Xaml.WindowActivatedEventArgs data)
            {
                this.Initialize();
            }

            /// <summary>
            /// Same one-time start as Activated, triggered when the page begins loading. Whichever
            /// of the two fires first does the real work.
            /// </summary>
            public void Loading(global::Microsoft.UI.Xaml.FrameworkElement src, object data)
            {
                this.Initialize();
            }

            /// <summary>
            /// The root is held weakly so the bindings don't keep the page alive. LookupConverter
            /// reads it once and then drops it.
            /// </summary>
            public void SetConverterLookupRoot(global::Microsoft.UI.Xaml.FrameworkElement rootElement)
            {
                this.converterLookupRoot = new global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement>(rootElement);
            }

            /// <summary>
            /// Resolves a converter by resource key. The page's own resources win over application
            /// resources. If the key is in neither, the indexer on Application.Current.Resources
            /// decides the outcome. A resource under the key that isn't an IValueConverter makes
            /// the cast throw.
            /// </summary>
            public global::Microsoft.UI.Xaml.Data.IValueConverter LookupConverter(string key)
            {
                // The page's resource dictionary is captured on the first lookup and cached. Every
                // later lookup reuses that dictionary, even if the page's Resources property is
                // replaced afterwards.
                if (localResources == null)
                {
                    global::Microsoft.UI.Xaml.FrameworkElement root;
                    converterLookupRoot.TryGetTarget(out root);
                    localResources = root.Resources;
                    // Clearing the weak reference marks the cache as filled. Any later
                    // SetConverterLookupRoot call has no effect once localResources is set.
                    converterLookupRoot = null;
                }
                if (localResources.ContainsKey(key))
                {
                    return (global::Microsoft.UI.Xaml.Data.IValueConverter)localResources[key];
                }
                return (global::Microsoft.UI.Xaml.Data.IValueConverter)Microsoft.UI.Xaml.Application.Current.Resources[key];
            }

            /// <summary>
            /// Entry point for each refresh. With a null page nothing is pushed and the controls
            /// keep their current values.
            /// </summary>
            private void Update_(global::winreg.Pages.CreateOvCRHZReport obj, int phase)
            {
                if(obj != null)
                {
                    // The phase is a bit mask. NOT_PHASED means a full first update and
                    // DATA_CHANGED means a property-change notification. A phase with none of
                    // these bits set updates nothing.
                    if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel(obj.viewModel, phase);
                    }
                }
            }
            /// <summary>
            /// Child listeners move to the new view model before the null check. This way a null
            /// view model still unhooks the old one, even though no control values are pushed then.
            /// </summary>
            private void Update_viewModel(global::winreg.ViewModel.CreateOvCRHZViewModel obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_viewModel(obj);
                if(obj != null)
                {
                    // Value groups that accept DATA_CHANGED follow later property changes. The
                    // groups that list only NOT_PHASED are set during the full update, and a
                    // change notification alone does not refresh them.
                    if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_MessageTextVisible(obj.MessageTextVisible, phase);
                        this.Update_viewModel_MessageBackround(obj.MessageBackround, phase);
                        this.Update_viewModel_ContentEnabled(obj.ContentEnabled, phase);
                        this.Update_viewModel_MoveRangeVisibility(obj.MoveRangeVisibility, phase);
                        this.Update_viewModel_AnimalGridVisibility(obj.AnimalGridVisibility, phase);
                        this.Update_viewModel_InputsMatkaVisibility(obj.InputsMatkaVisibility, phase);
                        this.Update_viewModel_InputsOtecVisibility(obj.InputsOtecVisibility, phase);
                        this.Update_viewModel_InputsGridVisibility(obj.InputsGridVisibility, phase);
                        this.Update_viewModel_InputsZameranieVisibility(obj.InputsZameranieVisibility, phase);
                        this.Update_viewModel_InputsFarmVisibility(obj.InputsFarmVisibility, phase);
                        this.Update_viewModel_InputsUhynVisibility(obj.InputsUhynVisibility, phase);
                        this.Update_viewModel_InputsNarodVisibility(obj.InputsNarodVisibility, phase);
                        this.Update_viewModel_InputsStateVisibility(obj.InputsStateVisibility, phase);
                        this.Update_viewModel_InputsExportFarmVisibility(obj.InputsExportFarmVisibility, phase);
                        this.Update_viewModel_InputsBrookerFarmVisibility(obj.InputsBrookerFarmVisibility, phase);
                        this.Update_viewModel_ImportExcelVisibility(obj.ImportExcelVisibility, phase);
                        this.Update_viewModel_SheepRegister(obj.SheepRegister, phase);
                        this.Update_viewModel_BtnSaveVisibility(obj.BtnSaveVisibility, phase);
                    }
                    // SaveCmd is read only on a full update. If the command object is replaced on
                    // the view model later, the button keeps the old one until Update runs again.
                    if((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        // This runs after BtnSaveVisibility because both target obj31, the same
                        // button.
                        this.Update_viewModel_SaveCmd(obj.SaveCmd, phase);
                    }
                    if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_BtnSubmitVisibility(obj.BtnSubmitVisibility, phase);
                    }
                    // Like SaveCmd, SubmitCmd is pushed only on a full update.
                    if((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_SubmitCmd(obj.SubmitCmd, phase);
                    }
                    if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_SubmitButtonText(obj.SubmitButtonText, phase);
                    }
                    // GoBackCmd is also only pushed on a full update.
                    if((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_GoBackCmd(obj.GoBackCmd, phase);
                    }
                    if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_BtnClearVisibility(obj.BtnClearVisibility, phase);
                    }
                    // ClearCmd is also only pushed on a full update.
                    if((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_ClearCmd(obj.ClearCmd, phase);
                    }
                    if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_PrintVisibility(obj.PrintVisibility, phase);
                        this.Update_viewModel_PrintItems(obj.PrintItems, phase);
                        this.Update_viewModel_PrintSelected(obj.PrintSelected, phase);
                        this.Update_viewModel_BtnDownloadTemplateText(obj.BtnDownloadTemplateText, phase);
                    }
                    // The enabled flags and commands for template download and upload are pushed
                    // only on a full update. Toggling DownloadTemplateEnabled or
                    // UploadTemplateEnabled later does not change the buttons until Update runs
                    // again.
                    if((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_DownloadTemplateEnabled(obj.DownloadTemplateEnabled, phase);
                        this.Update_viewModel_DownloadTemplateCmd(obj.DownloadTemplateCmd, phase);
                        this.Update_viewModel_UploadTemplateEnabled(obj.UploadTemplateEnabled, phase);
                        this.Update_viewModel_UploadTemplateCmd(obj.UploadTemplateCmd, phase);
                    }
                    if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_InputBrookerFarmForeground(obj.InputBrookerFarmForeground, phase);
                        this.Update_viewModel_InputBrookerFarm(obj.InputBrookerFarm, phase);
                        this.Update_viewModel_InputExportFarmForeground(obj.InputExportFarmForeground, phase);
                        this.Update_viewModel_InputExportFarm(obj.InputExportFarm, phase);
                        this.Update_viewModel_InputStateForeground(obj.InputStateForeground, phase);
                        this.Update_viewModel_InputState(obj.InputState, phase);
                        this.Update_viewModel_InputDatNarodForeground(obj.InputDatNarodForeground, phase);
                        this.Update_viewModel_InputDatNarod(obj.InputDatNarod, phase);
                    }
                    // InputDateUhynForeground sits in a NOT_PHASED-only group. A change
                    // notification alone does not recolour this label, unlike the other foreground
                    // values on the page.
                    if((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_InputDateUhynForeground(obj.InputDateUhynForeground, phase);
                    }
                    // In this group FindFarmCmd follows change notifications, unlike the button
                    // commands above.
                    if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_InputDatUhynu(obj.InputDatUhynu, phase);
                        this.Update_viewModel_InputFarmForeground(obj.InputFarmForeground, phase);
                        this.Update_viewModel_InputFarmName(obj.InputFarmName, phase);
                        this.Update_viewModel_InputFarm(obj.InputFarm, phase);
                        this.Update_viewModel_FindFarmCmd(obj.FindFarmCmd, phase);
                        this.Update_viewModel_InputsZameranieForeground(obj.InputsZameranieForeground, phase);
                        this.Update_viewModel_InputBearingItems(obj.InputBearingItems, phase);
                        this.Update_viewModel_InputBearingSelected(obj.InputBearingSelected, phase);
                        this.Update_viewModel_InputRaceForeground(obj.InputRaceForeground, phase);
                        this.Update_viewModel_InputBloodForeground(obj.InputBloodForeground, phase);
                        this.Update_viewModel_InputBloodItems(obj.InputBloodItems, phase);
                        this.Update_viewModel_InputBloodSelected(obj.InputBloodSelected, phase);
                        this.Update_viewModel_ChbKeepRace(obj.ChbKeepRace, phase);
                        this.Update_viewModel_InputsRace4Enabled(obj.InputsRace4Enabled, phase);
                        this.Update_viewModel_InputRace4(obj.InputRace4, phase);
                        this.Update_viewModel_InputsRace3Enabled(obj.InputsRace3Enabled, phase);
                        this.Update_viewModel_InputRace3(obj.InputRace3, phase);
                        this.Update_viewModel_InputsRace2Enabled(obj.InputsRace2Enabled, phase);
                        this.Update_viewModel_InputRace2(obj.InputRace2, phase);
                        this.Update_viewModel_InputRace1(obj.InputRace1, phase);
                        this.Update_viewModel_InputOtec(obj.InputOtec, phase);
                        this.Update_viewModel_InputMatka(obj.InputMatka, phase);
                        this.Update_viewModel_InputAnimalForeground(obj.InputAnimalForeground, phase);
                        this.Update_viewModel_InputAnimalEnabled(obj.InputAnimalEnabled, phase);
                        this.Update_viewModel_InputAnimal(obj.InputAnimal, phase);
                        this.Update_viewModel_InputAnimalFromForeground(obj.InputAnimalFromForeground, phase);
                        this.Update_viewModel_InputAnimalFrom(obj.InputAnimalFrom, phase);
                        this.Update_viewModel_InputAnimalToForeground(obj.InputAnimalToForeground, phase);
                        this.Update_viewModel_InputAnimalTo(obj.InputAnimalTo, phase);
                        this.Update_viewModel_LblReportDateText(obj.LblReportDateText, phase);
                        this.Update_viewModel_ReportDateVisibility(obj.ReportDateVisibility, phase);
                        this.Update_viewModel_InputDateForeground(obj.InputDateForeground, phase);
                        this.Update_viewModel_InputTypeForeground(obj.InputTypeForeground, phase);
                        this.Update_viewModel_InputsTypeVisibility(obj.InputsTypeVisibility, phase);
                        this.Update_viewModel_InputsTypeEnabled(obj.InputsTypeEnabled, phase);
                        this.Update_viewModel_InputTypeItems(obj.InputTypeItems, phase);
                        this.Update_viewModel_InputTypeSelected(obj.InputTypeSelected, phase);
                        this.Update_viewModel_InputDateText(obj.InputDateText, phase);
                        this.Update_viewModel_InputDate(obj.InputDate, phase);
                        this.Update_viewModel_IsDatePickerOpen(obj.IsDatePickerOpen, phase);
                    }
                    // OpenCalendarCmd is pushed only on a full update.
                    if((phase & (NOT_PHASED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_OpenCalendarCmd(obj.OpenCalendarCmd, phase);
                    }
                    if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_CloseMessageCmd(obj.CloseMessageCmd, phase);
                        this.Update_viewModel_MessageText(obj.MessageText, phase);
                    }
                }
            }
            /// <summary>
            /// obj8 also receives MessageBackround. Visibility and background are set
            /// independently, so a hidden message can still hold an old colour.
            /// </summary>
            private void Update_viewModel_MessageTextVisible(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj8, obj);
                }
            }
            /// <summary>
            /// The string is turned into a Brush with the XAML parser's conversion rules, so colour
            /// names or hex strings like "#FFFF0000" both work. A string the converter cannot parse
            /// makes this push fail.
            /// </summary>
            private void Update_viewModel_MessageBackround(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Border_Background(this.obj8, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// One flag enables or disables obj9, which the layout uses as the container for the
            /// input area.
            /// </summary>
            private void Update_viewModel_ContentEnabled(bool obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj9, obj);
                }
            }
            private void Update_viewModel_MoveRangeVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj11, obj);
                }
            }
            private void Update_viewModel_AnimalGridVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj12, obj);
                }
            }
            private void Update_viewModel_InputsMatkaVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj13, obj);
                }
            }
            private void Update_viewModel_InputsOtecVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj14, obj);
                }
            }
            private void Update_viewModel_InputsGridVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj15, obj);
                }
            }
            private void Update_viewModel_InputsZameranieVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj16, obj);
                }
            }
            private void Update_viewModel_InputsFarmVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj17, obj);
                }
            }
            private void Update_viewModel_InputsUhynVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj18, obj);
                }
            }
            private void Update_viewModel_InputsNarodVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj19, obj);
                }
            }
            private void Update_viewModel_InputsStateVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj20, obj);
                }
            }
            private void Update_viewModel_InputsExportFarmVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj21, obj);
                }
            }
            private void Update_viewModel_InputsBrookerFarmVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj22, obj);
                }
            }
            private void Update_viewModel_ImportExcelVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj24, obj);
                }
            }
            /// <summary>
            /// Listeners on the collection are refreshed first, so adding or removing animals
            /// updates the grid without replacing the whole collection. Assigning a new
            /// ObservableCollection goes through here and rebinds the DataGrid.
            /// </summary>
            private void Update_viewModel_SheepRegister(global::System.Collections.ObjectModel.ObservableCollection<global::winreg.Model.Sheeps.SheepAnimal> obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_viewModel_SheepRegister(obj);
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_CommunityToolkit_WinUI_UI_Controls_DataGrid_ItemsSource(this.obj27, obj, null);
                }
            }
            /// <summary>
            /// obj31 is the save button. Its visibility follows change notifications, but its
            /// command does not.
            /// </summary>
            private void Update_viewModel_BtnSaveVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj31, obj);
                }
            }
            private void Update_viewModel_SaveCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj31, obj, null);
                }
            }
            /// <summary>
            /// obj32 is the submit button. It receives visibility, command and the caption from
            /// SubmitButtonText.
            /// </summary>
            private void Update_viewModel_BtnSubmitVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj32, obj);
                }
            }
            private void Update_viewModel_SubmitCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj32, obj, null);
                }
            }
            /// <summary>
            /// The submit caption follows change notifications, so the same button can show
            /// different text for different report states.
            /// </summary>
            private void Update_viewModel_SubmitButtonText(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj32, obj, null);
                }
            }
            private void Update_viewModel_GoBackCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj33, obj, null);
                }
            }
            private void Update_viewModel_BtnClearVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj34, obj);
                }
            }
            private void Update_viewModel_ClearCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj34, obj, null);
                }
            }
            private void Update_viewModel_PrintVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj35, obj);
                }
            }
            /// <summary>
            /// The list is assigned as a plain List. Adding items to it later does not update the
            /// combo box, and only assigning a new list does.
            /// </summary>
            private void Update_viewModel_PrintItems(global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Controls.ComboBoxItem> obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(this.obj35, obj, null);
                }
            }
            /// <summary>
            /// The selected item must be one of the ComboBoxItem instances in PrintItems. An item
            /// that isn't in the list won't show as selected.
            /// </summary>
            private void Update_viewModel_PrintSelected(global::Microsoft.UI.Xaml.Controls.ComboBoxItem obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(this.obj35, obj, null);
                }
            }
            /// <summary>
            /// obj36 is the download-template button. Its caption follows change notifications,
            /// while its enabled state and command do not.
            /// </summary>
            private void Update_viewModel_BtnDownloadTemplateText(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj36, obj, null);
                }
            }
            private void Update_viewModel_DownloadTemplateEnabled(bool obj, int phase)
            {
                if((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj36, obj);
                }
            }
            private void Update_viewModel_DownloadTemplateCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj36, obj, null);
                }
            }
            private void Update_viewModel_UploadTemplateEnabled(bool obj, int phase)
            {
                if((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj37, obj);
                }
            }
            private void Update_viewModel_UploadTemplateCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj37, obj, null);
                }
            }
            /// <summary>
            /// Every foreground value is a colour string converted to a Brush, the same way as
            /// MessageBackround. The view model switches it to mark a field's label.
            /// </summary>
            private void Update_viewModel_InputBrookerFarmForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj40, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Only the text is bound into this AutoSuggestBox. Suggestions and submit handling are
            /// outside these bindings.
            /// </summary>
            private void Update_viewModel_InputBrookerFarm(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj41, obj, null);
                }
            }
            private void Update_viewModel_InputExportFarmForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj43, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            private void Update_viewModel_InputExportFarm(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj44, obj, null);
                }
            }
            private void Update_viewModel_InputStateForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj46, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            private void Update_viewModel_InputState(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj47, obj, null);
                }
            }
            private void Update_viewModel_InputDatNarodForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj48, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// A DateTime? is turned into the DateTimeOffset? the date picker needs by the resource
            /// keyed "DateTimeConverter". The first such call also fills the converter lookup
            /// cache.
            /// </summary>
            private void Update_viewModel_InputDatNarod(global::System.Nullable<global::System.DateTime> obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_Date(this.obj49, (global::System.Nullable<global::System.DateTimeOffset>)this.LookupConverter("DateTimeConverter").Convert(obj, typeof(global::System.Nullable<global::System.DateTimeOffset>), null, null), null);
                }
            }
            private void Update_viewModel_InputDateUhynForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj50, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// The death date uses the same "DateTimeConverter" resource as the birth date.
            /// </summary>
            private void Update_viewModel_InputDatUhynu(global::System.Nullable<global::System.DateTime> obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_Date(this.obj51, (global::System.Nullable<global::System.DateTimeOffset>)this.LookupConverter("DateTimeConverter").Convert(obj, typeof(global::System.Nullable<global::System.DateTimeOffset>), null, null), null);
                }
            }
            private void Update_viewModel_InputFarmForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj52, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// The farm name goes into a TextBlock, so it can only be displayed and cannot be
            /// edited from this binding.
            /// </summary>
            private void Update_viewModel_InputFarmName(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj53, obj, null);
                }
            }
            private void Update_viewModel_InputFarm(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj54, obj, null);
                }
            }
            /// <summary>
            /// This command sits next to the InputFarm box and belongs to the farm search.
            /// </summary>
            private void Update_viewModel_FindFarmCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj55, obj, null);
                }
            }
            private void Update_viewModel_InputsZameranieForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj56, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Bearing items are a plain List, like PrintItems. Only assigning a new list refreshes
            /// the combo box.
            /// </summary>
            private void Update_viewModel_InputBearingItems(global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Controls.ComboBoxItem> obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(this.obj57, obj, null);
                }
            }
            /// <summary>
            /// The selected item must be an instance from InputBearingItems to show as selected.
            /// </summary>
            private void Update_viewModel_InputBearingSelected(global::Microsoft.UI.Xaml.Controls.ComboBoxItem obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(this.obj57, obj, null);
                }
            }
            private void Update_viewModel_InputRaceForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj64, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            private void Update_viewModel_InputBloodForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj72, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Blood items behave like the other ComboBoxItem lists: only a new list refreshes
            /// them.
            /// </summary>
            private void Update_viewModel_InputBloodItems(global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Controls.ComboBoxItem> obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(this.obj73, obj, null);
                }
            }
            /// <summary>
            /// The selected item must be an instance from InputBloodItems to show as selected.
            /// </summary>
            private void Update_viewModel_InputBloodSelected(global::Microsoft.UI.Xaml.Controls.ComboBoxItem obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    CreateOvCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(this.obj73, obj, null);
                }
            }
        }
    };
}
