namespace winreg.Pages
{
    public sealed partial class CreateKyCRHZReport
    {
        private partial class CreateKyCRHZReport_obj1_Bindings
        {
            private partial class CreateKyCRHZReport_obj1_BindingsTracking
            {
                public void PropertyChanged_viewModel(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    // When no binding object comes back, the event is dropped and no control is
                    // touched.
                    global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings is not null)
                    {
                        string propName = e.PropertyName;
                        // A sender of any other type gives null here, and then nothing below
                        // updates.
                        global::winreg.ViewModel.CreateKyCRHZViewModel obj = sender as global::winreg.ViewModel.CreateKyCRHZViewModel;
                        // A null or empty property name means "everything changed" under
                        // INotifyPropertyChanged, so every bound value is re-read from the view
                        // model.
                        if (string.IsNullOrEmpty(propName))
                        {
                            /* No properties - update all */
                            if (obj is not null)
                            {
                                // Each Items list is pushed before its Selected value (print,
                                // bearing, blood, type), so a selection is applied against the
                                // current list rather than a stale one. Keep that order if lines
                                // are added or moved.
                                bindings.Update_viewModel_MessageTextVisible(obj.MessageTextVisible, DATA_CHANGED);
                                bindings.Update_viewModel_MessageBackround(obj.MessageBackround, DATA_CHANGED);
                                bindings.Update_viewModel_ContentEnabled(obj.ContentEnabled, DATA_CHANGED);
                                bindings.Update_viewModel_MoveRangeVisibility(obj.MoveRangeVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_AnimalGridVisibility(obj.AnimalGridVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsMatkaVisibility(obj.InputsMatkaVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsOtecVisibility(obj.InputsOtecVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsGridVisibility(obj.InputsGridVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsZameranieVisibility(obj.InputsZameranieVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsFarmVisibility(obj.InputsFarmVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsUhynVisibility(obj.InputsUhynVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsNarodVisibility(obj.InputsNarodVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsStateVisibility(obj.InputsStateVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsExportFarmVisibility(obj.InputsExportFarmVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsBrookerFarmVisibility(obj.InputsBrookerFarmVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_ImportExcelVisibility(obj.ImportExcelVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_GoatRegister(obj.GoatRegister, DATA_CHANGED);
                                bindings.Update_viewModel_BtnSaveVisibility(obj.BtnSaveVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_BtnSubmitVisibility(obj.BtnSubmitVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_SubmitButtonText(obj.SubmitButtonText, DATA_CHANGED);
                                bindings.Update_viewModel_BtnClearVisibility(obj.BtnClearVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_PrintVisibility(obj.PrintVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_PrintItems(obj.PrintItems, DATA_CHANGED);
                                bindings.Update_viewModel_PrintSelected(obj.PrintSelected, DATA_CHANGED);
                                bindings.Update_viewModel_InputBrookerFarmForeground(obj.InputBrookerFarmForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputBrookerFarm(obj.InputBrookerFarm, DATA_CHANGED);
                                bindings.Update_viewModel_InputExportFarmForeground(obj.InputExportFarmForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputExportFarm(obj.InputExportFarm, DATA_CHANGED);
                                bindings.Update_viewModel_InputStateForeground(obj.InputStateForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputState(obj.InputState, DATA_CHANGED);
                                bindings.Update_viewModel_InputDatNarodForeground(obj.InputDatNarodForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputDatNarod(obj.InputDatNarod, DATA_CHANGED);
                                bindings.Update_viewModel_InputDatUhynu(obj.InputDatUhynu, DATA_CHANGED);
                                bindings.Update_viewModel_InputFarmForeground(obj.InputFarmForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputFarmName(obj.InputFarmName, DATA_CHANGED);
                                bindings.Update_viewModel_InputFarm(obj.InputFarm, DATA_CHANGED);
                                bindings.Update_viewModel_FindFarmCmd(obj.FindFarmCmd, DATA_CHANGED);
                                bindings.Update_viewModel_InputsZameranieForeground(obj.InputsZameranieForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputBearingItems(obj.InputBearingItems, DATA_CHANGED);
                                bindings.Update_viewModel_InputBearingSelected(obj.InputBearingSelected, DATA_CHANGED);
                                bindings.Update_viewModel_InputRaceForeground(obj.InputRaceForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputBloodForeground(obj.InputBloodForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputBloodItems(obj.InputBloodItems, DATA_CHANGED);
                                bindings.Update_viewModel_InputBloodSelected(obj.InputBloodSelected, DATA_CHANGED);
                                bindings.Update_viewModel_ChbKeepRace(obj.ChbKeepRace, DATA_CHANGED);
                                bindings.Update_viewModel_InputsRace4Enabled(obj.InputsRace4Enabled, DATA_CHANGED);
                                bindings.Update_viewModel_InputRace4(obj.InputRace4, DATA_CHANGED);
                                bindings.Update_viewModel_InputsRace3Enabled(obj.InputsRace3Enabled, DATA_CHANGED);
                                bindings.Update_viewModel_InputRace3(obj.InputRace3, DATA_CHANGED);
                                bindings.Update_viewModel_InputsRace2Enabled(obj.InputsRace2Enabled, DATA_CHANGED);
                                bindings.Update_viewModel_InputRace2(obj.InputRace2, DATA_CHANGED);
                                bindings.Update_viewModel_InputRace1(obj.InputRace1, DATA_CHANGED);
                                bindings.Update_viewModel_InputOtec(obj.InputOtec, DATA_CHANGED);
                                bindings.Update_viewModel_InputMatka(obj.InputMatka, DATA_CHANGED);
                                bindings.Update_viewModel_InputAnimalForeground(obj.InputAnimalForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputAnimalEnabled(obj.InputAnimalEnabled, DATA_CHANGED);
                                bindings.Update_viewModel_InputAnimal(obj.InputAnimal, DATA_CHANGED);
                                bindings.Update_viewModel_InputAnimalFromForeground(obj.InputAnimalFromForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputAnimalFrom(obj.InputAnimalFrom, DATA_CHANGED);
                                bindings.Update_viewModel_InputAnimalToForeground(obj.InputAnimalToForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputAnimalTo(obj.InputAnimalTo, DATA_CHANGED);
                                bindings.Update_viewModel_LblReportDateText(obj.LblReportDateText, DATA_CHANGED);
                                bindings.Update_viewModel_ReportDateVisibility(obj.ReportDateVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputDateForeground(obj.InputDateForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputTypeForeground(obj.InputTypeForeground, DATA_CHANGED);
                                bindings.Update_viewModel_InputsTypeVisibility(obj.InputsTypeVisibility, DATA_CHANGED);
                                bindings.Update_viewModel_InputsTypeEnabled(obj.InputsTypeEnabled, DATA_CHANGED);
                                bindings.Update_viewModel_InputTypeItems(obj.InputTypeItems, DATA_CHANGED);
                                bindings.Update_viewModel_InputTypeSelected(obj.InputTypeSelected, DATA_CHANGED);
                                bindings.Update_viewModel_InputDateText(obj.InputDateText, DATA_CHANGED);
                                bindings.Update_viewModel_InputDate(obj.InputDate, DATA_CHANGED);
                                bindings.Update_viewModel_IsDatePickerOpen(obj.IsDatePickerOpen, DATA_CHANGED);
                                bindings.Update_viewModel_CloseMessageCmd(obj.CloseMessageCmd, DATA_CHANGED);
                                bindings.Update_viewModel_MessageText(obj.MessageText, DATA_CHANGED);
                            }
                        }
                        else
                        {
                            // A name not listed here refreshes nothing. A new view model property
                            // only reaches the page if it has its own case.
                            switch(propName)
                            {
                                case "MessageTextVisible":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_MessageTextVisible(obj.MessageTextVisible, DATA_CHANGED);
                                    }
                                    break;
                                case "MessageBackround":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_MessageBackround(obj.MessageBackround, DATA_CHANGED);
                                    }
                                    break;
                                case "ContentEnabled":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_ContentEnabled(obj.ContentEnabled, DATA_CHANGED);
                                    }
                                    break;
                                case "MoveRangeVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_MoveRangeVisibility(obj.MoveRangeVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "AnimalGridVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_AnimalGridVisibility(obj.AnimalGridVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsMatkaVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsMatkaVisibility(obj.InputsMatkaVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsOtecVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsOtecVisibility(obj.InputsOtecVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsGridVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsGridVisibility(obj.InputsGridVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsZameranieVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsZameranieVisibility(obj.InputsZameranieVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsFarmVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsFarmVisibility(obj.InputsFarmVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsUhynVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsUhynVisibility(obj.InputsUhynVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsNarodVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsNarodVisibility(obj.InputsNarodVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsStateVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsStateVisibility(obj.InputsStateVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsExportFarmVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsExportFarmVisibility(obj.InputsExportFarmVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsBrookerFarmVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsBrookerFarmVisibility(obj.InputsBrookerFarmVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "ImportExcelVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_ImportExcelVisibility(obj.ImportExcelVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "GoatRegister":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_GoatRegister(obj.GoatRegister, DATA_CHANGED);
                                    }
                                    break;
                                case "BtnSaveVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_BtnSaveVisibility(obj.BtnSaveVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "BtnSubmitVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_BtnSubmitVisibility(obj.BtnSubmitVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "SubmitButtonText":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_SubmitButtonText(obj.SubmitButtonText, DATA_CHANGED);
                                    }
                                    break;
                                case "BtnClearVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_BtnClearVisibility(obj.BtnClearVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "PrintVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_PrintVisibility(obj.PrintVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "PrintItems":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_PrintItems(obj.PrintItems, DATA_CHANGED);
                                    }
                                    break;
                                case "PrintSelected":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_PrintSelected(obj.PrintSelected, DATA_CHANGED);
                                    }
                                    break;
                                case "InputBrookerFarmForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputBrookerFarmForeground(obj.InputBrookerFarmForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputBrookerFarm":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputBrookerFarm(obj.InputBrookerFarm, DATA_CHANGED);
                                    }
                                    break;
                                case "InputExportFarmForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputExportFarmForeground(obj.InputExportFarmForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputExportFarm":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputExportFarm(obj.InputExportFarm, DATA_CHANGED);
                                    }
                                    break;
                                case "InputStateForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputStateForeground(obj.InputStateForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputState":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputState(obj.InputState, DATA_CHANGED);
                                    }
                                    break;
                                case "InputDatNarodForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputDatNarodForeground(obj.InputDatNarodForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputDatNarod":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputDatNarod(obj.InputDatNarod, DATA_CHANGED);
                                    }
                                    break;
                                case "InputDatUhynu":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputDatUhynu(obj.InputDatUhynu, DATA_CHANGED);
                                    }
                                    break;
                                case "InputFarmForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputFarmForeground(obj.InputFarmForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputFarmName":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputFarmName(obj.InputFarmName, DATA_CHANGED);
                                    }
                                    break;
                                case "InputFarm":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputFarm(obj.InputFarm, DATA_CHANGED);
                                    }
                                    break;
                                case "FindFarmCmd":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_FindFarmCmd(obj.FindFarmCmd, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsZameranieForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsZameranieForeground(obj.InputsZameranieForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputBearingItems":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputBearingItems(obj.InputBearingItems, DATA_CHANGED);
                                    }
                                    break;
                                case "InputBearingSelected":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputBearingSelected(obj.InputBearingSelected, DATA_CHANGED);
                                    }
                                    break;
                                case "InputRaceForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputRaceForeground(obj.InputRaceForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputBloodForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputBloodForeground(obj.InputBloodForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputBloodItems":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputBloodItems(obj.InputBloodItems, DATA_CHANGED);
                                    }
                                    break;
                                case "InputBloodSelected":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputBloodSelected(obj.InputBloodSelected, DATA_CHANGED);
                                    }
                                    break;
                                case "ChbKeepRace":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_ChbKeepRace(obj.ChbKeepRace, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsRace4Enabled":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsRace4Enabled(obj.InputsRace4Enabled, DATA_CHANGED);
                                    }
                                    break;
                                case "InputRace4":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputRace4(obj.InputRace4, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsRace3Enabled":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsRace3Enabled(obj.InputsRace3Enabled, DATA_CHANGED);
                                    }
                                    break;
                                case "InputRace3":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputRace3(obj.InputRace3, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsRace2Enabled":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsRace2Enabled(obj.InputsRace2Enabled, DATA_CHANGED);
                                    }
                                    break;
                                case "InputRace2":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputRace2(obj.InputRace2, DATA_CHANGED);
                                    }
                                    break;
                                case "InputRace1":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputRace1(obj.InputRace1, DATA_CHANGED);
                                    }
                                    break;
                                case "InputOtec":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputOtec(obj.InputOtec, DATA_CHANGED);
                                    }
                                    break;
                                case "InputMatka":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputMatka(obj.InputMatka, DATA_CHANGED);
                                    }
                                    break;
                                case "InputAnimalForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputAnimalForeground(obj.InputAnimalForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputAnimalEnabled":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputAnimalEnabled(obj.InputAnimalEnabled, DATA_CHANGED);
                                    }
                                    break;
                                case "InputAnimal":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputAnimal(obj.InputAnimal, DATA_CHANGED);
                                    }
                                    break;
                                case "InputAnimalFromForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputAnimalFromForeground(obj.InputAnimalFromForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputAnimalFrom":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputAnimalFrom(obj.InputAnimalFrom, DATA_CHANGED);
                                    }
                                    break;
                                case "InputAnimalToForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputAnimalToForeground(obj.InputAnimalToForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputAnimalTo":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputAnimalTo(obj.InputAnimalTo, DATA_CHANGED);
                                    }
                                    break;
                                case "LblReportDateText":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_LblReportDateText(obj.LblReportDateText, DATA_CHANGED);
                                    }
                                    break;
                                case "ReportDateVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_ReportDateVisibility(obj.ReportDateVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputDateForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputDateForeground(obj.InputDateForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputTypeForeground":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputTypeForeground(obj.InputTypeForeground, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsTypeVisibility":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsTypeVisibility(obj.InputsTypeVisibility, DATA_CHANGED);
                                    }
                                    break;
                                case "InputsTypeEnabled":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputsTypeEnabled(obj.InputsTypeEnabled, DATA_CHANGED);
                                    }
                                    break;
                                case "InputTypeItems":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputTypeItems(obj.InputTypeItems, DATA_CHANGED);
                                    }
                                    break;
                                case "InputTypeSelected":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputTypeSelected(obj.InputTypeSelected, DATA_CHANGED);
                                    }
                                    break;
                                case "InputDateText":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputDateText(obj.InputDateText, DATA_CHANGED);
                                    }
                                    break;
                                case "InputDate":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_InputDate(obj.InputDate, DATA_CHANGED);
                                    }
                                    break;
                                case "IsDatePickerOpen":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_IsDatePickerOpen(obj.IsDatePickerOpen, DATA_CHANGED);
                                    }
                                    break;
                                case "CloseMessageCmd":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_CloseMessageCmd(obj.CloseMessageCmd, DATA_CHANGED);
                                    }
                                    break;
                                case "MessageText":
                                    if (obj is not null)
                                    {
                                        bindings.Update_viewModel_MessageText(obj.MessageText, DATA_CHANGED);
                                    }
                                    break;
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Moves the PropertyChanged subscription from the previous view model to the new
                /// one, so at most one view model feeds this page at a time.
                /// </summary>
                public void UpdateChildListeners_viewModel(global::winreg.ViewModel.CreateKyCRHZViewModel obj)
                {
                    // Casting to object forces a reference comparison. Passing the same instance
                    // again leaves the handler in place instead of attaching it twice.
                    if ((object)obj != (object)cache_viewModel)
                    {
                        if (cache_viewModel is not null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)cache_viewModel).PropertyChanged -= PropertyChanged_viewModel;
                            // Detaching before the cache is replaced stops the old view model from
                            // calling into this page. A null argument just detaches and leaves the
                            // cache empty.
                            cache_viewModel = null;
                        }
                        if (obj is not null)
                        {
                            cache_viewModel = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_viewModel;
                        }
                    }
                }
                
                public void PropertyChanged_viewModel_GoatRegister(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings is not null)
                    {
                        string propName = e.PropertyName;
                        global::System.Collections.ObjectModel.ObservableCollection<global::winreg.Model.Goats.GoatAnimal> obj = sender as global::System.Collections.ObjectModel.ObservableCollection<global::winreg.Model.Goats.GoatAnimal>;
                        if (string.IsNullOrEmpty(propName))
                        {
                            /* No properties - update all */
                        }
                    }
                }
                
                public void CollectionChanged_viewModel_GoatRegister(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                    global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings is not null)
                    {
                        global::System.Collections.ObjectModel.ObservableCollection<global::winreg.Model.Goats.GoatAnimal> obj = sender as global::System.Collections.ObjectModel.ObservableCollection<global::winreg.Model.Goats.GoatAnimal>;
                    }
                }
                
                /// <summary>
                /// Same swap as for the view model, but both PropertyChanged and CollectionChanged
                /// are moved together, so the two stay subscribed to the same collection.
                /// </summary>
                public void UpdateChildListeners_viewModel_GoatRegister(global::System.Collections.ObjectModel.ObservableCollection<global::winreg.Model.Goats.GoatAnimal> obj)
                {
                    // ObservableCollection does not overload ==, so this is a reference
                    // comparison. Passing the same collection again keeps the existing handlers.
                    if (obj != cache_viewModel_GoatRegister)
                    {
                        if (cache_viewModel_GoatRegister is not null)
                        {
                            ((global::System.ComponentModel.INotifyPropertyChanged)cache_viewModel_GoatRegister).PropertyChanged -= PropertyChanged_viewModel_GoatRegister;
                            ((global::System.Collections.Specialized.INotifyCollectionChanged)cache_viewModel_GoatRegister).CollectionChanged -= CollectionChanged_viewModel_GoatRegister;
                            cache_viewModel_GoatRegister = null;
                        }
                        if (obj is not null)
                        {
                            cache_viewModel_GoatRegister = obj;
                            ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_viewModel_GoatRegister;
                            ((global::System.Collections.Specialized.INotifyCollectionChanged)obj).CollectionChanged += CollectionChanged_viewModel_GoatRegister;
                        }
                    }
                }
                
                /// <summary>
                /// Pushes the combo box's SelectedItem back to the view model whenever it changes.
                /// The callback token is not kept, so the listener stays for the control's
                /// lifetime.
                /// </summary>
                public void RegisterTwoWayListener_34(global::Microsoft.UI.Xaml.Controls.ComboBox sourceObject)
                {
                    // This fires for every SelectedItem change, including ones caused by the view
                    // model itself. The update it triggers must therefore tolerate receiving a
                    // value it already holds.
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.ComboBox.SelectedItemProperty, (sender, prop) =>
                    {
                        global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings bindings = TryGetBindingObject();
                        if (bindings is not null)
                        {
                            // SourceObject.SelectedItem
                            bindings.UpdateTwoWay_34_SelectedItem();
                        }
                    });
                }
                /// <summary>
                /// Pushes the text box's Text back to the view model on every change, including
                /// each keystroke.
                /// </summary>
                public void RegisterTwoWayListener_40(global::Microsoft.UI.Xaml.Controls.AutoSuggestBox sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.AutoSuggestBox.TextProperty, (sender, prop) =>
                    {
                        global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings bindings = TryGetBindingObject();
                        if (bindings is not null)
                        {
                            // SourceObject.Text
                            bindings.UpdateTwoWay_40_Text();
                        }
                    });
                }
                /// <summary>
                /// Same text write-back as listener 40, for a different AutoSuggestBox.
                /// </summary>
                public void RegisterTwoWayListener_43(global::Microsoft.UI.Xaml.Controls.AutoSuggestBox sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.AutoSuggestBox.TextProperty, (sender, prop) =>
                    {
                        global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings bindings = TryGetBindingObject();
                        if (bindings is not null)
                        {
                            // SourceObject.Text
                            bindings.UpdateTwoWay_43_Text();
                        }
                    });
                }
                /// <summary>
                /// Same text write-back as listener 40, for a different AutoSuggestBox.
                /// </summary>
                public void RegisterTwoWayListener_46(global::Microsoft.UI.Xaml.Controls.AutoSuggestBox sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.AutoSuggestBox.TextProperty, (sender, prop) =>
                    {
                        global::winreg.Pages.CreateKyCRHZReport.CreateKyCRHZReport_obj1_Bindings bindings = TryGetBindingObject();
                        if (bindings is not null)
                        {
                            // SourceObject.Text
                            bindings.UpdateTwoWay_46_Text();
                        }
                    });
                }
            }
        }
    }
}
