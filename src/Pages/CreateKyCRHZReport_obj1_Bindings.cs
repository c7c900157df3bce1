/*
 * Keeps the controls of the CreateKyCRHZReport page in step with the page's viewModel by reading
 * each bound property and pushing it into a control field through the page's XamlBindingSetters
 * helpers. Update starts at dataRoot and passes the page's viewModel to Update_viewModel, which
 * calls one small method per property; each of those tests a phase bit mask before it writes. A
 * bindingsTracking object holds the change listeners: Update_viewModel and the GoatRegister step
 * hand it the current objects, while StopTracking and SetDataRoot release them. The initialized
 * flag makes Initialize a one-time full refresh until StopTracking clears it. String colors become
 * Brushes, and dates pass through a converter looked up in resources.
 */
#pragma warning disable 1591

namespace winreg.Pages
{
    public sealed partial class CreateKyCRHZReport : global::Microsoft.UI.Xaml.Controls.Page, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        private partial class CreateKyCRHZReport_obj1_Bindings :
                global::Microsoft.UI.Xaml.Markup.IComponentConnector,
                ICreateKyCRHZReport_Bindings
        {
            /// <summary>
            /// Returns null for every connectionId and target, so no element in this binding set
            /// gets a connector of its own. The arguments are never read.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2503")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                return null;
            }

            /// <summary>
            /// Runs the full refresh only while initialized is false. Activated and Loading both
            /// call it, so at most one Update happens between StopTracking calls: whichever fires
            /// first does the work, and later calls return at once.
            /// </summary>
            public void Initialize()
            {
                if (!initialized)
                {
                    Update();
                }
            }

            /// <summary>
            /// Pushes every bound value with phase NOT_PHASED, starting from dataRoot. Both phase
            /// masks used below contain NOT_PHASED, so this call meets every mask test in the same
            /// way. initialized is set only after Update_ returns, so an exception from a setter or
            /// converter leaves the flag false and the next Initialize tries again.
            /// </summary>
            public void Update()
            {
                this.Update_(this.dataRoot, NOT_PHASED);
                initialized = true;
            }

            /// <summary>
            /// Detaches every listener held by bindingsTracking and clears initialized, so the
            /// controls stop following the view model. The next Initialize, from Activated or
            /// Loading, then runs a full Update, and Update_viewModel hands the view model back to
            /// bindingsTracking.
            /// </summary>
            public void StopTracking()
            {
                this.bindingsTracking.ReleaseAllListeners();
                initialized = false;
            }

            /// <summary>
            /// Rejects every connectionId with ArgumentException, because, as its message says,
            /// this binding set has no unloadable elements to disconnect.
            /// </summary>
            public void DisconnectUnloadedObject(int connectionId)
            {
                throw new global::System.ArgumentException("No unloadable elements to disconnect.");
            }

