/*
 * Keeps the controls of the report-entry page in step with a CreateKyCRHZViewModel in both
 * directions. Each Update_viewModel_X method takes one view-model value and a phase bit mask. When
 * the mask matches, it pushes the value into one or more numbered control fields through the
 * page's XamlBindingSetters helpers. Each UpdateTwoWay_N method works the other way: it copies a
 * control's current value back into a view-model property, but only once the bindings object is
 * initialized and both dataRoot and its viewModel are non-null. Date values pass through the
 * converter looked up as DateTimeConverter in both directions, and a nested tracking class reaches
 * the bindings object only through a weak reference.
 */
namespace winreg.Pages
{
    public sealed partial class CreateKyCRHZReport : global::Microsoft.UI.Xaml.Controls.Page, global::Microsoft.UI.Xaml.Markup.IComponentConnector 
    {
        private partial class CreateKyCRHZReport_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, ICreateKyCRHZReport_Bindings
        {
            /// <summary>
            /// Pushes the view-model's InputRace4 string into the AutoSuggestBox obj76, and
            /// UpdateTwoWay_76_Text carries user edits back, so obj76 and InputRace4 form one round
            /// trip.
            /// </summary>
            private void Update_viewModel_InputRace4(global::System.String obj, int phase)
            {
                // The guard lets the update through when phase has bit 31, bit 30 or bit 0 set.
                // For example, phase 1 gives 1 & mask = 1 and the text is set, while phase 2 gives
                // 0 and nothing changes. Every setter in this class uses this same mask except the
                // OpenCalendarCmd one.
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj76, obj, null);
                }
            }
            /// <summary>
            /// Enables or disables obj78, the same AutoSuggestBox that Update_viewModel_InputRace3
            /// fills, so the Race3 field takes both its value and its enabled state from the view
            /// model.
            /// </summary>
            private void Update_viewModel_InputsRace3Enabled(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj78, obj);
                }
            }
            /// <summary>
            /// Writes InputRace3 into obj78, and text typed there goes back through
            /// UpdateTwoWay_78_Text.
            /// </summary>
            private void Update_viewModel_InputRace3(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj78, obj, null);
                }
            }
            /// <summary>
            /// Controls IsEnabled of obj80, which also receives the InputRace2 text in the next
            /// method.
            /// </summary>
            private void Update_viewModel_InputsRace2Enabled(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj80, obj);
                }
            }
            /// <summary>
            /// Sets the obj80 text from InputRace2, matched by UpdateTwoWay_80_Text on the way
            /// back.
            /// </summary>
            private void Update_viewModel_InputRace2(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj80, obj, null);
                }
            }
            /// <summary>
            /// Race1 has a text setter on obj82 but, as with Race4, no enabled-state setter in this
            /// class, unlike Race2 and Race3.
            /// </summary>
            private void Update_viewModel_InputRace1(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj82, obj, null);
                }
            }
            /// <summary>
            /// Fills AutoSuggestBox obj86 with InputOtec, and UpdateTwoWay_86_Text writes edits
            /// back.
            /// </summary>
            private void Update_viewModel_InputOtec(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj86, obj, null);
                }
            }
            /// <summary>
            /// Fills AutoSuggestBox obj88 with InputMatka, and UpdateTwoWay_88_Text writes edits
            /// back.
            /// </summary>
            private void Update_viewModel_InputMatka(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_AutoSuggestBox_Text(this.obj88, obj, null);
                }
            }
            /// <summary>
            /// Colours TextBlock obj89 from InputAnimalForeground.
            /// </summary>
            private void Update_viewModel_InputAnimalForeground(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    // The view model supplies the colour as a string, so
                    // XamlBindingHelper.ConvertValue turns it into a Brush before the Foreground
                    // setter receives it; the other foreground methods repeat this step.
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj89, (global::Microsoft.UI.Xaml.Media.Brush) global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Enables or disables TextBox obj90, which Update_viewModel_InputAnimal also fills.
            /// </summary>
            private void Update_viewModel_InputAnimalEnabled(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj90, obj);
                }
            }
            /// <summary>
            /// Sets the TextBox obj90 text. This uses the TextBox setter, not the AutoSuggestBox
            /// one used for the race and parent fields.
            /// </summary>
            private void Update_viewModel_InputAnimal(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBox_Text(this.obj90, obj, null);
                }
            }
            /// <summary>
            /// Colours TextBlock obj91 with the same string-to-Brush conversion used for obj89.
            /// </summary>
            private void Update_viewModel_InputAnimalFromForeground(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj91, (global::Microsoft.UI.Xaml.Media.Brush) global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Writes InputAnimalFrom into TextBox obj92, and UpdateTwoWay_92_Text returns edits.
            /// </summary>
            private void Update_viewModel_InputAnimalFrom(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBox_Text(this.obj92, obj, null);
                }
            }
            /// <summary>
            /// Colours TextBlock obj93 the same way as the other foreground setters.
            /// </summary>
            private void Update_viewModel_InputAnimalToForeground(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj93, (global::Microsoft.UI.Xaml.Media.Brush) global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Writes InputAnimalTo into TextBox obj94, and UpdateTwoWay_94_Text returns edits.
            /// </summary>
            private void Update_viewModel_InputAnimalTo(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBox_Text(this.obj94, obj, null);
                }
            }
            /// <summary>
            /// Sets the text of TextBlock obj95. The same element also takes its visibility from
            /// ReportDateVisibility and its colour from InputDateForeground, so three view-model
            /// properties meet on it.
            /// </summary>
            private void Update_viewModel_LblReportDateText(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj95, obj, null);
                }
            }
            /// <summary>
            /// Applies one Visibility value to obj95, obj96 and obj100 in turn, so the label, obj96
            /// and the date picker show or hide together. Adding an element to this group means
            /// adding another setter line here.
            /// </summary>
            private void Update_viewModel_ReportDateVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj95, obj);
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj96, obj);
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj100, obj);
                }
            }
            /// <summary>
            /// Colours obj95, the TextBlock whose text comes from LblReportDateText.
            /// </summary>
            private void Update_viewModel_InputDateForeground(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj95, (global::Microsoft.UI.Xaml.Media.Brush) global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Colours TextBlock obj97, which shares its visibility with obj98 through
            /// InputsTypeVisibility.
            /// </summary>
            private void Update_viewModel_InputTypeForeground(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Foreground(this.obj97, (global::Microsoft.UI.Xaml.Media.Brush) global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), obj), null);
                }
            }
            /// <summary>
            /// Shows or hides obj97 and obj98 as a pair from a single value.
            /// </summary>
            private void Update_viewModel_InputsTypeVisibility(global::Microsoft.UI.Xaml.Visibility obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj97, obj);
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj98, obj);
                }
            }
            /// <summary>
            /// Enables or disables obj98, the selector whose items and selection are set by the
            /// next two methods.
            /// </summary>
            private void Update_viewModel_InputsTypeEnabled(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj98, obj);
                }
            }
            /// <summary>
            /// Hands the view model's list of ComboBoxItem objects to obj98 as its ItemsSource. The
            /// selection is set separately by Update_viewModel_InputTypeSelected.
            /// </summary>
            private void Update_viewModel_InputTypeItems(global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Controls.ComboBoxItem> obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(this.obj98, obj, null);
                }
            }
            /// <summary>
            /// Sets SelectedItem on obj98 from InputTypeSelected, and UpdateTwoWay_98_SelectedItem
            /// writes a user's choice back as a ComboBoxItem.
            /// </summary>
            private void Update_viewModel_InputTypeSelected(global::Microsoft.UI.Xaml.Controls.ComboBoxItem obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(this.obj98, obj, null);
                }
            }
            /// <summary>
            /// Writes InputDateText into TextBox obj99, and UpdateTwoWay_99_Text returns edits.
            /// </summary>
            private void Update_viewModel_InputDateText(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBox_Text(this.obj99, obj, null);
                }
            }
            /// <summary>
            /// Sets the Date of CalendarDatePicker obj100. The view model holds a non-nullable
            /// DateTime while the picker takes a nullable DateTimeOffset, so the value goes through
            /// the DateTimeConverter's Convert with that target type.
            /// </summary>
            private void Update_viewModel_InputDate(global::System.DateTime obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_Date(this.obj100, (global::System.Nullable<global::System.DateTimeOffset>) LookupConverter("DateTimeConverter").Convert(obj, typeof(global::System.Nullable<global::System.DateTimeOffset>), null, null), null);
                }
            }
            /// <summary>
            /// Opens or closes the obj100 calendar from IsDatePickerOpen.
            /// UpdateTwoWay_100_IsCalendarOpen reports the picker's own state back, so the open
            /// state can change from either side.
            /// </summary>
            private void Update_viewModel_IsDatePickerOpen(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_CalendarDatePicker_IsCalendarOpen(this.obj100, obj);
                }
            }
            /// <summary>
            /// Assigns OpenCalendarCmd as the command of button obj101.
            /// </summary>
            private void Update_viewModel_OpenCalendarCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                // This mask leaves out bit 30. A phase of 1 << 30 alone gives 0 here, so the
                // command stays as it was, while that same phase passes every other setter in this
                // class.
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj101, obj, null);
                }
            }
            /// <summary>
            /// Assigns CloseMessageCmd to button obj102 under the usual three-bit mask.
            /// </summary>
            private void Update_viewModel_CloseMessageCmd(global::System.Windows.Input.ICommand obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ButtonBase_Command(this.obj102, obj, null);
                }
            }
            /// <summary>
            /// Sets the text of Run obj104, an inline text element, from MessageText.
            /// </summary>
            private void Update_viewModel_MessageText(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::winreg.Pages.CreateKyCRHZReport.XamlBindingSetters.Set_Microsoft_UI_Xaml_Documents_Run_Text(this.obj104, obj, null);
                }
            }
            /// <summary>
            /// The two-way handlers start here. Each copies one control value into the view model
            /// and does nothing until initialized is set and both dataRoot and dataRoot.viewModel
            /// exist. A change raised during loading, or after the view model is cleared, is
            /// therefore dropped instead of dereferencing null.
            /// </summary>
            private void UpdateTwoWay_34_SelectedItem()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    // SelectedItem is cast to ComboBoxItem because PrintSelected is typed that
                    // way.
                    this.dataRoot.viewModel.PrintSelected = (global::Microsoft.UI.Xaml.Controls.ComboBoxItem)this.obj34.SelectedItem;
                }
            }
            /// <summary>
            /// Copies the obj40 text into InputBrookerFarm; no one-way setter for obj40 appears in
            /// this class.
            /// </summary>
            private void UpdateTwoWay_40_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputBrookerFarm = this.obj40.Text;
                }
            }
            /// <summary>
            /// Copies the obj43 text into InputExportFarm.
            /// </summary>
            private void UpdateTwoWay_43_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputExportFarm = this.obj43.Text;
                }
            }
            /// <summary>
            /// Copies the obj46 text into InputState.
            /// </summary>
            private void UpdateTwoWay_46_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputState = this.obj46.Text;
                }
            }
            /// <summary>
            /// Passes the obj48 Date back through DateTimeConverter with a nullable DateTime as the
            /// target type, which matches the type of InputDatNarod.
            /// </summary>
            private void UpdateTwoWay_48_Date()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputDatNarod = (global::System.Nullable<global::System.DateTime>) LookupConverter("DateTimeConverter").ConvertBack(this.obj48.Date, typeof(global::System.Nullable<global::System.DateTime>), null, null);
                }
            }
            /// <summary>
            /// Uses the same conversion as for obj48 and stores the result in InputDatUhynu.
            /// </summary>
            private void UpdateTwoWay_50_Date()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputDatUhynu = (global::System.Nullable<global::System.DateTime>) LookupConverter("DateTimeConverter").ConvertBack(this.obj50.Date, typeof(global::System.Nullable<global::System.DateTime>), null, null);
                }
            }
            /// <summary>
            /// Copies the obj53 text into InputFarm.
            /// </summary>
            private void UpdateTwoWay_53_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputFarm = this.obj53.Text;
                }
            }
            /// <summary>
            /// Stores the obj56 selection as InputBearingSelected, cast to ComboBoxItem.
            /// </summary>
            private void UpdateTwoWay_56_SelectedItem()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputBearingSelected = (global::Microsoft.UI.Xaml.Controls.ComboBoxItem)this.obj56.SelectedItem;
                }
            }
            /// <summary>
            /// Stores the obj72 selection as InputBloodSelected, cast to ComboBoxItem.
            /// </summary>
            private void UpdateTwoWay_72_SelectedItem()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputBloodSelected = (global::Microsoft.UI.Xaml.Controls.ComboBoxItem)this.obj72.SelectedItem;
                }
            }
            /// <summary>
            /// Copies the obj75 check state into ChbKeepRace. It reads Value from the nullable
            /// IsChecked because ChbKeepRace is assigned a plain bool.
            /// </summary>
            private void UpdateTwoWay_75_IsChecked()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.ChbKeepRace = this.obj75.IsChecked.Value;
                }
            }
            /// <summary>
            /// Return half of the InputRace4 pair. The handlers that follow repeat this pattern for
            /// Race3, Race2, Race1, Otec, Matka and the animal fields.
            /// </summary>
            private void UpdateTwoWay_76_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputRace4 = this.obj76.Text;
                }
            }
            private void UpdateTwoWay_78_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputRace3 = this.obj78.Text;
                }
            }
            private void UpdateTwoWay_80_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputRace2 = this.obj80.Text;
                }
            }
            private void UpdateTwoWay_82_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputRace1 = this.obj82.Text;
                }
            }
            /// <summary>
            /// Return half of the obj86 and InputOtec pair.
            /// </summary>
            private void UpdateTwoWay_86_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputOtec = this.obj86.Text;
                }
            }
            private void UpdateTwoWay_88_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputMatka = this.obj88.Text;
                }
            }
            /// <summary>
            /// Sends the obj90 text to InputAnimal, even though the view model can disable obj90
            /// through InputAnimalEnabled.
            /// </summary>
            private void UpdateTwoWay_90_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputAnimal = this.obj90.Text;
                }
            }
            private void UpdateTwoWay_92_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputAnimalFrom = this.obj92.Text;
                }
            }
            private void UpdateTwoWay_94_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputAnimalTo = this.obj94.Text;
                }
            }
            /// <summary>
            /// Closes the loop with Update_viewModel_InputTypeSelected for obj98.
            /// </summary>
            private void UpdateTwoWay_98_SelectedItem()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputTypeSelected = (global::Microsoft.UI.Xaml.Controls.ComboBoxItem)this.obj98.SelectedItem;
                }
            }
            /// <summary>
            /// Closes the loop for obj99 and InputDateText.
            /// </summary>
            private void UpdateTwoWay_99_Text()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputDateText = this.obj99.Text;
                }
            }
            /// <summary>
            /// Converts the obj100 Date back with DateTime as the target type rather than a
            /// nullable one, because InputDate is assigned a plain DateTime, unlike InputDatNarod
            /// and InputDatUhynu.
            /// </summary>
            private void UpdateTwoWay_100_Date()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.InputDate = (global::System.DateTime)LookupConverter("DateTimeConverter").ConvertBack(this.obj100.Date, typeof(global::System.DateTime), null, null);
                }
            }
            /// <summary>
            /// Reports the picker's calendar state to IsDatePickerOpen, the reverse of
            /// Update_viewModel_IsDatePickerOpen.
            /// </summary>
            private void UpdateTwoWay_100_IsCalendarOpen()
             {
                if (this.initialized && this.dataRoot != null && this.dataRoot.viewModel != null)
                {
                    this.dataRoot.viewModel.IsDatePickerOpen = this.obj100.IsCalendarOpen;
                }
            }
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2503")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            private partial class CreateKyCRHZReport_obj1_BindingsTracking
            {
                /// <summary>
                /// Holds the bindings object weakly so this tracker does not keep it alive; it is
                /// set to null once the target is found to be gone.
                /// </summary>
                private global::System.WeakReference<global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings> weakRefToBindingObj; 

                public CreateKyCRHZReport_obj1_BindingsTracking(global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings obj)
                {
                    this.weakRefToBindingObj = new global::System.WeakReference<global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings>(obj);
                }

                /// <summary>
                /// Returns the bindings object while it is still alive, or null otherwise. The
                /// first time the target is found collected, the reference is cleared and the
                /// listeners are released, so later calls return null at once without repeating the
                /// release.
                /// </summary>
                public global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings TryGetBindingObject()
                {
                    global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings bindingObject = null;
                    if (this.weakRefToBindingObj != null)
                    {
                        this.weakRefToBindingObj.TryGetTarget(out bindingObject);
                        if (bindingObject == null)
                        {
                            this.weakRefToBindingObj = null;
                            this.ReleaseAllListeners();
                        }
                    }
                    return bindingObject;
                }

                /// <summary>
                /// Passes null to the viewModel and GoatRegister listener-update methods. Besides
                /// being called from TryGetBindingObject, it is public, so other code can call it
                /// directly.
                /// </summary>
                public void ReleaseAllListeners()
                {
                    this.UpdateChildListeners_viewModel(null);
                    this.UpdateChildListeners_viewModel_GoatRegister(null);
                }

                /// <summary>
                /// Cache slots typed for the view model and for its GoatRegister collection of
                /// GoatAnimal items.
                /// </summary>
                private winreg.ViewModel.CreateKyCRHZViewModel cache_viewModel;
                private global::System.Collections.ObjectModel.ObservableCollection<winreg.Model.Goats.GoatAnimal> cache_viewModel_GoatRegister;
            }
        }
    }
}
