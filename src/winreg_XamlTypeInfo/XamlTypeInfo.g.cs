#pragma warning disable 1591

namespace winreg.winreg_XamlTypeInfo
{
    partial class XamlTypeInfoProvider
    {
        private object get_450_Animal_deadDate(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.deadDate;
        }
        private void set_450_Animal_deadDate(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.deadDate =(global::System.Nullable<global::System.DateTime>) Value;
        }
        private object get_451_Animal_passDeadDate(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.passDeadDate;
        }
        private void set_451_Animal_passDeadDate(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.passDeadDate =(global::System.Nullable<global::System.DateTime>) Value;
        }
        private object get_452_Animal_passDate(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.passDate;
        }
        private void set_452_Animal_passDate(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.passDate =(global::System.Nullable<global::System.DateTime>) Value;
        }
        private object get_453_Animal_earDate(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.earDate;
        }
        private void set_453_Animal_earDate(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.earDate =(global::System.Nullable<global::System.DateTime>) Value;
        }
        private object get_454_Animal_donorCode(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.donorCode;
        }
        private void set_454_Animal_donorCode(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.donorCode =(string) Value;
        }
        private object get_455_Animal_et(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.et;
        }
        private void set_455_Animal_et(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.et =(string) Value;
        }
        private object get_456_Animal_farmCode(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.farmCode;
        }
        private void set_456_Animal_farmCode(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.farmCode =(string) Value;
        }
        private object get_457_Animal_farmName(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.farmName;
        }
        private void set_457_Animal_farmName(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.farmName =(string) Value;
        }
        private object get_458_Animal_herdBook(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.herdBook;
        }
        private void set_458_Animal_herdBook(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.herdBook =(string) Value;
        }
        private object get_459_Animal_imported(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.imported;
        }
        private void set_459_Animal_imported(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.imported =(string) Value;
        }
        private object get_460_Animal_sex(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.sex;
        }
        private void set_460_Animal_sex(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.sex =(string) Value;
        }
        private object get_461_Animal_abortCount(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.abortCount;
        }
        private void set_461_Animal_abortCount(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.abortCount =(global::System.Nullable<int>) Value;
        }
        private object get_462_Animal_speciesCode(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.speciesCode;
        }
        private void set_462_Animal_speciesCode(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.speciesCode =(global::System.Nullable<int>) Value;
        }
        private object get_463_Animal_speciesShortName(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.speciesShortName;
        }
        private void set_463_Animal_speciesShortName(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.speciesShortName =(string) Value;
        }
        private object get_464_Animal_speciesFullName(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.speciesFullName;
        }
        private void set_464_Animal_speciesFullName(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.speciesFullName =(string) Value;
        }
        private object get_465_Animal_plemSkladba(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.plemSkladba;
        }
        private void set_465_Animal_plemSkladba(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.plemSkladba =(string) Value;
        }
        private object get_466_Animal_dojnica(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.dojnica;
        }
        private void set_466_Animal_dojnica(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.dojnica =(string) Value;
        }
        private object get_467_Animal_dojciaca(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.dojciaca;
        }
        private void set_467_Animal_dojciaca(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.dojciaca =(string) Value;
        }
        private object get_468_Animal_vekMesiace(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.vekMesiace;
        }
        private void set_468_Animal_vekMesiace(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.vekMesiace =(decimal) Value;
        }
        private object get_469_Animal_IsSelected(object instance)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            return that.IsSelected;
        }
        private void set_469_Animal_IsSelected(object instance, object Value)
        {
            global::winreg.Model.Animal that = (global::winreg.Model.Animal)instance;
            that.IsSelected =(bool) Value;
        }
        private object get_470_CreateKyCRHZViewModel_SubmitButtonText(object instance)
        {
            global::winreg.ViewModel.CreateKyCRHZViewModel that = (global::winreg.ViewModel.CreateKyCRHZViewModel)instance;
            return that.SubmitButtonText;
        }
        private object get_471_CreateKyCRHZViewModel_LblReportDateText(object instance)
        {
            global::winreg.ViewModel.CreateKyCRHZViewModel that = (global::winreg.ViewModel.CreateKyCRHZViewModel)instance;
            return that.LblReportDateText;
        }
        private object get_472_CreateKyCRHZViewModel_DownloadTemplateEnabled(object instance)
        {
            global::winreg.ViewModel.CreateKyCRHZViewModel that = (global::winreg.ViewModel.CreateKyCRHZViewModel)instance;
            return that.DownloadTemplateEnabled;
        }
        private void set_472_CreateKyCRHZViewModel_DownloadTemplateEnabled(object instance, object Value)
        {
            global::winreg.ViewModel.CreateKyCRHZViewModel that = (global::winreg.ViewModel.CreateKyCRHZViewModel)instance;
            that.DownloadTemplateEnabled =(bool) Value;
        }
        private object get_473_CreateKyCRHZViewModel_UploadTemplateEnabled(object instance)
        {
            global::winreg.ViewModel.CreateKyCRHZViewModel that = (global::winreg.ViewModel.CreateKyCRHZViewModel)instance;
            return that.UploadTemplateEnabled;
        }
        private void set_473_CreateKyCRHZViewModel_UploadTemplateEnabled(object instance, object Value)
        {
            global::winreg.ViewModel.CreateKyCRHZViewModel that = (global::winreg.ViewModel.CreateKyCRHZViewModel)instance;
            that.UploadTemplateEnabled =(bool) Value;
        }
        private object get_474_RadioButtons_Items(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            return that.Items;
        }
        private object get_475_RadioButtons_SelectedIndex(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            return that.SelectedIndex;
        }
        private void set_475_RadioButtons_SelectedIndex(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            that.SelectedIndex =(int) Value;
        }
        private object get_476_RadioButtons_MaxColumns(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            return that.MaxColumns;
        }
        private void set_476_RadioButtons_MaxColumns(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            that.MaxColumns =(int) Value;
        }
        private object get_477_RadioButtons_Header(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            return that.Header;
        }
        private void set_477_RadioButtons_Header(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            that.Header =(object) Value;
        }
        private object get_478_RadioButtons_HeaderTemplate(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            return that.HeaderTemplate;
        }
        private void set_478_RadioButtons_HeaderTemplate(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            that.HeaderTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_479_RadioButtons_ItemTemplate(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            return that.ItemTemplate;
        }
        private void set_479_RadioButtons_ItemTemplate(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            that.ItemTemplate =(object) Value;
        }
        private object get_480_RadioButtons_ItemsSource(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            return that.ItemsSource;
        }
        private void set_480_RadioButtons_ItemsSource(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            that.ItemsSource =(object) Value;
        }
        private object get_481_RadioButtons_SelectedItem(object instance)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            return that.SelectedItem;
        }
        private void set_481_RadioButtons_SelectedItem(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Controls.RadioButtons that = (global::Microsoft.UI.Xaml.Controls.RadioButtons)instance;
            that.SelectedItem =(object) Value;
        }
        private object get_482_CRHZPohyby_ViewModel(object instance)
        {
            global::winreg.Pages.Goats.CRHZPohyby that = (global::winreg.Pages.Goats.CRHZPohyby)instance;
            return that.ViewModel;
        }
        private object get_483_GoatAnimalViewModel_InventorySource(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.InventorySource;
        }
        private object get_484_GoatAnimalViewModel_LblCountAll(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.LblCountAll;
        }
        private void set_484_GoatAnimalViewModel_LblCountAll(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.LblCountAll =(string) Value;
        }
        private object get_485_GoatAnimalViewModel_LblCountFiltered(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.LblCountFiltered;
        }
        private void set_485_GoatAnimalViewModel_LblCountFiltered(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.LblCountFiltered =(string) Value;
        }
        private object get_486_GoatAnimalViewModel_LblCountSprac(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.LblCountSprac;
        }
        private void set_486_GoatAnimalViewModel_LblCountSprac(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.LblCountSprac =(string) Value;
        }
        private object get_487_GoatAnimalViewModel_LblCountNotSent(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.LblCountNotSent;
        }
        private void set_487_GoatAnimalViewModel_LblCountNotSent(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.LblCountNotSent =(string) Value;
        }
        private object get_488_GoatAnimalViewModel_LblCountSent(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.LblCountSent;
        }
        private void set_488_GoatAnimalViewModel_LblCountSent(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.LblCountSent =(string) Value;
        }
        private object get_489_GoatAnimalViewModel_LblCountError(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.LblCountError;
        }
        private void set_489_GoatAnimalViewModel_LblCountError(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.LblCountError =(string) Value;
        }
        private object get_490_GoatAnimalViewModel_LblCountSelected(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.LblCountSelected;
        }
        private void set_490_GoatAnimalViewModel_LblCountSelected(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.LblCountSelected =(string) Value;
        }
        private object get_491_GoatAnimalViewModel_Animals(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.Animals;
        }
        private object get_492_GoatAnimalViewModel_CalculatedDatesList(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.CalculatedDatesList;
        }
        private object get_493_GoatAnimalViewModel_NaplnPrvuStranu(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.NaplnPrvuStranu;
        }
        private object get_494_GoatAnimalViewModel_PredoslaStrana(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.PredoslaStrana;
        }
        private object get_495_GoatAnimalViewModel_DalsiaStrana(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.DalsiaStrana;
        }
        private object get_496_GoatAnimalViewModel_PoslednaStrana(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.PoslednaStrana;
        }
        private object get_497_GoatAnimalViewModel_RegCisloChanged(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.RegCisloChanged;
        }
        private object get_498_GoatAnimalViewModel_RefreshCommand(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.RefreshCommand;
        }
        private object get_499_GoatAnimalViewModel_CheckboxCommandx(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.CheckboxCommandx;
        }
        private object get_500_GoatAnimalViewModel_ObnovStranu(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.ObnovStranu;
        }
        private object get_501_GoatAnimalViewModel_Filtruj(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.Filtruj;
        }
        private object get_502_GoatAnimalViewModel_PageNumber(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.PageNumber;
        }
        private void set_502_GoatAnimalViewModel_PageNumber(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.PageNumber =(int) Value;
        }
        private object get_503_GoatAnimalViewModel_TotalAnimals(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.TotalAnimals;
        }
        private void set_503_GoatAnimalViewModel_TotalAnimals(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.TotalAnimals =(int) Value;
        }
        private object get_504_GoatAnimalViewModel_TotalOstatne(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.TotalOstatne;
        }
        private void set_504_GoatAnimalViewModel_TotalOstatne(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.TotalOstatne =(int) Value;
        }
        private object get_505_GoatAnimalViewModel_TotalPrasnice(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.TotalPrasnice;
        }
        private void set_505_GoatAnimalViewModel_TotalPrasnice(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.TotalPrasnice =(int) Value;
        }
        private object get_506_GoatAnimalViewModel_FilteredAnimals(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.FilteredAnimals;
        }
        private void set_506_GoatAnimalViewModel_FilteredAnimals(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.FilteredAnimals =(int) Value;
        }
        private object get_507_GoatAnimalViewModel_IsMainChecked(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.IsMainChecked;
        }
        private object get_508_GoatAnimalViewModel_PageCount(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.PageCount;
        }
        private object get_509_GoatAnimalViewModel_PageSize(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.PageSize;
        }
        private void set_509_GoatAnimalViewModel_PageSize(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.PageSize =(int) Value;
        }
        private object get_510_GoatAnimalViewModel_BtnMoveVisibility(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.BtnMoveVisibility;
        }
        private object get_511_GoatAnimalViewModel_StavyHlasenia(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.StavyHlasenia;
        }
        private object get_512_GoatAnimalViewModel_StavHlasenia(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.StavHlasenia;
        }
        private void set_512_GoatAnimalViewModel_StavHlasenia(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.StavHlasenia =(string) Value;
        }
        private object get_513_GoatAnimalViewModel_Pohlavie(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.Pohlavie;
        }
        private void set_513_GoatAnimalViewModel_Pohlavie(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.Pohlavie =(string) Value;
        }
        private object get_514_GoatAnimalViewModel_Udalosti(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.Udalosti;
        }
        private object get_515_GoatAnimalViewModel_Udalost(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.Udalost;
        }
        private void set_515_GoatAnimalViewModel_Udalost(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.Udalost =(string) Value;
        }
        private object get_516_GoatAnimalViewModel_SortBy(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.SortBy;
        }
        private void set_516_GoatAnimalViewModel_SortBy(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.SortBy =(string) Value;
        }
        private object get_517_GoatAnimalViewModel_animals(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.animals;
        }
        private void set_517_GoatAnimalViewModel_animals(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.animals =(global::System.Collections.ObjectModel.ObservableCollection<global::winreg.ViewModel.GoatAnimalViewModel>) Value;
        }
        private object get_518_GoatAnimalViewModel_RegCislo(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.RegCislo;
        }
        private void set_518_GoatAnimalViewModel_RegCislo(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.RegCislo =(string) Value;
        }
        private object get_519_GoatAnimalViewModel_Filter(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.Filter;
        }
        private void set_519_GoatAnimalViewModel_Filter(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.Filter =(global::System.Collections.Generic.List<global::winreg.Model.FilterObject>) Value;
        }
        private object get_520_GoatAnimalViewModel_DatumOd(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.DatumOd;
        }
        private void set_520_GoatAnimalViewModel_DatumOd(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.DatumOd =(global::System.Nullable<global::System.DateTime>) Value;
        }
        private object get_521_GoatAnimalViewModel_DatumDo(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.DatumDo;
        }
        private void set_521_GoatAnimalViewModel_DatumDo(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.DatumDo =(global::System.Nullable<global::System.DateTime>) Value;
        }
        private object get_522_GoatAnimalViewModel_PageSizes(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.PageSizes;
        }
        private object get_523_GoatAnimalViewModel_Stavy(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.Stavy;
        }
        private object get_524_GoatAnimalViewModel_Pohlavia(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.Pohlavia;
        }
        private object get_525_GoatAnimalViewModel_SelectedGridVisibility(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.SelectedGridVisibility;
        }
        private void set_525_GoatAnimalViewModel_SelectedGridVisibility(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.SelectedGridVisibility =(global::Microsoft.UI.Xaml.Visibility) Value;
        }
        private object get_526_GoatAnimalViewModel_CheckedItemsList(object instance)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            return that.CheckedItemsList;
        }
        private void set_526_GoatAnimalViewModel_CheckedItemsList(object instance, object Value)
        {
            global::winreg.ViewModel.GoatAnimalViewModel that = (global::winreg.ViewModel.GoatAnimalViewModel)instance;
            that.CheckedItemsList =(global::System.Collections.Generic.List<global::winreg.Model.Goats.GoatAnimal>) Value;
        }
        private object get_527_FarmGoatsPage_AnimalsView(object instance)
        {
            global::winreg.Pages.FarmGoatsPage that = (global::winreg.Pages.FarmGoatsPage)instance;
            return that.AnimalsView;
        }
        private object get_528_AnimalViewModel_Animals(object instance)
        {
            global::winreg.ViewModel.AnimalViewModel that = (global::winreg.ViewModel.AnimalViewModel)instance;
            return that.Animals;
        }
        private object get_529_AnimalViewModel_CalculatedDatesList(object instance)
        {
            global::winreg.ViewModel.AnimalViewModel that = (global::winreg.ViewModel.AnimalViewModel)instance;
            return that.CalculatedDatesList;
        }
        private object get_530_AnimalViewModel_NaplnPrvuStranu(object instance)
        {
            global::winreg.ViewModel.AnimalViewModel that = (global::winreg.ViewModel.AnimalViewModel)instance;
            return that.NaplnPrvuStranu;
        }
        private object get_531_AnimalViewModel_PredoslaStrana(object instance)
        {
            global::winreg.ViewModel.AnimalViewModel that = (global::winreg.ViewModel.AnimalViewModel)instance;
            return that.PredoslaStrana;
        }
        private object get_532_AnimalViewModel_DalsiaStrana(object instance)
        {
            global::winreg.ViewModel.AnimalViewModel that = (global::winreg.ViewModel.AnimalViewModel)instance;
            return that.DalsiaStrana;
        }
        private object get_533_AnimalViewModel_PoslednaStrana(object instance)
        {
            global::winreg.ViewModel.AnimalViewModel that = (global::winreg.ViewModel.AnimalViewModel)instance;
            return that.PoslednaStrana;
        }
        private object get_534_AnimalViewModel_NaplnMoveNames(object instance)
        {
            global::winreg.ViewModel.AnimalViewModel that = (global::winreg.ViewModel.AnimalViewModel)instance;
            return that.NaplnMoveNames;
        }
        private object get_535_AnimalViewModel_UsneCisloChanged(object instance)
        {
            global::winreg.ViewModel.AnimalViewModel that = (global::winreg.ViewModel.AnimalViewModel)instance;
            return that.UsneCisloChanged;
        }
        private object get_536_AnimalViewModel_RefreshCommand(object instance)
        {
            global::winreg.ViewModel.AnimalViewModel that = (global::winreg.ViewModel.AnimalViewModel)instance;
            return that.RefreshCommand;
        }
    }
}

#pragma warning restore 1591