            /// <summary>
            /// Releases all listeners first, even when newDataRoot is null. It then stores the new
            /// root, cast to CreateKyCRHZReport through the WinRT As extension, and returns true; a
            /// null root returns false and keeps the previous dataRoot. It neither refreshes the
            /// controls nor clears initialized. After a successful call an explicit Update is
            /// needed to show the new root's values, since Initialize does nothing once initialized
            /// is true.
            /// </summary>
            public bool SetDataRoot(object newDataRoot)
            {
                bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    this.dataRoot = global::WinRT.CastExtensions.As<global::winreg.Pages.CreateKyCRHZReport>(newDataRoot);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Window activation handler that only triggers Initialize, so repeated activations
            /// after the first refresh change nothing until StopTracking resets the flag. The event
            /// arguments are ignored.
            /// </summary>
            public void Activated(object obj, global::Microsoft.UI.Xaml.WindowActivatedEventArgs data)
            {
                Initialize();
            }

            /// <summary>
            /// Loading handler that, like Activated, delegates to Initialize and ignores its
            /// arguments, so whichever of the two fires first performs the one full Update.
            /// </summary>
            public void Loading(global::Microsoft.UI.Xaml.FrameworkElement src, object data)
            {
                    Initialize();
            }

            /// <summary>
            /// Holds the resource root only through a WeakReference, so this binding object does
            /// not by itself keep that element alive. It must be called before the first
            /// LookupConverter, which is the only reader of converterLookupRoot.
            /// </summary>
            public void SetConverterLookupRoot(global::Microsoft.UI.Xaml.FrameworkElement rootElement)
            {
                this.converterLookupRoot = new global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement>(rootElement);
                return ;
            }

            /// <summary>
            /// Resolves a converter by key, preferring the lookup root's own Resources and falling
            /// back to Application.Current.Resources, then casts the result to IValueConverter.
            /// Example: the first InputDatNarod update asks for "DateTimeConverter", finds
            /// localResources null, resolves the root, caches its Resources and then checks that
            /// dictionary for the key.
            /// </summary>
            public global::Microsoft.UI.Xaml.Data.IValueConverter LookupConverter(string key)
            {
                // The root's Resources are captured once, and the weak reference is then set to
                // null. Later lookups read only the cached dictionary, so calling
                // SetConverterLookupRoot again after the first lookup has no effect on where
                // converters come from.
                if (localResources == null)
                {
                    global::Microsoft.UI.Xaml.FrameworkElement tmpResourceRoot;
                    this.converterLookupRoot.TryGetTarget(out tmpResourceRoot);
                    this.localResources = tmpResourceRoot.Resources;
                    this.converterLookupRoot = null;
                }
                // ContainsKey guards the local indexer. A key missing locally is read from the
                // application resources instead, and the cast throws InvalidCastException if the
                // value found is not an IValueConverter.
                return (global::Microsoft.UI.Xaml.Data.IValueConverter)(localResources.ContainsKey(key) ? localResources[key] : global::Microsoft.UI.Xaml.Application.Current.Resources[key]);
            }

            /// <summary>
            /// Links the page to its view model. Comparing with default(Page) is a null check on
            /// the page. The mask admits a call from Update (NOT_PHASED), a DATA_CHANGED pass, or
            /// phase bit 0. Example: phase 1 gives 1 &amp; (NOT_PHASED | DATA_CHANGED | 1) = 1,
            /// which is nonzero, so obj.viewModel is read and passed on.
            /// </summary>
            private void Update_(global::winreg.Pages.CreateKyCRHZReport obj, int phase)
            {
                if(obj != default(global::Microsoft.UI.Xaml.Controls.Page) && (phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    this.Update_viewModel(obj.viewModel, phase);
                }
            }
            /// <summary>
            /// Hands obj to bindingsTracking before the null test, so the listeners follow the
            /// current view model even when it is null. A null view model then skips every setter,
            /// and the controls keep whatever values they last received.
            /// </summary>
            private void Update_viewModel(global::winreg.ViewModel.CreateKyCRHZViewModel obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_viewModel(obj);
                if (obj != null)
                {
                    // Two masks alternate through this method. The wide one includes DATA_CHANGED.
                    // The narrow one, (1 << 0) | NOT_PHASED, leaves it out, so the values it
                    // guards are skipped whenever phase shares no bit with (1 << 0) | NOT_PHASED,
                    // even if DATA_CHANGED is set. It guards the Save, Submit, GoBack, Clear,
                    // template and calendar commands, the two template Enabled flags and
                    // InputDateUhynForeground.
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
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
                        // The collection goes to the DataGrid, and its own step also hands it to
                        // bindingsTracking, so this call changes listeners as well as the grid.
                        this.Update_viewModel_GoatRegister(obj.GoatRegister, phase);
                        this.Update_viewModel_BtnSaveVisibility(obj.BtnSaveVisibility, phase);
                    }
                    // obj30 received its Visibility in the block above and now receives SaveCmd.
                    // Each element that takes several values gets them in the order they are
                    // called here.
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_viewModel_SaveCmd(obj.SaveCmd, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_BtnSubmitVisibility(obj.BtnSubmitVisibility, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_viewModel_SubmitCmd(obj.SubmitCmd, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        // obj31 receives three values in turn from this method:
                        // BtnSubmitVisibility, then SubmitCmd, then SubmitButtonText as its
                        // Content.
                        this.Update_viewModel_SubmitButtonText(obj.SubmitButtonText, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_viewModel_GoBackCmd(obj.GoBackCmd, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_BtnClearVisibility(obj.BtnClearVisibility, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        this.Update_viewModel_ClearCmd(obj.ClearCmd, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        // PrintItems is assigned to obj34's ItemsSource before PrintSelected sets
                        // its SelectedItem, so the selection is applied once the new list is in
                        // place.
                        this.Update_viewModel_PrintVisibility(obj.PrintVisibility, phase);
                        this.Update_viewModel_PrintItems(obj.PrintItems, phase);
                        this.Update_viewModel_PrintSelected(obj.PrintSelected, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        // Each template button gets its IsEnabled value before its Command, and
                        // both pairs sit under the narrow mask with the other commands.
                        this.Update_viewModel_DownloadTemplateEnabled(obj.DownloadTemplateEnabled, phase);
                        this.Update_viewModel_DownloadTemplateCmd(obj.DownloadTemplateCmd, phase);
                        this.Update_viewModel_UploadTemplateEnabled(obj.UploadTemplateEnabled, phase);
                        this.Update_viewModel_UploadTemplateCmd(obj.UploadTemplateCmd, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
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
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        // Unlike the other Foreground values, InputDateUhynForeground is guarded
                        // by the narrow mask, here and again inside its own method.
                        this.Update_viewModel_InputDateUhynForeground(obj.InputDateUhynForeground, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        this.Update_viewModel_InputDatUhynu(obj.InputDatUhynu, phase);
                        this.Update_viewModel_InputFarmForeground(obj.InputFarmForeground, phase);
                        this.Update_viewModel_InputFarmName(obj.InputFarmName, phase);
                        this.Update_viewModel_InputFarm(obj.InputFarm, phase);
                        // FindFarmCmd is the one command in this method checked with the wide mask
                        // that includes DATA_CHANGED.
                        this.Update_viewModel_FindFarmCmd(obj.FindFarmCmd, phase);
                        this.Update_viewModel_InputsZameranieForeground(obj.InputsZameranieForeground, phase);
                        this.Update_viewModel_InputBearingItems(obj.InputBearingItems, phase);
                        this.Update_viewModel_InputBearingSelected(obj.InputBearingSelected, phase);
                        this.Update_viewModel_InputRaceForeground(obj.InputRaceForeground, phase);
                        this.Update_viewModel_InputBloodForeground(obj.InputBloodForeground, phase);
                        this.Update_viewModel_InputBloodItems(obj.InputBloodItems, phase);
                        this.Update_viewModel_InputBloodSelected(obj.InputBloodSelected, phase);
                        this.Update_viewModel_ChbKeepRace(obj.ChbKeepRace, phase);
                        // For Race4, Race3 and Race2 the Enabled flag is pushed just before the
                        // matching value; InputRace1 has no Enabled step in this sequence.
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
                        // InputTypeItems precedes InputTypeSelected, the same list-then-selection
                        // order used for the print and bearing combo boxes.
                        this.Update_viewModel_InputTypeItems(obj.InputTypeItems, phase);
                        this.Update_viewModel_InputTypeSelected(obj.InputTypeSelected, phase);
                        this.Update_viewModel_InputDateText(obj.InputDateText, phase);
                        this.Update_viewModel_InputDate(obj.InputDate, phase);
                        this.Update_viewModel_IsDatePickerOpen(obj.IsDatePickerOpen, phase);
                    }
                    if ((phase & ((1 << 0) | NOT_PHASED)) != 0)
                    {
                        // OpenCalendarCmd returns to the narrow mask, while IsDatePickerOpen just
                        // above is pushed under the wide one.
                        this.Update_viewModel_OpenCalendarCmd(obj.OpenCalendarCmd, phase);
                    }
                    if ((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                    {
                        // The message area is finished last: its visibility and background were
                        // set at the start of this method, and its close command and text come
                        // here.
                        this.Update_viewModel_CloseMessageCmd(obj.CloseMessageCmd, phase);
                        this.Update_viewModel_MessageText(obj.MessageText, phase);
                    }
                }
            }
            /// <summary>
            /// Shows or hides obj7. The Visibility value from the view model is passed unchanged,
            /// without a converter.
            /// </summary>
            private void Update_viewModel_MessageTextVisible(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj7, obj);
                }
            }
            /// <summary>
            /// MessageBackround is a string. XamlBindingHelper.ConvertValue turns it into a Brush
            /// through XAML type conversion, so a value such as a color name or an #AARRGGBB code
            /// becomes the Background of obj7, the same element whose Visibility is set just above.
            /// </summary>
            private void Update_viewModel_MessageBackround(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Border_Background(this.obj7, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// The bool is passed straight to obj8's IsEnabled; being a value type, it never
            /// carries a null case into the setter.
            /// </summary>
            private void Update_viewModel_ContentEnabled(bool obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj8, obj);
                }
            }
            /// <summary>
            /// MoveRangeVisibility controls obj10 alone; no other property in this set writes to
            /// that element.
            /// </summary>
            private void Update_viewModel_MoveRangeVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj10, obj);
                }
            }
            /// <summary>
            /// AnimalGridVisibility toggles obj11, independently of the input groups handled next.
            /// </summary>
            private void Update_viewModel_AnimalGridVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj11, obj);
                }
            }
            /// <summary>
            /// Each Inputs...Visibility property owns one element, obj12 through obj21 in call
            /// order, so hiding one input group leaves the others as they were.
            /// </summary>
            private void Update_viewModel_InputsMatkaVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj12, obj);
                }
            }
            /// <summary>
            /// InputsOtecVisibility drives obj13 only.
            /// </summary>
            private void Update_viewModel_InputsOtecVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj13, obj);
                }
            }
            /// <summary>
            /// InputsGridVisibility drives obj14 only.
            /// </summary>
            private void Update_viewModel_InputsGridVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj14, obj);
                }
            }
            /// <summary>
            /// InputsZameranieVisibility drives obj15; its label color is set separately through
            /// InputsZameranieForeground on obj55.
            /// </summary>
            private void Update_viewModel_InputsZameranieVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj15, obj);
                }
            }
            /// <summary>
            /// InputsFarmVisibility drives obj16, while the farm label, name and input themselves
            /// sit on obj51, obj52 and obj53.
            /// </summary>
            private void Update_viewModel_InputsFarmVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj16, obj);
                }
            }
            /// <summary>
            /// InputsUhynVisibility drives obj17, separate from the date picker obj50 that shows
            /// InputDatUhynu.
            /// </summary>
            private void Update_viewModel_InputsUhynVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj17, obj);
                }
            }
            /// <summary>
            /// InputsNarodVisibility drives obj18, separate from the date picker obj48 that shows
            /// InputDatNarod.
            /// </summary>
            private void Update_viewModel_InputsNarodVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj18, obj);
                }
            }
            /// <summary>
            /// InputsStateVisibility drives obj19.
            /// </summary>
            private void Update_viewModel_InputsStateVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj19, obj);
                }
            }
            /// <summary>
            /// InputsExportFarmVisibility drives obj20.
            /// </summary>
            private void Update_viewModel_InputsExportFarmVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj20, obj);
                }
            }
            /// <summary>
            /// InputsBrookerFarmVisibility drives obj21, the last of the per-group visibility
            /// targets.
            /// </summary>
            private void Update_viewModel_InputsBrookerFarmVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj21, obj);
                }
            }
            /// <summary>
            /// ImportExcelVisibility drives obj23.
            /// </summary>
            private void Update_viewModel_ImportExcelVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj23, obj);
                }
            }
            /// <summary>
            /// Hands the collection to bindingsTracking before the mask test, so its listeners are
            /// updated even on a pass whose phase skips the setter. The collection is then given to
            /// the DataGrid obj26 as ItemsSource, and a null collection is passed on as it is.
            /// </summary>
            private void Update_viewModel_GoatRegister(global::System.Collections.ObjectModel.ObservableCollection<global::winreg.Model.Goats.GoatAnimal> obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_viewModel_GoatRegister(obj);
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_CommunityToolkit_WinUI_UI_Controls_DataGrid_ItemsSource(this.obj26, obj, null);
                }
            }
            /// <summary>
            /// obj30 is the element that also receives SaveCmd; its Visibility is set first.
            /// </summary>
            private void Update_viewModel_BtnSaveVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj30, obj);
                }
            }
            /// <summary>
            /// Assigns SaveCmd as obj30's Command under the narrow mask, so a phase that shares no
            /// bit with (1 &lt;&lt; 0) | NOT_PHASED leaves the current command in place.
            /// </summary>
            private void Update_viewModel_SaveCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj30, obj, null);
                }
            }
            /// <summary>
            /// Visibility for obj31, the element that also takes SubmitCmd and SubmitButtonText.
            /// </summary>
            private void Update_viewModel_BtnSubmitVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj31, obj);
                }
            }
            /// <summary>
            /// SubmitCmd becomes obj31's Command under the narrow mask, like the other command
            /// setters apart from FindFarmCmd.
            /// </summary>
            private void Update_viewModel_SubmitCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj31, obj, null);
                }
            }
            /// <summary>
            /// The string is set as obj31's Content, so its caption follows SubmitButtonText.
            /// </summary>
            private void Update_viewModel_SubmitButtonText(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj31, obj, null);
                }
            }
            /// <summary>
            /// GoBackCmd is the only value this set writes to obj32, and it uses the narrow mask.
            /// </summary>
            private void Update_viewModel_GoBackCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj32, obj, null);
                }
            }
            /// <summary>
            /// Visibility for obj33, which also receives ClearCmd.
            /// </summary>
            private void Update_viewModel_BtnClearVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj33, obj);
                }
            }
            /// <summary>
            /// ClearCmd becomes obj33's Command under the narrow mask.
            /// </summary>
            private void Update_viewModel_ClearCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj33, obj, null);
                }
            }
            /// <summary>
            /// Visibility for obj34, which also takes PrintItems and PrintSelected.
            /// </summary>
            private void Update_viewModel_PrintVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj34, obj);
                }
            }
            /// <summary>
            /// A plain List raises no change notifications, so obj34 reflects later edits to the
            /// list only when this setter runs again with the property's value.
            /// </summary>
            private void Update_viewModel_PrintItems(global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Controls.ComboBoxItem> obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(this.obj34, obj, null);
                }
            }
            /// <summary>
            /// Sets the ComboBoxItem object as SelectedItem of obj34, whose ItemsSource was
            /// assigned just before from PrintItems.
            /// </summary>
            private void Update_viewModel_PrintSelected(global::Microsoft.UI.Xaml.Controls.ComboBoxItem obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(this.obj34, obj, null);
                }
            }
            /// <summary>
            /// Enables or disables obj35 under the narrow mask, before its command is set.
            /// </summary>
            private void Update_viewModel_DownloadTemplateEnabled(bool obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj35, obj);
                }
            }
            /// <summary>
            /// DownloadTemplateCmd becomes obj35's Command.
            /// </summary>
            private void Update_viewModel_DownloadTemplateCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj35, obj, null);
                }
            }
            /// <summary>
            /// Enables or disables obj36 under the narrow mask, before its command is set.
            /// </summary>
            private void Update_viewModel_UploadTemplateEnabled(bool obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj36, obj);
                }
            }
            /// <summary>
            /// UploadTemplateCmd becomes obj36's Command.
            /// </summary>
            private void Update_viewModel_UploadTemplateCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj36, obj, null);
                }
            }
            /// <summary>
            /// Each input that follows has a Foreground string for its TextBlock and a value for
            /// its control. Here the string is converted to a Brush, as for the message background,
            /// and is applied to obj39.
            /// </summary>
            private void Update_viewModel_InputBrookerFarmForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj39, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// InputBrookerFarm is written into the AutoSuggestBox obj40 as Text; a null string is
            /// passed on as it is.
            /// </summary>
            private void Update_viewModel_InputBrookerFarm(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj40, obj, null);
                }
            }
            /// <summary>
            /// Converts InputExportFarmForeground to a Brush for the TextBlock obj42.
            /// </summary>
            private void Update_viewModel_InputExportFarmForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj42, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// InputExportFarm becomes the Text of the AutoSuggestBox obj43.
            /// </summary>
            private void Update_viewModel_InputExportFarm(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj43, obj, null);
                }
            }
            /// <summary>
            /// Converts InputStateForeground to a Brush for the TextBlock obj45.
            /// </summary>
            private void Update_viewModel_InputStateForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj45, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// InputState becomes the Text of the AutoSuggestBox obj46.
            /// </summary>
            private void Update_viewModel_InputState(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj46, obj, null);
                }
            }
            /// <summary>
            /// Converts InputDatNarodForeground to a Brush for the TextBlock obj47.
            /// </summary>
            private void Update_viewModel_InputDatNarodForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj47, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// CalendarDatePicker.Date is a nullable DateTimeOffset while the view model holds a
            /// nullable DateTime, so the value goes through the "DateTimeConverter" resource. The
            /// result is cast straight to DateTimeOffset?, and a null from the converter leaves the
            /// picker with no date.
            /// </summary>
            private void Update_viewModel_InputDatNarod(global::System.DateTime? obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_Date(this.obj48, (global::System.Nullable<global::System.DateTimeOffset>)this.LookupConverter("DateTimeConverter").Convert(obj, typeof(global::System.Nullable<global::System.DateTimeOffset>), null, null), null);
                }
            }
            /// <summary>
            /// The one Foreground setter guarded by the narrow mask, so obj49's brush is skipped on
            /// a phase that shares no bit with (1 &lt;&lt; 0) | NOT_PHASED.
            /// </summary>
            private void Update_viewModel_InputDateUhynForeground(string obj, int phase)
            {
                if((phase & ((1 << 0) | NOT_PHASED)) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj49, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Uses the same "DateTimeConverter" lookup as InputDatNarod, this time for the picker
            /// obj50.
            /// </summary>
            private void Update_viewModel_InputDatUhynu(global::System.DateTime? obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_Date(this.obj50, (global::System.Nullable<global::System.DateTimeOffset>)this.LookupConverter("DateTimeConverter").Convert(obj, typeof(global::System.Nullable<global::System.DateTimeOffset>), null, null), null);
                }
            }
            /// <summary>
            /// Converts InputFarmForeground to a Brush for the TextBlock obj51.
            /// </summary>
            private void Update_viewModel_InputFarmForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj51, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// InputFarmName is shown as plain Text in the TextBlock obj52, beside the editable
            /// farm input obj53.
            /// </summary>
            private void Update_viewModel_InputFarmName(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj52, obj, null);
                }
            }
            /// <summary>
            /// InputFarm becomes the Text of the AutoSuggestBox obj53.
            /// </summary>
            private void Update_viewModel_InputFarm(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj53, obj, null);
                }
            }
            /// <summary>
            /// Assigns FindFarmCmd to obj54 under the wide mask, unlike the other command setters
            /// in this set.
            /// </summary>
            private void Update_viewModel_FindFarmCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj54, obj, null);
                }
            }
            /// <summary>
            /// Converts InputsZameranieForeground to a Brush for the TextBlock obj55.
            /// </summary>
            private void Update_viewModel_InputsZameranieForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj55, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Fills obj56 from InputBearingItems, a plain List of ComboBoxItem, before the
            /// selection below is applied.
            /// </summary>
            private void Update_viewModel_InputBearingItems(global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Controls.ComboBoxItem> obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(this.obj56, obj, null);
                }
            }
            /// <summary>
            /// Selects InputBearingSelected in obj56 after its items were set.
            /// </summary>
            private void Update_viewModel_InputBearingSelected(global::Microsoft.UI.Xaml.Controls.ComboBoxItem obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(this.obj56, obj, null);
                }
            }
            /// <summary>
            /// Converts InputRaceForeground to a Brush for the TextBlock obj63.
            /// </summary>
            private void Update_viewModel_InputRaceForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj63, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Converts InputBloodForeground to a Brush for the TextBlock obj71.
            /// </summary>
            private void Update_viewModel_InputBloodForeground(string obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj71, (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Fills obj72 from InputBloodItems before the selection below is applied.
            /// </summary>
            private void Update_viewModel_InputBloodItems(global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Controls.ComboBoxItem> obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(this.obj72, obj, null);
                }
            }
            /// <summary>
            /// Selects InputBloodSelected in obj72 after its items were set.
            /// </summary>
            private void Update_viewModel_InputBloodSelected(global::Microsoft.UI.Xaml.Controls.ComboBoxItem obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(this.obj72, obj, null);
                }
            }
            /// <summary>
            /// IsChecked takes a nullable bool, so the view model's bool is widened: true stays
            /// true and false stays false, and the indeterminate null state never comes from this
            /// property.
            /// </summary>
            private void Update_viewModel_ChbKeepRace(bool obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(this.obj75, (global::System.Nullable<bool>)obj, null);
                }
            }
            /// <summary>
            /// InputsRace4Enabled sets obj76's IsEnabled and is pushed just before InputRace4 in
            /// Update_viewModel.
            /// </summary>
            private void Update_viewModel_InputsRace4Enabled(bool obj, int phase)
            {
                if((phase & (NOT_PHASED | DATA_CHANGED | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj76, obj);
                }
            }
        }
    }
}

#pragma warning restore 1591
