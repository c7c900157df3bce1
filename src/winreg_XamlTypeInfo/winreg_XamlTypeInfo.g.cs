#pragma warning disable 419,1573,1591
namespace winreg.winreg_XamlTypeInfo {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2503")]
    [System.Diagnostics.DebuggerNonUserCode()]
    partial class XamlTypeInfoProvider {
        private void StaticInitializer_325_CalendarFilterControl()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Grid.Internal.CalendarFilterControl).TypeHandle);
        }
        private void StaticInitializer_326_ICalendarFilterOwner()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Grid.Internal.ICalendarFilterOwner).TypeHandle);
        }
        private void StaticInitializer_327_IList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::System.DateTime>).TypeHandle);
        }
        private void StaticInitializer_328_DayOfWeek()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.DayOfWeek).TypeHandle);
        }
        private void StaticInitializer_329_DateTimeKind()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.DateTimeKind).TypeHandle);
        }
        private void StaticInitializer_331_Array()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Array).TypeHandle);
        }
        private void StaticInitializer_332_FilterData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Grid.Internal.FilterData).TypeHandle);
        }
        private void StaticInitializer_333_CriteriaOperator()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.Data.Filtering.CriteriaOperator).TypeHandle);
        }
        private void StaticInitializer_334_FilterDateType()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Grid.Internal.FilterDateType).TypeHandle);
        }
        private void StaticInitializer_335_SortableComboBox()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Grid.Internal.SortableComboBox).TypeHandle);
        }
        private void StaticInitializer_338_FilterValuesSortMode()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Grid.Internal.FilterValuesSortMode).TypeHandle);
        }
        private void StaticInitializer_340_TimeIndicator()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.TimeIndicator).TypeHandle);
        }
        private void StaticInitializer_341_LogicalContentElement()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.LogicalContentElement<global::DevExpress.WinUI.Scheduler.Internal.ViewBase>).TypeHandle);
        }
        private void StaticInitializer_342_LogicalContentElement()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.LogicalContentElement).TypeHandle);
        }
        private void StaticInitializer_343_LogicalElement()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.LogicalElement).TypeHandle);
        }
        private void StaticInitializer_344_TimeIndicatorDisplayMode()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.TimeIndicatorDisplayMode).TypeHandle);
        }
        private void StaticInitializer_345_ViewBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.ViewBase).TypeHandle);
        }
        private void StaticInitializer_346_LogicalContentElement()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.LogicalContentElement<global::DevExpress.WinUI.Scheduler.SchedulerControl>).TypeHandle);
        }
        private void StaticInitializer_347_AppointmentViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.AppointmentViewModel).TypeHandle);
        }
        private void StaticInitializer_348_AppointmentItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.AppointmentItem).TypeHandle);
        }
        private void StaticInitializer_349_SourceObjectContainer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.SourceObjectContainer<global::DevExpress.WinUI.Scheduler.Internal.AppointmentItemCollection>).TypeHandle);
        }
        private void StaticInitializer_350_ResourceItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.ResourceItem).TypeHandle);
        }
        private void StaticInitializer_351_SourceObjectContainer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.SourceObjectContainer<global::DevExpress.WinUI.Scheduler.ResourceItemCollection>).TypeHandle);
        }
        private void StaticInitializer_352_AppointmentLabelItemViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.AppointmentLabelItemViewModel).TypeHandle);
        }
        private void StaticInitializer_353_SourceObjectContainerViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.SourceObjectContainerViewModel<global::DevExpress.WinUI.Scheduler.AppointmentLabelItem>).TypeHandle);
        }
        private void StaticInitializer_354_AppointmentStatusItemViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.AppointmentStatusItemViewModel).TypeHandle);
        }
        private void StaticInitializer_355_SourceObjectContainerViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.SourceObjectContainerViewModel<global::DevExpress.WinUI.Scheduler.AppointmentStatusItem>).TypeHandle);
        }
        private void StaticInitializer_356_DateTimeRange()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.Mvvm.DateTimeRange).TypeHandle);
        }
        private void StaticInitializer_357_CellPositionInfo()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.CellPositionInfo).TypeHandle);
        }
        private void StaticInitializer_358_GroupByResourceMonthViewVisualData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.GroupByResourceMonthViewVisualData).TypeHandle);
        }
        private void StaticInitializer_359_MonthViewVisualDataBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.MonthViewVisualDataBase).TypeHandle);
        }
        private void StaticInitializer_360_ViewVisualData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.ViewVisualData).TypeHandle);
        }
        private void StaticInitializer_361_CellsContainerModelCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.CellsContainerModelCollection).TypeHandle);
        }
        private void StaticInitializer_362_ObservableRangeCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.ObservableRangeCollection<global::DevExpress.WinUI.Scheduler.Internal.CellsContainerViewModelBase>).TypeHandle);
        }
        private void StaticInitializer_363_ObservableCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::DevExpress.WinUI.Scheduler.Internal.CellsContainerViewModelBase>).TypeHandle);
        }
        private void StaticInitializer_364_Collection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::DevExpress.WinUI.Scheduler.Internal.CellsContainerViewModelBase>).TypeHandle);
        }
        private void StaticInitializer_365_CellsContainerViewModelBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.CellsContainerViewModelBase).TypeHandle);
        }
        private void StaticInitializer_366_ContainerPosition()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.ContainerPosition).TypeHandle);
        }
        private void StaticInitializer_367_CellModelCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.CellModelCollection).TypeHandle);
        }
        private void StaticInitializer_368_ReadOnlyObservableCollectionView()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.ReadOnlyObservableCollectionView<global::DevExpress.WinUI.Scheduler.Internal.CellModelBase>).TypeHandle);
        }
        private void StaticInitializer_369_ObservableCollectionView()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.ObservableCollectionView<global::DevExpress.WinUI.Scheduler.Internal.CellModelBase>).TypeHandle);
        }
        private void StaticInitializer_370_CellModelBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.CellModelBase).TypeHandle);
        }
        private void StaticInitializer_371_AppointmentModelCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.AppointmentModelCollection).TypeHandle);
        }
        private void StaticInitializer_372_ReadOnlyObservableCollectionView()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.ReadOnlyObservableCollectionView<global::DevExpress.WinUI.Scheduler.Internal.AppointmentViewModel>).TypeHandle);
        }
        private void StaticInitializer_373_ObservableCollectionView()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.ObservableCollectionView<global::DevExpress.WinUI.Scheduler.Internal.AppointmentViewModel>).TypeHandle);
        }
        private void StaticInitializer_374_ResourceItemViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.ResourceItemViewModel).TypeHandle);
        }
        private void StaticInitializer_375_SourceObjectContainerViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.SourceObjectContainerViewModel<global::DevExpress.WinUI.Scheduler.ResourceItem>).TypeHandle);
        }
        private void StaticInitializer_376_MonthViewVisualData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.MonthViewVisualData).TypeHandle);
        }
        private void StaticInitializer_377_GroupByResourceDayViewVisualData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.GroupByResourceDayViewVisualData).TypeHandle);
        }
        private void StaticInitializer_378_DayViewVisualDataBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.DayViewVisualDataBase).TypeHandle);
        }
        private void StaticInitializer_379_TimeRulerContainerModelCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.TimeRulerContainerModelCollection).TypeHandle);
        }
        private void StaticInitializer_380_ObservableCollectionView()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.ObservableCollectionView<global::DevExpress.WinUI.Scheduler.Internal.TimeRulersContainerViewModel>).TypeHandle);
        }
        private void StaticInitializer_381_TimeRulersContainerViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.TimeRulersContainerViewModel).TypeHandle);
        }
        private void StaticInitializer_382_TimeRulerModelCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.TimeRulerModelCollection).TypeHandle);
        }
        private void StaticInitializer_383_TemplatedCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.TemplatedCollection<global::DevExpress.WinUI.Scheduler.Internal.TimeRulerViewModel>).TypeHandle);
        }
        private void StaticInitializer_384_TemplatedCollectionBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.TemplatedCollectionBase<global::DevExpress.WinUI.Scheduler.Internal.TimeRulerViewModel>).TypeHandle);
        }
        private void StaticInitializer_385_ObservableCollectionView()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.ObservableCollectionView<global::DevExpress.WinUI.Scheduler.Internal.TimeRulerViewModel>).TypeHandle);
        }
        private void StaticInitializer_386_TimeRulerViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.TimeRulerViewModel).TypeHandle);
        }
        private void StaticInitializer_387_TimeIndicatorModelCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.TimeIndicatorModelCollection).TypeHandle);
        }
        private void StaticInitializer_388_TemplatedCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.TemplatedCollection<global::DevExpress.WinUI.Scheduler.Internal.TimeIndicatorViewModelBase>).TypeHandle);
        }
        private void StaticInitializer_389_TemplatedCollectionBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.TemplatedCollectionBase<global::DevExpress.WinUI.Scheduler.Internal.TimeIndicatorViewModelBase>).TypeHandle);
        }
        private void StaticInitializer_390_ObservableCollectionView()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.ObservableCollectionView<global::DevExpress.WinUI.Scheduler.Internal.TimeIndicatorViewModelBase>).TypeHandle);
        }
        private void StaticInitializer_391_TimeIndicatorViewModelBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.TimeIndicatorViewModelBase).TypeHandle);
        }
        private void StaticInitializer_392_TimeIndicatorPosition()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.TimeIndicatorPosition).TypeHandle);
        }
        private void StaticInitializer_393_TimeRulerCellModelCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.TimeRulerCellModelCollection).TypeHandle);
        }
        private void StaticInitializer_394_ObservableRangeCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.ObservableRangeCollection<global::DevExpress.WinUI.Scheduler.Internal.TimeRulerCellViewModel>).TypeHandle);
        }
        private void StaticInitializer_395_ObservableCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::DevExpress.WinUI.Scheduler.Internal.TimeRulerCellViewModel>).TypeHandle);
        }
        private void StaticInitializer_396_Collection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::DevExpress.WinUI.Scheduler.Internal.TimeRulerCellViewModel>).TypeHandle);
        }
        private void StaticInitializer_397_TimeRulerCellViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.TimeRulerCellViewModel).TypeHandle);
        }
        private void StaticInitializer_398_TimeSpanRange()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.Mvvm.TimeSpanRange).TypeHandle);
        }
        private void StaticInitializer_399_DayViewVisualData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.DayViewVisualData).TypeHandle);
        }
        private void StaticInitializer_400_DXComboBox()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.DXComboBox).TypeHandle);
        }
        private void StaticInitializer_401_FlyoutSettings()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Core.Internal.FlyoutSettings).TypeHandle);
        }
        private void StaticInitializer_402_PopupCloseMode()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.PopupCloseMode).TypeHandle);
        }
        private void StaticInitializer_403_DXListViewItemContainer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.DXListViewItemContainer).TypeHandle);
        }
        private void StaticInitializer_404_SelectableContainerBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.SelectableContainerBase).TypeHandle);
        }
        private void StaticInitializer_405_DXListView()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.DXListView).TypeHandle);
        }
        private void StaticInitializer_406_DXListViewItemViewModelBase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.DXListViewItemViewModelBase).TypeHandle);
        }
        private void StaticInitializer_407_DXListViewItemViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.DXListViewItemViewModel).TypeHandle);
        }
        private void StaticInitializer_408_DXListViewItemsGroupViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DevExpress.WinUI.Scheduler.Internal.DXListViewItemsGroupViewModel).TypeHandle);
        }
        private void StaticInitializer_409_IEnumerable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IEnumerable<global::DevExpress.WinUI.Scheduler.Internal.DXListViewItemViewModel>).TypeHandle);
        }
        private void StaticInitializer_410_TreeViewNode()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode).TypeHandle);
        }
        private void StaticInitializer_411_IList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>).TypeHandle);
        }
        private void MapAdd_0_XamlControlsResources(object instance, object key, object item)
        {
            global::System.Collections.Generic.IDictionary<object, object> collection = (global::System.Collections.Generic.IDictionary<object, object>)instance;
            object typedKey = (key);
            object typedItem = (item);
            collection.Add(typedKey, typedItem);
        }
        private void VectorAdd_10_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn> collection = (global::System.Collections.Generic.ICollection<global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn>)instance;
            global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn typedItem = (global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_11_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn> collection = (global::System.Collections.Generic.ICollection<global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn>)instance;
            global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn typedItem = (global::CommunityToolkit.WinUI.UI.Controls.DataGridColumn)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_33_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Style> collection = (global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Style>)instance;
            global::Microsoft.UI.Xaml.Style typedItem = (global::Microsoft.UI.Xaml.Style)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_34_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Style> collection = (global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Style>)instance;
            global::Microsoft.UI.Xaml.Style typedItem = (global::Microsoft.UI.Xaml.Style)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_67_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Helpers.PlisApiModel.Byk> collection = (global::System.Collections.Generic.ICollection<global::winreg.Helpers.PlisApiModel.Byk>)instance;
            global::winreg.Helpers.PlisApiModel.Byk typedItem = (global::winreg.Helpers.PlisApiModel.Byk)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_68_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Helpers.PlisApiModel.Byk> collection = (global::System.Collections.Generic.ICollection<global::winreg.Helpers.PlisApiModel.Byk>)instance;
            global::winreg.Helpers.PlisApiModel.Byk typedItem = (global::winreg.Helpers.PlisApiModel.Byk)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_72_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.ViewModel.ByciViewModel> collection = (global::System.Collections.Generic.ICollection<global::winreg.ViewModel.ByciViewModel>)instance;
            global::winreg.ViewModel.ByciViewModel typedItem = (global::winreg.ViewModel.ByciViewModel)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_73_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.ViewModel.ByciViewModel> collection = (global::System.Collections.Generic.ICollection<global::winreg.ViewModel.ByciViewModel>)instance;
            global::winreg.ViewModel.ByciViewModel typedItem = (global::winreg.ViewModel.ByciViewModel)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_74_List(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<int> collection = (global::System.Collections.Generic.ICollection<int>)instance;
            int typedItem = (int)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_78_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSettings> collection = (global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSettings>)instance;
            global::winreg.Model.FarmaSettings typedItem = (global::winreg.Model.FarmaSettings)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_79_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSettings> collection = (global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSettings>)instance;
            global::winreg.Model.FarmaSettings typedItem = (global::winreg.Model.FarmaSettings)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_82_List(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSettings> collection = (global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSettings>)instance;
            global::winreg.Model.FarmaSettings typedItem = (global::winreg.Model.FarmaSettings)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_83_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.ViewModel.FarmySRViewModel> collection = (global::System.Collections.Generic.ICollection<global::winreg.ViewModel.FarmySRViewModel>)instance;
            global::winreg.ViewModel.FarmySRViewModel typedItem = (global::winreg.ViewModel.FarmySRViewModel)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_84_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.ViewModel.FarmySRViewModel> collection = (global::System.Collections.Generic.ICollection<global::winreg.ViewModel.FarmySRViewModel>)instance;
            global::winreg.ViewModel.FarmySRViewModel typedItem = (global::winreg.ViewModel.FarmySRViewModel)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_86_List(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<string> collection = (global::System.Collections.Generic.ICollection<string>)instance;
            string typedItem = (string)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_87_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSR> collection = (global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSR>)instance;
            global::winreg.Model.FarmaSR typedItem = (global::winreg.Model.FarmaSR)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_88_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSR> collection = (global::System.Collections.Generic.ICollection<global::winreg.Model.FarmaSR>)instance;
            global::winreg.Model.FarmaSR typedItem = (global::winreg.Model.FarmaSR)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_103_List(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.ComboBoxItem> collection = (global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.ComboBoxItem>)instance;
            global::Microsoft.UI.Xaml.Controls.ComboBoxItem typedItem = (global::Microsoft.UI.Xaml.Controls.ComboBoxItem)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_123_List(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Model.FilterObject> collection = (global::System.Collections.Generic.ICollection<global::winreg.Model.FilterObject>)instance;
            global::winreg.Model.FilterObject typedItem = (global::winreg.Model.FilterObject)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_126_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Model.IndRegister> collection = (global::System.Collections.Generic.ICollection<global::winreg.Model.IndRegister>)instance;
            global::winreg.Model.IndRegister typedItem = (global::winreg.Model.IndRegister)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_127_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Model.IndRegister> collection = (global::System.Collections.Generic.ICollection<global::winreg.Model.IndRegister>)instance;
            global::winreg.Model.IndRegister typedItem = (global::winreg.Model.IndRegister)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_131_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.ViewModel.IndRegisterViewModel> collection = (global::System.Collections.Generic.ICollection<global::winreg.ViewModel.IndRegisterViewModel>)instance;
            global::winreg.ViewModel.IndRegisterViewModel typedItem = (global::winreg.ViewModel.IndRegisterViewModel)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_132_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.ViewModel.IndRegisterViewModel> collection = (global::System.Collections.Generic.ICollection<global::winreg.ViewModel.IndRegisterViewModel>)instance;
            global::winreg.ViewModel.IndRegisterViewModel typedItem = (global::winreg.ViewModel.IndRegisterViewModel)item;
            collection.Add(typedItem);
        }
        private void VectorAdd_148_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::winreg.Model.Goats.GoatAnimal> collection = (global::System.Collections.Generic.ICollection<global::winreg.Model.Goats.GoatAnimal>)instance;
            global::winreg.Model.Goats.GoatAnimal typedItem = (global::winreg.Model.Goats.GoatAnimal)item;
            collection.Add(typedItem);
        }
    }
}

#pragma warning restore 419,1573,1591
